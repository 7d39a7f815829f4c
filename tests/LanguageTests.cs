/*
 * Tests how the device language chosen when the scene loads drives the UI. Each test reloads the
 * scene through SceneLoad with a language argument, where 1 gives the Chinese texts, font and
 * sprites and 0 leaves the English ones. The language mapping is checked by setting the manager's
 * raw code directly, and the once-only loading object by clearing a private static flag through
 * reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// Inactive children are searched too, and Single throws unless exactly one Text under the
    /// canvas has that name.
    /// </summary>
    static Text text(DressScene s, string name)
    {
        return s.canvas.transform.GetComponentsInChildren<Text>(true).Single(t => t.name == name);
    }

    [Fact]
    public void A_chinese_device_translates_texts_fonts_and_images_an_english_one_changes_nothing()
    {
        DressScene s = SceneLoad.load(0, 1);
        Assert.Equal(("去除广告", s.font), (text(s, "remove_ad_btn").text, text(s, "remove_ad_btn").font));
        Assert.Equal("Dress like the doll!", text(s, "title").text);
        Assert.Same(s.chinese_logo, s.logo.sprite);
        Assert.Same(s.chinese_play, s.play_btn.spriteState.highlightedSprite);
        UiManager.instance.show_lose();
        Assert.Equal("你输了！", text(s, "lose_text").text);

        s = SceneLoad.load(0, 0);
        Assert.Equal(("Remove Ads", "Arial"), (text(s, "remove_ad_btn").text, text(s, "remove_ad_btn").font.name));
        Assert.NotSame(s.chinese_logo, s.logo.sprite);
        Assert.Equal("play", s.play_btn.spriteState.highlightedSprite.name);
        UiManager.instance.show_lose();
        Assert.Equal("You Lose!", text(s, "lose_text").text);
    }

    [Fact]
    public void Device_language_codes_map_to_language_types_and_an_unknown_one_to_english()
    {
        SceneLoad.load();
        // Each pair is a device code and the type expected for it; 42 has no mapping and falls
        // back to 2, the same type that code 0 gets.
        int[][] map = { new[] { 1, 1 }, new[] { 0, 2 }, new[] { 2, 3 }, new[] { 10, 4 }, new[] { 9, 5 }, new[] { 3, 6 }, new[] { 13, 7 }, new[] { 8, 8 }, new[] { 42, 2 } };
        foreach (int[] m in map)
        {
            LanguageManager._instance.languagType = m[0];
            Assert.Equal(m[1], LanguageManager.getLanguageType());
        }
    }

    [Fact]
    public void Guonei_objects_show_for_chinese_only_and_the_loading_object_once()
    {
        // The flag is static and survives a scene reload, so it is cleared first; otherwise an
        // earlier test could already have shown the loading object.
        typeof(guoneishow).GetField("hasshow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        DressScene s = SceneLoad.load(0, 1);
        Assert.True(s.guonei.activeSelf && s.loading.activeSelf);
        s = SceneLoad.load(0, 1);
        Assert.True(s.guonei.activeSelf);
        Assert.False(s.loading.activeSelf);
        s = SceneLoad.load(0, 0);
        Assert.False(s.guonei.activeSelf || s.loading.activeSelf);
    }
}

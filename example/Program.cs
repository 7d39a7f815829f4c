/*
 * Parses the command line, resets the engine, saves the level and loads the scene, then steps
 * once. It prints the chosen doll, the track layout and the shelf, plays the lanes with
 * DressScene.run, and prints what the runner wears, the counter and the panel shown. Named buttons
 * are then clicked in order and the engine runs two more seconds. Finally it prints every canvas
 * text, the two sprites and whether each pay and menu object is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene, plays the track from the lanes given and prints what the screen
/// would show.
/// dotnet run --project example -- [lanes] [level=N] [lang=N] [guonei] [button ...]
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string lanes = "";
        int level = 0, lang = 0;
        bool guonei = false;
        string[] button_names = { "showpay", "closepay", "noad", "pay", "more", "privacy" };
        List<string> buttons = new List<string>();
        foreach (string arg in args)
        {
            // level= and lang= need an integer, or int.Parse throws. Any argument that matches
            // none of the known forms becomes the lanes, and the last such argument wins.
            if (arg.StartsWith("level="))
                level = int.Parse(arg.Substring(6));
            else if (arg.StartsWith("lang="))
                lang = int.Parse(arg.Substring(5));
            else if (arg == "guonei")
                guonei = true;
            else if (button_names.Contains(arg))
                buttons.Add(arg);
            else
                lanes = arg;
        }

        // Reset comes before SetInt because it deletes every saved pref. The level must be saved
        // before load, under the key that GameManager.getlevel reads.
        EngineHost.Reset();
        PlayerPrefs.SetInt("level", level);
        DressScene s = DressScene.load(lang, guonei);
        // One step runs every pending Start before anything is read, including Starts of scripts
        // created during other Starts.
        EngineHost.Step();
        Doll doll = s.game.dolls[s.game.actual_doll];
        Console.WriteLine("doll shown: " + doll.name + ", level " + s.game.actual_doll);
        // Only active objects with a collider whose top ancestor is not the scene root are listed,
        // so the scene's own gates, finish and obstacle are left out; the list is ordered by z,
        // then x.
        foreach (GameObject go in EngineHost.objects.Where(g => g.activeInHierarchy && g.GetComponent<Collider>() && top(g) != s.root)
                     .OrderBy(g => g.transform.position.z).ThenBy(g => g.transform.position.x))
            Console.WriteLine("track: row " + DressScene.row_names[(int)Math.Round(go.transform.position.z / 10) - 1] + ", lane "
                + (go.transform.position.x < 0 ? "L" : "R") + ": " + go.name + (go.tag.EndsWith("paint") ? " (" + go.tag + ")" : ""));
        // Skip(1) drops the shelf's own Transform, which GetComponentsInChildren returns first;
        // inactive children are listed too.
        Console.WriteLine("shelf: " + string.Join(", ", s.shelf.transform.GetComponentsInChildren<Transform>(true).Skip(1).Select(t => t.name)));

        s.run(lanes);
        PlayerController p = s.player;
        // actual_feet may still be null, since the runner starts barefoot. A null Unity object
        // tests false, which prints none.
        Console.WriteLine("wears: hair " + p.actual_hair.GetComponent<SkinnedMeshRenderer>().sharedMaterial.name + ", top " + worn(p.actual_clothes_up)
            + ", bottom " + worn(p.actual_clothes_down) + ", shoes " + (p.actual_feet ? p.actual_feet.name : "none"));
        Console.WriteLine("counter: " + s.counter.text);
        // Win is checked first, so lose is printed only while the win panel is hidden.
        Console.WriteLine("panel: " + (UiManager.instance.win_panel.activeSelf ? "win" : UiManager.instance.lose_panel.activeSelf ? "lose" : "none"));

        // The buttons, clicked in order, one a step, each only while it is shown; then two
        // seconds for the billing answers.
        Dictionary<string, (GameObject button, Action click)> clicks = new Dictionary<string, (GameObject, Action)> {
            // Each entry pairs the object that must be shown with its click; closepay and noad
            // both depend on the pay tip. The delegates bind to the instances that exist at this
            // point, after load and the first step.
            ["showpay"] = (s.remove_ad_btn, PayManager._instance.click_showpay),
            ["closepay"] = (s.tip, PayManager._instance.click_colsepaytip),
            ["noad"] = (s.tip, PayManager._instance.clickbtn_noad),
            ["pay"] = (s.noads_btn, s.noads_btn.GetComponent<noads_pay>().Pay),
            ["more"] = (s.more_btn, s.more_btn.GetComponent<MoreScript>().clickMore),
            ["privacy"] = (s.privacy_btn, s.privacy_btn.GetComponent<YszcScripte>().clickMore),
        };
        foreach (string b in buttons)
        {
            // Visibility is checked at click time, so an earlier click can show or hide a later
            // button.
            bool can = clicks[b].button.activeInHierarchy;
            Console.WriteLine("click " + b + (can ? "" : ": hidden, not clicked"));
            if (can)
                clicks[b].click();
            // One step per listed button, whether or not it was clicked.
            EngineHost.Step();
        }
        EngineHost.Run(2);

        // true includes the texts under hidden panels.
        foreach (Text t in s.canvas.transform.GetComponentsInChildren<Text>(true))
            Console.WriteLine("text " + t.name + ": " + t.text + " [" + t.font.name + "]");
        // Compared by reference, because the English logo sprite has the same name.
        Console.WriteLine("image logo: " + s.logo.sprite.name + (s.logo.sprite == s.chinese_logo ? " (chinese)" : " (english)"));
        Sprite play = s.play_btn.spriteState.highlightedSprite;
        Console.WriteLine("button play, highlighted: " + play.name + (play == s.chinese_play ? " (chinese)" : " (english)"));
        Console.WriteLine("guonei: " + shown(s.guonei) + ", its loading: " + shown(s.loading));
        Console.WriteLine("remove-ad button: " + shown(s.remove_ad_btn) + ", pay tip: " + shown(s.tip) + ", noads_pay: " + shown(s.noads_btn)
            + ", bound object: " + shown(s.bound_obj) + ", more: " + shown(s.more_btn) + ", privacy: " + shown(s.privacy_btn));
    }

    /// <summary>
    /// Uses activeInHierarchy, so an active object under a hidden parent counts as hidden.
    /// </summary>
    static string shown(GameObject go)
    {
        return go.activeInHierarchy ? "shown" : "hidden";
    }

    /// <summary>
    /// Walks up the parents to the object that has none.
    /// </summary>
    static GameObject top(GameObject go)
    {
        return go.transform.parent == null ? go : top(go.transform.parent.gameObject);
    }

    static string worn(GameObject item)
    {
        // The item's name followed by the material name of its SkinnedMeshRenderer.
        return item.name + " (" + item.GetComponent<SkinnedMeshRenderer>().sharedMaterial.name + ")";
    }
}

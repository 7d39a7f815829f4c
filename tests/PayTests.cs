/*
 * Tests the purchase flow through the Android bridge stub, whose calls list records each device
 * call as text and whose payAnswersSuccess flag decides how a payment ends. A payment is started
 * and the host is run past its answer. The test then checks the callbacks, the saved pay_noad
 * value, the toasts and which buttons stay visible. Order ids and the china build's extra buttons
 * are checked the same way.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PayTests
{
    static List<string> calls { get { return AndroidJavaClass.calls; } }

    [Fact]
    public void An_unpaid_buy_toasts_the_failure_calls_the_fail_callback_and_leaves_the_button_and_a_second_buy_toasts_in_progress()
    {
        DressScene s = SceneLoad.load();
        bool paid = false, failed = false;
        PayManager._instance.pay(0, 2.99f, "Remove advertising", () => paid = true, () => failed = true);
        // Running just over a second lets the pending payment answer arrive; with
        // payAnswersSuccess not set, that answer is a failure.
        EngineHost.Run(1.1f);
        Assert.True(failed && !paid);
        Assert.Equal("androidToast 购买失败", calls[calls.Count - 1]);
        Assert.True(s.remove_ad_btn.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("pay_noad"));

        PayManager._instance.clickbtn_noad();
        // The first click starts a new payment, so this second one arrives while it is still
        // pending.
        PayManager._instance.clickbtn_noad();
        Assert.StartsWith("androidToast In the process of payment", calls[calls.Count - 1]);
    }

    [Fact]
    public void A_paid_buy_saves_pay_noad_and_hides_the_button_the_tip_and_every_bound_object_also_on_the_next_start()
    {
        DressScene s = SceneLoad.load();
        GameObject panel = s.remove_ad_btn.transform.parent.gameObject;
        panel.SetActive(false);
        Assert.False(s.remove_ad_btn.activeSelf);
        panel.SetActive(true);
        Assert.True(s.remove_ad_btn.activeSelf);
        PayManager._instance.click_showpay();
        AndroidJavaClass.payAnswersSuccess = true;
        PayManager._instance.clickbtn_noad();
        EngineHost.Run(1.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("pay_noad"));
        Assert.False(s.remove_ad_btn.activeSelf || s.tip.activeSelf || s.noads_btn.activeSelf || s.bound_obj.activeSelf);

        // pay_noad is set after Reset, the way SceneLoad sets level, to make the next start look
        // like one on a device that has already paid.
        EngineHost.Reset();
        PlayerPrefs.SetInt("pay_noad", 1);
        s = DressScene.load();
        EngineHost.Step();
        panel = s.remove_ad_btn.transform.parent.gameObject;
        // Switching the panel off and on checks that reactivating it does not bring the hidden
        // objects back.
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.False(s.remove_ad_btn.activeSelf || s.noads_btn.activeSelf || s.bound_obj.activeSelf);
    }

    [Fact]
    public void Order_ids_reach_the_registered_callback_also_when_they_came_before()
    {
        SceneLoad.load();
        int got = -1;
        PayManager._instance.register_ordercb(id => got = id);
        PayManager._instance.orderSuccess("3");
        Assert.Equal(3, got);
        PayManager._instance.orderSuccess("5");
        // Order 5 came in under the earlier callback, yet the new callback is handed it as soon as
        // it is registered, so got becomes 50.
        PayManager._instance.register_ordercb(id => got = id * 10);
        Assert.Equal(50, got);
    }

    [Fact]
    public void The_china_build_hides_the_remove_ad_button_and_shows_more_and_privacy_whose_clicks_reach_the_device()
    {
        DressScene s = SceneLoad.load(0, 1, true);
        Assert.False(s.remove_ad_btn.activeSelf);
        Assert.True(s.more_btn.activeSelf && s.privacy_btn.activeSelf);
        s.more_btn.GetComponent<MoreScript>().clickMore();
        s.privacy_btn.GetComponent<YszcScripte>().clickMore();
        // The list must hold exactly these two entries, so no other device call was recorded for
        // this scene before the clicks.
        Assert.Equal(new[] { "more", "yizc" }, calls);
        s.noads_btn.GetComponent<noads_pay>().Pay();
        s.noads_btn.GetComponent<noads_pay>().Pay();
        Assert.StartsWith("androidToast 在支付过程中", calls[calls.Count - 1]);

        s = SceneLoad.load();
        Assert.False(s.more_btn.activeSelf || s.privacy_btn.activeSelf);
    }
}

/*
 * Runs in-app purchases through the static pay method of the Java class named by
 * ADManager._instance.calssl, and keeps the remove-ad state in the PlayerPrefs key pay_noad. pay
 * stores the callbacks and pay1 starts the call, refusing a new one while isPay is set.
 * paySuccess, payFalse and orderSuccess each take a string id and clear isPay. orderSuccess treats
 * id 0 as the remove-ad purchase and passes any other id to the callback given to
 * register_ordercb.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PayManager : MonoBehaviour
{

    public static PayManager _instance;

    public GameObject adbtn;

    public GameObject noadtip;

    private GameObject payobj;

    Action paycallback;
    Action paycallbackfalse;

    /// <summary>
    /// True from the Java pay call until paySuccess, payFalse or orderSuccess runs; while it is
    /// true, pay1 only shows a toast.
    /// </summary>
    bool isPay;

    System.Action<int> register_order_cb;
    /// <summary>
    /// When orderSuccess runs before a callback is registered, these keep the id so that
    /// register_ordercb can deliver it straight away.
    /// </summary>
    bool hasOrder;
    int hasOrderId;
    [HideInInspector]
    public Dictionary<GameObject, int> noad_bind_object = new Dictionary<GameObject, int>();
    int curid;
    private void Awake()
    {

        print("==Awake==");
        print(_instance);

        if (_instance == null)
        {

            _instance = this;

        }
        else
        {

            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

        // The flag that orderCrash saves is cleared here, and orderSuccess runs once with an empty
        // id on the next launch.
        if (PlayerPrefs.GetInt("isorderCrash") == 1)
        {
            PlayerPrefs.SetInt("isorderCrash", 0);
            _instance.orderSuccess("");
        }
    }


    // Use this for initialization
    void Start()
    {
        int haspaynoad = PlayerPrefs.GetInt("pay_noad");//0,没买

        print("===haspaynoad==" + haspaynoad);

        // The button is hidden if remove-ad was already bought or if ADManager._instance.isGuoNei
        // is true.
        if (haspaynoad == 1)
        {
            _instance.hideRemoveAdBt();
        }

        if (ADManager._instance.isGuoNei)
        {
            _instance.hideRemoveAdBt();
        }


        _instance.payobj = transform.Find("Canvas").Find("PayTest").gameObject;

        payobj = transform.Find("Canvas").Find("PayTest").gameObject;


    }

    public void showRemoveAdBt() {
        
        if (PlayerPrefs.GetInt("pay_noad") == 1) {
            _instance.adbtn.SetActive(false);
            return;
        }
        _instance.adbtn.SetActive(true);
    }

    public void hideRemoveAdBt() {
        _instance.adbtn.SetActive(false);
    }

    //展示支付弹框
    public void click_showpay(){
        _instance.noadtip.SetActive(true);
    }
    //关闭支付弹框
    public void click_colsepaytip(){
        _instance.noadtip.SetActive(false);
    }

    //去除广告
    public void clickbtn_noad() {

        // Product 0 is the same id that orderSuccess handles as remove-ad.
        _instance.pay(0, 2.99f, "Remove advertising", () =>
        {
            print(_instance.adbtn);
            print(_instance.adbtn.activeSelf);
            _instance.adbtn.SetActive(false);
            _instance.noadtip.SetActive(false);
            PlayerPrefs.SetInt("pay_noad", 1);
            _instance.noadSuccess();
        });
    }

    public void pay1(int id, float price, string gooditem, Action action1)
    {
        // A purchase is already running, so the new request is dropped after a toast whose
        // language depends on isGuoNei.
        if (_instance.isPay)
        {
            if (ADManager._instance.isGuoNei)
            {
                ADManager._instance.androidToast("在支付过程中，如果长时间没有响应，退出游戏，重新进入查看支付是否成功");
            }
            else
            {
                ADManager._instance.androidToast("In the process of payment, if there is no response for a long time, exit the game and re-enter to check whether the payment is successful");
            }

            return;
        }

        _instance.paycallback = action1;

        isPay = true;

        AndroidJavaClass jc = new AndroidJavaClass(ADManager._instance.calssl);
        jc.CallStatic("pay", id, price, gooditem);
    }

    public void pay(int id, float price, string gooditem, Action action1, Action payfalsecb = null)
    {
        _instance.paycallbackfalse = payfalsecb;

        _instance.pay1(id, price, gooditem, action1);
        PlayerPrefs.SetInt("cur_orderid", id);
        print("==orderSuccess=id=" + PlayerPrefs.GetInt("cur_orderid", 0));
    }

    public void register_ordercb(System.Action<int> rocb)
    {
        // A stored order is delivered and cleared at once, and the callback is then not kept.
        if (_instance.hasOrder)
        {
            rocb(hasOrderId);
            _instance.hasOrder = false;
            return;
        }
        _instance.register_order_cb = rocb;
    }

    public void orderCrash() {
        PlayerPrefs.SetInt("isorderCrash",1);
    }

    /// <summary>
    /// id must parse as an int: "0" takes the remove-ad path and "3" goes to the registered
    /// callback. hasOrder is set in both cases, so a later register_ordercb gets this id too.
    /// </summary>
    public void orderSuccess(string id) {

        int tempid = int.Parse(id);
        hasOrderId = tempid;
        hasOrder = true;
        if (tempid == 0)
        {//移除广告
            _instance.hideRemoveAdBt();
            _instance.noadtip.SetActive(false);
            PlayerPrefs.SetInt("pay_noad", 1);
            _instance.noadSuccess();
        }
        else if (_instance.register_order_cb != null)
        {
            _instance.register_order_cb(tempid);
        }

        _instance.isPay = false;

        print("==orderSuccess=id=" + id);
    }

    public void noadSuccess() {
        foreach(KeyValuePair<GameObject,int> kvp in _instance.noad_bind_object){
            kvp.Key.SetActive(false);
        }
    }

    public void paySuccess(string id)
    {
        _instance.isPay = false;
        ADManager._instance.androidToast("购买成功");
        // With no GameObject named PayManager, the success callback is skipped, but isPay is
        // already cleared.
        if (GameObject.Find("PayManager") == null)
        {
            print("没有找到PayManager");
            return;
        }
        _instance.paycallback();

    }

    public void payFalse(string id)
    {
        _instance.isPay = false;
        ADManager._instance.androidToast("购买失败");
        print("==payFalse==");
        if (_instance.paycallbackfalse != null)
        {
            _instance.paycallbackfalse();
        }

    }

}

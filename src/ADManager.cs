/*
 * A singleton set in Awake that forwards toast, more-games and privacy-policy requests to static
 * methods of the Java class named by calssl. Each call creates a new AndroidJavaClass; isGuoNei is
 * only stored here.
 */
using UnityEngine;

public class ADManager : MonoBehaviour {

    public static ADManager _instance;

    //国内版
    public bool isGuoNei;

    //the Java class that takes the calls
    public string calssl;

    void Awake () {
        _instance = this;
    }

    public void androidToast (string str) {
        AndroidJavaClass jc = new AndroidJavaClass(calssl);
        jc.CallStatic("androidToast", str);
    }

    //更多游戏
    public void more () {
        AndroidJavaClass jc = new AndroidJavaClass(calssl);
        jc.CallStatic("more");
    }

    //隐私政策
    public void yizc () {
        AndroidJavaClass jc = new AndroidJavaClass(calssl);
        jc.CallStatic("yizc");
    }
}

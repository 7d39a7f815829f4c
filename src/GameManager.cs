using UnityEngine;

public class GameManager : MonoBehaviour {

    public static GameManager instance;

    void Awake () {
        instance = this;
    }

    //the level saved on the device
    public int getlevel () {
        return PlayerPrefs.GetInt("level");
    }
}

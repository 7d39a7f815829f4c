/*
 * A singleton set in Awake that turns on the win or lose panel on request; nothing here hides
 * either.
 */
using UnityEngine;

public class UiManager : MonoBehaviour {

    public static UiManager instance;

    public GameObject win_panel;
    public GameObject lose_panel;

    void Awake () {
        instance = this;
    }

    public void show_win () {
        win_panel.SetActive(true);
    }

    public void show_lose () {
        lose_panel.SetActive(true);
    }
}

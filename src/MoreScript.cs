/*
 * Hides its object at start unless ADManager._instance.isGuoNei is true; a click calls ADManager's
 * more.
 */
using UnityEngine;

public class MoreScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (ADManager._instance.isGuoNei == false)
        {
            gameObject.SetActive(false);

        }
	}
	public void clickMore() {
        ADManager._instance.more();
    }
}

/*
 * Hides itself at start unless ADManager._instance.isGuoNei is true; a click calls yizc.
 */
using UnityEngine;

public class YszcScripte : MonoBehaviour {
	void Start () {
        if (ADManager._instance.isGuoNei == false)
        {
            gameObject.SetActive(false);

        }
	}
	public void clickMore() {
        ADManager._instance.yizc();
    }
}

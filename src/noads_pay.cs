/*
 * Registers its object with PayManager so a remove-ad purchase hides it, hides it at once if
 * pay_noad is already 1, and starts that purchase from Pay.
 */
using UnityEngine;

public class noads_pay : MonoBehaviour {

    void Start() {
        int haspaynoad = PlayerPrefs.GetInt("pay_noad");
        if (haspaynoad == 1)
        {
            gameObject.active = false;
        }
        print("==haspaynoad==" + haspaynoad);

        PayManager._instance.noad_bind_object.Add(gameObject,1);
    }

	public void Pay () {
        PayManager._instance.pay(0, 2.99f, "Remove advertising", () =>
        {
            PlayerPrefs.SetInt("pay_noad", 1);
            PayManager._instance.noadSuccess();
        });
	}
}

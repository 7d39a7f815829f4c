using UnityEngine;

public class bingOtherNoadBtn : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        int haspaynoad = PlayerPrefs.GetInt("pay_noad");
        if (haspaynoad == 1)
        {
            gameObject.active = false;
        }
        print("==haspaynoad==" + haspaynoad);

        // Registered even when already hidden, so that noadSuccess can hide it later.
        PayManager._instance.noad_bind_object.Add(gameObject, 1);
    }

}

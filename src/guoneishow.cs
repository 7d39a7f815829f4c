/*
 * Shows this object only when LanguageManager reports language type 1, and then turns on loading
 * once; for any other type it hides both.
 */
using UnityEngine;

public class guoneishow : MonoBehaviour {

    public GameObject loading;
    /// <summary>
    /// Because this is static, it lasts across scene loads, so loading is shown at most once per
    /// run.
    /// </summary>
    static bool hasshow;
	// Use this for initialization
	void Start () {

        if (LanguageManager.getLanguageType() == 1)//中文
        {
            gameObject.SetActive(true);

            if (loading) {
                if (!hasshow)
                {
                    hasshow = true;
                    loading.SetActive(true);
                }
                
            }
            
            
        }
        else {
            gameObject.SetActive(false);
            if (loading)
            {
                loading.SetActive(false);
            }
        }
	}

}

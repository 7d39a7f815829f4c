using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour {

	public static LanguageManager _instance;

	public bool isChinese;

	public Font font;

    //1表示中文
	public int languagType=1;

	private static int changeType = 2;

    public bool printTextArrr;

    [HideInInspector]
    public Sprite[] spriteArr;

    public Hashtable ht;

	// Use this for initialization
	void Awake () {

		if (_instance == null) {
			
			_instance = this;
			
		} else {
			
			Destroy(gameObject);
		}
		
		DontDestroyOnLoad(gameObject);


		print ("====Awake===000=");
        if (isChinese) {
			changeType = 1;
		}

        ht = new Hashtable();


		#if (UNITY_ANDROID && !UNITY_EDITOR)

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				languagType=jo.Call<int>("getLanguageType");
			}
		}

		#endif

        string[] pathArr = new string[] { "chinese/Textures", "chinese/Textures/LevelIcon" ,"chinese/UI 2.0","chinese/UI 2.0/2.0" };

        for (int j = 0; j < pathArr.Length; j++) {
            Object[] tempSpriteArr = Resources.LoadAll(pathArr[j], typeof(Sprite));
            // this folder's sprites go in front, the earlier folders' stay behind them
            spriteArr = new Sprite[tempSpriteArr.Length].Concat(spriteArr ?? new Sprite[0]).ToArray();

            for (int i = 0; i < tempSpriteArr.Length; i++)
            {
                spriteArr[i] = (Sprite)tempSpriteArr[i];
                string keys = spriteArr[i].name;
                if (!ht.ContainsKey(keys))
                {
                    ht.Add(keys, spriteArr[i]);
                }
                
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static int getLanguageType() {
        if (_instance.languagType == 1)
        {//中国
            return 1;

        }
        else if (_instance.languagType == 0)
        {//英国
            return 2;
        }
        else if (_instance.languagType == 2)
        {//香港
            return 3;
        }
        else if (_instance.languagType == 10)
        {//印度
            return 4;
        }
        else if (_instance.languagType == 9)
        {//意大利
            return 5;
        }
        else if (_instance.languagType == 3)
        {//阿拉伯
            return 6;
        }
        else if (_instance.languagType == 13)
        {//法国
            return 7;
        }
        else if (_instance.languagType == 8)
        {//印度尼西亚
            return 8;
        }
        else
        {
            return 2;
        }
    }

    public static string getLanguageText(string str){
		string tempStr=str;

        int tempLanguagType = getLanguageType();

        for (int i = 0; i < LanguageConfig.languageArray.GetLength(0); i++)
        {

            if (str.Equals(LanguageConfig.languageArray[i, changeType])) {
                if (changeType == 2)
                {
                    if (tempLanguagType == 1)
                    {
                        tempStr = LanguageConfig.languageArray[i, tempLanguagType];
                        break;
                    }
                    else
                    {
                        tempStr = LanguageConfig.languageArray[i,2];
                        break;
                    }
                }
                else
                {
                    if (tempLanguagType == 3)
                    {
                        tempStr = LanguageConfig.arlarr[i];
                        break;
                    }
                    else
                    {
                        tempStr = LanguageConfig.languageArray[i, tempLanguagType];
                        break;
                    }
                }
				
				
			}
		}
		
		return tempStr;
	}

	//改变场景的文本
	public void changeText(){
        changeTextPart(GameObject.Find("Canvas"));
	}

    public void changeTextPart(GameObject gopart) {
        int changeTypes = 1;
        if (changeType == 2) {
            changeTypes = 2;
        }

        print(getLanguageType() + "+" + changeTypes);
        if (getLanguageType() == changeTypes) {
            return;
        }



        Transform[] currentParentW = gopart.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < currentParentW.Length; i++)
        {
            if (currentParentW[i].GetComponent<Text>())
            {
                Text tempText = currentParentW[i].GetComponent<Text>();
                tempText.font = font;
                tempText.text = getLanguageText(tempText.text);
            }
            else if (currentParentW[i].GetComponent<Image>())
            {
                Image tempImage = currentParentW[i].GetComponent<Image>();
                changeEnglishImage(tempImage);
            }
            else if (currentParentW[i].GetComponent<Button>())
            {
                Button tempBt = currentParentW[i].GetComponent<Button>();
                if(tempBt.transition == Selectable.Transition.SpriteSwap)
                {
                    

                    SpriteState tempSpState = tempBt.spriteState;
                    if (tempSpState.highlightedSprite != null)
                    {
                        string tempKyes = tempSpState.highlightedSprite.name + "_" + tempSpState.highlightedSprite.textureRect.width + "_" + tempSpState.highlightedSprite.textureRect.height;
                        if (ht.Contains(tempKyes))
                        {
                            tempSpState.highlightedSprite = (Sprite)ht[tempKyes];
                        }
                    }
                    if (tempSpState.pressedSprite != null)
                    {
                        string tempKyes = tempSpState.pressedSprite.name + "_" + tempSpState.pressedSprite.textureRect.width + "_" + tempSpState.pressedSprite.textureRect.height;
                        if (ht.Contains(tempKyes))
                        {
                            tempSpState.pressedSprite = (Sprite)ht[tempKyes];
                        }
                    }
                    if (tempSpState.disabledSprite != null)
                    {
                        string tempKyes = tempSpState.disabledSprite.name + "_" + tempSpState.disabledSprite.textureRect.width + "_" + tempSpState.disabledSprite.textureRect.height;
                        if (ht.Contains(tempKyes))
                        {
                            tempSpState.disabledSprite = (Sprite)ht[tempKyes];
                        }
                    }
                    tempBt.spriteState = tempSpState;
                }
                
            }
        }
    }

    public void changeEnglishImage(Image img) {
        if (img.sprite == null && img != null) {
            return;
        }
        for (int i = 0; i < spriteArr.Length; i++)
        {
            if (spriteArr[i] != null && spriteArr[i].name.Equals(img.sprite.name)) {
                img.sprite = spriteArr[i];
                break;
            }
        }
    }

}

/*
 * Runs a three-digit lock panel. Start picks three random digits, shows each as a numeral word,
 * and wires every number button to ClickNum. Each press is checked against the digit at the
 * current position. A match turns that digit green and moves on to the next position. After all
 * three match, a 0.5 s delayed call closes the panel and the camera, opens the optional next
 * panel, and broadcasts UI_LOCK_SUCCESS.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.ootii.Messages;

public class UILock : UIBase
{
    private string[] numArrayChinese = new string[] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };

    /// <summary>
    /// Digit pressed for each position, filled at index inputCount by ClickNum.
    /// </summary>
    private int[] inputArrayIndex = new int[constCount];

    /// <summary>
    /// Digits chosen in Start, each an index into numArrayChinese (0–9); these are what the player
    /// must press, in order.
    /// </summary>
    private int[] randomNums = new int[constCount];


    /// <summary>
    /// Set only by OpenUI, which creates the panel just when this is null.
    /// </summary>
    public static UILock Instance;

    public Text[] textArray;
    public Button[] buttonArray;
    private const int constCount = 3;
    /// <summary>
    /// Position of the next expected digit, running from 0 up to constCount.
    /// </summary>
    private int inputCount = 0;

    /// <summary>
    /// Panel path taken from args[0]; when null, no panel is opened after unlocking.
    /// </summary>
    private string nextUI;


    AudioClip btnClickClip;

    public GameObject panelObj;

    AudioClip clip;

    public static void OpenUI(object[] args=null)
    {
        if (Instance == null) {
            Instance = LuaFramework.LuaHelper.GetPanelManager ().CreatePanel ("UI/Lock/UILock").GetComponentInChildren<UILock> ();
            Instance.uibaseParams = args;
        }
    }

    public static void CloseUI ()
    {
        LuaFramework.LuaHelper.GetPanelManager ().ClosePanel ("UI/Lock/UILock");
    }

    // Use this for initialization
    void Start ()
    {

        LeanTween.moveLocal(panelObj, Vector3.zero, 1f).setEaseOutBounce ();

        if (uibaseParams != null) {
            // The first argument must be a string, or the cast throws InvalidCastException.
            nextUI = (string)uibaseParams [0];
        }

        foreach (Button btn in buttonArray) {
            Utility.AddButtonOnClick (btn, ClickNum);
        }

        for (int i = 0; i < constCount; ++i) {
            // Random.Range with ints excludes the upper bound, so rand is 0–9; digits may repeat.
            int rand = Random.Range (0, numArrayChinese.Length);
            textArray [i].text = numArrayChinese [rand];

            randomNums [i] = rand;
        }


        LTTween tween = this.GetComponent<LTTween> ();
        if (tween != null) {
            tween.RunAllTween ();
        }

        btnClickClip = SoundName.CreateAudioClip ("Sounds/sharesound/Button_Click");

    }


    IEnumerator Start123 ()
    {
        if (Application.HasUserAuthorization (UserAuthorization.WebCam)) {
            Debug.Log ("UserAuthorization.WebCam  have ");

        } else {
            Debug.Log ("UserAuthorization.WebCam  no have ");
        }
        
        yield return Application.RequestUserAuthorization (UserAuthorization.WebCam);
     
        if (Application.HasUserAuthorization (UserAuthorization.WebCam)) {
            Debug.Log ("UserAuthorization.WebCam  ok ok ");

        } else {
            Debug.Log ("UserAuthorization.WebCam  no no ");
        }
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }

    /// <summary>
    /// Non-null while the success delay is pending, so any presses in that half second are ignored.
    /// </summary>
    LTDescr ltdescr;

    public void ClickNum (GameObject go)
    {

        if (ltdescr != null) {
            return;
        }

        // The button name must be six characters followed by the digit, e.g. a six-letter prefix
        // plus "7" gives 7; int.Parse throws on any other suffix.
        string name = go.name.Substring (6);

        int num = int.Parse (name);

        inputArrayIndex [inputCount] = num;


        // A wrong press only plays the click sound; the position stays where it was, so the player
        // can retry that digit.
        if (inputArrayIndex [inputCount] == randomNums [inputCount]) {

            textArray [inputCount].color = Color.green;

            AudioSource.PlayClipAtPoint (btnClickClip, Camera.main.transform.position);

            inputCount++;
        } else {

            AudioSource.PlayClipAtPoint (btnClickClip, Camera.main.transform.position);
        }
            
        if (inputCount == constCount) {

            if (CheckCorrect ()) {

                // The 0.5 s delay lets the last green digit show before the panel closes.
                ltdescr = LeanTween.delayedCall (0.5f, delegate() {
                    ClickClose();
                    if (nextUI != null)
                    LuaFramework.LuaHelper.GetPanelManager().CreatePanel(nextUI);
                    MessageDispatcher.SendMessage (Events.UI_LOCK_SUCCESS);
                    ltdescr = null;
                });
                
            } else {
                inputCount = 0;
            }
            
            
            
        } 

    }




    /// <summary>
    /// True only if every position holds the digit drawn in Start.
    /// </summary>
    bool CheckCorrect ()
    {
        for (int i = 0; i < constCount; ++i) {
            if (inputArrayIndex [i] != randomNums [i]) {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Closing the lock also closes the camera through SmartEyeFruitsInterface.
    /// </summary>
    public void ClickClose ()
    {
        CloseUI ();
        SmartEyeFruitsInterface.CloseCamera ();
    }

    public void ClickOpenCamera ()
    {
        SmartEyeFruitsInterface.OpenCamera ();
    }




}

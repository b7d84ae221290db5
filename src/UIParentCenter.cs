/*
 * Drives the parent center panel. Five left buttons each select a right-hand panel by a shared
 * index; the account tab swaps among sub-views. The settings tab loads the study interval, music
 * and audio switches and the sleep window from SettingConst, and writes them back on save. While
 * the panel exists, Start turns the sleep check off, closes the sleep and rest panels, and flags
 * UI_ROLECENTER; OnDestroy reverses the check and the flag and unregisters the event handler.
 */
using System;
using com.ootii.Messages;
using LuaFramework;

using UnityEngine;
using UnityEngine.UI;


public class UIParentCenter : MonoBehaviour
{
    /// <summary>
    /// Indexed in step with spriteBtnArrayEnable, spriteBtnArrayDisable and RightPanelArray by tab
    /// index 0–4.
    /// </summary>
    public Image[] BtnImageArray;
    [SerializeField]
    private Sprite[] spriteBtnArrayEnable;
    [SerializeField]
    private Sprite[] spriteBtnArrayDisable;

    public GameObject[] RightPanelArray;

    /// <summary>
    /// Sub-views chosen by index: 0 login, 1 register, 2 reset password, 3 baby info, 5 account
    /// settings.
    /// </summary>
    public GameObject[] PanelAccountArray;
    public InputField LoginViewPhoneText;
    public InputField LoginViewPassText;

    public InputField RegViewPhoneText;
    public InputField RegViewCodeText;
    public InputField RegViewPassText;
    public InputField RegViewPass2text;

    public InputField ResetPassViewPhoneText;
    public InputField ResetPassViewCodeText;
    public InputField ResetPassViewPassText;
    public InputField ResetPassViewPass2Text;


    [SerializeField]
    private Sprite spriteSelected;
    [SerializeField]
    private Sprite spriteUnSelected;
    public Image imageBtnSexBoy;
    public Image imageBtnSexGirl;
    public InputField BabyNickInputField;
    public InputField BabyBirthdayInputFieldYear;
    public InputField BabyBirthdayInputFieldMonth;
    public InputField BabyBirthdayInputFieldDay;
    /// <summary>
    /// "1" for boy and "0" for girl, set by the two sex buttons.
    /// </summary>
    private string sexIndex = "1";

    public InputField BindViewPhoneInput;
    public InputField BindViewCodeInput;
    public InputField BindViewPassInput;
    public InputField BindViewPass2Input;
    public Image[] imageArrayBindInfo;

    public Button[] btnArrayGameTimeHint;
    /// <summary>
    /// Built once in InitSettings from child 1 of each button in btnArrayGameTimeHint.
    /// </summary>
    private Image[] imageArrayGameTimeHint;
    /// <summary>
    /// Selected interval index; it is stored only when ClickSettingSave runs.
    /// </summary>
    private int GameTimeHintSelectIndex;

    public Image[] imageArrayPushBtn;
    public Image[] imageArrayAudioBtn;
    /// <summary>
    /// Tracks the music switch; the push buttons drive background music.
    /// </summary>
    private bool bPushOpen = false;

    public InputField startTimeHourInput;
    public InputField startTimeMinInput;
    public InputField endTimeHourInput;
    public InputField endTimeMinInput;
    
    


    /// <summary>
    /// The same array is passed to addEvent in Start and to removeEvent in OnDestroy, so
    /// registration and removal match.
    /// </summary>
    private int[] events = new int[] {
        101,
        102,
        103,
        104,
        105,
        1
    };

    public static void OpenUI ()
    {
        LuaFramework.LuaHelper.GetPanelManager().CreatePanel("UI/Parent/UIParentCenter");
    }

    public static void CloseUI ()
    {
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("UI/Parent/UIParentCenter");
    }

    public void Awake ()
    {
        // Awake runs before Start, so the panel opens on the settings tab (index 2).
        ClickSettings ();
    }

    void Start ()
    {
        EventManager.addEvent (events, new Callback (EventHandle));
        PacketHandler.addOpCode ("/thirdaccount/bind", handleOpCode);
        InitSettings ();
        
        //打开页面的时候需要把防沉迷关闭
        MessageDispatcher.SendMessage (this, Events.CHECK_SLEEP_TIME, "false", 0);

        // Closing these panels together with the sleep-check message keeps rest prompts from
        // covering this panel.
        UISleep.CloseUI ();
        UIRest.CloseUI ();

        // OnDestroy sends false for the same event, so the flag is true only while this panel
        // exists.
        MessageDispatcher.SendMessageData (Events.UI_ROLECENTER, true);
    }
    
    void Update ()
    {
    }

    void OnDestroy ()
    {
        MessageDispatcher.SendMessage (this, Events.CHECK_SLEEP_TIME, "true", 0);
        MessageDispatcher.SendMessageData (Events.UI_ROLECENTER, false);
        // A new Callback on the same instance method equals the one registered, since delegate
        // equality compares target and method, so removal succeeds.
        EventManager.removeEvent (events, new Callback (EventHandle));
    }
    
    public void handleOpCode (string opcode, string jsondata)
    {
    }

    public void EventHandle (int eventCode, object[] args)
    {
    }

    public void ClickClose ()
    {
        CloseUI ();
    }

    #region 左侧按钮

    public void DisableAllRightPanel ()
    {
        foreach (GameObject panel in RightPanelArray) {
            if (panel != null) {
                panel.SetActive (false);
            }
        }
    }

    public void EnableRightPanel (int index)
    {
        DisableAllRightPanel ();
        // The index must be within RightPanelArray or this throws; empty slots are skipped.
        GameObject panel = RightPanelArray [index];
        if (panel != null) {
            panel.SetActive (true);
        }
    }

    private void DisableAllButton ()
    {
        for (int i = 0; i < BtnImageArray.Length; ++i) {
            Image img = BtnImageArray [i];
            if (img != null) {
                // Sprites are taken at the same index as the image, so both sprite arrays must be
                // at least as long as BtnImageArray.
                img.sprite = spriteBtnArrayDisable [i];
            }
        }
    }

    private void EnableButton (int index)
    {
        DisableAllButton ();
        Image img = BtnImageArray [index];
        // Unlike DisableAllButton, this does not check the image for null.
        img.sprite = spriteBtnArrayEnable [index];
    }

    private void ClickLeftBtn (int index)
    {
        EnableButton (index);
        EnableRightPanel (index);
    }

    public void ClickAccount ()
    {
        ClickLeftBtn (0);
    }

    public void ClickXingGe ()
    {
        ClickLeftBtn (1);
    }

    public void ClickSettings ()
    {
        ClickLeftBtn (2);
    }

    public void ClickAbout ()
    {
        ClickLeftBtn (3);
    }

    public void ClickSupport ()
    {
        ClickLeftBtn (4);
    }
    #endregion

    #region 账号管理
    private void DisableAccountSubView ()
    {
        foreach (GameObject go in PanelAccountArray) {
            if (go != null) {
                go.SetActive (false);
            }
        }
    }

    private void EnableAccountSubView (int index)
    {
        // An index past the end returns before hiding anything, leaving the current sub-view
        // shown.
        if (index > PanelAccountArray.Length - 1) {
            return;
        }
        DisableAccountSubView ();
        GameObject go = PanelAccountArray [index];
        if (go != null) {
            go.SetActive (true);
        }
    }

    //返回登陆界面
    public void ClickBackToLoginView ()
    {
        EnableAccountSubView (0);
    }

    public void ClickBtnEnterRegView ()
    {
        EnableAccountSubView (1);
    }

    public void ClickBtnEnterForgetPwdView ()
    {
        EnableAccountSubView (2);
    }

    public void ClickBtnEnterBabyInfoView ()
    {
        EnableAccountSubView (3);
    }

    public void ClickBtnEnterBindPhoneView ()
    {
    }

    public void ClickBtnEnterSettingsAccount ()
    {
        EnableAccountSubView (5);
    }

    /*****************LOGIN VIEW *************/
    private void LoginViewClearText ()
    {
        LoginViewPhoneText.text = string.Empty;
        LoginViewPassText.text = string.Empty;
    }

    public void ClickBtnLogin ()
    {
    }

    public void ClickBtnLoginQQ ()
    {
    }

    public void ClickBtnLoginWX ()
    {
    }

    public void ClickBtnLoginWB ()
    {
    }

    /******************注册界面*************************/
    public void ClickRegViewGetCode ()
    {
    }

    public void ClickRegViewRegBtn ()
    {
    }

    private void RegViewClearText ()
    {
        RegViewPhoneText.text = string.Empty;
        RegViewCodeText.text = string.Empty;
        RegViewPassText.text = string.Empty;
        RegViewPass2text.text = string.Empty;
    }
    /****************************************************/

    /*********************忘记密码****************************/
    public void ClickResetPassViewGetCode ()
    {
    }

    public void ClickResetPassViewOK ()
    {
    }

    private void ResetPassViewClearText ()
    {
        ResetPassViewPhoneText.text = string.Empty;
        ResetPassViewCodeText.text = string.Empty;
        ResetPassViewPassText.text = string.Empty;
        ResetPassViewPass2Text.text = string.Empty;
    }
    /**************************************************************/

    /******************************小宝信息**************************************/
    public void ClickBtnSexBoy ()
    {
        sexIndex = "1";
        imageBtnSexBoy.sprite = spriteSelected;
        imageBtnSexGirl.sprite = spriteUnSelected;
    }

    public void ClickBtnSexGirl ()
    {
        sexIndex = "0";
        imageBtnSexBoy.sprite = spriteUnSelected;
        imageBtnSexGirl.sprite = spriteSelected;
    }

    private void RefreshBabyInfo ()
    {
    }

    public void ClickBtnSaveBabyInfo ()
    {
    }
    /*************************************************************************/

    /*******************************绑定账号界面***********************************/
    public void ClickBtnBindViewGetCode ()
    {
    }

    public void ClickBtnBindViewBind ()
    {
    }

    public void ClickBtnBindViewClose ()
    {
        // Closing the bind view returns to the baby info view, index 3.
        ClickBtnEnterBabyInfoView ();
    }
    /************************************************************************/

    /******************************账号管理*********************************/
    //返回到基本信息
    public void ClickBtnSettingsAccountBack ()
    {
        ClickBtnEnterBabyInfoView ();
    }
    //退出登录
    public void ClickBtnSettingsAccountLogout ()
    {
        ClickBackToLoginView ();
    }

    private void RefreshBindInfo ()
    {
    }
    /***********************************************************************/

    #endregion

    #region 功能设置界面
    private void InitSettings ()
    {
        // The null check makes button wiring happen once; later calls only reload the stored
        // values.
        if (imageArrayGameTimeHint == null) {
            //init play time btns;
            imageArrayGameTimeHint = new Image[btnArrayGameTimeHint.Length];
            for (int index = 0; index < btnArrayGameTimeHint.Length; ++index) {
                Button btn = btnArrayGameTimeHint [index];
                // Each button's second child must carry the Image used as its selection mark.
                imageArrayGameTimeHint [index] = btn.transform.GetChild (1).GetComponent<Image> ();

                Utility.AddButtonOnClick (btn, ClickSettingsViewGameTimeHint);
            }
        }

        // The stored index must fall within the button array, or SettingsViewSeletedGameTimeHint
        // throws.
        GameTimeHintSelectIndex = SettingConst.GetStudyIntervalIndex ();
        SettingsViewSeletedGameTimeHint (GameTimeHintSelectIndex);

        InitSettingsMusicAndAudio ();

        int seconds = SettingConst.GetSleepTimeStartSeconds ();
        // Seconds are split into hours and minutes, e.g. 81000 s gives Hours 22 and Minutes 30.
        TimeSpan ts = new TimeSpan (0, 0, seconds);
        startTimeHourInput.text = Utility.FormatTime (ts.Hours);
        startTimeMinInput.text = Utility.FormatTime (ts.Minutes);

        seconds = SettingConst.GetSleepTimeEndSeconds ();
        ts = new TimeSpan (0, 0, seconds);
        endTimeHourInput.text = Utility.FormatTime (ts.Hours);
        endTimeMinInput.text = Utility.FormatTime (ts.Minutes);
    }

    private void SettingsViewSeletedGameTimeHint (int index)
    {
        for (int i = 0; i < btnArrayGameTimeHint.Length; ++i) {
            // All marks are reset first, so only the chosen index shows spriteSelected.
            imageArrayGameTimeHint [i].sprite = spriteUnSelected;
        }
        imageArrayGameTimeHint [index].sprite = spriteSelected;
    }

    public void ClickSettingsViewGameTimeHint (GameObject obj)
    {
        // Uses the same six-character prefix naming as the buttons wired in InitSettings;
        // int.Parse throws on a non-numeric suffix.
        string name = obj.name.Substring (6);
        GameTimeHintSelectIndex = int.Parse (name);
        SettingsViewSeletedGameTimeHint (GameTimeHintSelectIndex);
    }

    public void ClickPushOpen ()
    {
        bPushOpen = true;
        PushSet (bPushOpen);
        SettingConst.SetMusicSwitch(true);
        // The value just stored is read back, so background sound follows SettingConst.
        LuaFramework.LuaHelper.GetSoundManager().EnableBackSound(SettingConst.GetMusicSwitch());
    }

    public void ClickPushClose ()
    {
        bPushOpen = false;
        PushSet (bPushOpen);
        SettingConst.SetMusicSwitch(false);
        LuaFramework.LuaHelper.GetSoundManager().EnableBackSound(SettingConst.GetMusicSwitch());
    }

    private void PushSet (bool bopen)
    {
        // Index 0 is the on button and index 1 the off button.
        foreach (Image img in imageArrayPushBtn) {
            img.sprite = spriteUnSelected;
        }
        if (bopen) {
            imageArrayPushBtn [0].sprite = spriteSelected;
        } else {
            imageArrayPushBtn [1].sprite = spriteSelected;
        }
    }

    public void ClickSettingSave ()
    {
        // The interval is stored first, so if the time parsing below throws, the interval is
        // already saved and no popup appears.
        SettingConst.SetStudyInterval (GameTimeHintSelectIndex);


        // Hour and minute text become seconds, e.g. "22" and "30" give 81000; empty or non-numeric
        // text makes int.Parse throw.
        SettingConst.SetSleepTimeStartSeconds ((int)new TimeSpan (int.Parse (startTimeHourInput.text),
                                                          int.Parse (startTimeMinInput.text),
                                                          0).TotalSeconds);

        SettingConst.SetSleepTimeEndSeconds ((int)new TimeSpan (int.Parse (endTimeHourInput.text),
                                                        int.Parse (endTimeMinInput.text),
                                                        0).TotalSeconds);
        // The popup shows only after both times are saved.
        UIPopMessage.OpenUI ("保存成功");
    }

    public void CloseAudio ()
    {
        // Index 0 is the on button and index 1 the off button, as in imageArrayPushBtn.
        imageArrayAudioBtn [0].sprite = spriteUnSelected;
        imageArrayAudioBtn [1].sprite = spriteSelected;

        SettingConst.SetAudioSwitch (false);
        EffectSound.SetEnable (SettingConst.GetAudioSwitch ());
    }

    public void OpenAudio ()
    {
        imageArrayAudioBtn [0].sprite = spriteSelected;
        imageArrayAudioBtn [1].sprite = spriteUnSelected;

        SettingConst.SetAudioSwitch (true);
        EffectSound.SetEnable (SettingConst.GetAudioSwitch ());
    }

    private void InitSettingsMusicAndAudio ()
    {
        // Music only updates the button images here, while the audio branch below also writes the
        // switch and calls EffectSound.SetEnable.
        if (SettingConst.GetMusicSwitch ()) {
            PushSet (true);
        } else {
            PushSet (false);
        }

        if (SettingConst.GetAudioSwitch ()) {
            OpenAudio ();
        } else {
            CloseAudio ();
        }
    }
    #endregion

    public void ClickBtnEye ()
    {
        UIPhotoCenter.OpenUI ();
    }

    public void ClickYinSi ()
    {
        // The privacy panel is opened through the Lua UIPrivacy module.
        LuaFramework.Util.CallMethod ("UIPrivacy", "OpenUI");
    }
}

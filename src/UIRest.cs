/*
 * Runs a rest countdown panel held in a static Instance. Start reads the duration in seconds from
 * the open arguments. Update shows the remaining time as text and as a fill fraction, and at zero
 * it closes the panel and sends REST_TIME_OVER. Leaving early goes through the lock panel, whose
 * UI_LOCK_SUCCESS ends the rest the same way. Lua learns via UI_REST when the rest starts and
 * ends.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UIRest : UIBase {
    
    public static UIRest Instance;

    public Text textHourMin;
    public Button CloseBtn;

    public Image imageFengChe;

    private int timeCount;

    /// <summary>
    /// Set by the button handlers before the lock opens, so UnLockSucc knows whether to open the
    /// parent center.
    /// </summary>
    private bool bClickRoleCenter = false;

    private float lasttime=0;
    public static void OpenUI(object[] args = null) {
        // A new panel is created only while Instance is null.
        if (Instance == null) {
            Instance = LuaFramework.LuaHelper.GetPanelManager().CreatePanel("UI/Rest/UIRest").GetComponentInChildren<UIRest>();
            Instance.uibaseParams = args;
        }
    }
    public static void CloseUI() {
        if (Instance) {
            LuaFramework.LuaHelper.GetPanelManager().ClosePanel("UI/Rest/UIRest");
        }
    }

    void Awake() {
        MessageDispatcher.AddListener(Events.UI_LOCK_SUCCESS, UnLockSucc);
        // 发消息 给 Lua ... UIRest interrupt
        MessageDispatcher.SendMessageData(Events.UI_REST, true);
    }

    void OnDestroy() {
        MessageDispatcher.RemoveListener(Events.UI_LOCK_SUCCESS, UnLockSucc);
        // 发消息 给 Lua ... UIRest resume
        MessageDispatcher.SendMessageData(Events.UI_REST, false);
    }

    public void UnLockSucc(IMessage message) {
        CloseUI();
        MessageDispatcher.SendMessage(Events.REST_TIME_OVER);
        if (bClickRoleCenter) {
            UIParentCenter.OpenUI();
        }
    }

    void Start() {
        
        // Closes any lock panel still open when the rest begins.
        UILock.CloseUI();

        Utility.AddButtonOnClick(CloseBtn, ClickClose);
        // The first argument must be a boxed int in seconds; a null args array fails here.
        timeCount = (int)uibaseParams[0];
        lasttime = Time.realtimeSinceStartup;

    }


    void Update() {
        // Uses real time, so Time.timeScale does not affect the countdown. Example: timeCount 300
        // and 120 s elapsed give f = 180 and a fill of 0.6.
        int timet = (int)(Time.realtimeSinceStartup - lasttime);
        int f = timeCount - timet;
        if (f > 0) {
            imageFengChe.fillAmount = (float)(f) / (float)timeCount;
            textHourMin.text = Utility.FormatSecondsToTime(f);
        } else {
            CloseUI();
            MessageDispatcher.SendMessage(Events.REST_TIME_OVER);
        }
    }

    public void ClickClose(GameObject obj) {
        UILock.OpenUI(null);
        bClickRoleCenter = false;
    }

    public void ClickRoleCenter(GameObject obj) {
        UILock.OpenUI(null);
        bClickRoleCenter = true;
    }
}

/*
 * Sleep screen held in a static Instance. Start plays a sleep sound, closes any lock panel and
 * sends UI_SLEEP true. The button opens the lock panel, whose UI_LOCK_SUCCESS closes sleep and
 * opens the parent center. OnDestroy unregisters, sends UI_SLEEP false and clears Instance so
 * OpenUI can create the panel again.
 */
using UnityEngine;
using LuaFramework;
using com.ootii.Messages;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UISleep : MonoBehaviour {
    public static UISleep Instance;

    public Button buttonRoleCenter;
    public static void OpenUI() {
        if (Instance == null) {
            Instance = LuaHelper.GetPanelManager().CreatePanel("UI/Sleep/UISleep").GetComponentInChildren<UISleep>();
        }
    }
    public static void CloseUI() {
        if (Instance) {
            LuaHelper.GetPanelManager().ClosePanel("UI/Sleep/UISleep");            
        }
    }

    #region 生命周期
    void Awake() {
        // Registered in Awake and removed in OnDestroy, so unlock messages are handled only while
        // this panel exists.
        MessageDispatcher.AddListener(Events.UI_LOCK_SUCCESS, UnLockSucc);
    }

    public void UnLockSucc(IMessage message) {
        CloseUI();
        UIParentCenter.OpenUI();
    }

    void Start() {
        EffectSound.PlaySound(SoundName.jzzx_sleep, false);

        UILock.CloseUI();

        Utility.AddButtonOnClick(buttonRoleCenter, (GameObject obj) => {
            UILock.OpenUI(null);
        });
        MessageDispatcher.SendMessageData(Events.UI_SLEEP, true);
    }

    void Update() {
    }

    private void OnDestroy() {
        MessageDispatcher.RemoveListener(Events.UI_LOCK_SUCCESS, UnLockSucc);
        MessageDispatcher.SendMessageData(Events.UI_SLEEP, false);
        Instance = null;
    }
    #endregion
}

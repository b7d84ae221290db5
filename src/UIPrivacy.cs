/*
 * Shows a text passed as the first open parameter in a panel with a close button.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPrivacy : UIBase {
    public Text text;

    public Button BtnClose;
    public static void OpenUI(object[] paramArr) {
        UIPrivacy uitask = LuaFramework.LuaHelper.GetPanelManager().CreatePanel("UI/Privacy/UIPrivacy").GetComponentInChildren<UIPrivacy>();
        // Parameters are set right after creation, because Start reads them on the first frame.
        uitask.uibaseParams = paramArr;
    }
    public static void CloseUI() {
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("UI/Privacy/UIPrivacy");
    }

    void Start() {
        // A null or empty string leaves the prefab's own text; a parameter that is not a string is
        // treated as null.
        string content = uibaseParams[0] as string;
        if (!String.IsNullOrEmpty(content))
            text.text = content;
        Utility.AddButtonOnClick(BtnClose, (obj) => {
            CloseUI();
        });
    }

    void Update() {
    }
}

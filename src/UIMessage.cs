/*
 * Shows a message panel with text and alignment set by OpenUI; pressing OK invokes the stored
 * callback and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class UIMessage : MonoBehaviour
{

    public Text text;
    public Button btnOK;
    public Button btnCancel;

    public Action<string> callback;

    public static void OpenUI (string text, Action<string> action, TextAnchor anchor = TextAnchor.MiddleCenter)
    {
        // No instance check, so each call creates a panel from the same prefab path.
        UIMessage ui = LuaFramework.LuaHelper.GetPanelManager().CreatePanel("UI/Message/UIMessage").GetComponentInChildren<UIMessage>();
        ui.callback = action;
        ui.SetText (text);
        ui.SetAnchor (anchor);
    }

    public static void CloseUI ()
    {
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("UI/Message/UIMessage");
    }


    // Use this for initialization
    void Start ()
    {
    }

    void Update ()
    {
    }



    public void SetText (string str)
    {
        text.text = str;
    }

    public void SetAnchor (TextAnchor anchor)
    {
        text.alignment = anchor;
    }



    public void clickOK ()
    {
        if (callback != null) {
            // The callback always receives "OK"; a null callback is skipped.
            callback ("OK");
        }
        // The panel closes after the callback returns.
        closeUI ();
    }

    public void clickCancel ()
    {
    }


    void closeUI ()
    {
        CloseUI ();
    }
}

/*
 * Home-scene overlay panel that shows the player's total star count, refreshed every frame from
 * StarsManager. When it starts, it destroys every other child of the UIRoot object whose name is
 * not listed in _leaveUI. Its back button closes this panel, opens UIMain2 and resets the home
 * camera; the stars button opens the Lua-side UIStars panel.
 */
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;

public class UIBackKeTing : MonoBehaviour
{
    public Text textStars = null;
    /// <summary>
    /// Names of UIRoot children that ClearGUI keeps; every child with another name is destroyed.
    /// </summary>
    public string[] _leaveUI = new string[] {  // 保留界面
        "UIBackKeTing"
    };

    void Start()
    {
        textStars.text = StarsManager.Instance.GetTotalStarsCount() + string.Empty;
        // Runs after the count is set, clearing the other panels under UIRoot.
        ClearGUI();
    }

    // Update is called once per frame
    void Update()
    {
        textStars.text = StarsManager.Instance.GetTotalStarsCount() + string.Empty;
    }

    public static void OpenUI()
    {
        PanelManager pm = LuaHelper.GetPanelManager();
        pm.CreatePanel("UI/BackKeTing/UIBackKeTing");
    }

    public static void CloseUI()
    {
        PanelManager pm = LuaHelper.GetPanelManager();
        pm.ClosePanel("UI/BackKeTing/UIBackKeTing");
    }

    public void ResetStarts()
    {

    }

    public void OnClickBackBtn()
    {
        CloseUI();
        UIMain2.OpenUI();
        HomeSceneCamera.Instance.Reset();
    }

    public void OnClickStars()
    {
        Util.CallMethod("UIStars", "OpenUI", new object[] { });
    }

    public void ClearGUI()
    {
        GameObject rootObj = GameObject.Find("UIRoot");
        if (rootObj == null)
            return;
        Transform roottrans = rootObj.transform;

        // Walks backwards because DestroyImmediate removes the child at once, which would shift
        // the indices of later children in a forward loop.
        for (int i = roottrans.childCount - 1; i >= 0; i--)
        {
            Transform trans = roottrans.GetChild(i);
            if (trans == null)
                return;

            bool isfind = false;
            for (int j = 0; j < _leaveUI.Length; j++)
            {
                if (trans.name == _leaveUI[j])
                {
                    isfind = true;
                }
            }

            if (isfind == false)
            {
                // Re-enables camera rotation once for every destroyed child.
                Camera.main.GetComponent<HomeSceneCamera>().SetCameraRotate(true);
                DestroyImmediate(trans.gameObject);
            }
        }
    }
}

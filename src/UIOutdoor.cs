/*
 * Static helpers open and close the outdoor panel by its prefab path; the component's own
 * lifecycle methods are empty.
 */
using UnityEngine;
using com.ootii.Messages;


public class UIOutdoor : MonoBehaviour
{
    public Transform startTran;
    public Transform parentTran;
    public Transform logoTran;

    public static void OpenUI ()
    {
        LuaFramework.LuaHelper.GetPanelManager().CreatePanel("UI/Outdoor/UIOutdoor");
    }

    public static void CloseUI ()
    {
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("UI/Outdoor/UIOutdoor");
    }

    void Start ()
    {
    }


    void OnDestroy ()
    {
    }


}

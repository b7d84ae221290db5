/*
 * Holds the scene references the hide-and-seek task needs, assigned in the Inspector, and exposes
 * them through a static instance. Other code can then reach the timeline directors, UI transforms,
 * room objects and hand materials without searching the scene.
 */
using UnityEngine;
using Debugger = UnityEngine.Debug;
using UnityEngine.Playables;

public class HideAndSeekTaskInfo : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until this component has awoken; if a second instance
    /// awakes, it overwrites the first.
    /// </summary>
    public static HideAndSeekTaskInfo Instance;

    [Header("TimeLine摄像机")]
    public GameObject onlyCamera;

    [Header("客厅的大头儿子和棉花糖")]
    public GameObject dtez_KeTing;
    public GameObject mht_KeTing;

    [Header("次卧TimeLine")]
    public PlayableDirector cwOk_TL;
    public PlayableDirector cwNo_TL;

    [Header("卫生间TimeLine")]
    public PlayableDirector wsjOk_TL;
    public PlayableDirector wsjNo_TL;

    [Header("女童房TimeLine")]
    public PlayableDirector ntfOk_TL;
    public PlayableDirector ntfNo_TL;

    [Header("弹射UI选择")]
    public GameObject ui_Panel;
    public GameObject ui_Inset;
    public Transform ui_BeginPos;
    public Transform ui_EndPos;

    [Header("卫生间-系列")]
    public GameObject YuShiXiYiJi;

    [Header("次卧-系列")]
    public GameObject YiGui;
    public GameObject FYMJ;
    public GameObject FYMJ_Dtez;
    public GameObject drag_Wall;
    public Transform fixationPos;
    public Transform mhtPos;

    [Header("女童房-系列")]
    public GameObject bingDai;
    public GameObject dragWall_ntf;

    [Header("手指材质")]
    public Material hand_JS;
    public Material hand_ZC;

    public GameObject byTime;
    public GameObject wsjDTEZ;
    public GameObject etfDTEZ;

    private void Awake()
    {
        Instance = this;
    }
}

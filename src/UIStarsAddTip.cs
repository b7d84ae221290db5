/*
 * A popup window that shows the energy count and, outside help mode, plays a path animation on a
 * shared clone of the reward star each time the count refreshes. Start fills the text, subscribes
 * RefreshStars to the energy manager's stars event and plays a sound, and RefreshUIMgr
 * unsubscribes it. A click starts the task of the nearest CQBehaviour on or above the pressed
 * object. The static list lets FinishAllTask finish the task of each non-null entry added on
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public partial class UIStarsAddTip : UIBase, IPointerClickHandler
{
    public Text textStars;
    public Transform transTargetStar;
    public GameObject objRewardStar;      //游戏行为获取星星奖励

    public RectTransform convergePivot;     //星星轨迹汇聚点

    public float timeElapse;  // 当前任务星星经过的时间 
    public float timeDelay;   // 当前任务星星延迟的时间

    /// <summary>
    /// Selects which path RefreshStars plays; with 3 it plays path "3", and any value other than 0,
    /// 2, 3, 5 or 6 plays nothing and only logs.
    /// </summary>
    int m_pForm = 3; //轨迹形态 5爱心 3.2三角 3. 0.复制正6边形
   
    public static GameObject cloneStar_01;  // 移动的星星1
    public static GameObject cloneStar_02;  // 移动的星星2
    public static GameObject cloneStar_03;  // 移动的星星3

    /// <summary>
    /// Static and shared by every instance; null entries are skipped when finishing.
    /// </summary>
    static List<CQBehaviour> listFinishAllTask = new List<CQBehaviour>();
    public static void FinishAllTask()
    {   
        for (int i = 0; i < listFinishAllTask.Count; i++)
        {
            if(listFinishAllTask[i] != null)
                listFinishAllTask[i].FinishTask(enAcitonOrShape.GameAction);
        }
    }

    public static UIStarsAddTip OpenUI(params object[] paramsObj)
    {
        UIBase window = UIMgr.Instance.OpenWindow(e_UIDefine.UIStarsAddTip, paramsObj);
        return window as UIStarsAddTip;
    }

    public static void CloseUI()
    {
        UIMgr.Instance.CloseWindow(e_UIDefine.UIStarsAddTip);
    }

    void Awake()
    {
        RectTransform windowRect = transform as RectTransform;
        // A zero size delta makes the rect's size equal to the extent between its anchors.
        windowRect.sizeDelta = new Vector2(0f, 0f);
    }

    protected  override void OnEnable() 
    {
        listFinishAllTask.Add(FinishAllTaskProxyEvent);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // GetComponentInParent searches the pressed object and then its ancestors.
        CQBehaviour cqBehaviour =  eventData.pointerPress.GetComponentInParent<CQBehaviour>();
        if (cqBehaviour != null)
            cqBehaviour.StartTask();
    }

    protected  override void Start()
    {
        RefreshStars();

        if (BeingData.energyMgr != null)
        {
            BeingData.energyMgr.AddUpdateStarsEvent(RefreshStars);
        }
        UISound.GetInst().PlayClip((int)SoundClipIndex.GetStar01);

    }
    public override void RefreshUIMgr()
    {
        if (BeingData.energyMgr != null)
        {
            BeingData.energyMgr.RemoveUpdateStarsEvent(RefreshStars);
        }
    }
    public void RefreshStars()
    {
        if (textStars != null && BeingData.energyMgr != null)
        {
            textStars.text = BeingData.energyMgr.Energy.ToString();
        }

        if (BeingData.isHelpMode)   //引导
            return;

        // The clone is static, so it is created once and reused by every later refresh and window,
        // being re-parented and reset to the origin each time.
        if (cloneStar_01 == null)
            cloneStar_01 = Instantiate(objRewardStar);
        cloneStar_01.transform.SetParent(transform, false);
        cloneStar_01.transform.localPosition = new Vector3(0,0,0);

        //////一个矩阵只做一个效果
        if (m_pForm == 0)
        {
            cloneStar_01.transform.DOPathSpecial("0", true);
            return ;
        }
        if (m_pForm == 6)
        {
            cloneStar_01.transform.DOPathSpecial("6", true);
            return;
        }
        if (m_pForm == 5)
        {
            cloneStar_01.transform.DOPathSpecial("5", true);
            return;
        }

        if (m_pForm ==3)
        {
            cloneStar_01.transform.DOPathSpecial("3", true);
            return;
        }
        if (m_pForm == 2)
        {
            cloneStar_01.transform.DOPathSpecial("2", true);
            return;
        }
        Debugger.Log("轨迹完成");
    }
}

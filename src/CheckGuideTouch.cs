/*
 * Places an on-screen drag guide between two world points and reports when the user drags from its
 * BeginArea onto its EndArea. SetCheckHandler hides the guide and starts a coroutine that, at the
 * end of the frame, centers the guide at the screen midpoint, rotates it along the two points,
 * shows it and hooks the drag callbacks. A release over EndArea unhooks the callbacks and runs the
 * stored handler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using LuaFramework;

/// <summary>
/// 拖拽的时候需要引导
/// </summary>
public class CheckGuideTouch : MonoBehaviour
{
    /// <summary>
    /// 引导按钮
    /// </summary>
    public RectTransform guideRectTran;
    public Animator guideAnimator;
    Transform endTran;//目标地点
    EventInterface beginInter;
    System.Action handler;//完成的时候的委托


    private void Awake()
    {
        // Requires children named BeginArea, carrying an EventInterface, and EndArea directly
        // under guideRectTran.
        beginInter = guideRectTran.Find("BeginArea").GetComponent<EventInterface>();
        endTran = guideRectTran.Find("EndArea");
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    public void OnEndDrag(GameObject obj, PointerEventData data, GameObject interObj)
    {
        // Counts only when the object under the pointer at release is EndArea itself, not a child
        // of it; clearing the callbacks makes the handler fire once.
        if (data.pointerCurrentRaycast.gameObject == endTran.gameObject)
        {
            beginInter.SetDragHandler(null, null, null);
            if (handler != null)
            {
                handler();
            }
        }
    }


    /// <summary>
    /// 开始拖拽的时候隐藏动画引导
    /// </summary>
    public void OnBeginDrag(GameObject obj, PointerEventData data, GameObject interObj)
    {
        ShowAnimation(false);
    }


    /// <summary>
    /// 是否显示引导动画
    /// </summary>
    /// <param name="show"></param>
    public void ShowAnimation(bool show)
    {
        guideAnimator.gameObject.SetActive(show);
    }



    /// <summary>
    /// 协程处理设置点位
    /// </summary>
    /// <param name="beginTran"></param>
    /// <param name="endTran"></param>
    /// <param name="handler"></param>
    /// <returns></returns>
    IEnumerator _SetGuidePosHandler(Transform beginTran, Transform endTran, System.Action handler)
    {
        yield return new WaitForEndOfFrame();
        // Lerp gives the straight midpoint between the two positions.
        Vector3 guidePos = Vector3.Lerp(beginTran.position, endTran.position, 0.5f);//求中间点
                                                                                     //1.设置中间点位
        Vector2 midScrPos = Camera.main.WorldToScreenPoint(guidePos);
        Vector2 localPos;
        // A null camera is passed, which fits a screen-space overlay canvas.
        bool tranOk = RectTransformUtility.ScreenPointToLocalPointInRectangle(guideRectTran.parent as RectTransform, midScrPos, null, out localPos);
        guideRectTran.anchoredPosition = localPos;

        //2.设置旋转角度
        //2.1 计算出终点和起点的距离差
        Vector2 beginScrPos = Camera.main.WorldToScreenPoint(beginTran.position);
        beginScrPos -= midScrPos;

        Vector3 beginPos = new Vector3(0, -1, 0);
        Vector3 endPos = new Vector3(beginScrPos.x, beginScrPos.y, 0);


        // Angle between the guide's local down and the midpoint-to-begin vector, 0 to 180, made
        // negative when the begin point lies left. E.g. begin straight right of the midpoint gives
        // 90, turning local down to the right so the guide's up faces the end point.
        float angle = Vector3.Angle(beginPos, endPos);

        if (beginScrPos.x < 0)
        {
            angle = -angle;
        }

        guideRectTran.localEulerAngles = Vector3.zero;
        Vector3 newAngle = guideRectTran.localEulerAngles;
        newAngle.z = angle;
        guideRectTran.localEulerAngles = newAngle;


        ShowAnimation(true);

        beginInter.SetDragHandler(OnBeginDrag, null, OnEndDrag);

        // Stored after the callbacks are hooked; a later SetCheckHandler replaces it.
        this.handler = handler;
    }


    /// <summary>
    /// 设置两个点
    /// </summary>
    /// <param name="beginTran"></param>
    /// <param name="endTran"></param>
    public void SetCheckHandler(Transform beginTran, Transform endTran, System.Action handler)
    {
        ShowAnimation(false);
        StartCoroutine(_SetGuidePosHandler(beginTran, endTran, handler));
    }
}

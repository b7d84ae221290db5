/*
 * Lets a player drag one scene object onto one target object and settle it into a named slot
 * there. SetDragGameObject and SetTargetGameObject must run first: they hook this component's
 * pointer and drag handlers onto the object's EventInterface and record the start position, the
 * target and the item data. Pointer down plays the item's voice and snaps the object under the
 * pointer, and dragging keeps it on the drag layer while pulsing the target when hovered. Release
 * either flies the object into the slot or tweens it home, and each phase broadcasts a
 * JOY_CLASSIFY_DRAGING message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using com.ootii.Messages;


/// <summary>
/// 分类通用拖动组件
/// </summary>
public class DragItemCom : MonoBehaviour
{
    //拖动节点
    private GameObject dragGameObjRoot = null;
    /// <summary>
    /// dragGameObjRoot is what moves; dragGameObj is the object carrying the EventInterface, either
    /// the root or the transform Utility.GetEventInterfaceTrans returns for it.
    /// </summary>
    private GameObject dragGameObj = null;
    //被拖动到的节点
    private GameObject targetGameObjRoot = null;
    /// <summary>
    /// targetGameObjRoot is animated and searched for slots; targetGameObj is the object whose
    /// collider the release ray must hit.
    /// </summary>
    private GameObject targetGameObj = null;
    private Vector3 targetOriScale;
    //拖动到上方显示的节点
    private GameObject dragPlaneGameObject = null;
    //拖动破坏的次数
    private short errorCount = 0;
    /// <summary>
    /// Misses on a wrong ClearUp-layer object count toward this. With the default 2, the second
    /// miss makes ShowHint switch isShowHint on.
    /// </summary>
    public short errorMaxCount = 2;
    //提示动画
    public bool isShowHint = true;
    /// <summary>
    /// Non-null while a target pulse plays, which blocks a second pulse from starting.
    /// </summary>
    private LTDescr hintLTDescr = null;
    private float hintScale = 1.3f;
    /// <summary>
    /// Set on a successful drop and never cleared, so IsHit stays true afterwards.
    /// </summary>
    private bool hitSuccess = false;
    //组外拖动
    private Vector3 dragGameObjEndScale = Vector3.one;
    private Vector3 oriPosition = Vector3.zero;

    private Vector3 targetOffset = Vector3.zero;
    /// <summary>
    /// Static, so every instance shares it: a new pickup stops whichever item voice played last.
    /// </summary>
    public static string lastsound = string.Empty;


    //event
    private EventInterface eventInterface = null;

    //itemtemplate
    private Hashtable itemTemplate = null;


    /// <summary>
    /// The object jumps 5 units up in local Y and tweens back down over a random 0.2 to 0.5
    /// seconds, so items land out of step. With a local y of 1, it starts at 6 and settles at 1.
    /// </summary>
    public void StartShow()
    {
        gameObject.SetActive(true);
        float initY = transform.localPosition.y;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 5f, transform.localPosition.z);
        float time = UnityEngine.Random.Range(0.2f, 0.5f);
        LeanTween.moveLocalY(this.gameObject, initY, time);
    }

    void Awake()
    {
        // Hidden at once and revealed one second later through StartShow. The delayed call is run
        // by LeanTween, so it still fires while this object is inactive.
        gameObject.SetActive(false);
        LeanTween.delayedCall(1f, () =>
        {
            StartShow();
        });


    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {

    }

    //拖动事件
    public void OnPointerDown(GameObject obj, PointerEventData eventData, GameObject interObj)
    {
        Debug.Log("OnPointerDown");
        EffectSound.PlaySound(SoundName.tasktoysound_up);
        StartDrag(eventData);
        MessageDispatcher.SendMessage(this, Events.JOY_CLASSIFY_DRAGING_START, eventData, 0);

        // StartDrag hides the drag plane as its last step, so this call is what leaves the plane
        // showing during the drag.
        ShowDragPlane(true);
    }

    public void OnPointerUp(GameObject obj, PointerEventData eventData, GameObject interObj)
    {
        // The whole drop decision happens on pointer up; OnEndDrag does nothing.
        EndDrag(eventData);

    }

    public void OnBeginDrag(GameObject obj, PointerEventData data, GameObject interObj)
    {
    }

    //拖拽移动
    public void OnDrag(GameObject obj, PointerEventData data, GameObject interObj)
    {
        // Two casts along one ray: the drag layer positions the object, and the ClearUp layer
        // detects hovering over the target.
        Ray ray = Camera.main.ScreenPointToRay(data.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, LayerInfo.DragLayerMask))
        {
            dragGameObjRoot.transform.position = hit.point;
        }
        if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, LayerInfo.ClearUpLayerMask))
        {
            GameObject hitgameobj = hit.collider.transform.gameObject;
            if (hitgameobj == this.targetGameObj)
            {
                // ShowHint ignores this while a pulse is still running, so per-frame drag events
                // do not stack tweens.
                ShowHint(1);
            }
        }

        MessageDispatcher.SendMessage(this, Events.JOY_CLASSIFY_DRAGING, data, 0);
    }

    public void OnEndDrag(GameObject obj, PointerEventData data, GameObject interObj)
    {

    }

    //进来的时候
    private void StartDrag(PointerEventData data)
    {

        // Clip names come from itemTemplate, so SetDragGameObject must have run.
        PlayItemAudio();

        ShowDragPlane(true);
        ShowHint(1);

        //移动物体到点触摸的位置
        Ray ray = Camera.main.ScreenPointToRay(data.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, LayerInfo.DragLayerMask))
        {
            dragGameObjRoot.transform.position = hit.point;
        }


        ShowDragPlane(false);
    }

    //抬起来的时候
    private void EndDrag(PointerEventData data)
    {

        ShowDragPlane(false);

        //检查是否与目标物体重叠
        Ray ray = Camera.main.ScreenPointToRay(data.position);
        RaycastHit hit;
        // Only the ClearUp layer counts. Hitting the target accepts the drop, hitting another
        // ClearUp collider counts a miss, and hitting nothing returns the object without counting.
        if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, LayerInfo.ClearUpLayerMask))
        {
            GameObject hitgameobj = hit.collider.transform.gameObject;
            if (hitgameobj == this.targetGameObj)
            {
                hitSuccess = true;
                //拿走拖动物体的触发
                eventInterface.SetDragHandler(null, null, null);
                eventInterface.SetDownUpClickHandler(null, null);

                Transform parentTrans = dragGameObjRoot.transform.parent;
                //移动到指定位置

                Transform targetPosTrans = GetShounaxiangPos();
                float time = 0.5f;
                Vector3 hover = new Vector3(0, 0.2f, 0);
                // LeanTween reads four points as one bezier curve: the start, two identical
                // control points 0.2 above the slot, and the slot, so the object arcs over and
                // drops straight down.
                Vector3[] path = { dragGameObjRoot.transform.position, targetPosTrans.position+hover, targetPosTrans.position+hover, targetPosTrans.position };
                // The move takes 0.7 seconds while scale and rotation take 0.5, so size and angle
                // settle before landing. On completion the object is reparented under the named
                // slot, and this component's own object is placed at the landing point.
                LeanTween.move(dragGameObjRoot, path, time + 0.2f).setOnComplete(() =>
                {
                    //转移到目标专门位置下面
                    dragGameObjRoot.transform.parent = GetShounaxiangParent();
                    this.gameObject.transform.position = targetPosTrans.position;
                    EffectSound.PlaySound(SoundName.tasktoysound_down);
                });

                LeanTween.scale(dragGameObjRoot, targetPosTrans.localScale, time);

                LeanTween.rotate(dragGameObjRoot, targetPosTrans.rotation.eulerAngles, time);

            }
            else
            {
                errorCount++;
                MoveToOriPosition();
            }
        }
        else
        {
            //不能移动的地方,还原到原始位置
            MoveToOriPosition();
        }

        MessageDispatcher.SendMessage(this, Events.JOY_CLASSIFY_DRAGING_END, data, 0);
    }

    /// <summary>
    /// Only position is restored here; scale and rotation are left as they are.
    /// </summary>
    private void MoveToOriPosition()
    {
        LeanTween.move(dragGameObjRoot, oriPosition, 0.5f).setOnComplete(() =>
        {
        });
    }

    //设置拖拽物体
    public void SetDragGameObject(GameObject gameobj)
    {
        this.dragGameObjRoot = gameobj;
        // Uses the root if it has an EventInterface, otherwise the transform
        // Utility.GetEventInterfaceTrans returns, otherwise the root anyway. The chosen object
        // must carry an EventInterface, because the handlers are registered on it.
        if (dragGameObjRoot.GetComponent<EventInterface>() == null)
        {
            Transform eventinterfaceTrans = Utility.GetEventInterfaceTrans(dragGameObjRoot.transform);
            if (eventinterfaceTrans)
            {
                dragGameObj = eventinterfaceTrans.gameObject;
            }
            else
            {
                dragGameObj = gameobj;
            }
        }
        else
        {
            dragGameObj = gameobj;
        }

        eventInterface = dragGameObj.GetComponent<EventInterface>();

        eventInterface.SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
        eventInterface.SetDownUpClickHandler(OnPointerDown, OnPointerUp);

        // Captured here, so the object must already be at its start position when this is called.
        oriPosition = dragGameObjRoot.transform.position;

        DisableAnimator();

        // The data row is found by the GameObject's name. The sound helpers read its audio, sound,
        // sound_ok, sound_error and audio_error fields.
        itemTemplate = DataManager.Instance.GetData("Item", "name", gameobj.name);

    }

    //拖拽的目标
    public void SetTargetGameObject(GameObject targetobj)
    {
        this.targetGameObjRoot = targetobj;
        if (targetGameObjRoot.GetComponent<EventInterface>() == null)
        {
            Transform eventinterfaceTrans = Utility.GetEventInterfaceTrans(targetGameObjRoot.transform);
            if (eventinterfaceTrans)
            {
                targetGameObj = eventinterfaceTrans.gameObject;
            }
            else
            {
                targetGameObj = targetobj;
            }
        }
        else
        {
            targetGameObj = targetobj;
        }
        // Uses the same resolution as SetDragGameObject. The scale recorded here is what StopHint
        // restores.
        targetOriScale = targetGameObjRoot.transform.localScale;
    }
    //拖动时显示的Plane
    public void SetDragPlaneGameObject(GameObject obj)
    {
        dragPlaneGameObject = obj;
        ShowDragPlane(false);
    }

    public void SetDragGameObjEndScale(Vector3 scale)
    {
        this.dragGameObjEndScale = scale;
    }

    public bool IsHit()
    {
        return hitSuccess;
    }

    public GameObject GetDragGameObject()
    {
        return dragGameObjRoot;
    }

    public GameObject GetTargetGameObject()
    {
        return targetGameObjRoot;
    }

    private void ShowDragPlane(bool isshow)
    {
        if (dragPlaneGameObject != null)
        {
            dragPlaneGameObject.SetActive(isshow);
        }
    }

    //禁掉自带动画
    private void DisableAnimator()
    {
        if (dragGameObjRoot != null)
        {
            Animator anim = dragGameObjRoot.GetComponent<Animator>();
            if (anim)
            {
                anim.enabled = false;
            }
        }
    }

    private void ShowHint(int times)
    {
        // Misses force hints on. With errorMaxCount 2, an errorCount of 2 passes 2 > 1, and hints
        // stay on from then.
        if (errorCount > errorMaxCount - 1)
        {
            isShowHint = true;
        }
        if (isShowHint)
        {
            if (hintLTDescr != null)
            {
                return;
            }
            if (hintLTDescr == null)
            {
                // Grows the target to 1.3 times its current scale, for example 1 to 1.3. A times
                // of 1 plays one ping-pong out and back, a negative value loops forever, and any
                // other value scales up once and stays. The completion callback clears the handle.
                Vector3 hintscaleVector = new Vector3(hintScale * targetGameObjRoot.transform.localScale.x, hintScale * targetGameObjRoot.transform.localScale.y, hintScale * targetGameObjRoot.transform.localScale.z);
                hintLTDescr = LeanTween.scale(targetGameObjRoot, hintscaleVector, 0.3f);
                if (times == 1)
                {
                    hintLTDescr.setLoopPingPong(1);
                }
                else if (times < 0)
                {
                    hintLTDescr.setLoopPingPong();
                }

                hintLTDescr.setOnComplete(() =>
                {
                    hintLTDescr = null;
                });
            }
        }
    }

    private void StopHint()
    {
        if (hintLTDescr != null)
        {
            // Cancels every LeanTween on the target, not only the pulse, then eases it back to
            // targetOriScale over 0.5 seconds.
            LeanTween.cancel(targetGameObjRoot);
            hintLTDescr = null;
            LeanTween.scale(targetGameObjRoot, targetOriScale, 0.5f);
        }
    }

    public void SetTargetOffset(Vector3 offset)
    {
        this.targetOffset = offset;
    }

    private void PlayItemAudio()
    {
        EffectSound.StopSound(lastsound);
        lastsound = RandomAudio();
        EffectSound.PlaySound(lastsound);
    }

    private string RandomAudio()
    {
        string audio = (string)itemTemplate["audio"];
        string sound = (string)itemTemplate["sound"];
        // When both names are set, Random.Range's exclusive int bound gives index 0 or 1 at even
        // odds. Otherwise audio is returned, even when only sound is set.
        if (!string.IsNullOrEmpty(audio) && !string.IsNullOrEmpty(sound))
        {
            List<string> list = new List<string>() { audio, sound };
            return list[UnityEngine.Random.Range(0, list.Count)];
        }
        else
        {
            return audio;
        }

    }

    private void PlayOK()
    {
        ArrayList alist = (ArrayList)itemTemplate["sound_ok"];
        // A missing or empty sound_ok list plays nothing.
        if (alist == null || alist.Count < 1)
        {
            return;
        }
        int i = UnityEngine.Random.Range(0, alist.Count);
        EffectSound.PlaySound((string)alist[i]);
    }

    private bool CheckPlayOK(Transform contrans)
    {
        if (contrans.childCount == 0)
        {
            return true;
        }
        return false;
    }

    private void PlayError()
    {
        EffectSound.PlaySound((string)itemTemplate["sound_error"]);
        EffectSound.PlaySound((string)itemTemplate["audio_error"]);
    }

    public void ShowItemHint()
    {
        Vector3 scaleVector = new Vector3(dragGameObjRoot.transform.localScale.x * hintScale, dragGameObjRoot.transform.localScale.y * hintScale,
                                     dragGameObjRoot.transform.localScale.z * hintScale);
        // Pulses the dragged object to 1.3 times its scale over one second and ping-pongs twice.
        LeanTween.scale(dragGameObjRoot, scaleVector, 1f).setLoopPingPong(2);
    }

    //获取为空的位置
    private Transform GetEmptyPos()
    {
        // The first child whose name starts with pos and has no children is the free slot. If no
        // slot is free, the target root is returned.
        for (int i = 0; i < targetGameObjRoot.transform.childCount; i++)
        {
            Transform ptrans = targetGameObjRoot.transform.GetChild(i);
            if (ptrans.name.StartsWith("pos") && ptrans.childCount < 1)
            {
                return ptrans;
            }
        }
        return targetGameObjRoot.transform;
    }

    //获取收纳箱的位置
    private Transform GetShounaxiangPos()
    {
        // Reads the slot name from a DragItemPos on this same object. The matched slot's first
        // child is the landing point, so a matched slot needs at least one child; without a match
        // the target root is used.
        string name = this.GetComponent<DragItemPos>().posname;
        for (int i = 0; i < targetGameObjRoot.transform.childCount; i++)
        {
            Transform ptrans = targetGameObjRoot.transform.GetChild(i);
            if (ptrans.name.Equals(name))
            {
                Transform child = ptrans.GetChild(0);
                return child;
            }
        }
        return targetGameObjRoot.transform;
    }

    private Transform GetShounaxiangParent()
    {
        // Runs the same search but returns the slot itself, which becomes the dragged object's
        // parent.
        string name = this.GetComponent<DragItemPos>().posname;
        for (int i = 0; i < targetGameObjRoot.transform.childCount; i++)
        {
            Transform ptrans = targetGameObjRoot.transform.GetChild(i);
            if (ptrans.name.Equals(name))
            {
                return ptrans;
            }
        }
        return targetGameObjRoot.transform;
    }



}

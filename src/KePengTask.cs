/*
 * Builds behavior trees that run a scripted interactive scene made of camera moves and cuts, timed
 * waits, voice lines, timelines and player interactions. The interactions are ActionNode
 * subclasses: two click steps, two drag-and-drop placements and a repeated sweep stroke.
 * CreateKePengTask and CreateKePengStoryTask each build a root SequenceNode. Its first child
 * instantiates the KePengTaskInfo prefab, and its second child builds one inner sequence when it
 * starts and updates it through actionArgs. Each interaction node enables layers, touch mask and
 * EventInterface handlers in OnStart, succeeds from OnUpdate once a flag or counter is set, and
 * undoes all of this in OnEnd.
 */
using PathologicalGames;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Holds only static members, so every tree built from it shares taskMethod and ct_1OpenOrClose;
/// two trees built and run at the same time would read and write the same flag.
/// </summary>
public class KePengTask
{
    /// <summary>
    /// Shared helper that appends wait, camera, animation, speech and audio nodes to a parent node;
    /// the static initializer fetches it once for the whole class.
    /// </summary>
    private static TaskMethod taskMethod = TaskMethod.GetInstance();
    #region--创建任务共有代码
    #region--内部任务创建
    /// <summary>
    /// True sends the next ChouTi_1ClickEvent click to the opening clip and false sends it to the
    /// closing clip. It is static so that the state carries from the first click node to the second
    /// one in the same sequence. Every sequence builder resets it to true in its first node. The
    /// closing branch sets it back to true only after its two-step hand tween finishes, not when
    /// the node ends.
    /// </summary>
    private static bool ct_1OpenOrClose = true;
    #region--拉开柜子的动作
    /// <summary>
    /// Waits for one click on trigger_Up and then succeeds; the value of ct_1OpenOrClose decides
    /// which branch runs. If no click arrives within 3 seconds of running, hand_Up is shown as a
    /// hint until a click hides it.
    /// </summary>
    private class ChouTi_1ClickEvent : ActionNode
    {
        KePengTaskInfo kePengInfo;

        /// <summary>
        /// Set only by the click handler; OnUpdate turns it into Success on its next tick, so
        /// completion lags the click by at most one update.
        /// </summary>
        bool m_IsOver;

        /// <summary>
        /// Hint timer, summed from Time.deltaTime only while isTime is true.
        /// </summary>
        float timer;
        /// <summary>
        /// Cleared either when the hint appears or on any click, so the hint can show at most once
        /// per node instance and never after the player has clicked.
        /// </summary>
        bool isTime = true;

        public ChouTi_1ClickEvent(MyBehaviorTree behaviorTree, KePengTaskInfo info) : base(behaviorTree, null)
        {
            kePengInfo = info;
        }
        /// <summary>
        /// The handler is registered on the EventInterface of trigger_Up's parent, so the parent
        /// must carry that component; the trigger is then activated and moved to layer 11.
        /// </summary>
        protected override void OnStart()
        {
            OnClickEvent(_OnClick);
            // Restricts pointer input to the interaction mask while this step runs; OnEnd sets
            // NullMask again so clicks between steps reach nothing.
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            kePengInfo.trigger_Up.SetActive(true);
            kePengInfo.trigger_Up.layer = 11;
        }
        /// <summary>
        /// Unregisters the handler, hides the trigger, clears the touch mask and returns the
        /// trigger to layer 0, so a later step cannot fire this click handler again.
        /// </summary>
        protected override void OnEnd()
        {
            OnClickEvent(null);
            kePengInfo.trigger_Up.SetActive(false);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            kePengInfo.trigger_Up.layer = 0;
        }
        /// <summary>
        /// Example: at 60 frames per second the timer passes 3 after about 180 updates, then
        /// hand_Up appears and the timer is reset to 0; isTime stays false afterwards, so the block
        /// never runs again for this instance.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (isTime)
            {
                timer += Time.deltaTime;
                if (timer >= 3)
                {
                    isTime = false;
                    timer = 0;
                    kePengInfo.hand_Up.SetActive(true);
                }
            }
            if (m_IsOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        /// <summary>
        /// Passing null removes the click handler, which OnEnd relies on to detach this node.
        /// </summary>
        private void OnClickEvent(EventInterface.EventHandler click)
        {
            EventInterface eventScript = kePengInfo.trigger_Up.transform.parent.GetComponent<EventInterface>();
            eventScript.SetClickHandler(click);
        }
        /// <summary>
        /// Any click that reaches the parent's handler cancels the pending hint and hides a visible
        /// one. The step only advances when pointerEnter's name equals trigger_Up's name, so a
        /// click on another child of the parent, or with no pointerEnter, leaves m_IsOver false.
        /// </summary>
        private void _OnClick(GameObject interObj, PointerEventData data, GameObject obj)
        {
            isTime = false;
            if (kePengInfo.hand_Up.activeSelf)
            {
                kePengInfo.hand_Up.SetActive(false);
            }

            // Opening branch: plays kaichouti01 and flips the shared flag, so the next
            // ChouTi_1ClickEvent instance takes the closing branch.
            if (ct_1OpenOrClose)
            {
                if (data.pointerEnter != null)
                {
                    if (data.pointerEnter.name == kePengInfo.trigger_Up.name)
                    {
                        kePengInfo.good_ChouTi.Play("kaichouti01");
                        taskMethod.Z_AudioSourcePlay(SoundName.visit_openlocker);
                        ct_1OpenOrClose = false;
                        m_IsOver = true;
                    }
                }
            }
            else
            {
                // Closing branch: plays guanchouti01, shows good_Hand01 and sets m_IsOver at once,
                // so the node can end while the hand tween is still running.
                if (data.pointerEnter != null)
                {
                    if (data.pointerEnter.name == kePengInfo.trigger_Up.name)
                    {
                        kePengInfo.good_ChouTi.Play("guanchouti01");
                        taskMethod.Z_AudioSourcePlay(SoundName.visit_openlocker);

                        kePengInfo.good_Hand01.gameObject.SetActive(true);
                        m_IsOver = true;
                        // Two chained tweens on x: first +0.34 over 1 s, then -0.5 over 0.6 s
                        // measured from where the first one ended, because position.x is read
                        // inside the completion callback. Starting at x = 6.0 the hand goes to
                        // 6.34 and then to 5.84 before it is hidden and the flag returns to true.
                        LeanTween.moveX(kePengInfo.good_Hand01.gameObject, kePengInfo.good_Hand01.position.x + 0.34f, 1f).setOnComplete(() =>
                        {
                            LeanTween.moveX(kePengInfo.good_Hand01.gameObject, kePengInfo.good_Hand01.position.x - 0.5f, 0.6f).setOnComplete(() =>
                            {
                                ct_1OpenOrClose = true;
                                kePengInfo.good_Hand01.gameObject.SetActive(false);
                            });
                        });

                    }
                }
            }
        }
    }
    #endregion
    #region--抽屉打开动作
    /// <summary>
    /// Same pattern as ChouTi_1ClickEvent but against trigger_Down and hand_Down, with a single
    /// opening clip and no shared flag; it succeeds on the first click whose pointerEnter name
    /// matches trigger_Down.
    /// </summary>
    private class ChouTi_2ClickEvent : ActionNode
    {

        KePengTaskInfo kePengInfo;
        bool m_IsOver;
        float timer;
        bool isTime = true;
        public ChouTi_2ClickEvent(MyBehaviorTree behaviorTree, KePengTaskInfo info) : base(behaviorTree, null)
        {
            kePengInfo = info;
        }
        /// <summary>
        /// Same setup as ChouTi_1ClickEvent, in a different order: the trigger is activated and
        /// layered before the handler is registered; all of it is done before the first OnUpdate.
        /// </summary>
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            kePengInfo.trigger_Down.SetActive(true);
            kePengInfo.trigger_Down.layer = 11;
            SetCtClickEvent(_OnClick);
        }
        /// <summary>
        /// Undoes OnStart, ending with handler removal, so this trigger cannot be clicked in later
        /// steps.
        /// </summary>
        protected override void OnEnd()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            kePengInfo.trigger_Down.SetActive(false);
            kePengInfo.trigger_Down.layer = 0;
            SetCtClickEvent(null);
        }
        /// <summary>
        /// Shows hand_Down once after 3 s of running without a click, then stops counting;
        /// completion still waits for m_IsOver.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (isTime)
            {
                timer += Time.deltaTime;
                if (timer >= 3)
                {
                    isTime = false;
                    timer = 0;
                    kePengInfo.hand_Down.SetActive(true);
                }
            }
            if (m_IsOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        /// <summary>
        /// The handler sits on the EventInterface of trigger_Down's parent; null unregisters it.
        /// </summary>
        private void SetCtClickEvent(EventInterface.EventHandler _click)
        {
            EventInterface eventScript = kePengInfo.trigger_Down.transform.parent.GetComponent<EventInterface>();
            eventScript.SetClickHandler(_click);
        }
        /// <summary>
        /// Any click cancels the hint timer and hides a visible hand_Down, but only a hit whose
        /// pointerEnter name equals the trigger's name plays kaichouti02 and completes the node.
        /// </summary>
        private void _OnClick(GameObject interObj, PointerEventData data, GameObject obj)
        {
            isTime = false;
            if (kePengInfo.hand_Down.activeSelf)
            {
                kePengInfo.hand_Down.SetActive(false);
            }
            if (data.pointerEnter != null)
            {
                if (data.pointerEnter.name == kePengInfo.trigger_Down.name)
                {
                    kePengInfo.good_ChouTi.Play("kaichouti02");
                    taskMethod.Z_AudioSourcePlay(SoundName.visit_openlocker);
                    m_IsOver = true;
                }

            }
        }
    }
    #endregion
    #region--拖拽挂钉
    /// <summary>
    /// Drag-and-drop of the dragGuaDings objects onto two drop targets, dragGuaDingUp and
    /// dragGuaDingDown; it succeeds after two successful drops. If nothing is grabbed within 3
    /// seconds, a looping Animator state on guaDingGroup is played as a hint.
    /// </summary>
    private class DragGuaQi : ActionNode
    {

        KePengTaskInfo kePengInfo;
        bool m_Isover;
        /// <summary>
        /// Object being dragged, taken from pointerEnter at drag start and set back to null after
        /// every drop or snap-back.
        /// </summary>
        Transform currentTra;
        /// <summary>
        /// Position of the dragged object when the drag began; a missed drop restores the object to
        /// it.
        /// </summary>
        Vector3 currentVec = Vector3.zero;
        /// <summary>
        /// Count of successful drops. Each target is deactivated once used, so a raycast can no
        /// longer hit it and the same target cannot be counted twice; two drops therefore means one
        /// per target.
        /// </summary>
        int index;

        float timer;
        bool isTime = true;
        public DragGuaQi(MyBehaviorTree behaviorTree, KePengTaskInfo info) : base(behaviorTree, null)
        {
            kePengInfo = info;
        }
        /// <summary>
        /// Draggable items go to layer 11, dragGuaDingLayer to 12 and both drop targets to 25.
        /// _OnDrag raycasts with InteractTaskLayerMask and _OnDragEnd with TopCameraLayerMask, so
        /// these layer values must stay in line with those masks.
        /// </summary>
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            for (int i = 0; i < kePengInfo.dragGuaDings.Length; i++)
            {
                kePengInfo.dragGuaDings[i].layer = 11;
            }
            SetOnDragGuaQi(_OnDragBegin, _OnDrag, _OnDragEnd);
            kePengInfo.dragGuaDingLayer.layer = 12;
            kePengInfo.dragGuaDingUp.layer = 25;
            kePengInfo.dragGuaDingDown.layer = 25;
        }
        /// <summary>
        /// Resets every layer to 0 and unregisters the drag handlers so later steps cannot move
        /// these objects.
        /// </summary>
        protected override void OnEnd()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            for (int i = 0; i < kePengInfo.dragGuaDings.Length; i++)
            {
                kePengInfo.dragGuaDings[i].layer = 0;
            }
            SetOnDragGuaQi(null, null, null);
            kePengInfo.dragGuaDingLayer.layer = 0;
            kePengInfo.dragGuaDingUp.layer = 0;
            kePengInfo.dragGuaDingDown.layer = 0;
        }
        /// <summary>
        /// The hint here is an Animator state on guaDingGroup rather than a hand object;
        /// _OnDragBegin cancels it by playing Default and disabling the Animator.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (isTime)
            {
                timer += Time.deltaTime;
                if (timer >= 3)
                {
                    isTime = false;
                    timer = 0;
                    kePengInfo.guaDingGroup.GetComponent<Animator>().Play("GuaDing@HuXi");
                }
            }
            if (index >= 2)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        /// <summary>
        /// Drag handlers are registered on guaDingGroup's EventInterface; passing three nulls
        /// removes all of them.
        /// </summary>
        private void SetOnDragGuaQi(EventInterface.EventHandler _begin, EventInterface.EventHandler _drag, EventInterface.EventHandler _End)
        {
            EventInterface eventScript = kePengInfo.guaDingGroup.GetComponent<EventInterface>();
            eventScript.SetDragHandler(_begin, _drag, _End);
        }
        /// <summary>
        /// Records the grabbed child and its start position from pointerEnter. If pointerEnter is
        /// null nothing is recorded, currentTra stays null and _OnDrag moves nothing for that
        /// gesture.
        /// </summary>
        private void _OnDragBegin(GameObject interObj, PointerEventData data, GameObject obj)
        {
            if (data.pointerEnter != null)
            {
                isTime = false;
                // The Animator is first reset to Default and then disabled, so it stops driving
                // the children's transforms while the player moves them.
                kePengInfo.guaDingGroup.GetComponent<Animator>().Play("Default");
                kePengInfo.guaDingGroup.GetComponent<Animator>().enabled = false;
                // xuYing is shown only for the length of a drag; _OnDragEnd hides it first thing.
                kePengInfo.xuYing.SetActive(true);
                currentTra = data.pointerEnter.transform;
                currentVec = data.pointerEnter.transform.position;
                taskMethod.Z_AudioSourcePlay(SoundName.kePeng_DianWu);
            }
        }
        /// <summary>
        /// Moves the grabbed object to the point where the pointer ray hits a collider in
        /// InteractTaskLayerMask, keeping all three coordinates of the hit; if the ray hits
        /// nothing, the object stays where it was last placed.
        /// </summary>
        private void _OnDrag(GameObject interObj, PointerEventData data, GameObject obj)
        {
            if (currentTra != null)
            {
                var ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.InteractTaskLayerMask))
                {
                    var obj_X = hit.point.x;
                    var obj_Y = hit.point.y;
                    var obj_Z = hit.point.z;
                    currentTra.position = new Vector3(obj_X, obj_Y, obj_Z);
                }
            }
        }
        /// <summary>
        /// Resolves the drop with a second raycast against TopCameraLayerMask. A hit on a target's
        /// collider name snaps the item to the matching guaDing_End transform, reparents it under
        /// gameObjNull, hides the end marker mesh and the target, and counts it. Any other hit, no
        /// hit, or null event data restores currentVec instead.
        /// </summary>
        private void _OnDragEnd(GameObject interObj, PointerEventData data, GameObject obj)
        {
            try
            {
                kePengInfo.xuYing.SetActive(false);
                if (data == null)
                {
                    currentTra.position = currentVec;
                    currentTra = null;
                }
                else
                {
                    var ray = Camera.main.ScreenPointToRay(data.position);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.TopCameraLayerMask))
                    {
                        // The place sound plays on every hit on this mask, including hits that end
                        // in a snap-back.
                        taskMethod.Z_AudioSourcePlay(SoundName.kePeng_FangWu);       
                        if (hit.collider.name == kePengInfo.dragGuaDingUp.name)
                        {
                            currentTra.transform.position = kePengInfo.guaDing_EndUp.position;
                            currentTra.transform.eulerAngles = kePengInfo.guaDing_EndUp.eulerAngles;
                            // Reparenting under gameObjNull keeps the placed item visible when
                            // guaDingGroup is later deactivated by the sequence builders.
                            currentTra.transform.SetParent(kePengInfo.gameObjNull);
                            kePengInfo.guaDing_EndUp.GetComponent<MeshRenderer>().enabled = false;
                            kePengInfo.dragGuaDingUp.SetActive(false);
                            // Layer 0 takes the placed item out of the grabbable layer 11 set in
                            // OnStart, so it cannot be dragged out of its slot again.
                            currentTra.gameObject.layer = 0;
                            currentTra = null;
                            index++;
                        }
                        else if (hit.collider.name == kePengInfo.dragGuaDingDown.name)
                        {
                            currentTra.transform.position = kePengInfo.guaDing_EndDown.position;
                            currentTra.transform.eulerAngles = kePengInfo.guaDing_EndDown.eulerAngles;
                            currentTra.transform.SetParent(kePengInfo.gameObjNull);
                            kePengInfo.guaDing_EndDown.GetComponent<MeshRenderer>().enabled = false;
                            kePengInfo.dragGuaDingDown.SetActive(false);
                            currentTra.gameObject.layer = 0;
                            currentTra = null;
                            index++;
                        }
                        else
                        {
                            currentTra.position = currentVec;
                            currentTra = null;
                        }
                    }
                    else
                    {
                        currentTra.position = currentVec;
                        currentTra = null;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
    #endregion
    #region--拖拽防撞点



    /// <summary>
    /// The same drag-and-drop flow as DragGuaQi, applied to the children of er_FangZhuangDainAll.
    /// er_TriAll[1] and er_TriAll[2] are the two drop targets, and children 0 and 1 of
    /// er_XuYingZhuoDian give their end poses. It succeeds after two drops.
    /// </summary>
    private class DragCrashPad : ActionNode
    {
        KePengTaskInfo kePengInfo;
        float timer;
        int index;
        Transform currentTra;
        Vector3 currentVec = Vector3.zero;
        bool isTime = true;
        public DragCrashPad(MyBehaviorTree behaviorTree, KePengTaskInfo info) : base(behaviorTree, null)
        {
            kePengInfo = info;
        }
        /// <summary>
        /// Every child of er_FangZhuangDainAll becomes grabbable on layer 11; er_TriAll must hold
        /// at least three entries, with [0] on layer 12 and the two targets on 25.
        /// </summary>
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            for (int i = 0; i < kePengInfo.er_FangZhuangDainAll.transform.childCount; i++)
            {
                kePengInfo.er_FangZhuangDainAll.transform.GetChild(i).gameObject.layer = 11;
            }
            kePengInfo.er_TriAll[0].layer = 12;
            kePengInfo.er_TriAll[1].layer = 25;
            kePengInfo.er_TriAll[2].layer = 25;
            SetDragCrashPadEvent(_OnBegin, _OnDrag, _OnEnd);
        }
        /// <summary>
        /// Resets all children and the three er_TriAll entries to layer 0 and removes the drag
        /// handlers.
        /// </summary>
        protected override void OnEnd()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            for (int i = 0; i < kePengInfo.er_FangZhuangDainAll.transform.childCount; i++)
            {
                kePengInfo.er_FangZhuangDainAll.transform.GetChild(i).gameObject.layer = 0;
            }
            kePengInfo.er_TriAll[0].layer = 0;
            kePengInfo.er_TriAll[1].layer = 0;
            kePengInfo.er_TriAll[2].layer = 0;
            SetDragCrashPadEvent(null, null, null);
        }
        /// <summary>
        /// Plays the looping hint state on er_FangZhuangDainAll once after 3 s without a grab;
        /// success needs two counted drops.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (isTime)
            {
                timer += Time.deltaTime;
                if (timer >= 3)
                {
                    timer = 0;
                    isTime = false;
                    kePengInfo.er_FangZhuangDainAll.GetComponent<Animator>().Play("FangZhuangDian@HuXi");
                }
            }

            if (index >= 2)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        /// <summary>
        /// Handlers are registered on er_FangZhuangDainAll's EventInterface; three nulls unregister
        /// them.
        /// </summary>
        private void SetDragCrashPadEvent(EventInterface.EventHandler _begin, EventInterface.EventHandler _drag, EventInterface.EventHandler _end)
        {
            EventInterface eventScript = kePengInfo.er_FangZhuangDainAll.GetComponent<EventInterface>();
            eventScript.SetDragHandler(_begin, _drag, _end);
        }
        /// <summary>
        /// Stops the hint, stores the grabbed child and its start position from pointerEnter, and
        /// shows er_XuYingZhuoDian, whose first two children also give the end poses read in
        /// _OnEnd.
        /// </summary>
        private void _OnBegin(GameObject interObj, PointerEventData data, GameObject obj)
        {
            try
            {
                if (data != null)
                {
                    isTime = false;
                    kePengInfo.er_FangZhuangDainAll.GetComponent<Animator>().Play("Default");
                    kePengInfo.er_FangZhuangDainAll.GetComponent<Animator>().enabled = false;
                    currentTra = data.pointerEnter.transform;
                    currentVec = data.pointerEnter.transform.position;
                    kePengInfo.er_XuYingZhuoDian.SetActive(true);
                    taskMethod.Z_AudioSourcePlay(SoundName.kePeng_DianWu);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same pointer-following move as DragGuaQi: the grabbed pad follows the
        /// InteractTaskLayerMask hit point, and stays put when nothing is hit.
        /// </summary>
        private void _OnDrag(GameObject interObj, PointerEventData data, GameObject obj)
        {
            if (currentTra != null)
            {
                var ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.InteractTaskLayerMask))
                {
                    var obj_X = hit.point.x;
                    var obj_Y = hit.point.y;
                    var obj_Z = hit.point.z;
                    currentTra.position = new Vector3(obj_X, obj_Y, obj_Z);
                }
            }
        }
        /// <summary>
        /// Target er_TriAll[1] maps to child 0 of er_XuYingZhuoDian and er_TriAll[2] to child 1. On
        /// a match the pad takes that child's position and rotation, moves under gameObjNull and
        /// leaves the grabbable layer, and the child's mesh and the target are hidden; other hits
        /// and misses snap back to currentVec.
        /// </summary>
        private void _OnEnd(GameObject interObj, PointerEventData data, GameObject obj)
        {
            try
            {
                // er_XuYingZhuoDian is hidden at the start of every drop, but its children's
                // transforms are still read below for the snap positions.
                kePengInfo.er_XuYingZhuoDian.SetActive(false);
                var ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.TopCameraLayerMask))
                {
                    taskMethod.Z_AudioSourcePlay(SoundName.kePeng_FangWu);
                    if (hit.collider.name == kePengInfo.er_TriAll[1].name)
                    {
                        currentTra.position = kePengInfo.er_XuYingZhuoDian.transform.GetChild(0).position;
                        currentTra.eulerAngles = kePengInfo.er_XuYingZhuoDian.transform.GetChild(0).eulerAngles;
                        currentTra.transform.SetParent(kePengInfo.gameObjNull);
                        currentTra.gameObject.layer = 0;
                        kePengInfo.er_XuYingZhuoDian.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                        kePengInfo.er_TriAll[1].SetActive(false);
                        currentTra = null;
                        // Cleared after a successful drop; the next _OnBegin writes it again
                        // before any snap-back can read it.
                        currentVec = Vector2.zero;
                        index++;
                    }
                    else if (hit.collider.name == kePengInfo.er_TriAll[2].name)
                    {
                        currentTra.position = kePengInfo.er_XuYingZhuoDian.transform.GetChild(1).position;
                        currentTra.eulerAngles = kePengInfo.er_XuYingZhuoDian.transform.GetChild(1).eulerAngles;
                        currentTra.transform.SetParent(kePengInfo.gameObjNull);
                        currentTra.gameObject.layer = 0;
                        kePengInfo.er_XuYingZhuoDian.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
                        kePengInfo.er_TriAll[2].SetActive(false);
                        currentTra = null;
                        currentVec = Vector2.zero;
                        index++;
                    }
                    else
                    {
                        currentTra.position = currentVec;
                        currentTra = null;
                    }
                }
                else
                {
                    currentTra.position = currentVec;
                    currentTra = null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
    #endregion
    #region--拖拽扫把
    /// <summary>
    /// Sweep gesture: the player drags san_SaoBa_01 across the scene, and each pass that touches
    /// san_DragBegin and then san_DragEnd counts as one stroke. Each stroke nudges
    /// san_BoJiSuiPian_2 and plays a sound. The node succeeds after three strokes, and the tool
    /// tweens back to a rest transform whenever a drag ends.
    /// </summary>
    private class DragBesom : ActionNode
    {
        KePengTaskInfo kePengInfo;
        /// <summary>
        /// Set when the pointer passes over san_DragBegin and cleared when a stroke is counted, so
        /// strokes need begin then end in that order; touching the end marker twice without
        /// returning to the begin marker counts once.
        /// </summary>
        bool isBegin;
        /// <summary>
        /// Rest transform, set in OnStart to san_SaoBa_02; every release tweens the tool back to
        /// it.
        /// </summary>
        Transform currentTra;
        int index;
        bool isOver;
        /// <summary>
        /// Screen-space offset from the pointer to the tool's projected position at drag start, so
        /// the tool keeps its place relative to the finger instead of jumping under it.
        /// </summary>
        Vector2 offset;
        public DragBesom(MyBehaviorTree behaviorTree, KePengTaskInfo info) : base(behaviorTree, null)
        {
            kePengInfo = info;
        }
        /// <summary>
        /// The begin and end markers go to layer 12, san_DragLayer to 25, and the tool and its
        /// parent to 11; RayDetection and MoveTool raycast with different masks, so these values
        /// decide which colliders each of them can hit.
        /// </summary>
        protected override void OnStart()
        {
            currentTra = kePengInfo.san_SaoBa_02.transform;
            SetDragBesomEvent(_OnBeginDrag, _OnDrag, _OnEndDrag);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            kePengInfo.san_DragLayer.layer = 25;
            kePengInfo.san_DragBegin.layer = 12;
            kePengInfo.san_DragEnd.layer = 12;
            kePengInfo.san_SaoBa_01.layer = 11;
            kePengInfo.san_SaoBa_01.transform.parent.gameObject.layer = 11;
        }
        protected override void OnEnd()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            SetDragBesomEvent(null, null, null);
            kePengInfo.san_DragLayer.layer = 0;
            kePengInfo.san_DragBegin.layer = 0;
            kePengInfo.san_DragEnd.layer = 0;
            kePengInfo.san_SaoBa_01.layer = 0;
            kePengInfo.san_SaoBa_01.transform.parent.gameObject.layer = 0;
        }
        /// <summary>
        /// Only reports the isOver flag; both RayDetection and _OnEndDrag can set it.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        /// <summary>
        /// Drag handlers live on san_SaoBa_01's own EventInterface; nulls unregister them.
        /// </summary>
        private void SetDragBesomEvent(EventInterface.EventHandler _begin, EventInterface.EventHandler _drag, EventInterface.EventHandler _end)
        {
            EventInterface eventInterface = kePengInfo.san_SaoBa_01.GetComponent<EventInterface>();
            eventInterface.SetDragHandler(_begin, _drag, _end);
        }
        /// <summary>
        /// Example: tool projected at screen point (500, 300) with the pointer at (480, 320) gives
        /// an offset of (20, -20); MoveTool then casts from pointer plus offset, so the tool stays
        /// 20 pixels right and below the finger during the drag.
        /// </summary>
        private void _OnBeginDrag(GameObject interObj, PointerEventData data, GameObject obj)
        {
            Vector3 pos = Camera.main.WorldToScreenPoint(kePengInfo.san_SaoBa_01.transform.position);
            offset = new Vector2(pos.x, pos.y) - data.position;
            MoveTool(data);
        }
        /// <summary>
        /// Moves first, then checks for strokes; RayDetection uses the raw pointer position, not
        /// the offset one, so strokes follow the finger rather than the tool.
        /// </summary>
        private void _OnDrag(GameObject interObj, PointerEventData data, GameObject obj)
        {
            MoveTool(data);

            RayDetection(data);
        }
        /// <summary>
        /// After every release the tool tweens back to the rest transform over 0.2 s; the index
        /// check repeats the one in RayDetection.
        /// </summary>
        private void _OnEndDrag(GameObject interObj, PointerEventData data, GameObject obj)
        {
            LeanTween.move(kePengInfo.san_SaoBa_01.gameObject, currentTra, 0.2f);
            if (index >= 3)
            {
                isOver = true;
            }
        }
        /// <summary>
        /// Checks the collider under the pointer on each drag frame: the begin marker arms a
        /// stroke, and the end marker completes it only while armed and fewer than three strokes
        /// have been counted.
        /// </summary>
        private void RayDetection(PointerEventData data)
        {
            var ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.InteractTaskLayerMask))
            {
                if (hit.collider.name == kePengInfo.san_DragBegin.name)
                {
                    isBegin = true;
                }
                if (hit.collider.name == kePengInfo.san_DragEnd.name && isBegin && index < 3)
                {
                    isBegin = false;
                    // The shard's local z is tweened over 0.1 s to its current world z minus
                    // 0.065, and its scale is set to 0.35 on all axes; the scale is absolute, so
                    // later strokes leave it at 0.35.
                    LeanTween.moveLocalZ(kePengInfo.san_BoJiSuiPian_2.gameObject, kePengInfo.san_BoJiSuiPian_2.transform.position.z - 0.065f, 0.1f);

                    taskMethod.Z_AudioSourcePlay(SoundName.kePeng_huapingsao);
                    kePengInfo.san_BoJiSuiPian_2.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
                    index++;
                    // After the third stroke the node is marked done and the tool and its parent
                    // drop to layer 0, so the tool stops taking drags; OnUpdate returns Success on
                    // its next tick.
                    if (index >= 3)
                    {
                        isOver = true;
                        kePengInfo.san_SaoBa_01.layer = 0;
                        kePengInfo.san_SaoBa_01.transform.parent.gameObject.layer = 0;
                    }
                }

            }
        }
        /// <summary>
        /// Casts from pointer plus offset against TopCameraLayerMask and moves the tool to the
        /// hit's x and z, keeping its current height; if nothing is hit, the tool stays where it
        /// is.
        /// </summary>
        private void MoveTool(PointerEventData eventData)
        {
            var ray = Camera.main.ScreenPointToRay(eventData.position + offset);
            RaycastHit tmphit;
            if (Physics.Raycast(ray, out tmphit, float.PositiveInfinity, (int)LayerInfo.TopCameraLayerMask))
            {
                var obj_X = tmphit.point.x;
                var obj_Z = tmphit.point.z;
                kePengInfo.san_SaoBa_01.transform.position = new Vector3(obj_X, kePengInfo.san_SaoBa_01.transform.position.y, obj_Z);
            }
        }
    }
    #endregion
    #endregion
    #region--创建任务
    #region--创建剧情
    /// <summary>
    /// Builds the full scripted sequence. It runs an intro line, a camera move and walk, and a cut
    /// to the cabinet. Then come two ChouTi_1 clicks, which open and then close, a ChouTi_2 click,
    /// and timed hand and drawer animations. DragGuaQi follows, then a cut and a line, the
    /// timeLine_02 playback, DragCrashPad, and another cut and line. It ends with the timeLine_03
    /// playback, DragBesom and the closing lines. Children run in the order they are added.
    /// </summary>
    public static ParentNode CreateKePengInternalTask(MyBehaviorTree bTree, KePengTaskInfo clothTaskInfo)
    {
        SequenceNode task = new SequenceNode(bTree);

        // Resets the shared flag first, so the first ChouTi_1ClickEvent opens even if an earlier
        // run left the flag false.
        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            ct_1OpenOrClose = true;
        });

        // Fetched while the sequence is built, so player_DTEZ must already hold an Animator on the
        // instance passed in.
        var ani_DTEZ = clothTaskInfo.player_DTEZ.GetComponent<Animator>();
        taskMethod.Z_WaitTime(bTree, task, 2.0f);
        // The animation and the first voice line are grouped under one ParallelAndNode, which is
        // added to the sequence as a single step.
        ParallelAndNode parallelAnd = new ParallelAndNode(bTree);
        //--01
        taskMethod.Z_AnimatorPlay(bTree, parallelAnd, ani_DTEZ, DaTouErZiAnim.Naotou, DaTouErZiAnim.DaiJiZhaYan, 0);
        taskMethod.SetSpeakAndAudioSource(bTree, parallelAnd, ani_DTEZ, SoundName.kePeng_JuQing01);

        task.AddNode(parallelAnd);

        //--02
        taskMethod.Z_WaitTime(bTree, task, 0.5f);
        // CAMERAS is indexed from 0 to 5 across this method, so it needs at least six entries.
        taskMethod.Z_ObjMoveAndRotate(bTree, task, Camera.main.transform, clothTaskInfo.CAMERAS[0], clothTaskInfo.CAMERAS[1], 0.5f, 1.5f, 1.5f);
        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            ani_DTEZ.Play(DaTouErZiAnim.XingZou);
            LeanTween.rotate(clothTaskInfo.player_DTEZ, clothTaskInfo.pathRotate.eulerAngles, 1.0f);
        });
        // The walk tween starts when this 1.2 s wait begins; the move also lasts 1.2 s and then
        // crossfades player_DTEZ to DaiJiZhaYan over 0.2 s.
        taskMethod.Z_WaitTime(bTree, task, 1.2f, (node, args) =>
        {
            LeanTween.move(clothTaskInfo.player_DTEZ, clothTaskInfo.pathEndMove, 1.2f).setOnComplete(() =>
            {
                ani_DTEZ.CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
            });
        });
        taskMethod.Z_WaitTime(bTree, task, 1.5f);
        //--03
        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            // Hard cut to the CAMERAS[2] view, whose camera info is also loaded into DepthCamera
            // so the two cameras match.
            var comp = clothTaskInfo.CAMERAS[2].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
        });
        taskMethod.Z_WaitTime(bTree, task, 0.5f);
        //--04
        var clickEvent = new ChouTi_1ClickEvent(bTree, clothTaskInfo);
        // This first ChouTi_1ClickEvent opens, because the flag was reset at the start of the
        // sequence.
        task.AddNode(clickEvent);

        taskMethod.Z_WaitTime(bTree, task, 1.2f, (node, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing02);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.5f);

        // This second instance finds the flag left false by the first one and takes the closing
        // branch with the hand tween.
        var clickEvent2 = new ChouTi_1ClickEvent(bTree, clothTaskInfo);
        task.AddNode(clickEvent2);
        taskMethod.Z_WaitTime(bTree, task, 1.5f);

        // The main camera and DepthCamera get the same move from CAMERAS[2] to CAMERAS[3], so they
        // stay aligned.
        taskMethod.Z_ObjMoveAndRotate(bTree, task, Camera.main.transform, clothTaskInfo.CAMERAS[2], clothTaskInfo.CAMERAS[3], 0.5f, 1.5f, 1.5f);
        taskMethod.Z_ObjMoveAndRotate(bTree, task, clothTaskInfo.DepthCamera, clothTaskInfo.CAMERAS[2], clothTaskInfo.CAMERAS[3], 0.5f, 1.5f, 1.5f);
        //--05
        var clickEvent3 = new ChouTi_2ClickEvent(bTree, clothTaskInfo);
        // Third click, on the lower trigger; it does not touch the shared flag.
        task.AddNode(clickEvent3);

        taskMethod.Z_WaitTime(bTree, task, 1.2f, (node, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing03);
        });
        taskMethod.Z_WaitTime(bTree, task, 1.0f, (node, args) =>
        {
            clothTaskInfo.good_CtHand.SetActive(true);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.0f, (node, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing04);
        });

        taskMethod.Z_WaitTime(bTree, task, 2.0f, (node, args) =>
        {
            // Plays the clip on good_ChouTi directly from the wait's callback, not through a click
            // node.
            clothTaskInfo.good_ChouTi.Play("Home_Yigui03@kaiguan");
        });


        taskMethod.Z_WaitTime(bTree, task, 2.2f, (node, args) =>
        {
            // Swaps the good_CtHand object for good_Hand02 before the tween that follows.
            clothTaskInfo.good_CtHand.SetActive(false);
            clothTaskInfo.good_Hand02.gameObject.SetActive(true);
        });

        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            // Tweens good_Hand02 to x = 6.257 in 0.1 s and then rotates it to (-214, 0, 0) over
            // 0.5 s while the JuQing05 line starts; the 5.5 s wait below covers both.
            LeanTween.moveX(clothTaskInfo.good_Hand02.gameObject, 6.257f, 0.1f).setOnComplete(() =>
            {
                LeanTween.rotate(clothTaskInfo.good_Hand02.gameObject, new Vector3(-214, 0, 0), 0.5f);
            });
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing05);
        });

        taskMethod.Z_WaitTime(bTree, task, 5.5f);

        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            // Cuts to CAMERAS[4], hides good_Hand02 and player_DTEZ, and shows child 2 of
            // StoryGoods_01. The Find path depends on the loader having renamed the instance to
            // KePengTaskInfo.
            var comp = clothTaskInfo.CAMERAS[4].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            clothTaskInfo.good_Hand02.gameObject.SetActive(false);
            clothTaskInfo.player_DTEZ.SetActive(false);
            GameObject.Find("KePengTaskInfo/StoryGoods_01").transform.GetChild(2).gameObject.SetActive(true);
        });

        //--06
        var putGuaQiOnWall = new DragGuaQi(bTree, clothTaskInfo);
        // The drag placement step runs until both items are placed on their targets.
        task.AddNode(putGuaQiOnWall);

        taskMethod.Z_WaitTime(bTree, task, 1.0f);
        //--07
        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            // Cut to CAMERAS[5]. guaDingGroup can be hidden here because the placed items were
            // reparented under gameObjNull during their drops.
            var comp = clothTaskInfo.CAMERAS[5].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            GameObject.Find("KePengTaskInfo/StoryGoods_01").transform.GetChild(3).gameObject.SetActive(true);
            clothTaskInfo.guaDingGroup.gameObject.SetActive(false);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.0f);

        // The Animator on player_EndDTEZ is looked up while the sequence is built, not when this
        // step runs.
        taskMethod.SetSpeakAndAudioSource(bTree, task, clothTaskInfo.player_EndDTEZ.GetComponent<Animator>(), SoundName.kePeng_JuQing06);


        taskMethod.Z_WaitTime(bTree, task, 1.0f);

        //--08
        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            // onlyCamera is turned on for the timeline and turned off again in waitTimeLine02's
            // end handler.
            clothTaskInfo.onlyCamera.gameObject.SetActive(true);
            clothTaskInfo.timeLine_02.Play();
        });

        // Polls the director each tick and succeeds once timeLine_02 is paused at time 0; while
        // timeLine_02 is null the node keeps returning Running.
        ActionNode waitTimeLine02 = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo.timeLine_02 != null)
            {
                if (clothTaskInfo.timeLine_02.state == UnityEngine.Playables.PlayState.Paused
                    && clothTaskInfo.timeLine_02.time == 0)
                {
                    return BTreeState.Success;
                }
            }
            return BTreeState.Running;
        });
        // When the wait ends, switches to the CAMERA2/CameraA5 view and loads its info into
        // onlyCamera before that camera is disabled, then hides two objects under Camera2Abox.
        waitTimeLine02.SetEndHandler((node, args) =>
        {
            var comp = GameObject.Find("CAMERA2/CameraA5").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.onlyCamera.gameObject.SetActive(false);
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Abox/Char_Datouerzi_01").SetActive(false);
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Abox/AppleGroup").SetActive(false);
        });
        task.AddNode(waitTimeLine02);

        //--09
        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            // CameraB1 info is loaded into both DepthCamera and onlyCamera. timeLine_02 is stopped
            // here, after its wait node has ended, and Camera2Abox is hidden while Camera2Bbox is
            // shown.
            var comp = GameObject.Find("CAMERA2/CameraB1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            comp.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Bbox").SetActive(true);
            clothTaskInfo.timeLine_02.Stop();
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Abox").SetActive(false);
        });

        // Runs until both pads are placed on their targets.
        var putCrashPad = new DragCrashPad(bTree, clothTaskInfo);
        task.AddNode(putCrashPad);

        taskMethod.Z_WaitTime(bTree, task, 0.5f);

        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            var comp = GameObject.Find("CAMERA2/CameraC1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Cbox").SetActive(true);
            // Hides er_FangZhuangDainAll; the placed pads were reparented under gameObjNull and
            // stay visible.
            clothTaskInfo.er_FangZhuangDainAll.gameObject.SetActive(false);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.5f);

        // The Animator of Camera2Cbox's first child is looked up when this method builds the
        // sequence, not when the step runs.
        taskMethod.SetSpeakAndAudioSource(bTree, task, GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Cbox").transform.GetChild(0).GetComponent<Animator>(), SoundName.kePeng_JuQing10);

        taskMethod.Z_WaitTime(bTree, task, 1.0f);

        //--10
        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            clothTaskInfo.onlyCamera.gameObject.SetActive(true);
            // Starts timeLine_03 with onlyCamera on, shows child 0 of StoryGoods_03 and switches
            // to the CAMERA3/CameraA2 view in the same cut.
            clothTaskInfo.timeLine_03.Play();
            GameObject.Find("KePengTaskInfo/StoryGoods_03").transform.GetChild(0).gameObject.SetActive(true);

            var comp = GameObject.Find("CAMERA3/CameraA2").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
        });

        // Same polling as for timeLine_02: success once timeLine_03 is paused at time 0, Running
        // while it is null.
        ActionNode waitTimeLine03 = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo.timeLine_03 != null)
            {
                if (clothTaskInfo.timeLine_03.state == UnityEngine.Playables.PlayState.Paused
                    && clothTaskInfo.timeLine_03.time == 0)
                {
                    return BTreeState.Success;
                }
            }
            return BTreeState.Running;
        });
        // Once timeLine_03 ends, hides HuaPing_well and turns onlyCamera off again.
        waitTimeLine03.SetEndHandler((node, args) =>
        {
            GameObject.Find("HuaPing_well").SetActive(false);
            clothTaskInfo.onlyCamera.gameObject.SetActive(false);
        });
        task.AddNode(waitTimeLine03);

        //--11
        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            // Replaces child 0 of StoryGoods_03 with child 1 before the sweep step.
            var comp = GameObject.Find("CAMERA3/CameraB1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            GameObject.Find("KePengTaskInfo/StoryGoods_03").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("KePengTaskInfo/StoryGoods_03").transform.GetChild(1).gameObject.SetActive(true);
        });

        // Runs until three strokes have been counted.
        var dragBesom = new DragBesom(bTree, clothTaskInfo);
        task.AddNode(dragBesom);

        taskMethod.Z_WaitTime(bTree, task, 1.5f);

        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            // The final cut hides the swept shard san_BoJiSuiPian_2 and the tool, and shows
            // san_BoJiSuiPian and san_DTEZ.
            var comp = GameObject.Find("CAMERA3/CameraC1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            clothTaskInfo.san_BoJiSuiPian_2.SetActive(false);
            clothTaskInfo.san_BoJiSuiPian.SetActive(true);
            clothTaskInfo.san_DTEZ.SetActive(true);
            clothTaskInfo.san_SaoBa_01.SetActive(false);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.0f);
        // san_DTEZ's Animator is also looked up at build time.
        taskMethod.SetSpeakAndAudioSource(bTree, task, clothTaskInfo.san_DTEZ.GetComponent<Animator>(), SoundName.kePeng_JuQing14);

        taskMethod.Z_WaitTime(bTree, task, 0.5f, (node, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing15);
        });

        // Final 8 s wait before the sequence can finish, after JuQing15 has been started.
        taskMethod.Z_WaitTime(bTree, task, 8.0f);

        return task;
    }
    #endregion
    /// <summary>
    /// 创建整个任务
    /// </summary>
    /// <returns></returns>
    public static MyBehaviorTree CreateKePengTask()
    {
        // Sets the starting CAMERA1/CameraA1 view and clears the touch mask before the tree is
        // built; each interaction node enables input only for its own step.
        var cameraViewInfo = GameObject.Find("CAMERA1/CameraA1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraViewInfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();

        var root = new SequenceNode(bTree);


        // Loads Task/KePeng/KePengTaskInfo and instantiates it in the callback. Renaming the
        // instance to KePengTaskInfo drops the (Clone) suffix, so the GameObject.Find paths that
        // start with KePengTaskInfo/ can resolve. The name is set right after LoadAssetSync
        // returns, so the callback must have assigned pathInst by then.
        ActionNode loadTaskInfo = new ActionNode(bTree);

        loadTaskInfo.SetStartHandler((node, args) =>
        {
            var prefabName = "KePengTaskInfo";
            var path = "Task/KePeng/" + prefabName;

            //需要动态加载的资源路径
            string[] prefabNames = new string[] { path };
            Type[] types = new Type[1];

            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(prefabNames, types, (UnityEngine.Object[] resObjArr) =>
            {
                //得到预设体，并实例化
                GameObject prefabObj = (GameObject)resObjArr[0];
                pathInst = UnityEngine.Object.Instantiate(prefabObj);
            });
            pathInst.name = prefabName;
        });
        root.AddNode(loadTaskInfo);

        // Runs the inner sequence: args is expected to carry the ParentNode stored in actionArgs
        // by the start handler, and that node's Update result becomes this node's state.
        ActionNode task = new ActionNode(bTree, (node, args) =>
         {
             ParentNode parentNode = args as ParentNode;
             return parentNode.Update();
         });
        // The inner sequence is built only when this node starts, after loadTaskInfo has run, so
        // the prefab is in the scene before KePengTaskInfo.Instance is read.
        task.SetStartHandler((node, args) =>
        {
            ParentNode kePengTask = CreateKePengInternalTask(bTree, KePengTaskInfo.Instance);
            node.actionArgs = kePengTask;
        });

        root.AddNode(task);

        bTree.SetRootNode(root);

        // Room music starts with the tree and stops on completion whatever the final state.
        bTree.AddStartHandler((tree) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tree, state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }

    #endregion
    #region--剧情任务
    #region--剧情01
    /// <summary>
    /// The first part of the full sequence, up to and including DragGuaQi. It then hides
    /// guaDingGroup from a 1 s wait and returns, without the later cut and line.
    /// </summary>
    public static ParentNode CreateKePengInternalStoryTask01(MyBehaviorTree bTree, KePengTaskInfo clothTaskInfo)
    {
        SequenceNode task = new SequenceNode(bTree);
        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            ct_1OpenOrClose = true;
        });

        // The Animator is fetched at build time, so player_DTEZ must be set on the instance passed
        // in.
        var ani_DTEZ = clothTaskInfo.player_DTEZ.GetComponent<Animator>();
        taskMethod.Z_WaitTime(bTree, task, 2.0f);
        ParallelAndNode parallelAnd = new ParallelAndNode(bTree);
        //--01
        taskMethod.Z_AnimatorPlay(bTree, parallelAnd, ani_DTEZ, DaTouErZiAnim.Naotou, DaTouErZiAnim.DaiJiZhaYan, 0);
        taskMethod.SetSpeakAndAudioSource(bTree, parallelAnd, ani_DTEZ, SoundName.kePeng_JuQing01);

        task.AddNode(parallelAnd);

        //--02
        taskMethod.Z_WaitTime(bTree, task, 0.5f);
        taskMethod.Z_ObjMoveAndRotate(bTree, task, Camera.main.transform, clothTaskInfo.CAMERAS[0], clothTaskInfo.CAMERAS[1], 0.5f, 1.5f, 1.5f);
        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            ani_DTEZ.Play(DaTouErZiAnim.XingZou);
            LeanTween.rotate(clothTaskInfo.player_DTEZ, clothTaskInfo.pathRotate.eulerAngles, 1.0f);
        });
        taskMethod.Z_WaitTime(bTree, task, 1.2f, (node, args) =>
        {
            LeanTween.move(clothTaskInfo.player_DTEZ, clothTaskInfo.pathEndMove, 1.2f).setOnComplete(() =>
            {
                ani_DTEZ.CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
            });
        });
        taskMethod.Z_WaitTime(bTree, task, 1.5f);
        //--03
        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            var comp = clothTaskInfo.CAMERAS[2].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
        });
        taskMethod.Z_WaitTime(bTree, task, 0.5f);
        //--04
        var clickEvent = new ChouTi_1ClickEvent(bTree, clothTaskInfo);
        task.AddNode(clickEvent);

        taskMethod.Z_WaitTime(bTree, task, 1.2f, (node, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing02);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.5f);

        // As in the full sequence, this second instance closes because the first one set the flag
        // to false.
        var clickEvent2 = new ChouTi_1ClickEvent(bTree, clothTaskInfo);
        task.AddNode(clickEvent2);
        taskMethod.Z_WaitTime(bTree, task, 1.5f);

        taskMethod.Z_ObjMoveAndRotate(bTree, task, Camera.main.transform, clothTaskInfo.CAMERAS[2], clothTaskInfo.CAMERAS[3], 0.5f, 1.5f, 1.5f);
        taskMethod.Z_ObjMoveAndRotate(bTree, task, clothTaskInfo.DepthCamera, clothTaskInfo.CAMERAS[2], clothTaskInfo.CAMERAS[3], 0.5f, 1.5f, 1.5f);
        //--05
        var clickEvent3 = new ChouTi_2ClickEvent(bTree, clothTaskInfo);
        task.AddNode(clickEvent3);

        taskMethod.Z_WaitTime(bTree, task, 1.2f, (node, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing03);
        });
        taskMethod.Z_WaitTime(bTree, task, 1.0f, (node, args) =>
        {
            clothTaskInfo.good_CtHand.SetActive(true);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.0f, (node, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing04);
        });

        taskMethod.Z_WaitTime(bTree, task, 2.0f, (node, args) =>
        {
            clothTaskInfo.good_ChouTi.Play("Home_Yigui03@kaiguan");
        });


        taskMethod.Z_WaitTime(bTree, task, 2.2f, (node, args) =>
        {
            clothTaskInfo.good_CtHand.SetActive(false);
            clothTaskInfo.good_Hand02.gameObject.SetActive(true);
        });

        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            LeanTween.moveX(clothTaskInfo.good_Hand02.gameObject, 6.257f, 0.1f).setOnComplete(() =>
            {
                LeanTween.rotate(clothTaskInfo.good_Hand02.gameObject, new Vector3(-214, 0, 0), 0.5f);
            });
            taskMethod.Z_AudioSourcePlay(SoundName.kePeng_JuQing05);
        });

        taskMethod.Z_WaitTime(bTree, task, 5.5f);

        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            var comp = clothTaskInfo.CAMERAS[4].GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            clothTaskInfo.good_Hand02.gameObject.SetActive(false);
            clothTaskInfo.player_DTEZ.SetActive(false);
            GameObject.Find("KePengTaskInfo/StoryGoods_01").transform.GetChild(2).gameObject.SetActive(true);
        });

        //--06
        var putGuaQiOnWall = new DragGuaQi(bTree, clothTaskInfo);
        task.AddNode(putGuaQiOnWall);

        // Here guaDingGroup is hidden from the wait's callback rather than from a cut.
        taskMethod.Z_WaitTime(bTree, task, 1.0f, (node, args) =>
        {
            clothTaskInfo.guaDingGroup.gameObject.SetActive(false);
        });

        return task;
    }
    #endregion
    #region--剧情02
    /// <summary>
    /// Only the timeLine_02 playback and its end handling, followed by a 1 s wait.
    /// </summary>
    public static ParentNode CreateKePengInternalStoryTask02(MyBehaviorTree bTree, KePengTaskInfo clothTaskInfo)
    {
        SequenceNode task = new SequenceNode(bTree);
        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            ct_1OpenOrClose = true;
        });
        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            clothTaskInfo.onlyCamera.gameObject.SetActive(true);
            // Starts timeLine_02 with onlyCamera on, without a preceding cut.
            clothTaskInfo.timeLine_02.Play();
        });

        ActionNode waitTimeLine = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo.timeLine_02 != null)
            {
                if (clothTaskInfo.timeLine_02.state == UnityEngine.Playables.PlayState.Paused
                    && clothTaskInfo.timeLine_02.time == 0)
                {
                    return BTreeState.Success;
                }
            }
            return BTreeState.Running;
        });
        waitTimeLine.SetEndHandler((node, args) =>
        {
            var comp = GameObject.Find("CAMERA2/CameraA5").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.onlyCamera.gameObject.SetActive(false);
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Abox/Char_Datouerzi_01").SetActive(false);
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Abox/AppleGroup").SetActive(false);
            // Unlike the full sequence, also hides er_FangZhuangDainAll, since this part ends
            // without a DragCrashPad step.
            clothTaskInfo.er_FangZhuangDainAll.gameObject.SetActive(false);
        });
        task.AddNode(waitTimeLine);

        taskMethod.Z_WaitTime(bTree, task, 1.0f);

        return task;
    }
    #endregion
    #region--剧情03
    /// <summary>
    /// From the CameraB1 setup through DragCrashPad, timeLine_03 and DragBesom to the JuQing14
    /// line, ending with a 1 s wait instead of JuQing15 and the 8 s wait.
    /// </summary>
    public static ParentNode CreateKePengInternalStoryTask03(MyBehaviorTree bTree, KePengTaskInfo clothTaskInfo)
    {
        SequenceNode task = new SequenceNode(bTree);

        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            ct_1OpenOrClose = true;
        });

        // A plain node rather than a cut; it stops timeLine_02, which this part never starts.
        taskMethod.Z_AddToNode(bTree, task, (node, args) =>
        {
            var comp = GameObject.Find("CAMERA2/CameraB1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            comp.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Bbox").SetActive(true);
            clothTaskInfo.timeLine_02.Stop();
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Abox").SetActive(false);
        });


        var putCrashPad = new DragCrashPad(bTree, clothTaskInfo);
        task.AddNode(putCrashPad);

        taskMethod.Z_WaitTime(bTree, task, 0.5f);

        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            var comp = GameObject.Find("CAMERA2/CameraC1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Cbox").SetActive(true);
            clothTaskInfo.er_FangZhuangDainAll.gameObject.SetActive(false);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.5f);

        // The Animator of Camera2Cbox's first child is fetched when this method runs.
        taskMethod.SetSpeakAndAudioSource(bTree, task, GameObject.Find("KePengTaskInfo/StoryGoods_02/Camera2Cbox").transform.GetChild(0).GetComponent<Animator>(), SoundName.kePeng_JuQing10);


        taskMethod.Z_WaitTime(bTree, task, 1.0f);

        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            clothTaskInfo.onlyCamera.gameObject.SetActive(true);
            clothTaskInfo.timeLine_03.Play();
            GameObject.Find("KePengTaskInfo/StoryGoods_03").transform.GetChild(0).gameObject.SetActive(true);

            var comp = GameObject.Find("CAMERA3/CameraA2").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
        });

        ActionNode waitTimeLine = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo.timeLine_03 != null)
            {
                if (clothTaskInfo.timeLine_03.state == UnityEngine.Playables.PlayState.Paused
                    && clothTaskInfo.timeLine_03.time == 0)
                {
                    return BTreeState.Success;
                }
            }
            return BTreeState.Running;
        });
        waitTimeLine.SetEndHandler((node, args) =>
        {
            GameObject.Find("HuaPing_well").SetActive(false);
            clothTaskInfo.onlyCamera.gameObject.SetActive(false);
        });
        task.AddNode(waitTimeLine);

        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            var comp = GameObject.Find("CAMERA3/CameraB1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            GameObject.Find("KePengTaskInfo/StoryGoods_03").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("KePengTaskInfo/StoryGoods_03").transform.GetChild(1).gameObject.SetActive(true);
        });

        var dragBesom = new DragBesom(bTree, clothTaskInfo);
        task.AddNode(dragBesom);



        taskMethod.Z_WaitTime(bTree, task, 1.5f);

        taskMethod.Z_ShotCut(bTree, task, () =>
        {
            var comp = GameObject.Find("CAMERA3/CameraC1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(comp);
            comp.LoadCameraInfo(clothTaskInfo.DepthCamera);
            clothTaskInfo.san_BoJiSuiPian_2.SetActive(false);
            clothTaskInfo.san_BoJiSuiPian.SetActive(true);
            clothTaskInfo.san_DTEZ.SetActive(true);
            clothTaskInfo.san_SaoBa_01.SetActive(false);
        });

        taskMethod.Z_WaitTime(bTree, task, 1.0f);
        taskMethod.SetSpeakAndAudioSource(bTree, task, clothTaskInfo.san_DTEZ.GetComponent<Animator>(), SoundName.kePeng_JuQing14);

        taskMethod.Z_WaitTime(bTree, task, 1.0f);
        return task;
    }
    #endregion
    /// <summary>
    /// Builds the same tree as CreateKePengTask, but the inner sequence is chosen by storyID: null
    /// builds the full sequence, and each of three exact ID strings builds one story part.
    /// </summary>
    public static MyBehaviorTree CreateKePengStoryTask(string storyID = null)
    {
        var cameraViewInfo = GameObject.Find("CAMERA1/CameraA1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraViewInfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();

        var root = new SequenceNode(bTree);


        ActionNode loadTaskInfo = new ActionNode(bTree);

        loadTaskInfo.SetStartHandler((node, args) =>
        {
            var prefabName = "KePengTaskInfo";
            var path = "Task/KePeng/" + prefabName;

            //需要动态加载的资源路径
            string[] prefabNames = new string[] { path };
            Type[] types = new Type[1];

            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(prefabNames, types, (UnityEngine.Object[] resObjArr) =>
            {
                //得到预设体，并实例化
                GameObject prefabObj = (GameObject)resObjArr[0];
                pathInst = UnityEngine.Object.Instantiate(prefabObj);
            });
            pathInst.name = prefabName;
        });
        root.AddNode(loadTaskInfo);

        ActionNode task = new ActionNode(bTree, (node, args) =>
        {
            ParentNode parentNode = args as ParentNode;
            return parentNode.Update();
        });
        task.SetStartHandler((node, args) =>
        {
            // The three checks are separate ifs on exact string equality; a non-null ID that
            // matches none of them leaves actionArgs unset.
            if (storyID != null)
            {
                if (storyID == "0800001601")
                {
                    ParentNode kePengTask = CreateKePengInternalStoryTask01(bTree, KePengTaskInfo.Instance);
                    node.actionArgs = kePengTask;
                }
                if (storyID == "0800001602")
                {
                    ParentNode kePengTask = CreateKePengInternalStoryTask02(bTree, KePengTaskInfo.Instance);
                    node.actionArgs = kePengTask;
                }
                if (storyID == "0800001603")
                {
                    ParentNode kePengTask = CreateKePengInternalStoryTask03(bTree, KePengTaskInfo.Instance);
                    node.actionArgs = kePengTask;
                }
            }
            else
            {
                // The default with no ID is the full sequence, the same one CreateKePengTask
                // builds.
                ParentNode kePengTask = CreateKePengInternalTask(bTree, KePengTaskInfo.Instance);
                node.actionArgs = kePengTask;
            }

        });

        root.AddNode(task);

        bTree.SetRootNode(root);

        // Room music starts with the tree and stops on completion.
        bTree.AddStartHandler((tree) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tree, state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }
    #endregion
    #endregion
}

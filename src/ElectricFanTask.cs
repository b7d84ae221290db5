/*
 * Builds and runs a scripted behavior-tree sequence in which a character enters, the player clicks
 * or drags onto a fan, drags the fan to one of two spots, turns it on, and a dog scene follows.
 * Each nested node is an ActionNode that owns a private SequenceNode. Pointer handlers append
 * timed actions to that sequence, and the node returns Success once its last action sets a succeed
 * flag. The shared ElectricFanTaskInfo carries scene references plus the left and right flags:
 * MoveElectricFan sets one of them, and CheckElectricFan2, CheckElectricFanButton, DogWalk and the
 * hint nodes branch on it, so MoveElectricFan must finish before they start. Two public factories
 * build the tree, one with the intro walk-in and one starting at the first interaction.
 */
using UnityEngine;
using System;
using LuaFramework;
using UnityEngine.EventSystems;

/// <summary>
/// The MonoBehaviour holds no instance state; all behaviour lives in the static factory methods and
/// the private nested node classes they instantiate.
/// </summary>
public class ElectricFanTask : MonoBehaviour
{
    /// <summary>
    /// First interaction step: the player either clicks Goods[0] or drags across chatou1, and
    /// either input starts the same timed animation chain. The node succeeds after that chain has
    /// played through.
    /// </summary>
    private class CheckElectricFan : ActionNode
    {
        private ElectricFanTaskInfo electricfaninfo;
        private SequenceNode sequenceNode;
        /// <summary>
        /// Set only by the end handler of the last queued action, so OnUpdate keeps returning
        /// Running until the whole chain has played.
        /// </summary>
        private bool succeed = false;
        /// <summary>
        /// Becomes true on the first accepted input, so a later click or drag event cannot queue
        /// the animation chain a second time.
        /// </summary>
        private bool second = false;
        public CheckElectricFan(MyBehaviorTree behaviortree,ElectricFanTaskInfo electricfaninfo) : base(behaviortree)
        {
            this.electricfaninfo = electricfaninfo;
            this.sequenceNode = new SequenceNode(this.bTree,string.Empty);
        }

        /// <summary>
        /// Touch mask and handlers are installed here rather than in the constructor, so input only
        /// counts once the tree actually reaches this node.
        /// </summary>
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            electricfaninfo.Goods[0].GetComponent<EventInterface>().SetClickHandler(OnPointer);
            // Only the per-frame drag callback is set; begin and end are null, so a drag has
            // effect only while the pointer passes over the target.
            SetDragInfo(null,ondarg,null);
        }
        void SetDragInfo(EventInterface.EventHandler onbegin, EventInterface.EventHandler ondarg, EventInterface.EventHandler onend)
        {
            electricfaninfo.Goods[0].GetComponent<EventInterface>().SetDragHandler(onbegin,ondarg,onend);
        }
        /// <summary>
        /// Raycasts from the current pointer position on every drag update against
        /// InteractTaskLayerMask, with unlimited distance.
        /// </summary>
        void ondarg(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            Ray ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if(Physics.Raycast(ray,out hit, Mathf.Infinity,(int)LayerInfo.InteractTaskLayerMask))
            {
                // Matching is by GameObject name, so any collider on that mask with the same name
                // as chatou1 also triggers the chain.
                if(hit.collider.name == electricfaninfo.chatou1.name&&!second)
                {
                    Debug.Log("碰到了");
                    logicAnimator();
                    // Hiding chatou1 after the hit also removes it from later raycasts.
                    electricfaninfo.chatou1.gameObject.SetActive(false);
                }
            }
        }
        void OnPointer(GameObject obj, PointerEventData data, GameObject interobj)
        {
            if(!second)
            {
                logicAnimator();
            }
        }
        /// <summary>
        /// Queues three WaitTimeActions with durations 3, 5 and 1 on sequenceNode: the fan
        /// animation ("Dong" then "Normal"), then the character's reaction with speech, then a
        /// final wait whose end sets succeed.
        /// </summary>
        void logicAnimator()
        {
            // Set before anything is queued, so a click arriving in the same frame as a drag hit
            // is rejected by the !second checks.
            second = true;
            // Removing the click handler stops further clicks on Goods[0] from reaching OnPointer.
            electricfaninfo.Goods[0].GetComponent<EventInterface>().SetClickHandler(null);
            WaitTimeAction electricup = new WaitTimeAction(bTree,3f);
            electricup.SetStartHandler((ActionNode action,object args)=>{
                electricfaninfo.Goods[0].GetComponent<Animator>().Play("Dong");
                Debug.Log("播放动画");
            });
            electricup.SetEndHandler((ActionNode action,object args)=>{
                electricfaninfo.Goods[0].GetComponent<Animator>().Play("Normal");
                Debug.Log("結束播放动画");
            });
            sequenceNode.AddNode(electricup);
            
            WaitTimeAction greyground = new WaitTimeAction(bTree,5);
            greyground.SetStartHandler((ActionNode action,object args)=>{
                electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.Naotou);
                TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskdianfengshan_juqing02,electricfaninfo.Human[0].GetComponent<Animator>());
            });
            greyground.SetEndHandler((ActionNode action,object args)=>{
                electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
            });
            sequenceNode.AddNode(greyground);
            // This step plays nothing; it only leaves a short pause after the character returns to
            // idle before the node reports Success.
            WaitTimeAction waitsuccess = new WaitTimeAction(bTree,1f);
            waitsuccess.SetEndHandler((ActionNode action,object args)=>{
                succeed = true;
            });
            sequenceNode.AddNode(waitsuccess);
        }
        /// <summary>
        /// The child sequence is ticked every frame, even before any input has queued actions into
        /// it; success depends only on the flag, not on the sequence's own return state.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            sequenceNode.Update();
            if(succeed)
            {
                return BTreeState.Success;   
            }
            return BTreeState.Running;
        }
        /// <summary>
        /// Only the click handler is removed when the node ends.
        /// </summary>
        protected override void OnEnd()
        {
            electricfaninfo.Goods[0].GetComponent<EventInterface>().SetClickHandler(null);
        }
    }
    /// <summary>
    /// Second step: the player drags Goods[0] across a drag surface, and dropping it over Other[2]
    /// or Other[3] snaps it to Other[4] or Other[5]. That choice records left or right on the
    /// shared info for all later steps.
    /// </summary>
    private class MoveElectricFan : ActionNode
    {
        private ElectricFanTaskInfo electricfaninfo;
        private SequenceNode sequenceNode;
        private bool succeed = false;
        private bool second = false;
        /// <summary>
        /// Captured at drag start so OnEndDrag can put the fan back when the drag ends without a
        /// valid target.
        /// </summary>
        private Vector3 oldposition;
        private Vector3 oldrotation;
        /// <summary>
        /// Screen-space vector from the pointer to the fan's projected position, captured at drag
        /// start and reused on every drag update.
        /// </summary>
        private Vector2 offset;
        public MoveElectricFan(MyBehaviorTree behaviortree,ElectricFanTaskInfo electricfantaskinfo) : base(behaviortree)
        {
            this.electricfaninfo = electricfantaskinfo;
            this.sequenceNode = new SequenceNode(bTree,string.Empty);
        }
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            electricfaninfo.Goods[0].GetComponent<EventInterface>().SetDragHandler(OnBeginDrag,OnDrag,OnEndDrag);
        }


        /// <summary>
        /// Only reacts when the dragged object is Goods[0] itself and the pointer is over
        /// something. Example: fan projected at screen (400,300) and pointer at (420,310) gives
        /// offset (-20,-10).
        /// </summary>
        void OnBeginDrag(GameObject Obj, PointerEventData data, GameObject interObj)
        {
            if (Obj.transform == electricfaninfo.Goods[0] && data.pointerEnter != null) 
            {
                if(!second)
                {
                    // Moving the fan to TopCameraLayer for the drag, and back to InteractLayer in
                    // OnEndDrag, keeps the two layer changes paired.
                    Utility.SetLayer(Obj.gameObject, LayerInfo.TopCameraLayer, true);
                    oldposition = Obj.transform.position;
                    oldrotation = Obj.transform.rotation.eulerAngles;
                    Vector3 objPos = Camera.main.WorldToScreenPoint(electricfaninfo.Goods[0].transform.position);
                    offset = new Vector2(objPos.x, objPos.y) - data.position;
                }
            }    
        }

        /// <summary>
        /// Each drag update moves the fan to where the offset-corrected ray meets DragLayerMask,
        /// then tests for a drop target.
        /// </summary>
        void OnDrag(GameObject Obj, PointerEventData data, GameObject interObj)
        {
            if (Obj.transform == electricfaninfo.Goods[0] && !second)
            {
                // Adding offset keeps the grab point steady. With offset (-20,-10) and pointer at
                // (500,350), the ray goes through (480,340), so the fan does not jump to sit under
                // the finger.
                Ray ray = Camera.main.ScreenPointToRay(data.position + offset);
                if (Physics.Raycast(ray, out RaycastHit hitInfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    Debug.DrawLine(Camera.main.transform.position,hitInfo.point);
                    // If the ray misses DragLayerMask, the position is left unchanged for that
                    // frame.
                    Obj.transform.position = hitInfo.point;
                    CheckDragTrigger(Obj, data);
                }
            }    
        }
        /// <summary>
        /// Runs whenever a drag ends, restoring the layer and the position recorded in OnBeginDrag.
        /// </summary>
        void OnEndDrag(GameObject Obj, PointerEventData data, GameObject interObj)
        {
            Utility.SetLayer(Obj.gameObject, LayerInfo.InteractLayer, true);
            //电风扇回归原位置
            Obj.transform.position = oldposition;
        }
        /// <summary>
        /// Tests whether the pointer is over one of the two drop zones; only the first match queues
        /// the snap and success actions, and the method returns right after.
        /// </summary>
        void CheckDragTrigger(GameObject Obj, PointerEventData data)
        {
            // Uses the raw pointer position, not the offset one, so the drop zone is judged by
            // where the finger is rather than where the fan is drawn.
            Ray ray = Camera.main.ScreenPointToRay(data.position);

            if(Physics.Raycast(ray,out RaycastHit hitinfo,Mathf.Infinity, (int)LayerInfo.InteractLayerMask))
            {
                if(hitinfo.collider.name == electricfaninfo.Other[2].gameObject.name&&!second)
                {
                    // Drag handlers are cleared at once, so later drag events do not reach this
                    // check while second is still false; second is only set when the queued move
                    // starts.
                    electricfaninfo.Goods[0].GetComponent<EventInterface>().SetDragHandler(null,null,null);
                    electricfaninfo.Other[2].gameObject.SetActive(false);
                   
                    // The 0.3-second tweens run inside a 0.4 wait, so the move and rotation are
                    // expected to finish before the end handler swaps the objects.
                    WaitTimeAction electricmove = new WaitTimeAction(bTree,0.4f);
                    electricmove.SetStartHandler((ActionNode action,object args)=>{
                        //进行电风扇的移动于旋转
                        LeanTween.move(Obj,electricfaninfo.Other[4].position,0.3f);
                        LeanTween.rotate(Obj,electricfaninfo.Other[4].rotation.eulerAngles,0.3f);
                        second = true;
                        Debug.Log("左边");
                    });
                    // Replaces the loose fan Goods[0] with the placed model Goods[1] and records
                    // left. The later steps read this flag to choose Goods[1], ThePath[2] and
                    // Point[3].
                    electricmove.SetEndHandler((ActionNode action,object args)=>{
                        electricfaninfo.Goods[0].gameObject.SetActive(false);
                        electricfaninfo.Goods[1].gameObject.SetActive(true);
                        electricfaninfo.left = true;
                    });
                    sequenceNode.AddNode(electricmove);
                    // The 1.5 wait after the swap is the only delay between placement and this
                    // node reporting Success.
                    WaitTimeAction success = new WaitTimeAction(bTree,1.5f);
                    success.SetEndHandler((ActionNode action,object args)=>{
                        succeed = true;
                    });
                    sequenceNode.AddNode(success);
                    return;   
                }
                else if(hitinfo.collider.name == electricfaninfo.Other[3].gameObject.name&&!second)
                {
                    // Mirror of the left branch using Other[3] as the zone, Other[5] as the
                    // target, Goods[2] as the placed model, and the right flag.
                    electricfaninfo.Goods[0].GetComponent<EventInterface>().SetDragHandler(null,null,null);
                    electricfaninfo.Other[3].gameObject.SetActive(false);
                   
                    WaitTimeAction electricmove2 = new WaitTimeAction(bTree,0.4f);
                    electricmove2.SetStartHandler((ActionNode action,object args)=>{
                        LeanTween.move(Obj,electricfaninfo.Other[5].position,0.3f);
                        LeanTween.rotate(Obj,electricfaninfo.Other[5].rotation.eulerAngles,0.3f);
                        second = true;
                        Debug.Log("右边");
                    });
                    electricmove2.SetEndHandler((ActionNode action,object args)=>{
                        electricfaninfo.Goods[0].gameObject.SetActive(false);
                        electricfaninfo.Goods[2].gameObject.SetActive(true);
                        electricfaninfo.right = true;
                    });
                    sequenceNode.AddNode(electricmove2);
                    WaitTimeAction success = new WaitTimeAction(bTree,1.5f);
                    success.SetEndHandler((ActionNode action,object args)=>{
                        succeed = true;
                    });
                    sequenceNode.AddNode(success);
                    return; 
                }
            }
        }
        /// <summary>
        /// Same polling pattern as CheckElectricFan: tick the queued sequence, report Success only
        /// after the last queued end handler has run.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            sequenceNode.Update();
            if(succeed)
            {
                return BTreeState.Success;   
            }
            return BTreeState.Running;
        }
        protected override void OnEnd()
        {
            electricfaninfo.Goods[0].GetComponent<EventInterface>().SetDragHandler(null,null,null);
        }
    }
    /// <summary>
    /// Third step, working on whichever placed fan MoveElectricFan activated. A click, or on the
    /// left side a drag over chatou2, swaps child models and a button material, then succeeds after
    /// one timed action.
    /// </summary>
    private class CheckElectricFan2 : ActionNode
    {
        private ElectricFanTaskInfo electricfaninfo;
        private SequenceNode sequenceNode;
        private bool succeed = false;
        private bool second = false;
        public CheckElectricFan2(MyBehaviorTree behaviortree,ElectricFanTaskInfo electricfaninfo) : base(behaviortree)
        {
            this.electricfaninfo = electricfaninfo;
            this.sequenceNode = new SequenceNode(this.bTree,string.Empty);
        }

        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            // With left, both click and drag are installed on Goods[1]; with right, only a click
            // on Goods[2]. If neither flag is set, no handler is installed and the node stays
            // Running.
            if(electricfaninfo.left)
            {
                electricfaninfo.Goods[1].GetComponent<EventInterface>().SetClickHandler(OnPointer);
                SetDragInfo(null,ondarg,null);
            }
            else if(electricfaninfo.right)
            {
                electricfaninfo.Goods[2].GetComponent<EventInterface>().SetClickHandler(OnPointer);
            }
        }
        /// <summary>
        /// Always targets Goods[1], which is why only the left branch calls it.
        /// </summary>
        void SetDragInfo(EventInterface.EventHandler onbegin, EventInterface.EventHandler ondarg, EventInterface.EventHandler onend)
        {
            electricfaninfo.Goods[1].GetComponent<EventInterface>().SetDragHandler(onbegin,ondarg,onend);
        }
        void ondarg(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            Ray ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if(Physics.Raycast(ray,out hit, Mathf.Infinity,(int)LayerInfo.InteractTaskLayerMask))
            {
                // Unlike the first step, chatou2 stays active after the hit; second alone blocks
                // repeats.
                if(hit.collider.name == electricfaninfo.chatou2.name&&!second)
                {
                    Debug.Log("碰到了");
                    logicAnimator();
                }
            }
        }
        void OnPointer(GameObject obj, PointerEventData data, GameObject interobj)
        {
            if(!second)
            {
                logicAnimator();
            }
        }
        /// <summary>
        /// Branches on the same flag as OnStart, so the click handler it clears is the one OnStart
        /// installed.
        /// </summary>
        void logicAnimator()
        {
            second = true;

            if(electricfaninfo.left)
            {
                electricfaninfo.Goods[1].GetComponent<EventInterface>().SetClickHandler(null);
                WaitTimeAction changeanach = new WaitTimeAction(bTree,1);
                changeanach.SetStartHandler((ActionNode action,object args)=>{
                    // Child 2 is hidden and child 0 is shown and animated; these child indices
                    // must match the placed fan's hierarchy.
                    electricfaninfo.Goods[1].transform.GetChild(2).gameObject.SetActive(false);
                    electricfaninfo.Goods[1].transform.GetChild(0).gameObject.SetActive(true);
                    electricfaninfo.Goods[1].transform.GetChild(0).GetComponent<Animator>().Play("Dong");
                    // Reached through GetChild(1).GetChild(3), so the placed fan must have at
                    // least two children and that child at least four.
                    electricfaninfo.Goods[1].GetChild(1).GetChild(3).GetComponent<MeshRenderer>().material = electricfaninfo.anniu[1];
                });
                changeanach.SetEndHandler((ActionNode action,object args)=>{
                    succeed = true;
                });
                sequenceNode.AddNode(changeanach);
            }
            else if(electricfaninfo.right)
            {
                electricfaninfo.Goods[2].GetComponent<EventInterface>().SetClickHandler(null);
                WaitTimeAction changeanach = new WaitTimeAction(bTree,1);
                changeanach.SetStartHandler((ActionNode action,object args)=>{
                    electricfaninfo.Goods[2].transform.GetChild(2).gameObject.SetActive(false);
                    electricfaninfo.Goods[2].transform.GetChild(0).gameObject.SetActive(true);
                    electricfaninfo.Goods[2].transform.GetChild(0).GetComponent<Animator>().Play("Dong");
                    electricfaninfo.Goods[2].GetChild(1).GetChild(3).GetComponent<MeshRenderer>().material = electricfaninfo.anniu[1];
                });
                changeanach.SetEndHandler((ActionNode action,object args)=>{
                    succeed = true;
                });
                sequenceNode.AddNode(changeanach);
            }
        }
        /// <summary>
        /// This node overrides no OnEnd, so nothing here removes the handlers when it finishes.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            sequenceNode.Update();
            if(succeed)
            {
                return BTreeState.Success;  
            }
            return BTreeState.Running;
        }
        
    }
    /// <summary>
    /// Fourth step: after resizing the placed fan's collider, a single click runs the fan start-up,
    /// walks the character in to face the fan and plays a reaction. isenter is public so the
    /// factory's hint node can watch it.
    /// </summary>
    private class CheckElectricFanButton : ActionNode
    {
        private ElectricFanTaskInfo electricfaninfo;
        private SequenceNode sequenceNode;
        private bool succeed = false;
        /// <summary>
        /// Read every tick by HandGestureNode in the factory methods; once true, that node stops
        /// re-showing the hint and succeeds.
        /// </summary>
        public bool isenter = false;
        public CheckElectricFanButton(MyBehaviorTree behaviortree,ElectricFanTaskInfo electricfaninfo) : base(behaviortree)
        {
            this.electricfaninfo = electricfaninfo;
            this.sequenceNode = new SequenceNode(this.bTree,string.Empty);
        }
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            if(electricfaninfo.left)
            {
                BoxCollider box = electricfaninfo.Goods[1].GetComponent<BoxCollider>();
                
                // Collider bounds are changed before the click handler is set, so the handler
                // fires only within the new box.
                ChangeColider(box);
                electricfaninfo.Goods[1].GetComponent<EventInterface>().SetClickHandler(OnPointer);
            }
            else if(electricfaninfo.right)
            {
                BoxCollider box2 = electricfaninfo.Goods[2].GetComponent<BoxCollider>();
                
                ChangeColider(box2);
                electricfaninfo.Goods[2].GetComponent<EventInterface>().SetClickHandler(OnPointer);
            }
        }
        void OnPointer(GameObject obj, PointerEventData data, GameObject interObj)
        {
            // isenter is set before anything is queued, so a repeated click is ignored and the
            // hint node in the same parallel can finish.
            if(!isenter)
            {
                isenter = true;
                if(electricfaninfo.left)
                {
                    // Hides the left-side hint child that HandGestureNode may have activated; the
                    // right branch hides child 1 instead.
                    if(electricfaninfo.handGesture.transform.GetChild(0).gameObject.activeSelf)
                    {
                        electricfaninfo.handGesture.transform.GetChild(0).gameObject.SetActive(false);
                    }
                    electricfaninfo.Goods[1].GetComponent<EventInterface>().SetClickHandler(null);
                    // Queued order: 1 s button animation with material anniu[2] and start sound,
                    // 0.5 s then the fan's "zhuan" state, a walk along ThePath[2], a 1 s turn
                    // toward Point[3], then a 3 s reaction that sets succeed.
                    WaitTimeAction nextanimator = new WaitTimeAction(bTree,1);
                    nextanimator.SetStartHandler((ActionNode action,object args)=>{
                        electricfaninfo.Goods[1].transform.GetChild(1).GetComponent<Animator>().Play("anniu");
                        electricfaninfo.Goods[1].GetChild(1).GetChild(3).GetComponent<MeshRenderer>().material = electricfaninfo.anniu[2];
                        Debug.Log("插线头插向插头+电风扇打开声音");
                        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskdianfengshan_dianfengshanStart);
                    });
                    sequenceNode.AddNode(nextanimator);
                    WaitTimeAction luorotate = new WaitTimeAction(bTree,0.5f);
                    luorotate.SetEndHandler((ActionNode action,object args)=>{
                        electricfaninfo.Goods[1].transform.GetChild(1).GetComponent<Animator>().Play("zhuan");
                        Debug.Log("电风扇旋转");
                    });
                    sequenceNode.AddNode(luorotate);

                    // The character is placed and activated at click time, before the queued walk
                    // begins, at the first child of the path it will follow.
                    electricfaninfo.Human[0].position = electricfaninfo.ThePath[2].transform.GetChild(0).position;
                    electricfaninfo.Human[0].gameObject.SetActive(true);

                    MoveForwardAction datou_move = new MoveForwardAction(bTree,electricfaninfo.Human[0],electricfaninfo.ThePath[2].GetPathArr(),0.7f);
                    datou_move.SetStartHandler((ActionNode action,object args)=>{
                        electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
                        Debug.Log(electricfaninfo.Human[0].rotation.eulerAngles);
                        Debug.Log(electricfaninfo.Point[3].rotation.eulerAngles);
                    });
                    sequenceNode.AddNode(datou_move);

                    // The constructor's start angle is the character's rotation at click time, so
                    // the start handler replaces it with the rotation at the end of the walk.
                    RotateAction datou_rotate = new RotateAction(bTree ,electricfaninfo.Human[0],electricfaninfo.Human[0].rotation.eulerAngles,electricfaninfo.Point[3].rotation.eulerAngles,1f);
                    datou_rotate.SetStartHandler((ActionNode acion,object args)=>{
                        datou_rotate.startAngle = electricfaninfo.Human[0].rotation.eulerAngles;
                        // Passing true loops this sound; it keeps playing after this node succeeds
                        // and is stopped by the musicstop step in the factory.
                        EffectSound.PlaySound(SoundName.taskdianfengshan_dianfengshanStay,true);
                    });
                    datou_rotate.SetEndHandler((ActionNode action,object args)=>{
                        electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
                        Debug.Log("移动节点结束");
                    });
                    sequenceNode.AddNode(datou_rotate);

                    WaitTimeAction greyground = new WaitTimeAction(bTree,3);
                    greyground.SetStartHandler((ActionNode action,object args)=>{
                        electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.Guzhang);
                        TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskdianfengshan_juqing04,electricfaninfo.Human[0].GetComponent<Animator>());
                    });
                    greyground.SetEndHandler((ActionNode action,object args)=>{
                        electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
                        // Setting succeed here makes the 3 s reaction the last thing this node
                        // waits for.
                        succeed = true;
                    });
                    sequenceNode.AddNode(greyground);
                    
                }
                else if(electricfaninfo.right)
                {
                    // Right-side mirror: hint child 1, Goods[2], path ThePath[1] and facing
                    // Point[2].
                    if(electricfaninfo.handGesture.transform.GetChild(1).gameObject.activeSelf)
                    {
                        electricfaninfo.handGesture.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    electricfaninfo.Goods[2].GetComponent<EventInterface>().SetClickHandler(null);
                    WaitTimeAction nextanimator = new WaitTimeAction(bTree,1);
                    nextanimator.SetStartHandler((ActionNode action,object args)=>{
                        electricfaninfo.Goods[2].transform.GetChild(1).GetComponent<Animator>().Play("anniu");
                        electricfaninfo.Goods[2].GetChild(1).GetChild(3).GetComponent<MeshRenderer>().material = electricfaninfo.anniu[2];
                        Debug.Log("插线头插向插头+电风扇打开声音");
                        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskdianfengshan_dianfengshanStart);
                    });
                    sequenceNode.AddNode(nextanimator);
                    WaitTimeAction luorotate = new WaitTimeAction(bTree,0.5f);
                    luorotate.SetEndHandler((ActionNode action,object args)=>{
                        electricfaninfo.Goods[2].transform.GetChild(1).GetComponent<Animator>().Play("zhuan");
                        Debug.Log("电风扇旋转");
                    });
                    sequenceNode.AddNode(luorotate);

                    electricfaninfo.Human[0].position = electricfaninfo.ThePath[1].transform.GetChild(0).position;
                    electricfaninfo.Human[0].gameObject.SetActive(true);

                    MoveForwardAction datou_move = new MoveForwardAction(bTree,electricfaninfo.Human[0],electricfaninfo.ThePath[1].GetPathArr(),0.7f);

                    datou_move.SetStartHandler((ActionNode action,object args)=>{
                        electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
                    });
                    sequenceNode.AddNode(datou_move);

                    RotateAction datou_rotate = new RotateAction(bTree ,electricfaninfo.Human[0],electricfaninfo.Human[0].rotation.eulerAngles,electricfaninfo.Point[2].rotation.eulerAngles,1f);
                    datou_rotate.SetStartHandler((ActionNode acion,object args)=>{
                        datou_rotate.startAngle = electricfaninfo.Human[0].rotation.eulerAngles;
                        EffectSound.PlaySound(SoundName.taskdianfengshan_dianfengshanStay,true);
                    });
                    datou_rotate.SetEndHandler((ActionNode action,object args)=>{
                        electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
                        Debug.Log("移动节点结束");
                    });
                    sequenceNode.AddNode(datou_rotate);

                    WaitTimeAction greyground = new WaitTimeAction(bTree,3);
                    greyground.SetStartHandler((ActionNode action,object args)=>{
                        electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.Guzhang);
                        TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskdianfengshan_juqing04,electricfaninfo.Human[0].GetComponent<Animator>());
                    });
                    greyground.SetEndHandler((ActionNode action,object args)=>{
                        electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
                        succeed = true;
                    });
                    sequenceNode.AddNode(greyground);
                }
            }
        }
        /// <summary>
        /// Keeps the collider's x and z centre and sets y to 5.65, then replaces the whole size
        /// with (0.5, 0.3, 0.4), in the collider's local space.
        /// </summary>
        void ChangeColider(BoxCollider boxcollider)
        {
            boxcollider.center = new Vector3(boxcollider.center.x,5.65f,boxcollider.center.z);
            boxcollider.size = new Vector3(0.5f,0.3f,0.4f);
        }
        protected override BTreeState OnUpdate()
        {
            sequenceNode.Update();
            if(succeed)
            {
                return BTreeState.Success;   
            }
            return BTreeState.Running;
        }
    }
    /// <summary>
    /// Fifth step, with no player input: the dog runs in and a stick falls, the camera zooms in and
    /// back, then the dog runs off while the character reacts. The node succeeds when the dog's
    /// second run ends.
    /// </summary>
    private class DogWalk : ActionNode
    {
        private ElectricFanTaskInfo electricfaninfo;
        SequenceNode sequenceNode;
        bool succeed = false;
        public DogWalk(MyBehaviorTree behaviortree,ElectricFanTaskInfo electricfaninfo) : base(behaviortree)
        {
            this.electricfaninfo = electricfaninfo;
            this.sequenceNode = new SequenceNode(bTree,string.Empty);
        }

        protected override void OnStart()
        {
            // Each side passes its own index range and path pair. If neither flag is set, nothing
            // is queued and the node stays Running.
            if(electricfaninfo.left)
            {
                SetDogRun(1,2,electricfaninfo.ThePath[5],electricfaninfo.ThePath[6]);
            }
            else if(electricfaninfo.right)
            {
                SetDogRun(3,4,electricfaninfo.ThePath[3],electricfaninfo.ThePath[4]);
            }
        }
        protected override BTreeState OnUpdate()
        {
            sequenceNode.Update();

            if(succeed)
            {
                return BTreeState.Success;
            }

            return BTreeState.Running;
        }

        /// <summary>
        /// UnityEngine.Random.Range with int arguments excludes max, so (1,2) always yields 1 and
        /// (3,4) always yields 3.
        /// </summary>
        void SetCrabstick(int min,int max)
        {
            int index = UnityEngine.Random.Range(min, max);
            Debug.Log("小狗嘴上的棍子掉了动画" + index);
            // Hides the two stick objects and shows the two animated ones, then plays the same
            // numbered state on both.
            electricfaninfo.Stick[0].gameObject.SetActive(false);
            electricfaninfo.Stick[1].gameObject.SetActive(false);
            electricfaninfo.Stick[2].gameObject.SetActive(true);
            // The index is used as an Animator state name, so states named "1" and "3" must exist
            // on both stick animators.
            electricfaninfo.Stick[2].GetComponent<Animator>().Play(index.ToString());
            electricfaninfo.Stick[3].gameObject.SetActive(true);
            electricfaninfo.Stick[3].GetComponent<Animator>().Play(index.ToString());

            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskdianfengshan_mugunzheduan);
        }
        /// <summary>
        /// Builds the whole dog sequence at node start: run along the first path, stick drop and
        /// speech at its end, a 0.432 wait, a 2-second sit with sounds, two camera moves, then a
        /// parallel block.
        /// </summary>
        void SetDogRun(int min,int max,SplineInfo dogmovearr,SplineInfo dogmovearr2)
        {
            MoveAction dogmove = new MoveAction(bTree,electricfaninfo.Human[1].transform,dogmovearr.GetPathArr(),1.5f,null,LeanTweenType.linear);
                    
            dogmove.SetStartHandler((ActionNode action,object args)=>
            {
                electricfaninfo.Human[1].GetComponent<Animator>().Play(DogAnim.A_Run);
            });
            dogmove.SetEndHandler((ActionNode action,object args)=>
            {
                SetCrabstick(min,max);
                TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskdianfengshan_juqing08,electricfaninfo.Human[0].GetComponent<Animator>());
            });
            sequenceNode.AddNode(dogmove);
            // The 0.432 wait separates the stick drop from the landing sound and sit that follow.
            TaskMethod.GetInstance().Z_WaitTime(bTree,sequenceNode,0.432f);

            WaitTimeAction dogsit = new WaitTimeAction(bTree,2);
            dogsit.SetStartHandler((ActionNode action,object args)=>{
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskdianfengshan_mugunluodi);
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.pet_dogbaoyuan);
                electricfaninfo.Human[1].GetComponent<Animator>().Play(DogAnim.B_Idle);
            });
            sequenceNode.AddNode(dogsit);

            // The first call moves the main camera from its own transform to Zoom_Camera; the
            // second moves it from Zoom_Camera to GetBack_Camera with the extra argument 2.
            TaskMethod.GetInstance().Z_ObjMoveAndRotate(bTree, sequenceNode ,Camera.main.transform,Camera.main.transform,electricfaninfo.Zoom_Camera);
            TaskMethod.GetInstance().Z_ObjMoveAndRotate(bTree, sequenceNode ,Camera.main.transform,electricfaninfo.Zoom_Camera,electricfaninfo.GetBack_Camera,2);
            // The character's 3.6-second reaction and the dog's second run are added to one
            // parallel node, so both start together after the camera returns.
            ParallelAndNode parpllelnade = new ParallelAndNode(bTree, string.Empty);
            
            WaitTimeAction anitask = new WaitTimeAction(bTree,3.6f);
            anitask.SetStartHandler((ActionNode action,object args)=>{
                electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.Naotou);
                TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskdianfengshan_juqing05,electricfaninfo.Human[0].GetComponent<Animator>());
                Debug.Log("太危险了");
            });
            anitask.SetEndHandler((ActionNode action,object args)=>{
                electricfaninfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
            });
            parpllelnade.AddNode(anitask);

            MoveAction dogmove2 = new MoveAction(bTree,electricfaninfo.Human[1].transform,dogmovearr2.GetPathArr(),1.5f,null,LeanTweenType.linear);
            dogmove2.SetStartHandler((ActionNode action,object args)=>
            {
                electricfaninfo.Human[1].GetComponent<Animator>().Play(DogAnim.A_Run);
            });
            dogmove2.SetEndHandler((ActionNode action,object args)=>
            {
                Debug.Log("小狗跑走");
                electricfaninfo.Human[1].GetComponent<Animator>().Play(DogAnim.B_Idle);
                // Only the dog's run sets succeed, so this node's success does not wait on the
                // parallel 3.6-second action.
                succeed = true;
            });
            parpllelnade.AddNode(dogmove2);
            sequenceNode.AddNode(parpllelnade);
        }
    }

    /// <summary>
    /// Builds the full task as one sequence: intro walk-in, camera switch, CheckElectricFan,
    /// another switch, fan drag alongside speech, CheckElectricFan2, button press with timed hints,
    /// DogWalk, then closing audio and animation. The caller builds it only once
    /// ElectricFanTaskInfo.instance exists.
    /// </summary>
    public static ParentNode CreateElectricFanInternalTask(MyBehaviorTree bTree,ElectricFanTaskInfo electricfantaskinfo)
    {
        SequenceNode InternalTask = new SequenceNode(bTree, string.Empty);

        // Human[0] is the character moved, animated and spoken for throughout; its Animator is
        // fetched once for the speech helpers.
        Transform datou = electricfantaskinfo.Human[0];
        Animator datouAni = datou.GetComponent<Animator>();
        
         //初始化
        SequenceNode InitNode = new SequenceNode(bTree,string.Empty);
        // After 1.5 s the door Other[0] plays "kai" and the character starts walking; the walk
        // along ThePath[0] then closes the door with "guan" at its end.
        WaitTimeAction opendoor = new WaitTimeAction(bTree,1.5f);
        opendoor.SetEndHandler((ActionNode action,object args)=>{
            Debug.Log("开门");
            electricfantaskinfo.Other[0].GetComponent<Animator>().Play("kai");
            datou.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        InitNode.AddNode(opendoor);
        TaskMethod.GetInstance().Z_WaitTime(bTree,InitNode,1f);
        MoveForwardAction datou_move = new MoveForwardAction(bTree,datou,electricfantaskinfo.ThePath[0].GetPathArr(),0.7f);
        datou_move.SetEndHandler((ActionNode action,object args)=>{
            electricfantaskinfo.Other[0].GetComponent<Animator>().Play("guan");
        });
        InitNode.AddNode(datou_move);
        // The start angle given here is the rotation at build time; the start handler replaces it
        // with the post-walk rotation so the turn toward Point[0] begins from where the walk left
        // the character.
        RotateAction datou_rotate = new RotateAction(bTree ,datou,datou.rotation.eulerAngles,electricfantaskinfo.Point[0].rotation.eulerAngles,0.8f);
        datou_rotate.SetStartHandler((ActionNode action,object args)=>{
            datou_rotate.startAngle = datou.rotation.eulerAngles;
            datou.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        datou_rotate.SetEndHandler((ActionNode action,object args)=>{
            datou.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        InitNode.AddNode(datou_rotate);
        // Speech, then a 2.5 s wait, then UI[0] is shown for the 2 s greyground step with a second
        // speech line.
        TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree,InitNode,datouAni,SoundName.taskdianfengshan_juqing01);
        TaskMethod.GetInstance().Z_WaitTime(bTree,InitNode,2.5f);

        WaitTimeAction greyground = new WaitTimeAction(bTree,2f);
        greyground.SetStartHandler((ActionNode action,object args)=>{
            electricfantaskinfo.UI[0].gameObject.SetActive(true);
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskdianfengshan_juqing07,datouAni);
        });
        greyground.SetEndHandler((ActionNode action,object args)=>{
            electricfantaskinfo.UI[0].gameObject.SetActive(false);
        });
        InitNode.AddNode(greyground);
        InternalTask.AddNode(InitNode);

        //视角转换
        TaskMethod.GetInstance().Z_ShotCut(bTree,InternalTask,()=>{
            // The cut places the character at Point[1], hides Other[6] and switches to the CameraB
            // view before the first interaction begins.
            datou.position = electricfantaskinfo.Point[1].position;
            datou.rotation = electricfantaskinfo.Point[1].rotation;
            electricfantaskinfo.Other[6].gameObject.SetActive(false);
            var object1 = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(object1);
            
        });
        //查找电风扇位置：左,右
        CheckElectricFan CheckElectricFannode = new CheckElectricFan(bTree,electricfantaskinfo);
        // CheckElectricFan must finish before the fan can be dragged, since its success is what
        // lets the sequence advance.
        InternalTask.AddNode(CheckElectricFannode);

        //视角转换
        TaskMethod.GetInstance().Z_ShotCut(bTree,InternalTask,()=>{
            // The character is hidden for the drag phase and only reappears when
            // CheckElectricFanButton places it at a path start.
            electricfantaskinfo.Human[0].gameObject.SetActive(false);
            var object1 = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(object1);
        });
        //拖动电风扇开放
        ParallelAndNode MoveElectricNode = new ParallelAndNode(bTree, string.Empty);
        // The speech and MoveElectricFan run in one parallel node, so the player can drag while
        // the line plays.
        TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree,MoveElectricNode,datouAni,SoundName.taskdianfengshan_juqing03);
        MoveElectricFan movelectricfannode = new MoveElectricFan(bTree,electricfantaskinfo);
        
        MoveElectricNode.AddNode(movelectricfannode);

        InternalTask.AddNode(MoveElectricNode);
        // Added after the drag node, so left or right is already set when its OnStart reads them.
        CheckElectricFan2 CheckElectricFan2node = new CheckElectricFan2(bTree,electricfantaskinfo);
            
        InternalTask.AddNode(CheckElectricFan2node);
        {
            // Captured by the HandGestureNode closure; the enclosing braces give each factory call
            // its own timer and button node.
            float timer = 0;//计时器
            ParallelAndNode parallelnode = new ParallelAndNode(bTree, string.Empty);
            CheckElectricFanButton checkelectricbutton = new CheckElectricFanButton(bTree,electricfantaskinfo);
            parallelnode.AddNode(checkelectricbutton);
            // Runs alongside CheckElectricFanButton. It counts frame time and shows a
            // side-specific hint every 3 seconds until the button node sets isenter, then
            // succeeds.
            ActionNode HandGestureNode = new ActionNode(bTree, (ActionNode node, System.Object args) =>
            {
                timer += Time.deltaTime;
                // Example: at 60 frames per second, about 180 ticks bring timer to 3; the hint is
                // activated and timer returns to 0, so it is re-shown about every 3 seconds while
                // no click has come.
                if(timer >= 3 && !checkelectricbutton.isenter)
                {
                    timer = 0;
                    electricfantaskinfo.handGesture.SetActive(true);
                    if(electricfantaskinfo.left)
                    {
                        electricfantaskinfo.handGesture.transform.GetChild(0).gameObject.SetActive(true);
                    }
                    else if(electricfantaskinfo.right)
                    {
                        electricfantaskinfo.handGesture.transform.GetChild(1).gameObject.SetActive(true);
                    }
                            
                }
                        
                // Checked after the timer block, so the tick on which isenter is first seen
                // returns Success without showing a hint.
                if(checkelectricbutton.isenter)
                {
                    return BTreeState.Success;            
                }
                return BTreeState.Running;
                    
            });
            parallelnode.AddNode(HandGestureNode);
            InternalTask.AddNode(parallelnode);
        }
        
        // DogWalk runs only after the button parallel node completes, so the fan start-up and the
        // character's reaction come before it.
        DogWalk dogwalk = new DogWalk(bTree,electricfantaskinfo);
        InternalTask.AddNode(dogwalk);

        TaskMethod.GetInstance().Z_WaitTime(bTree,InternalTask,2f);
        
        

        // Stops the looped fan sound started in CheckElectricFanButton and plays a closing line,
        // with a 5 s wait.
        WaitTimeAction musicstop = new WaitTimeAction(bTree,5f);
        musicstop.SetStartHandler((ActionNode action,object args)=>{
            EffectSound.StopSound(SoundName.taskdianfengshan_dianfengshanStay);
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskdianfengshan_juqing06);
        });
        InternalTask.AddNode(musicstop);
        
        
        

        // The last step sets the Guzhang animation and holds for 4 s before the internal sequence
        // can finish.
        WaitTimeAction GreyGroundNode = new WaitTimeAction(bTree, 4f);
        GreyGroundNode.SetStartHandler((ActionNode action, object args) =>
        {
            //切换到大头动画
            electricfantaskinfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.Guzhang);
        });

        InternalTask.AddNode(GreyGroundNode);
        
        
        return InternalTask;
    }
    /// <summary>
    /// Public entry for the full task. It switches to the CameraA view and blocks touch, then
    /// returns a tree whose root loads the task prefab and then builds and ticks the internal
    /// sequence.
    /// </summary>
    public static MyBehaviorTree CreatElectricFanTask()
    {
        CameraViewInfo camerainfo = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(camerainfo);
        // NullMask blocks touch until an interaction node sets its own mask in OnStart.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);

        SequenceNode rootNode = new SequenceNode(bTree, string.Empty);
        
        ActionNode LoadNode = new ActionNode(bTree);

        // Loads "Task/ElectricFan/ElectricFanTaskInfo" when the tree starts, instantiates it and
        // names the instance after the asset.
        LoadNode.SetStartHandler((ActionNode node,object args)=>{
            string name = "ElectricFanTaskInfo";
            string taskPath = "Task/ElectricFan/" + name; 
            GameObject pathInst = null;
            // pathInst is assigned inside the callback and used right after the call, which relies
            // on LoadAssetSync invoking the callback before it returns; otherwise pathInst.name
            // would dereference null.
            LuaHelper.GetResManager().LoadAssetSync(new string[] { taskPath }, new Type[1], resObjArr =>
            {
                var gameObj = (GameObject)resObjArr[0];
                pathInst = GameObject.Instantiate(gameObj);
            });
            pathInst.name = name;
        });

        rootNode.AddNode(LoadNode);
        
        // Each tick forwards to the internal sequence stored in actionArgs and returns its state,
        // so the tree completes when that sequence does.
        ActionNode ExecuteNode = new ActionNode(bTree, (ActionNode node, System.Object args) =>
        {
            ParentNode taskNode = args as ParentNode;

            return taskNode.Update();
        });
        ExecuteNode.SetStartHandler((ActionNode node, System.Object args) =>
        {
            // ElectricFanTaskInfo.instance is read only when this node starts, after LoadNode has
            // instantiated the prefab; building the sequence at tree construction would read it
            // before that load.
            ParentNode taskNode = CreateElectricFanInternalTask(bTree, ElectricFanTaskInfo.instance);
            node.actionArgs = taskNode;
        });

        rootNode.AddNode(ExecuteNode);

        bTree.SetRootNode(rootNode);

        // The looped room music starts with the tree and is stopped by the complete handler
        // whatever state the tree ends in.
        bTree.AddStartHandler((MyBehaviorTree tree)=>{
            EffectSound.PlaySound(SoundName.otherroommusic,true);
        });

        bTree.AddCompleteHandler((MyBehaviorTree tree,BTreeState state)=>{
            EffectSound.StopSound(SoundName.otherroommusic);
        });

        return bTree;
    }

    

    /// <summary>
    /// Same sequence as CreateElectricFanInternalTask without the door walk-in and first UI step.
    /// It opens directly with the teleport and camera switch, added through Z_AddToNode instead of
    /// a shot cut.
    /// </summary>
    public static ParentNode CreateElectricFanInternalStroyTask(MyBehaviorTree bTree,ElectricFanTaskInfo electricfantaskinfo)
    {
        SequenceNode InternalTask = new SequenceNode(bTree, string.Empty);

        Transform datou = electricfantaskinfo.Human[0];
        Animator datouAni = datou.GetComponent<Animator>();
        
        //视角转换
        TaskMethod.GetInstance().Z_AddToNode(bTree,InternalTask,(ActionNode node, System.Object args) => {
            // Places the character at Point[1] and switches to CameraB, as the full task does
            // after its intro, before the first interaction.
            datou.position = electricfantaskinfo.Point[1].position;
            datou.rotation = electricfantaskinfo.Point[1].rotation;
            electricfantaskinfo.Other[6].gameObject.SetActive(false);
            var object1 = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(object1);
        });
        CheckElectricFan CheckElectricFannode = new CheckElectricFan(bTree,electricfantaskinfo);
        InternalTask.AddNode(CheckElectricFannode);

        //视角转换
        TaskMethod.GetInstance().Z_ShotCut(bTree,InternalTask,()=>{
            // datou is Human[0], so this hides the same character as the full task's second cut.
            datou.gameObject.SetActive(false);
            var object1 = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(object1);
        });
        //拖动电风扇开放
        ParallelAndNode MoveElectricNode = new ParallelAndNode(bTree, string.Empty);
        TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree,MoveElectricNode,datouAni,SoundName.taskdianfengshan_juqing03);
        MoveElectricFan movelectricfannode = new MoveElectricFan(bTree,electricfantaskinfo);
        
        MoveElectricNode.AddNode(movelectricfannode);

        InternalTask.AddNode(MoveElectricNode);
        CheckElectricFan2 CheckElectricFan2node = new CheckElectricFan2(bTree,electricfantaskinfo);
            
        InternalTask.AddNode(CheckElectricFan2node);
        {
            // Same per-call timer and hint logic as in the full task: a hint every 3 seconds until
            // isenter is set.
            float timer = 0;//计时器
            ParallelAndNode parallelnode = new ParallelAndNode(bTree, string.Empty);
            CheckElectricFanButton checkelectricbutton = new CheckElectricFanButton(bTree,electricfantaskinfo);
            parallelnode.AddNode(checkelectricbutton);
            ActionNode HandGestureNode = new ActionNode(bTree, (ActionNode node, System.Object args) =>
            {
                timer += Time.deltaTime;
                if(timer >= 3 && !checkelectricbutton.isenter)
                {
                    timer = 0;
                    electricfantaskinfo.handGesture.SetActive(true);
                    if(electricfantaskinfo.left)
                    {
                        electricfantaskinfo.handGesture.transform.GetChild(0).gameObject.SetActive(true);
                    }
                    else if(electricfantaskinfo.right)
                    {
                        electricfantaskinfo.handGesture.transform.GetChild(1).gameObject.SetActive(true);
                    }
                            
                }
                        
                if(checkelectricbutton.isenter)
                {
                    return BTreeState.Success;            
                }
                return BTreeState.Running;
                    
            });
            parallelnode.AddNode(HandGestureNode);
            InternalTask.AddNode(parallelnode);
        }
        // From here to the end the steps, durations and sounds match the full task.
        DogWalk dogwalk = new DogWalk(bTree,electricfantaskinfo);
        InternalTask.AddNode(dogwalk);

        TaskMethod.GetInstance().Z_WaitTime(bTree,InternalTask,2f);
        
        

        // Stops the looped fan sound that CheckElectricFanButton started.
        WaitTimeAction musicstop = new WaitTimeAction(bTree,5f);
        musicstop.SetStartHandler((ActionNode action,object args)=>{
            EffectSound.StopSound(SoundName.taskdianfengshan_dianfengshanStay);
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskdianfengshan_juqing06);
        });
        InternalTask.AddNode(musicstop);
        

        WaitTimeAction GreyGroundNode = new WaitTimeAction(bTree, 4f);
        GreyGroundNode.SetStartHandler((ActionNode action, object args) =>
        {
            //切换到大头动画
            electricfantaskinfo.Human[0].GetComponent<Animator>().Play(DaTouErZiAnim.Guzhang);
        });

        InternalTask.AddNode(GreyGroundNode);
        
        
        return InternalTask;
    }

    /// <summary>
    /// Public entry for the shorter variant. It matches CreatElectricFanTask except that
    /// ExecuteNode builds the sequence without the intro.
    /// </summary>
    public static MyBehaviorTree CreatElectricFanStroyTask()
    {
        CameraViewInfo camerainfo = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(camerainfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);

        SequenceNode rootNode = new SequenceNode(bTree, string.Empty);
        
        ActionNode LoadNode = new ActionNode(bTree);

        LoadNode.SetStartHandler((ActionNode node,object args)=>{
            string name = "ElectricFanTaskInfo";
            string taskPath = "Task/ElectricFan/" + name; 
            GameObject pathInst = null;
            LuaHelper.GetResManager().LoadAssetSync(new string[] { taskPath }, new Type[1], resObjArr =>
            {
                var gameObj = (GameObject)resObjArr[0];
                pathInst = GameObject.Instantiate(gameObj);
            });
            pathInst.name = name;
        });

        rootNode.AddNode(LoadNode);
        
        ActionNode ExecuteNode = new ActionNode(bTree, (ActionNode node, System.Object args) =>
        {
            ParentNode taskNode = args as ParentNode;

            return taskNode.Update();
        });
        ExecuteNode.SetStartHandler((ActionNode node, System.Object args) =>
        {
            // As in the full task, the sequence is built at node start so
            // ElectricFanTaskInfo.instance is read after LoadNode has run.
            ParentNode taskNode = CreateElectricFanInternalStroyTask(bTree, ElectricFanTaskInfo.instance);
            node.actionArgs = taskNode;
        });

        rootNode.AddNode(ExecuteNode);

        bTree.SetRootNode(rootNode);

        bTree.AddStartHandler((MyBehaviorTree tree)=>{
            EffectSound.PlaySound(SoundName.otherroommusic,true);
        });

        bTree.AddCompleteHandler((MyBehaviorTree tree,BTreeState state)=>{
            EffectSound.StopSound(SoundName.otherroommusic);
        });

        return bTree;
    }
}

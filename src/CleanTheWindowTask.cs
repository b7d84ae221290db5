/*
 * Builds and runs a behavior-tree sequence in which the player cleans a window. A static factory
 * switches the camera and loads the window prefab, then runs an inner node tree of timed waits,
 * camera cuts, a tweened snail walk and an interactive cleaning phase. During that phase the Woniu
 * node wipes stains under the snail as it moves. CurrentState routes drag events to one of three
 * tool handlers: the sprayer (kettle), the cloth (Dustercloth) and the scraper (Scrape). All of
 * them share the CleanTheWindowTaskInfo scene object, whose penhuover flag orders the steps: two
 * sprays set it, and until then the cloth wipes only the stain named like mopHeadTranArr[0]. The
 * phase succeeds once all three mopHeadTranArr objects are inactive.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// All members are static factories or private nested node types, and none of them uses the
/// MonoBehaviour instance.
/// </summary>
public class CleanTheWindowTask : MonoBehaviour
{
    #region Complete Task Method
    /// <summary>
    /// 配置剧情任务节点
    /// </summary>
    public static ParentNode CreateCleanTheWindowQuiltlnternalTask(MyBehaviorTree bTree, CleanTheWindowTaskInfo cleanthewindowtaskinfo)
    {  //获的动画组件
        Animator charAnimator = cleanthewindowtaskinfo.DaTouAni;
        //创建一个顺序节点
        SequenceNode sequenceNode = new SequenceNode(bTree);
        // The character is hidden while the tree is being built, before any node runs; the
        // close-up shot callback hides it again when that step executes.
        var daTouWalk = cleanthewindowtaskinfo.daTou.gameObject;
        //隐藏人物
        daTouWalk.SetActive(false);

        // First step is a fixed 7-second wait that starts the opening voice clip, so the wait
        // length, not the clip length, decides when the close-up begins.
        SequenceNode sequenceNode11 = new SequenceNode(bTree);
        WaitTimeAction waitTime0bj111111 = new WaitTimeAction(bTree, 7);
        waitTime0bj111111.SetStartHandler((node, args) =>
        {
            // The clip is played at the main camera position rather than on a scene object.
            var clip = SoundName.CreateAudioClip(SoundName.taskcabolisound_juqing01);
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
        });

        sequenceNode11.AddNode(waitTime0bj111111);
        sequenceNode.AddNode(sequenceNode11);
        //展示特写镜头
        TaskMethod.GetInstance().Z_ShotCut(bTree, sequenceNode, () =>
        {
            daTouWalk.SetActive(false);
            // Runs when the shot-cut step executes. It switches the view to the window close-up
            // camera, found by its path under the Camera object.
            var cameraview = GameObject.Find("Camera/Camera_Caboli").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraview);
        });

        // Holds the snail's spline walk, the snail's stain-wiping node and the interactive tool
        // phase side by side; how this node decides it is done belongs to ParallelAndNode.
        ParallelAndNode paralleAndNode2 = new ParallelAndNode(bTree);
        //创建一个移动节点
        MoveAction woniuMove = new MoveAction(bTree, cleanthewindowtaskinfo.woniu, cleanthewindowtaskinfo.splineinfo2.GetPathArr(), 10, null, LeanTweenType.linear);
        // When the walk ends, the sprayer (stainArr[0]) and the cloth (stainArr[1]) slide over one
        // second to penhuposition and maojinpositon, so the tools arrive only after the snail has
        // crossed.
        woniuMove.SetEndHandler((action, args) =>
        {
            LeanTween.move(cleanthewindowtaskinfo.stainArr[0].gameObject, cleanthewindowtaskinfo.penhuposition, 1);
        LeanTween.move(cleanthewindowtaskinfo.stainArr[1].gameObject, cleanthewindowtaskinfo.maojinpositon.position, 1);
        });
        paralleAndNode2.AddNode(woniuMove);
        // Woniu wipes stains under the snail on each tick while it moves; CurrentState finishes
        // only when the player has cleared the stain objects it checks.
        Woniu woniu = new Woniu(bTree, cleanthewindowtaskinfo);
        paralleAndNode2.AddNode(woniu);
        CurrentState currentState = new CurrentState(bTree, cleanthewindowtaskinfo);
        paralleAndNode2.AddNode(currentState);
        sequenceNode.AddNode(paralleAndNode2);
        // The cut to the finish camera comes after the parallel phase in the sequence.
        TaskMethod.GetInstance().Z_ShotCut(bTree, sequenceNode, () =>
        {           
            var cameraview = GameObject.Find("Camera/Camera_OK").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraview);
        });

        // The star flash and the closing voice line run side by side.
        ParallelAndNode paralleAndNode3 = new ParallelAndNode(bTree);
        SequenceNode sequenceNode4 = new SequenceNode(bTree);
        // The 0.2-second lead delays the star effect; waitTime3 then keeps it visible for 5
        // seconds with the flash sound and hides it at its end.
        WaitTimeAction waitTime3j = new WaitTimeAction(bTree, 0.2f);
        waitTime3j.SetEndHandler((node, args) => {
            cleanthewindowtaskinfo.starPrafab.SetActive(true);
        });
        WaitTimeAction waitTime3 = new WaitTimeAction(bTree, 5);

        waitTime3.SetStartHandler((node, args) =>
        {
            var clip = SoundName.CreateAudioClip(SoundName.share_starflash);
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
        });

        waitTime3.SetEndHandler((node, args) =>
        {
            cleanthewindowtaskinfo.starPrafab.SetActive(false);
        });
        sequenceNode4.AddNode(waitTime3j);
        sequenceNode4.AddNode(waitTime3);

        paralleAndNode3.AddNode(sequenceNode4);

        // Starts at 1 second, but the start handler replaces the duration with the voice clip
        // length, floored at 3 seconds. A 1.8-second clip gives 3, and a 4.2-second clip gives
        // 4.2.
        WaitTimeAction waitTime4 = new WaitTimeAction(bTree, 1);
        waitTime4.SetStartHandler((node, args) =>
        {
            // The int overload of Random.Range excludes the upper bound, so any index from 0 to
            // Length - 1 can be picked.
            var soundStr = TaskManager.taskOkArr[UnityEngine.Random.Range(0, TaskManager.taskOkArr.Length)];
            var clip = SoundName.CreateAudioClip(soundStr);
            // The line is spoken through the character's Animator while the wait lasts.
            TaskMethod.GetInstance().SetSpeakAndAudioSource(soundStr, daTouWalk.GetComponent<Animator>(), 0);
            waitTime4.time = clip.length;

            if (waitTime4.time < 3)
            {
                waitTime4.time = 3;
            }
        });

        paralleAndNode3.AddNode(waitTime4);
        sequenceNode.AddNode(paralleAndNode3);
        return sequenceNode;
    }


    /// <summary>
    /// Builds the tree for the plain task. Touch input is masked off here and is reopened only when
    /// CurrentState starts the interactive phase.
    /// </summary>
    public static MyBehaviorTree CreateCleanTheWindowTask()
    {
        //展示剧情镜头
        var cameraview = GameObject.Find("Camera/Camera_Juqing1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraview);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode rootNode = new SequenceNode(bTree);

        // Step one loads and instantiates the window prefab. The name assignment after the call
        // relies on the callback having run before LoadAssetSync returns, since pathInst is set
        // only inside it.
        ActionNode action0 = new ActionNode(bTree, null);
        action0.SetStartHandler((node, args) =>
        {
            string n = "CleanTheWindowTask";
            string path = "Task/CleanWindow/" + n;            
            //加载预设
            GameObject pathInst=null;
            // One path goes with a one-element type array whose entry is null.
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new System.Type[1], (UnityEngine.Object[] resObjArr) =>
            {
                GameObject temp = (GameObject)resObjArr[0];
                pathInst = UnityEngine.Object.Instantiate<GameObject>(temp);
            });
            pathInst.name = n;
        });
        rootNode.AddNode(action0);

        // The update delegate forwards to the subtree stored in actionArgs, so this action reports
        // whatever state the inner sequence returns on each tick.
        ActionNode action = new ActionNode(bTree, (node, args) =>
        {
            ParentNode node1 = args as ParentNode;
            return node1.Update();
        });

        action.SetStartHandler((node, args) =>
        {
            // The inner subtree is built when this action starts, not when the tree is built. This
            // places its creation after action0 has loaded the prefab, and
            // CleanTheWindowTaskInfo.instance is read at that point.
            ParentNode task = CreateCleanTheWindowQuiltlnternalTask(bTree, CleanTheWindowTaskInfo.instance);
            node.actionArgs = task;
        });
        //将节点添加到顺序节点中
        rootNode.AddNode(action);
        //设置根结点和开启行为树
        bTree.SetRootNode(rootNode);
        // Room music loops for the life of the tree; the complete handler stops it whatever the
        // final state is.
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


    #region Stroy Task Method
    /// <summary>
    /// 配置剧情节点
    /// </summary>
    public static MyBehaviorTree CreateCleanTheWindowStroyTask(string storyID = null)
    {
        //展示剧情镜头
        var cameraview = GameObject.Find("Camera/Camera_Juqing1").GetComponent<CameraViewInfo>();
        // Same tree as CreateCleanTheWindowTask, except that the inner subtree is chosen by
        // storyID when the second action starts.
        CameraViewInfo.SwitchSceneView(cameraview);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode rootNode = new SequenceNode(bTree);

        ActionNode action0 = new ActionNode(bTree, null);
        action0.SetStartHandler((node, args) =>
        {
            string n = "CleanTheWindowTask";
            string path = "Task/CleanWindow/" + n;
            //加载预设
            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new System.Type[1], (UnityEngine.Object[] resObjArr) =>
            {
                GameObject temp = (GameObject)resObjArr[0];
                pathInst = UnityEngine.Object.Instantiate<GameObject>(temp);
            });
            pathInst.name = n;
        });
        rootNode.AddNode(action0);

        ActionNode action = new ActionNode(bTree, (node, args) =>
        {
            ParentNode node1 = args as ParentNode;
            return node1.Update();
        });

        action.SetStartHandler((node, args) =>
        {
            // Only the exact ID "3412" selects the story variant; null or any other value falls
            // back to the plain task subtree.
            if (storyID == "3412")
            {
                ParentNode task = CreateCleanTheWindowQuiltlnternalStroy01Task(bTree, CleanTheWindowTaskInfo.instance);
                node.actionArgs = task;
            }
            else
            {
                ParentNode task = CreateCleanTheWindowQuiltlnternalTask(bTree, CleanTheWindowTaskInfo.instance);
                node.actionArgs = task;                
            }
        });
        //将节点添加到顺序节点中
        rootNode.AddNode(action);
        //设置根结点和开启行为树
        bTree.SetRootNode(rootNode);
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
    /// <summary>
    /// Story variant of the inner subtree. Before the close-up, the character turns toward the
    /// camera with walk and then thinking animations and a voice line, followed by waits of 2 and
    /// 3. It ends with a wait of 1 after the cleaning phase instead of the star and voice finale.
    /// </summary>
    public static ParentNode CreateCleanTheWindowQuiltlnternalStroy01Task(MyBehaviorTree bTree, CleanTheWindowTaskInfo cleanthewindowtaskinfo)
    {
        //获取动画组件
        Animator charAnimator = cleanthewindowtaskinfo.DaTouAni;
        //创建一个顺序节点
        SequenceNode sequenceNode = new SequenceNode(bTree);
        var daTouWalk = cleanthewindowtaskinfo.daTou.gameObject;
        //隐藏人物
        daTouWalk.SetActive(false);

        SequenceNode sequenceNode11 = new SequenceNode(bTree);
        WaitTimeAction waitTime0bj111111 = new WaitTimeAction(bTree, 7);
        waitTime0bj111111.SetStartHandler((node, args) =>
        {
            var clip = SoundName.CreateAudioClip(SoundName.taskcabolisound_juqing01);
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
        });

        sequenceNode11.AddNode(waitTime0bj111111);
        // Rotates from the zhuanshen orientation to the mianxiangshexiangji orientation over 2.
        // The start handler snaps to the start angle first, so the turn never begins from wherever
        // the character was left.
        RotateAction datourotation1 = new RotateAction(bTree, cleanthewindowtaskinfo.daTou, cleanthewindowtaskinfo.zhuanshen.eulerAngles, cleanthewindowtaskinfo.mianxiangshexiangji.eulerAngles, 2);
        datourotation1.SetStartHandler((node, args) =>
        {
            daTouWalk.transform.eulerAngles = datourotation1.startAngle;
            charAnimator.Play(DaTouErZiAnim.XingZou);
        });

        datourotation1.SetEndHandler((node, args) =>
        {
            charAnimator.Play(DaTouErZiAnim.Sikao);
            // The voice line starts as the turn ends, with the thinking animation already playing.
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskcabolisound_juqing02, daTouWalk.GetComponent<Animator>(), 0);
        });
        sequenceNode11.AddNode(datourotation1);

        sequenceNode.AddNode(sequenceNode11);
        // This callback plays the idle blink animation for the wait.
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 2, (action, args) =>
        {
            charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 3, null);
        //展示特写镜头
        TaskMethod.GetInstance().Z_ShotCut(bTree, sequenceNode, () =>
        {
            daTouWalk.SetActive(false);
            var cameraview = GameObject.Find("Camera/Camera_Caboli").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraview);
        });
        // Same cleaning phase as in the plain subtree: snail walk, snail wiping and the tool phase
        // side by side.
        ParallelAndNode paralleAndNode2 = new ParallelAndNode(bTree);
        //创建一个移动节点
        MoveAction woniuMove = new MoveAction(bTree, cleanthewindowtaskinfo.woniu, cleanthewindowtaskinfo.splineinfo2.GetPathArr(), 10, null, LeanTweenType.linear);
        woniuMove.SetEndHandler((action, args) =>
        {
            LeanTween.move(cleanthewindowtaskinfo.stainArr[0].gameObject, cleanthewindowtaskinfo.penhuposition, 1);
            LeanTween.move(cleanthewindowtaskinfo.stainArr[1].gameObject, cleanthewindowtaskinfo.maojinpositon.position, 1);
        });
        paralleAndNode2.AddNode(woniuMove);
        Woniu woniu = new Woniu(bTree, cleanthewindowtaskinfo);
        paralleAndNode2.AddNode(woniu);
        CurrentState currentState = new CurrentState(bTree, cleanthewindowtaskinfo);
        paralleAndNode2.AddNode(currentState);
        sequenceNode.AddNode(paralleAndNode2);
        TaskMethod.GetInstance().Z_WaitTime(bTree, sequenceNode, 1, null);
        return sequenceNode;
    }
    #endregion 

    #region function method
    /// <summary>
    /// Cloth tool. CurrentState creates a new one on each drag that begins on stainArr[1], so its
    /// stain list is rebuilt from the SwipeStain components active at that moment;
    /// GetComponentsInChildren skips inactive objects by default.
    /// </summary>
    private class Dustercloth : ActionNode
    {
        private Transform mopTran;
        private List<SwipeStain> swipeStainList;
        private Transform dragTran1;
        private bool handleSuccess;
        private CleanTheWindowTaskInfo cleanthewindowTaskInfo;
        private Vector3 oldTransform;

        private Vector2 offset;

        /// <summary>
        /// Children of stainArr[1]. Each one is a sample point whose SphereCollider height sets the
        /// wipe brush size.
        /// </summary>
        List<Transform> dusterList;

        public Dustercloth(MyBehaviorTree behaviorTree, CleanTheWindowTaskInfo mopTaskInfo) : base(behaviorTree)
        {
            cleanthewindowTaskInfo = mopTaskInfo;
            mopTran = mopTaskInfo.mopTran;
            // Building the tool also makes the mop visible.
            mopTran.gameObject.SetActive(true);
            swipeStainList = new List<SwipeStain>();
            SwipeStain[] swipe = mopTaskInfo.GetComponentsInChildren<SwipeStain>();
            swipeStainList.AddRange(swipe);
            dragTran1 = mopTaskInfo.transform.Find("BoxPlane");
            dusterList = new List<Transform>();
            //掸子头
            for (int i = 0; i < mopTaskInfo.stainArr[1].childCount; i++)
            {//灰==污渍
                var c = mopTaskInfo.stainArr[1].GetChild(i);
                Vector3 pos = c.position;
                dusterList.Add(c);               
            }             
        }

        public void OnBeginDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            if (obj == cleanthewindowTaskInfo.mopTran.gameObject)
            {                   
                // The start position is restored in OnEndDrag, so the cloth snaps back after every
                // drag.
                oldTransform = obj.transform.position;
                Vector3 screen = Camera.main.WorldToScreenPoint(mopTran.transform.position);
                offset = new Vector2(screen.x, screen.y) - eventData.position;
                // The mop stays on the drag layer while it is dragged and returns to the interact
                // layer in OnEndDrag.
                cleanthewindowTaskInfo.mopTran.gameObject.layer = (int)LayerInfo.DragLayer;
            }
        }

        public void OnDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            // Dragging does nothing once every stain in this instance's list has been cleared.
            if (obj == cleanthewindowTaskInfo.mopTran.gameObject && swipeStainList.Count != 0)
            {
                if (obj == cleanthewindowTaskInfo.mopTran.gameObject)
                {
                    Ray ray = Camera.main.ScreenPointToRay(eventData.position);
                    RaycastHit hitInfo;
                    // The pointer ray, tested against the drag-layer mask, gives the world point
                    // the mop follows; if it misses, the mop neither moves nor wipes.
                    if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                    {
                        mopTran.position = hitInfo.point;
                        // The rubbing sound starts only when it is not already playing, so
                        // repeated drag events do not restart it.
                        if (!EffectSound.IsPlaying(SoundName.taskcabolisound_cabolimabu))
                        {
                            EffectSound.PlaySound(SoundName.taskcabolisound_cabolimabu, false);
                        }
                        //遍历污渍小球 判断__ ---掸子碰撞ok
                        for (int j = 0; j < dusterList.Count; j++)
                        {
                            // For each sample point, a ray from the camera through that point
                            // collects every stain surface behind it on the clear-up layers.
                            Transform dusterDot = dusterList[j];
                            float brushSize1 = dusterDot.GetComponent<SphereCollider>().bounds.size.y;                    
                            ray.origin = Camera.main.transform.position;
                            ray.direction = dusterDot.position - Camera.main.transform.position;
                            RaycastHit[] hits1 = Physics.RaycastAll(ray, Camera.main.farClipPlane, (int)LayerInfo.ClearUpLayerMask);
                            // Before spraying sets penhuover, only hits named like
                            // mopHeadTranArr[0] are wiped. Afterwards every hit is passed on, and
                            // CheckTrigger filters by the stain list.
                            if (hits1 != null&& hits1.Length>0)
                            {
                                //优先处理掸子头OK
                                if (cleanthewindowTaskInfo.penhuover)
                                {
                                    for (int i = 0; i < hits1.Length; i++)
                                    {
                                        hitInfo = hits1[i];
                                        CheckTrigger(brushSize1, hitInfo);
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < hits1.Length; i++)
                                    {
                                        if (hits1[i].transform.name == cleanthewindowTaskInfo.mopHeadTranArr[0].name)
                                        {
                                            hitInfo = hits1[i];
                                            CheckTrigger(brushSize1, hitInfo);
                                        }
                                    }
                                }
                            }
                        
                        }
                    }
                }
            }
        }

        public void OnEndDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            if (obj == cleanthewindowTaskInfo.mopTran.gameObject)
            {
                obj.transform.position = oldTransform;
                EffectSound.StopSound(SoundName.taskcabolisound_cabolimabu);
                cleanthewindowTaskInfo.mopTran.gameObject.layer = (int)LayerInfo.InteractLayer;

                // The mop is put away and the tool marked done only when a drag ends with no
                // stains left in its list.
                if (swipeStainList.Count == 0)
                {
                    obj.SetActive(false);
                    handleSuccess = true;
                }
            }
        }

        /// <summary>
        /// Turns a brush sample into a texture radius: the sphere height divided by the stain mesh
        /// height, capped at 1, times half the stain texture width. A 0.2 sphere on a 1.0 mesh with
        /// texWidth 512 gives (int)(0.2 * 512 * 0.5) = 51; a brush taller than the mesh gives at
        /// most 256.
        /// </summary>
        void CheckTrigger(float brushSize1, RaycastHit hitInfo)
        {
            float brushSize = brushSize1;
            float meshSize = hitInfo.collider.transform.GetComponent<MeshCollider>().bounds.size.y;
            float ratio = brushSize / meshSize;
            if (ratio > 1.0f) ratio = 1.0f;
            SwipeStain swipe = hitInfo.collider.transform.GetComponent<SwipeStain>();
            // Only stains still in this tool's list are wiped. Once WipeDot reports handleSuccess,
            // the stain is dropped from the list and deactivated, so later raycasts and
            // CurrentState's activeSelf check no longer see it.
            if (swipe && swipeStainList.Contains(swipe))
            {
         
                int radius = (int)(ratio * swipe.texWidth * 0.5f);
                swipe.WipeDot(hitInfo.textureCoord, radius);
                if (swipe.handleSuccess)
                {
                    swipeStainList.Remove(swipe);
                    swipe.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Which tool the current drag belongs to; normal means no tool is selected, and drag events
    /// are ignored.
    /// </summary>
    private enum CurrentItem
    {
        normal,
        kettle, 
        scrape,
        dustercloth,
    }
    /// <summary>
    /// Sprayer tool on stainArr[0]. Dragging it over dirtyArea sets isUpdate, and after that
    /// CurrentState calls isShootSuccess on every tick to spray.
    /// </summary>
    private class kettle : ActionNode
    {

        private CleanTheWindowTaskInfo cleanthewindowinfo;
        private EventInterface Interface;
        private bool handleSuccess;
        /// <summary>
        /// Counts finished sprays; a delayed callback increments it half a second after each spray
        /// starts.
        /// </summary>
        private int index;
        /// <summary>
        /// Drag time since the last spray check passed 0.5 seconds.
        /// </summary>
        private float time ;
        private bool isDrag;
        public bool isUpdate;
        Vector3 oldPosition = Vector3.zero;
        public kettle(MyBehaviorTree behaviorTree, CleanTheWindowTaskInfo info) : base(behaviorTree)
        {

            cleanthewindowinfo = info;
            Interface = cleanthewindowinfo.stainArr[0].GetComponent<EventInterface>();
        }
        public void OnBeginDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            if (obj == cleanthewindowinfo.stainArr[0].gameObject)
            {
                // The start position is kept so OnEndDrag can put the sprayer back.
                oldPosition = obj.transform.position;
                Utility.SetLayer(obj, (int)LayerInfo.DragLayer, true);
                this.isDrag = true;
            }

        }
        public void OnDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {

            // Dragging only moves the sprayer while islocal is false.
            if (!cleanthewindowinfo.islocal)
            {
                if (obj == cleanthewindowinfo.stainArr[0].gameObject)
                {
                    Ray ray = Camera.main.ScreenPointToRay(eventData.position);
                    RaycastHit hitInfo;
                    if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                    {
                        obj.transform.position = hitInfo.point;

                        // isUpdate latches true on the first hit on dirtyArea and stays set even
                        // if the pointer leaves it; only OnEndDrag clears it.
                        if (hitInfo.collider.gameObject == cleanthewindowinfo.dirtyArea.gameObject && !isUpdate)
                        {
                            
                            isUpdate = true;
                        }
                    }
                }
            }
        }

        public void OnEndDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            // Once penhuover is set, the sprayer is animated away instead, so this reset applies
            // only before that. Clearing index restarts the spray count on the next drag.
            if (obj == cleanthewindowinfo.stainArr[0].gameObject && !cleanthewindowinfo.penhuover)
            {
                Utility.SetLayer(obj, (int)LayerInfo.InteractLayer, true);
                obj.transform.position = oldPosition;
                this.isDrag = false;
                this.isUpdate = false;
                this.index = 0;
            }
            
        }
        /// <summary>
        /// Fires a spray each time more than 0.5 seconds of drag time have built up. Trace: the
        /// first spray runs with index 0, and its delayed callback hides the effect and sets index
        /// to 1. The next spray sees index 1, so it sets penhuover and shows mopHeadTranArr[2].
        /// After 1 second it moves the sprayer to penhuOut over 0.5 seconds and hides it.
        /// </summary>
        public void isShootSuccess()
        {
            if (isDrag)
            {
                time = time + Time.deltaTime;
                if (time > 0.5f)
                {
                    if (index < 2)
                    {
                        // Child 2 of the sprayer is the spray effect, shown for 0.5 seconds per
                        // spray.
                        cleanthewindowinfo.stainArr[0].GetChild(2).gameObject.SetActive(true);
                        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskcabolisound_cabolipenshui);
                        LeanTween.delayedCall(0.5f, ()=>
                        {
                            cleanthewindowinfo.stainArr[0].GetChild(2).gameObject.SetActive(false);
                            index++;
                        });
                        
                        // The check reads index before this spray's delayed callback has run, so
                        // it matches on the second spray.
                        if (index == 1)
                        {                           
                            cleanthewindowinfo.penhuover = true;
                            cleanthewindowinfo.mopHeadTranArr[2].gameObject.SetActive(true);
                            LeanTween.delayedCall(1f, ()=>
                            {
                                // The sprayer's layer is changed before it moves out to penhuOut
                                // and is hidden.
                                Utility.SetLayer(cleanthewindowinfo.stainArr[0].gameObject, (int)LayerInfo.NullMask, true);
                                LeanTween.move(cleanthewindowinfo.stainArr[0].gameObject, cleanthewindowinfo.penhuOut.transform.position, .5f);
                                LeanTween.delayedCall(.5f, ()=>
                                {
                                    cleanthewindowinfo.stainArr[0].gameObject.SetActive(false);
                                });
                                
                            });
                        }
                    }
                   
                    // The timer resets after every check past 0.5 seconds, including when index
                    // has reached 2 and nothing fires.
                    time = 0;
                }
            }
        }
    }

    //擦子工具
    private class Scrape : ActionNode
    {  private Transform mopTran;
        /// <summary>
        /// Scraper tool whose transform is stainArr[2]. Drags that start on wuziquyu1 move it, and
        /// its children are the sample points for wiping.
        /// </summary>
        private List<SwipeStain> swipeStainList;
        private Transform dragTran1;
        private CleanTheWindowTaskInfo cleanthewindowTaskInfo;
        private Vector3 oldTransform;

        List<Transform> dusterList;
        public Scrape(MyBehaviorTree behaviorTree, CleanTheWindowTaskInfo mopTaskInfo) : base(behaviorTree)
        {
            cleanthewindowTaskInfo = mopTaskInfo;
            mopTran = mopTaskInfo.stainArr[2].transform;
            // Building the tool makes the scraper visible; CurrentState does this once when the
            // phase starts.
            mopTran.gameObject.SetActive(true);
            swipeStainList = new List<SwipeStain>();
            SwipeStain[] swipe = mopTaskInfo.GetComponentsInChildren<SwipeStain>();
            swipeStainList.AddRange(swipe);
            dragTran1 = mopTaskInfo.transform.Find("BoxPlane");
            dusterList = new List<Transform>();
            //掸子头
            Transform duster = cleanthewindowTaskInfo.stainArr[2].transform;
            //杂物区多跟子物体  ---掸子头污渍小球
            for (int i = 0; i < duster.childCount; i++)
            {//灰==污渍
                var c = duster.GetChild(i);
                dusterList.Add(c);
            }
        }

        public void OnBeginDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            // Whatever object started the drag, the recorded start position is that of
            // stainArr[2], the object OnDrag moves.
            obj = cleanthewindowTaskInfo.stainArr[2].gameObject;
            if (obj == cleanthewindowTaskInfo.stainArr[2].gameObject)
            {
                oldTransform = cleanthewindowTaskInfo.stainArr[2].transform.position;
            }
        }
        public void OnDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            //杂物区域自动变成抹布
            if (obj == cleanthewindowTaskInfo.wuziquyu1.gameObject)
            {
                // Drags reported for the clutter area wuziquyu1 are treated as drags of the
                // scraper itself.
                obj = cleanthewindowTaskInfo.stainArr[2].gameObject;
            }
            if (obj == cleanthewindowTaskInfo.stainArr[2].gameObject && swipeStainList.Count != 0)
            {
                if (obj == cleanthewindowTaskInfo.stainArr[2].gameObject)
                {
                    Ray ray = Camera.main.ScreenPointToRay(eventData.position);
                    RaycastHit hitInfo;
                    if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                    {
                        mopTran.position = hitInfo.point;
                        // The scraping sound starts only when it is not already playing.
                        if (!EffectSound.IsPlaying(SoundName.taskcabolisound_cabolishou))
                        {
                            EffectSound.PlaySound(SoundName.taskcabolisound_cabolishou, false);
                        }
                    }
                    //遍历污渍小球 判断__ ---掸子碰撞ok
                    for (int j = 0; j < dusterList.Count; j++)
                    {
                        // Sampling runs even if the drag-plane ray missed, using the scraper's
                        // last position. Only the stain named like mopHeadTranArr[0] can be wiped,
                        // with the same radius rule as Dustercloth.CheckTrigger.
                        Transform dusterDot = dusterList[j];
                        float brushSize1 = dusterDot.GetComponent<SphereCollider>().bounds.size.y;

                        ray.origin = Camera.main.transform.position;
                        ray.direction = dusterDot.position - Camera.main.transform.position;
                        RaycastHit[] hits1 = Physics.RaycastAll(ray, Camera.main.farClipPlane, (int)LayerInfo.ClearUpLayerMask);

                        for (int i = 0; i < hits1.Length; i++)
                        {
                            if (hits1[i].transform.name == cleanthewindowTaskInfo.mopHeadTranArr[0].name)
                            {
                                hitInfo = hits1[i];
                                float brushSize = brushSize1;
                                float meshSize = hitInfo.collider.transform.GetComponent<MeshCollider>().bounds.size.y;
                                float ratio = brushSize / meshSize;
                                if (ratio > 1.0f) ratio = 1.0f;
                                SwipeStain swipe = hitInfo.collider.transform.GetComponent<SwipeStain>();
                                if (swipe && swipeStainList.Contains(swipe))
                                {
                                    int radius = (int)(ratio * swipe.texWidth * 0.5f);
                                    swipe.WipeDot(hitInfo.textureCoord, radius);
                                    if (swipe.handleSuccess)
                                    {
                                        // A cleared stain leaves this tool's list and is
                                        // deactivated; once the list is empty, OnDrag stops doing
                                        // anything.
                                        swipeStainList.Remove(swipe);
                                        swipe.gameObject.SetActive(false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void OnEndDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            // This handler does not check which object ended the drag, so it always returns the
            // scraper to its start position and stops the sound.
            cleanthewindowTaskInfo.stainArr[2].transform.position = oldTransform;
            EffectSound.StopSound(SoundName.taskcabolisound_cabolishou);
        }
    }
    /// <summary>
    /// The interactive phase node. On start it opens touch to the interact layers and attaches its
    /// drag handlers to the sprayer, the cloth and the clutter area. It succeeds once all three
    /// mopHeadTranArr objects are inactive.
    /// </summary>
    private class CurrentState : ActionNode
    {
        private CleanTheWindowTaskInfo cleanthewindowinfo;
        public bool isOver;
        private Dustercloth cloth;
        private kettle kettle;
        private Scrape scrape;
        private CleanTheWindowTask.CurrentItem currentitem = CurrentItem.normal;
        public CurrentState(MyBehaviorTree behaviorTree, CleanTheWindowTaskInfo info) : base(behaviorTree)
        {
            cleanthewindowinfo = info;
        }
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            currentitem = CurrentItem.normal;
            // The sprayer and scraper are created once per start and reused across drags, while
            // the cloth is created per drag in OnBeginDrag.
            this.kettle = new kettle(bTree, cleanthewindowinfo);
            this.scrape = new Scrape(bTree, cleanthewindowinfo);
            // All three objects share the same handlers, which pick the tool by the name of the
            // object under the pointer.
            cleanthewindowinfo.stainArr[0].GetComponent<EventInterface>().SetDragHandler(this.OnBeginDrag, this.OnDrag, this.OnEndDrag);
            cleanthewindowinfo.stainArr[1].GetComponent<EventInterface>().SetDragHandler(this.OnBeginDrag, this.OnDrag, this.OnEndDrag);
            cleanthewindowinfo.wuziquyu1.GetComponent<EventInterface>().SetDragHandler(this.OnBeginDrag, this.OnDrag, this.OnEndDrag);
        }

        protected override BTreeState OnUpdate()
        {
            // Spraying is polled here rather than in drag events, so it keeps firing while the
            // sprayer rests over dirtyArea between pointer moves; it stops once penhuover is set.
            if (this.kettle.isUpdate && !cleanthewindowinfo.penhuover)
            {
                this.kettle.isShootSuccess();
            }
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        private void OnBeginDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            // Only single-touch drags select a tool. Otherwise currentitem keeps its previous
            // value, so later drag events still go to the last chosen tool.
            if (Utility.IsSimpleTouch())
            {
                // Tools are matched by object name, so these three objects need distinct names.
                if (eventData.pointerEnter.gameObject.name == cleanthewindowinfo.stainArr[0].name)
                {
                    currentitem = CurrentItem.kettle;
                    this.kettle.OnBeginDrag(obj, eventData, interObj);
                }
                else if (eventData.pointerEnter.gameObject.name == cleanthewindowinfo.stainArr[1].name)
                {
                    // A fresh cloth per drag collects again the stains still active, so stains
                    // already cleared by the snail or the scraper are left out.
                    cloth = new Dustercloth(bTree, cleanthewindowinfo);
                    currentitem = CurrentItem.dustercloth;
                    cloth.OnBeginDrag(obj, eventData, interObj);
                }
                else if (eventData.pointerEnter.gameObject.name == cleanthewindowinfo.wuziquyu1.name)
                {
                    currentitem = CurrentItem.scrape;
                    scrape.OnBeginDrag(obj, eventData, interObj);

                }
            }
        }
        private void OnDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            if (currentitem == CurrentItem.kettle)
            {
                this.kettle.OnDrag(obj, eventData, interObj);
              
            }
            else if (currentitem == CurrentItem.dustercloth)
            {
                // cloth is null until the first drag on stainArr[1]; this branch is reached only
                // after that drag has set currentitem.
                cloth.OnDrag(obj, eventData, interObj);
                
            }
            else if (currentitem == CurrentItem.scrape)
            {
                scrape.OnDrag(obj, eventData, interObj);
            }
        }
        private void OnEndDrag(GameObject obj, PointerEventData eventData, GameObject interObj)
        {
            if (currentitem == CurrentItem.kettle)
            {
                this.kettle.OnEndDrag(obj, eventData, interObj);
            }
            else if (currentitem == CurrentItem.dustercloth)
            {
                cloth.OnEndDrag(obj, eventData, interObj);
            }
            else if (currentitem == CurrentItem.scrape)
            {
                scrape.OnEndDrag(obj, eventData, interObj);
            }
            // Completion is checked at the end of every drag, whichever tool was used; isOver
            // makes OnUpdate return Success on the next tick.
            if (!cleanthewindowinfo.mopHeadTranArr[0].gameObject.activeSelf && !cleanthewindowinfo.mopHeadTranArr[1].gameObject.activeSelf && !cleanthewindowinfo.mopHeadTranArr[2].gameObject.activeSelf)
            {
                isOver = true;
            }
        }
        protected override void OnEnd()
        {
            // Removing the handlers stops drags on these objects from reaching the tools after the
            // phase ends.
            cleanthewindowinfo.stainArr[0].GetComponent<EventInterface>().SetDragHandler(null, null, null);
            cleanthewindowinfo.stainArr[1].GetComponent<EventInterface>().SetDragHandler(null, null, null);
            cleanthewindowinfo.wuziquyu1.GetComponent<EventInterface>().SetDragHandler(null, null, null);
        }
    }

    /// <summary>
    /// Wipes stains under the snail while it travels; the spline movement itself is done by the
    /// MoveAction running beside it.
    /// </summary>
    private class Woniu : ActionNode
    {
        CleanTheWindowTaskInfo cleanthewindowinfo;
        private bool isover;
        Transform dragTran1;
        /// <summary>
        /// Built once when the tree is built, from the SwipeStain components active then.
        /// </summary>
        private List<SwipeStain> swipeStainList;

        public Woniu(MyBehaviorTree behaviorTree, CleanTheWindowTaskInfo mopTaskInfo) : base(behaviorTree)
        {
            cleanthewindowinfo = mopTaskInfo;
            swipeStainList = new List<SwipeStain>();
            SwipeStain[] swipe = mopTaskInfo.GetComponentsInChildren<SwipeStain>();
            swipeStainList.AddRange(swipe);
            dragTran1 = mopTaskInfo.transform.Find("BoxPlane");
        }

        /// <summary>
        /// Casts one ray from the camera through the snail's position and wipes hits named like
        /// mopHeadTranArr[0] or mopHeadTranArr[1]. The brush size is the snail's SphereCollider
        /// height, with the same radius rule as the tools.
        /// </summary>
        private void woniuwalk()
        {
            Transform duster = cleanthewindowinfo.woniu;
            Ray ray = Camera.main.ScreenPointToRay(cleanthewindowinfo.woniu.position);
            RaycastHit hitInfo;
            float brushSize = duster.GetComponent<SphereCollider>().bounds.size.y;
            // Origin and direction are replaced here, so the ray actually used runs from the
            // camera toward the snail.
            ray.origin = Camera.main.transform.position;
            ray.direction = duster.position - Camera.main.transform.position;

            RaycastHit[] hits1 = Physics.RaycastAll(ray, Camera.main.farClipPlane, (int)LayerInfo.ClearUpLayerMask);


            for (int i = 0; i < hits1.Length; i++)
            {
                if (hits1[i].transform.name == cleanthewindowinfo.mopHeadTranArr[0].name || hits1[i].transform.name == cleanthewindowinfo.mopHeadTranArr[1].name)
                {
                    hitInfo = hits1[i];
                    float meshSize = hitInfo.collider.transform.GetComponent<MeshCollider>().bounds.size.y;
                    float ratio = brushSize / meshSize;
                    if (ratio > 1.0f) ratio = 1.0f;
                    SwipeStain swipe = hitInfo.collider.transform.GetComponent<SwipeStain>();
                    if (swipe && swipeStainList.Contains(swipe))
                    {
                        int radius = (int)(ratio * swipe.texWidth * 0.5f);
                        swipe.WipeDot(hitInfo.textureCoord, radius);
                        if (swipe.handleSuccess)
                        {
                            swipeStainList.Remove(swipe);
                            swipe.gameObject.SetActive(false);
                        }
                    }

                }
            }
        }
        protected override BTreeState OnUpdate()
        {
            // Keeps wiping until the snail's position equals woniuend's; Unity's Vector3 equality
            // allows a tiny tolerance, so this step ends only when the snail reaches that point.
            if (cleanthewindowinfo.woniu.position != cleanthewindowinfo.woniuend.position)
            {
                woniuwalk();
            }
            else
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        protected override void OnEnd()
        {
        }
    }
    #endregion 
}

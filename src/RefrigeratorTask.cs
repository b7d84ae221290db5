/*
 * Builds behavior trees that script a refrigerator scene: camera cuts, character walks, dialogue
 * audio, and steps that wait for a click or for flags set by other code. Each public Create method
 * first switches the camera view and sets the main camera's touch mask to LayerInfo.NullMask. It
 * then returns a MyBehaviorTree whose root sequence has two nodes. The first instantiates the
 * RefrigeratorTaskInfo prefab. The second, when it starts, builds one of three private scenario
 * sequences from RefrigeratorTaskInfo.Instance and drives that sequence from its own update. The
 * scenarios share the TaskMethod singleton and coordinate with other code through the static
 * RefrigeratorTaskDraw flags and fields such as isRemoveLens, which decide when the waiting nodes
 * return Success.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using LuaFramework;

/// <summary>
/// 冰箱任务
/// </summary>
public class RefrigeratorTask : MonoBehaviour
{
    /// <summary>
    /// One TaskMethod instance, fetched once when the class is first used. Every scenario builder
    /// appends nodes through it, and ClickOpenDBX._OnClick uses it to play a sound.
    /// </summary>
    private static TaskMethod taskMethodSingle = TaskMethod.GetInstance();
    /// <summary>
    /// 内部任务
    /// </summary>
    static ParentNode RefrigeratorInternalTask( MyBehaviorTree bTree, RefrigeratorTaskInfo clothTaskInfo )
    {
        // Full scenario. Nodes go into this one sequence in the order written, so moving a block
        // moves that step in the story. The AudioSource and Animator references below are resolved
        // once, while the tree is built, not when the nodes run.
        SequenceNode sequenceTask = new SequenceNode(bTree);
        // AddComponent runs at build time, so each call of this method leaves one more AudioSource
        // on the main camera. This single source carries the looping clip started in the next
        // step, and later steps stop and restart it.
        AudioSource _audioSource = Camera.main.gameObject.AddComponent<AudioSource>();
        Animator _bigHeadOutAnimator = clothTaskInfo.Player_BigHead_Outside.GetComponent<Animator>();
        Animator _bigHeadSideAnimator = clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>();
        Animator _bigHeadInAnimator = clothTaskInfo.Player_BigHead_Inside.GetComponent<Animator>();
        Animator _bigHeadIn2Animator = clothTaskInfo.Player_BigHead_Inside2.GetComponent<Animator>();
        //等待1秒
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,1,(node,args)=>{
            //窗户开
            clothTaskInfo.window.GetComponent<Animator>().Play("kai");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwindow);
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,1,(node,args) =>{
            // The clip is assigned when the node runs and loops until the CameraB cut stops it.
            // The door-open step later calls Play again on this same source, which replays this
            // clip because nothing reassigns it.
            _audioSource.clip = SoundName.CreateAudioClip(SoundName.dianBingXiang_ZhiLiao);
            _audioSource.loop = true;
            _audioSource.Play();
        });
        //耽误2秒
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 2);
        //添加将要转换场景的方法 Z_ShotCut
        taskMethodSingle.Z_ShotCut(bTree, sequenceTask, () => {
            // CameraB is looked up by hierarchy path when the cut runs, not at build time. If the
            // object is missing, Find returns null and the GetComponent call throws. Stopping
            // _audioSource here ends the loop started in the previous step.
            CameraViewInfo view = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(view);
            _audioSource.Stop();
        });
        //添加一个（动作节点）
        taskMethodSingle.Z_AddToNode(bTree,sequenceTask,(node, args) =>
        {
            //门开
            clothTaskInfo.roomDoor.GetComponent<Animator>().Play("kai");
            // Restarts the looped clip on the shared source. It keeps playing until the LeanTween
            // timer in the door-close step stops it.
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwooddoor);
            _audioSource.Play();
        });
        //添加一个移动节点
        MoveForwardAction outPlayerPathAct = new MoveForwardAction(
            bTree,
            clothTaskInfo.Player_BigHead_Outside.transform,
            clothTaskInfo.Path_Point.GetPathArr(), 0.6f);
        // The run animation starts only when the move node itself starts. Until the sequence
        // reaches this walk along Path_Point, the outside character keeps its earlier animation.
        outPlayerPathAct.SetStartHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Outside.GetComponent<Animator>().Play(DaTouErZiAnim.Run);

        });
        //添加一个MoveToAction
        sequenceTask.AddNode(outPlayerPathAct);
        //使用并行节点
        ParallelAndNode parallelAndTask = new ParallelAndNode(bTree);
        // The door close and the turn toward the camera are both children of parallelAndTask
        // rather than separate steps of the sequence. The Stop is scheduled 0.5 s after this
        // callback by LeanTween, on its own timing rather than through a tree node.
        taskMethodSingle.Z_AddToNode(bTree, parallelAndTask, (node, args) =>
        {
            clothTaskInfo.roomDoor.GetComponent<Animator>().Play("guan");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwooddoor);
            LeanTween.delayedCall(0.5f, () =>
            {
                _audioSource.Stop();
            });

        });
        //添加一个朝向节点
        ForwardAction playerRotateNode = new ForwardAction(
                bTree, clothTaskInfo.Player_BigHead_Outside.transform, Vector3.zero, 1f);
        // Vector3.zero is passed at construction because the real direction depends on positions
        // at the moment the node starts. It is the vector from the outside character to _cameraB
        // with y zeroed, so the turn stays horizontal. Example: camera at (2, 3, 5) and character
        // at (0, 0, 1) give (2, 0, 4).
        playerRotateNode.SetStartHandler((node, args) =>
        {
            //主角旋转看着背景
            Vector3 forward = clothTaskInfo._cameraB.transform.position - clothTaskInfo.Player_BigHead_Outside.transform.position;
            forward.y = 0;
            playerRotateNode.forward = forward;

        });
        // After the turn the character cross-fades into its blinking idle over 0.2 s.
        playerRotateNode.SetEndHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Outside.GetComponent<Animator>().CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
        });
        //添加朝向节点
        parallelAndTask.AddNode(playerRotateNode);
        //添加并行节点
        sequenceTask.AddNode(parallelAndTask);
        //大头儿子旁白介绍
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1);
        //添加音频节点
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadOutAnimator, SoundName.dianBingXiang_JuQing01);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 2);
        //大头儿子冰箱旁白
        taskMethodSingle.Z_AddToNode(bTree, sequenceTask, (node, args) =>
        {
            // The bubble is shown by this node. Hiding it is left to a 2 s LeanTween timer, not to
            // a tree step, so the speech node after it does not depend on the bubble being hidden.
            clothTaskInfo.bubble_B.SetActive(true);
            LeanTween.delayedCall(2, () =>
            {
                clothTaskInfo.bubble_B.SetActive(false);
            });
        });
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadOutAnimator, SoundName.dianBingXiang_JuQing10);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1);
        //camera2场景转换
        taskMethodSingle.Z_ShotCut(bTree, sequenceTask, () => {
            // Unlike the CameraB cut, this cut also passes onlyCamera's transform to
            // LoadCameraInfo once the view is switched.
            CameraViewInfo view = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(view);
            view.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            
        });
        
        
        
        // The side-view character walks Path_Point_BX. The next step turns it to an absolute Y
        // angle of 113.01 degrees over 1 s, and the step after that switches it to the blinking
        // idle.
        MoveForwardAction inPlayerPathAct = new MoveForwardAction(bTree,
            clothTaskInfo.Player_BigHead_Side.transform,
            clothTaskInfo.Path_Point_BX.GetPathArr(), 0.6f);
        inPlayerPathAct.SetStartHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        sequenceTask.AddNode(inPlayerPathAct);
        taskMethodSingle.Z_AddToNode(bTree,sequenceTask, (node, args) =>
        {
            LeanTween.rotateY(clothTaskInfo.Player_BigHead_Side, 113.01f, 1f);
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        // First click gate. The sequence waits here until a click lands on bx_OpenTrigger; see
        // ClickOpenDBX.
        ClickOpenDBX clickOpen = new ClickOpenDBX(bTree, clothTaskInfo);
        sequenceTask.AddNode(clickOpen);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,1);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadSideAnimator, SoundName.dianBingXiang_JuQing11);

        // Gate on RefrigeratorTaskDraw.isCoolExit: Running while the flag is true, Success once
        // other code sets it false. If the flag is already false when the node is reached, it
        // succeeds on its first update.
        ActionNode drawNode = new ActionNode(bTree,
                                (node, args) =>
                                {
                                    if (RefrigeratorTaskDraw.isCoolExit)
                                    {
                                        return BTreeState.Running;
                                    }
                                    return BTreeState.Success;
                                });
        // coor_Trigger and every cooler sit on layer 11 only while this node runs, and the end
        // handler puts them back on layer 0. An empty coolers array simply skips both loops.
        drawNode.SetStartHandler((node, args) => {
            clothTaskInfo.coor_Trigger.layer = 11;
            for (int i = 0; i < clothTaskInfo.coolers.Length; i++)
            {
                clothTaskInfo.coolers[i].gameObject.gameObject.layer = 11;
            }
        });
        drawNode.SetEndHandler((node, args) => {
            clothTaskInfo.coor_Trigger.layer = 0;
            for (int i = 0; i < clothTaskInfo.coolers.Length; i++)
            {
                clothTaskInfo.coolers[i].gameObject.gameObject.layer = 0;
            }
            // Setting isDrawerExit here is what makes the drawer node further down return Running.
            // The two waits are chained only through this static flag.
            RefrigeratorTaskDraw.isDrawerExit = true;
        });
        sequenceTask.AddNode(drawNode);

        // Besides the 0.1 s cross-fade to idle, this stops the first AudioSource found on the side
        // character.
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 2.5f, (node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.1f);
            clothTaskInfo.Player_BigHead_Side.GetComponent<AudioSource>().Stop();
        });
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadSideAnimator, SoundName.dianBingXiang_JuQing12);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,1);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadSideAnimator, SoundName.dianBingXiang_JuQing04);

        //动作节点
        float ct_timer = 0;
        // ct_timer and ct_isActive are locals captured by the closure, so they persist across
        // updates and belong to this one built tree. ct_isActive copies BX_CHOUTI at build time,
        // so later changes to that field have no effect on this node.
        bool ct_isActive = clothTaskInfo.BX_CHOUTI;
        ActionNode action = new ActionNode(bTree,(act, obj) => {
            // Only while ct_isActive is true, deltaTime is summed on each update. When the sum
            // reaches 5, the hint fires once: bx_ChouTiAni is turned on, the first two children of
            // chouti_Active are turned off, and the flag is cleared. At 60 updates a second that
            // is about 300 updates. chouti_Active must have at least two children, or GetChild
            // throws.
            if (ct_isActive)
            {
                ct_timer += Time.deltaTime;
                if (ct_timer >= 5)
                {
                    ct_timer = 0;
                    ct_isActive = false;
                    clothTaskInfo.bx_ChouTiAni.SetActive(true);
                    clothTaskInfo.chouti_Active.transform.GetChild(0).gameObject.SetActive(false);
                    clothTaskInfo.chouti_Active.transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            // Completion does not depend on the timer. The node stays Running while isDrawerExit
            // is true (drawNode's end handler set it) and succeeds once other code clears the
            // flag.
            if (RefrigeratorTaskDraw.isDrawerExit)
            {
                return BTreeState.Running;
            }
            return BTreeState.Success;
        }
    );
        // On start, only the two drawer roots and bx_Trigger move to layer 11. The end handler
        // walks every Transform returned by GetComponentsInChildren, including each drawer itself,
        // and sets them all to 0. Inactive children are not returned by that overload, so they
        // keep their layer.
        action.SetStartHandler((node, args) =>
        {
            clothTaskInfo.bX_XChouTi.gameObject.layer = 11;
            clothTaskInfo.bX_DChouTi.gameObject.layer = 11;
            clothTaskInfo.bx_Trigger.layer = 11;
        });
        action.SetEndHandler((node, args) =>
        {
            clothTaskInfo.bx_Trigger.layer = 0;
            Transform[] dChouTiT = clothTaskInfo.bX_DChouTi.GetComponentsInChildren<Transform>();
            Transform[] xChouTiT = clothTaskInfo.bX_XChouTi.GetComponentsInChildren<Transform>();
            for (int i = 0; i < dChouTiT.Length; i++)
            {
                dChouTiT[i].gameObject.layer = 0;
            }
            for (int i = 0; i < xChouTiT.Length; i++)
            {
                xChouTiT[i].gameObject.layer = 0;
            }
        });
        sequenceTask.AddNode(action);

        // Polls isRemoveLens on each update and holds the sequence until it is true. If it is
        // already true, the node succeeds at once.
        ActionNode action2 = new ActionNode(bTree,
            (node, args) => {
                if (clothTaskInfo.isRemoveLens)
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            }
        );
        sequenceTask.AddNode(action2);
        // Second walk of the side character, along Path_Point_BX2. It starts with the walking
        // animation and ends with a 0.2 s cross-fade to idle.
        MoveForwardAction protectPlayerPathAct = new MoveForwardAction(bTree,
            clothTaskInfo.Player_BigHead_Side.transform,
            clothTaskInfo.Path_Point_BX2.GetPathArr(), 0.6f);
        protectPlayerPathAct.SetStartHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        protectPlayerPathAct.SetEndHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
        });
        sequenceTask.AddNode(protectPlayerPathAct);
        // Swaps the side character for the inside one and resets the RefrigeratorTaskDraw statics.
        // isCoolExit goes back to true and isDrawerExit to false, which are the values that make
        // the drawNode and drawer waits hold. index and isMoveVive are written here but not read
        // in this class.
        taskMethodSingle.Z_ShotCut(bTree, sequenceTask, () => {
            //场景视图切换
            CameraViewInfo view = GameObject.Find("Camera/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(view);
            view.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.Player_BigHead_Side.SetActive(false);
            clothTaskInfo.Player_BigHead_Inside.SetActive(true);
            clothTaskInfo.Player_BigHead_Inside.GetComponent<Animator>()
            .Play("zuo1");
            RefrigeratorTaskDraw.isCoolExit = true;
            RefrigeratorTaskDraw.isDrawerExit = false;
            RefrigeratorTaskDraw.index = 0;
            RefrigeratorTaskDraw.isMoveVive = true;
            // The one-argument SetParent keeps world position, so each drawer stays where it is
            // while being attached under the top transform of its own hierarchy.
            clothTaskInfo.bX_DChouTi.SetParent(clothTaskInfo.bX_DChouTi.root);
            clothTaskInfo.bX_XChouTi.SetParent(clothTaskInfo.bX_XChouTi.root);
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,1);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadInAnimator, SoundName.dianBingXiang_JuQing05);
        // The refrigerator animator switches to its door-closing state and the open/close sound
        // plays from the same callback.
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            //冰箱关闭
            clothTaskInfo.dianBingXiang.GetComponent<Animator>().Play("DiaBigXiangAnQuan@GuanMen");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            // The horologe is shown and slid to local z -3.2 over 0.5 s. A new looping AudioSource
            // is added each time this callback runs. The later hide step stops it through
            // GetComponent, which returns the first AudioSource on the object.
            clothTaskInfo.horologe.SetActive(true);
            LeanTween.moveLocalZ(clothTaskInfo.horologe, -3.2f, 0.5f);
            AudioSource horologeAs = clothTaskInfo.horologe.AddComponent<AudioSource>();
            horologeAs.clip = SoundName.CreateAudioClip(SoundName.zhongbiao);
            horologeAs.loop = true;
            horologeAs.Play();
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 5);
        // Unlike the horologe's source, this one is added to Player_BigHead_Inside2 while the tree
        // is built, so it exists before any node runs. The next callback and clickOpenB's end
        // handler share it: the first starts the looping line, the second stops it.
        AudioSource audio = clothTaskInfo.Player_BigHead_Inside2.AddComponent<AudioSource>();
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            audio.clip = SoundName.CreateAudioClip(SoundName.dianBingXiang_JuQing02);
            audio.loop = true;
            audio.Play();
            // Besides the shaking state on the refrigerator, the inside character is swapped:
            // Inside is deactivated and Inside2 is activated and played.
            clothTaskInfo.dianBingXiang.GetComponent<Animator>().Play("DiaBigXiangAnQuan@DouDong");
            clothTaskInfo.Player_BigHead_Inside.SetActive(false);
            clothTaskInfo.Player_BigHead_Inside2.SetActive(true);
            clothTaskInfo.Player_BigHead_Inside2.GetComponent<Animator>().Play("zuo2");
            
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            // The horologe slides back to local z -1.2 over 0.5 s. After a matching 0.5 s
            // LeanTween delay it is hidden and its AudioSource stopped, outside the tree's timing.
            LeanTween.moveLocalZ(clothTaskInfo.horologe, -1.2f, 0.5f);
            LeanTween.delayedCall(0.5f, () =>
            {
                clothTaskInfo.horologe.SetActive(false);
                clothTaskInfo.horologe.GetComponent<AudioSource>().Stop();
            });
        });

        // timer and isGoTrigger are captured locals shared by action3 and clickOpenB's end
        // handler. They are the only link between the two children of parallel2.
        float timer = 0;
        bool isGoTrigger = false;
        ParallelAndNode parallel2 = new ParallelAndNode(bTree);
        ActionNode action3 = new ActionNode(bTree,
            (node, args) => {
                // Until the click, the hand hint is activated again every 5 accumulated seconds,
                // e.g. at 5 s and 10 s, with timer restarting each time. Once isGoTrigger is set,
                // the hint is no longer activated and the node returns Success on that same
                // update.
                timer += Time.deltaTime;
                if (timer >= 5 && !isGoTrigger)
                {
                    timer = 0;
                    clothTaskInfo.handGesture.SetActive(true);
                }
                if (isGoTrigger)
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            }
        );
        parallel2.AddNode(action3);
        //添加点击节点
        ClickOpenDBX clickOpenB = new ClickOpenDBX(bTree, clothTaskInfo);
        // This end handler is the only place that sets isGoTrigger, so action3 can succeed only
        // after this click node has ended. It also hides the hint if it is showing and stops the
        // looping voice on Inside2.
        clickOpenB.SetEndHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Inside.GetComponent<Animator>().Play("Char_Datouerzi_zuo@FaDou");
            isGoTrigger = true;
            if (clothTaskInfo.handGesture.activeSelf)
                clothTaskInfo.handGesture.SetActive(false);
            audio.Stop();
        });
        parallel2.AddNode(clickOpenB);
        sequenceTask.AddNode(parallel2);
        //Story02的开始剧本
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 2);
        // Final cut to CameraE: Inside2 is hidden, shaFa, BaBa and End are shown, and End's
        // animator starts its "fadou" state.
        taskMethodSingle.Z_ShotCut(bTree, sequenceTask, () => {
            CameraViewInfo view = GameObject.Find("Camera/CameraE").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(view);
            clothTaskInfo.Player_BigHead_Inside2.SetActive(false);
            clothTaskInfo.shaFa.SetActive(true);
            clothTaskInfo.Player_BigHead_BaBa.SetActive(true);
            clothTaskInfo.Player_BigHead_End.SetActive(true);
            clothTaskInfo.Player_BigHead_End.GetComponent<Animator>()
                .Play("fadou");
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 0.5f);
        // End's speech and BaBa's walk are both added to parallel3, not one after the other in the
        // sequence.
        ParallelAndNode parallel3 = new ParallelAndNode(bTree);

        taskMethodSingle.SetSpeakAndAudioSource(bTree, parallel3, clothTaskInfo.Player_BigHead_End.GetComponent<Animator>(),SoundName.dianBingXiang_JuQing06);
        taskMethodSingle.Z_AddToNode(bTree,parallel3,(node, args) =>
        {
            // BaBa's animator runs at speed 1.5 while walking. When the 2 s move to local z -2.618
            // completes, a 1 s turn to Y 101.7 follows. Only when the turn completes is speed set
            // back to 1.0 and the idle cross-faded in. All of this runs on LeanTween callbacks,
            // not tree steps.
            clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>().speed = 1.5f;
            clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>().Play("xingzou");
            LeanTween.moveLocalZ(clothTaskInfo.Player_BigHead_BaBa, -2.618f, 2f).setOnComplete(() =>
            {
                LeanTween.rotateY(clothTaskInfo.Player_BigHead_BaBa, 101.7f, 1f).setOnComplete(() =>
                {
                    clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>().speed = 1.0f;
                    clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>().CrossFade("daiji", 0.2f);
                });
            });
        });
        sequenceTask.AddNode(parallel3);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,0.5f);
        ParallelAndNode parallel4 = new ParallelAndNode(bTree);
        // BaBa's Z_AnimatorPlay call and his speech are grouped in parallel4 in the same way as
        // parallel3.
        taskMethodSingle.Z_AnimatorPlay(bTree,parallel4, clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>(),"Motou", "daiji",0);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, parallel4, clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>(), SoundName.dianBingXiang_JuQing03);
        sequenceTask.AddNode(parallel4);
        taskMethodSingle.Z_WaitTime(bTree, sequenceTask, 3);

        // The returned sequence ends up in the actionArgs of the driving node in a Create method,
        // whose update delegate advances it.
        return sequenceTask;
    }

    /// <summary>
    /// Action node that succeeds after a click on bx_OpenTrigger. On start it moves the trigger to
    /// layer 11 and registers _OnClick with the trigger's EventInterface. Each update reports
    /// Success once isOver is set. On end it returns the trigger to layer 0 and passes null to the
    /// handler setter. isOver is never cleared, so every click step in this class builds its own
    /// instance.
    /// </summary>
    private class ClickOpenDBX : ActionNode
    {
        private RefrigeratorTaskInfo refrigeratorInfo;
        private bool isOver = false;

        public ClickOpenDBX(MyBehaviorTree behaviorTree, RefrigeratorTaskInfo info) : base(behaviorTree)
        {
            this.refrigeratorInfo = info;
        }

        protected override void OnStart()
        {
            refrigeratorInfo.bx_OpenTrigger.layer = 11;
            SetClickObj(_OnClick);
        }
        protected override void OnEnd()
        {
            refrigeratorInfo.bx_OpenTrigger.layer = 0;
            SetClickObj(null);
        }
        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        private void SetClickObj(EventInterface.EventHandler obj)
        {
            // Requires bx_OpenTrigger to carry an EventInterface component. Both registering and
            // clearing the handler go through this one lookup.
            EventInterface idle = refrigeratorInfo.bx_OpenTrigger.GetComponent<EventInterface>();
            idle.SetClickHandler(obj);
        }
        private void _OnClick(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            // The click counts only if the object under the pointer has the same name as
            // bx_OpenTrigger; the comparison is by name, not by reference. On a match the
            // refrigerator plays its door-opening state and sound, and isOver lets OnUpdate return
            // Success.
            if (data.pointerEnter.name == refrigeratorInfo.bx_OpenTrigger.name)
            {
                refrigeratorInfo.dianBingXiang.GetComponent<Animator>().Play("DiaBigXiangAnQuan@KaiMen");
                RefrigeratorTask.taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
                isOver = true;
            }
        }
    }
    /// <summary>
    /// 创建外部任务
    /// </summary>
    public static MyBehaviorTree CreateRefrigeratorTask()
    {
        // 设置摄像机视角
        CameraViewInfo cameraView = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
        // The full scenario starts from CameraA. The touch mask is set before the tree is created,
        // so it is already in effect when the method returns.
        CameraViewInfo.SwitchSceneView(cameraView);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        //添加 action

        MyBehaviorTree bTree = new MyBehaviorTree();

        SequenceNode task = new SequenceNode(bTree);
        // Built without an update delegate. All of its work happens in the start handler.
        ActionNode actionLoadInternalTask = new ActionNode(bTree);
        //添加开始回调
        actionLoadInternalTask.SetStartHandler((node, args) =>
        {
            // The prefab path is "Task/Refrigerator/RefrigeratorTaskInfo". The Type array has one
            // element, and that element is null.
            string tempID = "RefrigeratorTaskInfo";

            string path = "Task/Refrigerator/" + tempID;
            GameObject pathInst = null;
            LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new Type[1], (resObjArr) =>
            {
                GameObject target = (GameObject)resObjArr[0];
                pathInst = GameObject.Instantiate(target);
            });

            // Depends on the load callback having run before LoadAssetSync returns; otherwise
            // pathInst is still null here and this line throws. Renaming removes the "(Clone)"
            // suffix that Instantiate adds, so the object is named exactly tempID.
            pathInst.name = tempID;
        });
        task.AddNode(actionLoadInternalTask);

        // Drives the scenario. args is expected to be the ParentNode stored in actionArgs, and its
        // Update result becomes this node's state, so this node finishes when the scenario does.
        // If args is not a ParentNode, the as-cast yields null and the call throws.
        ActionNode action = new ActionNode(bTree, (node, args) =>
        {
            ParentNode taskNode = args as ParentNode;
            return taskNode.Update();
        });
        action.SetStartHandler((node, args) =>
        {
            // The scenario is built only when this node starts, which is after the load node ahead
            // of it in the sequence. The build-time AudioSource and the captured timers are
            // therefore created fresh on each start.
            ParentNode internalTask = RefrigeratorInternalTask(bTree, RefrigeratorTaskInfo.Instance);
            node.actionArgs = internalTask;
        });
        task.AddNode(action);

        bTree.SetRootNode(task);

        // Background music starts with the tree. The complete handler stops it whatever final
        // state is passed.
        bTree.AddStartHandler((tTree) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tTree, state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });

        return bTree;
    }

    /// <summary>
    /// Same steps as RefrigeratorInternalTask from the CameraC switch onward. It leaves out the
    /// window, the door, the outside walk and the first dialogue. Here the CameraC switch is a
    /// plain Z_AddToNode step rather than Z_ShotCut.
    /// </summary>
    static ParentNode RefrigeratorInternalStroyTask( MyBehaviorTree bTree, RefrigeratorTaskInfo clothTaskInfo )
    {
        SequenceNode sequenceTask = new SequenceNode(bTree);
        AudioSource _audioSource = Camera.main.gameObject.AddComponent<AudioSource>();
        Animator _bigHeadOutAnimator = clothTaskInfo.Player_BigHead_Outside.GetComponent<Animator>();
        Animator _bigHeadSideAnimator = clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>();
        Animator _bigHeadInAnimator = clothTaskInfo.Player_BigHead_Inside.GetComponent<Animator>();
        Animator _bigHeadIn2Animator = clothTaskInfo.Player_BigHead_Inside2.GetComponent<Animator>();

        taskMethodSingle.Z_AddToNode(bTree,sequenceTask,(node, args) =>
        {
            // Switches to CameraC and passes onlyCamera's transform to LoadCameraInfo as the first
            // step, since this scenario has no earlier cut.
            CameraViewInfo view = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(view);
            view.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
        });

        MoveForwardAction inPlayerPathAct = new MoveForwardAction(bTree,
            clothTaskInfo.Player_BigHead_Side.transform,
            clothTaskInfo.Path_Point_BX.GetPathArr(), 0.6f);
        inPlayerPathAct.SetStartHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        sequenceTask.AddNode(inPlayerPathAct);
        taskMethodSingle.Z_AddToNode(bTree,sequenceTask, (node, args) =>
        {
            LeanTween.rotateY(clothTaskInfo.Player_BigHead_Side, 113.01f, 1f);
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        // Same click gate on bx_OpenTrigger as in the full scenario. It is a new instance because
        // isOver never resets.
        ClickOpenDBX clickOpen = new ClickOpenDBX(bTree, clothTaskInfo);
        sequenceTask.AddNode(clickOpen);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadSideAnimator,SoundName.dianBingXiang_JuQing11);
        //动作节点
        ActionNode drawNode = new ActionNode(bTree,
                                (node, args) =>
                                {
                                    // Holds while isCoolExit is true. This node's end handler sets
                                    // isDrawerExit, which the drawer step below waits on.
                                    if (RefrigeratorTaskDraw.isCoolExit)
                                    {
                                        return BTreeState.Running;
                                    }
                                    return BTreeState.Success;
                                });
        drawNode.SetStartHandler((node, args) => {
            clothTaskInfo.coor_Trigger.layer = 11;
            for (int i = 0; i < clothTaskInfo.coolers.Length; i++)
            {
                clothTaskInfo.coolers[i].gameObject.gameObject.layer = 11;
            }
        });
        drawNode.SetEndHandler((node, args) => {
            clothTaskInfo.coor_Trigger.layer = 0;
            for (int i = 0; i < clothTaskInfo.coolers.Length; i++)
            {
                clothTaskInfo.coolers[i].gameObject.gameObject.layer = 0;
            }
            RefrigeratorTaskDraw.isDrawerExit = true;
        });
        sequenceTask.AddNode(drawNode);

        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 2.5f, (node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.1f);
            clothTaskInfo.Player_BigHead_Side.GetComponent<AudioSource>().Stop();
        });
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadSideAnimator,SoundName.dianBingXiang_JuQing12);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,1);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadSideAnimator, SoundName.dianBingXiang_JuQing04);
        
        //动作节点
        float ct_timer = 0;
        // Captures BX_CHOUTI at build time. The 5 s drawer hint can fire at most once, and only if
        // that field was true then.
        bool ct_isActive = clothTaskInfo.BX_CHOUTI;
        ActionNode action = new ActionNode(bTree,(act, obj) => {
            if (ct_isActive)
            {
                ct_timer += Time.deltaTime;
                if (ct_timer >= 5)
                {
                    ct_timer = 0;
                    ct_isActive = false;
                    clothTaskInfo.bx_ChouTiAni.SetActive(true);
                    clothTaskInfo.chouti_Active.transform.GetChild(0).gameObject.SetActive(false);
                    clothTaskInfo.chouti_Active.transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            // Running while isDrawerExit stays true; Success once other code clears it.
            if (RefrigeratorTaskDraw.isDrawerExit)
            {
                return BTreeState.Running;
            }
            return BTreeState.Success;
        }
    );
    action.SetStartHandler((node, args) =>
    {
            clothTaskInfo.bX_XChouTi.gameObject.layer = 11;
            clothTaskInfo.bX_DChouTi.gameObject.layer = 11;
            clothTaskInfo.bx_Trigger.layer = 11;
        });
        // Resets bx_Trigger and every active Transform under both drawers to layer 0, including
        // the drawers themselves.
        action.SetEndHandler((node, args) =>
        {
            clothTaskInfo.bx_Trigger.layer = 0;
            Transform[] dChouTiT = clothTaskInfo.bX_DChouTi.GetComponentsInChildren<Transform>();
            Transform[] xChouTiT = clothTaskInfo.bX_XChouTi.GetComponentsInChildren<Transform>();
            for (int i = 0; i < dChouTiT.Length; i++)
            {
                dChouTiT[i].gameObject.layer = 0;
            }
            for (int i = 0; i < xChouTiT.Length; i++)
            {
                xChouTiT[i].gameObject.layer = 0;
            }
        });
    sequenceTask.AddNode(action);

    // Waits for isRemoveLens, exactly as in the full scenario.
    ActionNode action2 = new ActionNode(bTree,
        (node, args) => {
                if (clothTaskInfo.isRemoveLens)
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            }
    );
    sequenceTask.AddNode(action2);

        MoveForwardAction protectPlayerPathAct = new MoveForwardAction(bTree,
            clothTaskInfo.Player_BigHead_Side.transform,
            clothTaskInfo.Path_Point_BX2.GetPathArr(), 0.6f);
        protectPlayerPathAct.SetStartHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        protectPlayerPathAct.SetEndHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
        });
        sequenceTask.AddNode(protectPlayerPathAct);
        // Same character swap and RefrigeratorTaskDraw reset as the full scenario's CameraD cut,
        // including moving both drawers under their root transforms.
        taskMethodSingle.Z_ShotCut(bTree, sequenceTask, () => {
            //场景视图切换
            CameraViewInfo view = GameObject.Find("Camera/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(view);
            view.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.Player_BigHead_Side.SetActive(false);
            clothTaskInfo.Player_BigHead_Inside.SetActive(true);
            clothTaskInfo.Player_BigHead_Inside.GetComponent<Animator>()
            .Play("zuo1");
            RefrigeratorTaskDraw.isCoolExit = true;
            RefrigeratorTaskDraw.isDrawerExit = false;
            RefrigeratorTaskDraw.index = 0;
            RefrigeratorTaskDraw.isMoveVive = true;
            clothTaskInfo.bX_DChouTi.SetParent(clothTaskInfo.bX_DChouTi.root);
            clothTaskInfo.bX_XChouTi.SetParent(clothTaskInfo.bX_XChouTi.root);
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,1);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadInAnimator,SoundName.dianBingXiang_JuQing05);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            //冰箱关闭
            clothTaskInfo.dianBingXiang.GetComponent<Animator>().Play("DiaBigXiangAnQuan@GuanMen");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            clothTaskInfo.horologe.SetActive(true);
            LeanTween.moveLocalZ(clothTaskInfo.horologe, -3.2f, 0.5f);
            // A fresh looping AudioSource is added to the horologe each time this callback runs.
            // The hide step below stops only the first one found.
            AudioSource horologeAs = clothTaskInfo.horologe.AddComponent<AudioSource>();
            horologeAs.clip = SoundName.CreateAudioClip(SoundName.zhongbiao);
            horologeAs.loop = true;
            horologeAs.Play();
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 5);
        // Added at build time and shared by the next callback and clickOpenB's end handler, which
        // starts and then stops its looping line.
        AudioSource audio = clothTaskInfo.Player_BigHead_Inside2.AddComponent<AudioSource>();
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            audio.clip = SoundName.CreateAudioClip(SoundName.dianBingXiang_JuQing02);
            audio.loop = true;
            audio.Play();
            clothTaskInfo.dianBingXiang.GetComponent<Animator>().Play("DiaBigXiangAnQuan@DouDong");
            clothTaskInfo.Player_BigHead_Inside.SetActive(false);
            clothTaskInfo.Player_BigHead_Inside2.SetActive(true);
            clothTaskInfo.Player_BigHead_Inside2.GetComponent<Animator>().Play("zuo2");
            
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 1, (node, args) =>
        {
            LeanTween.moveLocalZ(clothTaskInfo.horologe, -1.2f, 0.5f);
            LeanTween.delayedCall(0.5f, () =>
            {
                clothTaskInfo.horologe.SetActive(false);
                clothTaskInfo.horologe.GetComponent<AudioSource>().Stop();
            });
        });

        // Captured locals linking the hint timer in action3 to the click end handler. The hint
        // reappears every 5 s until the click sets isGoTrigger.
        float timer = 0;
        bool isGoTrigger = false;
        ParallelAndNode parallel2 = new ParallelAndNode(bTree);
        ActionNode action3 = new ActionNode(bTree,
            (node, args) => {
                timer += Time.deltaTime;
                if (timer >= 5 && !isGoTrigger)
                {
                    timer = 0;
                    clothTaskInfo.handGesture.SetActive(true);
                }
                if (isGoTrigger)
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            }
        );
        parallel2.AddNode(action3);
        //添加点击节点
        ClickOpenDBX clickOpenB = new ClickOpenDBX(bTree, clothTaskInfo);
        // Ends the parallel wait: sets isGoTrigger so action3 returns Success, hides the hint if
        // active and stops the Inside2 voice.
        clickOpenB.SetEndHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Inside.GetComponent<Animator>().Play("Char_Datouerzi_zuo@FaDou");
            isGoTrigger = true;
            if (clothTaskInfo.handGesture.activeSelf)
                clothTaskInfo.handGesture.SetActive(false);
            audio.Stop();
        });
        parallel2.AddNode(clickOpenB);
        sequenceTask.AddNode(parallel2);
        //Story02的开始剧本
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 2);
        // Final CameraE cut, identical to the full scenario.
        taskMethodSingle.Z_ShotCut(bTree, sequenceTask, () => {
            CameraViewInfo view = GameObject.Find("Camera/CameraE").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(view);
            clothTaskInfo.Player_BigHead_Inside2.SetActive(false);
            clothTaskInfo.shaFa.SetActive(true);
            clothTaskInfo.Player_BigHead_BaBa.SetActive(true);
            clothTaskInfo.Player_BigHead_End.SetActive(true);
            clothTaskInfo.Player_BigHead_End.GetComponent<Animator>()
                .Play("fadou");
        });
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask, 0.5f);
        ParallelAndNode parallel3 = new ParallelAndNode(bTree);

        taskMethodSingle.SetSpeakAndAudioSource(bTree, parallel3, clothTaskInfo.Player_BigHead_End.GetComponent<Animator>(),SoundName.dianBingXiang_JuQing06);
        taskMethodSingle.Z_AddToNode(bTree, parallel3, (node, args) =>
         {
            // BaBa walks at speed 1.5 for 2 s to local z -2.618, then turns to Y 101.7 over 1 s.
            // Speed 1.0 and idle return only when the turn completes.
            clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>().speed = 1.5f;
            clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>().Play("xingzou");
            LeanTween.moveLocalZ(clothTaskInfo.Player_BigHead_BaBa, -2.618f, 2f).setOnComplete(() =>
            {
                LeanTween.rotateY(clothTaskInfo.Player_BigHead_BaBa, 101.7f, 1f).setOnComplete(() =>
                {
                    clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>().speed = 1.0f;
                    clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>().CrossFade("daiji", 0.2f);
                });
            });
        });
        sequenceTask.AddNode(parallel3);
        taskMethodSingle.Z_WaitTime(bTree,sequenceTask,0.5f);
        ParallelAndNode parallel4 = new ParallelAndNode(bTree);
        taskMethodSingle.Z_AnimatorPlay(bTree, parallel4, clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>(), "Motou", "daiji", 0);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, parallel4, clothTaskInfo.Player_BigHead_BaBa.GetComponent<Animator>(), SoundName.dianBingXiang_JuQing03);
        sequenceTask.AddNode(parallel4);
        taskMethodSingle.Z_WaitTime(bTree, sequenceTask, 3);

        return sequenceTask;
    }

    /// <summary>
    /// Shortest scenario, chosen for story "3321". It ends after the drawNode stage, the 2.5 s idle
    /// step and a final wait. Its drawNode end handler sets isDrawerExit to true and no later step
    /// here clears it, unlike the longer scenarios, whose CameraD cut resets the
    /// RefrigeratorTaskDraw flags.
    /// </summary>
    static ParentNode RefrigeratorInternalStroy01Task(MyBehaviorTree bTree, RefrigeratorTaskInfo clothTaskInfo)
    {
        SequenceNode sequenceTask = new SequenceNode(bTree);
        AudioSource _audioSource = Camera.main.gameObject.AddComponent<AudioSource>();
        Animator _bigHeadOutAnimator = clothTaskInfo.Player_BigHead_Outside.GetComponent<Animator>();
        Animator _bigHeadSideAnimator = clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>();
        Animator _bigHeadInAnimator = clothTaskInfo.Player_BigHead_Inside.GetComponent<Animator>();
        Animator _bigHeadIn2Animator = clothTaskInfo.Player_BigHead_Inside2.GetComponent<Animator>();

        taskMethodSingle.Z_AddToNode(bTree, sequenceTask, (node, args) =>
        {
            CameraViewInfo view = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(view);
            view.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
        });

        MoveForwardAction inPlayerPathAct = new MoveForwardAction(bTree,
            clothTaskInfo.Player_BigHead_Side.transform,
            clothTaskInfo.Path_Point_BX.GetPathArr(), 0.6f);
        inPlayerPathAct.SetStartHandler((node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        sequenceTask.AddNode(inPlayerPathAct);
        taskMethodSingle.Z_AddToNode(bTree, sequenceTask, (node, args) =>
        {
            LeanTween.rotateY(clothTaskInfo.Player_BigHead_Side, 113.01f, 1f);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequenceTask, 1, (node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        // This scenario's only click gate.
        ClickOpenDBX clickOpen = new ClickOpenDBX(bTree, clothTaskInfo);
        sequenceTask.AddNode(clickOpen);
        taskMethodSingle.Z_WaitTime(bTree, sequenceTask, 1);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, sequenceTask, _bigHeadSideAnimator, SoundName.dianBingXiang_JuQing11);
        //动作节点
        ActionNode drawNode = new ActionNode(bTree,
                                (node, args) =>
                                {
                                    if (RefrigeratorTaskDraw.isCoolExit)
                                    {
                                        return BTreeState.Running;
                                    }
                                    return BTreeState.Success;
                                });
        drawNode.SetStartHandler((node, args) => {
            clothTaskInfo.coor_Trigger.layer = 11;
            for (int i = 0; i < clothTaskInfo.coolers.Length; i++)
            {
                clothTaskInfo.coolers[i].gameObject.gameObject.layer = 11;
            }
        });
        drawNode.SetEndHandler((node, args) => {
            clothTaskInfo.coor_Trigger.layer = 0;
            for (int i = 0; i < clothTaskInfo.coolers.Length; i++)
            {
                clothTaskInfo.coolers[i].gameObject.gameObject.layer = 0;
            }
            // The flag stays true when this tree completes. Any code that later reads isDrawerExit
            // sees that value until something else resets it.
            RefrigeratorTaskDraw.isDrawerExit = true;
        });
        sequenceTask.AddNode(drawNode);

        taskMethodSingle.Z_WaitTime(bTree, sequenceTask, 2.5f, (node, args) =>
        {
            clothTaskInfo.Player_BigHead_Side.GetComponent<Animator>().CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.1f);
            clothTaskInfo.Player_BigHead_Side.GetComponent<AudioSource>().Stop();
        });
        taskMethodSingle.Z_WaitTime(bTree, sequenceTask, 3);

        return sequenceTask;
    }

    /// <summary>
    /// 创建外部任务
    /// </summary>
    public static MyBehaviorTree CreateRefrigeratorStroyTask(string storyID = null)
    {
        // Only the exact string "3321" selects CameraC. null, the default, and any other value
        // select CameraA. The same test in the start handler below picks the matching scenario, so
        // the two checks must stay in step.
        if (storyID == "3321")
        {
            //设置冰箱视角
            CameraViewInfo cameraView = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
        }
        else
        {
            // 设置摄像机视角
            CameraViewInfo cameraView = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
        }
        
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        //添加 action

        MyBehaviorTree bTree = new MyBehaviorTree();

        SequenceNode task = new SequenceNode(bTree);
        ActionNode actionLoadInternalTask = new ActionNode(bTree);
        //添加开始回调
        actionLoadInternalTask.SetStartHandler((node, args) =>
        {
            string tempID = "RefrigeratorTaskInfo";

            string path = "Task/Refrigerator/" + tempID;
            GameObject pathInst = null;
            // Same precondition as in CreateRefrigeratorTask: the callback must have run before
            // LoadAssetSync returns, or pathInst is still null when it is named.
            LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new Type[1], (resObjArr) =>
            {
                GameObject target = (GameObject)resObjArr[0];
                pathInst = GameObject.Instantiate(target);
            });

            pathInst.name = tempID;
        });
        task.AddNode(actionLoadInternalTask);

        ActionNode action = new ActionNode(bTree, (node, args) =>
        {
            ParentNode taskNode = args as ParentNode;
            return taskNode.Update();
        });
        action.SetStartHandler((node, args) =>
        {
            // storyID is captured by the closure, so the scenario is chosen from the value passed
            // to CreateRefrigeratorStroyTask, at the moment this node starts.
            if (storyID == "3321")
            {
                ParentNode internalTask = RefrigeratorInternalStroy01Task(bTree, RefrigeratorTaskInfo.Instance);
                node.actionArgs = internalTask;
            }
            else
            {
                ParentNode internalTask = RefrigeratorInternalStroyTask(bTree, RefrigeratorTaskInfo.Instance);
                node.actionArgs = internalTask;
            }
                
        });
        task.AddNode(action);

        bTree.SetRootNode(task);

        // The same background-music start and stop as the full task, around whichever scenario was
        // chosen.
        bTree.AddStartHandler((tTree) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tTree, state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });

        return bTree;
    }
}

/*
 * Builds behaviour trees for a scripted microwave scene: camera cuts and moves, character
 * animation, voice cues, and click or drag steps that wait on the player. CreateMicrowaveTaskTask
 * and CreateMicrowaveStoryTask each return an outer tree that loads the MicrowaveTaskInfo prefab.
 * When that tree's second node starts, it builds an inner SequenceNode and forwards each update to
 * it. The inner builders act on scene objects through the MicrowaveTaskInfo passed in, share the
 * static taskMethod helper, and swap the static MicrowaveDrag.DragDish and DragMicowave flags
 * between the goods step and the drag step. The story variant starts at the CameraB1 view and ends
 * after the drag step.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;
using Debugger = UnityEngine.Debug;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner;
using UnityEngine.Events;
using LuaFramework;
using PathologicalGames;
using UnityEngine.EventSystems;
using UnityEngine.Playables;

public class MicrowaveTask : MonoBehaviour
{
    #region
    /// <summary>
    /// Action node that waits for one click on either of two children of BingXiang. The first click
    /// hides the hints, plays "kai" and, 1.5 s later, sets isOver. isOver is the only thing that
    /// makes OnUpdate report Success. Both flags are public so the hint timer node paired with it
    /// can read them.
    /// </summary>
    private class ClickRefrigeratorDoor : ActionNode {
        private MicrowaveTaskInfo microwaveinfo;
        public bool isOver;
        /// <summary>
        /// Set on the first click and never cleared in this class, so later clicks on either child
        /// do nothing.
        /// </summary>
        public bool isClick;

        public ClickRefrigeratorDoor(MyBehaviorTree behaviorTree, MicrowaveTaskInfo info)
            : base(behaviorTree)
        {
            microwaveinfo = info; 
        }

        protected override void OnStart() {
            // Input is limited to UI3dLayerMask while this step waits; in the full tree the next
            // mask change comes from the goods selection step's start handler.
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.UI3dLayerMask);
            // The same handler goes on child 3 and on child 0 of child 6, so a click on either
            // counts; OnEnd removes both.
            microwaveinfo.BingXiang.GetChild(3).GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
            microwaveinfo.BingXiang.GetChild(6).GetChild(0).GetComponent<EventInterface>().SetClickHandler(
                OnPointerClick);
        }

        protected override BTreeState OnUpdate() {
            if(isOver) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        /// <summary>
        /// The isClick guard makes the first click the only one that acts. Until the delayed call
        /// fires 1.5 s later, OnUpdate keeps returning Running, so "kai" has that long to play
        /// before the node succeeds.
        /// </summary>
        private void OnPointerClick(GameObject obj, PointerEventData data, GameObject interObj) {
            if(!isClick) {
                isClick = true;
                //点击按钮
                microwaveinfo.Bingxiang_Hand.gameObject.SetActive(false);
                microwaveinfo.Canvas.gameObject.SetActive(false);
                microwaveinfo.BingXiang.GetComponent<Animator>().Play("kai");
                LeanTween.delayedCall(1.5f, () =>{
                     isOver = true;
                });
            }
        }

        /// <summary>
        /// Detaching both handlers here stops clicks on these children from reaching this node
        /// after it has ended.
        /// </summary>
        protected override void OnEnd() {
            microwaveinfo.BingXiang.GetChild(3).GetComponent<EventInterface>().SetClickHandler(null);
            microwaveinfo.BingXiang.GetChild(6).GetChild(0).GetComponent<EventInterface>().SetClickHandler(
                null);
        }
    }


    /// <summary>
    /// One TaskMethod instance, fetched once when the class is first used, is shared by every
    /// builder here and by ClickMicrowaveDoor.
    /// </summary>
    private static TaskMethod taskMethod = TaskMethod.GetInstance();

    /// <summary>
    /// Builds the full scene as one SequenceNode. Steps are added in this order: timeline, Jingche
    /// and ZhongBiao cues, ClickRefrigeratorDoor, goods selection, DaTou_Tuopan walk,
    /// ClickMicrowaveDoor, drag, and the MaMa_End dialogue. Hint timers are locals captured by the
    /// lambdas, so each call gets fresh ones starting at zero. GameObject.Find calls made directly
    /// here run at build time; those inside Z_ShotCut handlers run when the handler is invoked.
    /// Either way the named object must be active, since GameObject.Find skips inactive objects.
    /// </summary>
    public static ParentNode CreateMicrowaveTaskInternalTask(MyBehaviorTree bTree, MicrowaveTaskInfo microwaveTaskInfo)
    {
        SequenceNode seqNode = new SequenceNode(bTree);
        ActionNode.ActionNodeHandler ShowTimeLine_01_start;
        // Succeeds once TimeLine_01 exists, is paused and sits at time 0, and returns Running
        // until then. Its start handler, set just below, activates the timeline's GameObject.
        ActionNode node1_3 = new ActionNode(bTree, (node, args) => {
            //如果剧情播放完毕  播放结束
            if (microwaveTaskInfo.TimeLine_01 != null && microwaveTaskInfo.TimeLine_01.state == PlayState.Paused
                && microwaveTaskInfo.TimeLine_01.time == 0) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        });
        ShowTimeLine_01_start = (action, args) =>
        {
            microwaveTaskInfo.TimeLine_01.gameObject.SetActive(true);
        };
        node1_3.SetStartHandler(ShowTimeLine_01_start);
        seqNode.AddNode(node1_3);
        
        taskMethod.Z_ShotCut(bTree, seqNode, () =>
        {
            microwaveTaskInfo.TimeLineCamera.gameObject.SetActive(false);
            microwaveTaskInfo.TimeLine_01.gameObject.SetActive(false);
            // CameraA3 is looked up each time this handler runs, not when the tree is built.
            CameraViewInfo cameraViewinfo = GameObject.Find("Camera-All/CameraA3").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraViewinfo);
            microwaveTaskInfo.Camera3.gameObject.SetActive(true);
            microwaveTaskInfo.Jingche.GetComponent<Animator>().Play("Start");
        });

        taskMethod.Z_WaitTime(bTree, seqNode, 0.5f, (action, args) =>
        {
            // taskweibolu_che is stopped by name in a later wait, after the ZhongBiao move and the
            // 5 s wait added between them.
            EffectSound.PlaySound(SoundName.taskweibolu_che, true);
        });

        taskMethod.Z_WaitTime(bTree, seqNode, 1f, (action, args) =>
        {
            LeanTween.move(microwaveTaskInfo.ZhongBiao.gameObject, microwaveTaskInfo.Zhongbiao_End, 1f);
        });
   
        taskMethod.Z_WaitTime(bTree, seqNode, 5f);

        taskMethod.Z_WaitTime(bTree, seqNode, 0.5f, (action, args) =>
        {
            EffectSound.StopSound(SoundName.taskweibolu_che);
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing03);
        });

        taskMethod.Z_WaitTime(bTree, seqNode, 4.5f);

        //切换镜头  切换镜头到主管A  切到娃和大头的对话
        taskMethod.Z_ShotCut(bTree, seqNode, () =>
        {
            // Switches the scene view to CameraB1 and hands over from Camera3 to CameraB1, leaving
            // CameraB1 active for the door click that follows.
            CameraViewInfo cameraViewinfo = GameObject.Find("Camera-All/CameraB1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraViewinfo);
            microwaveTaskInfo.Camera3.gameObject.SetActive(false);
            microwaveTaskInfo.CameraB1.gameObject.SetActive(true);

        });

        //并行节点  点击冰箱门进入下一剧情
        float ClickRefrigeratorDoor_timer = 0;
        // The door node and the timer node both report Success only once clickdoor.isOver is set,
        // so neither finishes before the click's 1.5 s delay has passed.
        ParallelAndNode node1_13 = new ParallelAndNode(bTree);
        ClickRefrigeratorDoor clickdoor = new ClickRefrigeratorDoor(bTree, microwaveTaskInfo);
        node1_13.AddNode(clickdoor);
        
        ActionNode ClickRefrigeratorDoor_timeNode;
        ActionNode.ActionHandler ClickRefrigeratorDoor_timeNode_OnUpdate;
        // Hint timer: every 4 s without a click, the hand and Canvas are shown again and the timer
        // resets. For example, at a steady 60 fps the hint is re-shown about every 240 frames.
        // Once isClick is set the hint is no longer re-shown, and the click handler has already
        // hidden it.
        ClickRefrigeratorDoor_timeNode_OnUpdate = (action, args) => {
            ClickRefrigeratorDoor_timer += Time.deltaTime;
            if(ClickRefrigeratorDoor_timer >= 4f && !clickdoor.isClick) {
                ClickRefrigeratorDoor_timer = 0;
                microwaveTaskInfo.Bingxiang_Hand.gameObject.SetActive(true);
                microwaveTaskInfo.Canvas.gameObject.SetActive(true);
            }
            if(clickdoor.isOver) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        ClickRefrigeratorDoor_timeNode = new ActionNode(bTree, ClickRefrigeratorDoor_timeNode_OnUpdate, null);
        node1_13.AddNode(ClickRefrigeratorDoor_timeNode);
        seqNode.AddNode(node1_13);
        

        //走镜头  走到冷藏柜  播放音乐
        MoveCameraAction node1_15 = new MoveCameraAction(bTree, Camera.main.transform, Camera.main, GameObject.Find("Camera-All/CameraB2").GetComponent<Camera>(), 2);
        // When this camera move ends, DaTou_BingXiang is hidden, juqing04 plays and TuoPan is
        // activated, so the next wait has a visible TuoPan to move to TuoPan_End.
        node1_15.SetEndHandler((action,args) => {
            microwaveTaskInfo.DaTou_BingXiang.gameObject.SetActive(false);
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing04);
            microwaveTaskInfo.TuoPan.gameObject.SetActive(true);
        });
        seqNode.AddNode(node1_15);

        taskMethod.Z_WaitTime(bTree, seqNode, 2f, (action, args) =>
        {
            LeanTween.move(microwaveTaskInfo.TuoPan.gameObject, microwaveTaskInfo.TuoPan_End, 2f);
        });

        //播放音乐
        taskMethod.Z_WaitTime(bTree, seqNode, 2f, (action, args) =>
        {
            //托盘从冰箱中拿出来的声音 音效
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing05);
        });

         //剧情提示 点击冷藏柜 显示需要点击的冷藏柜里面的食物  提示并行节点
        float node1_17_time = 0;
        // Goods selection: both children succeed only when GetGoodsSuccess returns true. The first
        // sets the input mask and the drag flags; the second drives the hint animation.
        ParallelAndNode node1_18 = new ParallelAndNode(bTree);

        ActionNode SellectGameObject;
        ActionNode.ActionHandler Method_SellectGameObject_OnUpdate;
        Method_SellectGameObject_OnUpdate = (action, args) => {
            if(microwaveTaskInfo.GetGoodsSuccess()) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        SellectGameObject = new ActionNode(bTree, Method_SellectGameObject_OnUpdate, null);
        // Input switches to InteractLayerMask for this step and stays so until
        // ClickMicrowaveDoor's OnStart changes it.
        SellectGameObject.SetStartHandler((action,args) => {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
        });
        // On leaving selection, BingXiangShuiGuo's layer is set to 0 and the static drag flags
        // swap: DragDish off, DragMicowave on. The drag step's end handler swaps them back.
        SellectGameObject.SetEndHandler((action,args) => {
            Utility.SetLayer(microwaveTaskInfo.BingXiangShuiGuo.gameObject, 0);
            MicrowaveDrag.DragDish = false;
            MicrowaveDrag.DragMicowave = true;
        });
        node1_18.AddNode( SellectGameObject);


        //点到之后  动态提示点击冷藏柜里面需要的物品   如果物品消失 则任务成功
        ActionNode baoo_Hand_readyToPanduan;
        ActionNode.ActionHandler Method_readyToPanduan_OnUpdate;
        // Unlike the door hint, this timer is not reset when the hint plays. After 4 s without a
        // click, GoodsAnimatorPlay is called on every update until isclick turns true. Each update
        // with isclick true then stops the animation and zeroes the timer, so the count starts
        // over.
        Method_readyToPanduan_OnUpdate = (action, args) => {
            node1_17_time += Time.deltaTime;
            
            if(node1_17_time >= 4 && !microwaveTaskInfo.isclick) {
                microwaveTaskInfo.GoodsAnimatorPlay();
            }
            if(microwaveTaskInfo.isclick) {
                microwaveTaskInfo.GoodsAnimatorStop();
                node1_17_time = 0;
            }
            if(microwaveTaskInfo.GetGoodsSuccess()) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        baoo_Hand_readyToPanduan = new ActionNode(bTree, Method_readyToPanduan_OnUpdate, null);
        node1_18.AddNode(baoo_Hand_readyToPanduan);
        seqNode.AddNode(node1_18);

        //切镜头  切换到大头的主视图进行播放
        taskMethod.Z_WaitTime(bTree, seqNode, 0.5f, (action, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing06);
        });

        taskMethod.Z_WaitTime(bTree, seqNode, 2f, (action, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing07);
        });

        //走镜头  走到托盘处  
        MoveCameraAction node1_27 = new MoveCameraAction(bTree, Camera.main.transform, Camera.main, GameObject.Find("Camera-All/CameraB3").GetComponent<Camera>(), 0.7f);
        // As the move to CameraB3 starts, TuoPan is parented to TuoPan_Point02 with local position
        // and rotation zeroed, snapping it onto that point, while DaTou_Tuopan plays DuanTuoPan2.
        node1_27.SetStartHandler((action,args) => {
            microwaveTaskInfo.CameraB3.gameObject.SetActive(true);
            microwaveTaskInfo.TuoPan.transform.SetParent(microwaveTaskInfo.TuoPan_Point02);
            microwaveTaskInfo.TuoPan.transform.localPosition = Vector3.zero;
            microwaveTaskInfo.TuoPan.transform.localEulerAngles = Vector3.zero;
            microwaveTaskInfo.DaTou_Tuopan.GetComponent<Animator>().Play(DaTouErZiAnim.DuanTuoPan2);
        });
        seqNode.AddNode(node1_27);

        taskMethod.Z_WaitTime(bTree, seqNode, 4f, (action, args) =>
        {
           
            // After the wait, TuoPan is snapped the same way onto TuoPan_Point and DaTou_Tuopan
            // switches to DuanTuoPan before the walk added next.
            microwaveTaskInfo.TuoPan.transform.SetParent(microwaveTaskInfo.TuoPan_Point);
            microwaveTaskInfo.TuoPan.transform.localPosition = Vector3.zero;
            microwaveTaskInfo.TuoPan.transform.localEulerAngles = Vector3.zero;
            microwaveTaskInfo.DaTou_Tuopan.GetComponent<Animator>().Play(DaTouErZiAnim.DuanTuoPan);
        });

        // The point array from DaTou_Tuopan_walk.GetMoveArr() is read when the tree is built, not
        // when the walk starts.
        MoveForwardAction node1_33 = new MoveForwardAction(bTree, microwaveTaskInfo.DaTou_Tuopan, microwaveTaskInfo.DaTou_Tuopan_walk.GetMoveArr(), 0.5f);
        seqNode.AddNode(node1_33);

        //切镜头  走镜头  走至微波炉
        taskMethod.Z_ShotCut(bTree, seqNode, () =>
        {
            microwaveTaskInfo.CameraB1.gameObject.SetActive(false);
            microwaveTaskInfo.CameraB3.gameObject.SetActive(false);
            // SetParent without a second argument keeps the world transform, which is then
            // overwritten with TuoPan_micowave[0]'s position and rotation. TuoPan sits on that
            // marker and moves with CameraC1 as its child from here on.
            microwaveTaskInfo.TuoPan.SetParent(microwaveTaskInfo.CameraC1);
            microwaveTaskInfo.TuoPan.position = microwaveTaskInfo.TuoPan_micowave[0].transform.position;
            microwaveTaskInfo.TuoPan.eulerAngles = microwaveTaskInfo.TuoPan_micowave[0].transform.eulerAngles;
            microwaveTaskInfo.CameraC1.gameObject.SetActive(true);
            CameraViewInfo cameraViewinfo = GameObject.Find("Camera-All/CameraC1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraViewinfo);
            // TopCamea is aligned with the CameraC1 view object that was just switched to.
            microwaveTaskInfo.TopCamea.transform.position = cameraViewinfo.transform.position;
            microwaveTaskInfo.TopCamea.transform.eulerAngles = cameraViewinfo.transform.eulerAngles;
        });

        //点击微波炉的门
        float ClickMicrowaveDoor_timer = 0;
        // Microwave door step: as with the first door, both children succeed on one flag,
        // clickmicrowavedoor.isSuccess, which is set 1 s after the first click.
        ParallelAndNode node1_38 = new ParallelAndNode(bTree);
        ClickMicrowaveDoor clickmicrowavedoor = new ClickMicrowaveDoor(bTree, microwaveTaskInfo);
        node1_38.AddNode(clickmicrowavedoor);

  
        ActionNode ClickMicrowaveDoor_timeNode;
        ActionNode.ActionHandler ClickMicrowaveDoor_timeNode_OnUpdate;
        // Re-shows Weibolu_Hand and Canvas every 4 s until the click, resetting the timer each
        // time, just like the first door hint.
        ClickMicrowaveDoor_timeNode_OnUpdate = (action, args) => {
            ClickMicrowaveDoor_timer += Time.deltaTime;
            if(ClickMicrowaveDoor_timer >= 4f && !clickmicrowavedoor.isclick) {
                ClickMicrowaveDoor_timer = 0;
                microwaveTaskInfo.Weibolu_Hand.gameObject.SetActive(true);
                microwaveTaskInfo.Canvas.gameObject.SetActive(true);
            }
            if(clickmicrowavedoor.isSuccess) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        ClickMicrowaveDoor_timeNode = new ActionNode(bTree, ClickMicrowaveDoor_timeNode_OnUpdate, null);
        node1_38.AddNode(ClickMicrowaveDoor_timeNode);
        seqNode.AddNode(node1_38);

        taskMethod.Z_WaitTime(bTree, seqNode, 0.5f, (action, args) =>
        {
            // Moves TuoPan to the second marker's world position over 1 s; TuoPan_micowave must
            // hold at least two entries for this and the earlier marker 0 lookup.
            LeanTween.move(microwaveTaskInfo.TuoPan.gameObject, microwaveTaskInfo.TuoPan_micowave[1].transform.position, 1f);
        });

        taskMethod.Z_WaitTime(bTree, seqNode, 1f, (action, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing08);
            Utility.SetLayer(microwaveTaskInfo.TuoPan.gameObject, 11);
        });

        //走完之后开始拖拽食物
        float MicrowaveDrag_time = 0;
        // Drag step: both children succeed only when GetMicrowaveSuccess returns true;
        // microwaveTaskInfo.isclick is the same field the goods hint read.
        ParallelAndNode BBBB = new ParallelAndNode(bTree);
        ActionNode SellectGameObject2;
        ActionNode.ActionHandler Method_SellectGameObject2_OnUpdate;
        Method_SellectGameObject2_OnUpdate = (action, args) => {
            if(microwaveTaskInfo.GetMicrowaveSuccess()) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        SellectGameObject2 = new ActionNode(bTree, Method_SellectGameObject2_OnUpdate, null);
        SellectGameObject2.SetStartHandler((action,args) => {
            // Turning each child's MicrowaveDrag off and on makes Unity call its OnDisable and
            // then OnEnable, if it defines them and the child is active. Every child of TuoPan
            // must carry a MicrowaveDrag, or GetComponent returns null here.
            for(int i = 0; i < microwaveTaskInfo.TuoPan.childCount; i++) {
                microwaveTaskInfo.TuoPan.GetChild(i).GetComponent<MicrowaveDrag>().enabled = false;
                microwaveTaskInfo.TuoPan.GetChild(i).GetComponent<MicrowaveDrag>().enabled = true;
            }
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
        });
        // Ending the drag step sets DragDish back on and DragMicowave off, reversing the goods
        // step's end handler, then hides TuoPan.
        SellectGameObject2.SetEndHandler((action,args) => {
            MicrowaveDrag.DragMicowave = false;
            MicrowaveDrag.DragDish = true;
            microwaveTaskInfo.TuoPan.gameObject.SetActive(false);
        });
        BBBB.AddNode(SellectGameObject2);

        ActionNode MicrowaveDrag_Node;
        ActionNode.ActionHandler MicrowaveDrag_Node_OnUpdate;

        // Unlike the goods hint, this timer resets when the hint plays, so
        // TuoPan_GoodsAnimatorPlay is called once per 4 s without a click, roughly at 4 s, 8 s and
        // 12 s. While isclick is true, each update stops the animation and zeroes the timer.
        MicrowaveDrag_Node_OnUpdate = (action, args) => {
            MicrowaveDrag_time += Time.deltaTime;
            if(MicrowaveDrag_time >= 4 && !microwaveTaskInfo.isclick) {
                MicrowaveDrag_time = 0;
                microwaveTaskInfo.TuoPan_GoodsAnimatorPlay();
            }
            else if(microwaveTaskInfo.isclick) {
                MicrowaveDrag_time = 0;
                microwaveTaskInfo.TuoPan_GoodsAnimatorStop();
            }
            if(microwaveTaskInfo.GetMicrowaveSuccess()) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        MicrowaveDrag_Node = new ActionNode(bTree, MicrowaveDrag_Node_OnUpdate, null);
        BBBB.AddNode(MicrowaveDrag_Node);
        seqNode.AddNode(BBBB);

        taskMethod.Z_WaitTime(bTree, seqNode, 5f);

        //走镜头  走到我的镜头去播放剧情
        taskMethod.Z_ShotCut(bTree, seqNode, () =>
        {
            CameraViewInfo cameraViewinfo = GameObject.Find("Camera-All/CameraD1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraViewinfo);
            microwaveTaskInfo.CameraD1.gameObject.SetActive(true);
            microwaveTaskInfo.BingXiang.GetComponent<Animator>().Play("guan");
        });

        // MaMa_End plays "xingzou" while walking the MaMa_Walk points and "daijizhayan" when the
        // walk ends; the rotation step below uses the same pair.
        MoveForwardAction MaMa_Walk = new MoveForwardAction(bTree, microwaveTaskInfo.MaMa_End, microwaveTaskInfo.MaMa_Walk.GetMoveArr(), 0.6f);
        MaMa_Walk.SetStartHandler((action, args) => {
            microwaveTaskInfo.MaMa_End.GetComponent<Animator>().Play("xingzou");
        });
        MaMa_Walk.SetEndHandler((action, args) => {
            microwaveTaskInfo.MaMa_End.GetComponent<Animator>().Play("daijizhayan");
        });
        seqNode.AddNode(MaMa_Walk);

        taskMethod.SetSpeakAndAudioSource(bTree, seqNode, microwaveTaskInfo.MaMa_End.GetComponent<Animator>(), SoundName.taskweibolu_juqing11);
        
        MoveCameraAction node1_44 = new MoveCameraAction(bTree, Camera.main.transform, Camera.main, GameObject.Find("Camera-All/CameraD2").GetComponent<Camera>(), 0.8f);
        seqNode.AddNode(node1_44);
        taskMethod.SetSpeakAndAudioSource(bTree, seqNode, microwaveTaskInfo.MaMa_End.GetComponent<Animator>(), SoundName.taskweibolu_juqing14);
        taskMethod.Z_WaitTime(bTree, seqNode, 2f);
        MoveCameraAction node1_52 = new MoveCameraAction(bTree, Camera.main.transform, Camera.main, GameObject.Find("Camera-All/CameraD1").GetComponent<Camera>(), 0.8f);
         seqNode.AddNode(node1_52);
        // The start angle passed here is read from MaMa_End when the tree is built, not when this
        // node starts, so it is her rotation from before the walk.
        RotateAction node1_56 = new RotateAction(bTree, microwaveTaskInfo.MaMa_End.transform, microwaveTaskInfo.MaMa_End.transform.eulerAngles, microwaveTaskInfo.MaMa_Rotate.eulerAngles, 1f);
        node1_56.SetStartHandler((action, args) => {
            microwaveTaskInfo.MaMa_End.GetComponent<Animator>().Play("xingzou");
        });
        node1_56.SetEndHandler((action, args) => {
            microwaveTaskInfo.MaMa_End.GetComponent<Animator>().Play("daijizhayan");
        });
        seqNode.AddNode(node1_56);
        taskMethod.SetSpeakAndAudioSource(bTree, seqNode, microwaveTaskInfo.DaTou_End.GetComponent<Animator>(), SoundName.taskweibolu_juqing12);

        // Closing cue: voice juqing13 is added to a ParallelAndNode with three waits. Their
        // handlers show the Canvas and JuqingEnd_Hand, then child 0 of its first child, then child
        // 1.
        ParallelAndNode Handnode = new ParallelAndNode(bTree);
        taskMethod.SetSpeakAndAudioSource(bTree, Handnode, microwaveTaskInfo.MaMa_End.GetComponent<Animator>(), SoundName.taskweibolu_juqing13);
        taskMethod.Z_WaitTime(bTree, Handnode, 0.5f, (action, args) =>
        {
            microwaveTaskInfo.Canvas.gameObject.SetActive(true);
            microwaveTaskInfo.JuqingEnd_Hand.gameObject.SetActive(true);
        });
        taskMethod.Z_WaitTime(bTree, Handnode, 1.5f, (action, args) =>
        {
            microwaveTaskInfo.JuqingEnd_Hand.GetChild(0).GetChild(0).gameObject.SetActive(true);
        });
        taskMethod.Z_WaitTime(bTree, Handnode, 6f, (action, args) =>
        {
            microwaveTaskInfo.JuqingEnd_Hand.GetChild(0).GetChild(1).gameObject.SetActive(true);
        });
   
        seqNode.AddNode(Handnode);
        // Hides the Canvas that the closing cue turned on; JuqingEnd_Hand and its children are
        // left active.
        taskMethod.Z_WaitTime(bTree, seqNode, 3f, (action, args) =>
        {
            microwaveTaskInfo.Canvas.gameObject.SetActive(false);
        });

        return seqNode;
    }

    /// <summary>
    /// Builds the full task tree. The view switch to CameraA1 and the NullMask input happen when
    /// this method is called, before the tree is started. The root sequence holds a prefab-loading
    /// node and a node that runs the inner tree from CreateMicrowaveTaskInternalTask.
    /// otherroommusic starts with the tree and is stopped on completion whatever state is passed.
    /// </summary>
    public static MyBehaviorTree CreateMicrowaveTaskTask()
    {
        CameraViewInfo cameraViewinfo = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraViewinfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();

        SequenceNode seqNode = new SequenceNode(bTree);

        ActionNode LoadResValue = new ActionNode(bTree);
        LoadResValue.SetStartHandler((node, args) =>
        {
            string name = "MicrowaveTaskInfo";
            string path = "Task/Microwave/" + name;
            GameObject pathInst = null;
            // pathInst is assigned inside the callback, so naming it below requires LoadAssetSync
            // to have run the callback before returning. resObjArr[0] must be a GameObject prefab
            // for the cast to give Instantiate a non-null object.
            LuaHelper.GetResManager().LoadAssetSync(new string[] { path }
                            , new System.Type[1]
                            , delegate (UnityEngine.Object[] resObjArr) //include loaded object .
                            {
                                //  load component.
                                GameObject prefab = resObjArr[0] as GameObject;
                                pathInst = Object.Instantiate(prefab);
                            }
                        );
            // Renaming the instance drops the "(Clone)" suffix that Instantiate adds.
            pathInst.name = name;

            return;
        });
        seqNode.AddNode(LoadResValue);

        ActionNode.ActionHandler Items_OnUpdate;
        // Forwards each update to the inner tree passed as args and returns its state unchanged,
        // so this node keeps running as long as the inner tree does.
        Items_OnUpdate = (node, args) =>
        {
            ParentNode processNode = args as ParentNode;
            return processNode.Update();
        };

        ActionNode Items = new ActionNode(bTree, Items_OnUpdate);
        ActionNode.ActionNodeHandler Items_Enter;
        // Builds the inner tree at node start and stores it in node.actionArgs, which the update
        // handler expects as args. MicrowaveTaskInfo.Instance and the builder's direct
        // GameObject.Find lookups are read at this point, not when CreateMicrowaveTaskTask runs.
        Items_Enter = (node, args) =>
        {
            ParentNode processNode = CreateMicrowaveTaskInternalTask(bTree, MicrowaveTaskInfo.Instance);
            node.actionArgs = processNode;
        };

        Items.SetStartHandler(Items_Enter);
        seqNode.AddNode(Items);

        bTree.SetRootNode(seqNode);
        bTree.AddStartHandler(tree => {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tree, state) => {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }

    #region
    /// <summary>
    /// Action node for a click on Node_Material[2]. The first click hides Weibolu_Hand and Canvas,
    /// plays "weibolu@opendoor" and the opendoor sound. One second later it sets isSuccess, the
    /// flag that both OnUpdate and the paired timer node wait on.
    /// </summary>
    private class ClickMicrowaveDoor : ActionNode {
        private MicrowaveTaskInfo info;
        public bool isclick;
        public bool isSuccess;

        public ClickMicrowaveDoor(MyBehaviorTree behaviorTree, MicrowaveTaskInfo microwavetaskinfo)
            : base(behaviorTree)
        {
            info = microwavetaskinfo;
        }

        protected override void OnStart() {
            // Input switches to ClearUpLayerMask, replacing the InteractLayerMask from the goods
            // step; the drag step's start handler sets InteractLayerMask again.
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);
            info.Node_Material[2].GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
        }

        private void OnPointerClick(GameObject obj, PointerEventData data, GameObject interObj) {
            // isclick stays true after the first click, so repeated clicks neither restart the
            // animation nor schedule another delayed call.
            if(!isclick) {
                isclick = true;
                //开门
                info.Weibolu_Hand.gameObject.SetActive(false);
                info.Canvas.gameObject.SetActive(false);
                info.weibolu.GetComponent<Animator>().Play("weibolu@opendoor");
                //微波炉的音效
                taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_opendoor);
                LeanTween.delayedCall(1f, () => {
                    isSuccess = true;
                });
            }
        }

        protected override BTreeState OnUpdate() {
            if(isSuccess) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        /// <summary>
        /// Only Node_Material[2]'s handler was set in OnStart, so only that one is cleared.
        /// </summary>
        protected override void OnEnd() {
            info.Node_Material[2].GetComponent<EventInterface>().SetClickHandler(null);
        }
    }
    #endregion

    #region 关联剧情的任务 提示部分的调整
    /// <summary>
    /// Same outer tree as CreateMicrowaveTaskTask, including the immediate view switch, NullMask,
    /// prefab load and music handlers; only the inner tree builder differs.
    /// </summary>
    public static MyBehaviorTree CreateMicrowaveStoryTask()
    {
        CameraViewInfo cameraViewinfo = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(cameraViewinfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree();

        SequenceNode seqNode = new SequenceNode(bTree);

        ActionNode LoadResValue = new ActionNode(bTree);
        LoadResValue.SetStartHandler((node, args) =>
        {
            string name = "MicrowaveTaskInfo";
            string path = "Task/Microwave/" + name;
            GameObject pathInst = null;
            // As in CreateMicrowaveTaskTask, naming pathInst afterwards depends on the callback
            // having run during LoadAssetSync.
            LuaHelper.GetResManager().LoadAssetSync(new string[] { path }
                            , new System.Type[1]
                            , delegate (UnityEngine.Object[] resObjArr) //include loaded object .
                            {
                                //  load component.
                                GameObject prefab = resObjArr[0] as GameObject;
                                pathInst = Object.Instantiate(prefab);
                            }
                        );
            pathInst.name = name;

            return;
        });
        seqNode.AddNode(LoadResValue);

        ActionNode.ActionHandler Items_OnUpdate;
        Items_OnUpdate = (node, args) =>
        {
            ParentNode processNode = args as ParentNode;
            return processNode.Update();
        };

        ActionNode Items = new ActionNode(bTree, Items_OnUpdate);
        ActionNode.ActionNodeHandler Items_Enter;
        Items_Enter = (node, args) =>
        {
            // The story inner tree is built when this node starts, reading
            // MicrowaveTaskInfo.Instance at that point.
            ParentNode processNode = CreateMicrowaveTaskInternalStoryTask(bTree, MicrowaveTaskInfo.Instance);
            node.actionArgs = processNode;
        };

        Items.SetStartHandler(Items_Enter);
        seqNode.AddNode(Items);

        bTree.SetRootNode(seqNode);
        bTree.AddStartHandler(tree => {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((tree, state) => {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }

    /// <summary>
    /// Shorter inner tree with no timeline, Jingche sound, ZhongBiao move or closing dialogue. One
    /// opening step jumps straight to the CameraB1 state. The door, goods, DaTou_Tuopan walk,
    /// microwave door and drag steps repeat as in CreateMicrowaveTaskInternalTask, and the tree
    /// ends with waits of 5 s and 1 s.
    /// </summary>
    public static ParentNode CreateMicrowaveTaskInternalStoryTask(MyBehaviorTree bTree, MicrowaveTaskInfo microwaveTaskInfo)
    {
        SequenceNode seqNode = new SequenceNode(bTree);
        // Both camera setups run in this one handler call. Camera3 is turned on and off again
        // before it returns, leaving CameraB1 active, while Jingche's "Start" animation is still
        // triggered.
        taskMethod.Z_AddToNode(bTree, seqNode, (action, args) =>
        {
            microwaveTaskInfo.TimeLineCamera.gameObject.SetActive(false);
            microwaveTaskInfo.TimeLine_01.gameObject.SetActive(false);
            microwaveTaskInfo.Camera3.gameObject.SetActive(true);
            microwaveTaskInfo.Jingche.GetComponent<Animator>().Play("Start");

                CameraViewInfo cameraViewinfo = GameObject.Find("Camera-All/CameraB1").GetComponent<CameraViewInfo>();
                CameraViewInfo.SwitchSceneView(cameraViewinfo);
                microwaveTaskInfo.Camera3.gameObject.SetActive(false);
                microwaveTaskInfo.CameraB1.gameObject.SetActive(true);
        });
       

        //并行节点  点击冰箱门进入下一剧情
        float ClickRefrigeratorDoor_timer = 0;
        // As in the full tree, the door node and its hint timer both succeed on clickdoor.isOver,
        // and the timer is a fresh local for each build.
        ParallelAndNode node1_13 = new ParallelAndNode(bTree);
        ClickRefrigeratorDoor clickdoor = new ClickRefrigeratorDoor(bTree, microwaveTaskInfo);
        node1_13.AddNode(clickdoor);

        ActionNode.ActionHandler ClickRefrigeratorDoor_timeNode_OnUpdate;
        ClickRefrigeratorDoor_timeNode_OnUpdate = (action, args) => {
            ClickRefrigeratorDoor_timer += Time.deltaTime;
            if (ClickRefrigeratorDoor_timer >= 4f && !clickdoor.isClick)
            {
                ClickRefrigeratorDoor_timer = 0;
                microwaveTaskInfo.Bingxiang_Hand.gameObject.SetActive(true);
                microwaveTaskInfo.Canvas.gameObject.SetActive(true);
            }
            if (clickdoor.isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        ActionNode ClickRefrigeratorDoor_timeNode = new ActionNode(bTree, ClickRefrigeratorDoor_timeNode_OnUpdate, null);
        node1_13.AddNode(ClickRefrigeratorDoor_timeNode);
        seqNode.AddNode(node1_13);

        //走镜头  走到冷藏柜  播放音乐 出现食物
        MoveCameraAction node1_15 = new MoveCameraAction(bTree, Camera.main.transform, Camera.main, GameObject.Find("Camera-All/CameraB2").GetComponent<Camera>(), 2);
        node1_15.SetEndHandler((action, args) => {
            microwaveTaskInfo.DaTou_BingXiang.gameObject.SetActive(false);
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing04);
            microwaveTaskInfo.TuoPan.gameObject.SetActive(true);
        });
        seqNode.AddNode(node1_15);
        
        taskMethod.Z_WaitTime(bTree, seqNode, 2f, (action, args) =>
        {
            LeanTween.move(microwaveTaskInfo.TuoPan.gameObject, microwaveTaskInfo.TuoPan_End, 2f);
        });

        //播放音乐
        taskMethod.Z_WaitTime(bTree, seqNode, 2f, (action, args) =>
        {
            //托盘从冰箱中拿出来的声音 音效
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing05);
        });

        //点击冷藏柜 显示需要点击的冷藏柜里面的食物  提示并行节点
        float ClickGoodsBee_timer = 0;
        // Goods step: the same pair of nodes as the full tree, both finishing when GetGoodsSuccess
        // returns true.
        ParallelAndNode ClickGoodsBee_ParNode = new ParallelAndNode(bTree);

        ActionNode.ActionHandler SellectGameObject_Update;
        SellectGameObject_Update = (action, args) => {
            if (microwaveTaskInfo.GetGoodsSuccess())
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        ActionNode SellectGameObject = new ActionNode(bTree, SellectGameObject_Update, null);
        SellectGameObject.SetStartHandler((action, args) => {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
        });
        SellectGameObject.SetEndHandler((action, args) => {
            Utility.SetLayer(microwaveTaskInfo.BingXiangShuiGuo.gameObject, 0);
            MicrowaveDrag.DragDish = false;
            MicrowaveDrag.DragMicowave = true;
        });
        ClickGoodsBee_ParNode.AddNode(SellectGameObject);

        //点到之后  动态提示点击冷藏柜里面需要的物品   如果物品消失 则任务成功
        ActionNode.ActionHandler readyToPanduan_OnUpdate;
        // Same hint rule as the full tree: after 4 s, GoodsAnimatorPlay repeats each update until
        // isclick. isclick then stops the animation and zeroes the timer.
        readyToPanduan_OnUpdate = (action, args) => {

            ClickGoodsBee_timer += Time.deltaTime;
            if (ClickGoodsBee_timer >= 4 && !microwaveTaskInfo.isclick)
            {
                microwaveTaskInfo.GoodsAnimatorPlay();
            }

            //如果点击食物 则动态提示消失
            if (microwaveTaskInfo.isclick)
            {
                microwaveTaskInfo.GoodsAnimatorStop();
                ClickGoodsBee_timer = 0;
            }

            //如果食物消失 则完成提示部分
            if (microwaveTaskInfo.GetGoodsSuccess())
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        ActionNode baoo_Hand_readyToPanduan = new ActionNode(bTree, readyToPanduan_OnUpdate, null);
        ClickGoodsBee_ParNode.AddNode(baoo_Hand_readyToPanduan);
        seqNode.AddNode(ClickGoodsBee_ParNode);
        //切镜头  切换到大头的主视图进行播放
        taskMethod.Z_WaitTime(bTree, seqNode, 0.5f, (action, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing06);
        });

        taskMethod.Z_WaitTime(bTree, seqNode, 2f, (action, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing07);
        });

        //走镜头  走到托盘处  
        MoveCameraAction node1_27 = new MoveCameraAction(bTree, Camera.main.transform, Camera.main, GameObject.Find("Camera-All/CameraB3").GetComponent<Camera>(), 0.7f);
        // Snaps TuoPan onto TuoPan_Point02 as the move to CameraB3 starts, matching the full tree.
        node1_27.SetStartHandler((action, args) => {
            microwaveTaskInfo.CameraB3.gameObject.SetActive(true);
            microwaveTaskInfo.TuoPan.transform.SetParent(microwaveTaskInfo.TuoPan_Point02);
            microwaveTaskInfo.TuoPan.transform.localPosition = Vector3.zero;
            microwaveTaskInfo.TuoPan.transform.localEulerAngles = Vector3.zero;
            microwaveTaskInfo.DaTou_Tuopan.GetComponent<Animator>().Play(DaTouErZiAnim.DuanTuoPan2);
        });
        seqNode.AddNode(node1_27);

        taskMethod.Z_WaitTime(bTree, seqNode, 4f, (action, args) =>
        {

            microwaveTaskInfo.TuoPan.transform.SetParent(microwaveTaskInfo.TuoPan_Point);
            microwaveTaskInfo.TuoPan.transform.localPosition = Vector3.zero;
            microwaveTaskInfo.TuoPan.transform.localEulerAngles = Vector3.zero;
            microwaveTaskInfo.DaTou_Tuopan.GetComponent<Animator>().Play(DaTouErZiAnim.DuanTuoPan);
        });

        MoveForwardAction node1_33 = new MoveForwardAction(bTree, microwaveTaskInfo.DaTou_Tuopan, microwaveTaskInfo.DaTou_Tuopan_walk.GetMoveArr(), 0.5f);
        seqNode.AddNode(node1_33);

        //切镜头  走镜头  走至微波炉
        taskMethod.Z_ShotCut(bTree, seqNode, () =>
        {
            microwaveTaskInfo.CameraB1.gameObject.SetActive(false);
            microwaveTaskInfo.CameraB3.gameObject.SetActive(false);

            // The world transform kept by SetParent is overwritten with marker 0's, so TuoPan
            // starts this shot on that marker as a child of CameraC1.
            microwaveTaskInfo.TuoPan.SetParent(microwaveTaskInfo.CameraC1);
            microwaveTaskInfo.TuoPan.position = microwaveTaskInfo.TuoPan_micowave[0].transform.position;
            microwaveTaskInfo.TuoPan.eulerAngles = microwaveTaskInfo.TuoPan_micowave[0].transform.eulerAngles;
            microwaveTaskInfo.CameraC1.gameObject.SetActive(true);
            CameraViewInfo cameraViewinfo = GameObject.Find("Camera-All/CameraC1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraViewinfo);
            microwaveTaskInfo.TopCamea.transform.position = cameraViewinfo.transform.position;
            microwaveTaskInfo.TopCamea.transform.eulerAngles = cameraViewinfo.transform.eulerAngles;
        });

        //点击微波炉的门
        float ClickMicrowaveDoor_timer = 0;
        // Microwave door step: both children end on clickmicrowavedoor.isSuccess, set 1 s after
        // the first click.
        ParallelAndNode ClickMicrowaveDoor_parNode = new ParallelAndNode(bTree);
        ClickMicrowaveDoor clickmicrowavedoor = new ClickMicrowaveDoor(bTree, microwaveTaskInfo);
        ClickMicrowaveDoor_parNode.AddNode(clickmicrowavedoor);

        ActionNode.ActionHandler ClickMicrowaveDoor_timeNode_OnUpdate;
        ClickMicrowaveDoor_timeNode_OnUpdate = (action, args) => {
            ClickMicrowaveDoor_timer += Time.deltaTime;
            if(ClickMicrowaveDoor_timer >= 4f && !clickmicrowavedoor.isclick) {
                ClickMicrowaveDoor_timer = 0;
                microwaveTaskInfo.Weibolu_Hand.gameObject.SetActive(true);
                microwaveTaskInfo.Canvas.gameObject.SetActive(true);
            }
            if(clickmicrowavedoor.isSuccess) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        ActionNode ClickMicrowaveDoor_timeNode = new ActionNode(bTree, ClickMicrowaveDoor_timeNode_OnUpdate, null);
        ClickMicrowaveDoor_parNode.AddNode(ClickMicrowaveDoor_timeNode);
        seqNode.AddNode(ClickMicrowaveDoor_parNode);

        taskMethod.Z_WaitTime(bTree, seqNode, 0.5f, (action, args) =>
        {
            LeanTween.move(microwaveTaskInfo.TuoPan.gameObject, microwaveTaskInfo.TuoPan_micowave[1].transform.position, 1f);
        });

        taskMethod.Z_WaitTime(bTree, seqNode, 1f, (action, args) =>
        {
            taskMethod.Z_AudioSourcePlay(SoundName.taskweibolu_juqing08);
            Utility.SetLayer(microwaveTaskInfo.TuoPan.gameObject, 11);
        });

        float ClickGoods_timer = 0;
        ParallelAndNode MicrowaveDrag_parnode = new ParallelAndNode(bTree);
        ActionNode.ActionHandler DragGoods_Update;
        DragGoods_Update = (action, args) => {
            if (microwaveTaskInfo.GetMicrowaveSuccess())
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        ActionNode DragGoods = new ActionNode(bTree, DragGoods_Update, null);
        // Each MicrowaveDrag on TuoPan's children is toggled off and on, so it goes through
        // OnDisable and OnEnable again before input switches to InteractLayerMask.
        DragGoods.SetStartHandler((action, args) => {
            for (int i = 0; i < microwaveTaskInfo.TuoPan.childCount; i++)
            {
                microwaveTaskInfo.TuoPan.GetChild(i).GetComponent<MicrowaveDrag>().enabled = false;
                microwaveTaskInfo.TuoPan.GetChild(i).GetComponent<MicrowaveDrag>().enabled = true;
            }
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
        });
        DragGoods.SetEndHandler((action, args) => {
            MicrowaveDrag.DragMicowave = false;
            MicrowaveDrag.DragDish = true;
            microwaveTaskInfo.TuoPan.gameObject.SetActive(false);
        });
        MicrowaveDrag_parnode.AddNode(DragGoods);

        ActionNode.ActionHandler ClickGoods_Update;

        // Plays the TuoPan hint roughly at 4 s, 8 s and 12 s without a click, zeroing the timer on
        // each play and on every update while isclick is true.
        ClickGoods_Update = (action, args) => {
            ClickGoods_timer += Time.deltaTime;
            if (ClickGoods_timer >= 4 && !microwaveTaskInfo.isclick)
            {
                ClickGoods_timer = 0;
                microwaveTaskInfo.TuoPan_GoodsAnimatorPlay();
            }
            else if (microwaveTaskInfo.isclick)
            {
                ClickGoods_timer = 0;
                microwaveTaskInfo.TuoPan_GoodsAnimatorStop();
            }
            if (microwaveTaskInfo.GetMicrowaveSuccess())
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        };
        ActionNode ClickGoods = new ActionNode(bTree, ClickGoods_Update, null);
        MicrowaveDrag_parnode.AddNode(ClickGoods);
        seqNode.AddNode(MicrowaveDrag_parnode);

        // Two plain waits, 5 s then 1 s, close the story tree after the drag step; no dialogue
        // follows them.
        taskMethod.Z_WaitTime(bTree, seqNode, 5f);

        taskMethod.Z_WaitTime(bTree, seqNode, 1f);

        return seqNode;
    }

    #endregion
}
#endregion

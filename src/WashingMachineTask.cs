/*
 * Builds behaviour trees for a scripted washing-machine scene. Each tree is a long sequence of
 * camera moves, character animations, sounds and timed waits. Between them sit interactive nodes
 * that block until the player opens or closes the machine door, moves every item out of the start
 * parent, presses the start button, and drags a bottle and a gauze into place. The Create methods
 * wrap the inner sequence in a root that first instantiates the WashingMachineTaskInfo prefab,
 * then builds the inner sequence and ticks it until it finishes. All builders share one static
 * helper and the static isShaBuAndJJP flag, which links the bottle and gauze steps.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using BehaviorDesigner.Runtime;

/// <summary>
/// Static holder for the tree builders. The nested ActionNode subclasses are private, so they are
/// reachable only through the trees these methods return.
/// </summary>
public class WashingMachineTask
{

    /// <summary>
    /// 衣服任务逻辑函数
    /// </summary>
    private static TaskMethod taskMethodSingle = TaskMethod.GetInstance();
    /// <summary>
    /// Static gate read by OperationGauze: the gauze snaps onto its target only while this is true.
    /// The final step of each bottle sub-sequence sets it to true. Only the first step of
    /// WashingMachineInternalTask resets it to false. Because it is static, its value carries from
    /// one tree into the next.
    /// </summary>
    private static bool isShaBuAndJJP = false;
    #region 空节点 行动节点
    /// <summary>
    /// 洗衣机任务方法
    /// </summary>
    public static ParentNode WashingMachineInternalTask(MyBehaviorTree bTree,WashingMachineTaskInfo clothTaskInfo)
    {
        SequenceNode WMTask = new SequenceNode(bTree);

        #region 用到的Animator
        // Animators are looked up once, at build time, and captured by the closures below. The
        // referenced figures must therefore already be assigned in clothTaskInfo when this builder
        // is called.
        Animator ani_Xiyiji = clothTaskInfo.xiyiji.GetComponent<Animator>();
        Animator ani_AllItem = clothTaskInfo.AllItemEndParent.GetComponent<Animator>();

        Animator ani_DTEZ_v1 = clothTaskInfo.figure_DTEZ_v1.GetComponent<Animator>();
        Animator ani_DTEZ_v2 = clothTaskInfo.figure_DTEZ_v2.GetComponent<Animator>();
        Animator ani_Player1 = clothTaskInfo.figure_WQMM_v1.GetComponent<Animator>();
        Animator ani_DTEZ_end = clothTaskInfo.figure_DTEZ_end.GetComponent<Animator>();
        Animator ani_Player3 = clothTaskInfo.figure_WQMM_end.GetComponent<Animator>();
        #endregion

        #region 场景初始 狗起身 &view_01
        //狗小跑 view_01
        MoveForwardAction dogExit = new MoveForwardAction(
         bTree, clothTaskInfo.figuer_Dog.transform, clothTaskInfo.path_Dog.GetPathArr(),1); 
        // Runs once when the dog starts along path_Dog. It clears the gauze gate for this run,
        // switches the dog to its run clip and starts the first dialogue line. The dog sound is
        // scheduled with LeanTween 1.5 s later, outside the tree, so it fires even if this node
        // has already finished.
        dogExit.SetStartHandler((ActionNode node,object args)=> {
            isShaBuAndJJP = false;
            // 狗厨房跑步
            clothTaskInfo.figuer_Dog.GetComponent<Animator>().Play("A_run");
            LeanTween.delayedCall(1.5f,()=> {
                taskMethodSingle.Z_AudioSourcePlay(SoundName.pet_dogbaoyuan);
            });
            taskMethodSingle.SetSpeakAndAudioSource(SoundName.xiYiJi_JuQing01, ani_DTEZ_v1, 3.5f);
        });
        // First step of the sequence; every later step waits for this path move to succeed.
        WMTask.AddNode(dogExit);
        #endregion

        #region view_02 &二头儿子走->->
        //view_01 二头儿子走到钢琴旁边
        ParallelAndNode parrallelToPiano = new ParallelAndNode(bTree);
        {
            // Son's walk to path_DTEZ_keTing followed by a turn to face the camera. This sequence
            // runs side by side with the camera move added to parrallelToPiano below.
            SequenceNode sequenceMove = new SequenceNode(bTree);
            {
                MoveForwardAction sonMovetoTV = new MoveForwardAction(
                bTree, clothTaskInfo.figure_DTEZ_v1.transform, clothTaskInfo.path_DTEZ_keTing.GetPathArr(),1);
                // The dog is hidden only when this walk starts, which is after dogExit has
                // finished its path.
                sonMovetoTV.SetStartHandler((ActionNode node, object args) => {
                    clothTaskInfo.figuer_Dog.SetActive(false);
                    ani_DTEZ_v1.CrossFade(DaTouErZiAnim.Run, 0.2f);
                });
                sequenceMove.AddNode(sonMovetoTV);

                // 儿子旋转身体 站到电视机前   
                ForwardAction player_v1RotateNode = new ForwardAction(
                    bTree, clothTaskInfo.figure_DTEZ_v1.transform, Vector3.zero, 1);
                // The facing direction is computed when the turn starts, from the positions at
                // that moment, and overwrites the Vector3.zero given to the constructor. Zeroing y
                // keeps the turn horizontal. Example: camera at (4, 2, 0) and son at (0, 0, 0)
                // give forward (4, 0, 0), a flat turn towards +x.
                player_v1RotateNode.SetStartHandler((ActionNode node, object args) => {
                    Vector3 forward = clothTaskInfo.camera_A1.transform.position - clothTaskInfo.figure_DTEZ_v1.transform.position;
                    forward.y = 0;
                    player_v1RotateNode.forward = forward;
                });
                // Once the turn completes, the son blends into the idle blink clip over 0.2 s.
                player_v1RotateNode.SetEndHandler((ActionNode node, object args) => {
                    ani_DTEZ_v1.CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
                });
                sequenceMove.AddNode(player_v1RotateNode);

            }
            // The camera move from camera_A0 to camera_A1 goes into the same parallel node as the
            // walk. The section ends only when both branches have finished, so it lasts as long as
            // the slower one.
            taskMethodSingle.Z_ObjMoveAndRotate(bTree, parrallelToPiano,Camera.main.transform, clothTaskInfo.camera_A0, clothTaskInfo.camera_A1,1.5f, 3.5f, 3.5f);
            parrallelToPiano.AddNode(sequenceMove);
        }

        // The whole walk-and-camera block counts as one step of WMTask.
        WMTask.AddNode(parrallelToPiano);
        #endregion

        #region junqin_DTEZ_01 ->PlayerC_001  二头儿子_妻子 动画   &view_03 儿子揉脑袋
        // A 1.5 s pause after the walk before the head-rub animation.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f);

        // The head-rub clip and the second dialogue line run in one parallel node, so the clip and
        // the speech start together and the step ends when both are done.
        ParallelAndNode parrallelAniToPiano = new ParallelAndNode(bTree);
        taskMethodSingle.Z_AnimatorPlay(bTree, parrallelAniToPiano, clothTaskInfo.figure_DTEZ_v1.GetComponent<Animator>(), DaTouErZiAnim.Naotou, DaTouErZiAnim.DaiJiZhaYan);
      
        taskMethodSingle.SetSpeakAndAudioSource(bTree, parrallelAniToPiano, ani_DTEZ_v1,SoundName.xiYiJi_JuQing02);
        WMTask.AddNode(parrallelAniToPiano);

        // After a 1 s wait, the next voice line starts on the same animator.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1f, (ActionNode node, object args)=> {
            taskMethodSingle.SetSpeakAndAudioSource( SoundName.dianYunDou_JuQing02, ani_DTEZ_v1, 0f);
        });

        // The bubble is shown, and a LeanTween timer hides it 1.5 s later. That timer runs outside
        // the tree, so the 2 s wait after this step covers it.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.5f, (ActionNode node, object args) =>
        {
            clothTaskInfo._Bubble.gameObject.SetActive(true);
            LeanTween.delayedCall(1.5f, () =>
            {
                clothTaskInfo._Bubble.gameObject.SetActive(false);
            });
        });

        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2f);

        // Hard cut to the view found by the path "Camera All/CameraA". The lookup happens each
        // time this step runs, so that hierarchy path must exist in the scene then.
        taskMethodSingle.Z_ShotCut(bTree, WMTask,()=> {
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraA").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
        });
        #endregion

        #region 二头儿子敲门 走到卧室
        // A single immediate step: the bedroom door plays "kai", the door sound plays, and the son
        // is posed before he walks.
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            clothTaskInfo.ani_woshiDoor.Play("kai");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwooddoor);
            ani_DTEZ_v2.Play(DaTouErZiAnim.DuanTuoPan2);
        });
        // A 1 s pause lets the door clip play before the walk starts.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1f);
        // The son walks path_DTEZ_woShi while the camera moves from camera_A to camera_B. The
        // parallel node waits for both before the sequence continues.
        ParallelAndNode dangerOutToBedroom = new ParallelAndNode(bTree);
        {
            MoveForwardAction moveOut = new MoveForwardAction(
            bTree, clothTaskInfo.figure_DTEZ_v2.transform, clothTaskInfo.path_DTEZ_woShi.GetPathArr(),0.5f);
            // The walk blends into DuanTuoPan over 0.5 s at the start.
            moveOut.SetStartHandler((ActionNode node, object args) => {
                ani_DTEZ_v2.CrossFade(DaTouErZiAnim.DuanTuoPan, 0.5f);
            });
            // At the end of the path, the son blends back to DuanTuoPan2, the door plays "guan"
            // and the same door sound repeats.
            moveOut.SetEndHandler((ActionNode node, object args) => {
                ani_DTEZ_v2.CrossFade(DaTouErZiAnim.DuanTuoPan2, 0.5f);
                clothTaskInfo.ani_woshiDoor.Play("guan");
                taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwooddoor);
            });
            dangerOutToBedroom.AddNode(moveOut);
            // view_04
            SequenceNode ShotCut = new SequenceNode(bTree);
            taskMethodSingle.Z_ObjMoveAndRotate(bTree, ShotCut, Camera.main.transform, clothTaskInfo.camera_A, clothTaskInfo.camera_B, 1.2f, 5, 5);
            dangerOutToBedroom.AddNode(ShotCut);
        }
        //傻卜和机器人走了过来

        WMTask.AddNode(dangerOutToBedroom);
        // A dialogue sound played as its own immediate step, followed by a 4.5 s wait that gives
        // it time to play.
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing10);
        });
       
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 4.5f);
        //------上衣跑进洗漱筒
        taskMethodSingle.Z_ShotCut(bTree, WMTask, () => {
            // Cut to CameraC and load onlyCamera into that view. The basket and the start parent
            // of the items are shown and the walking son is hidden. AllItemStartParent must be
            // active here because actionTijiao's start handler raises its children's layers next.
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraC").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);
            clothTaskInfo.item_Lanzi.SetActive(true);
            clothTaskInfo.AllItemStartParent.SetActive(true);
            clothTaskInfo.figure_DTEZ_v2.SetActive(false);
        });
        #endregion

        #region view_05 儿子和妻子把衣服丢进去
        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_A = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo);
        // Door interaction before loading. Instances A, B and C below are separate nodes, each
        // with its own isOver and hint timer, so each one blocks for a new gesture.
        WMTask.AddNode(openTheDoor_A);

        // These locals are captured by actionTijiao's update lambda. They keep their values across
        // ticks of that node, and each call of this builder creates fresh ones.
        float m_time = 0;
        float Timer = 0;
        // Ticks until AllItemStartParent has no children left, then succeeds. The three
        // flag-driven blocks run independently on each tick, and only the final child-count test
        // decides the returned state.
        ActionNode actionTijiao = new ActionNode(bTree, (ActionNode node, object args) => {
               
                // While xiyiji_WanJu has one or two children and ISqcORjc is set, m_time
                // accumulates frame time. At 3 s, about 180 frames at 60 fps, each child whose
                // name has "1" at index 5 (its sixth character) plays playAni. The timer then
                // restarts and xiyijiTong_Det is hidden.
                if (clothTaskInfo.xiyiji_WanJu.childCount <= 2 && clothTaskInfo.xiyiji_WanJu.childCount > 0 && clothTaskInfo.ISqcORjc) //道具动画
                {
                    m_time += Time.deltaTime;
                    if (m_time >= 3)
                    {
                      for (int i = 0; i < clothTaskInfo.xiyiji_WanJu.childCount; i++)
                      {
                            if (clothTaskInfo.xiyiji_WanJu.GetChild(i).name.Substring(5, 1) == "1")
                            {
                                clothTaskInfo.xiyiji_WanJu.GetChild(i).GetComponent<Animator>().Play("playAni");
                            }
                      }
                       m_time = 0;
                       clothTaskInfo.xiyijiTong_Det.SetActive(false);
                    }
                }
                // After isActiveTouch has stayed true for 5 s of accumulated frame time, the guide
                // is shown and the flag is cleared, so this fires once per request. If the flag
                // drops earlier, Timer keeps its partial value for the next request.
                if (clothTaskInfo.isActiveTouch) //五秒后提示
                {
                    Timer += Time.deltaTime;
                    if (Timer>=5)
                    {
                        Timer = 0;
                        clothTaskInfo.isActiveTouch = false;
                        clothTaskInfo.guideTouch.SetActive(true);
                    }
                }
                

                // While isActiveAni is true, both toys replay playAni on every tick, as long as
                // AllItemStartParent has exactly two children or either toy is still parented
                // there. When none of these holds, the flag is cleared and the replays stop.
                if (clothTaskInfo.isActiveAni) //按钮按下
                {
                    if (clothTaskInfo.AllItemStartParent.transform.childCount==2|| clothTaskInfo.item_zuqiu.transform.parent== clothTaskInfo.AllItemStartParent.transform || clothTaskInfo.item_wanjuche.transform.parent == clothTaskInfo.AllItemStartParent.transform)
                    {
                        clothTaskInfo.item_zuqiu.GetComponent<Animator>().Play("playAni");
                        clothTaskInfo.item_wanjuche.GetComponent<Animator>().Play("playAni");
                    }
                    else
                    {
                        clothTaskInfo.isActiveAni = false;
                    }
                    
                }

                // childCount cannot be negative, so this succeeds exactly when the start parent
                // has been emptied.
                if (clothTaskInfo.AllItemStartParent.transform.childCount <= 0)
                {
                    return BTreeState.Success;
                }

                return BTreeState.Running;
        });

        // Makes the load step touchable. It shows xiyijiTong_Det, puts the drop trigger on layer
        // 12, and puts each child present at this moment under AllItemStartParent on layer 11.
        // Items parented there later keep their own layer.
        actionTijiao.SetStartHandler((ActionNode node, object args) => {

           clothTaskInfo.xiyijiTong_Det.SetActive(true);
           clothTaskInfo.trigger_XiYiJiTong.layer = 12;
           for (int i = 0; i < clothTaskInfo.AllItemStartParent.transform.childCount; i++)
           {
               clothTaskInfo.AllItemStartParent.transform.GetChild(i).gameObject.layer = 11;
           }
        });
        // Undoes the start handler: hides xiyijiTong_Det and returns the trigger to layer 0. The
        // children reset here are those of AllItemEndParent, not of the start parent that the
        // start handler raised.
        actionTijiao.SetEndHandler((ActionNode node, object args) => {

            clothTaskInfo.xiyijiTong_Det.SetActive(false);
            clothTaskInfo.trigger_XiYiJiTong.layer = 0;
            for (int i = 0; i < clothTaskInfo.AllItemEndParent.transform.childCount; i++)
            {
                clothTaskInfo.AllItemEndParent.transform.GetChild(i).gameObject.layer = 0;
            }
        });
        WMTask.AddNode(actionTijiao);

        // A short 0.5 s pause, then a second door gesture (instance B) before the machine can be
        // started.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.5f);
        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_B = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo);
        WMTask.AddNode(openTheDoor_B);

        #endregion

        #region view_06 人们走到洗漱筒前 下面的动画 按下 洗衣机    
        //启动洗衣机
        StartMachine machineStart = new StartMachine(bTree,clothTaskInfo);
        // Blocks until the start button is clicked. It succeeds 1 s after the click, once the spin
        // animation and loop sound have been started.
        WMTask.AddNode(machineStart);
        
        // After 3 s of spinning, xiyiji's AudioSource is stopped and reused for the XiYiJiDiDi
        // clip, and the button glow is turned off. GetComponent here expects an AudioSource on
        // xiyiji; StartMachine adds one only when none is present.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 3, (ActionNode node, object args) => {
            AudioSource selfPlay = clothTaskInfo.xiyiji.GetComponent<AudioSource>();
            selfPlay.Stop();
            selfPlay.clip = null;
            clothTaskInfo.xiyiji_Buttom_bright.SetActive(false);
            ani_AllItem.Play("Default");
            ani_Xiyiji.Play("XiYiJiAnNiu@ShanShuo");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing03);
            selfPlay.clip = SoundName.CreateAudioClip(SoundName.XiYiJiDiDi);
            selfPlay.Play();
        });
        // The 6.85 s wait sets how long the XiYiJiDiDi clip and the button animation play. After
        // it, the clip is stopped and cleared and the button glow returns.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 6.85f, (ActionNode node, object args) => {
            AudioSource selfPlay = clothTaskInfo.xiyiji.GetComponent<AudioSource>();
            selfPlay.Stop();
            selfPlay.clip = null;
            clothTaskInfo.xiyiji_Buttom_bright.SetActive(true);
        });
        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_C = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo);;
        // Third door gesture (instance C), which ends the machine section.
        WMTask.AddNode(openTheDoor_C);
        #endregion

        /*第二段剧情*/
        #region view_07
        taskMethodSingle.Z_ObjMoveAndRotate(bTree, WMTask,Camera.main.transform, clothTaskInfo.camera_C, clothTaskInfo.camera_C1,1, 2, 3);
        // After the camera settles, camera_C1's info is loaded and the hand is shown on layer 11.
        // The hand then tweens to xiyiji_Hand_Pos1 over 2 s, and the following 2 s wait matches
        // that tween.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f, (ActionNode node, object args) => {
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraC1").GetComponent<CameraViewInfo>();
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);
            clothTaskInfo.xiyiji_Hand.layer = 11;
            clothTaskInfo.xiyiji_Hand.SetActive(true);
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.xiyiji_Hand_Pos1, 2);
        });
        // Root motion is switched off before the clip, so the clip does not move the hand away
        // from where the tween left it. The sound and the effect are started 1.5 s later by
        // LeanTween, while the clip is playing.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.GetComponent<Animator>().applyRootMotion = false;
            LeanTween.delayedCall(1.5f, () => {
                taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_DianJi);
                clothTaskInfo.eff_chudian.SetActive(true);
            });

        });
        // The hand clip is played as its own step, with "Default" passed as the second state name.
        taskMethodSingle.Z_AnimatorPlay(bTree, WMTask, clothTaskInfo.xiyiji_Hand.GetComponent<Animator>(), "shou_02@BeiDian","Default");
        // Right after the clip, root motion is restored and the hand is moved to Pos2 in 0.1 s.
        // The hand's material is swapped to mat_Hand_bruise, and one effect object is swapped for
        // another.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.2f, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.GetComponent<Animator>().applyRootMotion = true;
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.xiyiji_Hand_Pos2, 0.1f);
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing12);
            clothTaskInfo.xiyiji_Hand.GetComponent<MeshRenderer>().material = clothTaskInfo.mat_Hand_bruise;
            clothTaskInfo.eff_chudian.SetActive(false);
            clothTaskInfo.eff_maoyan.SetActive(true);
        });
        // The hand tweens to hand_Hide over 2 s. The next 2 s wait lets it arrive before it is
        // hidden.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f, (ActionNode node, object args) => {
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.hand_Hide, 2);
        });
        // The hand is hidden, the third son figure is shown and the basket is removed.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.SetActive(false);
            clothTaskInfo.figure_DTEZ_v3.SetActive(true);
            clothTaskInfo.item_Lanzi.SetActive(false);
        });
        #endregion

        #region view_08  机器人从卧室走出 &&  二头儿子开始准备给父亲我把脉
        // Camera moves from camera_C1 to camera_C2 before the robot figure walks in.
        taskMethodSingle.Z_ObjMoveAndRotate(bTree, WMTask, Camera.main.transform, clothTaskInfo.camera_C1, clothTaskInfo.camera_C2, 1, 2, 2);
        // The figure plays its walk clip at 1.5x speed while it tweens to position_WQMM over 2 s.
        // At 2 s a LeanTween timer turns it to that target's y angle over 0.5 s. These timers run
        // outside the tree, so the 2.6 s wait below covers 2 + 0.5 s plus a margin.
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (node, gameobj) => {
            clothTaskInfo.figure_WQMM_v1.SetActive(true);
            clothTaskInfo.figure_WQMM_v1.GetComponent<Animator>().speed = 1.5f;
            clothTaskInfo.figure_WQMM_v1.GetComponent<Animator>().Play("xingzou");
            LeanTween.move(clothTaskInfo.figure_WQMM_v1, clothTaskInfo.position_WQMM, 2);
            LeanTween.delayedCall(2, () => {
                LeanTween.rotateY(clothTaskInfo.figure_WQMM_v1, clothTaskInfo.position_WQMM.eulerAngles.y, 0.5f);
            });
        });

        // Switches to the idle clip and resets the speed to 1, so the idle does not keep the 1.5x
        // walk speed.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2.6f, (node, gameobj) => {
            clothTaskInfo.figure_WQMM_v1.GetComponent<Animator>().CrossFade("daijizhayan 0", 0.1f);
            clothTaskInfo.figure_WQMM_v1.GetComponent<Animator>().speed = 1f;
        });
        // Two dialogue lines on the same figure, separated by a 1 s pause, then a 2 s pause before
        // the cut.
        taskMethodSingle.SetSpeakAndAudioSource(bTree, WMTask, ani_Player1, SoundName.xiYiJi_JuQing05);
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1f);

        taskMethodSingle.SetSpeakAndAudioSource(bTree, WMTask, ani_Player1,SoundName.xiYiJi_JuQing08);

        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2f);
        #endregion

        #region view_09  二头儿子开始准备给父亲 杀菌抹药
        taskMethodSingle.Z_ShotCut(bTree, WMTask, () =>
        {
            // Besides the cut to CameraD, this adds a new AudioSource to clothTaskInfo's
            // GameObject. The drag-begin handlers of OperationBottle and OperationGauze read it
            // with GetComponent, so this step must come before them.
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);

            clothTaskInfo.xiyiji_Hand.SetActive(false);
            clothTaskInfo.treat_Hand.SetActive(true);
            clothTaskInfo.treat_JJP.SetActive(true);
            clothTaskInfo.gameObject.AddComponent<AudioSource>();
            clothTaskInfo.treat_MuBan.gameObject.SetActive(true);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f);
        //table board comes out

        MoveAction handMove = new MoveAction(
            bTree, clothTaskInfo.treat_Hand.transform, new Vector3[2] { clothTaskInfo.treat_Hand.transform.position, clothTaskInfo.treat_Hand_Pos.position },2);
        // The start point is read from treat_Hand's position when this builder runs, not when the
        // node starts. The hand therefore moves from that stored point to treat_Hand_Pos.
        WMTask.AddNode(handMove);
        // Dialogue started as an immediate step; the 4.5 s wait after it spaces it from the next
        // line.
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing02);
        });
       

        taskMethodSingle.Z_WaitTime(bTree, WMTask, 4.5f, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing06);
        });
        // The board rises to local y 0 over 1 s, while the sequence moves straight on to the
        // treatment nodes.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.5f, (ActionNode node, object args) => {
            LeanTween.moveLocalY(clothTaskInfo.treat_MuBan.gameObject, 0, 1);
        });

        // Two branches run side by side: the gauze drag (operationSB) and the bottle sequence
        // (add). The gauze is only shown by add's second step, and it snaps only after add's last
        // step sets isShaBuAndJJP, so the gauze branch cannot finish before the bottle branch.
        ParallelAndNode doMedical = new ParallelAndNode(bTree);

        SequenceNode add = new SequenceNode(bTree);
        //酒精清洗
        OperationBottle operationJJP = new OperationBottle(bTree, clothTaskInfo);
        add.AddNode(operationJJP);

        // Root motion is turned off before the bottle clip plays, and the gauze is made visible so
        // its drag can begin.
        taskMethodSingle.Z_WaitTime(bTree, add, 1.2f, (ActionNode node, object args) => {
            clothTaskInfo.treat_JJP.GetComponent<Animator>().applyRootMotion = false;
            clothTaskInfo.treat_Ganze.SetActive(true);
        });
        // The bottle clip and a 2.2 s wait run in parallel. When the wait ends, the hand's bruise
        // material is swapped back to mat_Hand_normal.
        ParallelAndNode add2 = new ParallelAndNode(bTree);
        taskMethodSingle.Z_AnimatorPlay(bTree, add2, clothTaskInfo.treat_JJP.GetComponent<Animator>(), "YanShuiRongQi@TangShangDi");
        taskMethodSingle.Z_WaitTime(bTree, add2, 2.2f, (ActionNode node, object args) => {
            clothTaskInfo.treat_Hand.GetComponent<MeshRenderer>().material = clothTaskInfo.mat_Hand_normal;
        });
        add.AddNode(add2);
        // Last bottle step: opens the gauze gate, restores root motion and tweens the bottle
        // towards treat_JiujingpingEnd.position over 0.6 s.
        taskMethodSingle.Z_AddToNode(bTree, add,(ActionNode node, object args) => {
            isShaBuAndJJP = true;
            clothTaskInfo.treat_JJP.GetComponent<Animator>().applyRootMotion = true;
            LeanTween.moveLocal(clothTaskInfo.treat_JJP.gameObject, clothTaskInfo.treat_JiujingpingEnd.position, 0.6f);
        });
        //杀菌抹药
        OperationGauze operationSB = new OperationGauze(bTree, clothTaskInfo);
        doMedical.AddNode(operationSB);
        doMedical.AddNode(add);
        // The treatment block counts as one step of WMTask, and the steps after it start only when
        // both branches are done.
        WMTask.AddNode(doMedical);
        // The board drops back to local y -1 over 0.5 s, then the closing line plays 3 s later.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.0f, (ActionNode node, object args) => {
            LeanTween.moveLocalY(clothTaskInfo.treat_MuBan.gameObject, -1, 0.5f);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 3, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing07);
            
        });
        #endregion
        // A 5 s hold before the final cut.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 5);

        #region view_10 结尾
        // Final cut to CameraE. The treatment props are hidden and the two end figures are shown
        // for the closing dialogue.
        taskMethodSingle.Z_ShotCut(bTree, WMTask, () =>
        {
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraE").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
            clothTaskInfo.treat_JJP.SetActive(false);
            clothTaskInfo.treat_Ganze.SetActive(false);
            clothTaskInfo.treat_Hand.SetActive(false);
            clothTaskInfo.figure_DTEZ_end.SetActive(true);
            clothTaskInfo.figure_WQMM_end.SetActive(true);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1f);
        // Closing lines alternate between the two end figures, with 1 s pauses between them.
        taskMethodSingle.SetSpeakAndAudioSource(bTree, WMTask, ani_DTEZ_end, SoundName.xiYiJi_JuQing13);
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1f);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, WMTask, ani_Player3, SoundName.xiYiJi_JuQing09);
        #endregion
        // A trailing 2 s wait added directly as a node, so the last line has time to play before
        // the sequence reports success.
        WMTask.AddNode(new WaitTimeAction(bTree, 2));
        return WMTask;
    }


    /// <summary>
    /// 创建洗衣服任务
    /// </summary>
    /// <returns></returns>
    public static MyBehaviorTree CreateWashingMachineTask()
    {
        // Sets the opening view and sets NullMask as the touch mask before any node runs. The
        // interactive nodes raise the mask in OnStart, and the door and start-button nodes restore
        // NullMask in OnEnd.
        CameraViewInfo targetView = GameObject.Find("Camera All/CameraA0").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(targetView);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        //行为树
        MyBehaviorTree bTree = new MyBehaviorTree();
        // The root sequence runs two steps in order: load the task prefab, then build and run the
        // inner scene.
        SequenceNode rootNode = new SequenceNode(bTree);

        // Holds only a start handler; the prefab load happens there when the tree first reaches
        // this node.
        ActionNode createPathData = new ActionNode(bTree);
        createPathData.SetStartHandler((ActionNode node, object args) => {

            string pathName = "WashingMachineTaskInfo";//节点加载数据
            string resPath = "Task/WashingMachine/" + pathName;
            GameObject pathInst = null;
            // The prefab at Task/WashingMachine/WashingMachineTaskInfo is loaded and instantiated
            // inside the callback. The rename after the call expects that callback to have run
            // before LoadAssetSync returns; otherwise pathInst is still null there. Type[1] passes
            // one null type entry for the one path.
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { resPath }, new Type[1], (resObjArr) => {
                GameObject pathPrefab = resObjArr[0] as GameObject;
                pathInst = GameObject.Instantiate(pathPrefab);
            });
            pathInst.name = pathName;
        });
        rootNode.AddNode(createPathData);

        // Casts its args back to ParentNode and returns that inner tree's Update result. The outer
        // node therefore stays Running until the inner sequence finishes, and it reports the same
        // final state.
        ActionNode taskInternal = new ActionNode(bTree, (node, args) => {
            ParentNode task = args as ParentNode;
            return task.Update();
        });
        // The inner tree is built when this node starts, not when the outer tree is built.
        // WashingMachineTaskInfo.Instance is read only after the prefab step has run, and the
        // built tree is stored in actionArgs for the update delegate.
        taskInternal.SetStartHandler((ActionNode node, object args) => {
            //加载洗衣机任务
            ParentNode inStoryTask = WashingMachineInternalTask(bTree, WashingMachineTaskInfo.Instance);
            node.actionArgs = inStoryTask;
        });
        rootNode.AddNode(taskInternal);

        bTree.SetRootNode(rootNode);

        // The background track starts when the tree starts, with true as the second argument, and
        // stops in the complete handler whatever the final state.
        bTree.AddStartHandler((MyBehaviorTree tree) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }
    #endregion

    #region 自定义节点
    /// <summary>
    /// 左右拖动 打开洗衣服机
    /// </summary>
    private class OpenOrCloseDoor_XiYiJi : ActionNode
    {
        /// <summary>
        /// Door interaction node. It ends on the first accepted click or drag gesture.
        /// washingInfo.OpenOrCloseDoor is the shared door state that decides whether a gesture
        /// opens or closes.
        /// </summary>
        private WashingMachineTaskInfo washingInfo;
        /// <summary>
        /// Set by the click and drag handlers; OnUpdate turns it into Success on the next tick.
        /// </summary>
        private bool isOver = false;//作为递进条件
        /// <summary>
        /// Holds the Animator of washingInfo.xiyiji, fetched once in the constructor; the "kaimen"
        /// and "guanmen" clips are played on it.
        /// </summary>
        private Animator daTou_Ani;
        /// <summary>
        /// Drag progress: each flag records that the current drag has crossed the matching strip.
        /// _OnEndDrag clears both.
        /// </summary>
        private bool isLeft;
        private bool isRight;
        /// <summary>
        /// Counts frame time towards the 3 s hint; isHandShow turns the hint off after it fires or
        /// after any gesture.
        /// </summary>
        private float timer = 0;
        private bool isHandShow = true;
        public OpenOrCloseDoor_XiYiJi(MyBehaviorTree behaviorTree,   WashingMachineTaskInfo info) : base(behaviorTree)
        {
            this.washingInfo = info;
            daTou_Ani = washingInfo.xiyiji.GetComponent<Animator>();
        }
        /// <summary>
        /// Opens input for this node: the touch mask allows the interact layers, the machine goes
        /// on layer 12 and the two drag strips on layer 25. The click and drag handlers are
        /// installed with no drag-begin handler.
        /// </summary>
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractTaskLayerMask);
            washingInfo.xiyiji.layer = 12;
            SetClickObj(_OnClick,null, _OnDrag,_OnEndDrag);
            washingInfo.dargLeftLayer.layer = 25;
            washingInfo.dargRightLayer.layer = 25;


        }
        /// <summary>
        /// Reverses OnStart: the strips and the machine go back to layer 0, the handlers are
        /// cleared and the touch mask returns to NullMask.
        /// </summary>
        protected override void OnEnd()
        {
            washingInfo.dargLeftLayer.layer = 0;
            washingInfo.dargRightLayer.layer = 0;
            SetClickObj(null,null, null, null);
            washingInfo.xiyiji.layer = 0;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        }
        /// <summary>
        /// If no gesture arrives within 3 s, UIHAND is shown once. Any gesture clears isHandShow
        /// first, so the hint can no longer appear after the player acts.
        /// </summary>
        protected override BTreeState OnUpdate()
        {

            if (isHandShow) //手3秒延时提示
            {
                timer += Time.deltaTime;
                if (timer >= 3)
                {
                    timer = 0;
                    isHandShow = false;
                    washingInfo.UIHAND.SetActive(true);
                }
            }
            if (isOver) {
                
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        #region 拖拽点击事件
        /// <summary>
        /// All handlers go through xiyiji's EventInterface. Passing nulls, as OnEnd does, detaches
        /// this node from it.
        /// </summary>
        private void SetClickObj(EventInterface.EventHandler eventHandel,EventInterface.EventHandler _begin, EventInterface.EventHandler _drag,EventInterface.EventHandler _end) {
             EventInterface psyInterface = washingInfo.xiyiji.GetComponent<EventInterface>();
          
                psyInterface.SetClickHandler(eventHandel);
                psyInterface.SetDragHandler(_begin, _drag, _end);

        }
        /// <summary>
        /// A click with no pointer target is ignored. Matching is by object name: a click on an
        /// object named like xiyiji while the door flag is false plays "kaimen" and sets the flag.
        /// </summary>
        private void _OnClick(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            if (data.pointerEnter == null)
            {
                return;
            }
            // Any other non-null target, including the machine while the flag is true, plays
            // "guanmen" and clears the flag. Both branches end the node and play the same switch
            // sound.
            if (data.pointerEnter.name == washingInfo.xiyiji.name&&!washingInfo.OpenOrCloseDoor)
            {
                isHandShow = false;
                washingInfo.UIHAND.SetActive(false);
                daTou_Ani.Play("kaimen");
                isOver = true;
                washingInfo.OpenOrCloseDoor = true;
                WashingMachineTask.taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
            }
            else
            {
                isHandShow = false;
                washingInfo.UIHAND.SetActive(false);
                daTou_Ani.Play("guanmen");
                isOver = true;
                washingInfo.OpenOrCloseDoor = false;
                WashingMachineTask.taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
            }


        }
        /// <summary>
        /// Each drag event casts a ray from the pointer position against TopCameraLayerMask and
        /// compares the hit collider's name with the two strip objects' names.
        /// </summary>
        private void _OnDrag(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            Ray ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;

            // A swipe from the right strip to the left opens the door, and a swipe from left to
            // right closes it. Example: the drag passes the right strip (isRight true), then
            // reaches the left strip with the door closed, and the door opens. The open gesture
            // needs the door flag false and the close gesture needs it true.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.TopCameraLayerMask))
            {
                if (hit.collider.name == washingInfo.dargLeftLayer.name)
                {
                    isLeft = true;
                }
                if(hit.collider.name == washingInfo.dargRightLayer.name)
                {
                    isRight = true;
                }
                // isRight is cleared as soon as the door opens, so the same drag cannot trigger an
                // open again.
                if (hit.collider.name == washingInfo.dargLeftLayer.name&&isRight&&!washingInfo.OpenOrCloseDoor)
                {
                    isHandShow = false;
                    washingInfo.UIHAND.SetActive(false);
                    isRight = false;
                    washingInfo.OpenOrCloseDoor = true;
                    daTou_Ani.Play("kaimen");
                    isOver = true;
                    WashingMachineTask.taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
                }
                // The mirror case: reaching the right strip after the left while the door flag is
                // true closes the door and ends the node.
                if (hit.collider.name == washingInfo.dargRightLayer.name && isLeft && washingInfo.OpenOrCloseDoor)
                {
                    isHandShow = false;
                    washingInfo.UIHAND.SetActive(false);
                    isLeft = false;
                    daTou_Ani.Play("guanmen");
                    isOver = true;
                    washingInfo.OpenOrCloseDoor = false;
                    WashingMachineTask.taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
                }

            }

        }
        /// <summary>
        /// Lifting the pointer discards partial progress, so a swipe has to cross both strips
        /// within one drag.
        /// </summary>
        private void _OnEndDrag(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            isLeft = false;
            isRight = false;
        }
        #endregion
    }
    /// <summary>
    /// 点击开始按钮洗衣服
    /// </summary>
    private class StartMachine : ActionNode
    {
        /// <summary>
        /// Start-button node. It installs its own EventInterface on trigger_xiyijiBtn, waits for a
        /// click, and succeeds one second after that click.
        /// </summary>
        private WashingMachineTaskInfo washingMachineInfo;
        private bool isOver = false;//作为递进条件
        private Animator ani_Xiyiji;
        private Animator ani_yifu;
        /// <summary>
        /// timer and isTime drive the one-time 3 s hint animation; a click clears isTime before the
        /// hint fires.
        /// </summary>
        float timer = 0;
        bool isTime = true;
        public StartMachine(MyBehaviorTree behaviorTree, WashingMachineTaskInfo info) : base(behaviorTree)
        {
            this.washingMachineInfo = info;
            ani_Xiyiji = washingMachineInfo.xiyiji.GetComponent<Animator>();
            ani_yifu = washingMachineInfo.AllItemEndParent.GetComponent<Animator>();
        }
        /// <summary>
        /// The EventInterface component is added here and removed in OnEnd. SetClickEvent reads it
        /// through GetComponent, so it must be added before the handler is set.
        /// </summary>
        protected override void OnStart()
        {
            washingMachineInfo.trigger_xiyijiBtn.AddComponent< EventInterface>();

            washingMachineInfo.trigger_xiyijiBtn.layer = 11;
           
            SetClickEvent(_OnStartMachine);
        }
        /// <summary>
        /// The handler is cleared before the component is removed through
        /// washingMachineInfo.RemoveComponent, and the button goes back to layer 0.
        /// </summary>
        protected override void OnEnd()
        {
            SetClickEvent(null);
            washingMachineInfo.trigger_xiyijiBtn.layer = 0;
            washingMachineInfo.RemoveComponent(washingMachineInfo.trigger_xiyijiBtn.GetComponent<EventInterface>());
          
        }
        /// <summary>
        /// After 3 s without a click, the button hint clip plays on the machine once.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (isTime) //手3秒延时提示
            {
                timer += Time.deltaTime;
                if (timer >= 3)
                {
                    timer = 0;
                    isTime = false;
                    ani_Xiyiji.Play("Home_Xiyiji@BtnZoon");
                }
            }
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        #region 点击事件
        private void SetClickEvent(EventInterface.EventHandler click) {
            EventInterface psyInterface = washingMachineInfo.trigger_xiyijiBtn.GetComponent<EventInterface>();
            psyInterface.SetClickHandler(click);
        }

        /// <summary>
        /// The click lights the button, swaps its material and plays the switch clip. The spin, the
        /// loop sound and isOver are all deferred 1 s by LeanTween, so the node keeps returning
        /// Running for that second.
        /// </summary>
        private void _OnStartMachine(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            washingMachineInfo.xiyiji_Buttom_bright.SetActive(true);
            washingMachineInfo.xiyiji_Buttom.GetComponent<MeshRenderer>().material = washingMachineInfo.mat_xiyiji_Liang;
            isTime = false;
            ani_Xiyiji.Play("XiYiJiAnQuan@KaiGuan");
            LeanTween.delayedCall(1.0f, () => {
                //衣服转动
                ani_yifu.Play("XiYiJiAnQuan@XuanZhuan");
                ani_Xiyiji.Play("donghua");
               // A looping AudioSource with the XiYiJiHuangDong clip is added only when xiyiji has
               // none. The wait step after this node stops and reuses whichever AudioSource
               // GetComponent returns.
               if (washingMachineInfo.xiyiji.GetComponent<AudioSource>()==null)
               {
                    AudioSource audioSourse = washingMachineInfo.xiyiji.AddComponent<AudioSource>();
                    audioSourse.clip = SoundName.CreateAudioClip(SoundName.XiYiJiHuangDong);
                    audioSourse.loop = true;
                    audioSourse.Play();
                }
               isOver = true;
            });
        }
        #endregion
    }
    /// <summary>
    /// Bottle drag node: the bottle follows the pointer until it passes over trigger_YaoPing, then
    /// it tweens into place and the node succeeds. A release anywhere else sends it back.
    /// </summary>
    private class OperationBottle : ActionNode
    {
        private WashingMachineTaskInfo washTaskInfo;
        private bool isOver = false;//作为递进条件
        public OperationBottle(MyBehaviorTree behaviorTree, WashingMachineTaskInfo info) : base(behaviorTree)
        {
            this.washTaskInfo = info;
        }

        /// <summary>
        /// The touch mask is set to InteractLayerMask, and the bottle, each of its children and the
        /// target trigger go on layer 11. OnEnd puts them back on layer 0 but leaves the mask as
        /// set here.
        /// </summary>
        protected override void OnStart()
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            SetObjDraw(_OnBegin, _OnDraw, _OnEnd);
            for (int i = 0; i < washTaskInfo.treat_JJP.transform.childCount; i++)
            {
                washTaskInfo.treat_JJP.transform.GetChild(i).gameObject.layer = 11;
            }
            washTaskInfo.treat_JJP.layer = 11;
            washTaskInfo.trigger_YaoPing.layer = 11;
        }

        protected override void OnEnd()
        {
            washTaskInfo.treat_JJP.layer = 0;
            washTaskInfo.trigger_YaoPing.layer = 0;
            for (int i = 0; i < washTaskInfo.treat_JJP.transform.childCount; i++)
            {
                washTaskInfo.treat_JJP.transform.GetChild(i).gameObject.layer = 0;

            }
            SetObjDraw(null, null, null);
        }

        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        #region 拖拽师徒
        /// <summary>
        /// Drag handlers go through treat_JJP's EventInterface; OnEnd passes nulls to detach them.
        /// </summary>
        private void SetObjDraw(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
        {
            EventInterface psyInterface = washTaskInfo.treat_JJP.GetComponent<EventInterface>();
            psyInterface.SetDragHandler(begin, draw, end);
        }
        /// <summary>
        /// The AudioSource used here is the one added to clothTaskInfo's GameObject by the cut to
        /// CameraD. The xiYiJi_UI03 clip starts only when nothing is playing on it, so repeated
        /// drags do not restart the sound.
        /// </summary>
        private void _OnBegin(GameObject gameObj, PointerEventData data, GameObject obj)
        {

            AudioSource audioSourse = washTaskInfo.gameObject.GetComponent<AudioSource>(); 
            AudioClip audioClip = SoundName.CreateAudioClip(SoundName.xiYiJi_UI03);         
            if (!audioSourse.isPlaying)
            {
                audioSourse.clip = audioClip;
                audioSourse.loop = false;
                audioSourse.Play();
            }
        }
        /// <summary>
        /// Keeps the bottle under the pointer at a constant distance from the camera.
        /// WorldToScreenPoint gives its current depth as z, and ScreenToWorldPoint maps the mouse x
        /// and y back at that same depth.
        /// </summary>
        private void _OnDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        {

            Vector3 temp = Camera.main.WorldToScreenPoint(washTaskInfo.treat_JJP.transform.position);
            Vector3 _temp = new Vector3(Input.mousePosition.x, Input.mousePosition.y, temp.z);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(_temp);
            washTaskInfo.treat_JJP.transform.position = objPos;

            if (data.pointerEnter == null)
            {
                return;
            }
            // The target is matched by object name, so any object with trigger_YaoPing's name
            // counts. On a match, the bottle tweens to treat_JJP_Pos over 0.5 s and the node
            // succeeds.
            if (data.pointerEnter != null && data.pointerEnter.gameObject.name == washTaskInfo.trigger_YaoPing.name)
            {
                LeanTween.move(washTaskInfo.treat_JJP, washTaskInfo.treat_JJP_Pos, 0.5f);
                isOver = true;
            }
        }
        /// <summary>
        /// A release with no target, or over anything but the trigger, tweens the bottle back to
        /// treat_JiujingpingEnd over 0.5 s. Any exception is caught and logged as a warning instead
        /// of leaving the handler.
        /// </summary>
        private void _OnEnd(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            try
            {
                if (data.pointerEnter == null || data.pointerEnter.gameObject.name != washTaskInfo.trigger_YaoPing.name)
                {
                    LeanTween.move(washTaskInfo.treat_JJP, washTaskInfo.treat_JiujingpingEnd, 0.5f);
                }
            }catch(System.Exception)
            {
                Debug.LogWarning("酒精瓶弹出一个警告  ");
            }
        }
        #endregion
    }
    /// <summary>
    /// Gauze drag node. The gauze follows the pointer, and it is accepted only over trigger_ShaBu
    /// and only once isShaBuAndJJP is true. Then it snaps into place, plays its clip and the node
    /// succeeds half a second later.
    /// </summary>
    private class OperationGauze : ActionNode
    {
        private WashingMachineTaskInfo washingTaskInfo;
        private bool isOver = false;//作为递进条件
        /// <summary>
        /// Filled once in the constructor with the Transforms that GetComponentsInChildren returns
        /// for treat_Ganze. OnStart and OnEnd toggle the layers of that fixed list.
        /// </summary>
        private Transform[] currents;
        /// <summary>
        /// Set to false on the accepted drop. From then on, the drag and release handlers stop
        /// moving the gauze.
        /// </summary>
        private bool isGo = true;
        public OperationGauze(MyBehaviorTree behaviorTree, WashingMachineTaskInfo info) : base(behaviorTree)
        {
            this.washingTaskInfo = info;
            currents = washingTaskInfo.treat_Ganze.GetComponentsInChildren<Transform>();
        }

        /// <summary>
        /// Installs the drag handlers and puts every collected transform on layer 11. It does not
        /// change the touch mask.
        /// </summary>
        protected override void OnStart()
        {
            SetObjDraw(_OnBegin, _OnDraw, _OnEnd);
            for (int i = 0; i < currents.Length; i++)
            {
                currents[i].gameObject.layer = 11;
            }
        }

        /// <summary>
        /// Resets the collected transforms and trigger_ShaBu to layer 0 and detaches the handlers.
        /// </summary>
        protected override void OnEnd()
        {
            for (int i = 0; i < currents.Length; i++)
            {
                currents[i].gameObject.layer = 0;

            }
            washingTaskInfo.trigger_ShaBu.layer = 0;
            SetObjDraw(null, null, null);
        }

        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
        #region 拖拽师徒
        private void SetObjDraw(EventInterface.EventHandler begin, EventInterface.EventHandler draw, EventInterface.EventHandler end)
        {
            EventInterface psyInterface = washingTaskInfo.treat_Ganze.GetComponent<EventInterface>();
            psyInterface.SetDragHandler(begin, draw, end);
        }
        /// <summary>
        /// Same pattern as the bottle: the xiYiJi_UI04 clip plays on clothTaskInfo's AudioSource
        /// only when it is idle.
        /// </summary>
        private void _OnBegin(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            AudioSource audioSourse = washingTaskInfo.gameObject.GetComponent<AudioSource>();
            AudioClip audioClip = SoundName.CreateAudioClip(SoundName.xiYiJi_UI04);
            if (!audioSourse.isPlaying)
            {
                audioSourse.clip = audioClip;
                audioSourse.loop = false;
                audioSourse.Play();
            }
        }
        /// <summary>
        /// While isGo is true, the gauze follows the pointer at its current camera depth, using the
        /// same screen-to-world mapping as the bottle.
        /// </summary>
        private void _OnDraw(GameObject gameObj, PointerEventData data, GameObject obj)
        {
           
            if (isGo)
            {
                Vector3 temp = Camera.main.WorldToScreenPoint(washingTaskInfo.treat_Ganze.transform.position);
                Vector3 _temp = new Vector3(Input.mousePosition.x, Input.mousePosition.y, temp.z);
                Vector3 objPos = Camera.main.ScreenToWorldPoint(_temp);
                washingTaskInfo.treat_Ganze.transform.position = objPos;
                // If the pointer is over nothing, the gauze tweens back to treat_ShabuEnd in 0.2 s
                // and this event ends. A later drag event moves it under the pointer again.
                if (data.pointerEnter == null)
                {
                    LeanTween.move(washingTaskInfo.treat_Ganze, washingTaskInfo.treat_ShabuEnd.transform, 0.2f);
                    return;
                }
                Ray ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit hit;
                // Acceptance uses a separate raycast on TopCameraLayerMask and matches the hit
                // collider by name against trigger_ShaBu.
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.TopCameraLayerMask) && hit.collider != null && hit.collider.name == washingTaskInfo.trigger_ShaBu.name)
                {
                    // Only true after the bottle sequence's last step has run. Until then,
                    // dragging over the trigger does nothing extra.
                    if (isGo && isShaBuAndJJP)
                    {
                        // isGo is cleared first, so later drag and release events neither move the
                        // gauze nor repeat the snap. The clip and isOver follow 0.5 s after the
                        // 0.2 s tween.
                        isGo = false;
                        LeanTween.move(washingTaskInfo.treat_Ganze, washingTaskInfo.treat_Ganze_Pos.transform, 0.2f);
                        LeanTween.delayedCall(0.5f, () => {
                            washingTaskInfo.treat_Ganze.transform.GetChild(0).GetComponent<Animator>().Play("MaoJin@baozha");
                            isOver = true;
                        });
                        // Reparents the gauze directly under the topmost ancestor of its own
                        // hierarchy. Its world position is kept, and later moves of its former
                        // parent no longer carry it.
                        washingTaskInfo.treat_Ganze.transform.SetParent(washingTaskInfo.treat_Ganze.transform.root);
                    }
                }
                
            }

        }
        /// <summary>
        /// While the gauze is still following, a release over nothing or over anything but
        /// trigger_ShaBu tweens it back to treat_ShabuEnd in 0.2 s. Any exception is caught and
        /// logged as a warning.
        /// </summary>
        private void _OnEnd(GameObject gameObj, PointerEventData data, GameObject obj)
        {
            try
            {
                if (isGo)
                {
                    if (data.pointerEnter == null && isGo || data.pointerEnter.name != washingTaskInfo.trigger_ShaBu.name)
                    {
                        LeanTween.move(washingTaskInfo.treat_Ganze, washingTaskInfo.treat_ShabuEnd.transform, 0.2f);
                    }
                }
            }catch (System.Exception)
            {
                Debug.LogWarning("纱布弹出一个警告");
            }
        }
        #endregion
    }
    #endregion


    #region 剧情相关任务
    /// <summary>
    /// 洗衣机任务方法
    /// </summary>
    public static ParentNode WashingMachineInternalStroyTask(MyBehaviorTree bTree, WashingMachineTaskInfo clothTaskInfo)
    {
        // Story variant. It skips the dog and the piano walk and starts at the bedroom door.
        // view_08 is replaced by plain waits, and the scene ends after the treatment without the
        // CameraE ending. It never resets isShaBuAndJJP, so a true value left by an earlier run
        // lets the gauze snap immediately.
        SequenceNode WMTask = new SequenceNode(bTree);

        #region 用到的Animator
        // Animators are looked up as in the full builder; the figure fields must be set in
        // clothTaskInfo before this is called.
        Animator ani_Xiyiji = clothTaskInfo.xiyiji.GetComponent<Animator>();
        Animator ani_AllItem = clothTaskInfo.AllItemEndParent.GetComponent<Animator>();

        Animator ani_DTEZ_v1 = clothTaskInfo.figure_DTEZ_v1.GetComponent<Animator>();
        Animator ani_DTEZ_v2 = clothTaskInfo.figure_DTEZ_v2.GetComponent<Animator>();
        Animator ani_Player1 = clothTaskInfo.figure_WQMM_v1.GetComponent<Animator>();
        Animator ani_DTEZ_end = clothTaskInfo.figure_DTEZ_end.GetComponent<Animator>();
        Animator ani_Player3 = clothTaskInfo.figure_WQMM_end.GetComponent<Animator>();
        #endregion

        #region view_02 
        //view_01 二头儿子走到开始点
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            // The switch to CameraA runs as an immediate step at the start of the sequence rather
            // than through Z_ShotCut.
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraA").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
           
        });
       
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            clothTaskInfo.ani_woshiDoor.Play("kai");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwooddoor);
            ani_DTEZ_v2.Play(DaTouErZiAnim.DuanTuoPan2);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1f);
        // The same bedroom walk and camera_A to camera_B move as in the full builder, joined in
        // one parallel node.
        ParallelAndNode dangerOutToBedroom = new ParallelAndNode(bTree);
        {
            MoveForwardAction moveOut = new MoveForwardAction(
            bTree, clothTaskInfo.figure_DTEZ_v2.transform, clothTaskInfo.path_DTEZ_woShi.GetPathArr(), 0.5f); 
            moveOut.SetStartHandler((ActionNode node, object args) => {
                ani_DTEZ_v2.CrossFade(DaTouErZiAnim.DuanTuoPan, 0.5f);
            });
            moveOut.SetEndHandler((ActionNode node, object args) => {
                ani_DTEZ_v2.CrossFade(DaTouErZiAnim.DuanTuoPan2, 0.5f);
                clothTaskInfo.ani_woshiDoor.Play("guan");
                taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwooddoor);
            });
            dangerOutToBedroom.AddNode(moveOut);
            // view_04  相机转动
            SequenceNode ShotCut = new SequenceNode(bTree);
            taskMethodSingle.Z_ObjMoveAndRotate(bTree, ShotCut, Camera.main.transform, clothTaskInfo.camera_A, clothTaskInfo.camera_B, 1.2f, 5, 5);
            dangerOutToBedroom.AddNode(ShotCut);
        }
        //傻卜和机器人走了过来

        WMTask.AddNode(dangerOutToBedroom);
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing10);
        });
       
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 4.5f);
        //------上衣跑进洗漱筒
        taskMethodSingle.Z_ShotCut(bTree, WMTask, () => {
            // The same cut to CameraC. AllItemStartParent must be active before actionTijiao's
            // start handler reads its children.
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraC").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);
            clothTaskInfo.item_Lanzi.SetActive(true);
            clothTaskInfo.AllItemStartParent.SetActive(true);
            clothTaskInfo.figure_DTEZ_v2.SetActive(false);
        });
        #endregion

        #region view_05 儿子和妻子把衣服丢进去
        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_A = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo);
        // The first of three separate door nodes; each waits for its own gesture.
        WMTask.AddNode(openTheDoor_A);

        // Captured by the lambda below, with fresh values for each call of this builder.
        float m_time = 0;
        float Timer = 0;
        // The same loading logic as the full builder: it succeeds once AllItemStartParent is
        // empty. The hint, toy replay and WanJu timers run alongside.
        ActionNode actionTijiao = new ActionNode(bTree, (ActionNode node, object args) => {

            if (clothTaskInfo.xiyiji_WanJu.childCount <= 2 && clothTaskInfo.xiyiji_WanJu.childCount > 0 && clothTaskInfo.ISqcORjc) //道具动画
            {
                m_time += Time.deltaTime;
                if (m_time >= 3)
                {
                    for (int i = 0; i < clothTaskInfo.xiyiji_WanJu.childCount; i++)
                    {
                        // Index 5 of the child name is its sixth character, so the child names
                        // need at least six characters.
                        if (clothTaskInfo.xiyiji_WanJu.GetChild(i).name.Substring(5, 1) == "1")
                        {
                            clothTaskInfo.xiyiji_WanJu.GetChild(i).GetComponent<Animator>().Play("playAni");
                        }
                    }
                    m_time = 0;
                    clothTaskInfo.xiyijiTong_Det.SetActive(false);
                }
            }
            if (clothTaskInfo.isActiveTouch) //五秒后提示
            {
                Timer += Time.deltaTime;
                if (Timer >= 5)
                {
                    Timer = 0;
                    clothTaskInfo.isActiveTouch = false;
                    clothTaskInfo.guideTouch.SetActive(true);
                }
            }


            if (clothTaskInfo.isActiveAni) //按钮按下
            {
                if (clothTaskInfo.AllItemStartParent.transform.childCount == 2 || clothTaskInfo.item_zuqiu.transform.parent == clothTaskInfo.AllItemStartParent.transform || clothTaskInfo.item_wanjuche.transform.parent == clothTaskInfo.AllItemStartParent.transform)
                {
                    clothTaskInfo.item_zuqiu.GetComponent<Animator>().Play("playAni");
                    clothTaskInfo.item_wanjuche.GetComponent<Animator>().Play("playAni");
                }
                else
                {
                    clothTaskInfo.isActiveAni = false;
                }

            }

            if (clothTaskInfo.AllItemStartParent.transform.childCount <= 0)
            {
                return BTreeState.Success;
            }

            return BTreeState.Running;
        });

        // Raises the drop trigger to layer 12 and the children present at start to layer 11; the
        // end handler resets AllItemEndParent's children.
        actionTijiao.SetStartHandler((ActionNode node, object args) => {

            clothTaskInfo.xiyijiTong_Det.SetActive(true);
            clothTaskInfo.trigger_XiYiJiTong.layer = 12;
            for (int i = 0; i < clothTaskInfo.AllItemStartParent.transform.childCount; i++)
            {
                clothTaskInfo.AllItemStartParent.transform.GetChild(i).gameObject.layer = 11;
            }
        });
        actionTijiao.SetEndHandler((ActionNode node, object args) => {

            clothTaskInfo.xiyijiTong_Det.SetActive(false);
            clothTaskInfo.trigger_XiYiJiTong.layer = 0;
            for (int i = 0; i < clothTaskInfo.AllItemEndParent.transform.childCount; i++)
            {
                clothTaskInfo.AllItemEndParent.transform.GetChild(i).gameObject.layer = 0;
            }
        });
        WMTask.AddNode(actionTijiao);

        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.5f);
        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_B = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo);
        WMTask.AddNode(openTheDoor_B);

        #endregion

        #region view_06 人们走到洗漱筒前 下面的动画 按下 洗衣机    
        //启动洗衣机
        StartMachine machineStart = new StartMachine(bTree, clothTaskInfo);
        // The start button step; the wait after it expects an AudioSource on xiyiji.
        WMTask.AddNode(machineStart);

        // The loop sound is replaced by XiYiJiDiDi for 6.85 s, then the clip is cleared and the
        // button glow restored.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 3, (ActionNode node, object args) => {
            AudioSource selfPlay = clothTaskInfo.xiyiji.GetComponent<AudioSource>();
            selfPlay.Stop();
            selfPlay.clip = null;
            clothTaskInfo.xiyiji_Buttom_bright.SetActive(false);
            ani_AllItem.Play("Default");
            ani_Xiyiji.Play("XiYiJiAnNiu@ShanShuo");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing03);
            selfPlay.clip = SoundName.CreateAudioClip(SoundName.XiYiJiDiDi);
            selfPlay.Play();
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 6.85f, (ActionNode node, object args) => {
            AudioSource selfPlay = clothTaskInfo.xiyiji.GetComponent<AudioSource>();
            selfPlay.Stop();
            selfPlay.clip = null;
            clothTaskInfo.xiyiji_Buttom_bright.SetActive(true);
        });
        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_C = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo); ;
        WMTask.AddNode(openTheDoor_C);
        #endregion

        #region view_07
        taskMethodSingle.Z_ObjMoveAndRotate(bTree, WMTask, Camera.main.transform, clothTaskInfo.camera_C, clothTaskInfo.camera_C1, 1, 2, 3);
        // The hand sequence matches the full builder: tween in over 2 s, clip with root motion
        // off, jerk to Pos2 with the bruise material, then hide.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f, (ActionNode node, object args) => {
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraC1").GetComponent<CameraViewInfo>();
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);
            clothTaskInfo.xiyiji_Hand.layer = 11;
            clothTaskInfo.xiyiji_Hand.SetActive(true);
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.xiyiji_Hand_Pos1, 2);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.GetComponent<Animator>().applyRootMotion = false;
            LeanTween.delayedCall(1.5f, () => {
                taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_DianJi);
                clothTaskInfo.eff_chudian.SetActive(true);
            });

        });
        taskMethodSingle.Z_AnimatorPlay(bTree, WMTask, clothTaskInfo.xiyiji_Hand.GetComponent<Animator>(), "shou_02@BeiDian", "Default");
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.2f, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.GetComponent<Animator>().applyRootMotion = true;
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.xiyiji_Hand_Pos2, 0.1f);
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing12);
            clothTaskInfo.xiyiji_Hand.GetComponent<MeshRenderer>().material = clothTaskInfo.mat_Hand_bruise;
            clothTaskInfo.eff_chudian.SetActive(false);
            clothTaskInfo.eff_maoyan.SetActive(true);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f, (ActionNode node, object args) => {
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.hand_Hide, 2);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.SetActive(false);
            clothTaskInfo.figure_DTEZ_v3.SetActive(true);
            clothTaskInfo.item_Lanzi.SetActive(false);
        });
        #endregion

        #region view_08  机器人从卧室走出 &&  二头儿子开始准备给父亲我把脉
        // Two plain waits, 1 s and 2 s, stand where the full builder has the robot walk-in and its
        // dialogue.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1);
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2);

        taskMethodSingle.Z_ShotCut(bTree, WMTask, () =>
        {
            // This cut also adds the AudioSource that the bottle and gauze drag-begin handlers
            // read.
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);
            clothTaskInfo.xiyiji_Hand.SetActive(false);
            clothTaskInfo.treat_Hand.SetActive(true);
            clothTaskInfo.treat_JJP.SetActive(true);
            clothTaskInfo.gameObject.AddComponent<AudioSource>();
            clothTaskInfo.treat_MuBan.gameObject.SetActive(true);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f);
        //table board comes out

        MoveAction handMove = new MoveAction(
            bTree, clothTaskInfo.treat_Hand.transform, new Vector3[2] { clothTaskInfo.treat_Hand.transform.position, clothTaskInfo.treat_Hand_Pos.position }, 2);
        WMTask.AddNode(handMove);
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing02);
        });


        taskMethodSingle.Z_WaitTime(bTree, WMTask, 4.5f, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing06);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.5f, (ActionNode node, object args) => {
            LeanTween.moveLocalY(clothTaskInfo.treat_MuBan.gameObject, 0, 1);
        });

        // Gauze and bottle branches run in parallel. The gauze gate opens only in the bottle
        // branch's last step.
        ParallelAndNode doMedical = new ParallelAndNode(bTree);

        SequenceNode add = new SequenceNode(bTree);
        //酒精清洗
        OperationBottle operationJJP = new OperationBottle(bTree, clothTaskInfo);
        add.AddNode(operationJJP);

        taskMethodSingle.Z_WaitTime(bTree, add, 1.2f, (ActionNode node, object args) => {
            clothTaskInfo.treat_JJP.GetComponent<Animator>().applyRootMotion = false;
            clothTaskInfo.treat_Ganze.SetActive(true);
        });
        ParallelAndNode add2 = new ParallelAndNode(bTree);
        taskMethodSingle.Z_AnimatorPlay(bTree, add2, clothTaskInfo.treat_JJP.GetComponent<Animator>(), "YanShuiRongQi@TangShangDi");
        taskMethodSingle.Z_WaitTime(bTree, add2, 2.2f, (ActionNode node, object args) => {
            clothTaskInfo.treat_Hand.GetComponent<MeshRenderer>().material = clothTaskInfo.mat_Hand_normal;
        });
        add.AddNode(add2);
        taskMethodSingle.Z_AddToNode(bTree, add, (ActionNode node, object args) => {
            isShaBuAndJJP = true;
            clothTaskInfo.treat_JJP.GetComponent<Animator>().applyRootMotion = true;
            LeanTween.moveLocal(clothTaskInfo.treat_JJP.gameObject, clothTaskInfo.treat_JiujingpingEnd.position, 0.6f);
        });
        //杀菌抹药
        OperationGauze operationSB = new OperationGauze(bTree, clothTaskInfo);
        doMedical.AddNode(operationSB);
        doMedical.AddNode(add);
        WMTask.AddNode(doMedical);
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.0f, (ActionNode node, object args) => {
            LeanTween.moveLocalY(clothTaskInfo.treat_MuBan.gameObject, -1, 0.5f);
        });
        // After the closing sound, a 5 s WaitTimeAction ends the sequence; this builder has no
        // CameraE ending.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 3, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing07);
        });
        WMTask.AddNode(new WaitTimeAction(bTree, 5));
        #endregion
        return WMTask;
    }
    /// <summary>
    /// 创建洗衣服任务
    /// </summary>
    /// <returns></returns>
    public static MyBehaviorTree CreateWashingMachineStroyTask(string storyID= null)
    {
        // Same setup as CreateWashingMachineTask. The inner builder is chosen from storyID when
        // taskInternal starts, not when the tree is created.
        CameraViewInfo targetView = GameObject.Find("Camera All/CameraA0").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(targetView);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        //行为树
        MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode rootNode = new SequenceNode(bTree);

        ActionNode createPathData = new ActionNode(bTree);
        createPathData.SetStartHandler((ActionNode node, object args) => {

            string pathName = "WashingMachineTaskInfo";//节点加载数据
            string resPath = "Task/WashingMachine/" + pathName;
            GameObject pathInst = null;
            // Same synchronous prefab load as the task tree: the rename expects the callback to
            // have already run.
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { resPath }, new Type[1], (resObjArr) => {
                GameObject pathPrefab = resObjArr[0] as GameObject;
                pathInst = GameObject.Instantiate(pathPrefab);
            });
            pathInst.name = pathName;
        });
        rootNode.AddNode(createPathData);

        // Ticks whichever inner sequence the start handler stored in actionArgs and returns its
        // state.
        ActionNode taskInternal = new ActionNode(bTree, (node, args) => {
            ParentNode task = args as ParentNode;
            return task.Update();
        });
        taskInternal.SetStartHandler((ActionNode node, object args) => {
            // Exact string comparison: only "2819" picks the shorter story builder. Anything else,
            // including the default null, picks WashingMachineInternalStroyTask.
            if(storyID == "2819") {
                //加载洗衣机任务
                ParentNode inStoryTask02 = WashingMachineInternalStroy02Task(bTree, WashingMachineTaskInfo.Instance);
                node.actionArgs = inStoryTask02;
            }
            else {
                //加载洗衣机任务
                ParentNode inStoryTask = WashingMachineInternalStroyTask(bTree, WashingMachineTaskInfo.Instance);
                node.actionArgs = inStoryTask;
            }
            
        });
        rootNode.AddNode(taskInternal);

        bTree.SetRootNode(rootNode);

        // The background track is started and stopped the same way as in the task tree.
        bTree.AddStartHandler((MyBehaviorTree tree) =>
        {
            EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
        bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state) =>
        {
            EffectSound.StopSound(SoundName.otherroommusic);
        });
        return bTree;
    }
    /// <summary>
    /// Shortest variant. It starts directly at the machine with the CameraC cut and runs loading,
    /// start button, hand and treatment steps. Its closing waits total 1 + 3 + 2 s with no closing
    /// line. Like the other story builder, it does not reset isShaBuAndJJP.
    /// </summary>
    public static ParentNode WashingMachineInternalStroy02Task(MyBehaviorTree bTree, WashingMachineTaskInfo clothTaskInfo)
    {
        SequenceNode WMTask = new SequenceNode(bTree);

        #region 用到的Animator
        Animator ani_Xiyiji = clothTaskInfo.xiyiji.GetComponent<Animator>();
        Animator ani_AllItem = clothTaskInfo.AllItemEndParent.GetComponent<Animator>();

        Animator ani_DTEZ_v1 = clothTaskInfo.figure_DTEZ_v1.GetComponent<Animator>();
        Animator ani_DTEZ_v2 = clothTaskInfo.figure_DTEZ_v2.GetComponent<Animator>();
        Animator ani_Player1 = clothTaskInfo.figure_WQMM_v1.GetComponent<Animator>();
        Animator ani_DTEZ_end = clothTaskInfo.figure_DTEZ_end.GetComponent<Animator>();
        Animator ani_Player3 = clothTaskInfo.figure_WQMM_end.GetComponent<Animator>();
        #endregion
        #region view_02 
        //开始洗衣机
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            // Runs as an immediate first step: camera, basket and start items are set up before
            // the first door node opens input.
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraC").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);
            clothTaskInfo.item_Lanzi.SetActive(true);
            clothTaskInfo.AllItemStartParent.SetActive(true);
            clothTaskInfo.figure_DTEZ_v2.SetActive(false);
        });

        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_A = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo);
        WMTask.AddNode(openTheDoor_A);
       
        // Fresh timers for this builder's loading node, captured by the lambda below.
        float m_time = 0;
        float Timer = 0;
        // Succeeds when AllItemStartParent is emptied; the timers and flags behave as in the other
        // two copies.
        ActionNode actionTijiao = new ActionNode(bTree, (ActionNode node, object args) => {

            if (clothTaskInfo.xiyiji_WanJu.childCount <= 2 && clothTaskInfo.xiyiji_WanJu.childCount > 0 && clothTaskInfo.ISqcORjc) //道具动画
            {
                m_time += Time.deltaTime;
                if (m_time >= 3)
                {
                    for (int i = 0; i < clothTaskInfo.xiyiji_WanJu.childCount; i++)
                    {
                        if (clothTaskInfo.xiyiji_WanJu.GetChild(i).name.Substring(5, 1) == "1")
                        {
                            clothTaskInfo.xiyiji_WanJu.GetChild(i).GetComponent<Animator>().Play("playAni");
                        }
                    }
                    m_time = 0;
                    clothTaskInfo.xiyijiTong_Det.SetActive(false);
                }
            }
            if (clothTaskInfo.isActiveTouch) //五秒后提示
            {
                Timer += Time.deltaTime;
                if (Timer >= 5)
                {
                    Timer = 0;
                    clothTaskInfo.isActiveTouch = false;
                    clothTaskInfo.guideTouch.SetActive(true);
                }
            }


            if (clothTaskInfo.isActiveAni) //按钮按下
            {
                if (clothTaskInfo.AllItemStartParent.transform.childCount == 2 || clothTaskInfo.item_zuqiu.transform.parent == clothTaskInfo.AllItemStartParent.transform || clothTaskInfo.item_wanjuche.transform.parent == clothTaskInfo.AllItemStartParent.transform)
                {
                    clothTaskInfo.item_zuqiu.GetComponent<Animator>().Play("playAni");
                    clothTaskInfo.item_wanjuche.GetComponent<Animator>().Play("playAni");
                }
                else
                {
                    clothTaskInfo.isActiveAni = false;
                }

            }

            if (clothTaskInfo.AllItemStartParent.transform.childCount <= 0)
            {
                return BTreeState.Success;
            }

            return BTreeState.Running;
        });

        actionTijiao.SetStartHandler((ActionNode node, object args) => {

            clothTaskInfo.xiyijiTong_Det.SetActive(true);
            clothTaskInfo.trigger_XiYiJiTong.layer = 12;
            for (int i = 0; i < clothTaskInfo.AllItemStartParent.transform.childCount; i++)
            {
                clothTaskInfo.AllItemStartParent.transform.GetChild(i).gameObject.layer = 11;
            }
        });
        actionTijiao.SetEndHandler((ActionNode node, object args) => {

            clothTaskInfo.xiyijiTong_Det.SetActive(false);
            clothTaskInfo.trigger_XiYiJiTong.layer = 0;
            for (int i = 0; i < clothTaskInfo.AllItemEndParent.transform.childCount; i++)
            {
                clothTaskInfo.AllItemEndParent.transform.GetChild(i).gameObject.layer = 0;
            }
        });

        WMTask.AddNode(actionTijiao);

        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.5f);
        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_B = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo);
        WMTask.AddNode(openTheDoor_B);

        #endregion

        #region view_06 人们走到洗漱筒前 下面的动画 按下 洗衣机    
        //启动洗衣机
        StartMachine machineStart = new StartMachine(bTree, clothTaskInfo);
        // Start button, then the 3 s and 6.85 s sound steps that reuse xiyiji's AudioSource.
        WMTask.AddNode(machineStart);

        taskMethodSingle.Z_WaitTime(bTree, WMTask, 3, (ActionNode node, object args) => {
            AudioSource selfPlay = clothTaskInfo.xiyiji.GetComponent<AudioSource>();
            selfPlay.Stop();
            selfPlay.clip = null;
            clothTaskInfo.xiyiji_Buttom_bright.SetActive(false);
            ani_AllItem.Play("Default");
            ani_Xiyiji.Play("XiYiJiAnNiu@ShanShuo");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing03);
            selfPlay.clip = SoundName.CreateAudioClip(SoundName.XiYiJiDiDi);
            selfPlay.Play();
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 6.85f, (ActionNode node, object args) => {
            AudioSource selfPlay = clothTaskInfo.xiyiji.GetComponent<AudioSource>();
            selfPlay.Stop();
            selfPlay.clip = null;
            clothTaskInfo.xiyiji_Buttom_bright.SetActive(true);
        });
        //开门动画
        OpenOrCloseDoor_XiYiJi openTheDoor_C = new OpenOrCloseDoor_XiYiJi(bTree, clothTaskInfo); ;
        WMTask.AddNode(openTheDoor_C);
        #endregion

        #region view_07
        taskMethodSingle.Z_ObjMoveAndRotate(bTree, WMTask, Camera.main.transform, clothTaskInfo.camera_C, clothTaskInfo.camera_C1, 1, 2, 3);
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f, (ActionNode node, object args) => {
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraC1").GetComponent<CameraViewInfo>();
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);
            clothTaskInfo.xiyiji_Hand.layer = 11;
            clothTaskInfo.xiyiji_Hand.SetActive(true);
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.xiyiji_Hand_Pos1, 2);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.GetComponent<Animator>().applyRootMotion = false;
            LeanTween.delayedCall(1.5f, () => {
                taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_DianJi);
                clothTaskInfo.eff_chudian.SetActive(true);
            });

        });
        taskMethodSingle.Z_AnimatorPlay(bTree, WMTask, clothTaskInfo.xiyiji_Hand.GetComponent<Animator>(), "shou_02@BeiDian", "Default");
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.2f, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.GetComponent<Animator>().applyRootMotion = true;
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.xiyiji_Hand_Pos2, 0.1f);
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing12);
            clothTaskInfo.xiyiji_Hand.GetComponent<MeshRenderer>().material = clothTaskInfo.mat_Hand_bruise;
            clothTaskInfo.eff_chudian.SetActive(false);
            clothTaskInfo.eff_maoyan.SetActive(true);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f, (ActionNode node, object args) => {
            LeanTween.move(clothTaskInfo.xiyiji_Hand, clothTaskInfo.hand_Hide, 2);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2, (ActionNode node, object args) => {
            clothTaskInfo.xiyiji_Hand.SetActive(false);
            clothTaskInfo.figure_DTEZ_v3.SetActive(true);
            clothTaskInfo.item_Lanzi.SetActive(false);
        });
        #endregion

        #region view_08  机器人从卧室走出 &&  二头儿子开始准备给父亲我把脉
        // A single 2 s wait replaces view_08 before the treatment cut.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 2);

        taskMethodSingle.Z_ShotCut(bTree, WMTask, () =>
        {
            // Adds the AudioSource that the bottle and gauze drag-begin handlers expect on
            // clothTaskInfo.
            CameraViewInfo targetView = GameObject.Find("Camera All/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(targetView);
            targetView.LoadCameraInfo(clothTaskInfo.onlyCamera);
            clothTaskInfo.xiyiji_Hand.SetActive(false);
            clothTaskInfo.treat_Hand.SetActive(true);
            clothTaskInfo.treat_JJP.SetActive(true);
            clothTaskInfo.gameObject.AddComponent<AudioSource>();
            clothTaskInfo.treat_MuBan.gameObject.SetActive(true);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.5f);
        //table board comes out

        MoveAction handMove = new MoveAction(
            bTree, clothTaskInfo.treat_Hand.transform, new Vector3[2] { clothTaskInfo.treat_Hand.transform.position, clothTaskInfo.treat_Hand_Pos.position }, 2);
        WMTask.AddNode(handMove);
        taskMethodSingle.Z_AddToNode(bTree, WMTask, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing02);
        });


        taskMethodSingle.Z_WaitTime(bTree, WMTask, 4.5f, (ActionNode node, object args) => {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiJi_JuQing06);
        });
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 0.5f, (ActionNode node, object args) => {
            LeanTween.moveLocalY(clothTaskInfo.treat_MuBan.gameObject, 0, 1);
        });

        // The treatment block, with the same parallel structure and gauze gate as the other
        // builders.
        ParallelAndNode doMedical = new ParallelAndNode(bTree);

        SequenceNode add = new SequenceNode(bTree);
        //酒精清洗
        OperationBottle operationJJP = new OperationBottle(bTree, clothTaskInfo);
        add.AddNode(operationJJP);

        taskMethodSingle.Z_WaitTime(bTree, add, 1.2f, (ActionNode node, object args) => {
            clothTaskInfo.treat_JJP.GetComponent<Animator>().applyRootMotion = false;
            clothTaskInfo.treat_Ganze.SetActive(true);
        });
        ParallelAndNode add2 = new ParallelAndNode(bTree);
        taskMethodSingle.Z_AnimatorPlay(bTree, add2, clothTaskInfo.treat_JJP.GetComponent<Animator>(), "YanShuiRongQi@TangShangDi");
        taskMethodSingle.Z_WaitTime(bTree, add2, 2.2f, (ActionNode node, object args) => {
            clothTaskInfo.treat_Hand.GetComponent<MeshRenderer>().material = clothTaskInfo.mat_Hand_normal;
        });
        add.AddNode(add2);
        taskMethodSingle.Z_AddToNode(bTree, add, (ActionNode node, object args) => {
            isShaBuAndJJP = true;
            clothTaskInfo.treat_JJP.GetComponent<Animator>().applyRootMotion = true;
            LeanTween.moveLocal(clothTaskInfo.treat_JJP.gameObject, clothTaskInfo.treat_JiujingpingEnd.position, 0.6f);
        });
        //杀菌抹药
        OperationGauze operationSB = new OperationGauze(bTree, clothTaskInfo);
        doMedical.AddNode(operationSB);
        doMedical.AddNode(add);
        WMTask.AddNode(doMedical);
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 1.0f, (ActionNode node, object args) => {
            LeanTween.moveLocalY(clothTaskInfo.treat_MuBan.gameObject, -1, 0.5f);
        });
        // A 3 s wait with no sound, followed by a 2 s WaitTimeAction, before the sequence
        // succeeds.
        taskMethodSingle.Z_WaitTime(bTree, WMTask, 3);
        WMTask.AddNode(new WaitTimeAction(bTree, 2));

        #endregion
        return WMTask;
    }
    #endregion
}

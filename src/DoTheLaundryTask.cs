/*
 * Builds behavior trees for a scripted laundry scene in Unity: both public factories switch to the
 * start camera, instantiate the DoTheLaundryTaskInfo prefab, then build one of three scripted
 * subtrees only when the runner node starts and tick it until it finishes. Each subtree is one
 * SequenceNode whose steps (waits, tweens, camera cuts, voice lines) are appended in running
 * order, mixed with nested ActionNode classes that wait for the player. Six of the seven nested
 * node classes raise their interactive objects to layer 11 or 12 on start and lower them again on
 * end; the seventh waits on a static touch flag. All steps read and write the single
 * DoTheLaundryTaskInfo instance they are given, plus three static bool fields shared by the step
 * builders and the nested nodes. The door step, three loading rounds, then the balcony and hanging
 * steps must stay in this order, because later steps rely on objects and flags that earlier ones
 * set.
 */
using System;

using UnityEngine;

/// <summary>
/// Static factory for the laundry behavior trees. The instance constructor does nothing, and all
/// state lives either in static fields or in the node instances created for each tree.
/// </summary>
public class DoTheLaundryTask
{

    /// <summary>
    /// The single helper instance used by every step builder and by the nested nodes. The Z_
    /// helpers are given the parent node and are called in the order the steps should run.
    /// </summary>
    static TaskMethod taskMethodSingle = TaskMethod.GetInstance();

    public DoTheLaundryTask ( )
    {
    }

    /// <summary>
    /// Builds the full scripted subtree used by CreateDoTheLaundryTask. Its steps are appended to
    /// one SequenceNode in running order, so moving a call moves that step in the scene. The three
    /// Animators are fetched here once and captured by the lambdas below. figuer_WQMM,
    /// figuer_DTEZ_KT and figuer_DTEZ_YT therefore need Animator components when the tree is built,
    /// not just when the steps run.
    /// </summary>
    private static ParentNode CreateDoTheLaundryInternalTask ( MyBehaviorTree bTree , DoTheLaundryTaskInfo clothTaskInfo )
    {
        SequenceNode sequence = new SequenceNode(bTree, string.Empty);
        Animator ani_wqmm = clothTaskInfo.figuer_WQMM.GetComponent<Animator>();
        Animator ani_dtez_KT = clothTaskInfo.figuer_DTEZ_KT.GetComponent<Animator>();
        Animator ani_dtez_YT = clothTaskInfo.figuer_DTEZ_YT.GetComponent<Animator>();
        // The first step plays "kai" on the room door. The 1.5 s wait that follows gives that clip
        // time before the house door step.
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            clothTaskInfo.ani_roomDoor.Play("kai");
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.5f, null);
        // The house door plays "kai" with the visit_openwooddoor sound. The same sound constant is
        // used again when the door plays "guan" at the end of the walk below.
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            clothTaskInfo.houseDoor.Play("kai");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwooddoor);
        });
        // A 1 s wait whose callback starts two independent 1.5 s tweens on the soccer transform: a
        // rotation to (180, 0, 0) and a move of z by -1 from its position at that moment. The tree
        // does not wait on the tweens; the 2 s wait that follows is what covers them.
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, args) =>
        {
            LeanTween.rotate(clothTaskInfo.soccer.gameObject, new Vector3(180f, 0f, 0f), 1.5f);
            LeanTween.moveZ(clothTaskInfo.soccer.gameObject, clothTaskInfo.soccer.position.z - 1f, 1.5f);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 2f, null);
        // DTEZ_KT walks the points of path_DTEZ_2, with 0.8 passed as the speed argument. The
        // start handler switches to the walk animation before the first step of movement.
        MoveForwardAction moveDtezToDoor = new MoveForwardAction(bTree, clothTaskInfo.figuer_DTEZ_KT.transform, clothTaskInfo.path_DTEZ_2.GetPathArr(), 0.8f);
        moveDtezToDoor.SetStartHandler((node, args) =>
        {
            ani_dtez_KT.Play(DaTouErZiAnim.XingZou);
        }, null);
        // On arrival, the house door plays "guan" with the door sound, and the character turns to
        // y 210 over 0.3 s. DaiJiZhaYan is cross-faded only in the tween's completion callback, so
        // the idle begins after the turn rather than during it.
        moveDtezToDoor.SetEndHandler((node, args) =>
        {
            clothTaskInfo.houseDoor.Play("guan");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_openwooddoor);
            LeanTween.rotateY(clothTaskInfo.figuer_DTEZ_KT, 210f, 0.3f).setOnComplete(() =>
            {
                ani_dtez_KT.CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
            });
        }, null);
        sequence.AddNode(moveDtezToDoor);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 0.5f, null);
        ParallelAndNode speak01Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak01Node, ani_dtez_KT, SoundName.xiYiFu_JuQing01);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak01Node, ani_dtez_KT, DaTouErZiAnim.XiuXianDaiJi, DaTouErZiAnim.DaiJiZhaYan, 0f);
        sequence.AddNode(speak01Node);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, args) =>
        {
            openOrClose = false;
            isUpDwon = false;
            LeanTween.delayedCall(1f, () =>
            {
                taskMethodSingle.SetSpeakAndAudioSource(SoundName.xiYiFu_JuQing02, ani_wqmm, 0f);
            });
        });
        // figuer_WQMM walks path_WQMM, possibly while the delayed voice line plays. Its start
        // handler plays "xingzou" by state-name string rather than through a DaTouErZiAnim
        // constant.
        MoveForwardAction moveWqmm = new MoveForwardAction(bTree, clothTaskInfo.figuer_WQMM.transform, clothTaskInfo.path_WQMM.GetPathArr(), 1f);
        moveWqmm.SetStartHandler((node, args) =>
        {
            ani_wqmm.Play("xingzou");
        }, null);
        sequence.AddNode(moveWqmm);
        // The start angles are read from figuer_WQMM.transform.eulerAngles when this line runs
        // during tree building, not when the node starts. The rotation goes from those angles to
        // (0, 45, 0) over 0.5 s, and the end handler cross-fades to "daijizhayan 0".
        RotateAction rotateWqmm = new RotateAction(bTree, clothTaskInfo.figuer_WQMM.transform, clothTaskInfo.figuer_WQMM.transform.eulerAngles, new Vector3(0f, 45f, 0f), 0.5f);
        rotateWqmm.SetEndHandler((node, args) =>
        {
            ani_wqmm.CrossFade("daijizhayan 0", 0.5f);
        }, null);
        sequence.AddNode(rotateWqmm);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.5f, null);
        // This is the second WQMM walk, along path_WQMM_2. Its start handler also turns DTEZ_KT to
        // y 123 over 0.5 s and plays DaiJiZhaYan only when that turn completes, so both characters
        // move at the same time.
        MoveForwardAction moveWqmmOut = new MoveForwardAction(bTree, clothTaskInfo.figuer_WQMM.transform, clothTaskInfo.path_WQMM_2.GetPathArr(), 1f);
        moveWqmmOut.SetStartHandler((node, args) =>
        {
            ani_wqmm.Play("xingzou");
            ani_dtez_KT.Play(DaTouErZiAnim.XingZou);
            LeanTween.rotateY(clothTaskInfo.figuer_DTEZ_KT, 123f, 0.5f).setOnComplete(() =>
            {
                ani_dtez_KT.Play(DaTouErZiAnim.DaiJiZhaYan);
            });
        }, null);
        sequence.AddNode(moveWqmmOut);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 0.5f, null);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)sequence, ani_dtez_KT, SoundName.xiYiFu_JuQing03);
        // DTEZ_KT walks path_DTEZ. The Story01 subtree drives figuer_DTEZ_Story along this same
        // path.
        MoveForwardAction moveDtez = new MoveForwardAction(bTree, clothTaskInfo.figuer_DTEZ_KT.transform, clothTaskInfo.path_DTEZ.GetPathArr(), 0.8f);
        moveDtez.SetStartHandler((node, args) =>
        {
            ani_dtez_KT.Play(DaTouErZiAnim.XingZou);
        }, null);
        moveDtez.SetEndHandler((node, args) =>
        {
            ani_dtez_KT.CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
        }, null);
        sequence.AddNode(moveDtez);
        // Cuts to CameraA1, which is looked up by hierarchy path with GameObject.Find, so renaming
        // anything under Camera-All changes what is found. After the switch, the room door plays
        // "guan" and DTEZ_KT is snapped to viveCameraA1_DTEZ's position and rotation. WQMM is
        // deactivated here and stays hidden until the balcony walk re-activates it.
        taskMethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo cameraView = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
            clothTaskInfo.ani_roomDoor.Play("guan");
            clothTaskInfo.figuer_DTEZ_KT.transform.position = clothTaskInfo.viveCameraA1_DTEZ.position;
            clothTaskInfo.figuer_DTEZ_KT.transform.eulerAngles = clothTaskInfo.viveCameraA1_DTEZ.eulerAngles;
            clothTaskInfo.figuer_WQMM.SetActive(false);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, null);
        ParallelAndNode speak04Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak04Node, ani_dtez_KT, SoundName.xiYiFu_JuQing04);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak04Node, ani_dtez_KT, DaTouErZiAnim.Naotou, DaTouErZiAnim.DaiJiZhaYan, 0f);
        sequence.AddNode(speak04Node);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.2f, null);
        // Cuts to CameraB and rearranges the scene for the machine work. The vive cameras A1/B are
        // toggled, DTEZ_KT is hidden, and good_xiyiji_Old is swapped for ani_Xiyiji, which gets a
        // new AudioSource. washNode later fetches that AudioSource with GetComponent, and the
        // CameraD cut passes it to _OnDestroy, so this AddComponent must run before both.
        taskMethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo cameraView = GameObject.Find("Camera-All/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.viveCamera_A1.SetActive(false);
            clothTaskInfo.viveCamera_B.SetActive(true);
            clothTaskInfo.figuer_DTEZ_KT.SetActive(false);
            clothTaskInfo.good_xiyiji_Old.gameObject.SetActive(false);
            clothTaskInfo.ani_Xiyiji.gameObject.SetActive(true);
            clothTaskInfo.ani_Xiyiji.gameObject.AddComponent<AudioSource>();
            clothTaskInfo.good_LanZi_nk.transform.position = new Vector3(clothTaskInfo.good_LanZi_nk.transform.position.x + 2f, clothTaskInfo.good_LanZi_nk.transform.position.y, clothTaskInfo.good_LanZi_nk.transform.position.z);
            clothTaskInfo.good_LanZi_qs.transform.position = new Vector3(clothTaskInfo.good_LanZi_qs.transform.position.x + 2f, clothTaskInfo.good_LanZi_qs.transform.position.y, clothTaskInfo.good_LanZi_qs.transform.position.z);
            clothTaskInfo.good_LanZi_ss.transform.position = new Vector3(clothTaskInfo.good_LanZi_ss.transform.position.x + 3f, clothTaskInfo.good_LanZi_ss.transform.position.y, clothTaskInfo.good_LanZi_ss.transform.position.z);
        });
        // Calls TurnAppear for every entry of currentDrawGoods, 0.3 s apart. With five items the
        // delays are 0, 0.3, 0.6, 0.9 and 1.2 s; an empty array schedules nothing.
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, args) =>
        {
            float delay = 0f;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                TurnAppear(clothTaskInfo, delay, i);
                delay += 0.3f;
            }
        });
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_JuQing05);
        });
        // Tweens the baskets back by the 2, 2 and 3 units added at the CameraB cut, over 1.5, 1.2
        // and 0.8 s. Each target is read from the basket's x when this callback runs and is passed
        // to moveLocalX.
        taskMethodSingle.Z_WaitTime(bTree, sequence, 3f, (node, args) =>
        {
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_nk.gameObject, clothTaskInfo.good_LanZi_nk.transform.position.x - 2f, 1.5f);
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_qs.gameObject, clothTaskInfo.good_LanZi_qs.transform.position.x - 2f, 1.2f);
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_ss.gameObject, clothTaskInfo.good_LanZi_ss.transform.position.x - 3f, 0.8f);
        });
        // This is the sorting step. Its update only polls clothTaskInfo._index and succeeds when
        // it equals 8; this node never changes _index itself. While the step runs, IsSingleGood is
        // true and every currentDrawGoods object is on layer 11, and the end handler puts them
        // back on layer 0. HangTheClothes tests >= 8, but this test is exact equality.
        ActionNode sortGoodsNode = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo._index == 8)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        sortGoodsNode.SetStartHandler((node, args) =>
        {
            clothTaskInfo.IsSingleGood = true;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                clothTaskInfo.currentDrawGoods[i].layer = 11;
            }
        }, null);
        sortGoodsNode.SetEndHandler((node, args) =>
        {
            clothTaskInfo.IsSingleGood = false;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                clothTaskInfo.currentDrawGoods[i].layer = 0;
            }
        }, null);
        sequence.AddNode(sortGoodsNode);
        // Passes Camera.main with good_Cameras[2] and good_Cameras[3] to Z_ObjMoveAndRotate, so
        // good_Cameras needs at least four entries. The step after it loads the CameraViewInfo on
        // good_Cameras[3] into onlyCamera and switches the flags from IsSingleGood to
        // IsOverallGood.
        taskMethodSingle.Z_ObjMoveAndRotate(bTree, sequence, Camera.main.transform, clothTaskInfo.good_Cameras[2], clothTaskInfo.good_Cameras[3], 1f, 3f, 3f);
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            CameraViewInfo cameraView = clothTaskInfo.good_Cameras[3].GetComponent<CameraViewInfo>();
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.IsSingleGood = false;
            clothTaskInfo.IsOverallGood = true;
        });
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_JuQing06);
        });
        // Runs the door step, then three identical loading rounds. Each XYJLaundryOperation call
        // appends a fresh set of node instances, so per-node fields such as DragXIFBox.isOk start
        // over every round. Only the static flags and the shared info object carry state across
        // rounds.
        OpenOrCloseXYJDoor openDoor = new OpenOrCloseXYJDoor(bTree, clothTaskInfo);
        sequence.AddNode(openDoor);
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        // After the third round, openOrClose is set to false to match the "guanmen" state played
        // here. good_xiyifen and xiYiYe are returned to layer 0.
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, obj) =>
        {
            openOrClose = false;
            clothTaskInfo.ani_Xiyiji.Play("guanmen");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
            clothTaskInfo.good_xiyifen.gameObject.layer = 0;
            clothTaskInfo.xiYiYe.gameObject.layer = 0;
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, null);
        // Cuts to CameraD and deactivates Home_Qiang_Yushi, found by its full scene path. The
        // AudioSource added at the CameraB cut is handed to clothTaskInfo._OnDestroy.
        taskMethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo cameraView = GameObject.Find("Camera-All/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            GameObject.Find("HomeScene/Home/Home_Qiang_Yushi").SetActive(false);
            clothTaskInfo._OnDestroy(clothTaskInfo.ani_Xiyiji.gameObject.GetComponent<AudioSource>());
        });
        ParallelAndNode speak08Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak08Node, ani_dtez_YT, SoundName.xiYiFu_JuQing08);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak08Node, ani_dtez_YT, DaTouErZiAnim.Guzhang, DaTouErZiAnim.DaiJiZhaYan, 0f);
        BalconyTouch balconyTouch = new BalconyTouch(bTree, clothTaskInfo);
        speak08Node.AddNode(balconyTouch);
        sequence.AddNode(speak08Node);
        // Plays "Empty" on good_YTYG's Animator. An identical 1.9 s step follows the second
        // BalconyTouch below.
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.9f, (node, args) =>
        {
            clothTaskInfo.good_YTYG.GetComponent<Animator>().Play("Empty");
        });
        // The hanging step resets _index to 0 and succeeds once eight items are hung. A second
        // BalconyTouch instance then waits for DoTheLaundryTaskTouch.touchGoOn to become false
        // again.
        HangTheClothes hangClothes = new HangTheClothes(bTree, clothTaskInfo);
        sequence.AddNode(hangClothes);
        BalconyTouch balconyTouchAgain = new BalconyTouch(bTree, clothTaskInfo);
        sequence.AddNode(balconyTouchAgain);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.9f, (node, args) =>
        {
            clothTaskInfo.good_YTYG.GetComponent<Animator>().Play("Empty");
        });
        // Slides the three balcony baskets to local x -6, each over 2 s, all started together.
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, args) =>
        {
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziA, -6f, 2f);
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziB, -6f, 2f);
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziC, -6f, 2f);
        });
        ParallelAndNode speak09Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak09Node, ani_dtez_YT, SoundName.xiYiFu_JuQing09);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak09Node, ani_dtez_YT, DaTouErZiAnim.XiuXianDaiJi, DaTouErZiAnim.DaiJiZhaYan, 0f);
        sequence.AddNode(speak09Node);
        // WQMM walks wqmm_Path with 0.5 as the speed argument. The start handler re-activates it,
        // because the CameraA1 cut deactivated it. On arrival it turns to y 120 and cross-fades to
        // "daijizhayan 0" when the turn completes.
        MoveForwardAction moveWqmmBalcony = new MoveForwardAction(bTree, clothTaskInfo.figuer_WQMM.transform, clothTaskInfo.wqmm_Path.GetPathArr(), 0.5f);
        moveWqmmBalcony.SetStartHandler((node, args) =>
        {
            clothTaskInfo.figuer_WQMM.SetActive(true);
            clothTaskInfo.figuer_WQMM.GetComponent<Animator>().Play("xingzou");
        }, null);
        moveWqmmBalcony.SetEndHandler((node, args) =>
        {
            LeanTween.rotateY(clothTaskInfo.figuer_WQMM, 120f, 0.5f).setOnComplete(() =>
            {
                clothTaskInfo.figuer_WQMM.GetComponent<Animator>().CrossFade("daijizhayan 0", 0.2f);
            });
        }, null);
        sequence.AddNode(moveWqmmBalcony);
        ParallelAndNode speak10Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)sequence, clothTaskInfo.figuer_WQMM.GetComponent<Animator>(), SoundName.xiYiFu_JuQing10);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak10Node, clothTaskInfo.figuer_WQMM.GetComponent<Animator>(), "xiuxiandaiji", "daijizhayan 0", 0f);
        sequence.AddNode(speak10Node);
        // Shows awardStart in a 0.5 s wait step and hides it in the following 2.5 s step. These
        // are the last steps, so the subtree finishes once awardStart is hidden.
        taskMethodSingle.Z_WaitTime(bTree, sequence, 0.5f, (node, args) =>
        {
            clothTaskInfo.awardStart.SetActive(true);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 2.5f, (node, args) =>
        {
            clothTaskInfo.awardStart.SetActive(false);
        });
        return sequence;
    }

    /// <summary>
    /// Builds the story subtree used when no story ID is given. From the CameraA1 cut onward it
    /// matches the main subtree, but the opening walk uses figuer_DTEZ_Story instead of
    /// figuer_DTEZ_KT and leaves out the doorway scene with WQMM. It also ends with a 2 s wait
    /// instead of the balcony walk and the award.
    /// </summary>
    private static ParentNode CreateDoTheLaundryInternalStory01Task ( MyBehaviorTree bTree , DoTheLaundryTaskInfo clothTaskInfo )
    {
        SequenceNode sequence = new SequenceNode(bTree, string.Empty);
        Animator ani_dtez_Story = clothTaskInfo.figuer_DTEZ_Story.GetComponent<Animator>();
        Animator ani_dtez_YT = clothTaskInfo.figuer_DTEZ_YT.GetComponent<Animator>();
        // Swaps the character objects before anything moves: figuer_DTEZ_Story is activated and
        // figuer_DTEZ_KT is hidden, so the walk below drives the story figure.
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            clothTaskInfo.ani_roomDoor.Play("kai");
            clothTaskInfo.figuer_DTEZ_Story.SetActive(true);
            clothTaskInfo.figuer_DTEZ_KT.SetActive(false);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.5f, null);
        MoveForwardAction moveDtez = new MoveForwardAction(bTree, clothTaskInfo.figuer_DTEZ_Story.transform, clothTaskInfo.path_DTEZ.GetPathArr(), 0.8f);
        moveDtez.SetStartHandler((node, args) =>
        {
            ani_dtez_Story.Play(DaTouErZiAnim.XingZou);
        }, null);
        moveDtez.SetEndHandler((node, args) =>
        {
            ani_dtez_Story.CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
        }, null);
        sequence.AddNode(moveDtez);
        // This is the same CameraA1 cut as in the main subtree, but it snaps figuer_DTEZ_Story
        // into place instead.
        taskMethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo cameraView = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
            clothTaskInfo.ani_roomDoor.Play("guan");
            clothTaskInfo.figuer_DTEZ_Story.transform.position = clothTaskInfo.viveCameraA1_DTEZ.position;
            clothTaskInfo.figuer_DTEZ_Story.transform.eulerAngles = clothTaskInfo.viveCameraA1_DTEZ.eulerAngles;
            clothTaskInfo.figuer_WQMM.SetActive(false);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, null);
        ParallelAndNode speak04Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak04Node, ani_dtez_Story, SoundName.xiYiFu_JuQing04);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak04Node, ani_dtez_Story, DaTouErZiAnim.Naotou, DaTouErZiAnim.DaiJiZhaYan, 0f);
        sequence.AddNode(speak04Node);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.2f, null);
        // This is the same CameraB rearrangement as in the main subtree, and it hides
        // figuer_DTEZ_Story. The AudioSource added here is the one washNode and the CameraD cut
        // rely on.
        taskMethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo cameraView = GameObject.Find("Camera-All/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.viveCamera_A1.SetActive(false);
            clothTaskInfo.viveCamera_B.SetActive(true);
            clothTaskInfo.figuer_DTEZ_Story.SetActive(false);
            clothTaskInfo.good_xiyiji_Old.gameObject.SetActive(false);
            clothTaskInfo.ani_Xiyiji.gameObject.SetActive(true);
            clothTaskInfo.ani_Xiyiji.gameObject.AddComponent<AudioSource>();
            clothTaskInfo.good_LanZi_nk.transform.position = new Vector3(clothTaskInfo.good_LanZi_nk.transform.position.x + 2f, clothTaskInfo.good_LanZi_nk.transform.position.y, clothTaskInfo.good_LanZi_nk.transform.position.z);
            clothTaskInfo.good_LanZi_qs.transform.position = new Vector3(clothTaskInfo.good_LanZi_qs.transform.position.x + 2f, clothTaskInfo.good_LanZi_qs.transform.position.y, clothTaskInfo.good_LanZi_qs.transform.position.z);
            clothTaskInfo.good_LanZi_ss.transform.position = new Vector3(clothTaskInfo.good_LanZi_ss.transform.position.x + 3f, clothTaskInfo.good_LanZi_ss.transform.position.y, clothTaskInfo.good_LanZi_ss.transform.position.z);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, args) =>
        {
            float delay = 0f;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                TurnAppear(clothTaskInfo, delay, i);
                delay += 0.3f;
            }
        });
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_JuQing05);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 3f, (node, args) =>
        {
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_nk.gameObject, clothTaskInfo.good_LanZi_nk.transform.position.x - 2f, 1.5f);
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_qs.gameObject, clothTaskInfo.good_LanZi_qs.transform.position.x - 2f, 1.2f);
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_ss.gameObject, clothTaskInfo.good_LanZi_ss.transform.position.x - 3f, 0.8f);
        });
        // The sorting wait is identical to the main subtree: it succeeds when _index equals 8,
        // with the goods on layer 11 while it runs.
        ActionNode sortGoodsNode = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo._index == 8)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        sortGoodsNode.SetStartHandler((node, args) =>
        {
            clothTaskInfo.IsSingleGood = true;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                clothTaskInfo.currentDrawGoods[i].layer = 11;
            }
        }, null);
        sortGoodsNode.SetEndHandler((node, args) =>
        {
            clothTaskInfo.IsSingleGood = false;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                clothTaskInfo.currentDrawGoods[i].layer = 0;
            }
        }, null);
        sequence.AddNode(sortGoodsNode);
        taskMethodSingle.Z_ObjMoveAndRotate(bTree, sequence, Camera.main.transform, clothTaskInfo.good_Cameras[2], clothTaskInfo.good_Cameras[3], 1f, 3f, 3f);
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            CameraViewInfo cameraView = clothTaskInfo.good_Cameras[3].GetComponent<CameraViewInfo>();
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.IsSingleGood = false;
            clothTaskInfo.IsOverallGood = true;
        });
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_JuQing06);
        });
        OpenOrCloseXYJDoor openDoor = new OpenOrCloseXYJDoor(bTree, clothTaskInfo);
        sequence.AddNode(openDoor);
        // Three loading rounds, each with its own fresh node instances, exactly as in the main
        // subtree.
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, obj) =>
        {
            openOrClose = false;
            clothTaskInfo.ani_Xiyiji.Play("guanmen");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
            clothTaskInfo.good_xiyifen.gameObject.layer = 0;
            clothTaskInfo.xiYiYe.gameObject.layer = 0;
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, null);
        taskMethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo cameraView = GameObject.Find("Camera-All/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            GameObject.Find("HomeScene/Home/Home_Qiang_Yushi").SetActive(false);
            clothTaskInfo._OnDestroy(clothTaskInfo.ani_Xiyiji.gameObject.GetComponent<AudioSource>());
        });
        ParallelAndNode speak08Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak08Node, ani_dtez_YT, SoundName.xiYiFu_JuQing08);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak08Node, ani_dtez_YT, DaTouErZiAnim.Guzhang, DaTouErZiAnim.DaiJiZhaYan, 0f);
        BalconyTouch balconyTouch = new BalconyTouch(bTree, clothTaskInfo);
        speak08Node.AddNode(balconyTouch);
        sequence.AddNode(speak08Node);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.9f, (node, args) =>
        {
            clothTaskInfo.good_YTYG.GetComponent<Animator>().Play("Empty");
        });
        HangTheClothes hangClothes = new HangTheClothes(bTree, clothTaskInfo);
        sequence.AddNode(hangClothes);
        BalconyTouch balconyTouchAgain = new BalconyTouch(bTree, clothTaskInfo);
        sequence.AddNode(balconyTouchAgain);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.9f, (node, args) =>
        {
            clothTaskInfo.good_YTYG.GetComponent<Animator>().Play("Empty");
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, args) =>
        {
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziA, -6f, 2f);
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziB, -6f, 2f);
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziC, -6f, 2f);
        });
        ParallelAndNode speak09Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak09Node, ani_dtez_YT, SoundName.xiYiFu_JuQing09);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak09Node, ani_dtez_YT, DaTouErZiAnim.XiuXianDaiJi, DaTouErZiAnim.DaiJiZhaYan, 0f);
        sequence.AddNode(speak09Node);
        WaitTimeAction finalWait = new WaitTimeAction(bTree, 2f);
        sequence.AddNode(finalWait);
        return sequence;
    }

    /// <summary>
    /// Builds the subtree for the two listed story IDs. It opens directly on the CameraB setup with
    /// no door or walk scene, and ends like Story01 with a 2 s wait.
    /// </summary>
    private static ParentNode CreateDoTheLaundryInternalStory02Task ( MyBehaviorTree bTree , DoTheLaundryTaskInfo clothTaskInfo )
    {
        SequenceNode sequence = new SequenceNode(bTree, string.Empty);
        Animator ani_dtez_YT = clothTaskInfo.figuer_DTEZ_YT.GetComponent<Animator>();
        // A single first step does what the other subtrees spread over their cuts: it hides WQMM
        // and figuer_DTEZ_Story, switches to CameraB, toggles the vive cameras, swaps in
        // ani_Xiyiji with a new AudioSource and shifts the baskets by 2, 2 and 3.
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            clothTaskInfo.figuer_WQMM.SetActive(false);
            CameraViewInfo cameraView = GameObject.Find("Camera-All/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.viveCamera_A1.SetActive(false);
            clothTaskInfo.viveCamera_B.SetActive(true);
            clothTaskInfo.figuer_DTEZ_Story.SetActive(false);
            clothTaskInfo.good_xiyiji_Old.gameObject.SetActive(false);
            clothTaskInfo.ani_Xiyiji.gameObject.SetActive(true);
            clothTaskInfo.ani_Xiyiji.gameObject.AddComponent<AudioSource>();
            clothTaskInfo.good_LanZi_nk.transform.position = new Vector3(clothTaskInfo.good_LanZi_nk.transform.position.x + 2f, clothTaskInfo.good_LanZi_nk.transform.position.y, clothTaskInfo.good_LanZi_nk.transform.position.z);
            clothTaskInfo.good_LanZi_qs.transform.position = new Vector3(clothTaskInfo.good_LanZi_qs.transform.position.x + 2f, clothTaskInfo.good_LanZi_qs.transform.position.y, clothTaskInfo.good_LanZi_qs.transform.position.z);
            clothTaskInfo.good_LanZi_ss.transform.position = new Vector3(clothTaskInfo.good_LanZi_ss.transform.position.x + 3f, clothTaskInfo.good_LanZi_ss.transform.position.y, clothTaskInfo.good_LanZi_ss.transform.position.z);
        });
        // Same staggered appearance of currentDrawGoods as the other subtrees, 0.3 s apart.
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, args) =>
        {
            float delay = 0f;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                TurnAppear(clothTaskInfo, delay, i);
                delay += 0.3f;
            }
        });
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_JuQing05);
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 3f, (node, args) =>
        {
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_nk.gameObject, clothTaskInfo.good_LanZi_nk.transform.position.x - 2f, 1.5f);
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_qs.gameObject, clothTaskInfo.good_LanZi_qs.transform.position.x - 2f, 1.2f);
            LeanTween.moveLocalX(clothTaskInfo.good_LanZi_ss.gameObject, clothTaskInfo.good_LanZi_ss.transform.position.x - 3f, 0.8f);
        });
        ActionNode sortGoodsNode = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo._index == 8)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        sortGoodsNode.SetStartHandler((node, args) =>
        {
            clothTaskInfo.IsSingleGood = true;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                clothTaskInfo.currentDrawGoods[i].layer = 11;
            }
        }, null);
        sortGoodsNode.SetEndHandler((node, args) =>
        {
            clothTaskInfo.IsSingleGood = false;
            for (int i = 0; i < clothTaskInfo.currentDrawGoods.Length; i++)
            {
                clothTaskInfo.currentDrawGoods[i].layer = 0;
            }
        }, null);
        sequence.AddNode(sortGoodsNode);
        taskMethodSingle.Z_ObjMoveAndRotate(bTree, sequence, Camera.main.transform, clothTaskInfo.good_Cameras[2], clothTaskInfo.good_Cameras[3], 1f, 3f, 3f);
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            CameraViewInfo cameraView = clothTaskInfo.good_Cameras[3].GetComponent<CameraViewInfo>();
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            clothTaskInfo.IsSingleGood = false;
            clothTaskInfo.IsOverallGood = true;
        });
        taskMethodSingle.Z_AddToNode(bTree, sequence, (node, args) =>
        {
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_JuQing06);
        });
        // The door step and three loading rounds follow, unchanged from the other subtrees.
        OpenOrCloseXYJDoor openDoor = new OpenOrCloseXYJDoor(bTree, clothTaskInfo);
        sequence.AddNode(openDoor);
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        XYJLaundryOperation(bTree, sequence, clothTaskInfo);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, obj) =>
        {
            openOrClose = false;
            clothTaskInfo.ani_Xiyiji.Play("guanmen");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
            clothTaskInfo.good_xiyifen.gameObject.layer = 0;
            clothTaskInfo.xiYiYe.gameObject.layer = 0;
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, null);
        taskMethodSingle.Z_ShotCut(bTree, sequence, () =>
        {
            CameraViewInfo cameraView = GameObject.Find("Camera-All/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(cameraView);
            cameraView.LoadCameraInfo(clothTaskInfo.onlyCamera.transform);
            GameObject.Find("HomeScene/Home/Home_Qiang_Yushi").SetActive(false);
            clothTaskInfo._OnDestroy(clothTaskInfo.ani_Xiyiji.gameObject.GetComponent<AudioSource>());
        });
        ParallelAndNode speak08Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak08Node, ani_dtez_YT, SoundName.xiYiFu_JuQing08);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak08Node, ani_dtez_YT, DaTouErZiAnim.Guzhang, DaTouErZiAnim.DaiJiZhaYan, 0f);
        BalconyTouch balconyTouch = new BalconyTouch(bTree, clothTaskInfo);
        speak08Node.AddNode(balconyTouch);
        sequence.AddNode(speak08Node);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.9f, (node, args) =>
        {
            clothTaskInfo.good_YTYG.GetComponent<Animator>().Play("Empty");
        });
        // The hanging step and the second BalconyTouch follow, as in the main subtree.
        HangTheClothes hangClothes = new HangTheClothes(bTree, clothTaskInfo);
        sequence.AddNode(hangClothes);
        BalconyTouch balconyTouchAgain = new BalconyTouch(bTree, clothTaskInfo);
        sequence.AddNode(balconyTouchAgain);
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1.9f, (node, args) =>
        {
            clothTaskInfo.good_YTYG.GetComponent<Animator>().Play("Empty");
        });
        taskMethodSingle.Z_WaitTime(bTree, sequence, 1f, (node, args) =>
        {
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziA, -6f, 2f);
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziB, -6f, 2f);
            LeanTween.moveLocalX(clothTaskInfo.yangtai_LanziC, -6f, 2f);
        });
        ParallelAndNode speak09Node = new ParallelAndNode(bTree, string.Empty);
        taskMethodSingle.SetSpeakAndAudioSource(bTree, (ParentNode)speak09Node, ani_dtez_YT, SoundName.xiYiFu_JuQing09);
        taskMethodSingle.Z_AnimatorPlay(bTree, speak09Node, ani_dtez_YT, DaTouErZiAnim.XiuXianDaiJi, DaTouErZiAnim.DaiJiZhaYan, 0f);
        sequence.AddNode(speak09Node);
        WaitTimeAction finalWait = new WaitTimeAction(bTree, 2f);
        sequence.AddNode(finalWait);
        return sequence;
    }

    /// <summary>
    /// Entry point for the regular run. The camera switch and touch mask happen at call time,
    /// before the tree is ever ticked. The tree itself loads the info prefab in its first node and
    /// builds the subtree only when its second node starts.
    /// </summary>
    public static MyBehaviorTree CreateDoTheLaundryTask ( )
    {
        CameraViewInfo startView = GameObject.Find("Camera-All/CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(startView);
        // Camera.main's touch mask starts as LayerInfo.NullMask for the whole run.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);
        SequenceNode rootSequence = new SequenceNode(bTree, string.Empty);
        // This is the load step. LoadAssetSync gets one asset path and a one-element Type array,
        // and its callback instantiates the first returned object as a GameObject. pathInst.name
        // is set right after the call, so this relies on the callback having run before
        // LoadAssetSync returns. The instance is renamed to exactly "DoTheLaundryTaskInfo" because
        // HangTheClothes finds "DoTheLaundryTaskInfo/CameraD_box" by that path.
        ActionNode loadInfoNode = new ActionNode(bTree, null, null);
        loadInfoNode.SetStartHandler((node, args) =>
        {
            string infoName = "DoTheLaundryTaskInfo";
            string assetPath = "Task/DoTheLaundry/" + infoName;
            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { assetPath }, new Type[1], (UnityEngine.Object[] resObjArr) =>
            {
                GameObject prefab = (GameObject)resObjArr[0];
                pathInst = UnityEngine.Object.Instantiate(prefab);
            });
            pathInst.name = infoName;
        }, null);
        rootSequence.AddNode(loadInfoNode);
        // This is the runner step. Its update forwards to the subtree stored in actionArgs and
        // returns that subtree's state, so the root sequence ends when the subtree does.
        ActionNode runTaskNode = new ActionNode(bTree, (node, args) =>
        {
            ParentNode taskNode = args as ParentNode;
            return taskNode.Update();
        }, null);
        // The subtree is built here rather than when the tree is created, so
        // DoTheLaundryTaskInfo.Instance is read only after the load step has run.
        runTaskNode.SetStartHandler((node, args) =>
        {
            ParentNode taskNode = CreateDoTheLaundryInternalTask(bTree, DoTheLaundryTaskInfo.Instance);
            node.actionArgs = taskNode;
        }, null);
        rootSequence.AddNode(runTaskNode);
        bTree.SetRootNode(rootSequence);
        // Background music starts with the tree. The complete handler stops it whatever state the
        // tree finished with.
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
    /// Story entry point. It is identical to CreateDoTheLaundryTask except that the runner node
    /// picks its subtree from storyID.
    /// </summary>
    public static MyBehaviorTree CreateDoTheLaundryStoryTask ( string storyID = null)
    {
        CameraViewInfo startView = GameObject.Find("Camera-All/CameraA").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(startView);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);
        SequenceNode rootSequence = new SequenceNode(bTree, string.Empty);
        ActionNode loadInfoNode = new ActionNode(bTree, null, null);
        loadInfoNode.SetStartHandler((node, args) =>
        {
            string infoName = "DoTheLaundryTaskInfo";
            string assetPath = "Task/DoTheLaundry/" + infoName;
            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { assetPath }, new Type[1], (UnityEngine.Object[] resObjArr) =>
            {
                GameObject prefab = (GameObject)resObjArr[0];
                pathInst = UnityEngine.Object.Instantiate(prefab);
            });
            pathInst.name = infoName;
        }, null);
        rootSequence.AddNode(loadInfoNode);
        ActionNode runTaskNode = new ActionNode(bTree, (node, args) =>
        {
            ParentNode taskNode = args as ParentNode;
            return taskNode.Update();
        }, null);
        runTaskNode.SetStartHandler((node, args) =>
        {
            // Picks the subtree: null builds Story01, and "08000014" or "4024" each build Story02.
            // A non-null ID that matches neither value assigns nothing to actionArgs in this
            // handler.
            if (storyID != null)
            {
                if (storyID == "08000014")
                {
                    ParentNode taskNode = CreateDoTheLaundryInternalStory02Task(bTree, DoTheLaundryTaskInfo.Instance);
                    node.actionArgs = taskNode;
                }
                else if (storyID == "4024")
                {
                    ParentNode taskNode = CreateDoTheLaundryInternalStory02Task(bTree, DoTheLaundryTaskInfo.Instance);
                    node.actionArgs = taskNode;
                }
            }
            else
            {
                ParentNode taskNode = CreateDoTheLaundryInternalStory01Task(bTree, DoTheLaundryTaskInfo.Instance);
                node.actionArgs = taskNode;
            }
        }, null);
        rootSequence.AddNode(runTaskNode);
        bTree.SetRootNode(rootSequence);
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
    /// Called on every drag frame that hits a hanging trigger. It scans current's children for one
    /// whose name equals the dragged target's name and acts on the first match only. A match hides
    /// the target, moves it to the world origin, reveals the matching child (playing "yifu@gua_Ani"
    /// if it has an Animator) and sets the trigger object's active state to activate. It also plays
    /// "yijia@huang" on the hanger and counts the hang. With no match, nothing changes.
    /// </summary>
    private static void HangingClothesDetection ( Transform current , Transform target , Vector3 initial , GameObject currentLayer , GameObject hanger , Vector3 angle , Vector3 scale , bool activate = false )
    {
        for (int i = 0; i < current.childCount; i++)
        {
            if (current.GetChild(i).name == target.name)
            {
                taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_Guayifu);
                target.gameObject.SetActive(false);
                target.position = Vector3.zero;
                // Renames the item to the matched child's index so its old name no longer matches
                // later checks. Example: a match at child 2 renames it "2".
                target.name = i.ToString();
                current.GetChild(i).gameObject.SetActive(true);
                if (current.GetChild(i).GetComponent<Animator>())
                {
                    current.GetChild(i).GetComponent<Animator>().Play("yifu@gua_Ani");
                }
                currentLayer.SetActive(activate);
                hanger.GetComponent<Animator>().Play("yijia@huang");
                // Each successful hang adds one to the shared counter. HangTheClothes succeeds
                // when it reaches 8.
                DoTheLaundryTaskInfo.Instance._index++;
                return;
            }
        }
    }

    /// <summary>
    /// Gives the dragged item the rotation and local scale of one lyj_Zools reference, picked by
    /// the item's exact name. Both NeiKu names use index 0, both Duanku names use 2, both Txu names
    /// use 4, Renwu_Duanqun_Shen uses 7 and WaZi uses 3. Any other name leaves the item unchanged;
    /// index 7 needs lyj_Zools to hold at least eight entries.
    /// </summary>
    private static void ScaleAlsoRotate ( DoTheLaundryTaskInfo taskInfo , Transform target )
    {
        switch (target.name)
        {
            case "NeiKu_bai":
            case "NeiKu_huang":
                target.localEulerAngles = taskInfo.lyj_Zools[0].eulerAngles;
                target.localScale = taskInfo.lyj_Zools[0].localScale;
                break;
            case "Renwu_Duanku_Qian":
            case "Renwu_Duanku_Shen":
                target.localEulerAngles = taskInfo.lyj_Zools[2].eulerAngles;
                target.localScale = taskInfo.lyj_Zools[2].localScale;
                break;
            case "Renwu_Txu_Qian":
            case "Renwu_Txu_Shen":
                target.localEulerAngles = taskInfo.lyj_Zools[4].eulerAngles;
                target.localScale = taskInfo.lyj_Zools[4].localScale;
                break;
            case "Renwu_Duanqun_Shen":
                target.localEulerAngles = taskInfo.lyj_Zools[7].eulerAngles;
                target.localScale = taskInfo.lyj_Zools[7].localScale;
                break;
            case "WaZi":
                target.localEulerAngles = taskInfo.lyj_Zools[3].eulerAngles;
                target.localScale = taskInfo.lyj_Zools[3].localScale;
                break;
        }
    }

    /// <summary>
    /// Appends one full loading round to sequenceNode. The order is: put clothes in, close, open
    /// the box, drag good_xiyifen or xiYiYe, close the box, press start, fill, wash, drain, reopen,
    /// then drag the clothes out to a basket. Each call creates new node instances, so only the
    /// static flags and the shared info object carry state from one round to the next.
    /// </summary>
    private static void XYJLaundryOperation ( MyBehaviorTree bTree , ParentNode sequenceNode , DoTheLaundryTaskInfo clothTaskInfo )
    {
        PutClothes putClothes = new PutClothes(bTree, clothTaskInfo);
        sequenceNode.AddNode(putClothes);
        // After PutClothes succeeds, the machine plays "guanmen" and openOrClose is set to false
        // to stay in step with it.
        taskMethodSingle.Z_WaitTime(bTree, sequenceNode, 1f, (node, args) =>
        {
            openOrClose = false;
            clothTaskInfo.ani_Xiyiji.Play("guanmen");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
        });
        // Moves good_xiyifenBox to local x -0.0501 over 0.2 s, activates tri_XYJ_Xyf and raises
        // the box to layer 11. The step after DragXIFBox moves the box to -0.03020157 and drops it
        // back to layer 0.
        taskMethodSingle.Z_WaitTime(bTree, sequenceNode, 1f, (node, args) =>
        {
            LeanTween.moveLocalX(clothTaskInfo.good_xiyifenBox.gameObject, -0.0501f, 0.2f);
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_HeKai);
            clothTaskInfo.tri_XYJ_Xyf.SetActive(true);
            clothTaskInfo.good_xiyifenBox.gameObject.layer = 11;
        });
        DragXIFBox dragBox = new DragXIFBox(bTree, clothTaskInfo);
        sequenceNode.AddNode(dragBox);
        // Returns whichever item DragXIFBox dropped, chosen by the static xyyOrxyf it set. False
        // means good_xiyifen, which is turned to z 0 and moved to point_ALL[1]. True means xiYiYe,
        // which is turned to point_ALL[5]'s angles and moved there. These are the rest points
        // DragXIFBox._OnEndDrag uses after a drag released without a drop.
        taskMethodSingle.Z_WaitTime(bTree, sequenceNode, 1.5f, (node, args) =>
        {
            if (!xyyOrxyf)
            {
                clothTaskInfo.eff_xiyifen.SetActive(false);
                LeanTween.rotateZ(clothTaskInfo.good_xiyifen.gameObject, 0f, 0.2f).setOnComplete(() =>
                {
                    LeanTween.move(clothTaskInfo.good_xiyifen.gameObject, clothTaskInfo.point_ALL[1], 0.5f);
                });
            }
            else
            {
                clothTaskInfo.eff_xiYiYe.SetActive(false);
                LeanTween.rotateLocal(clothTaskInfo.xiYiYe.gameObject, clothTaskInfo.point_ALL[5].eulerAngles, 0.2f).setOnComplete(() =>
                {
                    LeanTween.move(clothTaskInfo.xiYiYe.gameObject, clothTaskInfo.point_ALL[5], 0.5f);
                });
            }
        });
        taskMethodSingle.Z_WaitTime(bTree, sequenceNode, 1f, (node, args) =>
        {
            LeanTween.moveLocalX(clothTaskInfo.good_xiyifenBox.gameObject, -0.03020157f, 0.2f);
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_HeGuan);
            clothTaskInfo.good_xiyifenBox.gameObject.layer = 0;
        });
        StartWashingMachine startMachine = new StartWashingMachine(bTree, clothTaskInfo);
        sequenceNode.AddNode(startMachine);
        taskMethodSingle.Z_WaitTime(bTree, sequenceNode, 1f, null);
        // This is the fill step. It starts "XiYiJI@ShuiSheng" and succeeds once the layer-0 state
        // has that name and normalizedTime reaches 0.99, which is 99% through its first play.
        // Until the Animator has entered that state, IsName is false and the node keeps running.
        // The end handler shows bubbleLaundry.
        ActionNode fillWaterNode = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo.ani_Xiyiji.GetCurrentAnimatorStateInfo(0).IsName("XiYiJI@ShuiSheng"))
            {
                if (clothTaskInfo.ani_Xiyiji.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99f)
                {
                    return BTreeState.Success;
                }
            }
            return BTreeState.Running;
        }, null);
        fillWaterNode.SetStartHandler((node, args) =>
        {
            clothTaskInfo.xiyiji_Water.SetActive(true);
            clothTaskInfo.ani_Xiyiji.Play("XiYiJI@ShuiSheng");
        }, null);
        fillWaterNode.SetEndHandler((node, args) =>
        {
            clothTaskInfo.bubbleLaundry.SetActive(true);
        }, null);
        sequenceNode.AddNode(fillWaterNode);
        taskMethodSingle.Z_WaitTime(bTree, sequenceNode, 0.5f, null);
        // The wash step is polled the same way on "XiYiJI@XiYiFu". Its start handler loops the
        // XiYiJiHuangDong clip on the AudioSource added at the CameraB cut. Through delayedCall, 2
        // s later it swaps xiyijiDragObj_Z for xiyijiDragObj_J, the object DragXYJClothing drags.
        // The end handler resets both animators and stops the clip.
        ActionNode washNode = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo.ani_Xiyiji.GetCurrentAnimatorStateInfo(0).IsName("XiYiJI@XiYiFu"))
            {
                if (clothTaskInfo.ani_Xiyiji.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99f)
                {
                    return BTreeState.Success;
                }
            }
            return BTreeState.Running;
        }, null);
        washNode.SetStartHandler((node, args) =>
        {
            clothTaskInfo.ani_Xiyiji.Play("XiYiJI@XiYiFu");
            clothTaskInfo.ani_XiyijiCloth.Play("XiYiJI@YiFuXuanZhuan");
            AudioSource audioSource = clothTaskInfo.ani_Xiyiji.gameObject.GetComponent<AudioSource>();
            audioSource.clip = SoundName.CreateAudioClip(SoundName.XiYiJiHuangDong);
            audioSource.loop = true;
            audioSource.Play();
            LeanTween.delayedCall(2f, () =>
            {
                clothTaskInfo.xiyijiDragObj_Z.SetActive(false);
                clothTaskInfo.xiyijiDragObj_J.SetActive(true);
            });
        }, null);
        washNode.SetEndHandler((node, args) =>
        {
            clothTaskInfo.ani_Xiyiji.Play("empty");
            clothTaskInfo.ani_XiyijiCloth.Play("Empty");
            clothTaskInfo.ani_Xiyiji.gameObject.GetComponent<AudioSource>().Stop();
        }, null);
        sequenceNode.AddNode(washNode);
        taskMethodSingle.Z_WaitTime(bTree, sequenceNode, 0.5f, null);
        // The drain step on "XiYiJI@ShuiJiang" reverses the fill step: bubbleLaundry is hidden
        // when it starts and xiyiji_Water when it finishes.
        ActionNode drainWaterNode = new ActionNode(bTree, (node, args) =>
        {
            if (clothTaskInfo.ani_Xiyiji.GetCurrentAnimatorStateInfo(0).IsName("XiYiJI@ShuiJiang"))
            {
                if (clothTaskInfo.ani_Xiyiji.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.99f)
                {
                    return BTreeState.Success;
                }
            }
            return BTreeState.Running;
        }, null);
        drainWaterNode.SetStartHandler((node, args) =>
        {
            clothTaskInfo.bubbleLaundry.SetActive(false);
            clothTaskInfo.ani_Xiyiji.Play("XiYiJI@ShuiJiang");
        }, null);
        drainWaterNode.SetEndHandler((node, args) =>
        {
            clothTaskInfo.xiyiji_Water.SetActive(false);
            clothTaskInfo.ani_Xiyiji.Play("empty");
        }, null);
        sequenceNode.AddNode(drainWaterNode);
        taskMethodSingle.Z_WaitTime(bTree, sequenceNode, 1f, (node, args) =>
        {
            clothTaskInfo.ani_Xiyiji.Play("kaimen");
            taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
            clothTaskInfo.good_xiyijiButtom.GetComponent<MeshRenderer>().material = clothTaskInfo.mat_xyjButtom_an;
            openOrClose = true;
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_JuQing07);
        });
        DragXYJClothing dragClothing = new DragXYJClothing(bTree, clothTaskInfo);
        sequenceNode.AddNode(dragClothing);
    }

    /// <summary>
    /// Schedules one currentDrawGoods entry to activate after time seconds and play
    /// "XiYiFuTask@YiFuHuXi". index is a method parameter, so each lambda captures its own copy
    /// rather than the caller's shared loop variable.
    /// </summary>
    private static void TurnAppear ( DoTheLaundryTaskInfo clothTaskInfo , float time , int index )
    {
        LeanTween.delayedCall(time, () =>
        {
            clothTaskInfo.currentDrawGoods[index].SetActive(true);
            clothTaskInfo.currentDrawGoods[index].GetComponent<Animator>().Play("XiYiFuTask@YiFuHuXi");
        });
    }

    /// <summary>
    /// Shared door state: true after an open, false after a close. Because it is static, every tree
    /// built by this class and every OpenOrCloseXYJDoor instance reads and writes the same value.
    /// The step builders set it next to each "kaimen" or "guanmen" they play.
    /// </summary>
    static bool openOrClose ;

    static bool isUpDwon ;

    /// <summary>
    /// Records which item the last DragXIFBox drop used: false for good_xiyifen, true for xiYiYe.
    /// DragXIFBox._OnDrag writes it on a drop, and the wait step after DragXIFBox in
    /// XYJLaundryOperation reads it.
    /// </summary>
    static bool xyyOrxyf ;

    /// <summary>
    /// This is the door step. One click on tri_XIJ, or one drag across the two drag colliders in
    /// the right order, toggles openOrClose, plays the matching state and ends the node. While it
    /// runs, a hint state is played once after 3 s, chosen by the current openOrClose.
    /// </summary>
    private class OpenOrCloseXYJDoor : ActionNode
    {
        private DoTheLaundryTaskInfo m_TaskInfo;

        private bool m_IsOver;

        private float timer;

        private bool isLeft;

        private bool isRight;

        /// <summary>
        /// isTime lets the 3 s hint fire only once per instance.
        /// </summary>
        private bool isTime = true;

        public OpenOrCloseXYJDoor ( MyBehaviorTree behaviorTree , DoTheLaundryTaskInfo info ) : base ( behaviorTree , null , null )
        {
            m_TaskInfo = info;
        }

        /// <summary>
        /// Activates tri_XIJ on layer 11 with click and drag handlers and puts both drag colliders
        /// on layer 9. OnEnd clears the handlers, hides tri_XIJ and sets all three objects back to
        /// layer 0.
        /// </summary>
        protected override void OnStart ( )
        {
            m_TaskInfo.tri_XIJ.SetActive(true);
            m_TaskInfo.tri_XIJ.layer = 11;
            EventClickSetting(_OnEventClick, _OnDrag, _OnEndDrag);
            m_TaskInfo.dragLeftLayer.layer = 9;
            m_TaskInfo.dragRightLayer.layer = 9;
        }

        protected override void OnEnd ( )
        {
            m_TaskInfo.tri_XIJ.layer = 0;
            EventClickSetting(null, null, null);
            m_TaskInfo.tri_XIJ.SetActive(false);
            m_TaskInfo.dragLeftLayer.layer = 0;
            m_TaskInfo.dragRightLayer.layer = 0;
        }

        /// <summary>
        /// Adds frame time until it reaches 3 s, then plays "XiYiJI@CloseMenHuXi" if the door is
        /// closed or "XiYiJI@OpenMenHuXi" if it is open, and stops counting. Success is reported on
        /// the first update after a handler sets m_IsOver.
        /// </summary>
        protected override BTreeState OnUpdate ( )
        {
            if (isTime)
            {
                timer += Time.deltaTime;
                if (timer >= 3f)
                {
                    timer = 0f;
                    isTime = false;
                    if (!openOrClose)
                    {
                        m_TaskInfo.ani_Xiyiji.Play("XiYiJI@CloseMenHuXi");
                    }
                    else
                    {
                        m_TaskInfo.ani_Xiyiji.Play("XiYiJI@OpenMenHuXi");
                    }
                }
            }
            if (m_IsOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        /// <summary>
        /// Routes the click handler and the drag and end-drag handlers to tri_XIJ's EventInterface;
        /// the begin-drag slot is always null. Passing nulls detaches them.
        /// </summary>
        private void EventClickSetting ( EventInterface.EventHandler _onClick , EventInterface.EventHandler _drag , EventInterface.EventHandler _end )
        {
            EventInterface eventInterface = m_TaskInfo.tri_XIJ.GetComponent<EventInterface>();
            eventInterface.SetClickHandler(_onClick);
            eventInterface.SetDragHandler((EventInterface.EventHandler)null, _drag, _end);
        }

        /// <summary>
        /// A click toggles the door: closed opens with "kaimen", open closes with "guanmen". Either
        /// way the node ends and the same sound plays.
        /// </summary>
        private void _OnEventClick ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            if (!openOrClose)
            {
                openOrClose = true;
                m_TaskInfo.ani_Xiyiji.Play("kaimen");
                m_IsOver = true;
                taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
            }
            else
            {
                openOrClose = false;
                m_TaskInfo.ani_Xiyiji.Play("guanmen");
                m_IsOver = true;
                taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
            }
        }

        /// <summary>
        /// Raycasts the pointer against LayerInfo.DragLayerMask and records, by collider name,
        /// which drag collider has been touched. Opening needs the right collider first and then
        /// the left while closed; closing needs left then right while open. Example: the door is
        /// closed, the drag touches right (isRight = true) and then left, so the third check sees
        /// isRight and !openOrClose and opens it. Each success clears the flag it used.
        /// </summary>
        private void _OnDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            Ray ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.DragLayerMask))
            {
                if (hit.collider.name == m_TaskInfo.dragLeftLayer.name)
                {
                    isLeft = true;
                }
                if (hit.collider.name == m_TaskInfo.dragRightLayer.name)
                {
                    isRight = true;
                }
                if (hit.collider.name == m_TaskInfo.dragLeftLayer.name && isRight && !openOrClose)
                {
                    isRight = false;
                    openOrClose = true;
                    m_TaskInfo.ani_Xiyiji.Play("kaimen");
                    m_IsOver = true;
                    taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
                }
                if (hit.collider.name == m_TaskInfo.dragRightLayer.name && isLeft && openOrClose)
                {
                    isLeft = false;
                    openOrClose = false;
                    m_TaskInfo.ani_Xiyiji.Play("guanmen");
                    m_IsOver = true;
                    taskMethodSingle.Z_AudioSourcePlay(SoundName.visit_binxiangkaiguan);
                }
            }
        }

        /// <summary>
        /// Clears both touch flags at the end of every drag, so touches from separate drags never
        /// combine.
        /// </summary>
        private void _OnEndDrag ( GameObject gameObj , UnityEngine.EventSystems.PointerEventData data , GameObject obj )
        {
            isLeft = false;
            isRight = false;
        }
    }

    /// <summary>
    /// This is the loading step. It puts lz_YiFuGroup[0..2] on layer 11 and activates tri_XYJ_Pivot
    /// on layer 12, then polls until any of xyj_YiFuGroup[0..2] is active. It never activates those
    /// itself; it only watches them. Both arrays need at least three entries.
    /// </summary>
    private class PutClothes : ActionNode
    {
        private DoTheLaundryTaskInfo m_TaskInfo;

        public PutClothes ( MyBehaviorTree behaviorTree , DoTheLaundryTaskInfo info ) : base ( behaviorTree , null , null )
        {
            m_TaskInfo = info;
        }

        protected override void OnStart ( )
        {
            m_TaskInfo.lz_YiFuGroup[0].layer = 11;
            m_TaskInfo.lz_YiFuGroup[1].layer = 11;
            m_TaskInfo.lz_YiFuGroup[2].layer = 11;
            m_TaskInfo.tri_XYJ_Pivot.layer = 12;
            m_TaskInfo.tri_XYJ_Pivot.SetActive(true);
        }

        protected override void OnEnd ( )
        {
            m_TaskInfo.lz_YiFuGroup[0].layer = 0;
            m_TaskInfo.lz_YiFuGroup[1].layer = 0;
            m_TaskInfo.lz_YiFuGroup[2].layer = 0;
            m_TaskInfo.tri_XYJ_Pivot.layer = 0;
            m_TaskInfo.tri_XYJ_Pivot.SetActive(false);
        }

        protected override BTreeState OnUpdate ( )
        {
            if (m_TaskInfo.xyj_YiFuGroup[0].activeSelf || m_TaskInfo.xyj_YiFuGroup[1].activeSelf || m_TaskInfo.xyj_YiFuGroup[2].activeSelf)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }

    /// <summary>
    /// This is the drag step for good_xiyifen and xiYiYe. Begin-drag picks the object under the
    /// pointer, and each drag frame moves it with the pointer until it reaches tri_XYJ_Xyf. At that
    /// point it tweens into place and the node ends. If the drag is released before that, the item
    /// goes back to its rest point.
    /// </summary>
    private class DragXIFBox : ActionNode
    {
        private DoTheLaundryTaskInfo m_TaskInfo;

        private bool m_IsOver;

        private Transform currentTra;

        /// <summary>
        /// isOk stays true until a drop starts. After that, _OnDrag stops moving the item and
        /// _OnEndDrag skips the return tween. Each round builds a new instance, so it starts true
        /// again every round.
        /// </summary>
        private bool isOk = true;

        public DragXIFBox ( MyBehaviorTree behaviorTree , DoTheLaundryTaskInfo info ) : base ( behaviorTree , null , null )
        {
            m_TaskInfo = info;
        }

        /// <summary>
        /// Raises both items to layer 11, routes drag events through xiYi_supplies and cross-fades
        /// both animators to their "huxi" idle states.
        /// </summary>
        protected override void OnStart ( )
        {
            m_TaskInfo.good_xiyifen.gameObject.layer = 11;
            m_TaskInfo.xiYiYe.gameObject.layer = 11;
            EventDragSetting(_OnBeginDrag, _OnDrag, _OnEndDrag);
            m_TaskInfo.good_xiyifen.GetComponent<Animator>().CrossFade("XiYiFen@HuXi", 0.2f);
            m_TaskInfo.xiYiYe.CrossFade("xiyiye@huxi", 0.2f);
        }

        /// <summary>
        /// Both items go back to layer 0, and tri_XYJ_Xyf is left on layer 25, the layer
        /// _OnBeginDrag gives it.
        /// </summary>
        protected override void OnEnd ( )
        {
            m_TaskInfo.good_xiyifen.gameObject.layer = 0;
            m_TaskInfo.xiYiYe.gameObject.layer = 0;
            m_TaskInfo.tri_XYJ_Xyf.layer = 25;
            EventDragSetting(null, null, null);
        }

        protected override BTreeState OnUpdate ( )
        {
            if (m_IsOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        private void EventDragSetting ( EventInterface.EventHandler begin , EventInterface.EventHandler draw , EventInterface.EventHandler end )
        {
            // Drag events come from the shared xiYi_supplies EventInterface, not from the items
            // themselves, so pointerEnter decides which item moves.
            EventInterface eventInterface = m_TaskInfo.xiYi_supplies;
            eventInterface.SetDragHandler(begin, draw, end);
        }

        /// <summary>
        /// Stores pointerEnter's transform as the dragged item, or returns early if the pointer is
        /// over nothing. It puts tri_XYJ_Xyf on layer 25, lowers the box, stops both idle states
        /// and lowers the item that was not picked. Any name other than good_xiyifen's takes the
        /// xiYiYe branch.
        /// </summary>
        private void _OnBeginDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            try
            {
                if (data.pointerEnter == null)
                {
                    return;
                }
                currentTra = data.pointerEnter.transform;
                m_TaskInfo.tri_XYJ_Xyf.layer = 25;
                m_TaskInfo.good_xiyifenBox.gameObject.layer = 0;
                m_TaskInfo.good_xiyifen.GetComponent<Animator>().CrossFade("Empty", 0.1f);
                m_TaskInfo.xiYiYe.CrossFade("Empty", 0.1f);
                if (currentTra.name == m_TaskInfo.good_xiyifen.name)
                {
                    taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_UI04);
                    m_TaskInfo.xiYiYe.gameObject.layer = 0;
                }
                else
                {
                    taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_UI05);
                    m_TaskInfo.good_xiyifen.gameObject.layer = 0;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// While isOk is true, keeps the item under the mouse at the item's current depth.
        /// WorldToScreenPoint gives its screen z, which is reused for the mouse point before
        /// ScreenToWorldPoint converts back, so the item moves in a plane facing the camera. A
        /// TopCameraLayerMask ray that hits an object named like tri_XYJ_Xyf counts as a drop.
        /// </summary>
        private void _OnDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            try
            {
                if (currentTra != null && isOk)
                {
                    Vector3 screenPos = Camera.main.WorldToScreenPoint(currentTra.position);
                    Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z);
                    Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePos);
                    currentTra.position = worldPos;
                }
                Ray ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.TopCameraLayerMask) && hit.collider.name == m_TaskInfo.tri_XYJ_Xyf.name)
                {
                    // On a drop, isOk turns false at once, so later drag frames stop moving the
                    // item and end-drag skips the return. good_xiyifen tweens to point_ALL[0] and
                    // xiYiYe to point_ALL[4], each then rotating toward that point's angles.
                    // m_IsOver is set when the 0.5 s move ends, before the 0.2 s rotation
                    // finishes.
                    isOk = false;
                    if (currentTra.name == m_TaskInfo.good_xiyifen.name)
                    {
                        xyyOrxyf = false;
                        LeanTween.move(m_TaskInfo.good_xiyifen.gameObject, m_TaskInfo.point_ALL[0], 0.5f).setOnComplete(() =>
                        {
                            LeanTween.rotateZ(m_TaskInfo.good_xiyifen.gameObject, m_TaskInfo.point_ALL[0].eulerAngles.z, 0.2f).setOnComplete(() =>
                            {
                                m_TaskInfo.good_xiyifenBox.gameObject.layer = 11;
                                m_TaskInfo.eff_xiyifen.SetActive(true);
                                m_TaskInfo.xiYiYe.gameObject.layer = 11;
                            });
                            m_IsOver = true;
                        });
                    }
                    else
                    {
                        // For xiYiYe, good_xiyifen is raised back to layer 11 only after a further
                        // 1.5 s delayedCall, once the rotation has completed.
                        xyyOrxyf = true;
                        LeanTween.move(m_TaskInfo.xiYiYe.gameObject, m_TaskInfo.point_ALL[4], 0.5f).setOnComplete(() =>
                        {
                            LeanTween.rotateLocal(m_TaskInfo.xiYiYe.gameObject, m_TaskInfo.point_ALL[4].eulerAngles, 0.2f).setOnComplete(() =>
                            {
                                m_TaskInfo.xiYiYe.gameObject.layer = 11;
                                m_TaskInfo.eff_xiYiYe.SetActive(true);
                                LeanTween.delayedCall(1.5f, () =>
                                {
                                    m_TaskInfo.good_xiyifen.gameObject.layer = 11;
                                });
                            });
                            m_IsOver = true;
                        });
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// If the drag is released without a drop, the item returns to point_ALL[1] or point_ALL[5]
        /// over 0.5 s. The items go back to layer 11 and tri_XYJ_Xyf to layer 0, ready for another
        /// try. Exceptions here are caught and ignored.
        /// </summary>
        private void _OnEndDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            try
            {
                if (isOk)
                {
                    if (currentTra != null && currentTra.name == m_TaskInfo.good_xiyifen.name)
                    {
                        LeanTween.move(m_TaskInfo.good_xiyifen.gameObject, m_TaskInfo.point_ALL[1], 0.5f);
                        m_TaskInfo.good_xiyifenBox.gameObject.layer = 11;
                        m_TaskInfo.xiYiYe.gameObject.layer = 11;
                    }
                    else if (currentTra != null && currentTra.name == m_TaskInfo.xiYiYe.name)
                    {
                        LeanTween.move(m_TaskInfo.xiYiYe.gameObject, m_TaskInfo.point_ALL[5], 0.5f);
                        m_TaskInfo.xiYiYe.gameObject.layer = 11;
                        m_TaskInfo.good_xiyifen.gameObject.layer = 11;
                    }
                    m_TaskInfo.tri_XYJ_Xyf.layer = 0;
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// This is the start-button step. It activates tri_XYJ_Star on layer 11 with a click handler
    /// and plays "XiYiJiAnNiu@HuXi". It succeeds on the first update after an accepted click.
    /// </summary>
    private class StartWashingMachine : ActionNode
    {
        private DoTheLaundryTaskInfo m_TaskInfo;

        private bool m_Isover;

        public StartWashingMachine ( MyBehaviorTree behaviorTree , DoTheLaundryTaskInfo info ) : base ( behaviorTree , null , null )
        {
            m_TaskInfo = info;
        }

        protected override void OnStart ( )
        {
            m_TaskInfo.tri_XYJ_Star.SetActive(true);
            m_TaskInfo.tri_XYJ_Star.layer = 11;
            EventClickSetting(_OnClick);
            m_TaskInfo.ani_Xiyiji.Play("XiYiJiAnNiu@HuXi");
        }

        protected override void OnEnd ( )
        {
            EventClickSetting(null);
            m_TaskInfo.tri_XYJ_Star.SetActive(false);
            m_TaskInfo.tri_XYJ_Star.layer = 0;
        }

        protected override BTreeState OnUpdate ( )
        {
            if (m_Isover)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        private void EventClickSetting ( EventInterface.EventHandler click )
        {
            EventInterface eventInterface = m_TaskInfo.tri_XYJ_Star.GetComponent<EventInterface>();
            eventInterface.SetClickHandler(click);
        }

        /// <summary>
        /// Accepts only clicks whose pointerEnter has the trigger's name. It then plays the switch
        /// state and sound and sets mat_xyjButtom_liang; the reopen step after draining replaces
        /// that material with mat_xyjButtom_an.
        /// </summary>
        private void _OnClick ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            if (data.pointerEnter.name == m_TaskInfo.tri_XYJ_Star.name)
            {
                m_TaskInfo.ani_Xiyiji.Play("XiYiJiAnQuan@KaiGuan");
                taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_KaiGuanxyj);
                m_TaskInfo.good_xiyijiButtom.GetComponent<MeshRenderer>().material = m_TaskInfo.mat_xyjButtom_liang;
                m_Isover = true;
            }
        }
    }

    /// <summary>
    /// This is the unloading step. The player drags xiyijiDragObj_J onto the object named by
    /// xiyijiTrigger. A miss tweens it back to where it stood when the node started; a hit reveals
    /// one of lz_YiFuGroup[3..5] and ends the node.
    /// </summary>
    private class DragXYJClothing : ActionNode
    {
        private DoTheLaundryTaskInfo m_TaskInfo;

        private bool m_IsOver;

        /// <summary>
        /// Position of xiyijiDragObj_J at OnStart, used as the return target after a missed drop.
        /// </summary>
        private Vector3 m_InitialVec;

        private float m_Timer;

        private bool m_IsTime = true;

        public DragXYJClothing ( MyBehaviorTree behaviorTree , DoTheLaundryTaskInfo info ) : base ( behaviorTree , null , null )
        {
            m_TaskInfo = info;
        }

        protected override void OnStart ( )
        {
            m_InitialVec = m_TaskInfo.xiyijiDragObj_J.transform.position;
            EventDragObject(_OnBeginDrag, _OnDrag, _OnEndDrag);
            m_TaskInfo.xiyijiDragObj_J.layer = 11;
            Debug.Log(m_TaskInfo.xiyijiDragObj_J.name);
        }

        /// <summary>
        /// Resets layers and detaches handlers, then sets xiyijiDragObj_Z, xiyijiDragObj_J and
        /// xiyijiTrigger to null on the shared info. Anything that reads those fields afterwards
        /// gets null.
        /// </summary>
        protected override void OnEnd ( )
        {
            m_TaskInfo.xiyijiDragObj_J.layer = 0;
            for (int i = 0; i < m_TaskInfo.xiyijiDragObj_J.transform.childCount; i++)
            {
                m_TaskInfo.xiyijiDragObj_J.transform.GetChild(i).gameObject.layer = 0;
            }
            m_TaskInfo.xiyijiTrigger.layer = 0;
            EventDragObject(null, null, null);
            m_TaskInfo.xiyijiDragObj_Z = null;
            m_TaskInfo.xiyijiDragObj_J = null;
            m_TaskInfo.xiyijiTrigger = null;
        }

        /// <summary>
        /// Plays the basket hint "LanZi@HuXi_Loop" once after 3 s unless a drag has already begun,
        /// because _OnBeginDrag clears m_IsTime.
        /// </summary>
        protected override BTreeState OnUpdate ( )
        {
            if (m_IsTime)
            {
                m_Timer += Time.deltaTime;
                if (m_Timer >= 3f)
                {
                    m_Timer = 0f;
                    m_IsTime = false;
                    m_TaskInfo.kep.GetComponent<Animator>().Play("LanZi@HuXi_Loop");
                }
            }
            if (m_IsOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        /// <summary>
        /// The handlers are attached to the EventInterface on xiyijiDragObj_J itself.
        /// </summary>
        private void EventDragObject ( EventInterface.EventHandler begin , EventInterface.EventHandler drag , EventInterface.EventHandler end )
        {
            EventInterface eventInterface = m_TaskInfo.xiyijiDragObj_J.GetComponent<EventInterface>();
            eventInterface.SetDragHandler(begin, drag, end);
        }

        /// <summary>
        /// Cancels the hint, plays "Default" on kep, and raises xiyijiTrigger and every child of
        /// the dragged object to layer 11 for the drop test.
        /// </summary>
        private void _OnBeginDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            m_IsTime = false;
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_DianJi);
            m_TaskInfo.kep.GetComponent<Animator>().Play("Default");
            m_TaskInfo.xiyijiTrigger.layer = 11;
            for (int i = 0; i < m_TaskInfo.xiyijiDragObj_J.transform.childCount; i++)
            {
                m_TaskInfo.xiyijiDragObj_J.transform.GetChild(i).gameObject.layer = 11;
            }
        }

        /// <summary>
        /// Uses the same fixed-depth follow as DragXIFBox._OnDrag: the object keeps its screen z
        /// while tracking the mouse.
        /// </summary>
        private void _OnDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            Vector3 screenPos = Camera.main.WorldToScreenPoint(m_TaskInfo.xiyijiDragObj_J.transform.position);
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z);
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePos);
            m_TaskInfo.xiyijiDragObj_J.transform.position = worldPos;
        }

        /// <summary>
        /// A drop counts only if the pointer ends over an object with xiyijiTrigger's name; a null
        /// pointerEnter is a miss. On a miss, the 0.25 s return tween lowers the layers again when
        /// it finishes. On a hit, the switch reads xiyijiTrigger's own name: Tri_NeiKu reveals
        /// lz_YiFuGroup[3], Tri_QianSe [4] and Tri_ShenSe [5]. Any other name skips the switch, but
        /// the sound still plays and the node still ends.
        /// </summary>
        private void _OnEndDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            if (data.pointerEnter == null || data.pointerEnter.name != m_TaskInfo.xiyijiTrigger.name)
            {
                LeanTween.move(m_TaskInfo.xiyijiDragObj_J, m_InitialVec, 0.25f).setOnComplete(() =>
                {
                    m_TaskInfo.xiyijiTrigger.layer = 0;
                    for (int i = 0; i < m_TaskInfo.xiyijiDragObj_J.transform.childCount; i++)
                    {
                        m_TaskInfo.xiyijiDragObj_J.transform.GetChild(i).gameObject.layer = 0;
                    }
                });
            }
            else
            {
                switch (m_TaskInfo.xiyijiTrigger.name)
                {
                    case "Tri_NeiKu":
                        m_TaskInfo.kep.GetComponent<Animator>().Play("Default");
                        m_TaskInfo.xiyijiDragObj_J.SetActive(false);
                        m_TaskInfo.lz_YiFuGroup[3].SetActive(true);
                        break;
                    case "Tri_QianSe":
                        m_TaskInfo.kep.GetComponent<Animator>().Play("Default");
                        m_TaskInfo.xiyijiDragObj_J.SetActive(false);
                        m_TaskInfo.lz_YiFuGroup[4].SetActive(true);
                        break;
                    case "Tri_ShenSe":
                        m_TaskInfo.kep.GetComponent<Animator>().Play("Default");
                        m_TaskInfo.xiyijiDragObj_J.SetActive(false);
                        m_TaskInfo.lz_YiFuGroup[5].SetActive(true);
                        break;
                }
                taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
                m_IsOver = true;
            }
        }
    }

    /// <summary>
    /// This is the hanging step. All drags come through the EventInterface on
    /// DoTheLaundryTaskInfo/CameraD_box. Any drag frame that crosses a Tri_Lyj trigger can hang the
    /// item on that hanger, and the node succeeds once the shared _index reaches 8.
    /// </summary>
    private class HangTheClothes : ActionNode
    {
        private DoTheLaundryTaskInfo m_TaskInfo;

        private bool m_IsOver;

        private Transform m_TargetVect;

        private Vector3 m_InitialTras;

        private Ray ray;

        private RaycastHit hit;

        /// <summary>
        /// World rotation and local scale captured at begin-drag and restored after the item tweens
        /// back.
        /// </summary>
        private Vector3 angle = Vector3.zero;

        private Vector3 scale = Vector3.zero;

        public HangTheClothes ( MyBehaviorTree behaviorTree , DoTheLaundryTaskInfo info ) : base ( behaviorTree , null , null )
        {
            m_TaskInfo = info;
        }

        /// <summary>
        /// Resets the shared _index so counting starts at zero for this node. It raises every
        /// basket item to layer 11 and shows tri_LYJGroup from index 1 upward on layer 12; index 0
        /// is left alone here and in OnEnd.
        /// </summary>
        protected override void OnStart ( )
        {
            m_TaskInfo._index = 0;
            EventDragSetting(_OnBeginDrag, _OnDrag, _OnEndDrag);
            for (int i = 0; i < m_TaskInfo.LYJ_LanZiYF_Group.Length; i++)
            {
                m_TaskInfo.LYJ_LanZiYF_Group[i].layer = 11;
            }
            for (int i = 1; i < m_TaskInfo.tri_LYJGroup.Length; i++)
            {
                m_TaskInfo.tri_LYJGroup[i].SetActive(true);
                m_TaskInfo.tri_LYJGroup[i].layer = 12;
            }
        }

        protected override void OnEnd ( )
        {
            EventDragSetting(null, null, null);
            for (int i = 0; i < m_TaskInfo.LYJ_LanZiYF_Group.Length; i++)
            {
                m_TaskInfo.LYJ_LanZiYF_Group[i].layer = 0;
            }
            for (int i = 1; i < m_TaskInfo.tri_LYJGroup.Length; i++)
            {
                m_TaskInfo.tri_LYJGroup[i].SetActive(false);
                m_TaskInfo.tri_LYJGroup[i].layer = 0;
            }
        }

        protected override BTreeState OnUpdate ( )
        {
            if (m_TaskInfo._index >= 8)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        private void EventDragSetting ( EventInterface.EventHandler begin , EventInterface.EventHandler drag , EventInterface.EventHandler end )
        {
            // Looked up by full path on every call. The path only resolves because the load step
            // names the prefab instance exactly DoTheLaundryTaskInfo.
            EventInterface eventInterface = GameObject.Find("DoTheLaundryTaskInfo/CameraD_box").GetComponent<EventInterface>();
            eventInterface.SetDragHandler(begin, drag, end);
        }

        /// <summary>
        /// Ignores the drag if the pointer is over nothing. Otherwise it records the picked
        /// object's position, transform, world rotation and local scale, reshapes it with
        /// ScaleAlsoRotate and puts its first child on layer 11, so the item needs at least one
        /// child.
        /// </summary>
        private void _OnBeginDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            if (data.pointerEnter == null)
            {
                return;
            }
            m_InitialTras = data.pointerEnter.transform.position;
            m_TargetVect = data.pointerEnter.transform;
            angle = m_TargetVect.transform.eulerAngles;
            scale = m_TargetVect.transform.localScale;
            ScaleAlsoRotate(m_TaskInfo, m_TargetVect);
            m_TargetVect.GetChild(0).gameObject.layer = 11;
            taskMethodSingle.Z_AudioSourcePlay(SoundName.xiYiFu_DianJi);
        }

        /// <summary>
        /// Follows the mouse at fixed depth, reapplies ScaleAlsoRotate and raycasts against
        /// InteractTaskLayerMask. Trigger Tri_Lyj_0N maps to hanger LYJ_YF_Group[N-1] and trigger
        /// tri_LYJGroup[N]. Only Tri_Lyj_06 passes true, so its trigger stays active after a hang
        /// while the other five are deactivated. Example: Tri_Lyj_03 checks LYJ_YF_Group[2] and, on
        /// a match, deactivates tri_LYJGroup[3].
        /// </summary>
        private void _OnDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            if (m_TargetVect == null)
            {
                return;
            }
            Vector3 screenPos = Camera.main.WorldToScreenPoint(m_TargetVect.position);
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z);
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePos);
            m_TargetVect.position = worldPos;
            ScaleAlsoRotate(m_TaskInfo, m_TargetVect);
            ray = Camera.main.ScreenPointToRay(data.position);
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.InteractTaskLayerMask))
            {
                switch (hit.collider.name)
                {
                    case "Tri_Lyj_01":
                        HangingClothesDetection(m_TaskInfo.LYJ_YF_Group[0].transform, m_TargetVect, m_InitialTras, m_TaskInfo.tri_LYJGroup[1], m_TaskInfo.LYJ_YF_Group[0], angle, scale, false);
                        break;
                    case "Tri_Lyj_02":
                        HangingClothesDetection(m_TaskInfo.LYJ_YF_Group[1].transform, m_TargetVect, m_InitialTras, m_TaskInfo.tri_LYJGroup[2], m_TaskInfo.LYJ_YF_Group[1], angle, scale, false);
                        break;
                    case "Tri_Lyj_03":
                        HangingClothesDetection(m_TaskInfo.LYJ_YF_Group[2].transform, m_TargetVect, m_InitialTras, m_TaskInfo.tri_LYJGroup[3], m_TaskInfo.LYJ_YF_Group[2], angle, scale, false);
                        break;
                    case "Tri_Lyj_04":
                        HangingClothesDetection(m_TaskInfo.LYJ_YF_Group[3].transform, m_TargetVect, m_InitialTras, m_TaskInfo.tri_LYJGroup[4], m_TaskInfo.LYJ_YF_Group[3], angle, scale, false);
                        break;
                    case "Tri_Lyj_05":
                        HangingClothesDetection(m_TaskInfo.LYJ_YF_Group[4].transform, m_TargetVect, m_InitialTras, m_TaskInfo.tri_LYJGroup[5], m_TaskInfo.LYJ_YF_Group[4], angle, scale, false);
                        break;
                    case "Tri_Lyj_06":
                        HangingClothesDetection(m_TaskInfo.LYJ_YF_Group[5].transform, m_TargetVect, m_InitialTras, m_TaskInfo.tri_LYJGroup[6], m_TaskInfo.LYJ_YF_Group[5], angle, scale, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Every release tweens the item back to its begin-drag position in 0.2 s, then restores
        /// its child's layer, rotation and scale when the tween completes. Any exception raised
        /// while starting the tween is logged as a warning instead of propagating.
        /// </summary>
        private void _OnEndDrag ( GameObject obj , UnityEngine.EventSystems.PointerEventData data , GameObject interObj )
        {
            try
            {
                LeanTween.move(m_TargetVect.gameObject, m_InitialTras, 0.2f).setOnComplete(() =>
                {
                    m_TargetVect.GetChild(0).gameObject.layer = 0;
                    m_TargetVect.transform.eulerAngles = angle;
                    m_TargetVect.transform.localScale = scale;
                });
            }
            catch (Exception)
            {
                Debug.LogWarning("dev:DoTheLaundryTask脚本432行发出一个警告");
            }
        }
    }

    /// <summary>
    /// This is the balcony-touch step. It shows m_TaskInfo.touch, sets the static
    /// DoTheLaundryTaskTouch.touchGoOn to true, and succeeds once that flag is false again. Only
    /// the flag decides, so whatever clears it ends the step; OnEnd hides touch.
    /// </summary>
    private class BalconyTouch : ActionNode
    {
        private DoTheLaundryTaskInfo m_TaskInfo;

        private bool m_IsOver;

        private float timer;

        private bool isTimer = true;

        public BalconyTouch ( MyBehaviorTree behaviorTree , DoTheLaundryTaskInfo info ) : base ( behaviorTree , null , null )
        {
            m_TaskInfo = info;
        }

        protected override void OnStart ( )
        {
            m_TaskInfo.touch.SetActive(true);
            DoTheLaundryTaskTouch.touchGoOn = true;
        }

        protected override void OnEnd ( )
        {
            m_TaskInfo.touch.SetActive(false);
        }

        protected override BTreeState OnUpdate ( )
        {
            if (!DoTheLaundryTaskTouch.touchGoOn)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }
}

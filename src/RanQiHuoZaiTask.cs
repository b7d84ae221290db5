/*
 * Builds and runs a scripted gas-fire safety scene as a behaviour tree of timed, animated and
 * interactive steps. CreateRanQiHuoZaiTask and CreateRanQiHuoZaiTask2 each make a tree whose root
 * sequence first instantiates the scene prefab, then builds the story subtree and updates it every
 * tick until it finishes. The story walks through an idle intro, cooking, dragging the oil can,
 * fetching vegetables, the pot catching fire and a three-way choice panel. Three nested ActionNode
 * classes hang further steps off their own SequenceNode at run time, from drag, tap or button
 * callbacks. All steps share one RanQiHuoZaiTaskInfo, whose flags cookOver, taskComplete, islocal
 * and isScene1 are how the steps and outside code signal each other.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 燃气火灾事故
/// </summary>
public class RanQiHuoZaiTask : MonoBehaviour
{
	/// <summary>
	/// Builds the full story subtree and returns it unstarted. Nodes run in the order they are
	/// appended to RanQiHuoZaiTaskNode, so the position of each AddNode and TaskMethod call in this
	/// method sets the playback order. Camera lookups written directly in the body run now, while
	/// the tree is built. Lookups inside handlers and Z_ShotCut lambdas run only when those steps
	/// execute.
	/// </summary>
	public static ParentNode CreateRanQiZhaoHuoTask(MyBehaviorTree bTree, RanQiHuoZaiTaskInfo ranqihuozaitaskInfo)
    {
        // The transform and Animator are fetched once here, and every lambda below closes over
        // these locals instead of looking them up again.
        Transform datouPosition = ranqihuozaitaskInfo.DaTou.transform;
        Animator datouAni = ranqihuozaitaskInfo.DaTou.GetComponent<Animator>();
        SequenceNode RanQiHuoZaiTaskNode = new SequenceNode(bTree);

        SequenceNode DelayNode = new SequenceNode(bTree);
        TaskMethod.GetInstance().Z_WaitTime(bTree, RanQiHuoZaiTaskNode, 2f);
        // Starts Xiaoming's voice line through SetSpeakAndAudioSource and an idle animation, then
        // holds the sequence for 4 seconds.
        WaitTimeAction _wait = new WaitTimeAction(bTree, 4);
        _wait.SetStartHandler((action, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_xmtalk, ranqihuozaitaskInfo.Xiaoming.GetComponent<Animator>());
            ranqihuozaitaskInfo.Xiaoming.GetComponent<Animator>().Play("xiuxiandaiji");
        });
        DelayNode.AddNode(_wait);

        // DaTouTalk blinks for 3 seconds. His voice line starts in the end handler, so it begins
        // only as this wait finishes and the next wait starts.
        WaitTimeAction _wait3 = new WaitTimeAction(bTree, 3);
        _wait3.SetStartHandler((action, args) =>
        {
            ranqihuozaitaskInfo.DaTouTalk.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        _wait3.SetEndHandler((action, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_dttalk, ranqihuozaitaskInfo.DaTouTalk.GetComponent<Animator>());
        });
        DelayNode.AddNode(_wait3);

        // Plays a nod for the 2 seconds after DaTouTalk's line begins, then returns him to the
        // blinking idle.
        WaitTimeAction _wait2 = new WaitTimeAction(bTree, 2f);
        _wait2.SetStartHandler((action, args) =>
        {
            ranqihuozaitaskInfo.DaTouTalk.GetComponent<Animator>().Play(DaTouErZiAnim.DianTou);
        });
        _wait2.SetEndHandler((action, args) =>
        {
            ranqihuozaitaskInfo.DaTouTalk.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        DelayNode.AddNode(_wait2);

        TaskMethod.GetInstance().Z_WaitTime(bTree, RanQiHuoZaiTaskNode, 1f);
        // Turns Xiaoming in 0.5 seconds while he plays the walk clip. The gate's "kai" clip starts
        // only after the turn, so it opens before he walks off.
        RotateAction _rotate = new RotateAction(bTree, ranqihuozaitaskInfo.Xiaoming, ranqihuozaitaskInfo.Xiaoming.position, new Vector3(0, -40, 0), 0.5f);
        _rotate.SetStartHandler((action, args) =>
        {
            ranqihuozaitaskInfo.Xiaoming.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        _rotate.SetEndHandler((action, args) =>
        {
            ranqihuozaitaskInfo.gate.GetComponent<Animator>().Play("kai");
        });
        DelayNode.AddNode(_rotate);

        MoveForwardAction _move = new MoveForwardAction(bTree, ranqihuozaitaskInfo.Xiaoming, ranqihuozaitaskInfo.xm_splineInfo.GetPathArr(), 0.5f);
        _move.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.Xiaoming.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
        });
        _move.SetEndHandler((action, args) =>
        {
            ranqihuozaitaskInfo.gate.GetComponent<Animator>().Play("guan");
        });
        DelayNode.AddNode(_move);

        // LeanTween turns DaTouTalk over 1 second, matching this wait's length. The tween runs by
        // itself, so the wait only keeps the next step from starting until the turn ends.
        WaitTimeAction _wait4 = new WaitTimeAction(bTree, 1f);
        _wait4.SetStartHandler((action, args) =>
        {
            ranqihuozaitaskInfo.DaTouTalk.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
            LeanTween.rotate(ranqihuozaitaskInfo.DaTouTalk.gameObject, new Vector3(0, -160, 0), 1f);

        });
        DelayNode.AddNode(_wait4);

        WaitTimeAction _wait5 = new WaitTimeAction(bTree, 2f);
        _wait5.SetStartHandler((action, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_duzihaoer, ranqihuozaitaskInfo.DaTouTalk.GetComponent<Animator>());
            ranqihuozaitaskInfo.DaTouTalk.GetComponent<Animator>().Play(DaTouErZiAnim.Sikao);
        });
        DelayNode.AddNode(_wait5);

        // The last 4-second idle of the intro. Its end handler only logs, so all visible state
        // here comes from the start handler.
        WaitTimeAction _wait6 = new WaitTimeAction(bTree, 4);
        _wait6.SetStartHandler((action, args) =>
        {
            ranqihuozaitaskInfo.DaTouTalk.GetComponent<Animator>().Play(DaTouErZiAnim.DaiJiZhaYan);
        });

        _wait6.SetEndHandler((action, args) =>
        {
            Debug.Log("执行结束");
        });
        DelayNode.AddNode(_wait6);

        // Appending DelayNode here puts the whole intro after the two waits that were already
        // added to the root.
        RanQiHuoZaiTaskNode.AddNode(DelayNode);

        // This lambda hides both intro characters and switches to CameraA. Because GameObject.Find
        // runs inside the lambda, "Camera/CameraA" must exist and be active when this step runs,
        // or GetComponent is called on null.
        TaskMethod.GetInstance().Z_ShotCut(bTree, RanQiHuoZaiTaskNode, () => {
            ranqihuozaitaskInfo.DaTouTalk.gameObject.SetActive(false);
            ranqihuozaitaskInfo.Xiaoming.gameObject.SetActive(false);
            CameraViewInfo camera0 = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera0);
        });

        // KaiShiZhaZhi is the cooking setup: DaTou walks to the stove, scratches his head, turns,
        // shows the cook icon and puts on the cook outfit.
        SequenceNode KaiShiZhaZhi = new SequenceNode(bTree);

        MoveForwardAction datouMoveForward = new MoveForwardAction(bTree, datouPosition, ranqihuozaitaskInfo.splineInfo.GetPathArr(), 0.8f);
        datouMoveForward.SetStartHandler((node, args) =>
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        datouMoveForward.SetEndHandler((node, args) =>
        {
            ranqihuozaitaskInfo.DaTou.rotation = Quaternion.Euler(new Vector3(0, -90f, 0));
        });
        KaiShiZhaZhi.AddNode(datouMoveForward);

        // Starts voice line juqing001 with the head-scratch clip and holds for 5 seconds.
        WaitTimeAction _wait8 = new WaitTimeAction(bTree, 5);
        _wait8.SetStartHandler((action, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_juqing001, datouAni);
            datouAni.Play(DaTouErZiAnim.Naotou);
        });
        KaiShiZhaZhi.AddNode(_wait8);

        // Turns DaTou from yaw -90 to yaw 40 over 0.5 seconds with the walk clip, then returns him
        // to the blinking idle.
        RotateAction _rotate2 = new RotateAction(bTree, datouPosition, new Vector3(0, -90, 0), new Vector3(0, 40f, 0), 0.5f);
        
        _rotate2.SetStartHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        _rotate2.SetEndHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        KaiShiZhaZhi.AddNode(_rotate2);

        TaskMethod.GetInstance().Z_WaitTime(bTree, KaiShiZhaZhi, 1f);

        // Cookikon is visible for exactly the 2 seconds of this wait. It is switched on by the
        // start handler and off by the end handler.
        WaitTimeAction _wait10 = new WaitTimeAction(bTree, 2f);
        _wait10.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.Cookikon.gameObject.SetActive(true);
        });
        _wait10.SetEndHandler((action, args) =>
        {
            ranqihuozaitaskInfo.Cookikon.gameObject.SetActive(false);
        });
        KaiShiZhaZhi.AddNode(_wait10);

        WaitTimeAction _wait9 = new WaitTimeAction(bTree, 2.333f);
        _wait9.SetStartHandler((action, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_juqing001_1, datouAni);
            datouAni.Play(DaTouErZiAnim.XiuXianDaiJi);
            ranqihuozaitaskInfo.DaTouCap.gameObject.SetActive(true);
            datouPosition.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = ranqihuozaitaskInfo.datouerzi_Material_Cook;
        });
        _wait9.SetEndHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        KaiShiZhaZhi.AddNode(_wait9);

        TaskMethod.GetInstance().Z_WaitTime(bTree, KaiShiZhaZhi, 3f);

        // The cooking setup runs as a single root step after the intro shot change.
        RanQiHuoZaiTaskNode.AddNode(KaiShiZhaZhi);

        TaskMethod.GetInstance().Z_ShotCut(bTree, RanQiHuoZaiTaskNode, () =>
        {
            CameraViewInfo camera1 = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera1);
        });

        {
            // timer is captured by the _stretch lambda and keeps its value between ticks, so it
            // counts real time across frames for this one node.
            float timer = 0f;
            bool ar = false;
            // ToolNode holds the drag interaction (Cook) and the hint pulse (_stretch) as children
            // of one ParallelAndNode.
            ParallelAndNode ToolNode = new ParallelAndNode(bTree);
            Cook _cook = new Cook(bTree, ranqihuozaitaskInfo);
            ToolNode.AddNode(_cook);

            // Adds Time.deltaTime on each update. Once the total reaches 5 seconds and the can has
            // not been grabbed, it replays "youhu@daxiao" and resets to 0, so the hint repeats
            // about every 5 seconds. The node succeeds as soon as Cook.isEnter becomes true, which
            // is set when a drag begins on the can.
            ActionNode _stretch = new ActionNode(bTree, (node, arg) =>
            {
                timer += Time.deltaTime;
                if (timer >= 5 && _cook.isEnter == false)
                {
                    timer = 0;
                    ranqihuozaitaskInfo.oilcan.GetComponent<Animator>().Play("youhu@daxiao");
                }
                if (_cook.isEnter == true)
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });
            ToolNode.AddNode(_stretch);

            RanQiHuoZaiTaskNode.AddNode(ToolNode);
        }

        // A 1.5-second wait with no handlers. It only adds a pause after the interaction.
        WaitTimeAction finish = new WaitTimeAction(bTree, 1.5f);
        RanQiHuoZaiTaskNode.AddNode(finish);

        SequenceNode _GetVegetablesNode = new SequenceNode(bTree);

        // These lookups run at build time, so CameraB and CameraC must be findable as soon as this
        // method is called, not only when the camera move plays.
        CameraViewInfo camMove_cameraB = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
        CameraViewInfo camMove_cameraC = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
        // The move time is distance divided by 0.6, so the camera travels at 0.6 units per second.
        // For example, cameras 3 units apart give a 5-second move.
        float CameraIceMove_time = Vector3.Distance(camMove_cameraB.transform.position, camMove_cameraC.transform.position) / 0.6f;
        MoveCameraAction _CameraMove = new MoveCameraAction(bTree, Camera.main.transform, camMove_cameraB.camera, camMove_cameraC.camera, CameraIceMove_time);
        _CameraMove.SetEndHandler((node, args) =>
        {
            Debug.Log("我去冰箱找找有什么蔬菜可以用");
        });
        _GetVegetablesNode.AddNode(_CameraMove);
        RanQiHuoZaiTaskNode.AddNode(_GetVegetablesNode);

        // This overload takes the tree and the root sequence, so it places the juqing002 line into
        // the sequence between the camera move and DaTou's walk. It does not play the line now.
        TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree, RanQiHuoZaiTaskNode, datouAni, SoundName.taskranqisound_juqing002);

        // DaTou walks along splineInfoBx and settles into the blinking idle when the path ends.
        MoveForwardAction datou_MoveToBingXiang = new MoveForwardAction(bTree, datouPosition, ranqihuozaitaskInfo.splineInfoBx.GetPathArr(), 0.5f);
        datou_MoveToBingXiang.SetStartHandler((node, args) =>
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        datou_MoveToBingXiang.SetEndHandler((node, args) =>
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        RanQiHuoZaiTaskNode.AddNode(datou_MoveToBingXiang);


        SequenceNode _ReturnNode = new SequenceNode(bTree);

        CameraViewInfo camMove_cameraC2 = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
        CameraViewInfo camMove_cameraB2 = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
        float CameraBackMove_time = Vector3.Distance(camMove_cameraC2.transform.position, camMove_cameraB2.transform.position) / 0.6f;
        MoveCameraAction _CameraBackMove = new MoveCameraAction(bTree, Camera.main.transform, camMove_cameraC2.camera, camMove_cameraB2.camera, CameraBackMove_time);
        _CameraBackMove.SetEndHandler((node, args) =>
        {
            Debug.Log("拉回原来的位置");
        });
        _ReturnNode.AddNode(_CameraBackMove);
        RanQiHuoZaiTaskNode.AddNode(_ReturnNode);

        // BaoBianNode builds up the pot fire over 9.5 seconds. With t as its start: the clock
        // sound and pot-effect child 1 at t, child 2 at t+2, child 3 and the fire sound at t+4.5,
        // the juqing003 line at t+7, and the clock hidden at t+9.5.
        SequenceNode BaoBianNode = new SequenceNode(bTree);

        WaitTimeAction _wait12 = new WaitTimeAction(bTree, 2f);
        _wait12.SetStartHandler((node, args) =>
        {
            AudioClip clip = SoundName.CreateAudioClip(SoundName.zhongbiao);
            // The clip is played at the main camera's position with volume 7. The later clips use
            // volume 1.
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 7f);
            ranqihuozaitaskInfo.zhongbiao.gameObject.SetActive(true);
            // The move and the rotate both take 0.5 seconds, so the clock arrives at
            // zhongbiaoTarget's position and rotation together.
            LeanTween.move(ranqihuozaitaskInfo.zhongbiao.gameObject, ranqihuozaitaskInfo.zhongbiaoTarget.position, 0.5f);
            LeanTween.rotate(ranqihuozaitaskInfo.zhongbiao.gameObject, ranqihuozaitaskInfo.zhongbiaoTarget.rotation.eulerAngles, 0.5f);
            ranqihuozaitaskInfo.PotEffect.GetChild(1).gameObject.SetActive(true);
        });
        BaoBianNode.AddNode(_wait12);

        WaitTimeAction _wait13 = new WaitTimeAction(bTree, 2.5f);
        _wait13.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.PotEffect.GetChild(2).gameObject.SetActive(true);
            Debug.Log("油锅中度冒烟持续了2.5s");
        });
        BaoBianNode.AddNode(_wait13);

        WaitTimeAction _wait11 = new WaitTimeAction(bTree, 2.5f);
        _wait11.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.PotEffect.GetChild(3).gameObject.SetActive(true);
            AudioClip clip1 = SoundName.CreateAudioClip(SoundName.taskranqisound_zhaohuo);
            AudioSource.PlayClipAtPoint(clip1, Camera.main.transform.position, 1f);
            Debug.Log("油锅起火,2.5s后开始重度冒烟");
        });
        _wait11.SetEndHandler((action, args) =>
        {
            // Sends the clock to a fixed world position and rotation when this wait ends. These
            // coordinates are not tied to any scene object.
            LeanTween.move(ranqihuozaitaskInfo.zhongbiao.gameObject, new Vector3(-1.28f, 0.998f, -5.773f), 0.5f);
            LeanTween.rotate(ranqihuozaitaskInfo.zhongbiao.gameObject, new Vector3(-10.9f, 107.8f, 0f), 0.5f);
        });
        BaoBianNode.AddNode(_wait11);

        WaitTimeAction _wait14 = new WaitTimeAction(bTree, 2.5f);
        _wait14.SetStartHandler((node, args) =>
        {
            AudioClip clip2 = SoundName.CreateAudioClip(SoundName.taskranqisound_juqing003);
            AudioSource.PlayClipAtPoint(clip2, Camera.main.transform.position, 1f);
        });
        _wait14.SetEndHandler((action, args) =>
        {
            // The clock is hidden when the last wait of this block ends, 2.5 seconds after it was
            // sent to the fixed position.
            ranqihuozaitaskInfo.zhongbiao.gameObject.SetActive(false);
        });
        BaoBianNode.AddNode(_wait14);
        RanQiHuoZaiTaskNode.AddNode(BaoBianNode);

        SequenceNode choseNode = new SequenceNode(bTree);

        // Shows the SaveOneself panel and its sound, then waits 1 second before ChooseScene
        // starts.
        WaitTimeAction popUI= new WaitTimeAction(bTree, 1f);
        popUI.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.SaveOneself.gameObject.SetActive(true);
            AudioClip clip = SoundName.CreateAudioClip(SoundName.taskranqisound_chahuaUi);
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 1f);
            Debug.Log("弹UI自救");
        });
        choseNode.AddNode(popUI);
       
        // ChooseScene wires the panel's three buttons in its constructor, so the listeners are
        // attached now, while the tree is built, not when the node starts.
        ChooseScene _chooseScene = new ChooseScene(bTree, ranqihuozaitaskInfo);
        choseNode.AddNode(_chooseScene);

        RanQiHuoZaiTaskNode.AddNode(choseNode);

        // Resets the room after the choice: switches to CameraD, restores the wallpaper and
        // DaTou's normal material, hides DaTou, shows Xiaotoubaba, and clears every pot effect and
        // the fire.
        TaskMethod.GetInstance().Z_ShotCut(bTree, RanQiHuoZaiTaskNode, () =>
        {
            CameraViewInfo camera3 = GameObject.Find("Camera/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera3);

            ranqihuozaitaskInfo.wallpaper.GetComponent<MeshRenderer>().material = ranqihuozaitaskInfo.wallpaper_mat;
            datouPosition.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = ranqihuozaitaskInfo.datouerzi_Material;
            datouPosition.gameObject.SetActive(false);
            ranqihuozaitaskInfo.Xiaotoubaba.gameObject.SetActive(true);

            // The loop walks every child of the oil can's parent's child 1 and deactivates it.
            // Each stage turned on in BaoBianNode goes off here, whatever the number of children.
            for (int i = 0; i < ranqihuozaitaskInfo.oilcan.parent.transform.GetChild(1).childCount; i++)//遍历油锅诱发的特效
            {
                ranqihuozaitaskInfo.oilcan.parent.transform.GetChild(1).GetChild(i).gameObject.SetActive(false);
            }
            ranqihuozaitaskInfo.fireEffect.gameObject.SetActive(false);
        });

        // Shows DaTouBruise for a 1-second pause before the closing dialogue.
        WaitTimeAction _wait15 = new WaitTimeAction(bTree, 1f);
        _wait15.SetStartHandler((node, args) =>
        {
            Debug.Log("囧态展示");
            ranqihuozaitaskInfo.DaToubruise.gameObject.SetActive(true);
        });
        RanQiHuoZaiTaskNode.AddNode(_wait15);
        // From here the closing dialogue alternates between Xiaotoubaba and DaTouBruise. Each
        // wait's length is how long the next line is held back.
        WaitTimeAction _wait18 = new WaitTimeAction(bTree, 4.333f);
        _wait18.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.Xiaotoubaba.GetComponent<Animator>().Play("Motou");
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_xtbbtalk, ranqihuozaitaskInfo.Xiaotoubaba.GetComponent<Animator>());
        });
        _wait18.SetEndHandler((node, args) =>
        {
            ranqihuozaitaskInfo.Xiaotoubaba.GetComponent<Animator>().Play("daiji");
        });
        RanQiHuoZaiTaskNode.AddNode(_wait18);
        // DaTouBruise says the sorry line with the Wulian clip for 4.07 seconds. The end handler
        // is empty.
        WaitTimeAction _wait17 = new WaitTimeAction(bTree, 4.07f);
        _wait17.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_xtezsorry, ranqihuozaitaskInfo.DaToubruise.GetComponent<Animator>());
            ranqihuozaitaskInfo.DaToubruise.GetComponent<Animator>().Play(DaTouErZiAnim.Wulian);
        });
        _wait17.SetEndHandler((node, args) =>
        {
        });
        RanQiHuoZaiTaskNode.AddNode(_wait17);

        WaitTimeAction _wait19 = new WaitTimeAction(bTree, 5f);
        _wait19.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_xtbbtalk_02, ranqihuozaitaskInfo.Xiaotoubaba.GetComponent<Animator>());
        });
        RanQiHuoZaiTaskNode.AddNode(_wait19);
        // The final 3-second line. When this wait ends, the root sequence has no steps left.
        WaitTimeAction _wait16 = new WaitTimeAction(bTree, 3f);
        _wait16.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_wozhidaole, ranqihuozaitaskInfo.DaToubruise.GetComponent<Animator>());
        });
        RanQiHuoZaiTaskNode.AddNode(_wait16);
        return RanQiHuoZaiTaskNode;
    }

    /// <summary>
    /// Creates the runnable tree. Calling it at once switches the view to CameraA0 and sets the
    /// touch mask to NullMask. The mask stays that way until Cook.OnStart sets InteractLayerMask,
    /// so nothing can be touched before the oil-can step.
    /// </summary>
    public static MyBehaviorTree CreateRanQiHuoZaiTask()
    {
        CameraViewInfo facotyA0 = GameObject.Find("Camera/CameraA0").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(facotyA0);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        // The root sequence has two steps. First it instantiates the scene prefab, then it builds
        // and runs the story subtree.
        MyBehaviorTree bTree = new MyBehaviorTree("RanQiHuoZaiTask");
        SequenceNode soot_RootNode = new SequenceNode(bTree);
        // An ActionNode without an update function. All of its work happens in its start handler.
        ActionNode soot_CreateNode = new ActionNode(bTree);
        soot_CreateNode.SetStartHandler((node, args) =>
        {
            string ObjName = "RanQiHuoZaiTaskInfo";
            string assetpath = "Task/RanQiHuoZai/" + ObjName;
            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { assetpath }, new System.Type[] { typeof(GameObject) }, (resObjArr) =>
            {
                GameObject obj = resObjArr[0] as GameObject;
                pathInst = GameObject.Instantiate(obj);
            });
            // The clone is renamed so it drops the "(Clone)" suffix Unity adds on Instantiate.
            pathInst.name = ObjName;
        });
        soot_RootNode.AddNode(soot_CreateNode);

        // Forwards each tick to the subtree stored in actionArgs and returns its state, so
        // soot_task finishes when the story subtree finishes.
        ActionNode soot_task = new ActionNode(bTree, (node, args) =>
        {
            ParentNode _node = args as ParentNode;
            return _node.Update();
        });
        soot_task.SetStartHandler((node, args) =>
        {
            // The subtree is built here, when this node starts and after the prefab step.
            // RanQiHuoZaiTaskInfo.Instance is read at this point, and the build-time camera
            // lookups run at this point too.
            ParentNode b = CreateRanQiZhaoHuoTask(bTree, RanQiHuoZaiTaskInfo.Instance);
            node.actionArgs = b;
        });
        soot_RootNode.AddNode(soot_task);

        bTree.SetRootNode(soot_RootNode);
        // Starts otherroommusic with true when the tree starts. The complete handler stops it
        // whatever the final state is.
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
    #region 燃气火灾切方式1

    /// <summary>
    /// Builds a shorter story subtree. It starts on CameraA and DaTou walks straight to the stove.
    /// From the CameraB shot change onward, it appends the same steps with the same timings as
    /// CreateRanQiZhaoHuoTask.
    /// </summary>
    public static ParentNode CreateRanQiZhaoHuoTask2(MyBehaviorTree bTree, RanQiHuoZaiTaskInfo ranqihuozaitaskInfo)
    {
        SequenceNode RanQiHuoZaiTaskNode = new SequenceNode(bTree);

        Transform datouPosition = ranqihuozaitaskInfo.DaTou.transform;
        Animator datouAni = ranqihuozaitaskInfo.DaTou.GetComponent<Animator>();

        // Z_AddToNode is given a handler that switches to CameraA. The lookup inside runs only
        // when that step runs.
        TaskMethod.GetInstance().Z_AddToNode(bTree, RanQiHuoZaiTaskNode, (node, args) =>
        {
            CameraViewInfo camera1 = GameObject.Find("Camera/CameraA").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera1);
        });

        //大头儿子移动到小明拿锅
        TaskMethod.GetInstance().Z_WaitTime(bTree, RanQiHuoZaiTaskNode, 1.5f);
        SequenceNode KaiShiZhaZhi = new SequenceNode(bTree);

        MoveForwardAction datouMoveForward = new MoveForwardAction(bTree, datouPosition, ranqihuozaitaskInfo.splineInfo.GetPathArr(), 0.8f);
        datouMoveForward.SetStartHandler((node, args) =>
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        datouMoveForward.SetEndHandler((node, args) =>
        {
            datouAni.CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
        });
        KaiShiZhaZhi.AddNode(datouMoveForward);

        TaskMethod.GetInstance().Z_WaitTime(bTree, KaiShiZhaZhi, 0.5f);

        // The same 0.5-second turn from yaw -90 to yaw 40 as in the first builder.
        RotateAction _rotate2 = new RotateAction(bTree, datouPosition, new Vector3(0, -90, 0), new Vector3(0, 40f, 0), 0.5f);
        _rotate2.SetStartHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        _rotate2.SetEndHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        KaiShiZhaZhi.AddNode(_rotate2);

        WaitTimeAction _wait9 = new WaitTimeAction(bTree, 2.333f);
        _wait9.SetStartHandler((action, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_juqing001_1, datouAni);
            datouAni.Play(DaTouErZiAnim.XiuXianDaiJi);
            ranqihuozaitaskInfo.DaTouCap.gameObject.SetActive(true);
            datouPosition.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = ranqihuozaitaskInfo.datouerzi_Material_Cook;
        });
        _wait9.SetEndHandler((action, args) =>
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        KaiShiZhaZhi.AddNode(_wait9);

        TaskMethod.GetInstance().Z_WaitTime(bTree, KaiShiZhaZhi, 3f);

        RanQiHuoZaiTaskNode.AddNode(KaiShiZhaZhi);

        TaskMethod.GetInstance().Z_ShotCut(bTree, RanQiHuoZaiTaskNode, () =>
        {
            CameraViewInfo camera1 = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera1);
        });

        {
            float timer = 0f;
            bool ar = false;
            ParallelAndNode ToolNode = new ParallelAndNode(bTree);
            Cook _cook = new Cook(bTree, ranqihuozaitaskInfo);
            ToolNode.AddNode(_cook);

            ActionNode _stretch = new ActionNode(bTree, (node, arg) =>
            {
                timer += Time.deltaTime;
                if (timer >= 5 && _cook.isEnter == false)
                {
                    timer = 0;
                    ranqihuozaitaskInfo.oilcan.GetComponent<Animator>().Play("youhu@daxiao");
                }
                if (_cook.isEnter == true)
                {
                    return BTreeState.Success;
                }
                return BTreeState.Running;
            });
            ToolNode.AddNode(_stretch);

            RanQiHuoZaiTaskNode.AddNode(ToolNode);
        }

        WaitTimeAction finish = new WaitTimeAction(bTree, 1.5f);
        RanQiHuoZaiTaskNode.AddNode(finish);

        SequenceNode _GetVegetablesNode = new SequenceNode(bTree);

        CameraViewInfo camMove_cameraB = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
        CameraViewInfo camMove_cameraC = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
        // The camera travels at 0.6 units per second. For example, a 1.8-unit gap takes 3 seconds.
        float CameraIceMove_time = Vector3.Distance(camMove_cameraB.transform.position, camMove_cameraC.transform.position) / 0.6f;
        MoveCameraAction _CameraMove = new MoveCameraAction(bTree, Camera.main.transform, camMove_cameraB.camera, camMove_cameraC.camera, CameraIceMove_time);
        _CameraMove.SetEndHandler((node, args) =>
        {
            Debug.Log("我去冰箱找找有什么蔬菜可以用");
        });
        _GetVegetablesNode.AddNode(_CameraMove);
        RanQiHuoZaiTaskNode.AddNode(_GetVegetablesNode);

        TaskMethod.GetInstance().SetSpeakAndAudioSource(bTree, RanQiHuoZaiTaskNode, datouAni, SoundName.taskranqisound_juqing002);

        MoveForwardAction datou_MoveToBingXiang = new MoveForwardAction(bTree, datouPosition, ranqihuozaitaskInfo.splineInfoBx.GetPathArr(), 0.5f);
        datou_MoveToBingXiang.SetStartHandler((node, args) =>
        {
            datouAni.Play(DaTouErZiAnim.XingZou);
        });
        datou_MoveToBingXiang.SetEndHandler((node, args) =>
        {
            datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);
        });
        RanQiHuoZaiTaskNode.AddNode(datou_MoveToBingXiang);


        SequenceNode _ReturnNode = new SequenceNode(bTree);

        CameraViewInfo camMove_cameraC2 = GameObject.Find("Camera/CameraC").GetComponent<CameraViewInfo>();
        CameraViewInfo camMove_cameraB2 = GameObject.Find("Camera/CameraB").GetComponent<CameraViewInfo>();
        float CameraBackMove_time = Vector3.Distance(camMove_cameraC2.transform.position, camMove_cameraB2.transform.position) / 0.6f;
        MoveCameraAction _CameraBackMove = new MoveCameraAction(bTree, Camera.main.transform, camMove_cameraC2.camera, camMove_cameraB2.camera, CameraBackMove_time);
        _CameraBackMove.SetEndHandler((node, args) =>
        {
            Debug.Log("拉回原来的位置");
        });
        _ReturnNode.AddNode(_CameraBackMove);
        RanQiHuoZaiTaskNode.AddNode(_ReturnNode);

        // The same 9.5-second fire build-up as BaoBianNode in the first builder.
        SequenceNode BaoBianNode = new SequenceNode(bTree);

        WaitTimeAction _wait12 = new WaitTimeAction(bTree, 2f);
        _wait12.SetStartHandler((node, args) =>
        {
            AudioClip clip = SoundName.CreateAudioClip(SoundName.zhongbiao);
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 7f);
            ranqihuozaitaskInfo.zhongbiao.gameObject.SetActive(true);
            LeanTween.move(ranqihuozaitaskInfo.zhongbiao.gameObject, ranqihuozaitaskInfo.zhongbiaoTarget.position, 0.5f);
            LeanTween.rotate(ranqihuozaitaskInfo.zhongbiao.gameObject, ranqihuozaitaskInfo.zhongbiaoTarget.rotation.eulerAngles, 0.5f);
            ranqihuozaitaskInfo.PotEffect.GetChild(1).gameObject.SetActive(true);
        });
        BaoBianNode.AddNode(_wait12);

        WaitTimeAction _wait13 = new WaitTimeAction(bTree, 2.5f);
        _wait13.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.PotEffect.GetChild(2).gameObject.SetActive(true);
            Debug.Log("油锅中度冒烟持续了2.5s");
        });
        BaoBianNode.AddNode(_wait13);

        WaitTimeAction _wait11 = new WaitTimeAction(bTree, 2.5f);
        _wait11.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.PotEffect.GetChild(3).gameObject.SetActive(true);
            AudioClip clip1 = SoundName.CreateAudioClip(SoundName.taskranqisound_zhaohuo);
            AudioSource.PlayClipAtPoint(clip1, Camera.main.transform.position, 1f);
            Debug.Log("油锅起火,2.5s后开始重度冒烟");
        });
        _wait11.SetEndHandler((action, args) =>
        {
            LeanTween.move(ranqihuozaitaskInfo.zhongbiao.gameObject, new Vector3(-1.28f, 0.998f, -5.773f), 0.5f);
            LeanTween.rotate(ranqihuozaitaskInfo.zhongbiao.gameObject, new Vector3(-10.9f, 107.8f, 0f), 0.5f);
        });
        BaoBianNode.AddNode(_wait11);

        WaitTimeAction _wait14 = new WaitTimeAction(bTree, 2.5f);
        _wait14.SetStartHandler((node, args) =>
        {
            AudioClip clip2 = SoundName.CreateAudioClip(SoundName.taskranqisound_juqing003);
            AudioSource.PlayClipAtPoint(clip2, Camera.main.transform.position, 1f);
        });
        _wait14.SetEndHandler((action, args) =>
        {
            ranqihuozaitaskInfo.zhongbiao.gameObject.SetActive(false);
        });
        BaoBianNode.AddNode(_wait14);
        RanQiHuoZaiTaskNode.AddNode(BaoBianNode);

        SequenceNode choseNode = new SequenceNode(bTree);

        WaitTimeAction popUI = new WaitTimeAction(bTree, 1f);
        popUI.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.SaveOneself.gameObject.SetActive(true);
            AudioClip clip = SoundName.CreateAudioClip(SoundName.taskranqisound_chahuaUi);
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 1f);
            Debug.Log("弹UI自救");
        });
        choseNode.AddNode(popUI);

        ChooseScene _chooseScene = new ChooseScene(bTree, ranqihuozaitaskInfo);
        choseNode.AddNode(_chooseScene);

        RanQiHuoZaiTaskNode.AddNode(choseNode);

        TaskMethod.GetInstance().Z_ShotCut(bTree, RanQiHuoZaiTaskNode, () =>
        {
            CameraViewInfo camera2 = GameObject.Find("Camera/CameraD").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(camera2);

            ranqihuozaitaskInfo.wallpaper.GetComponent<MeshRenderer>().material = ranqihuozaitaskInfo.wallpaper_mat;
            datouPosition.GetChild(1).GetComponent<SkinnedMeshRenderer>().material = ranqihuozaitaskInfo.datouerzi_Material;
            datouPosition.gameObject.SetActive(false);
            ranqihuozaitaskInfo.Xiaotoubaba.gameObject.SetActive(true);

            for (int i = 0; i < ranqihuozaitaskInfo.oilcan.parent.transform.GetChild(1).childCount; i++)//遍历油锅诱发的特效
            {
                ranqihuozaitaskInfo.oilcan.parent.transform.GetChild(1).GetChild(i).gameObject.SetActive(false);
            }
            ranqihuozaitaskInfo.fireEffect.gameObject.SetActive(false);
        });

        WaitTimeAction _wait15 = new WaitTimeAction(bTree, 1f);
        _wait15.SetStartHandler((node, args) =>
        {
            Debug.Log("囧态展示");
            ranqihuozaitaskInfo.DaToubruise.gameObject.SetActive(true);
        });
        RanQiHuoZaiTaskNode.AddNode(_wait15);
        WaitTimeAction _wait18 = new WaitTimeAction(bTree, 4.333f);
        _wait18.SetStartHandler((node, args) =>
        {
            ranqihuozaitaskInfo.Xiaotoubaba.GetComponent<Animator>().Play("Motou");
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_xtbbtalk, ranqihuozaitaskInfo.Xiaotoubaba.GetComponent<Animator>());
        });
        _wait18.SetEndHandler((node, args) =>
        {
            ranqihuozaitaskInfo.Xiaotoubaba.GetComponent<Animator>().Play("daiji");
        });
        RanQiHuoZaiTaskNode.AddNode(_wait18);
        WaitTimeAction _wait17 = new WaitTimeAction(bTree, 4.07f);
        _wait17.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_xtezsorry, ranqihuozaitaskInfo.DaToubruise.GetComponent<Animator>());
            ranqihuozaitaskInfo.DaToubruise.GetComponent<Animator>().Play(DaTouErZiAnim.Wulian);
        });
        _wait17.SetEndHandler((node, args) =>
        {
        });
        RanQiHuoZaiTaskNode.AddNode(_wait17);

        WaitTimeAction _wait19 = new WaitTimeAction(bTree, 5f);
        _wait19.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_xtbbtalk_02, ranqihuozaitaskInfo.Xiaotoubaba.GetComponent<Animator>());
        });
        RanQiHuoZaiTaskNode.AddNode(_wait19);
        WaitTimeAction _wait16 = new WaitTimeAction(bTree, 3f);
        _wait16.SetStartHandler((node, args) =>
        {
            TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskranqisound_wozhidaole, ranqihuozaitaskInfo.DaToubruise.GetComponent<Animator>());
        });
        RanQiHuoZaiTaskNode.AddNode(_wait16);

        return RanQiHuoZaiTaskNode;
    }

    /// <summary>
    /// The same two-step tree as CreateRanQiHuoZaiTask, except that the story subtree comes from
    /// CreateRanQiZhaoHuoTask2. The camera switch and touch mask are also applied at call time.
    /// </summary>
    public static MyBehaviorTree CreateRanQiHuoZaiTask2()
    {
        CameraViewInfo facotyA0 = GameObject.Find("Camera/CameraA0").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(facotyA0);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        MyBehaviorTree bTree = new MyBehaviorTree("RanQiHuoZaiTask");
        SequenceNode soot_RootNode = new SequenceNode(bTree);
        ActionNode soot_CreateNode = new ActionNode(bTree);
        soot_CreateNode.SetStartHandler((node, args) =>
        {
            string ObjName = "RanQiHuoZaiTaskInfo";
            string assetpath = "Task/RanQiHuoZai/" + ObjName;
            GameObject pathInst = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { assetpath }, new System.Type[] { typeof(GameObject) }, (resObjArr) =>
            {
                GameObject obj = resObjArr[0] as GameObject;
                pathInst = GameObject.Instantiate(obj);
            });
            pathInst.name = ObjName;
        });
        soot_RootNode.AddNode(soot_CreateNode);

        ActionNode soot_task2 = new ActionNode(bTree, (node, args) =>
        {
            ParentNode _node = args as ParentNode;
            return _node.Update();
        });

        soot_task2.SetStartHandler((node, args) =>
        {
            ParentNode b = CreateRanQiZhaoHuoTask2(bTree, RanQiHuoZaiTaskInfo.Instance);
            node.actionArgs = b;
        });
        soot_RootNode.AddNode(soot_task2);

        bTree.SetRootNode(soot_RootNode);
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
    class Cook : ActionNode
    {
        RanQiHuoZaiTaskInfo ranqihuozaitaskinfo;
        Transform oilcanTran;
        Transform targetTran;
        ParentNode rootNode;
        /// <summary>
        /// The screen-space gap between the can and the pointer, taken at drag start, so the can
        /// does not jump under the finger.
        /// </summary>
        Vector2 offset;
        /// <summary>
        /// The can's world position when the node is built. Each released drag puts the can back
        /// here.
        /// </summary>
        Vector3 oldVector;
        /// <summary>
        /// Set to true on the first drag start on the can and never reset in this class.
        /// </summary>
        public bool isEnter;
        public Cook(MyBehaviorTree behaviorTree, RanQiHuoZaiTaskInfo ranqihuozaiTaskInfo) : base(behaviorTree)
        {
            ranqihuozaitaskinfo = ranqihuozaiTaskInfo;
            oilcanTran = ranqihuozaitaskinfo.oilcan;
            targetTran = ranqihuozaitaskinfo.targetTran;
            oldVector = ranqihuozaiTaskInfo.oilcan.transform.position;
        }

        protected override void OnStart()
        {
            rootNode = new SequenceNode(bTree);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            oilcanTran.GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
        }

        /// <summary>
        /// Stops the hint clip and records the offset. For example, if the can appears at screen
        /// (400, 300) and the finger presses at (380, 290), the offset is (20, 10). The can moves
        /// to TopCameraLayer for the drag.
        /// </summary>
        private void OnBeginDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
        {
            if (obj == ranqihuozaitaskinfo.oilcan.gameObject)
            {
                ranqihuozaitaskinfo.oilcan.GetComponent<Animator>().Play("stop");
                Vector3 pos = Camera.main.WorldToScreenPoint(ranqihuozaitaskinfo.oilcan.transform.position);
                offset = new Vector2(pos.x, pos.y) - data.position;
                Utility.SetLayer(oilcanTran.gameObject, LayerInfo.TopCameraLayer, true);
                isEnter = true;
            }
        }
        /// <summary>
        /// Each drag event, when islocal is false, casts a ray through the pointer plus the offset
        /// and puts the can at the first hit on DragLayerMask within the far clip distance. If the
        /// ray hits nothing, the can stays where it was.
        /// </summary>
        private void OnDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
        {
            if (obj == ranqihuozaitaskinfo.oilcan.gameObject && ranqihuozaitaskinfo.islocal == false)
            {
                Ray ray = Camera.main.ScreenPointToRay(data.position + offset);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    Debug.DrawLine(Camera.main.transform.position, hit.point);
                    obj.transform.position = hit.point;
                }
            }
        }

        /// <summary>
        /// When islocal is false, the release restarts the hint clip, returns the can to
        /// InteractLayer and snaps it back to oldVector. When islocal is true, none of this
        /// happens.
        /// </summary>
        private void OnEndDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
        {
            if (obj == ranqihuozaitaskinfo.oilcan.gameObject && ranqihuozaitaskinfo.islocal == false)
            {
                ranqihuozaitaskinfo.oilcan.GetComponent<Animator>().Play("youhu@daxiao");
                Utility.SetLayer(oilcanTran.gameObject, LayerInfo.InteractLayer, true);
                oilcanTran.position = oldVector;
            }
        }

        protected override void OnEnd()
        {
        }

        /// <summary>
        /// Succeeds only once cookOver is set elsewhere on the shared info.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (ranqihuozaitaskinfo.cookOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }
    /// <summary>
    /// Runs the three-button choice. Each button hides the panel, shows its scene and, 2 seconds
    /// later, appends a Scene1, Scene2 or Scene3 node to ChooseNode. The node succeeds only when
    /// taskComplete becomes true. Of the scene classes here, only Scene2 and Scene3 set that flag.
    /// </summary>
    class ChooseScene : ActionNode
    {
        RanQiHuoZaiTaskInfo ranqihuozaitaskInfo;
        /// <summary>
        /// Stays empty until a button is pressed. Updating an empty sequence each tick is how this
        /// node waits for the choice.
        /// </summary>
        SequenceNode ChooseNode;
        public ChooseScene(MyBehaviorTree behaviortree, RanQiHuoZaiTaskInfo ranqihuozaiTaskinfo) : base(behaviortree)
        {
            ranqihuozaitaskInfo = ranqihuozaiTaskinfo;
            ChooseNode = new SequenceNode(bTree);

            // Button child 0 shows scene1. The scene node is created inside LeanTween.delayedCall,
            // so it runs its constructor and joins ChooseNode 2 seconds after the click.
            ranqihuozaitaskInfo.SaveOneself.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioClip clip = SoundName.CreateAudioClip(SoundName.taskranqisound_chahuashibu);
                AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 1f);
                ranqihuozaitaskInfo.SaveOneself.gameObject.SetActive(false);
                ranqihuozaitaskInfo.scene1.gameObject.SetActive(true);
                LeanTween.delayedCall(2f, () =>
                {
                    Scene1 _scene1 = new Scene1(bTree, ranqihuozaitaskInfo);
                    ChooseNode.AddNode(_scene1);
                });
            });

            // Button child 1 shows scene2 and, after the same 2-second delay, appends a Scene2
            // node.
            ranqihuozaitaskInfo.SaveOneself.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioClip clip = SoundName.CreateAudioClip(SoundName.taskranqisound_chahua119);
                AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 1f);
                ranqihuozaitaskInfo.SaveOneself.gameObject.SetActive(false);
                ranqihuozaitaskInfo.scene2.gameObject.SetActive(true);
                LeanTween.delayedCall(2f, () =>
                {
                    Scene2 _scene2 = new Scene2(bTree, ranqihuozaitaskInfo);
                    ChooseNode.AddNode(_scene2);
                });
            });

            ranqihuozaitaskInfo.SaveOneself.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioClip clip = SoundName.CreateAudioClip(SoundName.taskranqisound_chahuapao);
                AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 1f);
                ranqihuozaitaskInfo.waterEffect.gameObject.SetActive(true);
                ranqihuozaitaskInfo.SaveOneself.gameObject.SetActive(false);
                ranqihuozaitaskInfo.scene3.gameObject.SetActive(true);
                ranqihuozaitaskInfo.DaTou.gameObject.SetActive(false);
                LeanTween.delayedCall(2f, () =>
                {
                    Scene3 _scene3 = new Scene3(bTree, ranqihuozaitaskInfo);
                    ChooseNode.AddNode(_scene3);
                });
            });
        }

        /// <summary>
        /// ChooseNode is updated before the flag is checked, so a scene that sets taskComplete
        /// during this update ends the choice on the same tick.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            ChooseNode.Update();
            if (ranqihuozaitaskInfo.taskComplete == true)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }
    /// <summary>
    /// Scene 1: after a 1-second pause and the view switch to CameraE1, it moves scene1's child 1
    /// to shibuPoint. Its OnUpdate keeps returning Running and never sets taskComplete.
    /// </summary>
    class Scene1 : ActionNode
    {
        RanQiHuoZaiTaskInfo ranqihuozaitaskinfo;
        SequenceNode SceneNode;
        Vector3 oldTrans;
        Transform topcamerapoint;
        public Scene1(MyBehaviorTree behaviortree, RanQiHuoZaiTaskInfo ranqihuozaiTaskinfo) : base(behaviortree)
        {
            ranqihuozaitaskinfo = ranqihuozaiTaskinfo;
            topcamerapoint = ranqihuozaitaskinfo.scene1.GetChild(3).transform;
            ranqihuozaitaskinfo.topCamera.position = ranqihuozaitaskinfo.scene1.GetChild(3).position;
            ranqihuozaitaskinfo.topCamera.rotation = Quaternion.Euler(0, 90, 0);
            ranqihuozaitaskinfo.topCamera.localScale = new Vector3(1, 1, 1);
            ranqihuozaitaskinfo.scene1.transform.GetChild(1).GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
            Debug.Log("打开了场景" + 0);
        }
        /// <summary>
        /// The scene's steps are built in OnStart, so a fresh sequence is made each time the node
        /// starts.
        /// </summary>
        protected override void OnStart()
        {
            SceneNode = new SequenceNode(bTree);


            WaitTimeAction _wait = new WaitTimeAction(bTree, 1f);
            SceneNode.AddNode(_wait);

            // Starts UISwitchView.ShowView(2, ...), whose callback switches to CameraE1. The node
            // stays Running while UISwitchView.IsPlaying() is true, so the move below waits until
            // the transition ends.
            ActionNode _swith = new ActionNode(bTree, (action, args) =>
            {
                if (UISwitchView.IsPlaying())
                {
                    return BTreeState.Running;
                }
                return BTreeState.Success;
            });
            _swith.SetStartHandler((action, args) =>
            {
                UISwitchView.ShowView(2, () =>
                {
                    CameraViewInfo camera2 = GameObject.Find("Camera/CameraE1").GetComponent<CameraViewInfo>();
                    CameraViewInfo.SwitchSceneView(camera2);
                });
            });
            SceneNode.AddNode(_swith);

            // Moves child 1 from where it is at that moment to shibuPoint in 1 second with linear
            // easing. The start point is read when OnStart builds the action, not when the move
            // begins.
            MoveAction _move = new MoveAction(bTree, ranqihuozaitaskinfo.scene1.GetChild(1).transform, new Vector3[] { ranqihuozaitaskinfo.scene1.GetChild(1).position, ranqihuozaitaskinfo.shibuPoint.position }, 1f, null, LeanTweenType.linear);
            SceneNode.AddNode(_move);
        }

        protected override BTreeState OnUpdate()
        {
            SceneNode.Update();
            return BTreeState.Running;
        }

        /// <summary>
        /// Saves the object's position for the release snap-back and moves it to TopCameraLayer.
        /// This runs whatever the value of isScene1.
        /// </summary>
        private void OnBeginDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData, GameObject interObj)
        {
            if (obj.transform == ranqihuozaitaskinfo.scene1.GetChild(1).transform)
            {
                oldTrans = obj.transform.position;
                Utility.SetLayer(ranqihuozaitaskinfo.scene1.GetChild(1).gameObject, LayerInfo.TopCameraLayer, true);
            }
        }
        /// <summary>
        /// When isScene1 is false, follows the pointer onto the first DragLayerMask surface the ray
        /// hits. No offset is applied, so the object centres on the hit point.
        /// </summary>
        private void OnDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData, GameObject interObj)
        {
            if (obj.transform == ranqihuozaitaskinfo.scene1.GetChild(1).transform && ranqihuozaitaskinfo.isScene1 == false)
            {
                Ray ray = Camera.main.ScreenPointToRay(eventData.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    obj.transform.position = hit.point;
                    ranqihuozaitaskinfo.scene1.GetChild(1).transform.position = obj.transform.position;
                }
            }
        }
        /// <summary>
        /// When isScene1 is false, returns the object to where the drag began and back to
        /// InteractLayer.
        /// </summary>
        private void OnEndDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData, GameObject interObj)
        {
            if (obj.transform == ranqihuozaitaskinfo.scene1.GetChild(1).transform && ranqihuozaitaskinfo.isScene1 == false)
            {
                obj.transform.position = oldTrans;
                Utility.SetLayer(ranqihuozaitaskinfo.scene1.GetChild(1).gameObject, LayerInfo.InteractLayer, true);
            }
        }
    }

    /// <summary>
    /// Scene 2: after a 1-second pause and the switch to CameraE2, a pulse clip plays on scene2
    /// child 0 from 3 seconds on. The first press starts the call sequence that sets taskComplete.
    /// </summary>
    class Scene2 : ActionNode
    {
        RanQiHuoZaiTaskInfo ranqihuozaitaskinfo;
        SequenceNode SceneNode;
        /// <summary>
        /// Set by the first press. It stops later presses from queuing more steps, and it stops the
        /// pulse.
        /// </summary>
        bool isplay = false;
        /// <summary>
        /// Seconds before the pulse starts. current_time counts up from 0 using Time.deltaTime.
        /// </summary>
        float timer = 3f;
        float current_time;
        public Scene2(MyBehaviorTree behaviortree, RanQiHuoZaiTaskInfo ranqihuozaiTaskinfo) : base(behaviortree)
        {
            ranqihuozaitaskinfo = ranqihuozaiTaskinfo;
            Debug.Log("打开了场景" + 1);
            Debug.Log(ranqihuozaitaskinfo.scene2.transform.GetChild(0).name);
            // Press and release handlers are hooked in the constructor, so taps count as soon as
            // the node is created, even before OnStart's view switch.
            ranqihuozaitaskinfo.scene2.transform.GetChild(0).GetComponent<EventInterface>().SetDownUpClickHandler(OnPointerDown, OnPointerUp);

        }
        protected override void OnStart()
        {
            SceneNode = new SequenceNode(bTree);
            WaitTimeAction _wait = new WaitTimeAction(bTree, 1f);
            SceneNode.AddNode(_wait);

            ActionNode _swith = new ActionNode(bTree, (action, args) =>
            {
                if (UISwitchView.IsPlaying())
                {
                    return BTreeState.Running;
                }
                return BTreeState.Success;
            });
            _swith.SetStartHandler((action, args) =>
            {
                UISwitchView.ShowView(2, () =>
                {
                    CameraViewInfo camera2 = GameObject.Find("Camera/CameraE2").GetComponent<CameraViewInfo>();
                    CameraViewInfo.SwitchSceneView(camera2);
                });
            });
            SceneNode.AddNode(_swith);
        }

        /// <summary>
        /// Until 3 seconds have passed, and again after the first press, the else branch disables
        /// the Animator on every update. Between those points it enables the Animator and calls
        /// Play("ShouJi@119huxi") on every update.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            current_time += Time.deltaTime;
            if (current_time >= timer && isplay == false)
            {
                Debug.Log("xxx");
                ranqihuozaitaskinfo.scene2.transform.GetChild(0).GetComponent<Animator>().enabled = true;
                ranqihuozaitaskinfo.scene2.transform.GetChild(0).GetComponent<Animator>().Play("ShouJi@119huxi");
            }
            else
            {
                ranqihuozaitaskinfo.scene2.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            }
            SceneNode.Update();
            return BTreeState.Running;
        }
        private void OnPointerDown(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData, GameObject interObj)
        {
            ClickLogic();
        }
        private void OnPointerUp(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData, GameObject interObj)
        {
        }

        /// <summary>
        /// Only the first call has any effect. It plays the phone sound at volume 7.1 and appends
        /// two waits to SceneNode, so they run after any steps still pending there, such as the
        /// view switch.
        /// </summary>
        void ClickLogic()
        {
            if (isplay == false)
            {
                Debug.Log("在iphone上点下");
                isplay = true;
                AudioClip clip = SoundName.CreateAudioClip(SoundName.taskranqisound_scene2shouji);
                AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 7.1f);
                // For 3 seconds the phone's child 1 plays "callphone".
                WaitTimeAction _wait = new WaitTimeAction(bTree, 3f);
                _wait.SetStartHandler((action, args) =>
                {
                    ranqihuozaitaskinfo.scene2.transform.GetChild(0).GetChild(1).GetComponent<Animator>().Play("callphone");
                });

                _wait.SetEndHandler((action, args) =>
                {

                });

                SceneNode.AddNode(_wait);
                // Then scene2 child 2 flies to child 3's position in 2 seconds. taskComplete is
                // set only when this 4-second wait ends, about 7 seconds after the press once
                // earlier steps are done.
                WaitTimeAction _wait1 = new WaitTimeAction(bTree, 4f);
                _wait1.SetStartHandler((action, args) =>
                {
                    LeanTween.move(ranqihuozaitaskinfo.scene2.GetChild(2).gameObject, ranqihuozaitaskinfo.scene2.GetChild(3), 2f);//手机飞走

                });

                _wait1.SetEndHandler((action, args) =>
                {
                    ranqihuozaitaskinfo.taskComplete = true;
                });

                SceneNode.AddNode(_wait1);
            }

        }
    }
    /// <summary>
    /// Scene 3: the player drags scene3 child 0 onto mouthPoint. DaTouRun then runs along
    /// dt_splineInfo, and when he arrives detection is set and OnUpdate marks the task complete.
    /// </summary>
    class Scene3 : ActionNode
    {
        RanQiHuoZaiTaskInfo ranqihuozaitaskinfo;
        SequenceNode SceneNode;
        Transform topcamerapoint;
        Vector3 oldTrans;
        /// <summary>
        /// Becomes true when DaTouRun's path move ends. OnUpdate then sets taskComplete and hides
        /// the dragged object.
        /// </summary>
        bool detection = false;
        /// <summary>
        /// Set when the object first reaches mouthPoint. After that, drag and release events are
        /// ignored, so the object is not snapped back.
        /// </summary>
        bool isEnter = false;
        /// <summary>
        /// Places topCamera at scene3 child 1 with pitch 11.36 and yaw -90, and hooks drag events
        /// on child 0.
        /// </summary>
        public Scene3(MyBehaviorTree behaviortree, RanQiHuoZaiTaskInfo ranqihuozaiTaskinfo) : base(behaviortree)
        {
            ranqihuozaitaskinfo = ranqihuozaiTaskinfo;
            topcamerapoint = ranqihuozaitaskinfo.scene3.GetChild(1).transform;
            ranqihuozaitaskinfo.topCamera.position = topcamerapoint.position;
            ranqihuozaitaskinfo.topCamera.rotation = Quaternion.Euler(11.36f, -90, 0);
            ranqihuozaitaskinfo.topCamera.localScale = new Vector3(1, 1, 1);

            ranqihuozaitaskinfo.scene3.transform.GetChild(0).GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
            Debug.Log("打开了场景" + 2);
        }
        protected override void OnStart()
        {
            SceneNode = new SequenceNode(bTree);
            WaitTimeAction _wait = new WaitTimeAction(bTree, 1f);
            SceneNode.AddNode(_wait);

            ActionNode _swith = new ActionNode(bTree, (action, args) =>
            {
                if (UISwitchView.IsPlaying())
                {
                    return BTreeState.Running;
                }
                return BTreeState.Success;
            });
            _swith.SetStartHandler((action, args) =>
            {
                UISwitchView.ShowView(2, () =>
                {
                    CameraViewInfo camera2 = GameObject.Find("Camera/CameraE3").GetComponent<CameraViewInfo>();
                    CameraViewInfo.SwitchSceneView(camera2);
                    ranqihuozaitaskinfo.DaTou.gameObject.transform.rotation = Quaternion.Euler(new Vector3(-0.181f, 104.49f, 0.11f));
                    ranqihuozaitaskinfo.DaTou.gameObject.SetActive(true);
                });
            });
            SceneNode.AddNode(_swith);

        }

        /// <summary>
        /// Once detection is true, this sets taskComplete and deactivates child 0 on every update.
        /// ChooseScene sees the flag on the same tick and succeeds.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            SceneNode.Update();
            if (detection == true)
            {
                ranqihuozaitaskinfo.taskComplete = true;
                ranqihuozaitaskinfo.scene3.transform.GetChild(0).transform.gameObject.SetActive(false);

            }
            return BTreeState.Running;
        }

        /// <summary>
        /// Saves the starting position and moves the object to TopCameraLayer when its drag begins.
        /// </summary>
        private void OnBeginDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData, GameObject interObj)
        {
            if (obj.transform == ranqihuozaitaskinfo.scene3.GetChild(0).transform)
            {
                oldTrans = obj.transform.position;
                Utility.SetLayer(ranqihuozaitaskinfo.scene3.GetChild(0).gameObject, LayerInfo.TopCameraLayer, true);
            }
        }
        /// <summary>
        /// Each drag event before the goal is reached stops the heartbeat clip and moves the object
        /// to the pointer's hit on DragLayerMask.
        /// </summary>
        private void OnDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData, GameObject interObj)
        {
            if (obj.transform == ranqihuozaitaskinfo.scene3.GetChild(0).transform && isEnter == false)
            {
                ranqihuozaitaskinfo.scene3.GetChild(0).GetComponent<Animator>().Play("stop");
                Ray ray = Camera.main.ScreenPointToRay(eventData.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    obj.transform.position = hit.point;
                    ranqihuozaitaskinfo.scene3.GetChild(0).transform.position = obj.transform.position;
                    Debug.Log(ray);
                    // A second ray along the same line is cast against KeTingInteractLayerMask. It
                    // reuses hit, which is fine because the first hit's point has already been
                    // used. The goal counts only if that hit's name equals mouthPoint's name and
                    // detection is still false.
                    if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.KeTingInteractLayerMask)
                    && detection == false && (hit.transform).name == ranqihuozaitaskinfo.mouthPoint.name)
                    {
                        // Setting isEnter here makes this branch run once: later drag and release
                        // events fail the isEnter check.
                        isEnter = true;
                        ranqihuozaitaskinfo.DaTou.gameObject.SetActive(false);
                        ranqihuozaitaskinfo.DaTouRun.gameObject.SetActive(true);
                        ranqihuozaitaskinfo.DaTouRun.GetComponent<Animator>().Play(DaTouErZiAnim.Run);
                        LeanTween.rotate(ranqihuozaitaskinfo.DaTouRun.gameObject, new Vector3(0, 16, 0), 1f);
                        // Steps are appended to SceneNode so they run in order through OnUpdate:
                        // first a 1-second wait that puts the object at mouthPoint and hides it,
                        // then the run.
                        WaitTimeAction _wait = new WaitTimeAction(bTree, 1f);
                        _wait.SetStartHandler((action, args) =>
                        {
                            ranqihuozaitaskinfo.scene3.GetChild(0).gameObject.transform.position = ranqihuozaitaskinfo.mouthPoint.position;
                            ranqihuozaitaskinfo.scene3.GetChild(0).gameObject.SetActive(false);
                        });

                        _wait.SetEndHandler((action, args) =>
                        {

                        });

                        SceneNode.AddNode(_wait);
                        // DaTouRun follows dt_splineInfo's path at 1.3. The end handler hides him
                        // and scene3 child 3, then sets detection for OnUpdate.
                        MoveForwardAction _move = new MoveForwardAction(bTree, ranqihuozaitaskinfo.DaTouRun, ranqihuozaitaskinfo.dt_splineInfo.GetPathArr(), 1.3f);
                        _move.SetStartHandler((node, args) =>
                        {
                            ranqihuozaitaskinfo.DaTouRun.GetComponent<Animator>().Play(DaTouErZiAnim.Run);
                            Debug.Log("正在行走");
                        });
                        _move.SetEndHandler((node, args) =>
                        {
                            ranqihuozaitaskinfo.DaTouRun.gameObject.SetActive(false);
                            ranqihuozaitaskinfo.scene3.GetChild(3).gameObject.SetActive(false);
                            detection = true;
                        });
                        SceneNode.AddNode(_move);
                    }
                }
            }
        }
        /// <summary>
        /// If the drag ends before mouthPoint is reached, this puts the object back, returns it to
        /// InteractLayer and restarts its "heartbeat" clip.
        /// </summary>
        private void OnEndDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData, GameObject interObj)
        {
            if (obj.transform == ranqihuozaitaskinfo.scene3.GetChild(0).transform && isEnter == false)
            {
                obj.transform.position = oldTrans;
                Utility.SetLayer(ranqihuozaitaskinfo.scene3.GetChild(0).gameObject, LayerInfo.InteractLayer, true);
                ranqihuozaitaskinfo.scene3.GetChild(0).GetComponent<Animator>().Play("heartbeat");
            }
        }
    }

}

/*
 * Builds the behavior trees for the hide-and-seek scene. Two public factories create a root tree
 * that switches to the CameraA1 view, blocks touch input and loads and instantiates the
 * HideAndSeekTaskInfo prefab, then runs a subtree built on demand. The main subtree plays a spoken
 * intro, draws a random hiding spot into the shared curInt and waits on UIOption for the player's
 * guess. The story factory instead routes a story id to one of three subtrees; two of them replay
 * a single reveal sequence with no guess. Each subtree is a SequenceNode filled through the shared
 * TaskMethod helpers, so the order of the helper calls is the order of playback.
 */
using LuaFramework;
using UnityEngine;

public partial class HideAndSeekTask
{
    /// <summary>
    /// Single TaskMethod instance shared by these builders and the nested node classes; every step
    /// appended through it goes onto whichever sequence or parallel node is passed in, in call
    /// order.
    /// </summary>
    private static TaskMethod taskMethodInstance = TaskMethod.GetInstance();
    //随机枚举
    private static int curInt = 0;
    /// <summary>
    /// Builds the story 2030 sequence, the same CW reveal as a correct CW guess in UIOption without
    /// the closing dialogue. It plays cwOk_TL to its end and hands the view to CameraD3. CW_Class
    /// then waits for the wardrobe tap, CWDrag_Class for the drag, and the walk-out tween follows.
    /// The timeline object is activated here at build time, before the tree reaches the first step.
    /// </summary>
    public static ParentNode HideAndSeekInternalStory2Task(MyBehaviorTree bTree, HideAndSeekTaskInfo hideInfo)
    {
        SequenceNode sequenceNode = new SequenceNode(bTree);
        hideInfo.cwOk_TL.gameObject.SetActive(true);
        // First step hides mht_KeTing and dtez_KeTing and starts cwOk_TL; the node after it only
        // polls the director, so playback has to begin here.
        taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
        {
            hideInfo.mht_KeTing.SetActive(false);
            hideInfo.dtez_KeTing.SetActive(false);
            hideInfo.cwOk_TL.Play();
        });

        // Finishes only when the director reports Paused with its time back at 0. Any other state,
        // Playing included, keeps the node Running, and a null director also leaves it Running
        // because the check short-circuits to false.
        var actionNode1 = new ActionNode(bTree, (node, args) =>
        {
            if (hideInfo.cwOk_TL != null && hideInfo.cwOk_TL.state == UnityEngine.Playables.PlayState.Paused && hideInfo.cwOk_TL.time == 0)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        });
        // While the timeline runs, onlyCamera is switched on, and 9 s after this node starts
        // etfDTEZ is scaled to zero; the delay is a LeanTween timer counted from node start, not
        // from the timeline's clock.
        actionNode1.SetStartHandler((node, args) =>
        {
            hideInfo.onlyCamera.SetActive(true);
            LeanTween.delayedCall(9f, () =>
            {
                hideInfo.etfDTEZ.transform.localScale = Vector3.zero;
            });
        });
        // On completion, child 2 of the timeline is hidden. The view switches to CameraD3 and is
        // given onlyCamera's transform through LoadCameraInfo while onlyCamera is still active,
        // and only then is onlyCamera turned off.
        actionNode1.SetEndHandler((node, args) =>
        {
            hideInfo.cwOk_TL.transform.GetChild(2).gameObject.SetActive(false);
            var viewInfo = GameObject.Find("Camera-All/CameraD3").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewInfo);
            viewInfo.LoadCameraInfo(hideInfo.onlyCamera.transform);
            hideInfo.onlyCamera.SetActive(false);
            hideInfo.wsjOk_TL.Stop();
        });
        sequenceNode.AddNode(actionNode1);
        // Hides child 5 of the timeline and starts the wardrobe's Home_Yigui02@zhendong clip just
        // before CW_Class starts waiting for the wardrobe tap.
        taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
        {
            hideInfo.cwOk_TL.transform.GetChild(5).gameObject.SetActive(false);
            hideInfo.YiGui.GetComponent<Animator>().Play("Home_Yigui02@zhendong");
        });
        var cw1 = new CW_Class(bTree, hideInfo);
        sequenceNode.AddNode(cw1);
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.5f);
        // Moves child 3 to child 11's position, plays guanmen and gives child 3 a looping
        // AudioSource with the zhuoMiCang_ChuanQi clip, reusing the component if one is already
        // attached. This step must stay before CWDrag_Class, whose target hit fetches this same
        // AudioSource from child 3 to switch its clip.
        taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
        {
            hideInfo.cwOk_TL.transform.GetChild(3).position = hideInfo.cwOk_TL.transform.GetChild(11).position;
            hideInfo.YiGui.GetComponent<Animator>().Play("guanmen");
            if (!hideInfo.cwOk_TL.transform.GetChild(3).GetComponent<AudioSource>())
            {
                var audio = hideInfo.cwOk_TL.transform.GetChild(3).gameObject.AddComponent<AudioSource>();
                audio.loop = true;
                audio.clip = SoundName.CreateAudioClip(SoundName.zhuoMiCang_ChuanQi);
                audio.Play();
            }
            else
            {
                var audio = hideInfo.cwOk_TL.transform.GetChild(3).gameObject.GetComponent<AudioSource>();
                audio.loop = true;
                audio.clip = SoundName.CreateAudioClip(SoundName.zhuoMiCang_ChuanQi);
                audio.Play();
            }

        });
        // Drag step; it finishes when FYMJ is dragged onto char_Dtez02.
        var cwDrag1 = new CWDrag_Class(bTree, hideInfo);
        sequenceNode.AddNode(cwDrag1);
        // Child 6 is shown and walks to mhtPos over 2 s, then turns to Y -82 over 0.5 s and
        // cross-fades to daijizhayan. This step does not wait for the tween chain; the 2.9 s wait
        // below covers it, since 2 + 0.5 = 2.5 s leaves 0.4 s for the cross-fade.
        taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
        {
            hideInfo.cwOk_TL.transform.GetChild(6).gameObject.SetActive(true);
            hideInfo.cwOk_TL.transform.GetChild(6).GetChild(0).GetComponent<Animator>().Play("xingzou");
            LeanTween.move(hideInfo.cwOk_TL.transform.GetChild(6).gameObject, hideInfo.mhtPos, 2f).setOnComplete(() =>
            {
                LeanTween.rotateY(hideInfo.cwOk_TL.transform.GetChild(6).gameObject, -82, 0.5f).setOnComplete(() =>
                {
                    hideInfo.cwOk_TL.transform.GetChild(6).GetChild(0).GetComponent<Animator>().CrossFade("daijizhayan", 0.2f);
                });
            });
        });
        // The first wait is sized to the 2.5 s of tweens queued above; the extra 0.5 s wait then
        // ends the sequence.
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 2.9f);
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.5f);
        return sequenceNode;
    }

    /// <summary>
    /// Builds the story 2130 sequence, the WSJ counterpart of the 2030 one. It plays wsjOk_TL to
    /// its end, switches to CameraC3 and starts donghua on YuShiXiYiJi. WSJ_Class then waits for
    /// the tap on the machine, and 2 s of waits close the sequence. It matches the correct WSJ
    /// branch of UIOption up to WSJ_Class, without the dialogue that follows there.
    /// </summary>
    public static ParentNode HideAndSeekInternalStory3Task(MyBehaviorTree bTree, HideAndSeekTaskInfo hideInfo)
    {
        SequenceNode sequenceNode = new SequenceNode(bTree);
        hideInfo.wsjOk_TL.gameObject.SetActive(true);
        taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
        {
            hideInfo.dtez_KeTing.SetActive(false);
            hideInfo.mht_KeTing.SetActive(false);
            hideInfo.wsjOk_TL.Play();
        });

        // Same Paused-at-time-0 completion check as the CW reveal, applied to wsjOk_TL.
        var actionNode2 = new ActionNode(bTree, (node, args) =>
        {
            if (hideInfo.wsjOk_TL != null && hideInfo.wsjOk_TL.state == UnityEngine.Playables.PlayState.Paused && hideInfo.wsjOk_TL.time == 0)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        });
        actionNode2.SetStartHandler((node, args) =>
        {
            hideInfo.onlyCamera.SetActive(true);
            LeanTween.delayedCall(9f, () =>
            {
                hideInfo.wsjDTEZ.transform.localScale = Vector3.zero;
            });
        });
        // Hand-off as in the CW reveal: hide child 2, switch to CameraC3 with onlyCamera's
        // transform loaded into it, then turn onlyCamera off and stop the director.
        actionNode2.SetEndHandler((node, args) =>
        {
            hideInfo.wsjOk_TL.transform.GetChild(2).gameObject.SetActive(false);
            var viewInfo = GameObject.Find("Camera-All/CameraC3").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewInfo);
            viewInfo.LoadCameraInfo(hideInfo.onlyCamera.transform);
            hideInfo.onlyCamera.SetActive(false);
            hideInfo.wsjOk_TL.Stop();
        });
        sequenceNode.AddNode(actionNode2);
        // Children 1 and 10 are hidden before WSJ_Class switches the view to CameraC4.
        taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
        {
            hideInfo.wsjOk_TL.transform.GetChild(1).gameObject.SetActive(false);
            hideInfo.wsjOk_TL.transform.GetChild(10).gameObject.SetActive(false);
            hideInfo.YuShiXiYiJi.GetComponent<Animator>().Play("donghua");
        });
        var wsj1 = new WSJ_Class(bTree, hideInfo);
        sequenceNode.AddNode(wsj1);
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.5f);
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 1.5f);
        return sequenceNode;
    }

    /// <summary>
    /// Builds the standard intro. It draws the hiding spot into curInt and plays four alternating
    /// lines between the two living-room characters, then sends dtez_KeTing off. It then opens the
    /// option panel and hands control to UIOption; once a correct guess has played through, a final
    /// 1 s wait ends the sequence.
    /// </summary>
    public static ParentNode HideAndSeekInternalTask(MyBehaviorTree bTree, HideAndSeekTaskInfo clothTaskInfo)
    {
        SequenceNode sequenceNode = new SequenceNode(bTree);
        // Random.Range with int bounds excludes the upper bound, so the result is 0, 1 or 2, one
        // value per Option member.
        curInt = UnityEngine.Random.Range(0, 3);
        Debug.LogError(curInt);
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 1f);
        var dtezAnimator = clothTaskInfo.dtez_KeTing.GetComponent<Animator>();
        var mhtAnimator = clothTaskInfo.mht_KeTing.GetComponent<Animator>();
        // The Animators are fetched once here at build time and reused for both lines of each
        // character.
        taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, dtezAnimator, SoundName.zhuoMiCang_JuQing01);
        taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, mhtAnimator, SoundName.zhuoMiCang_JuQing02);
        taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, dtezAnimator, SoundName.zhuoMiCang_JuQing03);
        taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, mhtAnimator, SoundName.zhuoMiCang_JuQing04);
        //对话拖开
        taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
        {
            // dtez_KeTing plays its walk clip and tweens to world z = -0.3 over 1 s, then is
            // deactivated when the tween completes. mht_KeTing turns to Y 75 in 0.2 s, and the 1.5
            // s wait after this step outlasts both tweens.
            clothTaskInfo.dtez_KeTing.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
            LeanTween.rotateY(clothTaskInfo.mht_KeTing, 75, 0.2f);
            LeanTween.moveZ(clothTaskInfo.dtez_KeTing, -0.3f, 1f).setOnComplete(() =>
            {
                clothTaskInfo.dtez_KeTing.SetActive(false);
            });
        });

        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 1.5f);
        // The zhuoMiCang_JuQing05 line and a 2.5 s wait that shows byTime are grouped in a
        // parallel node, so they run alongside each other rather than one after the other.
        ParallelAndNode speakNode = new ParallelAndNode(bTree);
        taskMethodInstance.SetSpeakAndAudioSource(bTree, speakNode, clothTaskInfo.mht_KeTing.GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing05);
        taskMethodInstance.Z_WaitTime(bTree, speakNode, 2.5f, (node, args) =>
        {
            clothTaskInfo.byTime.SetActive(true);
        });
        sequenceNode.AddNode(speakNode);
        // byTime, shown by the wait in the parallel group, is hidden again by the handler of this
        // 0.8 s wait.
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.8f, (node, args) =>
        {
            clothTaskInfo.byTime.SetActive(false);
        });
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.5f, (node, args) =>
        {
            LeanTween.rotateY(clothTaskInfo.mht_KeTing, -72.62f, 0.2f);
        });
        // After mht_KeTing turns back to Y -72.62, this step plays zhuoMiCang_JuQing06, shows
        // ui_Panel and bounces ui_Inset to ui_EndPos over 1 s. Each button press in UIOption sends
        // it back to ui_BeginPos.
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 1f, (node, args) =>
        {
            taskMethodInstance.Z_AudioSourcePlay(SoundName.zhuoMiCang_JuQing06);
            clothTaskInfo.ui_Panel.SetActive(true);
            LeanTween.move(clothTaskInfo.ui_Inset, clothTaskInfo.ui_EndPos.position, 1f).setEase(LeanTweenType.easeInOutBounce);
        });

        // UIOption wires its buttons in its constructor, here at build time, but the steps a press
        // queues only run while the tree is updating this node.
        sequenceNode.AddNode(new UIOption(bTree, clothTaskInfo));
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 1f);
        return sequenceNode;
    }
    //正常剧情线
    public static MyBehaviorTree CreateHideAndSeekTask()
    {
        // The camera view and the NullMask touch mask are set when the tree is created, not when
        // it starts, so no scene object takes input until an interaction node widens the mask.
        var viewInfo = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(viewInfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        var bTree = new MyBehaviorTree(string.Empty);
        var sequenceNode = new SequenceNode(bTree, string.Empty);
        // First node only loads the scene prefab in its start handler.
        var actionNode1 = new ActionNode(bTree, null);
        actionNode1.SetStartHandler((node, args) =>
        {
            string resName = "HideAndSeekTaskInfo";
            string filepath = "Task/HideAndSeek/" + resName;
            GameObject pathInst = null;
            // pathInst is assigned only inside the load callback, so naming the instance right
            // afterwards relies on LoadAssetSync having run the callback before it returns. new
            // System.Type[1] passes one null type for the one path.
            LuaHelper.GetResManager().LoadAssetSync(new string[] { filepath }, new System.Type[1],
                delegate (UnityEngine.Object[] resObjArr)
                {
                    GameObject prefeb = (GameObject)resObjArr[0];
                    pathInst = GameObject.Instantiate(prefeb);
                });
            pathInst.name = resName;
        });
        sequenceNode.AddNode(actionNode1);
        // Forwards each tick to the subtree kept in actionArgs and returns its state, so this
        // node, and with it the root sequence, finishes when the subtree does.
        var actionNode2 = new ActionNode(bTree, (node, args) =>
        {
            var objNode = args as ParentNode;
            return objNode.Update();
           
        });
        // The subtree is built in the start handler, after the first node has instantiated the
        // prefab, not when the tree is created; it is stored in actionArgs for the update function
        // above.
        actionNode2.SetStartHandler((node, args) =>
        {
            var objNode = HideAndSeekInternalTask(bTree, HideAndSeekTaskInfo.Instance);
            node.actionArgs = objNode;
        });
        sequenceNode.AddNode(actionNode2);
        bTree.SetRootNode(sequenceNode);
        // Background music loops from tree start, and the complete handler stops it whatever state
        // the tree ends in.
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
    /// Same shell as CreateHideAndSeekTask, but the subtree is chosen by stroyID when the second
    /// node starts.
    /// </summary>
    public static MyBehaviorTree CreateHideAndSeekStoryTask(string stroyID)
    {
        var viewInfo = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneView(viewInfo);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        var bTree = new MyBehaviorTree(string.Empty);
        var sequenceNode = new SequenceNode(bTree);
        var actionNode1 = new ActionNode(bTree);
        actionNode1.SetStartHandler((node, args) =>
        {
            string resName = "HideAndSeekTaskInfo";
            string filepath = "Task/HideAndSeek/" + resName;
            GameObject pathInst = null;
            LuaHelper.GetResManager().LoadAssetSync(new string[] { filepath }, new System.Type[1],
                delegate (UnityEngine.Object[] resObjArr)
                {
                    GameObject prefeb = (GameObject)resObjArr[0];
                    pathInst = GameObject.Instantiate(prefeb);
                });
            pathInst.name = resName;
        });
        sequenceNode.AddNode(actionNode1);
        var actionNode2 = new ActionNode(bTree, (node, args) =>
        {
            var objNode = args as ParentNode;
            return objNode.Update();
        });
        actionNode2.SetStartHandler((node, args) =>
        {
            // "2030" builds the CW reveal and "2130" the WSJ reveal. Any other id, null included,
            // fails both string comparisons and builds the story intro with the option panel.
            if (stroyID== "2030")
            {
                var objNode = HideAndSeekInternalStory2Task(bTree, HideAndSeekTaskInfo.Instance);
                node.actionArgs = objNode;
            }
            else if (stroyID== "2130")
            {
                var objNode = HideAndSeekInternalStory3Task(bTree, HideAndSeekTaskInfo.Instance);
                node.actionArgs = objNode;
            }
            else
            {
                var objNode = HideAndSeekInternalStoryTask(bTree, HideAndSeekTaskInfo.Instance);
                node.actionArgs = objNode;
            }
        });
        sequenceNode.AddNode(actionNode2);
        bTree.SetRootNode(sequenceNode);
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



    //剧情线
    public static ParentNode HideAndSeekInternalStoryTask(MyBehaviorTree bTree, HideAndSeekTaskInfo clothTaskInfo)
    {
        // Story-line intro. It differs from HideAndSeekInternalTask only in opening with a 0.5 s
        // wait and skipping zhuoMiCang_JuQing01, so mht_KeTing speaks first. It also redraws
        // curInt for UIOption.
        SequenceNode sequenceNode = new SequenceNode(bTree);
        curInt = UnityEngine.Random.Range(0, 3);
        Debug.LogError(curInt);
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.5f);
        taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, clothTaskInfo.mht_KeTing.GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing02);
        taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, clothTaskInfo.dtez_KeTing.GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing03);
        taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, clothTaskInfo.mht_KeTing.GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing04);
        //对话拖开
        taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
        {
            clothTaskInfo.dtez_KeTing.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
            LeanTween.rotateY(clothTaskInfo.mht_KeTing, 75, 0.2f);
            LeanTween.moveZ(clothTaskInfo.dtez_KeTing, -0.3f, 1f).setOnComplete(() =>
            {
                clothTaskInfo.dtez_KeTing.SetActive(false);
            });
        });

        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 1.5f);
        // Same parallel grouping as in the standard intro: the JuQing05 line runs alongside the
        // 2.5 s wait that shows byTime.
        ParallelAndNode parallelAndNode = new ParallelAndNode(bTree);
        taskMethodInstance.SetSpeakAndAudioSource(bTree, parallelAndNode, clothTaskInfo.mht_KeTing.GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing05);
        taskMethodInstance.Z_WaitTime(bTree, parallelAndNode, 2.5f, (node, args) =>
        {
            clothTaskInfo.byTime.SetActive(true);
        });
        sequenceNode.AddNode(parallelAndNode);
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.8f, (node, args) =>
        {
            clothTaskInfo.byTime.SetActive(false);
        });
        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.5f, (node, args) =>
        {
            LeanTween.rotateY(clothTaskInfo.mht_KeTing, -72.62f, 0.2f);
        });

        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 1, (node, args) =>
        {
            taskMethodInstance.Z_AudioSourcePlay(SoundName.zhuoMiCang_JuQing06);
            clothTaskInfo.ui_Panel.SetActive(true);
            LeanTween.move(clothTaskInfo.ui_Inset, clothTaskInfo.ui_EndPos.position, 1f).setEase(LeanTweenType.easeInOutBounce);
        });

        var optionUI = new UIOption(bTree, clothTaskInfo);
        sequenceNode.AddNode(optionUI);

        taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 1f);
        return sequenceNode;
    }
}

/*
 * Implements the interactive nodes of the hide-and-seek scene. UIOption wires the three panel
 * buttons when it is constructed. Each press compares the chosen Option with curInt and appends
 * steps to one private sequence that UIOption ticks on every update: either a reveal-and-dialogue
 * chain ending in isOver = true, or a miss chain that plays a short timeline, returns to CameraA1
 * and reopens the panel. WSJ_Class and CW_Class wait for a tap on a named object and show a hint
 * after 3 s. NTF_Class and CWDrag_Class let the player drag an item along a wall layer until a
 * raycast reaches the target. Each interaction node raises layers and the touch mask in OnStart
 * and resets them, with its handlers, in OnEnd.
 */
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
public partial class HideAndSeekTask
{
    //选中的是哪个object
    private static Option curOption;
    /// <summary>
    /// Member order matters: UIOption casts curInt (0 to 2) to this enum, so WSJ is 0, NTF 1 and CW
    /// 2, matching buttons 0, 1 and 2 under ui_Inset.
    /// </summary>
    enum Option
    {
        WSJ,
        NTF,
        CW,
    }
    /// <summary>
    /// Node that succeeds once a correct guess has played through. Its SequenceNode starts empty
    /// and is filled only by button presses; until then OnUpdate returns Running whatever the empty
    /// sequence does.
    /// </summary>
    private class UIOption : ActionNode
    {
        private HideAndSeekTaskInfo hideInfo;
        /// <summary>
        /// Set only by the last step queued on a correct branch. A wrong guess never sets it, so
        /// the node keeps running and waits for another press.
        /// </summary>
        private bool isOver = false;
        /// <summary>
        /// Shared by all three buttons, and every press appends to it. After a wrong guess, the
        /// next press's steps queue behind the miss chain that reopened the panel.
        /// </summary>
        private SequenceNode sequenceNode;
        public UIOption(MyBehaviorTree behaviorTreel, HideAndSeekTaskInfo info) : base(behaviorTreel)
        {
            hideInfo = info;
            sequenceNode = new SequenceNode(behaviorTreel);
            // Button 0 chooses WSJ. Each press first hides the panel and bounces ui_Inset back to
            // ui_BeginPos over 1 s, then compares the choice with curInt.
            hideInfo.ui_Inset.transform.GetChild(0).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
            {
                curOption = Option.WSJ;
                hideInfo.ui_Panel.SetActive(false);
                LeanTween.move(hideInfo.ui_Inset, hideInfo.ui_BeginPos.position, 1f).setEase(LeanTweenType.easeInOutBounce);
                // Correct WSJ guess queues, in order: the wsjOk_TL reveal, the donghua clip, the
                // WSJ_Class tap, a 0.5 s wait, the swap of child 3 for children 4 and 5, their two
                // lines, and finally isOver.
                if (curOption == (Option)curInt)
                {
                    // The timeline object is activated at press time; Play waits for its queued
                    // shot-cut step.
                    hideInfo.wsjOk_TL.gameObject.SetActive(true);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.dtez_KeTing.SetActive(false);
                        hideInfo.mht_KeTing.SetActive(false);
                        hideInfo.wsjOk_TL.Play();
                    });
                    // Completes when wsjOk_TL is Paused with its time back at 0, the same check
                    // the tree builders use.
                    var actionNode1 = new ActionNode(bTree, (node, args) =>
                    {
                        if (hideInfo.wsjOk_TL != null && hideInfo.wsjOk_TL.state == UnityEngine.Playables.PlayState.Paused && hideInfo.wsjOk_TL.time == 0)
                        {
                            return BTreeState.Success;
                        }
                        return BTreeState.Running;
                    });
                    // 9 s after this node starts, wsjDTEZ is scaled to zero by a LeanTween timer,
                    // independent of the timeline's clock.
                    actionNode1.SetStartHandler((node, args) =>
                    {
                        hideInfo.onlyCamera.SetActive(true);
                        LeanTween.delayedCall(9f, () =>
                        {
                            hideInfo.wsjDTEZ.transform.localScale = Vector3.zero;
                        });
                    });
                    // Hides child 2 and switches to CameraC3 with onlyCamera's transform loaded
                    // into it, then turns onlyCamera off and stops the director.
                    actionNode1.SetEndHandler((node, args) =>
                    {
                        hideInfo.wsjOk_TL.transform.GetChild(2).gameObject.SetActive(false);
                        var viewInfo = GameObject.Find("Camera-All/CameraC3").GetComponent<CameraViewInfo>();
                        CameraViewInfo.SwitchSceneView(viewInfo);
                        viewInfo.LoadCameraInfo(hideInfo.onlyCamera.transform);
                        hideInfo.onlyCamera.SetActive(false);
                        hideInfo.wsjOk_TL.Stop();
                    });
                    sequenceNode.AddNode(actionNode1);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.wsjOk_TL.transform.GetChild(1).gameObject.SetActive(false);
                        hideInfo.wsjOk_TL.transform.GetChild(10).gameObject.SetActive(false);
                        hideInfo.YuShiXiYiJi.GetComponent<Animator>().Play("donghua");
                    });
                    // Tap step on YuShiXiYiJi; it finishes on a tap on Home_Xiyiji01_1.
                    var wsj1 = new WSJ_Class(bTree, hideInfo);
                    sequenceNode.AddNode(wsj1);
                    taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.5f);
                    // Children 4 and 5 are enabled before the two speak steps that use their
                    // Animators. The GetComponent calls in those speak lines run now, at press
                    // time, so the Animators are looked up while the children are still inactive.
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.wsjOk_TL.transform.GetChild(3).gameObject.SetActive(false);
                        hideInfo.wsjOk_TL.transform.GetChild(4).gameObject.SetActive(true);
                        hideInfo.wsjOk_TL.transform.GetChild(5).gameObject.SetActive(true);
                    });
                    taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, hideInfo.wsjOk_TL.transform.GetChild(4).GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing15);
                    taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, hideInfo.wsjOk_TL.transform.GetChild(5).GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing13);
                    // Last queued step. OnUpdate checks isOver right after updating the sequence,
                    // so Success can be returned on the same tick this step runs.
                    taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
                    {
                        isOver = true;
                    });
                }
                else
                {
                    // Wrong WSJ guess plays wsjNo_TL and returns to CameraA1 with onlyCamera's
                    // transform loaded. It then hides the timeline, brings back mht_KeTing and
                    // reopens the panel; dtez_KeTing stays hidden.
                    hideInfo.wsjNo_TL.gameObject.SetActive(true);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.dtez_KeTing.SetActive(false);
                        hideInfo.mht_KeTing.SetActive(false);
                        hideInfo.wsjNo_TL.Play();
                    });
                    var actionNode2 = new ActionNode(bTree, (node, args) =>
                    {
                        if (hideInfo.wsjNo_TL != null && hideInfo.wsjNo_TL.state == UnityEngine.Playables.PlayState.Paused && hideInfo.wsjNo_TL.time == 0)
                        {
                            return BTreeState.Success;
                        }
                        return BTreeState.Running;
                    });
                    actionNode2.SetStartHandler((node, args) =>
                    {
                        hideInfo.onlyCamera.SetActive(true);
                    });
                    actionNode2.SetEndHandler((node, args) =>
                    {
                    });
                    sequenceNode.AddNode(actionNode2);
                    // Camera return and restoring mht_KeTing happen in a shot-cut step after the
                    // timeline node, not in its end handler, which is empty.
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        var viewInfo = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
                        CameraViewInfo.SwitchSceneView(viewInfo);
                        viewInfo.LoadCameraInfo(hideInfo.onlyCamera.transform);
                        hideInfo.onlyCamera.SetActive(false);

                        hideInfo.wsjNo_TL.gameObject.SetActive(false);
                        hideInfo.mht_KeTing.SetActive(true);
                    });
                    // Reopening the panel is the miss chain's final step; the sequence then has
                    // nothing left to run until the next press appends more.
                    taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
                    {
                        hideInfo.ui_Panel.SetActive(true);
                        LeanTween.move(hideInfo.ui_Inset, hideInfo.ui_EndPos.position, 1f).setEase(LeanTweenType.easeInOutBounce);
                    });
                }
            });
            // Button 1 chooses NTF, with the same panel hiding before the comparison.
            hideInfo.ui_Inset.transform.GetChild(1).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
            {
                curOption = Option.NTF;
                hideInfo.ui_Panel.SetActive(false);
                LeanTween.move(hideInfo.ui_Inset, hideInfo.ui_BeginPos.position, 1f).setEase(LeanTweenType.easeInOutBounce);
                // Correct NTF guess queues, in order: the ntfOk_TL reveal ending on CameraB31; a
                // cut to CameraB4 that shows child 4's first child; the NTF_Class drag; a 2.5 s
                // wait; a cut to CameraB32 for the two lines of children 11 and 12; and isOver.
                if (curOption == (Option)curInt)
                {
                    hideInfo.ntfOk_TL.gameObject.SetActive(true);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.mht_KeTing.SetActive(false);
                        hideInfo.dtez_KeTing.SetActive(false);
                        hideInfo.ntfOk_TL.Play();
                    });
                    var actionNode3 = new ActionNode(bTree, (node, args) =>
                    {
                        if (hideInfo.ntfOk_TL != null && hideInfo.ntfOk_TL.state == UnityEngine.Playables.PlayState.Paused && hideInfo.ntfOk_TL.time == 0)
                        {
                            return BTreeState.Success;
                        }
                        return BTreeState.Running;
                    });
                    actionNode3.SetStartHandler((node, args) =>
                    {
                        hideInfo.onlyCamera.SetActive(true);
                    });
                    // Unlike the other reveals, LoadCameraInfo is applied to CameraB31 before the
                    // view is switched to it.
                    actionNode3.SetEndHandler((node, args) =>
                    {
                        var tempGo = GameObject.Find("Camera-All/CameraB31");
                        tempGo.GetComponent<CameraViewInfo>().LoadCameraInfo(hideInfo.onlyCamera.transform);
                        CameraViewInfo.SwitchSceneView(tempGo.GetComponent<CameraViewInfo>());
                        hideInfo.onlyCamera.SetActive(false);
                        hideInfo.ntfOk_TL.Stop();
                    });
                    sequenceNode.AddNode(actionNode3);
                    // Child 4's first child is shown here because NTF_Class puts it on layer 12
                    // and its drag target, shou_01, is found by raycast.
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        var viewInfo = GameObject.Find("Camera-All/CameraB4").GetComponent<CameraViewInfo>();
                        CameraViewInfo.SwitchSceneView(viewInfo);
                        hideInfo.ntfOk_TL.transform.GetChild(4).GetChild(0).gameObject.SetActive(true);
                    });
                    //对话
                    var ntf1 = new NTF_Class(behaviorTreel, info);
                    sequenceNode.AddNode(ntf1);
                    // The handler of this wait slides child 4's first grandchild to local z 0.5
                    // over 1 s and gives child 4's first child the hand_ZC material.
                    taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 2.5f, (node, args) =>
                    {
                        LeanTween.moveLocalZ(hideInfo.ntfOk_TL.transform.GetChild(4).GetChild(0).GetChild(0).gameObject, 0.5f, 1f);
                        hideInfo.ntfOk_TL.transform.GetChild(4).GetChild(0).GetComponent<MeshRenderer>().material = hideInfo.hand_ZC;
                    });
                    // Children 11 and 12 are enabled before the speak steps that drive their
                    // Animators, while child 2 and child 4's first child are hidden.
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        var viewInfo = GameObject.Find("Camera-All/CameraB32").GetComponent<CameraViewInfo>();
                        CameraViewInfo.SwitchSceneView(viewInfo);
                        hideInfo.ntfOk_TL.transform.GetChild(11).gameObject.SetActive(true);
                        hideInfo.ntfOk_TL.transform.GetChild(12).gameObject.SetActive(true);

                        hideInfo.ntfOk_TL.transform.GetChild(2).gameObject.SetActive(false);
                        hideInfo.ntfOk_TL.transform.GetChild(4).GetChild(0).gameObject.SetActive(false);
                    });
                    //对话
                    taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, hideInfo.ntfOk_TL.transform.GetChild(11).GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing14);
                    taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, hideInfo.ntfOk_TL.transform.GetChild(12).GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing13);
                    taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
                    {
                        isOver = true;
                    });
                }
                else
                {
                    // Wrong NTF guess follows the same miss chain with ntfNo_TL: return to
                    // CameraA1, hide the timeline, restore mht_KeTing and reopen the panel.
                    hideInfo.ntfNo_TL.gameObject.SetActive(true);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.mht_KeTing.SetActive(false);
                        hideInfo.dtez_KeTing.SetActive(false);
                        hideInfo.ntfNo_TL.Play();
                    });
                    var actionNode4 = new ActionNode(bTree, (node, args) =>
                    {
                        if (hideInfo.ntfNo_TL != null && hideInfo.ntfNo_TL.state == UnityEngine.Playables.PlayState.Paused && hideInfo.ntfNo_TL.time == 0)
                        {
                            return BTreeState.Success;
                        }
                        return BTreeState.Running;
                    });
                    actionNode4.SetStartHandler((node, args) =>
                    {
                        hideInfo.onlyCamera.SetActive(true);
                    });
                    actionNode4.SetEndHandler((node, args) =>
                    {
                    });
                    sequenceNode.AddNode(actionNode4);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        var viewInfo = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
                        CameraViewInfo.SwitchSceneView(viewInfo);
                        viewInfo.LoadCameraInfo(hideInfo.onlyCamera.transform);
                        hideInfo.onlyCamera.SetActive(false);
                        hideInfo.ntfNo_TL.gameObject.SetActive(false);
                        hideInfo.mht_KeTing.SetActive(true);
                    });
                    taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
                    {
                        hideInfo.ui_Panel.SetActive(true);
                        LeanTween.move(hideInfo.ui_Inset, hideInfo.ui_EndPos.position, 1f).setEase(LeanTweenType.easeInOutBounce);
                    });
                }
            });
            // Button 2 chooses CW, with the same panel hiding before the comparison.
            hideInfo.ui_Inset.transform.GetChild(2).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
            {
                curOption = Option.CW;
                hideInfo.ui_Panel.SetActive(false);
                LeanTween.move(hideInfo.ui_Inset, hideInfo.ui_BeginPos.position, 1f).setEase(LeanTweenType.easeInOutBounce);
                // Correct CW guess queues the same chain as the story 2030 builder, with the turn
                // to Y -62 instead of -82. The looping source on child 3 is then stopped between
                // the two closing lines before isOver is set.
                if (curOption == (Option)curInt)
                {
                    hideInfo.cwOk_TL.gameObject.SetActive(true);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.mht_KeTing.SetActive(false);
                        hideInfo.dtez_KeTing.SetActive(false);
                        hideInfo.cwOk_TL.Play();
                    });

                    var actionNode5 = new ActionNode(bTree, (node, args) =>
                    {
                        if (hideInfo.cwOk_TL != null && hideInfo.cwOk_TL.state == UnityEngine.Playables.PlayState.Paused && hideInfo.cwOk_TL.time == 0)
                        {
                            return BTreeState.Success;
                        }
                        return BTreeState.Running;
                    });
                    // 9 s after this node starts, etfDTEZ is scaled to zero by a LeanTween timer.
                    actionNode5.SetStartHandler((node, args) =>
                    {
                        hideInfo.onlyCamera.SetActive(true);
                        LeanTween.delayedCall(9f, () =>
                        {
                            hideInfo.etfDTEZ.transform.localScale = Vector3.zero;
                        });
                    });
                    // Hides child 2 and hands the view to CameraD3 with onlyCamera's transform
                    // loaded, then turns onlyCamera off.
                    actionNode5.SetEndHandler((node, args) =>
                    {
                        hideInfo.cwOk_TL.transform.GetChild(2).gameObject.SetActive(false);
                        var viewInfo = GameObject.Find("Camera-All/CameraD3").GetComponent<CameraViewInfo>();
                        CameraViewInfo.SwitchSceneView(viewInfo);
                        viewInfo.LoadCameraInfo(hideInfo.onlyCamera.transform);
                        hideInfo.onlyCamera.SetActive(false);
                        hideInfo.wsjOk_TL.Stop();
                    });
                    sequenceNode.AddNode(actionNode5);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.cwOk_TL.transform.GetChild(5).gameObject.SetActive(false);
                        hideInfo.YiGui.GetComponent<Animator>().Play("Home_Yigui02@zhendong");
                    });
                    var cw1 = new CW_Class(behaviorTreel, info);
                    sequenceNode.AddNode(cw1);
                    taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 0.5f);
                    // Child 3 gets, or reuses, a looping AudioSource with the zhuoMiCang_ChuanQi
                    // clip here. CWDrag_Class and the stop step further down both fetch it from
                    // child 3 and use it directly, so this step has to stay before them.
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
                    // Drag step; on its target hit it swaps the clip of the child 3 source set up
                    // above.
                    var cwDrag1 = new CWDrag_Class(behaviorTreel, info);
                    sequenceNode.AddNode(cwDrag1);
                    //对话
                    taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
                    {
                        hideInfo.cwOk_TL.transform.GetChild(6).gameObject.SetActive(true);
                        hideInfo.cwOk_TL.transform.GetChild(6).GetChild(0).GetComponent<Animator>().Play("xingzou");
                        LeanTween.move(hideInfo.cwOk_TL.transform.GetChild(6).gameObject, hideInfo.mhtPos, 2f).setOnComplete(() =>
                        {
                            LeanTween.rotateY(hideInfo.cwOk_TL.transform.GetChild(6).gameObject, -62, 0.5f).setOnComplete(() =>
                            {
                                hideInfo.cwOk_TL.transform.GetChild(6).GetChild(0).GetComponent<Animator>().CrossFade("daijizhayan", 0.2f);
                            });
                        });
                    });
                    // Covers the 2 s walk and 0.5 s turn started by the step before it, leaving
                    // 0.4 s for the cross-fade to daijizhayan.
                    taskMethodInstance.Z_WaitTime(bTree, sequenceNode, 2.9f);
                    taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, hideInfo.cwOk_TL.transform.GetChild(6).GetChild(0).GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing16);
                    // Stops the child 3 source, which by now plays the zhuoMiCang_HuXiJi clip set
                    // by CWDrag_Class, before the last line.
                    taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
                    {
                        AudioSource audio = hideInfo.cwOk_TL.transform.GetChild(3).gameObject.GetComponent<AudioSource>();
                        audio.Stop();
                    });
                    taskMethodInstance.SetSpeakAndAudioSource(bTree, sequenceNode, hideInfo.cwOk_TL.transform.GetChild(3).GetChild(0).GetComponent<Animator>(), SoundName.zhuoMiCang_JuQing13);

                    taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
                    {
                        isOver = true;
                    });
                }
                else
                {

                    // Wrong CW guess follows the same miss chain with cwNo_TL: return to CameraA1,
                    // hide the timeline, restore mht_KeTing and reopen the panel.
                    hideInfo.cwNo_TL.gameObject.SetActive(true);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        hideInfo.mht_KeTing.SetActive(false);
                        hideInfo.dtez_KeTing.SetActive(false);
                        hideInfo.cwNo_TL.Play();
                    });
                    var actionNode6 = new ActionNode(bTree, (node, args) =>
                    {
                        if (hideInfo.cwNo_TL != null && hideInfo.cwNo_TL.state == UnityEngine.Playables.PlayState.Paused && hideInfo.cwNo_TL.time == 0)
                        {
                            return BTreeState.Success;
                        }
                        return BTreeState.Running;
                    });
                    actionNode6.SetStartHandler((node, args) =>
                    {
                        hideInfo.onlyCamera.SetActive(true);
                    });
                    actionNode6.SetEndHandler((node, args) =>
                    {
                    });
                    sequenceNode.AddNode(actionNode6);
                    taskMethodInstance.Z_ShotCut(bTree, sequenceNode, () =>
                    {
                        var viewInfo = GameObject.Find("Camera-All/CameraA1").GetComponent<CameraViewInfo>();
                        CameraViewInfo.SwitchSceneView(viewInfo);
                        viewInfo.LoadCameraInfo(hideInfo.onlyCamera.transform);
                        hideInfo.onlyCamera.SetActive(false);
                        hideInfo.cwNo_TL.gameObject.SetActive(false);
                        hideInfo.mht_KeTing.SetActive(true);
                    });
                    taskMethodInstance.Z_AddToNode(bTree, sequenceNode, (node, args) =>
                    {
                        hideInfo.ui_Panel.SetActive(true);
                        LeanTween.move(hideInfo.ui_Inset, hideInfo.ui_EndPos.position, 1f).setEase(LeanTweenType.easeInOutBounce);
                    });
                }
            });
        }
        /// <summary>
        /// Ticks the press-built sequence, then reports Success only once a correct branch has set
        /// isOver. The sequence's own result is ignored, so misses and an empty sequence both keep
        /// the node Running.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            sequenceNode.Update();
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }

    /// <summary>
    /// Tap step on YuShiXiYiJi. It succeeds when the player taps the part named Home_Xiyiji01_1,
    /// and shows child 12 of wsjOk_TL as a hint if no such tap has come within 3 s.
    /// </summary>
    private class WSJ_Class : ActionNode
    {
        private HideAndSeekTaskInfo hideInfo;
        /// <summary>
        /// True until the hint has been shown or the target tapped; the timer advances only while
        /// it is true.
        /// </summary>
        private bool isHideUI = true;
        private bool isOver = false;
        private float timer;
        public WSJ_Class(MyBehaviorTree behaviorTree, HideAndSeekTaskInfo info) : base(behaviorTree)
        {
            hideInfo = info;
        }

        /// <summary>
        /// Installs the tap handler on YuShiXiYiJi's EventInterface and switches to CameraC4. It
        /// then limits touch to YuShiInteractLayerMask and plays zhuoMiCang_JuQing18.
        /// </summary>
        protected override void OnStart()
        {
            SetClickEvent(_OnClick);
            var viewInfo = GameObject.Find("Camera-All/CameraC4").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewInfo);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.YuShiInteractLayerMask);
            taskMethodInstance.Z_AudioSourcePlay(SoundName.zhuoMiCang_JuQing18);
        }

        /// <summary>
        /// Clears the handler and restores NullMask, so the machine stops reacting once the step
        /// has ended.
        /// </summary>
        protected override void OnEnd()
        {
            SetClickEvent(null);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        }

        /// <summary>
        /// Adds frame time until it reaches 3 s; at 60 fps that is around the 180th tick. The timer
        /// is then reset and stops counting, and the hint appears. A tap before then clears
        /// isHideUI, so the hint never appears.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (isHideUI)
            {
                timer += Time.deltaTime;
                if (timer >= 3f)
                {
                    timer = 0;
                    isHideUI = false;
                    hideInfo.wsjOk_TL.transform.GetChild(12).gameObject.SetActive(true);
                }
            }
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        private void SetClickEvent(EventInterface.EventHandler _click)
        {
            EventInterface install = hideInfo.YuShiXiYiJi.GetComponent<EventInterface>();
            install.SetClickHandler(_click);
        }

        /// <summary>
        /// pointerEnter names the object under the pointer, so taps on any other child of the
        /// machine are ignored. A matching tap hides the hint, plays kaimen and finishes the node.
        /// </summary>
        private void _OnClick(GameObject obj, PointerEventData data, GameObject interObj)
        {

            if (data.pointerEnter.name == "Home_Xiyiji01_1")
            {
                isHideUI = false;
                hideInfo.wsjOk_TL.transform.GetChild(12).gameObject.SetActive(false);
                hideInfo.YuShiXiYiJi.GetComponent<Animator>().Play("kaimen");
                isOver = true;
            }
        }
    }
    /// <summary>
    /// Tap step on YiGui, built like WSJ_Class. It succeeds on a tap on Home_Yigui02 and shows
    /// child 15 of cwOk_TL as a hint after 3 s without one.
    /// </summary>
    private class CW_Class : ActionNode
    {
        private HideAndSeekTaskInfo hideInfo;
        private bool isHideUI = true;
        private bool isOver = false;
        private float timer;
        public CW_Class(MyBehaviorTree behaviorTree, HideAndSeekTaskInfo info) : base(behaviorTree)
        {
            hideInfo = info;
        }

        /// <summary>
        /// Installs the handler, switches to CameraD4 and limits touch to InteractLayerMask, then
        /// plays zhuoMiCang_JuQing19.
        /// </summary>
        protected override void OnStart()
        {
            SetClickEvent(_OnClick);
            var viewInfo = GameObject.Find("Camera-All/CameraD4").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewInfo);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            // YiGui is moved to layer 11 only for this step; OnEnd puts it back on layer 0
            // together with the NullMask reset.
            hideInfo.YiGui.gameObject.layer = 11;
            taskMethodInstance.Z_AudioSourcePlay(SoundName.zhuoMiCang_JuQing19);
        }

        protected override void OnEnd()
        {
            SetClickEvent(null);
            hideInfo.YiGui.gameObject.layer = 0;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        }

        /// <summary>
        /// Same 3 s hint timer as WSJ_Class, here showing child 15 of cwOk_TL.
        /// </summary>
        protected override BTreeState OnUpdate()
        {
            if (isHideUI)
            {
                timer += Time.deltaTime;
                if (timer >= 3f)
                {
                    timer = 0;
                    isHideUI = false;
                    hideInfo.cwOk_TL.transform.GetChild(15).gameObject.SetActive(true);
                }
            }

            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        private void SetClickEvent(EventInterface.EventHandler _click)
        {
            EventInterface yiGui = hideInfo.YiGui.GetComponent<EventInterface>();
            yiGui.SetClickHandler(_click);
        }

        /// <summary>
        /// Only a tap whose pointerEnter is named Home_Yigui02 counts. It hides the hint, plays
        /// kaimen and finishes the node.
        /// </summary>
        private void _OnClick(GameObject obj, PointerEventData data, GameObject interObj)
        {

            if (data.pointerEnter.name == "Home_Yigui02")
            {
                isHideUI = false;
                hideInfo.cwOk_TL.transform.GetChild(15).gameObject.SetActive(false);
                hideInfo.YiGui.GetComponent<Animator>().Play("kaimen");
                isOver = true;
            }
        }
    }

    /// <summary>
    /// Drag step. Drag handlers installed on bingDai move child 0 of ntfOk_TL along dragWall_ntf
    /// until the pointer ray hits the collider named shou_01. Releasing elsewhere snaps the item
    /// back to child 10.
    /// </summary>
    private class NTF_Class : ActionNode
    {
        private HideAndSeekTaskInfo hideInfo;
        /// <summary>
        /// Stays true until the target is reached; while it is true, every drag end tweens the item
        /// back.
        /// </summary>
        private bool isTarget = true;
        private bool isOver = false;
        public NTF_Class(MyBehaviorTree behaviorTree, HideAndSeekTaskInfo info) : base(behaviorTree)
        {
            hideInfo = info;
        }

        /// <summary>
        /// Puts dragWall_ntf on layer 9, the item on 11 and child 4's first child on 12, and widens
        /// touch to InteractLayerMask. It then shows the item and slides it to z 4.4 over 0.5 s.
        /// OnEnd returns all three layers to 0.
        /// </summary>
        protected override void OnStart()
        {
            hideInfo.dragWall_ntf.layer = 9;
            hideInfo.ntfOk_TL.transform.GetChild(0).gameObject.layer = 11;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            SetDragEvent(_OnBeginDrag, _OnDrag, _OnEndDrag);
            hideInfo.ntfOk_TL.transform.GetChild(0).gameObject.SetActive(true);
            LeanTween.moveZ(hideInfo.ntfOk_TL.transform.GetChild(0).gameObject, 4.4f, 0.5f);
            hideInfo.ntfOk_TL.transform.GetChild(4).GetChild(0).gameObject.layer = 12;
            taskMethodInstance.Z_AudioSourcePlay(SoundName.zhuoMiCang_JuQing17);
        }

        protected override void OnEnd()
        {
            hideInfo.ntfOk_TL.transform.GetChild(4).GetChild(0).gameObject.layer = 0;
            hideInfo.dragWall_ntf.layer = 0;
            hideInfo.ntfOk_TL.transform.GetChild(0).gameObject.layer = 0;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            SetDragEvent(null, null, null);
        }

        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        /// <summary>
        /// Installs the three drag handlers on bingDai's EventInterface; OnEnd passes nulls to
        /// clear them.
        /// </summary>
        private void SetDragEvent(EventInterface.EventHandler _begin, EventInterface.EventHandler _drag, EventInterface.EventHandler _end)
        {
            EventInterface install = hideInfo.bingDai.GetComponent<EventInterface>();
            install.SetDragHandler(_begin, _drag, _end);
        }

        /// <summary>
        /// Adds an AudioSource to the HideAndSeekTaskInfo object on the first drag only. A new
        /// source is not playing, so zhuoMiCang_Item02 always starts then, and later drags find the
        /// component and play nothing. CWDrag_Class checks the same object, so whichever adds the
        /// source first keeps the other from playing.
        /// </summary>
        private void _OnBeginDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (!hideInfo.GetComponent<AudioSource>())
            {
                var source = hideInfo.gameObject.AddComponent<AudioSource>();
                if (!source.isPlaying)
                {
                    source.clip = SoundName.CreateAudioClip(SoundName.zhuoMiCang_Item02);
                    source.loop = false;
                    source.Play();
                }
            }
        }

        /// <summary>
        /// Casts two rays from the same screen point. The first, against DragLayerMask, moves the
        /// item to the hit point only when it lands on dragWall_ntf. The second, against
        /// InteractTaskLayerMask, ends the step on shou_01.
        /// </summary>
        private void _OnDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            Ray beAttackRay = Camera.main.ScreenPointToRay(data.position);
            RaycastHit beAttackHit;
            if (Physics.Raycast(beAttackRay, out beAttackHit, float.PositiveInfinity, (int)LayerInfo.DragLayerMask))
            {
                if (beAttackHit.collider.name == hideInfo.dragWall_ntf.name)
                {
                    var touchX = beAttackHit.point.x;
                    var touchY = beAttackHit.point.y;
                    var touchZ = beAttackHit.point.z;

                    hideInfo.ntfOk_TL.transform.GetChild(0).transform.position = new Vector3(touchX, touchY, touchZ);
                }
            }
            //绷带移动到目标位置
            Ray targetRay = Camera.main.ScreenPointToRay(data.position);
            RaycastHit targetHit;
            // A hit on shou_01 shows child 4's first grandchild, hides the dragged item and sets
            // isOver, which OnUpdate reports as Success.
            if (Physics.Raycast(targetRay, out targetHit, float.PositiveInfinity, (int)LayerInfo.InteractTaskLayerMask))
            {
                if (targetHit.collider.name == "shou_01")
                {
                    hideInfo.ntfOk_TL.transform.GetChild(4).GetChild(0).GetChild(0).gameObject.SetActive(true);
                    hideInfo.ntfOk_TL.transform.GetChild(0).gameObject.SetActive(false);
                    isOver = true;
                    isTarget = false;
                }
            }
        }

        /// <summary>
        /// Once the target has been hit, isTarget is false, so the final release leaves the item
        /// hidden where it is instead of tweening it back to child 10 over 0.2 s.
        /// </summary>
        private void _OnEndDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (isTarget)
            {
                LeanTween.move(hideInfo.ntfOk_TL.transform.GetChild(0).gameObject, hideInfo.ntfOk_TL.transform.GetChild(10), 0.2f);
            }
        }
    }

    /// <summary>
    /// Drag step for FYMJ, built like NTF_Class. FYMJ's own EventInterface carries the handlers and
    /// drag_Wall is the surface. A ray hit on char_Dtez02 swaps FYMJ for FYMJ_Dtez, switches the
    /// child 3 audio of cwOk_TL to zhuoMiCang_HuXiJi and finishes.
    /// </summary>
    private class CWDrag_Class : ActionNode
    {
        private HideAndSeekTaskInfo hideInfo;
        private bool isTarget = true;
        private bool isOver = false;

        public CWDrag_Class(MyBehaviorTree behaviorTree, HideAndSeekTaskInfo info) : base(behaviorTree)
        {
            hideInfo = info;
        }

        /// <summary>
        /// Keeps the CameraD4 view that CW_Class also uses and raises FYMJ to layer 11 and
        /// drag_Wall to 9 under InteractLayerMask. It then slides FYMJ to z -4 over 0.5 s.
        /// </summary>
        protected override void OnStart()
        {
            SetClickEvent(_OnBeginDrag, _OnDrag, _OnEndDrag);
            var viewInfo = GameObject.Find("Camera-All/CameraD4").GetComponent<CameraViewInfo>();
            CameraViewInfo.SwitchSceneView(viewInfo);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
            hideInfo.FYMJ.layer = 11;
            hideInfo.drag_Wall.layer = 9;
            LeanTween.moveZ(hideInfo.FYMJ, -4f, 0.5f);
        }

        protected override void OnEnd()
        {
            SetClickEvent(null, null, null);
            hideInfo.FYMJ.layer = 0;
            hideInfo.drag_Wall.layer = 0;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        }

        protected override BTreeState OnUpdate()
        {
            if (isOver)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }

        /// <summary>
        /// Installs the three drag handlers on FYMJ's EventInterface; OnEnd passes nulls to clear
        /// them.
        /// </summary>
        private void SetClickEvent(EventInterface.EventHandler _begin, EventInterface.EventHandler _drag, EventInterface.EventHandler _end)
        {
            EventInterface install = hideInfo.FYMJ.GetComponent<EventInterface>();
            install.SetDragHandler(_begin, _drag, _end);
        }

        /// <summary>
        /// Same first-drag sound rule as NTF_Class, here with zhuoMiCang_Item01, on the same
        /// HideAndSeekTaskInfo object.
        /// </summary>
        private void _OnBeginDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (!hideInfo.GetComponent<AudioSource>())
            {
                var source = hideInfo.gameObject.AddComponent<AudioSource>();
                if (!source.isPlaying)
                {
                    source.clip = SoundName.CreateAudioClip(SoundName.zhuoMiCang_Item01);
                    source.loop = false;
                    source.Play();
                }
            }
        }

        /// <summary>
        /// The first ray moves FYMJ to the point where it hits drag_Wall under DragLayerMask; the
        /// second looks for char_Dtez02 under KeTingInteractLayerMask.
        /// </summary>
        private void _OnDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            Ray beAttackRay = Camera.main.ScreenPointToRay(data.position);
            RaycastHit beAttackHit;
            if (Physics.Raycast(beAttackRay, out beAttackHit, float.PositiveInfinity, (int)LayerInfo.DragLayerMask))
            {
                if (beAttackHit.collider.name == hideInfo.drag_Wall.name)
                {
                    var touchX = beAttackHit.point.x;
                    var touchY = beAttackHit.point.y;
                    var touchZ = beAttackHit.point.z;

                    hideInfo.FYMJ.transform.position = new Vector3(touchX, touchY, touchZ);
                }
            }
            //移动到目标位置
            Ray targetRay = Camera.main.ScreenPointToRay(data.position);
            RaycastHit targetHit;
            // On the target hit, the child 3 source added by the earlier shot-cut step gets the
            // HuXiJi clip and restarts; its loop flag stays as that step set it.
            if (Physics.Raycast(targetRay, out targetHit, float.PositiveInfinity, (int)LayerInfo.KeTingInteractLayerMask))
            {
                if (targetHit.collider.name == "char_Dtez02")
                {
                    hideInfo.FYMJ.SetActive(false);
                    hideInfo.FYMJ_Dtez.SetActive(true);
                    isTarget = false;
                    isOver = true;
                    AudioSource audio = hideInfo.cwOk_TL.transform.GetChild(3).gameObject.GetComponent<AudioSource>();
                    audio.clip = SoundName.CreateAudioClip(SoundName.zhuoMiCang_HuXiJi);
                    audio.Play();
                }
            }
        }

        /// <summary>
        /// A release before the target is hit tweens FYMJ back to fixationPos over 0.2 s.
        /// </summary>
        private void _OnEndDrag(GameObject obj, PointerEventData data, GameObject interObj)
        {
            if (isTarget)
            {
                LeanTween.move(hideInfo.FYMJ, hideInfo.fixationPos, 0.2f);
            }
        }
    }
}

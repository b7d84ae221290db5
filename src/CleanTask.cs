/*
 * Runs a cleaning mini-task as a state machine whose Enter, Update and Exit callbacks are
 * registered in Awake and ticked from Update. A dog cutscene leads to a tool-selection panel, and
 * the public SaobaSelected, XichengqiSelected and SaodijiSelected callbacks each start a branch.
 * Each branch reaches a state that polls the Trash components gathered in CutSceneEnter until all
 * are inactive. Success is shown by ShowXingXingAndDestroy, which sets the static taskSuccess flag
 * and destroys the GameObject, so OnDestroy does the cleanup. Timed steps are chained with
 * LeanTween delayed calls, and each message listener is added in Awake or a state's Enter and
 * removed in the matching Exit or OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using com.ootii.Messages;

public class CleanTask : SimpleTask {
    /// <summary>
    /// The three tool objects are hidden in CutSceneEnter, and each is switched on only by the
    /// state that uses it.
    /// </summary>
    public GameObject saoba;//扫把
    public GameObject xichengqi;//吸尘器
    public GameObject saodiji;//扫地机
    public GameObject uiRoot;//选择工具的UI
    /// <summary>
    /// ShowUI and HideUI slide uiPanel 500 units on its local y axis and toggle uiRoot around that
    /// slide.
    /// </summary>
    public GameObject uiPanel;//选择工具js的UI
    public Transform datouInitPosition;
    public Transform datouEndPosition;
    public Transform datouMiddlePosition;
    public GameObject collectWithSaobaRoot;    //  扫把扫垃圾的过程
    public GameObject tipWithSaobaRoot;    //  扫把扫后组装的过程
    public GameObject assemblyXichengqiRoot;
    // Level resources
    private GameObject door = null;
    private Animator doorAnimator = null;
    private GameObject datouerzi = null;
    private GameObject task1 = null;
    private Trash[] trash = null; //所有垃圾
    private VacuumPart[] vacuumParts = null;  //组装吸尘器的部分
    /// <summary>
    /// Static, so it outlives this instance: Awake resets it to false, and ShowXingXingAndDestroy
    /// sets it to true just before destroying the GameObject.
    /// </summary>
    public static bool taskSuccess = false;
    private StateMachine<State> m_StateMachine = null;//状态机
    public Animal dogComponent;
    public Transform targetTrans;
    public Transform targetSlideTrans;
    public Role roleDatou;
    public GameObject TrashRoot;
    public GameObject XingXingObj;
    public GameObject XingXingZuZhuangXCQ;
    public GameObject XingXingFinishZuZhuang;
    public Transform DaTouDefaultTrans;
    public Transform DaTouZuZhuangTrans;//打扫扇叶的时候大头的trans
    public Transform DaTouDaoLaJiTrans;//大头倒垃圾桶的地方
    public Transform ZhiTuanTrans;
    public Transform ZhiTuanNewTrans;
    public Transform XiangJiaoPiNewTrans;

    //  飞的垃圾
    private MyBehaviorTree FlyTree = null;
    public Transform FlyTrans;
    public BoxCollider FlyBoundsBoxCollider;
    //  扫把扫
    public Transform SaoBaInitPos;
    public Transform SaoBaMidPos;
    public Transform SaoBaEndPos;
    public GameObject SaoBaXingXingObj;
    //  吸尘器
    public Transform XiChenQiMidTrans;
    public GameObject XiChenQiZuZhuangObj;
    private LTSequenceAnimation seqAniAssemblyXCQ = null;
    /// <summary>
    /// Stays null until the assembly-finished animation is scheduled; AssemblyXichengqiUpdate tests
    /// it so that animation is built only once.
    /// </summary>
    private LTDescr AssemblyDescr = null;

    private bool saodijiCleanAll = false;   //  扫地机是否清扫完毕
    public GameObject DogObj;
    public Transform SaodijiInitTrans;
    public SplineInfo SaodijiSplineInfo;
    public Transform SaodijiEndTrans;
    public GameObject SaodijiXingXing;

    /// <summary>
    /// Holds the scheduled success sequence; the delayed success checks require it to be null, so
    /// ShowXingXingAndDestroy starts at most once from those checks.
    /// </summary>
    private LTDescr succDescr = null;

    /// <summary>
    /// Maps each trash Transform to true until a TRASH_HAS_BEEN_COLLECTED message names it, then to
    /// false; the fly behavior tree built in CleanWithSaobaEnter receives this same dictionary.
    /// </summary>
    private Dictionary<Transform, bool> dicTrash = new Dictionary<Transform, bool>();
    /// <summary>
    /// Rest y of the panel, recorded by ShowUI; HideUI moves the panel to this value plus 500, so
    /// it is 0 if HideUI runs before any ShowUI.
    /// </summary>
    private float uiPanelY;
    /// <summary>
    /// True from ShowUI until HideUI's slide completes; while it is true, the UI rest, sleep and
    /// role-center messages may hide or show uiRoot directly.
    /// </summary>
    private bool isShowUIing;

    /// <summary>
    /// Parallel arrays indexed with the same random index, so the second must hold at least as many
    /// entries as the first.
    /// </summary>
    public Material[] matArrayXiChenQi;
    public Material[] matArrayXiChenQiTrans;
    public VacuumPart[] vacuumPartArrayXiChenQi;

    private enum State {
        CutScene = 0,
        SelectTool = 1,
        CleanWithSaoba = 2,
        CollectWithSaoba = 3,
        TipWithSaoba = 4,
        Classification = 5,
        AssemblyXichengqi = 6,
        CleanWithXichengqi = 7,
        CleanWithSaodiji = 8,
        End = 9,
    }

    /// <summary>
    /// 清扫组的生命周期.
    /// </summary>
    private void Awake() {
        // Reset per instance because the flag is static and would otherwise keep the previous
        // run's true.
        taskSuccess = false;

        // Init state machine
        m_StateMachine = new StateMachine<State>();
        // Every callback is registered before the first ChangeState, so entering CutScene finds
        // its callbacks in place.
        m_StateMachine.Register(State.CutScene, CutSceneEnter, CutSceneUpdate, CutSceneExit);
        m_StateMachine.Register(State.SelectTool, SelectToolEnter, SelectToolUpdate, SelectToolExit);
        m_StateMachine.Register(State.CleanWithSaoba, CleanWithSaobaEnter, CleanWithSaobaUpdate, CleanWithSaobaExit);
        m_StateMachine.Register(State.CollectWithSaoba, CollectWithSaobaEnter, CollectWithSaobaUpdate, CollectWithSaobaExit);
        m_StateMachine.Register(State.TipWithSaoba, TipWithSaobaEnter, TipWithSaobaUpdate, TipWithSaobaExit);
        m_StateMachine.Register(State.Classification, ClassificationEnter, ClassificationUpdate, ClassificationExit);
        m_StateMachine.Register(State.End, EndEnter, EndUpdate, EndExit);

        m_StateMachine.Register(State.CleanWithXichengqi, CleanWithXichengqiEnter, CleanWithXichenqiUpdate, CleanWithXichengqiExit);
        m_StateMachine.Register(State.AssemblyXichengqi, AssemblyXichengqiEnter, AssemblyXichengqiUpdate, AssemblyXichengqiExit);

        m_StateMachine.Register(State.CleanWithSaodiji, CleanWithSaodijiEnter, CleanWithSaodijiUpdate, CleanWithSaodijiExit);

        m_StateMachine.ChangeState(State.CutScene);

        // The three UI messages share one handler, which reads the message's bool data.
        MessageDispatcher.AddListener(Events.UI_REST, EventIsShowUICallBack);
        MessageDispatcher.AddListener(Events.UI_SLEEP, EventIsShowUICallBack);
        MessageDispatcher.AddListener(Events.UI_ROLECENTER, EventIsShowUICallBack);
        // Multi-touch stays off until a tool is selected or the object is destroyed, and both of
        // those turn it back on.
        EnabledultiTouch(false);

    }

    private void OnDestroy() {
        LuaFramework.LuaHelper.GetSoundManager().StopBackSound();
        // The listeners added in Awake are removed here, so the dispatcher keeps no handler for a
        // destroyed object.
        MessageDispatcher.RemoveListener(Events.UI_REST, EventIsShowUICallBack);
        MessageDispatcher.RemoveListener(Events.UI_SLEEP, EventIsShowUICallBack);
        MessageDispatcher.RemoveListener(Events.UI_ROLECENTER, EventIsShowUICallBack);
        MessageDispatcher.RemoveListener(Events.TRASH_HAS_BEEN_COLLECTED, CleanWithSaobaTrashCollected);
        EnabledultiTouch(true);
    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    private void Start() {
        // Picks the vacuum material before any vacuum object is shown.
        RandomSelectXiChenQiMat();
        roleDatou.transform.position = DaTouDefaultTrans.position;
        roleDatou.transform.rotation = DaTouDefaultTrans.rotation;
        roleDatou.transform.localScale = DaTouDefaultTrans.localScale;
        XingXingObj.SetActive(false);

        // Start runs after Awake, so this view switch comes after the one made in CutSceneEnter.
        SwitchView(firtViewPath);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.UI3dLayerMask|(int)LayerInfo.ShuFangInteractLayerMask);
        LuaFramework.LuaHelper.GetSoundManager().EnableBackSound(true);
        LuaFramework.LuaHelper.GetSoundManager().PlayBackSound(SoundName.otherroommusic);

    }
    #region 状态机
    /// <summary>
    /// 为了解决没有反射的手机，不能解析它固有的方法
    /// 解决方法为：CutSceneEnter ，CutSceneUpdate，CutSceneExit
    /// </summary>
    private void Update() {
        // States only advance through this per-frame call, since the machine has no update loop of
        // its own.
        if(m_StateMachine != null)
            m_StateMachine.Update();
    }
    /// <summary>
    /// Makes CutSceneUpdate's body run on its first frame only; every later step is driven by
    /// LeanTween delays.
    /// </summary>
    bool isFirstCutScene = true;

    private void CutSceneEnter() {
        saoba.active = false;
        xichengqi.active = false;
        saodiji.active = false;
        uiRoot.active = false;
        collectWithSaobaRoot.active = false;
        tipWithSaobaRoot.active = false;
        assemblyXichengqiRoot.active = false;

        SwitchView("SaoDi/SaoDi_Ing");

        // GetComponentsInChildren without includeInactive gathers only Trash on objects active at
        // this moment, and every later "all cleaned" check uses this array.
        trash = this.GetComponentsInChildren<Trash>();
        roleDatou.gameObject.SetActive(false);
        dogComponent.gameObject.SetActive(true);
    }

    private void CutSceneUpdate() {
        if(isFirstCutScene) {
            isFirstCutScene = false;
            EffectSound.PlaySound(SoundName.pet_dogwangwang, false);
            // StartRun returns the run time in seconds, which anchors the rest of the cutscene
            // timeline.
            float dogrunseconds = dogComponent.StartRun(targetTrans.position, true, false);
            float distacne = Vector2.Distance(new Vector2(dogComponent.transform.position.x, dogComponent.transform.position.z), 
                new Vector2(ZhiTuanTrans.position.x, ZhiTuanTrans.position.z));

            // Horizontal distance over the dog's speed gives the time the dog needs to reach the
            // paper ball, e.g. 4 units at SPEED 2 gives 2 s.
            float ztseconds = distacne / dogComponent.SPEED;
             
            // The 0.2 s ball move starts 0.2 s early, e.g. at 1.8 s for the 2 s above, so it
            // finishes at the moment that time runs out.
            LeanTween.delayedCall(ztseconds - 0.2f, () => {
                LeanTween.move(ZhiTuanTrans.gameObject, ZhiTuanNewTrans.position, 0.2f).setEase(LeanTweenType.easeInOutBounce);
            });

            // On arrival the dog slides for 0.2 s, and at the start of that slide the banana peel
            // bounces away and the dog is set to idle.
            LeanTween.delayedCall(dogrunseconds, () => {
                LeanTween.move(dogComponent.gameObject, targetSlideTrans.position, 0.2f).setOnStart(()=> {
                    LeanTween.move(targetTrans.gameObject, XiangJiaoPiNewTrans.position, 0.4f).setEase(LeanTweenType.easeInOutBounce);
                    EffectSound.PlaySound(SoundName.pet_dogbaoyuan, false);
                    dogComponent.animator.Play("C_idle");
                });
            });
            // Timeline example: with a 3 s run the voice line starts at 4 s, and SelectTool is
            // entered 7.6 s later, at 11.6 s.
            LeanTween.delayedCall(dogrunseconds + 1.0f, () => {

                TaskMethod.GetInstance().SetSpeakAndAudioSource(SoundName.taskcleandub_boy_saodi, roleDatou.animator, 0f);
                LeanTween.delayedCall(7.6f, () => { m_StateMachine.ChangeState(State.SelectTool); });
            });
            
        }
    }

    private void CutSceneExit() {

    }

    #region SelectTool
    private void SelectToolEnter() {
        // The two branches differ only in the delay before the view switch (0.8 s or 1.8 s);
        // either way ShowUI follows 1 s later, e.g. at 2.8 s outside story mode.
        if (CleanFloorTaskCreate.IsStory)
        {
            UISwitchView.ShowView(2f, null);
            LeanTween.delayedCall(0.8f, () => {
                roleDatou.gameObject.SetActive(false);
                dogComponent.gameObject.SetActive(false);
                SwitchView("/SaoDi/SaoDi_Ing");

                LeanTween.delayedCall(1.0f, () => { ShowUI(); });
            });
        }
        else
        {
            UISwitchView.ShowView(2f, null);
            LeanTween.delayedCall(1.8f, () => {
                roleDatou.gameObject.SetActive(false);
                dogComponent.gameObject.SetActive(false);
                SwitchView("/SaoDi/SaoDi_Ing");

                LeanTween.delayedCall(1.0f, () => { ShowUI(); });
            });
        }
    }
    private void SelectToolUpdate() {

    }

    private void SelectToolExit() {
        // Leaving tool selection always slides the panel away, whichever tool was picked.
        HideUI();
    }
    #endregion

    #region Classification

    private void ClassificationEnter() {
        SwitchView("SaoDi/SaoDi_Ing");
    }

    private void ClassificationUpdate() {
        // Stays true only if no trash object is active; one active item keeps the state in place
        // for another frame.
        bool ret = true;
        foreach(Trash t in trash) {
            if(t.gameObject.active)
                ret = false;
        }

        if(ret)
            m_StateMachine.ChangeState(State.End);
    }

    private void ClassificationExit() {

    }
    #endregion

    #region End
    private void EndEnter() {

    }

    private void EndUpdate() {

    }

    private void EndExit() {

    }
    #endregion

    #region CleanWithSaoba
    private void CleanWithSaobaEnter() {
        // The broom starts at SaoBaInitPos so the entry animation always plays from the same
        // point.
        saoba.transform.position = SaoBaInitPos.position;
        saoba.SetActive(true);
        // InteractLayerMask is added to the touch mask for this state only, and later states set
        // the mask back without it.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.UI3dLayerMask | (int)LayerInfo.ShuFangInteractLayerMask|(int)LayerInfo.InteractLayerMask);

        // Fly setting
        dicTrash.Clear();
        // Cleared first because Dictionary.Add throws on a key that is already present, which
        // would happen if this state were entered a second time.
        foreach (Trash tempTrash in trash)
        {
            dicTrash.Add(tempTrash.transform, true);
        }
        FlyBoundsBoxCollider.gameObject.SetActive(true);
        FlyTree = LogicFly.CreateFlyTaskForCollect(FlyTrans, FlyBoundsBoxCollider.bounds, 5f, dicTrash);
        FlyTrans.gameObject.SetActive(true);
        // The fly tree has already been built from the collider's bounds, so the collider object
        // can be turned off again.
        FlyBoundsBoxCollider.gameObject.SetActive(false);       //  只要flytree函数检测flytrans和bound，碰撞盒本身不需要开启。

        // Removed in CleanWithSaobaExit and OnDestroy, so the handler is registered only while
        // this state runs.
        MessageDispatcher.AddListener(Events.TRASH_HAS_BEEN_COLLECTED, CleanWithSaobaTrashCollected);

        Vector3 originPos = saoba.transform.position;
        // The sequence moves the broom to the middle point in 0.5 s, spins it for 1.2 s, then
        // moves it to the end point in 0.3 s.
        LTSequenceAnimation ans = new LTSequenceAnimation();
        LTMoveToAnimation seq1 = new LTMoveToAnimation(saoba.gameObject, SaoBaMidPos.position, 0.5f, false, LeanTweenType.easeOutBack);
        ans.addAnim(seq1);
        seq1._finishCallBackForUser = new LTCallback(()=> {
            EffectSound.PlaySound(SoundName.share_starflash, false);
            // The star effect and sound start when the first move ends, and the sequence's finish
            // callback hides the star again.
            SaoBaXingXingObj.SetActive(true);
        });

        // rotate
        float timeRotate = 0.3f;
        Vector3 preAngle = saoba.gameObject.transform.rotation.eulerAngles;
        // Subtracting 360 + 720 from y gives three full turns, e.g. y = 90 targets -990, over 0.3
        // * 4 = 1.2 s.
        LTRotateToAnimation temp = new LTRotateToAnimation(saoba.gameObject, new Vector3(preAngle.x, preAngle.y - 360 - 2 * 360, preAngle.z), timeRotate * 4);
        ans.addAnim(temp);

        LTMoveToAnimation seq3 = new LTMoveToAnimation(saoba.gameObject, SaoBaEndPos.position, 0.3f, false, LeanTweenType.easeOutBounce);
        ans.addAnim(seq3);

        ans.play();
        ans._finishCallBackForUser = new LTCallback(()=> {
            SaoBaXingXingObj.SetActive(false);
        });
    }

    private void CleanWithSaobaUpdate() {
        // Fly logic
        if (FlyTree != null)
        {
            // The fly behavior tree only advances while this state's Update runs, and
            // CleanWithSaobaExit sets it to null.
            FlyTree.Update();
        }

        // Trash counts as cleaned when its own GameObject is inactive (activeSelf).
        bool ret = true;
        foreach(Trash t in trash) {
            if(t.gameObject.activeSelf)
                ret = false;
        }

        // Once every item is cleaned, the state changes to TipWithSaoba after a 1 s delay.
        if(ret) {
            LeanTween.delayedCall(1f, () => {
                m_StateMachine.ChangeState(State.TipWithSaoba);
            });
        }
    }

    private void CleanWithSaobaExit() {
        MessageDispatcher.RemoveListener(Events.TRASH_HAS_BEEN_COLLECTED, CleanWithSaobaTrashCollected);
        FlyTree = null;
        // FlyTrans is hidden again, matching its activation in Enter.
        FlyTrans.gameObject.SetActive(false);
    }
    private void CleanWithSaobaTrashCollected(IMessage message)
    {
        Transform tran = message.Data as Transform;
        bool isCleaned;
        // Only transforms registered on entering this state are updated; any other transform is
        // logged as an error and leaves the dictionary unchanged.
        if (dicTrash.TryGetValue(tran, out isCleaned))
        {
            dicTrash[tran] = false;
        }
        else
        {
            Debug.LogError("CleanWithSaobaTrashCollected cant find trash error:" + tran.name);
        }
    }
    #endregion

    #region CollectWithSaoba
    private void CollectWithSaobaEnter() {
        // The broom is hidden while the collect root is shown, so only one of them is visible.
        saoba.SetActive(false);
        collectWithSaobaRoot.SetActive(true);
    }

    private void CollectWithSaobaUpdate() {

    }

    private void CollectWithSaobaExit() {
        collectWithSaobaRoot.SetActive(false);
    }

    #endregion

    #region TipWithSaoba
    private void TipWithSaobaEnter() {
        // The view transition lasts 2 s, and the scene swap at 1.8 s happens before it finishes.
        UISwitchView.ShowView(2f, null);
        LeanTween.delayedCall(1.8f, () => {
            SwitchView("SaoDi/SaoDi_ZuZhuang");
            saoba.SetActive(false);
            tipWithSaobaRoot.SetActive(true);
        });
        
        // Removed again in TipWithSaobaExit, so the role only nods to this event while the state
        // is current.
        MessageDispatcher.AddListener(Events.CLEAR_TRASH_PUT_TO_ASBIN_FININSH, TipWithSaoBaOK);
    }

    private void TipWithSaobaUpdate() {

    }

    private void TipWithSaobaExit() {
        MessageDispatcher.RemoveListener(Events.CLEAR_TRASH_PUT_TO_ASBIN_FININSH, TipWithSaoBaOK);
        // The role and the tip scene are hidden, and another 2 s transition starts for whatever
        // comes next.
        roleDatou.gameObject.SetActive(false);
        tipWithSaobaRoot.SetActive(false);
        UISwitchView.ShowView(2f, null);

    }
    private void TipWithSaoBaOK(IMessage message) {
        // The nod animation plays only when the role has an animator.
        if(roleDatou.animator!=null)
        {
            roleDatou.animator.Play("diantou");
            roleDatou.animator.SetBool("toDaiJiZhaYan", true);
        }
    }

    #endregion

    #region CleanWithXichengqi
    private void CleanWithXichengqiEnter() {
        // As in other states, objects are swapped 1.8 s into the 2 s transition.
        UISwitchView.ShowView(2f, null);
        LeanTween.delayedCall(1.8f, () => {
            SwitchView("SaoDi/SaoDi_Ing");
            // Trash hidden during assembly is shown again so the vacuum can clean it.
            TrashRoot.SetActive(true);
            assemblyXichengqiRoot.SetActive(false);
            xichengqi.SetActive(true);
            roleDatou.transform.position = DaTouDefaultTrans.position;
            roleDatou.transform.rotation = DaTouDefaultTrans.rotation;
            roleDatou.transform.localScale = DaTouDefaultTrans.localScale;
            // The role is reset to its default transform before being hidden, so it is in place
            // when it is shown again.
            roleDatou.gameObject.SetActive(false);
        });
    }

    private void CleanWithXichenqiUpdate() {
        // Same activeSelf check as the broom state, and it again relies on the array gathered in
        // CutSceneEnter.
        bool ret = true;
        foreach(Trash t in trash) {
            if(t.gameObject.activeSelf)
                ret = false;
        }

        if(ret) {
            LeanTween.delayedCall(1f, () => {
                // The 1 s delay is scheduled on every frame in which all trash is inactive; this
                // guard lets only the first one start the success sequence.
                if(!taskSuccess &&  succDescr == null) {
                    ShowXingXingAndDestroy(false);
                }
            });
        }
    }

    private void CleanWithXichengqiExit() {
        xichengqi.SetActive(false);
    }
    #endregion

    #region AssemblyXichengqi
    private void AssemblyXichengqiEnter() {
        // Slides the tool panel out again when assembly starts.
        HideUI();
        // Each assembled part makes the role nod through AssemblyXichengqiPartOK; the listener is
        // removed in AssemblyXichengqiExit.
        MessageDispatcher.AddListener(Events.ASSEMBLY_XICHENQI_PART_OK, AssemblyXichengqiPartOK);
        vacuumParts = assemblyXichengqiRoot.GetComponentsInChildren<VacuumPart>();
        UISwitchView.ShowView(2f, null);
        LeanTween.delayedCall(1.8f, () => {
            SwitchView("SaoDi/SaoDi_ZuZhuang");
            //大头位移到同一个位置
            roleDatou.transform.position = DaTouZuZhuangTrans.position;
            roleDatou.transform.rotation = DaTouZuZhuangTrans.rotation;
            roleDatou.transform.localScale = DaTouZuZhuangTrans.localScale;
            roleDatou.gameObject.SetActive(true);
            TrashRoot.SetActive(false);
            assemblyXichengqiRoot.SetActive(true);
            // The touch mask is set back without InteractLayerMask during assembly.
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.UI3dLayerMask | (int)LayerInfo.ShuFangInteractLayerMask);
        });
    }

    private void AssemblyXichengqiUpdate() {
        bool ret = true;
        // Only primary parts count, so assembly is finished once every primary part's GameObject
        // is inactive; with no primary parts, it counts as finished immediately.
        foreach(VacuumPart vp in vacuumParts) {
            if(!vp.primary)
                continue;
            if (vp.gameObject.activeSelf)
                ret = false;
        }

        // After a 1 s delay, the finished vacuum is moved and scaled to the middle point in 0.5 s
        // (grouped in one spawn step) and then spun for 1.2 s.
        if(ret && AssemblyDescr == null) {
            AssemblyDescr = LeanTween.delayedCall(1f, () => {
                seqAniAssemblyXCQ = new LTSequenceAnimation();
                LTSpawnAnimation spawn = new LTSpawnAnimation();
                // move
                LTMoveToAnimation seq2 = new LTMoveToAnimation(XiChenQiZuZhuangObj, XiChenQiMidTrans.position, 0.5f, false, LeanTweenType.easeOutBack);
                seq2._finishCallBackForUser = new LTCallback(()=> {
                    EffectSound.PlaySound(SoundName.share_starflash, false);
                    XingXingZuZhuangXCQ.SetActive(true);
                });
                spawn.addAnim(seq2);
                // scale
                LTScaleToAnimation seq1 = new LTScaleToAnimation(XiChenQiZuZhuangObj, XiChenQiMidTrans.localScale, 0.5f);
                spawn.addAnim(seq1);
                seqAniAssemblyXCQ.addAnim(spawn);

                // rotate
                float timeRotate = 0.3f;
                Vector3 preAngle = XiChenQiZuZhuangObj.transform.rotation.eulerAngles;
                // Same three-turn spin as the broom: for example, y = 0 targets -1080.
                LTRotateToAnimation temp = new LTRotateToAnimation(XiChenQiZuZhuangObj, new Vector3(preAngle.x, preAngle.y - 360 - 2 * 360, preAngle.z), timeRotate*4);
                seqAniAssemblyXCQ.addAnim(temp);

                seqAniAssemblyXCQ.play();

                // Clearing the sequence and changing to CleanWithXichengqi happen only once the
                // spin has finished.
                seqAniAssemblyXCQ._finishCallBackForUser = new LTCallback(()=> {
                    XingXingZuZhuangXCQ.SetActive(false);
                    seqAniAssemblyXCQ = null;
                    m_StateMachine.ChangeState(State.CleanWithXichengqi);
                });
            });
        }
    }

    private void AssemblyXichengqiExit() {
        // The role's layer is reset on leaving assembly.
        Utility.SetLayer(roleDatou.gameObject, LayerInfo.DefaultLayer, true);
        MessageDispatcher.RemoveListener(Events.ASSEMBLY_XICHENQI_PART_OK, AssemblyXichengqiPartOK);
    }
    private void AssemblyXichengqiPartOK(IMessage message)
    {
        // Unlike TipWithSaoBaOK, this handler has no null check on the animator.
        roleDatou.animator.Play("diantou");
        roleDatou.animator.SetBool("toDaiJiZhaYan", true);
    }
    #endregion

    #region CleanWithSaodiji
    private void CleanWithSaodijiEnter() {
        // Resets the once-only flag so the completion steps in CleanWithSaodijiUpdate can run
        // again if this state is re-entered.
        saodijiCleanAll = false;
        saodiji.SetActive(true);
        saodiji.transform.position = SaodijiInitTrans.position;
        CleanTool ct = saodiji.GetComponentInChildren<CleanTool>();
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.UI3dLayerMask | (int)LayerInfo.ShuFangInteractLayerMask);
        // The cleaning tool receives the same trash array this class polls, and
        // CleanWithSaodijiExit sets it back to null.
        ct.trash = trash;

        Vector3[] originPosArr = SaodijiSplineInfo.GetPathArr();

        LTSequenceAnimation ans = new LTSequenceAnimation();

        // Moves along the spline's points in 2 s before the star, spin and final 0.2 s bounce.
        LTMoveToSplineAnimation seq1 = new LTMoveToSplineAnimation(saodiji, originPosArr, 2, false);
        ans.addAnim(seq1);

        seq1._finishCallBackForUser = new LTCallback(()=> {
            EffectSound.PlaySound(SoundName.share_starflash, false);
            SaodijiXingXing.SetActive(true);
        });

        // rotate
        float timeRotate = 0.3f;
        Vector3 preAngle = saodiji.transform.rotation.eulerAngles;
        LTRotateToAnimation temp = new LTRotateToAnimation(saodiji, new Vector3(preAngle.x, preAngle.y - 360 - 2 * 360, preAngle.z), timeRotate * 4);
        ans.addAnim(temp);

        LTMoveToAnimation seq2 = new LTMoveToAnimation(saodiji, SaodijiEndTrans.position, 0.2f, false, LeanTweenType.easeOutBounce);
        ans.addAnim(seq2);

        ans.play();
        // When the entry animation ends, the dog appears, a voice line plays, and the robot is
        // moved to the UI3d layer.
        ans._finishCallBackForUser = new LTCallback(()=> {
            SaodijiXingXing.SetActive(false);
            DogObj.SetActive(true);
            EffectSound.PlaySound(SoundName.taskcleandub_jqr001, false);
            Utility.SetLayer(saodiji.gameObject, LayerInfo.UI3dLayer, true);
            LeanTween.delayedCall(6, () => {
            });
        });
    }

    private void CleanWithSaodijiUpdate() {
        // Polls the same trash array that was handed to the cleaning tool.
        bool ret = true;
        foreach(Trash t in trash) {
            if(t.gameObject.activeSelf)
                ret = false;
        }

        // The flag makes the voice line, the dog run and the delayed success check run only once
        // after the floor is clean.
        if(ret && saodijiCleanAll == false) {
            saodijiCleanAll = true;
            EffectSound.PlaySound(SoundName.taskcleandub_jqr002, false);
            // The success check runs 6 s later, while the dog heads to its end position.
            RunToEndPos();
            LeanTween.delayedCall(6, () => {
                if(!taskSuccess &&  succDescr == null) {
                    ShowXingXingAndDestroy(false);
                }
            });
        }
    }

    private void CleanWithSaodijiExit() {
        // Releases the array reference that was given to the tool on entry.
        saodiji.GetComponentInChildren<CleanTool>().trash = null;
        saodiji.SetActive(false);
        DogObj.SetActive(false);
    }
    #endregion

    #region End
    #endregion

    #endregion

    private void CompleteTask() {
        // Destroying the GameObject triggers OnDestroy, which restores sound, listeners and
        // multi-touch.
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// Callback function, for call in script attached in objects 
    /// </summary>
    public void SaobaSelected() {
        // Called from scene objects; leaving SelectTool through this change hides the panel, and
        // multi-touch is turned back on here.
        m_StateMachine.ChangeState(State.CleanWithSaoba);
        EnabledultiTouch(true);
    }

    public void SaodijiSelected() {
        m_StateMachine.ChangeState(State.CleanWithSaodiji);
        EnabledultiTouch(true);
    }

    private void TrashsCollected() {
        // Goes straight to the tip state, skipping the broom state's 1 s delay.
        m_StateMachine.ChangeState(State.TipWithSaoba);
        EnabledultiTouch(true);
    }

    private void TipWithSaobaOver() {
        // Success uses the assembly star object (isZuZhuang = true), after 1 s, and only if no
        // success sequence is already running.
        LeanTween.delayedCall(1f, () => {
            if(!taskSuccess &&  succDescr == null) {
                ShowXingXingAndDestroy(true);
            }
        });
    }
    private void ShowXingXingAndDestroy(bool isZuZhuang = false)
    {
        // The int overload of Random.Range excludes its max, so any index into a non-empty
        // taskOkArr is valid.
        string okSound = TaskManager.taskOkArr[Random.Range(0, TaskManager.taskOkArr.Length)];
        TaskMethod.GetInstance().SetSpeakAndAudioSource(okSound, roleDatou.animator, 0f);
        roleDatou.animator.Play(roleDatou.aniNameWin);
        EffectSound.StopSound(SoundName.taskcleansound_jqr1);
        // Star effect at 2 s, then taskSuccess set and the object destroyed at 4 s; isZuZhuang
        // picks which star object is shown.
        succDescr = LeanTween.delayedCall(2, () => {
            EffectSound.PlaySound(SoundName.share_starflash, false);
            if(isZuZhuang)
            {
                XingXingFinishZuZhuang.SetActive(true);
                
            }else
            {
                XingXingObj.SetActive(true);
                
            }
            LeanTween.delayedCall(2, () => {
                taskSuccess = true;
                Destroy(this.gameObject);
            });
        });
    }
    private void RunToEndPos()
    {
        // With no drag component assigned, the dog is left where it is.
        if(dogDragComp != null)
        {
            // Current control is stopped first, and the run to dogEndPostion starts 1 s later.
            dogDragComp.StopAllControl();
            LeanTween.delayedCall(1.0f, () => {
                dogDragComp.StartRun(dogEndPostion.position,true,true);
            });
        }
    }
    public Transform dogEndPostion;
    public DogDragable dogDragComp;


    public void XichengqiSelected() {
        m_StateMachine.ChangeState(State.AssemblyXichengqi);
    }

    private void HideUI() {
        // Slides the panel 500 units up from its recorded rest y with a bounce, and only disables
        // uiRoot and clears isShowUIing once the slide completes.
        LeanTween.moveLocalY(uiPanel, uiPanelY + 500f, 0.5f).setEase(LeanTweenType.easeInBounce).setOnComplete(()=> {
            uiRoot.SetActive(false);
            isShowUIing = false;
        });
    }
    private void ShowUI()
    {
        // Records the panel's current y as its rest position before offsetting it.
        isShowUIing = true;
        uiRoot.SetActive(true);
        RectTransform rect = uiPanel.transform as RectTransform;
        Vector3 temp = rect.localPosition;
        uiPanelY = temp.y;
        // For example, a rest y of -200 puts the panel at 300, from where it bounces back to -200
        // in 0.5 s.
        rect.localPosition = new Vector3(temp.x, temp.y + 500, temp.z);
        LeanTween.moveLocalY(uiPanel, temp.y, 0.5f).setEase(LeanTweenType.easeOutBounce);
    }
    private void HideUIDirect()
    {
        uiRoot.SetActive(false);
    }
    private void ShowUIDirect()
    {
        uiRoot.SetActive(true);
    }
    private void EventIsShowUICallBack(IMessage message)
    {
        // Messages are ignored unless the panel is currently shown; true hides uiRoot and false
        // shows it, with no slide.
        if(isShowUIing)
        {
            // The message data must be a bool, since the unboxing cast throws on any other type.
            bool isShowUI =(bool)(message.Data);
            if(isShowUI== true)
            {
                HideUIDirect();
            }else
            {
                ShowUIDirect();
            }
        }
    }
    #region 吸尘器的不同材质
    private void RandomSelectXiChenQiMat()
    {
        // Needs at least one material, since Random.Range(0, 0) returns 0 and indexing an empty
        // array throws.
        int randomNum = Random.Range(0, matArrayXiChenQi.Length);
        Material randomMat = matArrayXiChenQi[randomNum];
        // The same index links each normal material to its transparent counterpart.
        Material randomTransMat = matArrayXiChenQiTrans[randomNum];

        Renderer[] renderers = null;
        renderers = xichengqi.GetComponentsInChildren<Renderer>();
        for(int i= 0; i < renderers.Length; i++)
        {
            // Only MeshRenderers are recolored; other renderer types keep their materials.
            if(renderers[i] is MeshRenderer)
            {
                renderers[i].material = randomMat;
                renderers[i].sharedMaterial = randomMat;
            }
        }
        renderers = assemblyXichengqiRoot.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            if (renderers[i] is MeshRenderer)
            {
                renderers[i].material = randomMat;
                renderers[i].sharedMaterial = randomMat;
            }
        }
        foreach( VacuumPart vacuumPart in vacuumPartArrayXiChenQi)
        {
            Renderer tempRenderer = vacuumPart.GetComponentInChildren<Renderer>();
            // Non-primary parts are shown with the transparent material, while every part stores
            // both materials as matNormal and matHint.
            if (!vacuumPart.primary)
            {
                tempRenderer.material = randomTransMat;
                tempRenderer.sharedMaterial = randomTransMat;
            }
            vacuumPart.matNormal = randomMat;
            vacuumPart.matHint = randomTransMat;
        }
    }
    #endregion

    public void EnabledultiTouch(bool isEneabled)
    {
        // Input.multiTouchEnabled is written only when it differs from the requested value.
        if(UnityEngine.Input.multiTouchEnabled!=isEneabled)
        {
            UnityEngine.Input.multiTouchEnabled = isEneabled;
        }
    }
}

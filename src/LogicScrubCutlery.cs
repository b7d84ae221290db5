/*
 * Runs a washing sequence in two phases. First the player drags a detergent bottle past a screen
 * threshold until it sprays twice. Then, for each kind of cutlery, a staged animation brings the
 * piece to a scrub spot; the player drags a duster over it to build foam, and clicking the faucet
 * rinses it before a second animation returns it to the plate. Awake wires the handlers and caches
 * scene objects, and Update drives the spray timer, the switch into the scrub phase and the
 * current show/hide behavior tree. Flags link the phases: _isPenWater gates all duster input,
 * enableScurb gates scrubbing and the faucet, and cutleryList shrinks until it is empty, which
 * sets handleSuccess.
 */
using System.Collections.Generic;
using UnityEngine;
using CHUTI;
using UnityEngine.EventSystems;

public class LogicScrubCutlery : MonoBehaviour {
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is non-null only while this component exists.
	/// </summary>
	public static LogicScrubCutlery Instance = null;

	/// <summary>
	/// Becomes true in Update once every cutlery type has been washed and removed from cutleryList;
	/// after that the behavior tree is no longer ticked.
	/// </summary>
	[HideInInspector]
	public	bool handleSuccess = false;

	private ScrubCutleryTaskInfo scrubTaskInfo = null;

	/// <summary>
	/// Holds at most one entry per cutleryType, filled in Awake. Entries are removed one by one in
	/// HideCutlery's complete handler.
	/// </summary>
	private List<CutleryInterface> cutleryList = new List<CutleryInterface> ();

	/// <summary>
	/// The piece currently being shown, scrubbed or hidden; chosen at random in ShowCutlery and
	/// cleared after it returns to the plate.
	/// </summary>
	private CutleryInterface cutleryInterface = null;

	private Transform scrubCutleryTargetTran = null;//物体移动的目标

	/// <summary>
	/// True only between the end of the show animation and a valid faucet click; while false,
	/// duster drags do nothing and the faucet is ignored.
	/// </summary>
	private bool enableScurb = false;

	/// <summary>
	/// The tree that Update ticks each frame; each complete handler sets it to null so Update stops
	/// ticking it.
	/// </summary>
	private MyBehaviorTree cutleryShowHideBTree = null;

	/// <summary>
	/// Duster pose captured in Awake, before AddDetergent moves the duster, and restored after
	/// every scrub drag and when the scrub phase begins.
	/// </summary>
	private Vector3 oldDusterPos = Vector3.zero;

	private Vector3 oldEulerAngles = Vector3.zero;

	private Vector2 beginDragPos = Vector2.zero;

	/// <summary>
	/// Minimum pointer travel in pixels between two foam blobs, derived from the screen width in
	/// Awake.
	/// </summary>
	private float dragMinDis = 0;

	private KeTingShuiLongTouInterface faucetInterface = null;

	private Material foamMatForCulery = null;

	private Transform foamTranForCulery = null;

	private FoamArea foamAreaForCulery = null;

	private FoamPlane foamPlane = null;

	private Camera topCamer = null;

	/// <summary>
	/// Set at each drag start so the success sound plays at most once per drag.
	/// </summary>
	private bool playOkSound = false;

    /// <summary>
    /// Makes the duster hint animation start only after the first cutlery piece arrives, not after
    /// later ones.
    /// </summary>
    private bool _isPlay = true;
    private Transform _deterObj ;//洗洁精

    private Vector3 _dusterInitPosition = Vector3.zero;//洗洁精初始位置
    private Vector3 _dusterIniteulerAngles = Vector3.zero;//洗洁精初始角度

    private Rect _boxArea = Rect.zero;// 出水区域
    /// <summary>
    /// Screen-width fraction past which the detergent counts as over the sink; with 1920 px and
    /// 0.575, the pointer's x must exceed 1104.
    /// </summary>
    [Range(0, 1)]
    public float _areaX = 0.575f;

    /// <summary>
    /// Counts finished sprays; it is increased only in the delayed callback after each 0.3 s spray
    /// effect.
    /// </summary>
    private int _psCount;//喷水状态
    private bool _isResetPosition = false;//是否已经回到初始位置
    /// <summary>
    /// Lets a single drag trigger the spray sequence only once, until the drag ends and sets it
    /// back to true.
    /// </summary>
    private bool _isOk = true;
    private bool _isPenWater = false;//是否已经出水
    /// <summary>
    /// Accumulates frame time between spray ticks in IsShootSuccess.
    /// </summary>
    private float _time;
    /// <summary>
    /// While true, Update calls IsShootSuccess every frame.
    /// </summary>
    private bool _isUpdate = false;
    /// <summary>
    /// Set to false when the scrub phase starts, which makes the detergent drag and end-drag
    /// handlers return early.
    /// </summary>
    private bool _isdrag = true;

	void Awake () {
		Instance = this;
		scrubTaskInfo = ScrubCutleryTaskInfo.Instance;
		scrubTaskInfo.dusterInterface.SetDragHandler (OnBeginDragDuster, OnDragDuster, OnEndDragDuster);
		// Deduplicates by type: the first piece of each cutleryType is kept for washing, and later
		// pieces of the same type only have their stain children hidden, so they look clean
		// without being scrubbed.
		CutleryInterface[] cutlerys = scrubTaskInfo.plateTran.GetComponentsInChildren<CutleryInterface> ();
		foreach (CutleryInterface cutleryInter in cutlerys) {
			CutleryInterface tmpInter = cutleryList.Find ((CutleryInterface interObj) => {
				if (interObj.cutleryType == cutleryInter.cutleryType){
					return true;
				}
				return false;
			});
			if (tmpInter == null){
				cutleryList.Add (cutleryInter);
			}else{
				for (int i=0; i<cutleryInter.stainsTran.childCount; ++i){
					Transform childTran = cutleryInter.stainsTran.GetChild (i);
					childTran.gameObject.SetActive (false);
				}
			}

		}
		oldDusterPos = scrubTaskInfo.dusterInterface.transform.position;

        _deterObj = scrubTaskInfo.DeterObj.transform;

        iTween.ScaleTo(_deterObj.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "looptype", iTween.LoopType.pingPong));

        oldEulerAngles = scrubTaskInfo.dusterInterface.transform.eulerAngles;
		// For example, a 1080 px wide screen with scrubLengthPercent 5 gives 54 px between foam
		// blobs.
		dragMinDis = Screen.width * (scrubTaskInfo.scrubLengthPercent / 100.0f);


		// The FoamForCulery child serves as the template cloned by AddFoam; its material is faded
		// out and back to full alpha after each rinse.
		foamTranForCulery = scrubTaskInfo.dusterInterface.transform.Find ("FoamForCulery");
		foamMatForCulery = foamTranForCulery.GetComponent<Renderer> ().material;
		foamAreaForCulery = new FoamArea ();
		Transform foamForPlaneTran = scrubTaskInfo.dusterInterface.transform.Find ("FoamForPlane");
		foamPlane = new FoamPlane (scrubTaskInfo.transform.Find ("ScrubCutlery/FoamPlane"), foamForPlaneTran);


		// The faucet stays disabled for this task and OnDestroy enables it again; clicks are
		// routed to OnClickFaucet.
		Transform faucetTran = GameObject.Find (scrubTaskInfo.faucetPath).transform;
		faucetInterface = faucetTran.GetComponent<KeTingShuiLongTouInterface> ();
		faucetInterface.enabled = false;
		faucetInterface.SetClickHandler (OnClickFaucet);

		scrubTaskInfo.StopParticleArr ();

		// The top camera copies the main camera's pose and projection, so cutlery moved to
		// TopCameraLayer during the show and hide animations appears in the same place, drawn by
		// this camera.
		topCamer = scrubTaskInfo.transform.Find ("TopCamera").GetComponent<Camera> ();
		topCamer.enabled = false;
		topCamer.transform.position = Camera.main.transform.position;
		topCamer.transform.rotation = Camera.main.transform.rotation;
		topCamer.transform.localScale = ScaleAction.GetLocalEndScale(topCamer.transform, Camera.main.transform.lossyScale);
		topCamer.orthographic = false;
		topCamer.fieldOfView = Camera.main.fieldOfView;
		topCamer.nearClipPlane = Camera.main.nearClipPlane;
		topCamer.farClipPlane = Camera.main.farClipPlane;
	}

	void Start(){

        // Input is limited to the UI3d and interact layers for the whole task; OnDestroy sets the
        // mask back to NullMask.
        Utility.SetTouchMask (Camera.main,(int)LayerInfo.UI3dLayerMask|(int)LayerInfo.XxxInteractLayerMask);
        AddDetergent();
        LeanTween.delayedCall(1f, () =>
        {
        });
        
        // Both looped sounds are started and paused at once, so the drag and faucet code can later
        // resume and pause them rather than restart them.
        EffectSound.PlaySound (SoundName.taskscrub_cx, true);
		EffectSound.PauseSound (SoundName.taskscrub_cx);

		EffectSound.PlaySound (SoundName.taskscrub_cs, true);
		EffectSound.PauseSound (SoundName.taskscrub_cs);

    }

	/// <summary>
	/// Undoes Awake's wiring: the faucet gets its default state back, both drag callbacks are
	/// cleared and the duster is hidden.
	/// </summary>
	void OnDestroy(){
		EffectSound.StopSound (SoundName.taskscrub_cs);
		faucetInterface.enabled = true;
		faucetInterface.SetClickHandler (null);
		scrubTaskInfo.dusterInterface.SetDragHandler (null, null, null);
		Utility.SetTouchMask (Camera.main, (int)LayerInfo.NullMask);
		Instance = null;

        scrubTaskInfo.dusterInterface.gameObject.SetActive(false);
    }

	void Update () {
        if (!handleSuccess)
        {
            // An empty list means every type was returned to the plate, or that the plate had no
            // cutlery at all.
            if (cutleryList.Count == 0)
            {
                handleSuccess = true;
            }

            if (cutleryShowHideBTree != null)
            {
                cutleryShowHideBTree.Update();
            }
        }
            

        // Raised by IsShootSuccess one second after the second spray starts. It is handled once
        // per frame here, which ends the detergent phase, puts the duster back to the pose
        // captured in Awake at a fixed small scale and starts the first cutlery animation.
        if (_isResetPosition)
        {
            _isResetPosition = false;
            _isdrag = false;
            _psCount = 0;
            _deterObj.localPosition = _dusterInitPosition;
            _deterObj.eulerAngles = _dusterIniteulerAngles;

            scrubTaskInfo.dusterInterface.transform.position = oldDusterPos;
            scrubTaskInfo.dusterInterface.transform.eulerAngles = oldEulerAngles;
            scrubTaskInfo.dusterInterface.transform.localScale = new Vector3(0.0015f, 0.0015f, 0.0015f);
            ShowCutlery();
        }

        // The spray timer runs only while the bottle is held past the threshold; ending the drag
        // clears _isUpdate.
        if (_isUpdate)
        {
            IsShootSuccess();
        }
    }

	/// <summary>
	/// Changes only the children, not obj itself, and skips the one named Foams, so foam blobs keep
	/// their layer while the cutlery switches between the top-camera layer and the scene layer.
	/// </summary>
	private void SetCutleryLayer(GameObject obj, int layer){
		for (int i=0; i<obj.transform.childCount; ++i) {
			GameObject childObj = obj.transform.GetChild (i).gameObject;
			if (childObj.name != "Foams") {
				Utility.SetLayer (childObj, layer, true);
			}
		}
	}

	/// <summary>
	/// Builds a three-step sequence. The hand moves in with the piece attached, the piece flies to
	/// its type's scrub target, and the hand moves back out. It also sets scrubCutleryTargetTran,
	/// which the faucet code later uses for the water particles.
	/// </summary>
	private MyBehaviorTree CreateShowCutleryBTree(CutleryInterface cutleryInter){
		MyBehaviorTree bTree = new MyBehaviorTree ();
		SequenceNode showNode = new SequenceNode (cutleryShowHideBTree);
		scrubCutleryTargetTran = null;
		string cutleryBeginPath = "HandBeginPos";
		if (cutleryInter.cutleryType == CutleryType.KuaiZi) {
			cutleryBeginPath += "/Cutlery_KuaiZi";
			scrubCutleryTargetTran = scrubTaskInfo.scrubKuaiZiTran;
		} else if (cutleryInter.cutleryType == CutleryType.PanZi) {
			cutleryBeginPath += "/Cutlery_PanZi";
			scrubCutleryTargetTran = scrubTaskInfo.scrubPanZiTran;
		} else if (cutleryInter.cutleryType == CutleryType.ShaoZi) {
			cutleryBeginPath += "/Cutlery_ShaoZi";
			scrubCutleryTargetTran = scrubTaskInfo.scrubShaoZiTran;
		} else if (cutleryInter.cutleryType == CutleryType.Wan) {
			cutleryBeginPath += "/Cutlery_Wan";
			scrubCutleryTargetTran = scrubTaskInfo.scrubWanTran;
		} 
		// The piece is parented to the slot's parent, HandBeginPos, which is the transform
		// moveAction1 moves, so the piece rides along with the hand.
		Transform cutleryBeginTran = scrubTaskInfo.scrubStartCutleryTran.Find (cutleryBeginPath);
		Transform cutleryHandBeginPosTran = scrubTaskInfo.scrubStartCutleryTran.Find ("HandBeginPos");
		Transform cutleryHandPosTran = scrubTaskInfo.scrubStartCutleryTran.Find ("HandEndPos");
		MoveAction moveAction1 = new MoveAction (bTree, cutleryHandBeginPosTran, new Vector3[]{ cutleryHandBeginPosTran.position, cutleryHandPosTran.position }, 0.5f);
		moveAction1.SetStartHandler ((ActionNode node, object args) => {
			cutleryInter.transform.SetParent(cutleryBeginTran.parent);
			cutleryInter.transform.localScale = cutleryBeginTran.localScale;
			cutleryInter.transform.localRotation = cutleryBeginTran.localRotation;
			cutleryInter.transform.localPosition = cutleryBeginTran.localPosition;

		});
		// On arrival the piece is reparented to the plate so it stays behind while the hand
		// leaves.
		moveAction1.SetEndHandler((ActionNode node, object args) => {
			cutleryInter.transform.SetParent(scrubTaskInfo.plateTran);

           if (_isPlay)
            {
                LeanTween.delayedCall(1f, () =>
                {

                    scrubTaskInfo.dusterInterface.ShowAnimation(true);
                    _isPlay = false;
                });
            }
        });
		showNode.AddNode (moveAction1);

		// The zero arrays are placeholders; the real start and end values are only known once the
		// step begins, so the start handler fills them from the piece's current pose and the
		// target.
		MoveRotateScaleAction moveRotateScaleAction1 = new MoveRotateScaleAction (cutleryShowHideBTree,cutleryInterface.gameObject
			.gameObject, new Vector3[]{ Vector3.zero, Vector3.zero }, scrubTaskInfo.scrubShowTime, new Vector3[]{ Vector3.zero, Vector3.zero }, scrubTaskInfo.scrubShowTime, new Vector3[]{ Vector3.zero, Vector3.zero }, scrubTaskInfo.scrubShowTime);
		moveRotateScaleAction1.SetStartHandler ((ActionNode node, object args) => {
			Vector3[] movePathArr = new Vector3[]{ cutleryInter.transform.position, scrubCutleryTargetTran.position };
			Vector3[] rotateAngleArr = new Vector3[]{ cutleryInter.transform.eulerAngles, scrubCutleryTargetTran.eulerAngles };
			// The end scale is converted so the piece's world scale matches the target's, whatever
			// its parent's scale is.
			Vector3[] localScaleArr = new Vector3[]{ cutleryInter.transform.localScale, ScaleAction.GetLocalEndScale(cutleryInter.transform, scrubCutleryTargetTran.lossyScale) };
			moveRotateScaleAction1.movePathArr = movePathArr;
			moveRotateScaleAction1.rotateAngleArr = rotateAngleArr;
			moveRotateScaleAction1 .localScaleArr= localScaleArr;
		});
		showNode.AddNode (moveRotateScaleAction1);

		MoveAction moveAction2 = new MoveAction (bTree, cutleryHandBeginPosTran, new Vector3[]{ cutleryHandPosTran.position, cutleryHandBeginPosTran.position }, 0.5f);
		showNode.AddNode (moveAction2);

		bTree.SetRootNode (showNode);
		return bTree;
	}

	/// <summary>
	/// Does nothing when the list is empty, which ends the chain of show and hide calls.
	/// </summary>
	private void ShowCutlery(){
		if (cutleryList.Count > 0) {
			// Random.Range with int arguments excludes the upper bound, so idx is a valid index.
			int idx = UnityEngine.Random.Range (0, cutleryList.Count);
			cutleryInterface = cutleryList [idx];
			enableScurb = false;
			cutleryShowHideBTree = CreateShowCutleryBTree (cutleryInterface);
			cutleryShowHideBTree.AddStartHandler ((MyBehaviorTree bTree) => {
				scrubTaskInfo.scrubStartCutleryTran.gameObject.SetActive (true);
				topCamer.enabled = true;
				SetCutleryLayer(cutleryInterface.gameObject, LayerInfo.TopCameraLayer);
			});
			cutleryShowHideBTree.AddCompleteHandler ((MyBehaviorTree bTree, BTreeState state) => {
                scrubTaskInfo.scrubStartCutleryTran.gameObject.SetActive (false);
                topCamer.enabled = false;
                SetCutleryLayer(cutleryInterface.gameObject, LayerInfo.ClearUpLayer);
                cutleryShowHideBTree = null;
                enableScurb = true;
                // The foam coverage area is reset to the piece's AreaPlane collider, expressed
                // relative to foamsTran. The drag handlers are registered again because
                // OnEndDragDuster removes them once enough foam is on the previous piece.
                scrubTaskInfo.dusterInterface.gameObject.SetActive(true);


                Transform foamAreaPlaneTran = cutleryInterface.foamsTran.Find("AreaPlane");
                BoxCollider foamAreaCol = foamAreaPlaneTran.GetComponent<BoxCollider>();
                foamAreaForCulery.Init(FoamArea.GetRelationRect(foamAreaCol, cutleryInterface.foamsTran));
                scrubTaskInfo.dusterInterface.SetDragHandler(OnBeginDragDuster, OnDragDuster, OnEndDragDuster);
            });
		}
	}

	/// <summary>
	/// Mirror of the show tree: the hand comes in, the piece flies from the scrub spot to the hand
	/// slot, the hand carries it out, and a final instant step puts it in its plate slot.
	/// </summary>
	private MyBehaviorTree CreateHideCutleryBTree(CutleryInterface cutleryInter){
		MyBehaviorTree bTree = new MyBehaviorTree ();
		SequenceNode hideNode = new SequenceNode (cutleryShowHideBTree);
		Transform scrubCutleryTran = null;
		Vector3 plateCutleryLocalPos = Vector3.zero;
		Vector3 plateCutleryLocalAngle = Vector3.zero;
		Vector3 plateCutleryLocalScale = Vector3.zero;
		string cutleryBeginPath = "HandBeginPos";
		if (cutleryInter.cutleryType == CutleryType.KuaiZi) {
			cutleryBeginPath += "/Cutlery_KuaiZi";
			scrubCutleryTran = scrubTaskInfo.scrubKuaiZiTran;
			plateCutleryLocalPos = scrubTaskInfo.plateKuaiZiTranArr [cutleryInter.idx].localPosition;
			plateCutleryLocalAngle = scrubTaskInfo.plateKuaiZiTranArr [cutleryInter.idx].localEulerAngles;
			plateCutleryLocalScale = scrubTaskInfo.plateKuaiZiTranArr [cutleryInter.idx].localScale;
		} else if (cutleryInter.cutleryType == CutleryType.PanZi) {
			cutleryBeginPath += "/Cutlery_PanZi";
			scrubCutleryTran = scrubTaskInfo.scrubPanZiTran;
			Transform targetTran = scrubTaskInfo.platePanZiTran;
			// Plates are stacked along local z by index; for example, idx 2 with platePanZiHeight
			// 0.05 puts it 0.1 above the base slot.
			plateCutleryLocalPos = new Vector3 (targetTran.localPosition.x, targetTran.localPosition.y, targetTran.localPosition.z + cutleryInter.idx * scrubTaskInfo.platePanZiHeight);
			plateCutleryLocalAngle = targetTran.localEulerAngles;
			plateCutleryLocalScale = targetTran.localScale;
		} else if (cutleryInter.cutleryType == CutleryType.ShaoZi) {
			cutleryBeginPath += "/Cutlery_ShaoZi";
			scrubCutleryTran = scrubTaskInfo.scrubShaoZiTran;
			Transform targetTran = scrubTaskInfo.plateShaoZiTran;
			plateCutleryLocalPos = targetTran.localPosition;
			plateCutleryLocalAngle = targetTran.localEulerAngles;
			plateCutleryLocalScale = targetTran.localScale;
		} else if (cutleryInter.cutleryType == CutleryType.Wan) {
			cutleryBeginPath += "/Cutlery_Wan";
			scrubCutleryTran = scrubTaskInfo.scrubWanTran;
			Transform targetTran = scrubTaskInfo.plateWanTran;
			plateCutleryLocalPos = new Vector3 (targetTran.localPosition.x, targetTran.localPosition.y, targetTran.localPosition.z + cutleryInter.idx * scrubTaskInfo.plateWanHeight);
			plateCutleryLocalAngle = targetTran.localEulerAngles;
			plateCutleryLocalScale = targetTran.localScale;
		} 
		Transform cutleryBeginTran = scrubTaskInfo.scrubEndCutleryTran.Find (cutleryBeginPath);
		Transform cutleryHandBeginPosTran = scrubTaskInfo.scrubEndCutleryTran.Find ("HandBeginPos");
		Transform cutleryHandPosTran = scrubTaskInfo.scrubEndCutleryTran.Find ("HandEndPos");
		MoveAction moveAction1 = new MoveAction (bTree, cutleryHandBeginPosTran, new Vector3[]{ cutleryHandBeginPosTran.position, cutleryHandPosTran.position }, 0.5f);
		hideNode.AddNode (moveAction1);

		MoveRotateScaleAction moveRotateScaleAction1 = new MoveRotateScaleAction (cutleryShowHideBTree,cutleryInterface.gameObject
			.gameObject, new Vector3[]{ Vector3.zero, Vector3.zero }, scrubTaskInfo.scrubShowTime, new Vector3[]{ Vector3.zero, Vector3.zero }, scrubTaskInfo.scrubShowTime, new Vector3[]{ Vector3.zero, Vector3.zero }, scrubTaskInfo.scrubShowTime);
		moveRotateScaleAction1.SetStartHandler ((ActionNode node, object args) => {
			Vector3[] movePathArr = new Vector3[]{ cutleryInter.transform.position, cutleryBeginTran.position};
			Vector3[] rotateAngleArr = new Vector3[]{ cutleryInter.transform.eulerAngles, cutleryBeginTran.eulerAngles };
			Vector3[] localScaleArr = new Vector3[]{ cutleryInter.transform.localScale, ScaleAction.GetLocalEndScale(cutleryInter.transform,cutleryBeginTran.lossyScale) };
			moveRotateScaleAction1.movePathArr = movePathArr;
			moveRotateScaleAction1.rotateAngleArr = rotateAngleArr;
			moveRotateScaleAction1.localScaleArr = localScaleArr;
		});
		hideNode.AddNode (moveRotateScaleAction1);

		MoveAction moveAction2 = new MoveAction (bTree, cutleryHandBeginPosTran, new Vector3[]{ cutleryHandPosTran.position, cutleryHandBeginPosTran.position }, 0.5f);
		// The piece is attached to the moving hand only at the start of the return move, after the
		// fly-in step has placed it on the slot.
		moveAction2.SetStartHandler((ActionNode node, object args) => {
			cutleryInter.transform.SetParent(cutleryBeginTran.parent);
			cutleryInter.transform.localEulerAngles = cutleryBeginTran.localEulerAngles ;
			cutleryInter.transform.localRotation = cutleryBeginTran.localRotation;
			cutleryInter.transform.localPosition = cutleryBeginTran.localPosition;
		});
		hideNode.AddNode (moveAction2);

		// Without this final step the piece would stay parented to the hand under the end stage.
		ActionNode actionNode1 = new ActionNode (bTree);
		actionNode1.SetStartHandler ((ActionNode node, object args) => {
			cutleryInter.transform.SetParent(scrubTaskInfo.plateTran);
			cutleryInter.transform.localPosition = plateCutleryLocalPos;
			cutleryInter.transform.localEulerAngles = plateCutleryLocalAngle;
			cutleryInter.transform.localScale = plateCutleryLocalScale;
		});
		hideNode.AddNode (actionNode1);
		bTree.SetRootNode (hideNode);
		return bTree;
	}

	/// <summary>
	/// When the hide tree completes, the washed piece leaves cutleryList and ShowCutlery picks the
	/// next one; once the list is empty, Update sets handleSuccess.
	/// </summary>
	private void HideCutlery(){
		enableScurb = false;
		cutleryShowHideBTree = CreateHideCutleryBTree (cutleryInterface);
		cutleryShowHideBTree.AddStartHandler ((MyBehaviorTree bTree) => {
			scrubTaskInfo.scrubEndCutleryTran.gameObject.SetActive (true);
			topCamer.enabled = true;
			SetCutleryLayer(cutleryInterface.gameObject, LayerInfo.TopCameraLayer);
		});
		cutleryShowHideBTree.AddCompleteHandler ((MyBehaviorTree bTree, BTreeState state) => {
			scrubTaskInfo.scrubEndCutleryTran.gameObject.SetActive (false);
			topCamer.enabled = false;
			SetCutleryLayer(cutleryInterface.gameObject, LayerInfo.ClearUpLayer);
			cutleryShowHideBTree = null;
			cutleryList.Remove (cutleryInterface);
			cutleryInterface = null;
			ShowCutlery ();
		});
	}

	/// <summary>
	/// Clones the foam template under the current piece's foamsTran at the hit point, with the
	/// template's world scale.
	/// </summary>
	private void AddFoam(Vector3 pos){
		GameObject foamObj =  GameObject.Instantiate (foamTranForCulery.gameObject) as GameObject ;
		foamObj.SetActive (true);
		foamObj.transform.SetParent (cutleryInterface.foamsTran);
		foamObj.transform.localEulerAngles = Vector3.zero;
		foamObj.transform.localScale = ScaleAction.GetLocalEndScale(foamObj.transform, foamTranForCulery.lossyScale);
		foamObj.transform.position = pos;
		BoxCollider foamAreaCol = foamObj.GetComponent<BoxCollider>();
		// The rect is recorded at full size before the pop-in scale-down, so coverage counts the
		// blob's final size at once.
		foamAreaForCulery.AddRect (foamObj.transform, FoamArea.GetRelationRect (foamAreaCol, cutleryInterface.foamsTran));
		Vector3 targetScale = foamObj.transform.localScale;
		foamObj.transform.localScale = foamObj.transform.localScale * 0.6f;
		LeanTween.scale (foamObj, targetScale, 0.5f);
	}

	private void RemovePaoMo(){
		foamAreaForCulery.Reset ();
	}

	private bool IsEnoughPaoMo(){
		float coverPercent = foamAreaForCulery.GetCoverPercent ();
		// Strictly greater; with scrubPercent 0.8, coverage must pass 0.8, not just reach it.
		return coverPercent > scrubTaskInfo.scrubPercent;
	}

	/// <summary>
	/// Moves the duster along the drag plane and drops foam where the ray also hits an
	/// interact-layer collider.
	/// </summary>
	public void OnDragDuster(GameObject obj, PointerEventData data, GameObject interObj){
        if (!_isPenWater)
        {
            return;
        }
		if (enableScurb) {

            // Vector3.one marks "no hit"; the foam point is set only when both raycasts succeed.
            Vector3 pos = Vector3.one;
			Ray ray = Camera.main.ScreenPointToRay (data.position);
			RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
            {
                scrubTaskInfo.dusterInterface.transform.position = hit.point;
                if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.InteractLayerMask))
                {
                    pos = hit.point;
                }
            }
            

            if (pos != Vector3.one)
            {
                EffectSound.ResumeSound(SoundName.taskscrub_cx);
                // beginDragPos is updated only when a blob is added, so the distance is measured
                // from the last blob. A blob is added once the finger has travelled more than
                // dragMinDis from there.
                Vector2 dis = data.position - beginDragPos;
                if (dis.magnitude > dragMinDis)
                {
                    beginDragPos = data.position;
                    AddFoam(pos);
                }
            }
			
			if(IsEnoughPaoMo() && playOkSound){
				playOkSound = false;
				EffectSound.PlaySound (SoundName.dtez14);
			}
		}
	}
	
	/// <summary>
	/// Ignored until the detergent has sprayed. It stops the hint animation and tilts the duster to
	/// -25 degrees on x while it is dragged.
	/// </summary>
	public void	OnBeginDragDuster(GameObject obj, PointerEventData data, GameObject interObj){
        if (!_isPenWater)
        {
            return;
        }
		playOkSound = true;
		scrubTaskInfo.dusterInterface.ShowAnimation (false);
        Vector3 euler = scrubTaskInfo.dusterInterface.transform.eulerAngles;

        euler.x = -25;
		scrubTaskInfo.dusterInterface.transform.eulerAngles = euler;
	}
	
	/// <summary>
	/// Releasing with enough foam removes the drag callbacks, so scrubbing stops until the next
	/// piece is shown. Otherwise the hint animation plays again, and in both cases the duster goes
	/// back to its rest pose.
	/// </summary>
	public void OnEndDragDuster(GameObject obj, PointerEventData data, GameObject interObj){
        if (!_isPenWater)
        {
            return;
        }
		if (IsEnoughPaoMo ()) {
			scrubTaskInfo.dusterInterface.SetDragHandler (null, null, null);
		} else {
			scrubTaskInfo.dusterInterface.ShowAnimation (true);
		}
		scrubTaskInfo.dusterInterface.transform.position = oldDusterPos;
		scrubTaskInfo.dusterInterface.transform.eulerAngles = oldEulerAngles;
		EffectSound.PauseSound (SoundName.taskscrub_cx);
	}

	/// <summary>
	/// Works only with enough foam while scrubbing is enabled; clearing enableScurb at once stops
	/// repeat clicks. Four timelines then start together: the water runs for washTime, stains fade
	/// over 60% of foamHideTime, foam fades over foamHideTime, and a flash of flashTime follows
	/// before the hide animation.
	/// </summary>
	public void OnClickFaucet(GameObject obj, PointerEventData data, GameObject interObj){
		if(IsEnoughPaoMo () && enableScurb){
			enableScurb = false;
			EffectSound.PlaySound (SoundName.taskscrub_cs);
			faucetInterface.PlayKaiAnim ();
			Utility.PlayParticleSystem (scrubCutleryTargetTran, true);
			LeanTween.value (1, 0, scrubTaskInfo.washTime).setOnComplete(() =>{
				faucetInterface.PlayGuanAnim ();
                EffectSound.PlaySound(SoundName.share_starflash);
                Utility.PlayParticleSystem (scrubCutleryTargetTran, false);
				scrubTaskInfo.scrubEndCutleryTran.gameObject.SetActive (true);
				topCamer.enabled = true;
				SetCutleryLayer(cutleryInterface.gameObject, LayerInfo.TopCameraLayer);
			});
			Renderer[] cutleryRenderArr = cutleryInterface.stainsTran.GetComponentsInChildren<Renderer> ();
			// For example, with foamHideTime 2 the stains fade in 1.2 s and are then deactivated.
			LeanTween.value (1, 0, scrubTaskInfo.foamHideTime/100*60).setOnUpdate((float vl) => {
				foreach(Renderer childRender in cutleryRenderArr){
					childRender.material.color = new Color(childRender.material.color.r, childRender.material.color.g, childRender.material.color.b, vl);
				}
			}).setOnComplete(() => {
				for(int i=0; i<cutleryInterface.stainsTran.childCount; ++i){
					Transform childTran = cutleryInterface.stainsTran.GetChild (i);
					childTran.gameObject.SetActive (false);
				}
			});

			LeanTween.value (1, 0, scrubTaskInfo.foamHideTime).setOnUpdate((float vl) => {
				foamMatForCulery.color = new Color (foamMatForCulery.color.r, foamMatForCulery.color.g, foamMatForCulery.color.b, vl);
			}).setOnComplete(() => {
				EffectSound.PauseSound (SoundName.taskscrub_cs);
				// Alpha is restored because the template material is reused for the next piece's
				// foam.
				foamMatForCulery.color = new Color (foamMatForCulery.color.r, foamMatForCulery.color.g, foamMatForCulery.color.b, 1);
				RemovePaoMo ();
				scrubTaskInfo.PlayParticleArr ();
				LeanTween.delayedCall (scrubTaskInfo.flashTime, () => {
					scrubTaskInfo.StopParticleArr ();
					HideCutlery ();

				});
			});

			foamPlane.StartShow ();
		}
	}

    #region 使用 1洗洁精    

    /// <summary>
    /// Saves the bottle's rest pose for later resets, makes sure it has a drag component, and
    /// places the duster at a fixed staging pose during the detergent phase.
    /// </summary>
    private void AddDetergent()
    {
        _dusterInitPosition = _deterObj.localPosition;
        _dusterIniteulerAngles = _deterObj.eulerAngles;

        DetergentInterface otherInter = _deterObj.GetComponent<DetergentInterface>();
        if (otherInter == null)
        {
            otherInter = _deterObj.gameObject.AddComponent<DetergentInterface>();
        }
        otherInter.SetDragHandler(OnBeginDragDetergent, OnDragDetergent, OnEndDragDetergen);

        Transform targetTran = scrubTaskInfo.dusterInterface.transform;
        if (targetTran == null)
        {
            return;
        }

       

        targetTran.localPosition = new Vector3(-1.51f, 0.665f, -4.693f);
        targetTran.eulerAngles = new Vector3(-41.4f, 90f, 0f);
        targetTran.localScale = new Vector3(0.002f, 0.002f, 0.002f);
    }

    public void OnBeginDragDetergent(GameObject obj, PointerEventData data, GameObject interObj)
    {
        // Restarting a drag restarts the spray count and stops the looping pulse from Awake.
        _psCount = 0;
      
        iTween.Stop(_deterObj.gameObject);
    }

    public void OnDragDetergent(GameObject obj, PointerEventData data, GameObject interObj)
    {
        if (!_isdrag)
        {
            return;
        }

        Ray ray = Camera.main.ScreenPointToRay(data.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
        {
            _deterObj.transform.position = hit.point;
        }

        // _isOk lets one drag start the spray timer only once.
        if (IsBox(data.position, _boxArea) && _isOk)
        {
            _isOk = false;
            _isUpdate = true;
        }
    }


    public void OnEndDragDetergen(GameObject obj, PointerEventData data, GameObject interObj)
    {
        if (!_isdrag)
        {
            return;
        }

        if (_deterObj == null)
        {
            return;
        }
        // Scale is reset to one because the stopped pulse may have left the bottle part-way
        // scaled.
        _deterObj.localPosition = _dusterInitPosition;
        _deterObj.eulerAngles = _dusterIniteulerAngles;
        _deterObj.localScale = Vector3.one;

        _isOk = true;
        _isUpdate = false;


        // The pulse is not restarted if the scrub phase is already pending.
        if (!_isResetPosition)
        {
            iTween.ScaleTo(_deterObj.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "looptype", iTween.LoopType.pingPong));
        }
      
    }





    /// <summary>
    /// Only the x fraction of the pointer is tested; the rect argument is not read.
    /// </summary>
    private bool IsBox(Vector2 mousePos, Rect rec)
    {
        if (mousePos.x / Screen.width > _areaX)
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// Every 0.3 s while _psCount is below 2, the spray effect shows for 0.3 s and the count rises
    /// when it hides. On a tick where the count already reads 1, the switch to the scrub phase is
    /// scheduled one second later.
    /// </summary>
    private void IsShootSuccess()
    {
        _time += Time.deltaTime;

        if (_time > 0.3f)
        {
            if (_psCount < 2)
            {
                Debug.Log("xxx");
                _deterObj.Find("PenShui/E_Renwu_penshuiping").gameObject.SetActive(true);
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.penshui);
                LeanTween.delayedCall(0.3f, () =>
                {
                    _deterObj.Find("PenShui/E_Renwu_penshuiping").gameObject.SetActive(false);
                    _psCount++;
                });

                if (_psCount == 1)
                {
                    LeanTween.delayedCall(1f, () =>
                    {
                        _isResetPosition = true;
                        _isPenWater = true;
                        _isUpdate = false;

                    });
                }
            }
            _time = 0f;
        }

    }



    #endregion
}

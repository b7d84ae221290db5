/*
 * Drives a walking character in a looping behaviour tree that is built once in Start and ticked
 * every frame in Update. Each pass runs a move action over two waypoint sets and a crossing path,
 * then a click-responsive idle that plays voice lines, then resets the tree. The blackboard key
 * IsCrossMoving is shared between the tree and the door trigger handlers, so the door only
 * animates for this character while a crossing is flagged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KeTingMaMaAI : MonoBehaviour
{
	public const string IsCrossMoving = "IsCrossMoving";

	private const string Anim_XingZou = "xingzou";

	private const string Anim_DaiJiZhaYan = "daijizhayan";

	private const string Anim_XiuXianDaiJi = "xiuxiandaiji";

	private const string Param_toDaiJiZhaYan = "toDaiJiZhaYan";

	private const float moveSpeed = 0.8f;

	private const float rotateSpeed = 360f;

	private const float clickRotateSpeed = 180f;

	private const float waitTime = 8f;

	public Transform[] moveTranArr0;

	public Transform[] moveTranArr1;

	public Transform[] crossPosTranArr;

	public SplineInfo spline0To1Info;

	public Transform charTran;

	private Animator charAnimator;

	public FangMenTrigger fangmenTrigger;

	private MyBehaviorTree aiBTree;

	private string[] speakArr = new string[14]
	{
		SoundName.wqmm01,
		SoundName.wqmm02,
		SoundName.wqmm03,
		SoundName.wqmm04,
		SoundName.wqmm05,
		SoundName.wqmm06,
		SoundName.wqmm07,
		SoundName.wqmm08,
		SoundName.wqmm09,
		SoundName.wqmm10,
		SoundName.wqmm11,
		SoundName.wqmm12,
		SoundName.wqmm13,
		SoundName.wqmm14
	};

	/// <summary>
	/// Root is a sequence: move (walk clip on start, blink-idle clip on end), then the
	/// click-and-wait idle, then an empty action whose end handler resets the whole tree so the
	/// cycle starts over.
	/// </summary>
	private MyBehaviorTree CreateAIBTree()
	{
		MyBehaviorTree myBehaviorTree = new MyBehaviorTree("KeTingMaMaAI");
		// Seeded before the tree runs so the trigger handlers read false, not just the GetData
		// fallback, until a crossing sets it.
		myBehaviorTree.GetBlackboard().SetData("IsCrossMoving", false);
		SequenceNode sequenceNode = new SequenceNode(myBehaviorTree);
		// Positions and facings are copied as Vector3 values here, so moving the waypoint
		// transforms after Start has no effect on the paths.
		Vector3[] array = new Vector3[moveTranArr0.Length];
		Vector3[] array2 = new Vector3[moveTranArr0.Length];
		for (int i = 0; i < moveTranArr0.Length; i++)
		{
			array[i] = moveTranArr0[i].position;
			array2[i] = moveTranArr0[i].forward;
		}
		CharMoveArrAction charMoveArrAction = new CharMoveArrAction(myBehaviorTree, charTran, array, array2, 0.8f, 360f);
		Vector3[] array3 = new Vector3[moveTranArr1.Length];
		Vector3[] array4 = new Vector3[moveTranArr1.Length];
		for (int j = 0; j < moveTranArr1.Length; j++)
		{
			array3[j] = moveTranArr1[j].position;
			array4[j] = moveTranArr1[j].forward;
		}
		CharMoveArrAction charMoveArrAction2 = new CharMoveArrAction(myBehaviorTree, charTran, array3, array4, 0.8f, 360f);
		Vector3[] array5 = new Vector3[crossPosTranArr.Length];
		for (int k = 0; k < array5.Length; k++)
		{
			array5[k] = crossPosTranArr[k].position;
		}
		MaMaMoveAction maMaMoveAction = new MaMaMoveAction(myBehaviorTree, charTran, charMoveArrAction, charMoveArrAction2, array5, spline0To1Info, 0.8f);
		maMaMoveAction.SetStartHandler(delegate
		{
			charAnimator.Play("xingzou");
		});
		maMaMoveAction.SetEndHandler(delegate
		{
			charAnimator.Play("daijizhayan");
		});
		sequenceNode.AddNode(maMaMoveAction);
		// Uses the click rotate speed (180) and wait time (8) literally; the click handler hands
		// back the clip name and the bool parameter for the wait action to use.
		CharWaitClickRepeatAction charWaitClickRepeatAction = new CharWaitClickRepeatAction(myBehaviorTree, charTran, speakArr, 180f, 8f);
		charWaitClickRepeatAction.SetClickHandler((GameObject obj, PointerEventData data, GameObject interObj) => new object[2] { "xiuxiandaiji", "toDaiJiZhaYan" });
		sequenceNode.AddNode(charWaitClickRepeatAction);
		ActionNode actionNode = new ActionNode(myBehaviorTree);
		actionNode.SetEndHandler(delegate
		{
			myBehaviorTree.Reset();
		});
		sequenceNode.AddNode(actionNode);
		myBehaviorTree.SetRootNode(sequenceNode);
		return myBehaviorTree;
	}

	private void Awake()
	{
		charAnimator = charTran.GetComponent<Animator>();
	}

	private void Start()
	{
		aiBTree = CreateAIBTree();
		// Assigned in Start, after aiBTree exists, because both handlers read its blackboard.
		fangmenTrigger.enterHandler = OnTriggerEnterHandler;
		fangmenTrigger.exitHandler = OnTriggerExitHandler;
	}

	private void Update()
	{
		aiBTree.Update();
	}

	private void OnTriggerEnterHandler(GameObject trigger, Collider other)
	{
		// The door opens only for the object named Char_Mama and only while a crossing is flagged,
		// so ordinary room movement never triggers it.
		if (other.gameObject.name == "Char_Mama" && aiBTree.GetBlackboard().GetData<bool>("IsCrossMoving", false))
		{
			fangmenTrigger.fangMenInter.PlayAnim(fangmenTrigger.fangMenInter.KaiAnim);
		}
	}

	private void OnTriggerExitHandler(GameObject trigger, Collider other)
	{
		if (other.gameObject.name == "Char_Mama" && aiBTree.GetBlackboard().GetData<bool>("IsCrossMoving", false))
		{
			fangmenTrigger.fangMenInter.PlayGuanAnim();
		}
	}
}

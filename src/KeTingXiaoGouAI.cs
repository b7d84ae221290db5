/*
 * Runs a pet character that moves between two areas joined by a crossing path, choosing a random
 * routine each cycle. A custom move node picks, on each start, either a routine for the area it is
 * in or a crossing to the other area. It picks from where the character stands relative to the
 * first crossing point. Routines are sequences that move along spline paths, play run and rest
 * clips, and wait for clicks. While a crossing runs, the IsCrossMoving blackboard flag is true,
 * and the door trigger handlers use it to open and close the door for this character.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Each start rebuilds rootNode from the character's current position and then forwards every tick
/// to it, returning its state unchanged.
/// </summary>
public class XioGouMoveAction : ActionNode
{
	private Transform charTran;

	private ParentNode charBTree0;

	private ParentNode[] charBTreeArr1;

	private Vector3[] crossPosArr;

	private SplineInfo splineInfo;

	private MoveForwardAction moveArr0To1Action;

	private MoveForwardAction moveArr1To0Action;

	private ParentNode rootNode;

	private Animator charAnimator;

	private bool isCharKeTing = true;

	public XioGouMoveAction(MyBehaviorTree behaviorTree, Transform charTran, ParentNode bTreeArr0, ParentNode[] bTreeArr1, Vector3[] crossPosArr, SplineInfo splineInfo, float moveSpeed)
		: base(behaviorTree)
	{
		this.charTran = charTran;
		charAnimator = this.charTran.GetComponent<Animator>();
		charBTree0 = bTreeArr0;
		charBTreeArr1 = bTreeArr1;
		this.crossPosArr = crossPosArr;
		this.splineInfo = splineInfo;
		// Crossing path is first crossing point, the spline points, then the second crossing
		// point; crossPosArr needs at least two entries.
		List<Vector3> list = new List<Vector3>();
		list.Add(this.crossPosArr[0]);
		list.AddRange(splineInfo.GetPathArr());
		list.Add(this.crossPosArr[1]);
		moveArr0To1Action = new MoveForwardAction(behaviorTree, this.charTran, list.ToArray(), moveSpeed);
		moveArr0To1Action.SetStartHandler(delegate
		{
			charAnimator.Play("A_run");
		});
		moveArr0To1Action.SetEndHandler(delegate
		{
			charAnimator.Play("B_paw");
		});
		// ToArray copies the list, so reversing here leaves the first action's path intact and
		// yields the same route backwards.
		list.Reverse();
		moveArr1To0Action = new MoveForwardAction(behaviorTree, this.charTran, list.ToArray(), moveSpeed);
		moveArr1To0Action.SetStartHandler(delegate
		{
			charAnimator.Play("A_run");
		});
		moveArr1To0Action.SetEndHandler(delegate
		{
			charAnimator.Play("B_paw");
		});
	}

	/// <summary>
	/// Being within 0.1 of crossPosArr[0] counts as the first area; anywhere else counts as the
	/// second. A routine therefore stays in the first area only if it ends within 0.1 of that
	/// point.
	/// </summary>
	protected virtual void CreateRootNode()
	{
		if (Vector3.Distance(charTran.position, crossPosArr[0]) <= 0.1)
		{
			// Integer Range excludes the upper bound, so num is 0 or 1: an even chance to cross,
			// and only when KeTingScenes.Switch is on.
			int num = UnityEngine.Random.Range(0, 2);
			if (num == 0 && KeTingScenes.Switch)
			{
				Blackboard blackboard = bTree.GetBlackboard();
				blackboard.SetData("IsCrossMoving", true);
				rootNode = new SequenceNode(bTree);
				moveArr0To1Action.Reset();
				rootNode.AddNode(moveArr0To1Action);
				ActionNode actionNode = new ActionNode(bTree);
				actionNode.SetEndHandler(delegate
				{
					blackboard.SetData("IsCrossMoving", false);
					// Clears the flag only after the crossing move finishes, so the door stays
					// responsive for the whole walk.
					isCharKeTing = !isCharKeTing;
				});
				rootNode.AddNode(actionNode);
			}
			else
			{
				rootNode = charBTree0;
			}
		}
		else
		{
			// One extra slot beyond the routines means cross back; with 3 routines, num2 is 0..3
			// and each outcome has a 1 in 4 chance.
			int num2 = UnityEngine.Random.Range(0, charBTreeArr1.Length + 1);
			if (num2 == charBTreeArr1.Length)
			{
				Blackboard blackboard2 = bTree.GetBlackboard();
				blackboard2.SetData("IsCrossMoving", true);
				rootNode = new SequenceNode(bTree);
				moveArr1To0Action.Reset();
				rootNode.AddNode(moveArr1To0Action);
				ActionNode actionNode2 = new ActionNode(bTree);
				actionNode2.SetEndHandler(delegate
				{
					blackboard2.SetData("IsCrossMoving", false);
					isCharKeTing = !isCharKeTing;
				});
				rootNode.AddNode(actionNode2);
			}
			else
			{
				rootNode = charBTreeArr1[num2];
			}
		}
		// Reused routine trees and fresh crossing sequences both start from a clean state.
		rootNode.Reset();
	}

	protected override void OnStart()
	{
		CreateRootNode();
	}

	/// <summary>
	/// Dropping the chosen tree means the next OnStart makes a new random choice.
	/// </summary>
	protected override void OnReset()
	{
		rootNode = null;
	}

	protected override BTreeState OnUpdate()
	{
		return rootNode.Update();
	}
}
public class KeTingXiaoGouAI : MonoBehaviour
{
	public const string IsCrossMoving = "IsCrossMoving";

	public const string Anim_A_run = "A_run";

	public const string Anim_B_paw = "B_paw";

	public const string Anim_A_play = "A_play";

	public const string Anim_B_sit_high = "B_sit_high";

	public const string Param_APlaytoBPaw = "APlaytoBPaw";

	private const float moveSpeed = 0.8f;

	private const float clickRotateSpeed = 180f;

	private const float waitTime01 = 8f;

	private const float waitTime11 = 8f;

	private const float waitTime12 = 3f;

	private const float waitTime13 = 3f;

	private string[] speakArr = new string[1] { SoundName.pet_dogwangwang };

	public SplineInfo[] splineInfoArr1;

	public SplineInfo splineInfo0;

	public Transform charTran;

	public Transform[] crossPosTranArr;

	public SplineInfo spline0To1Info;

	private Animator charAnimator;

	private MyBehaviorTree aiBTree;

	public FangMenTrigger fangmenTrigger;

	/// <summary>
	/// Runs from the second crossing point around the first spline and back to that point, then
	/// waits 8 s for clicks.
	/// </summary>
	private ParentNode CreateAIBTree11(MyBehaviorTree bTree)
	{
		SequenceNode sequenceNode = new SequenceNode(bTree);
		Vector3[] pathArr = splineInfoArr1[0].GetPathArr();
		List<Vector3> list = new List<Vector3>();
		list.Add(crossPosTranArr[1].position);
		list.AddRange(pathArr);
		list.Add(crossPosTranArr[1].position);
		pathArr = list.ToArray();
		MoveForwardAction moveForwardAction = new MoveForwardAction(bTree, charTran, pathArr, 0.8f);
		moveForwardAction.SetStartHandler(delegate
		{
			charAnimator.Play("A_run");
		});
		moveForwardAction.SetEndHandler(delegate
		{
			charAnimator.Play("B_paw");
		});
		sequenceNode.AddNode(moveForwardAction);
		CharWaitClickRepeatAction charWaitClickRepeatAction = new CharWaitClickRepeatAction(bTree, charTran, speakArr, 180f, 8f);
		charWaitClickRepeatAction.SetClickHandler((GameObject obj, PointerEventData data, GameObject interObj) => new object[2] { "A_play", "APlaytoBPaw" });
		sequenceNode.AddNode(charWaitClickRepeatAction);
		ActionNode actionNode = new ActionNode(bTree);
		actionNode.SetEndHandler(delegate
		{
		});
		sequenceNode.AddNode(actionNode);
		return sequenceNode;
	}

	/// <summary>
	/// Moves out along the second spline, waits 3 s, then takes the reversed path back to the
	/// second crossing point.
	/// </summary>
	private ParentNode CreateAIBTree12(MyBehaviorTree bTree)
	{
		SequenceNode sequenceNode = new SequenceNode(bTree);
		Vector3[] pathArr = splineInfoArr1[1].GetPathArr();
		List<Vector3> list = new List<Vector3>();
		list.Add(crossPosTranArr[1].position);
		list.AddRange(pathArr);
		pathArr = list.ToArray();
		MoveForwardAction moveForwardAction = new MoveForwardAction(bTree, charTran, pathArr, 0.8f);
		moveForwardAction.SetStartHandler(delegate
		{
			charAnimator.Play("A_run");
		});
		moveForwardAction.SetEndHandler(delegate
		{
			charAnimator.Play("B_paw");
		});
		sequenceNode.AddNode(moveForwardAction);
		CharWaitClickRepeatAction charWaitClickRepeatAction = new CharWaitClickRepeatAction(bTree, charTran, speakArr, 180f, 3f);
		charWaitClickRepeatAction.SetClickHandler((GameObject obj, PointerEventData data, GameObject interObj) => new object[2] { "A_play", "APlaytoBPaw" });
		sequenceNode.AddNode(charWaitClickRepeatAction);
		Vector3[] pathArr2 = splineInfoArr1[1].GetPathArr();
		List<Vector3> list2 = new List<Vector3>();
		list2.Add(crossPosTranArr[1].position);
		list2.AddRange(pathArr2);
		pathArr2 = list2.ToArray();
		// In-place reversal swapping ends toward the middle: for length 5, i=0 swaps 0 and 4, i=1
		// swaps 1 and 3, index 2 stays.
		for (int i = 0; i < pathArr2.Length / 2; i++)
		{
			int num = pathArr2.Length - i - 1;
			Vector3 vector = pathArr2[i];
			pathArr2[i] = pathArr2[num];
			pathArr2[num] = vector;
		}
		MoveForwardAction moveForwardAction2 = new MoveForwardAction(bTree, charTran, pathArr2, 0.8f);
		moveForwardAction2.SetStartHandler(delegate
		{
			charAnimator.Play("A_run");
		});
		moveForwardAction2.SetEndHandler(delegate
		{
			charAnimator.Play("B_paw");
		});
		sequenceNode.AddNode(moveForwardAction2);
		ActionNode actionNode = new ActionNode(bTree);
		actionNode.SetEndHandler(delegate
		{
		});
		sequenceNode.AddNode(actionNode);
		return sequenceNode;
	}

	private ParentNode CreateAIBTree13(MyBehaviorTree bTree)
	{
		SequenceNode sequenceNode = new SequenceNode(bTree);
		Vector3[] pathArr = splineInfoArr1[2].GetPathArr();
		List<Vector3> list = new List<Vector3>();
		list.Add(crossPosTranArr[1].position);
		list.AddRange(pathArr);
		pathArr = list.ToArray();
		MoveForwardAction moveForwardAction = new MoveForwardAction(bTree, charTran, pathArr, 0.8f);
		moveForwardAction.SetStartHandler(delegate
		{
			charAnimator.Play("A_run");
		});
		moveForwardAction.SetEndHandler(delegate
		{
			charAnimator.Play("B_sit_high");
		});
		sequenceNode.AddNode(moveForwardAction);
		// Unlike the other routines, no click handler is set on this wait.
		CharWaitClickRepeatAction charWaitClickRepeatAction = new CharWaitClickRepeatAction(bTree, charTran, speakArr, 180f, 3f);
		sequenceNode.AddNode(charWaitClickRepeatAction);
		Vector3[] pathArr2 = splineInfoArr1[2].GetPathArr();
		List<Vector3> list2 = new List<Vector3>();
		list2.Add(crossPosTranArr[1].position);
		list2.AddRange(pathArr2);
		pathArr2 = list2.ToArray();
		for (int i = 0; i < pathArr2.Length / 2; i++)
		{
			int num = pathArr2.Length - i - 1;
			Vector3 vector = pathArr2[i];
			pathArr2[i] = pathArr2[num];
			pathArr2[num] = vector;
		}
		MoveForwardAction moveForwardAction2 = new MoveForwardAction(bTree, charTran, pathArr2, 0.8f);
		moveForwardAction2.SetStartHandler(delegate
		{
			charAnimator.Play("A_run");
		});
		moveForwardAction2.SetEndHandler(delegate
		{
			charAnimator.Play("B_paw");
		});
		sequenceNode.AddNode(moveForwardAction2);
		ActionNode actionNode = new ActionNode(bTree);
		actionNode.SetEndHandler(delegate
		{
		});
		sequenceNode.AddNode(actionNode);
		return sequenceNode;
	}

	/// <summary>
	/// First-area routine: follows splineInfo0 exactly, with no crossing point added, then waits 8
	/// s for clicks.
	/// </summary>
	private ParentNode CreateAIBTree00(MyBehaviorTree bTree)
	{
		SequenceNode sequenceNode = new SequenceNode(bTree);
		Vector3[] pathArr = splineInfo0.GetPathArr();
		MoveForwardAction moveForwardAction = new MoveForwardAction(bTree, charTran, pathArr, 0.8f);
		moveForwardAction.SetStartHandler(delegate
		{
			charAnimator.Play("A_run");
		});
		moveForwardAction.SetEndHandler(delegate
		{
			charAnimator.Play("B_paw");
		});
		sequenceNode.AddNode(moveForwardAction);
		CharWaitClickRepeatAction charWaitClickRepeatAction = new CharWaitClickRepeatAction(bTree, charTran, speakArr, 180f, 8f);
		charWaitClickRepeatAction.SetClickHandler((GameObject obj, PointerEventData data, GameObject interObj) => new object[2] { "A_play", "APlaytoBPaw" });
		sequenceNode.AddNode(charWaitClickRepeatAction);
		ActionNode actionNode = new ActionNode(bTree);
		actionNode.SetEndHandler(delegate
		{
		});
		sequenceNode.AddNode(actionNode);
		return sequenceNode;
	}

	/// <summary>
	/// Sub-trees are built before the move node needs them; the final action's end handler resets
	/// the whole tree, which starts the cycle over.
	/// </summary>
	private MyBehaviorTree CreateAIBTree()
	{
		MyBehaviorTree myBehaviorTree = new MyBehaviorTree("KeTingMaMaAI");
		SequenceNode sequenceNode = new SequenceNode(myBehaviorTree);
		Vector3[] array = new Vector3[crossPosTranArr.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = crossPosTranArr[i].position;
		}
		// Index order 0..2 of this array is what the random pick in the move node selects from;
		// the spline array must hold at least three entries.
		XioGouMoveAction xioGouMoveAction = new XioGouMoveAction(myBehaviorTree, charTran, CreateAIBTree00(myBehaviorTree), new ParentNode[3]
		{
			CreateAIBTree11(myBehaviorTree),
			CreateAIBTree12(myBehaviorTree),
			CreateAIBTree13(myBehaviorTree)
		}, array, spline0To1Info, 0.8f);
		sequenceNode.AddNode(xioGouMoveAction);
		ActionNode actionNode = new ActionNode(myBehaviorTree);
		actionNode.SetEndHandler(delegate
		{
			myBehaviorTree.Reset();
		});
		sequenceNode.AddNode(actionNode);
		myBehaviorTree.SetRootNode(sequenceNode);
		myBehaviorTree.GetBlackboard().SetData("IsCrossMoving", false);
		return myBehaviorTree;
	}

	private void Awake()
	{
		charAnimator = charTran.GetComponent<Animator>();
	}

	private void Start()
	{
		aiBTree = CreateAIBTree();
		fangmenTrigger.enterHandler = triggerEnterHandler;
		fangmenTrigger.exitHandler = triggerExitHandler;
	}

	private void triggerEnterHandler(GameObject trigger, Collider other)
	{
		// The collider belongs to a child object, so the name check is made on its parent; the
		// door reacts only during a crossing.
		if (other.transform.parent.gameObject.name == "Char_XiaoGou" && aiBTree.GetBlackboard().GetData<bool>("IsCrossMoving", false))
		{
			fangmenTrigger.fangMenInter.PlayAnim(fangmenTrigger.fangMenInter.KaiAnim);
		}
	}

	private void triggerExitHandler(GameObject trigger, Collider other)
	{
		if (other.transform.parent.gameObject.name == "Char_XiaoGou" && aiBTree.GetBlackboard().GetData<bool>("IsCrossMoving", false))
		{
			fangmenTrigger.fangMenInter.PlayGuanAnim();
		}
	}

	private void Update()
	{
		aiBTree.Update();
	}
}

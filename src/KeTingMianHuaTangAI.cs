/*
 * Plays a character that turns to a fixed direction and holds an idle pose while a sound is
 * playing, and otherwise waits for clicks. The tree is a sequence of a custom dance node followed
 * by a parallel node. That parallel node pairs a watcher that restarts the dance node whenever a
 * sound plays with a repeating click-and-wait action that resets itself on completion. Both the
 * dance node and the watcher poll KeTingYinXiangInterface.Instance.curSoundName each tick.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KeTingMianHuaTangAI : MonoBehaviour
{
	/// <summary>
	/// Nested node with its own inner sequence: rotate to face a target point, then switch to the
	/// relaxed idle clip and clear toDaiJiZhaYan.
	/// </summary>
	public class CharDanceAction : ActionNode
	{
		private Transform charTran;

		private Animator charAnimator;

		private Vector3 targetForword;

		private float rotateSpeed;

		private SequenceNode rootNode;

		public CharDanceAction(MyBehaviorTree behaviorTree, Transform charTran, Vector3 targetForword, float rotateSpeed)
			: base(behaviorTree)
		{
			this.charTran = charTran;
			charAnimator = this.charTran.GetComponent<Animator>();
			this.rotateSpeed = rotateSpeed;
			this.targetForword = targetForword;
			InitNode();
		}

		/// <summary>
		/// Turns the transform with LookAt only to read the wanted angles, then restores the saved
		/// rotation; x and z are kept from the current pose so only yaw changes. Time is the raw
		/// yaw difference over the speed, e.g. yaw 90 to 270 at 360 deg/s gives 180/360 = 0.5 s.
		/// </summary>
		private void GetClickRotateInfo(Vector3 lookatPos, out Vector3 eulerAngles, out float rotateTime)
		{
			Quaternion rotation = charTran.rotation;
			charTran.LookAt(lookatPos);
			eulerAngles = charTran.eulerAngles;
			charTran.rotation = rotation;
			eulerAngles.x = charTran.eulerAngles.x;
			eulerAngles.z = charTran.eulerAngles.z;
			rotateTime = Mathf.Abs(charTran.eulerAngles.y - eulerAngles.y) / rotateSpeed;
		}

		private void InitNode()
		{
			rootNode = new SequenceNode(bTree);
			Vector3 eulerAngles;
			float rotateTime;
			GetClickRotateInfo(targetForword, out eulerAngles, out rotateTime);
			RotateAction rotateAction = new RotateAction(bTree, charTran, charTran.eulerAngles, eulerAngles, rotateTime);
			// Recomputed at start because the character may have turned since construction, which
			// would make the constructor's angles and time stale.
			rotateAction.SetStartHandler(delegate
			{
				GetClickRotateInfo(targetForword, out eulerAngles, out rotateTime);
				rotateAction.startAngle = charTran.eulerAngles;
				rotateAction.endAngle = eulerAngles;
				rotateAction.time = rotateTime;
			});
			rootNode.AddNode(rotateAction);
			ActionNode actionNode = new ActionNode(bTree);
			actionNode.SetEndHandler(delegate
			{
				charAnimator.Play("xiuxiandaiji");
				charAnimator.SetBool("toDaiJiZhaYan", false);
			});
			rootNode.AddNode(actionNode);
		}

		protected override void OnStart()
		{
		}

		protected override void OnReset()
		{
			rootNode.Reset();
		}

		/// <summary>
		/// While a sound name is set, the inner sequence is ticked and the node stays Running. Once
		/// it clears, a finished inner sequence is reset for reuse, toDaiJiZhaYan is set back to
		/// true and the node succeeds.
		/// </summary>
		protected override BTreeState OnUpdate()
		{
			if (KeTingYinXiangInterface.Instance.curSoundName != string.Empty)
			{
				rootNode.Update();
				return BTreeState.Running;
			}
			if (rootNode.curState == BTreeState.Success)
			{
				rootNode.Reset();
			}
			charAnimator.SetBool("toDaiJiZhaYan", true);
			return BTreeState.Success;
		}
	}

	private const string Anim_DaiJiZhaYan = "daijizhayan";

	private const string Anim_XiuXianDaiJi = "xiuxiandaiji";

	private const string Param_toDaiJiZhaYan = "toDaiJiZhaYan";

	private const float moveSpeed = 0.8f;

	private const float rotateSpeed = 360f;

	private const float clickRotateSpeed = 45f;

	private const float waitTime = 1f;

	private string[] speakArr = new string[2]
	{
		SoundName.mht01,
		SoundName.mht02
	};

	public Transform charTran;

	public Transform danceTran;

	private Animator charAnimator;

	private MyBehaviorTree aiBTree;

	private MyBehaviorTree CreateAIBTree()
	{
		MyBehaviorTree myBehaviorTree = new MyBehaviorTree("KeTingMaMaAI");
		SequenceNode sequenceNode = new SequenceNode(myBehaviorTree);
		CharDanceAction charMoveAction = null;
		Vector3 forward = danceTran.forward;
		// LookAt needs a point, so the dance direction is scaled into a world point 100 units out
		// along it from the origin.
		charMoveAction = new CharDanceAction(myBehaviorTree, charTran, forward * 100f, 360f);
		sequenceNode.AddNode(charMoveAction);
		ParallelAndNode parallelAndNode = new ParallelAndNode(myBehaviorTree);
		// Never finishes; while any sound is playing it keeps resetting the dance node.
		ActionNode actionNode = new ActionNode(myBehaviorTree, delegate
		{
			if (KeTingYinXiangInterface.Instance.curSoundName != string.Empty)
			{
				charMoveAction.Reset();
			}
			return BTreeState.Running;
		});
		parallelAndNode.AddNode(actionNode);
		CharWaitClickRepeatAction intervalClick = new CharWaitClickRepeatAction(myBehaviorTree, charTran, speakArr, 45f, 1f);
		parallelAndNode.AddNode(intervalClick);
		intervalClick.SetClickHandler((GameObject obj, PointerEventData data, GameObject interObj) => new object[2] { "xiuxiandaiji", "toDaiJiZhaYan" });
		// Resetting on its own end makes the click-and-wait action repeat.
		intervalClick.SetEndHandler(delegate
		{
			intervalClick.Reset();
		});
		sequenceNode.AddNode(parallelAndNode);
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
	}

	private void Update()
	{
		aiBTree.Update();
	}
}

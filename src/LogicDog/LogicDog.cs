/*
 * Defines behaviour-tree actions that move the dog, plus a helper that drops dirty footprints
 * behind it. Footprint compares the dog's position each tick with the last recorded one. While
 * both positions lie over the floor box, it spawns prints at fixed spacing and registers them with
 * LogicMopFloor as stains to clean. DogRunAction follows a spline and DogRunRandomAction wanders
 * inside a box, and both can feed Footprint each tick. DogRunFollowAction chases a target and paws
 * once close, while DogRunRingAction runs through offset points and then paws. The spline, follow
 * and ring actions play A_run while moving and B_paw when they stop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace LogicDog
{
	public class Footprint
	{
		//单位
		private float fpDistance;
		//脏脚印
		private Transform prefabFootTran;
		private Transform dogTran;
		private Transform boxTran;
		private Bounds boxBounds;//世界坐标
		//上一帧的位置
		private Vector3 oldDogPos = Vector3.zero;

		private float leftDis = -0.05f;

		public Footprint(Transform dogTran,Transform boxTran, float distance)
		{
			this.dogTran = dogTran;
			prefabFootTran = dogTran.Find("Footprint");
			this.boxTran = boxTran;
			Bounds worldBounds = boxTran.GetComponent<BoxCollider>().bounds;
			// The floor box keeps the collider's world centre and XZ size but gets a fixed height
			// of 0.5. CheckFootprint tests points at the box's centre height, so only horizontal
			// position decides whether the dog is over the floor.
			boxBounds = new Bounds(worldBounds.center,
				new Vector3(worldBounds.size.x, 0.5f, worldBounds.size.z));
			this.fpDistance = distance;
		}

		public void CheckFootprint()
		{
			Vector3 oldPos = oldDogPos;
			oldPos.y = boxBounds.center.y;
			bool oldContains = boxBounds.Contains(oldPos);
			Vector3 dogPos = dogTran.position;
			dogPos.y = boxBounds.center.y;
			bool contains = boxBounds.Contains(dogPos);
			if (oldContains && contains)//都在地面上，再算距离
			{
				float distance = Vector3.Distance(dogTran.position, oldDogPos);
				if (distance > this.fpDistance)//生成脚印
				{
					// One print is made per full spacing covered. For example, with fpDistance 0.2
					// and a 0.5 step, count is 2, and the prints sit at fractions 0.4 and 0.8 of
					// the way from the old position to the new one.
					int count = (int)(distance / this.fpDistance);
					for (int i = 1; i <= count; ++i)
					{
						Vector3 pos = Vector3.Slerp(oldDogPos, dogTran.position, i * this.fpDistance / distance);
						//左右脚
						leftDis = - leftDis;
						// The sign flips before each print, starting from -0.05. The first print
						// is therefore shifted +0.05 in x, the next -0.05, and the alternation
						// carries across frames.
						pos.x += leftDis;
						//防止 有部分在地板里面，看不到脚印
						pos.y = 0.0f;
						GameObject obj = GameObject.Instantiate(prefabFootTran.gameObject);
						obj.SetActive(true);
						obj.transform.SetParent(MopFloorTaskInfo.Instance.stainAllTran);
						obj.transform.eulerAngles = prefabFootTran.eulerAngles;
						obj.transform.localScale = ScaleAction.GetLocalEndScale(obj.transform, prefabFootTran.lossyScale);
						obj.transform.position = pos;
						// The last print becomes the new reference point, so any distance left
						// over below one spacing counts towards the next check.
						oldDogPos = pos;

						//记录  用于判断是否全部擦干净了
						if (LogicMopFloor.Instance != null)
						{
							LogicMopFloor.Instance.AddStainTran(obj.transform);
						}
					}
				}
			}
			else
			{
				// When either position is off the floor, nothing is spawned and tracking restarts
				// from the dog's current position, so no prints bridge the gap.
				oldDogPos = dogTran.position;
			}
		}
	}

	public class DogRunAction : ActionNode
	{
		private Transform dogTran;
		private SplineInfo splineInfo;
		private float moveSpeed;

		private MoveForwardAction rootNode = null;
		private Animator charAnimator = null;

		private Footprint footPrint;
		//开始移动前  先记下当前位置   在跑步的过程中添加脚印
		private bool enableFoot = false;

		public DogRunAction(MyBehaviorTree behaviorTree, Transform dogTran, SplineInfo splineInfo, float speed, Footprint footPrint) :
			base(behaviorTree, null, null)
		{
			this.dogTran = dogTran;

			charAnimator = dogTran.Find("Char_XiaoGou").GetComponent<Animator>();

			this.splineInfo = splineInfo;
			this.moveSpeed = speed;
			this.footPrint = footPrint;
		}
		protected override void OnStart()
		{
			//添加当前点
			List<Vector3> moveList = new List<Vector3>();
			// The dog's current position heads the point list, so the path begins where the dog
			// stands when the action starts rather than at the spline's first point.
			moveList.Add(dogTran.position);
			moveList.AddRange(splineInfo.GetPathArr());
			rootNode = new MoveForwardAction(bTree, dogTran, moveList.ToArray(), moveSpeed);
			rootNode.SetStartHandler(delegate (ActionNode node, object args) {
				charAnimator.Play("A_run", -1, 0f);
			});
			rootNode.SetEndHandler(delegate (ActionNode node, object args) {
				charAnimator.Play("B_paw", -1, 0f);
			});
		}
		protected override void OnEnd()
		{

		}
		protected override void OnReset()
		{
			if (rootNode != null)
			{
				rootNode.Reset();
			}
			// Dropping the inner action makes the next OnStart rebuild the path from wherever the
			// dog is at that time.
			rootNode = null;
		}
		protected override BTreeState OnUpdate()
		{
			if(enableFoot)
			{
				footPrint.CheckFootprint();
			}

			// Returns the inner move's state directly, so this action ends when the spline run
			// ends.
			BTreeState state = rootNode.Update();
			return state;
		}
		public void SetEnableFootprint(bool enable)
		{
			enableFoot = enable;
		}
	}

	public class DogRunFollowAction : ActionNode
	{
		private Transform dogTran;
		private Transform followTran;//跟随目标
		private float stopDistance;
		private float moveSpeed;

		private Animator charAnimator = null;

		private ParentNode rootNode = null;

		public DogRunFollowAction(MyBehaviorTree behaviorTree, Transform dogTran, Transform followTran, float distance, float speed) :
			base(behaviorTree, null, null)
		{
			this.dogTran = dogTran;

			charAnimator = dogTran.Find("Char_XiaoGou").GetComponent<Animator>();

			this.followTran = followTran;
			this.stopDistance = distance;
			this.moveSpeed = speed;


			// The three-step sequence is built once here and afterwards only reset. The steps are:
			// chase until within stopDistance, play one paw cycle, then keep watching the
			// distance.
			rootNode = new SequenceNode(bTree, string.Empty);

			//跟随运动
			ActionNode followNode = new ActionNode(behaviorTree, delegate (ActionNode node, object args) {
				MoveAction moveAct = (MoveAction)node.actionArgs;
				BTreeState state= moveAct.Update();
				// The move is restarted whenever the target has left the point it was aimed at, or
				// whenever the move has finished. Each restart heads from the dog's current
				// position to the target's current position.
				if (followTran.position != moveAct.moveArr[1] ||
					state == BTreeState.Success
					)
				{
					moveAct.Reset();
				}

				if (Vector3.Distance(dogTran.position, followTran.position) < stopDistance)
				{
					return BTreeState.Success;
				}
				return BTreeState.Running;
			});
			followNode.SetStartHandler(delegate (ActionNode node, object args) {
				MoveAction moveAct = new MoveAction(behaviorTree, dogTran, 
					new Vector3[] { Vector3.zero, Vector3.zero }, 1f, followTran, LeanTweenType.linear);
				moveAct.SetStartHandler(delegate (ActionNode moveNode, object moveArgs) {
					// Duration is distance divided by speed, so the dog moves at moveSpeed
					// whatever the gap; for example, 3 units at speed 1.5 take 2.
					float time=Vector3.Distance(dogTran.position, followTran.position) / moveSpeed;
					moveAct.time = time;
					moveAct.moveArr[0] = dogTran.position;
					moveAct.moveArr[1] = followTran.position;

					charAnimator.Play("A_run");
				});
				node.actionArgs = moveAct;
			});
			followNode.SetResetHandler(delegate (ActionNode node, object args) {
				MoveAction moveAct = (MoveAction)node.actionArgs;
				if (moveAct != null)
				{
					moveAct.Reset();
					node.actionArgs = null;
				}
			});
			followNode.SetEndHandler(delegate (ActionNode node, object args) {
				MoveAction moveAct = (MoveAction)node.actionArgs;
				moveAct.Reset();
			});
			rootNode.AddNode(followNode);

			//暂停
			ActionNode pauseNode = new ActionNode(behaviorTree, delegate (ActionNode node, object args) {
				AnimatorStateInfo animatorState = charAnimator.GetCurrentAnimatorStateInfo(0);
				// Succeeds once B_paw has played at least one full cycle, that is, once its
				// normalized time is past 1.
				if (animatorState.shortNameHash == LogicMopFloor.Anim_B_paw_ID && animatorState.normalizedTime>1.0f)
				{
					return BTreeState.Success;
				}
				else
				{
					return BTreeState.Running;
				}
			});
			pauseNode.SetStartHandler(delegate (ActionNode node, object args) {
				charAnimator.Play("B_paw", -1, 0);
			});
			rootNode.AddNode(pauseNode);

			//距离判断
			ActionNode distanceNode = new ActionNode(behaviorTree, delegate (ActionNode node, object args) {
				// This step never succeeds by itself. If the target moves beyond stopDistance, the
				// whole sequence is reset and the dog chases again.
				if (Vector3.Distance(dogTran.position, followTran.position) > stopDistance)
				{
					rootNode.Reset();
				}
				return BTreeState.Running;
			});
			rootNode.AddNode(distanceNode);
		}
		protected override void OnStart()
		{

		}
		protected override void OnEnd()
		{

		}
		protected override void OnReset()
		{
			rootNode.Reset();
		}
		protected override BTreeState OnUpdate()
		{
			BTreeState state = rootNode.Update();
			return state;
		}
	}

	public class DogRunRingAction : ActionNode
	{
		private Transform dogTran;
		private Transform relativeTran;
		private Vector3[] moveArrRelative;
		private float moveSpeed;

		private SequenceNode rootNode = null;
		private Animator charAnimator = null;

		//local
		public DogRunRingAction(MyBehaviorTree behaviorTree, Transform dogTran, Transform relativeTran,
			Vector3[] moveArrRelative, float speed) : base(behaviorTree, null, null)
		{
			this.dogTran = dogTran;
			charAnimator = dogTran.Find("Char_XiaoGou").GetComponent<Animator>();
			this.relativeTran = relativeTran;
			this.moveArrRelative = moveArrRelative;
			this.moveSpeed = speed;
		}
		protected override void OnStart()
		{
			rootNode = new SequenceNode(bTree, string.Empty);
			//运动路线   世界坐标

			List<Vector3> moveArr = new List<Vector3>();
			moveArr.Add(dogTran.position);
			for (int i = 0; i < moveArrRelative.Length; ++i)
			{
				// Offsets are added to relativeTran's world position as plain vectors, so its
				// rotation and scale do not affect the points.
				moveArr.Add(relativeTran.position+ moveArrRelative[i]);
			}
			// An extra point 30% of the way from the dog to the first target is inserted at index
			// 1, splitting the first leg in two.
			moveArr.Insert(1, Vector3.Slerp(moveArr[0], moveArr[1], 0.3f));

			//跟随运动
			MoveForwardAction followNode = new MoveForwardAction(bTree, dogTran, moveArr.ToArray(), moveSpeed);
			followNode.SetStartHandler(delegate (ActionNode node, object args) {
				charAnimator.Play("A_run", -1, 0f);
			});
			rootNode.AddNode(followNode);

			//暂停
			ActionNode pauseNode = new ActionNode(bTree, delegate (ActionNode node, object args) {
				AnimatorStateInfo animatorState = charAnimator.GetCurrentAnimatorStateInfo(0);
				if (animatorState.shortNameHash == LogicMopFloor.Anim_B_paw_ID && animatorState.normalizedTime > 1.0f)
				{
					return BTreeState.Success;
				}
				else
				{
					return BTreeState.Running;
				}
			});
			pauseNode.SetStartHandler(delegate (ActionNode node, object args) {
				charAnimator.Play("B_paw");
			});
			rootNode.AddNode(pauseNode);
		}
		protected override void OnEnd()
		{

		}
		protected override void OnReset()
		{
			if (rootNode != null)
			{
				rootNode.Reset();
			}
			rootNode = null;
		}
		protected override BTreeState OnUpdate()
		{
			BTreeState state = rootNode.Update();
			// The inner sequence's state is not used and Running is returned every tick, so this
			// action does not finish by itself.
			return BTreeState.Running;
		}
	}

	public class DogRunRandomAction : ActionNode
	{
		private Transform dogTran;
		private LogicFly.RandomMoveForwordAction randomMoveAction = null;
		private Footprint footPrint;
		public DogRunRandomAction(MyBehaviorTree behaviorTree, Transform moveTran,
			Bounds moveBox, float speed, Footprint footPrint) :
			base(behaviorTree, null, null)
		{
			this.dogTran = moveTran;
			randomMoveAction = new LogicFly.RandomMoveForwordAction(behaviorTree, moveTran, moveBox, speed);
			this.footPrint = footPrint;
		}
		protected override void OnStart()
		{

		}
		protected override void OnEnd()
		{

		}
		protected override void OnReset()
		{

		}
		protected override BTreeState OnUpdate()
		{
            
			// Footprints are checked every tick here, with no enable switch, before the random
			// move advances.
			footPrint.CheckFootprint();
			return randomMoveAction.Update();
		}
	}
}

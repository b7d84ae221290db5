/*
 * Builds behavior trees for two sorting tasks, in which the player drags each child of an item
 * container onto a matching target object, and a third tree that only blocks touch. Each factory
 * method returns a MyBehaviorTree whose node handlers load props, set layers and touch masks, and
 * poll until every item container is empty. Handlers reach the props through the static Instance,
 * which Awake fills when a TaskClassify component is added to a new root. The root must therefore
 * be created before any handler reads Instance. ClearAll and the reset handlers destroy that root
 * and set the touch mask back to none.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Debugger = UnityEngine.Debug;
using LuaFramework;

public class TaskClassify : MonoBehaviour
{
	/// <summary>
	/// Single shared slot for the live component. Awake writes it, OnDestroy and ClearAll null it,
	/// and the static tree handlers read it, so only one task root can be reached at a time.
	/// </summary>
	public static TaskClassify Instance = null;
	/// <summary>
	/// Loaded when the living-room drag setup runs. It is not under obj_root, so ClearAll leaves
	/// it, and the reset and complete handlers destroy it instead.
	/// </summary>
	public static GameObject animalRoot =null;

	//理清房间
	public GameObject obj_root;
	public GameObject obj_jimu_container;
	public GameObject obj_car_container;
	public GameObject obj_qiu_container;
	public GameObject obj_shouna_container;
	public GameObject obj_drag_plane;
	/// <summary>
	/// Holds the RandomPos component that scatters the dragged items when the drag setup runs.
	/// </summary>
	public GameObject obj_random_pos;

	/// <summary>
	/// Scene object paths handed to the camera views through SetHideList, one list per view.
	/// </summary>
	public static List<string> view1HideList = new List<string>
	{
		"HomeScene/Keting/Home_Gangqin01",
		"HomeScene/Keting/Home_Gangqin01_yi",
		"HomeScene/Keting/Home_Biao01 (1)",
		"HomeScene/Keting/Home_Kaiguan01 (1)",
		"HomeScene/Keting/KeTing_MianHuaTang",
		"HomeScene/Keting/Home_Chaji01",
		"HomeScene/Keting/Home_Zhiwu07",
		"HomeScene/Keting/Home_Zhiwu01 (2)",
	};
	public static List<string> view2HideList = new List<string>
	{
		"HomeScene/Keting/Home_Gangqin01",
		"HomeScene/Keting/Home_Gangqin01_yi",
		"HomeScene/Keting/Home_Biao01 (1)",
		"HomeScene/Keting/Home_Kaiguan01 (1)",
		"HomeScene/Keting/KeTing_MianHuaTang",
		"HomeScene/Keting/Home_Zhiwu04",
		"HomeScene/Keting/Home_Dianshigui01",
		"HomeScene/Keting/Home_Yinxiang",
		"HomeScene/Keting/Home_Chaji01",
		"HomeScene/Keting/Home_Zhiwu07",
		"HomeScene/Keting/Home_Zhiwu01 (2)",
	};
	public static List<string> view3HideList = new List<string>
	{
		"HomeScene/Keting/Home_Zhiwu01 (2)",
		"HomeScene/Keting/Home_Chaji01",
		"HomeScene/Keting/Home_Zhiwu07",
		"HomeScene/Keting/Home_Zhiwu01 (2)",
	};


	//书房整理
	public GameObject obj_labi_container;
	public GameObject obj_wenju_container;
	public GameObject obj_shouna_container_shuji;
	public GameObject obj_drag_plane_shuji;

	int[] events = { 1000 };

	/// <summary>
	/// Awake runs inside AddComponent on an active object and sets Instance, so Instance points at
	/// the new root's component straight after this call. obj_root is only assigned afterwards,
	/// once AddComponent has returned.
	/// </summary>
	public static void CreateRoot()
	{
		GameObject go = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/kt_wanjuzhengli_leixing");
		go.transform.position = Vector3.zero;
		go.transform.rotation = Quaternion.identity;
		TaskClassify classifyTask = go.AddComponent<TaskClassify>();
		classifyTask.obj_root = go;
	}

	public static void ClearAll()
	{
		// Instance must be non-null here. Destroying the root also destroys the component on it,
		// and its OnDestroy clears Instance as well.
		UnityEngine.Object.DestroyImmediate(Instance.obj_root);
		Instance = null;
		Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
	}

	public static void BackToUIHome()
	{
		// Guarded so it can run with no task loaded. Unlike ClearAll, it opens the mask to the two
		// interaction layers instead of none.
		if (Instance && Instance.obj_root)
			UnityEngine.Object.DestroyImmediate(Instance.obj_root);
		Utility.SetTouchMask(Camera.main, (int)LayerInfo.XxxInteractLayerMask | (int)LayerInfo.InteractTaskLayerMask);
	}

	public void LoadRes(ref GameObject obj, string prefabpath)
	{
		// Keeps the text after the last slash as the object name, so
		// "Prefabs/ClassifyTask/shufang_labi" gives "shufang_labi". A path with no slash gives -1
		// + 1 = 0 and keeps the whole string.
		string strName = prefabpath.Substring(prefabpath.LastIndexOf('/') + 1);
		obj = ResourceManagerEx.LoadPrefabInst(prefabpath);
		obj.name = strName;
		// Parenting under obj_root lets ClearAll remove the prop together with the root, so
		// obj_root must be set before this runs.
		obj.transform.parent = obj_root.transform;
	}

	private void CreateKetingDaoju()
	{
		// Find returns null for a missing child, so every name looked up here must exist under the
		// loaded root.
		obj_shouna_container = obj_root.transform.Find("keting_shounaxiang").gameObject;
		RandomSortShounahe(obj_shouna_container.transform);

		obj_jimu_container = obj_root.transform.Find("keting_jimu").gameObject;
		obj_car_container = obj_root.transform.Find("keting_car").gameObject;
		obj_qiu_container = obj_root.transform.Find("keting_qiu").gameObject;
		obj_drag_plane = obj_root.transform.Find("keting_dragplane").gameObject;
		obj_random_pos = obj_root.transform.Find("keting_random_pos").gameObject;
	}

	/// <summary>
	/// Moves the children among their own starting positions and hides each one. They stay hidden
	/// until ShowShouNaXiangEffect switches them back on one by one.
	/// </summary>
	private void RandomSortShounahe(Transform trans)
	{
		List<Transform> lstTrans = new List<Transform>();
		List<Vector3> lstPos = new List<Vector3>();

		for (int i = 0; i < trans.childCount; i++)
		{
			var child = trans.GetChild(i);
			lstPos.Add(child.position);
			lstTrans.Add(child);
			child.gameObject.SetActive(false);
		}

		Utility.Reshuffle(lstPos);
		// The list from Utility.Reshuffle is applied back by index. For example, children at A, B,
		// C given a list ordered C, A, B leave the first child at C.
		for (int i = 0; i < trans.childCount; i++)
		{
			var child = trans.GetChild(i);
			child.position = lstPos[i];
		}
	}

	/// <summary>
	/// Builds the living-room sequence in order: fade and camera switch, walk, turn, two voice
	/// lines, drag setup, switch to the sorting view, wait for empty containers, then the win
	/// reaction.
	/// </summary>
	public static MyBehaviorTree CreateTask_KeTing()
	{
		// Captured once while the tree is built, not when it runs.
		Vector3 cameraPosition = Camera.main.transform.position;

		GameObject obj_datou_obj = GameObject.Find("Keting_Datou");
		Vector3 originDaTouPos = obj_datou_obj.transform.position;
		var roleDaTou = Role.GetComponentRole(obj_datou_obj);
		Vector3 datouStartPos = new Vector3(0.82f, -0.003260732f, 2.55f);
		Vector3 datouDestPos = new Vector3(0.505f, -0.003260732f, -0.611f);

		CameraViewInfo view1 = GameObject.Find("CamerInfo/Kan_KeTing_1").GetComponent<CameraViewInfo>();
		view1.SetHideList(view1HideList);
		CameraViewInfo view2 = GameObject.Find("CamerInfo/Kan_KeTing_2").GetComponent<CameraViewInfo>();
		view2.SetHideList(view2HideList);
		CameraViewInfo view3 = GameObject.Find("CamerInfo/ZhengLi_KeTing_1").GetComponent<CameraViewInfo>();
		view3.SetHideList(view3HideList);

		Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
		MyBehaviorTree btree = new MyBehaviorTree("TaskClassify");
		SequenceNode seqNode = new SequenceNode(btree);
		{
			// These two lines run as soon as the tree is built rather than as a node, so the
			// character is placed and turned before the first node ticks.
			obj_datou_obj.transform.position = datouStartPos;
			obj_datou_obj.transform.LookAt(datouDestPos);

			//转场1 做材料
			float time = 1.0f;
			// Ticks until UISwitchView stops, re-enabling the background sound on every tick, and
			// only then switches to view1 and succeeds.
			ActionNode switchviewnode = new ActionNode(btree, delegate (ActionNode node, object args) {
				LuaHelper.GetSoundManager().EnableBackSound(true);
				LuaHelper.GetSoundManager().PlayBackSound(SoundName.otherroommusic);
				if (!UISwitchView.IsPlaying())
				{
					CameraViewInfo.SwitchSceneView(view1);

					return BTreeState.Success;
				}

				return BTreeState.Running;
			});
			switchviewnode.SetStartHandler(delegate (ActionNode node, System.Object args) {
				//UI blackfade
				UISwitchView.ShowView(2.0f);
			});
			// CreateRoot must come first because it sets Instance, which CreateKetingDaoju is
			// called through. The shouna container is then hidden until the sorting view opens.
			switchviewnode.SetEndHandler(delegate (ActionNode node, System.Object args) {
				//场景道具
				CreateRoot();
				Instance.CreateKetingDaoju();
				Instance.obj_shouna_container.SetActive(false);
			});
			seqNode.AddNode(switchviewnode);

			//大头走过去
			time = 3.0f;
			// The start handler reads the captured time variable when it fires. time is not
			// reassigned later, so the walk, the camera move and this wait all last 3 seconds.
			WaitTimeAction dadou_motion = new WaitTimeAction(btree, time);
			dadou_motion.SetStartHandler(delegate (ActionNode node, System.Object args) {

				roleDaTou.WalkTo(datouDestPos, time);
				//转场 到书架
				CameraViewInfo.SwitchSceneViewFromTo(view1, view2, time);
			});
			seqNode.AddNode(dadou_motion);

			//转过身
			WaitTimeAction daTou_TurnBody = new WaitTimeAction(btree, 1.0f);
			daTou_TurnBody.SetStartHandler(delegate (ActionNode node, System.Object args) {

				roleDaTou.PlayAnimator(roleDaTou.aniNameWalk);
				// Turns the character -90 degrees about its local up axis over 1 second, the same
				// length as this node's wait.
				LeanTween.rotateAroundLocal(roleDaTou.gameObject, Vector3.up, -90.0f, 1.0f);

			});
			daTou_TurnBody.SetEndHandler(delegate (ActionNode node, System.Object args) {

				roleDaTou.PlayAnimator(roleDaTou.aniNameStayZhaYan);

			});
			seqNode.AddNode(daTou_TurnBody);

			// 两句台词
			WaitTimeAction dt1 = new WaitTimeAction(btree, 6.0f);
			dt1.SetStartHandler(delegate (ActionNode node, System.Object args) {
				EffectSound.PlaySound(SoundName.tasktoydub_boy001, false);
			});
			seqNode.AddNode(dt1);

			// 开始整理
			WaitTimeAction strat_Clear = new WaitTimeAction(btree, 5.0f);
			strat_Clear.SetStartHandler(delegate (ActionNode node, System.Object args) {
				EffectSound.PlaySound(SoundName.tasktoydub_boy002, false);
			});
			// Runs after the second voice line. It sets up the drag plane, gives the shouna
			// children event interfaces without mesh colliders, and links each item container to
			// its target by child name.
			strat_Clear.SetEndHandler(delegate (ActionNode node, System.Object args) {
				//显示手拿盒
				Utility.SetLayer(Instance.obj_drag_plane, LayerInfo.DragLayer, false);
				RandomPos posCom = Instance.obj_random_pos.GetComponent<RandomPos>();
				AddEventInterface(Instance.obj_shouna_container, false);
				Utility.SetLayer(Instance.obj_shouna_container, LayerInfo.ClearUpLayer, true);

				GameObject obj_jimu = Instance.obj_shouna_container.transform.Find("Renwu_Shounaxiang01").gameObject;
				GameObject obj_che = Instance.obj_shouna_container.transform.Find("Renwu_Shounaxiang02").gameObject;
				GameObject obj_qiu = Instance.obj_shouna_container.transform.Find("Renwu_Shounaxiang03").gameObject;

				// End scales differ per container: 1 here, 2 for obj_car_container and 0.5 for
				// obj_qiu_container. All three use a zero offset, and the RandomPos component
				// scatters every child first.
				AddDragItemComponent(Instance.obj_jimu_container, obj_jimu, Instance.obj_drag_plane, new Vector3(1.0f, 1.0f, 1.0f), Vector3.zero, posCom);
				Utility.SetLayer(Instance.obj_jimu_container, LayerInfo.UI3dLayer, true);

				AddDragItemComponent(Instance.obj_car_container, obj_che, Instance.obj_drag_plane, new Vector3(2.0f, 2.0f, 2.0f), Vector3.zero, posCom);
				Utility.SetLayer(Instance.obj_car_container, LayerInfo.UI3dLayer, true);

				AddDragItemComponent(Instance.obj_qiu_container, obj_qiu, Instance.obj_drag_plane, new Vector3(0.5f, 0.5f, 0.5f), Vector3.zero, posCom);
				Utility.SetLayer(Instance.obj_qiu_container, LayerInfo.UI3dLayer, true);

				animalRoot = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/AnimalRoot");

			});
			seqNode.AddNode(strat_Clear);

			// 视线转回来
			ActionNode switchviewnode2 = new ActionNode(btree, delegate (ActionNode node, object args) {
				if (!UISwitchView.IsPlaying())
					return BTreeState.Success;

				return BTreeState.Running;
			});
			switchviewnode2.SetStartHandler(delegate (ActionNode node, System.Object args) {
				//整理台视角
				CameraViewInfo.ResetSceneView(view2);
				CameraViewInfo.SwitchSceneView(view3);
				UISwitchView.ShowView(1.0f);
			});
			switchviewnode2.SetEndHandler(delegate (ActionNode node, System.Object args) {
				roleDaTou.gameObject.SetActive(false);
				// The shouna children are still inactive from the shuffle, so showing the
				// container alone shows nothing until ShowShouNaXiangEffect activates them. Touch
				// then opens to the drag, ClearUp and UI3d layers.
				Instance.obj_shouna_container.SetActive(true);
				Instance.ShowShouNaXiangEffect();
				Utility.SetTouchMask(Camera.main, (int)LayerInfo.DragLayerMask | (int)LayerInfo.ClearUpLayerMask | (int)LayerInfo.UI3dLayerMask);
			});
			seqNode.AddNode(switchviewnode2);

			// 等待全部拖完 检查
			ActionNode actionNode1;
			actionNode1 = new ActionNode(btree, delegate (ActionNode node, object args) {
				// Succeeds only when all three containers exist and have no direct children, so a
				// dropped item must leave its container for the sequence to move on.
				if (Instance.obj_car_container != null && Instance.obj_jimu_container != null && Instance.obj_qiu_container != null && Instance.obj_car_container.transform.childCount == 0 && Instance.obj_jimu_container.transform.childCount == 0 && Instance.obj_qiu_container.transform.childCount == 0)
					return BTreeState.Success;

				return BTreeState.Running;
			});
			seqNode.AddNode(actionNode1);

			// 转场时间
			float slen = 2.0f;
			WaitTimeAction delayInterval = new WaitTimeAction(btree, 1.0f);
			delayInterval.SetEndHandler(delegate (ActionNode handler, object args) {
				// ClearAll destroys the root and nulls Instance here, so no later node can go
				// through Instance.
				ClearAll();
				var clip = EffectSound.PlaySound(SoundName.tasktoydub_alice001, false);
				// slen starts at 2 seconds and is overwritten with the clip's length. endAction's
				// start handler copies it into its own time, so a 4.5 s clip makes endAction wait
				// 4.5 s instead of 2.
				slen = clip.length;

				GameObject uixingxing = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/keting_wanjuzhengli_ui_xingxing");

				// The star prefab is not under obj_root, so it is removed on its own 3-second
				// timer.
				LeanTween.delayedCall(3.0f, () => {
					UnityEngine.Object.Destroy(uixingxing);
				});

				roleDaTou.transform.LookAt(cameraPosition, Vector3.up);
				roleDaTou.transform.rotation = Quaternion.Euler(0, 90, 0);
				roleDaTou.gameObject.SetActive(true);
				roleDaTou.PlayAnimator(roleDaTou.aniNameWin);
			});
			seqNode.AddNode(delayInterval);

			// Built with the starting 2-second value. The start handler below replaces it, which
			// relies on delayInterval ending first in the sequence.
			WaitTimeAction endAction = new WaitTimeAction(btree, slen);
			endAction.SetStartHandler(delegate (ActionNode handler, object args) {
				endAction.time = slen;
			});
			endAction.SetEndHandler(delegate (ActionNode handler, object args) {
				roleDaTou.PlayAnimator(roleDaTou.aniNameStayZhaYan);
			});
			seqNode.AddNode(endAction);

		}
		btree.SetRootNode(seqNode);

		// Undoes the run at whatever stage it reached. ClearAll is skipped when Instance is
		// already null because it dereferences it. The character is then turned instantly to 180
		// degrees, shown again, and view3 is reset.
		btree.resetHandler = delegate (MyBehaviorTree sender, BTreeState state) {
			if (animalRoot != null)
				UnityEngine.Object.Destroy(animalRoot);
			if (Instance != null)
				ClearAll();
			LeanTween.rotate(roleDaTou.gameObject, new Vector3(0, 180, 0), 0.0f);
			roleDaTou.gameObject.SetActive(true);

			CameraViewInfo.ResetSceneView(view3);
		};

		// Completion only removes the animals and stops the background sound, because
		// delayInterval has already cleared the root.
		btree.AddCompleteHandler(delegate (MyBehaviorTree sender, BTreeState state) {

			//删除动物
			if (animalRoot != null)
				UnityEngine.Object.Destroy(animalRoot);
			LuaHelper.GetSoundManager().StopBackSound();

		});
		return btree;
	}
	/// <summary>
	/// Staggers the appearance of the shouna children: child i shows at i × 0.2 s, so three
	/// children appear at 0, 0.2 and 0.4 s. Each scales to 1.5 times and back once over 0.3 s.
	/// </summary>
	public void ShowShouNaXiangEffect()
	{
		float interval = 0.2f;
		for (int i = 0; i < obj_shouna_container.transform.childCount; i++)
		{
			// t is declared inside the loop body, so each delayed closure holds its own child. i
			// is evaluated outside the closure, so the loop counter never leaks in.
			Transform t = obj_shouna_container.transform.GetChild(i);
			LeanTween.delayedCall(i * interval, () => {
				t.gameObject.SetActive(true);
				// localScale is read when the delayed call fires, not when the loop runs.
				LeanTween.scale(t.gameObject, t.localScale * 1.5f, 0.3f).setLoopPingPong(1);
			});
		}
	}

	private void CreateShuFangWenju()
	{
		// All four props go under obj_root, so the caller must set obj_root before calling this.
		LoadRes(ref obj_drag_plane_shuji, "Prefabs/ClassifyTask/shufang_dragplane");
		LoadRes(ref obj_shouna_container_shuji, "Prefabs/ClassifyTask/shufang_shouna");
		LoadRes(ref obj_labi_container, "Prefabs/ClassifyTask/shufang_labi");
		LoadRes(ref obj_wenju_container, "Prefabs/ClassifyTask/shufang_wenju");
	}

	private void CreateShuFangShuji()
	{

	}

	public static void showShuFangView()
	{
	}

	/// <summary>
	/// Puts one sequence under a parallel node: build the study root, set up the drag items, then
	/// poll until both containers are empty and clear everything.
	/// </summary>
	public static MyBehaviorTree CreateTask_ShuFang_WenJu()
	{
		MyBehaviorTree btree = new MyBehaviorTree("TaskClassifyShuFang");
		ParallelAndNode parNode = new ParallelAndNode(btree);
		SequenceNode seqNode = new SequenceNode(btree);
		parNode.AddNode(seqNode);

		ActionNode nullNode = new ActionNode(btree);
		// This runs at the start of the sequence: it blocks touch and sets out the study props
		// under a root of their own for the drag setup below.
		nullNode.SetEndHandler(delegate (ActionNode node, System.Object args) {
			//等待镜头切换完成
			Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
			//场景道具
			TaskClassify classifyTask = new GameObject("TaskClassifyShuFang").AddComponent<TaskClassify>();
			// The component's own object serves as the root, so ClearAll destroys it together with
			// every prop LoadRes put under it.
			classifyTask.obj_root = classifyTask.gameObject;
			classifyTask.CreateShuFangWenju();
		});
		seqNode.AddNode(nullNode);

		ActionNode actionNode = new ActionNode(btree);
		// Setup runs only if the node ended in Success. Any other end state leaves touch blocked
		// and the items without drag components.
		actionNode.SetEndHandler(delegate (ActionNode node, System.Object args) {
			if (node.curState == BTreeState.Success)
			{
				//显示手拿盒
				Utility.SetLayer(Instance.obj_drag_plane_shuji, LayerInfo.DragLayer, false);
				AddEventInterface(Instance.obj_shouna_container_shuji);
				Utility.SetLayer(Instance.obj_shouna_container_shuji, LayerInfo.ClearUpLayer, true);


				GameObject obj_Item1 = Instance.obj_shouna_container_shuji.transform.Find("Renwu_Labihe").gameObject;
				GameObject obj_Item2 = Instance.obj_shouna_container_shuji.transform.Find("Renwu_Wenjuhe").gameObject;

				AddEventInterface(Instance.obj_labi_container);
				// No RandomPos is passed, so items keep their prefab positions, and each gets the
				// small y value as its target offset.
				AddDragItemComponent(Instance.obj_labi_container, obj_Item1, Instance.obj_drag_plane_shuji, Vector3.one, new Vector3(0, 0.0023f, 0));
				Utility.SetLayer(Instance.obj_labi_container, LayerInfo.UI3dLayer, true);

				AddEventInterface(Instance.obj_wenju_container);
				AddDragItemComponent(Instance.obj_wenju_container, obj_Item2, Instance.obj_drag_plane_shuji, Vector3.one, new Vector3(0, 0.0023f, 0));
				Utility.SetLayer(Instance.obj_wenju_container, LayerInfo.UI3dLayer, true);
				Utility.SetTouchMask(Camera.main, (int)LayerInfo.DragLayerMask | (int)LayerInfo.ClearUpLayerMask | (int)LayerInfo.UI3dLayerMask);
			}

		});
		seqNode.AddNode(actionNode);

		ActionNode actionNode1;
		actionNode1 = new ActionNode(btree, delegate (ActionNode node, System.Object args) {
			// Calls ClearAll itself on success, so Instance is null afterwards and the reset
			// handler's guard skips a second clear.
			if (Instance.obj_labi_container != null && Instance.obj_wenju_container != null && Instance.obj_labi_container.transform.childCount == 0 && Instance.obj_wenju_container.transform.childCount == 0)
			{
				ClearAll();
				return BTreeState.Success;
			}

			return BTreeState.Running;
		});
		seqNode.AddNode(actionNode1);

		btree.SetRootNode(parNode);

		btree.resetHandler = delegate (MyBehaviorTree sender, BTreeState state) {

			if (Instance != null)
				ClearAll();
		};

		return btree;
	}

	/// <summary>
	/// Holds a single node that blocks touch when it ends, and nothing in this tree opens the mask
	/// again.
	/// </summary>
	public static MyBehaviorTree CreateTask_ShuFang_Book()
	{
		MyBehaviorTree btree = new MyBehaviorTree("TaskClassifyShuFang");
		ParallelAndNode parNode = new ParallelAndNode(btree);
		ActionNode nullNode = new ActionNode(btree);
		nullNode.SetEndHandler(delegate (ActionNode node, System.Object args) {
			//等待镜头切换完成
			Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
		});
		parNode.AddNode(nullNode);

		btree.SetRootNode(parNode);

		return btree;
	}

	/// <summary>
	/// Walks only direct children and passes each child's own name to Utility.AddEventInterface.
	/// The living-room call passes false for addMeshCollider.
	/// </summary>
	private static void AddEventInterface(GameObject root, bool addMeshCollider = true)
	{
		for (int i = 0; i < root.transform.childCount; i++)
		{
			var child = root.transform.GetChild(i);
			Utility.AddEventInterface(child, child.name, addMeshCollider);
		}
	}

	/// <summary>
	/// Turns each direct child into a draggable item aimed at targetobj. When posCom is given, the
	/// child is first moved to a position taken from it.
	/// </summary>
	private static void AddDragItemComponent(GameObject root, GameObject targetobj, GameObject dragplane, Vector3 endscale, Vector3 offset, RandomPos posCom = null)
	{
		for (int i = 0; i < root.transform.childCount; i++)
		{
			var child = root.transform.GetChild(i);
			if (posCom)
				child.position = posCom.GetPositionRondom();
			// Every nested object with a MeshRenderer gets a MeshCollider if it lacks one, so all
			// visible parts of an item can be hit.
			var meshs = child.GetComponentsInChildren<MeshRenderer>();
			foreach (var item in meshs)
			{
				var collider = item.gameObject.GetComponent<MeshCollider>();
				if (collider == null)
					item.gameObject.AddComponent<MeshCollider>();
			}

			if (child.gameObject.GetComponent<EventInterface>() == null)
				child.gameObject.AddComponent<EventInterface>();

			// DragItemCom is added without the existence check used for the two components above.
			DragItemCom itemCom = child.gameObject.AddComponent<DragItemCom>();
			itemCom.SetDragGameObject(child.gameObject);
			itemCom.SetTargetGameObject(targetobj.gameObject);
			itemCom.SetDragPlaneGameObject(dragplane);
			itemCom.SetDragGameObjEndScale(endscale);
			itemCom.SetTargetOffset(offset);
		}
	}

	/// <summary>
	/// Runs inside AddComponent on an active object, which is what lets CreateRoot and the study
	/// setup read Instance straight afterwards.
	/// </summary>
	void Awake()
	{
		Instance = this;
	}

	void Start()
	{

	}

	void Update()
	{

	}

	void OnDestroy()
	{
		// Nulls the slot whichever component is stored there.
		Instance = null;
	}



	/// <summary>
	/// Gathers DragItemCom components from the three living-room containers, nested ones included,
	/// and hints one of them. Integer Random.Range excludes its top value, so five items give an
	/// index of 0 to 4. An empty list shows no hint.
	/// </summary>
	void RandomHintOneJoy()
	{
		List<DragItemCom> listItem = new List<DragItemCom>();

		DragItemCom[] aryItem = obj_jimu_container.GetComponentsInChildren<DragItemCom>();
		listItem.AddRange(aryItem);
		aryItem = obj_car_container.GetComponentsInChildren<DragItemCom>();
		listItem.AddRange(aryItem);
		aryItem = obj_qiu_container.GetComponentsInChildren<DragItemCom>();
		listItem.AddRange(aryItem);

		if (listItem.Count > 0)
		{
			var item = listItem[UnityEngine.Random.Range(0, listItem.Count)];
			item.ShowItemHint();
		}
	}
}

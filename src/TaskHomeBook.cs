/*
 * Sets up and runs a short scripted living-room sequence as a behavior tree. CreatTaskKetingBook
 * first builds a temporary root object that carries this component. Its Awake finds the role and
 * three camera views, and gives each view a hide list. The tree runs four steps in order: wait for
 * the view transition, a 3-second voice clip, a 7-second walk along pathV3 while the camera pans
 * from view1 to view2, then a 5-second pan to the shelf view while the role turns 90 degrees.
 * Reset and completion both call ResetInfo and then DestroyRoot on the shared static root.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TaskHomeBook : MonoBehaviour
{
	public TaskHomeBook()
	{
	}

	/// <summary>
	/// Repeat calls reuse the existing root. AddComponent runs Awake immediately on the new active
	/// object, so role and the views are filled before CreatTaskKetingBook reads them.
	/// </summary>
	public static void CreateRoot()
	{
		if (TaskHomeBook.root == null)
		{
			TaskHomeBook.root = new GameObject("KetingBookRoot");
			TaskHomeBook.taskBookComponent = TaskHomeBook.root.AddComponent<TaskHomeBook>();
		}
	}

	/// <summary>
	/// DestroyImmediate removes the root now rather than at the end of the frame. Clearing both
	/// statics lets the next CreateRoot build a fresh component.
	/// </summary>
	public static void DestroyRoot()
	{
		if (TaskHomeBook.root != null)
		{
			UnityEngine.Object.DestroyImmediate(TaskHomeBook.root);
			TaskHomeBook.root = null;
			TaskHomeBook.taskBookComponent = null;
		}
	}

	public static MyBehaviorTree CreatTaskKetingBook()
	{
		TaskHomeBook.CreateRoot();
		MyBehaviorTree myBehaviorTree = new MyBehaviorTree("KetingBook");
		SequenceNode sequenceNode = new SequenceNode(myBehaviorTree, string.Empty);
		// The role is placed at the first path point and rotated when the tree is built, not when
		// it starts running.
		TaskHomeBook.taskBookComponent.role.transform.position = TaskHomeBook.pathV3[0];
		TaskHomeBook.taskBookComponent.role.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
		float time = 3f;
		// This step succeeds once no view transition is playing. Its start handler switches to
		// view1 and starts a transition lasting time (3 s), the same value used by the wait that
		// follows.
		ActionNode actionNode = new ActionNode(myBehaviorTree, (ActionNode node, object args) => (!UISwitchView.IsPlaying()) ? BTreeState.Success : BTreeState.Running, null);
		actionNode.SetStartHandler(delegate(ActionNode node, object args)
		{
			CameraViewInfo.SwitchSceneView(TaskHomeBook.taskBookComponent.view1);
			UISwitchView.ShowView(time, null);
		}, null);
		actionNode.SetEndHandler(delegate(ActionNode node, object args)
		{
		}, null);
		sequenceNode.AddNode(actionNode);
		WaitTimeAction waitTimeAction = new WaitTimeAction(myBehaviorTree, time);
		waitTimeAction.SetStartHandler(delegate(ActionNode node, object args)
		{
			EffectSound.PlaySound("tasktushu/taskboodub_boy001.mp3", false);
		}, null);
		sequenceNode.AddNode(waitTimeAction);
		WaitTimeAction waitTimeAction2 = new WaitTimeAction(myBehaviorTree, 7f);
		waitTimeAction2.SetStartHandler(delegate(ActionNode node, object args)
		{
			CameraViewInfo.SwitchSceneViewFromTo(TaskHomeBook.taskBookComponent.view1, TaskHomeBook.taskBookComponent.view2, 2f);
			// The walk is given the same 7 seconds as this node's wait, so the next step starts as
			// the walk should end.
			TaskHomeBook.taskBookComponent.role.WalkTo(TaskHomeBook.pathV3, 7f);
		}, null);
		sequenceNode.AddNode(waitTimeAction2);
		WaitTimeAction waitTimeAction3 = new WaitTimeAction(myBehaviorTree, 5f);
		waitTimeAction3.SetStartHandler(delegate(ActionNode node, object args)
		{
			CameraViewInfo.SwitchSceneViewFromTo(TaskHomeBook.taskBookComponent.view2, TaskHomeBook.taskBookComponent.view, 3f);
			LeanTween.rotateAroundLocal(TaskHomeBook.taskBookComponent.role.gameObject, Vector3.up, 90f, 1f);
		}, null);
		waitTimeAction3.SetEndHandler(delegate(ActionNode node, object args)
		{
		}, null);
		sequenceNode.AddNode(waitTimeAction3);
		myBehaviorTree.SetRootNode(sequenceNode);
		// Reset and completion run the same cleanup. ResetInfo must run first because it uses role
		// and view, which live on the component that DestroyRoot removes.
		myBehaviorTree.resetHandler = delegate(MyBehaviorTree sender, BTreeState state)
		{
			TaskHomeBook.taskBookComponent.ResetInfo();
			TaskHomeBook.DestroyRoot();
		};
		myBehaviorTree.AddCompleteHandler(delegate(MyBehaviorTree sender, BTreeState state)
		{
			TaskHomeBook.taskBookComponent.ResetInfo();
			TaskHomeBook.DestroyRoot();
		});
		return myBehaviorTree;
	}

	private void Awake()
	{
		this.role = Role.GetComponentRole(GameObject.Find("HomeScene/Keting/Keting_Datou"));
		this.view = GameObject.Find("ZhengLi/ZhengLi_KeTing_ShuJia").GetComponent<CameraViewInfo>();
		this.view.SetHideList(TaskHomeBook.hideItemsShuJia);
		this.view1 = GameObject.Find("ZhengLi/ZhengLi_KeTing_ShuJia_1").GetComponent<CameraViewInfo>();
		this.view1.SetHideList(TaskHomeBook.hideItemsShuJia1);
		this.view2 = GameObject.Find("ZhengLi/ZhengLi_KeTing_ShuJia_2").GetComponent<CameraViewInfo>();
		this.view2.SetHideList(TaskHomeBook.hideItemsShuJia2);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Closes the UI, snaps the role to yaw 180 with a zero-length tween, reactivates this object
	/// and restores the shelf view's scene state.
	/// </summary>
	public void ResetInfo()
	{
		UIBackKeTing.CloseUI();
		LeanTween.rotate(this.role.gameObject, new Vector3(0f, 180f, 0f), 0f);
		base.gameObject.SetActive(true);
		CameraViewInfo.ResetSceneView(this.view);
	}

	/// <summary>
	/// Needs CreateRoot to have run, because every instance is parented to root. The drag plane
	/// goes on DragLayer, the container on UI3d, and the shelf on ClearUp.
	/// </summary>
	public void CreateAllItems()
	{
		GameObject gameObject = ResourceManagerEx.LoadPrefabInst("ClassifyTask/ktbook_dragplane");
		gameObject.transform.parent = TaskHomeBook.root.transform;
		Utility.SetLayer(gameObject, LayerInfo.DragLayer, false);
		GameObject gameObject2 = ResourceManagerEx.LoadPrefabInst("ClassifyTask/ktbook_conainer");
		gameObject2.transform.parent = TaskHomeBook.root.transform;
		Utility.SetLayer(gameObject2, LayerInfo.UI3dLayer, true);
		this.AddKetingBookInterface(gameObject2.transform, gameObject);
		GameObject gameObject3 = ResourceManagerEx.LoadPrefabInst("ClassifyTask/ktbook_shujia");
		gameObject3.transform.parent = TaskHomeBook.root.transform;
		Utility.SetLayer(gameObject3, LayerInfo.ClearUpLayer, true);
	}

	/// <summary>
	/// Only direct children of root are visited. Children that already have the component are
	/// skipped, so calling this again adds no duplicates.
	/// </summary>
	public void AddKetingBookInterface(Transform root, GameObject dragPlane)
	{
		for (int i = 0; i < root.childCount; i++)
		{
			Transform child = root.transform.GetChild(i);
			if (child.GetComponent<KetingBookInterface>() == null)
			{
				KetingBookInterface ketingBookInterface = child.gameObject.AddComponent<KetingBookInterface>();
				ketingBookInterface.dragPlane = dragPlane;
			}
		}
	}

	/// <summary>
	/// Shared by the static builder and its handlers; null whenever no sequence is active.
	/// </summary>
	private static GameObject root;

	private static TaskHomeBook taskBookComponent;

	private static List<string> hideItemsShuJia = new List<string>
	{
		"HomeScene/Keting/Home_Shafa01",
		"HomeScene/Keting/Home_Chaji01",
		"HomeScene/Keting/Home_Shugui02 (1)/Home_Shugui02/model_xiezitai2_1"
	};

	private static List<string> hideItemsShuJia1 = new List<string>
	{
		string.Empty,
		string.Empty
	};

	private static List<string> hideItemsShuJia2 = new List<string>
	{
		string.Empty,
		string.Empty
	};

	/// <summary>
	/// Route for the walk, starting at the first point. For example: z goes from -0.77 to 0.6 at x
	/// -0.74, then x goes to -2.065, then z returns to -0.89, all at one height.
	/// </summary>
	private static Vector3[] pathV3 = new Vector3[]
	{
		new Vector3(-0.74f, -0.003260732f, -0.77f),
		new Vector3(-0.74f, -0.003260732f, 0.6f),
		new Vector3(-2.065f, -0.003260732f, 0.6f),
		new Vector3(-2.065f, -0.003260732f, -0.89f)
	};

	private Role role;

	private CameraViewInfo view;

	private CameraViewInfo view1;

	private CameraViewInfo view2;
}

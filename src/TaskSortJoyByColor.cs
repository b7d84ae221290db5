/*
 * Runs a sorting task in which toys are grouped by color. Two static factories build behavior
 * trees that load the sorting prefab. The prefab's component registers itself as Instance in Awake
 * and listens for drag and collection messages. Each tree turns touch off, waits out camera
 * transitions, then enables touch on the drag, clear-up and UI3d layers, shows the four bins and
 * drops the items in. It then polls taskSuccess, which Update sets once the number of collected
 * messages equals allItems.Length. The last step destroys the instance and shows a star effect for
 * 3 seconds, while the reset and complete handlers clean up the animal root.
 */
using System;
using System.Collections.Generic;
using LuaFramework;
using UnityEngine;
using com.ootii.Messages;

public class TaskSortJoyByColor : MonoBehaviour
{
	public TaskSortJoyByColor()
	{
	}

	public static MyBehaviorTree CreateTask_KeTing()
	{
		DataManager.Instance.LoadAllDataFromJson();
		Vector3 vector = Camera.main.transform.position;
		GameObject gameObject = GameObject.Find("Keting_Datou");
		Vector3 position = gameObject.transform.position;
		Role componentRole = Role.GetComponentRole(gameObject);
		CameraViewInfo component = GameObject.Find("CamerInfo/Kan_KeTing_1").GetComponent<CameraViewInfo>();
		component.SetHideList(TaskClassify.view1HideList);
		CameraViewInfo component2 = GameObject.Find("CamerInfo/Kan_KeTing_2").GetComponent<CameraViewInfo>();
		component2.SetHideList(TaskClassify.view2HideList);
		CameraViewInfo component3 = GameObject.Find("CamerInfo/ZhengLi_KeTing_1").GetComponent<CameraViewInfo>();
		component3.SetHideList(TaskClassify.view3HideList);
		// Touch stays off through the intro transitions until the third step's end handler
		// restores a mask.
		Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
		MyBehaviorTree myBehaviorTree = new MyBehaviorTree("TaskClassify");
		SequenceNode sequenceNode = new SequenceNode(myBehaviorTree, string.Empty);
		ActionNode actionNode = new ActionNode(myBehaviorTree, delegate(ActionNode node, object args)
		{
			if (!UISwitchView.IsPlaying())
			{
				CameraViewInfo.SwitchSceneView(component);
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}, null);
		actionNode.SetStartHandler(delegate(ActionNode node, object args)
		{
		}, null);
		actionNode.SetEndHandler(delegate(ActionNode node, object args)
		{
			// Instance is read right after loading. This relies on the prefab's TaskSortJoyByColor
			// having run Awake, which sets Instance, during the load.
			TaskSortJoyByColor.root = ResourceManagerEx.LoadPrefabInst(TaskSortJoyByColor.prefabRoot);
			TaskSortJoyByColor.Instance.HideAllShouNaXiang();
		}, null);
		sequenceNode.AddNode(actionNode);
		// This node ends after 1.8 s, while the 2-second transition started here is still playing.
		// The views are swapped under cover, and the next node waits out the remaining 0.2 s.
		ActionNode actionNode2 = new WaitTimeAction(myBehaviorTree, 1.8f);
		actionNode2.SetStartHandler(delegate(ActionNode node, object args)
		{
			UISwitchView.ShowView(2f, null);
		}, null);
		actionNode2.SetEndHandler(delegate(ActionNode node, object args)
		{
			CameraViewInfo.ResetSceneView(component2);
			CameraViewInfo.SwitchSceneView(component3);
		}, null);
		sequenceNode.AddNode(actionNode2);
		ActionNode actionNode3 = new ActionNode(myBehaviorTree, (ActionNode node, object args) => (!UISwitchView.IsPlaying()) ? BTreeState.Success : BTreeState.Running, null);
		actionNode3.SetStartHandler(delegate(ActionNode node, object args)
		{
		}, null);
		actionNode3.SetEndHandler(delegate(ActionNode node, object args)
		{
			Utility.SetTouchMask(Camera.main, LayerInfo.DragLayerMask | LayerInfo.ClearUpLayerMask | LayerInfo.UI3dLayerMask);
			TaskSortJoyByColor.Instance.ShowAllShouNaXiang();
			TaskSortJoyByColor.Instance.ShowAllItmes();
			TaskSortJoyByColor.animalRoot = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/AnimalRoot");
		}, null);
		sequenceNode.AddNode(actionNode3);
		// Keeps running until Update has seen every item collected.
		ActionNode actionNode4 = new ActionNode(myBehaviorTree, (ActionNode node, object args) => (!TaskSortJoyByColor.Instance.taskSuccess) ? BTreeState.Running : BTreeState.Success, null);
		sequenceNode.AddNode(actionNode4);
		WaitTimeAction waitTimeAction = new WaitTimeAction(myBehaviorTree, 1f);
		waitTimeAction.SetEndHandler(delegate(ActionNode handler, object args)
		{
			if (TaskSortJoyByColor.Instance != null)
			{
				// The sorting object is removed here. That is why the complete handler only needs
				// to clear animalRoot.
				UnityEngine.Object.Destroy(TaskSortJoyByColor.Instance.gameObject);
			}
			GameObject uixingxing = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/keting_wanjuzhengli_ui_xingxing");
			LeanTween.delayedCall(3f, delegate()
			{
				UnityEngine.Object.Destroy(uixingxing);
			});
		}, null);
		sequenceNode.AddNode(waitTimeAction);
		myBehaviorTree.SetRootNode(sequenceNode);
		// A reset can arrive mid-task, so this handler tears down the instance and the animals and
		// restores the third camera view's scene state.
		myBehaviorTree.resetHandler = delegate(MyBehaviorTree sender, BTreeState state)
		{
			if (TaskSortJoyByColor.Instance != null)
			{
				UnityEngine.Object.Destroy(TaskSortJoyByColor.Instance.gameObject);
			}
			if (TaskSortJoyByColor.animalRoot != null)
			{
				UnityEngine.Object.Destroy(TaskSortJoyByColor.animalRoot);
				TaskSortJoyByColor.animalRoot = null;
			}
			CameraViewInfo.ResetSceneView(component3);
		};
		myBehaviorTree.AddCompleteHandler(delegate(MyBehaviorTree sender, BTreeState state)
		{
			if (TaskSortJoyByColor.animalRoot != null)
			{
				UnityEngine.Object.Destroy(TaskSortJoyByColor.animalRoot);
				TaskSortJoyByColor.animalRoot = null;
			}
		});
		return myBehaviorTree;
	}

	/// <summary>
	/// A story variant of CreateTask_KeTing. It moves the character to (50, 50, 50) facing vector2
	/// and switches straight to the sorting view when the tree is built. It loads the prefab in a
	/// 0.1-second first step instead of after a transition. On completion it also stops the
	/// background sound.
	/// </summary>
	public static MyBehaviorTree CreateTask_StroyKeTing()
	{
		DataManager.Instance.LoadAllDataFromJson();
		Vector3 vector = Camera.main.transform.position;
		GameObject gameObject = GameObject.Find("Keting_Datou");
		Vector3 position = gameObject.transform.position;
		Role componentRole = Role.GetComponentRole(gameObject);
		Vector3 vector2 = new Vector3(0.505f, -0.003260732f, 0.109f);
		CameraViewInfo component = GameObject.Find("CamerInfo/Kan_KeTing_1").GetComponent<CameraViewInfo>();
		component.SetHideList(TaskClassify.view1HideList);
		CameraViewInfo component2 = GameObject.Find("CamerInfo/Kan_KeTing_2").GetComponent<CameraViewInfo>();
		component2.SetHideList(TaskClassify.view2HideList);
		CameraViewInfo component3 = GameObject.Find("CamerInfo/ZhengLi_KeTing_1").GetComponent<CameraViewInfo>();
		component3.SetHideList(TaskClassify.view3HideList);
		Utility.SetTouchMask(Camera.main, LayerInfo.NullMask);
		MyBehaviorTree myBehaviorTree = new MyBehaviorTree("TaskClassify");
		SequenceNode sequenceNode = new SequenceNode(myBehaviorTree, string.Empty);
		gameObject.transform.position = new Vector3(50f, 50f, 50f);
		gameObject.transform.LookAt(vector2);
		CameraViewInfo.ResetSceneView(component2);
		CameraViewInfo.SwitchSceneView(component3);
		ActionNode actionNode = new WaitTimeAction(myBehaviorTree, 0.1f);
		actionNode.SetStartHandler(delegate(ActionNode node, object args)
		{
			TaskSortJoyByColor.root = ResourceManagerEx.LoadPrefabInst(TaskSortJoyByColor.prefabRoot);
			TaskSortJoyByColor.Instance.HideAllShouNaXiang();
		}, null);
		sequenceNode.AddNode(actionNode);
		// Waits for any view transition still playing before touch is enabled and the bins are
		// shown.
		ActionNode actionNode2 = new ActionNode(myBehaviorTree, (ActionNode node, object args) => (!UISwitchView.IsPlaying()) ? BTreeState.Success : BTreeState.Running, null);
		actionNode2.SetStartHandler(delegate(ActionNode node, object args)
		{
		}, null);
		actionNode2.SetEndHandler(delegate(ActionNode node, object args)
		{
			Utility.SetTouchMask(Camera.main, LayerInfo.DragLayerMask | LayerInfo.ClearUpLayerMask | LayerInfo.UI3dLayerMask);
			TaskSortJoyByColor.Instance.ShowAllShouNaXiang();
			TaskSortJoyByColor.Instance.ShowAllItmes();
			TaskSortJoyByColor.animalRoot = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/AnimalRoot");
		}, null);
		sequenceNode.AddNode(actionNode2);
		ActionNode actionNode3 = new ActionNode(myBehaviorTree, (ActionNode node, object args) => (!TaskSortJoyByColor.Instance.taskSuccess) ? BTreeState.Running : BTreeState.Success, null);
		sequenceNode.AddNode(actionNode3);
		WaitTimeAction waitTimeAction = new WaitTimeAction(myBehaviorTree, 1f);
		waitTimeAction.SetEndHandler(delegate(ActionNode handler, object args)
		{
			if (TaskSortJoyByColor.Instance != null)
			{
				UnityEngine.Object.Destroy(TaskSortJoyByColor.Instance.gameObject);
			}
			string name = TaskManager.taskOkArr[UnityEngine.Random.Range(0, TaskManager.taskOkArr.Length)];
			GameObject uixingxing = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/keting_wanjuzhengli_ui_xingxing");
			LeanTween.delayedCall(3f, delegate()
			{
				UnityEngine.Object.Destroy(uixingxing);
			});
		}, null);
		sequenceNode.AddNode(waitTimeAction);
		myBehaviorTree.SetRootNode(sequenceNode);
		myBehaviorTree.resetHandler = delegate(MyBehaviorTree sender, BTreeState state)
		{
			if (TaskSortJoyByColor.Instance != null)
			{
				UnityEngine.Object.Destroy(TaskSortJoyByColor.Instance.gameObject);
			}
			if (TaskSortJoyByColor.animalRoot != null)
			{
				UnityEngine.Object.Destroy(TaskSortJoyByColor.animalRoot);
				TaskSortJoyByColor.animalRoot = null;
			}
			CameraViewInfo.ResetSceneView(component3);
		};
		myBehaviorTree.AddCompleteHandler(delegate(MyBehaviorTree sender, BTreeState state)
		{
			if (TaskSortJoyByColor.animalRoot != null)
			{
				UnityEngine.Object.Destroy(TaskSortJoyByColor.animalRoot);
				TaskSortJoyByColor.animalRoot = null;
			}
			LuaHelper.GetSoundManager().StopBackSound();
		});
		return myBehaviorTree;
	}

	/// <summary>
	/// Runs before Start, so color indices are assigned before positions are randomized. Instance
	/// points at the latest awakened copy.
	/// </summary>
	private void Awake()
	{
		TaskSortJoyByColor.Instance = this;
		MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_START, new MessageHandler(this.DragStart));
		MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_END, new MessageHandler(this.DragEnd));
		MessageDispatcher.AddListener(Events.CLASSIFICATION_COLLECTED, new MessageHandler(this.CollectedOneItem));
		this.SelectColorsForAllItems();
	}

	private void Start()
	{
		this.dragPlane.SetActive(false);
		this.SetPositionRandomForAllItems();
	}

	/// <summary>
	/// Each CLASSIFICATION_COLLECTED message adds one, so with 8 items the eighth message sets
	/// taskSuccess. Once set, it stays true.
	/// </summary>
	private void Update()
	{
		if (this.collected == this.allItems.Length)
		{
			this.taskSuccess = true;
		}
	}

	private void OnDestroy()
	{
		TaskSortJoyByColor.Instance = null;
		MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_START, new MessageHandler(this.DragStart));
		MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_END, new MessageHandler(this.DragEnd));
		MessageDispatcher.RemoveListener(Events.CLASSIFICATION_COLLECTED, new MessageHandler(this.CollectedOneItem));
	}

	/// <summary>
	/// Plays the voice line for the dragged item's color index, 0 to 3. It stays silent when that
	/// index's colorArray entry is true. An index of 4 or more would throw on the array read before
	/// reaching the switch.
	/// </summary>
	private void ColorCallback(IMessage message)
	{
		KetingItem ketingItem = message.Sender as KetingItem;
		if (ketingItem != null)
		{
			ColorSelect component = ketingItem.gameObject.GetComponent<ColorSelect>();
			if (component != null)
			{
				int index = component.index;
				if (this.colorArray[index])
				{
					return;
				}
				switch (index)
				{
				case 0:
					EffectSound.PlaySound(SoundName.tasktoysound_hongse02, false);
					break;
				case 1:
					EffectSound.PlaySound(SoundName.tasktoysound_huangse02, false);
					break;
				case 2:
					EffectSound.PlaySound(SoundName.tasktoysound_lanse02, false);
					break;
				case 3:
					EffectSound.PlaySound(SoundName.tasktoysound_lvse02, false);
					break;
				}
			}
		}
	}

	/// <summary>
	/// The drag plane is visible only between a drag start and a drag end message.
	/// </summary>
	private void DragStart(IMessage message)
	{
		this.dragPlane.SetActive(true);
		this.ColorCallback(message);
	}

	private void DragEnd(IMessage message)
	{
		this.dragPlane.SetActive(false);
	}

	private void CollectedOneItem(IMessage message)
	{
		this.collected++;
	}

	public void HideAllShouNaXiang()
	{
		this.RedObj.SetActive(false);
		this.YellowObj.SetActive(false);
		this.BlueObj.SetActive(false);
		this.GreenObj.SetActive(false);
	}

	/// <summary>
	/// Each bin grows to 1.5 times its current scale over 0.2 s and shrinks back once. The starts
	/// are staggered 0.1 s apart, so red starts at 0 s and green at 0.3 s.
	/// </summary>
	public void ShowAllShouNaXiang()
	{
		this.RedObj.SetActive(true);
		this.YellowObj.SetActive(true);
		this.BlueObj.SetActive(true);
		this.GreenObj.SetActive(true);
		float num = 1.5f;
		float num2 = 0.2f;
		LeanTween.scale(this.RedObj, this.RedObj.transform.localScale * num, num2).setLoopPingPong(1);
		LeanTween.scale(this.YellowObj, this.YellowObj.transform.localScale * num, num2).setLoopPingPong(1).setDelay(0.1f);
		LeanTween.scale(this.BlueObj, this.BlueObj.transform.localScale * num, num2).setLoopPingPong(1).setDelay(0.2f);
		LeanTween.scale(this.GreenObj, this.GreenObj.transform.localScale * num, num2).setLoopPingPong(1).setDelay(0.3f);
	}

	/// <summary>
	/// Draws eight distinct items without replacement and gives each of the four color indices to
	/// two of them. It needs at least 8 items, because drawing from an empty list throws. Any items
	/// past eight keep the index set in the prefab.
	/// </summary>
	private void SelectColorsForAllItems()
	{
		List<Transform> list = new List<Transform>();
		list.AddRange(this.allItems);
		Transform trans = this.RandomGetOne(list);
		this.SetColor(trans, 0);
		trans = this.RandomGetOne(list);
		this.SetColor(trans, 0);
		trans = this.RandomGetOne(list);
		this.SetColor(trans, 1);
		trans = this.RandomGetOne(list);
		this.SetColor(trans, 1);
		trans = this.RandomGetOne(list);
		this.SetColor(trans, 2);
		trans = this.RandomGetOne(list);
		this.SetColor(trans, 2);
		trans = this.RandomGetOne(list);
		this.SetColor(trans, 3);
		trans = this.RandomGetOne(list);
		this.SetColor(trans, 3);
	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so index is always valid for a
	/// non-empty list. Removing the item prevents it from being picked twice.
	/// </summary>
	private Transform RandomGetOne(List<Transform> list)
	{
		int index = UnityEngine.Random.Range(0, list.Count);
		Transform result = list[index];
		list.RemoveAt(index);
		return result;
	}

	private void SetColor(Transform trans, int colorIndex)
	{
		ColorSelect componentInChildren = trans.GetComponentInChildren<ColorSelect>();
		componentInChildren.index = colorIndex;
	}

	/// <summary>
	/// Lifts each item 1 to 1.5 units and tweens it back to its original local height over 0.2 to
	/// 0.6 s, so the items drop in at different speeds.
	/// </summary>
	private void ShowAllItmes()
	{
		foreach (Transform transform in this.allItems)
		{
			Vector3 localPosition = transform.localPosition;
			transform.localPosition = new Vector3(localPosition.x, transform.localPosition.y + UnityEngine.Random.Range(1f, 1.5f), localPosition.z);
			LeanTween.moveLocalY(transform.gameObject, localPosition.y, UnityEngine.Random.Range(0.2f, 0.6f));
		}
	}

	/// <summary>
	/// Needs a RandomPos on the same object. World positions are set, so where each item starts
	/// does not depend on its parent.
	/// </summary>
	private void SetPositionRandomForAllItems()
	{
		RandomPos component = base.GetComponent<RandomPos>();
		foreach (Transform transform in this.allItems)
		{
			transform.position = component.GetPositionRondom();
		}
	}

	/// <summary>
	/// Resource path loaded by both factories into root.
	/// </summary>
	public static string prefabRoot = "Prefabs/ClassifyTask/kt_wanjuzhengli_color";

	public static GameObject root;

	public static TaskSortJoyByColor Instance;

	public static GameObject animalRoot;

	/// <summary>
	/// One flag per color index, 0 to 3. A true entry mutes that color's voice line in
	/// ColorCallback.
	/// </summary>
	private bool[] colorArray = new bool[4];

	public bool taskSuccess;

	public GameObject dragPlane;

	public GameObject RedObj;

	public GameObject YellowObj;

	public GameObject BlueObj;

	public GameObject GreenObj;

	/// <summary>
	/// Its length is the collection count Update waits for.
	/// </summary>
	public Transform[] allItems;

	private int collected;
}

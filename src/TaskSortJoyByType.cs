/*
 * Runs a toy-sorting minigame: the component sits on a loaded prefab and exposes itself through
 * the static Instance set in Awake. Two static factories build behavior-tree sequences that switch
 * camera views, load the prefab, reveal the storage boxes and toys, load the animal prefab and
 * then poll taskSuccess. The component counts CLASSIFICATION_COLLECTED messages, and Update sets
 * taskSuccess once the count equals the number of items. Drag start and end messages show and hide
 * a drag plane. The tree's reset and complete handlers destroy the prefab instance and the animal
 * root so a run leaves nothing behind.
 */
using System;
using LuaInterface;
using UnityEngine;
using LuaFramework;
using com.ootii.Messages;

public class TaskSortJoyByType : MonoBehaviour {
	public static string prefabRoot = "Prefabs/ClassifyTask/kt_wanjuzhengli_type";
	/// <summary>
	/// Holds the instance loaded from prefabRoot by the first node of either tree.
	/// </summary>
	public static GameObject root;
	/// <summary>
	/// Set by Awake when the prefab is loaded and cleared in OnDestroy. Tree nodes after the first
	/// one dereference it, so they depend on that load having happened.
	/// </summary>
	public static TaskSortJoyByType Instance;
	/// <summary>
	/// Loaded when the toys are revealed and destroyed by the tree's reset or complete handler.
	/// </summary>
	public static GameObject animalRoot;
	/// <summary>
	/// Set by Update and polled by the tree's check node; nothing here sets it back to false.
	/// </summary>
	public bool taskSuccess = false;
	public GameObject dragPlane;
	public GameObject boxWanJu;
	public GameObject boxQiu;
	public GameObject boxJiMu;

	//所有任务中的小物件
	public Transform[] allItems;

	//已经收集了的物件个数
	private int collected = 0;

	private void Awake() {
		Instance = this;
		MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_START, DragStart);
		MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_END, DragEnd);
		MessageDispatcher.AddListener(Events.CLASSIFICATION_COLLECTED,CollectedOneItem);
	}

	void Start() {
		// Hides the drag plane until a drag starts and scatters the items before they are
		// revealed.
		dragPlane.SetActive(false);
		SetPositionRandomForAllItems();
	}

	void Update() {
		// Uses equality, so if allItems is empty the task counts as done on the first frame.
		if (collected == allItems.Length) {
			taskSuccess = true;
		}
	}

	void OnDestroy() {
		Instance = null;
		MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_START, DragStart);
		MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_END, DragEnd);
		MessageDispatcher.RemoveListener(Events.CLASSIFICATION_COLLECTED,CollectedOneItem);
	}

    private void CollectedOneItem(IMessage message)
    {
        collected++;
    }

	/// <summary>
	/// 玩具分类收纳
	/// </summary>
	/// <returns>The task keting.</returns>
	public static MyBehaviorTree CreateTask_KeTing() {
		// Builds the tree: view switch and prefab load, transition, reveal, wait for success, then
		// reward. Keting_Datou must exist as an active object, since GameObject.Find only returns
		// active objects and its result is used directly.
		DataManager.Instance.LoadAllDataFromJson();
		var firstPos = Camera.main.transform.position;
		var daTouGO = GameObject.Find("Keting_Datou");
		var datouPos = daTouGO.transform.position;
		//分类玩具里面大头出现位置
		var datouWorlPos = new Vector3(0.82f, -0.003260732f,1.5f);
		var datouLookAtWorldPos = new Vector3(0.505f, -0.003260732f,0.109f);

		// Looks up three camera views by path and gives each one the hide list defined on
		// TaskClassify.
		CameraViewInfo view1 = GameObject.Find("CamerInfo/Kan_KeTing_1").GetComponent<CameraViewInfo>();
		view1.SetHideList(TaskClassify.view1HideList);
		CameraViewInfo view2 = GameObject.Find("CamerInfo/Kan_KeTing_2").GetComponent<CameraViewInfo>();
		view2.SetHideList(TaskClassify.view2HideList);
		CameraViewInfo view3 = GameObject.Find("CamerInfo/ZhengLi_KeTing_1").GetComponent<CameraViewInfo>();
		view3.SetHideList(TaskClassify.view3HideList);

		// Touch input stays masked during the intro until the reveal node enables the drag,
		// clear-up and 3D UI layers.
		Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

		MyBehaviorTree btree = new MyBehaviorTree("TaskClassify");
		SequenceNode sequence = new SequenceNode(btree,string.Empty);

		//far away from me
		daTouGO.transform.position = datouWorlPos;
		daTouGO.transform.LookAt(datouLookAtWorldPos);
		var daTouMoveTime = 1f;
		// Returns Running while a view transition plays, and switches to the first view only once
		// none is playing.
		ActionNode actionNodeSwitchView1 = new ActionNode(btree, (node, args) => {
			if (!UISwitchView.IsPlaying()) {
				CameraViewInfo.SwitchSceneView(view1);
				return BTreeState.Success;
			} else {
				return BTreeState.Running;
			}
		}, null);
		actionNodeSwitchView1.SetEndHandler((node, args) => {
			// Loading the prefab runs its Awake, which sets Instance, so the call below hides the
			// boxes of the new instance.
			root = ResourceManagerEx.LoadPrefabInst(prefabRoot);
			Instance.HideAllShouNaXiang();
		}, null);
		sequence.AddNode(actionNodeSwitchView1);

		// A 1.8 second wait. It starts a 2 second transition, and at its end the scene switches to
		// the sorting view 0.2 seconds before that transition finishes.
		WaitTimeAction wtaViewSwith1 = new WaitTimeAction(btree,1.8f);
		wtaViewSwith1.SetStartHandler((node, args) => {
			//增加过场
			UISwitchView.ShowView(2f,null);
		}, null);
		wtaViewSwith1.SetEndHandler((node, args) => {
			CameraViewInfo.ResetSceneView(view2);
			CameraViewInfo.SwitchSceneView(view3);
		}, null);
		sequence.AddNode(wtaViewSwith1);
		// Holds the sequence until the transition has finished.
		ActionNode actionNodeSwitchView2 = new ActionNode(btree, (node, args) => {
			if (!UISwitchView.IsPlaying()) {
				return BTreeState.Success;
			}
			return BTreeState.Running;
		}, null);
		actionNodeSwitchView2.SetStartHandler((node, args) => {

		}, null);
		actionNodeSwitchView2.SetEndHandler((node, args) => {
			// Only after the view is in place are touches enabled, the boxes bounced in, the toys
			// dropped and the animals loaded.
			Utility.SetTouchMask(Camera.main, (int)LayerInfo.DragLayerMask | (int)LayerInfo.ClearUpLayerMask | (int)LayerInfo.UI3dLayerMask);
			Instance.ShowAllShouNaXiang();
			Instance.ShowAllItmes();

			animalRoot = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/AnimalRoot");
		}, null);
		sequence.AddNode(actionNodeSwitchView2);

		// Polled every tick until Update has seen every item collected.
		ActionNode actionNodeCheckGame = new ActionNode(btree, (node, args) => {
			if (Instance.taskSuccess) {
				return BTreeState.Success;
			} else {
				return BTreeState.Running;
			}
		}, null);
		sequence.AddNode(actionNodeCheckGame);

		float winTime = 3f;
        WaitTimeAction delayNode1 = new WaitTimeAction(btree,1f);
		// Destroying the instance runs its OnDestroy, which clears Instance and removes its
		// listeners. The star UI then stays for 3 seconds.
		delayNode1.SetEndHandler((node, args) => {
			if (Instance != null) {
				GameObject.Destroy(Instance.gameObject);
			}
			string tipStr = TaskManager.taskOkArr[UnityEngine.Random.Range(0, TaskManager.taskOkArr.Length)];

			var uixingxing = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/keting_wanjuzhengli_ui_xingxing");
			LeanTween.delayedCall(3f, () => {
				GameObject.Destroy(uixingxing);
			});
		}, null);
        sequence.AddNode(delayNode1);

        btree.SetRootNode(sequence);
        // On reset, removes the minigame objects and restores the sorting view.
        btree.resetHandler = (sender, state) =>
        {
            if (Instance != null)
            {
                GameObject.Destroy(Instance.gameObject);
            }
            if (animalRoot != null)
            {
                GameObject.Destroy(animalRoot);
                animalRoot = null;
            }
            CameraViewInfo.ResetSceneView(view3);
        };

        // On completion only the animal root is destroyed here, since the reward node has already
        // destroyed the instance; background music is stopped.
        btree.AddCompleteHandler((sender, state) =>
        {
            if (animalRoot != null)
            {
                GameObject.Destroy(animalRoot);
                animalRoot = null;
            }
            LuaHelper.GetSoundManager().StopBackSound();
        });
		return btree;
	}

    /// <summary>
    /// 看故事玩分类
    /// </summary>
    /// <returns></returns>
    public static MyBehaviorTree CreateStroyTask_KeTing()
    {
        DataManager.Instance.LoadAllDataFromJson();
        var firstPos = Camera.main.transform.position;
        var daTouGO = GameObject.Find("Keting_Datou");
        var datouPos = daTouGO.transform.position;
        var daTouRole = Role.GetComponentRole(daTouGO);
        //分类玩具里面大头出现位置
        var datouWorlPos = new Vector3(0.82f, -0.003260732f, 1.5f);
        var datouLookAtWorldPos = new Vector3(0.505f, -0.003260732f, 0.109f);

        CameraViewInfo view1 = GameObject.Find("CamerInfo/Kan_KeTing_1").GetComponent<CameraViewInfo>();
        view1.SetHideList(TaskClassify.view1HideList);
        CameraViewInfo view2 = GameObject.Find("CamerInfo/Kan_KeTing_2").GetComponent<CameraViewInfo>();
        view2.SetHideList(TaskClassify.view2HideList);
        CameraViewInfo view3 = GameObject.Find("CamerInfo/ZhengLi_KeTing_1").GetComponent<CameraViewInfo>();
        view3.SetHideList(TaskClassify.view3HideList);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

        MyBehaviorTree btree = new MyBehaviorTree("TaskClassify");
        SequenceNode sequence = new SequenceNode(btree, string.Empty);

        //far away from me
        daTouGO.transform.position = datouWorlPos;
        daTouGO.transform.LookAt(datouLookAtWorldPos);
        var daTouMoveTime = 1f;
        ActionNode actionNodeSwitchView1 = new ActionNode(btree, null, null);
        // Turns on and starts the room music that the complete handler stops.
        actionNodeSwitchView1.SetStartHandler((node, args) =>
        {
            LuaHelper.GetSoundManager().EnableBackSound(true);
            LuaHelper.GetSoundManager().PlayBackSound(SoundName.otherroommusic);
            daTouGO.gameObject.SetActive(false);
        }, null);
        actionNodeSwitchView1.SetEndHandler((node, args) =>
        {
            root = ResourceManagerEx.LoadPrefabInst(prefabRoot);
            Instance.HideAllShouNaXiang();
        }, null);
        sequence.AddNode(actionNodeSwitchView1);

        WaitTimeAction wtaViewSwith1 = new WaitTimeAction(btree, 1f);
        // Switches straight to the sorting view when the wait begins.
        wtaViewSwith1.SetStartHandler((node, args) =>
        {
            CameraViewInfo.ResetSceneView(view2);
            CameraViewInfo.SwitchSceneView(view3);
        }, null);
        sequence.AddNode(wtaViewSwith1);
        // Still waits for any playing view transition to end before revealing the game.
        ActionNode actionNodeSwitchView2 = new ActionNode(btree, (node, args) =>
        {
            if (!UISwitchView.IsPlaying())
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        actionNodeSwitchView2.SetStartHandler((node, args) =>
        {

        }, null);
        actionNodeSwitchView2.SetEndHandler((node, args) =>
        {
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.DragLayerMask | (int)LayerInfo.ClearUpLayerMask | (int)LayerInfo.UI3dLayerMask);
            Instance.ShowAllShouNaXiang();
            Instance.ShowAllItmes();

            animalRoot = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/AnimalRoot");
        }, null);
        sequence.AddNode(actionNodeSwitchView2);

        ActionNode actionNodeCheckGame = new ActionNode(btree, (node, args) =>
        {
            if (Instance.taskSuccess)
            {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }, null);
        sequence.AddNode(actionNodeCheckGame);

        float winTime = 3f;
        WaitTimeAction delayNode1 = new WaitTimeAction(btree, 1f);
        delayNode1.SetEndHandler((node, args) =>
        {
            if (Instance != null)
            {
                GameObject.Destroy(Instance.gameObject);
            }
            string tipStr = TaskManager.taskOkArr[UnityEngine.Random.Range(0, TaskManager.taskOkArr.Length)];

            var uixingxing = ResourceManagerEx.LoadPrefabInst("Prefabs/ClassifyTask/keting_wanjuzhengli_ui_xingxing");
            LeanTween.delayedCall(3f, () =>
            {
                GameObject.Destroy(uixingxing);
            });
        }, null);
        WaitTimeAction delayNode = new WaitTimeAction(btree, winTime);
        delayNode.SetStartHandler((node, args) =>
        {

        }, null);
        delayNode.SetEndHandler((node, args) =>
        {

        }, null);
        // The sequence closes with a winTime (3 second) wait after success.
        sequence.AddNode(delayNode);

        btree.SetRootNode(sequence);
        btree.resetHandler = (sender, state) =>
        {
            if (Instance != null)
            {
                GameObject.Destroy(Instance.gameObject);
            }
            if (animalRoot != null)
            {
                GameObject.Destroy(animalRoot);
                animalRoot = null;
            }
            CameraViewInfo.ResetSceneView(view3);
        };

        // Destroys the instance here as well as the animal root, because this sequence has no
        // earlier node that does it.
        btree.AddCompleteHandler((sender, state) =>
        {
            if (Instance != null)
            {
                GameObject.Destroy(Instance.gameObject);
            }
            if (animalRoot != null)
            {
                GameObject.Destroy(animalRoot);
                animalRoot = null;
            }
            LuaHelper.GetSoundManager().StopBackSound();
        });
        return btree;
    }

    /// <summary>
    /// Hidden on load so that ShowAllShouNaXiang can reveal them with a bounce.
    /// </summary>
    public void HideAllShouNaXiang() {
        this.boxWanJu.SetActive(false);
        this.boxQiu.SetActive(false);
        this.boxJiMu.SetActive(false);
    }

    public void ShowAllShouNaXiang() {
        this.boxWanJu.SetActive(true);
        this.boxQiu.SetActive(true);
        this.boxJiMu.SetActive(true);

        var scaleOut = 1.5f;
        var scaleTime = 0.2f;
        // Each box grows to 1.5 times its scale over 0.2 seconds and ping-pongs back once, for
        // example 1 to 1.5 to 1. The second and third boxes start 0.1 and 0.2 seconds later for a
        // staggered effect.
        LeanTween.scale(boxWanJu, boxWanJu.transform.localScale * scaleOut, scaleTime).setLoopPingPong(1);
        LeanTween.scale(boxQiu, boxQiu.transform.localScale * scaleOut, scaleTime).setLoopPingPong(1).setDelay(0.1f);
        LeanTween.scale(boxJiMu, boxJiMu.transform.localScale * scaleOut, scaleTime).setLoopPingPong(1).setDelay(0.2f);
    }

    private void SetPositionRandomForAllItems() {
        // Needs a RandomPos component on the same object. Every item gets its own sampled
        // position.
        RandomPos randomPos = this.GetComponent<RandomPos>();
        foreach (Transform trans in allItems) {
            trans.position = randomPos.GetPositionRondom();
        }
    }

    private void DragStart(IMessage message) {
        dragPlane.SetActive(true);
    }

    private void DragEnd(IMessage message) {
        dragPlane.SetActive(false);
    }

    /// <summary>
    /// Lifts each item 1.0 to 1.5 units above its current local y and tweens it back down to that y
    /// over 0.2 to 0.6 seconds. For example, y 0.3 is raised to 1.5 and drops back to 0.3.
    /// </summary>
    private void ShowAllItmes() {
        foreach (Transform trans in allItems) {
            var targetPos = trans.localPosition;
            trans.localPosition = new Vector3( targetPos.x,trans.localPosition.y + UnityEngine.Random.Range(1.0f,1.5f),targetPos.z);
            LeanTween.moveLocalY(trans.gameObject,targetPos.y,UnityEngine.Random.Range(0.2f,0.6f));
        }
    }
}

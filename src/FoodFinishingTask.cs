/*
 * Builds behavior trees for a food-collecting scene. The top-level factories switch to the CameraA
 * view, clear the touch mask, load and instantiate the FoodFinishingInfo prefab, and then run an
 * inner sequence built from FoodFinishingInfo.Instance. Each inner sequence resets the cameras,
 * draws random food objects from four arrays into the shared gameObjList, and reveals them in
 * batches as foodGather fills. It succeeds once foodGather holds at least
 * FoodFinishingInfo.indexRandom children. RandomNuber must run before ActiveListGameObj so the
 * pool has entries. The story variants add voice lines, a cart move and closing effects.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaFramework;

public class FoodFinishingTask
{
	/// <summary>
	/// Shared helper that appends shot cuts, actions, speech and waits to a sequence; every builder
	/// below uses it.
	/// </summary>
	private static TaskMethod taskMethod = TaskMethod.GetInstance ();

	/// <summary>
	/// Pool of drawn but still hidden food objects. RandomNuber fills it and ActiveListGameObj
	/// drains it. Nothing here clears it, so entries left from an earlier run stay in the pool.
	/// </summary>
	private static List<GameObject> gameObjList = new List<GameObject> ();

	/// <summary>
	/// Non-story inner sequence: camera reset, draw and first reveal, open fridge and cabinet, then
	/// wait for the player to gather all drawn food.
	/// </summary>
	public static ParentNode CreateFoodFinishingInternalTask(MyBehaviorTree bTree, FoodFinishingInfo clothTaskInfo)
	{
		SequenceNode Sequence = new SequenceNode (bTree);

		// Hides the story objects, turns MainCamera back on and loads the CameraC view from
		// depthCamera's transform before any food is shown.
		taskMethod.Z_ShotCut(bTree, Sequence, () => {
			clothTaskInfo.DTEZ_C.gameObject.SetActive(false);
			clothTaskInfo.stroy_02.gameObject.SetActive(false);
			GameObject.Find("MainCamera").SetActive(true);
			clothTaskInfo.onlyCamera.SetActive(false);
			CameraViewInfo bDefaultSceneView = GameObject.Find ("Camera-All/CameraC").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView(bDefaultSceneView);
			bDefaultSceneView.LoadCameraInfo(clothTaskInfo.depthCamera.transform);
			clothTaskInfo.viveCCamera.SetActive(true);
		});

		// Each RandomNuber call adds 3 or 4 items, so the pool gets 12 to 16 entries and
		// indexRandom grows by the same total. Five are then shown at once. Example: 3+4+4+3 = 14
		// drawn, 5 shown and 9 left hidden.
		taskMethod.Z_AddToNode(bTree, Sequence, (ActionNode node, object args) => {
			RandomNuber(clothTaskInfo._ShuiGuos);
			RandomNuber(clothTaskInfo._LengCangs);
			RandomNuber(clothTaskInfo._ShuCais);
			RandomNuber(clothTaskInfo._TiaoLiaos);
			ActiveListGameObj(gameObjList , 5);
		});
		// Starts the open animations; the egg and milk objects appear 1 second later through
		// LeanTween, without holding up the sequence.
		taskMethod.Z_AddToNode(bTree, Sequence, (ActionNode node, object args) => {
			clothTaskInfo.refrigerator.Play("Home_Bingxiang@Shiwukaimen");
			clothTaskInfo.cabinet.Play("chugui@kai");
			LeanTween.delayedCall (1, () => {
				clothTaskInfo.ani_JiDan.gameObject.SetActive (true);
				clothTaskInfo.ani_Niunai.gameObject.SetActive (true);
			});
		});

		// Captured by the closure below, so each batch reveal fires only once per built sequence.
		bool isTwo = true;
		bool isThree = true;
		// Polled every tick. Using the example of 14 drawn: 5 are shown at the start. When 5 are
		// gathered, 5 more appear, leaving 4 hidden. When 10 are gathered, the last 4 appear. The
		// node succeeds at 14. Because indexRandom is a static that this code only adds to, the
		// target includes totals from any earlier draws.
		ActionNode ZHScore = new ActionNode (bTree, (ActionNode node, object args) => {
			if(clothTaskInfo.foodGather.childCount >= FoodFinishingInfo.indexRandom)
			{
				return BTreeState.Success;
			}else
			{	if(clothTaskInfo.foodGather.childCount >= 5 && isTwo){
					ActiveListGameObj(gameObjList , 5);
					isTwo = false;
				}

				if(clothTaskInfo.foodGather.childCount >= 10 && isThree){
					ActiveListGameObj(gameObjList , gameObjList.Count);
					isThree = false;
				}

				return BTreeState.Running;
			}
		});
		// While the node runs, layerDrag[0] sits on layer 25 and the drag layer is active. The end
		// handler puts it back on layer 0 and hides both.
		ZHScore.SetStartHandler ((ActionNode node, object args) => {
			clothTaskInfo.layerDrag[0].layer = 25;
			clothTaskInfo.layerDrag[0].SetActive(true);
			clothTaskInfo.dragLayer.SetActive(true);
		});
		ZHScore.SetEndHandler ((ActionNode node, object args) => {
			clothTaskInfo.layerDrag[0].layer = 0;
			clothTaskInfo.layerDrag[0].SetActive(false);
			clothTaskInfo.dragLayer.SetActive(false);
		});
		Sequence.AddNode(ZHScore);

		return Sequence;
	}


	/// <summary>
	/// Top-level non-story tree: a load node, then a node that drives the inner sequence.
	/// </summary>
	public static MyBehaviorTree CreateFoodFinishingTask()
	{
		CameraViewInfo bDefaultSceneView = GameObject.Find ("Camera-All/CameraA").GetComponent<CameraViewInfo>();
		CameraViewInfo.SwitchSceneView(bDefaultSceneView);
		// Clears the touch mask on the main camera, so touches are not picked up while the scene
		// loads.
		Utility.SetTouchMask(Camera.main , (int)LayerInfo.NullMask);
		MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode Sequence = new SequenceNode(bTree);
        // The update action is null, so this node's work happens in its start handler.
        ActionNode actionNodeState = new ActionNode(bTree, null);
        actionNodeState.SetStartHandler((ActionNode node, System.Object args) =>
        {
            string ss = "FoodFinishingInfo";
            string fName = "Task/FoodFinishing/" + ss;
            GameObject pathInst = null;
            LuaHelper.GetResManager().LoadAssetSync(new string[1] { fName }, new System.Type[1], (UnityEngine.Object[] resObjArr) =>
             {
                 GameObject go = (GameObject)resObjArr[0];
                 pathInst = GameObject.Instantiate(go);
             });
            // pathInst is set inside the load callback, so this line depends on that callback
            // having run before LoadAssetSync returns.
            pathInst.name = ss;
        });
        Sequence.AddNode(actionNodeState);

        // Forwards each tick to the inner sequence stored in actionArgs, so this node finishes
        // with the inner sequence's state.
        ActionNode actionNodeState2 = new ActionNode(bTree,
        (ActionNode node, System.Object args) =>
        {
            ParentNode pNode = args as ParentNode;
            return pNode.Update();
        });
        actionNodeState2.SetStartHandler((ActionNode node, System.Object args) =>
        {
            // The inner sequence is built only when this node starts, after the first node has
            // instantiated the prefab that FoodFinishingInfo.Instance reads.
            ParentNode CharacterTask = CreateFoodFinishingInternalTask(bTree, FoodFinishingInfo.Instance);
            node.actionArgs = CharacterTask;
        });
        Sequence.AddNode(actionNodeState2);
        bTree.SetRootNode(Sequence);
		// Looping background music plays for the whole tree and is stopped by the complete
		// handler.
		bTree.AddStartHandler((MyBehaviorTree tree) =>
		{
			//播放後台音樂
			EffectSound.PlaySound(SoundName.otherroommusic, true);
        });
		bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state)  =>
		{
			EffectSound.StopSound(SoundName.otherroommusic);
		});
        return bTree;
    }


	/// <summary>
	/// Shows _listIndex random entries, removing each one so none is picked twice. Every caller
	/// passes gameObjList, so the count read from list and the entries indexed in gameObjList are
	/// the same list. Once the list is empty, a further pick leads to an out-of-range index.
	/// </summary>
	public static void ActiveListGameObj(List<GameObject> list , int _listIndex)
	{
		for(int i = 0 ; i < _listIndex ; i ++)
		{
			int index = Random.Range(0 , list.Count);
			gameObjList[index].SetActive(true);
			gameObjList.RemoveAt(index);
		}
	}

	/// <summary>
	/// Draws 3 or 4 distinct indices from 0 to 5 without replacement, so each array needs at least
	/// six entries. The chosen objects are added to the pool.
	/// </summary>
	public static void RandomNuber(GameObject[] gameobj)
	{
		List<int> indexArray = new List<int>();
		indexArray.Add(0);
		indexArray.Add(1);
		indexArray.Add(2);
		indexArray.Add(3);
		indexArray.Add(4);
		indexArray.Add(5);
		// The int overload of Random.Range excludes the upper bound, so this is 3 or 4. The same
		// number is added to the collection target.
		int random = Random.Range(3 , 5);
		FoodFinishingInfo.indexRandom += random;

		for(int i = 0 ; i < random ; i ++)
		{
			int index = Random.Range(0 , indexArray.Count);
			gameObjList.Add(gameobj[indexArray[index]]);
			indexArray.RemoveAt(index);
		}
	}

	/// <summary>
	/// Story version of the inner sequence. It adds speech before the fridge opens, a cart move
	/// after collection, a timeline cut and a closing star effect.
	/// </summary>
	public static ParentNode CreateFoodFinishingInternalStoryTask(MyBehaviorTree bTree, FoodFinishingInfo clothTaskInfo)
	{
		SequenceNode Sequence = new SequenceNode (bTree);

		taskMethod.Z_ShotCut(bTree, Sequence, () => {
			clothTaskInfo.stroy_02.gameObject.SetActive(false);
			GameObject.Find("MainCamera").SetActive(true);
			clothTaskInfo.onlyCamera.SetActive(false);
			CameraViewInfo bDefaultSceneView = GameObject.Find ("Camera-All/CameraC").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView(bDefaultSceneView);
			bDefaultSceneView.LoadCameraInfo(clothTaskInfo.depthCamera.transform);
			clothTaskInfo.viveCCamera.SetActive(true);
		});

		taskMethod.Z_AddToNode(bTree, Sequence, (ActionNode node, object args) => {
			RandomNuber(clothTaskInfo._ShuiGuos);
			RandomNuber(clothTaskInfo._LengCangs);
			RandomNuber(clothTaskInfo._ShuCais);
			RandomNuber(clothTaskInfo._TiaoLiaos);
			ActiveListGameObj(gameObjList , 5);
		});


		// Plays the first voice line on DTEZ_C before the fridge opens.
		taskMethod.SetSpeakAndAudioSource(bTree, Sequence, clothTaskInfo.DTEZ_C, SoundName.daWeiKouBX_JuQing06);

		taskMethod.Z_AddToNode(bTree, Sequence, (ActionNode node, object args) => {
			taskMethod.Z_AudioSourcePlay(SoundName.daWeiKouBX_JuQing07);
			clothTaskInfo.refrigerator.Play("Home_Bingxiang@Shiwukaimen");
			clothTaskInfo.cabinet.Play("chugui@kai");
			LeanTween.delayedCall (1, () => {
				clothTaskInfo.ani_JiDan.gameObject.SetActive (true);
				clothTaskInfo.ani_Niunai.gameObject.SetActive (true);
			});
		});

		bool isTwo = true;
		bool isThree = true;

		ActionNode ZHScore = new ActionNode (bTree, (ActionNode node, object args) => {
			if(clothTaskInfo.foodGather.childCount >= FoodFinishingInfo.indexRandom)
			{
				return BTreeState.Success;
			}else
			{
				if(clothTaskInfo.foodGather.childCount >= 5 && isTwo){
					ActiveListGameObj(gameObjList , 5);
					isTwo = false;
				}

				if(clothTaskInfo.foodGather.childCount >= 10 && isThree){
					ActiveListGameObj(gameObjList , gameObjList.Count);
					isThree = false;
				}

				return BTreeState.Running;
			}
		});
		ZHScore.SetStartHandler ((ActionNode node, object args) => {
			clothTaskInfo.layerDrag[0].layer = 25;
			clothTaskInfo.layerDrag[0].SetActive(true);
			clothTaskInfo.dragLayer.SetActive(true);
		});
		ZHScore.SetEndHandler ((ActionNode node, object args) => {
			clothTaskInfo.layerDrag[0].layer = 0;
			clothTaskInfo.layerDrag[0].SetActive(false);
			clothTaskInfo.dragLayer.SetActive(false);
		});
		Sequence.AddNode(ZHScore);

		// After all food is gathered, waits 1 second with the cart sound and slides the dolly 2
		// units along z over 1 second. The following 2-second wait lets that move finish.
		taskMethod.Z_WaitTime(bTree, Sequence, 1f , (ActionNode node, object args) => {
			taskMethod.Z_AudioSourcePlay(SoundName.daWeiKouBX_GouWuChe);
			LeanTween.moveZ(clothTaskInfo.dolly, clothTaskInfo.dolly.transform.position.z + 2, 1);
		});

		taskMethod.Z_WaitTime(bTree, Sequence, 2 , null);

		// Cuts from the vive camera to the stroy_03 timeline on onlyCamera and hides the milk
		// object.
		taskMethod.Z_ShotCut(bTree, Sequence, () => {
			clothTaskInfo.viveCCamera.SetActive(false);
			clothTaskInfo.stroy_03.gameObject.SetActive(true);
			clothTaskInfo.onlyCamera.SetActive(true);
			clothTaskInfo.depthCamera.SetActive(false);
			clothTaskInfo.ani_Niunai.gameObject.SetActive(false);
		});
		// Succeeds only when stroy_03 exists, is paused and its time reads 0. Otherwise the
		// sequence keeps running.
		ActionNode ZHScore5 = new ActionNode(bTree , (ActionNode node, System.Object args)=>{
			if(clothTaskInfo.stroy_03 != null && (clothTaskInfo.stroy_03.state == UnityEngine.Playables.PlayState.Paused) && (clothTaskInfo.stroy_03.time == 0f)){
				return BTreeState.Success;
			}else{
				return BTreeState.Running;
			}
		});
		Sequence.AddNode(ZHScore5);

		// Closes the fridge and cabinet, hides shiwuOK and shows the star effect for 4 seconds.
		// The 4-second wait after it keeps the tree alive until the effect is hidden.
		taskMethod.Z_AddToNode(bTree, Sequence, (ActionNode node, object args) => {
			clothTaskInfo.refrigerator.Play("Home_Bingxiang@Shiwuguanmen");
			clothTaskInfo.cabinet.Play("chugui@guan");
			clothTaskInfo.shiwuOK.SetActive(false);
			clothTaskInfo.startEff.SetActive(true);
			LeanTween.delayedCall(4 , ()=>{
				clothTaskInfo.startEff.SetActive(false);
			});
			taskMethod.Z_AudioSourcePlay(SoundName.share_starflash);
		});
		taskMethod.Z_WaitTime(bTree, Sequence, 4 , null);
		return Sequence;
	}
		


	/// <summary>
	/// Story tree, built like the non-story tree except that storyID chooses the inner sequence.
	/// </summary>
	public static MyBehaviorTree CreateFoodFinishingStoryTask(string storyID = null)
	{
		CameraViewInfo bDefaultSceneView = GameObject.Find ("Camera-All/CameraA").GetComponent<CameraViewInfo>();
		CameraViewInfo.SwitchSceneView(bDefaultSceneView);
		Utility.SetTouchMask(Camera.main , (int)LayerInfo.NullMask);
		MyBehaviorTree bTree = new MyBehaviorTree();
        SequenceNode Sequence = new SequenceNode(bTree);
        ActionNode actionNodeState = new ActionNode(bTree, null);
        actionNodeState.SetStartHandler((ActionNode node, System.Object args) =>
        {
            string ss = "FoodFinishingInfo";
            string fName = "Task/FoodFinishing/" + ss;
            GameObject pathInst = null;
            LuaHelper.GetResManager().LoadAssetSync(new string[1] { fName }, new System.Type[1], (UnityEngine.Object[] resObjArr) =>
             {
                 GameObject go = (GameObject)resObjArr[0];
                 pathInst = GameObject.Instantiate(go);
             });
            pathInst.name = ss;
        });
        Sequence.AddNode(actionNodeState);
		


        ActionNode actionNodeState2 = new ActionNode(bTree,
        (ActionNode node, System.Object args) =>
        {
            ParentNode pNode = args as ParentNode;
            return pNode.Update();
        });
        actionNodeState2.SetStartHandler((ActionNode node, System.Object args) =>
        {
			// Only the exact string "08000026" selects the second story sequence; null or any
			// other ID uses the first.
			if(storyID == "08000026"){
				ParentNode CharacterTask2 = CreateFoodFinishingInternalStory2Task(bTree, FoodFinishingInfo.Instance);
				node.actionArgs = CharacterTask2;
			}else{
				ParentNode CharacterTask = CreateFoodFinishingInternalStoryTask(bTree, FoodFinishingInfo.Instance);
				node.actionArgs = CharacterTask;
			}
		
          
        });
        Sequence.AddNode(actionNodeState2);
        bTree.SetRootNode(Sequence);
		bTree.AddStartHandler((MyBehaviorTree tree) =>
			{
				//播放後台音樂
				EffectSound.PlaySound(SoundName.otherroommusic, true);
			});
		bTree.AddCompleteHandler((MyBehaviorTree tree, BTreeState state)  =>
			{
				EffectSound.StopSound(SoundName.otherroommusic);
			});
        return bTree;
    }

	/// <summary>
	/// Second story variant. It switches cameras in a plain action instead of a shot cut, leaves
	/// DTEZ_C alone, logs the pool size after the first reveal, and ends after the cart move
	/// without the timeline or closing effect.
	/// </summary>
	public static ParentNode CreateFoodFinishingInternalStory2Task(MyBehaviorTree bTree, FoodFinishingInfo clothTaskInfo)
	{
		SequenceNode Sequence = new SequenceNode (bTree);


		taskMethod.Z_AddToNode(bTree, Sequence, (ActionNode node, object args) => {
			clothTaskInfo.stroy_02.gameObject.SetActive(false);
			GameObject.Find("MainCamera").SetActive(true);
			clothTaskInfo.onlyCamera.SetActive(false);
			CameraViewInfo bDefaultSceneView = GameObject.Find ("Camera-All/CameraC").GetComponent<CameraViewInfo>();
			CameraViewInfo.SwitchSceneView(bDefaultSceneView);
			bDefaultSceneView.LoadCameraInfo(clothTaskInfo.depthCamera.transform);
			clothTaskInfo.viveCCamera.SetActive(true);
		});

		taskMethod.Z_AddToNode(bTree, Sequence, (ActionNode node, object args) => {
			RandomNuber(clothTaskInfo._ShuiGuos);
			RandomNuber(clothTaskInfo._LengCangs);
			RandomNuber(clothTaskInfo._ShuCais);
			RandomNuber(clothTaskInfo._TiaoLiaos);
			ActiveListGameObj(gameObjList , 5);
			Debug.LogWarning (gameObjList.Count);
		});


		taskMethod.SetSpeakAndAudioSource(bTree, Sequence, clothTaskInfo.DTEZ_C, SoundName.daWeiKouBX_JuQing06);

		taskMethod.Z_AddToNode(bTree, Sequence, (ActionNode node, object args) => {
			taskMethod.Z_AudioSourcePlay(SoundName.daWeiKouBX_JuQing07);
			clothTaskInfo.refrigerator.Play("Home_Bingxiang@Shiwukaimen");
			clothTaskInfo.cabinet.Play("chugui@kai");
			LeanTween.delayedCall (1, () => {
				clothTaskInfo.ani_JiDan.gameObject.SetActive (true);
				clothTaskInfo.ani_Niunai.gameObject.SetActive (true);
			});
		});

		bool isTwo = true;
		bool isThree = true;

		ActionNode ZHScore = new ActionNode (bTree, (ActionNode node, object args) => {
			if(clothTaskInfo.foodGather.childCount >= FoodFinishingInfo.indexRandom)
			{
				return BTreeState.Success;
			}else
			{
				if(clothTaskInfo.foodGather.childCount >= 5 && isTwo){
					ActiveListGameObj(gameObjList , 5);
					isTwo = false;
				}

				if(clothTaskInfo.foodGather.childCount >= 10 && isThree){
					ActiveListGameObj(gameObjList , gameObjList.Count);
					isThree = false;
				}

				return BTreeState.Running;
			}
		});
		ZHScore.SetStartHandler ((ActionNode node, object args) => {
			clothTaskInfo.layerDrag[0].layer = 25;
			clothTaskInfo.layerDrag[0].SetActive(true);
			clothTaskInfo.dragLayer.SetActive(true);
		});
		ZHScore.SetEndHandler ((ActionNode node, object args) => {
			clothTaskInfo.layerDrag[0].layer = 0;
			clothTaskInfo.layerDrag[0].SetActive(false);
			clothTaskInfo.dragLayer.SetActive(false);
		});
		Sequence.AddNode(ZHScore);

		taskMethod.Z_WaitTime(bTree, Sequence, 1f , (ActionNode node, object args) => {
			taskMethod.Z_AudioSourcePlay(SoundName.daWeiKouBX_GouWuChe);
			LeanTween.moveZ(clothTaskInfo.dolly, clothTaskInfo.dolly.transform.position.z + 2, 1);
		});

		taskMethod.Z_WaitTime(bTree, Sequence, 2 , null);

		return Sequence;
	}
}

/*
 * Creates the floor-cleaning task tree. Both entry points build the same tree and differ only in
 * the static IsStory flag they set first.
 */
using UnityEngine;
using System;
public class CleanFloorTaskCreate : XxxTaskCreate
{
    /// <summary>
    /// Static, so it is shared across instances and keeps the value set by the last tree built.
    /// </summary>
    public static bool IsStory = false;

    public override MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData)
    {
        IsStory = false;
        return CreateCleanTaskTree();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData )
    {
        IsStory = true;
        return CreateCleanTaskTree();
    }

    static MyBehaviorTree CreateCleanTaskTree()
    {
		CameraViewInfo cameraView = GameObject.Find("SaoDi/SaoDi_Ing").GetComponent<CameraViewInfo>();
		CameraViewInfo.SwitchSceneView(cameraView);
		
		MyBehaviorTree bTree = new MyBehaviorTree("Interact_TaskClassify");
		SequenceNode sequenceNode = new SequenceNode(bTree, string.Empty);

        ActionNode actionNode = null;
		actionNode= new ActionNode(bTree, null);
		actionNode.SetStartHandler(delegate(ActionNode node, object args)
        { 
			GameObject gameObj = null;
			string path = "Prefabs/CleanTask/CleanTask1";
			// The callback stores the loaded prefab, so the Instantiate below relies on it having
			// run before LoadAssetSync returns.
			LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path },new Type[]{typeof(GameObject)}, (UnityEngine.Object[] resArr)=>{
				gameObj = (GameObject)resArr[0];
			});
			GameObject.Instantiate(gameObj);
        });
		sequenceNode.AddNode(actionNode);

	  // Checks the static CleanTask.taskSuccess each update and stays Running until it becomes
	  // true.
	  actionNode = new ActionNode(bTree, delegate(ActionNode node, object args)
       {
          if (CleanTask.taskSuccess)
          {
              return BTreeState.Success;
          }
          else
              return BTreeState.Running;
      });
      sequenceNode.AddNode(actionNode);
        bTree.SetRootNode(sequenceNode);
        return bTree;
    }

}

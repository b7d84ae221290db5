/*
 * Builds the classroom garbage sorting behavior tree: it loads the JSON data, spawns the sorting
 * prefab and its cutscene prefab, and returns a sequence that starts background music and then
 * waits on GarbageClassificationTask.taskSuccess. Story and normal entries differ only in the
 * isStory flag.
 */
using UnityEngine;
using LuaFramework;
using LuaInterface;

/// <summary>
/// 课厅垃圾分类任务
/// </summary>
public class ClassRubbishTaskCreate : XxxTaskCreate
{
    private static MyBehaviorTree CreateClassRubbishTree(bool iStory = false)
    {
        //-------加载课厅垃圾分类的Json数据
        DataManager.Instance.LoadAllDataFromJson();
        GameObject prefab = null;
        // The callback assigns prefab before Instantiate reads it, so this relies on LoadAssetSync
        // calling it before returning.
        LuaHelper.GetResManager().LoadAssetSync(new string[] { "Prefabs/CleanTask/ClassificationTask" }, new System.Type[] { typeof(GameObject) }, (resArr) =>
        {
            prefab = resArr[0] as GameObject;
        });
        GameObject obj = GameObject.Instantiate(prefab);
        GarbageClassificationTask gct = obj.GetComponent<GarbageClassificationTask>();
        gct.isStory = iStory;


        GameObject prefab1 = null;
        LuaHelper.GetResManager().LoadAssetSync(new string[] { "Prefabs/CleanTask/ClassificationTaskTrash" }, new System.Type[] { typeof(GameObject) }, (resArr) =>
        {
            prefab1 = resArr[0] as GameObject;
        });
        gct.cutsceneobj = GameObject.Instantiate(prefab1);
        MyBehaviorTree bTree = new MyBehaviorTree("Interact_TaskClassify");
        SequenceNode rootNode = new SequenceNode(bTree, string.Empty);
        ActionNode tempNode;

        //音乐
        tempNode = new ActionNode(bTree, null, null);
        tempNode.SetStartHandler((node, args) =>
        {
            LuaHelper.GetSoundManager().EnableBackSound(true);
            LuaHelper.GetSoundManager().PlayBackSound(SoundName.otherroommusic);
        }, null);
        rootNode.AddNode(tempNode);
        //垃圾分类
        tempNode = new ActionNode(bTree,
            (node, args) =>
            {
                // Polled each tick: Running until the static flag turns true, then the sequence
                // succeeds.
                if (GarbageClassificationTask.taskSuccess)
                {
                    return BTreeState.Success;
                }

                return BTreeState.Running;
            }, null);
        rootNode.AddNode(tempNode);
        bTree.SetRootNode(rootNode);
        // On completion calls PlayGuanAnim on KeTingShuiLongTouInterface and stops the background
        // music.
        bTree.AddCompleteHandler((send, state) =>
        {
            KeTingShuiLongTouInterface.Instance.PlayGuanAnim();
            LuaHelper.GetSoundManager().StopBackSound();
        });

        return bTree;
    }


    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return CreateClassRubbishTree(false);
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        return CreateClassRubbishTree(true);
    }
}

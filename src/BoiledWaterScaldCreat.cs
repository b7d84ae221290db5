/*
 * Builds the behaviour tree for the boiled water scald task, with a separate tree for story mode;
 * both methods ignore the task data passed in.
 */
using LuaInterface;
using UnityEngine;

//烫水被子任务创建
public class BoiledWaterScaldCreat : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        //任务树
        MyBehaviorTree taskTree = BoiledWaterScaldTask.CreateBoiledWaterScaldTask();

        return taskTree;
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        #region 任务树

        //任务树
        MyBehaviorTree taskTree = BoiledWaterScaldTask.CreateBoiledWaterScaldStoryTask();

        #endregion 任务树

        return taskTree;
    }
}

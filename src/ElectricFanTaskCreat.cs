/*
 * Builds the electric fan task's behavior tree, choosing the main-line or story tree by which
 * override the caller invokes.
 */
using UnityEngine;
using LuaInterface;
public class ElectricFanTaskCreat : XxxTaskCreate
{
    //创建主线任务
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        // taskData is ignored here; the tree comes only from the static factory.
        MyBehaviorTree electricFanTask = ElectricFanTask.CreatElectricFanTask();
        return electricFanTask;
    }
    //创建故事模式任务
    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        MyBehaviorTree electricFanTask = ElectricFanTask.CreatElectricFanStroyTask();
        return electricFanTask;
    }
}

/*
 * Returns the sock-pairing task's behavior trees, normal or story mode, each built by a
 * PairClothTask factory method; taskData is unused.
 */
using UnityEngine;

/// <summary>
/// 叠袜子任务创建
/// </summary>

public class PairClothTaskCreate : XxxTaskCreate
{

    public override MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData)
    {
        return PairClothTask.CreateClothPairTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData)
    {
        return PairClothTask.CreateClothPairStroyTask();
    }
}

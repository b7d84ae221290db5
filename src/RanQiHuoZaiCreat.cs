/*
 * Returns the RanQiHuoZai task's behavior trees, normal or story mode, from RanQiHuoZaiTask
 * factory methods; taskData is unused.
 */
using UnityEngine;

public class RanQiHuoZaiCreat : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData)
    {
        return RanQiHuoZaiTask.CreateRanQiHuoZaiTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData)
    {
        return RanQiHuoZaiTask.CreateRanQiHuoZaiTask2();
    }
}

/*
 * Task entry that ignores the Lua task data and returns the candle-fire behavior tree.
 */
using LuaFramework;
using LuaInterface;

/// <summary>
/// 蜡烛火灾 任务入口
/// </summary>
public class CandleFiresTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return CandleFiresTask.CreateCandleFiresTask();
    }
}

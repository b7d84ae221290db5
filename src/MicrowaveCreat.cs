/*
 * Maps both task entry points to microwave behavior trees, the story entry to the story tree,
 * ignoring the Lua table.
 */
using UnityEngine;

public class MicrowaveCreat : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData)
    {
        return MicrowaveTask.CreateMicrowaveTaskTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData)
    {
        return MicrowaveTask.CreateMicrowaveStoryTask();
    }
}

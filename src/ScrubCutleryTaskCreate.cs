/*
 * Supplies the task tree from ScrubCutleryTask.CreateScrubCutleryTask and does not read the Lua
 * task data.
 */
using UnityEngine;
using LuaInterface;

public class ScrubCutleryTaskCreate : XxxTaskCreate
{

    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return ScrubCutleryTask.CreateScrubCutleryTask();
    }
}

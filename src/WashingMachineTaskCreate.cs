/*
 * Supplies the washing-machine task trees. The normal tree ignores taskData. The story tree passes
 * the storyID through only when it equals "2819", and passes null for any other value.
 */
using LuaInterface;
using UnityEngine;
#region 洗衣机
public class WashingMachineTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return WashingMachineTask.CreateWashingMachineTask();
    }
    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
       
        if ((string)taskData["storyID"]!=null && (string)taskData["storyID"] == "2819")
        {
            return WashingMachineTask.CreateWashingMachineStroyTask((string)taskData["storyID"]);
        }
        return WashingMachineTask.CreateWashingMachineStroyTask(null);
    }

}
#endregion

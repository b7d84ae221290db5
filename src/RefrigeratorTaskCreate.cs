/*
 * Builds behaviour trees for the refrigerator task. The story path passes on the storyID only when
 * it equals "3321" and passes null otherwise. The normal path ignores taskData entirely.
 */
using LuaInterface;
using UnityEngine;


/// <summary>
/// 冰箱
/// </summary>
public class RefrigeratorTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return RefrigeratorTask.CreateRefrigeratorTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        if ((string)taskData["storyID"] != null && (string)taskData["storyID"] == "3321")
        {
            return RefrigeratorTask.CreateRefrigeratorStroyTask((string)taskData["storyID"]);
        }
        return RefrigeratorTask.CreateRefrigeratorStroyTask(null);
    }
}

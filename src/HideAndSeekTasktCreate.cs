/*
 * Builds the hide-and-seek behaviour tree for normal and story play, delegating both to static
 * builders on HideAndSeekTask.
 */
using Debugger = UnityEngine.Debug;
using UnityEngine;
using LuaInterface;

public class HideAndSeekTasktCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return HideAndSeekTask.CreateHideAndSeekTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
         
        // Only story IDs 2030 and 2130 are passed through; any other ID builds the story task with
        // null.
        if ((string)taskData["storyID"] == "2030")
        {
            return HideAndSeekTask.CreateHideAndSeekStoryTask((string)taskData["storyID"]);
        }
        else if((string)taskData["storyID"] == "2130")
        {
            return HideAndSeekTask.CreateHideAndSeekStoryTask((string)taskData["storyID"]);
        }
        else
        {
            return HideAndSeekTask.CreateHideAndSeekStoryTask(null);
        }
    }
}

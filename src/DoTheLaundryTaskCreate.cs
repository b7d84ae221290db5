/*
 * Builds the laundry task's behaviour tree. Ordinary play always gets the default tree. Story play
 * gets the story tree for storyID "08000014" or "4024", and null is passed for any other or
 * missing ID.
 */
using Debugger = UnityEngine.Debug;
using LuaInterface;
using UnityEngine;

public class DoTheLaundryTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return DoTheLaundryTask.CreateDoTheLaundryTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        if ((string) taskData["storyID"] != null)
        {
            if ((string) taskData["storyID"] == "08000014")
            {
                return DoTheLaundryTask.CreateDoTheLaundryStoryTask("08000014");
            }

            if ((string) taskData["storyID"] == "4024")
            {
                return DoTheLaundryTask.CreateDoTheLaundryStoryTask("4024");
            }
        }

        return DoTheLaundryTask.CreateDoTheLaundryStoryTask(null);
    }
}

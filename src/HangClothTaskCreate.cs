/*
 * Builds the cloth-hanging behaviour tree from Lua task data. CreateTaskBTree uses the story
 * variant only when the "story" field is exactly "true". CreateTaskBTreeForStory passes the
 * storyID through only when it equals one fixed value, otherwise null.
 */
using LuaInterface;
using UnityEngine;

public class HangClothTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        string story = taskData.GetStringField("story");
        if (story != null && story == "true")
        {
            return HangClothTask.CreateClothHangTaskForStory(null);
        }
        else
        {
            return HangClothTask.CreateClothHangTask();
        }
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        if ((string)taskData["storyID"] == "08000005")
        {
            return HangClothTask.CreateClothHangTaskForStory((string)taskData["storyID"]);
        }
        else
        {
            return HangClothTask.CreateClothHangTaskForStory(null);
        }
    }
}

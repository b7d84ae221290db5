/*
 * Builds the behavior tree for the KePeng task from a Lua task table. The plain entry always
 * returns the standard tree; the story entry returns a story tree for one of three known story IDs
 * and the standard tree otherwise.
 */
using UnityEngine;

public class KePengTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData)
    {
        return KePengTask.CreateKePengTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData)
    {

        // Each matching branch passes the same ID on. A missing or unmatched storyID falls through
        // to the standard tree below.
        if ((string)taskData["storyID"] != null)
        {
            if ((string)taskData["storyID"] == "0800001601")
            {
                return KePengTask.CreateKePengStoryTask((string)taskData["storyID"]);
            }
            else if ((string)taskData["storyID"] == "0800001602")
            {
                return KePengTask.CreateKePengStoryTask((string)taskData["storyID"]);
            }


            else if ((string)taskData["storyID"] == "0800001603")
            {
                return KePengTask.CreateKePengStoryTask((string)taskData["storyID"]);
            }
        }
        //剧情触发判断

        return KePengTask.CreateKePengTask();
    }
}

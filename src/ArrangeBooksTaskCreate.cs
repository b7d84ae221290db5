/*
 * Chooses which ArrangeBooksTask tree to build. Normal tasks always get CreateArrangeBooksTask.
 * Story mode passes storyID through only for the two handled IDs, and any other or missing ID gets
 * the default story tree.
 */
using LuaInterface;

public class ArrangeBooksTaskCreate : XxxTaskCreate
{
        
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return ArrangeBooksTask.CreateArrangeBooksTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        // A missing storyID casts to null and skips both checks.
        if ((string)taskData["storyID"] != null)
        {
            if ((string)taskData["storyID"] == "0800001513")
            {
                return ArrangeBooksTask.CreateArrangeBooksStoryTask((string)taskData["storyID"]);
            }

            if ((string)taskData["storyID"] == "3813")
            {
                return ArrangeBooksTask.CreateArrangeBooksStoryTask((string)taskData["storyID"]);
            }

        }
        
        return ArrangeBooksTask.CreateArrangeBooksStoryTask();
    }
}

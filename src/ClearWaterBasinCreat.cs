/*
 * Hands task creation to ClearWaterBasinTask: the plain entry ignores taskData, and the story
 * entry passes storyID on only when it equals 2623, so the shorter story sequence is chosen.
 */
using LuaInterface;

public class ClearWaterBasinCreat : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return ClearWaterBasinTask.CreatClearWaterBasinTask(null);
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        if ((string)taskData["storyID"] != null && (string)taskData["storyID"] == "2623")
        {
            return ClearWaterBasinTask.CreatClearWaterBasinTask((string)taskData["storyID"]);
        }

        return ClearWaterBasinTask.CreatClearWaterBasinTask(null);
    }
}

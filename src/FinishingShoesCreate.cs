/*
 * Chooses the behavior tree for the shoe-tidying task. The ordinary entry builds the standard
 * tree. The story entry always builds the story tree, and passes the ID only for 08000012.
 */
using LuaInterface;
using UnityEngine;

/// <summary>
/// 整理鞋子-创建
/// </summary>
public class FinishingShoesCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return FinishingShoesTask.CreatFinishingShoesTask();
    }

    /// <summary>
    /// 故事模式
    /// </summary>
    /// <param name="taskData"></param>
    /// <returns></returns>
    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        if((string)taskData["storyID"]!=null)
        {
            if((string)taskData["storyID"]=="08000012")
            {
                return FinishingShoesTask.CreatFinishingShoesStoryTask((string)taskData["storyID"]);
            }
            else if ((string)taskData["storyID"] == "3025")
            {
                // ID 3025, any other ID and a missing ID all get the story tree with a null ID.
                return FinishingShoesTask.CreatFinishingShoesStoryTask(null);
            }
        }
        return FinishingShoesTask.CreatFinishingShoesStoryTask(null);
    }

}

/*
 * Chooses the behavior tree for the electric-iron fire task. The ordinary entry always builds the
 * standard tree. The story entry builds a story tree, passing the story ID, only for a recognised
 * story ID, and otherwise builds the standard tree.
 */
using LuaInterface;
using UnityEngine;

/// <summary>
/// 灭火任务-创建
/// </summary>
public class ElectricIronTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return ElectricIronTask.CreateElectricIronTask();
    }


    /// <summary>
    /// 小故事生成
    /// </summary>
    /// <param name="taskData"></param>
    /// <returns></returns>
    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        // A missing storyID skips every comparison and reaches the standard tree at the end.
        if((string)taskData["storyID"] != null)
        {
            if((string)taskData["storyID"] =="2814")
            {
                return ElectricIronTask.CreateElectricIronStroyTask((string)taskData["storyID"]);
            }
            if ((string)taskData["storyID"] == "301401")
            {
                return ElectricIronTask.CreateElectricIronStroyTask((string)taskData["storyID"]);
            }
            if ((string)taskData["storyID"] == "301402")
            {
                return ElectricIronTask.CreateElectricIronStroyTask((string)taskData["storyID"]);
            }
            
        }
        
        return ElectricIronTask.CreateElectricIronTask();
    }


}

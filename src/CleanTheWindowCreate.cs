/*
 * Creates the window-cleaning task tree for both normal and story entry points, each calling
 * CleanTheWindowTask.CreateCleanTheWindowTask.
 */
using UnityEngine;
using LuaFramework;
public class CleanTheWindowCreate : XxxTaskCreate {

    /// <summary>
    /// 非故事内容
    /// </summary>
    /// <param name="taskData"></param>
    /// <returns></returns>
    public override MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData)
    {
        return CleanTheWindowTask.CreateCleanTheWindowTask();
    }
    /// <summary>
    /// 故事相关的内容
    /// </summary>
    /// <param name="taskData"></param>
    /// <returns></returns>
    public override MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData)
    {
        // storyID "3412" and every other value, including a missing key read as null, return the
        // same tree.
        if(((string)taskData["storyID"] != null) && ((string)taskData["storyID"] == "3412"))
        {
            //故事相关
            return CleanTheWindowTask.CreateCleanTheWindowTask();
        }
        else
        {
            //非故事
            return CleanTheWindowTask.CreateCleanTheWindowTask();
        }
    }
}

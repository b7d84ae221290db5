/*
 * Returns the washbasin task tree from CleanFaucetTask.
 */
using LuaFramework;
using LuaInterface;

/// <summary>
///  @模块   : 洗手台
///  @注释   : 任务入口
/// </summary>
public class CleanFaucetCreat : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return CleanFaucetTask.CreatCleanFaucetTask(null);
    }
    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        // Only storyID 2622 is passed on to CreatCleanFaucetTask; a missing or other ID passes
        // null, like the normal entry.
        if (taskData["storyID"] != null && (string)taskData["storyID"] == "2622")
        {
            return CleanFaucetTask.CreatCleanFaucetTask((string)taskData["storyID"]);
        }
        return CleanFaucetTask.CreatCleanFaucetTask(null);
    }
}

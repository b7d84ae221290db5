/*
 * Routes the classroom toy color sorting task to TaskSortJoyByColor, with a story variant for one
 * story ID.
 */
using LuaFramework;
using LuaInterface;

/// <summary>
/// 课厅玩具颜色分类任务
/// </summary>
public class ClassToyColorTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return TaskSortJoyByColor.CreateTask_KeTing();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        // Only storyID 2902 gets the story tree; a missing or other ID falls back to the normal
        // one.
        if (taskData["storyID"] != null && (string)taskData["storyID"] == "2902")
        {
            return TaskSortJoyByColor.CreateTask_StroyKeTing();
        }

        return TaskSortJoyByColor.CreateTask_KeTing();
    }
}

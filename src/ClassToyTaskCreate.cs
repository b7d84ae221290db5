/*
 * Routes the classroom toy type sorting task to TaskSortJoyByType, with a story variant for one
 * story ID.
 */
using LuaFramework;
using LuaInterface;

/// <summary>
/// 课厅玩具分类任务
/// </summary>
public class ClassToyTaskCreate : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return TaskSortJoyByType.CreateTask_KeTing();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        // Only storyID 2502 gets the story tree; a missing or other ID falls back.
        if (taskData["storyID"] != null && (string)taskData["storyID"] == "2502")
        {
            return TaskSortJoyByType.CreateStroyTask_KeTing();
        }

        return TaskSortJoyByType.CreateTask_KeTing();
    }
}

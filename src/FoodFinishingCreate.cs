/*
 * Picks which FoodFinishingTask behaviour tree to build from Lua task data: the normal tree
 * ignores the data, while the story tree receives the story ID only when it is "08000026" or
 * "4026".
 */
using UnityEngine;

/// <summary>
/// Feature:整理食物 - 冰箱面板交互(创建BehaviourTree类)
/// </summary>
 

public class FoodFinishingCreate : XxxTaskCreate {

    public override MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData)
    {
        return FoodFinishingTask.CreateFoodFinishingTask();
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData)
    {
        // A missing storyID and an unrecognised one both end in the builder being called with
        // null.
        if ((string)taskData ["storyID"] != null) {
            if ((string)taskData ["storyID"] == "08000026") {
                return FoodFinishingTask.CreateFoodFinishingStoryTask ((string)taskData ["storyID"]);
            } else if ((string)taskData ["storyID"] == "4026") {
                return FoodFinishingTask.CreateFoodFinishingStoryTask ((string)taskData ["storyID"]);
            } else {
                return FoodFinishingTask.CreateFoodFinishingStoryTask (null);
            }
        }
        return FoodFinishingTask.CreateFoodFinishingStoryTask (null);
    }
}

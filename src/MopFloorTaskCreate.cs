/*
 * Task factory for the mopping task, handing off to MopFloorTask2. Only the story path reads
 * taskData, and only its "storyID" value.
 */
using UnityEngine;
using LuaInterface;

public class MopFloorTaskCreate : XxxTaskCreate
{
    
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        return MopFloorTask2.CreateMopFloorTask();
    }


    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        // Both listed IDs are passed through, but only "2107" changes the tree. "3407" builds the
        // same view-1 tree as any other ID.
        if((string)taskData["storyID"] == "2107")
        {
            return MopFloorTask2.CreateMopFloorStroyTask((string)taskData["storyID"]);
        }
        else if((string)taskData["storyID"] == "3407")
        {
            return MopFloorTask2.CreateMopFloorStroyTask((string)taskData["storyID"]);
        }

        return MopFloorTask2.CreateMopFloorStroyTask();
    }

}

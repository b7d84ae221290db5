/*
 * Base for task-tree factories; subclasses build the tree, and the story version returns that same
 * tree unless overridden.
 */
using UnityEngine;



public abstract class XxxTaskCreate:MonoBehaviour
{
	public abstract MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData);
    public virtual MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData)
    {
        return CreateTaskBTree(taskData);
    }
}

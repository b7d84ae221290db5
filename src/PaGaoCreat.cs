/*
 * Builds behavior trees for this task type through PaGaoTask: the normal tree in every case,
 * except that story data whose storyID is 08000029 gets the story variant instead.
 */
using LuaInterface;

public class PaGaoCreat : XxxTaskCreate
{
    public override MyBehaviorTree CreateTaskBTree(LuaTable taskData)
    {
        MyBehaviorTree btree = PaGaoTask.CreatePaGaoTaskTask();
        return btree;
    }

    public override MyBehaviorTree CreateTaskBTreeForStory(LuaTable taskData)
    {
        if((string)taskData["storyID"] == "08000029")
        {
            MyBehaviorTree btree = PaGaoTask.CreatePaGaoTaskStroyTask((string)taskData["storyID"]);
            return btree;
        }
        else
        {
            return PaGaoTask.CreatePaGaoTaskTask();
        }
    }
}

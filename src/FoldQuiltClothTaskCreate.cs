/// <summary>
/// Desc:创建折衣服矩形被小游戏的Task 依赖于FoldQuiltClothTaskInfo场景信息
/// </summary>
using UnityEngine;

public class FoldQuiltClothTaskCreate : XxxTaskCreate
{
      /// <summary>
      /// Ignores taskData and always builds the standard fold-quilt behaviour tree.
      /// </summary>
      public override MyBehaviorTree CreateTaskBTree(LuaInterface.LuaTable taskData)
      {
           return FoldQuiltClothTask.CreateClothFoldQuiltTask();
      }
      public override MyBehaviorTree CreateTaskBTreeForStory(LuaInterface.LuaTable taskData)
      {
         // Only storyID "3710" is passed through to the story builder; any other value, or a
         // missing storyID, builds the story tree with null instead.
         if((string)taskData["storyID"] != null && (string)taskData["storyID"]=="3710")
          {
            return FoldQuiltClothTask.CreateClothFoldQuiltStoryTask((string)taskData["storyID"]);
          }
        else
        {
            return FoldQuiltClothTask.CreateClothFoldQuiltStoryTask(null);
        }
      }
}

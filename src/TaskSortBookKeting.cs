/*
 * Builds a behavior tree with an empty sequence as its root. The 2-second view transition starts
 * as soon as the tree is built, not when it runs.
 */
using UnityEngine;

public class TaskSortBookKeting : MonoBehaviour
{
	public TaskSortBookKeting()
	{
	}

	public static MyBehaviorTree CreateTaskSortBookKeting()
	{
		MyBehaviorTree myBehaviorTree = new MyBehaviorTree("CreateTaskSortBookKeting");
		UISwitchView.ShowView(2f, null);
		SequenceNode sequenceNode = new SequenceNode(myBehaviorTree, string.Empty);
		myBehaviorTree.SetRootNode(sequenceNode);
		return myBehaviorTree;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}

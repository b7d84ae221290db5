/*
 * Waits as a Behavior Designer task until one of the imgBranch buttons is clicked, stores that
 * button's index in option, then returns Success.
 */
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;

[TaskCategory ("MyActions")]
public class UIBranchAction : Action {

	public Button[] imgBranch;
	public SharedInt option;
	[BehaviorDesigner.Runtime.ObjectDrawers.IntLayer]
	public int cameraLayer;
	private TaskStatus _status = TaskStatus.Running;

	public override void OnStart()
	{
		_status = TaskStatus.Running;
		// This overwrites the camera's event mask with a mask built from the chosen layer.
		Camera.main.eventMask = 1 << cameraLayer;
		for (int i = 0; i < imgBranch.Length; i++) 
		{
			// The loop variable is copied so each click handler keeps its own index. Capturing i
			// directly would give every handler the loop's final value.
			int optionIndex = i;
			imgBranch[i].GetComponent<Button>().onClick.AddListener(()=>
			{
				option.Value = optionIndex;
				_status = TaskStatus.Success;
			});
		}
	}

	public override TaskStatus OnUpdate()
	{
		return _status;
	}	
}

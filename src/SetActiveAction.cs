/*
 * Declares a component whose Start and Update are empty, so attaching it adds no behavior.
 */
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using UnityEngine;

public class SetActiveAction : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}

/*
 * Event-driven component for a mop head, holding one reference transform.
 */
using UnityEngine;

public class MopHeadInterface : EventInterface 
{
    public Transform referenceTran;

	void Start () 
	{
		
	}
}

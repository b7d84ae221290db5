/*
 * When this object enters a trigger named StainTrigger, the mop task's particle parent is moved to
 * the dog's position and its particles are played.
 */
using UnityEngine;

public class DogTrigger : MonoBehaviour
{
	public MopFloorTaskInfo mopTaskInfo;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider other)
	{    
		Debug.Log("DogTrigger.OnTriggerEnterB");
		if (other.gameObject.name == "StainTrigger")
		{
			mopTaskInfo.particleTranParent.transform.position = mopTaskInfo.dogTran.position;
			Utility.PlayParticleSystem(mopTaskInfo.particleTranParent, true);
		}
	}
}

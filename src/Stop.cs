using UnityEngine;

public class Stop : MonoBehaviour
{
	/// <summary>
	/// Whatever collider enters this trigger is handed to SphereTranslateMgr.StopDrop.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		SphereTranslateMgr.StopDrop(other.gameObject);
	}
}

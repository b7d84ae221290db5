/*
 * Gives every MeshRenderer under this object one of four configured materials when it starts. The
 * material is random unless index was set beforehand. Any array size other than four logs an error
 * and leaves the renderers unchanged.
 */
using UnityEngine;

public 	class ColorSelect : MonoBehaviour
{
	public Material[] materials;
	/// <summary>
	/// A value of -1 means Start picks the material at random.
	/// </summary>
	public int index = -1;

	// Use this for initialization
	void Start () 
	{
		if(materials == null || materials.Length != 4)
		{
			Debug.LogError("ColorSelect materials error :" + gameObject.name);
			return ;
		}

		if(materials != null && materials.Length > 0)
		{	
			if(index == -1)
			{
				// Integer Random.Range excludes its upper bound, so with four materials this
				// yields 0 to 3.
				index = Random.Range(0,materials.Length);
			}

			var mrArr = gameObject.GetComponentsInChildren<MeshRenderer>();
			if(mrArr != null)
			{
				var tmpMaterial = materials[index];
				foreach(var mr in mrArr)
				{
					mr.materials[0] = tmpMaterial;
					mr.material = tmpMaterial;
					mr.sharedMaterial = tmpMaterial;
					mr.sharedMaterials[0] = tmpMaterial;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}

/*
 * A Unity component that stores an id and two inspector-set arrays, one of transform groups with a
 * bool array beside each and one of material groups; Start walks both arrays when the component
 * starts.
 */
using UnityEngine;

public class ReloadingParam : MonoBehaviour {

	[System.Serializable]
	public class TransformInfo
	{
		public Transform[] tranArr;
		public bool[] childArr;
		
	}
	[System.Serializable]
	public class MaterialInfo
	{
		public Material[] matArr;
	}
	public int id;
	public MaterialInfo[] skin2MatArr;
	public TransformInfo[] mat2TranArr;
	// Use this for initialization
	void Start () {
		for (int tranArrPos = 0; tranArrPos < mat2TranArr.Length; tranArrPos++)
		{
			// A null entry here, or a null tranArr, would throw when its Length is read.
			TransformInfo trans = mat2TranArr[tranArrPos];
			Transform[] trs = trans.tranArr;
			for (int i = 0; i < trs.Length; i++)
			{
			}
		}
		for (int skin2MatArrPos = 0; skin2MatArrPos < skin2MatArr.Length; skin2MatArrPos++)
		{
			Material[] mats = skin2MatArr[skin2MatArrPos].matArr;
		}
	}
}

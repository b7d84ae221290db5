/*
 * A component holding a text field and an array of objects.
 */
using UnityEngine;





[System.Obsolete]

public class LuaParam : MonoBehaviour {

    public string objInfo;

    public Object[] objArr;







	void Start () {

		for(int i = 0; i < objArr.Length; i++)

        {

        }

	}

}

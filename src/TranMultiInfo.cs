/*
 * Returns this object's child positions in hierarchy order as a world-space path; reordering
 * children reorders the path, and no children give an empty array.
 */
using UnityEngine;

/// <summary>
/// 一组路径点：子节点按顺序就是路径
/// </summary>
[DisallowMultipleComponent]
public class TranMultiInfo : MonoBehaviour
{
    public Vector3[] GetMoveArr()
    {
        Vector3[] moveArr = new Vector3[transform.childCount];
        for (int i = 0; i < moveArr.Length; i++)
        {
            moveArr[i] = transform.GetChild(i).position;
        }
        return moveArr;
    }
}

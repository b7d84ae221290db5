/*
 * Builds a pool of world positions in Awake, taken from transArray when it has entries and
 * otherwise from this object's children. Positions are handed out in random order without repeats.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomPos : MonoBehaviour
{
    //放入物体随机摆放在一排固定位置上
    public Transform[] transArray = null;

    //未使用过的坐标
    private List<Vector3> noUseList = new List<Vector3>();

    void Awake()
    {
        if (transArray != null && transArray.Length > 0)
        {
            foreach (var im in transArray)
            {
                noUseList.Add(im.position);
            }
        }
        else
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                Transform child = this.transform.GetChild(i);
                noUseList.Add(child.position);
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public Vector3 GetPositionRondom()
    {
        int index = UnityEngine.Random.Range(0, noUseList.Count);
        Vector3 point = noUseList[index];
        // Removes the first equal value. With an empty pool, Range returns 0 and indexing throws
        // ArgumentOutOfRangeException.
        noUseList.Remove(point);
        return point;
    }

    public float GetYAngleRandom()
    {
        // Float Range includes both ends, so the angle is 0 to 90 degrees.
        float angle = UnityEngine.Random.Range(0, 90f);
        return angle;
    }
}

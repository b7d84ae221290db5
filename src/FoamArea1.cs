/*
 * Measures how much of a rectangle is covered by foam by splitting it into a 13×13 grid of cells.
 * Each added foam patch removes every remaining cell its rectangle overlaps, and coverage is the
 * share of the 169 cells removed. All rectangles lie in a reference transform's local X–Z plane,
 * and GetRelationRect builds them there. The class also keeps the foam transforms it is given and
 * destroys them on Reset.
 */
using System.Collections.Generic;
using UnityEngine;

internal class FoamArea1
{
    private static int blockNum = 13;
    /// <summary>
    /// Fixed at 169. GetCoverPercent assumes Init has built the full grid, so on an empty list it
    /// returns 1.
    /// </summary>
    private static int totalNum = blockNum * blockNum;

    public List<Rect> rectList = new List<Rect>();
    public List<Transform> foamList = new List<Transform>();

    public void Reset()
    {
        rectList.Clear();
        foreach (var item in foamList)
        {
            Object.Destroy(item.gameObject);
        }
        foamList.Clear();
    }

    public void AddRect(Transform tran, Rect area)
    {
        foamList.Add(tran);
        // 清除重叠的方块区域
        rectList.RemoveAll((Rect rect) =>
        {
            return area.Overlaps(rect);
        });
    }

    public float GetCoverPercent()
    {
        // Coverage is measured against the 169 cells that Init builds; for example, with 40 left,
        // coverage is 129/169, about 0.76.
        return (float)(totalNum - rectList.Count) / totalNum;
    }

    /// <summary>
    /// Takes the collider's world-space center into tran's local space. Each size axis is scaled by
    /// the ratio of the two lossy scales, so rotation between them is not taken into account. For
    /// example, size.x 2 at lossy x 3 against tran lossy x 1.5 gives a width of 4. Local X and Z
    /// become the rect's x and y.
    /// </summary>
    public static Rect GetRelationRect(BoxCollider boxCollider, Transform tran)
    {
        Vector3 totalCenter = boxCollider.transform.TransformPoint(boxCollider.center);
        Vector3 center = tran.InverseTransformPoint(totalCenter);
        Vector3 size = new Vector3(
            (boxCollider.transform.lossyScale.x * boxCollider.size.x) / tran.lossyScale.x,
            (boxCollider.transform.lossyScale.y * boxCollider.size.y) / tran.lossyScale.y,
            (boxCollider.transform.lossyScale.z * boxCollider.size.z) / tran.lossyScale.z
        );
        Rect rect = new Rect(center.x - size.x / 2, center.z - size.z / 2, size.x, size.z);
        return rect;
    }

    public void Init(Rect totalArea)
    {
        // Destroys any foam left from an earlier round before the grid is rebuilt.
        Reset();
        rectList.Clear();
        // 计算方块大小
        float tempWidth = totalArea.width / blockNum;
        float tempHeight = totalArea.height / blockNum;
        // 计算整个区域能划分多少个方块
        for (int row = 0; row < blockNum; row++)
        {
            for (int col = 0; col < blockNum; col++)
            {
                // Cells fill column by column within each row, and rows step along y (local Z).
                // For a 13×26 area each cell is 1×2.
                Rect rect = new Rect(totalArea.xMin + col * tempWidth, totalArea.yMin + row * tempHeight, tempWidth, tempHeight);
                rectList.Add(rect);
            }
        }
    }

    public void OnDrawGizmos(Transform tran)
    {
        foreach (var rect in rectList)
        {
            // The rect's y is mapped back onto local Z at height 0.
            Vector3 center = tran.TransformPoint(rect.center.x, 0, rect.center.y);
            Vector3 worldSize = new Vector3(tran.lossyScale.x * rect.width, 0, tran.lossyScale.z * rect.height);
            Gizmos.DrawWireCube(center, worldSize);
        }
    }
}

/*
 * Tracks which cells of a 13 by 13 grid are still uncovered and reports the share that foam has
 * covered. Init lays the grid, AddRect drops every cell that a foam rect overlaps, GetRelationRect
 * builds such rects from box colliders, and OnDrawGizmos outlines the cells that are left.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

class FoamArea
{
    static int blockNum = 13;
    static int totalNum = blockNum * blockNum;
    public List<Rect> rectList = new List<Rect>();
    public List<Transform> foamList = new List<Transform>();
    public FoamArea()
    {
    }

    public void Reset()
    {
        rectList.Clear();
        // Reset destroys the added foam objects rather than only forgetting them.
        foreach (Transform foam in foamList)
            GameObject.Destroy(foam.gameObject);
        foamList.Clear();
    }

    public void AddRect(Transform tran, Rect area)
    {
        foamList.Add(tran);
        // Overlaps counts only shared area, so a cell whose edge merely touches the rect stays in
        // the list.
        rectList.RemoveAll(rect => area.Overlaps(rect));
    }

    public float GetCoverPercent()
    {
        // Measured against the full 13x13 grid that Init builds.
        return (totalNum - rectList.Count) * 1.0f / totalNum;
    }

    public static Rect GetRelationRect(BoxCollider boxCollider, Transform tran)
    {
        //追踪物体org同方块坐标系的相对位置
        var trans = boxCollider.transform.TransformPoint(boxCollider.center);
        // The collider's center goes into tran's local space so the rect lines up with the grid
        // that Init built in that space.
        var pos = tran.InverseTransformPoint(trans);
        //相对大小
        var size = new Vector3(
            boxCollider.transform.lossyScale.x * boxCollider.size.x / tran.lossyScale.x,
            boxCollider.transform.lossyScale.y * boxCollider.size.y / tran.lossyScale.y,
            boxCollider.transform.lossyScale.z * boxCollider.size.z / tran.lossyScale.z
            );

        // Only x and z are kept. For example, a collider with size.x 2 on lossyScale.x 3, under a
        // tran with lossyScale.x 2, gives a width of 3.
        Rect rect = new Rect(pos.x - size.x / 2, pos.z - size.z / 2, size.x, size.z);
        return rect;
    }

    public void Init(Rect totalArea)
    {
        Reset();
        rectList.Clear();
        // A 26-unit-wide area gives cells 2 units wide.
        var ww = totalArea.width / blockNum;
        var hh = totalArea.height / blockNum;
        // Integer cell indices give exactly blockNum rows and blockNum columns.
        for (var iy = 0; iy < blockNum; iy++)
        {
            for (var ix = 0; ix < blockNum; ix++)
            {
                var rect = new Rect(totalArea.xMin + ix * ww, totalArea.yMin + iy * hh, ww, hh);
                rectList.Add(rect);
            }
        }
    }

    public void OnDrawGizmos(Transform tran)
    {
        foreach(Rect rect in rectList)
        {
            // Cells are drawn flat at local y 0 of tran.
            var pos = tran.TransformPoint(rect.center.x, 0, rect.center.y);
            var size = new Vector3(tran.lossyScale.x * rect.width, 0, tran.lossyScale.z * rect.height);
            Gizmos.DrawWireCube(pos, size);
        }
    }
}

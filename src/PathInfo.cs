/*
 * Draws a blue spline preview of a path in the editor through its PathPosInfo points. The spline
 * is rebuilt only when isDirty is set, when no spline exists yet, or when the number of points
 * changes. PathPosInfo sets isDirty when one of its points moves. GetPathArr returns the raw point
 * positions.
 */
using UnityEngine;

[DisallowMultipleComponent]
[System.Obsolete("使用 TranMultiInfo")]
public class PathInfo : MonoBehaviour
{
    LTSpline lpSpline;
    int pathNum;

    public PathPosInfo[] posInfoArr = new PathPosInfo[2];
    public bool isDirty = true;

    void OnDrawGizmos() 
    {
        // A rebuild is needed if the data was marked dirty, no spline exists, or points were added
        // or removed since the last build.
        bool oNeedRedraw = false;
        if(isDirty)
        {
            oNeedRedraw = true;
        }
        else if(lpSpline == null)
        {
            oNeedRedraw = true;
        }
        else if(pathNum != posInfoArr.Length)
        {
            oNeedRedraw = true;
        }

        #region 重绘定点数组
        if(oNeedRedraw)
        {
            bool bCanDraw = true;

            // 参考点数量限制
            if (bCanDraw && posInfoArr.Length < 2) 
            {
                bCanDraw = false;
            }

            // gizmos 画图前检查
            if (bCanDraw) 
            {
                for (int i = 0; i < posInfoArr.Length; i++) 
                {
                    // Unity's == treats destroyed objects as null, so a deleted point also blocks
                    // drawing.
                    if (posInfoArr[i] == null) 
                    {
                        bCanDraw = false;
                        break;
                    }
                }
            }

            // 检查参考点有不重复的
            if (bCanDraw) 
            {
                // If every point sits where the first one is, there is no curve, so drawing stays
                // off.
                bCanDraw = false;
                for (int i = 1; i < posInfoArr.Length; i++) 
                {
                    if (posInfoArr[0].transform.position != posInfoArr[i].transform.position) 
                    {
                        bCanDraw = true;
                        break;
                    }
                }
            }

            if (bCanDraw) {
                // LTSpline treats its first and last entries as control points, so the ends are
                // repeated; three points p0,p1,p2 give [p0,p0,p1,p2,p2].
                Vector3[] ptsArr = new Vector3[posInfoArr.Length + 2];
                ptsArr[0] = posInfoArr[0].transform.position;
                ptsArr[ptsArr.Length - 1] = posInfoArr[posInfoArr.Length - 1].transform.position;
                for (int i = 1; i <= ptsArr.Length - 2; i++) {
                    ptsArr[i] = posInfoArr[i - 1].transform.position;
                }
                lpSpline = new LTSpline(ptsArr);
                // Clearing isDirty and recording the count stops rebuilding on later gizmo passes.
                isDirty = false;
                pathNum = posInfoArr.Length;
            } else
                lpSpline = null;
        }
        #endregion

        #region 检查是否要删除原先的数据
        // Between rebuilds a point may be deleted, so the spline is dropped before it is drawn.
        if (lpSpline != null) {
            for (int i = 0; i < posInfoArr.Length; i++) 
            {
                if (posInfoArr[i] == null) 
                {
                    lpSpline = null;
                    break;
                }
            }
        }
        #endregion
        
        if (lpSpline != null && lpSpline.ptsAdj != null) 
        {
            lpSpline.drawGizmo(Color.blue);
            for (int i = 0; i < posInfoArr.Length; i++) 
            {
                Gizmos.color = Color.blue;
                Gizmos.DrawWireSphere(posInfoArr[i].transform.position, 0.1f);
            }
        }
        
    }

    /// <summary>
    /// Unlike the gizmo array, the ends are not repeated here, so n points give n positions.
    /// </summary>
    public Vector3[] GetPathArr()
    {
        Vector3[] ptsArr = new Vector3[posInfoArr.Length];
        for (int i = 0; i < posInfoArr.Length; i++) 
        {
            ptsArr[i] = posInfoArr[i].transform.position;
        }
        return ptsArr;
    }
}

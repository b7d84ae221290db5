/*
 * Draws an editor preview of a LeanTween spline through a list of transforms. OnDrawGizmos
 * rebuilds the spline only when it is marked dirty, is missing, or the point count differs from
 * pathNum. Before rebuilding, it checks that there are at least two points, that none is null and
 * that no two share a position. A selected SplinePosition child that moves sets isDirty.
 * GetPathArr returns the plain point positions.
 */
using UnityEngine;



public class SplineInfo : MonoBehaviour

{



    public Transform[] pathTran = new Transform[2];

    public Transform lookatTran;



    public float moveTime;

    [HideInInspector]

    public bool isDirty = false;



    LTSpline spline;

    /// <summary>
    /// Fixed at 4 here, so a path of any other length rebuilds the spline on every gizmo draw.
    /// </summary>
    int pathNum = 4;



    void OnDrawGizmos()

    {

        bool bDirty = false;

        if (isDirty == true)

        {

            bDirty = true;

        }

        else if (spline == null)

        {

            bDirty = true;

        }

        else if (pathNum != pathTran.Length)

        {

            bDirty = true;

        }



        if (bDirty == true)

        {

            bool isok = false;



            if (pathTran.Length >= 2)

            {

                isok = true;

                for (int i = 0; i < pathTran.Length; i++)

                {

                    if (pathTran[i] == null)

                    {

                        isok = false;

                        break;

                    }

                }



                for (int i = 0; i < pathTran.Length; i++)

                {

                    if (isok == false)

                    {

                        break;

                    }

                    Vector3 p1 = pathTran[i].position;

                    for (int j = i + 1; j < pathTran.Length; j++)

                    {

                        if (p1 == pathTran[j].position)

                        {

                            isok = false;

                        }

                    }



                }



            }



            if (isok == true)

            {

                // The end points are repeated: for A, B, C the array is A, A, B, C, C, so the
                // spline gets an extra point beyond each end.
                Vector3[] pathArr = new Vector3[pathTran.Length + 2];

                pathArr[0] = pathTran[0].position;

                pathArr[pathArr.Length - 1] = pathTran[pathTran.Length - 1].position;

                for (int i = 1; i <= pathArr.Length - 2; i++)

                {

                    pathArr[i] = pathTran[i - 1].position;

                }



                spline = new LTSpline(pathArr);

                isDirty = false;

            }

            else

            {

                // A failed check drops the spline, so nothing is drawn, and isDirty stays set so
                // the next draw tries again.
                spline = null;

            }



        }





        if (spline != null)

        {

            spline.drawGizmo(Color.blue);

            for (int i = 0; i < pathTran.Length; i++)

            {

                Gizmos.color = Color.blue;

                Gizmos.DrawWireSphere(pathTran[i].position, 0.1f);

            }



            if (lookatTran != null)

            {

                Gizmos.color = Color.red;

                Gizmos.DrawWireSphere(lookatTran.position, 0.5f);

            }



        }





    }



    /// <summary>
    /// Unlike the gizmo array, no ends are repeated: three transforms give three positions.
    /// </summary>
    public Vector3[] GetPathArr()

    {

        Vector3[] vArr = new Vector3[pathTran.Length];

        for (int i = 0; i < pathTran.Length; i++)

        {

            vArr[i] = pathTran[i].position;

        }

        return vArr;

    }

}

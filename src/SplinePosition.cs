/*
 * Flags the parent SplineInfo for a rebuild when this point moves while selected, and turns the
 * point to face lookatTran on each gizmo draw.
 */
using UnityEngine;



[DisallowMultipleComponent]

public class SplinePosition : MonoBehaviour

{

    SplineInfo splineInfo;



    public Transform lookatTran;

    private Vector3 oldPosition = Vector3.zero;



    void Start()

    {

        // Start runs only in play mode, so in the editor oldPosition begins at the origin, and the
        // first selection of a point elsewhere marks the spline dirty.
        oldPosition = transform.position;

    }



    private void OnDrawGizmosSelected()

    {

        if (splineInfo == null)

        {

            splineInfo = transform.parent.GetComponent<SplineInfo>();

        }



        if (oldPosition != this.transform.position && splineInfo != null)

        {

            oldPosition = transform.position;

            splineInfo.isDirty = true;

        }

    }



    void OnDrawGizmos()

    {

        if (lookatTran != null)

        {

            transform.LookAt(lookatTran);

        }

    }

}

/*
 * Marks its PathInfo dirty when this point moves while selected in the editor, so the spline
 * preview is rebuilt, and turns to face lookAtTran if one is set.
 */
using UnityEngine;

[DisallowMultipleComponent]
[System.Obsolete("使用 TranPosInfo")]
public class PathPosInfo : MonoBehaviour {
    public PathInfo pathInfo;
    public Transform lookAtTran;

    /// <summary>
    /// Start sets this only in play mode; in edit mode it begins at zero, so the first selected
    /// gizmo pass away from the origin marks the path dirty.
    /// </summary>
    Vector3 oldPos = Vector3.zero;

	void Start () {
        oldPos = transform.position;
    }
    
    void OnDrawGizmosSelected() {
        if (oldPos != transform.position && pathInfo != null) 
        {
            oldPos = transform.position;
            pathInfo.isDirty = true;
        }

        if (lookAtTran)
        {
            transform.LookAt(lookAtTran);
        }
    }
}

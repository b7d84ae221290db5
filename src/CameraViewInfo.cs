/*
 * Moves a target camera onto the pose and field of view of this object and hides a set of objects
 * while it is there, then puts the camera back later. LoadCameraInfo saves the camera's local
 * position, rotation, scale and field of view into one saved slot before overwriting them.
 * ResetCameraInfo writes that slot back, so each load should be followed by one reset before the
 * next load. The static helpers drive Camera.main, and SwitchSceneViewFromTo tweens it from one
 * view object to another.
 */
using System.Collections.Generic;
using UnityEngine;


public class CameraViewInfo : MonoBehaviour {

    /// <summary>
    /// Filled in Start from this object's own Camera. LoadCameraInfo reads its field of view, so
    /// this object needs a Camera and Start must have run first.
    /// </summary>
    [HideInInspector]
    public Camera camera;
    //辅助做屏蔽物体用
    public Transform[] hideTranArr;
    /// <summary>
    /// Objects found by name in SetHideList; they are hidden and shown together with hideTranArr.
    /// </summary>
    private List<Transform> hideList;
    public bool showItem;

    Vector3 oldPosition = Vector3.zero;
    Vector3 oldScale = Vector3.one;
    Quaternion oldRotation = Quaternion.identity;
    float oldFieldOfView = 1;
	// Use this for initialization
	void Start () {
        camera = GetComponent<Camera>();
	}

    public void LoadCameraInfo(Transform cameraTran)
     {
        oldPosition = cameraTran.localPosition;
        oldRotation = cameraTran.localRotation;
        oldScale = cameraTran.localScale;

        var camera = cameraTran.GetComponent<Camera>();
        oldFieldOfView = camera.fieldOfView;

        // This object's world pose is written into the camera's local fields, so the camera lands
        // exactly on it only when the camera has no parent or its parent is at identity.
        cameraTran.localPosition = transform.position;
        cameraTran.localRotation = transform.rotation;
        cameraTran.localScale = transform.lossyScale;
        camera.fieldOfView = this.camera.fieldOfView;

        HideTrans();
    }

    public void ResetCameraInfo(Transform cameraTran)
    {
        cameraTran.localPosition = oldPosition;
        cameraTran.localRotation = oldRotation;
        cameraTran.localScale = oldScale;

        var camera = cameraTran.GetComponent<Camera>();
        camera.fieldOfView = oldFieldOfView;

        ShowTrans();
    }

    /// <summary>
    /// In the editor, selecting this object hides or shows the listed objects according to
    /// showItem.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        if (showItem)
            ShowTrans();
        else
            HideTrans();
    }

    public void HideTrans()
    {
        // hideTranArr is iterated without a null check, so it must be assigned. Null entries and a
        // null hideList are skipped.
        foreach (var tran in hideTranArr)
        {
            if(tran!=null)
                tran.gameObject.SetActive(false);
        }

        if(hideList!=null)
        {
            foreach(var tran in hideList)
            {
                if (tran != null)
                    tran.gameObject.SetActive(false);
            }
        }
    }

    public void ShowTrans()
    {
        foreach (var tran in hideTranArr)
        {
            if (tran != null)
                tran.gameObject.SetActive(true);
        }

        if (hideList != null)
        {
            foreach (var tran in hideList)
            {
                if (tran != null)
                    tran.gameObject.SetActive(true);
            }
        }
    }

    public void SetHideList(List<string> list)
    {
        if (list == null || list.Count == 0)
            return;

        // The list is built only once: while hideList holds any entry, later calls are ignored.
        // GameObject.Find matches active objects only, so names of inactive or missing objects are
        // dropped. If none match, the list stays empty and the next call tries again.
        if(hideList == null || hideList.Count < 1)
        {
            hideList = new List<Transform>();
            foreach(var v in list)
            {
                if (string.IsNullOrEmpty(v))
                    continue;

                var gm = GameObject.Find(v);
                if(gm != null)
                {
                    hideList.Add(gm.transform);
                }
            }
        }
    }

    public static void SwitchSceneView(CameraViewInfo viewInfo)
    {
        viewInfo.LoadCameraInfo(Camera.main.transform);
    }

    public static void ResetSceneView(CameraViewInfo viewInfo)
    {
        viewInfo.ResetCameraInfo(Camera.main.transform);
    }

    /// <summary>
    /// Snaps Camera.main onto from, then over time seconds tweens its local position and rotation
    /// toward to's local values and its field of view from from's to to's. When the rotation tween
    /// ends, ResetSceneView(from) returns the camera to its pose from before the switch and shows
    /// from's objects. SwitchSceneView(to) then saves that pose and snaps onto to, so a later
    /// ResetSceneView(to) restores the original view.
    /// </summary>
    public static void SwitchSceneViewFromTo(CameraViewInfo from, CameraViewInfo to, float time=5f)
    {
        SwitchSceneView(from);
        LTDescr descr = (LTDescr)LeanTween.moveLocal(Camera.main.gameObject, to.transform.localPosition, time).setOnStart(() =>
        {
            to.HideTrans();
        });

        LeanTween.rotate(Camera.main.gameObject, to.transform.localRotation.eulerAngles, time).setOnComplete(() =>
        {
            ResetSceneView(from);
            SwitchSceneView(to);

        });

        var fromCamera = from.GetComponent<Camera>();
        var toCamera = to.GetComponent<Camera>();

        var fromFoV = fromCamera.fieldOfView;
        var toFoV = toCamera.fieldOfView;
        LeanTween.value(fromFoV, toFoV, time).setOnUpdate((float v3) =>
        {
            Camera.main.fieldOfView = v3;
        });

    }
}

/*
 * Places the shared home-scene camera at a random viewpoint around this object. Awake records each
 * candidate transform's local position and this object's local rotation. Init puts those recorded
 * values back, picks one candidate, moves the camera to it and aims both the camera and the
 * candidate at this object.
 */
using UnityEngine;

public class LookAtInfo : MonoBehaviour
{
    public Transform[] cameraTranArr;
    [HideInInspector] public Transform cameraTran;

    private Vector3[] localPositionArr;
    private Quaternion localRotation;

    public float upAngle = 30f;
    public float downAngle = 30f;

    //-------------------------------------------------
    
    //初始化
    public void Init()
    {
        // Init relies on Awake having filled localPositionArr, matched by index to cameraTranArr.
        for (int i = 0; i < cameraTranArr.Length; i++)
        {
            cameraTranArr[i].localPosition = localPositionArr[i];
        }
        transform.localRotation = localRotation;

        // The int overload of Random.Range excludes its upper bound, so with three candidates
        // index is 0, 1 or 2.
        int index = UnityEngine.Random.Range(0, cameraTranArr.Length);
        cameraTran = cameraTranArr[index];
        HomeSceneCamera.Instance.transform.position = cameraTran.position;
        HomeSceneCamera.Instance.transform.LookAt(transform);
        // The chosen candidate is turned as well, so its forward also points at this object.
        cameraTran.LookAt(transform);
    }

    //-------------------------------------------------

    void Awake()
    {
        localPositionArr = new Vector3[cameraTranArr.Length];
        for (int i = 0; i < cameraTranArr.Length; i++)
        {
            localPositionArr[i] = cameraTranArr[i].localPosition;
        }

        localRotation = transform.localRotation;
    }
    
}

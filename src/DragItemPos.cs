/*
 * Tags a draggable with the name of its slot, which DragItemCom looks up under the target. It also
 * holds a placement transform whose world position, rotation and local scale are snapshotted in
 * Awake. ForceSetMeshAndMat copies this object's TrashMutiSelect index onto the one under
 * targetTransform.
 */
using UnityEngine;

/// <summary>
/// 拖动物的位置 标签值
/// </summary>
public class DragItemPos : MonoBehaviour
{
    public string posname = null;//位置name
    public Transform targetTransform = null;//放的位置
    public Vector3 targetOriPos = Vector3.zero;
    public Quaternion targetOriRotation;
    public Vector3 targetOriScale;
    public Transform worldTargetTransform = null;//真正的放置位置，二级箱子前面树的位置

    private void Awake()
    {
        // Without a targetTransform, the snapshot fields keep their defaults.
        if (targetTransform != null)
        {
            this.targetOriPos = this.targetTransform.position;
            this.targetOriRotation = this.targetTransform.rotation;
            this.targetOriScale = this.targetTransform.localScale;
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

    public void ForceSetMeshAndMat()
    {
        if (targetTransform != null)
        {
            TrashMutiSelect tms = this.gameObject.GetComponentInChildren<TrashMutiSelect>();
            TrashMutiSelect ttms = targetTransform.gameObject.GetComponentInChildren<TrashMutiSelect>();
            if (ttms)
            {
                ttms.ForceSelectMesh(tms.getIndex());
                ttms.ForceSelectMat(tms.getIndex());
            }
        }
    }
}

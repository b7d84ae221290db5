/*
 * Orbits this object around sum, by default its parent, by _angle degrees per frame about the
 * world axis _dir.
 */
using UnityEngine;

public class CloudRotate : MonoBehaviour
{
    public Transform sum = null;
    public float _angle = 1f;
    public Vector3 _dir = Vector3.forward;

    void Awake()
    {
        if (sum == null)
        {
            sum = this.transform.parent;
        }
    }

    void Update()
    {
        if (sum == null)
        {
            return;
        }
        this.transform.RotateAround(sum.position, _dir, _angle);
    }
}

/*
 * Lets the player drag root across surfaces in dragSurfaceMask while the grabbed point stays under
 * the pointer, clamping the result to the world bounds of an optional BoxCollider. Pressing starts
 * the looping dragSound and the "donghua" animation, turns off gravity on this object's Rigidbody
 * and plays the particles; releasing reverses each of these. The sound is also stopped when the
 * object is disabled or destroyed.
 */
using UnityEngine;
using com.ootii.Messages;
using UnityEngine.EventSystems;

public class DragableObject : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public GameObject root;
    public LayerMask dragSurfaceMask;

    public LayerMask blockMask;

    public string dragSound;

    public Animator animator;

    public ParticleSystem mParticleSystem;
    public BoxCollider boxCollider;

    private Vector3 maxV3;
    private Vector3 minV3;

    void Start()
    {
        // Replaces whatever blockMask was set in the Inspector.
        blockMask = LayerMask.GetMask(new string[] { "KeTingInteractLayer" });
        if(boxCollider !=null)
        {
            // Bounds are read once, in world space, so moving or resizing the collider later does
            // not change the clamp.
            var b = boxCollider.bounds;
            maxV3 = b.max;
            minV3 = b.min;
        }
    }

    void Update()
    {

    }

    private Vector2 offset;
    private bool blocked = false;
    public void OnBeginDrag(PointerEventData eventData)
    {
        Vector3 objScreenpos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // Screen-space offset from the pointer to the object's centre: an object at (500,300) and
        // a pointer at (480,310) give (20,-10), so a later pointer at (600,400) casts from
        // (620,390).
        offset = new Vector2(objScreenpos.x, objScreenpos.y) - eventData.position;
        MoveTool(eventData);
    }

    private void MoveTool(PointerEventData eventData)
    {
        if (!blocked)
        {
            var ray = Camera.main.ScreenPointToRay(eventData.position + offset);
            RaycastHit hit;
            // A hit on the block layer anywhere along the ray cancels this step and leaves root
            // where it was.
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, blockMask.value))
            {
                return;
            }
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, dragSurfaceMask.value))
            {
                float x = hit.point.x;
                float z = hit.point.z;

                if (boxCollider != null)
                {
                    // Each axis is clamped on its own, so a point beyond a corner is pulled to
                    // that corner.
                    if (x > maxV3.x)
                    {
                        x = maxV3.x;
                    }
                    else if (x < minV3.x)
                    {
                        x = minV3.x;
                    }
                    if (z > maxV3.z)
                    {
                        z = maxV3.z;
                    }
                    else if (z < minV3.z)
                    {
                        z = minV3.z;
                    }
                }


                // Height is kept; only X and Z follow the pointer.
                root.transform.position = new Vector3(x, root.transform.position.y, z);
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        MoveTool(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    void OnDisable()
    {
        if (!string.IsNullOrEmpty(dragSound))
        {
            EffectSound.StopSound(dragSound);
        }
    }

    void OnDestroy()
    {
        if (!string.IsNullOrEmpty(dragSound))
        {
            EffectSound.StopSound(dragSound);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The animation and the sound start only when dragSound is set.
        if (!string.IsNullOrEmpty(dragSound))
        {
            if (animator != null)
            {
                animator.Play("donghua");
            }
            EffectSound.PlaySound(dragSound, true);
        }

        var rigid = GetComponent<Rigidbody>();
        if (rigid)
        {
            // Gravity is off while held and is restored on release.
            rigid.useGravity = false;
        }

        if (mParticleSystem != null)
        {
            mParticleSystem.Play();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!string.IsNullOrEmpty(dragSound))
        {
            if (animator != null)
            {
                animator.Play("normal");
            }
            EffectSound.StopSound(dragSound);
        }

        var rigid = GetComponent<Rigidbody>();
        if (rigid)
        {
            rigid.useGravity = true;
        }

        if (mParticleSystem != null)
        {
            mParticleSystem.Stop();
        }
    }
}

/*
 * Plays a one-shot collection sequence on start. It sets its own local height and yaw, waits one
 * second and plays the "donghua" animation. After a further 0.8 s it moves trashs to
 * collectedTransform over one second, then calls TrashsCollected on this object and its ancestors.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using com.ootii.Messages;

public class CollectTrashs : MonoBehaviour, IPointerClickHandler
{
    public GameObject trashs;
    public Transform collectedTransform;

    private bool collected = false;
    private Animator animator;

    void Start()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, 0.02f, transform.localPosition.z);
        transform.localRotation = Quaternion.Euler(0f, 217.416f, 0f);
        animator = GetComponent<Animator>();

        LeanTween.delayedCall(1f, ()=> {
            if (!collected)
            {
                collected = true;
                animator.Play("donghua");
                LeanTween.move(trashs, collectedTransform.position, 1f).setOnComplete(()=>{
                    // DontRequireReceiver means nothing is reported when no component up the
                    // hierarchy defines TrashsCollected.
                    SendMessageUpwards("TrashsCollected", SendMessageOptions.DontRequireReceiver);
                }).setDelay(0.8f);
            }
        });
    }
    private int step = 0;

    void Update()
    {
        return;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        return;
    }
}

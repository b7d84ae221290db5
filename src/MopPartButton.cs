/*
 * Lets a UI image be dragged to spawn a prefab copy that follows the pointer across the Default
 * layer. On release, if the copy's MopPart child is caught, the copy is destroyed and assembly
 * success is reported upward. Otherwise the copy tweens back to the start point, is destroyed, and
 * the image reappears. Parents are told about start, end and success through SendMessageUpwards
 * without needing a receiver.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MopPartButton : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject prefab;

    private GameObject mopPart;

    private RawImage image;

    private int dragLayerMask;

    /// <summary>
    /// Cleared after the first raycast hit and never set again, so startPosition keeps the very
    /// first drag's hit point for every later return.
    /// </summary>
    private bool start = true;

    /// <summary>
    /// True while the return tween runs. OnDrag and OnEndDrag ignore input until it completes.
    /// </summary>
    private bool backing = false;

    private Vector3 startPosition;

    // Use this for initialization
    void Start()
    {
        dragLayerMask = LayerMask.GetMask("Default");
        image = GetComponent<RawImage>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (prefab != null)
        {
            mopPart = Instantiate(prefab);
            // The copy takes the prefab's name so that MopPart's name comparison can match a
            // target that shares it.
            mopPart.name = prefab.name;
            image.enabled = false;
            mopPart.transform.parent = null;
            Move(eventData);
            SendMessageUpwards("MopPartStartDrag", gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Move(PointerEventData eventData)
    {
        // If the ray misses the Default layer, the copy stays where it was on the last hit.
        Ray ray = RectTransformUtility.ScreenPointToRay(Camera.main, eventData.position);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, Mathf.Infinity, dragLayerMask))
        {
            mopPart.transform.position = hit.point;

            if (start)
            {
                startPosition = hit.point;
                start = false;
            }
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (mopPart != null && !backing)
        {
            Move(eventData);
        }
    }

    void ReturnStart()
    {
        // On completion, the copy is destroyed and the button image is restored.
        LeanTween.move(mopPart, startPosition, 0.5f).setOnComplete(() =>
        {
            Destroy(mopPart);
            image.enabled = true;
            backing = false;
        });
        backing = true;
    }

    public void EnableImage()
    {
        image.enabled = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (mopPart != null && !backing)
        {
            // GetComponentInChildren also searches the copy's root. The prefab needs a MopPart
            // somewhere in it.
            MopPart part = mopPart.GetComponentInChildren<MopPart>();
            if (part.caught)
            {
                Destroy(mopPart);
                SendMessageUpwards("MopPartAssemblyOk", gameObject, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                SendMessageUpwards("MopPartEndDrag", gameObject, SendMessageOptions.DontRequireReceiver);
                ReturnStart();
            }
        }
    }
}

/*
 * A UI trash icon that spawns a 3D copy of its prefab when dragged and moves it over the DragLayer
 * surface under the pointer. On release, if the copy's Trash component reports it caught, the copy
 * is destroyed and TrashDestroyed goes up the hierarchy with the prefab. Otherwise the copy tweens
 * back to where the drag began and the icon shows again. The backing flag blocks all drag handling
 * while that return tween runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TrashButton : MonoBehaviour
    , IBeginDragHandler            // 鼠标Down拖动
    , IDragHandler                 // 鼠标拖动中
    , IEndDragHandler              // 鼠标Up抬起
{

    [HideInInspector]
    public GameObject prefab = null;

    [HideInInspector]
    public GarbageClassificationTask task = null;

    int  dragLayerMask;
    int interactLayerMask;

    GameObject trash;
    RawImage image;


    Vector3 startPosition;
    /// <summary>
    /// True while the return tween runs; every drag handler ignores input until the tween's
    /// completion callback clears it.
    /// </summary>
    bool backing = false;

    bool correct = false;

    /// <summary>
    /// While true, the next DragLayer hit becomes the return target, so startPosition is the first
    /// drag point, not the icon's place. Only CheckTrash sets it back to true.
    /// </summary>
    bool start = true;


    void Start()
    {
        dragLayerMask = LayerMask.GetMask("DragLayer");
        interactLayerMask = LayerMask.GetMask("InteractLayer");

        image = GetComponent<RawImage>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// 拖动开始
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (prefab != null && !backing)
        {
            trash = Instantiate(prefab);
            trash.name = "trash";


            // The icon stays hidden while its 3D copy is dragged, and reappears only after a
            // return tween.
            image.enabled = false;

            trash.transform.parent = null;
            Move(eventData);
        }
    }

    private void Move(PointerEventData eventData)
    {
        Ray ray = RectTransformUtility.ScreenPointToRay(Camera.main, eventData.position);

        RaycastHit hit;

        // Only hits on DragLayer move the copy; if the ray misses, the copy stays where it was.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, dragLayerMask))
        {
            trash.transform.position = hit.point;

            if(start)
            {
                startPosition = hit.point;
                start = false;
            }
        }
    }

    /// <summary>
    /// 正在拖动
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (trash != null && !backing)
        {
            Move(eventData);
        }
    }

    /// <summary>
    /// Raycasts on InteractLayer for an Ashbin. A matching recycle value sets correct; a mismatch
    /// sends the copy back and lets the next drag record a new start point.
    /// </summary>
    private void CheckTrash(PointerEventData eventData)
    {
        Ray ray = RectTransformUtility.ScreenPointToRay(Camera.main, eventData.position);

        RaycastHit hit;

        if(Physics.Raycast(ray, out hit, Mathf.Infinity, interactLayerMask))
        {
            Ashbin ashbin = hit.collider.GetComponent<Ashbin>();

            if(ashbin != null)
            {
                Trash t = trash.GetComponent<Trash>();

                if(ashbin.recycle == t.recycle)
                {
                    correct = true;
                }
                else
                {
                    ReturnStart();
                    start = true;
                }
            }
        }
    }

    private void ReturnStart()
    {
        // The copy is destroyed and the icon shown only when the half-second tween completes.
        // backing is set right after the tween starts, so drag events during it are ignored.
        LeanTween.move(trash, startPosition, 0.5f).setOnComplete(()=>
        {
            Destroy(trash);
            image.enabled = true;

            backing = false;
        });

        backing = true;
    }

    public void EnableImage()
    {
        image.enabled = true;
    }

    /// <summary>
    /// 拖动结束
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (trash != null && !backing)
        {
            Trash t = trash.GetComponent<Trash>();

            // The spawned prefab must carry a Trash component, or this read fails.
            if (t.caught == true)
            {
                Destroy(trash);

                SendMessageUpwards("TrashDestroyed", prefab, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                ReturnStart();
            }
        }
    }
    
}

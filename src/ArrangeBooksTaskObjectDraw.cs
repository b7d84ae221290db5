/*
 * Lets the player drag a book over a surface with the pointer and drop it onto a bookshelf.
 * Pointer down freezes the rigidbody and records the start position and time. Dragging moves the
 * book to the raycast hit point; over a named shelf collider it also turns the book and flags
 * which kind of slot it is aiming for. Pointer up restores physics, throws the book with the drag
 * velocity and, if a flag is set, snaps the book into the first empty slot. Placement ghosts show
 * only until the first book of each size is placed, because those flags are static and shared by
 * every book.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ArrangeBooksTaskObjectDraw : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IEndDragHandler
{
    private Vector3 upPointer;

    private Vector3 downPointer;

    private float upTimer;

    private float downTimer;

    private LayerMask layerMask;

    private Rigidbody rigid;

    private ArrangeBooksTaskInfo taskInfo;

    //拖拽物体在书架图片上
    private bool isPlace;

    private bool isPlaceBig;

    private string shuGuiOne = "shugui_01";

    private string shuGuiTwo = "shugui_02";

    /// <summary>
    /// Shared by every book instance: it is cleared once any small book is placed, and after that
    /// the small ghost no longer appears when a drag starts.
    /// </summary>
    private static bool x_Book = true;

    private static bool d_Book = true;

    void Start()
    {
        layerMask = LayerInfo.DragLayerMask;
        taskInfo = ArrangeBooksTaskInfo.Instance;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {

        // A name ending in "Big" shows the big ghost. Otherwise the first two of the last three
        // characters are checked, so "Book_03" gives "_0" and shows the small ghost.
        string strNum = transform.name.Substring(transform.name.Length - 3, 3);

        string strBook = transform.name.Substring(transform.name.Length - 3, 2);

        if (strNum == "Big" && d_Book)
        {
            taskInfo.bigBookGhost.SetActive(true);
        }else if(strBook=="_0" && x_Book)
        {
            taskInfo.xiaoBookGhost.SetActive(true);

        }
    }


    public void OnDrag(PointerEventData eventData)
    {
        RayDetectionMove(eventData);
        RayDetectionRotate(eventData);
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        if (taskInfo.bigBookGhost.activeSelf || taskInfo.xiaoBookGhost.activeSelf)
        {
            taskInfo.xiaoBookGhost.SetActive(false);
            taskInfo.bigBookGhost.SetActive(false);
        }
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        rigid = GetComponent<Rigidbody>();
        rigid.useGravity = false;
        rigid.isKinematic = true;
        rigid.constraints = RigidbodyConstraints.FreezePosition;
        rigid.constraints = RigidbodyConstraints.FreezeRotation;

        // The start position and real time are recorded here so that pointer up can turn the drag
        // into a throw velocity.
        upPointer = transform.position;

        upTimer = Time.realtimeSinceStartup;

        RayDetectionMove(eventData);
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        downPointer = transform.position;

        downTimer = Time.realtimeSinceStartup;

        rigid.constraints = RigidbodyConstraints.None;

        rigid.useGravity = true;
        rigid.isKinematic = false;
        // The velocity change is displacement divided by held time, scaled by 0.3 on y and 0.5 on
        // z, with x left at zero: rising 1 unit in 0.5 s gives an upward change of 0.6.
        rigid.AddForce(0, (downPointer - upPointer).y / (downTimer - upTimer) * 0.3f,

            (downPointer - upPointer).z / (downTimer - upTimer) * 0.5f, ForceMode.VelocityChange);

        // The small-shelf flag counts only for names without "Big", while the big-shelf flag
        // places any book into a big slot.
        if (isPlace && !transform.name.Contains("Big"))
        {
            PlaceSmallBookGoToBookrack(transform);
            isPlace = false;
        }
        else if (isPlaceBig)
        {
            PlaceAllBookGoToBookrack(transform);
            isPlaceBig = false;
        }

        // The task counts as tidied once the first child of the task info object has no children
        // left.
        if (taskInfo.transform.GetChild(0).GetChildCount() <= 0)
        {
            taskInfo.isTidyOver = true;
        }
    }

    private void RayDetectionMove(PointerEventData eventDate)
    {
        Ray ray = Camera.main.ScreenPointToRay(eventDate.position);

        RaycastHit hitInfo;

        if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, layerMask))
        {
            float x =hitInfo.point.x;

            float y = hitInfo.point.y;

            float z =hitInfo.point.z;

            // Keeps the book at least 0.1 above the hit surface's origin height, so a hit below
            // 0.1 is raised to 0.1.
            if (y < 0.1)
            {
                y = 0.1f;
            }

            transform.position =new Vector3(x, y, z);
        }
    }

    private void RayDetectionRotate(PointerEventData eventDate)
    {
        Ray ray = Camera.main.ScreenPointToRay(eventDate.position);

        RaycastHit hitInfo;

        // Colliders other than the three named shelves leave the placement flags as they were
        // after the last shelf hit.
        if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, LayerInfo.InteractLayerMask))
        {
            if (hitInfo.collider.name == shuGuiOne)
            {
                transform.eulerAngles = new Vector3(-90, 0, 180);
                isPlace = true;
                isPlaceBig = false;
            }
            else if (hitInfo.collider.name == shuGuiTwo)
            {
                transform.eulerAngles = new Vector3(-90, 0, 180);
                isPlace = false;
                isPlaceBig = true;
            }
            else if (hitInfo.collider.name == "shugui_03")
            {
                isPlace = false;
                isPlaceBig = false;
            }
        }
    }

    //放置小书
    void PlaceSmallBookGoToBookrack(Transform tra)
    {
        // Takes the first slot with no child; if every slot is filled, nothing happens and the
        // book stays loose under physics.
        for (int i = 0; i < taskInfo.booksPutPosition.Length; i++)
        {
            if (taskInfo.booksPutPosition[i].GetChildCount() <= 0)
            {
                var audio = SoundName.CreateAudioClip(SoundName.taskbooksound_ok);
                AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
                tra.SetParent(taskInfo.booksPutPosition[i]);
                tra.GetComponent<Rigidbody>().isKinematic = true;
                tra.localPosition = Vector3.zero;
                tra.localScale = Vector3.one;
                tra.gameObject.layer = LayerInfo.DefaultLayerMask;
                x_Book = false;
                return;
            }
        }
    }

    //放置大书
    void PlaceAllBookGoToBookrack(Transform tra)
    {
        // Works like the small-book placement but over the big slots, and clears the shared
        // big-ghost flag.
        for (int i = 0; i < taskInfo.booksBigPutPosition.Length; i++)
        {
            if (taskInfo.booksBigPutPosition[i].GetChildCount() <= 0)
            {
                var audio = SoundName.CreateAudioClip(SoundName.taskbooksound_ok);
                AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
                tra.SetParent(taskInfo.booksBigPutPosition[i]);
                tra.GetComponent<Rigidbody>().isKinematic = true;
                tra.localPosition = Vector3.zero;
                tra.localScale = Vector3.one;
                tra.gameObject.layer = LayerInfo.DefaultLayerMask;
                d_Book = false;
                return;
            }
        }
    }
}

/*
 * Draggable fruit tile for the fruit bag. In the bag grid it shows a name and a count. Dragging
 * spawns a copy under the bag root and lowers the count. The drop then replaces a fruit already on
 * the plate, fills an empty plate slot, or slides the copy back and restores the count. Tiles
 * placed on the plate are flagged isInPlate, ignore drags, and act as drop targets that pulse
 * while hovered. Each successful drop saves through FriutsManager and sends FRIUT_MOVE_TO_PLATE
 * carrying the copy and its slot index.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIFriutItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    Transform myParent;
    public Text textName;
    public Text textCount;
    public RawImage rawImage;
    /// <summary>
    /// The open bag's transform; drag copies are parented here.
    /// </summary>
    private Transform tempParent;

    /// <summary>
    /// Added in Awake; its blocksRaycasts is switched off during a drag so that pointerEnter
    /// reports what lies under the pointer.
    /// </summary>
    private CanvasGroup cg;
    private RectTransform rt;
    private Vector3 newPosition;

    private Friut friut;
    /// <summary>
    /// The plate object, assigned by the bag; dropping here fills an empty slot.
    /// </summary>
    [HideInInspector]
    public GameObject mTargetObject;
    /// <summary>
    /// True for tiles sitting on the plate; such tiles skip every drag handler.
    /// </summary>
    [HideInInspector]
    public bool isInPlate = false;
    /// <summary>
    /// Plate slot data of a plate tile, read by a dragged tile dropped onto it.
    /// </summary>
    [HideInInspector]
    private FriutDataForPlate fruitDataPlate;

    /// <summary>
    /// Bag count data for this fruit; drags lower it and failed drops raise it again.
    /// </summary>
    private FriutData friutdata;
    private GameObject cloneObject;

    /// <summary>
    /// The hover pulse that is running; while it is non-null no new pulse starts, and its
    /// completion clears it.
    /// </summary>
    private LTDescr descr;

    void Awake()
    {
        cg = gameObject.AddComponent<CanvasGroup>();
        rt = GetComponent<RectTransform>();
        // UIFriutsBag.Instance must already be set when a tile wakes.
        tempParent = UIFriutsBag.Instance.transform;
    }

    void Start()
    {

    }

    void Update()
    {

    }


    public void SetFriut(Friut _friut)
    {
        friut = _friut;
        textName.text = friut.name;
        friutdata = FriutsManager.Instance.GetFriutData(_friut);
        textCount.text = friutdata.count + string.Empty;

        // An empty tile loses every raycast target, so it can no longer receive drag events.
        if (friutdata.count <= 0)
        {
            RemoveRaycast(transform);
        }
    }

    /// <summary>
    /// Turns the tile into a plate tile. Raycasts are removed from all of its images and then
    /// restored on the root Image only, so pointerEnter resolves to the object that holds this
    /// component.
    /// </summary>
    public void SetFriutForPlate(Friut _friut, FriutDataForPlate _friutdataplate)
    {
        friut = _friut;
        textName.gameObject.SetActive(false);
        textCount.gameObject.SetActive(false);
        isInPlate = true;
        RemoveRaycast(transform);
        this.gameObject.GetComponent<Image>().raycastTarget = true;
        fruitDataPlate = _friutdataplate;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (isInPlate)
        {
            return;
        }

        //copy新的克隆体
        cloneObject = CloneSelf();
        //当前拖动的个数发生变化，所以重新刷新UI
        friutdata.DecCount();
        RefreshData();

        //存储元素未拖动前的父物体。
        myParent = transform.parent;
        //1.让拖动元素不要在射线阻挡范围内，也就是说拖动的过程中不会被占胆。
        cg.blocksRaycasts = false;
    }

    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        if (isInPlate)
        {
            return;
        }

        // Projects the mouse position onto this tile's plane and moves the copy there.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, Input.mousePosition, eventData.enterEventCamera, out newPosition);
        cloneObject.transform.position = newPosition;


        if (descr == null)
        {
            GameObject enterWorldObj = eventData.pointerEnter;
            UIFriutItem enterObj = enterWorldObj != null ? enterWorldObj.GetComponent<UIFriutItem>() : null;
            if (enterObj != null)
            {
                if (enterObj.isInPlate)
                {
                    // Pulses to 1.2 times the scale and back once over 0.5 seconds, e.g. 1 to 1.2
                    // to 1.
                    Vector3 scaleBig = enterObj.transform.localScale * 1.2f;
                    descr = LeanTween.scale(enterObj.gameObject, scaleBig, 0.5f).setLoopPingPong(1).setOnComplete(() =>
                    {
                        descr = null;
                    });
                }
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (isInPlate)
        {
            return;
        }

        GameObject enerterObj = eventData.pointerEnter;
        UIFriutItem enterObj = enerterObj != null ? enerterObj.GetComponent<UIFriutItem>() : null;
        if (enterObj != null && enterObj.isInPlate)
        {
            // The first drop branch replaces the hovered plate fruit, then reads back the updated
            // data for its slot.
            PlateManager.Instance.ReplaceFruitByPosIndex(friut, enterObj.fruitDataPlate);
            int posIndex = enterObj.fruitDataPlate.posIndex;

            FriutDataForPlate dataplate = PlateManager.Instance.GetDataByIndex(posIndex);
            // The copy becomes the new plate tile under the plate object.
            cloneObject.transform.SetParent(mTargetObject.transform);
            cloneObject.GetComponent<UIFriutItem>().SetFriutForPlate(friut, dataplate);
            FriutsManager.Instance.SaveLocalFriut();
            // Dropping the last fruit leaves the bag tile undraggable.
            if (friutdata.count <= 0)
            {
                RemoveRaycast(transform);
            }
            // Removes the replaced plate tile; the new copy takes its slot.
            Destroy(enerterObj);
            descr = null;
            MessageDispatcher.SendMessageData(Events.FRIUT_MOVE_TO_PLATE, new object[] { cloneObject, posIndex });
        }
        else if (enerterObj == mTargetObject && !PlateManager.Instance.CheckPlateIsFull())
        {
            // Second branch: a drop on the plate itself with a free slot takes the empty position.
            int posIndex = PlateManager.Instance.GetEmptyPos();
            PlateManager.Instance.AddFriut(friut, posIndex);
            fruitDataPlate = PlateManager.Instance.GetDataByIndex(posIndex);
            Debug.Log(enerterObj.name);
            cloneObject.transform.SetParent(enerterObj.transform);
            cloneObject.GetComponent<UIFriutItem>().SetFriutForPlate(friut, fruitDataPlate);
            FriutsManager.Instance.SaveLocalFriut();
            if (friutdata.count <= 0)
            {
                RemoveRaycast(transform);
            }
            descr = null;
            MessageDispatcher.SendMessageData(Events.FRIUT_MOVE_TO_PLATE, new object[] { cloneObject, posIndex });
        }
        else
        {
            // No valid target: the copy slides back to the tile over 0.2 seconds, is destroyed,
            // and the count is restored.
            LeanTween.move(cloneObject, transform.position, 0.2f).setOnComplete(() =>
            {
                if (cloneObject != null)
                {
                    Destroy(cloneObject);
                    cloneObject = null;
                }
                friutdata.AddCount();
                RefreshData();
            });
        }
        //3.让拖动元素恢复射线接收。
        cg.blocksRaycasts = true;
    }

    private void RefreshData()
    {
        textCount.text = friutdata.count + string.Empty;
    }

    private GameObject CloneSelf()
    {
        // Passing true keeps the world position, so the copy starts exactly over the tile; its
        // raycasts are off so it never becomes pointerEnter itself.
        GameObject go = GameObject.Instantiate(gameObject, tempParent, true);
        RemoveRaycast(go.transform);
        UIFriutItem comp = go.GetComponent<UIFriutItem>();
        comp.textCount.text = string.Empty;
        return go;
    }

    /// <summary>
    /// GetComponentsInChildren includes the object itself but skips inactive children.
    /// </summary>
    private void RemoveRaycast(Transform trans)
    {
        Image[] images = trans.GetComponentsInChildren<Image>();
        foreach (Image img in images)
        {
            img.raycastTarget = false;
        }
        RawImage[] rimages = trans.GetComponentsInChildren<RawImage>();
        foreach (RawImage img in rimages)
        {
            img.raycastTarget = false;
        }
    }


    public void SetRawImageTexture(RenderTexture texture)
    {
        rawImage.texture = texture;
    }
}

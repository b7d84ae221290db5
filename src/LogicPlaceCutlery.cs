/*
 * Lets the player drag each CutleryInterface found under the plate onto the slot for its type, and
 * reports when none are left. Start gives every item begin, drag and end handlers. While an item
 * is dragged it is rescaled to its slot's world scale, drawn through a top camera that Awake sets
 * up to match the main camera, and moved to the point where the pointer's ray hits. A drop on the
 * right collider parents and stacks the item there and removes it from cutleryList; any other drop
 * restores its position and scale. Update raises handleSuccess once cutleryList is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using CHUTI;
using UnityEngine.EventSystems;

public class LogicPlaceCutlery : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static LogicPlaceCutlery Instance = null;

    [HideInInspector]
    public bool handleSuccess = false;
    [HideInInspector]
    public List<CutleryInterface> cutleryList = new List<CutleryInterface>();

    private ScrubCutleryTaskInfo scrubInfo;
    private CutleryInterface dragCutlery;
    private Vector3 oldCutleryPos = Vector3.zero;
    private Vector3 oldCutleryScale = Vector3.one;
    private Vector3 newCutleryScale = Vector3.one;
    /// <summary>
    /// The plate, bowl and chopstick counters give the slot of the next accepted drop of that type,
    /// and each increases after the drop.
    /// </summary>
    private int panZiIdx;//盘子索引
    private int shaoZiIdx;//勺子索引
    private int wanIdx;//碗索引
    private int kuaiZiIdx; // 筷子索引
    private Camera topCamer;

    private void Awake()
    {
        Instance = this;
        scrubInfo = ScrubCutleryTaskInfo.Instance;
        topCamer = scrubInfo.transform.Find("TopCamera").GetComponent<Camera>();
        topCamer.enabled = false;
        // Copies the main camera's pose and projection so items drawn by the top camera line up
        // with the scene; the camera stays disabled until a drag begins.
        topCamer.transform.position = Camera.main.transform.position;
        topCamer.transform.rotation = Camera.main.transform.rotation;
        topCamer.transform.localScale = ScaleAction.GetLocalEndScale(topCamer.transform, Camera.main.transform.lossyScale);
        topCamer.orthographic = false;
        topCamer.fieldOfView = Camera.main.fieldOfView;
        topCamer.nearClipPlane = Camera.main.nearClipPlane;
        topCamer.farClipPlane = Camera.main.farClipPlane;
    }

    private void Start()
    {
        // ！修改为 碰撞体 射线监测
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);

        // Only items under plateTran at Start are registered.
        CutleryInterface[] tempArr = scrubInfo.plateTran.GetComponentsInChildren<CutleryInterface>();
        foreach (var item in tempArr)
        {
            cutleryList.Add(item);
            item.SetDragHandler(OnBeginDragCutlery,OnDragCutlery,OnEndDragCutlery);
        }
    }

    private void OnDestroy()
    {
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        Instance = null;
    }

    private void Update()
    {
        if (!handleSuccess)
        {
            if (cutleryList.Count == 0)
            {
                handleSuccess = true;
            }
        }
    }

    /// <summary>
    /// Sets the layer on each child of obj, leaving obj itself and any child named Foams unchanged.
    /// </summary>
    private void SetCutleryLayer(GameObject obj, int layer)
    {
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject child = obj.transform.GetChild(i).gameObject;
            if (child.name != "Foams")
            {
                Utility.SetLayer(child, layer, true);
            }
        }
    }

    #region Drag事件处理

    public void OnBeginDragCutlery(GameObject obj, PointerEventData data, GameObject interObj)
    {
        dragCutlery = obj.GetComponent<CutleryInterface>();
        oldCutleryPos = dragCutlery.transform.position;
        oldCutleryScale = dragCutlery.transform.localScale;
        if (dragCutlery.cutleryType == CutleryType.PanZi)
        {
            // While dragged, the item takes its slot's world scale; chopsticks use the first
            // chopstick slot.
            newCutleryScale = ScaleAction.GetLocalEndScale(dragCutlery.transform, scrubInfo.placePanZiTran.lossyScale);
        }
        else if (dragCutlery.cutleryType == CutleryType.Wan)
        {
            newCutleryScale = ScaleAction.GetLocalEndScale(dragCutlery.transform, scrubInfo.placeWanTran.lossyScale);
        }
        else if(dragCutlery.cutleryType==CutleryType.KuaiZi)
        {
            newCutleryScale = ScaleAction.GetLocalEndScale(dragCutlery.transform, scrubInfo.placeKuaiZiTranArr[0].lossyScale);
        }
        else if (dragCutlery.cutleryType == CutleryType.ShaoZi)
        {
            newCutleryScale = ScaleAction.GetLocalEndScale(dragCutlery.transform, scrubInfo.placeShaoZiTran.lossyScale);
        }
        dragCutlery.transform.localScale = newCutleryScale;
        topCamer.enabled = true;
        // While the drag lasts, the top camera draws the item on its own layer.
        SetCutleryLayer(dragCutlery.gameObject, LayerInfo.TopCameraLayer);
    }

    public void OnDragCutlery(GameObject obj, PointerEventData data, GameObject interObj)
    {
        // ！修改为 碰撞体 射线监测        
        Ray ray = Camera.main.ScreenPointToRay(data.position);
        RaycastHit hitInfo;
        // The item follows only when the ray hits DragLayerMask; otherwise it stays at its last
        // point.
        if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
        {
            dragCutlery.transform.position = hitInfo.point;
        }
    }

    public void OnEndDragCutlery(GameObject obj, PointerEventData data, GameObject interObj)
    {
        topCamer.enabled = false;
        SetCutleryLayer(dragCutlery.gameObject, LayerInfo.ClearUpLayer);
        bool isInAnPlaceTran = false;
        // ！修改为 碰撞体 射线监测        
        Ray ray = Camera.main.ScreenPointToRay(data.position);
        RaycastHit hitInfo;
        // A drop counts only when the ray under the pointer hits the collider that is the parent
        // of this type's slot transform.
        if (Physics.Raycast(ray, out hitInfo, Camera.main.farClipPlane, (int)LayerInfo.UI3dLayerMask))
        {
            if(dragCutlery.cutleryType == CutleryType.PanZi)
            {
                if(hitInfo.collider.transform == scrubInfo.placePanZiTran.parent)
                {
                    isInAnPlaceTran = true;
                }
            }
            else if(dragCutlery.cutleryType== CutleryType.Wan)
            {
                if (hitInfo.collider.transform == scrubInfo.placeWanTran.parent)
                {
                    isInAnPlaceTran = true;
                }
            }
            else if(dragCutlery.cutleryType == CutleryType.KuaiZi)
            {
                if(hitInfo.collider.transform == scrubInfo.placeKuaiZiTranArr[0].parent)
                {
                    isInAnPlaceTran = true;
                }
            }
            else if(dragCutlery.cutleryType==CutleryType.ShaoZi)
            {
                if (hitInfo.collider.transform == scrubInfo.placeShaoZiTran.parent)
                {
                    isInAnPlaceTran = true;
                }
            }
        }

        if (isInAnPlaceTran)
        {
            dragCutlery.SetDragHandler(null,null,null);
			// The accepted item loses its handlers and leaves cutleryList, and that list emptying
			// is what sets handleSuccess.
			cutleryList.Remove(dragCutlery);
            
			if (dragCutlery.cutleryType==CutleryType.PanZi)
			{
				EffectSound.PlaySound(SoundName.taskscrub_pz,false);

				dragCutlery.transform.SetParent(hitInfo.collider.transform);
				// Plates stack upward: the accepted plate with index n sits at the slot's y plus n
				// * placePanZiHeight, so the third plate (n = 2) with a height of 0.02 is raised
				// by 0.04.
				dragCutlery.transform.localPosition = new Vector3(scrubInfo.placePanZiTran.localPosition.x, scrubInfo.placePanZiTran.localPosition.y+panZiIdx* scrubInfo.placePanZiHeight, scrubInfo.placePanZiTran.localPosition.z);
				dragCutlery.transform.localRotation = scrubInfo.placePanZiTran.localRotation;
				dragCutlery.transform.localScale = scrubInfo.placePanZiTran.localScale;
				panZiIdx++;

			}else if(dragCutlery.cutleryType==CutleryType.Wan)
			{
				EffectSound.PlaySound(SoundName.taskscrub_wan,false);

				dragCutlery.transform.SetParent(hitInfo.collider.transform);
				// Bowls stack the same way, using placeWanHeight.
				dragCutlery.transform.localPosition = new Vector3(scrubInfo.placeWanTran.localPosition.x, scrubInfo.placeWanTran.localPosition.y + wanIdx * scrubInfo.placeWanHeight, scrubInfo.placeWanTran.localPosition.z);
				dragCutlery.transform.localRotation = scrubInfo.placeWanTran.localRotation;
				dragCutlery.transform.localScale = scrubInfo.placeWanTran.localScale;
				wanIdx++;
			}
            else if(dragCutlery.cutleryType==CutleryType.KuaiZi)
            {
                EffectSound.PlaySound(SoundName.taskscrub_kz, false);

                dragCutlery.transform.SetParent(hitInfo.collider.transform);
                // Each chopstick takes the next entry of placeKuaiZiTranArr, so the array needs
                // one entry per chopstick.
                dragCutlery.transform.localPosition = scrubInfo.placeKuaiZiTranArr[kuaiZiIdx].localPosition;
                dragCutlery.transform.localRotation = scrubInfo.placeKuaiZiTranArr[kuaiZiIdx].localRotation;
                dragCutlery.transform.localScale = scrubInfo.placeKuaiZiTranArr[kuaiZiIdx].localScale;
                kuaiZiIdx++;
            }
			else if(dragCutlery.cutleryType==CutleryType.ShaoZi)
			{
				EffectSound.PlaySound(SoundName.taskscrub_sz,false);

				dragCutlery.transform.SetParent(hitInfo.collider.transform);
				// The spoon takes its single slot's local position, rotation and scale.
				dragCutlery.transform.localPosition = scrubInfo.placeShaoZiTran.localPosition;
				dragCutlery.transform.localRotation = scrubInfo.placeShaoZiTran.localRotation;
				dragCutlery.transform.localScale = scrubInfo.placeShaoZiTran.localScale;
			}

			// 重置盘子
			dragCutlery = null;
            oldCutleryPos = Vector3.zero;
        }
        else
        {
            // Rejected drop: the item returns to the position and scale saved when the drag began.
            dragCutlery.transform.position= oldCutleryPos;
            dragCutlery.transform.localScale = oldCutleryScale;
        } 
    }
    #endregion
}

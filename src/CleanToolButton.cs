/*
 * Lets the player drag a tool out of a UI image. Starting a drag spawns a toolPrefab instance,
 * each drag event places it where a ray through the pointer hits the Default layer, and ending the
 * drag destroys it and shows the image again; the image stays hidden while the instance exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CleanToolButton : MonoBehaviour, IBeginDragHandler, IDragHandler ,IEndDragHandler {

    public GameObject toolPrefab;
    private GameObject tool;

    private int layer;

    private RawImage image;

	void Start () {
        layer = LayerMask.GetMask(new string[] { "Default" });
        image = GetComponent<RawImage>();
    }
	
	void Update () {
	
	}

    public void OnBeginDrag(PointerEventData eventData)
    {

        tool = Instantiate(toolPrefab);
        tool.name = "cleantool";

        MoveTool(eventData);
        image.enabled = false;
    }

    private void MoveTool(PointerEventData eventData)
    {
        var ray = RectTransformUtility.ScreenPointToRay(Camera.main, eventData.position);
        RaycastHit hit;
        // If the ray hits nothing, the tool keeps its last position; right after spawning, that is
        // the prefab's own position.
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, layer))
        {
            tool.transform.position = hit.point;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        MoveTool(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Destroy(tool);
        tool = null;
        image.enabled = true;
    }

    void OnDestroy()
    {
        // Removes the spawned tool if this button is destroyed mid-drag.
        if (tool != null)
        {
            Destroy(tool);
        }
    }
}

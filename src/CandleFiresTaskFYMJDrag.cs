/*
 * Drag handler on the mask once CandleFiresTaskDrag adds it: the mask follows the pointer at
 * constant camera depth, and over _fangyanLayer it runs the same character swap as Item3.
 * Releasing always tweens it back to fangyanmianju_fixedPoint.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using LuaFramework;

public class CandleFiresTaskFYMJDrag:MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    CandleFiresTaskInfo candleFiresInfo;
    private void Awake()
    {
        candleFiresInfo = CandleFiresTaskInfo.Instance;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {

    }

    public void OnDrag(PointerEventData eventData)
    {

        Vector3 done12 = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 schedmove = new Vector3(Input.mousePosition.x, Input.mousePosition.y, done12.z);
        Vector3 objectPos = Camera.main.ScreenToWorldPoint(schedmove);
        transform.position = objectPos;

        Ray ray = Camera.main.ScreenPointToRay(eventData.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.InteractLayerMask))
        {
            // The swap deactivates drag_FYMJ, the object CandleFiresTaskDrag adds this component
            // to, which ends its further drag events; isClodeEff and isPutOk are both set.
            if (hit.collider.name == candleFiresInfo._fangyanLayer.name)
            {
                candleFiresInfo.isClodeEff = true;
                candleFiresInfo.DATOU_HUO.SetActive(false);
                candleFiresInfo.DATOU_HUO_RUN.SetActive(true);
                candleFiresInfo._FangYanMianJu.gameObject.SetActive(false);
                candleFiresInfo.drag_FYMJ.gameObject.SetActive(false);
                candleFiresInfo.DATOU_HUO_RUN.GetComponent<Animator>().Play(DaTouErZiAnim.Run);
                LeanTween.move(candleFiresInfo.DATOU_HUO_RUN, candleFiresInfo.spline_Path2.transform.GetChild(2), 2f);
                candleFiresInfo.isPutOk = true;
            }
        }
    
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        LeanTween.move(candleFiresInfo.drag_FYMJ.gameObject, candleFiresInfo.fangyanmianju_fixedPoint, 0.5f);
    }
}

/*
 * Drag handler for the toolbar items Item1, Item2 and Item3, each tied by its GameObject name to
 * one scene tool in the shared CandleFiresTaskInfo: drag_ST, drag_MHQ and drag_FYMJ. Beginning a
 * drag snaps the tool to its drag point, moves all tools to layer 11 and slides the toolbar to its
 * start point. Dragging keeps the tool under the pointer and raycasts every frame. Item1 or Item2
 * over the stay area is tweened to its stay point, plays its effect and sound, then parks at its
 * fixed point. Item3 over the smoke area swaps DATOU_HUO for DATOU_HUO_RUN. Each success sets
 * isPutOk.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using LuaFramework;
using System;

public class CandleFiresTaskDrag:MonoBehaviour,IDragHandler,IBeginDragHandler,IEndDragHandler
{

    CandleFiresTaskInfo candleFiresInfo;
     Transform currentTra;
    /// <summary>
    /// Stays true until Item1 or Item2 reaches the stay area; after that OnDrag ignores the pointer
    /// and OnEndDrag no longer resets the tool. Item3 never clears it.
    /// </summary>
    bool isGo = true;
    /// <summary>
    /// Makes the DATOU_HUO sequence in OnBeginDrag run only on the first drag of Item3.
    /// </summary>
    bool isItem3 = true;
    private void Awake()
    {
        candleFiresInfo = CandleFiresTaskInfo.Instance;

    }
    /// <summary>
    /// Picks the scene tool this item drives from its own name; any other name leaves currentTra
    /// null.
    /// </summary>
    private void Start()
    {
        if (transform.name == "Item1")
        {
            currentTra = candleFiresInfo.drag_ST;
        }
        else if(transform.name == "Item2")
        {
            currentTra = candleFiresInfo.drag_MHQ;
        }
        else if (transform.name == "Item3")
        {
            currentTra = candleFiresInfo.drag_FYMJ;
        }
    }
    /// <summary>
    /// The tool is first placed at its item's drag point, so the camera depth OnDrag keeps comes
    /// from there and not from where the tool was parked.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (transform.name == "Item1")
        {
            currentTra.position = candleFiresInfo.darg_STPoint.transform.position;
        }
        else if (transform.name == "Item2")
        {
            currentTra.position = candleFiresInfo.darg_MHQPoint.transform.position;
        }
        else if (transform.name == "Item3")
        {
            currentTra.position = candleFiresInfo.darg_FYMJPoint.transform.position;
        }
        _OnSetLayer(11);
        LeanTween.move(candleFiresInfo.toolUI, candleFiresInfo.startPoint.localPosition, 1);
        // First Item3 drag only: shows the smoke effect, runs DATOU_HUO from child 0 to child 2 of
        // spline_Path1 in 1.5 s, turns it to 37.1 degrees in 0.5 s, then crossfades its animation
        // and sets _fangyanLayer to layer 11.
        if (transform.name == "Item3"&&isItem3)
        {
            isItem3 = false;
            candleFiresInfo._fangDingNongYan_Eff.SetActive(true);
            candleFiresInfo.DATOU_HUO.transform.position = candleFiresInfo.spline_Path1.transform.GetChild(0).position;
            candleFiresInfo.DATOU_HUO.transform.eulerAngles = new Vector3(0,90,0);
            candleFiresInfo.DATOU_HUO.SetActive(true);
            candleFiresInfo.DATOU_HUO.GetComponent<Animator>().Play(DaTouErZiAnim.Run);
            LeanTween.move(candleFiresInfo.DATOU_HUO, candleFiresInfo.spline_Path1.transform.GetChild(2), 1.5f).setOnComplete(()=> {
                LeanTween.rotateY(candleFiresInfo.DATOU_HUO, 37.1f, 0.5f).setOnComplete(() => {
                    candleFiresInfo.DATOU_HUO.GetComponent<Animator>().CrossFade(DaTouErZiAnim.DaiJiZhaYan, 0.2f);
                    candleFiresInfo._fangyanLayer.layer = 11;
                });
            });
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isGo)
        {
            // Keeps the tool at its current distance from the camera: its screen depth is reused
            // with the pointer's x and y, so a tool 5 units in front of the camera stays 5 units
            // away while sliding under the pointer.
            Vector3 done12 = Camera.main.WorldToScreenPoint(currentTra.position);
            Vector3 schedmove = new Vector3(Input.mousePosition.x, Input.mousePosition.y, done12.z);
            Vector3 objectPos = Camera.main.ScreenToWorldPoint(schedmove);
            currentTra.position = objectPos;

            Ray ray = Camera.main.ScreenPointToRay(eventData.position);
            RaycastHit hit;
            // Hits are told apart by collider name, so any other collider in the mask with the
            // same name as the stay or smoke object would take the same branch.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.InteractLayerMask))
            {
                if (hit.collider.name == candleFiresInfo._toolStayLayer.name)
                {
                    if (transform.name == "Item1")
                    {
                        isGo = false;
                        // Locks the bucket out of further dragging, tilts it, then hands it to
                        // _OnSetDrag; the callback levels it, sends it to its fixed point, hides
                        // children 2 and 3, sets isPutOk and drops all layers back to 0.
                        LeanTween.rotateX(candleFiresInfo.drag_ST.gameObject, -35.7f, 0.4f);
                        _OnSetDrag(candleFiresInfo.drag_ST.gameObject, candleFiresInfo.tool_STPos,candleFiresInfo.drag_ST.transform.GetChild(2).gameObject,SoundName.shuiTongDaoShui, () => {
                            LeanTween.rotateX(candleFiresInfo.drag_ST.gameObject, 0f, 0.3f);
                            LeanTween.move(candleFiresInfo.drag_ST.gameObject, candleFiresInfo.shuitong_fixedPoint, 1);
                            candleFiresInfo.drag_ST.transform.GetChild(2).gameObject.SetActive(false);
                            candleFiresInfo.drag_ST.transform.GetChild(3).gameObject.SetActive(false);
                            candleFiresInfo.isPutOk = true;
                            _OnSetLayer(0);
                        });
                    }
                    else if (transform.name == "Item2")
                    {
                        isGo = false;
                        LeanTween.rotateZ(candleFiresInfo.drag_MHQ.gameObject, -19.6f, 0.4f);
                        _OnSetDrag(candleFiresInfo.drag_MHQ.gameObject,candleFiresInfo.tool_MSQPos, candleFiresInfo.drag_MHQ.transform.GetChild(2).gameObject,SoundName.mieHuoQi, () => {
                            LeanTween.rotateZ(candleFiresInfo.drag_MHQ.gameObject, 0f, 0.3f);
                            LeanTween.move(candleFiresInfo.drag_MHQ.gameObject, candleFiresInfo.miehuoqi_fixedPoint, 1);
                            candleFiresInfo.drag_MHQ.transform.GetChild(2).gameObject.SetActive(false);
                            candleFiresInfo.isPutOk = true;
                            _OnSetLayer(0);
                        });
                    }
                }else if (hit.collider.name == candleFiresInfo._fangyanLayer.name)
                {
                    // The mask does not clear isGo, so this branch runs on every drag frame while
                    // the pointer stays over the smoke area; it hides DATOU_HUO and both mask
                    // objects and runs DATOU_HUO_RUN to child 2 of spline_Path2 in 2 s.
                    if (transform.name == "Item3")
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
        }
       
    }

    /// <summary>
    /// Item1 or Item2 released away from the stay area goes back to the world origin, the toolbar
    /// slides to its end point with a bounce and layers return to 0; once applied (isGo false)
    /// nothing is undone.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (isGo)
        {
            if (transform.name == "Item1" || transform.name == "Item2")
            {
                currentTra.position = Vector3.zero;
                LeanTween.move(candleFiresInfo.toolUI, candleFiresInfo.endPoint.localPosition, 1).setEase(LeanTweenType.easeInOutBounce);
                _OnSetLayer(0);
            }
        }
        // Item3 always ends by tweening the mask to its fixed point and then adding
        // CandleFiresTaskFYMJDrag to it, so later drags act on the mask in the scene; the stay
        // area is switched off.
        if (transform.name == "Item3")
        {
            LeanTween.move(candleFiresInfo.drag_FYMJ.gameObject, candleFiresInfo.fangyanmianju_fixedPoint, 0.5f).setOnComplete(()=> {
                candleFiresInfo.drag_FYMJ.gameObject.AddComponent<CandleFiresTaskFYMJDrag>();
            });
            candleFiresInfo._toolStayLayer.SetActive(false);
        }
    }
    /// <summary>
    /// Sets the layer on each tool root, its children and grandchildren, and on the stay area;
    /// objects three or more levels down keep their layer. Called with 11 when a drag starts and 0
    /// when it ends or a tool finishes.
    /// </summary>
    public void _OnSetLayer(int layerIndex = 0)
    {
        candleFiresInfo.drag_ST.gameObject.layer = layerIndex;
        for (int i = 0; i < candleFiresInfo.drag_ST.childCount; i++)
        {
            candleFiresInfo.drag_ST.GetChild(i).gameObject.layer = layerIndex;
            for(int j =0;j < candleFiresInfo.drag_ST.GetChild(i).childCount; j++)
            {
                candleFiresInfo.drag_ST.GetChild(i).GetChild(j).gameObject.layer = layerIndex;
            }
        }

        candleFiresInfo.drag_MHQ.gameObject.layer = layerIndex;
        for (int i = 0; i < candleFiresInfo.drag_MHQ.childCount; i++)
        {
            candleFiresInfo.drag_MHQ.GetChild(i).gameObject.layer = layerIndex;
            for (int j = 0; j < candleFiresInfo.drag_MHQ.GetChild(i).childCount; j++)
            {
                candleFiresInfo.drag_MHQ.GetChild(i).GetChild(j).gameObject.layer = layerIndex;
            }
        }


        candleFiresInfo.drag_FYMJ.gameObject.layer = layerIndex;
        for (int i = 0; i < candleFiresInfo.drag_FYMJ.childCount; i++)
        {
            candleFiresInfo.drag_FYMJ.GetChild(i).gameObject.layer = layerIndex;
            for (int j = 0; j < candleFiresInfo.drag_FYMJ.GetChild(i).childCount; j++)
            {
                candleFiresInfo.drag_FYMJ.GetChild(i).GetChild(j).gameObject.layer = layerIndex;
            }
        }
        candleFiresInfo._toolStayLayer.layer = layerIndex;
     
    }
    /// <summary>
    /// Tweens the tool to toolTra over 0.5 s; at 0.4 s shows toolEff and plays audioClip, and 3.5 s
    /// later (3.9 s after the call) hides _chuangBian_Eff and _changEff, stops the AudioSource on
    /// the info object and runs methed.
    /// </summary>
    public void _OnSetDrag(GameObject toolName, Transform toolTra,GameObject toolEff,string audioClip,Action methed)
    {
        LeanTween.move(toolName, toolTra, 0.5f);
        LeanTween.delayedCall(0.4f, () => {
            toolEff.SetActive(true);
            TaskMethod.GetInstance().Z_AudioSourcePlay(audioClip);
            LeanTween.delayedCall(3.5f, () => {
                candleFiresInfo._chuangBian_Eff.SetActive(false);
                candleFiresInfo._changEff.SetActive(false);
                candleFiresInfo.gameObject.GetComponent<AudioSource>().Stop();
                methed();
            });
           
        });
    }
    
}

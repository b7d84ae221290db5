/*
 * Lets the player drag one basket item (a garment, or a whole basket) with the pointer and drop it
 * on a target. Awake fixes the item's category from its parent's name and records its start
 * position. While dragging, the item follows the cursor at a constant depth, and its children are
 * moved off the raycast path. On release, a raycast from the drop point either runs a
 * category-specific callback, when it hits the expected trigger, or tweens the item back. The
 * shared DoTheLaundryTaskInfo decides the mode. IsSingleGood files single garments into basket
 * triggers and counts them in _index. IsOverallGood drops a whole basket on the washing machine
 * and records which machine objects come next.
 */
using UnityEngine;
using UnityEngine.EventSystems;


    public class DoTheLaundryTaskDraw:MonoBehaviour,IDragHandler,IEndDragHandler,IBeginDragHandler{

    /// <summary>
    /// Read once in Awake, so DoTheLaundryTaskInfo's Awake must already have set Instance by then.
    /// </summary>
    private DoTheLaundryTaskInfo m_TaskInfo;
    /// <summary>
    /// World position captured at Awake; a missed drop tweens the item back here, and a successful
    /// drop does not update it.
    /// </summary>
    private Vector3 m_CurrentTra;
    private Transform m_TargetTra;
    /// <summary>
    /// Left at its default value, briefs (0), when the parent's name matches none of the switch
    /// cases.
    /// </summary>
    private LanZiNumber m_CurrentObj;

    void Awake()
    {
        m_TaskInfo = DoTheLaundryTaskInfo.Instance;
        m_CurrentTra = transform.position;
        switch (transform.parent.name)
        {
            case "NK":
                m_CurrentObj = LanZiNumber.briefs;
                break;
            case "SS":
                m_CurrentObj = LanZiNumber.dark;
                break;
            case "QS":
                m_CurrentObj = LanZiNumber.tint;
                break;
        }
    }

    #region===>拖拽的三个方法    
    public void OnBeginDrag(PointerEventData eventData)
    {
        
        try
        {
            // Plays the pick-up sound before any highlighting.
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_DianJi);
            //添加拖拽效果
            if (m_TaskInfo.IsSingleGood)
            {
                // Plays the category's basket animation and moves that basket's trigger to layer
                // 12.
                m_TaskInfo.ScaleZoom(m_CurrentObj, true); 
            }
            //拖拽时防止射线挡住
            for (int i = 0; i < transform.childCount; i++)
            {
                // Children go to layer 11 so the drop raycast passes through the dragged item to
                // what lies beneath it; OnEndDrag puts them back on layer 0 after 0.2 s.
                transform.GetChild(i).gameObject.layer = 11;    
            }
        }
        catch (System.Exception)
        {
            throw;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        try
        {
            // Projects the item to screen space only to get its depth. The cursor is then
            // converted back to world space at that same depth, so the item slides in a plane
            // parallel to the screen. This uses Input.mousePosition rather than
            // eventData.position.
            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
            Vector3 worldPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z);
            Vector3 currentPos = Camera.main.ScreenToWorldPoint(worldPos);

            transform.position = currentPos;
            //添加拖拽效果
            if (m_TaskInfo.IsSingleGood)
            {
                // Called on every drag event, so the target basket keeps its highlight for the
                // whole drag.
                m_TaskInfo.ScaleZoom(m_CurrentObj); 
            }
        }
        catch (System.Exception)
        {
            throw;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        try
        {
            // Single mode: each category is raycast against its own basket trigger, with its own
            // callback to file the garment.
            if (m_TaskInfo.IsSingleGood)
            {
                if (m_CurrentObj == LanZiNumber.briefs)
                {
                    _ControlGoodsMethod(eventData, m_CurrentTra, m_TaskInfo.tri_Neiku, _BriefsLogicMethod);
                }
                else if (m_CurrentObj == LanZiNumber.dark)
                {
                    _ControlGoodsMethod(eventData, m_CurrentTra, m_TaskInfo.tri_Shense, _DarkColorLogicMethod);
                }
                else if (m_CurrentObj == LanZiNumber.tint)
                {
                    _ControlGoodsMethod(eventData, m_CurrentTra, m_TaskInfo.tri_Qianse, _TintColorLogicMethod);
                }
                //透视管理
                m_TaskInfo.tri_Neiku.layer=0;
                m_TaskInfo.tri_Qianse.layer=0;
                m_TaskInfo.tri_Shense.layer = 0;
            }
            // Not an else-if, so if both mode flags are set, the same drop is handled twice.
            if (m_TaskInfo.IsOverallGood)
            {
                if (m_CurrentObj == LanZiNumber.briefs)
                {
                    // Whole-basket drop on the machine pivot. The basket's clothes are hidden and
                    // the machine's are shown. Index pairs are briefs 0/3, dark 2/5 and tint 1/4.
                    // The callback records the machine drag objects, the matching trigger and this
                    // basket's object for later steps.
                    _ControlGoodsMethod(eventData, m_CurrentTra, m_TaskInfo.tri_XYJ_Pivot, gameObject =>
                    {
                        m_TaskInfo.lz_YiFuGroup[0].SetActive(false);
                        m_TaskInfo.xyj_YiFuGroup[0].SetActive(true);
                        m_TaskInfo.xiyijiDragObj_J = m_TaskInfo.xyj_YiFuGroup[3];
                        m_TaskInfo.xiyijiDragObj_Z = m_TaskInfo.xyj_YiFuGroup[0];
                        m_TaskInfo.xiyijiTrigger = m_TaskInfo.tri_Neiku;
                        m_TaskInfo.kep = m_TaskInfo.good_LanZi_nk.gameObject;
                        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangXiYiJi);
                    });
                }
                else if (m_CurrentObj == LanZiNumber.dark)
                {
                    _ControlGoodsMethod(eventData, m_CurrentTra, m_TaskInfo.tri_XYJ_Pivot, gameObject =>
                    {
                        m_TaskInfo.lz_YiFuGroup[2].SetActive(false);
                        m_TaskInfo.xyj_YiFuGroup[2].SetActive(true);
                        m_TaskInfo.xiyijiDragObj_J = m_TaskInfo.xyj_YiFuGroup[5];
                        m_TaskInfo.xiyijiDragObj_Z = m_TaskInfo.xyj_YiFuGroup[2];
                        m_TaskInfo.xiyijiTrigger = m_TaskInfo.tri_Shense;
                        m_TaskInfo.kep = m_TaskInfo.good_LanZi_ss.gameObject;
                        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangXiYiJi);
                    });
                }
                else if (m_CurrentObj == LanZiNumber.tint)
                {
                    _ControlGoodsMethod(eventData, m_CurrentTra, m_TaskInfo.tri_XYJ_Pivot, gameObject =>
                    {
                        m_TaskInfo.lz_YiFuGroup[1].SetActive(false);
                        m_TaskInfo.xyj_YiFuGroup[1].SetActive(true);
                        m_TaskInfo.xiyijiDragObj_J = m_TaskInfo.xyj_YiFuGroup[4];
                        m_TaskInfo.xiyijiDragObj_Z = m_TaskInfo.xyj_YiFuGroup[1];
                        m_TaskInfo.xiyijiTrigger = m_TaskInfo.tri_Qianse;
                        m_TaskInfo.kep =m_TaskInfo.good_LanZi_qs.gameObject;
                        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangXiYiJi);
                    });
                }
            }

            // Children return to layer 0 after 0.2 s, the same length as the return tween.
            LeanTween.delayedCall(0.2f, () =>
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).gameObject.layer = 0;    
                }
            });
        }
        catch (System.Exception)
        {
            throw;
        }
    }
    #endregion

    #region===>拖拽方法
    /// <summary>
    /// 拖拽的控制代码-->默认帮送衣服到规定位置
    /// </summary>
    //相机射线
    private void _ControlGoodsMethod(PointerEventData eventData, Vector3 initialObj, GameObject triggerObj, SingleMethodAction act)
    { 
        // The ray starts at the drop's screen point and only tests colliders in
        // InteractTaskLayerMask. A hit counts when the collider's name equals the trigger's name;
        // object identity is not checked. On success the item is not moved and the callback
        // receives this item's gameObject. A miss, or a hit on any other name, tweens the item
        // back to initialObj over 0.2 s.
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, (int) LayerInfo.InteractTaskLayerMask))
        {
            if (hit.collider.name == triggerObj.name)
            {
                act(gameObject);
                return;
            }
            else
            {
                LeanTween.move(gameObject, initialObj, 0.2f);
            }
        }
        else
        {
            LeanTween.move(gameObject, initialObj, 0.2f);
        }
    }

    /// <summary>
    /// Briefs use slots 6 and 7 of currentDrawGoods and targetPointGoods, paired by index. A name
    /// match hides the source, shows the target and adds one to _index. If no name matches, nothing
    /// happens, and the item stays where it was dropped because no return tween was started.
    /// </summary>
    private void _BriefsLogicMethod(GameObject obj)
    {
        if (obj.name == m_TaskInfo.currentDrawGoods[6].name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
            m_TaskInfo.currentDrawGoods[6].SetActive(false);
            m_TaskInfo.targetPointGoods[6].SetActive(true);
            m_TaskInfo._index += 1;

        }
        else if (obj.name == m_TaskInfo.currentDrawGoods[7].name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
            m_TaskInfo.currentDrawGoods[7].SetActive(false);
            m_TaskInfo.targetPointGoods[7].SetActive(true);
            m_TaskInfo._index += 1;

        }
    }

    /// <summary>
    /// Dark garments use slots 3–5, handled the same way as the briefs.
    /// </summary>
    private void _DarkColorLogicMethod(GameObject obj)
    {
        if (obj.name == m_TaskInfo.currentDrawGoods[3].name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
            m_TaskInfo.currentDrawGoods[3].SetActive(false);
            m_TaskInfo.targetPointGoods[3].SetActive(true);
            m_TaskInfo._index += 1;
        }
        else if (obj.name == m_TaskInfo.currentDrawGoods[4].name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
            m_TaskInfo.currentDrawGoods[4].SetActive(false);
            m_TaskInfo.targetPointGoods[4].SetActive(true);
            m_TaskInfo._index += 1;
        }
        else if (obj.name == m_TaskInfo.currentDrawGoods[5].name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
            m_TaskInfo.currentDrawGoods[5].SetActive(false);
            m_TaskInfo.targetPointGoods[5].SetActive(true);
            m_TaskInfo._index += 1;
        }
    }

    /// <summary>
    /// Light garments use slots 0–2, so the shared arrays need at least 8 entries.
    /// </summary>
    private void _TintColorLogicMethod(GameObject obj)
    {
        if (obj.name == m_TaskInfo.currentDrawGoods[0].name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
            m_TaskInfo.currentDrawGoods[0].SetActive(false);
            m_TaskInfo.targetPointGoods[0].SetActive(true);
            m_TaskInfo._index += 1;
        }
        else if (obj.name == m_TaskInfo.currentDrawGoods[1].name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
            m_TaskInfo.currentDrawGoods[1].SetActive(false);
            m_TaskInfo.targetPointGoods[1].SetActive(true);
            m_TaskInfo._index += 1;
        }
        else if (obj.name == m_TaskInfo.currentDrawGoods[2].name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangYiFuKuang);
            m_TaskInfo.currentDrawGoods[2].SetActive(false);
            m_TaskInfo.targetPointGoods[2].SetActive(true);
            m_TaskInfo._index += 1;
        }
    }
    #endregion
    }

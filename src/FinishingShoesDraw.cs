/*
 * Handles dragging for one shoe half. The component sits on each of a pair's two child objects and
 * serves three phases selected by static flags: pairing loose shoes, sorting pairs into a cabinet,
 * and fitting pairs onto feet. When pairing, one half follows the pointer until it crosses its
 * twin. The pair is then tweened to the next floor slot and recorded in
 * FinishingShoesInfo.ShoesAll. In the cabinet and feet phases both halves move together, and a
 * drop either snaps them to a raycast target or returns them to the pose saved by
 * ResetLeftAndRight. The flags and Shoesindex are shared by every instance, and the three
 * Get...Success methods switch a phase's flag off once its count is reached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class FinishingShoesDraw : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    /// <summary>
    /// Cached scene singleton that holds the slot arrays and the lists this class fills.
    /// </summary>
    private FinishingShoesInfo m_Shoesinfo;
    public static FinishingShoesDraw instance;
    /// <summary>
    /// Start pose captured in Awake; a pairing drag that ends without a match snaps back here.
    /// </summary>
    private Vector3 m_CurrentPos;
    private Vector3 m_CurrentEulerAngles;
    /// <summary>
    /// Return poses for both halves of the pair, refreshed by ResetLeftAndRight and applied by
    /// GetOldPos when a cabinet or foot drop misses.
    /// </summary>
    private Vector3 m_LeftPos;
    private Vector3 m_LeftAng;
    private Vector3 m_RightPos;
    private Vector3 m_RightAng;
    /// <summary>
    /// Shared by every half: picks the next floor slot in DiShangXieZiWeiZhi and ShoesAll and stops
    /// growing at 8.
    /// </summary>
    public static int Shoesindex;//鞋子pos索引
    public ShoesType shoestype;
    /// <summary>
    /// Phase flags shared by all instances; pairing is on from the start, and the Get...Success
    /// methods reassign them.
    /// </summary>
    public static bool MoveShoesInBackGround = true;
    public static bool MoveShoesInCabinet;
    public static bool ChoseFoots;
    /// <summary>
    /// Set on both halves once matched, so neither OnDrag nor OnEndDrag moves or resets them in the
    /// pairing phase again.
    /// </summary>
    private bool islocal;

    private void Awake()
    {
        // Every half overwrites instance, so it points at whichever Awake ran last.
        instance = this;
        m_Shoesinfo = FinishingShoesInfo.instance;
        m_CurrentPos = transform.position;
        m_CurrentEulerAngles = transform.eulerAngles;

        // The grandparent is the category group the pair was parented under; any other name leaves
        // shoestype at its default.
        switch (transform.parent.parent.name)
        {
            case "man":
                shoestype = ShoesType.man;
                break;
            case "women":
                shoestype = ShoesType.women;
                break;
            case "child":
                shoestype = ShoesType.child;
                break;
        }
        // Resting layer for pairing; OnBeginDrag moves the dragged half to 25 and an unmatched
        // OnEndDrag puts it back.
        transform.gameObject.layer = 11;
    }

    private void OnEnable()
    {
        // When a half is enabled during the cabinet or foot phase, the pair's current poses become
        // the return pose used by GetOldPos.
        if (MoveShoesInCabinet || ChoseFoots)
        {
            ResetLeftAndRight();
        }
    }
    #region
    public void OnBeginDrag(PointerEventData eventData)
    {
      // Only this method bails out on an empty pointer target; OnDrag and OnEndDrag still run
      // their own checks.
      if (eventData.pointerEnter == null)
            return;
        if (MoveShoesInBackGround && Utility.IsSimpleTouch())
        {
            gameObject.layer = 25;
        }
        if (MoveShoesInCabinet||ChoseFoots)
        {
            if (Utility.IsSimpleTouch())
            {            
                // Both halves change layer because they travel as one in these phases.
                transform.parent.GetChild(0).gameObject.layer = 25;
                transform.parent.GetChild(1).gameObject.layer = 25;
                //点击音效
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxiezi_dianji);
            }
        }
    }

    //因为都是单点操作 相对于UGUI 只能做到单次拖拽动作
    public void OnDrag(PointerEventData eventData)
    {
        if (MoveShoesInBackGround &&!islocal&& Utility.IsSimpleTouch())
        {            
            try
            {
                // Reusing the shoe's own screen depth places it under the pointer at its current
                // distance from the camera rather than at the near plane.
                Vector3 objscreen_z = Camera.main.WorldToScreenPoint(transform.position);
                Vector3 mousepos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, objscreen_z.z);            
                Vector3 objpos = Camera.main.ScreenToWorldPoint(mousepos);
                transform.position = objpos;
                //检测鞋子品种是否一致
                CheckTrigger(eventData);
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        if (MoveShoesInCabinet||ChoseFoots)
        {
            if (Utility.IsSimpleTouch())
            {
                try
                {
                    Vector3 objscreen_left = Camera.main.WorldToScreenPoint(transform.parent.GetChild(0).position);
                    Vector3 objscreen_right = Camera.main.WorldToScreenPoint(transform.parent.GetChild(1).position);

                    Vector3 mousepos_left = new Vector3(Input.mousePosition.x, Input.mousePosition.y, objscreen_left.z);
                    // Both take the pointer's y, and the right half keeps its current screen x
                    // offset from the left; with the left at x 400, the right at 460 and the
                    // pointer at 500, they land at 500 and 560.
                    Vector3 mousepos_right = new Vector3(Input.mousePosition.x + (objscreen_right.x - objscreen_left.x), Input.mousePosition.y, objscreen_right.z);

                    Vector3 worldpos_left = Camera.main.ScreenToWorldPoint(mousepos_left);
                    Vector3 worldpos_right = Camera.main.ScreenToWorldPoint(mousepos_right);

                    transform.parent.GetChild(0).position = worldpos_left;
                    transform.parent.GetChild(1).position = worldpos_right;

                    if (ChoseFoots)
                    {                    
                        // During foot fitting the carried pair is enlarged to 1.2; the missed
                        // drops in OnEndDrag set it back to 1.
                        transform.parent.GetChild(0).localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        transform.parent.GetChild(1).localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    }
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {

        // An unmatched pairing drag snaps back, while a matched one has islocal set and is left to
        // the tween started in CheckTrigger.
        if (MoveShoesInBackGround && !islocal)
        {
            transform.position = m_CurrentPos;
            transform.eulerAngles = m_CurrentEulerAngles;
            gameObject.layer = 11;
        }

        if (MoveShoesInCabinet)
        {
            Ray ray = Camera.main.ScreenPointToRay(eventData.position);
            RaycastHit hit;
            // Any hit on the ClearUp mask vetoes the drop, even when an interact target is also
            // under the pointer.
            RaycastHit[] hits = Physics.RaycastAll(ray ,float.PositiveInfinity,(int)LayerInfo.ClearUpLayerMask);
            if (Physics.Raycast(ray,out hit,float.PositiveInfinity,(int)LayerInfo.InteractTaskLayerMask))
            {
                if (hit.collider.transform != null&&hits.Length <= 0&& Utility.IsSimpleTouch())
                {                  
                    // The hit's parent is the slot whose two children give the left and right
                    // poses; both halves then adopt the new spot as their return pose.
                    SetShoesInCabinet(hit.transform.parent);
                    transform.parent.GetChild(0).GetComponent<FinishingShoesDraw>().ResetLeftAndRight();
                    transform.parent.GetChild(1).GetComponent<FinishingShoesDraw>().ResetLeftAndRight();
                }
                else
                {
                    GetOldPos(transform.parent);
                }

            }
            else
            {
                GetOldPos(transform.parent);
            }
        }

        if (ChoseFoots)
        {
            Ray ray = Camera.main.ScreenPointToRay(eventData.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.InteractTaskLayerMask))
            {               
                // The foot target's name must equal the shoe category, for example "man" for
                // shoestype man.
                if (hit.collider.gameObject != null &&hit.collider.name==shoestype.ToString() && Utility.IsSimpleTouch())
                {
                    // The foot's first child holds one model per pair, named like the pair object,
                    // and the same index i is used under its second child for the other foot.
                    for (int i = 0; i < hit.collider.transform.GetChild(0).childCount; i++)
                    {
                        if (transform.parent.name ==hit.collider.transform.GetChild(0).GetChild(i).name)
                        {
                            // Every model on the foot is hidden first so only the matching pair
                            // shows; the dragged pair is then hidden and its transforms restored.
                            CloseShoes(hit.collider.transform);
                            hit.collider.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                            hit.collider.transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
                            // A foot name is registered only once, so refitting the same foot does
                            // not move another foot.
                            AddShoesOnFoots(hit.collider.transform);
                            transform.parent.GetChild(0).gameObject.SetActive(false);
                            transform.parent.GetChild(1).gameObject.SetActive(false);                  
                            GetOldPos(transform.parent);
                        }
                    }
                }
                else
                {
                    transform.parent.GetChild(0).localScale = Vector3.one;
                    transform.parent.GetChild(1).localScale = Vector3.one;
                    GetOldPos(transform.parent);
                }
            }
            else
            {
                transform.parent.GetChild(0).localScale = Vector3.one;
                transform.parent.GetChild(1).localScale = Vector3.one;
                GetOldPos(transform.parent);
            }
        }
    }
    #endregion

    /// <summary>
    /// 得到驱动后的声音
    /// </summary>
    /// <param name="shoesname"></param>
    void GetShoesAudio(string shoesname)
    {
        // Only the text before the first underscore counts, so every "pixie_" pair plays the same
        // sound; unlisted prefixes play nothing.
        string[] str = shoesname.Split('_');
        switch (str[0])
        {
            case "pixie":
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxiezi_ui01);
                break;
            case "liangxie":
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxiezi_ui04);
                break;
            case "mianxie":
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxiezi_ui03);
                break;
            case "yundongxie":
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxiezi_ui02);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 鞋子左右互换 
    /// </summary>
    /// <param name="leftshoes"></param>
    /// <param name="rightshoes"></param>
    public void SetShoesLeftAndRight(GameObject leftshoes, GameObject rightshoes)
    {
        leftshoes.layer = 10;
        rightshoes.layer = 10;
        // Whichever half is the pair's first child goes to Point[1] and the other to Point[2], no
        // matter which one was dragged.
        if (leftshoes.gameObject == transform.parent.GetChild(0).gameObject)
        {           
            SetShoesMoveAndRotate(leftshoes, rightshoes, m_Shoesinfo.Point[1], m_Shoesinfo.Point[2], 1f);         
        }     
        else if (rightshoes.gameObject == transform.parent.GetChild(0).gameObject)
        {
            SetShoesMoveAndRotate(rightshoes, leftshoes, m_Shoesinfo.Point[1], m_Shoesinfo.Point[2], 1f);
        }
    }

    /// <summary>
    /// 鞋子LeanTween动画
    /// </summary>
    /// <param name="ObjA"></param>
    /// <param name="ObjB"></param>
    /// <param name="TrsA"></param>
    /// <param name="TrsB"></param>
    /// <param name="time"></param>
    void SetShoesMoveAndRotate(GameObject ObjA,GameObject ObjB,Transform TrsA,Transform TrsB,float time)
    {
        LeanTween.move(ObjA, TrsA.position, time);
        LeanTween.rotate(ObjA, TrsA.eulerAngles, time);
        LeanTween.move(ObjB, TrsB.position, time);
        LeanTween.rotate(ObjB, TrsB.eulerAngles, time);
        // Shoesindex is read when this delayed call fires after the first tween, not when the
        // match happened.
        LeanTween.delayedCall(time, delegate
        {
            LeanTween.move(ObjA, m_Shoesinfo.DiShangXieZiWeiZhi[Shoesindex].GetChild(0).position, time);
            LeanTween.rotate(ObjA, m_Shoesinfo.DiShangXieZiWeiZhi[Shoesindex].GetChild(0).eulerAngles, time);
            LeanTween.move(ObjB, m_Shoesinfo.DiShangXieZiWeiZhi[Shoesindex].GetChild(1).position, time);
            LeanTween.rotate(ObjB, m_Shoesinfo.DiShangXieZiWeiZhi[Shoesindex].GetChild(1).eulerAngles, time);
            // The live pair object replaces the entry so GetOldPos recognises it later.
            m_Shoesinfo.ShoesAll[Shoesindex] = ObjA.transform.parent;
            //驱动成功位置索引
            if (Shoesindex < 8)
            {
                Shoesindex++;
            }
        });
    }
    /// <summary>
    /// 获取驱动相关
    /// </summary>
    /// <returns></returns>
    public bool GetBackGroundShoesSuccess()
    {
        // Besides reporting, this turns pairing back on (CheckTrigger switched it off) until all 8
        // floor slots are used; the return value is the new flag.
        if (Shoesindex ==8)
        {
            return MoveShoesInBackGround = false;
        }
        else
        {
            return MoveShoesInBackGround = true;
        }
       
    }

    /// <summary>
    /// 重置检测索引
    /// </summary>
    public void ResetShoesIndex()
    {
        Shoesindex = 0;
    }

    /// <summary>
    /// 鞋子品种一致
    /// </summary>
    /// <param name="eventData"></param>
    void CheckTrigger(PointerEventData eventData)
    {      
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, (int)LayerInfo.InteractLayerMask))
        {
            // Both halves of a pair share the name given in FinishingShoesInfo, so a name match on
            // a different object means the twin was found.
            if (hit.collider.name==transform.name && hit.collider.gameObject!=gameObject)
            {
                islocal = true;
                hit.collider.GetComponent<FinishingShoesDraw>().islocal = true;
                // Pairing stops for every shoe until GetBackGroundShoesSuccess turns it back on.
                MoveShoesInBackGround = false;
                SetShoesLeftAndRight(gameObject,hit.collider.gameObject);
                GetShoesAudio(gameObject.name);
            }
        }
    }

    /// <summary>
    /// 将鞋子放入鞋柜
    /// </summary>
    /// <param name="TargetTrs"></param>
    void SetShoesInCabinet(Transform TargetTrs)
    {
        // Both halves take the slot's poses before the name checks, so a target with any other
        // name still receives them.
        transform.parent.GetChild(0).position = TargetTrs.GetChild(0).position;
        transform.parent.GetChild(0).eulerAngles = TargetTrs.GetChild(0).eulerAngles;
        transform.parent.GetChild(1).position = TargetTrs.GetChild(1).position;
        transform.parent.GetChild(1).eulerAngles = TargetTrs.GetChild(1).eulerAngles;
        if (TargetTrs.name=="xiegui")
        {          
            // A "xiegui" target adds the pair and a "dixia" target removes it; the nod or think
            // animation returns to DaiJiZhaYan after 2 seconds.
            AddCabinet_list(transform.parent);
            m_Shoesinfo.datouAni.Play(DaTouErZiAnim.DianTou);//动画
            LeanTween.delayedCall(2 , delegate
            {
                m_Shoesinfo.datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);//动画
            });
        }

        if (TargetTrs.name == "dixia")
        {                
            RemoveCabinet_list(transform.parent);
            m_Shoesinfo.datouAni.Play(DaTouErZiAnim.Sikao);//动画
            LeanTween.delayedCall(2, delegate
            {
                m_Shoesinfo.datouAni.Play(DaTouErZiAnim.DaiJiZhaYan);//动画
            });
        }      
        transform.parent.GetChild(0).gameObject.layer = 10;
        transform.parent.GetChild(1).gameObject.layer = 10;
    }

    /// <summary>
    /// 获得鞋子本身位置
    /// </summary>
    /// <param name="Trans"></param>
    void GetOldPos(Transform Trans)
    {
        // Only pairs recorded in ShoesAll are moved back, and any other pair just has its layers
        // reset; the poses come from this half's fields, which ResetLeftAndRight keeps in step on
        // both halves.
        for (int i = 0; i < m_Shoesinfo.ShoesAll.Length; i++)
        {
            if (m_Shoesinfo.ShoesAll[i] == Trans)
            {
                Trans.GetChild(0).position = m_LeftPos;
                Trans.GetChild(0).eulerAngles = m_LeftAng;
                Trans.GetChild(1).position = m_RightPos;
                Trans.GetChild(1).eulerAngles = m_RightAng;
            }
        }
        Trans.GetChild(0).gameObject.layer = 10;
        Trans.GetChild(1).gameObject.layer = 10;
    }

    /// <summary>
    /// 重置鞋子左右位置
    /// </summary>
    public void ResetLeftAndRight()
    {
        m_LeftPos = transform.parent.GetChild(0).position;
        m_LeftAng = transform.parent.GetChild(0).eulerAngles;
        m_RightPos = transform.parent.GetChild(1).position;
        m_RightAng = transform.parent.GetChild(1).eulerAngles;
    }
    //add鞋柜
    void AddCabinet_list(Transform targetTrs)
    {
        // Cabinet_list behaves as a set of pair objects, so dropping the same pair twice counts
        // once.
        if (!m_Shoesinfo.Cabinet_list.Contains(targetTrs))
        {
            m_Shoesinfo.Cabinet_list.Add(targetTrs);
        }
    }
    //删除从鞋柜
    void RemoveCabinet_list(Transform targetTrs)
    {
        if (m_Shoesinfo.Cabinet_list.Contains(targetTrs))
        {
            m_Shoesinfo.Cabinet_list.Remove(targetTrs);
        }
    }
    /// <summary>
    /// 鞋子全部放入鞋柜
    /// </summary>
    /// <returns></returns>
    public bool GetShoesInCabinetSuccess()
    {
        // Done when 8 distinct pairs are in the cabinet; false means the phase has ended.
        if (m_Shoesinfo.Cabinet_list.Count == 8)
        {
            return MoveShoesInCabinet = false;
        }
        else
        {
            return MoveShoesInCabinet = true;
        }
    }

    /// <summary>
    /// 关闭选鞋子界面
    /// </summary>
    /// <param name="transform"></param>
    void CloseShoes(Transform transform)
    {
        for (int i = 0; i < transform.GetChild(0).childCount; i++)
        {
            transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            transform.GetChild(1).GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 鞋子穿在脚上的动画
    /// </summary>
    /// <param name="hit_transform"></param>
    void AddShoesOnFoots(Transform hit_transform)
    {
        if (!m_Shoesinfo.ShoesOnFoots_list.Contains(hit_transform.name))
        {
            m_Shoesinfo.ShoesOnFoots_list.Add(hit_transform.name);
            MoveFoots();
        }     
    }
    public bool GetShoesOnFootsSuccess()
    {
        // Three fitted feet finish the phase.
        if (m_Shoesinfo.ShoesOnFoots_list.Count == 3)
        {
            Debug.Log("------------");
            return ChoseFoots= false;
        }
        else
        {
            return ChoseFoots = true;
        }
    }

    public void MoveFoots()
    {
        // FootIndex walks the shuffled Foots array in order, moving one foot to its matching point
        // over 1 second per newly fitted foot; after 3 it does nothing.
        if (m_Shoesinfo.FootIndex < 3)
        {
            LeanTween.move(m_Shoesinfo.Foots[m_Shoesinfo.FootIndex].gameObject, m_Shoesinfo.Foots_Point[m_Shoesinfo.FootIndex].transform, 1f);
            m_Shoesinfo.FootIndex++;
        }
    }
}

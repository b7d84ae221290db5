/*
 * Handles dragging an object across the clothing in the iron task. On pointer down and on each
 * drag step, a ray is cast onto the drag layer and this object moves to the hit point, clamped to
 * a fixed box, while the shared drag sound plays until the drag ends. Each drag step also casts a
 * ray onto the task layer, where the three clothing points must be crossed in order. After the
 * third point, Update runs a two-second timer that plays the menLing clip at 1.5 s and then sets
 * isAchieve.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ElectricIronTaskDraw : MonoBehaviour,IPointerDownHandler,IDragHandler,IEndDragHandler
{
    /// <summary>
    /// Awake sets this to the most recently awakened instance, and other code reaches the component
    /// through it.
    /// </summary>
    public static ElectricIronTaskDraw Inseans;

    private string YIFUCLICK;
    private string YIFUCLICK2;
    private string YIFUCLICK3;

    /// <summary>
    /// Update sets this true two seconds after the third clothing point is crossed; nothing here
    /// sets it back to false.
    /// </summary>
    [HideInInspector]
    public bool isAchieve = false;

    //计时器
    bool isStartCounting = false;
    private float timer = 0;

    /// <summary>
    /// 包容衣服记数
    /// </summary>
    public int index = 0;

    void Awake()
    {
        Inseans = this;
        YIFUCLICK = "ClothingPoint_1";
        YIFUCLICK2 = "ClothingPoint_2";
        YIFUCLICK3 = "ClothingPoint_3";
    }


    /// <summary>
    /// 拖拽
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {

        DrawObjectDetection(eventData);

        //射线检测拖拽
        RayDetectionPoint(eventData);
    }

    /// <summary>
    /// 玩家拖拽结束
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (ElectricIronTaskInfo.Instance.audioDrag.clip != null)
        {
            ElectricIronTaskInfo.Instance.audioDrag.Stop();
        }
    }
    /// <summary>
    /// 点击拖拽
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        DrawObjectDetection(eventData);
    }

    /// <summary>
    /// 拖拽物体检测
    /// </summary>
    private void DrawObjectDetection(PointerEventData eventData)
    {
        if(ElectricIronTaskInfo.Instance.audioDrag.clip != null && ElectricIronTaskInfo.Instance.audioDrag.isPlaying == false)
        {
            ElectricIronTaskInfo.Instance.audioDrag.Play();
        }
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);//步骤 2：屏幕坐标转化为射线。
        RaycastHit hit;
        //射线检测
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, LayerInfo.DragLayerMask))
        {
            float x = hit.point.x;
            float y = hit.point.y;
            float z = hit.point.z;

            // Clamps the hit point to x in [0.2, 0.6] and z in [4, 4.9], and keeps y from the hit.
            // For example, a hit at (0.1, 1, 5.2) places the object at (0.2, 1, 4.9).
            if (x < 0.2f)
            {
                x = 0.2f;
            }
            if (x > 0.6f)
            {
                x = 0.6f;
            }
            if (z > 4.9f)
            {
                z = 4.9f;
            }
            if (z < 4f)
            {
                z = 4f;
            }

            transform.position = new Vector3(x, y, z);
        }
    }
    /// <summary>
    /// 射线检测衣服拖拽
    /// </summary>
    private void RayDetectionPoint(PointerEventData eventData)
    {
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);//步骤 2：屏幕坐标转化为射线。
        RaycastHit hit;
        //射线检测
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, LayerInfo.InteractTaskLayerMask))
        {
            if (hit.collider.name == YIFUCLICK)
            {
                if(ElectricIronTaskInfo.Instance.yiFuPos01.activeSelf)
                {
                    // Only the currently visible point counts, so index climbs 0→1→2→3 in order,
                    // and sweeping over a hidden point adds nothing.
                    index++;
                    ElectricIronTaskInfo.Instance.yiFuPos01.SetActive(false);
                    ElectricIronTaskInfo.Instance.yiFuPos02.SetActive(true);
                }
            }
            else if (hit.collider.name == YIFUCLICK2)
            {
                if (ElectricIronTaskInfo.Instance.yiFuPos02.activeSelf)
                {
                    index++;

                    ElectricIronTaskInfo.Instance.yiFuPos02.SetActive(false);
                    ElectricIronTaskInfo.Instance.yiFuPos03.SetActive(true);
                }

            }
            else if(hit.collider.name == YIFUCLICK3)
            {
                if (ElectricIronTaskInfo.Instance.yiFuPos03.activeSelf)
                {
                    index++;

                    ElectricIronTaskInfo.Instance.yiFuPos03.SetActive(false);
                }
            }
            // This check runs on every task-layer hit, so while index stays at three or more, any
            // later hit sets the flag again.
            if (index >= 3)
            {
                isStartCounting = true;
                
            }
        }
    }

    void Update()
    {
        if (isStartCounting)
        {
            timer += Time.deltaTime;
            // Fires the clip only on the frame that crosses 1.5 s. With deltaTime 0.02, the step
            // 1.48→1.50 plays it because the previous value 1.48 is below 1.5. The step 1.50→1.52
            // does not, because its previous value is 1.50.
            if(timer >= 1.5f && timer - Time.deltaTime < 1.5f)
            {
                AudioSource audio = ElectricIronTaskInfo.Instance.DATOU_KTTING.GetComponent<AudioSource>();
                var name = SoundName.menLing;
                AudioClip clip = SoundName.CreateAudioClip(name);
                audio.clip = clip;
                audio.loop = false;
                audio.Play();
            }
            if (timer >= 2)
            {
                isStartCounting = false;
                isAchieve = true;

                timer = 0;
            }
        }
        
    }
}

/*
 * Lets the player drag one of three fire-fighting tool buttons onto the fire. The button's name,
 * Item1 to Item3, picks which ghost tool from ElectricIronTaskInfo it moves and which sequence it
 * plays. During the drag the ghost follows the pointer. When a ray hits the collider named like
 * TRACOLLIDER, the tool's tween, animation and sound run, putToolGoOk is set, and this button
 * stops moving the ghost. A drag that ends without a hit sends the ghost to the world origin and
 * slides the UI panel back out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
//灭火工具的配置
public class ElectricIronTaskToolDrag : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    private ElectricIronTaskInfo taskInfo;

    private Transform currentTra;

    /// <summary>
    /// Cleared by the first successful hit, which locks OnDrag and skips the reset in OnEndDrag for
    /// this button from then on.
    /// </summary>
    private bool isGo = true;
    private void Awake()
    {
        // Reads Instance here, so ElectricIronTaskInfo's Awake must already have run; Unity does
        // not order Awake across objects unless script execution order is set.
        taskInfo = ElectricIronTaskInfo.Instance;
    }

    void Start()
    {
        // Only these three names get a ghost; with any other name currentTra stays null.
        if(transform.name == "Item1")
        {
            currentTra = taskInfo.toolDragGhost[0];
        }
        else if(transform.name == "Item2")
        {
            currentTra = taskInfo.toolDragGhost[1];
        }
        else if (transform.name == "Item3")
        {
            currentTra = taskInfo.toolDragGhost[2];
        }
    }

    /// <summary>
    /// 拖拽开始
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Every tool starts from the first ghost position, whichever button is dragged.
        currentTra.position = taskInfo.toolDragGhostPos[0].position;//灭火毯
        LeanTween.move(taskInfo.uiUitl, taskInfo.uiUitlStart.localPosition, 1.2f);

        // Layer 11 stays on the tools for the whole drag, and OnEndDrag resets it to 0.
        SetToolLayer(11);
    }
    /// <summary>
    /// 拖拽中
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (isGo)
        {
            // Combines the pointer's x and y with the ghost's own screen depth. The ghost
            // therefore slides at its current distance from the camera instead of jumping to the
            // near plane.
            Vector3 v3 = Camera.main.WorldToScreenPoint(currentTra.position);
            Vector3 vectorField = new Vector3(Input.mousePosition.x, Input.mousePosition.y, v3.z);
            Vector3 vectorWorldPos = Camera.main.ScreenToWorldPoint(vectorField);
            currentTra.position = vectorWorldPos;

            Ray ray = Camera.main.ScreenPointToRay(eventData.position);//步骤 2：屏幕坐标转化为射线。
            RaycastHit hit;
            //射线检测
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, LayerInfo.InteractLayerMask))
            {
                // The match is by name only, so any collider on the interact layer with that name
                // counts.
                if (hit.collider.name == taskInfo.TRACOLLIDER.name)
                {
                    if(transform.name=="Item1")//灭火毯Item1 1
                    {
                        LeanTween.move(taskInfo.toolDragGhost[0].gameObject, taskInfo.miehuotan_1Pos, 0.5f);
                        var anim = taskInfo.toolDragGhost[0].transform.GetChild(0).GetComponent<Animator>();
                        anim.Play("MieHuoTanAni");
                        var clip = SoundName.CreateAudioClip(SoundName.mieHuoTan);
                        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
                       


                        // After two seconds the iron effect is hidden and the AudioSource on the
                        // ElectricIronTaskInfo object is stopped; the blanket ghost stays at its
                        // fire position.
                        LeanTween.delayedCall(2, ()=> {
                            taskInfo.yunDouEff_02.SetActive(false);
                            taskInfo.GetComponent<AudioSource>().Stop();
                        });


                        isGo = false;
                        taskInfo.putToolGoOk = true;
                    }
                    else if(transform.name == "Item2")//灭火器Item2 2
                    {
                        LeanTween.move(taskInfo.toolDragGhost[1].gameObject, taskInfo.miehuoqi_2Pos, 0.5f);
                        LeanTween.rotateZ(taskInfo.toolDragGhost[1].gameObject, -20, 0.5f);
                        var anim = taskInfo.toolDragGhost[1].GetComponent<Animator>();
                        anim.Play("MieHuoQiAni");
                        var clip = SoundName.CreateAudioClip(SoundName.mieHuoQi);
                        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);

                        // Child 5 of the extinguisher ghost is shown from 0.5 s to 3.5 s. After
                        // that the ghost rotates back and returns to MIEHUOQI_POINT.
                        LeanTween.delayedCall(0.5f, () => {
                            taskInfo.toolDragGhost[1].GetChild(5).gameObject.SetActive(true);
                        });
                        LeanTween.delayedCall(3.5f, () => {
                            LeanTween.rotateZ(taskInfo.toolDragGhost[1].gameObject, 0, 0.3f);
                            LeanTween.move(taskInfo.toolDragGhost[1].gameObject, taskInfo.MIEHUOQI_POINT, 0.5f);
                            taskInfo.toolDragGhost[1].GetChild(5).gameObject.SetActive(false);
                            taskInfo.yunDouEff_02.SetActive(false);
                            taskInfo.GetComponent<AudioSource>().Stop();
                        });

                        isGo = false;
                        taskInfo.putToolGoOk = true;
                    }
                    else if (transform.name == "Item3")//水桶Item3 3
                    {
                        LeanTween.move(taskInfo.toolDragGhost[2].gameObject, taskInfo.shuitong_3Pos, 0.5f);
                        LeanTween.rotateX(taskInfo.toolDragGhost[2].gameObject, -64, 0.5f);
                        var clip = SoundName.CreateAudioClip(SoundName.shuiTongDaoShui);
                        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);

                        LeanTween.delayedCall(0.5f, () => {
                            taskInfo.toolDragGhost[2].GetChild(3).gameObject.SetActive(true);
                        });
                        // Set before the delayed calls fire, so the rest of this drag and later
                        // drags on this button no longer move the ghost.
                        isGo = false;
                        taskInfo.putToolGoOk = true;

                        LeanTween.delayedCall(3.5f, () => {
                            LeanTween.rotateX(taskInfo.toolDragGhost[2].gameObject, 0, 0.3f);
                            LeanTween.move(taskInfo.toolDragGhost[2].gameObject, taskInfo.SHUITONG_POINT, 0.5f);
                            taskInfo.toolDragGhost[2].GetChild(3).gameObject.SetActive(false);
                            taskInfo.yunDouEff_02.SetActive(false);
                            taskInfo.toolDragGhost[2].GetChild(2).gameObject.SetActive(false);
                            taskInfo.GetComponent<AudioSource>().Stop();

                        });
                    }
                }
            }
        }
    }
    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (isGo)
        {
            currentTra.position = Vector3.zero;
            LeanTween.delayedCall(0.2f, () => {
                LeanTween.move(taskInfo.uiUitl, taskInfo.uiUitlEnd.localPosition, 1f).setEase(LeanTweenType.easeInOutBounce);
            });
        }
        // Runs whether or not the drop hit, putting every transform under the ghosts' parent back
        // on layer 0.
        SetToolLayer();
    }
    private void SetToolLayer(int layerIndex=0)
    {
        //设置灭火工具层级
        var toolLayers = taskInfo.toolDragGhost[0].transform.parent.GetComponentsInChildren<Transform>();
        for (int i = 0; i < toolLayers.Length; i++)
        {
            toolLayers[i].gameObject.layer = layerIndex;
        }
    }
}

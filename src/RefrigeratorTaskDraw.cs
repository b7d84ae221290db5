/*
 * Handles dragging for the refrigerator task's cold drinks and drawers. Static flags shared by
 * every instance set the stage. While isCoolExit is true, dropping a drink on coor_Trigger feeds
 * the character once. While isDrawerExit is true, dropping drawers on bx_Trigger snaps them into
 * slots, and index counts how many have been placed. Dragged objects go to layer 11 and return to
 * layer 0 when placed or returned. Awake reads RefrigeratorTaskInfo.Instance and its bigHeadAudio,
 * so that component's Awake must run first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class RefrigeratorTaskDraw : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
   [HideInInspector] public RefrigeratorTaskInfo instance;

    /// <summary>
    /// This flag is shared by all drinks. The first drink that is delivered clears it, which ends
    /// the drink stage for every instance.
    /// </summary>
    public static bool isCoolExit = true;
    /// <summary>
    /// Makes the character's walk-away sequence run only on the first drawer drag; it is cleared
    /// when the move begins.
    /// </summary>
    public static  bool isMoveVive = true;
    public static bool isDrawerExit;
    private Vector3 fixationPos = Vector3.zero;
    /// <summary>
    /// Counts placed drawers (0 or 1). Together with which drawer is dragged, it selects both the
    /// hint object and the target slot.
    /// </summary>
    public static int index;
    private AudioSource bigHeadAudio;
    private Transform currentObject;

    /// <summary>
    /// This flag belongs to each instance. It turns false once this drawer has snapped into a slot,
    /// which stops it following the pointer and blocks a second placement.
    /// </summary>
    private bool isGoOn = true;

    private void Awake()
    {
        instance = RefrigeratorTaskInfo.Instance;
        // The position recorded at Awake is where a failed drop tweens the object back to.
        fixationPos = transform.position;
        bigHeadAudio = instance.bigHeadAudio;
    }

    /// <summary>
    /// 开始拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // The pickup sound is chosen from the first five letters of the object's name.
        if (isCoolExit)
        {
            _OnPlaySource();
        }
        if (isDrawerExit)
        {
            instance.BX_CHOUTI = false;
            instance.bx_ChouTiAni.SetActive(false);
            instance.chouti_Active.transform.GetChild(0).gameObject.SetActive(true);
            instance.chouti_Active.transform.GetChild(1).gameObject.SetActive(true);
        }
        currentObject = this.transform;//获取当前点击对象
        if (isCoolExit)
        {
            // For a drink, only the first child's layer is changed; OnEndDrag or
            // OperationCurrentObject resets or hides it.
            this.transform.GetChild(0).gameObject.layer = 11;
        }
        if (isDrawerExit)
        {
            Transform[] tras = this.GetComponentsInChildren<Transform>();
            // The loop starts at 1 because GetComponentsInChildren returns this object's own
            // transform first, so only the descendants change layer.
            for (int i = 1; i < tras.Length; i++)
            {
                tras[i].gameObject.layer = 11;
            }

            // The sequence stops the eating audio, plays the walk animation, turns the character
            // to Y=0 over 1, and after 1 moves it to z=-1.487 over 2. It then sets isRemoveLens
            // 2.5 after that move starts.
            if (isMoveVive)
            {
                bigHeadAudio.Stop();
                instance.Player_BigHead_Side.GetComponent<Animator>().Play(DaTouErZiAnim.XingZou);
                LeanTween.rotateY(instance.Player_BigHead_Side, 0, 1);
                LeanTween.delayedCall(1, () =>
                {
                    LeanTween.moveZ(instance.Player_BigHead_Side, -1.487f, 2);
                    isMoveVive = false;
                    //镜头回退
                    LeanTween.delayedCall(2.5f, () => {
                        instance.isRemoveLens = true;
                    });
                });
            }

        }
        // The hint depends on placement order. With index 0, the D drawer shows bxct_01 and the X
        // drawer shows bxct_02. After one placement the two hints swap.
        if (this.transform.name == instance.bX_DChouTi.name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.dianBingXiang_DianChouTi);
            if (index == 0)
            {
                instance.bxct_01.SetActive(true);
            }
            else
            {
                instance.bxct_02.SetActive(true);
            }
        }
        if (this.transform.name == instance.bX_XChouTi.name)
        {
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.dianBingXiang_DianChouTi);
            if (index == 0)
            {
                instance.bxct_02.SetActive(true);
            }
            else
            {
                instance.bxct_01.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 拖拽过程中
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        // The object's current screen depth is reused, so it follows the pointer in a plane
        // parallel to the screen at a fixed distance from the camera.
        if (isGoOn)
        {
            //这里第三个方法参数是指物体距离相机的远近(必填项)，z轴越小物体越往屏幕下移动
            Vector3 pCurrent = Camera.main.WorldToScreenPoint(currentObject.position);
            Vector3 pScreen = new Vector3(Input.mousePosition.x, Input.mousePosition.y, pCurrent.z);
            Vector3 pWorldActual = Camera.main.ScreenToWorldPoint(pScreen);

            currentObject.position = pWorldActual;
        }


        // With nothing under the pointer, neither drop target can match, so both checks are
        // skipped.
        if (eventData.pointerEnter == null) return;

        if (isCoolExit && eventData.pointerEnter != null && eventData.pointerEnter.name == instance.coor_Trigger.name)
        {
            // Names shorter than five characters make Substring throw ArgumentOutOfRangeException.
            // Each prefix maps to its own hand slot and sound; an unknown prefix changes nothing
            // here, but the eating animation still plays and the stage still ends.
            switch (this.transform.name.Substring(0,5))
            {
                case "BingG":
                    OperationCurrentObject(instance.coor_BGPos.transform, gameObject,SoundName.dianBingXiang_ChiBingBang);
                    break;
                case "BingJ":
                    OperationCurrentObject(instance.coor_BQLPos.transform, gameObject, SoundName.dianBingXiang_ChiBingJiLing);
                    break;
                case "YinLi":
                    OperationCurrentObject(instance.coor_YLPos.transform, gameObject,SoundName.dianBingXiang_XiGuanYinLiao);
                     break;
                default:
                    break;
            }
            instance.Player_BigHead_Side.GetComponent<Animator>().Play("chi");
            isCoolExit = false;
        }
        // The isGoOn check makes a drawer snap only on the first pass over the trigger during this
        // drag.
        if (isDrawerExit && eventData.pointerEnter != null && isGoOn&&eventData.pointerEnter.name == instance.bx_Trigger.name)
        {
            isGoOn = false;
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.dianBingXiang_FangChouTi);
            if (this.transform.name == instance.bX_XChouTi.name)
            {
                // The order of placement chooses the layout. If X goes first, it takes
                // bX2_XChouTi_Pos2, and D then takes bX2_DChouTi_Pos1. If D goes first, it takes
                // bX1_DChouTi_Pos1, and X then takes bX1_XChouTi_Pos2.
                if (index == 0)
                {
                    _ResetPosition(this.transform, instance.bX2_XChouTi_Pos2);
                    Transform[] tras = this.GetComponentsInChildren<Transform>();
                    for (int i = 1; i < tras.Length; i++)
                    {
                        tras[i].gameObject.layer = 0;
                    }
                    // The loop above skips the root, so the drawer's own layer is reset here
                    // separately.
                    instance.bX_XChouTi.gameObject.layer = 0;
                    index++;
                }
                else
                {
                    _ResetPosition(this.transform, instance.bX1_XChouTi_Pos2);
                    Transform[] tras = this.GetComponentsInChildren<Transform>();
                    for (int i = 1; i < tras.Length; i++)
                    {
                        tras[i].gameObject.layer = 0;
                    }
                    // Placing the second drawer ends the drawer stage for all instances.
                    isDrawerExit = false;
                }
            }
            else
            {
                if (index == 0)
                {
                    _ResetPosition(this.transform, instance.bX1_DChouTi_Pos1);
                    Transform[] tras = this.GetComponentsInChildren<Transform>();
                    for (int i = 1; i < tras.Length; i++)
                    {
                        tras[i].gameObject.layer = 0;
                    }
                    index++;
                    instance.bX_DChouTi.gameObject.layer = 0;
                }
                else
                {
                    _ResetPosition(this.transform, instance.bX2_DChouTi_Pos1);
                    Transform[] tras = this.GetComponentsInChildren<Transform>();
                    for (int i = 1; i < tras.Length; i++)
                    {
                        tras[i].gameObject.layer = 0;
                    }
                    isDrawerExit = false;
                }
            }
        }
    }

    /// <summary>
    /// 结束拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        // Both drawer hints are hidden whenever any drag ends.
        if (instance.bxct_01.activeSelf)
        {
            instance.bxct_01.SetActive(false);
        }
        if (instance.bxct_02.activeSelf)
        {
            instance.bxct_02.SetActive(false);
        }
        if (isCoolExit)
        {
            try
            {
                // A drink dropped anywhere but the trigger slides back to fixationPos over 0.2,
                // and its layer is restored once the slide finishes. Any exception is only logged
                // as a warning.
                if (eventData.pointerEnter == null||eventData.pointerEnter.name != instance.coor_Trigger.name)
                {
                    LeanTween.move(gameObject, fixationPos, .2f);
                    LeanTween.delayedCall(.2f, () =>
                    {
                        this.transform.GetChild(0).gameObject.layer = 0;
                    });
                }
            }
            catch (System.Exception)
            {
                Debug.LogWarning("冷饮弹出一个警告");
            }
        }
        if (isDrawerExit)
        {
            try
            {
                // A drawer already snapped into its slot (isGoOn false) is left where it is.
                if (isGoOn && (eventData.pointerEnter == null||eventData.pointerEnter.name != instance.bx_Trigger.name))
                {
                    // The drawer sound plays on a failed drop as well, before the drawer slides
                    // back.
                    TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.dianBingXiang_FangChouTi);
                    LeanTween.move(gameObject, fixationPos, .2f);
                    LeanTween.delayedCall(.2f, () =>
                    {
                        Transform[] tras = this.GetComponentsInChildren<Transform>();
                        for (int i = 1; i < tras.Length; i++)
                        {
                            tras[i].gameObject.layer = 0;
                        }
                    });
                }
            }
            catch (System.Exception)
            {
                Debug.LogWarning("冰箱弹出一个警告");
            }
        }
    }

    /// <summary>
    /// 位置重设
    /// </summary>
    /// <param name="tra_1"></param>
    /// <param name="tra_2"></param>
    public void _ResetPosition(Transform tra_1, Transform tra_2)
    {
        // Copies the world position, the world rotation and the local scale, so the drawer takes
        // on the slot marker's exact pose.
        tra_1.position = tra_2.position;
        tra_1.eulerAngles = tra_2.eulerAngles;
        tra_1.localScale = tra_2.localScale;
    }

    /// <summary>
    /// 音频播放
    /// </summary>
    /// <param name="audio"></param>
    /// <param name="pathName"></param>
    /// <param name="loop"></param>
    public void _PlayAudioClip(AudioSource audio, string pathName, bool loop = true)
    {
        // loop defaults to true, so the eating sound repeats until something stops bigHeadAudio,
        // as OnBeginDrag does when the walk sequence starts.
        audio.clip = SoundName.CreateAudioClip(pathName);
        audio.loop = loop;
        audio.Play();
    }

    /// <summary>
    /// 拖拽音效
    /// </summary>
    private void _OnPlaySource()
    {
        switch (this.transform.name.Substring(0, 5))
        {
            case "BingG":
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.dianBingXiang_DianBingXiang_UI01);
                break;
            case "BingJ":
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.dianBingXiang_DianBingXiang_UI03);
                break;
            case "YinLi":
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.dianBingXiang_DianBingXiang_UI02);
                break;
        }
    }

    /// <summary>
    /// 放下冷饮时的操作
    /// </summary>
    /// <param name="current"></param>
    /// <param name="interObj"></param>
    /// <param name="audioPath"></param>
    private void OperationCurrentObject(Transform current,GameObject interObj,string audioPath)
    {
        // Every child of the hand slot takes the dragged drink's first-child material, so all
        // eating stages show the same drink.
        for (int i = 0; i < current.childCount; i++)
        {
            current.GetChild(i).GetComponent<MeshRenderer>().material = interObj.transform.GetChild(0).GetComponent<MeshRenderer>().material;
        }
        // The slot needs at least three children. Stage 0 shows at once, stage 1 replaces it at
        // 0.8, and stage 2 replaces that at 1.6.
        interObj.SetActive(false);
        current.GetChild(0).gameObject.SetActive(true);
        _PlayAudioClip(bigHeadAudio, audioPath, true);
        LeanTween.delayedCall(.8f, () =>
        {
            current.GetChild(0).gameObject.SetActive(false);
            current.GetChild(1).gameObject.SetActive(true);
        });
        LeanTween.delayedCall(1.6f, () =>
        {
            current.GetChild(1).gameObject.SetActive(false);
            current.GetChild(2).gameObject.SetActive(true);
        });
    }
}

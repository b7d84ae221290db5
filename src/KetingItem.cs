/*
 * Makes an object draggable through Unity's pointer interfaces. Pointer down plays a random clip
 * from audioNameArray and a pickup sound, broadcasts the drag start and snaps the object to the
 * pointer. Dragging keeps it on the drag-layer hit point and broadcasts each move. Release only
 * broadcasts the end; returning home is left to whoever calls MoveToOrinalPos.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Xml.Serialization;
using com.ootii.Messages;

public class KetingItem : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    //对应声音音频文件名
    public string[] audioNameArray = null;

    //记录原始的位置
    private Vector3 orinalPos;

    //不等于-1标明该物体是某一类
    public int typeIndex = -1;

    //播放声音
    public bool playAudio = true;


    void Start()
    {
        // The home position is recorded in Start, so a move made before Start becomes the home.
        orinalPos = transform.position;
    }

    void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (playAudio)
        {
            PlayItemAudio();
        }
        EffectSound.PlaySound(SoundName.tasktoysound_up);
        MessageDispatcher.SendMessage(this, Events.JOY_CLASSIFY_DRAGING_START, eventData, 0);
        MoveTool(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        MoveTool(eventData);
        MessageDispatcher.SendMessage(this, Events.JOY_CLASSIFY_DRAGING, eventData, 0);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        MessageDispatcher.SendMessage(this, Events.JOY_CLASSIFY_DRAGING_END, eventData, 0);
    }
    private void MoveTool(PointerEventData eventData)
    {
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, LayerInfo.DragLayerMask))
        {
            this.gameObject.transform.position = hit.point;
        }
    }

    public void MoveToOrinalPos()
    {
        LeanTween.move(this.gameObject, orinalPos, 0.5f).setOnComplete(() =>
        {
            // Once home, sends ANIMAL_STOP_RUN with this transform as sender.
            MessageDispatcher.SendMessage(this.transform, Events.ANIMAL_STOP_RUN, null, 0);
        });
    }

    public void PlayItemAudio()
    {
        if (audioNameArray != null && audioNameArray.Length > 0)
        {
            // Range with int bounds excludes the maximum, so every entry can be chosen.
            int index = UnityEngine.Random.Range(0, audioNameArray.Length);
            string audioName = audioNameArray[index];
            EffectSound.PlaySound(audioName);
        }
    }


}

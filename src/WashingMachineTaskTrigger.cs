/*
 * Lets the player drag a dirty item and drop it into the washer. On begin drag it plays a click
 * sound, hides the guide, clears isActiveTouch and moves the item's children to layer 11. The toy
 * car and the ball also stop their animators and start a voice clip. While dragging, the item
 * follows the pointer at its current screen depth. On release, a ray against InteractTaskLayerMask
 * decides the outcome: a hit reparents the item and tweens it onto the pose chosen by its object
 * name, and a miss tweens it back to where it started.
 */
using UnityEngine;
using UnityEngine.EventSystems;
#region WashingMachine Drag Object
public class WashingMachineTaskTrigger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private WashingMachineTaskInfo instance;
    /// <summary>
    /// This is the world position captured in Awake, and a missed drop tweens the item back to it.
    /// </summary>
    private Vector3 initial_Pos;

    private const string  name_zangyifu01 = "Renwu_zangyifu_01B";
    private const string  name_zangyifu02 = "Renwu_zangyifu_02B";
    private const string  name_zangyifu03 = "Renwu_zangyifu_03B";
    private const string  name_zangyifu04 = "Renwu_zangyifu_04B";
    private const string  name_zangwazi = "Renwu_zangwazi";
    private const string  name_zangqiche = "Renwu1_Jingche_zang";
    private const string  name_zangzuqiu = "Renwn1_Zuqiu_zang";

    private void Awake()
    {
        initial_Pos = transform.position;
        // This relies on WashingMachineTaskInfo's Awake having already set Instance.
        instance = WashingMachineTaskInfo.Instance;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_DianJi);
        if (instance.guideTouch.activeSelf)
        {
            instance.guideTouch.SetActive(false);
        }
        instance.isActiveTouch = false;
        // Only the dirty ball and the dirty car take this branch, and they stop both toy animators
        // regardless of which one is dragged.
        if (transform.name == name_zangzuqiu || transform.name == name_zangqiche)
        {
            instance.ani_JingChe.GetComponent<Animator>().enabled = false;
            instance.ani_ZuQiu.GetComponent<Animator>().enabled = false;
            instance.ani_JingChe.GetComponent<Animator>().Play("Empty");
            instance.ani_ZuQiu.GetComponent<Animator>().Play("Empty");
            instance.ISqcORjc = false;

            instance.audioSource.clip =  SoundName.CreateAudioClip(SoundName.xiYiJi_JuQing11);

            // The clip is started only when nothing is playing, so dragging again while it sounds
            // does not restart it.
            if (!instance.audioSource.isPlaying)
            {

                instance.audioSource.playOnAwake = false;
                instance.audioSource.loop = false;
                instance.audioSource.Play();
            }

        }
        Transform[] trans = transform.GetComponentsInChildren<Transform>(); ;
        // GetComponentsInChildren returns the item itself first, so starting at 1 changes only its
        // children's layer while the root keeps its own.
        for (int i = 1; i < trans.Length; i++)
        {
            trans[i].gameObject.layer = 11;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The pointer is placed at the item's current depth from the camera, so the item moves in
        // a plane facing the camera and keeps its distance.
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 currentMousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, pos.z);
        Vector3 targetPos = Camera.main.ScreenToWorldPoint(currentMousePos);
        transform.position = targetPos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Ray ray = Camera.main.ScreenPointToRay(eventData.position);
        RaycastHit hit;
        // The ray is cast from the release point, not from the item, so the drop counts wherever
        // the pointer ends up over an interact-task collider.
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, LayerInfo.InteractTaskLayerMask))
        {
            transform.SetParent(instance.AllItemEndParent.transform);
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.xiYiFu_FangXiYiJi);
            // A name that matches no case is still reparented and plays the drop sound, but it
            // stays where it was released.
            switch (gameObject.name)
            {
                case name_zangyifu01:
                    ItemsPutInWasher(instance.item_yifu_O1_Pos);
                    break;
                case name_zangyifu02:
                    ItemsPutInWasher(instance.item_yifu_O2_Pos);
                    break;
                case name_zangyifu03:
                    ItemsPutInWasher(instance.item_yifu_O3_Pos);
                    break;
                case name_zangyifu04:
                    ItemsPutInWasher(instance.item_yifu_O4_Pos);
                    break;
                case name_zangwazi:
                    ItemsPutInWasher(instance.item_wazi_Pos);
                    break;
                case name_zangqiche:
                    ItemsPutInWasher(instance.item_wanjuche_Pos);
                    break;
                case name_zangzuqiu:
                    ItemsPutInWasher(instance.item_zuqiu_Pos);
                    break;
            }
        }
        else
        {

            LeanTween.move(gameObject, initial_Pos, 0.5f);
            // The children get layer 0 back only after the 0.5 s tween that returns the item.
            LeanTween.delayedCall(0.5f, () =>
            {
                Transform[] trans = transform.GetComponentsInChildren<Transform>(); ;
                for (int i = 1; i < trans.Length; i++)
                {
                    trans[i].gameObject.layer = 0;
                }
            });
        }
    }


    private void ItemsPutInWasher(Transform targetTra)
    {
        // The item takes the target's position, rotation and local scale over the same 0.5 s.
        LeanTween.move(gameObject, targetTra, 0.5f);
        LeanTween.rotate(gameObject, targetTra.eulerAngles, 0.5f);
        LeanTween.scale(gameObject, targetTra.localScale, 0.5f);
        LeanTween.delayedCall(0.5f, () =>
        {
            Transform[] trans = transform.GetComponentsInChildren<Transform>(); ;
            for (int i = 1; i < trans.Length; i++)
            {
                trans[i].gameObject.layer = 0;
            }
        });
        // The root goes to layer 0 at once, while its children change only when the tween ends.
        gameObject.layer = 0;

    }
}
#endregion

public class WashingMachineTaskTrigger2 : MonoBehaviour
{
    WashingMachineTaskInfo INSTANCE;
    void Awake()
    {
        INSTANCE = WashingMachineTaskInfo.Instance;
    }
    public void OnMouseDown()
    {
        // Acts only while exactly two items are left under the start parent. For example, with
        // seven items, five must already have been dropped before a click counts.
        if (INSTANCE.AllItemStartParent.transform.childCount == 2)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // OnMouseDown needs a collider on this object, and a second ray against
            // InteractLayerMask must also hit before the flag is set.
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, LayerInfo.InteractLayerMask))
            {
                INSTANCE.isActiveAni = true;
            }

        }

    }

}

/*
 * Runs the pour and ignition step of the RanQiHuoZai task, sharing flags with the
 * RanQiHuoZaiTaskInfo object found by name in Start. When the oil can stays in this trigger, a
 * coroutine animates the pour, shows youTran, starts a timer and registers a click handler on
 * ranqizaoButton. Update shows the Hand hint if no click comes within seven seconds. A click turns
 * the button, hides Hand and the can, then enables the pot effect, sets cookOver and destroys this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class RanQiHuoZaiPotTrigger : MonoBehaviour
{
    private RanQiHuoZaiTaskInfo ranqihuozaitaskinfo;//任务信息
    private float timer = 0;//计时器
    private bool locallock;
    private bool isExecute = true;//是否继续计时
    // Use this for initialization
    void Start()
    {
        ranqihuozaitaskinfo = GameObject.Find("RanQiHuoZaiTaskInfo").GetComponent<RanQiHuoZaiTaskInfo>();
    }

    //检测碰撞检测
    private void OnTriggerStay(Collider other)
    {
        // islocal is set at the coroutine's first step, so later OnTriggerStay frames do not start
        // a second pour.
        if (other.transform == ranqihuozaitaskinfo.oilcan && !locallock && !ranqihuozaitaskinfo.islocal)
        {
            StartCoroutine(Function());
        }

    }

    /// <summary>
    /// 动画效果
    /// </summary>
    /// <returns></returns>
    public IEnumerator Function()
    {
        Debug.Log("执行倒油动画");
        ranqihuozaitaskinfo.islocal = true;
        LeanTween.move(ranqihuozaitaskinfo.oilcan.gameObject, ranqihuozaitaskinfo.daoyouPoint.position, 0.5f);
        LeanTween.rotate(ranqihuozaitaskinfo.oilcan.gameObject, ranqihuozaitaskinfo.daoyouPoint.eulerAngles, 0.5f);
        yield return new WaitForSeconds(1.5f);
        ranqihuozaitaskinfo.oilcan.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        ranqihuozaitaskinfo.youTran.gameObject.SetActive(true);
        // timer stays 0 until here, which keeps Update's hint check off before the pour finishes.
        timer = Time.time;
        ranqihuozaitaskinfo.ranqizaoButton.GetComponent<EventInterface>().SetClickHandler(OnPointerClick);
        locallock = true;
        yield return new WaitForSeconds(1.5f);
        // Moves the can back to a fixed world position and rotation after the button has been
        // armed.
        LeanTween.rotate(ranqihuozaitaskinfo.oilcan.gameObject, new Vector3(0, 90, 0), 0.5f);
        LeanTween.move(ranqihuozaitaskinfo.oilcan.gameObject, new Vector3(-1.741f, 0.6228f, -5.836f), 0.5f);
    }


    /// <summary>
    /// 按钮点击效果
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    /// <param name="interObj"></param>
    private void OnPointerClick(GameObject obj, PointerEventData data, GameObject interObj)
    {
        // Clicks after cookOver is set do nothing.
        if (!ranqihuozaitaskinfo.cookOver)
        {
            AudioClip clip = SoundName.CreateAudioClip(SoundName.taskranqisound_ranqikaiguan);
            AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
            Debug.Log("点击了按钮");
            obj.transform.Rotate(new Vector3(0, 0, -90));
            // Clearing isExecute stops Update from reshowing the hand hint.
            isExecute = false;
            ranqihuozaitaskinfo.Hand.gameObject.SetActive(false);
            ranqihuozaitaskinfo.oilcan.gameObject.SetActive(false);
            StartCoroutine(waitaminute());
        }

    }

    /// <summary>
    /// 特效延迟加载
    /// </summary>
    /// <returns></returns>
    private IEnumerator waitaminute()
    {
        yield return new WaitForSeconds(0.5f);
        ranqihuozaitaskinfo.PotEffect.GetChild(0).gameObject.SetActive(true);
        ranqihuozaitaskinfo.cookOver = true;
        // Calls OnDestroy directly, which destroys this GameObject.
        OnDestroy();
    }

    void Update()
    {
        // Example: the pour sets timer at Time.time 10, so the hint is shown from 17 onward, every
        // frame until a click clears isExecute.
        if (Time.time - timer >= 7 && isExecute && timer != 0)
        {
            ranqihuozaitaskinfo.Hand.gameObject.SetActive(true);
        }
    }

    void OnDestroy()
    {
        Destroy(this.gameObject);
    }
}

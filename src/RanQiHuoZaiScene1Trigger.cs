/*
 * Ends the first scene of the RanQiHuoZai task when scene1's child 1 stays in this trigger: that
 * child is hidden, child 4 is shown if needed, its Animator plays Down, and two seconds later
 * taskComplete is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RanQiHuoZaiScene1Trigger : MonoBehaviour
{
    private bool locallock;
    private RanQiHuoZaiTaskInfo ranqihuozaitaskinfo;
    // Use this for initialization
    void Start()
    {
        ranqihuozaitaskinfo = GameObject.Find("RanQiHuoZaiTaskInfo").GetComponent<RanQiHuoZaiTaskInfo>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {
        if (other.transform == ranqihuozaitaskinfo.scene1.transform.GetChild(1).transform && !locallock && !ranqihuozaitaskinfo.isScene1)
        {
            Debug.Log("执行动画");
            StartCoroutine(TriggerStay());
        }
    }

    private IEnumerator TriggerStay()
    {
        // Setting isScene1 first stops later OnTriggerStay frames from restarting the coroutine.
        ranqihuozaitaskinfo.isScene1 = true;
        ranqihuozaitaskinfo.scene1.transform.GetChild(1).gameObject.SetActive(false);
        // Child 4 replaces child(0).child(1) only when it is not already active, so the swap
        // happens once.
        if (!ranqihuozaitaskinfo.scene1.transform.GetChild(4).gameObject.activeSelf)
        {
            ranqihuozaitaskinfo.scene1.transform.GetChild(4).gameObject.SetActive(true);
            ranqihuozaitaskinfo.scene1.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        ranqihuozaitaskinfo.isDragEnd = true;
        ranqihuozaitaskinfo.scene1.transform.GetChild(4).GetComponent<Animator>().Play("Down");
        yield return new WaitForSeconds(2f);
        ranqihuozaitaskinfo.taskComplete = true;

    }
}

/*
 * Runs a 3-2-1-GO countdown each time the panel is enabled, and turns the EventSystem object off
 * for its length so UI input is blocked. A coroutine shows one image per step, then grows and
 * fades it for about a second. At the end it sets Game1.isSong and deactivates the panel, and
 * OnDisable turns the EventSystem back on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

//倒计时面板
public class CountDown : MonoBehaviour
{
    private const int m_nCountDown = 3;
    public GameObject m_o3;
    public GameObject m_o2;
    public GameObject m_o1;
    public GameObject m_oGO;
    GameObject m_oNow;
    GameObject m_oNext;

	void Awake()
	{
	}

    void OnEnable()
    {
        GlobalHelper.Event.SetActive(false);
        StartCoroutine(WaitForBegin(m_nCountDown));
    }

    IEnumerator WaitForBegin(int time)
    {
        float second = 1;
        // Starting from m_oGO means the first step hides any GO image left from an earlier run and
        // shows 3.
        m_oNow = m_oGO;
        while (time > -1)
        {
            if (time == 3)
            {
                m_oNext = m_o3;
            }
            else if (time == 2)
            {
                m_oNext = m_o2;
            }
            else if (time == 1)
            {
                m_oNext = m_o1;
            }
            else if (time == 0)
            {
                m_oNext = m_oGO;
            }
            m_oNext.SetActive(true);
            m_oNow.SetActive(false);
            m_oNow = m_oNext;

            //数字大小变化 渐隐
            Image countDownImag = m_oNow.GetComponent<Image>();
            countDownImag.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            countDownImag.color = new Color(1,1,1, 1);
            // This loop runs for about one second, driven by frame time: the scale grows by 0.6
            // (0.5 to about 1.1) and alpha falls from 1 to about 0.
            while (second > 0)
            {
                second -= Time.deltaTime;
                countDownImag.transform.localScale += new Vector3(0.6f * Time.deltaTime, 0.6f * Time.deltaTime, 0);
                countDownImag.color -= new Color(0, 0, 0, Time.deltaTime);
                yield return new WaitForEndOfFrame();
            }
            second = 1;
            time--;

        }
        Game1.isSong = true;
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        GlobalHelper.Event.SetActive(true);
    }
}

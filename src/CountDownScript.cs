/*
 * Shows a minutes-and-seconds countdown that resumes across restarts from a date and a time of day
 * read from PlayerPrefs. Start works out how many seconds remain, and Update lowers that count
 * once per second of game time. When the count reaches zero, or is already zero at start,
 * concealObj is hidden and handler is called. Start only reads the two keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDownScript : MonoBehaviour
{
    //倒计时类
    [Header("默认倒计时时间：")]
    public float initTime = 10;

    [Header("每秒间隔时间：")]
    public float intervalTime = 1;

    [Header("PrefsTime名字：")]
    public string PlayerPrefsTimeName;

    [Header("PrefsData名字：")]
    public string PlayerPrefsDataName;

    [Header("当前Text：")]
    public Text CountDownText;

    [Header("需要隐藏的对象（可无）：")]
    public GameObject concealObj;

    private float totalTime;

    public delegate void CountDownAchieveHandler();
    /// <summary>
    /// Must be assigned before Start runs to hear an expiry found at startup, since Start calls it
    /// directly.
    /// </summary>
    public CountDownAchieveHandler handler;
    void Start()
    {
        string t1 = System.DateTime.Now.ToShortDateString().ToString();
        //读取本地存储的日期

        string LastTime = PlayerPrefs.GetString(PlayerPrefsDataName, t1);
        // Both dates are parsed from short date strings with the current culture. With no stored
        // date the default is today, which counts as the same day.
        System.DateTime t2 = System.Convert.ToDateTime(t1);//当天日期
        System.DateTime LastDateTime = System.Convert.ToDateTime(LastTime);


        //获取系统的时钟
        int hour = System.DateTime.Now.Hour;
        int minute = System.DateTime.Now.Minute;
        int second = System.DateTime.Now.Second;
        int totalNowTime = hour * 3600 + minute * 60 + second;
        //保存上次领取时间，获取总时间
        float lastTime2 = PlayerPrefs.GetFloat(PlayerPrefsTimeName, 0);
        //日期不一致则重置倒计时时间
        if (t2 == LastDateTime)
        {
            //倒计时
            if (((totalNowTime - lastTime2) <= initTime) && ((totalNowTime - lastTime2) >= 0))
            {
                // With initTime 10, a stored time of 3600 and now 3605 seconds past midnight, 5
                // seconds remain, shown as 00:05. A stored time in the future or more than
                // initTime ago yields zero.
                totalTime = (initTime - (totalNowTime - lastTime2));
            }
            else
            {
                totalTime = 0;
                if (concealObj != null)
                {
                    concealObj.SetActive(false);
                }
                if (handler != null)
                {
                    handler();
                }
            }
        }
        else
        {
            totalTime = 0;
            if (concealObj != null)
            {
                concealObj.SetActive(false);
            }
            if (handler != null)
            {
                handler();
            }
        }
        CountDownText.text = string.Format("{0:D2}:{1:D2}", (int)totalTime / 60, (int)totalTime % 60);
    }

    void Update()
    {
        //倒计时不为0
        if (totalTime > 0)
        {
            intervalTime -= Time.deltaTime;
            if (intervalTime <= 0)
            {
                // Adding 1 instead of setting it to 1 carries the overshoot of a long frame into
                // the next second.
                intervalTime += 1;
                totalTime -= 1;
                CountDownText.text = string.Format("{0:D2}:{1:D2}", (int)totalTime / 60, (int)totalTime % 60);
                // The exact zero test relies on totalTime staying whole, which holds when initTime
                // and the stored time are whole numbers.
                if (totalTime == 0)
                {
                    if (concealObj != null)
                    {
                        concealObj.SetActive(false);
                    }
                    if (handler != null)
                    {
                        handler();
                    }
                }
            }
        }
    }
}

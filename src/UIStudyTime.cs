/*
 * Enforces study breaks. It counts real time since the last restart, and once the stored interval
 * passes it opens the rest screen and stops checking until REST_TIME_OVER restarts the count. Each
 * frame it first tests the sleep window, which opens the sleep screen instead and also stops
 * checking. CHECK_SLEEP_TIME messages switch checking on or off.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using com.ootii.Messages;

public class UIStudyTime : MonoBehaviour{
    private static UIStudyTime instance = null;

    private float gameStartTime;
    private int starttime;
    private int endtime;
    public int sleepInterval = -1;
    private bool bCheckStudyTime = true;

    public static UIStudyTime Instance()
    {
        if (instance == null)
        {
            // Reuses an existing component on GameMain's object before adding a new one.
            UIStudyTime script = GameMain.Instance.GetComponent<UIStudyTime>();
            if (script == null)
            {
                instance = GameMain.Instance.gameObject.AddComponent<UIStudyTime>();
            }
            else
            {
                instance = script;
            }
        }
        return instance;
    }

    void Awake()
    {
        MessageDispatcher.AddListener(Events.REST_TIME_OVER, RestOver);
        MessageDispatcher.AddListener(Events.CHECK_SLEEP_TIME, EventCheckStudyTime);
    }
    public void RestOver(IMessage message)
    {
        bCheckStudyTime = true;
        ReSetSleepInterval();
        ReStartCount();
    }

    
    void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.REST_TIME_OVER, RestOver); 
        MessageDispatcher.RemoveListener(Events.CHECK_SLEEP_TIME, EventCheckStudyTime);
    }
    // Use this for initialization
    void Start()
    {

        ReSetSleepInterval();

        ReStartCount();

        RefreshStudyTime();
    }

    // Update is called once per frame
    void Update()
    {

        // CheckSleepTime runs first and has side effects: inside the window it opens the sleep UI
        // and disables checking.
        if(bCheckStudyTime && !CheckSleepTime())
        {
            if (sleepInterval > 0)
            {
                // realtimeSinceStartup ignores timeScale. With the default 1800 seconds, the rest
                // screen opens 30 minutes after ReStartCount.
                if (Time.realtimeSinceStartup - gameStartTime > sleepInterval)
                {
                    // -1 blocks a second trigger until ReSetSleepInterval reloads the value.
                    sleepInterval = -1;
                    UIRest.OpenUI(new object[] { 120 });
                    bCheckStudyTime = false;
                }
            }
        }
    }

    public void ReStartCount()
    {
        gameStartTime = Time.realtimeSinceStartup;
    }

    public void ReSetSleepInterval()
    {
        int sleepInterval = PlayerPrefs.GetInt("SLEEPINTERVAL", 30 * 60);

        this.sleepInterval = sleepInterval;
    }

    bool CheckSleepTime() 
     {
         if (Utility.IsTodayTimeBetween(starttime,endtime))
         {
             UISleep.OpenUI();
             bCheckStudyTime = false;
             return true;
         }
         return false;
     }

     void RefreshStudyTime()
     {
         starttime = SettingConst.GetSleepTimeStartSeconds();
         endtime = SettingConst.GetSleepTimeEndSeconds();
     }

     void EventCheckStudyTime(IMessage message)
     {
         string value = message.Data as string;
         // Data must be the string "true" to enable checking; any other string disables it, and
         // only enabling reloads the window.
         bCheckStudyTime = value.Equals("true") ? true : false;
         if (bCheckStudyTime == true)
             RefreshStudyTime();
     }
}

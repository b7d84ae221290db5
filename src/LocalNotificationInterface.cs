/*
 * Schedules two local notifications with the same message: a one-shot (id 1) at a requested moment
 * and a daily repeat (id 2) at the next 12:00. Each Awake clears both ids. The hour overload
 * builds a date for today and passes it to the DateTime overload, which does all the scheduling.
 */
using UnityEngine;
using System;

public class LocalNotificationInterface : MonoBehaviour
{

    public static void NotificationMessage(string message,int hour,bool isRepeatDay)
    {
        int year = DateTime.Now.Year;
        int mon = DateTime.Now.Month;
        int day = DateTime.Now.Day;
        // Minute and second are zero, so hour 20 means 20:00 today. An hour that has already
        // passed gives a past time, which the other overload ignores.
        DateTime date = new DateTime(year, mon, day, hour, 0, 0); 

        NotificationMessage(message, date, isRepeatDay);
    }
    /// <summary>
    /// 通知消息
    /// </summary>
    /// <param name="message">消息内容</param>
    /// <param name="newDate">消息时间</param>
    /// <param name="isRepeatDay">是否重复</param>
    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay)
    {
        // Nothing is scheduled unless newDate is still ahead, and that includes the noon repeat.
        if (newDate > DateTime.Now)
        {
            // Notification 1 fires at the requested time.
            LocalNotification.SendNotification(1, (long)(newDate - DateTime.Now).TotalSeconds, Application.productName, message, new Color32(0xff, 0x44, 0x44, 255), true, true, true, "");
            if (DateTime.Now.Hour >= 12)
            {
                // Seconds until tomorrow's noon: at 15:30:00 this is 86400 - 12600 = 73800.
                long delt = 86400 - ((DateTime.Now.Hour - 12) * 60 * 60 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
                LocalNotification.SendRepeatingNotification(2, delt, 86400, Application.productName, message, new Color32(0xff, 0x44, 0x44, 255), true, true, true, "");
            }
            else
            {
                // Seconds until today's noon: at 09:15:00 this is 10800 - 900 = 9900.
                long delt = (12 - DateTime.Now.Hour) * 60 * 60 - DateTime.Now.Minute * 60 - DateTime.Now.Second;
                LocalNotification.SendRepeatingNotification(2, delt, 86400, Application.productName, message, new Color32(0xff, 0x44, 0x44, 255), true, true, true, "");
            }
        }
    }

    // Use this for initialization
    void Awake()
    {
        CleanNotification();
    }

    void OnApplicationPause(bool paused)
    {
        Debug.Log("OnApplicationPause called" + paused);
    }

    void CleanNotification()
    {
        LocalNotification.CancelNotification(1);
        LocalNotification.CancelNotification(2);
    }
}

// Stand-in for the local-notification plugin (not the plugin's code): the phone's notification service is not
// here, so a notification is only kept, by id, until it is cancelled or replaced.
using System.Collections.Generic;
using UnityEngine;

public class LocalNotification
{
    /// <summary>What is scheduled: id -> (delay in seconds, repeat interval in seconds or 0, title, message).</summary>
    static readonly Dictionary<int, (long delay, long interval, string title, string message)> Scheduled =
        new Dictionary<int, (long, long, string, string)>();

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor,
        bool sound, bool vibrate, bool lights, string bigIcon)
    {
        Scheduled[id] = (delay, 0, title, message);
    }

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message,
        Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        Scheduled[id] = (delay, timeout, title, message);
    }

    public static void CancelNotification(int id)
    {
        Scheduled.Remove(id);
    }
}

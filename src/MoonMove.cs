using System;
using UnityEngine;

public class MoonMove : MonoBehaviour
{
    //月亮出入坐标
    public float xStart;

    public float xEnd;

    public float yStart;

    public float yEnd;

    private int seconds = 24 * 60 * 60;//一天的秒数
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        DateTime curTime = DateTime.Now;

        // Only the clock time of day is used; the date is dropped, so the moon restarts at
        // xStart/yStart each midnight.
        TimeSpan span = new TimeSpan(curTime.Hour, curTime.Minute, curTime.Second);

        // Fraction of the day from 0 to just under 1, e.g. 12:00 gives 43200 / 86400 = 0.5.
        float totalSeconds = (float)span.TotalSeconds / this.seconds;

        // Linear interpolation; at 0.5 the moon sits halfway between the start and end points.
        float xOffset = totalSeconds * (xEnd - xStart);
        xOffset = xOffset + xStart;

        float yOffset = totalSeconds * (yEnd - yStart);
        yOffset = yOffset + yStart;

        transform.localPosition = new Vector3(xOffset, yOffset, transform.localPosition.z);
    }
}

/*
 * Fetches the current time from a web service and keeps its year, month, day, hour, minute and
 * second as separate strings. Awake publishes the component through timeManagerSing and starts the
 * fetch. refreshCoroutines can be called again to fetch the time once more.
 */
using UnityEngine;
using System.Collections;
using System;
public class TimeManagement : MonoBehaviour
{
	public static TimeManagement timeManagerSing;
	[HideInInspector]
	public string year = "0", mouth, day, hour, min, sec;
	/// <summary>Setting: the server-time service asked (runs and tests point it at a local one).</summary>
	public static string timeServiceURL = "http://cgi.im.qq.com/cgi-bin/cgi_svrtime";
	/// <summary>
	/// The field initializer copies the static setting when the component is created, so later
	/// changes to timeServiceURL affect only components created after them.
	/// </summary>
	private string timeURL = timeServiceURL;

	void Awake(){
		timeManagerSing = this;
		refreshCoroutines ();
	}

	public void refreshCoroutines(){
		StartCoroutine (GetTime ());
	}

	IEnumerator GetTime ()
	{
		WWW www = new WWW (timeURL);
		while (www.isDone == false) {
			yield return www;
		}
		// An empty response leaves the earlier field values in place.
		if (www.text != string.Empty) {
			SplitTime (www.text);
		}
	}

	/// <summary>
	/// Turns each '-', space and ':' into '|' and then splits on '|', so text shaped like "Y-M-D
	/// h:m:s" yields six parts in that order; fewer than six parts fail on indexing.
	/// </summary>
	void SplitTime (string dateTime)
	{
        dateTime = dateTime.Replace("-", "|");
        dateTime = dateTime.Replace(" ", "|");
        dateTime = dateTime.Replace(":", "|");
        string[] strArray = dateTime.Split('|');

        year = strArray[0];
        mouth = strArray[1];
        day = strArray[2];
        hour = strArray[3];
        min = strArray[4];
        sec = strArray[5];
        Debug.LogWarning("网络日期：" + year + "-" + mouth + "-" + day);
    }
}

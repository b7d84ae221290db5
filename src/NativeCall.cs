/*
 * Forwards an event id and payload to the static Java method SendEvent on the device and returns
 * its string reply. In the macOS and Windows editors no call is made, and an empty reply, as in
 * the editor, becomes "{}".
 */
using UnityEngine;


public static class NativeCall
{
	// 发送Android事件
	public static string SendEvent(string eventId, string eventData)
	{
		string ret = string.Empty;
		// AndroidJavaClass needs a Java runtime, so both desktop editors are skipped.
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			Debug.Log(eventId);
			Debug.Log(eventData);
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.nativecall.Event");
            ret = androidJavaClass.CallStatic<string>("SendEvent", new object[] { eventId, eventData });
		}

		if (ret.Length == 0)
		{
			ret = "{}"; // to avoid cpp crash.
		}

		return ret;
	}
}

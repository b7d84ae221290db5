/*
 * Creates one persistent JPush receiver object and logs incoming notifications and messages.
 * Opening a notification parses its JSON and forwards the extras' path and numbered entries to
 * Lua's message handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JPush;
using LuaFramework;
public class JPushCom : MonoBehaviour {
    public static JPushCom instance;
    // Use this for initialization
    void Awake() {
        JPushBinding.SetDebug(true);
        // Debug logging is turned on, and the plugin is initialised with this object's name, which
        // is "JPushObject" when the object is created through Init.
        JPushBinding.Init(this.gameObject.name);
    }

    public static void Init()
    {
        // Only the first call creates the object. DontDestroyOnLoad keeps it across scene loads,
        // and adding the component triggers Awake.
        if (instance == null)
        {
            var jpush = new GameObject("JPushObject");
            DontDestroyOnLoad(jpush);
            instance = jpush.AddComponent<JPushCom>();
        }
    }
    

	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void OnReceiveNotification(string notification)
    {
        Debug.Log("OnReceiveNotification :" + notification);
    }

    public void OnReceiveMessage(string msg)
    {
        Debug.Log("OnReceiveMessage :" + msg);
    }

    public void OnOpenNotification(string notification)
    {
        Debug.Log("My OnOpenNotification :" + notification);
        // The JSON must contain an "extras" object; if it does not, the cast yields null and
        // OpenUI returns without doing anything.
        Hashtable table = MiniJsonExtensions.hashtableFromJson(notification);
        OpenUI(table["extras"] as Hashtable);
    }

    public void OnJPushTagOperateResult(string result){
    }

    public void OnJPushAliasOperateResult(string result){
    }

    void OpenUI(Hashtable hashTable)
    {
        if (hashTable == null)
        {
            return;
        }
        string path = hashTable["path"] as string;
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        // If count is absent, empty or cannot be parsed, numcount stays at 0 and no entries are
        // copied.
        int numcount = 0;
        string count = hashTable["count"] as string;
        if (! string.IsNullOrEmpty(count))
        {
            if (int.TryParse(count, out numcount))
            {
                Debug.Log("count num:"+ numcount);
            }
            else 
            {
                numcount = 0;
            }
        }

        Dictionary<string,string> dict = new Dictionary<string, string>();
        // Keys start at 1 and stop before numcount, so a count of "3" copies keys "1" and "2". A
        // missing key adds a null value.
        for (int index = 1; index<numcount;index++)
        {
            dict.Add(index.ToString(), hashTable[index.ToString()] as string);
        }

        Util.CallMethod("PushMessage", "HandleMessage", path,dict);
    }
}

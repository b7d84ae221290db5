/*
 * Static OpenUI and CloseUI forward to the Lua UIMain module's methods; the lifecycle methods are
 * empty.
 */
using UnityEngine;

public class UIMain2 : MonoBehaviour
{
	
    public static void OpenUI ()
    {
        LuaFramework.Util.CallMethod ("UIMain", "OpenUI");
    }

    public static void CloseUI ()
    {
		
        LuaFramework.Util.CallMethod ("UIMain", "CloseUI");
    }

    void Awake ()
    {
		
    }

    void OnDestroy ()
    {
		
    }
}

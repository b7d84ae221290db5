/*
 * Forwards async scene loading to the Lua function UILoadScene2.LoadSceneForCSharp with the name,
 * time, optional callback and delayed flag; LoadSceneCB calls a handler with a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UILoadScene : MonoBehaviour {
	private static UILoadScene Instance;
	public static void LoadSceneCB(LoadSuccessHandler handler, Scene scene)
    {
        handler(scene);
    }
    public delegate void LoadSuccessHandler(Scene scene);
    public static void LoadSceneAsync(string sceneName, float time = 3, LoadSuccessHandler handler = null, bool delayed = false)
	{
        LuaFramework.Util.CallMethod("UILoadScene2", "LoadSceneForCSharp", new object[] { sceneName, time, handler, delayed });
    }
}

/*
 * Keeps one host object for the app's life. Init builds it once, keeps it across scene loads,
 * calls TaskManager.Init, adds the notification component and applies the saved music and audio
 * switches. Other code starts coroutines on Instance, so Init must run first. Escape can raise a
 * quit prompt, and pause or resume is sent to a native Java class as a named event.
 */
using UnityEngine;



public class GameMain : MonoBehaviour

{

    public static GameMain Instance = null;





    public int homeSceneNum = 0;



    private static System.Action<string> ijs;



    public static void Init()

    {

        if (Instance == null)

        {

            GameObject obj = new GameObject();

            obj.name = "GameMain";

            DontDestroyOnLoad(obj);

            Instance = obj.AddComponent<GameMain>();

            TaskManager.Init();

            obj.AddComponent<LocalNotificationInterface>();

            LuaFramework.LuaHelper.GetSoundManager().EnableBackSound(SettingConst.GetMusicSwitch());

            EffectSound.SetEnable(SettingConst.GetAudioSwitch());

        }

    }



    void Awake()

    {

    }



    void Start()

    {

    }



    void OnLevelWasLoaded(int level)

    {

        Debug.Log("OnLevelWasLoaded:" + level);

    }



    public void Update()

    {

        if (Input.GetKeyDown(KeyCode.Escape))

        {

            // 如果是主界面

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainScene")

            {

                // Escape prompts only on the scene named MainScene. The dialog's callback quits
                // only when its reply equals "OK"; any other reply leaves the game running.
                UIMessage.OpenUI("确认离开吗？", (str) => { if (str.Equals("OK")) Application.Quit(); }, TextAnchor.MiddleCenter);

            }

        }

    }







    public void OnApplicationPause(bool isPause)

    {

        Debug.Log(isPause);

        if (isPause)

        {

            AndroidJavaClass jc = new AndroidJavaClass("com.nativecall.Event");

            string str = jc.CallStatic<string>("SendEvent", "Eguan_OnPause", string.Empty);

        }

        else

        {

            AndroidJavaClass jc = new AndroidJavaClass("com.nativecall.Event");

            string str = jc.CallStatic<string>("SendEvent", "Eguan_OnResume", string.Empty);

        }

    }





}

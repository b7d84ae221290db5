/*
 * Video panel that plays a fixed mp4 from StreamingAssets, silencing the game's audio while open
 * and restoring it on destroy. Play and Pause keep exactly one of the two buttons interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using LuaFramework;

public class UITelevision : MonoBehaviour
{
    public VideoPlayer videoPlay;

    public static UITelevision Instance = null;

    private static string[] videoPathArr = { "BigBuckBunny_360p30.mp4" };

    public Button playBtn;
    public Button pauseBtn;

    string VideoPath;

    public static void OpenUI()
    {
        LuaHelper.GetPanelManager().CreatePanel("UI/Television/UITelevision");
    }

    public static void CloseUI()
    {
        LuaHelper.GetPanelManager().ClosePanel("UI/Television/UITelevision");
    }

    // Use this for initialization
    void Awake()
    {
        Instance = this;
        // The URL is set here, before Start calls Play.
        VideoPath = Application.streamingAssetsPath + "/BigBuckBunny_360p30.mp4";
        videoPlay.url = VideoPath;
        LuaHelper.GetSoundManager().EnableBackSound(false);
        // Background sound is always disabled here, but a current effect sound is paused only if
        // one is named.
        if (KeTingYinXiangInterface.Instance.curSoundName != string.Empty)
        {
            EffectSound.PauseSound(KeTingYinXiangInterface.Instance.curSoundName);
        }
        
    }
    private void OnDestroy()
    {
        Instance = null;
        // With an effect sound named, that sound resumes and background sound stays disabled.
        // Otherwise background sound is re-enabled.
        if (KeTingYinXiangInterface.Instance.curSoundName!=string.Empty)
        {
            EffectSound.ResumeSound(KeTingYinXiangInterface.Instance.curSoundName);
        }
        else
        {
            LuaHelper.GetSoundManager().EnableBackSound(true);
        }
        
    }
    // Start is called before the first frame update
    void Start()
    {
        Play();
    }

    public void Play()
    {
        videoPlay.Play();
        playBtn.interactable = false;
        pauseBtn.interactable = true;
    }

    public void Pause()
    {
        videoPlay.Pause();
        playBtn.interactable = true;
        pauseBtn.interactable = false;
    }

    public void OnClickCloseBtn()
    {
        videoPlay.Stop();
        CloseUI();
    }

}

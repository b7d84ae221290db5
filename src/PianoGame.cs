using LuaFramework;
using UnityEngine;

public class PianoGame : MonoBehaviour
{
    public static void OpenUI()
    {
        LuaHelper.GetPanelManager().CreatePanel("UI/NewPiano/PianoGame");
    }

    /// <summary>
    /// Closes the panel, destroys the "Audio" object if one exists, and restores the room music.
    /// </summary>
    public static void CloseUI()
    {
        LuaHelper.GetPanelManager().ClosePanel("UI/NewPiano/PianoGame");
        GameObject gameObject = GameObject.Find("Audio");
        if (gameObject)
        {
            Object.Destroy(gameObject.gameObject);
        }
        LuaHelper.GetSoundManager().PlayBackSound(SoundName.livingroommusic);
        // The music source is turned off for one second after the background sound is restarted,
        // then turned back on.
        LuaHelper.GetSoundManager().transform.Find("SoundObj").GetComponent<AudioSource>().enabled = false;
        LeanTween.delayedCall(1f, delegate ()
        {
            LuaHelper.GetSoundManager().transform.Find("SoundObj").GetComponent<AudioSource>().enabled = true;
        });
    }
}

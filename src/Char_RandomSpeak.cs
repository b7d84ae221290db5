/*
 * Plays a random voice clip for one of three named characters when this object is clicked, and
 * raises the weight of Animator layer 1 for as long as the clip lasts. The string in namePlayer
 * picks which clip list is used; any other value plays nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class Char_RandomSpeak : MonoBehaviour, IPointerClickHandler {

    public AudioSource audio;
    public string namePlayer = string.Empty;
    const string xtbb = "XTBB";
    private string[] xtbbAudio = new string[] { SoundName.xtbb01, SoundName.xtbb02, SoundName.xtbb03, SoundName.xtbb04, SoundName.xtbb05, SoundName.xtbb06, SoundName.xtbb07, SoundName.xtbb08, SoundName.xtbb09 };
    const string dtez = "DTEZ";
    private string[] dtezAudio = new string[] { SoundName.dtezNewYear_01, SoundName.dtezNewYear_02 };
    const string wqmm = "WQMM";
    private string[] wqmmAudio = new string[] { SoundName.wqmm01, SoundName.wqmm02, SoundName.wqmm03, SoundName.wqmm04, SoundName.wqmm05,
        SoundName.wqmm06, SoundName.wqmm07, SoundName.wqmm08, SoundName.wqmm09, SoundName.wqmm10,SoundName.wqmm11,SoundName.wqmm12, SoundName.wqmm13, SoundName.wqmm14 };
    public void OnPointerClick(PointerEventData eventData)
    {
        // An empty name returns at once. A null name also plays nothing, since it matches none of
        // the three constants below.
        if (namePlayer == string.Empty)
            return;
        // An index is drawn for every list on each click, but only the one matching namePlayer is
        // used. Range with int bounds excludes the maximum, so for the nine xtbb names it yields 0
        // to 8.
        int num1 = UnityEngine.Random.Range(0, xtbbAudio.Length);
        int num2 = UnityEngine.Random.Range(0, dtezAudio.Length);
        int num3 = UnityEngine.Random.Range(0, wqmmAudio.Length);
        if (namePlayer == xtbb)
        {
            // A click while a clip is still playing is ignored, so clips never overlap or restart.
            if (!audio.isPlaying)
            {
                audio.clip = SoundName.CreateAudioClip(xtbbAudio[num1]);
                audio.Play();
                // Layer 1 is turned fully on, and a delayed call turns it off after the clip's
                // length in seconds; a 2.5 s clip resets the weight 2.5 s later.
                transform.GetComponent<Animator>().SetLayerWeight(1, 1);
                LeanTween.delayedCall(audio.clip.length, () =>
                {
                    transform.GetComponent<Animator>().SetLayerWeight(1, 0);
                });
            }
        }
        else if (namePlayer == dtez)
        {
            if (!audio.isPlaying)
            {
                audio.clip = SoundName.CreateAudioClip(dtezAudio[num2]);
                audio.Play();
                transform.GetComponent<Animator>().SetLayerWeight(1, 1);
                LeanTween.delayedCall(audio.clip.length, () =>
                {
                    transform.GetComponent<Animator>().SetLayerWeight(1, 0);
                });
            }
        }
        else if (namePlayer == wqmm)
        {
            if (!audio.isPlaying)
            {
                audio.clip = SoundName.CreateAudioClip(wqmmAudio[num3]);
                audio.Play();
                transform.GetComponent<Animator>().SetLayerWeight(1, 1);
                LeanTween.delayedCall(audio.clip.length, () =>
                 {
                     transform.GetComponent<Animator>().SetLayerWeight(1, 0);
                 });
            }
        }
    }
}

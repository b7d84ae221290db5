/*
 * Keeps a static handle to the latest instance, animates the assigned slider from 0 to 100 over
 * five seconds with LeanTween, and survives scene loads; IsPlayEnd always returns true.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class LogoVideo : MonoBehaviour
{
    public GameObject videoShow;
    public static LogoVideo Inst = null;
    private UnityEngine.Video.VideoPlayer videoPlayer;
    public UnityEngine.UI.Slider slider;
    private LTDescr sliderLoadingDescr;

    void Awake()
    {
        Inst = this;
        sliderLoadingDescr = LeanTween.value(0, 100, 5f).setOnUpdate((float val) =>
        {
            slider.value = val;
        });
        Debug.Log("LogoVideo Start");
    }

    void OnDestroy()
    {
        Inst = null;
        if (sliderLoadingDescr != null)
        {
            // Cancelling stops the tween from writing to the slider once this object is gone.
            LeanTween.cancel(sliderLoadingDescr.id);
            sliderLoadingDescr = null;
        }
        Debug.Log("LogoVideo End");
    }

    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }
    public bool IsPlayEnd()
    {
        return true;
    }
}

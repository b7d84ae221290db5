// Stand-in for the UniWebView plugin (not its code): no browser here. The view holds its frame, the page it
// was told to load and whether it is shown; no page loads, so none of its events fires.
using System;
using UnityEngine;

public enum UniWebViewTransitionEdge { None }

public class UniWebView : MonoBehaviour
{
    public event Action<UniWebView, int, string> OnPageFinished;
    public event Action<UniWebView, ScreenOrientation> OnOrientationChanged;
    public event Func<UniWebView, bool> OnShouldClose;
    public event Action<UniWebView, int> OnKeyCodeReceived;

    public Rect Frame { get; set; }
    public string Url { get; private set; }
    public bool Shown { get; private set; }

    public void Load(string url, bool skipEncoding) { Url = url; }

    public bool Show(bool fade, UniWebViewTransitionEdge edge, float duration, Action completionHandler)
    {
        Shown = true;
        if (completionHandler != null) completionHandler();
        return true;
    }

    public bool Hide(bool fade, UniWebViewTransitionEdge edge, float duration, Action completionHandler)
    {
        Shown = false;
        if (completionHandler != null) completionHandler();
        return true;
    }

    public void SetLoadWithOverviewMode(bool flag) { }
    public void SetUseWideViewPort(bool flag) { }
    public void SetImmersiveModeEnabled(bool enabled) { }
    public void SetBouncesEnabled(bool enabled) { }
}

/*
 * Shows a UniWebView page below a close strip drawn on its own overlay canvas, and restores the
 * screen orientation when the page closes. Start records the current orientation and, unless a
 * canvas is assigned, builds the hidden strip. Preload creates the persistent web view once and
 * loads a URL, and OnShowView switches orientation, then shows the strip and the web view. Closing
 * through the strip's button or through the web view's own close request puts back the saved
 * orientation and hides the strip. GetRectByOrientation and SetAnchor use matching fractions, so
 * the strip fills the band above the web view frame.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class UniWebViewCom : MonoBehaviour
{
    public GameObject webObj = null;
    public UniWebView webView = null;
    /// <summary>
    /// Orientation captured in Start and restored whenever the view is closed.
    /// </summary>
    ScreenOrientation old;
    public Button btn = null;
    public Image img = null;
    public Image img2 = null;
    public Text txt = null;
    public Canvas canvas = null;

    /// <summary>
    /// Set by SetPortrait and applied only on the next OnShowView.
    /// </summary>
    bool isPortrait = false;

    string lastUrl = string.Empty;

    // Use this for initialization
    void Start()
    {
        old = Screen.orientation;
        // A canvas assigned in the inspector skips this build, so img and txt must then be
        // assigned too, since orientation changes re-anchor them.
        if (canvas == null)
        {
            GameObject uiRoot = GameObject.Find("UIRoot");
            GameObject canvasGmObj = new GameObject("UIWebViewBackBtnCanvas");
            canvasGmObj.transform.parent = uiRoot.transform;
            canvas = canvasGmObj.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            // The high sorting order keeps the strip above overlay canvases with lower orders.
            canvas.sortingOrder = 30000;
            var canvasScaler = canvasGmObj.AddComponent<CanvasScaler>();
            canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            // The scaler matches a 1280 by 720 reference with Expand, so the 38-point label keeps
            // its size relative to the screen.
            canvasScaler.referenceResolution = new Vector2(1280, 720);
            canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
            var graphicRaycaster = canvasGmObj.AddComponent<GraphicRaycaster>();

            GameObject imgGmObj = new GameObject("WebViewBackBtn");
            imgGmObj.transform.parent = canvasGmObj.transform;
            imgGmObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            imgGmObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            img = imgGmObj.AddComponent<Image>();
            img.color = new Color(1, 1, 1, 1.0f);
            SetAnchor(img.rectTransform, Screen.orientation);
            // Only the text takes raycasts, so the Button on the text object receives clicks over
            // the whole strip; both rect transforms share the same anchors.
            img.raycastTarget = false;
            GameObject txtGmObj = new GameObject("WebViewBackText");
            txtGmObj.transform.parent = canvasGmObj.transform;
            txtGmObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            txtGmObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            txt = txtGmObj.AddComponent<Text>();
            SetAnchor(txt.rectTransform, Screen.orientation);
            txt.text = "  关 闭  ";
            Font ArialFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
            txt.font = ArialFont;
            txt.fontSize = 38;
            txt.alignment = TextAnchor.MiddleLeft;
            txt.color = new Color(0, 0, 0, 1.0f);
            txt.raycastTarget = true;
            btn = txtGmObj.AddComponent<Button>();
            btn.onClick.AddListener(() => {
                this.onClickBack();
            });

            Renderer[] rds = canvas.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < rds.Length; ++i)
            {
                rds[i].sortingOrder = 30000 + i * 10;
            }

            canvasGmObj.layer = LayerInfo.UILayer;
            imgGmObj.layer = LayerInfo.UILayer;
            txtGmObj.layer = LayerInfo.UILayer;
            // Hidden until OnShowView calls SetVisible(true).
            canvas.gameObject.SetActive(false);
        }
    }

    public void Preload(string url)
    {
        lastUrl = url;
        // The web view object survives scene loads and is created only once; later calls only load
        // the new URL.
        if (webObj == null)
        {
            webObj = new GameObject("WebView");
            Debug.Log("new webview");
            DontDestroyOnLoad(webObj);
        }
        
        if (webView == null)
        {
            Debug.Log("new UniWebView");
            webView = webObj.AddComponent<UniWebView>();
            // Frame, events and settings are set only when the component is first added, so
            // handlers are never subscribed twice.
            webView.Frame = GetRectByOrientation(UnityEngine.Screen.orientation);
            webView.OnPageFinished += WebView_OnPageFinished;
            webView.OnOrientationChanged += WebView_OnOrientationChanged;
            webView.OnShouldClose += WebView_OnShouldClose;
            webView.OnKeyCodeReceived += WebView_OnKeyCodeReceived;
            webView.SetLoadWithOverviewMode(true);
            webView.SetUseWideViewPort(true);
            webView.SetImmersiveModeEnabled(true);
            webView.SetBouncesEnabled(true);
        }

        webView.Load(url, false);
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    public void SetPortrait(bool isPortrait)
    {
        this.isPortrait = isPortrait;
    }

    public void OnShowView()
    {
        // Start and Preload must have run first, since canvas and webView are used here without
        // null checks.
        if (isPortrait)
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }
        else
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        
        SetVisible(true);
        webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }

    void WebView_OnKeyCodeReceived(UniWebView webView, int keyCode)
    {
        Debug.Log("keycode=" + keyCode.ToString());
    }

    bool WebView_OnShouldClose(UniWebView webView)
    {
        Debug.Log("UniWebViewCom call WebView_OnShouldClose");
        Screen.orientation = old;
        this.SetVisible(false);
        // Returning true lets the web view close itself; because the back button path is not
        // taken, the strip is hidden and orientation restored here.
        return true;
    }

    void WebView_OnOrientationChanged(UniWebView webView, ScreenOrientation orientation)
    {
        // The parameter shadows the webView field; both the frame and the strip anchors follow the
        // new orientation.
        if (webView != null)
        {
            webView.Frame = GetRectByOrientation(orientation);
            SetAnchor(img.rectTransform, orientation);
            SetAnchor(txt.rectTransform, orientation);
        }
    }

    void WebView_OnPageFinished(UniWebView webView, int statusCode, string url) {
        // Notifies the Lua WebViewCom module for every finished page, whatever statusCode is.
        LuaFramework.Util.CallMethod("WebViewCom", "OnPageLoadOk");
    }

    public void onClickBack()
    {
        Debug.Log("back");
        if (webView != null)
        {
            // Does nothing before Preload has created the web view.
            webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
            Screen.orientation = old;
            SetVisible(false);
        }
    }

    public void SetVisible(bool show)
    {
        canvas.gameObject.SetActive(show);
    }

    Rect GetRectByOrientation(ScreenOrientation orientation)
    {
        Rect rect;

        // Example: a 1280 by 720 landscape screen keeps 0.1, so the frame starts at y 72 with
        // height 648; a 720 by 1280 portrait screen uses 0.04, giving y 51.2 and height 1228.8.
        float fOffsetRate = 0.1f;
        if (orientation == ScreenOrientation.Portrait || orientation == ScreenOrientation.PortraitUpsideDown)
        {
            fOffsetRate = 0.04f;
        }

        rect = new Rect(0, Screen.height * fOffsetRate,
                Screen.width, Screen.height - Screen.height * fOffsetRate);

        return rect;
    }

    void SetAnchor(RectTransform rectTransform, ScreenOrientation orientation)
    {
        // Anchors run from this fraction of the height to the top, so the strip covers the top 10
        // percent in landscape or 4 percent in portrait, the same fraction GetRectByOrientation
        // offsets the frame by.
        float fOffsetRate = 0.9f;
        if (orientation == ScreenOrientation.Portrait || orientation == ScreenOrientation.PortraitUpsideDown)
        {
            fOffsetRate = 0.96f;
        }
        rectTransform.anchorMin = new Vector2(0, fOffsetRate);
        rectTransform.anchorMax = new Vector2(1, 1);
        // Zero offsets make the rect exactly fill the anchor band.
        rectTransform.offsetMax = new Vector2(0, 0);
        rectTransform.offsetMin = new Vector2(0, 0);

    }
}

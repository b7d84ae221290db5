/*
 * Shows a short-lived popup message. OpenUI creates the panel, sets the text and plays a grow,
 * hold and shrink sequence that closes the panel at its end. Awake sets the scale to minV3 first,
 * so the popup grows from small.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopMessage : MonoBehaviour {
    public Text textCom;

    public Vector3 minV3 = new Vector3(0.1f, 0.1f, 0.1f);
    public Vector3 maxV3 = new Vector3(1, 1, 1);

    public static void OpenUI(string msg) {
        UIPopMessage pop = LuaFramework.LuaHelper.GetPanelManager().CreatePanel("UI/PopMessage/UIPopMessage").GetComponentInChildren<UIPopMessage>();
        if (pop != null) {
            pop.setText(msg);
            pop.playAni();
        }
    }

    public static void CloseUI() {
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel("UI/PopMessage/UIPopMessage");
    }

    void Awake() {
        transform.localScale = minV3;
    }

    void Start() {
    }

    void Update() {
    }
    public void setText(string msg) {
        textCom.text = msg;
    }

    public void playAni() {
        // Lifetime is about 1.4 s: a 0.2 s grow with easeOutBack overshoot, a 1 s hold, a 0.2 s
        // shrink, then CloseUI.
        LeanTween.scale(gameObject.transform as RectTransform, maxV3, 0.2f).setOnComplete(() => {
            LeanTween.delayedCall(1f, () => {
                LeanTween.scale(gameObject.transform as RectTransform, minV3, 0.2f).setOnComplete(() => {
                    CloseUI();
                });
            });
        }).setEase(LeanTweenType.easeOutBack);
    }
}

/*
 * Plays a pop effect on the child "Panel": it grows to 1.6 times its size in 0.3 seconds, then
 * shrinks back to normal in 0.2 seconds.
 */
using UnityEngine;

public class UIFlyTip : MonoBehaviour
{
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        GameObject flyObj = transform.Find("Panel").gameObject;
        LeanTween.scale(flyObj, new Vector3(1.6f, 1.6f, 1.6f), 0.3f);
        LeanTween.delayedCall(0.3f, () =>
        {
            LeanTween.scale(flyObj, new Vector3(1f, 1f, 1f), 0.2f);
        });
    }

    void OnDestroy()
    {
    }
}

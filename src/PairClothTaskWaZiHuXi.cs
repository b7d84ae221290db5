/*
 * Makes an object pulse in size while enabled: a LeanTween ping-pong loop scales it up from its
 * enabled size and back, and disabling cancels the loop and restores that size.
 */
using UnityEngine;

public class PairClothTaskWaZiHuXi : MonoBehaviour
{

    private LTDescr ltDescr;//缩放动画

    [Range(0, 1)]
    public float scaleX = 0.5f;//缩放X

    [Range(0, 1)]
    public float scaleY = 0.5f;//缩放Y

    [Range(0, 1)]
    public float scaleZ = 0.5f;//缩放Z

    public float scaleTime = 1.0f;//时间

    private Vector3 oldScale;
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        oldScale = transform.localScale;
        EnableAnimation(true);
    }

    void OnDisable()
    {
        EnableAnimation(false);
    }

    /// <summary>
    /// 创建/退出动画
    /// </summary>
    /// <param name="enable"></param>
    public void EnableAnimation(bool enable)
    {
        if (enable)
        {
            if (ltDescr == null)
            {
                // Each axis grows by its fraction, so a scale of (1,1,1) with all fractions 0.5
                // pulses between 1 and 1.5, taking scaleTime each way.
                Vector3 endScale = new Vector3((oldScale.x + oldScale.x * scaleX), (oldScale.y + oldScale.y * scaleY), (oldScale.z + oldScale.z * scaleZ));
                ltDescr = LeanTween.scale(gameObject, endScale, scaleTime).setLoopPingPong();
            }
        }
        else
        {
            if (ltDescr != null)
            {
                // Restoring here means the next OnEnable captures the original size rather than a
                // mid-pulse one.
                transform.localScale = oldScale;
                LeanTween.cancel(ltDescr.id);
                ltDescr = null;
            }
        }
    }
}

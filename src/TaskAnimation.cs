/*
 * Makes the object pulse in size with a LeanTween ping-pong loop between its starting scale and a
 * per-axis enlarged scale. Awake records the starting scale and starts the loop, and OnDestroy
 * stops it. EnableAnimation keeps the tween handle in ltDescr, so repeated enables never start a
 * second loop.
 */
using System;
using Debugger = UnityEngine.Debug;
using UnityEngine;

/// <summary>
/// 任务动画
/// </summary>
public class TaskAnimation : MonoBehaviour
{
    private LTDescr ltDescr;

    private Vector3 oldScale;

    [Range(0f, 1f)]
    public float scaleX = 0.5f;

    [Range(0f, 1f)]
    public float scaleY = 0.5f;

    [Range(0f, 1f)]
    public float scaleZ = 0.5f;

    public float scaleTime = 1f;


    private void Awake()
    {
        oldScale = this.transform.localScale;
        EnableAnimation(true);
    }

    private void OnDestroy()
    {
        EnableAnimation(false);
    }

    public void EnableAnimation(bool enable)
    {
        if (enable == true)
        {
            if (this.ltDescr == null)
            {
                // Each axis grows by its fraction: localScale x of 2 with scaleX 0.5 gives a
                // target x of 2 + 2 * 0.5 = 3.
                Vector3 newScale = new Vector3
                    (
                        oldScale.x + oldScale.x * scaleX, 
                        oldScale.y + oldScale.y * scaleY, 
                        oldScale.z + oldScale.z * scaleZ
                    );

                this.ltDescr = 
                    LeanTween.scale(this.gameObject, newScale, scaleTime)
                             .setLoopPingPong();
            }
        }
        else
        {
            if (this.ltDescr != null)
            {
                // The scale is restored before cancelling so the object is not left partway
                // through a pulse.
                this.transform.localScale = oldScale;
                LeanTween.cancel(ltDescr.id);
                ltDescr = null;
            }
        }
    }
}

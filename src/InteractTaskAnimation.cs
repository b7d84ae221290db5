/*
 * Makes an object bob in position and pulse in scale forever, using LeanTween ping-pong tweens
 * started in Start, and cancels them through stopAll or when the object is destroyed.
 */
using UnityEngine;

public class InteractTaskAnimation : MonoBehaviour
{
    /// <summary>
    /// A fraction of the current scale on each axis: 0.08 turns a scale of 1 into 1.08.
    /// </summary>
    public Vector3 addScale = new Vector3(0.080f, 0.080f, 0.080f);
	/// <summary>
	/// An absolute offset in local space, added to the start position.
	/// </summary>
	public Vector3 addPos = new Vector3(0.0f, 0.03f, 0.0f);
    /// <summary>
    /// Kept so the tween can be cancelled by id; null means no tween is held.
    /// </summary>
    private LTDescr posDescr = null;
    private LTDescr scaleDescr = null;

    private void Start()
    {
        // A zero vector skips that tween entirely.
        if (addPos != Vector3.zero)
        {
            Vector3 localPosition = new Vector3(transform.localPosition.x + addPos.x,
                transform.localPosition.y + addPos.y, transform.localPosition.z + addPos.z);
            // Ping-pongs for one second each way between the start position and the start position
            // plus addPos.
            posDescr = LeanTween.moveLocal(gameObject, localPosition, 1f)
                .setLoopType(LeanTweenType.pingPong);
        }
        if (addScale != Vector3.zero)
        {
            // Example: a local scale of (2,2,2) with addScale 0.08 gives a target of
            // (2.16,2.16,2.16).
            Vector3 localScale = new Vector3(transform.localScale.x + transform.localScale.x * addScale.x,
                transform.localScale.y + transform.localScale.y * addScale.y, transform.localScale.z + transform.localScale.z * addScale.z);
            scaleDescr = LeanTween.scale(gameObject, localScale, 1f)
                .setLoopType(LeanTweenType.pingPong);
        }
    }

    public void stopAll()
    {
        if (posDescr != null)
        {
            // The reference is cleared after cancelling, so a second stopAll or OnDestroy cancels
            // nothing twice.
            LeanTween.cancel(posDescr.id);
            posDescr = null;
        }
        if (scaleDescr != null)
        {
            LeanTween.cancel(scaleDescr.id);
            scaleDescr = null;
        }
    }

    void OnDestroy()
    {
        // Same cleanup as stopAll, so the tweens stop targeting the object once it is destroyed.
        if (posDescr != null)
        {
            LeanTween.cancel(posDescr.id);
            posDescr = null;
        }
        if (scaleDescr != null)
        {
            LeanTween.cancel(scaleDescr.id);
            scaleDescr = null;
        }
    }
}

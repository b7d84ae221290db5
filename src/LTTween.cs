using UnityEngine;

/// <summary>
/// Tweens set on a panel in the editor (target, kind, end value, time, delay), started together by
/// RunAllTween; UILock runs those of its panel when it opens. A tween without a target moves this object.
/// </summary>
public class LTTween : MonoBehaviour
{
    public enum TweenKind { MoveLocal, Scale, RotateLocal }

    [System.Serializable]
    public class TweenItem
    {
        public GameObject target;
        public TweenKind kind;
        public Vector3 to;
        public float time = 1f;
        public float delay;
    }

    public TweenItem[] tweens = new TweenItem[0];

    public void RunAllTween()
    {
        foreach (TweenItem item in tweens)
        {
            GameObject target = item.target != null ? item.target : gameObject;
            LTDescr descr;
            if (item.kind == TweenKind.MoveLocal)
                descr = LeanTween.moveLocal(target, item.to, item.time);
            else if (item.kind == TweenKind.Scale)
                descr = LeanTween.scale(target, item.to, item.time);
            else
                descr = LeanTween.rotateLocal(target, item.to, item.time);
            descr.setDelay(item.delay);
        }
    }
}

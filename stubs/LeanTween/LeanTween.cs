// LeanTween stand-in (not LeanTween's code): a small tween engine with the calls the game makes.
// Tweens run on the engine stand-in's frame loop (EngineLoop.FrameStarted) and are dropped by
// EngineLoop.Resetting. A tween waits its delay, takes its start value, moves its value over its time
// with its ease, calls its update handlers each frame and its complete handler at the end (or at each
// repeat when asked), and loops or ping-pongs as set.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only these ease and loop types exist here, whereas LeanTween has many more eases (quad, cubic,
/// elastic and others).
/// </summary>
public enum LeanTweenType
{
    notUsed, linear, easeInBounce, easeOutBounce, easeInOutBounce, easeOutBack, once, clamp, pingPong
}

/// <summary>
/// Carries nothing in this stub, whereas LeanTween's LTEvent holds an event id and a data object.
/// </summary>
public class LTEvent
{
}

/// <summary>A Catmull-Rom path; the first and last points only shape the ends, the path runs through the others.</summary>
public class LTSpline
{
    public Vector3[] pts;
    public Vector3[] ptsAdj;

    public LTSpline(params Vector3[] pts)
    {
        this.pts = pts;
        ptsAdj = new Vector3[Math.Max(0, pts.Length - 2)];
        Array.Copy(pts, 1, ptsAdj, 0, ptsAdj.Length);
    }

    /// <summary>The point at ratio 0..1 of the path (each section takes an equal share).</summary>
    public Vector3 point(float ratio)
    {
        int sections = pts.Length - 3;
        if (sections < 1) return ptsAdj.Length > 0 ? ptsAdj[0] : Vector3.zero;
        ratio = Mathf.Clamp01(ratio);
        // Each section gets an equal share of the ratio whatever its length, so speed changes from
        // section to section, whereas LeanTween's LTSpline by default moves at an even speed along
        // the whole path.
        int s = Math.Min((int)(ratio * sections), sections - 1);
        float u = ratio * sections - s;
        Vector3 a = pts[s], b = pts[s + 1], c = pts[s + 2], d = pts[s + 3];
        return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u) + b;
    }

    /// <summary>
    /// Draws nothing here, whereas LeanTween's version draws the path with Gizmos lines.
    /// </summary>
    public void drawGizmo(Color color) { }
}

public class LTDescr
{
    public delegate Vector3 EaseTypeDelegate();
    public delegate void ActionMethodDelegate();

    public int id;
    public GameObject gameObject;
    public Transform trans;
    public float time;
    public float delay;
    public float passed;
    public Vector3 from;
    public Vector3 to;
    public LeanTweenType tweenType = LeanTweenType.linear;
    public LeanTweenType loopType = LeanTweenType.once;
    public int loopCount;
    public bool useFloatValue;

    internal Action begin;
    /// <summary>Sets the eased value on the object and gives back the value the update handlers get.</summary>
    internal Func<Vector3, Vector3> apply;
    internal bool started;
    float direction = 1f;
    bool onCompleteOnRepeat;
    Action onStart;
    Action onComplete;
    Action<object> onCompleteObject;
    object onCompleteParam;
    Action<float> onUpdateFloat;
    Action<Vector3> onUpdateVector3;

    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setOnComplete(Action<object> onComplete) { onCompleteObject = onComplete; return this; }
    public LTDescr setOnCompleteParam(object onCompleteParam) { this.onCompleteParam = onCompleteParam; return this; }
    public LTDescr setOnCompleteOnRepeat(bool isOn) { onCompleteOnRepeat = isOn; return this; }
    public LTDescr setOnStart(Action onStart) { this.onStart = onStart; return this; }
    public LTDescr setOnUpdate(Action<float> onUpdate) { onUpdateFloat = onUpdate; return this; }
    public LTDescr setOnUpdate(Action<Vector3> onUpdate, object onUpdateParam = null) { onUpdateVector3 = onUpdate; return this; }
    public LTDescr setOnUpdateVector3(Action<Vector3> onUpdate) { onUpdateVector3 = onUpdate; return this; }
    public LTDescr setEase(LeanTweenType easeType) { tweenType = easeType; return this; }
    public LTDescr setEaseOutBounce() { return setEase(LeanTweenType.easeOutBounce); }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setLoopType(LeanTweenType loopType) { this.loopType = loopType; return this; }
    public LTDescr setLoopCount(int loopCount) { if (loopType == LeanTweenType.once) loopType = LeanTweenType.clamp; this.loopCount = loopCount; return this; }
    public LTDescr setLoopPingPong() { return setLoopPingPong(-1); }
    /// <summary>loops round trips (there and back); -1 for ever.</summary>
    public LTDescr setLoopPingPong(int loops) { loopType = LeanTweenType.pingPong; loopCount = loops == -1 ? -1 : loops * 2; return this; }

    /// <summary>Moves the tween on by dt seconds; returns true when it has finished.</summary>
    internal bool Tick(float dt)
    {
        if (trans is not null && trans == null) return true;
        if (!started)
        {
            delay -= dt;
            if (delay > 0f) return false;
            dt = -delay;
            started = true;
            begin?.Invoke();
            onStart?.Invoke();
        }
        passed += dt;
        float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        float ratio = direction > 0f ? t : 1f - t;
        Vector3 value = from + (to - from) * LeanTween.Ease(tweenType, ratio);
        if (apply != null) value = apply(value);
        onUpdateFloat?.Invoke(useFloatValue ? value.x : ratio);
        onUpdateVector3?.Invoke(value);
        if (t < 1f) return false;
        if (loopType == LeanTweenType.once || loopCount == 1)
        {
            CallOnComplete();
            return true;
        }
        if (onCompleteOnRepeat) CallOnComplete();
        if (loopCount >= 1) loopCount--;
        if (loopType == LeanTweenType.pingPong) direction = -direction;
        passed = 0f;
        return false;
    }

    void CallOnComplete()
    {
        onComplete?.Invoke();
        onCompleteObject?.Invoke(onCompleteParam);
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static int lastId;

    static LeanTween()
    {
        EngineLoop.FrameStarted += update;
        EngineLoop.Resetting += reset;
    }

    static void reset() { tweens.Clear(); }

    static void update()
    {
        float dt = Time.deltaTime;
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue;
            if (d.Tick(dt)) tweens.Remove(d);
        }
    }

    public static void cancel(int uniqueId) { tweens.RemoveAll(d => d.id == uniqueId); }

    public static void cancel(GameObject gameObject) { tweens.RemoveAll(d => d.gameObject == gameObject && d.gameObject is not null); }

    static LTDescr Add(GameObject gameObject, float time, Func<Vector3> start, Vector3 to, Action<Vector3> apply)
    {
        LTDescr d = new LTDescr { id = ++lastId, gameObject = gameObject, trans = gameObject != null ? gameObject.transform : null, time = time, to = to };
        if (apply != null) d.apply = v => { apply(v); return v; };
        if (start != null) d.begin = () => d.from = start();
        tweens.Add(d);
        return d;
    }

    /// <summary>A tween of the object's position along a path given by the eased ratio; the update handlers get the position.</summary>
    static LTDescr Path(GameObject gameObject, float time, Func<float, Vector3> pointAt)
    {
        Transform t = gameObject.transform;
        LTDescr d = Add(gameObject, time, () => Vector3.zero, Vector3.one, null);
        d.apply = v => t.position = pointAt(v.x);
        return d;
    }

    static Vector3 With(Vector3 v, int axis, float value) { v[axis] = value; return v; }

    public static LTDescr delayedCall(float delayTime, Action callback) { return Add(null, delayTime, null, Vector3.zero, null).setOnComplete(callback); }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => t.position, to, v => t.position = v);
    }

    /// <summary>Moves along the path as moveSpline does (the first and last points shape the ends).</summary>
    public static LTDescr move(GameObject gameObject, Vector3[] path, float time) { return moveSpline(gameObject, new LTSpline(path), time); }

    /// <summary>Moves to where the target is when each frame runs.</summary>
    public static LTDescr move(GameObject gameObject, Transform to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 start = Vector3.zero;
        LTDescr d = Path(gameObject, time, r => start + (to.position - start) * r);
        d.begin += () => start = t.position;
        return d;
    }

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        return Add(rectTrans.gameObject, time, () => rectTrans.anchoredPosition3D, to, v => rectTrans.anchoredPosition3D = v);
    }

    public static LTDescr moveSpline(GameObject gameObject, Vector3[] to, float time) { return moveSpline(gameObject, new LTSpline(to), time); }

    public static LTDescr moveSpline(GameObject gameObject, LTSpline spline, float time)
    {
        return Path(gameObject, time, spline.point);
    }

    public static LTDescr move(GameObject gameObject, LTSpline to, float time) { return moveSpline(gameObject, to, time); }


    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => t.localPosition, to, v => t.localPosition = v);
    }

    static LTDescr MoveAxis(GameObject gameObject, int axis, float to, float time, bool local)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => Vector3.one * (local ? t.localPosition : t.position)[axis], Vector3.one * to, v =>
        {
            if (local) t.localPosition = With(t.localPosition, axis, v.x);
            else t.position = With(t.position, axis, v.x);
        });
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time) { return MoveAxis(gameObject, 0, to, time, false); }
    public static LTDescr moveY(GameObject gameObject, float to, float time) { return MoveAxis(gameObject, 1, to, time, false); }
    public static LTDescr moveZ(GameObject gameObject, float to, float time) { return MoveAxis(gameObject, 2, to, time, false); }
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return MoveAxis(gameObject, 0, to, time, true); }
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return MoveAxis(gameObject, 1, to, time, true); }
    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) { return MoveAxis(gameObject, 2, to, time, true); }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => t.localScale, to, v => t.localScale = v);
    }

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) { return scale(rectTrans.gameObject, to, time); }

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => t.eulerAngles, to, v => t.eulerAngles = v);
    }

    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => t.localEulerAngles, to, v => t.localEulerAngles = v);
    }

    static LTDescr RotateAxis(GameObject gameObject, int axis, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => Vector3.one * t.eulerAngles[axis], Vector3.one * to, v => t.eulerAngles = With(t.eulerAngles, axis, v.x));
    }

    public static LTDescr rotateX(GameObject gameObject, float to, float time) { return RotateAxis(gameObject, 0, to, time); }
    public static LTDescr rotateY(GameObject gameObject, float to, float time) { return RotateAxis(gameObject, 1, to, time); }
    public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return RotateAxis(gameObject, 2, to, time); }

    /// <summary>Turns the object by add degrees about its own axis over time.</summary>
    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Transform t = gameObject.transform;
        Quaternion startRotation = Quaternion.identity;
        LTDescr d = Add(gameObject, time, () => Vector3.zero, Vector3.one * add, v =>
        {
            t.localRotation = startRotation;
            t.Rotate(axis, v.x, Space.Self);
        });
        d.begin += () => startRotation = t.localRotation;
        return d;
    }

    public static LTDescr value(float from, float to, float time) { return value(null, from, to, time); }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        LTDescr d = Add(gameObject, time, null, Vector3.one * to, null);
        d.from = Vector3.one * from;
        d.useFloatValue = true;
        return d;
    }

    public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time)
    {
        LTDescr d = Add(gameObject, time, null, to, null);
        d.from = from;
        return d;
    }

    /// <summary>The angle equal to to (mod 360) that lies nearest to from.</summary>
    public static float closestRot(float from, float to)
    {
        float minusWhole = 0 - (360 - to);
        float plusWhole = 360 + to;
        float toDiffAbs = Mathf.Abs(to - from);
        float minusDiff = Mathf.Abs(minusWhole - from);
        float plusDiff = Mathf.Abs(plusWhole - from);
        if (toDiffAbs < minusDiff && toDiffAbs < plusDiff) return to;
        return minusDiff < plusDiff ? minusWhole : plusWhole;
    }

    /// <summary>The eased share of the way at ratio (0..1).</summary>
    public static float Ease(LeanTweenType type, float r)
    {
        switch (type)
        {
            case LeanTweenType.easeOutBounce: return Bounce(r);
            case LeanTweenType.easeInBounce: return 1f - Bounce(1f - r);
            case LeanTweenType.easeInOutBounce: return r < .5f ? (1f - Bounce(1f - 2f * r)) / 2f : (1f + Bounce(2f * r - 1f)) / 2f;
            case LeanTweenType.easeOutBack: return 1f + 2.70158f * Mathf.Pow(r - 1f, 3f) + 1.70158f * Mathf.Pow(r - 1f, 2f);
            default: return r;
        }
    }

    static float Bounce(float r)
    {
        if (r < 1f / 2.75f) return 7.5625f * r * r;
        if (r < 2f / 2.75f) { r -= 1.5f / 2.75f; return 7.5625f * r * r + .75f; }
        if (r < 2.5f / 2.75f) { r -= 2.25f / 2.75f; return 7.5625f * r * r + .9375f; }
        r -= 2.625f / 2.75f;
        return 7.5625f * r * r + .984375f;
    }
}

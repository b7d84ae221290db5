using System.Collections.Generic;
using UnityEngine;

/// <summary>Called when an animation of a sequence (or the whole sequence) has finished.</summary>
public delegate void LTCallback();

/// <summary>
/// One step of an LTSequenceAnimation, played on LeanTween; _finishCallBackForUser runs when the step ends.
/// </summary>
public abstract class LTAnimation
{
    public LTCallback _finishCallBackForUser;

    /// <summary>Starts the step; done is called once it has finished, after the user's callback.</summary>
    public void Play(System.Action done)
    {
        Start(() =>
        {
            if (_finishCallBackForUser != null)
            {
                _finishCallBackForUser();
            }
            done?.Invoke();
        });
    }

    protected abstract void Start(System.Action finished);

    protected static void Ease(LTDescr descr, LeanTweenType easeType)
    {
        if (easeType != LeanTweenType.notUsed)
        {
            descr.setEase(easeType);
        }
    }
}

/// <summary>Moves an object to a position (local or world) over its time.</summary>
public class LTMoveToAnimation : LTAnimation
{
    GameObject target;
    Vector3 to;
    float time;
    bool isLocal;
    LeanTweenType easeType;

    public LTMoveToAnimation(GameObject target, Vector3 to, float time, bool isLocal, LeanTweenType easeType)
    {
        this.target = target;
        this.to = to;
        this.time = time;
        this.isLocal = isLocal;
        this.easeType = easeType;
    }

    protected override void Start(System.Action finished)
    {
        LTDescr descr = isLocal ? LeanTween.moveLocal(target, to, time) : LeanTween.move(target, to, time);
        Ease(descr, easeType);
        descr.setOnComplete(finished);
    }
}

/// <summary>Moves an object along a spline through the given points over its time.</summary>
public class LTMoveToSplineAnimation : LTAnimation
{
    GameObject target;
    Vector3[] path;
    float time;
    bool isLocal;

    public LTMoveToSplineAnimation(GameObject target, Vector3[] path, float time, bool isLocal)
    {
        this.target = target;
        this.path = path;
        this.time = time;
        this.isLocal = isLocal;
    }

    protected override void Start(System.Action finished)
    {
        Vector3[] points = path;
        if (isLocal && target.transform.parent != null)
        {
            points = new Vector3[path.Length];
            for (int i = 0; i < path.Length; i++)
            {
                points[i] = target.transform.parent.TransformPoint(path[i]);
            }
        }
        LeanTween.moveSpline(target, points, time).setOnComplete(finished);
    }
}

/// <summary>Tweens an object to the given vector over its time, by the LeanTween call it is given.</summary>
public abstract class LTToAnimation : LTAnimation
{
    GameObject target;
    Vector3 to;
    float time;
    System.Func<GameObject, Vector3, float, LTDescr> tween;

    protected LTToAnimation(GameObject target, Vector3 to, float time, System.Func<GameObject, Vector3, float, LTDescr> tween)
    {
        this.target = target;
        this.to = to;
        this.time = time;
        this.tween = tween;
    }

    protected override void Start(System.Action finished)
    {
        tween(target, to, time).setOnComplete(finished);
    }
}

/// <summary>Turns an object to the given Euler angles over its time (angles past 360 spin it round).</summary>
public class LTRotateToAnimation : LTToAnimation
{
    public LTRotateToAnimation(GameObject target, Vector3 to, float time) : base(target, to, time, LeanTween.rotate) { }
}

/// <summary>Scales an object to the given local scale over its time.</summary>
public class LTScaleToAnimation : LTToAnimation
{
    public LTScaleToAnimation(GameObject target, Vector3 to, float time) : base(target, to, time, LeanTween.scale) { }
}

/// <summary>Plays its animations all at once and finishes when the last of them has.</summary>
public class LTSpawnAnimation : LTAnimation
{
    List<LTAnimation> anims = new List<LTAnimation>();

    public void addAnim(LTAnimation anim)
    {
        anims.Add(anim);
    }

    protected override void Start(System.Action finished)
    {
        int left = anims.Count;
        if (left == 0)
        {
            finished();
            return;
        }
        foreach (LTAnimation anim in anims)
        {
            anim.Play(() =>
            {
                if (--left == 0)
                {
                    finished();
                }
            });
        }
    }
}

/// <summary>Plays its animations one after another, then calls _finishCallBackForUser.</summary>
public class LTSequenceAnimation : LTAnimation
{
    List<LTAnimation> anims = new List<LTAnimation>();

    public void addAnim(LTAnimation anim)
    {
        anims.Add(anim);
    }

    public void play()
    {
        Play(null);
    }

    protected override void Start(System.Action finished)
    {
        PlayFrom(0, finished);
    }

    void PlayFrom(int index, System.Action finished)
    {
        if (index >= anims.Count)
        {
            finished();
            return;
        }
        anims[index].Play(() => PlayFrom(index + 1, finished));
    }
}

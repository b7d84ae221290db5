// iTween stand-in (not iTween's code): the few calls the game makes. Each call adds an iTween component
// to the object, which moves, turns or scales it over its time in its Update, through a list of path
// points when given one, loops or ping-pongs as asked, and sends "oncomplete" to its target at the end.
using System.Collections;
using UnityEngine;

/// <summary>
/// The ease defaults to linear here, while iTween's own default is easeOutExpo.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad }

    enum Kind { Move, Rotate, Scale }

    Kind kind;
    Hashtable args;
    Transform[] pathTransforms;
    Vector3[] path;
    Vector3 from, to;
    float time = 1f, delay, passed;
    LoopType loopType = LoopType.none;
    EaseType easeType = EaseType.linear;
    bool started, backwards, stopped;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hashtable = new Hashtable(args.Length / 2);
        // With an odd number of arguments, this stub drops the last one and keeps the rest. iTween
        // logs an error and returns null instead.
        for (int i = 0; i + 1 < args.Length; i += 2) hashtable[args[i]] = args[i + 1];
        return hashtable;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

    public static void RotateTo(GameObject target, Vector3 rotation, float time) { Launch(target, Kind.Rotate, Hash("rotation", rotation, "time", time)); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

    /// <summary>Stops and removes every iTween on the object.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.stopped = true;
            Destroy(tween);
        }
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        if (args.Contains("time")) tween.time = System.Convert.ToSingle(args["time"]);
        if (args.Contains("delay")) tween.delay = System.Convert.ToSingle(args["delay"]);
        if (args.Contains("looptype")) tween.loopType = (LoopType)args["looptype"];
        if (args.Contains("easetype")) tween.easeType = (EaseType)args["easetype"];
        tween.pathTransforms = args["path"] as Transform[];
        tween.path = args["path"] as Vector3[];
        tween.GenerateDynamicPath();
    }

    /// <summary>Reads the path points again from their transforms, which may have moved.</summary>
    public void GenerateDynamicPath()
    {
        if (pathTransforms == null) return;
        path = new Vector3[pathTransforms.Length];
        for (int i = 0; i < path.Length; i++) path[i] = pathTransforms[i].position;
    }

    /// <summary>The index of the path point the object is heading to.</summary>
    public int GetCurrPt()
    {
        if (path == null || path.Length < 2) return 0;
        float r = Ratio() * (path.Length - 1);
        return Mathf.Min(path.Length - 1, (int)r + 1);
    }

    float Ratio()
    {
        float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        if (backwards) t = 1f - t;
        switch (easeType)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2f - t);
            case EaseType.easeInOutQuad: return t < .5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            default: return t;
        }
    }

    void Update()
    {
        if (stopped) return;
        if (!started)
        {
            delay -= Time.deltaTime;
            if (delay > 0f) return;
            started = true;
            if (kind == Kind.Move) { from = transform.position; to = args.Contains("position") ? (Vector3)args["position"] : from; }
            else if (kind == Kind.Rotate) { from = transform.eulerAngles; to = (Vector3)args["rotation"]; }
            else { from = transform.localScale; to = (Vector3)args["scale"]; }
        }
        passed += Time.deltaTime;
        float r = Ratio();
        if (kind == Kind.Move && path != null && path.Length > 1)
        {
            // This stub follows the path as straight segments, each getting an equal share of the
            // ratio. iTween bends the path into a smooth curve through the points.
            float p = r * (path.Length - 1);
            int i = Mathf.Min((int)p, path.Length - 2);
            transform.position = Vector3.Lerp(path[i], path[i + 1], p - i);
        }
        else if (kind == Kind.Move) transform.position = Vector3.Lerp(from, to, r);
        else if (kind == Kind.Rotate) transform.eulerAngles = Vector3.Lerp(from, to, r);
        else transform.localScale = Vector3.Lerp(from, to, r);
        if (passed < time) return;
        if (loopType == LoopType.none)
        {
            stopped = true;
            Destroy(this);
            if (args.Contains("oncomplete"))
            {
                GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
                target.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
            }
            return;
        }
        passed = 0f;
        if (loopType == LoopType.pingPong) backwards = !backwards;
    }
}

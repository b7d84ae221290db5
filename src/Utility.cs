/*
 * Independent static helpers used across the games; none keeps state, and each works only on its
 * arguments and on engine or system globals such as Input, DateTime and UnityEngine.Random.
 * Several serve touch handling: giving objects an EventInterface and a collider so raycasts reach
 * them, and choosing which layers a camera answers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 通用工具方法
/// </summary>
public static class Utility
{
    /// <summary>
    /// 按钮点击，回调收到按钮的 GameObject
    /// </summary>
    public static void AddButtonOnClick(Button btn, Action<GameObject> callback)
    {
        // The lambda captures btn, so the callback gets this button's object; since the lambda is
        // not kept, it cannot be removed on its own.
        btn.onClick.AddListener(() => callback(btn.gameObject));
    }

    /// <summary>
    /// 给物体加上 EventInterface：tran 自己叫 name 就加在它身上，否则加在它名为 name 的子节点上；
    /// addMeshCollider 时没有碰撞体就加一个 MeshCollider，好让射线点到它
    /// </summary>
    public static void AddEventInterface(Transform tran, string name, bool addMeshCollider = true)
    {
        // An exact name match on tran wins; otherwise Find searches direct children, or a
        // slash-separated path.
        Transform target = tran.name == name ? tran : tran.Find(name);
        if (target == null)
            return;
        if (target.GetComponent<EventInterface>() == null)
            target.gameObject.AddComponent<EventInterface>();
        // An existing collider of any kind is kept, so no MeshCollider is added beside it.
        if (addMeshCollider && target.GetComponent<Collider>() == null)
            target.gameObject.AddComponent<MeshCollider>();
    }

    /// <summary>
    /// 节点下(含自己)第一个带 EventInterface 的物体，没有返回 null
    /// </summary>
    public static Transform GetEventInterfaceTrans(Transform root)
    {
        EventInterface ei = root.GetComponentInChildren<EventInterface>(true);
        return ei != null ? ei.transform : null;
    }

    /// <summary>
    /// 按状态名(clip 名)在 Animator 的控制器里找 clip，找不到返回 null
    /// </summary>
    public static AnimationClip GetAnimatorClip(Animator animator, string clipName)
    {
        if (animator == null || animator.runtimeAnimatorController == null)
            return null;
        foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips)
        {
            if (clip != null && clip.name == clipName)
                return clip;
        }
        return null;
    }

    /// <summary>
    /// 两位数显示，如 5 -> "05"
    /// </summary>
    public static string FormatTime(int value)
    {
        // The "00" format pads but never cuts: 125 gives "125", and -5 gives "-05".
        return value.ToString("00");
    }

    /// <summary>
    /// 秒数显示为 分:秒，如 150 -> "02:30"
    /// </summary>
    public static string FormatSecondsToTime(int seconds)
    {
        // Uses integer division and remainder, so 3725 gives "62:05"; minutes never roll over into
        // hours.
        return FormatTime(seconds / 60) + ":" + FormatTime(seconds % 60);
    }

    /// <summary>
    /// 当前时间(1970-01-01 UTC 起的秒数)
    /// </summary>
    public static double GetTimeSeconds()
    {
        return (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }

    /// <summary>
    /// 现在是否在今天的 start 到 end 之间(当天的秒数)；end 小于 start 时跨过午夜，如 23:00 到 06:00
    /// </summary>
    public static bool IsTodayTimeBetween(int startSeconds, int endSeconds)
    {
        int now = (int)DateTime.Now.TimeOfDay.TotalSeconds;
        // When start equals end, this branch runs and gives false for every time.
        if (startSeconds <= endSeconds)
            return now >= startSeconds && now < endSeconds;
        // Wrapping case: with start 82800 and end 21600, now = 3600 passes through now < end.
        return now >= startSeconds || now < endSeconds;
    }

    /// <summary>
    /// 从 from 走向 target 的线段在区域 [min,max] 里的最远点：target 在区域内就是 target，
    /// 在区域外就是线段离开区域的边界点；线段不经过区域时返回 Vector2.zero
    /// </summary>
    public static Vector2 getHitPoint(Vector2 target, Vector2 from, Vector2 min, Vector2 max)
    {
        // Clips the segment from + t*d, with t in [0,1], to the box one axis at a time; t0 and t1
        // bound the part inside.
        Vector2 d = target - from;
        float t0 = 0f, t1 = 1f;
        for (int axis = 0; axis < 2; axis++)
        {
            float lo = Mathf.Min(min[axis], max[axis]), hi = Mathf.Max(min[axis], max[axis]);
            if (Mathf.Approximately(d[axis], 0f))
            {
                // A segment parallel to this axis lies wholly inside or outside the slab, and
                // outside means no hit.
                if (from[axis] < lo || from[axis] > hi)
                    return Vector2.zero;
                continue;
            }
            // Example: from (0,0) to (10,0) with box x 2..4 gives a=0.2, b=0.4, so t1=0.4 and the
            // result is (4,0).
            float a = (lo - from[axis]) / d[axis], b = (hi - from[axis]) / d[axis];
            t0 = Mathf.Max(t0, Mathf.Min(a, b));
            t1 = Mathf.Min(t1, Mathf.Max(a, b));
        }
        if (t0 > t1)
            return Vector2.zero;
        // A target inside the box keeps t1 = 1, so the target itself is returned.
        return from + d * t1;
    }

    /// <summary>
    /// 只有一个(或没有)触摸点
    /// </summary>
    public static bool IsSimpleTouch()
    {
        // Zero touches count as well, so this is also true when no finger is down.
        return Input.touchCount <= 1;
    }

    /// <summary>
    /// 播放或停止节点下所有粒子
    /// </summary>
    public static void PlayParticleSystem(Transform tran, bool play)
    {
        foreach (ParticleSystem ps in tran.GetComponentsInChildren<ParticleSystem>(true))
        {
            if (play)
                ps.Play();
            else
                ps.Stop();
        }
    }

    /// <summary>
    /// 打乱顺序
    /// </summary>
    public static void Reshuffle<T>(IList<T> list)
    {
        // Fisher–Yates: integer Random.Range excludes its upper bound, hence i + 1 so that i can
        // swap with itself.
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }

    /// <summary>
    /// 设置层，includeChildren 时子节点一起
    /// </summary>
    public static void SetLayer(GameObject obj, int layer, bool includeChildren = false)
    {
        obj.layer = layer;
        if (!includeChildren)
            return;
        foreach (Transform child in obj.GetComponentsInChildren<Transform>(true))
            child.gameObject.layer = layer;
    }

    /// <summary>
    /// 只给带 Renderer 的物体设置层(渲染用的相机按层挑选)
    /// </summary>
    public static void SetRenderLayer(GameObject obj, int layer, bool includeChildren = false)
    {
        // Objects without a Renderer keep their layer, so an empty parent stays put while its mesh
        // children move.
        Renderer[] renderers = includeChildren ? obj.GetComponentsInChildren<Renderer>(true) : obj.GetComponents<Renderer>();
        foreach (Renderer r in renderers)
            r.gameObject.layer = layer;
    }

    /// <summary>
    /// 相机能点到哪些层
    /// </summary>
    public static void SetTouchMask(Camera camera, int mask)
    {
        camera.eventMask = mask;
        // A PhysicsRaycaster filters by its own mask, which camera.eventMask does not set, so the
        // mask is copied when one is present.
        PhysicsRaycaster raycaster = camera.GetComponent<PhysicsRaycaster>();
        if (raycaster != null)
            raycaster.eventMask = mask;
    }

    public static byte[] FloatArrayToByteArray(float[] data)
    {
        // A raw copy in the machine's byte order, 4 bytes per float: 2 floats give 8 bytes.
        byte[] bytes = new byte[data.Length * sizeof(float)];
        Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
        return bytes;
    }

    public static float[] ByteArrayToFloatArray(byte[] data)
    {
        // Trailing bytes that do not fill a float are dropped: 10 bytes give 2 floats.
        float[] floats = new float[data.Length / sizeof(float)];
        Buffer.BlockCopy(data, 0, floats, 0, floats.Length * sizeof(float));
        return floats;
    }
}

// Engine stand-in (not Unity's code): MonoBehaviour with the engine's lifecycle (Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable, OnDestroy, found by name as the engine does), coroutines and Invoke, all
// run by EngineLoop's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<InvokeEntry> invokes = new List<InvokeEntry>();

        internal sealed class InvokeEntry { public string method; public float due; }

        internal void Added()
        {
            EngineLoop.Track(this);
            if (gameObject.activeInHierarchy) Wake();
        }

        internal override void OnCloned(Component original)
        {
            // a clone starts its own life (Awake, OnEnable, Start), with none of the original's coroutines or invokes
            awoken = started = enabledCalled = false;
            coroutines = new List<Coroutine>();
            invokes = new List<InvokeEntry>();
            // a script's fields that the engine does not serialize (neither public nor [SerializeField]) start as in a new instance
            object fresh = null;
            for (Type t = GetType(); t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) || f.IsNotSerialized)
                        f.SetValue(this, f.GetValue(fresh ??= Activator.CreateInstance(GetType(), true)));
        }

        void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
                if (destroyed) return;
            }
            if (enabled && !enabledCalled && gameObject.activeInHierarchy) { enabledCalled = true; Call("OnEnable"); }
        }

        internal void HierarchyActiveChanged(bool isActive)
        {
            if (isActive) Wake();
            else Disable();
        }

        void Disable()
        {
            if (enabledCalled) { enabledCalled = false; Call("OnDisable"); }
            StopAllCoroutines();
        }

        internal override void OnEnabledChanged(bool value)
        {
            if (gameObject == null || !gameObject.activeInHierarchy) return;
            if (value) Wake(); else { if (enabledCalled) { enabledCalled = false; Call("OnDisable"); } }
        }

        internal bool Runnable { get { return !destroyed && awoken && enabled && gameObject != null && gameObject.activeInHierarchy; } }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (awoken)
            {
                Disable();
                Call("OnDestroy");
            }
            base.DestroyNow();
            EngineLoop.Untrack(this);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (methodCache)
            {
                if (methodCache.TryGetValue((type, name), out MethodInfo cached)) return cached;
                MethodInfo found = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract) { found = m; if (m.GetParameters().Length == 0) break; }
                }
                methodCache[(type, name)] = found;
                return found;
            }
        }

        internal void Call(string name, object arg = null)
        {
            MethodInfo m = FindMethod(GetType(), name);
            if (m == null) return;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            object result;
            try { result = m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
            if (result is IEnumerator routine) StartCoroutine(routine);
        }

        internal bool ReceiveMessage(string name, object arg)
        {
            if (FindMethod(GetType(), name) == null) return false;
            Call(name, arg);
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            // The coroutine is started even when the game object is inactive. Unity would instead
            // log an error and start nothing.
            var co = new Coroutine(routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines) co.Stop();
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new InvokeEntry { method = methodName, due = Time.time + time });
        }

        internal void RunInvokes()
        {
            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (entry.due > Time.time) continue;
                invokes.Remove(entry);
                Call(entry.method);
                if (!Runnable) return;
            }
        }

        internal void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                // Runnable also requires enabled. So while only this component is disabled and its
                // object is still active, its coroutines stop advancing here. In Unity, disabling
                // just the component leaves its coroutines running.
                if (!Runnable) return;
                if (co.WaitsForEndOfFrame == endOfFrame && co.Ready()) co.Step();
            }
            coroutines.RemoveAll(c => c.Done);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    /// <summary>A running coroutine: a stack of enumerators (nested IEnumerators run inside it) and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        float waitUntil;

        internal Coroutine(IEnumerator routine)
        {
            stack.Push(routine);
        }

        public bool Done { get; private set; }

        internal bool WaitsForEndOfFrame { get { return waitingFor is WaitForEndOfFrame; } }

        internal void Stop() { Done = true; stack.Clear(); }

        internal bool Ready()
        {
            switch (waitingFor)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= waitUntil;
                case Coroutine c: return c.Done;
                case CustomYieldInstruction cy: return !cy.keepWaiting;
                case AsyncOperation op: return op.isDone;
                // A WaitForFixedUpdate lands here. It resumes on the next ordinary coroutine pass,
                // whereas Unity resumes it after the next physics step.
                default: return true;
            }
        }

        internal void Step()
        {
            while (!Done)
            {
                if (stack.Count == 0) { Done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    waitingFor = null;
                    continue;
                }
                object current = top.Current;
                waitingFor = current;
                switch (current)
                {
                    case WaitForSeconds w: waitUntil = Time.time + w.seconds; return;
                    case CustomYieldInstruction _: return;
                    case IEnumerator nested: waitingFor = null; stack.Push(nested); continue;
                    case Coroutine c when c.Done: waitingFor = null; return;
                    default: return;
                }
            }
        }
    }
}

// Behavior Designer stand-in (not Opsive's code): tasks, shared variables and a plain behaviour tree that
// runs its list of tasks one after another: each gets OnAwake when the tree starts, then OnStart, OnUpdate
// every frame while it returns Running, and OnEnd; a Failure ends the tree, and when the tree ends every
// task gets OnBehaviorComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    /// <summary>
    /// Of these hooks, the tree in this stub calls only OnAwake, OnStart, OnUpdate, OnLateUpdate,
    /// OnEnd and OnBehaviorComplete, whereas Behavior Designer also calls others, such as
    /// OnFixedUpdate on running tasks each physics step.
    /// </summary>
    public abstract class Task
    {
        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        public virtual void OnLateUpdate() { }
        public virtual void OnFixedUpdate() { }
        public virtual void OnEnd() { }
        public virtual void OnPause(bool paused) { }
        public virtual void OnConditionalAbort() { }
        public virtual float GetPriority() { return 0f; }
        public virtual float GetUtility() { return 0f; }
        public virtual void OnBehaviorRestart() { }
        public virtual void OnBehaviorComplete() { }
        public virtual void OnReset() { }
        public virtual void OnDrawGizmos() { }
        public virtual void OnCollisionEnter(Collision collision) { }
        public virtual void OnCollisionExit(Collision collision) { }
        public virtual void OnCollisionEnter2D(Collision2D collision) { }
        public virtual void OnCollisionExit2D(Collision2D collision) { }
        public virtual void OnTriggerEnter(Collider other) { }
        public virtual void OnTriggerExit(Collider other) { }
        public virtual void OnTriggerEnter2D(Collider2D other) { }
        public virtual void OnTriggerExit2D(Collider2D other) { }
        public virtual void OnControllerColliderHit(ControllerColliderHit hit) { }
        public virtual void OnAnimatorIK() { }
    }

    /// <summary>
    /// Only the Action kind of task exists here; Behavior Designer also has Conditional, Composite
    /// and Decorator tasks from which trees branch.
    /// </summary>
    public abstract class Action : Task { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TaskCategoryAttribute : Attribute { public readonly string category; public TaskCategoryAttribute(string category) { this.category = category; } }

    [AttributeUsage(AttributeTargets.Class)]
    public class TaskDescriptionAttribute : Attribute { public readonly string description; public TaskDescriptionAttribute(string description) { this.description = description; } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }

    /// <summary>Base of the editor's field drawers; nothing is drawn here.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ObjectDrawerAttribute : Attribute { }
}

namespace BehaviorDesigner.Runtime
{
    using BehaviorDesigner.Runtime.Tasks;

    public abstract class SharedVariable
    {
    }

    public abstract class SharedVariable<T> : SharedVariable
    {
        protected T mValue;
        public T Value { get { return mValue; } set { mValue = value; } }
        public override string ToString() { return mValue == null ? "null" : mValue.ToString(); }
    }

    [Serializable] public class SharedInt : SharedVariable<int> { public static implicit operator SharedInt(int value) { return new SharedInt { mValue = value }; } }
    [Serializable] public class SharedBool : SharedVariable<bool> { public static implicit operator SharedBool(bool value) { return new SharedBool { mValue = value }; } }
    [Serializable] public class SharedString : SharedVariable<string> { }
    [Serializable] public class SharedGameObject : SharedVariable<GameObject> { }
    [Serializable] public class SharedTransform : SharedVariable<Transform> { public static implicit operator SharedTransform(Transform value) { return new SharedTransform { mValue = value }; } }
    [Serializable] public class SharedTransformList : SharedVariable<List<Transform>> { }

    /// <summary>The tree component: runs <see cref="tasks"/> in order from its first frame.</summary>
    public abstract class Behavior : MonoBehaviour
    {
        public delegate void BehaviorHandler(Behavior behavior);
        public event BehaviorHandler OnBehaviorStart;
        public event BehaviorHandler OnBehaviorEnd;

        /// <summary>The tasks as the editor would have wired them (the stand-in's own API).</summary>
        public List<Task> tasks = new List<Task>();
        public bool startWhenEnabled = true;
        public TaskStatus ExecutionStatus { get; private set; } = TaskStatus.Inactive;

        int current;
        bool currentStarted;

        /// <summary>
        /// In this stub the tree starts only from Start, once per component, whereas Behavior
        /// Designer with startWhenEnabled set also starts it whenever the component is enabled
        /// again.
        /// </summary>
        void Start() { if (startWhenEnabled) EnableBehavior(); }

        public void EnableBehavior()
        {
            if (ExecutionStatus == TaskStatus.Running) return;
            ExecutionStatus = TaskStatus.Running;
            current = 0;
            currentStarted = false;
            foreach (Task t in tasks) t.OnAwake();
            if (OnBehaviorStart != null) OnBehaviorStart(this);
        }

        void Update()
        {
            while (ExecutionStatus == TaskStatus.Running)
            {
                if (current >= tasks.Count) { Finish(TaskStatus.Success); return; }
                Task task = tasks[current];
                if (!currentStarted) { currentStarted = true; task.OnStart(); }
                TaskStatus status = task.OnUpdate();
                if (status == TaskStatus.Running) return;
                task.OnEnd();
                currentStarted = false;
                current++;
                if (status == TaskStatus.Failure) { Finish(TaskStatus.Failure); return; }
            }
        }

        void LateUpdate()
        {
            if (ExecutionStatus == TaskStatus.Running && currentStarted) tasks[current].OnLateUpdate();
        }

        void Finish(TaskStatus status)
        {
            ExecutionStatus = status;
            currentStarted = false;
            foreach (Task t in tasks) t.OnBehaviorComplete();
            if (OnBehaviorEnd != null) OnBehaviorEnd(this);
        }
    }

    public class BehaviorTree : Behavior { }
}

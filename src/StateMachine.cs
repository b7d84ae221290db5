/*
 * Maps each key to optional enter, update and exit actions, and tracks one current state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 状态机
///    使用方法：
///          1. 创建一个状态对象，并且注册状态机（Register）
///          2. 状态的执行（ChangeState）
///          3. 引用Update（状态机更新）
///          4. 如果状态里面不关心Update，可以传递一个null参数进来
/// </summary>
public class StateMachine<T>
{
    private class State
    {
        public T state;
        public Action enter;
        public Action update;
        public Action exit;
        
        public State(T _state, Action _enter, Action _update, Action _exit)
        {
            state = _state;
            enter = _enter;
            update = _update;
            exit = _exit;
        }
    }

    private State currentState;
    private Dictionary<T, State> states = new Dictionary<T, State>();

    public void Register(T state, Action enter, Action update, Action exit)
    {
        var s = new State(state, enter, update, exit);

        // Dictionary.Add throws if the same key is registered twice.
        states.Add(state, s);
    }

    /// <summary>
    /// Runs only the current state's update, and only when one is set and the action is not null.
    /// </summary>
    public void Update()
    {
        if(currentState != null && currentState.update != null)
        {
            currentState.update.Invoke();
        }
    }

    /// <summary>
    /// An unregistered key is ignored. Otherwise the old exit runs before the new enter.
    /// currentState is assigned only after enter returns, so if an enter action calls ChangeState,
    /// that inner state's enter runs but the outer assignment overwrites it as current.
    /// </summary>
    public void ChangeState(T state)
    {
        State s = null;
        if(states.TryGetValue(state, out s))
        {
            if(currentState != null && currentState.exit != null)
            {
                currentState.exit.Invoke();
            }

            if(s.enter != null)
            {
                s.enter.Invoke();
            }

            currentState = s;
        }
    }
}

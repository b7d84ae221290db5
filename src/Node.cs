/*
 * Defines the behaviour tree nodes: a base holding the owning tree, parent and cached state, an
 * action node with start, update, end and reset hooks, and three composites that update their
 * children in list order. Parents call each child's Update every tick and combine the results,
 * while Reset walks down the tree setting every state back to Running. Composites never store a
 * result in their own curState, so they recompute from the children each tick. Action nodes keep
 * their first non-Running result until reset.
 */
using System;
using System.Collections.Generic;

//顶层的结点，所有结点的基类
public abstract class Node
{
    protected MyBehaviorTree bTree;                                                         //结点所属的树(每棵树都有一个黑板，node可以通过黑板来通信)
    protected Node parent;                                                                  //父节点
    public BTreeState curState;                                                             //结点当前的状态
    public abstract BTreeState Update();                                                    //更新函数，用于循环得到结点的状态
    public string name = string.Empty;

    public Node(MyBehaviorTree behaviorTree, string name)
    {
        this.bTree = behaviorTree;
        this.name = name;
    }

    public void SetParent(Node parent)
    {
        this.parent = parent;
    }

    public Blackboard GetBlackboard()
    {
        return bTree.GetBlackboard();
    }

    public virtual void Reset()
    {
        curState = BTreeState.Running;
    }

    public delegate void UpdateHandler(Node node, object args);
}

//动作结点（子类可重写OnUpdate方法，以返回状态）
public class ActionNode : Node
{
    protected bool isStart;                                                                                 //动作是否开始了
    private ActionHandler actionHandler;                                                                    //动作更新时的回调委托
    /// <summary>
    /// Read on every OnUpdate call, so a start handler or callback can change it to steer what the
    /// update handler returns.
    /// </summary>
    public object actionArgs = null;                                                                        //动作的参数

    private ActionNodeHandler startHandler;                                                                 //动作开始时的方法
    public object startArgs = null;                                                                         //动作开始的参数

    private ActionNodeHandler endHandler;                                                                   //动作结束时的方法
    public object endArgs = null;                                                                           //动作结束的参数

    private ActionNodeHandler resetHandler;                                                                 //动作重置时的方法
    public object resetArgs = null;                                                                         //动作重置的参数


    public ActionNode(MyBehaviorTree behaviorTree, ActionHandler handler = null, object args = null) : base (behaviorTree, "ActionNode")
    {
        this.actionHandler = handler;
        this.actionArgs = args;
    }

    public void SetUpdateHandler(ActionHandler handler, object args = null)
    {
        this.actionHandler = handler;
        this.actionArgs = args;
    }

    public void SetStartHandler(ActionNodeHandler handler, object args = null)
    {
        this.startHandler = handler;
        this.startArgs = args;
    }

    public void SetEndHandler(ActionNodeHandler handler, object args = null)
    {
        this.endHandler = handler;
        this.endArgs = args;
    }

    public void SetResetHandler(ActionNodeHandler handler, object args = null)
    {
        this.resetHandler = handler;
        this.resetArgs = args;
    }

    public sealed override BTreeState Update()
    {
        if (!isStart)
        {
            // Runs once until Reset clears isStart; the start handler runs before OnStart, so
            // OnStart sees whatever the handler set.
            isStart = true;
            if (startHandler != null)
            {
                startHandler(this, startArgs);
            }
            OnStart();
        }
        //当前运行中才会更新，这里相当于增加一个缓存
        if (curState == BTreeState.Running)
        {
            curState = OnUpdate();
            // A Fail result is cached the same way but skips the end handler and OnEnd, which only
            // a Success triggers.
            if (curState == BTreeState.Success)
            {
                if (endHandler != null)
                {
                    endHandler(this, endArgs);
                }
                OnEnd();
            }
        }
        return curState;
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnEnd()
    {
    }

    protected virtual BTreeState OnUpdate()
    {
        //设置更新函数的时候，才会更新执行
        if (actionHandler != null)
        {
            return actionHandler(this, actionArgs);
        }
        // With no update handler the action succeeds on its first update, so a node that only
        // works in its start handler finishes at once.
        return BTreeState.Success;
    }

    public sealed override void Reset()
    {
        base.Reset();
        // Clearing the start flag makes the next Update run the start handler and OnStart again.
        isStart = false;
        if (resetHandler != null)
        {
            resetHandler(this, resetArgs);
        }
        OnReset();
    }
    protected virtual void OnReset()
    {
    }

    public delegate BTreeState ActionHandler(ActionNode node, object args);

    public delegate void ActionNodeHandler(ActionNode node, object args);
}

//树结点的父结点，即许多结点聚合到树结点中
public abstract class ParentNode : Node
{
    protected List<Node> childrenNodes = new List<Node>();                                             //聚合的结点列表

    public ParentNode(MyBehaviorTree behaviorTree, string name): base(behaviorTree, name)
    {}

    public void AddNode(Node node)
    {
        // A node already in the list is ignored, so each child is updated once per tick.
        if (!childrenNodes.Contains(node))
        {
            childrenNodes.Add(node);
            node.SetParent(this);
        }
    }

    public void RemoveNode(Node node)
    {
        if (childrenNodes.Contains(node))
        {
            childrenNodes.Remove(node);
            node.SetParent(null);
        }
    }

    public Node GetChildrenNode(string name)
    {
        // Searches direct children only and returns the first name match or null; every ActionNode
        // starts with the name "ActionNode", so that name finds the first action child.
        foreach (var childrenNode in childrenNodes)
        {
            if (childrenNode.name == name)
            {
                return childrenNode;
            }
        }
        return null;
    }

    public sealed override void Reset()
    {
        base.Reset();

        // Each child's Reset runs its own reset hooks, so resetting a parent restarts every action
        // node below it.
        int len = childrenNodes.Count;
        for (int i = 0; i < len; i++)
        {
            Node node = childrenNodes[i];
            node.Reset();
        }
    }
}

//并行所有（聚合到次结点中的所有结点，必须全部执行成功返回）
public class ParallelAndNode : ParentNode
{
    public ParallelAndNode(MyBehaviorTree behaviorTree, string name = "") : base(behaviorTree, name)
    {
    }

    public override BTreeState Update()
    {
        BTreeState result = curState;
        if (result == BTreeState.Running)
        {
            // Starts at Success and drops to Running if any child still runs, updating every child
            // each tick; a Fail child counts as done. Example: Success and Running give Running,
            // Success and Fail give Success, and no children give Success.
            result = BTreeState.Success;
            int len = childrenNodes.Count;
            for (int i = 0; i < len; i++)
            {
                Node node = childrenNodes[i];
                BTreeState state = node.Update();
                if (state == BTreeState.Running)
                {
                    result = state;
                }
            }
        }
        return result;
    }
}

//并行或（聚合到次结点中的任意结点，一旦执行成功就返回）
public class ParallelOrNode : ParentNode
{
    public ParallelOrNode(MyBehaviorTree behaviorTree, string name = "") : base(behaviorTree, name)
    {
    }

    public override BTreeState Update()
    {
        BTreeState result = curState;
        if (result == BTreeState.Running)
        {
            // Stays Running until some child returns Success, and still updates every child each
            // tick. Example: Running and Success give Success; Fail and Fail give Running, as does
            // an empty list.
            int len = childrenNodes.Count;
            for (int i = 0; i < len; i++)
            {
                Node node = childrenNodes[i];
                BTreeState state = node.Update();
                if (state == BTreeState.Success)
                {
                    result = state;
                }
            }
        }
        return result;
    }
}

//顺序执行（聚合到次结点中的结点，依次顺序执行）
public class SequenceNode : ParentNode
{
    public SequenceNode(MyBehaviorTree behaviorTree, string name = "") : base(behaviorTree, name)
    {
    }

    public override BTreeState Update()
    {
        BTreeState result = curState;
        if (result == BTreeState.Running)
        {
            // Updates children in order and stops at the first one still running, so a child that
            // succeeds lets the next one start in the same tick; a Fail child is passed over like
            // a Success. Finished action children return their cached state without rerunning.
            // Example: A Success and B Running leave C untouched and give Running.
            result = BTreeState.Success;
            int len = childrenNodes.Count;
            for (int i = 0; i < len; i++)
            {
                Node node = childrenNodes[i];
                BTreeState state = node.Update();
                if (state == BTreeState.Running)
                {
                    result = state;
                    break;
                }
            }
        }
        return result;
    }
}

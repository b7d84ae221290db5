/// <summary>
/// Steps a tree of nodes from its root and shares one blackboard among them; SetRootNode must come
/// before Update or Reset. The first Update fires the start handlers, which never fire again
/// because Reset leaves that flag set. While the state is Running, each Update advances the root
/// and stores its result, and the first non-Running result fires the end handlers once; later calls
/// just return that state. Reset fires the end handlers with Running if the tree was unfinished,
/// sets Running again, fires the reset handlers and resets the root.
/// </summary>
public class MyBehaviorTree
{
    private MyBehaviorTree.BTreeEndHandler endHandler;                                  //此树的结束处理的集合,可以添加多个
    public MyBehaviorTree.BTreeEndHandler resetHandler;                                 //此树的重置处理的集合,可以添加多个
    private MyBehaviorTree.BTreeStartHandler startHandler;                              //此树的开始处理的集合,可以添加多个

    private Node rootNode;                                                              //最顶层的树结点
    public BTreeState curState;                                                         //当前树的状态
    private bool isStart;                                                               //是否开始
    private readonly Blackboard blackboard = new Blackboard();                          //黑板对象
    
    private string name = string.Empty;

    public MyBehaviorTree(string name = "")
    {
        this.name = name;
    }

    #region 结束相关
    public void AddStartHandler(BTreeStartHandler handler)
    {
        if (startHandler == null)
        {
            startHandler = handler;
        }
        else
        {
            startHandler += handler;
        }
    }

    public void AddCompleteHandler(BTreeEndHandler handler)
    {
        if (endHandler == null)
        {
            endHandler = handler;
        }
        else
        {
            endHandler += handler;
        }
    }
    #endregion

    public Blackboard GetBlackboard()
    {
        return blackboard;
    }

    public void SetRootNode(Node node)
    {
        rootNode = node;
    }

    public Node GetRootNode()
    {
        return rootNode;
    }

    public BTreeState Update()
    {
        if (!isStart)
        {
            isStart = true;
            if (startHandler != null)
            {
                startHandler(this);
            }
        }

        if (curState == BTreeState.Running)
        {
            curState = rootNode.Update();
            if (curState != 0)
            {
                if (endHandler != null)
                {
                    endHandler(this, curState);
                }
            }
        }

        return curState;
    }

    public void Reset()
    {
        if (curState == BTreeState.Running)
        {
            if (endHandler != null)
            {
                endHandler(this, curState);
            }
        }

        curState = BTreeState.Running;
        if (resetHandler != null)
        {
            resetHandler(this, BTreeState.Running);
        }
        rootNode.Reset();    
    }

    public delegate void BTreeEndHandler(MyBehaviorTree sender, BTreeState state);

    public delegate void BTreeStartHandler(MyBehaviorTree sender);
}

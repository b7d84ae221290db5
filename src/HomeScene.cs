/*
 * Sets up the home scene: Start calls UIStudyTime.Instance after a five-second delay and builds a
 * tree of three check actions under a ParallelAndNode root, which Update ticks after PlateManager
 * on each call.
 */
using BehaviorDesigner.Runtime;

public class HomeScene : SceneBase
{
    MyBehaviorTree logicBTree;

    public HomeScene()
    {
    }

    protected override void InitAwake()
    {
        base.InitAwake();
    }

    void Start()
    {
        LeanTween.delayedCall(5f, () =>
        {
            UIStudyTime.Instance();
        });

        //构建行为树
        logicBTree = new MyBehaviorTree(string.Empty);
        ParallelAndNode root = new ParallelAndNode(logicBTree, string.Empty);
        root.AddNode(new CheckWaterAction(logicBTree));
        root.AddNode(new CheckBingXiangAction(logicBTree));
        root.AddNode(new CheckTouchAction(logicBTree));
        logicBTree.SetRootNode(root);
    }

    private void OnDestroy()
    {

    }


    private void Update()
    {
        PlateManager.Instance.Update();
        // logicBTree is only assigned in Start, so this line needs Start to have run first.
        logicBTree.Update();
    }
}

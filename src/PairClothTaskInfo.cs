/*
 * Holds scene references for the sock-pairing task and creates its sock pairs. Awake publishes the
 * component through the static Instance, which OnDestroy clears, so task code can reach these
 * fields. CreatePairSocks picks four prefabs and eight slots from clothPosInfoArr's children at
 * random. It instantiates two copies of each prefab under clothParent and records each pair in
 * socksDict, keyed by the first copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class PairClothTaskInfo : MonoBehaviour
{

    public static PairClothTaskInfo Instance;

    public List<Transform> socksPrefabList;

    //袜子位置列表
    public Transform clothPosInfoArr;

    //袜子预制体父节点
    public Transform clothParent;

    //完成记录的袜子父节点
    public Transform clothOkParent;

    //---------------------------
    [Header("叠袜子信息")]

    //拖拽平面
    public Transform dragPlaneForFold;

    //完成记录的叠的袜子位置列表
    public Transform foldOkPosInfoArr;

    //叠袜子位置
    public Transform foldPosInfo;

    //手移动开始位置
    public Transform handBeginPosInfo;

    //手移动结束位置
    public Transform handEndPosInfo;

    //手放置袜子位置
    public Transform handPosTran;

    //----------------------------
    [Header("放置袜子信息")]

    //完成记录的放置的袜子位置列表
    public Transform placeOkPosInfoArr;

    //放置袜子位置
    public Transform placePosInfoArr;

    //拖拽平面
    public Transform dragPlaneForPlace;

    //拖拽袜子结束后的位置
    public Transform dragEndTran;

    //袜子关系字典，不需要手动赋值
    [HideInInspector]
    public Dictionary<Transform, Transform> socksDict;

    //-------------------------
    [Header("狗信息")]

    public Transform dogTran;

    //狗行动信息(左右)
    public Transform dogPosInfoArr;

    //狗转圈圈中的---圈圈左
    public Transform dogPosInfo1;

    //狗转圈圈的轨迹(左右)
    public SplineInfo dogSplineInfo1;

    //----------------
    [Header("人信息")]

    //人
    public Transform charTran;

    //人走动的路径--左
    public SplineInfo splineInfo1;

    //人走动的路径--右
    public SplineInfo splineInfo2;

    [Header("其它")]

    //人行动正视角摄像机
    public Camera topCamera;

    //主摄像机上的引导层脚本
    public CheckGuideTouch checkGuideTouch;

    //挂载任务结束粒子的节点
    public ParticleSystem taskOkParticle;

    public Transform xiaoXiongTran;

    public GameObject ui_Hand;
    public GameObject ui_Hand_2;

    void Awake()
    {
        Instance = this;
        foreach (Transform trans in socksPrefabList)
        {
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// 制造袜子对
    /// </summary>
    public void CreatePairSocks()
    {
        // Rebuilt on every call, so pairs from an earlier call are dropped from the dictionary;
        // capacity 4 matches the four pairs created below.
        socksDict = new Dictionary<Transform, Transform>(4);
        List<int> indexList = new List<int>(clothPosInfoArr.childCount);
        for (int i = 0; i < clothPosInfoArr.childCount; i++)
        {
            indexList.Add(i);
        }
        // Each pass adds one pair, so the loop needs at least four prefabs and eight slot
        // children; with fewer, indexing an empty list throws.
        while (socksDict.Count < 4)
        {
            Transform sockTran = socksPrefabList[Random.Range(0, socksPrefabList.Count)];
            // Removing the chosen prefab from the serialized list keeps the four pairs distinct
            // and leaves fewer prefabs for any later call.
            socksPrefabList.Remove(sockTran);

            Transform[] tranArr = new Transform[2];
            // Random.Range with ints excludes the upper bound, so any remaining slot index can be
            // picked; removing it keeps two socks from sharing a slot.
            int index = indexList[Random.Range(0, indexList.Count)];
            indexList.Remove(index);
            tranArr[0] = clothPosInfoArr.GetChild(index);
            index = indexList[Random.Range(0, indexList.Count)];
            indexList.Remove(index);
            tranArr[1] = clothPosInfoArr.GetChild(index);

            GameObject[] objArr = new GameObject[2];
            objArr[0] = GameObject.Instantiate(sockTran.gameObject);
            objArr[1] = GameObject.Instantiate(sockTran.gameObject);
            for (int i = 0; i < objArr.Length; i++)
            {
                GameObject obj = objArr[i];
                Transform tran = tranArr[i];
                // Each copy takes its slot's world position and rotation, and a local scale
                // computed from the slot's world scale.
                obj.transform.SetParent(clothParent);
                obj.transform.position = tran.position;
                obj.transform.eulerAngles = tran.eulerAngles;
                obj.transform.localScale = ScaleAction.GetLocalEndScale(obj.transform, tran.lossyScale);

                Utility.SetLayer(obj, LayerInfo.ClearUpLayer, true);
            }
            socksDict.Add(objArr[0].transform, objArr[1].transform);
        }
    }
}

/*
 * Keeps the scene references for a cloth folding and hanging task and builds each run's cloth
 * layout. Awake publishes the component through the static Instance and caches the dog and
 * character Animators, and OnDestroy clears Instance. CreateFoldCloth picks one random prefab and
 * one random spawn point for each of six clothing categories. It then discards two of the six at
 * random and instantiates the other four under clothParent. Its results are three dictionaries:
 * clothTran2TypeInfoDict maps each spawned cloth to its ClothType, and two more map every
 * ClothType to a named place point under placeClothPosInfoArr1 and placeClothPosInfoArr2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HangClothTaskInfo : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and reset to null in OnDestroy, so it is null before Awake runs and after the
    /// object is destroyed.
    /// </summary>
    public static HangClothTaskInfo Instance;

    #region 衣服信息
    [Header("衣服信息")]
    public List<Transform> prefabDaYiInfoList;
    public List<Transform> prefabLianYiQunInfoList;
    public List<Transform> prefabXiZhuangInfoList;
    public List<Transform> prefabChenShanInfoList;

    public List<Transform> prefabKuZiInfoList;
    public List<Transform> prefabTiXueInfoList;


    /// <summary>
    /// The children of each of these roots are the candidate spawn poses for that category, so each
    /// root needs at least one child or GetChild throws.
    /// </summary>
    public Transform clothDaYiPosInfoArr;
    public Transform clothLianYiQunPosInfoArr;
    public Transform clothXiZhuangPosInfoArr;
    public Transform clothChenShanPosInfoArr;

    public Transform clothKuZiPosInfoArr;
    public Transform clothTiXuePosInfoArr;

    public Transform clothOkPosInfoArr;

    public Transform foldDaYiPosInfo;
    public Transform foldLianYiQunPosInfo;
    public Transform foldXiZhuangPosInfo;
    public Transform foldChenShanPosInfo;

    public Transform foldKuZiPosInfo;
    public Transform foldTiXuePosInfo;

    public ParticleSystem foldOkSystem;

    public Transform clothParent;
    public Transform clothOkParent;


    public Transform dragPlanePlace;
    public Transform dragPlaneFold;

    public Transform placeTarget1;
    public Transform placeTarget2;

    /// <summary>
    /// Each of these roots needs children named DaYiPosInfo, LianYiQunPosInfo, KuZiPosInfo,
    /// ChenShanPosInfo, XiZhuangPosInfo and TiXuePosInfo; a missing name stores null in the
    /// matching dictionary.
    /// </summary>
    public Transform placeClothPosInfoArr1;
    public Transform placeClothPosInfoArr2;

    //创建出来的折叠衣服的信息
    [HideInInspector]
    public Dictionary<Transform, ClothType> clothTran2TypeInfoDict;
    //衣服放置点信息1
    public Dictionary<ClothType, Transform> type2PlacePosInfoDict1;
    //衣服放置点信息2
    public Dictionary<ClothType, Transform> type2PlacePosInfoDict2;
    #endregion

    #region 狗信息
    [Header("狗信息")]
    public Transform dogTran;
    /// <summary>
    /// Filled in Awake from dogTran's own Animator, so dogTran must be assigned in the inspector
    /// before Awake runs.
    /// </summary>
    [HideInInspector]
    public Animator dogAnimator;

    public Transform dogPosInfoArr;
    public Transform dogHangInfo;
    public Transform dogMatchInfo;
    public Transform dogPlaceInfo;
    #endregion

    #region 人信息
    [Header("人信息")]
    public Transform charTran;
    /// <summary>
    /// Filled in Awake with GetComponentInChildren, which checks charTran itself first and then its
    /// children.
    /// </summary>
    [HideInInspector]
    public Animator charAnimator;
    //人走的线
    public SplineInfo splineInfo1;
    public SplineInfo splineInfo2;
    #endregion

    #region 其它信息
    [Header("其它")]
    public Camera topCamera;
    public HangClothUIInfo hangUIInfo;
    public ParticleSystem taskOkParticle;

    public GameObject hand_UI;
    public GameObject hand_UI_2;
    public GameObject hand_UI_3;

    #endregion

    private void Awake()
    {
        Instance = this;

        foreach (Transform item in prefabDaYiInfoList)
        {
        }
        foreach (Transform item in prefabLianYiQunInfoList)
        {
        }
        foreach (Transform item in prefabXiZhuangInfoList)
        {
        }
        foreach (Transform item in prefabChenShanInfoList)
        {
        }
        foreach (Transform item in prefabKuZiInfoList)
        {
        }
        foreach (Transform item in prefabTiXueInfoList)
        {
        }

        // Awake stays after Instance is set, so Instance is already published even if a missing
        // reference here throws.
        dogAnimator = dogTran.GetComponent<Animator>();
        charAnimator = charTran.GetComponentInChildren<Animator>();
    }

    private void OnDestroy()
    {
        // Clearing the reference lets callers see null rather than a destroyed component.
        Instance = null;
    }

    public void CreateFoldCloth()
    {
        // Both temporary maps are keyed by the chosen prefab, so one Remove per map drops a
        // category completely. Each pick uses Random.Range(0, n) with an exclusive top, so a list
        // of 3 yields index 0, 1 or 2.
        Dictionary<Transform, ClothType> tempPrefabInfoDict = new Dictionary<Transform, ClothType>();
        // Dictionary.Add throws if the same prefab Transform is picked from two category lists, so
        // the six lists must not share entries.
        Dictionary<Transform, Transform> prefabPosDict = new Dictionary<Transform, Transform>();

        //从列表中获取一份数据 作为衣服prefab
        Transform task1_Prefab = prefabDaYiInfoList[UnityEngine.Random.Range(0, prefabDaYiInfoList.Count)];
        //从位置列表获取一份数据 作为衣服位置
        Transform task1_DaYiPos = clothDaYiPosInfoArr.GetChild(UnityEngine.Random.Range(0, clothDaYiPosInfoArr.childCount));
        //保存prefab和衣服类型的对应关系
        tempPrefabInfoDict.Add(task1_Prefab, ClothType.DaYi);
        //保存prefab和位置的对应关系
        prefabPosDict.Add(task1_Prefab, task1_DaYiPos);


        //------------------------------------------------------------------------------------
        //从列表中获取一份数据 作为衣服prefab
        Transform task2_Prefab = prefabLianYiQunInfoList[UnityEngine.Random.Range(0, prefabLianYiQunInfoList.Count)];
        //从位置列表获取一份数据 作为衣服位置
        Transform task2_LianYiQunPos = clothLianYiQunPosInfoArr.GetChild(UnityEngine.Random.Range(0, clothLianYiQunPosInfoArr.childCount));
        //保存prefab和衣服类型的对应关系
        tempPrefabInfoDict.Add(task2_Prefab, ClothType.LianYiQun);
        //保存prefab和位置的对应关系
        prefabPosDict.Add(task2_Prefab, task2_LianYiQunPos);


        //------------------------------------------------------------------------------------
        //从列表中获取一份数据 作为衣服prefab
        Transform task3_Prefab = prefabXiZhuangInfoList[UnityEngine.Random.Range(0, prefabXiZhuangInfoList.Count)];
        //从位置列表获取一份数据 作为衣服位置
        Transform task3_XiZhuangPos = clothXiZhuangPosInfoArr.GetChild(UnityEngine.Random.Range(0, clothXiZhuangPosInfoArr.childCount));
        //保存prefab和衣服类型的对应关系
        tempPrefabInfoDict.Add(task3_Prefab, ClothType.XiZhuang);
        //保存prefab和位置的对应关系
        prefabPosDict.Add(task3_Prefab, task3_XiZhuangPos);


        //------------------------------------------------------------------------------------
        //从列表中获取一份数据 作为衣服prefab
        Transform task4_Prefab = prefabChenShanInfoList[UnityEngine.Random.Range(0, prefabChenShanInfoList.Count)];
        //从位置列表获取一份数据 作为衣服位置
        Transform task4_ChenShanPos = clothChenShanPosInfoArr.GetChild(UnityEngine.Random.Range(0, clothChenShanPosInfoArr.childCount));
        //保存prefab和衣服类型的对应关系
        tempPrefabInfoDict.Add(task4_Prefab, ClothType.ChenShan);
        //保存prefab和位置的对应关系
        prefabPosDict.Add(task4_Prefab, task4_ChenShanPos);


        //------------------------------------------------------------------------------------
        //从列表中获取一份数据 作为衣服prefab
        Transform task5_Prefab = prefabKuZiInfoList[UnityEngine.Random.Range(0, prefabKuZiInfoList.Count)];
        //从位置列表获取一份数据 作为衣服位置
        Transform task5_KuZiPos = clothKuZiPosInfoArr.GetChild(UnityEngine.Random.Range(0, clothKuZiPosInfoArr.childCount));
        //保存prefab和衣服类型的对应关系
        tempPrefabInfoDict.Add(task5_Prefab, ClothType.KuZi);
        //保存prefab和位置的对应关系
        prefabPosDict.Add(task5_Prefab, task5_KuZiPos);


        //------------------------------------------------------------------------------------
        //从列表中获取一份数据 作为衣服prefab
        Transform task6_Prefab = prefabTiXueInfoList[UnityEngine.Random.Range(0, prefabTiXueInfoList.Count)];
        //从位置列表获取一份数据 作为衣服位置
        Transform task6_TiXuPos = clothTiXuePosInfoArr.GetChild(UnityEngine.Random.Range(0, clothTiXuePosInfoArr.childCount));
        //保存prefab和衣服类型的对应关系
        tempPrefabInfoDict.Add(task6_Prefab, ClothType.TiXu);
        //保存prefab和位置的对应关系
        prefabPosDict.Add(task6_Prefab, task6_TiXuPos);

        //随机去掉两件衣服 从衣服prefab列表中删除
        for (int i = 0; i < 2; i++)
        {
            //随机抽出不要的prefab
            List<Transform> tempPrefabList = new List<Transform>(prefabPosDict.Keys);
            // The key list is rebuilt from the remaining entries on each of the two passes, so the
            // second pass cannot pick the prefab removed by the first: 6 categories become 4.
            Transform tempPrefab = tempPrefabList[UnityEngine.Random.Range(0, tempPrefabList.Count)];

            //在临时list中删除不需要的数据
            tempPrefabList.Remove(tempPrefab);
            //在第一个字典中删除不需要的数据
            tempPrefabInfoDict.Remove(tempPrefab);
            //在第二个字典中删除不需要的数据
            prefabPosDict.Remove(tempPrefab);
        }

        //创建出来的衣服放到这个字典中
        clothTran2TypeInfoDict = new Dictionary<Transform, ClothType>();
        //创建剩下的衣服
        foreach (var item in prefabPosDict)
        {
            //获取随机出来的物品的位置和prefab
            Transform clothPrefab = item.Key;
            // Each remaining entry pairs a prefab with its randomly chosen spawn pose, and the
            // prefab's type is read back from tempPrefabInfoDict.
            Transform clothPos = item.Value;

            //获取上面保存的prefab的衣服类型
            ClothType clothType = tempPrefabInfoDict[clothPrefab];
            //创建出来物品 设置父节点 设置位置
            Transform tempClothTran = UnityEngine.Object.Instantiate(clothPrefab.gameObject).transform;
            // The world position and rotation are set after parenting, so clothParent's own
            // transform does not shift where the cloth ends up.
            tempClothTran.SetParent(clothParent);
            tempClothTran.position = clothPos.position;
            tempClothTran.eulerAngles = clothPos.eulerAngles;
            // The spawn point's world (lossy) scale is passed rather than its local scale, because
            // the clone now sits under clothParent.
            tempClothTran.localScale = ScaleAction.GetLocalEndScale(tempClothTran, clothPos.lossyScale);

            //设置层级
            Utility.SetLayer(tempClothTran.gameObject, LayerInfo.ClearUpLayer, true);
            tempClothTran.gameObject.AddComponent<EventInterface>();

            //保存当前物品和当前物品的类型
            clothTran2TypeInfoDict.Add(tempClothTran, clothType);
        }


        // Both place maps and clothTran2TypeInfoDict are recreated on every call, so calling again
        // does not throw on duplicate keys.
        type2PlacePosInfoDict1 = new Dictionary<ClothType, Transform>();
        type2PlacePosInfoDict2 = new Dictionary<ClothType, Transform>();
        // The two arrays pair each root with its dictionary by index, and they hold the
        // dictionaries just created, so the Adds below fill the fields.
        Transform[] tempTranArr = { placeClothPosInfoArr1, placeClothPosInfoArr2 };
        Dictionary<ClothType, Transform>[] tempTypeInfoDictArr = { type2PlacePosInfoDict1, type2PlacePosInfoDict2 };
        for (int i = 0; i < tempTranArr.Length; i++)
        {
            Transform tran = tempTranArr[i];
            Dictionary<ClothType, Transform> dict = tempTypeInfoDictArr[i];

            // Transform.Find with a bare name searches only direct children. All six types are
            // mapped, whichever four clothes were spawned, and TiXuePosInfo is stored under
            // ClothType.TiXu.
            Transform tempTran = tran.Find("DaYiPosInfo");
            dict.Add(ClothType.DaYi, tempTran);
            tempTran = tran.Find("LianYiQunPosInfo");
            dict.Add(ClothType.LianYiQun, tempTran);
            tempTran = tran.Find("KuZiPosInfo");
            dict.Add(ClothType.KuZi, tempTran);
            tempTran = tran.Find("ChenShanPosInfo");
            dict.Add(ClothType.ChenShan, tempTran);
            tempTran = tran.Find("XiZhuangPosInfo");
            dict.Add(ClothType.XiZhuang, tempTran);
            tempTran = tran.Find("TiXuePosInfo");
            dict.Add(ClothType.TiXu, tempTran);
        }
    }
}

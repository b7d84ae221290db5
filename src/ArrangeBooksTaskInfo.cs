/*
 * Scene component holding the references and tuning values that the book-tidying nodes read
 * through the static Instance. Awake registers the instance, overwrites the camera and shelf
 * transforms with objects found by scene path, and fills numberIndex with 0 to 5, the pool the
 * Story02 subtree draws book materials from.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;

public class ArrangeBooksTaskInfo : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so when several instances awaken the last one wins.
    /// </summary>
    public static ArrangeBooksTaskInfo Instance;
    
    /// <summary>
    /// Polled by both ClickDropOut and NeatenBookNode. Both nodes complete only once it is true.
    /// </summary>
    [HideInInspector]
    public bool isTidyOver;
    
    [Header("前期镜头重要信息")]
    public GameObject playerIsDaTou;
    public SplineInfo movePositions;
    public GameObject gameDog;
    [HideInInspector]
    public float playerMoveSpeed = 0.5f;
    [HideInInspector]
    public float cameraMoveSpeed = 2f;
    [HideInInspector]
    public float playerRotateSped = 1f;

    [Header("整理图书信息")] 
    public Transform[] booksTrasform;
    public Transform[] booksPutPosition;
    public Transform[] booksBigPutPosition;
    [Header("摄像机位置集合")]
    public Transform camera1Pos;
    public Transform camera2Pos;
    public Transform camera3Pos;
    [Header("书柜")] 
    public Transform shuGui1c;
    public Transform shuGui2c;
    [Header("结束星星特效")]
    public GameObject endStar;

    [Header("书的材质")] 
    public Material[] bookMat;
    public Material[] bookBigMat;
    
    [Header("虚影书")]
    public GameObject xiaoBookGhost;
    public GameObject bigBookGhost;

    private void Awake()
    {
        Instance = this;
        
        // GameObject.Find returns null when no object matches, so each of these paths must exist
        // in the scene or Awake throws.
        camera1Pos =GameObject.Find("Camera/Camera_Juqing1").transform;
        camera2Pos = GameObject.Find("Camera/Camera_Juqing2").transform;
        camera3Pos = GameObject.Find("Camera/Camera_Zhengli").transform;
        shuGui1c = GameObject.Find("ShuChuDraw/shugui_01").transform;
        shuGui2c = GameObject.Find("ShuChuDraw/shugui_02").transform;
        
        // Indices 0 to 5 are drawn into bookMat and bookBigMat, so both arrays need at least six
        // entries.
        numberIndex.Add(0);
        numberIndex.Add(1);
        numberIndex.Add(2);
        numberIndex.Add(3);
        numberIndex.Add(4);
        numberIndex.Add(5);
    }

    [HideInInspector]
    public List<int> numberIndex = new List<int>();
}

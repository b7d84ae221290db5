/*
 * Holds the scene references for the microwave task in a static Instance set in Awake, along with
 * a few helpers. The two index checks report success only when their index equals 4. The animator
 * helpers switch every child of BingXiangShuiGuo or TuoPan between the Start and Normal states.
 * The material helpers recolour the Node_Material renderers for a chosen item and restore them,
 * and the restore also hides any active children of weibolu_shiwuBoom.
 */
using UnityEngine;
using UnityEngine.Playables;

public class MicrowaveTaskInfo :MonoBehaviour
{
	public static MicrowaveTaskInfo Instance = null;
	[HideInInspector]
	public int goodsIndex = 0;
	[HideInInspector]
	public int microwaveGoodsIndex = 0;
    [HideInInspector]
    public bool isclick = false;
    [HideInInspector]//当前是哪个货架发送的广播
    public GameObject current_obj;
    public Transform Canvas;
    public Transform Bingxiang_Hand;
    public Transform Weibolu_Hand;
    public Transform JuqingEnd_Hand;

    [Header("剧情片段")]
    public PlayableDirector TimeLine_01;
    public Transform Camera3;
    public Transform CameraB1;
    public Transform CameraB3;
    public Transform CameraC1;
    public Transform CameraD1;
    public Transform TimeLineCamera;
    public Transform TopCamea;

    [Header("CameraA3")]
   
    public Transform Jingche;
    public Transform DaTou_Toy;
    public Transform ZhongBiao;
    public Transform Zhongbiao_End;

    [Header("CameraB1")]
    public Transform TuoPan;
    public Transform TuoPan_Start;
    public Transform TuoPan_End;
    //档片用于拖物品
    public Transform[] TuoPanShuiGuo_Point;
    public Transform DaTou_BingXiang;
    public Transform BingXiangShuiGuo;
  
    [Header("CameraB3")]
    public Transform DaTou_Tuopan;
    public Transform TuoPan_Point;
    public Transform TuoPan_Point02;
    public TranMultiInfo DaTou_Tuopan_walk;
    

    [Header("CameraC1")]
   
                        //存着两边的托盘
    public Transform[] TuoPan_micowave;
    public Transform weibolu;
    public Transform weibolu_button;
    public Transform weibolu_shiwu;
    public Transform weibolu_shiwuBoom;


    [Header("Material")]
    //贴图
    public Material HighLight_Material;
    public Material[] Nomal_Material;
    public Transform[] Node_Material;
    public Material[] Change_Material;
    public Material[] Change_Material_Men;
    [Header("CameraD1")]
    public Transform DaTou_End;

    public TranMultiInfo MaMa_Walk;
    public Transform MaMa_End;
    public Transform MaMa_Rotate;

    [Header("任务物品")]
    public Transform BingXiang;
    private void Awake()
    {
        Instance = this;
    }
    //判断放在货架上的物品是哪个物品的回调函数
    public bool GetGoodsSuccess()
    {
        // Compares against 4 only; goodsIndex starts at 0 and is not changed anywhere in this
        // class.
        return goodsIndex == 4;
    }
    //出现在货架上的物品动画操作

    public void GoodsAnimatorPlay()
    {
        for (int i = 0; i < BingXiangShuiGuo.childCount; i++)
        {
            // Each child must carry an Animator, because the result of GetComponent is used
            // without a check.
            BingXiangShuiGuo.GetChild(i).GetComponent<Animator>().Play("Start");
        }
    }

    public void GoodsAnimatorStop()
    {
        for (int i = 0; i < BingXiangShuiGuo.childCount; i++)
        {
            BingXiangShuiGuo.GetChild(i).GetComponent<Animator>().Play("Normal");
        }
    }
    //判断放在微波炉上的物品是哪个的回调函数
    public bool GetMicrowaveSuccess()
    {
        return microwaveGoodsIndex == 4;
    }
    //出现在盘子上的物品动画操作
    public void TuoPan_GoodsAnimatorPlay()
    {
        for (int i = 0; i < TuoPan.childCount; i++)
        {
            TuoPan.GetChild(i).GetComponent<Animator>().Play("Start");
        }
    }

    public void TuoPan_GoodsAnimatorStop()
    {
        for (int i = 0; i < TuoPan.childCount; i++)
        {
            TuoPan.GetChild(i).GetComponent<Animator>().Play("Normal");
        }
    }
	//微波炉 右侧的灯光
    public void SetMicrowaveHightLight()
    {
        Node_Material[2].GetComponent<MeshRenderer>().material = HighLight_Material;
    }
    /// <summary>
    /// Looks for a Change_Material whose name's second '_'-separated segment equals the lowercased
    /// item name; for example, a material named X_apple matches the item Apple. The segment itself
    /// is not lowercased, and every material name needs at least one '_', or indexing s[1] throws.
    /// </summary>
    public bool ChangeMicowaveMateria(string itemName)
    {
        for (int i = 0; i < Change_Material.Length; i++)
        {
            string[] s =  Change_Material[i].name.Split('_');
            if (s[1]== itemName.ToLower())
            {
                for (int j = 0; j < Node_Material.Length; j++)
                {
                    // On a match, element 0 gets the matching Change_Material_Men entry and the
                    // rest get Change_Material[i], so the two arrays must line up by index.
                    if(j == 0)
                    Node_Material[j].GetComponent<MeshRenderer>().material = Change_Material_Men[i];
                    else
                        Node_Material[j].GetComponent<MeshRenderer>().material = Change_Material[i];
                }
                // Returns at the first match, so a later material with the same segment is never
                // used.
                return true;
            }
        }

        // With no match, element 0 goes back to its normal material and the others take
        // Change_Material[8], so that array needs at least nine entries.
        for (int j = 0; j < Node_Material.Length; j++)
        {
            if (j == 0)
                Node_Material[j].GetComponent<MeshRenderer>().material = Nomal_Material[0];
            else
                Node_Material[j].GetComponent<MeshRenderer>().material = Change_Material[8];
        }
        return false;
    }
    //当微波炉使用完毕后关门恢复初始状态的贴图
    public void ResetMateral()
    {
        for (int i = 0; i < Node_Material.Length; i++)
        {
            // Element 0 takes Nomal_Material[0] and every other node takes Nomal_Material[1],
            // treating element 0 separately just as the change method does.
            if (i == 0)
                Node_Material[i].GetComponent<MeshRenderer>().material = Nomal_Material[0];
            else
                Node_Material[i].GetComponent<MeshRenderer>().material = Nomal_Material[1];
        }

        for (int i = 0; i < weibolu_shiwuBoom.childCount; i++)
        {
            if (weibolu_shiwuBoom.GetChild(i).gameObject.activeSelf)
            {
                weibolu_shiwuBoom.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}

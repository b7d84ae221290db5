/*
 * Holds scene-wide data for the shoe task, reached through the static instance: slot transforms,
 * characters, cameras and the lists the drag logic fills. Awake collects cameras and Animators and
 * allocates 8 ShoesAll entries. It then picks 8 distinct shoe prefabs, clones each into a pairing
 * slot with a FinishingShoesDraw on both halves, and shuffles the feet. FinishingShoesDraw reads
 * these arrays and writes ShoesAll, Cabinet_list, ShoesOnFoots_list and FootIndex.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FinishingShoesInfo:MonoBehaviour
{
    public static FinishingShoesInfo instance;

    [HideInInspector]
    public Transform CameraAll;
    [HideInInspector]
    public Animator datouAni;//打头二资
    [HideInInspector]
    public Animator dogAni;//狗狗
    [HideInInspector]
    public Animator xiaotoubabaAni;//小头爸爸
    [HideInInspector]
    public Animator weiqunmamaAni;//威群妈妈
    //setting
    [Header("Point : ")]
    [Space(6)]
    public Transform[] Point;
    /// <summary>
    /// GetRandomShoes packs these into blocks of 4 slots, so each array is expected to hold at most
    /// 4 prefabs.
    /// </summary>
    public Transform[] man_shoes;//左右
    public Transform[] women_shoes;
    public Transform[] child_shoes;
    /// <summary>
    /// Starts as the chosen prefab transforms; FinishingShoesDraw replaces entries with live pair
    /// objects as pairs are matched.
    /// </summary>
    public Transform[] ShoesAll;//原点   
    public int FootIndex;
    //goods all 
    [Header("Goods All : ")]
    [Space(6)]   
    public Transform Phone;
    public Transform PhoneEndPoint;
    public Transform dog_shoe;
    public Transform CreatShoes;
    public Transform DisorderedShoes;
    public Transform XieZiPeiDuiTrs;
    public Transform Footsgameobject;//脚集合
    /// <summary>
    /// One pairing slot per ShoesAll entry, each with a left and right child pose.
    /// </summary>
    public Transform[] XieZiPeiDui;
    public Transform[] DiShangXieZiWeiZhi;
    /// <summary>
    /// Shuffled together with Foots_Point, so index i of both arrays still belongs together.
    /// </summary>
    public Transform[] Foots;
    public Transform[] Foots_Point;
    //Game Player
    [Header("Game Player : ")]
    [Space(6)]
    public GameObject DaTou;
    public GameObject Dog;
    public GameObject XiaoTouBaBa;
    public GameObject WeiQunMaMa;
 
    //Character 移动路线
    [Header("Charater All Movement Path Setting : ")]
    public TranMultiInfo path_Datou;
    public TranMultiInfo path_Dog;
    public TranMultiInfo path_XiatoTouBaBa;
    public TranMultiInfo path_WeiQunMaMa;
    //Camera 
    [Header("Camera : ")]
    [Space(6)]
    public Transform[] good_Cameras;
    public Transform onlyCamera;
    //速度属性
    [HideInInspector]
    public float CameraSpeed = 1f;
    [HideInInspector]
    public float GoodsSpeed = 0.8f;

    /// <summary>
    /// Pair objects currently in the cabinet, kept free of duplicates.
    /// </summary>
    public ArrayList Cabinet_list = new ArrayList();
    public ArrayList ShoesOnFoots_list = new ArrayList();

    private void Awake()
    {
        instance = this;
        // The camera list is rebuilt from the children of the object named CameraAll, replacing
        // whatever the inspector held.
        CameraAll = GameObject.Find("CameraAll").transform;
        good_Cameras = new Transform[CameraAll.childCount];
        for (int i = 0; i < CameraAll.childCount; i++)
        {
            good_Cameras[i] = CameraAll.GetChild(i);
        }
        datouAni = DaTou.GetComponent<Animator>();
        dogAni = Dog.GetComponent<Animator>();
        xiaotoubabaAni = XiaoTouBaBa.GetComponent<Animator>();
        weiqunmamaAni = WeiQunMaMa.GetComponent<Animator>();
        // Must exist before GetRandomShoes, whose loop length sets how many pairs are made.
        ShoesAll = new Transform[8];
        GetRandomShoes();    
        GetRandomFoots(); 
    }
    //随机打散鞋子
    public  void GetRandomShoes()
    {
        Transform[] ShoesType = new Transform[12];
        ArrayList list_Shoes = new ArrayList();
        for (int i = 0; i < man_shoes.Length; i++)
        {
            ShoesType[i] = man_shoes[i];
        }
        for (int i = 0; i < women_shoes.Length; i++)
        {
            ShoesType[i + 4] = women_shoes[i];
        }
        for (int i = 0; i < child_shoes.Length; i++)
        {
            ShoesType[i + 8] = child_shoes[i];
        }
        for (int i = 0; i < ShoesAll.Length; i++)
        {
            int TypeIndex = -1;
            // Slots 0–2 draw men's shoes, 3–4 women's, 5–6 children's and 7 any category; the
            // overlapping bounds fall to the earlier branch. Random.Range with ints excludes its
            // upper bound, so Range(4, 8) yields 4 to 7.
            if (i <= 2)
            {
                TypeIndex = Random.Range(0, 4);
            }
            else if (i >= 2 && i <= 4)
            {
                TypeIndex = Random.Range(4, 8);
            }
            else if (i >= 4 && i <= 6)
            {
                TypeIndex = Random.Range(8, 12);
            }
            else
            {
                TypeIndex = Random.Range(0, ShoesType.Length);
            }            
            if (!list_Shoes.Contains(ShoesType[TypeIndex]))
            {
                list_Shoes.Add(ShoesType[TypeIndex]);
                CreatShoeAndSetParent(ShoesType[TypeIndex], i, TypeIndex);
            }
            else
            {               
                // A repeated prefab retries the same slot, so all 8 pairs differ.
                i--;
            }
        }
        for (int i = 0; i < list_Shoes.Count; i++)
        {
            ShoesAll[i] = list_Shoes[i] as Transform;
        }
    }

    void CreatShoeAndSetParent(Transform obj,int peidui_index ,int Typeindex)
    {
        // The component is added only after the parent and pose are set, because on an active
        // object AddComponent runs FinishingShoesDraw.Awake at once, and that reads the
        // grandparent name and position.
        GameObject shoes = Instantiate(obj.gameObject);
        if (Typeindex < 4)
        {
            shoes.transform.SetParent(CreatShoes.GetChild(0));
        }
        else if (Typeindex >= 4 && Typeindex < 8)
        {
            shoes.transform.SetParent(CreatShoes.GetChild(1));
        }
        else
        {
            shoes.transform.SetParent(CreatShoes.GetChild(2));
        }
        for (int j = 0; j < 2; j++)
        {
            shoes.transform.GetChild(j).position = XieZiPeiDui[peidui_index].GetChild(j).position;          
            shoes.transform.GetChild(j).transform.eulerAngles = XieZiPeiDui[peidui_index].GetChild(j).transform.eulerAngles;
            shoes.transform.GetChild(j).localScale = XieZiPeiDui[peidui_index].GetChild(j).localScale;
            BoxCollider boxCollider = shoes.transform.GetChild(j).gameObject.AddComponent<BoxCollider>();
            // Width and depth are fixed at 0.2 and the center moved to z 0.07, keeping the height
            // Unity fitted to the mesh.
            boxCollider.size = new Vector3(0.2f, boxCollider.size.y, 0.2f);
            boxCollider.center = new Vector3(boxCollider.center.x, boxCollider.center.y, 0.07f);
            shoes.transform.GetChild(j).gameObject.AddComponent<FinishingShoesDraw>();
            string[] str = shoes.name.Split('_');
            // Both halves get the prefab prefix plus the slot number, so slot 3 from a "pixie_"
            // prefab gives "pixie_3"; this shared name is what CheckTrigger matches.
            shoes.transform.GetChild(j).name = str[0] + "_" + peidui_index.ToString();
        }
    }

    //生成随机脚印
    public void GetRandomFoots()
    {
        ArrayList foots_list = new ArrayList();
        ArrayList foots_point_list = new ArrayList();
        for (int i = 0; i < Foots.Length; i++)
        {
            foots_list.Add( Foots[i]);
            foots_point_list.Add(Foots_Point[i]);
        }
        // Random draw without replacement: each pick removes the foot and its point at the same
        // index, so the two arrays stay aligned.
        for (int i = 0; i < Foots.Length; i++)
        {
            int index = Random.Range(0, foots_list.Count);
            Foots[i] = foots_list[index] as Transform;
            Foots_Point[i] = foots_point_list[index] as Transform;
            foots_list.Remove(foots_list[index]);
            foots_point_list.Remove(foots_point_list[index]);
        }
    }
}

/*
 * Static hub of lazily cached scene objects and shared game state. Each property finds or creates
 * its object on first read and reuses the cached reference after that; a destroyed object is
 * looked up again only because Unity's null comparison treats it as null. CANVAS depends on UIMGR,
 * and UICam depends on CANVAS, so reading UICam can trigger the UIMgr lookup and the canvas prefab
 * load in that chain. It also holds the selected game type and the background AudioSource that
 * other scripts write.
 */
using UnityEngine;
using System;
using PathologicalGames;

public class GlobalHelper
{   
    public static PianoGame pianoGame = null;

    public static AttTypeDefine.EGameType EGameType;//获取游戏类型

    public static AudioSource backGround = null;

    static Game1 maingame;

    static UIMgr uimgr;

    static Canvas canvas;

    static GameObject eventsystem;

    static SpawnPool spherepool;

    static Camera uicam;

    static AttTypeDefine.EPianoType nowgametype;


    static public Game1 MainGame
    {
        get
        {
            if (null == maingame)
            {
                // Throws if no active object named Game1 exists, because GetComponent is called on
                // the result of Find.
                maingame = GameObject.Find("Game1").GetComponent<Game1>();
            } 
            return maingame;
        }
    }

    //按名字找obj
    public static GameObject FindGameObjectWithName(GameObject obj, String name)
    {
        // Checks obj first. Then, for each child in order, it checks the child's name and then
        // that child's whole subtree, and returns the first hit. A deep match under an earlier
        // child beats a direct later child, and the result is null when nothing matches.
        if (null == obj)
        {
            return null;
        }
        GameObject temp = null;
        if (obj.name == name)
        {
            return obj;
        }
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            if (obj.transform.GetChild(i).name == name)
            {
                return obj.transform.GetChild(i).gameObject;
            }
            temp = FindGameObjectWithName(obj.transform.GetChild(i).gameObject, name);
            if (null != temp && temp.name == name)
            {
                return temp;
            }
        }
        // Reaching this line means no match was found, so temp is null.
        return temp;
    }

    //是UIMGR  负责ui界面的初始化和加载。
    //没有就挂一个上去
    static public UIMgr UIMGR
    {
        get
        {
            if (null == uimgr)
            {
                GameObject go = GameObject.FindGameObjectWithTag("UIMgr");
                if (null == go)
                {
                    // The new object gets the UIMgr tag so later lookups by tag find it.
                    go = new GameObject("UIMgr") { tag = "UIMgr" };
                }
                uimgr = go.GetOrAddComponent<UIMgr>();
            }
            return uimgr;
        }
    }

    //把界面都放到UI上
    static public Canvas CANVAS
    {
        get
        {
            if (null == canvas)
            {
                // The first access instantiates the canvas prefab through UIMgr.m_oCANVAS.
                canvas = UIMGR.m_oCANVAS.GetComponent<Canvas>();// 1280*720
            }
            return canvas;
        }
    }

    //世界坐标转换为UI坐标
    static public Vector3 WorldToUIPoint(Transform worldGo)
    {
        // The target's depth in front of the main camera stays in page.z and is reused as the
        // distance from the canvas camera. That z is then replaced by the canvas's anchored z.
        Vector3 page = Camera.main.WorldToScreenPoint(worldGo.position);

        Vector3 posuiout = CANVAS.worldCamera.ScreenToWorldPoint(page);

        Vector3 posUIIn = new Vector3(posuiout.x, posuiout.y, CANVAS.GetComponent<RectTransform>().anchoredPosition3D.z);

        return posUIIn;
    }

    static public GameObject Event
    {
        get
        {
            if (null == eventsystem)
            {
                eventsystem = GameObject.Find("EventSystem");
            }
            return eventsystem;
        }
    }

    //返回小球池
    static public SpawnPool SpherePool
    {
        get
        {
            if (null == spherepool)
            {
                // The pool is created under the Game1 object, and SphereTranslateMgr is attached
                // with it, so the per-frame sphere updates start once the pool is first requested.
                spherepool = CreatePool("Sphere", MainGame.transform);

                spherepool.gameObject.AddComponent<SphereTranslateMgr>();
            }
            return spherepool;
        }
    }
    //创建池子
    static SpawnPool CreatePool(string name, Transform parent)
    {
        string strname = name;
        // Stripping and then re-appending Pool keeps a single suffix: "Sphere" and "SpherePool"
        // both give "SpherePool".
        strname = strname.Replace("Pool", string.Empty);

        GameObject go = new GameObject(strname + "Pool");
        Transform poolTransform = go.transform;
        // Position, rotation and scale are set after parenting, so the pool sits at the parent's
        // origin with identity rotation and unit scale.
        poolTransform.parent = parent;
        poolTransform.position = Vector3.zero;
        poolTransform.localPosition = Vector3.zero;
        poolTransform.rotation = Quaternion.identity;
        poolTransform.localScale = Vector3.one;

        SpawnPool pool = go.AddComponent<SpawnPool>();
        return pool;
    }

    static public Camera UICam
    {
        get
        {
            if (null == uicam)
            {
                uicam = CANVAS.worldCamera;
            }
            return uicam;
        }
    }

    //当前钢琴类型
    static public AttTypeDefine.EPianoType NowGameType
    {
        get { return nowgametype; }
        set
        {
            if (value != nowgametype)
            {
                nowgametype = value;
            }
        }
    }

    public static bool IsTurn = true;
}

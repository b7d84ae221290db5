/*
 * Runs a cleaning task as a four-state machine driven by Update each frame. Init makes a writable
 * copy of each stain texture and counts its opaque pixels. The first click or touch moves to
 * Assembly, where the mop parts are put together. Assembling a part switches to Wipe. While the
 * mouse is held in Wipe, raycasts onto stains clear squares of pixels. A stain that reaches 80
 * percent cleared is hidden, and once every stain is hidden the machine enters End.
 */
using System;
using UnityEngine;
using com.ootii.Messages;

public class WipeTask : SimpleTask
{
    private StateMachine<State> m_StateMachine;

    enum State
    {
        Init,
        Assembly,
        Wipe,
        End
    };

    public GameObject[] stainsObject;

    public int brushSize;

    public Transform brushTransform;

    public GameObject dunbu;
    public GameObject assemblyUI;
    public GameObject[] dunbutou;
    public Material[] dunbutou_mats;



    Material[] mats;
    /// <summary>
    /// Per stain, the pixels with alpha above 0.5; this is the denominator of the cleared fraction.
    /// </summary>
    int[] opaquePixelCounts;
    /// <summary>
    /// Per stain, the pixels WipeDot has made transparent, counting any pixel whose alpha was above
    /// zero.
    /// </summary>
    int[] modifiedPixelCounts;

    Texture2D[] textures;

    /// <summary>
    /// Set when a stain is finished; CheckComplated looks at whether each stain is active instead.
    /// </summary>
    bool[] completed;
    int defaultLayerMask;
    void Start()
    {

        m_StateMachine = new StateMachine<State>();
        m_StateMachine.Register(State.Init, InitEnter, InitUpdate, InitExit);
        m_StateMachine.Register(State.Assembly, AssemblyEnter, AssemblyUpdate, AssemblyExit);
        m_StateMachine.Register(State.Wipe, WipeEnter, WipeUpdate, WipeExit);
        m_StateMachine.Register(State.End, EndEnter, EndUpdate, EndExit);


        m_StateMachine.ChangeState(State.Init);

        defaultLayerMask = LayerMask.GetMask("Default");

    }

    void InitEnter()
    {
        mats = new Material[stainsObject.Length];

        textures = new Texture2D[stainsObject.Length];

        opaquePixelCounts = new int[stainsObject.Length];
        modifiedPixelCounts = new int[stainsObject.Length];

        completed = new bool[stainsObject.Length];



        for (int i = 0; i < stainsObject.Length; ++i)
        {
            // Renderer.material returns this stain's own material instance, so the texture swap
            // below affects only this stain.
            mats[i] = stainsObject[i].GetComponent<Renderer>().material;

            Texture2D texture = null;

            texture = mats[i].mainTexture as Texture2D;

            // Wiping edits a clone so the source asset is untouched; the texture must be readable
            // for GetPixels and SetPixel.
            textures[i] = Instantiate<Texture2D>(texture);

            mats[i].mainTexture = textures[i];

            opaquePixelCounts[i] = CalcOpaquePixelCount(textures[i]);

            stainsObject[i].GetComponent<Animator>().Play("breath");

        }

        dunbu.active = false;
        assemblyUI.active = false;


        SwitchView(firtViewPath);

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.UI3dLayerMask);

    }

    void InitUpdate()
    {
        // Any click or touch during Init starts assembly.
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0))
        {
            m_StateMachine.ChangeState(State.Assembly);
        }
    }
    void InitExit()
    {
        foreach (var s in stainsObject)
        {
            s.GetComponent<Animator>().Play("idle");
        }
    }


    void AssemblyEnter()
    {
        SwitchView(secondViewPath);

        assemblyUI.active = true;
        dunbu.active = true;

        // The head previews stay hidden until a matching part is dragged.
        foreach (var dtt in dunbutou)
        {
            dtt.active = false;
        }
    }

    void AssemblyUpdate() { }
    void AssemblyExit() { }


    void WipeEnter()
    {
        assemblyUI.active = false;

        for (int i = 0; i < dunbu.transform.childCount; ++i)
        {
            // Every child of the mop root becomes draggable only when wiping starts, moving over
            // the Default layer.
            DragableObject d = dunbu.transform.GetChild(i).gameObject.AddComponent<DragableObject>();
            d.root = dunbu;
            d.dragSurfaceMask = defaultLayerMask;
        }
    }



    void WipeUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);


            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, Mathf.Infinity, (int)LayerInfo.ClearUpLayerMask))
            {
                int index = GetIndex(hit.collider.gameObject);


                WipeDot(index, hit.textureCoord);

                // Example: with 1000 opaque pixels, 800 cleared gives 0.8, so the stain is done
                // and hidden.
                if (((float)modifiedPixelCounts[index] / opaquePixelCounts[index]) >= 0.8f)
                {
                    completed[index] = true;

                    stainsObject[index].active = false;

                    CheckComplated();
                }
            }
        }
    }
    void WipeExit() { }

    void EndEnter()
    {
    }

    void EndUpdate() { }
    void EndExit() { }

    void MopPartStartDrag(GameObject o)
    {
        foreach (GameObject mopPart in dunbutou)
        {
            // The suffix of the dragged button's prefab name, Fangtou or Yuantou, picks which head
            // preview to show; only the first match is shown.
            MopPartButton mpb = o.GetComponent<MopPartButton>();

            if (mpb.prefab.name.EndsWith("Fangtou") && mopPart.name.EndsWith("Fangtou") ||
                (mpb.prefab.name.EndsWith("Yuantou") && mopPart.name.EndsWith("Yuantou")))
            {
                mopPart.active = true;

                break;
            }
        }
    }

    void MopPartEndDrag(GameObject o)
    {
        foreach (GameObject go in dunbutou)
        {
            go.active = false;
        }
    }
    void MopPartAssemblyOk(GameObject o)
    {
        for (int i = 0; i < dunbutou.Length; ++i)
        {
            MopPartButton mpb = o.GetComponent<MopPartButton>();

            if ((mpb.prefab.name.EndsWith("Yuantou") && dunbutou[i].name.EndsWith("Yuantou")) ||
            (mpb.prefab.name.EndsWith("Fangtou") && dunbutou[i].name.EndsWith("Fangtou")))
            {
                // dunbutou_mats is indexed in step with dunbutou, so each head gets the material
                // at its own position.
                dunbutou[i].GetComponentInChildren<Renderer>().material = dunbutou_mats[i];

                break;
            }
        }

        // Any assembled head moves the task on to wiping.
        m_StateMachine.ChangeState(State.Wipe);
    }

    int CalcOpaquePixelCount(Texture2D tex)
    {
        int rst = 0;
        Color[] cs = tex.GetPixels();

        foreach (Color color in cs)
        {
            if (color.a > 0.5f)
            {
                rst++;
            }
        }

        return rst;
    }

    void Update()
    {
        m_StateMachine.Update();
    }

    void CheckComplated()
    {
        bool allClean = true;

        for (int i = 0; i < stainsObject.Length; ++i)
        {
            // Depends on WipeUpdate hiding each finished stain, not on the completed flags.
            if (stainsObject[i].active)
            {
                allClean = false;
                break;
            }
        }

        if (allClean)
        {
            m_StateMachine.ChangeState(State.End);
        }
    }

    void CompleteTask()
    {
        Destroy(gameObject);

    }


    void WipeDot(int index, Vector2 uv)
    {
        uv.x *= textures[index].width;
        uv.y *= textures[index].height;

        int x = (int)uv.x;
        int y = (int)uv.y;

        // The brush covers a square from x - brushSize to x + brushSize - 1. Example: brushSize 3
        // at pixel (10, 20) touches x 7 to 12 and y 17 to 22.
        for (int i = x - brushSize; i < x + brushSize; ++i)
        {
            for (int j = y - brushSize; j < y + brushSize; ++j)
            {


                // The strict > 0 test skips row and column 0, as well as pixels past the edges.
                if (i > 0 && i < textures[index].width && j > 0 && j < textures[index].height)
                {
                    Color color = textures[index].GetPixel(i, j);

                    // Pixels that are already transparent are not counted again, so going over the
                    // same spot does not raise the count.
                    if (color.a != 0)
                    {
                        color.a = 0;

                        textures[index].SetPixel(i, j, color);

                        modifiedPixelCounts[index]++;

                    }

                }
            }
        }

        // Apply uploads all pixel edits once per stroke instead of once per pixel.
        textures[index].Apply();
    }

    /// <summary>
    /// Returns -1 if the object is not one of the listed stains.
    /// </summary>
    int GetIndex(GameObject obj)
    {
        for (int i = 0; i < stainsObject.Length; ++i)
        {
            if (obj == stainsObject[i])
            {
                return i;
            }
        }

        return -1;
    }
}

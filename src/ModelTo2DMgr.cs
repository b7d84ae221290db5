/*
 * Renders 3D models into a 2D texture for the UI. The first use of Instance builds the manager,
 * loads the staging prefab, moves it far away and finds its camera. Start then creates a 1280x720
 * render texture for that camera and places a model under the prefab's Target child, with the
 * camera and model positions taken from a per-key config. UI code reads the result through GetRT
 * and GetCamera, and OnDestory removes the staging object and resets the singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ModelTo2DMgr
{
    /// <summary>
    /// Maps a model key to its ModelInfo; Start looks a key up here, and unknown keys are ignored.
    /// </summary>
    Dictionary<string, ModelInfo> _MODEL_CONGIF = new Dictionary<string, ModelInfo>();

    //模型的背景缩放与背景编号
    enum eModelLayer { Reflection }
    /// <summary>
    /// Each enum has one member, so both casts in the config give 0.
    /// </summary>
    enum eCullingMask { Model3dTo2d }

    //模型的路径
    const string _TARGET_STR = "Target/";

    public ModelTo2DMgr()
    {
        //配置表
        _MODEL_CONGIF.Add("Jigsaw", new ModelInfo(new Vector3(0f, 0f, -12f), new Vector3(0f, 0f, 0f), new Vector3(0f, -180f, 0f), (int)eModelLayer.Reflection, (int)eCullingMask.Model3dTo2d, new Color(0f, 0f, 0f, 0f), "UI/Jigsaw/Puzzle"));
    }

    //单例模式
    private static ModelTo2DMgr instance = null;
    public static ModelTo2DMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ModelTo2DMgr();
                // The scene is set up right after construction, so every caller of Instance gets a
                // built camera.
                instance._Initedialize();
            }
            return instance;
        }
    }

    void _Initedialize()
    {
        if (ScenesObj == null)
        {
            GameObject go = Resources.Load<GameObject>("UI/UI3DTo2D/ui3DTo2D");
            ScenesObj = GameObject.Instantiate(go);
            ScenesObj.name = "ui3DTo2D";
        }

        if (ScenesObj == null)
        {
            Debug.LogError("SceneObj Initialize defeated");
            return;
        }

        // Moves the staging scene to 10000 on each axis, which keeps its models out of the main
        // cameras' view.
        ScenesObj.transform.localPosition = new Vector3(10000,10000, 10000);
        _camera = ScenesObj.transform.Find("Camera").GetComponent<Camera>();
    }

    public void Start(string keyName, GameObject go)
    {
        if (go == null)
        {
            return;
        }

        if (_RT == null)
        {
            // The texture is created only once with a 16-bit depth buffer and shared by all later
            // Start calls.
            _RT = new RenderTexture(1280, 720, 16);
            _RT.name = "3DTo2D";
        }


        // The texture is assigned only when the camera has none, so a target set elsewhere is
        // kept.
        if (_camera && _camera.targetTexture == null)
        {
            _camera.targetTexture = _RT;
        }


        // An unknown key returns here, after the texture is already created and assigned.
        if (!_MODEL_CONGIF.ContainsKey(keyName))
        {
            return;
        }

        ModelInfo config = _MODEL_CONGIF[keyName];
        _camera.transform.localPosition = config.Camear_Position;

        go.transform.parent = ScenesObj.transform.Find("Target").transform;
        go.transform.localPosition = config.Target_Position;
        go.transform.localRotation = Quaternion.Euler(config.Model_Rotation);

        // Renaming to the key lets Start(keyName) find this model again at Target/keyName and
        // reuse it.
        go.name = keyName;
    }

    public void Start(string keyName)
    {
        // An existing model under Target is reused; only a missing model that has a config entry
        // is loaded from its FullPath.
        Transform targetTran = ScenesObj.transform.Find(string.Format("Target/{0}", keyName));
        if (targetTran == null && _MODEL_CONGIF.ContainsKey(keyName))
        {
            string path = _MODEL_CONGIF[keyName].FullPath;
            Object asset = Resources.Load(path);
            GameObject targetGo = Object.Instantiate(asset) as GameObject;
            targetTran = targetGo.transform;
        }

        if (targetTran == null)
        {
            return;
        }

        // The loaded instance is not parented yet; the overload places it under Target and
        // positions it.
        Start(keyName, targetTran.gameObject);
    }

    /// <summary>
    /// Clearing instance makes the next Instance access build a fresh staging scene.
    /// </summary>
    public void OnDestory()
    {
        if (instance != null)
        {
            GameObject.Destroy(ScenesObj);
            instance = null;
        }
    }

    public Camera GetCamera()
    {
        return _camera;
    }

    public RenderTexture GetRT()
    {
        return _RT;
    }

    GameObject ScenesObj;
    Camera _camera;
    RenderTexture _RT;
}

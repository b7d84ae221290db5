/*
 * Holds the scene references for the cutlery task and its timing and height values. The references
 * cover the cutlery, the points for collecting, scrubbing and placing, the tray slots, the fly
 * path, the particles and a camera. The component exposes itself through the static Instance from
 * Awake until OnDestroy. Awake also looks up an object named PenShuiPing and logs an error if it
 * is missing.
 */
using UnityEngine;
using CHUTI;

public class ScrubCutleryTaskInfo : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake and set back to null in OnDestroy, so readers must expect null before
    /// Awake or after destruction. A second component would replace the first.
    /// </summary>
    public static ScrubCutleryTaskInfo Instance = null;

    [Header("餐具")]
    public Transform[] cutleryArr;

    [Header("收拾餐具参考数据")]
    public Transform collectPlateTran;

    [Header("擦洗餐具参考数据")]
    public Transform scrubPlateTran;
    public Transform scrubPanZiTran;
    public Transform scrubWanTran;
    public Transform scrubShaoZiTran;
    public Transform scrubKuaiZiTran;
    public Transform scrubStartCutleryTran;
    public Transform scrubEndCutleryTran;
    public DusterInterface dusterInterface;
    public ParticleSystem[] scrubParticleSystemArr;

    [Header("放置餐具参考数据")]
    public Transform placePlateTran;
    public Transform placeBeginPlateTran;
    public Transform placePanZiTran;
    public Transform placeWanTran;
    public Transform placeShaoZiTran;
    public Transform[] placeKuaiZiTranArr;

    [Header("人物移动参考数据")]
    public CHUTI.CharacterInfo characterInfo;

    [Header("托盘内餐具参考数据")]
    public Transform plateTran;
    public Transform platePanZiTran;
    public Transform plateWanTran;
    public Transform plateShaoZiTran;
    public Transform[] plateKuaiZiTranArr;

    [Header("苍蝇飞舞参考数据")]
    public Transform flyBox1;
    public Transform[] flyTargetPosArr;
    public Transform flyTran;
    public SplineInfo flyMoveInfo;
    public Transform uiFlyTip;

    [Header("其它参考数据")]
    public ParticleSystem particleSystem;
    public ParticleSystem taskOkPartSys;
    public Camera topCamera;

    public GameObject DeterObj;

    public float scrubPlateTime = 1.0f;
    public float scrubShowTime = 1.0f;
    public float scrubHideTime = 1.0f;
    [Range(1, 100)]
    public int scrubLengthPercent = 5;

    /// <summary>
    /// Hidden from the Inspector; Awake passes this scene path to GameObject.Find.
    /// </summary>
    [HideInInspector]
    public string faucetPath = "/Keting/ZaoTaiChuGui/Home_Zaotai01/model_zaotai_6";
    public float washTime = 1.0f;
    public float foamHideTime = 1.5f;
    public float flashTime = 2.0f;
    [Range(0f, 1f)]
    public float scrubPercent = 0.9f;

    public float placePlateTime = 1.0f;
    public float placePanZiHeight = 0.020f;
    public float placeWanHeight = 0.05f;
    public string canJuJiaPath = "/Keting/Home_Canjujia01/model_canjujia_23";

    public float platePanZiHeight = 0.04f;
    public float plateWanHeight = 0.04f;

    void Awake()
    {
        Instance = this;
        foreach (var trans in this.cutleryArr)
        {
        }

        foreach (var trans in this.plateKuaiZiTranArr)
        {
        }

        GameObject taskObj = GameObject.Find(this.faucetPath);
        for (int i = 0; i < this.scrubParticleSystemArr.Length; ++i)
        {
        }

        GameObject tableObj = GameObject.Find(this.canJuJiaPath);
        foreach (var tran in this.placeKuaiZiTranArr)
        {
        }

        foreach (var tran in flyTargetPosArr)
        {
        }

        // GameObject.Find matches active objects only, so an inactive or renamed object leaves
        // DeterObj null; Awake then only logs an error and carries on.
        DeterObj = GameObject.Find("PenShuiPing");
        if (DeterObj == null)
        {
            Debug.LogError("DeterObj == Null");
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void PlayParticleArr()
    {
        // Every slot of scrubParticleSystemArr must be assigned, since each one is played without
        // a null check.
        for (int i = 0; i < scrubParticleSystemArr.Length; ++i)
        {
            scrubParticleSystemArr[i].Play(); 
        }
    }

    public void StopParticleArr()
    {
        for (int i = 0; i < scrubParticleSystemArr.Length; ++i)
        {
            // Clear removes the particles already alive so the effect vanishes at once; Stop alone
            // would let them live out their lifetime.
            ParticleSystem part = scrubParticleSystemArr[i];
            part.Clear();
            part.Stop();
        }
    }
}

/*
 * Scene-side holder of the transforms the mopping task trees read. Awake publishes this component
 * through the static Instance and gives the dog's DogTrigger a back reference. OnDestroy clears
 * Instance again.
 */
using UnityEngine;



public class MopFloorTaskInfo : MonoBehaviour 
{
	public static MopFloorTaskInfo Instance = null;
	[Header("组装使用参数")]
	public Transform[] mopHeadTranArr;
	public Transform mopTran;

	[Header("拖地使用参数")]
	public Transform stainAllTran;
	public Transform mopTranInfo;
	public Transform[] stainArr;


	[Header("狗的移动信息")]
	public Transform dogTran;
	public Transform boxTran;
	public Transform checkBox;
	public SplineInfo startMoveInfo;

	public Transform ringRelativeTran;
	public Transform[] ringMoveArr;


	[Header("其它")]
	public Camera topCamera;
	public Transform particleTranParent;

	void Awake()
	{
        Instance = this;
		foreach (var tran in mopHeadTranArr)
		{
		}
		
		foreach(var tran in stainArr)
		{
		}


		foreach(var tran in ringMoveArr)
		{

		}

        // The dog needs a DogTrigger in its children for this assignment to succeed.
        var solid = dogTran.GetComponentInChildren<DogTrigger>();
        solid.mopTaskInfo = this;


	}

    void OnDestroy()
    {
        Instance = null;
    }



}

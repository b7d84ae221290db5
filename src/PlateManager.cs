/*
 * Keeps up to five fruits placed on a plate and persists them as a JSON array under "PLATE_DATA"
 * in PlayerPrefs. Each fruit is shown as a 3D model under the slot transform picked by its
 * posIndex. Each FriutDataForPlate records when it was placed, and its age in hours picks a stage:
 * the normal model up to 24 hours, the "_BZ" model above 24 up to 48, and removal after 48. Update
 * refreshes the scene at most every ten seconds while no "UIRoot/UIFriutsBag" object exists.
 * ShowFriutsInScenes loads the slot transforms, drops expired fruits, then lets each record
 * rebuild its model only when its stage changed.
 */
using UnityEngine;
using System.Collections;
using System;
using LuaFramework;

/// <summary>
/// 盘子里的水果 用来存储到盘子的数据，这个数据不能发生变化
/// </summary>
public class FriutDataForPlate : FriutData
{
	/// <summary>
	/// Slot number, used as the child index into PlateManager's slot array, so it must be below
	/// that array's length.
	/// </summary>
	public int posIndex;// 位置索引
	public int pos3DIndex;// 3D位置索引
	/// <summary>
	/// Timestamp from Utility.GetTimeSeconds taken when the fruit was placed; GetFriutStayTime
	/// measures age from it.
	/// </summary>
	public double startTime;// 开始时间（秒）
	/// <summary>
	/// Private, so neither the LitJson save nor the JsonUtility load carries these; a reloaded
	/// record starts with no model and lastState -1.
	/// </summary>
	private GameObject mGameObject;
	/// <summary>
	/// -1 means nothing is shown yet, 0 the normal model and 1 the "_BZ" model.
	/// </summary>
	private int lastState = -1;

	public FriutDataForPlate()
	{
		
	}

	// 盘子里的水果 增加数量 每次只增加一个
	public override void AddCount()
	{
		count++;
	}

	/// <summary>
	/// 获取View层的图片
	/// </summary>
	/// <returns>The render texture.</returns>
	public RenderTexture GetRenderTexture()
	{
		// Picks the texture by age, e.g. 30 hours gives the "_BZ" texture, 10 hours the plain one
		// and 50 hours null.
		int hour = GetFriutStayTime();
		if(hour > 24 && hour <= 48)
		{
			return Friut3DTools.Instance.GetRenderTexture(name,true);
		}
		else if(hour <= 24)
		{
			return Friut3DTools.Instance.GetRenderTexture(name,false);
		}
		return null;
	}

	// 获取水果停留时间（小时）
	public int GetFriutStayTime()
	{
		int hour = 0;
		// In develop mode one real minute counts as 24 hours: 90 elapsed seconds give (90/60)*24 =
		// 36. Otherwise 7200 seconds give 2. The int cast truncates, and a negative age falls into
		// the first stage.
		if (AppConst.DevelopMode)
		{
			hour = (int)((Utility.GetTimeSeconds() - startTime)/60.0 * 24.0);
		}
		else
		{
			hour = (int)((Utility.GetTimeSeconds() - startTime)/3600.0);
		}
		return hour;
	}

	// 我们水果消失逻辑：水果停留超过48小时后消失
	public bool IsDisappear()
	{
		// True only for stage 2, meaning more than 48 hours.
		if (GetState() == 2)
		{
			return true;
		}
		return false;
	}

	// 创建数据
	public GameObject LoadFriutGameObject(bool bBZ=false)
	{
		Friut friut = FriutsManager.Instance.GetFruit(name);
		// The model prefab is loaded from "UI/Friut/3D/" plus the model path, with "_BZ" appended
		// for the aged variant.
		GameObject friuts = ResourceManagerEx.LoadPrefabInst("UI/Friut/3D/" + (bBZ?friut.modelpath+"_BZ":friut.modelpath));
		Animator mAnimator = friuts.GetComponentInChildren<Animator>();
		if (mAnimator!=null)
		{
			// The first Animator found is removed at once, before physics components are added.
			UnityEngine.Object.DestroyImmediate(mAnimator);
		}
		MeshRenderer meshRender = friuts.GetComponentInChildren<MeshRenderer>();
		if (meshRender!=null)
		{
			// Only the first MeshRenderer in the hierarchy gets a convex MeshCollider and a light,
			// heavily damped Rigidbody with continuous collision detection; Unity needs convex for
			// a mesh collider on a non-kinematic body.
			MeshCollider meshCollider = meshRender.gameObject.AddComponent<MeshCollider>();
			meshCollider.convex = true;
			Rigidbody body = meshRender.gameObject.AddComponent<Rigidbody>();
			body.collisionDetectionMode = CollisionDetectionMode.Continuous;
			body.mass = 0.1f;
			body.drag = 10f;
			// Shifts the model up or down by a random amount between -0.2 and 0.2 units.
			friuts.transform.position = new Vector3(friuts.transform.position.x, friuts.transform.position.y + UnityEngine.Random.Range (-0.2f, 0.2f),friuts.transform.position.z);
 		}
		return friuts;
	}

	// 获得数据状态
	int GetState()
	{
		int state = -1;
		// Maps hours to stage, e.g. 24 gives 0, 25 gives 1 and 49 gives 2; every integer falls
		// into one of the three branches.
		int hour = GetFriutStayTime();
		if(hour>24 && hour <= 48)
		{
			state = 1;
		}
		else if (hour <=24)
		{
			state = 0;
		}
		else if (hour >48)
		{
			state = 2;
		}
		return state;
	}

	/// <summary>
	/// 数据显示到场景上
	/// </summary>
	/// <param name="parent">Parent.</param>
	public void ShowInSecenes(Transform parent)
	{
		int curstate = GetState();
		// When the stage matches the one already shown, the existing model is kept, so a refresh
		// rebuilds only on a stage change.
		if(lastState != -1 && curstate == lastState)
		{
			return ;
		}
		if (parent.childCount>0)
		{
			for (int i = 0; i < parent.childCount; i++)
			{
				Transform temp = parent.GetChild(i);
				GameObject.DestroyImmediate(temp.gameObject);
				mGameObject = null;
			}
		}
		if (curstate == 1)
		{
			lastState = 1;
			GameObject friutgameobj = LoadFriutGameObject(true);
			mGameObject = friutgameobj;
			mGameObject.transform.position = Vector3.zero;
			mGameObject.transform.localScale = Vector3.one;
			friutgameobj.transform.SetParent(parent, false);
		}
		else if (curstate == 0)
		{
			lastState = 0;
			GameObject friutgameobj = LoadFriutGameObject();
			mGameObject = friutgameobj;
			mGameObject.transform.position = Vector3.zero;
			mGameObject.transform.localScale = Vector3.one;
			friutgameobj.transform.SetParent(parent, false);
		}
		else
		{
			// Expired stage: nothing is shown and the state is reset, so a later call runs the
			// rebuild again.
			lastState = -1;
		}
	}

	public void DestroyGameObject()
	{
		if (mGameObject!=null)
		{
			GameObject.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
	}
}

/// <summary>
/// 盘子管理类 
/// </summary>
public class PlateManager
{
	private static PlateManager instance;

	private ArrayList listPlateFriuts = new ArrayList();//当前盘子所包含的水果

	private const string PLATE_DATA = "PLATE_DATA";
	/// <summary>
	/// Plate capacity, also the number of slots GetEmptyPos scans.
	/// </summary>
	private const int MAX_COUNT = 5;

	/// <summary>
	/// Slot transforms, filled once by LoadFriutsPos.
	/// </summary>
	private Transform[] FriutsTransArray;

	/// <summary>
	/// Starts at 0, so the first Update more than ten seconds after startup triggers a refresh.
	/// </summary>
	private float lastTime;
	//单例
	public static PlateManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PlateManager();
				instance.Init();
			}
			return instance;
		}
	}

	private void Init()
	{
		// 从本地存储获取
		string jsonStr = Load();
		// 将这个字符串转换成 listPlateFriuts,因为获取到的是json数组，
		LitJson.JsonData json = LitJson.JsonMapper.ToObject(jsonStr);
		for (int i = 0; i < json.Count; i++)
		{
			LitJson.JsonData onejson = json[i];
			string onestring = onejson.ToJson();
			// JsonUtility fills the public fields id, name, count, posIndex, pos3DIndex and
			// startTime of each record.
			FriutDataForPlate onedata = UnityEngine.JsonUtility.FromJson<FriutDataForPlate>(onestring);
			listPlateFriuts.Add(onedata);
		}
	}

	/// <summary>
	/// 存储
	/// </summary>
	public void Save()
	{
		// Rewrites the whole list each time.
		string friutsListInLocal = LitJson.JsonMapper.ToJson(listPlateFriuts);
		UnityEngine.PlayerPrefs.SetString(PLATE_DATA, friutsListInLocal);
	}

	/// <summary>
	/// 将水果的摆放数据加载出来
	/// </summary>
	/// <returns>.</returns>
	string Load()
	{
		string friutsListInLocal = UnityEngine.PlayerPrefs.GetString(PLATE_DATA, string.Empty);
		if(friutsListInLocal.Equals(string.Empty))
		{
			friutsListInLocal = LitJson.JsonMapper.ToJson(listPlateFriuts);
			UnityEngine.PlayerPrefs.SetString(PLATE_DATA, friutsListInLocal);
		}
		return friutsListInLocal;
	}

	/// <summary>
	/// 将一个新水果放到盘子里
	/// </summary>
	/// <returns><c>true</c>, if friut was added, <c>false</c> otherwise.</returns>
	/// <param name="friut">Friut.</param>
	public bool AddFriut(Friut friut,int index)
	{
		// 如果终盘已经满了就失败
		if(CheckPlateIsFull())
		{
			return false;
		}

		// 水果数据封装
		FriutDataForPlate friutdataplate = new FriutDataForPlate();
		friutdataplate.id = friut.id;
		friutdataplate.name = friut.name;
		friutdataplate.count = 1;
		friutdataplate.posIndex = index;
		// A new placement restarts the age clock.
		friutdataplate.startTime = Utility.GetTimeSeconds();

		listPlateFriuts.Add(friutdataplate);
		//保存数据到本地
		Save();

		return true;
	}

	/// <summary>
	/// 将一个新水果放到盘子里
	/// </summary>
	/// <returns><c>true</c>, if friut was added, <c>false</c> otherwise.</returns>
	/// <param name="name">Name.</param>
	public bool AddFriut(string name,int index)
	{
		Friut friut = FriutsManager.Instance.GetFruit(name);
		return AddFriut(friut,index);
	}


	/// <summary>
	/// 一个有多少个
	/// </summary>
	/// <returns>The all friut count.</returns>
	public int GetAllFriutCount()
	{
		int count = listPlateFriuts.Count;
		return count;
	}

	/// <summary>
	/// 水果装满
	/// </summary>
	/// <returns><c>true</c>, if plate is full, <c>false</c> otherwise.</returns>
	public bool CheckPlateIsFull()
	{
		return GetAllFriutCount() >= MAX_COUNT ? true : false;
	}

	/// <summary>
	/// 获得水果所有数据
	/// </summary>
	/// <returns>‐</returns>
	public System.Collections.ICollection GetAllPlateFriuts()
	{
		// Returns the live list, not a copy.
		return listPlateFriuts;
	}

	/// <summary>
	/// 替换盘子里的水果
	/// </summary>
	/// <returns><c>true</c>, if fruit by position index was replaced, <c>false</c> otherwise.</returns>
	/// <param name="friut">Friut.</param>
	/// <param name="posIndex">Position index.</param>
	public bool ReplaceFruitByPosIndex(Friut friut,FriutDataForPlate friutdataplate)
	{
		int pos = friutdataplate.posIndex;
		// The old record is removed first, so a full plate has room. The new one takes the same
		// slot with count 1 and a fresh start time.
		listPlateFriuts.Remove(friutdataplate);
		return AddFriut(friut,pos);
	}

	/// <summary>
	/// 获得位置索引
	/// </summary>
	/// <returns>The by index.</returns>
	/// <param name="index">Index.</param>
	public FriutDataForPlate GetDataByIndex(int index)
	{
		// Returns the first record in that slot, or null when the slot is empty.
		foreach (FriutDataForPlate item in listPlateFriuts)
		{
			if (item.posIndex == index)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// 主动移除一个
	/// </summary>
	/// <param name="friutdata">Friutdata.</param>
	public void RemoveFriut(FriutDataForPlate friutdataplate)
	{
		// Does not save; Save has to be called for the removal to persist.
		listPlateFriuts.Remove(friutdataplate);
	}

	/// <summary>
	/// 检测水果是否消失。这个是自动的
	/// </summary>
	public void CheckFriutListDisappear()
	{
		// Expired records are collected first and removed afterwards, since removing from an
		// ArrayList inside its own foreach throws InvalidOperationException.
		ArrayList list = new ArrayList();
		foreach (FriutDataForPlate item in listPlateFriuts)
		{
			if (item.IsDisappear())
			{
				list.Add(item);
			}
		}
		foreach (FriutDataForPlate item in list)
		{
			RemoveFriut(item);
			item.DestroyGameObject();
		}
	}

	/// <summary>
	/// 加载水果的位置
	/// </summary>
	void LoadFriutsPos()
	{
		// Instantiates the "Friuts3DRoot" prefab once; its direct children, in order, become the
		// slots, so slot i is child i.
		if (FriutsTransArray == null)
		{
			GameObject friuts = ResourceManagerEx.LoadPrefabInst("UI/Friut/Friuts3DRoot");
			FriutsTransArray = new Transform[friuts.transform.childCount];
			for (int i = 0; i < FriutsTransArray.Length; i++)
			{
				Transform temp = friuts.transform.GetChild(i);
				FriutsTransArray[i] = temp;
			}
		}
	}

	/// <summary>
	/// 将水果数据显示到场景上
	/// </summary>
	public void ShowFriutsInScenes()
	{
		//加载水果的摆放位置
		LoadFriutsPos();
		// 将消失的水果删除
		CheckFriutListDisappear();
		for (int i = 0; i < listPlateFriuts.Count; i++)
		{
			FriutDataForPlate item = listPlateFriuts[i] as FriutDataForPlate;
			Friut friut = FriutsManager.Instance.GetFruit(item.name);
			item.ShowInSecenes(FriutsTransArray[item.posIndex]);
		}
	}

	public void Update()
	{
		// While the bag UI exists, refreshes are paused; the Find runs on every call.
		GameObject bagObject = GameObject.Find("UIRoot/UIFriutsBag");
		if (bagObject == null)
		{
			if (Time.realtimeSinceStartup -lastTime >10)
			{
				ShowFriutsInScenes();
				lastTime = Time.realtimeSinceStartup;
			}
		}
	}

	public int GetEmptyPos()
	{
		// Returns the lowest free slot, e.g. used {0,1,3} gives 2, and -1 when all five are taken.
		System.Collections.Generic.List<int> listUsedPos = GetUsedPosList();
		for (int i = 0; i < MAX_COUNT; i++)
		{
			if (!listUsedPos.Contains(i))
			{
				return i;
			}
		}
		return -1;
	}

	private System.Collections.Generic.List<int> GetUsedPosList()
	{
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
		foreach (object item in listPlateFriuts)
		{
			FriutDataForPlate one = item as FriutDataForPlate;
			list.Add(one.posIndex);
		}
		return list;
	}
}

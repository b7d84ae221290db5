/*
 * Loads fruit templates from the "ExcelData/Friuts" JSON text asset into a name-keyed Hashtable
 * and an ordered list. It then restores the player's collection of FriutData records from a JSON
 * string in PlayerPrefs. ActivateOrAddFriut either appends a record with count 1 or raises the
 * existing record's count, capped at 3, and each change rewrites the whole list to PlayerPrefs.
 * Records are matched to templates by name, not by id, and FriutData also serves as the base of
 * the plate records.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using LitJson;
/// <summary>
/// 水果save数据定义
/// </summary>
public class FriutData
{
	public int id;
	public string name;
	public int count;
	/// <summary>
	/// AddCount clamps at this cap, e.g. 3 goes to 4 and back to 3; DecCount likewise floors at 0.
	/// </summary>
	private const int MAX_COUNT = 3;

	public FriutData()
	{
	}

	public FriutData(int _id,string _name,int _count)
	{
		id = _id;
		name = _name;
		count = _count;
	}

	/// <summary>
	/// Virtual so the plate record can drop the cap.
	/// </summary>
	public virtual void AddCount()
	{
		count++;
		if(count > MAX_COUNT)
		{
			count = MAX_COUNT;
		}
	}

	public virtual void DecCount()
	{
		count--;
		if(count < 0)
		{
			count = 0;
		}
	}
}

/// <summary>
/// 水果管理器
/// </summary>
public class FriutsManager
{
	private static FriutsManager instance;

	/// <summary>
	/// Keyed by the space-stripped template name; Hashtable.Add throws on a repeated name.
	/// </summary>
	private Hashtable friutsTemplateTable = new Hashtable();//模板hash
	private const string FRIUTS_LOACAL_DATA = "FRIUTS_LOACAL_DATA";//水果存档的名字
	private ArrayList arrayListFriutsTemplate = new ArrayList();//水果模板数组
	private ArrayList friutsDataList= new ArrayList();//水果存档列表

	//水果单例
	public static FriutsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new FriutsManager();
				// Init is public, but Instance already calls it once; a second call would re-add
				// every name and throw on the first duplicate.
				instance.Init();
			}
			return instance;
		}
	}

	/**
	 * 首先初始化水果数据
	 * */
	public void Init()
	{
		TextAsset ta = ResourceManagerEx.Load<TextAsset>("ExcelData/Friuts");
		string friutsList = Encoding.UTF8.GetString(ta.bytes);
		JsonData json = JsonMapper.ToObject(friutsList);
		// The asset must be a JSON array, with each element holding one template.
		for (int i = 0; i < json.Count; i++)
		{
			JsonData onejson = json[i];
			Friut friut = new Friut();
			friut.ParseJosn(onejson);
			friutsTemplateTable.Add(friut.name,friut);
			arrayListFriutsTemplate.Add(friut);
		}
		InitLocalFriutsData();
	}

	/// <summary>
	/// 获得所有水果数据
	/// </summary>
	/// <returns>The all fruits.</returns>
	public ArrayList GetAllFruits()
	{
		// Returns a shallow copy, so callers may reorder or trim the list without touching the
		// template order, while the Friut objects themselves stay shared.
		ArrayList tempList = new ArrayList();
		tempList.AddRange(arrayListFriutsTemplate);
		return tempList;
	}

	/// <summary>
	/// 获得单个水果数据
	/// </summary>
	/// <returns>The fruit.</returns>
	/// <param name="name">Name.</param>
	public Friut GetFruit(string name)
	{
		// The Hashtable indexer yields null for an unknown key, so a missing name returns null.
		object temp = friutsTemplateTable[name];
		if (temp == null)
		{
			return null;
		}
		return temp as Friut;
	}


	/// <summary>
	/// 是否激活
	/// </summary>
	/// <returns><c>true</c>, if activated friut was hased, <c>false</c> otherwise.</returns>
	/// <param name="friut">Friut.</param>
	public bool HasActivatedFriut(Friut friut)
	{
		bool res = false;
		FriutData friutdata1 = GetFriutData(friut);
		if (friutdata1!= null)
		{
			return true;
		}
		return res;
	}

	//名字缠了一个计数器
	public void ActivateOrAddFriut(Friut friut)
	{
		// First activation creates a record with count 1 through AddLocalNewFriut, which saves;
		// later ones bump the existing record and save explicitly.
		if (!HasActivatedFriut(friut))
		{
			FriutData friutdata = new FriutData(friut.id,friut.name,1);
			AddLocalNewFriut(friutdata);
		}
		else
		{
			FriutData oldfriutdata = GetFriutData(friut.name);
			oldfriutdata.AddCount();
			SaveLocalFriut();
		}
	}

	private  void InitLocalFriutsData()
	{
		string friutsListInLocal = PlayerPrefs.GetString(FRIUTS_LOACAL_DATA, string.Empty);
		// On first run there is no stored value, so the empty list is serialised as "[]" and
		// written back before parsing.
		if(friutsListInLocal.Equals(string.Empty))
		{
			friutsListInLocal = JsonMapper.ToJson(friutsDataList);
			PlayerPrefs.SetString(FRIUTS_LOACAL_DATA, friutsListInLocal);
		}
		JsonData json = JsonMapper.ToObject(friutsListInLocal);
		if (json.IsArray)
		{
			for (int i = 0; i < json.Count; i++)
			{
				JsonData onejson = json[i];
				string onestring = onejson.ToJson();
				// Each element is re-serialised with LitJson and parsed by Unity's JsonUtility,
				// which fills the public fields id, name and count.
				FriutData oneData = JsonUtility.FromJson<FriutData>(onestring);
				friutsDataList.Add(oneData);
			}
		}
		else
		{
			// A stored value that is not an array is overwritten with the current list, which is
			// still empty here, discarding that saved data.
			friutsListInLocal = JsonMapper.ToJson(friutsDataList);
			PlayerPrefs.SetString(FRIUTS_LOACAL_DATA, friutsListInLocal);
		}
	}

	/// <summary>
	/// 新增水果存档数据
	/// </summary>
	/// <param name="friutdata">Friutdata.</param>
	public void AddLocalNewFriut(FriutData friutdata)
	{
		// A record whose name is already present is ignored and nothing is saved.
		if (GetFriutData(friutdata.name) == null)
		{
			friutsDataList.Add(friutdata);
			SaveLocalFriut();
		}
	}

	/// <summary>
	/// 将水果列表存储存储到本地
	/// </summary>
	public void SaveLocalFriut()
	{
		string friutsListInLocal = JsonMapper.ToJson(friutsDataList);
		PlayerPrefs.SetString(FRIUTS_LOACAL_DATA, friutsListInLocal);
	}

	/// <summary>
	/// 根据名字获得存储库的数据
	/// </summary>
	/// <returns>The friut data.</returns>
	/// <param name="name">Name.</param>
	public FriutData GetFriutData(string name)
	{
		// Linear scan that returns the first record with an exactly equal name, or null.
		foreach (FriutData item in friutsDataList)
		{
			if (item.name.Equals(name))
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// 根据Friut 获得存档数据
	/// </summary>
	/// <returns>The friut data</returns>
	/// <param name="friut">Friut.</param>
	public FriutData GetFriutData(Friut friut)
	{
		return GetFriutData(friut.name);
	}

	//返回激活的所有水果
	public ArrayList GetAllActiviateFriuts()
	{
		// Maps each saved record back to its template, keeps the saved order, and skips templates
		// whose modelpath is empty.
		ArrayList arrayList = new ArrayList();
		foreach (FriutData item in friutsDataList)
		{
			Friut friut  = GetFruit(item.name);
			if (!string.IsNullOrEmpty(friut.modelpath))
			{
				arrayList.Add(friut);
			}
		}
		return arrayList;
	}
}

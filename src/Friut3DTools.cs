/*
 * Builds a hidden rig of camera prefab instances, one per fruit template in a plain variant and
 * another in a "_BZ" variant, and has each rig render into its own 256x256 RenderTexture that 2D
 * UI code fetches by fruit name. The rig is created lazily on first access to Instance, and Init
 * reads the template list from FriutsManager, so that manager is brought up first. ShowFriut hides
 * every direct child of a rig and activates the one named after the model path. Destroy frees the
 * textures and objects and resets the singleton, so the next Instance access rebuilds everything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
/// 3d显示水果的相关方法等接口
/// </summary>
public class Friut3DTools
{
	private static Friut3DTools instance;
	private GameObject root;//3D水果
	/// <summary>
	/// Both maps are keyed by template name; a repeated name would make Dictionary.Add throw during
	/// Init.
	/// </summary>
	private Dictionary<string,GameObject> dicNameTo3DObj = new Dictionary<string, GameObject>();
	private Dictionary<string,GameObject> dicNameTo3DObjBZ = new Dictionary<string, GameObject>();
	//单例句柄
	public static Friut3DTools Instance
	{
		get
		{
			if (instance==null)
			{
				instance = new Friut3DTools();
				// instance is assigned before Init runs, so an Instance access made during Init
				// returns the half-built object instead of recursing.
				instance.Init();
			}
			return instance;
		}
	}

	private void Init()
	{
		root = new GameObject("Friuts3DRoot");
		// Rigs are stacked 100 units apart on Y: plain rig i sits at y = (i+1)*-100, so the first
		// is at -100 and the third at -300.
		float offset = -100;
		{
			GameObject prefab = ResourceManagerEx.LoadPrefab("UI/Friut/FriutsForFindNewUI");
			ArrayList arrayList = FriutsManager.Instance.GetAllFruits();
			for (int i = 0; i < arrayList.Count; i++)
			{
				GameObject temp = GameObject.Instantiate<GameObject>(prefab);
				temp.transform.SetParent(root.transform);
				temp.transform.localPosition = new Vector3(0, (i+1)*offset, 0);
				Friut friut = arrayList[i] as Friut;
				ShowFriut(temp, friut, true, false);
				dicNameTo3DObj.Add(friut.name,temp);
			}
		}
		{
			GameObject prefab = ResourceManagerEx.LoadPrefab("UI/Friut/FriutsForFindNewUIBZ");
			ArrayList arrayList = FriutsManager.Instance.GetAllFruits();
			for (int i = 0; i < arrayList.Count; i++)
			{
				GameObject temp = GameObject.Instantiate<GameObject>(prefab);
				temp.transform.SetParent(root.transform);
				// Variant rigs continue below the plain ones: with 10 fruits, variant rig 0 sits
				// at (0+1+10)*-100 = -1100, just under the last plain rig at -1000.
				temp.transform.localPosition = new Vector3(0, (i+1+arrayList.Count)*offset, 0);
				Friut friut = arrayList[i] as Friut;
				ShowFriut(temp, friut, true, true);
				dicNameTo3DObjBZ.Add(friut.name,temp);
			}
		}
	}

	//2D图像层调用
	public RenderTexture GetRenderTexture(string friutname,bool bBianZhi=false)
	{
		GameObject temp;
		if (bBianZhi)
		{
			if (dicNameTo3DObjBZ.TryGetValue(friutname, out temp))
			{
				return temp.GetComponent<Camera>().targetTexture;
			}
		}
		else
		{
			if (dicNameTo3DObj.TryGetValue(friutname, out temp))
			{
				return temp.GetComponent<Camera>().targetTexture;
			}
		}
		return null;
	}

	/// <summary>
	/// Always uses the plain variant.
	/// </summary>
	public RenderTexture GetRenderTexture(Friut friut)
	{
		return GetRenderTexture(friut.name);
	}

	/// <summary>
	/// Each texture is detached from its camera before it is destroyed. The maps are set to null,
	/// so this object can't be used afterwards; only a fresh Instance access builds a new rig.
	/// </summary>
	public void Destroy()
	{
		if (instance!=null)
		{
			foreach (GameObject item in dicNameTo3DObj.Values)
			{
				RenderTexture renderTexture = item.GetComponent<Camera>().targetTexture;
				if (renderTexture != null)
				{
					item.GetComponent<Camera>().targetTexture = null;
					GameObject.Destroy(renderTexture);
				}
				item.SetActive(false);
				GameObject.Destroy(item);
			}
			dicNameTo3DObj.Clear();
			dicNameTo3DObj = null;
			foreach (GameObject item in dicNameTo3DObjBZ.Values)
			{
				RenderTexture renderTexture = item.GetComponent<Camera>().targetTexture;
				if (renderTexture != null)
				{
					item.GetComponent<Camera>().targetTexture = null;
					GameObject.Destroy(renderTexture);
				}
				item.SetActive(false);
				GameObject.Destroy(item);
			}
			dicNameTo3DObjBZ.Clear();
			dicNameTo3DObjBZ = null;
			root.SetActive(false);
			GameObject.Destroy(root);
			instance=null;
		}
	}

	// 显示某个水果
	public static void ShowFriut(GameObject obj,Friut friut,bool needCreateRenderTexture =false,bool bBianZhi =false)
	{
		if (friut == null)
		{
			return;
		}
		HideAllFruits(obj);
		// The child is looked up by model path, with "_BZ" appended for the variant, e.g.
		// modelpath "apple" selects child "apple_BZ".
		string friutName = bBianZhi?friut.modelpath+"_BZ":friut.modelpath;
		Transform tran = obj.transform.Find(friutName);
		if (tran != null)
		{
			tran.gameObject.SetActive(true);
		}
		else
		{
			// When no child matches, the rig is left with every child hidden and only a log line
			// is written.
			Debug.Log("ShowFriut error:"+friutName);
		}
		if (needCreateRenderTexture)
		{
			// Each call with needCreateRenderTexture assigns a new texture, replacing whatever the
			// camera had.
			RenderTexture renderTexture = CreateRenderTexture();
			obj.GetComponent<Camera>().targetTexture = renderTexture;
		}
	}

	/// <summary>
	/// 隐藏所有水果
	/// </summary>
	/// <param name="obj">Object.</param>
	public static void HideAllFruits(GameObject obj)
	{
		// Only direct children are hidden; deeper objects keep their own active flags.
		int childCount = obj.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform tran = obj.transform.GetChild(i);
			tran.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 创建RenderTexture
	/// </summary>
	public static RenderTexture CreateRenderTexture()
	{
		// 256x256 pixels with a 24-bit depth buffer.
		RenderTexture renderTexture = new RenderTexture(256, 256, 24);
		return renderTexture;
	}
}

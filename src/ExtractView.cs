/*
 * Shows a panel whose behaviour lives in a Lua script and lets that script report when extraction
 * is done. In develop mode, CreateUI takes the prefab and Lua source from the editor project.
 * Otherwise it uses a persistent asset bundle, falling back to Resources. It keeps the source in a
 * static field and adds this component to the created panel. Awake runs that source, looks up the
 * returned table and forwards the Unity callbacks to it. The public file helpers give the script
 * disk access, and SetExtractResult triggers the callback passed to CreateUI.
 */
using System;
using System.IO;
using UnityEngine;
using LuaInterface;
using LuaFramework;

[DisallowMultipleComponent]
public class ExtractView : View
{
	/// <summary>
	/// Static and only ever set to true here, so the end callback fires at most once per run,
	/// across every instance.
	/// </summary>
	private static bool _extractEnd = false;
	private static Action _OnExtractEnd;
	public const string ExtractFile = "extract.txt";
	public const string BundlePath = "extract.unity3d";
	private const string PrefabName = "ExtractView";
	public const string LuaName = "ExtractResource";

	[NoToLuaAttribute]
	public static AssetBundle assetBundle = null;
	/// <summary>
	/// Handed from CreateUI to Awake through a static field because AddComponent takes no
	/// arguments.
	/// </summary>
	private static string _luaCode = string.Empty;
	private LuaTable luaClsInst = null;
	private LuaFunction luaAwake = null;
	private LuaFunction luaStart = null;
	private LuaFunction luaOnDestroy = null;
	private LuaFunction luaUpdate = null;

	[NoToLuaAttribute]
	public static ExtractView CreateUI(Action extractEnd)
	{
		_OnExtractEnd = extractEnd;
		_luaCode = string.Empty;
		GameObject pre = null;
		if (AppConst.DevelopMode)
		{
			pre = Resources.Load<GameObject>("Extract/ExtractView");
			string path = UnityEngine.Application.dataPath + "/_Scripts/Lua/Extract/ExtractResource.lua";
			_luaCode = File.ReadAllText(path);
		}
		else
		{
			string path = AppConst.PersistentDataPath + "/AssetBundle/resources/extract.unity3d"; 
			if (File.Exists(path))
			{
				assetBundle = AssetBundle.LoadFromFile(path);
				pre = assetBundle.LoadAsset<GameObject>(PrefabName);
				TextAsset text = assetBundle.LoadAsset<TextAsset>(LuaName);
				_luaCode = text.text;
			}
			else
			{
				pre = Resources.Load<GameObject>("Extract/ExtractView");
				TextAsset text = Resources.Load<TextAsset>("Extract/ExtractResource");
				_luaCode = text.text;
			} 
		}
		PanelManager manager = LuaHelper.GetPanelManager();
		GameObject obj = manager.CreatePanel(pre);
		// Awake reads _luaCode, so _luaCode has to be assigned before this component is added.
		ExtractView view = obj.AddComponent<ExtractView>();
		return view;
	}
	 
	void Awake()
	{
		// The chunk must return the name of a global table. That table is passed as the first
		// argument to every forwarded call.
		string name = LuaHelper.GetLuaManager().DoString<string>(_luaCode, "_Scripts/Lua/Extract/ExtractResource.lua");
		luaClsInst = LuaHelper.GetLuaManager().GetLuaState().GetTable(name);

		luaAwake = luaClsInst.GetLuaFunction("Awake");
		luaStart = luaClsInst.GetLuaFunction("Start");
		luaUpdate = luaClsInst.GetLuaFunction("Update");
		luaOnDestroy = luaClsInst.GetLuaFunction("OnDestroy");


		if (luaAwake != null)
		{
			luaAwake.Call<LuaTable, Transform>(luaClsInst, transform);
		}
	}

	// Use this for initialization
	void Start()
	{
		if (luaStart != null)
		{
			luaStart.Call<LuaTable>(luaClsInst);
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (luaUpdate != null)
		{
			luaUpdate.Call<LuaTable>(luaClsInst);
		}
	}

	void OnDestroy()
	{
		if (luaOnDestroy != null)
		{
			luaOnDestroy.Call<LuaTable>(luaClsInst);
		}

		if (assetBundle != null)
		{
			// Unloading with true also destroys the prefab and text asset loaded from the bundle.
			assetBundle.Unload(true);
		}

		if (luaAwake != null)
		{
			luaAwake.Dispose();
			luaAwake = null;
		}
		if (luaStart != null)
		{
			luaStart.Dispose();
			luaStart = null;
		}
		if (luaUpdate != null)
		{
			luaUpdate.Dispose();
			luaUpdate = null;
		}
		if (luaOnDestroy != null)
		{
			luaOnDestroy.Dispose();
			luaOnDestroy = null;
		}
	}

	public void SetExtractResult(bool success)
	{
		if (!_extractEnd)
		{
			_extractEnd = true; 
			// The success flag is not examined; any first call ends extraction by invoking the
			// callback CreateUI stored.
			_OnExtractEnd();
		}
	}

	public void ClearDirectory(string dir)
	{
		// Throws if dir does not exist. Only top-level entries are listed. Subdirectories are
		// removed recursively, except those whose path ends in ".svn".
		string[] fsElements = Directory.GetFileSystemEntries(dir);
		foreach (string fsElement in fsElements)
		{
			if (Directory.Exists(fsElement))
			{
				if (!fsElement.EndsWith(".svn"))
				{
					Directory.Delete(fsElement, true);
				}
			}
			else
			{
				if (File.Exists(fsElement))
				{
					File.Delete(fsElement);
				}
			}
		}
	}

	public void CreateDirForFilePath(string filePath)
	{
		string dir = Path.GetDirectoryName(filePath);
		if (!Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);
		}
	}

	public void CopyFile(string filePath01, string filePath02)
	{
		// Passing true overwrites an existing destination file instead of throwing.
		File.Copy(filePath01, filePath02, true);
	}

	public void WriteAllBytes(string filePath, byte[] data)
	{
		if (File.Exists(filePath))
		{
			File.Delete(filePath);
		}

		File.WriteAllBytes(filePath, data);
	}

	public string ReadAllText(string filePath)
	{
		if (File.Exists(filePath))
		{
			// A missing file yields null, which reaches Lua as nil, rather than an exception.
			return File.ReadAllText(filePath);
		}
		return null;
	}

	public byte[] ReadAllBytes(string filePath)
	{
		if (File.Exists(filePath))
		{
			return File.ReadAllBytes(filePath);
		}
		return null;
	}

	public bool Exists(string filePath)
	{
		return File.Exists(filePath);
	}
	 
}

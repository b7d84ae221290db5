/*
 * Hosts the update panel, driving it from a Lua script and giving that script file operations.
 * CreateUI loads the prefab and Lua source from the editor project, a persistent asset bundle or
 * Resources, then stores the source statically. It then attaches this component, whose Awake runs
 * the source and forwards Unity callbacks to the returned table. CopyFileByDir and CheckBackupFile
 * work as a pair. The first moves new files over old ones, keeping each displaced file as ".bak"
 * until all moves finish. The second puts any such backups back in place. SetUpdateResult invokes
 * the callback given to CreateUI, at most once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LuaInterface;
using LuaFramework;

[DisallowMultipleComponent]
public class UpdateView : View 
{
    /// <summary>
    /// Static and never cleared here, so _OnUpdateEnd runs at most once per run, even if several
    /// views are created.
    /// </summary>
    private static bool _updateEnd = false;
    private static Action _OnUpdateEnd;
    public const string UpdateFile = "abres.bytes";
    [NoToLuaAttribute]
    public const string BundlePath = "update.unity3d";
    private const string PrefabName = "UpdateView";
    [NoToLuaAttribute]
    public const string LuaName = "UpdateResource";

    [NoToLuaAttribute]
    public static AssetBundle assetBundle = null;
    private static string _luaCode = string.Empty;
    private LuaTable luaClsInst = null;
    private LuaFunction luaAwake = null;
    private LuaFunction luaStart = null;
    private LuaFunction luaOnDestroy = null;
    private LuaFunction luaUpdate = null;
    private LuaFunction luaOnUpdateMessage = null;

    [NoToLuaAttribute]
    public static UpdateView CreateUI(Action updateEnd)
    {
        _OnUpdateEnd = updateEnd;
        _luaCode = string.Empty;
        GameObject pre = null;
        if (AppConst.DevelopMode)
        {
            pre = Resources.Load<GameObject>("Update/UpdateView");
            string path = UnityEngine.Application.dataPath + "/_Scripts/Lua/Update/UpdateResource.lua";
            _luaCode = File.ReadAllText(path);
        }
        else
        {
            // A bundle on disk takes precedence over the Resources copy, so a downloaded prefab
            // and script replace the built-in ones.
            string path = AppConst.PersistentDataPath + "/AssetBundle/resources/update.unity3d";
            if (File.Exists(path))
            {
                assetBundle = AssetBundle.LoadFromFile(path);
                pre = assetBundle.LoadAsset<GameObject>(PrefabName);
                TextAsset text = assetBundle.LoadAsset<TextAsset>(LuaName);
                _luaCode = text.text;
            }
            else
            {
                pre = Resources.Load<GameObject>("Update/UpdateView");
                TextAsset text = Resources.Load<TextAsset>("Update/UpdateResource");
                _luaCode = text.text;
            } 
        }
        PanelManager manager = LuaHelper.GetPanelManager();
        GameObject obj = manager.CreatePanel(pre);
        // Awake reads _luaCode, so it must already be assigned when this component is added.
        UpdateView view = obj.AddComponent<UpdateView>();
        return view;
    }


    void Awake()
    {
        // The script must return the name of a global table, which is passed as the first argument
        // to every forwarded call.
        string name = LuaHelper.GetLuaManager().DoString<string>(_luaCode, "_Scripts/Lua/Update/UpdateResource.lua");
        luaClsInst = LuaHelper.GetLuaManager().GetLuaState().GetTable(name);

        luaAwake = luaClsInst.GetLuaFunction("Awake");
        luaStart = luaClsInst.GetLuaFunction("Start");
        luaUpdate = luaClsInst.GetLuaFunction("Update");
        luaOnDestroy = luaClsInst.GetLuaFunction("OnDestroy");
        luaOnUpdateMessage = luaClsInst.GetLuaFunction("OnUpdateMessage");

        if (luaAwake != null)
        {
            luaAwake.Call<LuaTable, Transform>(luaClsInst, transform);
        }
    }

	// Use this for initialization
	void Start () 
    {
        if (luaStart != null)
        {
            luaStart.Call<LuaTable>(luaClsInst);
        }
	}
	
	// Update is called once per frame
	void Update () 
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
            // Passing true also destroys objects loaded from the bundle, including the prefab and
            // script text.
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

        if (luaOnUpdateMessage != null)
        {
            luaOnUpdateMessage.Dispose();
            luaOnUpdateMessage = null;
        }
    }

    public void SetUpdateResult(bool success)
    {
        if (!_updateEnd)
        {
            _updateEnd = true;
            // The success flag is not examined; the callback runs on the first call whatever the
            // outcome.
            _OnUpdateEnd();
        }
    }

    public void DeleteDirectory(string dir)
    {
        if (Directory.Exists(dir))
        {
            Directory.Delete(dir, true);
        }
    }

    public void CreateDirectory(string dir)
    {
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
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

    public void CheckBackupFile(string dir)
    {
        // Scans every subdirectory and throws if dir does not exist.
        string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
        foreach (string s in files)
        {
            if (s.EndsWith(".bak"))
            {
                // For example, "res/a.lua.bak" becomes "res/a.lua", replacing any file already
                // there. This undoes the rename CopyFileByDir makes before overwriting.
                string f = s.Substring(0, s.Length - ".bak".Length);
                if (File.Exists(f))
                {
                    File.Delete(f);
                }
                File.Move(s, f);
            }
        }
    }

    public bool CopyFileByDir(string dir01, string dir02)
    {
        bool result = true;
        List<string> deleLst = new List<string>();
        // Files are moved, not copied, so dir01 keeps only its folders afterwards. Example: with
        // dir01 "/dl/new" and dir02 "/data", "/dl/new/lua/a.lua" goes to "/data/lua/a.lua".
        string[] files = Directory.GetFiles(dir01, "*", SearchOption.AllDirectories);
        foreach (string s in files)
        {
            // Replace swaps every occurrence of dir01 in the path, not only the leading one.
            string f = s.Replace(dir01, dir02);
            if (File.Exists(f))
            {
                string bakFile = f + ".bak";
                // The old file is renamed to "<name>.bak" rather than deleted, so if a later move
                // throws, the backups remain for CheckBackupFile. File.Move throws if that .bak
                // name already exists.
                File.Move(f, bakFile);
                deleLst.Add(bakFile);
            }
            string fileDir = Path.GetDirectoryName(f);
            if (!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
            }
            File.Move(s, f);
        }
        // Backups are deleted only after every move has succeeded.
        foreach (string s in deleLst)
        {
            File.Delete(s);
        }

        // Nothing here sets false; a failure surfaces as an exception instead.
        return result;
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
        // A missing file gives null, which Lua sees as nil, rather than an exception.
        if (File.Exists(filePath))
        {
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
  
    
}

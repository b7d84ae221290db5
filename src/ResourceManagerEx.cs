/*
 * Loads a single asset synchronously through the Lua framework's resource manager and logs an
 * error on a null result. Prefab and instantiate helpers are layered on top. LoadPrefabInst loads
 * through LoadPrefab, instantiates the result and logs both durations.
 */
using UnityEngine;


using System;




public class ResourceManagerEx

{

    [System.Obsolete]

    public static T Load<T>(string path) where T : UnityEngine.Object

    {

        T res = null;

        LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { path }, new Type[] { typeof(T) }, (resArr) =>

        {

            // res is checked right after LoadAssetSync returns, so a result counts only if this
            // callback has run by then. An asset that is not a T becomes null through as.
            res = resArr[0] as T;

        });

        if (res == null)

        {

            Debug.LogError("ResourceManager Load error:" + path);

            return null;

        }

        else

        {

            return res;

        }

    }



    [System.Obsolete]

    public static GameObject LoadPrefab(string path)

    {

        GameObject prefab = null;

        if (prefab == null)

        {

            prefab = Load<GameObject>(path);

        }



        if (prefab == null)

        {

            Debug.LogError("ResourceManager LoadPrefab error:" + path);

            return null;

        }

        else

        {

            return prefab;

        }

    }



    [System.Obsolete]

    public static GameObject LoadPrefabInst(string path)

    {

        float t1 = Time.realtimeSinceStartup;

        GameObject gameObject = LoadPrefab(path);

        float t2 = Time.realtimeSinceStartup;

        GameObject instObject = GameObject.Instantiate(gameObject) as GameObject;

        float t3 = Time.realtimeSinceStartup;

        // Both durations are in seconds of real time: first the load, then the instantiate.
        Debug.LogFormat("LoadPrefabInst {0} time t1:{1} t2:{2}", path, (t2 - t1), (t3 - t2));

        return instObject;

    }

}

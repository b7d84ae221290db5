/*
 * Loads UI prefabs from UI/NewPiano/ through the LuaFramework resource manager and places them
 * under one lazily created canvas. UI<T> maps a component type to a prefab with the same name, so
 * UI<CountDown>() loads UI/NewPiano/CountDown.
 */
using UnityEngine;
using System.Text;

public class UIMgr : MonoBehaviour
{
    private GameObject m_ocanvas = null; //1280*720 

    private string PrefabRoute = "UI/NewPiano/";

    public GameObject m_oCANVAS
    {
        get
        {
            if (null == m_ocanvas)
            {
                Object canvasgo = LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new[] { "UI/NewPiano/Canvas" })[0];
                m_ocanvas = Instantiate(canvasgo) as GameObject;
                // Renaming to the asset name drops the (Clone) suffix, so lookups by name match.
                m_ocanvas.name = canvasgo.name;
            }
            return m_ocanvas;
        }
    }

    //返回UI的T组件
    //bLoad为true时加载预设 否则在Canvas下按组件名查找
    public T UI<T>(bool bLoad = true) where T : Component
    {
        System.Type type = typeof(T);
        //路径 + 组件名  预设名字与组件名字相同
        StringBuilder stroute = new StringBuilder(PrefabRoute);
        stroute.Append(type.Name);

        T com = null;

        if (bLoad)  //addComponent
        {
            // Each call instantiates a new copy, and the local position and scale are reset after
            // SetParent.
            Object canvas = LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new[] { stroute.ToString() })[0];
            GameObject go = Instantiate(canvas) as GameObject;
            go.name = canvas.name;
            go.transform.SetParent(m_oCANVAS.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            com = go.GetOrAddComponent<T>();
        }
        else //getComponent
        {
            // Only direct children are scanned. If several share the name the last one wins, and
            // null is returned when none match.
            for (int i = 0; i < m_oCANVAS.transform.childCount; ++i)
            {
                if (type.Name == m_oCANVAS.transform.GetChild(i).name)
                {
                    com = m_oCANVAS.transform.GetChild(i).GetComponent<T>();
                }
            }
        }
        return com;
    }
}

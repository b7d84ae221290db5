/*
 * Per-frame driver for falling spheres, active once Game1.isSong is set at the end of CountDown.
 * While dropping, it calls MyUpdate on each sphere in Game1.SphereList and adds SphereTranslate
 * where it is absent. Otherwise it calls ChangeImage(10) on the first sphere every frame, which
 * expects the list to hold at least one sphere.
 */
using UnityEngine;
using System.Collections.Generic;

public class SphereTranslateMgr : MonoBehaviour
{
	public SphereTranslateMgr()
	{
	}

	public static bool m_bIsSphereDrop = false;

    void Update()
    {
        if (Game1.isSong)
        {
            if (m_bIsSphereDrop)
            {
                int spherenum = Game1.SphereList.Count;
                if (0 != spherenum)
                {
                    List<Transform> SphereList = Game1.SphereList;
                    for (int i = 0; i < spherenum; i++)
                    {
                        SphereList[i].gameObject.GetOrAddComponent<SphereTranslate>().MyUpdate();
                    }
                }
            }
            else
            {
                Game1.SphereList[0].GetComponent<SphereTranslate>().ChangeImage(10);//退出场景 球变化
            }
        }
    }
    /// <summary>
    /// Sets the given sphere's time to 10 and flags the first sphere to change. It then clears the
    /// drop flag and returns false.
    /// </summary>
    public static bool StopDrop(GameObject obj)
    {
        SphereTranslate sphereRun = obj.GetComponent<SphereTranslate>();
        sphereRun.m_fNowTime = 10;
        sphereRun.m_b_ = true;
        Game1.SphereList[0].GetComponent<SphereTranslate>().m_bChange = true;
        return m_bIsSphereDrop = false;
    }
    public static bool StartDrop()
    {
        return m_bIsSphereDrop = true;
    }
}

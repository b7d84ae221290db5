using System.Collections;
using UnityEngine;

public class GetSong : MonoBehaviour
{
    [HideInInspector]
    public string m_strSong;

    private string m_strName;

    private int index;

    private float BetweenSphere;

    private float betweensphere;

    private bool isFirst = true;

    private Transform inst;

    private Vector3 StartPos;

    private SphereTranslate sphere;

    private void Awake()
    {
        // The inspector value is in UI units; dividing by 100 gives world units, e.g. 100 becomes
        // a gap of 1.
        BetweenSphere = (GlobalHelper.MainGame.m_fSphereBetween / 100f);
    }

    public void OnStart()
    {
        StartCoroutine(WaitDistance());
    }

    private IEnumerator WaitDistance()
    {
        // Each character is one note. A space only widens the next gap and '0' is skipped. Other
        // characters are read as digits starting at '1' (code 49), so '1' is key 0.
        for (int i = 0; i < this.m_strSong.Length; i++)
        {
            m_strName = m_strSong[i].ToString();
            index = (int)m_strSong[i];
            if (index != 32)
            {
                if (index != 48)
                {
                    // A note after a space waits twice the normal distance.
                    if (!isFirst && m_strSong[i - 1] == ' ')
                    {
                        betweensphere = 2f * this.BetweenSphere;
                    }
                    else
                    {
                        betweensphere = BetweenSphere;
                    }
                    if (isFirst)
                    {
                        isFirst = false;
                        Transform transform = (LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/Sphere/" + m_strName }, new System.Type[] { typeof(Transform) }))[0] as Transform;
                        // A character below '1' or beyond the key count would index outside
                        // m_vStartPos.
                        this.StartPos = Game1.m_vStartPos[index - 49];
                        inst = GlobalHelper.SpherePool.Spawn(transform, new Vector3(0.6f, 0.6f, 0.6f), StartPos, default(Quaternion));
                        Game1.isStart = true;
                        Game1.SphereList.Add(this.inst);
                        inst.gameObject.GetOrAddComponent<SphereTranslate>();
                    }
                    else
                    {
                        // Spawns the next ball only once the previous one has dropped the gap
                        // below its start height.
                        yield return new WaitUntil(() => StartPos.y - this.inst.position.y >= betweensphere);
                        Transform transform2 = (LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/Sphere/" + m_strName }, new System.Type[] { typeof(Transform) }))[0] as Transform;
                        StartPos = Game1.m_vStartPos[index - 49];
                        inst = GlobalHelper.SpherePool.Spawn(transform2, new Vector3(0.6f, 0.6f, 0.6f), StartPos, default(Quaternion));
                        Game1.isStart = true;
                        Game1.SphereList.Add(this.inst);
                        sphere = inst.gameObject.GetOrAddComponent<SphereTranslate>();
                        // Marks the final ball only when the song's last character is a note. A
                        // trailing space or '0' leaves no ball marked final.
                        if (m_strSong.Length - 1 == i)
                        {
                            sphere.m_bFinal = true;
                        }
                    }
                }
            }
        }
    }
}

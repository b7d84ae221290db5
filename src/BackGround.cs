/*
 * Starts the "BackGround" clip as background-type audio through AudioMgr on this object, at
 * m_fBackGroundVolume, when it wakes.
 */
using UnityEngine;

public class BackGround : MonoBehaviour
{
    public float m_fBackGroundVolume = 0.3f;

    void Awake()
    {
        AudioMgr.PlayeAudio(this.gameObject, AttTypeDefine.EAudioType.Audio_Back, "BackGround", m_fBackGroundVolume, true);
    }
}

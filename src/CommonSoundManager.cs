using UnityEngine;
using System.Collections.Generic;

/*=========================================================
* 설명 : UI를 제외하고 공용으로 사용할 수 있는 사운드 매니저
=========================================================*/
public class CommonSoundManager : MonoBehaviour
{
    /// <summary>
    /// A manager displaced by a newer instance is renamed and kept alive this many seconds before
    /// being destroyed.
    /// </summary>
    const float m_fPrevManagerDeleteTime = 3f;
    List<GameObject> m_PrevManagerList = new List<GameObject>();
    static CommonSoundManager m_Instance = null;        // 인스턴스
    static AudioSource[] m_CommonAudio = new AudioSource[(int)E_COMMON_SOUND_EFFECT.e_CSE_MAX];   // UI를 제외하고 공용으로 사용할 수 있는 사운드

    // Initialize & 기본 Get, SetFunction
    void Awake()
    {
        // 중복 생성 된 매니저는 삭제
        if (m_Instance != null)
        {
            // The old instance is not destroyed here; it is renamed and queued, and
            // OnDestroyPrevManager removes it after the delay.
            m_Instance.transform.gameObject.name = "PrevCommonSoundSource";
            m_PrevManagerList.Add(m_Instance.transform.gameObject);
            Invoke("OnDestroyPrevManager", m_fPrevManagerDeleteTime);
        }

        // The newest instance always wins, so the static audio array ends up pointing at this
        // object's children.
        m_Instance = this;

        // Scene이 전환되어도 Destroy하지 않도록 설정
        DontDestroyOnLoad(gameObject);

        // Audio 설정
        string[] strCommon = { "CommonSound_Click", "CommonSound_MainSelect", "CommonSound_PopupCancel",
                        "CommonSound_PopupConfirm", "CommonSound_PopupOpen", "CommonSound_Success",
                        "CommonSound_Tutorial",
            	                         "CommonSound_TeamMgr_Draft", "CommonSound_TeamMgr_Draft_Gold", "CommonSound_TeamMgr_Draft_Platinum", "CommonSound_TeamMgr_Draft_Regular", "CommonSound_TeamMgr_Draft_Se_Gold", "CommonSound_TeamMgr_Draft_Se_Platinum", "CommonSound_TeamMgr_Draft_Se_Regular"
                                    	,"CommonSound_TeamMgr_Levelup", "CommonSound_TeamMgr_Trade_Gold"
                                        ,"CommonSound_TeamMgr_Training_exp", "CommonSound_TeamMgr_Training_stat"
        };

        // strCommon must list one child name per enum value, in enum order, from index 0 up to
        // e_CSE_MAX; a shorter list throws IndexOutOfRange here.
        for (int i = 0; i < (int)E_COMMON_SOUND_EFFECT.e_CSE_MAX; ++i)
        {
            // FindChild returns null for a missing child, so a wrong name throws on GetComponent
            // before the null check below is reached.
            m_CommonAudio[i] = gameObject.transform.FindChild(strCommon[i]).GetComponent<AudioSource>();
            if (m_CommonAudio[i] == null)
            {
				Debug.LogError("ERROR : CommonSoundManager::Awake() not find Audio Source");
			}
        }

        // Volume is reset to full on every new instance, so per-effect volumes set earlier are
        // lost.
        SetVolume(1.0f);

        // 효과음 음소거 여부
        SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effectSoundMute);
    }

    void OnDestroyPrevManager()
    {
        for (int i = 0; i < m_PrevManagerList.Count; ++i)
        {
            Destroy(m_PrevManagerList[i]);
        }
        m_PrevManagerList.Clear();
    }
    /// <summary>
    /// Clears any pending old managers so they do not outlive the application.
    /// </summary>
    void OnApplicationQuit()
    {
        OnDestroyPrevManager();
    }



// 사운드 재생
	public static void PlaySound(E_COMMON_SOUND_EFFECT eEffectType, bool bForce = true) {
        if (m_Instance == null)
        {
			Debug.LogError("ERROR : CommonSoundManager::PlaySound() Instance is null");
			return;
        }

        // Only values strictly between e_CSE_NONE and e_CSE_MAX index the array; anything else is
        // ignored silently.
        if (eEffectType <= E_COMMON_SOUND_EFFECT.e_CSE_NONE || E_COMMON_SOUND_EFFECT.e_CSE_MAX <= eEffectType)
        {
            return;
        }

        // With bForce false a sound already playing is left alone; with bForce true Play restarts
        // it from the start.
        if (!bForce && m_CommonAudio[(int)eEffectType].isPlaying)
        {
            return;
        }

        m_CommonAudio[(int)eEffectType].Play();
    }

    // 볼륨 조절
	public static void SetVolume(float fVolume) {
       
        // Runs over every slot, so it throws if Awake has not filled the array yet.
        for (int i = 0; i < m_CommonAudio.Length; ++i)
        {
            m_CommonAudio[i].volume = fVolume;
        }
    }

    // 개별 볼륨 조절
	public static void SetVolume(E_COMMON_SOUND_EFFECT eEffectType, float fVoluem) {
        // No range check, unlike PlaySound; an out-of-range enum throws.
        m_CommonAudio[(int)eEffectType].volume = fVoluem;
    }

    // 음소거 설정
	public static void SetMute(bool bMute) {
        
        for (int i = 0; i < m_CommonAudio.Length; ++i)
        {
            m_CommonAudio[i].mute = bMute;
        }
    }


	/// <summary>
	/// No range check; callers must pass a value inside the enum range.
	/// </summary>
	public static AudioSource GetSoundSource(E_COMMON_SOUND_EFFECT eEffectType) {
        return m_CommonAudio[(int)eEffectType];
    }

}

/*
 * Plays background music from a fixed set of child AudioSources through static methods, so callers
 * need no reference to the instance. Awake binds children Bgm_Track1 to Bgm_Track3 into the static
 * m_BgmList, turns off their looping, and applies the volume and saved mute setting. PlayBGM
 * starts a track and sets m_bCheckEnd; Update then polls until the track stops and, if
 * m_bTrackLoop is set, plays the next one, wrapping back to eBGM_Track1. A newer instance takes
 * over the static state and destroys the older object three seconds later.
 */
using System.Collections.Generic;

using UnityEngine;

public class BGMManager : MonoBehaviour
{
    /// <summary>
    /// Latest instance; the static play, stop and pause calls log an error and return until one has
    /// woken.
    /// </summary>
    private static BGMManager								m_Instance              = null;

    private static AudioSource[]                            m_BgmList               = new AudioSource[(int)E_BGM_TRACK.eBGM_Max];
    /// <summary>
    /// Indexed by track; the initializer length must equal eBGM_Max, so there are three tracks.
    /// </summary>
    private static string[]                                 m_BgmTitle              = new string[(int)E_BGM_TRACK.eBGM_Max]
    {
        "BGM - It's About Time",
        "BGM - The Walker",
        "BGM - Come a Little Closer",
    };

    private static E_BGM_TRACK                              m_eCurrentTrack         = E_BGM_TRACK.eBGM_Track3;
    /// <summary>
    /// True from PlayBGM until a stop or track end; only while it is set does Update watch for the
    /// track finishing.
    /// </summary>
    private static bool                                     m_bCheckEnd             = false;

    private static bool                                     m_bTrackLoop            = true;

    /// <summary>
    /// When set, each PlayBGM shows a title popup unless sound is muted.
    /// </summary>
    private static bool                                     m_bDisplayPlayOnAwake   = true;

    private static bool                                     m_bRandomTrack          = false;
    private static bool                                     m_bMute                 = false;

    private const float             m_fPlayDelay            = 1.0f;
    private const float             m_fBgmVolume            = 0.5f;

    /// <summary>
    /// Older manager objects that this instance destroys after the delay or on quit.
    /// </summary>
    private List<GameObject>        m_PrevManagerList       = new List<GameObject>();
    private const float             m_fPrevManagerDeleteTime = 3.0f;

    private void Awake()
    {
        if (m_Instance != null)
        {
            // The previous instance is renamed and destroyed later rather than at once, and the
            // static track array is rebound to this object's children below.
            m_Instance.gameObject.name = "PrevBgmSoundSource";
            m_PrevManagerList.Add(m_Instance.transform.gameObject);

            Invoke("OnDestroyPrevManager", m_fPrevManagerDeleteTime);
        }

        m_Instance = this;
        DontDestroyOnLoad(gameObject);

        for (int i = 0; i < (int)E_BGM_TRACK.eBGM_Max; ++i )
        {
            m_BgmList[i] = gameObject.transform.FindChild("Bgm_Track" + (i + 1)).GetComponent<AudioSource>();

            if (m_BgmList[i] == null)
            {
				Debug.LogError("ERROR : BGMManager::Awake() not find Audio Source");
            }
            else
            {
                // Looping is off so a finished track stops playing, which CheckPlayEnd needs in
                // order to detect the end.
                m_BgmList[i].loop = false;
            }
        }

        SetVolume(m_fBgmVolume);

        SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_BGMMute);

        // RandomTrack only picks the starting track; nothing plays until PlayBGM is called.
        if (m_bRandomTrack == true)
        {
            RandomTrack();
        }
    }

    private void Update()
    {
        CheckPlayEnd();
    }

    

    //////////////////////////////////////////////////////////////////////////
    // Private
    private void OnTrackEnd()
    {
        m_bCheckEnd = false;

        if (m_bTrackLoop == true)
        {
            NextTrackPlay();
        }
    }

    private void OnDestroyPrevManager()
    {
        for (int i = 0; i < m_PrevManagerList.Count; ++i )
        {
            Destroy(m_PrevManagerList[i]);
        }

        m_PrevManagerList.Clear();
    }

    private void OnApplicationQuit()
    {
        OnDestroyPrevManager();
    }

    private void CheckPlayEnd()
    {
        if (m_bCheckEnd == true && IsPlayBGM() == false)
        {
            OnTrackEnd();
        }
    }


    private static void ShowBgmTitle()
    {
        GameObject BgmTitleObj  = GameObject.Instantiate(Resources.Load("UI/BgmTitle")) as GameObject;

        if (BgmTitleObj != null)
        {
            BgmTitleObj.transform.FindChild("BgmTitleLabel").GetComponent<UILabel>().text
                            = GetCurrentTrackTitle();

            GameObject Anchor = GameObject.Find("Anchor");

            if (Anchor != null)
            {
                BgmTitleObj.transform.parent      = Anchor.transform;
                BgmTitleObj.transform.localScale  = Vector3.one;
            }
        }
    }

    private static void RandomTrack()
    {
        // Random.Range with integers excludes the upper bound, giving 0 to eBGM_Max - 1.
        m_eCurrentTrack = (E_BGM_TRACK)Random.Range(0, (int)E_BGM_TRACK.eBGM_Max);
    }




    //////////////////////////////////////////////////////////////////////////
    // Public
    public static void PlayBGM(E_BGM_TRACK eTrack, bool bForce = false)
    {
        if (m_Instance == null)
        {
			Debug.LogError("ERROR : BGMManager::PlayBGM() Instacne is null");
            return;
        }

        if (E_BGM_TRACK.eBGM_Max <= eTrack)
        {
			Debug.LogError("ERROR : BGMManager::PlayBGM() Invalid Track");
            return;
        }

        // Without bForce, the request is ignored while the current track is still playing.
        if (bForce == false && IsPlayBGM() == true)
        {
            return;
        }

        m_eCurrentTrack = eTrack;
        m_BgmList[(int)m_eCurrentTrack].PlayDelayed(m_fPlayDelay);

        m_bCheckEnd = true;

        if (m_bDisplayPlayOnAwake == true && m_bMute == false)
        {
            ShowBgmTitle();
        }
    }

    public static void NextTrackPlay()
    {
        StopBGM();

        E_BGM_TRACK eTrack;

        // From the last index, 2, the sum 2 + 1 = 3 is not below eBGM_Max, so play wraps to
        // eBGM_Track1.
        if ((int)m_eCurrentTrack + 1 >= (int)E_BGM_TRACK.eBGM_Max)
        {
            eTrack = E_BGM_TRACK.eBGM_Track1;
        }
        else
        {
            eTrack = m_eCurrentTrack + 1;
        }

        PlayBGM(eTrack, true);
    }

    public static void StopBGM()
    {
        if (m_Instance == null)
        {
			Debug.LogError("ERROR : BGMManager::PlayBGM() Instacne is null");
            return;
        }

        // Stops only the current track and turns off end checking, so a stop does not trigger the
        // next track.
        m_BgmList[(int)m_eCurrentTrack].Stop();
        m_bCheckEnd = false;
    }

    public static void PauseBGM()
    {
        if (m_Instance == null)
        {
			Debug.LogError("ERROR : BGMManager::PlayBGM() Instacne is null");
            return;
        }

        m_BgmList[(int)m_eCurrentTrack].Pause();
    }

    public static bool IsPlayBGM()
    {
        return m_BgmList[(int)m_eCurrentTrack].isPlaying;
    }

    public static bool IsTrackLoop()
    {
        return m_bTrackLoop;
    }

    public static void SetTrackLoop(bool bLoop)
    {
        m_bTrackLoop = bLoop;
    }

    public static void SetVolume(float fVolume)
    {
        for (int i = 0; i < m_BgmList.Length; ++i )
        {
            m_BgmList[i].volume = fVolume;
        }
    }

    public static void SetVolume(E_BGM_TRACK eTrack, float fVolume)
    {
        m_BgmList[(int)eTrack].volume = fVolume;
    }

    public static void SetMute(bool bMute)
    {
        // Stored so that PlayBGM skips the title popup while muted.
        m_bMute = bMute;

        for (int i = 0; i < m_BgmList.Length; ++i)
        {
            m_BgmList[i].mute = bMute;
        }
    }

    public static AudioSource GetBgmSource(E_BGM_TRACK eTrack)
    {
        return m_BgmList[(int)eTrack];
    }

    public static E_BGM_TRACK GetCurrentTrack()
    {
        return m_eCurrentTrack;
    }

    public static string GetCurrentTrackTitle()
    {
        return m_BgmTitle[(int)m_eCurrentTrack];
    }
}

using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Derives from ClassObject and reports its type through GetClassType. Start has to run before
/// Update, because Update dereferences LEVEL_MANAGER and the camera manager that Start and
/// Initialize set up. m_HDLSceneManager and the four players are never assigned in this class, so
/// they have to be filled in from outside first.
/// </summary>
public class HDLHitScene : ClassObject
{
    /// <summary>
    /// Created in Initialize and then shared: the camera manager gets this object through
    /// Start(this) and the scene UI through SetSceneUI. Replacing it after Initialize would leave
    /// those links pointing at the old objects.
    /// </summary>
    public HDLSCameraManager m_CameraManager = null;
    /// <summary>
    /// Owner of counts, scores, play type, main UI and the Invoke targets. Almost every step reads
    /// it or forwards to it, and no method in this class assigns it, so it has to be set before the
    /// first Update or state step reaches it.
    /// </summary>
    public HDLSceneManager m_HDLSceneManager = null;
    /// <summary>
    /// Numeric state machine created in Initialize. GetSceneState and SetSceneState drive nearly
    /// every branch here. Its isHit flag is the per-pitch guard that stops a second contact once a
    /// swing or bunt has been resolved.
    /// </summary>
    public HDLSceneState m_SceneState = null;
    /// <summary>
    /// The players of the at-bat. None of them is assigned in this class, and most methods
    /// dereference the pitcher, batter and catcher without null checks; SetPitcherReleaseStatePos
    /// is the only one that tests for a missing pitcher.
    /// </summary>
    public AIPlayer m_PlayerPitcher = null;
    public AIPlayer m_PlayerBatter = null;
    public AIPlayer m_PlayerCatcher = null;
    public AIPlayer m_PlayerJudge = null;
    /// <summary>
    /// Created in Initialize with a null first argument and this object. It supplies the
    /// pitch-indicator and hit-indicator positions that StartThrowMotion and the player's hit and
    /// bunt calculations read.
    /// </summary>
    public HDLSceneUI m_SceneUI = null;

    /// <summary>
    /// Aim point of the current pitch. StartThrowMotion's pitcher branch and AIBuildAndCalcBall set
    /// it, and BuildAndCalcBall forces it to a fixed point on a perfect release. m_THPoint looks at
    /// it, so the spline's rotation points the ball there.
    /// </summary>
    public Vector3 m_PitchPos = Vector3.zero;
    /// <summary>
    /// Where the ball ends up. The strike-zone checks, CheckStrikeOut, CheckBaseOnBalls,
    /// CalcAISwingCase and CalcAIAutoTracking all read it, but no method in this class writes it.
    /// </summary>
    public Vector3 m_PitchFinalPos = Vector3.zero;
    public Vector3 m_PitchHalfPos = Vector3.zero;
    /// <summary>
    /// Taken from the spline at the ball data's zero-position time after each full build, and at
    /// fInTime when BuildNewSpline rebuilds from the release point.
    /// </summary>
    public Vector3 m_PitchZeroPos = Vector3.zero;

    /// <summary>
    /// CalcAIAutoTracking fills the start, current and target points in pitcher play. The current
    /// point then takes the place of the on-screen hit indicator in OnHitAI and OnBuntByAI, so the
    /// AI's contact box is centred there.
    /// </summary>
    public Vector3 m_AutoTrackingStartPos = Vector3.zero;   // 자동 트래킹의 처음 좌표
    public Vector3 m_AutoTrackingTargetPos = Vector3.zero;  // 자동 트래킹의 목표 좌표
    public Vector3 m_AutoTrackingCurrPos = Vector3.zero;    // 자동 트래킹의 현재 좌표
    public float m_fAutoTrackingSpeed;                      // 자동 트래킹의 속도

    /// <summary>
    /// Also written by this class: BuildAndCalcBall overwrites it with the first available id when
    /// the ball data manager has nothing for it, and AIBuildAndCalcBall replaces it with the AI's
    /// chosen pitch.
    /// </summary>
    public int m_currBallTypeID;                            // 현재 투구 볼 타입.
    [HideInInspector]
    public float m_fSecPrtMeter = 0f;

    /// <summary>
    /// Makes Initialize run its body once. It is set at the end of that body even when one of the
    /// sub-initializers only logged a failure.
    /// </summary>
    private bool m_bInit = false;
    /// <summary>
    /// Ball data for the current pitch, loaded by BuildAndCalcBall or AIBuildAndCalcBall and read
    /// again by BuildNewSpline. One of those two must therefore run before OnThrowByMotion.
    /// </summary>
    private BALLDATA m_BallData = null;
    /// <summary>
    /// Pitch gauge value set through SetPitchTiming. StartThrowMotion widens the random scatter box
    /// to fConVal * (1 + 2 * value), so 0 keeps it at the base control value and 1 triples it.
    /// </summary>
    float m_PitchGaugeScaleValue = 1.0f;

    [HideInInspector]
    public Spline m_Spline = null;
    [HideInInspector]
    public s_LevelManager LEVEL_MANAGER = null;
    /// <summary>
    /// Found by name in Start. Each spline build moves it to the fixed release point and turns it
    /// toward m_PitchPos, and only its rotation is passed on to the spline.
    /// </summary>
    GameObject m_THPoint = null;
    /// <summary>
    /// Perfect-release marker, found and hidden in Start. GameObject.Find only returns active
    /// objects, so once it is hidden the reference kept here is the only way back to it.
    /// </summary>
    GameObject m_PitcherReleaseState = null;
    GameObject m_DeadCollider = null;

    /// <summary>
    /// Once-per-pitch guard for OnHitAI, cleared in StartThrowMotion's pitcher branch before the
    /// ball is built.
    /// </summary>
    bool m_bAIHit = false;

    /// <summary>
    /// Switches flipped by the TOOLToggle methods. Auto hit skips the timing window and replaces
    /// the hit with one of two fixed launches, and auto home run picks which of the two. Strike hit
    /// fixes the AI pitch target. AI code hit replaces the AI batter's launch with fixed values.
    /// </summary>
    bool m_bAutoHit = false;
    bool m_bAutoHomeRun = false;

    bool m_bStrikeHit = false;

    bool m_bAICodeHit = false;

    /// <summary>
    /// Last stretch motion shown at batter admission; GetBatterStrechMotion advances it through
    /// three motions in turn.
    /// </summary>
    PLAYER_MOTION_TYPE m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;

    /// <summary>
    /// Seconds left until the next hand-play mission record. Update counts it down with
    /// smoothDeltaTime and adds one record each time it drops below zero.
    /// </summary>
    float m_HandPlayStartTime = 60.0f;

    /// <summary>
    /// Set when a hut-swing motion starts in OnHitByMotion, and exposed through
    /// CURRENT_BATTER_MOTION.
    /// </summary>
    PLAYER_MOTION_TYPE m_CurrentBatterMotion = PLAYER_MOTION_TYPE.ePMT_NONE;

    public BPLAYER_COURSE m_SelectedCourse;
    public Vector2 m_ContactBoxPos = Vector2.zero;

    /// <summary>
    /// AI swing timing from GameRule.BatterAI_GetHitTiming, set in OnThrowByMotion through
    /// CalcAIHitTimming.
    /// </summary>
    public float m_fAIHitTime = 0f;
    /// <summary>
    /// AI swing decision made in OnThrowByMotion; OnHitAI returns without contact while it is
    /// false.
    /// </summary>
    public bool m_bAISwing = false;

    /// <summary>
    /// Throw force from CalcBallSpeed. It is passed on to CalcHitPower, so the pitch's speed feeds
    /// the batted ball's force.
    /// </summary>
    float m_fThrowForce = 0f;
    /// <summary>
    /// Pitch-type quality mapped onto the configured min/max force range; it is also passed to
    /// CalcHitPower.
    /// </summary>
    float m_fBallQualityForce = 0f;
    /// <summary>
    /// Set by OnStartBuntAI. Update clears it once the pitched ball is close enough to start the
    /// bunt-hit motion, and OffBuntAI clears it on cancel.
    /// </summary>
    bool m_bIsBuntStart = false;

    /// <summary>
    /// Pairs press and release of the right stick: RJoyStickOnRelease acts only when a press that
    /// passed the tutorial and popup checks has set it first.
    /// </summary>
    bool m_bRStickPressed = false;

    public GameObject m_HDBall;

    /// <summary>
    /// Dead-ball result of CheckDeadBallStatus2 for the current pitch. While it is set,
    /// OnHitByMotion, OnBuntByMotion, OnBuntByAI and OnHitAI make no contact.
    /// </summary>
    public bool m_bDeadBall = false;

    /// <summary>
    /// Whether the AI batter bunts this pitch, as decided by CalcAIBuntProcess. ActiveSteal
    /// receives it, and StartThrowMotion starts the AI bunt from it.
    /// </summary>
    public bool m_bAIProcessBunt = false;

    /// <summary>
    /// Release grade of the current pitch. It selects the scatter radius, swing tables, hit timing,
    /// auto-tracking focus and the perfect-release effects.
    /// </summary>
    BPLAYER_PITCH_RELEASE m_PitcherRelease;

    /// <summary>
    /// Per-scene lists of HOG positive entries, built once in PreparePositiveData. Each use removes
    /// the entry, so each list can serve at most five hits.
    /// </summary>
    List<HOG_POSITIVE_DATA> m_HOGPositiveListPlayer = null;
    List<HOG_POSITIVE_DATA> m_HOGPositiveListAI = null;

    /// <summary>
    /// Global constant table fetched in Initialize. Every probability and width used by the AI
    /// pitch, swing and bunt decisions comes from it, so those methods need Initialize to have run.
    /// </summary>
    BGlobalConstTBL m_GlobalConstTBL = null;

    /// <summary>
    /// Per-pitch result flags, set in OnEnterThrowEnd and reset in OnThrowByMotion.
    /// OnMotionComplete reads them to decide whether the pitcher's throw-end motion starts the next
    /// scene and whether the catcher throws the ball back.
    /// </summary>
    public bool m_bPitcherReturnCam = false;
    public bool m_bStrikeOut = false;
    public bool m_bStrikeOutInningChange = false;
    public bool m_bCriticalSituation = false;

    /// <summary>
    /// Catcher position saved when a button-driven pitcher change moves the catcher to the mound;
    /// StartPrepare puts the catcher back here.
    /// </summary>
    public Vector3 m_CatcherPos = Vector3.zero;

    public BPlayerCardBaseInfo GetBatterBaseInfo()
    {
        return (m_PlayerBatter.GetCardBaseInfo());
    }

    public PLAYER_MOTION_TYPE CURRENT_BATTER_MOTION
    {
        get { return m_CurrentBatterMotion; }
        set { m_CurrentBatterMotion = value; }
    }

    public int GetCurrBallTypeID() { return m_currBallTypeID; }
    public void SetPlayGame()
    {
        m_HDLSceneManager.SetPlayGame();
    }

    /// <summary>
    /// After clearing, the next stick release does nothing in RJoyStickOnRelease until another
    /// accepted press arrives.
    /// </summary>
    public void ResetStickPressed()
    {
        m_bRStickPressed = false;
    }

    public void SetPitchRelease(BPLAYER_PITCH_RELEASE pitch)
    {
        m_PitcherRelease = pitch;
    }

    /// <summary>
    /// Stores the gauge value that StartThrowMotion uses to scale the pitch scatter.
    /// </summary>
    public void SetPitchTiming(float fValue)
    {
        m_PitchGaugeScaleValue = fValue;
    }

    public float GetPitchTimming()
    {
        return (m_PitchGaugeScaleValue);
    }

    /// <summary>
    /// Moves the perfect-release marker above the pitcher, keeping the pitcher's x and z. The
    /// batter view uses height 2.7 and scale 0.004, the pitcher view height 2.3 and scale 0.0015.
    /// It does nothing without a pitcher, but it needs Start to have found the marker.
    /// </summary>
    public void SetPitcherReleaseStatePos(bool bPlaytypeBatter)
    {
        if (m_PlayerPitcher != null)
        {
            Vector3 vPos = m_PlayerPitcher.GetGameObject().transform.position;
            Vector3 vScale;
            if (bPlaytypeBatter)
            {
                vPos.y = 2.7f;
                vScale = new Vector3(0.004f, 0.004f, 0.004f);
            }
            else
            {
                vPos.y = 2.3f;
                vScale = new Vector3(0.0015f, 0.0015f, 0.0015f);
            }

            m_PitcherReleaseState.transform.position = vPos;
            m_PitcherReleaseState.transform.localScale = vScale;
        }    
    }

    void ClearDeadBallStatus()
    {
        m_bDeadBall = false;
    }

    public bool CheckDeadBall()
    {
        return m_bDeadBall;
    }

    /// <summary>
    /// Fixed point that does not depend on the current pitch.
    /// </summary>
    public Vector3 GetDeadBallPos()
    {
        return (new Vector3(0f, 0f, 0.4f));
    }

    /// <summary>
    /// Hides the perfect-release marker that BuildAndCalcBall and AIBuildAndCalcBall show.
    /// </summary>
    public void DeactivePitcherReleaseState()
    {
        m_PitcherReleaseState.SetActive(false);
    }

    public override int GetClassType()
    {
        return (1000);
    }

    /// <summary>
    /// Fills the player list and the AI list once per scene, called from Start. Each entry holds a
    /// type and three values that later replace a hit's launch angles and force. Most entries come
    /// from a 50/50 roll between two variants whose second value has opposite signs, so the field
    /// side varies between scenes while each list still ends up with five entries.
    /// </summary>
    void PreparePositiveData()
    {
        m_HOGPositiveListPlayer = new List<HOG_POSITIVE_DATA>();
        m_HOGPositiveListAI = new List<HOG_POSITIVE_DATA>();

        HOG_POSITIVE_DATA PositiveData;

        // AI플레이어의 HOG긍정타구리스트
        if (Utility.CheckRandomPer100(50f))
        {
            // First AI entry is a foul; the roll picks the sign of the second value, and the first
            // value differs slightly between the two branches too.
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FOUL,
                                                 12.60208f,
                                                 45.52319f,
                                                 400.9734f);
        }
        else
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FOUL,
                                                 11.60208f,
                                                 -45.52319f,
                                                 400.9734f);
        }
        m_HOGPositiveListAI.Add(PositiveData);

        if (Utility.CheckRandomPer100(50f))
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH,
                                                 5.54152f,
                                                 17.279705f,
                                                 332.662f);
        }
        else
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH,
                                                 5.54152f,
                                                 -17.279705f,
                                                 332.662f);
        }
        m_HOGPositiveListAI.Add(PositiveData);

        // Both double-out entries are added without a roll, one for each sign, so the AI list
        // holds two of them at the start.
        PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT,
                                             3.0f,
                                             -5.279706f,
                                             240.662f);
        m_HOGPositiveListAI.Add(PositiveData);

        PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT,
                                             3.0f,
                                             5.279706f,
                                             240.662f);
        m_HOGPositiveListAI.Add(PositiveData);

        if (Utility.CheckRandomPer100(50f))
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH,
                                                 10.14903f,
                                                -44.03758f,
                                                 263.0362f);
        }
        else
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH,
                                                 10.14903f,
                                                 44.03758f,
                                                 263.0362f);
        }
        m_HOGPositiveListAI.Add(PositiveData);

        // 플레이어의 HOG긍정타구리스트
        if (Utility.CheckRandomPer100(50f))
        {
            // The player list starts here with a fair entry, chosen by the same kind of mirrored
            // roll.
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FAIR,
                                                 10.60208f,
                                                 44.82319f,
                                                 400.9734f);
        }
        else
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FAIR,
                                                 9.60208f,
                                                 -44.72319f,
                                                 400.9734f);
        }
        m_HOGPositiveListPlayer.Add(PositiveData);

        if (Utility.CheckRandomPer100(50f))
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH,
                                                 10.14903f,
                                                 -44.03758f,
                                                 263.0362f);
        }
        else
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH,
                                                 10.14903f,
                                                 44.03758f,
                                                 263.0362f);
        }
        m_HOGPositiveListPlayer.Add(PositiveData);

        if (Utility.CheckRandomPer100(50f))
        {
            // These two branches also differ in type, so the third player entry is either a
            // defense catch or a sliding catch.
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH,
                                                 5.54152f,
                                                 17.279705f,
                                                 332.662f);
        }
        else
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH,
                                                 5.54152f,
                                                 -17.279705f,
                                                 332.662f);
        }
        m_HOGPositiveListPlayer.Add(PositiveData);

        // Home-run entries draw their first two values once, here, from 35 to 40 and from -40 to
        // 40; the values stay fixed until the entry is used.
        PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN,
                                             UnityEngine.Random.Range(35.0f, 40.0f),
                                             UnityEngine.Random.Range(-40.0f, 40.0f),
                                             340.662f);
        m_HOGPositiveListPlayer.Add(PositiveData);

        PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN,
                                             UnityEngine.Random.Range(35.0f, 40.0f),
                                             UnityEngine.Random.Range(-40.0f, 40.0f),
                                             340.662f);
        m_HOGPositiveListPlayer.Add(PositiveData);
    }

    /// <summary>
    /// Linear search for the first entry of the type. A match is removed so it cannot be used
    /// twice. With no match it returns false and a zeroed home-run placeholder, which callers
    /// ignore because they read the data only on true.
    /// </summary>
    bool FindHOGPositiveDataPlayer(HOG_POSITIVE_TYPE type, out HOG_POSITIVE_DATA PositiveData)
    {
        for (int i = 0; i < m_HOGPositiveListPlayer.Count; ++i)
        {
            if (m_HOGPositiveListPlayer[i].type == type)
            {
                PositiveData = m_HOGPositiveListPlayer[i];
                m_HOGPositiveListPlayer.RemoveAt(i);
                return (true);
            }
        }
        PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f);
        return (false);
    }

    /// <summary>
    /// Same consuming search, on the AI list.
    /// </summary>
    bool FindHOGPositiveDataAI(HOG_POSITIVE_TYPE type, out HOG_POSITIVE_DATA PositiveData)
    {
        for (int i = 0; i < m_HOGPositiveListAI.Count; ++i)
        {
            if (m_HOGPositiveListAI[i].type == type)
            {
                PositiveData = m_HOGPositiveListAI[i];
                m_HOGPositiveListAI.RemoveAt(i);
                return (true);
            }
        }
        PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f);
        return (false);
    }

    /// <summary>
    /// Removes and returns an entry at an index drawn with Random.Range's integer overload; an
    /// empty list returns false with the zeroed placeholder. With one entry left, Range(0, 0)
    /// returns 0, so that entry is still handed out.
    /// </summary>
    bool GetRandomHOGPositiveDataPlayer(out HOG_POSITIVE_DATA PositiveData)
    {
        int iCount = m_HOGPositiveListPlayer.Count;
        if (iCount == 0)
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f);
            return (false);
        }

        int iVal = UnityEngine.Random.Range(0, iCount - 1);
        PositiveData = m_HOGPositiveListPlayer[iVal];
        m_HOGPositiveListPlayer.RemoveAt(iVal);
        return (true);
    }

    /// <summary>
    /// Same consuming draw, on the AI list.
    /// </summary>
    bool GetRandomHOGPositiveDataAI(out HOG_POSITIVE_DATA PositiveData)
    {
        int iCount = m_HOGPositiveListAI.Count;
        if (iCount == 0)
        {
            PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f);
            return (false);
        }

        int iVal = UnityEngine.Random.Range(0, iCount - 1);
        PositiveData = m_HOGPositiveListAI[iVal];
        m_HOGPositiveListAI.RemoveAt(iVal);
        return (true);
    }

    /// <summary>
    /// Finds the release marker and the dead-ball collider by name and hides them. This has to
    /// happen while they are still active, because GameObject.Find skips inactive objects. The
    /// lists are then built and Initialize runs; its guard makes any later call harmless.
    /// </summary>
    public void Start()
    {
        m_THPoint = GameObject.Find("THPoint");
        m_PitcherReleaseState = GameObject.Find("PitcherReleaseState");
        m_PitcherReleaseState.SetActive(false);

        m_DeadCollider = GameObject.Find("DEAD_COLLIDER");
        m_DeadCollider.SetActive(false);

        PreparePositiveData();

        Initialize();        
    }

    public void SetPlayType(PLAY_SCENE_TYPE type)
    {
        m_SceneUI.SetPlayType(type);
    }
    
    /// <summary>
    /// Returns true when a level manager is already attached. Otherwise it looks for a scene object
    /// named LevelManager, takes its s_LevelManager component and registers it in GlobalData, so
    /// code that reaches it through GlobalData sees the same instance. Returns false when no such
    /// object exists.
    /// </summary>
    bool AttachingLevelManager()
    {
        if (LEVEL_MANAGER != null)
        {
            return (true);
        }

        // Ingame에서 바로 플레이시 테스트 함수
        GameObject pLevelManager = GameObject.Find("LevelManager");
        if (pLevelManager)
        {
            LEVEL_MANAGER = pLevelManager.GetComponent<s_LevelManager>();
            // 여기서 GlobalData에 Attatch를 해줘야한다.
            GlobalData.SetLevelManager(LEVEL_MANAGER);
            return (true);
        }

        return (false);
    }

    /// <summary>
    /// One-time setup in a fixed order: level manager, scene state, camera manager, scene UI, the
    /// links from camera and game UI manager to that UI, the INITIALIZE state, hidden game UI, then
    /// the constant table. A failed attach or sub-initializer is only logged, and the remaining
    /// steps still run.
    /// </summary>
    public void Initialize()
    {
        if (false == m_bInit)
        {
            if (false == AttachingLevelManager())
            {
                Debug.Log("Attaching Level Manager Failed!!");
            }

            m_SceneState = new HDLSceneState();
            if (m_SceneState.Initialize(this) == false)
            {
                Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!");
            }

            m_CameraManager = new HDLSCameraManager();
            m_CameraManager.Start(this);

            m_SceneUI = new HDLSceneUI();
            if (m_SceneUI.Initialize(null, this) == false)
            {
                Debug.LogError("sceneUI.Initialize() FAILED!!");
            }
            // The camera manager and the game UI manager are pointed at the UI only after it has
            // been created and initialized.
            m_CameraManager.SetSceneUI(m_SceneUI);
            LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);

            m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_INITIALIZE);
            m_SceneUI.ShowGameUI(false);
            // 글로벌 상수 테이블을 가져온다....
            m_GlobalConstTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;

            m_bInit = true;
        }
    }

    public void StartGround()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_GROUND);
    }

    /// <summary>
    /// Sets the lineup camera and the judge motion, lets the defense team bring in its pitcher,
    /// shows the lineup group, and then enters the LINEUP state.
    /// </summary>
    public void StartLineUp()
    {
        m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA);
        m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BASIC);
        // 선발 교체
        m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.SetPitcherAdmission();
        m_HDLSceneManager.m_MainUI.ShowUI(HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP);
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_LINEUP);
    }

    /// <summary>
    /// Batter walk-up. Clears pitching overlays, unloads uncompressed asset bundles, and checks
    /// that the batter's team exists in the team table; a missing team is logged and the method
    /// returns before any player, camera or state change. Otherwise it sets the default defence
    /// formation, shows the catcher in batter play, plays the next stretch motion with a matching
    /// camera, hides the pitching UI, gives the catcher a random wait motion and enters
    /// BATTER_ADMISSION.
    /// </summary>
    public void StartBatterAdmission()
    {
        m_HDLSceneManager.m_MainUI.ClearPitchingZone();
        DeActiveBroadcastCamera();

        // 타자 입장은 Unload 시킨다.
        AssetBundleManager.UnLoadUncompressedAssetBundleData(true);

        BPlayerTeamTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam pPlayerTeam = null;
        if (pTbl.FindFromTBL(m_PlayerBatter.GetCardBaseInfo().GetTeamNo(), out pPlayerTeam) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + m_PlayerBatter.GetCardBaseInfo().GetTeamNo());
            return;
        }

        m_HDLSceneManager.DefaultDefenceFormation(m_PlayerBatter);
        m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BASIC);
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_PlayerCatcher.GetGameObject().SetActive(true);
            m_PlayerCatcher.ApplyPJShadow();
            m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BASIC);

            m_HDLSceneManager.m_Minimap.ShowDefenceFormationList(false);
        }

        // 타석에 서는 타자 Strech 모션을 바꿈.
        PLAYER_MOTION_TYPE ePMT_B_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
        // Each call advances the rotation. The field starts at the first stretch motion and
        // GetBatterStrechMotion moves it on before returning, so the first admission plays the
        // second one.
        ePMT_B_Strech_Motion = GetBatterStrechMotion();

        m_PlayerBatter.PlayAnimation(ePMT_B_Strech_Motion);
        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH);

        m_HDLSceneManager.GetAIPlayerManager().BatterSetBatterPosition(m_PlayerBatter);

        // GetBatterStrechMotion returns only these three motions, so one of the three cameras for
        // the batter's side is activated every time.
        if (m_PlayerBatter.IsLeftHitter())
        {
            switch (ePMT_B_Strech_Motion)
            {
                case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA1L);
                    break;
                case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA2L);
                    break;
                case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA3L);
                    break;
            }
        }
        else
        {
            switch (ePMT_B_Strech_Motion)
            {
                case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA1);
                    break;
                case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA2);
                    break;
                case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA3);
                    break;
            }
		}

        m_SceneUI.ShowGameUI(false);
        m_SceneUI.SetActiveBattingArea(false);
        m_SceneUI.SetActiveStrikePicker(false);
        m_SceneUI.SetActiveStrikeGauge(false);

        // 50/50 roll between the two catcher wait motions.
        if (Utility.CheckRandomPer100(50f))
        {
            m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1);
        }
        else
        {
            m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2);
        }

        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_BATTER_ADMISSION);
    }

    /// <summary>
    /// Pitcher walk-up or button-driven pitcher change. A camera is chosen from the throwing hand
    /// first; the team lookup below can then end the method early, with only the camera, judge,
    /// catcher and UI changes done. For a normal entry the camera is chosen again through
    /// IsLeftThrowHand. For a change by button, the catcher is moved next to the pitcher and its
    /// old position is saved for StartPrepare. The crowd sound depends on whether a runner is in
    /// scoring position.
    /// </summary>
    public void StartPitcherAdmission()
    {
        m_HDLSceneManager.m_MainUI.ClearPitchingZone();

        if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA2);
        }
        else
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA1);
        }

        DeActiveBroadcastCamera();

        // AIJudge의 모션
        m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BASIC);

        // 포수의 모션
        switch(m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
                m_PlayerCatcher.GetGameObject().SetActive(true);
                m_PlayerCatcher.ApplyPJShadow();
                break;
        }

		m_SceneUI.ShowGameUI(false);
        m_SceneUI.SetActiveBattingArea(false);
        m_SceneUI.SetActiveStrikePicker(false);
        m_SceneUI.SetActiveStrikeGauge(false);

		BPlayerTeamTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam pPlayerTeam = null;
		if (pTbl.FindFromTBL(m_PlayerPitcher.GetCardBaseInfo().GetTeamNo(), out pPlayerTeam) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + m_PlayerPitcher.GetCardBaseInfo().GetTeamNo());
			return;
		}
        if (m_HDLSceneManager.m_bChangePitcherByBtn == false)
        {
            m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH);

            if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
            {
                m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA2);
			}
			else
			{
                m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA1);
			}

            if (Utility.CheckRandomPer100(50f))
            {
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1);
            }
            else
            {
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2);
            }
        }
        else
        {
            // Saved here and restored in StartPrepare, which also clears m_bChangePitcherByBtn.
            m_CatcherPos = m_PlayerCatcher.GetPosition();
            m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_CHANGE);
            m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_P_CHANGE);

            // Turned 180 degrees about the vertical axis and placed at the pitcher's position with
            // z reduced by 0.2.
            m_PlayerCatcher.GetGameObject().transform.Rotate(Vector3.up, 180f);
            Vector3 v = m_PlayerPitcher.GetPosition();
            v.z += -0.2f;
            m_PlayerCatcher.SetPosition(v);
            // One of two change cameras for the pitcher's throwing side, picked by a 50/50 roll.
            if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
            {
                if (Utility.CheckRandomPer100(50f))
                    m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA1L);
                else m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA2L);
            }
            else
            {
                if (Utility.CheckRandomPer100(50f))
                    m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA1R);
                else m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA2R);
            }
        }

        // 투수 입장 관중 사운드 및 애니메이션
        if (m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerManager().IsScoringPosition())
        {
            // Louder crowd sound with a runner in scoring position, idle crowd otherwise.
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_SP);
        }
        else
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
        }

        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION);
        m_HDLSceneManager.m_MainUI.ShowUI_PitcherAdmission(m_PlayerPitcher);
    }

    public void StartScore()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_SCORE);
    }

    /// <summary>
    /// Enters STEAL_BASE and updates help text for whoever is batting. A human batter gets the
    /// ready prompt. Otherwise the ready and base prompts are turned off, for orders at or above
    /// eBOIG_AI_1 two more are turned off, and then the change-batter prompt is shown, together
    /// with the steal prompt when at least one runner is on base.
    /// </summary>
    public void StartStealBase()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_STEAL_BASE);

        int iPlayWho = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
        if (iPlayWho == (int)BATTER_ORDER_IN_GAME.eBOIG_HUMAN)
        {
            HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.eBatter_ReadyButton_Press };
            m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
        }
        else
        {
            m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_ReadyButton_Press, iPlayWho);
            m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_BaseButton, iPlayWho);

            if (iPlayWho >= (int)BATTER_ORDER_IN_GAME.eBOIG_AI_1)
            {
                m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_Menu_Change_Batter, iPlayWho);
                m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_StealBase, iPlayWho);
            }

            if (m_PlayerBatter.m_AIManager.m_BaseRunnerManager.GetBaseRunnerCount() == 0)
            {
                HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.eBatter_Menu_Change_Batter };
                m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
            }
            else
            {
                HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.eBatter_Menu_Change_Batter,
                                               HELP_TEXT_TYPE.eBatter_StealBase };
                m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
            }
        }
    }

    public void StartPrediction()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_PREDICTION);
    }

    /// <summary>
    /// Enters state 4, restores the catcher after a button-driven pitcher change, turns the catcher
    /// toward the pitcher, and updates the pitcher help text. The batter's lineup value from the
    /// attack team is compared against PITCHER_ORDER_IN_GAME values to decide which prompts appear.
    /// </summary>
    public void StartPrepare()
    {
        m_SceneState.SetSceneState(4);

        int iPlayWho = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);

        // The flag is cleared here, so the catcher is put back once per change.
        if(m_HDLSceneManager.m_bChangePitcherByBtn)
        {
            m_HDLSceneManager.m_bChangePitcherByBtn = false;
            m_PlayerCatcher.SetPosition(m_CatcherPos);
        }

        m_PlayerCatcher.LookAt(m_PlayerPitcher, false);

        if (iPlayWho == (int)PITCHER_ORDER_IN_GAME.ePOIG_HUMAN)
        {
            HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.ePitcher_Select_BallType };
            m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
        }
        else
        {
            m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Select_BallType, iPlayWho);
            m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Defence_Auto, iPlayWho);

            if (iPlayWho == (int)PITCHER_ORDER_IN_GAME.ePOIG_AI_1)
            {
                m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Menu_Change_Pitcher, iPlayWho);
            }

            HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.ePitcher_Menu_Change_Pitcher };
            m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
        }
    }

    public void StartTurnEnd()
    {
        m_HDLSceneManager.m_MainUI.ClearPitchingZone();
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_TURN_END);
    }

    public void StartBallDead()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_BALL_DEAD);
    }

    public void StartHomeRunScene()
    {
        m_SceneState.SetSceneState(26);
    }

    public void StartCalcPitching()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_CALC_PITCHING);
    }

    public void StartCalcOut()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_CALC_OUT);
    }

    public void StartChangeInning()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY);
    }

    public void StartGameResult()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_GAME_RESULT);
    }

    /// <summary>
    /// Moves to USER_CONTROL_WAIT unless the current state is one of the six listed: state 17, the
    /// pitching result, out, turn-end, bunt-out and game-result states. In those states it leaves
    /// the state as it is.
    /// </summary>
    public void StartUserControlWait()
    {
        int iState = m_SceneState.GetSceneState();
        if (iState == 17 ||
            iState == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING ||
            iState == (int)PITCHER_SCENESTATE.ePS_CALC_OUT ||
            iState == (int)PITCHER_SCENESTATE.ePS_TURN_END ||
            iState == (int)PITCHER_SCENESTATE.ePS_BUNT_OUT ||
            iState == (int)PITCHER_SCENESTATE.ePS_GAME_RESULT)
        {
            return;
        }
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT);
    }

    /// <summary>
    /// Picks the pitcher's defense-ready motion once a ball status is set. A left-right angle above
    /// 3 degrees plays READY_1, below -3 plays READY_2, and anything between, or missing ball
    /// physics, plays READY_3; for example 5 degrees gives READY_1. With status NONE no motion is
    /// played.
    /// </summary>
    public void OnExitThrow()
    {
        // 수비 대기 요구 수행

        AI_BALL_STATUS eAIBallStatus = m_HDLSceneManager.GetAIBallStatus();
        if (eAIBallStatus != AI_BALL_STATUS.eABS_NONE)
        {
            BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
            if (ballPhysics == null)
            {
                m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3);
            }
            else
            {
                float const_FakeRange = ballPhysics.GetLRDegree();
                if (const_FakeRange > 3.0f)
                {
                    m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1);
                }
                else if (const_FakeRange < -3.0f)
                {
                    m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2);
                }
                else
                {
                    m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3);
                }
            }
        }
    }

    public void StartFoulBall()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_FOUL_BALL);
    }

    public void StartBuntOut()
    {
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_BUNT_OUT);
    }

    /// <summary>
    /// Resets hitter and runner positions and saves player data, then switches to the main camera
    /// for the batter's side before showing the steal UI.
    /// </summary>
    public void OnEnterStealBase()
    {
        m_HDLSceneManager.GetAIPlayerManager().InitilaizeResetHitter();
        m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.SetRunnerPositionReset();
        m_HDLSceneManager.OnEnterStealBase();
        m_HDLSceneManager.SavePlayerData();
        if (m_PlayerBatter.IsLeftHitter())
        {
            ActiveMainCameraL();
        }
        else
        {
            ActiveMainCamera();
        }
        m_HDLSceneManager.m_MainUI.ShowUI_StealBase();

        SetPlayerInfo();
    }

    public void OnEnterPredict()
    {
        m_HDLSceneManager.OnEnterPredict();   
    }

    /// <summary>
    /// Dead-ball presentation: batter and catcher motions, result banner, a camera for the batter's
    /// side, hidden pickers. In batter play the device vibrates for 500 when vibration is on in the
    /// game config and the batter GUI is hidden; both play types show the dead-ball UI before the
    /// commentary.
    /// </summary>
    public void OnEnterDeadBall()
    {
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1);
        m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_DEAD_BALL);

        m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_1);
        m_SceneUI.SetActiveStrikeGauge(false);

        if (m_PlayerBatter.IsLeftHitter())
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_DEAD_BALL1L);
        }
        else
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_DEAD_BALL1);
        }

        m_SceneUI.SetActivePickerGroup(false);

        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe == true)
                {
                    UnityToApp.Viration(500);
                }                    
                m_SceneUI.OnOffBatterGUI(false);
                m_HDLSceneManager.m_MainUI.ShowUI_DeadBall();
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_HDLSceneManager.m_MainUI.ShowUI_DeadBall();
                break;
        }
        m_SceneUI.SetActiveStrikePicker(false);

        m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HIT_BY_PITCH_BALL);
    }

    public void OnCallBackBatterAdmission()
    {
        m_HDLSceneManager.OnCallBackBatterAdmission();
    }

    public void OnCallBackPitcherAdmission()
    {
        m_HDLSceneManager.OnCallBackPitcherAdmission();
    }

    public void OnCallBackScore()
    {
        m_HDLSceneManager.OnCallBackScore();
        m_HDLSceneManager.OnCallBackUserControlWait();
    }

    /// <summary>
    /// Inning change. All balls and the HD ball are destroyed first. The camera is the left variant
    /// for the top of the inning and the right one otherwise; then, with a one-in-three chance (a
    /// draw from 0 to 3 below 1), the centre camera replaces it. The camera looks at the pitcher's
    /// Root_Dummy bone raised by 1 unit.
    /// </summary>
    public void OnEnterVisual()
    {
        // 카메라기법 .. 공원수가 없을때 카메라가 나올경우 에러막기
        GlobalData.DestroyAllBall();
        DestroyHDBall();

        // 공수교대
        if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERAL);
        }
        else
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERAR);
        }

        if (UnityEngine.Random.Range(0f, 3f) < 1f)
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERA);
        }

        GameObject pRootDummy = m_PlayerPitcher.GetBipedLinker().FindBiped("Root_Dummy");
        m_CameraManager.SetLookAt(pRootDummy, new Vector3(0f, 1.0f, 0f));

        m_HDLSceneManager.OnEnterVisual();

        m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_OFFENCECHANGE);
    }

    /// <summary>
    /// Home-run trot. Picks one of two run cameras, starts the batter's home-run run, shifts the
    /// defense, sets every judge to the basic motion, hides the minimap group until
    /// OnExitHomeRunScene shows it again, and plays the loudest crowd sound.
    /// </summary>
    public void OnEnterHomeRunScene()
    {
        m_HDLSceneManager.OnEnterHomeRunScene();
        
        if (Utility.CheckRandomPer100(50f))
            m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN1);
        else
            m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN1_1);
				
        m_PlayerBatter.InitAHomeRun();

        m_PlayerBatter.GetAIManager().m_DefenseTeam.HomeRunShift();
        m_PlayerBatter.GetAIManager().m_JudgeManager.JudgeMotionforAll(PLAYER_MOTION_TYPE.ePMT_J_BASIC);

        //UI 떄문에 일단 숨기고
        m_HDLSceneManager.ShowMinimapGroup(false);

        // 홈인시 관중사운드 최대
        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD2);
    }

    public void OnExitHomeRunScene()
    {
        m_HDLSceneManager.ShowMinimapGroup(true);
    }

    public void OnCallBackGround()
    {
        m_HDLSceneManager.OnCallBackGround();
    }

    public void OnCallBackLineUp()
    {
        m_SceneState.SetSceneState(28);
    }

    public void OnCallBackLineUp2()
    {
        m_SceneState.SetSceneState(29);
    }

    public void OnCallBackLineUp3()
    {
        m_SceneState.SetSceneState(27);
    }

    public void OnCallBackDefencePosition()
    {
        m_HDLSceneManager.OnCallDefencePosition();
    }

    public void OnCallBackVisual()
    {
        m_HDLSceneManager.OnCallBackVisual();
    }

    public void OnCallBackFoulBall()
    {
        m_HDLSceneManager.OnCallBackFoulBall();
    }

    public void OnCallBackBallDead()
    {
        m_HDLSceneManager.OnCallBackBallDead();
    }

    public void OnCallBackUserControlWait()
    {
        m_HDLSceneManager.OnCallBackUserControlWait();
    }

    public void OnCallBackBuntOut()
    {
        m_HDLSceneManager.OnCallBackBuntOut();
    }

    public void OnCallBackDeadBall()
    {
        m_HDLSceneManager.OnCallBackDeadBall();
    }

    public void OnLeaveVisual()
    {
    }

    /// <summary>
    /// Schedules the ball result on the scene manager at the ball's flight time less a lead. Batter
    /// play runs BallResult_Batter 0.4 seconds early, after both hand branches set the judge's
    /// ready motion. Pitcher play runs BallResult 0.1 seconds early and shows the throw UI.
    /// </summary>
    public void OnEnterThrow()
    {
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            if (m_PlayerBatter.IsLeftHitter())
            {
                m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_READY);
            }
            else
            {
                m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_READY);
            }

            m_HDLSceneManager.Invoke("BallResult_Batter", m_fSecPrtMeter - 0.4f);
        }
        else
        {
            m_HDLSceneManager.Invoke("BallResult", m_fSecPrtMeter - 0.1f);
            m_HDLSceneManager.m_MainUI.ShowUI_Throw();
        }
    }

    /// <summary>
    /// Delays the scene manager's CalcBall by 0.5 seconds.
    /// </summary>
    public void CalcBall()
    {
        m_HDLSceneManager.Invoke("CalcBall", 0.5f);
    }

    /// <summary>
    /// Updates the count, passing this pitch's isHit flag, which CalcStrikeAndBallNotHit counts as
    /// a strike.
    /// </summary>
    public void CalcBallJu()
    {
        CalcStrikeAndBallNotHit(m_SceneState.isHit);
    }

    /// <summary>
    /// End of a pitch. In a steal-throw situation the catcher waits to throw, the steal throw
    /// starts, and the method returns. Otherwise a pitch in the zone or one the batter swung at
    /// counts as a strike, and the counts as they stand decide the follow-up flags:
    /// m_bPitcherReturnCam while the at-bat goes on, and on a strike at two strikes either
    /// m_bStrikeOut or, with two outs, m_bStrikeOutInningChange together with m_bCriticalSituation.
    /// </summary>
    public void OnEnterThrowEnd()
    {
        m_HDLSceneManager.OnEnterThrowEnd();

        CalcBall();

        if (m_HDLSceneManager.IsStealThrowState(m_SceneState.isHit))
        {
            PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT, true);
            OnHitActiveCamera();
            m_HDLSceneManager.ActiveStealThrow();
            m_HDLSceneManager.ActiveReadReturn();
            return;
        }

        bool bInStrikeZone = IsBallInStrikeZone();

        // 타구 라면 스트라이크로 해석
        if (m_SceneState.isHit)
        {
            bInStrikeZone = true;
        }

        m_HDLSceneManager.m_MainUI.ShowUI_ThrowEnd(bInStrikeZone);

        // The return camera is set when the at-bat goes on: a strike with fewer than two strikes,
        // or a ball with fewer than three balls. A ball at two balls sets it; a ball at three
        // balls does not.
        if ((bInStrikeZone && m_HDLSceneManager.GetStrikeCount() < 2) ||
            (bInStrikeZone == false && m_HDLSceneManager.GetBallCount() < 3))
        {
            m_bPitcherReturnCam = true;
        }

        // Strike at two strikes. With two outs this sets the inning-change flag and judges how
        // close the batting side is; otherwise it is a plain strikeout.
        if (bInStrikeZone && m_HDLSceneManager.GetStrikeCount() == 2)
        {
            if (m_HDLSceneManager.GetOutCount() == 2)
            {
                m_bStrikeOutInningChange = true;
                int iMyPoint;
                int iEnemyPoint;
                // Away bats in the top of the inning, home in the bottom.
                if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP)
                {
                    iMyPoint = m_HDLSceneManager.m_AwayTeamPoint;
                    iEnemyPoint = m_HDLSceneManager.m_HomeTeamPoint;
                }
                else
                {
                    iMyPoint = m_HDLSceneManager.m_HomeTeamPoint;
                    iEnemyPoint = m_HDLSceneManager.m_AwayTeamPoint;
                }

                // Critical when the batting side is not ahead but its runners, plus one for the
                // batter, plus its score reach the other side's score. Trailing 2 to 4 with one
                // runner gives 1 + 1 + 2 = 4, which is critical; with no runner the sum is 3,
                // which is not.
                if (iMyPoint <= iEnemyPoint)
                {
                    if ((m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerCount() + 1 + iMyPoint) >= iEnemyPoint)
                    {
                        m_bCriticalSituation = true;
                    }
                    else
                    {
                        m_bCriticalSituation = false;
                    }
                }
                else
                {
                    m_bCriticalSituation = false;
                }
            }
            else
            {
                m_bStrikeOut = true;
            }

            // Not Hit 상태
            if (m_bStrikeOut)
            {
                // Strikeout presentation. When the player's team bats, the camera follows the
                // batter's last motion: one of two swing-out cameras, or the checked-swing camera
                // for anything else. Otherwise one of two pitcher cameras for the throwing hand is
                // used, picked by a draw from 0 to 2 below 1.
                m_HDLSceneManager.m_MainUI.ShowUI_ControlWait();
                m_SceneUI.OnOffBatterGUI(false);
                PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT, false);
                float fVal = UnityEngine.Random.Range(0f, 2f);
                if (m_HDLSceneManager.IsMyTeamAttack())
                {
                    // 스윙아웃 연출
					PLAYER_MOTION_TYPE lastMotionType = m_PlayerBatter.GetMotionEvent().GetLastMotionType();
					switch (lastMotionType)
					{
						case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT:
                            m_CameraManager.ActiveCamera(m_PlayerBatter.IsLeftHitter() ? eCameraType.eCT_SWINGOUTCAMERA1L : eCameraType.eCT_SWINGOUTCAMERA1);
						break;
						case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2:
                            m_CameraManager.ActiveCamera(m_PlayerBatter.IsLeftHitter() ? eCameraType.eCT_SWINGOUTCAMERA2L : eCameraType.eCT_SWINGOUTCAMERA2);
						break;
						default:
                            m_CameraManager.ActiveCamera(m_PlayerBatter.IsLeftHitter() ? eCameraType.eCT_CHECKOUTCAMERA1L : eCameraType.eCT_CHECKOUTCAMERA1);
						break;
					}   
                }
                else
                {
                    if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
                    {
                        m_CameraManager.ActiveCamera(((fVal < 1f) ? eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1L : eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2L));
                    }
                    else
                    {
                        m_CameraManager.ActiveCamera(((fVal < 1f) ? eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1R : eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2R));
                    }
                }
            }
            // Swing
            else if (m_bStrikeOutInningChange)
            {
                // 공격팀 ON
                if (m_HDLSceneManager.IsMyTeamAttack() == false)
                {
                    // UI and camera change only when the player's team is not batting; the
                    // pitcher's inning-ending motion plays either way, using the second variant in
                    // a critical situation.
                    m_HDLSceneManager.m_MainUI.ShowUI_ControlWait();
                    m_SceneUI.OnOffBatterGUI(false);
                    if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
                    {
                        m_CameraManager.ActiveCamera((m_bCriticalSituation == false) ? eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1L : eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2L);
                    }
                    else
                    {
                        m_CameraManager.ActiveCamera((m_bCriticalSituation == false) ? eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1R : eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2R);
                    }
                }
                PlayPitcherMotion((m_bCriticalSituation == false) ? PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT_CHANGE : PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT_CHANGE_2, false);
            }
        }

        // Moves the catcher from the catch-and-hold motion reached after SetCatcherMotion to the
        // matching release motion. Any other last motion leaves the catcher as it is.
        MotionEvent catcherMotionEvent = m_PlayerCatcher.GetMotionEvent();
        PLAYER_MOTION_TYPE eMTcatcherpitch = catcherMotionEvent.GetLastMotionType();
		switch (eMTcatcherpitch)
		{
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC:
				PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE);
				break;
		}

        m_HDLSceneManager.ActiveReadReturn();
    }

    public void OnEnterTurnEnd()
    {
		m_HDLSceneManager.m_MainUI.ShowUI_TurnEnd();
    }

    public void OnCallBackTurnEnd()
    {
        m_HDLSceneManager.StartTurn(false, true);
    }

    public void OnLeaveTurnEnd()
    {
    }

    /// <summary>
    /// In batter play, tutorial 10 is triggered once at least one strike is on the count; then the
    /// pitching result UI is shown.
    /// </summary>
    public void OnEnterCalcPitching()
    {
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            if (m_HDLSceneManager.GetStrikeCount() > 0)
            {
                GlobalData.GetTutorialManager().ActiveTutorial(10);
            }
        }

        m_HDLSceneManager.m_MainUI.ShowUI_CalcPitching();
        m_HDLSceneManager.OnEnterCalcPitching();
    }

    public void OnEnterCalcOut()
    {
        m_HDLSceneManager.OnEnterCalcOut();
    }

    /// <summary>
    /// Game over: lineup camera, both crowd loops stopped, then the manager's result handling.
    /// </summary>
    public void OnEnterGameResult()
    {
        m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA);

        GlobalData.GetIngameSoundMgr().StopSound(GAME_SOUND.eGS_SPECTATOR_SP);
        GlobalData.GetIngameSoundMgr().StopSound(GAME_SOUND.eGS_SPECTATORIDLE);

        m_HDLSceneManager.OnEnterGameResult();
    }

    /// <summary>
    /// Pitcher play fits the UI to the pitcher's card. The opening commentary plays unless the
    /// simulation manager for the current mode has text broadcast on; league mode is checked before
    /// network battle mode, and the regular manager is used otherwise.
    /// </summary>
    public void OnEnterInitiaize()
    {
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            m_SceneUI.AdjestUIArea(m_PlayerPitcher.GetCardBaseInfo());
        }

        // 아나운서 인사
        AISimulationManager pAISimulationManager = null;
        if (GlobalData.g_bLeagueMode)
        {
            pAISimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        }
        else if (GlobalData.g_bNetworkBattleMode)
        {
            pAISimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
        }
        else
        {
            pAISimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;
        }

        if (!pAISimulationManager.m_TextBroadCast)
        {
            m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_OPENNING);
        }
    }

    public void OnEnterGround()
    {
        m_HDLSceneManager.OnEnterGround();
        m_CameraManager.ActiveCamera(eCameraType.eCT_OPENNINGCAMERA);
    }

    public void OnExitGround()
    {
    }

    public void OnEnterLineUp()
    {
        m_HDLSceneManager.OnEnterLineUp();
    }

    public void OnExitLineUp()
    {
    }

    /// <summary>
    /// 50/50 roll between two cameras, each with a left variant that is used in the top of the
    /// inning.
    /// </summary>
    public void OnEnterLineUp2()
    {
        m_HDLSceneManager.OnEnterLineUp2();
        if (Utility.CheckRandomPer100(50f)) m_CameraManager.ActiveCamera((m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP) ? eCameraType.eCT_LINEUPCAMERA2L : eCameraType.eCT_LINEUPCAMERA2);
        else m_CameraManager.ActiveCamera((m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP) ? eCameraType.eCT_LINEUPCAMERA2L_1 : eCameraType.eCT_LINEUPCAMERA2_1);
    }

    public void OnEnterLineUp3()
    {
        m_HDLSceneManager.OnEnterLineUp3();
        if (Utility.CheckRandomPer100(50f)) m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA3);
        else m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA3_1);
    }

    public void OnEnterDefencePosition()
    {
        m_HDLSceneManager.OnEnterDefencePosition();
    }

    public void OnExitDefencePosition()
    {
    }

    /// <summary>
    /// Rotates the batter's stretch motion: first to second, second to third, third back to first;
    /// any other stored value resets to the first. The new value is stored and returned.
    /// </summary>
    PLAYER_MOTION_TYPE GetBatterStrechMotion()
    {
        switch (m_Batter_Strech_Motion)
        {
            case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:
                m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2;
                return (m_Batter_Strech_Motion);
            case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:
                m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3;
                return (m_Batter_Strech_Motion);
            case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:
                m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
                return (m_Batter_Strech_Motion);
            default:
                m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
                return (m_Batter_Strech_Motion);
        }
    }

    /// <summary>
    /// Batter walk-up sounds. With a runner in scoring position the louder crowd plays, plus a
    /// balloon sound when the home team is batting; otherwise the idle crowd plays. Then the
    /// admission UI and commentary follow.
    /// </summary>
    public void OnEnterBatterAdmission()
    {
        // 타자 입장 관중 사운드 및 애니메이션
        if (m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerManager().IsScoringPosition())
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_SP);
            if (m_HDLSceneManager.m_homeTeamUID == m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam.GetTeamID())
            {
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_BALLOON2);
            }
        }
        else
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
        }

        m_HDLSceneManager.m_MainUI.ShowUI_BatterAdmission(m_PlayerBatter);
        m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BATTER_ADDMISSION);
    }

    public void OnExitBatterAdmission()
    {
    }

    public void OnEnterPitcherAdmission()
    {
    }

    public void OnExitPitcherAdmission()
    {
    }

    public void OnEnterScore()
    {
        m_HDLSceneManager.OnEnterScore();
    }

    public void OnExitScore()
    {
    }

    /// <summary>
    /// Runs before each pitch: runners and hitter go back to their places, thrown balls are
    /// removed, UI and motions reset, player data is saved, the defence is set and the main camera
    /// chosen. The result of the pitcher-change check decides what ShowUI_Prepare offers.
    /// </summary>
    public void OnEnterPrepare()
    {
        // 원래 위치로 되돌린다.
        m_HDLSceneManager.GetAIPlayerManager().InitilaizeResetHitter();
        m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.SetRunnerPositionReset();

        // throw되어있는 모든 공을 지운다.
        GlobalData.DestroyThrowBall2();

        m_SceneUI.SetActiveUIResultGroup(true);
        m_SceneUI.SetActiveStrikePicker(false);
        m_SceneUI.SetActiveStrikeGauge(false);
        m_SceneUI.OnOffBatterGUI(false);
        ResetPlayerMotion();

        m_HDLSceneManager.SavePlayerData();

        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            m_HDLSceneManager.ShowDefenceFormationList(true);
        }
        m_HDLSceneManager.DefaultDefenceFormation(m_PlayerBatter);

        SetPlayerInfo();
        // This is the right-side batter camera; in this class only OnEnterStealBase picks the
        // left-side variant.
        ActiveMainCamera();

        m_HDLSceneManager.OnEnterPrepare();

        m_HDLSceneManager.m_MainUI.ShowUI_Prepare(m_HDLSceneManager.MyTeamPitcherChangeCheck(false));
    }

    public void OnExitPrepare()
    {
        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_HDLSceneManager.ShowDefenceFormationList(false);
                break;
        }
    }

    /// <summary>
    /// Both play types set the judge's ready motion; pitcher play first computes the gauge zone and
    /// shows the throw-timing UI.
    /// </summary>
    public void OnEnterThrowTiming()
    {
        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:                
                m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_READY);
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_SceneUI.CalcPitchGaugeZone();
                m_HDLSceneManager.m_MainUI.ShowUI_ThrowTiming();

                m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_READY);
                break;
        }
    }

    public void SetPlayerInfo()
    {
    }

    /// <summary>
    /// Enters state 7 and updates pitcher help text. A human gets the course prompt. Otherwise the
    /// course and check prompts are turned off, AI orders also lose the health prompt, and then
    /// health speed is shown, plus the check button when runners are on.
    /// </summary>
    public void SetActiveThrowTiming()
    {
        m_SceneState.SetSceneState(7);

        int iPlayWho = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
        if (iPlayWho == (int)PITCHER_ORDER_IN_GAME.ePOIG_HUMAN)
        {
            HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.ePitcher_Select_Course };
            m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
        }
        else
        {
            m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Select_Course, iPlayWho);
            m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Check_Button, iPlayWho);

            if (iPlayWho >= (int)PITCHER_ORDER_IN_GAME.ePOIG_AI_1)
            {
                m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Health_Speed, iPlayWho);
                m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Check_Button, iPlayWho);
            }

            if (m_PlayerBatter.m_AIManager.m_BaseRunnerManager.GetBaseRunnerCount() == 0)
            {
                HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.ePitcher_Health_Speed };
                m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
            }
            else
            {
                HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.ePitcher_Health_Speed,
                                               HELP_TEXT_TYPE.ePitcher_Check_Button };
                m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
            }            
        }
    }

    /// <summary>
    /// In pitcher play the AI bunt decision is made first, so ActiveSteal sees this pitch's value;
    /// in batter play m_bAIProcessBunt keeps whatever the last decision left. Then the method
    /// enters state 9.
    /// </summary>
    public void SetActiveThrowMotion()
    {
        // AI bunt output
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            CalcAIBuntProcess();
        }
        
        m_HDLSceneManager.ActiveSteal((m_bAIProcessBunt) ? true : false);

		m_SceneState.SetSceneState(9);
    }

    /// <summary>
    /// Batter play first asks whether the AI pitcher holds a runner; if so, ActiveHold takes over
    /// and the method returns before the state or help text changes. Otherwise it does what
    /// SetActiveThrowMotion does and then updates the batter help text.
    /// </summary>
    public void SetThrowMotion()
    {
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            AIPlayer aiRunner = null;
            AIBASE_PLAYER_ROLE eAIBPR = AIBASE_PLAYER_ROLE.eABPR_NONE;
            eAIBPR = CalcAIPitcherRunnerHold(out aiRunner);
            if (eAIBPR != AIBASE_PLAYER_ROLE.eABPR_NONE)
            {
                m_HDLSceneManager.ActiveHold(eAIBPR);
                return;
            }
        }

        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            CalcAIBuntProcess();
        }

        m_HDLSceneManager.ActiveSteal(m_bAIProcessBunt);

        m_SceneState.SetSceneState(9);

        int iPlayWho = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
        if (iPlayWho == (int)BATTER_ORDER_IN_GAME.eBOIG_HUMAN)
        {
            HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.eBatter_Select_Course };
            m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
        }
        else
        {
            m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_Select_Course, iPlayWho);

            if (iPlayWho == (int)BATTER_ORDER_IN_GAME.eBOIG_AI_1)
            {
                m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_Bunt_Able, iPlayWho);
            }

            HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.eBatter_Bunt_Able };
            m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
        }
    }

    public BPLAYER_PITCH_RELEASE GetCurPitchRelease()
    {
        return (m_PitcherRelease);
    }

    /// <summary>
    /// Press handler, ignored during a tutorial or while the mission or pause popup is open. An
    /// accepted press arms m_bRStickPressed. In batter play it swings during THROW; in pitcher play
    /// it starts the throw in THROWTIMING, or throws with no base target in USER_CONTROL_WAIT.
    /// </summary>
    public void RJoystickOnPress(RJoyStick stick)
    {
        if (GlobalData.GetTutorialManager().IsOnTutorial())
        {
            return;
        }

        if (GameUI.IsActive_MissionAssignPopup())
        {
            return;
        }

        if (GameUI.IsActive_GamePausePopup())
        {
            return;
        }

        m_bRStickPressed = true;

        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    // 공을 친다.
                    if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_THROW)
                    {
                        OnHitButton();
                    }
                }
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    // 엄지를 떼면서 공을 던진다.
                    if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_THROWTIMING)
                    {
                        SetActiveThrowMotion();
                    }
                    else if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
                    {
                        OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_NONE);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Release handler with the same blocks. It acts only after an accepted press and clears the
    /// flag whether or not anything follows. Batter play starts the pitch from PREDICTION or
    /// STEAL_BASE. Both play types move on from CALC_PITCHING unless the ball count is 4, and leave
    /// state 25 through OnCallBackDeadBall; pitcher play does nothing in state 4.
    /// </summary>
    public void RJoyStickOnRelease(RJoyStick stick)
    {
        if (GlobalData.GetTutorialManager().IsOnTutorial())
        {
            return;
        }

        if (GameUI.IsActive_MissionAssignPopup())
        {
            return;
        }        

        if (GameUI.IsActive_GamePausePopup())
        {
            return;
        }

        if (m_bRStickPressed == false)
        {
            return;
        }
        m_bRStickPressed = false;

        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    // Ability Check
                    if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_PREDICTION)
                    {
                        SetThrowMotion();
                    }
                    // Baserunner Check
                    else if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_STEAL_BASE)
                    {
                        SetThrowMotion();
                    }
                    else if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING)
                    {
                        // At four balls the release does nothing; the walk goes through
                        // OnMotionComplete's four-ball case instead.
                        if (m_HDLSceneManager.GetBallCount() != 4)
                        {
                            m_HDLSceneManager.StartScene();
                        }
                        else
                        {
                            // 아무것도 하지 않는다.
                        }
                    }
                    else if(m_SceneState.GetSceneState() == 25)
                    {
                        OnCallBackDeadBall();
                    }
                    else
                    {
                        // 아무것도 하지 않는다.
                    }
                }
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    // 참고) 공을 던지는 부분은 System상황이지만, 공을 던지기 전에 MyTeam의 Pitcher라면 공을 돌릴 수 있으므로, ePST_PITCHER에서 막는다.
                    if (m_SceneState.GetSceneState() == 4)
                    {
                        // 아무것도 하지 않는다.
                    }
                    else if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING)
                    {
						if (m_HDLSceneManager.GetBallCount() != 4)
						{
							m_HDLSceneManager.StartScene();
						}
						else
						{
							// 아무것도 하지 않는다.
						}
                    }
                    else if (m_SceneState.GetSceneState() == 25)
                    {
                        OnCallBackDeadBall();
                    }
                    else
                    {
                        // 아무것도 하지 않는다.
                    }
                }
                break;
        }
    }

    public void RJoyStickOnChange(RJoyStick stick)
    {
    }

    /// <summary>
    /// The pitcher waits with WAIT_2 when the bases are empty and with WAIT_1 when runners are on;
    /// batter and catcher go to their own wait motions.
    /// </summary>
    public void ResetPlayerMotion()
    {
        if (m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner())
        {
            PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_WAIT_2, false);
        }
        else
        {
            PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1, false);
        }
        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_WAIT, false);
        PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_WAIT, false);
    }

    /// <summary>
    /// Batter play uses the batter camera and hides the catcher object; pitcher play uses the
    /// pitcher camera and shows the catcher with its shadow. The crowd sound follows runners in
    /// scoring position, then the UI is fitted to the camera and the broadcast overlays are
    /// removed.
    /// </summary>
    public void ActiveMainCamera()
    {
        switch(m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERA);
                m_PlayerCatcher.GetGameObject().SetActive(false);
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCAMERA);
                m_PlayerCatcher.GetGameObject().SetActive(true);
                m_PlayerCatcher.ApplyPJShadow();
                break;
        }

        // 메인 카메라 관중 사운드 및 애니메이션
        if (m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerManager().IsScoringPosition())
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_SP);
        }
        else
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
        }

        m_SceneUI.AdjustUI2Camera();

        DeActiveBroadcastCamera();
    }

    /// <summary>
    /// Same as ActiveMainCamera except for the left-side batter camera.
    /// </summary>
    public void ActiveMainCameraL()
    {
        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERAL);
                m_PlayerCatcher.GetGameObject().SetActive(false);
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCAMERA);
                m_PlayerCatcher.GetGameObject().SetActive(true);
                m_PlayerCatcher.ApplyPJShadow();
                break;
        }

        // 메인 카메라 관중 사운드 및 애니메이션
        if (m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerManager().IsScoringPosition())
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_SP);
        }
        else
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
        }

        m_SceneUI.AdjustUI2Camera();

        DeActiveBroadcastCamera();
    }

    /// <summary>
    /// Broadcast view after contact. For a foul, the left-right angle picks the camera: from -48 to
    /// 48 degrees the broadcast camera stays, above 48 and below 90 the L foul camera, below -48
    /// and above -90 the R foul camera, and 90 or more either way the plain foul camera; for
    /// example -60 uses eCT_FOULCAMERAR. Other ball statuses use the broadcast camera. Then the
    /// minimap, the catcher, the ball indicator while the ball has not impacted, and the base or
    /// auto-defence help text follow.
    /// </summary>
    public void ActiveBroadcastCamera()
    {
        // The broadcast UI is skipped while a home-run camera is active.
        if (m_CameraManager.IsHomeRunCamera() == false)
        {
            m_HDLSceneManager.m_MainUI.ShowUI_BroadCastCamera();
        }

        BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
        AI_BALL_STATUS ePBS = m_HDLSceneManager.GetAIBallStatus();
        switch (ePBS)
        {
            case AI_BALL_STATUS.eABS_FOUL_STATUS:
                if (ballPhysics.GetLRDegree() >= 0f)
                {
                    if (ballPhysics.GetLRDegree() <= 48f)
                    {
                        m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA);
                    }
                    else if (ballPhysics.GetLRDegree() > 48f && ballPhysics.GetLRDegree() < 90f)
                    {
                        m_CameraManager.ActiveCamera(eCameraType.eCT_FOULCAMERAL);
                    }
                    else
                    {
                        m_CameraManager.ActiveCamera(eCameraType.eCT_FOULCAMERA);
                    }
                }
                else if (ballPhysics.GetLRDegree() >= -48f)
                {
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA);
                }
                else if (ballPhysics.GetLRDegree() < -48f && ballPhysics.GetLRDegree() > -90f)
                {
                    m_CameraManager.ActiveCamera(eCameraType.eCT_FOULCAMERAR);
                }
                else
                {
                    m_CameraManager.ActiveCamera(eCameraType.eCT_FOULCAMERA);
                }
                break;
            default:
                m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA);
                break;
        }

        m_HDLSceneManager.ActiveBroadCastMinimap(true);
        m_PlayerCatcher.GetGameObject().SetActive(true);
        m_PlayerCatcher.ApplyPJShadow();

        if (ballPhysics != null)
        {
            if (ballPhysics.IsImpacted() == false)
            {
                m_SceneUI.SetActiveBallPosIndicator(true);
            }
        }

        int iPlayWho = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                {
                    HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.eBatter_BaseButton };
                    m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
                }
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                {
                    HELP_TEXT_TYPE[] TypeArray = { HELP_TEXT_TYPE.ePitcher_Defence_Auto };
                    m_SceneUI.DisplayHelpText(TypeArray, iPlayWho);
                }
                break;
        }
    }

    /// <summary>
    /// Three equal bands of a draw from 0 to 3. Below 1 gives the second home-run camera; below 2
    /// the first one for the batter's side; otherwise the main home-run camera for that side, with
    /// the catcher shown.
    /// </summary>
    public void ActiveHomeRunCamera()
    {
		float fRandVal = UnityEngine.Random.Range(0f, 3f);
        if (fRandVal < 1f)
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUNCAMERA2);
		}
		else if (fRandVal < 2f)
		{
            m_CameraManager.ActiveCamera((m_PlayerBatter.IsLeftHitter() == true) ? eCameraType.eCT_HOMERUNCAMERA1L : eCameraType.eCT_HOMERUNCAMERA1);
		}
		else
		{
            m_CameraManager.ActiveCamera((m_PlayerBatter.IsLeftHitter() == true) ? eCameraType.eCT_HOMERUNCAMERAL : eCameraType.eCT_HOMERUNCAMERA);
            m_PlayerCatcher.GetGameObject().SetActive(true);
            m_PlayerCatcher.ApplyPJShadow();
		}

        m_SceneUI.SetActivePickerGroup(false);

        switch(m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_SceneUI.OnOffBatterGUI(false);
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                break;
        }

        m_HDLSceneManager.m_MainUI.ShowUI_HomeRunCamera();
    }

    /// <summary>
    /// Removes the ball indicator, the hit result banner and the broadcast minimap. Both
    /// main-camera methods and both admission methods call it.
    /// </summary>
    private void DeActiveBroadcastCamera()
    {
        m_SceneUI.SetActiveBallPosIndicator(false);
        m_SceneUI.SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE);
        m_HDLSceneManager.ActiveBroadCastMinimap(false);
    }

    /// <summary>
    /// Walk camera for the batter's side, catcher shown, pickers hidden, and in batter play the
    /// batter GUI turned off.
    /// </summary>
    public void ActiveFourBallCamera()
    {
        if (m_PlayerBatter.IsLeftHitter())
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_FOURBALLCAMERAL);
        }
        else
        {
            m_CameraManager.ActiveCamera(eCameraType.eCT_FOURBALLCAMERA);
        }
        m_PlayerCatcher.GetGameObject().SetActive(true);
        m_PlayerCatcher.ApplyPJShadow();

        m_SceneUI.SetActivePickerGroup(false);

        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_SceneUI.OnOffBatterGUI(false);
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                break;
        }
    }

    /// <summary>
    /// Batter play only, and skipped while a player is running; shows the catcher and hides the
    /// pickers and the batter GUI.
    /// </summary>
    public void ActiveBatterCamera()
    {
        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            return;
        }

        if (m_HDLSceneManager.IsRunningPlayer())
        {
            return;
        }

        m_PlayerCatcher.GetGameObject().SetActive(true);
        m_PlayerCatcher.ApplyPJShadow();

        m_SceneUI.SetActivePickerGroup(false);
        m_SceneUI.OnOffBatterGUI(false);
    }

    public bool IsBallInStrikeZone()
    {
        if (GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos))
        {
            return (true);
        }

        return (false);
    }

    /// <summary>
    /// True only for a pitch in the zone at two strikes.
    /// </summary>
    public bool CheckStrikeOut()
    {
        if (m_HDLSceneManager.GetStrikeCount() == 2)
        {
            if (GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos))
            {
                return (true);
            }
        }

        return (false);
    }

    /// <summary>
    /// True only for a pitch outside the zone at three balls.
    /// </summary>
    public bool CheckBaseOnBalls()
    {
        if (m_HDLSceneManager.GetBallCount() == 3)
        {
            if (GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos) == false)
            {
                return (true);
            }
        }

        return (false);
    }

    /// <summary>
    /// Adds a strike when isHit is set or the ball is in the zone, otherwise a ball, then plays
    /// commentary, the judge's call and the result banner. Counts are read after adding: two
    /// strikes plus one gives 3, which is above 2, so the strikeout commentary plays; three balls
    /// plus one gives 4, above 3, so the walk commentary plays. A strike with isHit below three
    /// strikes skips commentary when the scene manager reports a bunt.
    /// </summary>
    public void CalcStrikeAndBallNotHit(bool isHit)
    {
        //Not Hit 상태
        if (isHit)
        {
            m_HDLSceneManager.AddStrikeCount();
            if (m_HDLSceneManager.GetStrikeCount() > 2)
            {
                m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_K);

                m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT);

                m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE);
            }
            else
            {
                if (m_HDLSceneManager.IsBunt() == false)
                {
                    m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_SWING_STRIKE);
                }

                m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_STRIKE);

                m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE);
            }
        }
        else
        {
            if (GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos))
            {
                m_HDLSceneManager.AddStrikeCount();

                if (m_HDLSceneManager.GetStrikeCount() > 2)
                {
                    m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_LOOKING_K);

                    m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT);

                    m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE);
                }
                else
                {
                    m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_STRIKE);

                    m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_STRIKE);

                    m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_STRIKE);
                }
            }
            else
            {
                m_HDLSceneManager.AddBallCount();

                if (m_HDLSceneManager.GetBallCount() > 3)
                {
                    m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BASE_ON_BALL);
                }
                else
                {
                    m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BALL);
                }

                m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BALL);

                m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_BALL);
            }
        }
    }  
    /// <summary>
    /// Chooses inside or outside for a corner pitch. No strikes with two or three balls, one strike
    /// with three balls, and two strikes with three balls each have their own table percentage for
    /// inside; any other count uses the default percentage, so one strike and one ball falls
    /// through to the default.
    /// </summary>
    private AI_PITCHER_THROWPOS_TYPE CalcPitcherThrowPosType(AIPlayer aiPitcher)
    {
        int iStrikeCount = m_HDLSceneManager.GetStrikeCount();
        int iBallCount = m_HDLSceneManager.GetBallCount();

        if (iStrikeCount == 0)      // 스트라이크 0
        {
            if (iBallCount == 2) // 투볼이면,
            {
                if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_0S2B)))
                {
                    return (AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE);
                }
                else
                {
                    return (AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE);
                }
            }
            else if (iBallCount == 3) // 쓰리볼이면,
            {
                if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_0S3B)))
                {
                    return (AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE);
                }
                else
                {
                    return (AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE);
                }
            }
        }
        else if (iStrikeCount == 1)      // 스트라이크 1
        {
            if (iBallCount == 3) // 쓰리볼이면,
            {
                if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_1S3B)))
                {
                    return (AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE);
                }
                else
                {
                    return (AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE);
                }
            }
        }
        else if (iStrikeCount == 2)      // 스트라이크 2
        {
            if (iBallCount == 3) // 쓰리볼이면,
            {
                if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_2S3B)))
                {
                    return (AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE);
                }
                else
                {
                    return (AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE);
                }
            }
        }

        if (Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingInside_def)))
        {
            return (AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE);
        }
        else
        {
            return (AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE);
        }
    }

    /// <summary>
    /// Maps the pitcher's control stat to a width in four table bands. At or above the first range
    /// gives the first width, from the second range up to the first the second width, from the
    /// third up to the second the third width, and anything lower the fourth. The bands line up
    /// this way only when the table keeps the first range at or above the second and the second at
    /// or above the third.
    /// </summary>
    private float CalcPitcherControlWidth(AIPlayer aiPitcher)
    {
        float fControln = (float)aiPitcher.m_AIPlayerData.PitcherControl();

        if (fControln >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange))
        {
            return (m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl1stWidth));
        }
        else if (fControln < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange) &&
                 fControln >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl2stRange))
        {
            return (m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl2stWidth));
        }
        else if (fControln < m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl2stRange) &&
                 fControln >= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl3stRange))
        {
            return (m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl3stWidth));
        }
        return (m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitchingControl4stWidth));
    }

    /// <summary>
    /// Scatters a target by release grade. A radius is drawn uniformly from 0 to the grade's table
    /// value and turned by a random yaw; its x and z are then added to the target's x and y. A
    /// grade without a case leaves the radius at 0, so the target stays unchanged.
    /// </summary>
    private Vector2 CalcPitchPosition(BPLAYER_PITCH_RELEASE pitchRelease,
                                      Vector2 v2TargetPoint)
    {
        /// 투구릴리즈에 따라서 조절.
        float fReleaseHWidth = 0.0f;
        switch (pitchRelease)
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                fReleaseHWidth = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Perfect); break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                fReleaseHWidth = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Good); break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                fReleaseHWidth = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Normal); break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                fReleaseHWidth = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Bad); break;
        }

        /// 미리 계산된 원점으로부터의 반경 거리를 계산.
        fReleaseHWidth = UnityEngine.Random.Range(0f, fReleaseHWidth);
        // The offset starts along z and is rotated about the vertical axis; Quaternion.Euler takes
        // degrees, so the draw covers a full turn. With radius 0.1 and yaw 90 the offset becomes
        // (0.1, 0, 0), moving the target 0.1 along x.
        Vector3 v3End = new Vector3(0f, 0f, fReleaseHWidth);

        /// -180 ~ 180 RandomRadian을 구하고 그 값에 Quaternion의 Euler 를 곱해서 벡터상의 값에 회전을 준다.
        float fRandomRadian = UnityEngine.Random.Range(-180f, 180f);
        Quaternion quatRotValue = Quaternion.Euler(0f, fRandomRadian, 0f);
        v3End = quatRotValue * v3End;

        // A rotation about y keeps the offset in the x–z plane, so its z becomes the vertical
        // offset of the 2D target.
        Vector2 v2AdjustPitchPos = new Vector2(v2TargetPoint.x + v3End.x, v2TargetPoint.y + v3End.z);

        return (v2AdjustPitchPos);
    }

    /// <summary>
    /// Builds the player pitcher's ball. Records whether the release was bad, calls
    /// CalcPitcherStrength and the mission records, loads ball data with a fallback to the first
    /// entry, computes speed and throw force, maps pitch quality to force, builds and orients the
    /// spline, and finds the zero position. It relies on StartThrowMotion having set m_PitchPos and
    /// m_currBallTypeID first.
    /// </summary>
    void BuildAndCalcBall()
    {
        m_SceneState.isBadRelease = (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD) ? true : false;

        // Winning-shot mode uses the winning-shot strength adjustment and records a perfect ball
        // used; otherwise a perfect release is recorded as a perfect pitch.
        if (m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT)
        {
            m_PlayerPitcher.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW);
            LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.USED_PERFECTBALL, 1);
        }
        else
        {
            m_PlayerPitcher.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_THROW);
            if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
                LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_PERFECT_PITCH, 1);
        }

        m_BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData(m_currBallTypeID);
        if(m_BallData == null)
        {
            m_BallData = LEVEL_MANAGER.m_BallDataManager.Get1stBallData(out m_currBallTypeID);
        }

        #region Calc Pitcher Speed
        // 릴리즈값을 곱해서 볼스피드 구하기.
        m_fSecPrtMeter = GameRule.CalcBallSpeed(m_PlayerPitcher,
                                                 m_BallData,
                                                 m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(),
                                                 m_PitcherRelease,
                                                 out m_fThrowForce);
        #endregion

        #region Calc Ball Quality Force
        // The pitch-type stat is mapped from the 40–100 range onto 0–1, and Mathf.Lerp clamps that
        // value, so stats at or below 40 give the minimum force and stats at or above 100 give the
        // maximum.
        float fValue = (GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40) / (100 - 40);
        m_fBallQualityForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN),
                                         LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX),
                                         fValue);
        #endregion

        #region THSpline
        // 시작 위치 계산
        if(m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
            m_PitchPos = new Vector3(0f, 0.75f, 0f);

        // The spline's shape comes from the ball data and the computed quality, and rotation is
        // applied on top of it.
        m_Spline = Utility.BuildSplinePoint(m_BallData, GameRule.CalcBallQuality(m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID));
        m_Spline.SetApplyRotate(true);

        // The helper sits at the release point and looks at the target; its rotation orients the
        // spline, whose start is set to the same z.
        m_THPoint.transform.position = new Vector3(0f, 0.8f, 18.44f);
        m_THPoint.transform.LookAt(m_PitchPos);

        m_Spline.SetStartPos(new Vector3(0f, 0f, 18.44f));
        m_Spline.SetRotation(m_THPoint.transform.rotation);

        // 0 위치 계산
        m_PitchZeroPos = m_Spline.FindPosition(m_BallData.GetZeroPosTime(m_Spline.GetRatio()));
        #endregion

        // Shows the perfect-release marker for this pitch; DeactivePitcherReleaseState hides it
        // again.
        if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
        {
            m_PitcherReleaseState.SetActive(true);
        }
    }

	/// <summary>
	/// Builds the AI pitcher's ball in batter play: release grade from pitching time and runner
	/// count, pitch type and course from the pitcher's report, a target from course and control,
	/// then quality force, ball data, speed and spline as in BuildAndCalcBall. Unlike that method,
	/// there is no fallback when ball data is missing; the miss is only logged.
	/// </summary>
	void AIBuildAndCalcBall()
	{
        if (m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT)
        {
            m_PlayerPitcher.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW);
        }
        else
        {
            m_PlayerPitcher.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_THROW);
        }

        #region Calc Pitcher Release 
        int iBaseRunnerCount = m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerCount();
        float fPitchingTime = GameRule.BatterAI_GetPitchingTime(m_PlayerPitcher, (int)iBaseRunnerCount);
        m_PitcherRelease = GameRule.BatterAI_GetPitchTime(fPitchingTime);
        // The league-level adjustment is applied to the grade derived from timing and can replace
        // it.
        m_PitcherRelease = GameRule.BatterAI_GetPitchTimeLeagueLevel(m_PitcherRelease);
        #endregion

        #region Calc Ball Select By AI
        // The AI's pitch index is turned into a ball data id through the pitcher's card.
        int iPitchType = GameRule.BatterAI_GetPitchingBallType(m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID(), m_PlayerPitcher.GetCardBaseInfo());
        m_currBallTypeID = m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)iPitchType);
        Debug.Log(m_currBallTypeID);
        BPLAYER_COURSE ePitcherCourse = GameRule.BatterAI_GetPitcherCourse(m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID());
		#endregion

        #region Calc Pitcher Position
        // Target choice. The strike-hit tool fixes the target; a perfect release goes to the zone
        // centre; a centre course takes the course position and scatters it by release; a corner
        // course gets a control width and an inside/outside choice, a corner position from those,
        // and then the same release scatter.
        if (m_bStrikeHit)
        {
            m_PitchPos = new Vector3(0f, 1.0f, 0f);
        }
        else
        {
            if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
            {
                m_PitchPos = GameRule.GetStrikeZoneCenter();
            }
            else
            {
                // 가운데를 선택했을 경우 Control 영향 없이 가운데 계산
                if (ePitcherCourse == BPLAYER_COURSE.eBPC_C)
                {
                    m_PitchPos = GameRule.BatterAI_PitchingPosition(ePitcherCourse, m_PlayerPitcher.GetCardBaseInfo());
                    m_PitchPos = CalcPitchPosition(m_PitcherRelease, m_PitchPos);
                }
                else
                {
                    // width 계산
                    float fPitcherControlWidth = CalcPitcherControlWidth(m_PlayerPitcher);

                    // 인사이드 아웃사이드 투구 결정
                    AI_PITCHER_THROWPOS_TYPE eAIPitcherThrowPos = CalcPitcherThrowPosType(m_PlayerPitcher);

                    // 실제 투구 좌표값
                    m_PitchPos = GameRule.BatterAI_PitchingPositionByConner(ePitcherCourse, fPitcherControlWidth, m_PlayerPitcher.GetCardBaseInfo(), eAIPitcherThrowPos);

                    // 투구 릴리즈에 따라서 다시 계산
                    m_PitchPos = CalcPitchPosition(m_PitcherRelease, m_PitchPos);                    
                }
            }
        }

        #endregion

        #region Calc Ball Quality Force
        float fValue = (GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40) / (100 - 40);
        m_fBallQualityForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN),
                                         LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX),
                                         fValue);
        #endregion

        #region Calc Pitcher Speed
        // Ball data comes from the AI ball data manager here, not from the manager
        // BuildAndCalcBall uses.
        m_BallData = LEVEL_MANAGER.m_AIBallDataManager.GetBallData(m_currBallTypeID);
        if (m_BallData == null)
        {
            Debug.LogError("AIBuildAndCalcBall not find balldata id = " + m_currBallTypeID.ToString());
        }
        // 릴리즈값을 곱해서 볼스피드 구하기.
        m_fSecPrtMeter = GameRule.CalcBallSpeed(m_PlayerPitcher,
                                                 m_BallData,
                                                 m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(),
                                                 m_PitcherRelease,
                                                 out m_fThrowForce);
        #endregion

        float fBallQualityproperty = GameRule.CalcBallQuality(m_PlayerPitcher,
                                                          m_PlayerPitcher.m_AIPlayerData,
                                                          m_PitcherRelease,
                                                          m_currBallTypeID);
        m_Spline = Utility.BuildSplinePoint(m_BallData, fBallQualityproperty);
        m_Spline.SetApplyRotate(true);        

        m_THPoint.transform.position = new Vector3(0f, 0.8f, 18.44f);
        m_THPoint.transform.LookAt(m_PitchPos);

        // 시작위치
        m_Spline.SetStartPos(new Vector3(0f, 0f, 18.44f));
        m_Spline.SetRotation(m_THPoint.transform.rotation);

        m_PitchZeroPos = m_Spline.FindPosition(m_BallData.GetZeroPosTime(m_Spline.GetRatio()));

        if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
        {
            m_PitcherReleaseState.SetActive(true);
        }
    }

    /// <summary>
    /// Maps a 3x3 grid cell to a catch motion number. x index 0 gives 9, 6, 3 for y 0, 1, 2; x
    /// index 1 gives 8, 5, 2; x index 2 gives 7, 4, 1. Indexes outside 0..2 return 0, which matches
    /// no catch motion.
    /// </summary>
    int GetCatcherMotionNo( int xIndex, int yIndex )
    {
        switch( xIndex )
        {
            case 0:
			{
				switch( yIndex )
				{
					case 0: return 9;
					case 1: return 6;
					case 2: return 3;
				}
			}
            break;
            case 1:
			{
				switch( yIndex )
				{
					case 0: return 8;
					case 1: return 5;
					case 2: return 2;
				}
			}
            break;
            case 2:
			{
				switch( yIndex )
				{
					case 0: return 7;
					case 1: return 4;
					case 2: return 1;
				}
			}
            break;
        }
        return 0;
    }

    /// <summary>
    /// Picks the catcher's catch motion from where the ball arrives. The zone is widened by 1.4 in
    /// both directions and cut into thirds; the x cell comes from the offset from the left edge,
    /// the y cell from the offset to the centre height.
    /// </summary>
    public void SetCatcherMotion(Vector3 Pos)
    {
        float xWidth = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float yWidth = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float yHeight = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        // Centre height uses the unscaled values: yHeight plus half the y width.
        Vector2 vCenter = new Vector3(0f, yHeight + yWidth * 0.5f);
        xWidth *= 1.4f;
        yWidth *= 1.4f;

        float OneThirdXWidth = xWidth / 3.0f;
        float OneThirdYWidth = yWidth / 3.0f;

        float xOffset = Pos.x + xWidth * 0.5f;
        // The int cast truncates toward zero, so offsets up to one third past the left edge still
        // give 0, and the clamp below catches anything further out. Example: an x width of 0.5
        // becomes 0.7, a third is about 0.233, and a ball at x 0.1 gives an offset of 0.45 and
        // cell 1.
        int xIndex = (int)(xOffset / OneThirdXWidth);

        int yIndex = 0;

        #region Catcher Motion
        if (xIndex > 2)
        {
            xIndex = 2;
        }
        else if (xIndex < 0)
        {
            xIndex = 0;
        }

        float yOffset = Pos.y - vCenter.y;
        // More than half a third of the scaled height above the centre gives cell 2, more than
        // that below gives 0, and anything within gives 1. Example: a y width of 0.6 scales to
        // 0.84, half a third is 0.14, so a ball 0.2 above centre gets cell 2.
        if (yOffset > 0)
        {
            if (yOffset > OneThirdYWidth * 0.5f)
            {
                yIndex = 2;
            }
            else
            {
                yIndex = 1;
            }
        }
        else
        {
            if (Utility.FABS(yOffset) > OneThirdYWidth * 0.5f)
            {
                yIndex = 0;
            }
            else
            {
                yIndex = 1;
            }
        }

        // The chosen motion's completion chains through OnMotionComplete into the matching
        // follow-up motion.
        switch (GetCatcherMotionNo(xIndex, yIndex))
        {
            case 1:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA); break;
            case 2:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA); break;
            case 3:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA); break;
            case 4:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA); break;
            case 5:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA); break;
            case 6:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA); break;
            case 7:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA); break;
            case 8:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA); break;
            case 9:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA); break;
        }
        #endregion
    }

    /// <summary>
    /// First bunt gate for the AI batter; every rule must pass. Runners must be on base, strikes
    /// and outs must both be below 2, the batter must be outside lineup values 3 to 5, the inning
    /// past 5, the score gap under 3, and the pitcher's grade not below the batter's. Seventh
    /// inning, one out, one strike, a runner on first, lineup value 8, a 2 to 1 score and equal
    /// grades pass.
    /// </summary>
    private bool CalcAIBuntPossible1()
    {         

        AIPlayerManager aiPlayerManager = m_HDLSceneManager.GetAIPlayerManager();
        #region Run Out Count가 없으면 번트 불가능
        if (aiPlayerManager.m_BaseRunnerManager.IsEmptyBaseRunner() == true)
        {
            return (false);
        }
        #endregion

        #region Strike Count가 2이상이면 불가능
        if (m_HDLSceneManager.GetStrikeCount() >= 2)
        {
            return (false);
        }
        #endregion

        #region Out Count가 2이상이면 불가능
        if (m_HDLSceneManager.GetOutCount() >= 2)
        {
            return (false);
        }
        #endregion

        #region LineUp 순번과 Situation에 따른 체크.
        int iPlayWho = aiPlayerManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
        if (iPlayWho >= 3 && iPlayWho <= 5)
        {
            return (false);
        }

        if (m_HDLSceneManager.GetInning() <= 5)
        {
            return (false);
        }

        
        int iScore = Utility.ABS(m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint);
        if (iScore >= 3)
        {
            return (false);
        }
        #endregion

        #region 투수 타자 레이팅 비교.. 투수가 타자보다 높으면 무조건 번트시도.
        if (m_PlayerPitcher.GetCardBaseInfo().GetGrade() < m_PlayerBatter.GetCardBaseInfo().GetGrade())
        {
            return (false);
        }
        #endregion

        return (true);
    }

    /// <summary>
    /// 번트 가능성 체크 2절
    /// </summary>
    private bool CalcAIBuntPossible2()
    {
        bool bAIBuntPossible = false;

        #region 레이팅 차이
        if ((m_PlayerPitcher.GetCardBaseInfo().GetGrade() - m_PlayerBatter.GetCardBaseInfo().GetGrade()) >= 4)
        {
            bAIBuntPossible = true;
        }
        #endregion

        #region 컨택트+파워 체크.
        float fPlayerContact = 0.0f;

        // 투수와 반대로.. 왼쪽이면 왼쪽 컨택트
        if (m_PlayerPitcher.IsLeftDepender())
        {
            // Contact is taken from the side opposite to what IsLeftDepender reports.
            fPlayerContact = m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }
        else
        {
            fPlayerContact = m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }

        float fPlayerPower = m_PlayerBatter.m_AIPlayerData.BatterPower();

        // 60이하면 번트
        float fTotalValue = (fPlayerContact + fPlayerPower) * 0.5f;

        if (fTotalValue <= 60.0f)
        {
            bAIBuntPossible = true;
        }

        // 80이하면 번트 결과 보정
        if (fTotalValue <= 80.0f && m_HDLSceneManager.GetInning() >= 6)
        {
            int iScore = Utility.ABS(m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint);
            if (iScore <= 1 && m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetBaseRunnerCount() >= 1)
            {
                bAIBuntPossible = true;
            }
        }
        #endregion

        return (bAIBuntPossible);
    }

    /// <summary>
    /// Final AI bunt roll from the table, keyed by score gap (2 or more, or less), out count (0 or
    /// 1) and which of first, second and third are occupied. Other out counts, or empty bases,
    /// return false. Example: a gap of 1, no outs and a runner on first only uses cfBCase1_0Out1B.
    /// </summary>
    private bool CalcActiveBunt()
    {
        AIPlayerManager aiPlayerManager = m_HDLSceneManager.GetAIPlayerManager();

        bool[] bHasBase =new bool[3] {false,false,false};
        bHasBase[0] = aiPlayerManager.m_BaseRunnerManager.CheckRunnerInBase(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
        bHasBase[1] = aiPlayerManager.m_BaseRunnerManager.CheckRunnerInBase(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
        bHasBase[2] = aiPlayerManager.m_BaseRunnerManager.CheckRunnerInBase(AIBASE_PLAYER_ROLE.eABPR_3STBASE);

        int result = m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint;
        result = (result >= 0) ? result : (-result);

        if (result >= 2)   // 차이가 2 이상이면,
        {
            if(m_HDLSceneManager.GetOutCount() == 0)           // 아웃 카운터가 0
            {
                if (bHasBase[0] == true && bHasBase[1] == false && bHasBase[2] == false)            // 1루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out1B));
				}
				else if (bHasBase[0] == false && bHasBase[1] == true && bHasBase[2] == false)	   // 2루
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out2B));
				}
				else if (bHasBase[0] == false && bHasBase[1] == false && bHasBase[2] == true)	   // 3루
				{
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out3B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == true && bHasBase[2] == false)		// 1루,2루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out12B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == false && bHasBase[2] == true)		// 1루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out13B));
                }
                else if (bHasBase[0] == false && bHasBase[1] == true && bHasBase[2] == true)		// 2루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out23B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == true && bHasBase[2] == true)      // 1루,2루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_0Out123B));
                }
            }
			else if (m_HDLSceneManager.GetOutCount() == 1)		// 아웃 카운터가 1
			{
				if (bHasBase[0] == true && bHasBase[1] == false && bHasBase[2] == false)            // 1루
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out1B));
				}
				else if (bHasBase[0] == false && bHasBase[1] == true && bHasBase[2] == false)	   // 2루
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out2B));
				}
				else if (bHasBase[0] == false && bHasBase[1] == false && bHasBase[2] == true)	   // 3루
				{
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out3B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == true && bHasBase[2] == false)     // 1루,2루
				{
					return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out12B));
				}
                else if (bHasBase[0] == true && bHasBase[1] == false && bHasBase[2] == true)     // 1루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out13B));
                }
                else if (bHasBase[0] == false && bHasBase[1] == true && bHasBase[2] == true)     // 2루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out23B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == true && bHasBase[2] == true)      // 1루,2루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase2_1Out123B));
                }
            }
        }
        else   // 차이가 2보다 작으면,
        {
            if(m_HDLSceneManager.GetOutCount() == 0)			// 아웃 카운터가 0
            {
                if (bHasBase[0] == true && bHasBase[1] == false && bHasBase[2] == false)            // 1루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out1B));
                }
                else if (bHasBase[0] == false && bHasBase[1] == true && bHasBase[2] == false)	   // 2루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out2B));
                }
                else if (bHasBase[0] == false && bHasBase[1] == false && bHasBase[2] == true)	   // 3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out3B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == true && bHasBase[2] == false)     // 1루,2루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out12B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == false && bHasBase[2] == true)     // 1루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out13B));
                }
                else if (bHasBase[0] == false && bHasBase[1] == true && bHasBase[2] == true)     // 2루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out23B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == true && bHasBase[2] == true)      // 1루,2루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_0Out123B));
                }
            }
            else if(m_HDLSceneManager.GetOutCount() == 1)		// 아웃 카운터가 1
            {
                if (bHasBase[0] == true && bHasBase[1] == false && bHasBase[2] == false)            // 1루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out1B));
                }
                else if (bHasBase[0] == false && bHasBase[1] == true && bHasBase[2] == false)	   // 2루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out2B));
                }
                else if (bHasBase[0] == false && bHasBase[1] == false && bHasBase[2] == true)	   // 3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out3B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == true && bHasBase[2] == false)     // 1루,2루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out12B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == false && bHasBase[2] == true)     // 1루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out13B));
                }
                else if (bHasBase[0] == false && bHasBase[1] == true && bHasBase[2] == true)     // 2루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out23B));
                }
                else if (bHasBase[0] == true && bHasBase[1] == true && bHasBase[2] == true)      // 1루,2루,3루
                {
                    return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfBCase1_1Out123B));
                }
            }
        }

        return (false);
    }

    /// <summary>
    /// Sets up the AI batter's tracking in pitcher play. Speed comes from the batter's contact
    /// against the pitcher's throwing hand; the start is at yHeight plus half the y width; the
    /// current point is reset to the start; and the target is the ball's final position moved by a
    /// random offset of up to the release grade's focus value each way. A focus of 0.05 gives x and
    /// y offsets from -0.05 up to 0.05.
    /// </summary>
    private void CalcAIAutoTracking()
    {
        float fYWidth = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float fYHeight = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        float fContact = 0f;
        if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }
        else
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }

        m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed(fContact);
        m_AutoTrackingStartPos = new Vector3(0f, fYHeight + fYWidth * 0.5f, 0f);
        m_AutoTrackingCurrPos = m_AutoTrackingStartPos;

        // 자동 트래킹의 목표 위치계산..
        float fFocus = 0.0f;
        switch (GetCurPitchRelease())
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                fFocus = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_BAD);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                fFocus = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_NORMAL);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                fFocus = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_GOOD);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                fFocus = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_PERFECT);
                break;
        }
                
        float fRandomX = UnityEngine.Random.Range(0f, (fFocus * 2)) - fFocus;
        float fRandomY = UnityEngine.Random.Range(0f, (fFocus * 2)) - fFocus;
        Vector3 v3FocusPos = new Vector3(fRandomX, fRandomY,0f);

        m_AutoTrackingTargetPos = m_PitchFinalPos + v3FocusPos;
    }

    /// <summary>
    /// Returns the base whose runner the AI pitcher holds, or NONE when there is no target or the
    /// hold check fails; aiRunner comes from the search either way.
    /// </summary>
    private AIBASE_PLAYER_ROLE CalcAIPitcherRunnerHold(out AIPlayer aiRunner)
    {
        AIPlayerManager aiPlayerManager = m_HDLSceneManager.GetAIPlayerManager();

        AIBASE_PLAYER_ROLE eAIBPR = aiPlayerManager.FindRunnerHoldTarget(out aiRunner);
        if (eAIBPR != AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            if (aiPlayerManager.CalcExecuteAIRunnerHold(aiRunner) == true)
            {
                return(eAIBPR);
            }
        }

        return (AIBASE_PLAYER_ROLE.eABPR_NONE);
    }

    private void AIBuildBall()
	{
        AIBuildAndCalcBall();
    }

    /// <summary>
    /// The flag is cleared first, so a failed gate cannot leave the previous pitch's decision in
    /// place; only when both gates pass does the final roll in CalcActiveBunt set it.
    /// </summary>
    private void CalcAIBuntProcess()
    {
        m_bAIProcessBunt = false;

        // cond1) 최소한 번트 가능한 기준 체크
        if (CalcAIBuntPossible1() == false)
        {
            return;
        }

        // cond2) 번트 시도에 대한 종합적 체크.
        if (CalcAIBuntPossible2() == false)
        {
            return;
        }

        // 번트 가능 체크.. 최종적으로 번트를 선택했다고 가정..
        m_bAIProcessBunt = CalcActiveBunt();
    }

    /// <summary>
    /// Starts a pitch: commentary, catching player cleared, dead ball cleared, ball attached to the
    /// throwing hand. Batter play builds the AI pitcher's ball. Pitcher play takes the indicator
    /// position, scatters it by control and gauge, takes the predicted pitch type, builds the ball,
    /// sets the catcher's catch motion and the AI batter's tracking, and starts the AI bunt when
    /// one was decided. Finally the defense gets ready and the pitcher's throw motion starts; its
    /// completion reaches OnThrowByMotion.
    /// </summary>
    public void StartThrowMotion()
    {
        m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_PITCHING);
        m_HDLSceneManager.GetAIPlayerManager().SetCatchingPlayer(null);

        ClearDeadBallStatus();

        GlobalData.SetAttachBall2Hand(m_PlayerPitcher, GameRule.IsLeftThrow(m_PlayerPitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()));
        switch(m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                AIBuildBall();
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_bAIHit = false;

                // Only x and y of the indicator are kept; z is set to 0.
                m_PitchPos = m_SceneUI.GetPitchIndicatorPos();
                m_PitchPos.z = 0f;

                float fConVal = GameRule.GetPitcherControlValue((ushort)m_PlayerPitcher.m_AIPlayerData.PitcherControl());
                // The box widens with the gauge value: fConVal 0.1 and gauge 0.5 give 0.1 + 0.1 *
                // 2 * 0.5 = 0.2. Half the box is then subtracted from each draw, so the target
                // moves by up to 0.1 each way.
                float fControlValue = (fConVal + fConVal * 2 * m_PitchGaugeScaleValue);
                float fRandX = UnityEngine.Random.Range(0f, fControlValue);
                float fRandY = UnityEngine.Random.Range(0f, fControlValue);

                m_PitchPos.x += fRandX - (fControlValue / 2f);
                m_PitchPos.y += fRandY - (fControlValue / 2f);

                // The predicted pitch number becomes this pitch's type, and the prediction is
                // reset to -1 and 0 for the next pitch.
                m_currBallTypeID = m_HDLSceneManager.m_PrecdictNo;
                m_HDLSceneManager.m_PrecdictNo = -1;
                m_HDLSceneManager.m_PrecdictValue = 0;

                BuildAndCalcBall();

                // The spline's end is where the catcher receives the ball, so the catch motion is
                // chosen before the ball is thrown.
                SetCatcherMotion(m_Spline.FindPosition(1f));

                CalcAIAutoTracking();

                // m_bAIProcessBunt was set by CalcAIBuntProcess when the throw motion was
                // triggered.
                if(m_bAIProcessBunt == true)
                {
                    OnStartBuntAI();
                }
                break;
        }

        m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.StartDefenseReady();

        // THROW_2 with the bases empty, THROW_1 with runners on.
        if (m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner())
        {
            PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_THROW_2, false);
        }
        else
        {
            PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_THROW_1, false);
        }
    }

    public void UpdateBallPickerPosition(Vector3 Pos)
    {
    }

    /// <summary>
    /// Rebuilds the spline from the actual release position of the throw motion, using the ball
    /// data and quality of the current pitch and oriented toward m_PitchPos as in the first build.
    /// The zero position is taken at the ball data's fInTime here rather than at its zero-position
    /// time.
    /// </summary>
    private void BuildNewSpline(Vector3 v3ThrowPos)
    {
        m_Spline = null;

        m_Spline = Utility.BuildSplinePoint2(v3ThrowPos, m_BallData,GameRule.CalcBallQuality(m_PlayerPitcher,
                                                          m_PlayerPitcher.m_AIPlayerData,
                                                          m_PitcherRelease,
                                                          m_currBallTypeID));

        m_Spline.SetApplyRotate(true);

        m_THPoint.transform.position = new Vector3(0f, 0.8f, 18.44f);
        m_THPoint.transform.LookAt(m_PitchPos);

        m_Spline.SetStartPos(new Vector3(0f, 0f, 18.44f));
        m_Spline.SetRotation(m_THPoint.transform.rotation);

        m_PitchZeroPos = m_Spline.FindPosition(m_BallData.fInTime);
    }

    /// <summary>
    /// Dead-ball test on the current spline. The ball's x is sampled at 0.85 and 0.95 along the
    /// path. For a batter on the positive-x side either sample must lie between 0.48 and 0.98; for
    /// a batter on the other side, between -0.98 and -0.48. A sample at x 0.6 with the batter at
    /// positive x is a dead ball. The result replaces the previous flag.
    /// </summary>
    private void CheckDeadBallStatus2()
    {
        ClearDeadBallStatus();
        Vector3 v3BatterPos = m_PlayerBatter.GetGameObject().transform.position;        
        Vector3 v3BatterBoxInPos = m_Spline.FindPosition(0.85f);    // in line (50 : 50)
        Vector3 v3BatterBoxOutPos = m_Spline.FindPosition(0.95f);   // out line (100 :0)

        Debug.LogWarning("DeadBall Start = " + v3BatterBoxInPos + " , End = " + v3BatterBoxOutPos);
        
        bool bDeadBall = false;

        // 만약에 배터 박스가 1루쪽에 서있다면
        if (v3BatterPos.x > 0.0f)
        {
            if (v3BatterBoxInPos.x >= 0.48f && v3BatterBoxInPos.x <= 0.98f || 
                v3BatterBoxOutPos.x >= 0.48f && v3BatterBoxOutPos.x <= 0.98f)
            {
                bDeadBall = true;
            }
        }
        // 배터 박스가 3루쪽에 서있다면
        else
        {
            if (v3BatterBoxInPos.x <= -0.48f && v3BatterBoxInPos.x >= -0.98f ||
                v3BatterBoxOutPos.x <= -0.48f && v3BatterBoxOutPos.x >= -0.98f)
            {
                bDeadBall = true;
            }
        }

        m_bDeadBall = bDeadBall;
    }

    /// <summary>
    /// Timing input by release grade from the table; a grade without a case passes 1 to
    /// BatterAI_GetHitTiming.
    /// </summary>
    private void CalcAIHitTimming()
    {
        float fHitTiming = 1f;
        switch (m_PitcherRelease)
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                fHitTiming = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Timming_BAD);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                fHitTiming = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Timming_NORMAL);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                fHitTiming = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Timming_GOOD);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                fHitTiming = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Timming_PERFECT);
                break;
        }
        m_fAIHitTime = GameRule.BatterAI_GetHitTiming(fHitTiming);
    }

    /// <summary>
    /// Classifies the pitch by whether the ball's final position and the AI's tracking target are
    /// in the zone: both in is CASE1, ball in but target out is CASE2, ball out but target in is
    /// CASE3, both out is CASE4.
    /// </summary>
    private AI_HIT_CALC CalcAISwingCase()
    {
        bool bStrike = GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_AutoTrackingTargetPos);
        bool bBallStrike = GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos);

        if( bBallStrike && bStrike == true)
        {
            return AI_HIT_CALC.eAHC_CASE1;
        }
        else if(bBallStrike && bStrike == false)
        {
            return AI_HIT_CALC.eAHC_CASE2;
        }
        else if (((bBallStrike == false) && (bStrike == true)))
        {
            return AI_HIT_CALC.eAHC_CASE3;
        }
        else if (bBallStrike == false && bStrike == false)
        {
            return AI_HIT_CALC.eAHC_CASE4;
        }

        return AI_HIT_CALC.eAHC_CASE4;
    }

    /// <summary>
    /// AI swing roll. A bad release always swings. Normal, good and perfect releases look up the
    /// table by grade, strike group (0 or 1 strikes, or 2) and swing case. Anything else, including
    /// a strike count outside 0..2, leaves the flag false.
    /// </summary>
    private void CalcAISwing(AI_HIT_CALC aiHitCalcValue)
    {
        m_bAISwing = false;

        switch (m_PitcherRelease)
        {
            // 투구 릴리즈가 나쁘면 무조건 스윙.
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                m_bAISwing = true;
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                int strikeCount = m_HDLSceneManager.GetStrikeCount();
                
                // 스트라이크 기준 0, 1
                if (strikeCount == 0 || strikeCount == 1)
                {
                    switch (aiHitCalcValue)
                    {
                        case AI_HIT_CALC.eAHC_CASE1:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE1));
                            break;
                        case AI_HIT_CALC.eAHC_CASE2:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE2));
                            break;
                        case AI_HIT_CALC.eAHC_CASE3:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE3));
                            break;
                        case AI_HIT_CALC.eAHC_CASE4:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE4));
                            break;
                    }
                }
                // 스트라이크 기준 2
                else if (strikeCount == 2)
                {
                    switch (aiHitCalcValue)
                    {
                        case AI_HIT_CALC.eAHC_CASE1:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE1));
                            break;
                        case AI_HIT_CALC.eAHC_CASE2:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE2));
                            break;
                        case AI_HIT_CALC.eAHC_CASE3:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE3));
                            break;
                        case AI_HIT_CALC.eAHC_CASE4:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE4));
                            break;
                    }
                }
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
				int iStrikeCount = m_HDLSceneManager.GetStrikeCount();

                // 스트라이크 기준 0, 1
                if (iStrikeCount == 0 || iStrikeCount == 1)
                {
                    switch (aiHitCalcValue)
                    {
                        case AI_HIT_CALC.eAHC_CASE1:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE1));
                            break;
                        case AI_HIT_CALC.eAHC_CASE2:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE2));
                            break;
                        case AI_HIT_CALC.eAHC_CASE3:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE3));
                            break;
                        case AI_HIT_CALC.eAHC_CASE4:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE4));
                            break;
                    }
                }
                // 스트라이크 기준 2
                else if (iStrikeCount == 2)
                {
                    switch (aiHitCalcValue)
                    {
                        case AI_HIT_CALC.eAHC_CASE1:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE1));
                            break;
                        case AI_HIT_CALC.eAHC_CASE2:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE2));
                            break;
                        case AI_HIT_CALC.eAHC_CASE3:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE3));
                            break;
                        case AI_HIT_CALC.eAHC_CASE4:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE4));
                            break;
                    }
                }
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                int param = m_HDLSceneManager.GetStrikeCount();

                // 스트라이크 기준 0, 1
                if (param == 0 || param == 1)
                {
                    switch (aiHitCalcValue)
                    {
                        case AI_HIT_CALC.eAHC_CASE1:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE1));
                            break;
                        case AI_HIT_CALC.eAHC_CASE2:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE2));
                            break;
                        case AI_HIT_CALC.eAHC_CASE3:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE3));
                            break;
                        case AI_HIT_CALC.eAHC_CASE4:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE4));
                            break;
                    }
                }
                // 스트라이크 기준 2
                else if (param == 2)
                {
                    switch (aiHitCalcValue)
                    {
                        case AI_HIT_CALC.eAHC_CASE1:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE1));
                            break;
                        case AI_HIT_CALC.eAHC_CASE2:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE2));
                            break;
                        case AI_HIT_CALC.eAHC_CASE3:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE3));
                            break;
                        case AI_HIT_CALC.eAHC_CASE4:
                            m_bAISwing = Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE4));
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Runs when the pitcher's throw motion reaches the release. Resets the per-pitch flags,
    /// replaces any balls with a new thrown ball at the hand position, plays the powder effect on a
    /// perfect release, rebuilds the spline from that point, enters THROW, decides AI timing and
    /// swing, checks for a dead ball and counts the pitch.
    /// </summary>
    public void OnThrowByMotion(Vector3 pos)
    {
        m_bPitcherReturnCam = false;
        m_bStrikeOut = false;
        m_bStrikeOutInningChange = false;

        Debug.Log("OnThrowByMotion " + m_PitchFinalPos + ", bSwing = " + m_bAISwing + ", HitTiming = " + m_fAIHitTime);
        
        GlobalData.DestroyAllBall();

        Transform goTHPrefab = GlobalData.MakeTHPrefab();
        goTHPrefab.position = pos;
        GlobalData.SetPitcherThrowBall(goTHPrefab.gameObject);

        #region Pitcher Release Perfect일때 파우더 애니메이션.
        if (GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
        {
            if (m_HDLSceneManager != null)
            {
                BPLAYER_PITCHER_HAND ePitcher_Hand = m_PlayerPitcher.GetCardBaseInfo().GetPitcherHand();
                // Right-handed deliveries and any hand not listed use the first powder effect; the
                // four left-handed deliveries use the second. Each is hidden again by an Invoke
                // after one second.
                switch (ePitcher_Hand)
                {
                    case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                    case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                    case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                    default:
                        m_HDLSceneManager.m_Powder.SetActive(true);
                        m_HDLSceneManager.m_Powder.transform.position = pos;
                        m_HDLSceneManager.Invoke("DeactivePowder", 1);
                        break;
                    case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                    case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                    case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:                    
                    case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:
                        m_HDLSceneManager.m_Powder2.SetActive(true);
                        m_HDLSceneManager.m_Powder2.transform.position = pos;
                        m_HDLSceneManager.Invoke("DeactivePowder2", 1);
                        break;
                }
            }
        }
        #endregion

        // Physics를 계산하므로,
        BuildNewSpline(pos);

        // The spline has been rebuilt before this state change and before CheckDeadBallStatus2,
        // which samples that spline.
        m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_THROW);

        CalcAIHitTimming();

        // The swing case uses m_AutoTrackingTargetPos from CalcAIAutoTracking together with
        // m_PitchFinalPos.
        CalcAISwing(CalcAISwingCase());

        CheckDeadBallStatus2();

        // 던진 횟수 카운터
        m_HDLSceneManager.AddPitcherPitchingCount();
    }

    /// <summary>
    /// Spawns the HD ball only in state 11, CALC_PITCHING or TURN_END. It loads Game/HDBall from
    /// the game bundle at the origin, plays its throw animation, and keeps the new instance in
    /// m_HDBall.
    /// </summary>
    public void PlayHDAnmation()
    {
        if (m_SceneState.GetSceneState() == 11 ||
            m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING ||
            m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_TURN_END)
        {
            m_HDBall = GameObject.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HDBall"), Vector3.zero, Quaternion.identity) as GameObject;
            m_HDBall.name = "BALL_HD";
            m_HDBall.transform.position = Vector3.zero;
            m_HDBall.animation.Play("ball throw animation");
        }
    }

    public void PlayHDAnmation(float fInvokeTime)
    {
        m_HDLSceneManager.PlayHDAnmation(fInvokeTime);
    }

    /// <summary>
    /// Motion-completion dispatcher. It chains the pitcher's throw into OnThrowByMotion, turns a
    /// completed hit or bunt motion into contact, moves the catcher through catch, hold, release,
    /// throw and return motions, and drives the walk, dead-ball and home-run sequences forward.
    /// </summary>
    public void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) 
    {
        switch (motion)
        {
            // Bunt contact from the motion is resolved only in batter play; in pitcher play this
            // completion does nothing here.
            case PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT:
                if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
                {
                    OnBuntByMotion();
                }
                break;
            // Resolved in both play types.
            case PLAYER_MOTION_TYPE.ePMT_B_HIT:
                OnHitByMotion();
                break;
            case PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:
            case PLAYER_MOTION_TYPE.ePMT_B_BUNT_CANCLE:
            case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
            case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2:
                // After a miss or cancel, the next scene starts only in CALC_PITCHING and only for
                // the batter's own object; the batter returns to waiting either way.
                if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING)
                {
                    if (m_PlayerBatter.GetGameObject() == go)
                    {
                        m_HDLSceneManager.StartScene();
                    }
                }
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_WAIT, false);
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_2:
                {
                    // The ball leaves from the pitcher's hand dummy for the throwing hand, so the
                    // spline and the ball start where the hand is at release.
                    BipedLinker pBL = go.GetComponent<BipedLinker>();
                    GameObject pHDummy = null;
                    if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
                    {
                        pHDummy = pBL.FindBiped(MotionUtil.GetPitcherHDummy(true));
                    }
                    else
                    {
                        pHDummy = pBL.FindBiped(MotionUtil.GetPitcherHDummy(false));
                    }

                    OnThrowByMotion(pHDummy.transform.position);

                    PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_THROW_END, false);
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
                // Set in OnEnterThrowEnd when the at-bat goes on.
                if (m_bPitcherReturnCam)
                {
                    m_HDLSceneManager.StartScene();
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL:
                    // Only for the batter object during CALC_PITCHING: a random camera, the runner
                    // wait motion, then the walk itself.
                    if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING &&
                        m_PlayerBatter.GetGameObject() == go)
                    {
                        m_CameraManager.ActiveCamera(Utility.CheckRandomPer100(50f) ? eCameraType.eCT_3BASECAMERA : eCameraType.eCT_HOMERUN_RUN2);
                        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
                        m_HDLSceneManager.SetBaseOnBalls();
                    }                
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA:
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE:
                // The catcher throws the ball back only in state 11, and only when the pitch ended
                // neither in a strikeout nor in an inning-ending strikeout.
                if (m_SceneState.GetSceneState() == 11)
                {
                    if (m_bStrikeOut == false && m_bStrikeOutInningChange == false)
                    {
                        PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_1);
                    }
                }
                break;
            // The throw-back motion triggers the HD ball animation and then the return motion.
            case PLAYER_MOTION_TYPE.ePMT_C_THROW_1:
                m_HDLSceneManager.PlayHDAnmation();
                PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_RETURN_1);
                break;
			case PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1:
				// In state 25 the batter switches to the runner wait motion and the dead-ball
				// callback runs.
				if (m_SceneState.GetSceneState() == 25)
				{
                    m_CameraManager.ActiveCamera((Utility.CheckRandomPer100(50f) ? eCameraType.eCT_3BASECAMERA : eCameraType.eCT_HOMERUN_RUN2));
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
			        OnCallBackDeadBall();
				}
                break;
            case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN:
                // First leg of the home-run trot done: one of two cameras, then the next leg.
                if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE)
                {
                    if (Utility.CheckRandomPer100(50f))
                        m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN2);
                    else
                        m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN2_1);
                    m_PlayerBatter.InitAHomeRun1();
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1:
                // Last leg: the batter is placed at the origin facing +z with one of two home-in
                // motions and cameras, then the ball-dead callback ends the play.
                if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE)
                {
					if (Utility.CheckRandomPer100(50f))
					{
                        m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN2);
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN);
						m_PlayerBatter.SetPosition(Vector3.zero);
						m_PlayerBatter.LookAt(new Vector3(0, 0, 1), false);
					}
					else
					{
                        m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN1);
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1);
						m_PlayerBatter.SetPosition(Vector3.zero);
						m_PlayerBatter.LookAt(new Vector3(0, 0, 1), false);
					}
                    OnCallBackBallDead();
                }

                break;
        }
    }

    /// <summary>
    /// Per-frame work in order: game UI and scene state update, flight distance readout, AI bunt
    /// start, editor time and sound keys, the hand-play timer, and finally the camera manager.
    /// </summary>
    public void Update()
    {
        LEVEL_MANAGER.m_GameUIManager.Update();

        if (m_SceneState != null)
        {
            m_SceneState.Update();
        }

        bool bActiveCamera = false;
        switch (m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                bActiveCamera = m_CameraManager.GetCamera(eCameraType.eCT_BATTERCAMERA).enabled;
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                bActiveCamera = m_CameraManager.GetCamera(eCameraType.eCT_PITCHERCAMERA).enabled;
                break;
        }
        // Flight distance is shown only while the main camera for the play type is off and the hit
        // ball has not impacted. It is the ball's horizontal distance from the origin, so a ball
        // at (30, 10, 40) reads 50.
        if ((bActiveCamera == false) && (GlobalData.GetSMHitBall() != null))
        {
            BallPhysics3 ballPhysics = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
            if (ballPhysics.IsImpacted() == false)
            {
                Vector3 v3HitBallPos = GlobalData.GetSMHitBall().transform.position;
                float fFlyDist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.zero, new Vector3(v3HitBallPos.x, 0f, v3HitBallPos.z));
                m_SceneUI.UpdateFlyDist(fFlyDist);
            }        
        }

        #region Bunt기능. 투구볼이 지나가면, boot시킨다. 이후에 조금 있다가 충돌하도록..
        // Starts the bunt-hit motion once the pitched ball's distance from the point one unit
        // short of the throw distance exceeds the zone start less 3; with a zone start of 5, that
        // is any distance above 2. The flag is cleared so this happens once per bunt.
        if (m_bIsBuntStart)
        {
            if (GlobalData.GetPitcherThrowBall())
            {
                float fContactDistance = Utility.FABS(GlobalData.GetPitcherThrowBall().transform.position.z -
                                        (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

                float fZoneStart = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
                if (fContactDistance > fZoneStart - 3.0f)
                {
                    PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT, false);
                    m_bIsBuntStart = false;
                }
            }
        }
        #endregion

        #region 테스트용 시간감속조절용.
        // Editor-only keys: 1, 3 and 2 set the time scale to 0.01, 0.1 and 1, Space sets it to 0,
        // and F5 and F6 turn the sound system off and on.
        if (Application.isEditor)
        {
            if (Input.GetKeyUp(KeyCode.Alpha1))
            {
                Time.timeScale = 0.01f;
            }

            if (Input.GetKeyUp(KeyCode.Alpha3))
            {
                Time.timeScale = 0.1f;
            }

            if (Input.GetKeyUp(KeyCode.Alpha2))
            {
                Time.timeScale = 1.0f;
            }

            if (Input.GetKeyUp(KeyCode.Space))
            {
                Time.timeScale = 0.0f;
            }

            if (Input.GetKeyUp(KeyCode.F5))
            {
                GlobalData.GetIngameSoundMgr().SetActiveSoundSystem(false);
            }
            if (Input.GetKeyUp(KeyCode.F6))
            {
                GlobalData.GetIngameSoundMgr().SetActiveSoundSystem(true);
            }
        }
        #endregion

        // The timer resets to 60 rather than carrying the overshoot, so consecutive records are at
        // least a full minute apart.
        m_HandPlayStartTime -= Time.smoothDeltaTime;
        if (m_HandPlayStartTime < 0)
        {
            m_HandPlayStartTime = 60.0f;
            LEVEL_MANAGER.m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.S_HANDPLAY_TIME, 1);
        }

        m_CameraManager.Update();
    }

    public void OnHitActiveCamera()
    {
        ActiveBroadcastCamera();
        m_SceneUI.OnOffBatterGUI(false);
    }

    public void OnHitActiveHomeRunCamera()
    {
        ActiveHomeRunCamera();
        m_SceneUI.OnOffBatterGUI(false);
    }

    /// <summary>
    /// On the hit ball's impact: hides the ball indicator; plays the out sound for a bunt out; and
    /// for a ball that stayed in the park and is not foul, plays hit commentary when the catching
    /// player is an outfielder.
    /// </summary>
    public void OnHitballImpact()
    {
        m_SceneUI.SetActiveBallPosIndicator(false);

        BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
        if (ballPhysics != null)
        {
            if (m_HDLSceneManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
            {
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_OUT);
            }
            else
            {
                BALL_PHYSICS_STATUS hitStatus;
                if (ballPhysics.IsOverFence(out hitStatus) == false)
                {
                    if (m_HDLSceneManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
                    {
                        AIPLAYER_ROLE ePLAYER_ROLE = m_HDLSceneManager.GetAIPlayerManager().GetCatchingPlayer().GetAIRole();
						if (ePLAYER_ROLE == AIPLAYER_ROLE.eAPR_LFMAN || ePLAYER_ROLE == AIPLAYER_ROLE.eAPR_CFMAN || ePLAYER_ROLE == AIPLAYER_ROLE.eAPR_RFMAN)
						{
                            m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HIT);
						}
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only starts the swing motion; contact is worked out in OnHitByMotion when the motion
    /// completes. A pitch already swung at, or a batter whose last motion is already the hit
    /// motion, is ignored.
    /// </summary>
    public void OnHitButton()
    {
        if (m_SceneState.isHit)
        {
            return;
        }
        if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
        {
            return;
        }
        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HIT, false);
    }

    /// <summary>
    /// Resolves the player's bunt when the bunt-hit motion completes. There is no contact on a dead
    /// ball or on a pitch already resolved. With no pitched ball, a batter whose last motion is the
    /// bunt hit whiffs. Otherwise the pitch is marked as hit, and a ball outside the depth window
    /// or the contact box is a miss: a bunt out at two strikes, a whiff before that.
    /// </summary>
    public void OnBuntByMotion()
    {
        if(m_bDeadBall)
        {
            return;
        }

        if (m_SceneState.isHit)
        {
            return;
        }

        float fZoneStart = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
        float fZoneEnd = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

        if (GlobalData.GetPitcherThrowBall() == null)
        {
            if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT)
            {
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
            }

            return;
        }

        m_SceneState.isHit = true;
        Vector3 v3PitcherPosition = GlobalData.GetPitcherThrowBall().transform.position;

        // Depth of the ball from the point one unit short of the throw distance; the window runs
        // from the zone start to the zone end.
        float fContactDistance = Utility.FABS(v3PitcherPosition.z - 
                                (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

        if (fContactDistance < fZoneStart || fContactDistance > fZoneEnd)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);

            if(m_HDLSceneManager.GetStrikeCount() == 2)
            {
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
            }
            else
            { 
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
            }
            
            return;
        }

        Vector3 v3ImpactPos = v3PitcherPosition;
        float fContact = 0f;
        if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }
        else
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }

        // The contact box's size depends on the batter's contact against this pitcher's throwing
        // hand, and it is centred on the UI hit indicator.
        if (GameRule.CheckContactBoxExtInside(fContact, v3ImpactPos, m_SceneUI.GetHitIndicatorPosition()) == false)
        {
            if(m_HDLSceneManager.GetStrikeCount() == 2)
            {
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
            }
            else
            { 
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
            }

            return;
        }

        #region Calc HitAngle
        // 컨택트 존 안에 들어온 상태.. contact안에 있는 state값을 셋팅.
        float fOutlineRate = (fContactDistance - fZoneStart) / (fZoneEnd - fZoneStart);

        float fLHHitAngle = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(),
                                                                    v3ImpactPos,
                                                                    m_SceneUI.GetHitIndicatorPosition(), 
                                                                    fContact);

        // The ball's place in the depth window becomes a left-right offset: rate 0 at the zone
        // start and 1 at the end map to minus and plus the gauge degree. With start 1, end 2 and
        // depth 1.25 the rate is 0.25, and with 30 degrees the offset is 0.25 * 60 - 30 = -15.
        float fZoneOutVal = fOutlineRate * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2) -
                            LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);

        float fLRHitAngle = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(),
                                                                    v3ImpactPos,
                                                                    m_SceneUI.GetHitIndicatorPosition(),
                                                                    fContact);
        fLRHitAngle += fZoneOutVal;
        #endregion
        #region Calc HIT Power
        // The power stat's 40–100 range maps onto the hit-power range with clamping, and the
        // configured bunt factor scales the result before CalcHitPower.
        float fBatterValue = (m_PlayerBatter.m_AIPlayerData.BatterPower() - 40) / (100 - 40);
        float fHitForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN),
                                     LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX),
                                     fBatterValue);
        float fBuntPowerRefactor = fHitForce * LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BUNT_POWER_CALC);
        float fRealHitForce = GameRule.CalcHitPower(m_fThrowForce,
                                                   fBuntPowerRefactor,
                                                   m_fBallQualityForce,
                                                   m_PlayerBatter.GetCardBaseInfo(),
                                                   v3ImpactPos, 
                                                   m_SceneUI.GetHitIndicatorPosition(), 
                                                   fContact);
        float fHitForceRandom = fRealHitForce;
        #endregion

        // The thrown ball is replaced by the batted ball with the computed angles and force, and
        // the scene manager's OnHitActiveCamera runs 0.5 seconds later.
        GlobalData.DestroyPitcherThrowBall();
        GlobalData.MakeSMBall(v3ImpactPos, fLHHitAngle, fLRHitAngle, fHitForceRandom, m_HDLSceneManager);
        m_HDLSceneManager.Invoke("OnHitActiveCamera", 0.5f);

        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING, false);

        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_BUNT);
        GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_BUNT, 1);

        // Vibrates for 100 when vibration is on in the game config.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe == true)
        {
            UnityToApp.Viration(100);
        }
            
        m_HDLSceneManager.OnHitButton(m_PlayerBatter);

        m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BUNT);
    }

    /// <summary>
    /// AI version of the bunt resolution with the same checks and numbers, except that the contact
    /// box and angles are centred on m_AutoTrackingCurrPos, the no-ball test reads GetLastMotion
    /// against PLAYER_MOTION2.B_bunt_hit, and there is no bunt mission record or vibration.
    /// </summary>
    public void OnBuntByAI()
    {
        if (m_bDeadBall)
        {
            return;
        }

        if (m_SceneState.isHit)
        {
            return;
        }

        float fZoneStart = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
        float fZoneEnd = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);


        if (GlobalData.GetPitcherThrowBall() == null)
        {
            if (m_PlayerBatter.GetMotionEvent().GetLastMotion() == PLAYER_MOTION2.B_bunt_hit)
            {
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
            }
            return;
        }

        m_SceneState.isHit = true;
        Vector3 v3PitcherPosition = GlobalData.GetPitcherThrowBall().transform.position;

        float fContactDistance = Utility.FABS(v3PitcherPosition.z -
                                (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

        if (fContactDistance < fZoneStart || fContactDistance > fZoneEnd)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);
            if (m_HDLSceneManager.GetStrikeCount() == 2)
            {
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
            }
            else
            {
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
            }
            return;
        }

        Vector3 v3ImpactPos = v3PitcherPosition;        
        float fContact = 0f;
        if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }
        else
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }


        if (GameRule.CheckContactBoxExtInside(fContact, v3ImpactPos, m_AutoTrackingCurrPos) == false)
        {
            if(m_HDLSceneManager.GetStrikeCount() == 2)
            {
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
            }
            else
            {
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
            }
            return;
        }

        #region Calc HitAngle
        // 컨택트 존 안에 들어온 상태.. contact안에 있는 state값을 셋팅.
        float fOutlineRate = (fContactDistance - fZoneStart) / (fZoneEnd - fZoneStart);

        float fLHHitAngle = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(),
                                                                    v3ImpactPos,
                                                                    m_AutoTrackingCurrPos,
                                                                    fContact);

        float fZoneOutVal = fOutlineRate * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2) -
                            LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);

        float fLRHitAngle = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(),
                                                                    v3ImpactPos,
                                                                    m_AutoTrackingCurrPos,
                                                                    fContact);
        fLRHitAngle += fZoneOutVal;
        #endregion
        #region Calc HIT Power
        float fBatterValue = (m_PlayerBatter.m_AIPlayerData.BatterPower() - 40) / (100 - 40);
        float fHitForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN),
                                     LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX),
                                     fBatterValue);
        float fBuntPowerRefactor = fHitForce * LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BUNT_POWER_CALC);
        float fRealHitForce = GameRule.CalcHitPower(m_fThrowForce,
                                                    fBuntPowerRefactor,
                                                   m_fBallQualityForce,
                                                   m_PlayerBatter.GetCardBaseInfo(),
                                                   v3ImpactPos,
                                                   m_AutoTrackingCurrPos,
                                                   fContact);
        float fHitForceRandom = fRealHitForce;
        #endregion
        GlobalData.DestroyPitcherThrowBall();
        GlobalData.MakeSMBall(v3ImpactPos, fLHHitAngle, fLRHitAngle, fHitForceRandom, m_HDLSceneManager);
        m_HDLSceneManager.Invoke("OnHitActiveCamera", 0.5f);

        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING, false);

        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_BUNT);
        m_HDLSceneManager.OnHitButton(m_PlayerBatter);

        m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BUNT);
    }

    /// <summary>
    /// Picks the swing motion, camera, crowd sound and UI delay from the new ball's flight.
    /// bHomeRun is set only for a ball over the fence with zero-impact status, either past 130
    /// units or, below that, by a 30 percent roll. Fouls then get their own swing or tracking, and
    /// the UI function is invoked after the chosen delay.
    /// </summary>
    private void HitterPlayMotion(Vector3 impactPos, 
                                  bool bFoul,
                                  out bool bHomeRun)
    {
        // This function name is never changed below; the delay starts at 0.5 seconds and the
        // branches raise it to 1 or 2.
        string sUIScriptFunc = "OnHitActiveCamera";
        float fUIInvokeTime = 0.5f;
        bool bHomeRunCamera = false;
        PLAYER_MOTION_TYPE eSwingType = PLAYER_MOTION_TYPE.ePMT_B_SWING;
        BALL_PHYSICS_STATUS hitStatus = BALL_PHYSICS_STATUS.eBPS_NONE;

        // 연출을 치환.
        BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
        float fLHDegree = ballPhysics.GetLHDegree();
        float fLRDegree = ballPhysics.GetLRDegree();
        
        GAME_SOUND ePGA_Sound = GAME_SOUND.eGS_SPECTATOR_CROWD1;

        bHomeRun = false;
        if (ballPhysics.IsOverFence(out hitStatus))
        {
            if (hitStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
            {
                ePGA_Sound = GAME_SOUND.eGS_SPECTATOR_CROWD2;

                float dist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.zero, ballPhysics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
                // In this branch a landing 135 units from the origin gives the home-run swing, the
                // home-run camera and a 2 second delay.
                if (dist > 130f)
                {
                    fUIInvokeTime = 2f;
                    bHomeRunCamera = true;
                    bHomeRun = true;

                    eSwingType = PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
                }
                else
                {
                    // 70 percent power swing with a 1 second delay, 30 percent home-run swing and
                    // camera with 2 seconds.
                    if (Utility.CheckRandomPer100(70f))
                    {
                        fUIInvokeTime = 1f;
                        eSwingType = PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
                    }
                    else
                    {
                        fUIInvokeTime = 2f;
                        bHomeRunCamera = true;
                        bHomeRun = true;

                        eSwingType = PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
                    }
                }
            }
            else
            {
                // Over the fence but without zero-impact status: power swing, catcher shown, ball
                // tracking for left-right angles within 47 degrees of centre, otherwise a base
                // camera by side.
                fUIInvokeTime = 1f;
                eSwingType = PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;

                m_PlayerCatcher.GetGameObject().SetActive(true);
                m_PlayerCatcher.ApplyPJShadow();

                if (fLRDegree > -47f && fLRDegree < 47f)
                {
                    m_CameraManager.SetTraceBall(true);
                }
                else if (fLRDegree > 0)
                {
                    m_CameraManager.ActiveCamera(eCameraType.eCT_3BASECAMERA);
                }
                else
                {
                    m_CameraManager.ActiveCamera(eCameraType.eCT_1BASECAMERA);
                }
            }
        }
        else
        {
            // 컨택터 거리가 50M 이상이라면 파워히트 카메라를 출력
            if (UnityEngine.Vector3.Distance(UnityEngine.Vector3.zero, impactPos) > 50f)
            {
                fUIInvokeTime = 1f;
                eSwingType = PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;

                // In-park contact past 50 units: half the time ball tracking, half the time a base
                // camera with the catcher shown; either one happens only for a rising angle
                // between 4 and 30 degrees and a left-right angle within 47.
                if (Utility.CheckRandomPer100(50f))
                {
                    // 각도가 작을때 트레킹샷 카메라샷
                    if (fLHDegree > 4f && fLHDegree < 30f && fLRDegree > -47f && fLRDegree < 47f)
                    {
                        m_CameraManager.SetTraceBall(true);
                    }
                }
                else
                {
                    if (fLHDegree > 4f && fLHDegree < 30f && fLRDegree > -47f && fLRDegree < 47f)
                    {
                        // 파워히트 카메라 장전
                        m_PlayerCatcher.GetGameObject().SetActive(true);
                        m_PlayerCatcher.ApplyPJShadow();

                        if (fLRDegree > 0)
                        {
                            m_CameraManager.ActiveCamera(eCameraType.eCT_3BASECAMERA);
                        }
                        else
                        {
                            m_CameraManager.ActiveCamera(eCameraType.eCT_1BASECAMERA);
                        }
                    }
                }
            }
        }

        #region 파울볼 카메라
        if (bFoul)
        {
            // Fouls wider than 48 degrees turn on the state timer, use the foul swing and stop
            // tracking; narrower fouls are tracked.
            if (fLRDegree > 48f || fLRDegree < -48f)
            {
                m_SceneState.m_StateTimer.Active = true;
                eSwingType = PLAYER_MOTION_TYPE.ePMT_B_FOUL_SWING;
                m_CameraManager.SetTraceBall(false);
            }
            else
            {
                m_CameraManager.SetTraceBall(true);
            }
        }
        #endregion

        GlobalData.GetIngameSoundMgr().PlaySound(ePGA_Sound);

        if (bHomeRun)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_SP);
        }


        if (bHomeRunCamera)
        {
            ActiveHomeRunCamera();
        }

        // 안내 UI 출력
        m_HDLSceneManager.Invoke(sUIScriptFunc, fUIInvokeTime);

        // 연출 시작
        PlayHitterMotion(eSwingType, false);
    }

    /// <summary>
    /// First HOG roll, from the absolute score gap: 11 or more gives 70 percent, 8 to 10 gives 50,
    /// 5 to 7 gives 30, 4 gives 20, 2 or 3 gives 10, and a gap of 0 or 1 never passes. The gap is
    /// returned in DiffValue whatever the roll.
    /// </summary>
    private bool CalcHOGExecute(out int DiffValue)
    {
        // 현재 진행 중인 팀.
        int attackTeamPoint = 0;
        int defenceTeamPoint = 0;

        // 공격팀의 스코어
        TeamManager teamMgr = m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam;
        if (teamMgr.GetDugOutType() == TEAM_TYPE.eTM_AWAY)
        {
            attackTeamPoint = m_HDLSceneManager.m_AwayTeamPoint;
            defenceTeamPoint = m_HDLSceneManager.m_HomeTeamPoint;
        }
        else
        {
            attackTeamPoint = m_HDLSceneManager.m_HomeTeamPoint;
            defenceTeamPoint = m_HDLSceneManager.m_AwayTeamPoint;
        }

        DiffValue = Utility.ABS(attackTeamPoint - defenceTeamPoint);
        if (DiffValue >= 11)
        {
            if (Utility.CheckRandomPer100(70.0f))
            {
                return (true);
            }
        }
        else if (DiffValue < 11 && DiffValue >= 8)
        {
            if (Utility.CheckRandomPer100(50.0f))
            {
                return (true);
            }
        }
        else if (DiffValue < 8 && DiffValue >= 5)
        {
            if (Utility.CheckRandomPer100(30.0f))
            {
                return (true);
            }
        }
        else if (DiffValue < 5 && DiffValue >= 4)
        {
            if (Utility.CheckRandomPer100(20.0f))
            {
                return (true);
            }
        }
        else if (DiffValue < 4 && DiffValue >= 2)
        {
            if (Utility.CheckRandomPer100(10.0f))
            {
                return (true);
            }
        }

        return (false);
    }

    /// <summary>
    /// True only when the batting side leads; a tie gives false.
    /// </summary>
    private bool CalcIsWinTeam()
    {
        // 현재 진행 중인 팀.
        int attackTeamPoint = 0;
        int defenceTeamPoint = 0;

        // 공격팀의 스코어
        TeamManager teamMgr = m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam;
        if (teamMgr.GetDugOutType() == TEAM_TYPE.eTM_AWAY)
        {
            attackTeamPoint = m_HDLSceneManager.m_AwayTeamPoint;
            defenceTeamPoint = m_HDLSceneManager.m_HomeTeamPoint;
        }
        else
        {
            attackTeamPoint = m_HDLSceneManager.m_HomeTeamPoint;
            defenceTeamPoint = m_HDLSceneManager.m_AwayTeamPoint;
        }

        if ((attackTeamPoint - defenceTeamPoint) > 0)
        {
            return (true);
        }

        return (false);
    }

    /// <summary>
    /// Second HOG roll on the same gap: 70, 60, 50, 40 and 30 percent for the bands from 11 or more
    /// down to 2 or 3, with the same values in both bWin branches. Gaps under 2 give false.
    /// </summary>
    private bool CalcHODExecuteRate(int diffValue, bool bWin)
    {
        if (bWin == true)
        {
            if (diffValue >= 11)
            {
                return Utility.CheckRandomPer100(70.0f);
            }
            else if (diffValue < 11 && diffValue >= 8)
            {
                return Utility.CheckRandomPer100(60.0f);
            }
            else if (diffValue < 8 && diffValue >= 5)
            {
                return Utility.CheckRandomPer100(50.0f);
            }
            else if (diffValue < 5 && diffValue >= 4)
            {
                return Utility.CheckRandomPer100(40.0f);
            }
            else if (diffValue < 4 && diffValue >= 2)
            {
                return Utility.CheckRandomPer100(30.0f);
            }
        }
        else
        {
            if (diffValue >= 11)
            {
                return Utility.CheckRandomPer100(70.0f);
            }
            else if (diffValue < 11 && diffValue >= 8)
            {
                return Utility.CheckRandomPer100(60.0f);
            }
            else if (diffValue < 8 && diffValue >= 5)
            {
                return Utility.CheckRandomPer100(50.0f);
            }
            else if (diffValue < 5 && diffValue >= 4)
            {
                return Utility.CheckRandomPer100(40.0f);
            }
            else if (diffValue < 4 && diffValue >= 2)
            {
                return Utility.CheckRandomPer100(30.0f);
            }
        }

        return (false);
    }

    /// <summary>
    /// Scales the launch. Force above 350 is cut to 60 percent, and a rising angle above 5 up to 15
    /// is halved as well. From above 300 up to 350, angles below 60 grow by half and force drops to
    /// 80 percent. At 300 or less the angle decides: 30 up to 60 grows by 30 percent with 90
    /// percent force, 10 up to 30 shrinks to 70 percent with 80 percent force, otherwise force
    /// above 250 drops to 80 percent. Force 380 and angle 10 become 228 and 5; the left-right value
    /// passes through unchanged.
    /// </summary>
    private void CalcHOGAdjustHitPos(Vector3 v3HitPos, float fLRValue, float fLHValue, float fHitForce, out float fOLRValue, out float fOLHValue, out float fOHitforce)
    {
        if (fHitForce > 400f)
        {
            if (fLHValue > 15f)
            {
                fHitForce *= 0.6f;
            }
            else if (fLHValue <= 15f && fLHValue > 5f)
            {
                fLHValue *= 0.5f;
                fHitForce *= 0.6f;
            }
            else
            {
                fHitForce *= 0.6f;
            }
        }
        else if (fHitForce <= 400 && fHitForce > 350)
        {
            if (fLHValue > 15f)
            {
                fHitForce *= 0.6f;
            }
            else if (fLHValue <= 15f && fLHValue > 5f)
            {
                fLHValue *= 0.5f;
                fHitForce *= 0.6f;
            }
            else
            {
                fHitForce *= 0.6f;
            }
        }
        else if (fHitForce <= 350f && fHitForce > 300f)
        {
            if (fLHValue < 60f)
            {
                fLHValue *= 1.5f;
            }
            fHitForce *= 0.8f;
        }
        else if(fLHValue < 60f && fLHValue >= 30f)
        {
            fLHValue *= 1.3f;
            fHitForce *= 0.9f;
        }
        else if(fLHValue < 30f && fLHValue >= 10f)
        {
            fLHValue *= 0.7f;
            fHitForce *= 0.8f;
        }
        else if(fHitForce > 250f)
        {
            fHitForce *= 0.8f;
        }

        fOLRValue = fLRValue;
        fOLHValue = fLHValue;
        fOHitforce = fHitForce;
    }

    private float CalcHOG2AIHitFoul(AIPlayer aiPlayer, Vector3 v3HitPos)
    {
        Vector3 v3Bse1 = aiPlayer.GetAIManager().m_Base1st.transform.position;
        Vector2 v2BaseDir = new Vector2(v3Bse1.x, v3Bse1.z);
        Vector2 v2HitDir = new Vector2(v3HitPos.x, v3HitPos.z);

        return Utility.Vector2Angle(v2HitDir, v2BaseDir);
    }

    /// <summary>
    /// Positive-data rate and pick mode from the team's exercise game count. In the first game it
    /// is 50 percent in innings 1 and 2 with fixed-order picks, then 30 percent with random picks;
    /// in games 2 to 5 it is 20 percent random; any other count, including 0, gives 1 percent fixed
    /// order.
    /// </summary>
    private float CalcHOGRate(out bool bRandom)
    {
        float fRate = 0f;

        uint uExerciseCount = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_ExerciseGameCount;
        switch (uExerciseCount)
        {
            case 1:
                if (m_HDLSceneManager.GetInning() <= 2)
                {
                    fRate = 50f;
                    bRandom = false;
                }
                else
                {
                    fRate = 30f;
                    bRandom = true;
                }
                break;
            case 2:
            case 3:
            case 4:
            case 5:
                fRate = 20f;
                bRandom = true;
                break;
            default:
                fRate = 1f;
                bRandom = false;
                break;
        }

        return (fRate);
    }

    /// <summary>
    /// Resolves the player's swing when the hit motion completes. After the dead-ball and
    /// already-hit checks, the pitch is marked as hit. A swing with no pitched ball, outside the
    /// depth window or outside the contact box is a miss. Otherwise angles and force come from the
    /// contact, and the auto-hit tool, the HOG adjustment, the positive data and the HitPosSetting
    /// override may replace them before the batted ball is made and presented.
    /// </summary>
    public void OnHitByMotion()
    {
        if(m_bDeadBall)
        {
            return;
        }

        if (m_SceneState.isHit)
        {
            return;
        }

        float fZoneStart = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
        float fZoneEnd = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

        m_SceneState.isHit = true;
        // With no pitched ball left, only a batter whose last motion is the hit motion reacts: a
        // swing-out at two strikes, otherwise the first hut swing with the batter camera after 0.8
        // seconds, plus the swing-slow banner.
        if (GlobalData.GetPitcherThrowBall() == null)
        {
            if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
            {
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);

                if (m_HDLSceneManager.GetStrikeCount() == 2)
                {
                    float fRandVal = UnityEngine.Random.Range(0f, 2f);
                    if (fRandVal < 1f)
                    {
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
                    }
                    else
                    {
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
                    }
                }
                else
                {
                    PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
                    CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;
                    m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                }

                m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SWING_SLOW);
            }

            return;
        }

        Vector3 v3PitcherPosition = GlobalData.GetPitcherThrowBall().transform.position;

        float fContactDistance = Utility.FABS(v3PitcherPosition.z -
                                (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

        // Which hut swing plays depends on the ball's x and the batter's side.
        BALL_POS eHutSwingType = GameRule.GetHutSwingType(v3PitcherPosition.x, m_PlayerBatter.IsLeftHitter());
        // The auto-hit tool skips the depth window, so every swing reaches the contact box check.
        if (m_bAutoHit == false)
        {
            // Before the zone start the banner reads swing-fast, past the zone end swing-slow. At
            // two strikes the batter swings out; otherwise the hut swing for the ball's side plays
            // and the batter camera follows after 0.8 seconds.
            if (fContactDistance < fZoneStart || fContactDistance > fZoneEnd)
            {
                if (fContactDistance < fZoneStart)
                {
                    m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SWING_FAST);
                }
                else if (fContactDistance > fZoneEnd)
                {
                    m_SceneUI.SetActiveHitResult (true, HIT_RESULT_TYPE.eHRT_SWING_SLOW);
                }

                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);

                if (m_HDLSceneManager.GetStrikeCount() == 2)
                {
                    float fRandVal = UnityEngine.Random.Range(0f, 2f);
                    if (fRandVal < 1f)
                    {
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
                    }
                    else
                    {
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
                    }
                }
                else
                {
                    switch (eHutSwingType)
                    {
                        case BALL_POS.eBP_LEFT:
                            PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
                            CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;
                            m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            break;
                        case BALL_POS.eBP_CENTER:
                            PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);
                            CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3;
                            m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            break;
                        case BALL_POS.eBP_RIGHT:
                            PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);
                            CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2;
                            m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            break;
                    }
                }

                return;
            }
        }

        Vector3 v3ImpactPos = v3PitcherPosition;
        float fContact = 0f;
        if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }
        else
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }

        // Same miss handling as a depth miss, without a timing banner.
        if (GameRule.CheckContactBoxExtInside(fContact, v3ImpactPos, m_SceneUI.GetHitIndicatorPosition()) == false)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);

            if (m_HDLSceneManager.GetStrikeCount() == 2)
            {
                float fRandVal = UnityEngine.Random.Range(0f, 2f);
                if (fRandVal < 1f)
                {
                    PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
                }
                else
                {
                    PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
                }
            }
            else
            {
                switch (eHutSwingType)
                {
                    case BALL_POS.eBP_LEFT:
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
                        CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;
                        m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                        break;
                    case BALL_POS.eBP_CENTER:
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);
                        CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3;
                        m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                        break;
                    case BALL_POS.eBP_RIGHT:
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);
                        CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2;
                        m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                        break;
                }
            }
            return;
        }

        #region Calc HitAngle
        // 컨택트 존 안에 들어온 상태.. contact안에 있는 state값을 셋팅.
        float fOutlineRate = (fContactDistance - fZoneStart) / (fZoneEnd - fZoneStart);


        float fLHHitAngle = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(),
                                                                    v3ImpactPos,
                                                                    m_SceneUI.GetHitIndicatorPosition(), 
                                                                    fContact);

        float fZoneOutVal = fOutlineRate * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2) -
                            LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);

        float fLRHitAngle = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(),
                                                                    v3ImpactPos,
                                                                    m_SceneUI.GetHitIndicatorPosition(),
                                                                    fContact);
        // The depth offset is mirrored for left-handed batters: an offset of -15 adds 15 for a
        // left-handed batter and subtracts 15 for a right-handed one.
        if (m_PlayerBatter.IsLeftHitter())
        {
            fLRHitAngle -= fZoneOutVal;
        }
        else
        {
            fLRHitAngle += fZoneOutVal;
        }
        #endregion
        #region Calc HIT Power
        // Same power mapping as the bunt, without the bunt factor.
        float fBatterValue = (m_PlayerBatter.m_AIPlayerData.BatterPower() - 40) / (100 - 40);
        float fHitForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN),
                                     LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX),
                                     fBatterValue);
        float fRealHitForce = GameRule.CalcHitPower(m_fThrowForce,
                                                   fHitForce,
                                                   m_fBallQualityForce,
                                                   m_PlayerBatter.GetCardBaseInfo(),
                                                   v3ImpactPos,
                                                   m_SceneUI.GetHitIndicatorPosition(), 
                                                   fContact);
        float fHitForceRandom = fRealHitForce;
        #endregion

        #region Auto Hit HomeRun, TripleHit
        // The auto-hit tool swaps in one of two fixed launches, chosen by the auto home run tool.
        if (m_bAutoHit == true)
        {
            if (m_bAutoHomeRun)
            {
                v3ImpactPos = new Vector3(-0.03123012f, 0.6875462f, -0.2907887f);
                fLHHitAngle = 45.451347f;
                fLRHitAngle = 22.01583f;
                fHitForceRandom = 500.8414f;
            }
            else
            {
                // 2루타
                v3ImpactPos = new Vector3(0.07483925f, 0.8780769f, 0.3108788f);
                fLHHitAngle = 35.54259f;
                fLRHitAngle = 14.93537f;
                fHitForceRandom = 308.1758f;
            }
        }
        #endregion

        #region Calc HOG
        // The HOG adjustment needs both rolls to pass; the adjusted angles and force then replace
        // the computed ones.
        int iHitRate = 0;
        if (CalcHOGExecute(out iHitRate))
        {
            bool bWinTeam = CalcIsWinTeam();
            if (CalcHODExecuteRate(iHitRate, bWinTeam))
            {
                float fOLHValue = fLHHitAngle;
                float fOLRValue = fLRHitAngle;
                float fOHitForce = fHitForceRandom;
                CalcHOGAdjustHitPos(v3ImpactPos, fLRHitAngle, fLHHitAngle, fHitForceRandom, out fOLRValue, out fOLHValue, out fOHitForce);
                fLHHitAngle = fOLHValue;
                fLRHitAngle = fOLRValue;
                fHitForceRandom = fOHitForce;

                Debug.LogError(" PLAYER HOG Execute...");
            }
        }

        bool bHogPositiveExecute = false;
        float fHogPositiveValue = 0f;
        bool bRandom = false;
        // Positive data applies only outside league and network battle modes. The flag first
        // records that the mode allows it, and is then reused to record whether an entry was
        // applied.
        if (GlobalData.g_bLeagueMode == false &&
            GlobalData.g_bNetworkBattleMode == false)
        {
            bHogPositiveExecute = true;
            fHogPositiveValue = CalcHOGRate(out bRandom);
        }

        if (bHogPositiveExecute)
        {
            bHogPositiveExecute = false;
            if (Utility.CheckRandomPer100(fHogPositiveValue))
            {
                HOG_POSITIVE_DATA HOGPositiveData;
                // Random mode draws any remaining entry; fixed mode takes the first fair entry,
                // then a defense catch, then a sliding catch.
                if (bRandom)
                {
                    if (GetRandomHOGPositiveDataPlayer(out HOGPositiveData))
                    {
                        fLHHitAngle = HOGPositiveData.fLHValue;
                        fLRHitAngle = HOGPositiveData.fLRValue;
                        fHitForceRandom = HOGPositiveData.fHitForce;
                        bHogPositiveExecute = true;
                    }
                }
                else
                {

                    if (FindHOGPositiveDataPlayer(HOG_POSITIVE_TYPE.eHPT_FAIR, out HOGPositiveData))
                    {
                        fLHHitAngle = HOGPositiveData.fLHValue;
                        fLRHitAngle = HOGPositiveData.fLRValue;
                        fHitForceRandom = HOGPositiveData.fHitForce;
                        bHogPositiveExecute = true;
                    }
                    else if (FindHOGPositiveDataPlayer(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, out HOGPositiveData))
                    {
                        fLHHitAngle = HOGPositiveData.fLHValue;
                        fLRHitAngle = HOGPositiveData.fLRValue;
                        fHitForceRandom = HOGPositiveData.fHitForce;
                        bHogPositiveExecute = true;
                    }
                    else if (FindHOGPositiveDataPlayer(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, out HOGPositiveData))
                    {
                        fLHHitAngle = HOGPositiveData.fLHValue;
                        fLRHitAngle = HOGPositiveData.fLRValue;
                        fHitForceRandom = HOGPositiveData.fHitForce;
                        bHogPositiveExecute = true;
                    }
                }
            }

            // With no entry applied, a batter at lineup values 4 to 6 with runners on gets a
            // second roll at the same rate for a home-run entry.
            if (bHogPositiveExecute == false)
            {
                int iIndex = m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
                if (iIndex >= 4 && iIndex <= 6)
                {
                    if (m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetBaseRunnerCount() > 0)
                    {
                        if (Utility.CheckRandomPer100(fHogPositiveValue))
                        {
                            HOG_POSITIVE_DATA HOGPositiveData;
                            if (FindHOGPositiveDataPlayer(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, out HOGPositiveData))
                            {
                                fLHHitAngle = HOGPositiveData.fLHValue;
                                fLRHitAngle = HOGPositiveData.fLRValue;
                                fHitForceRandom = HOGPositiveData.fHitForce;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        // The scene manager's hit position setting overrides everything above with its own angles
        // and force and a fixed contact point.
        if (m_HDLSceneManager.HitPosSetting)
        {
            v3ImpactPos = new Vector3(0.06956874f, 0.8812063f, 1.263092f);
            fLHHitAngle = m_HDLSceneManager.HitPos_LH;
            fLRHitAngle = m_HDLSceneManager.HitPos_LR;
            fHitForceRandom = m_HDLSceneManager.HitPos_POS;
        }
            
        GlobalData.DestroyPitcherThrowBall();
        GlobalData.MakeSMBall(v3ImpactPos, fLHHitAngle, fLRHitAngle, fHitForceRandom, m_HDLSceneManager);

        // Writes the final launch values to the report log when UnityToApp.IsCheetVersion returns
        // true.
        if (UnityToApp.IsCheetVersion())
        {
            string s = string.Format("OnHitByMotion SMBall Info HitPos = new Vector3({0}f,{1}f,{2}f); fLHValue = {3}f; fLRValue = {4}f; fHitForceRandom = {5}f; ",
                                     v3ImpactPos.x, v3ImpactPos.y, v3ImpactPos.z, fLHHitAngle, fLRHitAngle, fHitForceRandom);
            LEVEL_MANAGER.ReportLogFile(s);
        }

        // The new ball's physics exist after MakeSMBall, so its zero-impact point and the foul
        // check describe this hit.
        Vector3 impactPos = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        bool bFoul = GameRule.CheckFoulBall();
        bool bHomeRun = false;
        HitterPlayMotion(impactPos, bFoul, out bHomeRun);

        if (bHomeRun)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT1);
        }
        else
        {
            // Hit sound: a home run uses the first sound; otherwise contact inside the inner box
            // gives the first sound in guess mode or the second sound in other modes, and contact
            // only in the extended box gives the third.
            if (GameRule.CheckContactBoxInside(fContact, v3ImpactPos, m_SceneUI.GetHitIndicatorPosition()) == true)
            {
                if (m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS)
                {
                    GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT1);
                }
                else
                {
                    GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT2);
                }
            }
            else
            {
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT3);
            }
        }

        // When vibration is on, it lasts 500 for a home run and 200 otherwise.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe == true)
        {
            if (bHomeRun)
            {
                UnityToApp.Viration(500);
            }
            else
            {
                UnityToApp.Viration(200);
            }
        }

        m_HDLSceneManager.OnHitButton(m_PlayerBatter);
    }

    /// <summary>
    /// AI batter's swing. Returns false with no contact on a dead ball, on a second call for the
    /// same pitch, or when the swing roll said no. Otherwise it marks the pitch as hit and works
    /// like OnHitByMotion, centred on m_AutoTrackingCurrPos, without the depth-window check or the
    /// left-hand mirroring. A ball outside the contact box gives a whiff and false; contact returns
    /// true.
    /// </summary>
    public bool OnHitAI()
    {
        if (m_bDeadBall)
        {
            return (false);
        }

        if (m_bAIHit)
        {
            return (false);
        }

        if (m_bAISwing == false)
        {
            return (false);
        }
        
        m_bAIHit = true;

        float fZoneStart = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
        float fZoneEnd = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

        m_SceneState.isHit = true;

        Vector3 v3PitcherPosition = GlobalData.GetPitcherThrowBall().transform.position;
        float fContactDistance = Utility.FABS(v3PitcherPosition.z -
                                (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

        Vector3 v3ImpactPos = v3PitcherPosition;
        BALL_POS eHutSwingType = GameRule.GetHutSwingType(v3PitcherPosition.x, m_PlayerBatter.IsLeftHitter());

        float fContact = 0f;
        if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }
        else
        {
            fContact = m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }

        // Misses go through DoHutswing, which neither sets CURRENT_BATTER_MOTION nor schedules the
        // batter camera.
        if (GameRule.CheckContactBoxExtInside(fContact, v3ImpactPos, m_AutoTrackingCurrPos) == false)
        {
            DoHutswing(eHutSwingType);
            return (false);
        }

        #region Calc HitAngle
        // 컨택트 존 안에 들어온 상태.. contact안에 있는 state값을 셋팅.
        float fOutlineRate = (fContactDistance - fZoneStart) / (fZoneEnd - fZoneStart);


        float fLHHitAngle = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(),
                                                                    v3ImpactPos,
                                                                    m_AutoTrackingCurrPos, 
                                                                    fContact);

        float fZoneOutVal = fOutlineRate * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2) -
                            LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);

        float fLRHitAngle = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(),
                                                                    v3ImpactPos,
                                                                    m_AutoTrackingCurrPos,
                                                                    fContact) + fZoneOutVal;
        #endregion
        #region Calc HIT Power
        float fBatterValue = (m_PlayerBatter.m_AIPlayerData.BatterPower() - 40) / (100 - 40);
        float fHitForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN),
                                     LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX),
                                     fBatterValue);
        float fRealHitForce = GameRule.CalcHitPower(m_fThrowForce,
                                                   fHitForce,
                                                   m_fBallQualityForce,
                                                  m_PlayerBatter.GetCardBaseInfo(),
                                                  v3ImpactPos,
                                                  m_AutoTrackingCurrPos, 
                                                  fContact);
        float fHitForceRandom = fRealHitForce;
        #endregion
        
        #region Calc HOG
        int iHitRate = 0;
        if (CalcHOGExecute(out iHitRate))
        {
            bool bWinTeam = CalcIsWinTeam();
            if (CalcHODExecuteRate(iHitRate, bWinTeam))
            {
                float fOLHValue = fLHHitAngle;
                float fOLRValue = fLRHitAngle;
                float fOHitForce = fHitForceRandom;
                CalcHOGAdjustHitPos(v3ImpactPos, fLRHitAngle, fLHHitAngle, fHitForceRandom, out fOLRValue, out fOLHValue, out fOHitForce);
                fLHHitAngle = fOLHValue;
                fLRHitAngle = fOLRValue;
                fHitForceRandom = fOHitForce;

                Debug.LogError("HOG ExeCute...........");
            }
        }

        
        bool bHogPositiveExecute = false;
        float fHogPositiveValue = 0f;
        bool bRandom = false;
        if (GlobalData.g_bLeagueMode == false &&
            GlobalData.g_bNetworkBattleMode == false)
        {
            bHogPositiveExecute = true;
            fHogPositiveValue = CalcHOGRate(out bRandom);
        }

        if (bHogPositiveExecute)
        {
            bHogPositiveExecute = false;
            if (Utility.CheckRandomPer100(fHogPositiveValue))
            {
                HOG_POSITIVE_DATA HOGPositiveData;
                if (bRandom)
                {
                    if (GetRandomHOGPositiveDataAI(out HOGPositiveData))
                    {
                        fLHHitAngle = HOGPositiveData.fLHValue;
                        fLRHitAngle = HOGPositiveData.fLRValue;
                        fHitForceRandom = HOGPositiveData.fHitForce;
                        bHogPositiveExecute = true;
                    }
                }
                else
                {

                    // In fixed mode the AI list is tried in the order foul, defense catch, sliding
                    // catch.
                    if (FindHOGPositiveDataAI(HOG_POSITIVE_TYPE.eHPT_FOUL, out HOGPositiveData))
                    {
                        fLHHitAngle = HOGPositiveData.fLHValue;
                        fLRHitAngle = HOGPositiveData.fLRValue;
                        fHitForceRandom = HOGPositiveData.fHitForce;
                        bHogPositiveExecute = true;
                    }
                    else if (FindHOGPositiveDataAI(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, out HOGPositiveData))
                    {
                        fLHHitAngle = HOGPositiveData.fLHValue;
                        fLRHitAngle = HOGPositiveData.fLRValue;
                        fHitForceRandom = HOGPositiveData.fHitForce;
                        bHogPositiveExecute = true;
                    }
                    else if (FindHOGPositiveDataAI(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, out HOGPositiveData))
                    {
                        fLHHitAngle = HOGPositiveData.fLHValue;
                        fLRHitAngle = HOGPositiveData.fLRValue;
                        fHitForceRandom = HOGPositiveData.fHitForce;
                        bHogPositiveExecute = true;
                    }
                }
            }

            // With no entry applied and a runner on first, a second roll at the same rate can
            // apply a double-out entry.
            if (bHogPositiveExecute == false)
            {
                AIBaseRunnerManager aiBaseRunnerManager = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager;
                AIPlayer aiBaseRunner = aiBaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                if (aiBaseRunner != null)
                {
                    if (Utility.CheckRandomPer100(fHogPositiveValue))
                    {
                        HOG_POSITIVE_DATA HOGPositiveData;
                        if (FindHOGPositiveDataAI(HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT, out HOGPositiveData))
                        {
                            fLHHitAngle = HOGPositiveData.fLHValue;
                            fLRHitAngle = HOGPositiveData.fLRValue;
                            fHitForceRandom = HOGPositiveData.fHitForce;
                        }
                    }
                }
            }
        }
        #endregion

        #region Code Hit
        // The AI code hit tool replaces the launch with fixed values after all other adjustments.
        if (GetAICodeHit())
        {
            v3ImpactPos = new Vector3(0.1213962f, 0.7457165f, 0.1165085f);
            fLHHitAngle = -9.06187f;
            fLRHitAngle = -20.13906f;
            fHitForceRandom = 415.162f;
        }
        #endregion

        GlobalData.DestroyPitcherThrowBall();
        GlobalData.MakeSMBall(v3ImpactPos, fLHHitAngle, fLRHitAngle, fHitForceRandom, m_HDLSceneManager);

        // When the check returns true, the report log also records the runners and the batter's
        // name.
        if (UnityToApp.IsCheetVersion())
        {
            string s1 = string.Format("OnHitByAI SMBall Info HitPos = new Vector3({0}f,{1}f,{2}f); fLHValue = {3}f; fLRValue = {4}f; fHitForceRandom = {5}f; ",
                                     v3ImpactPos.x, v3ImpactPos.y, v3ImpactPos.z, fLHHitAngle, fLRHitAngle, fHitForceRandom);
            LEVEL_MANAGER.ReportLogFile(s1);

            string s2 = string.Format("1Base Runner : {0}, 2Base Runner : {1}, 3Base Runner : {2}, Batter : {3}",
                        m_HDLSceneManager.GetRunnerName(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER),
                        m_HDLSceneManager.GetRunnerName(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER),
                        m_HDLSceneManager.GetRunnerName(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER),
                        m_PlayerBatter.GetCardBaseInfo().GetName());
            LEVEL_MANAGER.ReportLogFile(s2);
        }

        Vector3 impactPos = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        bool bFoul = GameRule.CheckFoulBall();
        bool bHomeRun = false;
        HitterPlayMotion(impactPos, bFoul, out bHomeRun);

        if (bHomeRun)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT1);
        }
        else
        {
            if (GameRule.CheckContactBoxInside(fContact, v3ImpactPos, m_AutoTrackingCurrPos) == true)
            {
                if (m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS)
                {
                    GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT1);
                }
                else
                {
                    GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT2);
                }
            }
            else
            {
                GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT3);
            }
        }

        // The batting area is shown after the AI's contact.
        m_SceneUI.SetActiveBattingArea(true);
        m_HDLSceneManager.OnHitButton(m_PlayerBatter);

        return (true);
    }

    /// <summary>
    /// bCross chooses a cross-fade instead of an immediate play.
    /// </summary>
    public void PlayPitcherMotion(PLAYER_MOTION_TYPE MotionType, bool bCross)
    {
        if (bCross)
        {
            m_PlayerPitcher.CrossFadeAnimation(MotionType);
        }
        else
        {
            m_PlayerPitcher.PlayAnimation(MotionType);
        }
    }

    void PlayCatcherMotion(PLAYER_MOTION_TYPE MotionType)
    {
        m_PlayerCatcher.PlayAnimation(MotionType);
    }

    /// <summary>
    /// bQueue chooses queuing after the current motion instead of an immediate play.
    /// </summary>
    public void PlayHitterMotion(PLAYER_MOTION_TYPE MotionType, bool bQueue)
    {
        if (bQueue)
        {
            m_PlayerBatter.QueueAnimation(MotionType);
        }
        else
        {
            m_PlayerBatter.PlayAnimation(MotionType);
        }
    }

    /// <summary>
    /// Same choice for the catcher; the one-argument overload plays the motion immediately.
    /// </summary>
    void PlayCatcherMotion(PLAYER_MOTION_TYPE MotionType, bool bQueue)
    {
        if (bQueue)
        {
            m_PlayerCatcher.QueueAnimation(MotionType);
        }
        else
        {
            m_PlayerCatcher.PlayAnimation(MotionType);
        }
    }

    public bool GetAutoHit()
    {
        return (m_bAutoHit);
    }

    public bool GetStrikeHit()
    {
        return (m_bStrikeHit);
    }

    public void OnHoldButton(AIBASE_PLAYER_ROLE aiBase)
    {
        m_HDLSceneManager.ActiveHold(aiBase);
    }

    public void OnThrowButton(AIBASE_PLAYER_ROLE aiBase)
    {
        m_HDLSceneManager.ActiveThrow(aiBase);
    }

    /// <summary>
    /// Run orders toggle steals during STEAL_BASE and send runners during USER_CONTROL_WAIT; in
    /// other states they are ignored.
    /// </summary>
    public void OnRunButton(AI_BASE_RUNNING aiBase)
    {
        if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_STEAL_BASE)
        {
            m_HDLSceneManager.SelectStealToggle(aiBase);
        }
        else if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
        {
            m_HDLSceneManager.ActiveRun(aiBase);
        }
    }

    /// <summary>
    /// Back-run orders act only in USER_CONTROL_WAIT, as do the two all-runner orders below.
    /// </summary>
    public void OnBackRunButton(AI_BASE_RUNNING aiBase)
    {
        if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
        {
            m_HDLSceneManager.ActiveBackRun(aiBase);
        }
    }

    public void OnAllNextBaseRunButton()
    {
        if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
        {
            m_HDLSceneManager.ActiveAllNextBaseRun();
        }
    }

    public void OnAllBackBaseRunButton()
    {
        if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
        {
            m_HDLSceneManager.ActiveAllBackBaseRun();
        }
    }

    /// <summary>
    /// Flips the auto-hit tool read in OnHitByMotion.
    /// </summary>
    public void TOOLToggleAutoHit()
    {
        m_bAutoHit = !m_bAutoHit;
    }

    /// <summary>
    /// Flips the AI code-hit tool that OnHitAI reads through GetAICodeHit.
    /// </summary>
    public void TOOLToggleAICodeHit()
    {
        m_bAICodeHit = !m_bAICodeHit;
    }

    public void TOOLToggleAutoHomeRun()
    {
        m_bAutoHomeRun = !m_bAutoHomeRun;
    }

    public bool GetAutoHomeRun()
    {
        return (m_bAutoHomeRun);
    }

    public bool GetAICodeHit()
    {
        return (m_bAICodeHit);
    }
    /// <summary>
    /// Flips the strike-hit tool read in AIBuildAndCalcBall.
    /// </summary>
    public void TOOLToggleStrikeHit()
    {
		m_bStrikeHit = !m_bStrikeHit;
    }

    /// <summary>
    /// Draws the current pitch spline in the editor once one has been built.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (m_Spline != null)
        {
            m_Spline.OnDrawGizmos();            
        }
    }

    /// <summary>
    /// Shared AI miss: swing sound, then a random swing-out at two strikes or the hut swing for the
    /// ball's side, and finally the batting area is shown.
    /// </summary>
    private void DoHutswing(BALL_POS hutSwingType)
    {
        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);

        if (m_HDLSceneManager.GetStrikeCount() == 2)
        {
            float fRandVal = UnityEngine.Random.Range(0f, 2f);
            if (fRandVal < 1f)
            {
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
            }
            else
            {
                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
            }
        }
        else
        {
            switch (hutSwingType)
            {
                case BALL_POS.eBP_LEFT:
                    PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
                    break;
                case BALL_POS.eBP_CENTER:
                    PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);
                    break;
                case BALL_POS.eBP_RIGHT:
                    PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);
                    break;
            }
        }
        m_SceneUI.SetActiveBattingArea(true);
    }

    public void DestroyHDBall()
    {
        m_HDLSceneManager.DestroyHDBall();
    }

    /// <summary>
    /// Arms the AI bunt unless the pitch is already resolved; Update starts the bunt-hit motion
    /// when the ball is near.
    /// </summary>
    public void OnStartBuntAI()
    {
        if (m_SceneState.isHit)
        {
            return;
        }

        m_bIsBuntStart = true;
        m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_BUNT);
        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_START, false);
    }

    /// <summary>
    /// Cancels an armed AI bunt and returns the hitter mode to none.
    /// </summary>
    public void OffBuntAI()
    {
        m_bIsBuntStart = false;
        m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_CANCLE, false);
    }

    public void OnUIEvent(GameObject go)
    {
    }

    /// <summary>
    /// Base button, ignored during the home-run scene. Batter play turns second, third and home
    /// into run orders, and first has no run order here. Pitcher play during THROWTIMING holds a
    /// runner only when one is on the chosen base and never for home; in any other state the button
    /// throws to that base.
    /// </summary>
    public void OnBaseButton(AIBASE_PLAYER_ROLE aiBase)
    {
        bool bRightSelected = true;
        if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE)
        {
            return;
        }

        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            switch (aiBase)
            {
                case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                    OnRunButton(AI_BASE_RUNNING.eABR_TO_2B);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                    OnRunButton(AI_BASE_RUNNING.eABR_TO_3B);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_HOME:
                    OnRunButton(AI_BASE_RUNNING.eABR_TO_HOME);
                    break;
            }
        }
        else if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_THROWTIMING)
        {
            if (aiBase != AIBASE_PLAYER_ROLE.eABPR_HOME)
            {
                AIPlayer aiRunner = null;
                switch (aiBase)
                {
                    case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                        aiRunner = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                        break;
                    case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                        aiRunner = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
                        break;
                    case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                        aiRunner = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
                        break;
                }

                if (aiRunner == null)
                {
                    bRightSelected = false;
                }

                if (bRightSelected)
                {
                    OnHoldButton(aiBase);
                }
            }
        }
        else
        {
            OnThrowButton(aiBase);
        }
    }

    /// <summary>
    /// Return buttons send runners back to first, second or third, only in batter play and not
    /// during the home-run scene; OnBackRunButton then acts only in USER_CONTROL_WAIT.
    /// </summary>
    public void OnReturnBaseButton(AIBASE_PLAYER_ROLE aiBase)
    {
        if (m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE)
        {
            return;
        }

        if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            switch (aiBase)
            {
                case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                    OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_1B);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                    OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_2B);
                    break;
                case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                    OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_3B);
                    break;
            }
        }
    }

    public void OnInningChangeDelay()
    {
    }
}

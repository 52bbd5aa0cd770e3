/*
 * Runs a single-player batting mini-game in which the player's batter faces a pitcher and scores
 * by hit distance until five outs. Start registers this object and the ball prefabs with
 * GlobalData, then Initialize builds the UI layers, the pitcher and the scene state, and shows the
 * lineup. OnStart or Update adds the chosen batter, and releasing the right stick starts the
 * throw. Motion-complete callbacks then spawn the pitched ball, and a completed hit motion runs
 * OnHitByMotion, which decides a miss or spawns the hit ball. OnReport uses ball physics reports
 * to update distance, total, combo and outs, and five outs pause play and invoke OnResult, which
 * saves the best score, records missions and sends the result packet.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HitLocalSceneManager : MonoBehaviourExtend
{
    /// <summary>
    /// Guards Initialize so its setup body runs once even if Start is entered again.
    /// </summary>
    protected bool m_bInit = false;
    [HideInInspector]
    public HitLocalSceneUI m_SceneUI = null;
    /// <summary>
    /// One entry per HOMERUNMODE_UI_LAYER value, filled by name in Initialize; SetUICameraLayerMask
    /// activates one entry and hides the rest.
    /// </summary>
    GameObject[] m_UILayer = null;
    /// <summary>
    /// Pitch type id chosen in StartThrowMotion; it selects the ball data, the ball quality and the
    /// spline for the current pitch.
    /// </summary>
    int m_currBallTypeID = 0;
    public Transform m_THPrefabBall = null;
    public Transform m_SMPrefabBall = null;

    public Camera m_MainCamera = null;
    public BSplineMover[] m_CameraSplineMover = null;

    [HideInInspector]
    public HitLocalSceneState m_SceneState = null;

    public AIPlayer m_PlayerPitcher = null;
    public AIPlayer m_PlayerBatter = null;
    BPLAYER_COURSE m_pRBCourse;
    /// <summary>
    /// Aim point of the pitch: set to the strike zone centre and then shifted by the spline's
    /// deviation in StartThrowMotion; THPoint looks at it.
    /// </summary>
    public Vector3 m_PitchPos = Vector3.zero;
    /// <summary>
    /// Point tested by IsBallInStrikeZone against the configured strike zone.
    /// </summary>
    public Vector3 m_PitchFinalPos = Vector3.zero;
    /// <summary>
    /// Spline position at the ball data's zero-position time, recomputed each time a spline is
    /// built.
    /// </summary>
    public Vector3 m_PitchHalfPos = Vector3.zero;
    public Vector3 m_PitchZeroPos = Vector3.zero;

    /// <summary>
    /// Main camera pose for a right-handed batter, or when there is no batter yet; ActiveMainCamera
    /// applies it.
    /// </summary>
    public Vector3 m_mainCameraPos = new Vector3(0.315f, 0.9737f, -4.161f);
    public Vector3 m_mainCameraAngle = new Vector3(0.098f, 355.25f, 0);
    /// <summary>
    /// Main camera pose used when the current batter hits left-handed.
    /// </summary>
    public Vector3 m_mainCameraLeftPos = new Vector3(-0.2145808f, 0.9733561f, -4.257716f);
    public Vector3 m_mainCameraLeftAngle = new Vector3(359.902f, 3.297f, -0.0006660447f);

    [HideInInspector]
    public float m_fSecPrtMeter = 0.0f;

    [HideInInspector]
    public Spline m_Spline = null;

    [HideInInspector]
    public s_LevelManager LEVEL_MANAGER = null;
    [HideInInspector]
    public s_NetManager NETMANAGER;

    /// <summary>
    /// Helper transform placed at the release point and turned toward m_PitchPos; its rotation
    /// orients each pitch spline.
    /// </summary>
    GameObject m_THPoint = null;

    /// <summary>
    /// Throw force returned through the out parameter of CalcBallSpeed and later passed into
    /// CalcHitPower.
    /// </summary>
    float m_fThrowForce = 0.0f;
    /// <summary>
    /// Interpolated in StartThrowMotion from the pitch's speed stat and passed into CalcHitPower.
    /// </summary>
    float m_fBallQualityForce = 0.0f;

    /// <summary>
    /// Value -1 means no pitch position yet; SetThrowMotion fills it only in that case, and
    /// InitPredict resets it.
    /// </summary>
    int m_PrecdictNo = -1;

    public float m_fAutoTrackingSpeed;
    public Vector3 m_AutoTrackingStartPos = Vector3.zero;
    public Vector3 m_AutoTrackingTargetPos = Vector3.zero;

    /// <summary>
    /// Horizontal distance from the origin to the hit ball, updated in Update until first impact
    /// and reset on every throw.
    /// </summary>
    float m_fCurScore = 0.0f;
    /// <summary>
    /// Running score for the session; hits add m_fCurScore, and homeruns also add a combo bonus.
    /// </summary>
    float m_fTotalScore = 0.0f;

    /// <summary>
    /// Outs so far; the UI shows 5 minus this value, and reaching 5 ends the session.
    /// </summary>
    int m_nOutCount = 0;
    /// <summary>
    /// Consecutive homeruns; any fair non-homer hit or foul resets it to zero.
    /// </summary>
    int m_nComboCount = 0;
    /// <summary>
    /// Counters reported by OnResult; ReInitScore zeroes them all together with the score.
    /// </summary>
    int m_nHomerunCount = 0;
    int m_nMaxComboCount = 0;
    int m_nMaxDistance = 0;

    /// <summary>
    /// Team used when the stored team uid is 0; a value of 0 here falls back to team 1.
    /// </summary>
    public Byte m_myTeam = 0;

    List<int> m_EquipList = new List<int>();

    AIPlayerManager m_AIPlayerManager = null;
    DirtyManager m_DirtyManager = null;

    /// <summary>
    /// Set by OnHitButton while the stick is held for a swing and cleared on every release, so the
    /// release that ends a swing press does not also skip the flying ball.
    /// </summary>
    bool m_bButtonSwing = false;

    /// <summary>
    /// While true, stick input, swing presses, scene state updates and distance tracking are
    /// ignored; the UI manager still updates.
    /// </summary>
    bool m_bPause = false;

    /// <summary>
    /// Ball data for the current pitch type, fetched in StartThrowMotion and reused by
    /// BuildNewSpline.
    /// </summary>
    BALLDATA m_BallData;

    /// <summary>
    /// Layer last activated through SetUICameraLayerMask; restart and batter reselect act only when
    /// it is the result or menu layer.
    /// </summary>
    HOMERUNMODE_UI_LAYER m_CurUILayer;

    /// <summary>
    /// Release timing of the current pitch; a missed release forces pitch index 0 and feeds speed
    /// and quality calculations.
    /// </summary>
    BPLAYER_PITCH_RELEASE m_PitcherRelease;

    // Stadium Resource
    GameObject m_LightRay;
    /// <summary>
    /// Stadium dressing objects, looked up by name and hidden during Initialize.
    /// </summary>
    GameObject m_GalleryHome;
    GameObject m_GalleryAway;
    GameObject m_DugoutHome;
    GameObject m_DugoutAway;
    GameObject m_OT_OutSide;

    // Loading
    string m_BatterMotion;
    /// <summary>
    /// Update adds the selected batter only once both loading flags are true, and clears them first
    /// so that happens once per load.
    /// </summary>
    bool m_bStartLoading = false;
    bool m_bEndLoading = false;
    /// <summary>
    /// Selected lineup index: 0 to 8 picks a starting batter, 9 to 13 a substitute (sub index =
    /// value minus 9).
    /// </summary>
    int m_nBatterIndex = 0;

    //----------------------------------------------------------------------------------------------------------
    public override int GetClassType()
    { return (int)CLASS_TYPE.CT_HITLOCALSCENE; }

    /// <summary>
    /// Clears the global game manager registration made in Start and Initialize.
    /// </summary>
    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    public override void SceneChangeSetting()
    {
    }

    // Use this for initialization
    void Start()
    {
        //---------------------------------------------------------------------
        GlobalData.CreateBallCacheManager();
        // The ball cache and both ball prefabs go to GlobalData before anything else, since throws
        // and hits later create their balls through GlobalData.
        GlobalData.SetSMPrefab(m_SMPrefabBall);
        GlobalData.SetTHPrefab(m_THPrefabBall);
        GlobalData.SetGameManager(this);
        //---------------------------------------------------------------------

        m_THPoint = GameObject.Find("THPoint");

        GameObject obj = GameObject.Find("UICamera");
        GlobalData.SetCurrentUICamera(obj);

        // Runs after the globals and the UI camera are registered, since Initialize builds UI and
        // players that use them.
        Initialize();
    }

    // Attack StadiumData
    void AttackStadiumResource()
    {
        // Add StadiumMesh
        m_LightRay = GameObject.Find("LIGHT_RAY");
        // Each named object must exist, because DisableStadiumResource calls SetActive on all six
        // without null checks.
        m_GalleryHome = GameObject.Find("GALLERY_HOME");
        m_GalleryAway = GameObject.Find("GALLERY_AWAY");
        m_DugoutHome = GameObject.Find("DUGOUT_HOME");
        m_DugoutAway = GameObject.Find("DUGOUT_AWAY");
        m_OT_OutSide = GameObject.Find("OT_OUTSIDE");
    }

    // Disable StadiumData
    void DisableStadiumResource()
    {
        // Called right after AttackStadiumResource in Initialize, so these stadium parts start
        // hidden.
        m_LightRay.SetActive(false);
        m_GalleryHome.SetActive(false);
        m_GalleryAway.SetActive(false);
        m_DugoutHome.SetActive(false);
        m_DugoutAway.SetActive(false);
        m_OT_OutSide.SetActive(false);
    }

    /// <summary>
    /// Returns true at once when already attached; otherwise looks up NetManager (whose absence
    /// does not change the result) and returns true only when a LevelManager object is found.
    /// </summary>
    bool AttachingLevelManager()
    {
        if(LEVEL_MANAGER != null)
        { return true; }

        GameObject obj = GameObject.Find("NetManager");
        if(obj)
        {
            NETMANAGER = obj.GetComponent<s_NetManager>();
        }

        obj = GameObject.Find("LevelManager");
        if (obj)
        {
            LEVEL_MANAGER = obj.GetComponent<s_LevelManager>();

            return true;
        }

        return false;
    }

    void OnEnable()
    {
        // 1 / 0.8 = 1.25, so the scene runs 25% faster than real time while enabled; OnDisable
        // restores 1.0.
        Time.timeScale = 1 / 0.8f;
    }

    void OnDisable()
    {
        // Releases the ball cache created in Start when the scene object is disabled.
        GlobalData.DestroyBallCacheManager();
        Time.timeScale = 1.0f;
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    public int GetCurrBallTypeID()
    { return m_currBallTypeID; }

    /// <summary>
    /// Uses the batter's contact rating against the pitcher's throwing hand (BatterContactL for a
    /// left-handed pitcher), the same choice OnHitByMotion makes.
    /// </summary>
    public void RepositionBattingArea()
    {
        float batterContactRate = 0.0f;
        if(m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
        { batterContactRate = m_PlayerBatter.m_AIPlayerData.BatterContactL(); }
        else
        { batterContactRate = m_PlayerBatter.m_AIPlayerData.BatterContactR(); }

        m_SceneUI.RepositionBattingArea(batterContactRate);
    }

    /// <summary>
    /// Forces the next SetThrowMotion to recompute the default pitch position.
    /// </summary>
    public void InitPredict()
    {
        m_PrecdictNo = -1;
    }

    /// <summary>
    /// Passes the pitcher's card info so the UI can fill its predict group.
    /// </summary>
    public void ApplyPlayerDataToPredictGroup()
    {
        m_SceneUI.ApplyPlayerDataToPredictGroup(m_PlayerPitcher.GetCardBaseInfo());
    }

    /// <summary>
    /// Resolves the team and its home ground, loads the stadium bundle, prepares the ground and
    /// card data, then creates the pitcher from the first equipped pitcher slot. Returns false when
    /// the team or ground record is missing.
    /// </summary>
    bool AddPitcher()
    {
        // A team uid of 0 counts as unset: it takes m_myTeam, or 1 when m_myTeam is also 0; for
        // example, m_myTeam 3 gives uid 3.
        if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == 0)
        {
            if(m_myTeam == 0)
            { LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = 1; }
            else
            { LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = m_myTeam; }
        }

        uint Team = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

        BTeamTBL teamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam teamInfo = null;

        // Team lookup must succeed, since the home ground id comes from the team record.
        if (!teamTBL.FindFromTBL(Team, out teamInfo))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + Team);
            return false;
        }

        BCommonGroundTBL groundTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        if (groundTBL == null)
        {
            Debug.LogError("groundTBL ID not Exist!! ID : " + Team);
        }

        BCommonGround ground = null;
        if (!groundTBL.FindFromTBL(teamInfo.m_HomeGround, out ground))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + Team);
            return false;
        }

        // The asset path is "Stadium/Stadium" + g_groundFileName + "/" + resource, while the
        // bundle name uses only the last path part; g_groundFileName "X/Y" gives bundle
        // "AssetBundle_Stadium_Y".
        string assetName = string.Format("Stadium/" + "Stadium" + GlobalData.g_groundFileName + "/{0}", ground.m_Resource);
        AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Stadium_" + System.IO.Path.GetFileName(GlobalData.g_groundFileName),
                                                assetName,
                                                true);

        // The dirty manager is set up from the same ground record whose stadium was just loaded.
        InitializeDirtyManager(ground);
        SetStadiumAD();

        // Loads default team cards when none are loaded, so the pitcher slot lookup below has
        // data.
        if (!GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
        {
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData((byte)Team);
        }

        BPlayerCardBaseInfo pitcherInfo = new BPlayerCardBaseInfo();
        PlayerCard tempPitcherCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0);
        pitcherInfo.initialize(tempPitcherCard.GetCardID());

        m_PlayerPitcher = GameRule.CreateAIPlayer(GameRule.GetUniformID(true), tempPitcherCard, pitcherInfo);

        // The simulation data built from the same card replaces the player's data before
        // BuildAIPlayer and Initialize run.
        AISimulationPlayer playerSimulationData = new AISimulationPlayer();
        playerSimulationData.Init();

        PlayerCard card = tempPitcherCard;
        playerSimulationData.SetPlayerCardInfo(card, true);

        m_PlayerPitcher.m_AIPlayerData = playerSimulationData;

        GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerPitcher, AIPLAYER_ROLE.eAPR_PITCHER, GameRule.GetUniformID(true));
        m_PlayerPitcher.Initialize(m_AIPlayerManager);
        // The pitcher stands on the z axis at 18.44 and faces the origin, where the batter is
        // placed.
        m_PlayerPitcher.SetPosition(new Vector3(0.0f, 0.0f, 18.44f));

        m_PlayerPitcher.LookAt(Vector3.zero, false);
        m_PlayerPitcher.ApplyPJShadow();
        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);

        return true;
    }

    /// <summary>
    /// Builds the batter in lineup slot Number; the same number indexes both the starting batter id
    /// list and the equipped batter slots.
    /// </summary>
    bool AddBatter(BATTER_LINEUP Number)
    {
        uint Team = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

        // Get Team Info
        BTeamTBL teamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam teamInfo = null;

        if (!teamTBL.FindFromTBL(Team, out teamInfo))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + Team);
            return false;
        }

        // Get Player Info
        uint[] starting = null;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out starting);

        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        // Slot 0 to 8 maps straight into the starting id array.
        info.initialize(starting[(int)Number]);

        if (!GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
        {
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
        }

        // Equipped batter slot Number matches the starting list position used for the base info
        // above.
        PlayerCard tempCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (int)Number);
        m_PlayerBatter = GameRule.CreateAIPlayer(GameRule.GetUniformID(true), tempCard, info);

        // AISimulation Data Build
        AISimulationPlayer playerSimulationData = new AISimulationPlayer();
        playerSimulationData.Init();

        PlayerCard card = tempCard;
        playerSimulationData.SetPlayerCardInfo(card, true);

        m_PlayerBatter.m_AIPlayerData = playerSimulationData;
        // AISimulation Data Build

        GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerBatter, AIPLAYER_ROLE.eAPR_HITTER, GameRule.GetUniformID(true));
        m_PlayerBatter.Initialize(m_AIPlayerManager);

        // Left-handed hitters stand at x = +0.73 and right-handed at x = -0.73, on opposite sides
        // of x = 0.
        if(m_PlayerBatter.IsLeftHitter())
        { m_PlayerBatter.SetPosition(new Vector3(0.73f, 0, 0)); }
        else
        { m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0, 0)); }

        // Batters get a different shadow call than the pitcher's ApplyPJShadow.
        m_PlayerBatter.ApplyRTPJShadow();
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);

        return true;
    }

    /// <summary>
    /// Builds substitute batter Number, which must be 0 to 4; any other value returns false before
    /// any lookup.
    /// </summary>
    bool AddSubBatter(int Number)
    {
        if (Number < 0 || Number >= 5) return false;

        uint Team = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

        // Get Team Info
        BTeamTBL teamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam teamInfo = null;

        if (!teamTBL.FindFromTBL(Team, out teamInfo))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + Team);
            return false;
        }

        // Get Player Info
        uint[] starting = null;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetSubBatterList(out starting);

        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        info.initialize(starting[Number]);

        // Substitute slots follow the nine starters, so sub 0 is equipped slot 9 and sub 4 is slot
        // 13.
        PlayerCard tempCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9 + Number);
        m_PlayerBatter = GameRule.CreateAIPlayer(GameRule.GetUniformID(true), tempCard, info);

        // AISimulation Data Build
        AISimulationPlayer playerSimulationData = new AISimulationPlayer();
        playerSimulationData.Init();

        PlayerCard card = tempCard;
        playerSimulationData.SetPlayerCardInfo(card, true);

        m_PlayerBatter.m_AIPlayerData = playerSimulationData;
        // AISimulation Data Build

        GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerBatter, AIPLAYER_ROLE.eAPR_HITTER, GameRule.GetUniformID(true));
        m_PlayerBatter.Initialize(m_AIPlayerManager);

        if (m_PlayerBatter.IsLeftHitter())
        { m_PlayerBatter.SetPosition(new Vector3(0.73f, 0, 0)); }
        else
        { m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0, 0)); }

        m_PlayerBatter.ApplyRTPJShadow();
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);

        return true;
    }

    /// <summary>
    /// Setup order matters: the level manager is attached before anything reads LEVEL_MANAGER, the
    /// scene UI exists before the lineup and scores are shown, and the pitcher is built before the
    /// scene state that refers to the players.
    /// </summary>
    void Initialize()
    {
        if(!m_bInit)
        {
            m_bInit = true;

            // The array is sized by eHUL_MAX, and the four layers are looked up by object name.
            m_UILayer = new GameObject[(int)HOMERUNMODE_UI_LAYER.eHUL_MAX];
            m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_LINEUP] = GameObject.Find("UILayerLineUp");
            m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_PLAY] = GameObject.Find("UILayerGamePlay");
            m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_RESULT] = GameObject.Find("UILayerGameResult");
            m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_MENU] = GameObject.Find("UILayerMenu");

            // A failure is only logged, but later steps use LEVEL_MANAGER directly, so the scene
            // needs a LevelManager object.
            if (!AttachingLevelManager())
            { Debug.Log("Attaching Level Manager Failed!!"); }

            //--------------------------------------------------------------------- AIPlayerManager() Initialize
            m_AIPlayerManager = new AIPlayerManager();
            if (!m_AIPlayerManager.Initilaize(false))
            { Debug.LogError(" AIPlayerManager Initialize Error!!"); }
            // Gives the player manager a back reference to this scene manager.
            m_AIPlayerManager.m_HitLocalSceneManager = this;
            //---------------------------------------------------------------------

            GlobalData.SetLevelManager(LEVEL_MANAGER);
            // The scene needs a SoundManager object, because its component is fetched without a
            // null check.
            GlobalData.SetIngameSoundMgr(GameObject.Find("SoundManager").GetComponent<SoundManager>());

            GlobalData.SetGameManager(this);

            m_SceneUI = new HitLocalSceneUI();
            if (!m_SceneUI.Initialize(this, null))
            { Debug.LogError("sceneUI.Initialize() FAILED!!"); }

            LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);

            m_SceneUI.SetBatterLineUp();

            AddPitcher();

            m_SceneState = new HitLocalSceneState();
            if (!m_SceneState.Initialize(this))
            { Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!"); }

            // Enters the setting state and then moves straight to the lineup state.
            m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_SETTING);
            m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_LINEUP);

            m_SceneUI.SetActiveMenuButton(false);

            // The stored best score is read from the saved game config and shown before play
            // starts.
            m_SceneUI.UpdateBestScore((int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore);

            ReInitScore();

            m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_CLEAR, 0, 0, 0);
            // Right after ReInitScore this shows 5 - 0 = 5 outs remaining.
            m_SceneUI.UpdateOutCount(5 - m_nOutCount);

            // Finds the stadium dressing and hides it at once.
            AttackStadiumResource();
            DisableStadiumResource();
        }
    }

    /// <summary>
    /// Returns the normal release constant without reading m_PitcherRelease.
    /// </summary>
    public BPLAYER_PITCH_RELEASE GetCurPitchRelease()
    {
        return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
    }

    public void SetThrowMotion()
    {
        // Computes the default pitch position only while it is still -1, then starts the throw
        // state.
        if (m_PrecdictNo == -1)
        { m_PrecdictNo = GameRule.GetDefaultPicherPitchPos(m_PlayerPitcher.GetCardBaseInfo()); }

        m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_THROW);
    }

    //------------------------------------------------------------------------------------------------
    /// UI Event
    public override void RJoystickOnPress(RJoyStick stick)
    {
        // Ignored while the menu or result pause is active.
        if(m_bPause) return;

        // Pressing the stick during READY_HITTING locks the hit indicator and starts a swing.
        if (m_SceneState.GetSceneState() == (int)eHSS_STATE_NO.eHSS_READY_HITTING)
        {
            m_SceneUI.SetHitIndicatorLock(true);
            OnHitButton();
        }
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    /// <summary>
    /// The release action depends on the state: PLAY_READY starts a throw, WAIT_READY_HITTING
    /// returns to PLAY_READY, and BALL_SLIDING skips the rest of the hit ball's flight.
    /// </summary>
    public override void RJoyStickOnRelease(RJoyStick stick)
    {
        if (m_bPause)
        { return; }

        if (m_SceneState.GetSceneState() == (int)eHSS_STATE_NO.eHSS_PLAY_READY)
        {
            SetThrowMotion();
        }
        else if (m_SceneState.GetSceneState() == (int)eHSS_STATE_NO.eHSS_WAIT_READY_HITTING)
        {
            m_SceneState.SetSceneState(
                (int)eHSS_STATE_NO.eHSS_PLAY_READY);
        }
        else if (m_SceneState.GetSceneState() == (int)eHSS_STATE_NO.eHSS_BALL_SLIDING)
        {
            // Skipped when this release ends the press that started a swing in OnHitButton.
            if (!m_bButtonSwing)
            {
                if (GlobalData.GetSMHitBall() != null)
                {
                    BallPhysics3 body = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();

                    // A fair ball can be skipped once it has landed; a foul can be skipped once
                    // EnterFoulBall has cleared m_bBeforeFoulUI.
                    if ((body.IsImpacted() && !m_SceneState.m_bIsFoul) || (m_SceneState.m_bIsFoul && !m_SceneState.m_bBeforeFoulUI))
                    {
                        GlobalData.DestroyHitBall();
                        m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);
                    }
                }
                else
                {
                    // With no hit ball left, the release moves straight to the next pitch.
                    m_SceneState.SetSceneState(
                    (int)eHSS_STATE_NO.eHSS_PLAY_READY);
                }
            }
        }

        // Cleared on every release in every state, so the flag covers one press only.
        m_bButtonSwing = false;
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    //------------------------------------------------------------------------------------------------

    public void OnEnterStealBase()
    {
        // Turns the red picker to the side that matches the batter's hand.
        if(m_PlayerBatter.IsLeftHitter())
        {
            m_SceneUI.RedPickerLeftRightChange(true);
        }
        else
        {
            m_SceneUI.RedPickerLeftRightChange(false);
        }
    }

    public void ActiveMainCamera()
    {
        // A null batter uses the right-handed pose, which covers the time before a batter is
        // chosen.
        if (m_PlayerBatter != null && m_PlayerBatter.IsLeftHitter())
        {
            m_MainCamera.transform.position = m_mainCameraLeftPos;
            m_MainCamera.transform.eulerAngles = m_mainCameraLeftAngle;
        }
        else
        {
            m_MainCamera.transform.position = m_mainCameraPos;
            m_MainCamera.transform.eulerAngles = m_mainCameraAngle;
        }

        // The strike zone UI is fitted to the camera after the pose is set, so it matches the new
        // view.
        GameUI.AdjustStrikeZoneUI(m_SceneUI.GetBatterZoneObj(), m_MainCamera.gameObject);
        m_MainCamera.enabled = true;
        GlobalData.SetLODObject(m_MainCamera.gameObject);
        // Spline cameras are turned off so the main camera is the only one rendering.
        DeActiveSplineCamera();
    }

    void DeActiveMainCamera()
    {
        m_MainCamera.enabled = false;
    }

    void DeActiveSplineCamera()
    {
        for (int i = 0; i < m_CameraSplineMover.Length; i++)
        {
            m_CameraSplineMover[i].m_RenderCamera.enabled = false;
        }
    }

    /// <summary>
    /// Switches to the spline camera nearest the ball's first landing point and turns the main
    /// camera off; null or short hits keep the current camera.
    /// </summary>
    public void ActiveSplineCamera(GameObject go)
    {
        if (go == null)
        { return; }

        float fMin = 999999.0f;
        BSplineMover evalSpline = null;

        // Uses the predicted first-impact position, so the choice is made before the ball lands.
        Vector3 impactPos = go.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

        float fDist = Vector3.Distance(Vector3.zero, new Vector3(impactPos.x, 0.0f, impactPos.z));

        // Under 30 units of horizontal distance from the origin, the cameras stay unchanged.
        if (fDist < 30.0f)
        {
            return;
        }

        // fMin starts very large, so the first camera checked always becomes the candidate when
        // the array is not empty.
        for (int nIndex = 0; nIndex < m_CameraSplineMover.Length; ++nIndex)
        {
            fDist = Vector3.Distance(m_CameraSplineMover[nIndex].m_RenderCamera.transform.position, impactPos);

            if (fDist < fMin)
            {
                fMin = fDist;
                evalSpline = m_CameraSplineMover[nIndex];
            }
        }

        evalSpline.SetActive();
        evalSpline.m_CameraTarget = go;
        evalSpline.m_RenderCamera.enabled = true;
        GlobalData.SetLODObject(evalSpline.m_RenderCamera.gameObject);

        // FOV = 30 + 60 / distance: a camera 20 away gets 33 degrees and one 2 away gets 60, so
        // nearer cameras see wider.
        evalSpline.m_RenderCamera.fieldOfView = 30.0f + (60.0f / fMin);

        DeActiveMainCamera();
    }

    //------------------------------------------------------------------------------------------------
    public void StartThrowMotion()
    {
        // Clears both foul flags so the previous pitch's foul state cannot affect skipping.
        m_SceneState.m_bBeforeFoulUI = m_SceneState.m_bIsFoul = false;

        // Release timing comes from the pitcher's motion time and is then adjusted by league
        // level.
        float motionPitchingTime = GameRule.BatterAI_GetPitchingTime(m_PlayerPitcher, 0);
        m_PitcherRelease = GameRule.BatterAI_GetPitchTime(motionPitchingTime);
        m_PitcherRelease = GameRule.BatterAI_GetPitchTimeLeagueLevel(m_PitcherRelease);

        int curBallTpye = GameRule.BatterAI_GetPitchingBallType(m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID(), m_PlayerPitcher.GetCardBaseInfo());

        // A missed release forces pitch index 0 whatever type was chosen.
        if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_MISS) { curBallTpye = 0; }

        // The pitch index is mapped to this pitcher's pitch type id.
        m_currBallTypeID = m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)curBallTpye);

        m_PitchPos = GameRule.GetStrikeZoneCenter();

        m_SceneUI.SetActiveBattingBox(false);
        m_SceneUI.ResetHitGuage();
        m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_BATTING_SWING);

        // (stat - 40) / 60 maps 40 to 0, 70 to 0.5 and 100 to 1; Mathf.Lerp clamps t, so stats
        // below 40 give the config minimum.
        float ballSpeedPer = (GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40.0f) / 60.0f;
        m_fBallQualityForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN),
                                         LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX), ballSpeedPer);

        m_BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData(m_currBallTypeID);
        // Returns the per-meter speed value and writes the throw force through the out parameter.
        m_fSecPrtMeter = GameRule.CalcBallSpeed(m_PlayerPitcher, m_BallData,
                                                m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(),
                                                m_PitcherRelease, out m_fThrowForce);

        float quality = GameRule.CalcBallQuality(m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID);

        m_Spline = Utility.BuildSplinePoint(m_BallData, quality);
        m_Spline.SetApplyRotate(true);

        // The aim point is the strike zone centre shifted by the opposite of the spline's
        // deviation: centre (0, 0.8) and zero position (0.1, 0.9) give (-0.1, 0.7), so the curve
        // is offset back toward the centre.
        Vector2 zeroPos = m_Spline.FindPosition(m_BallData.GetZeroPosTime(quality));
        Vector2 predictPos = m_PitchPos;
        Vector2 vDvalue = predictPos - zeroPos;
        Vector2 strikeZone = GameRule.GetStrikeZoneCenter();
        vDvalue = strikeZone + vDvalue;

        m_PitchPos = new Vector3(vDvalue.x, vDvalue.y, 0.1f);

        // THPoint is set at height 0.8 at the pitcher's spot and turned toward the aim point; the
        // spline copies that rotation.
        m_THPoint.transform.position = new Vector3(0.0f, 0.8f, 18.44f);
        m_THPoint.transform.LookAt(m_PitchPos);

        m_Spline.SetStartPos(new Vector3(0.0f, 0.0f, 18.44f));
        m_Spline.SetRotation(m_THPoint.transform.rotation);

        // The zero-position time here uses the spline's own ratio, not the quality value used
        // above.
        m_PitchZeroPos = m_Spline.FindPosition(m_BallData.GetZeroPosTime(m_Spline.GetRatio()));

        // Pitcher Pitch Motion
        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
    }

    /// <summary>
    /// Rebuilds the pitch spline from the real release point, always using quality from a GOOD
    /// release, and keeps the aim at m_PitchPos.
    /// </summary>
    void BuildNewSpline(Vector3 v3ThrowPos)
    {
        m_Spline = null;
        m_Spline = Utility.BuildSplinePoint2(v3ThrowPos, m_BallData, GameRule.CalcBallQuality(m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD, m_currBallTypeID));
        m_Spline.SetApplyRotate(true);

        m_THPoint.transform.position = new Vector3(0.0f, 0.8f, 18.44f);
        m_THPoint.transform.LookAt(m_PitchPos);

        m_Spline.SetStartPos(new Vector3(0.0f, 0.0f, 18.44f));
        m_Spline.SetRotation(m_THPoint.transform.rotation);

        // Here the zero position uses the ball data's fInTime.
        m_PitchZeroPos = m_Spline.FindPosition(m_BallData.fInTime);
    }

    /// <summary>
    /// Called when the throw motion completes: resets the flight score, readies the batter, spawns
    /// the pitched ball at the hand, rebuilds the spline and enters READY_HITTING, the only state
    /// in which a swing can make contact.
    /// </summary>
    public void OnThrowByMotion(Vector3 pos)
    {
        m_fCurScore = 0.0f;
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_READY);

        Transform zzBall = GlobalData.MakeTHPrefab();
        zzBall.position = pos;
        GlobalData.SetPitcherThrowBall(zzBall.gameObject);

        BuildNewSpline(pos);
        m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_READY_HITTING);
    }
    //------------------------------------------------------------------------------------------------
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    /// <summary>
    /// Chains the animations: throw, throw end, return, wait for the pitcher; a completed hit
    /// motion runs the contact check.
    /// </summary>
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motionType)
    {
        switch (motionType)
        {
            case PLAYER_MOTION_TYPE.ePMT_B_HIT:
                {
                    OnHitByMotion();
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:
                {
                    // After a half swing the batter waits, and play returns to PLAY_READY unless
                    // paused.
                    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
                    if (!m_bPause)
                        m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_B_SWING:
            case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:
            case PLAYER_MOTION_TYPE.ePMT_B_HOMERUNMODE_SWING:
                {
                    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
            case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2:
                {
                    // A cancel changes state only while waiting for the hitting phase.
                    if (m_SceneState.GetSceneState() == (int)eHSS_STATE_NO.eHSS_WAIT_READY_HITTING)
                        m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);

                    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_2:
                {
                    // The hand bone is picked by the pitcher's throwing hand, and its world
                    // position becomes the ball's spawn point.
                    BipedLinker body = go.GetComponent<BipedLinker>();
                    GameObject hand = null;

                    if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
                    { hand = body.FindBiped(MotionUtil.GetPitcherHDummy(true)); }
                    else
                    { hand = body.FindBiped(MotionUtil.GetPitcherHDummy(false)); }

                    OnThrowByMotion(hand.transform.position);
                    m_PlayerPitcher.PlayAnimation(
                        PLAYER_MOTION_TYPE.ePMT_P_THROW_END);
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
                {
                    m_PlayerPitcher.PlayAnimation(
                        PLAYER_MOTION_TYPE.ePMT_P_RETURN);
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
                {
                    m_PlayerPitcher.PlayAnimation(
                        PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
                }
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Finishes a pending batter load, updates the UI, then (when not paused) updates the scene
        // state, tracks hit distance and handles editor debug keys.
        if (m_bStartLoading && m_bEndLoading)
        {
            m_bStartLoading = m_bEndLoading = false;

            // Uses the same index ranges as OnStart: 0 to 8 starting, 9 to 13 substitute.
            if (m_nBatterIndex >= 0 && m_nBatterIndex < 9)
            {
                AddBatter((BATTER_LINEUP)m_nBatterIndex);
                SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
                m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);
            }
            else if (m_nBatterIndex >= 9 && m_nBatterIndex < 14)
            {
                AddSubBatter(m_nBatterIndex - 9);
                SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
                m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);
            }
        }

        // UI updates run before the pause check, so the menu stays live while play is paused.
        if (LEVEL_MANAGER != null)
            LEVEL_MANAGER.m_GameUIManager.Update();

        if (m_bPause) return;

        if (m_SceneState != null)
        { m_SceneState.Update(); }

        if (GlobalData.GetSMHitBall() != null)
        {
            // impact
            BallPhysics3 body = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();

            // Distance is tracked only until first impact, so the score is the landing distance; a
            // ball at (30, 5, 40) counts 50.
            if (!body.IsImpacted())
            {
                Vector3 v3DO = GlobalData.GetSMHitBall().transform.position;
                m_fCurScore = Vector3.Distance(Vector3.zero, new Vector3(v3DO.x, 0.0f, v3DO.z));

                m_SceneUI.UpdateFlyDist(m_fCurScore);
            }
        }

        // Editor only: key 1 slows time to 0.1, key 2 sets 1.0 (not the 1.25 set in OnEnable), key
        // 4 sets a shadow offset.
        if (Application.isEditor)
        {
            if (Input.GetKeyUp(KeyCode.Alpha1))
            {
                Time.timeScale = 0.1f;
            }

            if (Input.GetKeyUp(KeyCode.Alpha2))
            {
                Time.timeScale = 1.0f;
            }

            if (Input.GetKeyUp(KeyCode.Alpha4))
            {
                GameObject obj = GameObject.Find("Light_sajik");

                // The light's forward vector is scaled per component by (-1, -5, -2) before it is
                // stored.
                Vector3 forward = obj.light.transform.forward;
                forward.Scale(new Vector3(-1f, -5f, -2f));

                Debug.Log("forward : " + forward);

                GlobalData.g_ShadowAdjustPos = forward;
            }
        }
    }

    /// <summary>
    /// Invoked 0.65 seconds after a hit so the ball is in flight before the camera changes.
    /// </summary>
    void OnHitActiveCamera()
    {
        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD1);
        ActiveSplineCamera(GlobalData.GetSMHitBall());
    }
    //------------------------------------------------------------------------------------------------
    // UI Event

    // Swing Button Click
    public void OnHitButton()
    {
        // A swing already in progress ignores further presses.
        if (m_SceneState.isSwing)
        { return; }

        if (m_bPause) return;

        m_SceneState.isSwing = true;
        m_bButtonSwing = true;
        // The contact check runs when this hit animation completes, through OnMotionComplete.
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HIT);
    }

    /// <summary>
    /// Outside READY_HITTING this only plays an empty swing. Otherwise it tests the timing window
    /// and the contact box, then derives the launch angles and power and swaps the pitched ball for
    /// a hit ball.
    /// </summary>
    public void OnHitByMotion()
    {
        if (m_SceneState.GetSceneState() != (int)eHSS_STATE_NO.eHSS_READY_HITTING)
        {
            if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
            {
                // An empty swing is a half swing in NEXT_READY_HITTING and a free swing in any
                // other state.
                if (m_SceneState.GetSceneState() == (int)eHSS_STATE_NO.eHSS_NEXT_READY_HITTING)
                {
                    GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);

                    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
                }
                else
                {
                    GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);
                    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_FREE_SWING);
                }
            }

            return;
        }

        m_SceneState.isHit = true;

        // Score and End bound the timing window, measured as the ball's z distance from the front
        // position.
        float Score = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
        float End = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

        Vector3 zzPos = GlobalData.GetPitcherThrowBall().transform.position;

        // Front position is the throw distance minus 1; with throw distance 19 and the ball at z =
        // 1.5, Value = |1.5 - 18| = 16.5.
        float FrontPosition = (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f);
        float Value = Math.Abs(zzPos.z - FrontPosition);

        float per = Utility.Rate(Score, End, Value);
        m_SceneUI.UpdateHitGuage(per);


        // if (not STRIKEZONE) Out
        BALL_POS hut_ball_type = GameRule.GetHutSwingType(zzPos.x, m_PlayerBatter.IsLeftHitter());

        // KeyIn Zone, ContactZoneX
        if (Value < Score || Value > End)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);
            switch (hut_ball_type)
            {
                case BALL_POS.eBP_LEFT: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1); break;
                case BALL_POS.eBP_CENTER: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3); break;
                case BALL_POS.eBP_RIGHT: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2); break;
            }

            return;
        }

        float batterContactRate = 0.0f;
        if(m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
        { batterContactRate = m_PlayerBatter.m_AIPlayerData.BatterContactL(); }
        else
        { batterContactRate = m_PlayerBatter.m_AIPlayerData.BatterContactR(); }

        Vector3 zzPos2 = zzPos;
        // straint zone X
        if (! GameRule.CheckContactBoxExtInside(batterContactRate, zzPos2, m_SceneUI.GetHitIndicatorPosition()))
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SWING);
            switch (hut_ball_type)
            {
                case BALL_POS.eBP_LEFT: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1); break;
                case BALL_POS.eBP_CENTER: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3); break;
                case BALL_POS.eBP_RIGHT: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2); break;
            }

            return;
        }

        // Hit Process
        float KI_frame_rate = (Value - Score) / (End - Score);
        float HStripe   = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), zzPos2, m_SceneUI.GetHitIndicatorPosition(), batterContactRate);

        // Maps that 0 to 1 range onto -D to +D, where D is the configured gauge degree: with D =
        // 30, 0.5 gives 0, 1 gives 30 and 0 gives -30.
        float temp = KI_frame_rate * (LEVEL_MANAGER.m_GameConfig.GetData(
         GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f) - (LEVEL_MANAGER.m_GameConfig.GetData(
         GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE));

        float VStripe = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), zzPos2, m_SceneUI.GetHitIndicatorPosition(), batterContactRate);

        // Left-handed hitters subtract the timing angle and right-handed add it, mirroring the
        // direction of early or late contact.
        if (m_PlayerBatter.IsLeftHitter())
        {
            VStripe -= temp;
        }
        else
        { VStripe += temp; }

        // Power
        float _Power = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX) * m_PlayerBatter.GetCardBaseInfo().GetBatterPower() / 100f;
        float fSpeed = GameRule.CalcHitPower(m_fThrowForce, _Power, m_fBallQualityForce, m_PlayerBatter.GetCardBaseInfo(),
                                              zzPos2, m_SceneUI.GetHitIndicatorPosition(), batterContactRate);

        float Power2 = fSpeed;

        // destroy zzball
        GlobalData.DestroyPitcherThrowBall();

        GlobalData.MakeSMBall(zzPos2, HStripe, VStripe, Power2, this);

        Invoke("OnHitActiveCamera", 0.65f);

        m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_BALL_SLIDING);

        // Contact inside the inner box plays HIT1 in guess mode or HIT2 otherwise;
        // extended-box-only contact plays HIT3.
        if (GameRule.CheckContactBoxInside(batterContactRate, zzPos2, m_SceneUI.GetHitIndicatorPosition()))
        {
            if (m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS)
            { GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT1); }
            else
            { GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT2); }
        }
        else
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HIT3);
        }

        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD1);

        // The foul result is fixed now; m_bBeforeFoulUI stays true until EnterFoulBall runs 1.5
        // seconds later, which blocks skipping until then.
        m_SceneState.m_bIsFoul = GameRule.CheckFoulBall();
        m_SceneState.m_bBeforeFoulUI = m_SceneState.m_bIsFoul;

        if (m_SceneState.m_bIsFoul)
        {
            Invoke("EnterFoulBall", 1.5f);
        }

        Vector3 impactPos = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

        // Landing distance picks the follow-through: 95 gives the homerun swing, 60 the
        // homerun-mode swing, and 20 a half swing chosen by the sign of VStripe.
        float fDist = Vector3.Distance(Vector3.zero, new Vector3(impactPos.x, 0.0f, impactPos.z));

        if (fDist > 90.0f)
        {
            m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING);
        }
        else if (fDist > 40.0f)
        {
            m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HOMERUNMODE_SWING);
        }
        else
        {
            if (VStripe > 0.0f)
            {
                m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
            }
            else
            {
                m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
            }
        }
    }
    //------------------------------------------------------------------------------------------------

    public override bool OnBackButton()
    {
        // With the menu open it closes the menu; on the lineup or result screen it leaves for the
        // main menu; otherwise it opens the menu. It always returns false.
        if (m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_MENU].activeSelf)
        { OnMenuCloseButton(); return false; }
        else if (m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_LINEUP].activeSelf)
        { OnMainMenuButton(); return false; }
        else if (m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_RESULT].activeSelf)
        { OnMainMenuButton(); return false; }
        else { OnMenuButton(); return false; }
    }

    public override bool OnExitButton()
    {
        return false;
    }

    public override bool OnProgressButton()
    {
        return false;
    }

    /// <summary>
    /// Opening the menu pauses play.
    /// </summary>
    void OnMenuButton()
    {
        SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_MENU);
        m_bPause = true;
    }

    void OnMenuCloseButton()
    {
        SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
        m_bPause = false;
    }

    /// <summary>
    /// Leaves the mini-game by pushing the single play menu scene.
    /// </summary>
    void OnMainMenuButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
        LEVEL_MANAGER.m_bShortcutAnimaition = false;
    }

    void OnBatterReselectButton()
    {
        // Works only from the result or menu screen: it resets the score, removes the batter and
        // returns to the lineup.
        if (m_CurUILayer == HOMERUNMODE_UI_LAYER.eHUL_RESULT || m_CurUILayer == HOMERUNMODE_UI_LAYER.eHUL_MENU)
        {
            m_bPause = false;

            ReInitScore();

            m_PlayerBatter.Clear();

            SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_LINEUP);
            m_SceneUI.SetActiveStrikePicker(false);
            m_SceneUI.SetActiveStrikeGauge(false);
            m_SceneUI.SetActiveBattingArea(false);
            m_SceneUI.SetActiveBattingBox(false);

            m_SceneState.SetSceneState(
                (int)eHSS_STATE_NO.eHSS_LINEUP);
        }
    }

    void OnRestartButton()
    {
        // Restarts from the result or menu screen with the same batter and a fresh score.
        if (m_CurUILayer == HOMERUNMODE_UI_LAYER.eHUL_RESULT || m_CurUILayer == HOMERUNMODE_UI_LAYER.eHUL_MENU)
        {
            m_bPause = false;

            ReInitScore();

            SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
            m_SceneUI.SetActiveStrikePicker(false);
            m_SceneUI.SetActiveStrikeGauge(false);
            m_SceneUI.SetActiveBattingArea(false);
            m_SceneUI.SetActiveBattingBox(false);

            m_SceneState.SetSceneState(
             (int)eHSS_STATE_NO.eHSS_PLAY_READY);
        }
    }

    void OnGuessButton()
    {
        // Button state 0 enters guess mode with the indicator locked; any other state returns to
        // normal mode and unlocks it.
        int btnState = m_SceneUI.GetGuessBtnStateNum();

        if (btnState == 0)
        {
            m_SceneUI.ChangeBattingBox(true);
            m_SceneUI.SetHitIndicatorLock(true);
            m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_GUESS);
        }
        else
        {
            m_SceneUI.ChangeBattingBox(false);
            m_SceneUI.SetHitIndicatorLock(false);
            m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
        }
    }
    //------------------------------------------------------------------------------------------
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
        // Scores the hit ball from physics reports: a fair in-park ball at impact, an over-fence
        // ball when it dies, and a foul by the surface it lands on.
        switch (reportType)
        {
            case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
                {
                    BallPhysics3 body = go.GetComponent<BallPhysics3>();

                    // A fair ball that lands inside the park is scored as a plain hit at impact
                    // and breaks the combo; fair over-fence balls are scored later in
                    // eBORT_BALL_DEAD.
                    if (! GameRule.CheckFoulBall())
                    {
                        m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_SKIP);

                        BALL_PHYSICS_STATUS status;
                        if (! body.IsOverFence(out status))
                        {
                            m_nComboCount = 0;
                            m_fTotalScore += m_fCurScore;

                            m_SceneUI.UpdateTotalScore(m_fTotalScore);
                            m_SceneUI.UpdateComboCount(m_nComboCount);
                            m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_HIT, (int)m_fCurScore, (int)m_fCurScore, 0);

                            if ((int)m_fCurScore > m_nMaxDistance)
                            { m_nMaxDistance = (int)m_fCurScore; }

                            // Only the displayed best score changes here; OnResult saves it.
                            if ((int)m_fTotalScore > (int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore)
                            {
                                m_SceneUI.UpdateBestScore((int)m_fTotalScore);
                            }
                        }
                    }
                    else
                    {
                        // A foul clears the combo; if it lands on the stands, cement or stadium
                        // surfaces, the balls are cleared and the next pitch starts at once.
                        m_nComboCount = 0;
                        m_SceneUI.UpdateComboCount(m_nComboCount);

                        MESH_ATTRIBUTE attr = body.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).GetImapctMeshAttribute();

                        if (attr == MESH_ATTRIBUTE.eMATTR_HD_STAND
                            || attr == MESH_ATTRIBUTE.eMATTR_HD_CEMENT
                            || attr == MESH_ATTRIBUTE.eMATTR_OT_STADIUM)
                        {
                            GlobalData.DestroyAllBall();
                            ActiveMainCamera();
                            m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);
                        }
                    }
                }
                break;
            case OBJECT_REPORT_TYPE.eORT_BALL_END:
                {
                    // If a spline camera is showing (main camera off), the end of the ball's run
                    // returns play to PLAY_READY.
                    if (GlobalData.GetSMHitBall() != null)
                    {
                        GlobalData.DestroyHitBall();

                        if (!m_MainCamera.enabled)
                        {
                            m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);
                        }
                    }
                }
                break;
            case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
                {
                    GameObject obj = go;
                    BallPhysics3 body = obj.GetComponent<BallPhysics3>();
                    BALL_PHYSICS_STATUS status;

                    m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_BALL_END);

                    if (body.IsOverFence(out status))
                    {
                        // A homerun adds distance plus 100 per combo before the increment:
                        // distance 110 with combo 2 adds 310, and the combo then becomes 3.
                        if (status == BALL_PHYSICS_STATUS.eBPS_FRONT_OVER_FENCE) // Homerun
                        {
                            m_nHomerunCount++;
                            m_fTotalScore += m_fCurScore + (m_nComboCount * 100);
                            m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_HOMERUN, (int)m_fCurScore, (int)m_fCurScore, m_nComboCount);
                            m_SceneUI.UpdateTotalScore(m_fTotalScore);

                            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SCORE);

                            m_nComboCount++;
                            m_SceneUI.UpdateComboCount(m_nComboCount);
                            if (m_nComboCount > m_nMaxComboCount)
                            {
                                m_nMaxComboCount = m_nComboCount;
                            }

                            if ((int)m_fCurScore > m_nMaxDistance)
                            { m_nMaxDistance = (int)m_fCurScore; }

                            if ((int)m_fTotalScore > (int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore)
                            {
                                m_SceneUI.UpdateBestScore((int)m_fTotalScore);
                            }
                        }
                        else
                        {
                            // Any other over-fence status is scored as a plain hit and clears the
                            // combo.
                            m_nComboCount = 0;
                            m_fTotalScore += m_fCurScore;
                            m_SceneUI.UpdateTotalScore(m_fTotalScore);
                            m_SceneUI.UpdateComboCount(m_nComboCount);
                            m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_HIT, (int)m_fCurScore, (int)m_fCurScore, 0);

                            if ((int)m_fCurScore > m_nMaxDistance)
                            { m_nMaxDistance = (int)m_fCurScore; }

                            if ((int)m_fTotalScore > (int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore)
                            {
                                m_SceneUI.UpdateBestScore((int)m_fTotalScore);
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    void OnDrawGizmos()
    {
        if (m_Spline != null)
        {
            // Draws the current pitch spline in the editor Scene view.
            m_Spline.OnDrawGizmos();
        }
    }

    //----------------------------------------------------------------------------------------
    #region Foul Ball
    void EnterFoulBall()
    {
        // Invoked 1.5 seconds after a foul: the foul counts as an out, clears the combo and shows
        // the foul result.
        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_FOUL);   

        m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_SKIP);
        m_SceneState.m_bBeforeFoulUI = false;
        IncreaseOutCout();
        SetComboCount(0);
        m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_FOUL, 0, 0, 0);
    }
    #endregion

    #region Out Count
    // Called When Strike, Foul Or So On
    public void IncreaseOutCout()
    {
        // Called on strikes and fouls; the fourth out shows 1 remaining, and the fifth pauses play
        // and calls OnResult after 1.5 seconds.
        ++m_nOutCount;
        m_SceneUI.UpdateOutCount(5 - m_nOutCount);

        if (m_nOutCount >= 5)
        {
            m_bPause = true;
            Invoke("OnResult", 1.5f);
        }
    }
    #endregion

    #region Combo Count
    public void SetComboCount(int nCount)
    {
        m_nComboCount = nCount;
    }
    #endregion

    #region DirtyLevel Setting
    void InitializeDirtyManager(BCommonGround ground)
    {
        // The DirtyManager component must be on this same GameObject, because it is used without a
        // null check.
        m_DirtyManager = gameObject.GetComponent<DirtyManager>();
        m_DirtyManager.Initialize(ground);

        m_DirtyManager.SetDirtyState(GROUND_DIRTY_STATE.eGDS_NORMAL);
    }
    #endregion

    void OnClearScore()
    {
        m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_CLEAR, 0, 0, 0);
    }

    public void SetUICameraLayerMask(HOMERUNMODE_UI_LAYER layer)
    {
        // Records the layer so restart and reselect can check which screen is showing, then
        // activates only that layer.
        m_CurUILayer = layer;
        for (int i = 0; i < (int)HOMERUNMODE_UI_LAYER.eHUL_MAX; ++i)
        {
            if(i == (int)layer)
                m_UILayer[i].SetActive(true);
            else
                m_UILayer[i].SetActive(false);
        }
    }

    void OnStart()
    {
        // In the editor or a full version (and not in patch editor test), the batter is added at
        // once; otherwise the loading path runs.
        m_nBatterIndex = m_SceneUI.GetSelectBatter();

        if(! GlobalData.GetAssetPatchManager().isPatchEditorTest())
        {
            if(Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                if (m_nBatterIndex >= 0 && m_nBatterIndex < 9)
                {
                    AddBatter((BATTER_LINEUP)m_nBatterIndex);
                    SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
                    m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);
                }
                else if (m_nBatterIndex >= 9 && m_nBatterIndex < 14)
                {
                    AddSubBatter(m_nBatterIndex - 9);
                    SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
                    m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_PLAY_READY);
                }

                return;
            }
        }

        // Indexes outside 0 to 13 do nothing.
        if( m_nBatterIndex < 0 || m_nBatterIndex >= 14)
            return;

        m_bStartLoading = true;
        BCommonStringTBL common = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        GameUI.ActiveLoadingUI(true, common.GetString(220787));

        BPlayerPartsTBL partTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;


        uint Team = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

        BTeamTBL teamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam teamInfo = null;

        if (!teamTBL.FindFromTBL(Team, out teamInfo))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + Team);
            return;
        }

        BPlayerCardBaseInfo batterInfo = new BPlayerCardBaseInfo();

        if (m_nBatterIndex >= 0 && m_nBatterIndex < 9)
        {
            uint[] starting = null;
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out starting);
            batterInfo.initialize(starting[m_nBatterIndex]);
        }
        else if (m_nBatterIndex >= 9 && m_nBatterIndex < 14)
        {
            uint[] starting = null;
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetSubBatterList(out starting);
            batterInfo.initialize(starting[m_nBatterIndex - 9]);
        }

        BPlayerParts parts = null;
        if (!partTbl.FindFromTBL(batterInfo.GetPartsID(), out parts))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + batterInfo.GetPartsID());
            return;
        }

        // An empty motion file name leaves the motion bundle name empty.
        if (parts.m_MotionFileNmae == string.Empty)
        {
            m_BatterMotion = string.Empty;
        }
        else
        {
            m_BatterMotion = "AssetBundle_Player_" + parts.m_MotionFileNmae;
        }

        GameUI.ActiveLoadingUI(false, string.Empty);
    }

    /// <summary>
    /// Zeroes every counter and shows an empty score with 5 outs remaining.
    /// </summary>
    void ReInitScore()
    {
        m_fCurScore = 0.0f;
        m_fTotalScore = 0.0f;
        m_nOutCount = 0;
        m_nComboCount = 0;
        m_nMaxDistance = 0;
        m_nMaxComboCount = 0;
        m_nHomerunCount = 0;

        m_SceneUI.UpdateFlyDist(0.0f);
        m_SceneUI.UpdateTotalScore(0.0f);
        m_SceneUI.UpdateComboCount(0);
        m_SceneUI.UpdateOutCount(5);
    }

    void OnResult()
    {
        // Removes any hit ball and, if a spline camera is showing, returns the batter to wait and
        // restores the main camera.
        GlobalData.DestroyHitBall();

        if (!m_MainCamera.enabled)
        {
            m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
            ActiveMainCamera();
        }

        m_SceneState.SetSceneState((int)eHSS_STATE_NO.eHSS_RESULT);

        // The scores are compared as truncated ints; only a higher total updates the saved best
        // score.
        if ((int)m_fTotalScore > (int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore)
        {
            LEVEL_MANAGER.UpdateHomerunModeBestScore((int)m_fTotalScore);
        }

        m_SceneUI.UpdateResult((int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore, (int)m_fTotalScore, m_nHomerunCount, m_nMaxDistance, m_nMaxComboCount);

        // Mission
        if (m_nMaxComboCount > 4)
        {
            LEVEL_MANAGER.m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.H_5COMBOHIT, 1, false);
        }

        // More than 999 means a total of 1000 or more.
        if (m_fTotalScore > 999.0f)
        {
            LEVEL_MANAGER.m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.H_1000MH, 1, false);
        }

        // Sends the batter's card id, max combo and truncated total.
        _NOTIFY_HOMERUNDERBY_RESULT((int)m_PlayerBatter.GetCardID(), (ushort)m_nMaxComboCount, (int)m_fTotalScore);

        // MINI GAME END
        LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.HOMERUN_GAME_END, 1, true);
    }

    //------------------------------------------------------------------------------------------
    public bool IsBallInStrikeZone()
    {
        // Returns whether m_PitchFinalPos lies in the strike zone defined by the game config.
        if (GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos))
        {
            return true;
        }

        return false;
    }

    private void _NOTIFY_HOMERUNDERBY_RESULT(int nPlayerCardID, ushort usMaxComboCount, int nMaxScore)
    {
        // Sends two packets: first the current game scene id, then the result with AES encryption
        // set before its fields are written.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_HOMERUN);
        NETMANAGER.Write.SerializeEnd();

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_HOMERUNDERBY_RESULT);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);

        NETMANAGER.Write.Serialize(nPlayerCardID);
        NETMANAGER.Write.Serialize(usMaxComboCount);
        NETMANAGER.Write.Serialize(nMaxScore);

        NETMANAGER.Write.SerializeEnd();
    }

    void OnGUI()
    {
        // Passes each GUI pass to the shared Utility drawing.
        Utility.OnGUI();
    }

    void SetStadiumAD()
    {
    }
}

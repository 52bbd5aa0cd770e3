/*
 * Runs the single-player main menu scene. Start calls Initialize once, which hooks this object
 * into the level and network managers and loads local team, card and league data. On first entry
 * it also sends the opening server requests and arms delayed flags that Update acts on later. Menu
 * buttons move to other scenes through LEVEL_MANAGER.PushScene; the league and battle buttons may
 * first detour through a first-purchase popup and resume via ReturnFromFirstChargePopup. Server
 * replies reach OnReceiveServerMessage, whose handlers read NETMANAGER.Read fields in the packet's
 * fixed order, while the _REQ_ and _NOTIFY_ methods write outgoing packets.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Initialize registers this object as the global game manager, as the network interface and as the
/// level manager's message delegate, so all three kinds of callback land in this class.
/// </summary>
public class SinglePlayMenuSceneManager : MonoBehaviourExtend, INetwork, IRalraTiaMessageDelegater
{
    /// <summary>
    /// Looked up by the object name "LevelManager" in Initialize. It stays null if that object is
    /// absent, yet almost every method here dereferences it.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER;
    /// <summary>
    /// Looked up by the object name "NetManager" in Initialize. Every _REQ_ and _NOTIFY_ method
    /// writes through it, and every on* handler reads its current packet through it.
    /// </summary>
    public s_NetManager NETMANAGER;
    public SinglePlayMenuSceneUI m_SceneUI;
    /// <summary>
    /// Guards Initialize so a second call returns at once. It is set before any work, so an
    /// exception partway through still blocks a retry.
    /// </summary>
    private bool m_bInitialize;

    /// <summary>
    /// Set by FullBanner 1.5 seconds after first entry. Update shows the banner once and then
    /// clears the flag.
    /// </summary>
    private bool m_bFullBanner;
    /// <summary>
    /// While true, Update returns before the live-dialog pause check and before the scene UI
    /// update, though the banner and countdown steps above it still run.
    /// </summary>
    private bool m_IsActive_SpMissionPopup;
    /// <summary>
    /// Public request flag. Update sends the gift request only once the network reports both
    /// connect-complete and connected and the offerwall is enabled, then clears the flag; until
    /// then it stays set and is checked every frame.
    /// </summary>
    public bool m_bFreeStarGo;
    /// <summary>
    /// Keeps onGameResume from sending the live login request more than once. It is cleared when
    /// the phonebook-process-end event arrives.
    /// </summary>
    private bool m_bLiveAccountCreateLoginOpen;

    /// <summary>
    /// m_NowDate and m_EndDate hold OLE Automation dates, counted in days, that onGameModeInfo
    /// reads from the server. The countdown in Update is measured against them.
    /// </summary>
    private double m_NowDate;
    /// <summary>
    /// Server time minus device time, taken when the game-mode reply arrives. Update subtracts it
    /// so the countdown follows the server clock rather than the device clock.
    /// </summary>
    private TimeSpan m_NowSpan;
    /// <summary>
    /// The span computed in the previous frame. Update redraws the countdown only when the Minutes
    /// component differs from this one.
    /// </summary>
    private TimeSpan m_BeforeSpan;
    private double m_EndDate;
    private int m_NowSpanMin;
    private int m_NowSpanSec;
    /// <summary>
    /// The league and battle buttons return early while this is false. It starts true, and
    /// ActiveMenu sets it true again 1.15 seconds after Initialize.
    /// </summary>
    private bool m_StartDelay = true;
    /// <summary>
    /// Set by onGameModeInfo once both dates are stored. Until then, Update skips the countdown so
    /// it never works from unset dates.
    /// </summary>
    private bool bLoadingEnd;

    /// <summary>
    /// ReturnFromFirstChargePopup reads this value and then resets it to 0, so a second return does
    /// nothing.
    /// </summary>
    private int m_CachedSceneChangeForFirstChargePopup;               //< 초회결제 유도 팝업에서 돌아오기 위한 세이브. 0 : 참조 가능한 값 없음, 1 : 리그, 2 : 배틀
    /// <summary>
    /// Created on first use in ShowDayCheckPopUp and reused after that. Destroy drops the
    /// reference.
    /// </summary>
    public DayCheckPopup m_DayCheckPopUp;

    public SinglePlayMenuSceneManager()
        : base()
    {

    }

#region Override Member Functions
    /// <summary>
    /// The joystick, UI event, report and motion hooks have no behaviour in this scene.
    /// </summary>
    public override void RJoystickOnPress(RJoyStick stick)
    {
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    /// <summary>
    /// The back, exit and progress hooks all return false without doing any work.
    /// </summary>
    public override bool OnBackButton()
    {
        return false;
    }

    public override bool OnExitButton()
    {
        return false;
    }

    public override bool OnProgressButton()
    {
        return false;
    }

    public void OnDisconnectServer()
    {
    }

    public void onGetGiftFailed(string arg)
    {

    }

    /// <summary>
    /// Identifies this manager as the single-play menu scene manager to code that checks class
    /// types.
    /// </summary>
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_SINGLEPLAYMENU_SCENE_MGR;
    }

    /// <summary>
    /// Awake calls this, so open game popups are closed and the broadcast popup is popped before
    /// Start runs Initialize.
    /// </summary>
    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
        BroadcastPopupUI.PopBroadcastPopup();
    }

    /// <summary>
    /// Drops the UI references and clears the global game manager that Initialize registered.
    /// </summary>
    public override void Destroy()
    {
        m_DayCheckPopUp = null;
        m_SceneUI = null;
        GlobalData.SetGameManager(null);
    }
#endregion

#region Base Member Functions
    void Awake()
    {
        SceneChangeSetting();
    }

    // Use this for initialization
    void Start()
    {
        // Stops the screen from dimming while the menu is shown.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Initialize();
    }

    /// <summary>
    /// Runs the whole scene setup once. Its stages are: find the managers, notify the server of the
    /// scene, build the UI, load local data, set up audio and the top bar, handle one-shot
    /// first-entry work, schedule delayed calls, free assets, sync the team rating and request
    /// game-mode info. Any exception caught by the outer try skips all stages still to come.
    /// </summary>
    void Initialize()
    {
        if (m_bInitialize)
        {
            return;
        }
        m_bInitialize = true;

        // The outer try logs any exception and opens an OK/Cancel error popup. OK uploads the
        // report log and then restores league data; Cancel only restores league data. Both reload
        // this scene.
        try
        {
            GameObject go = GameObject.Find("LevelManager");
            // With no LevelManager object, this block is skipped and LEVEL_MANAGER stays null.
            if (go)
            {
                LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
                LEVEL_MANAGER.SetCurrentScene(GameScene.SinglePlayMenuScene);
                UnityToApp.setUnityListerner(go);
                // Makes the level manager forward live-service events to RalratiaLiveOnEvent.
                LEVEL_MANAGER.SetRalraTiaMessageDelegate(this);
                LEVEL_MANAGER.NetResumeReconnect = true;
                // Asks for pending gifts now. OnConnectServer repeats the same request after each
                // connect.
                if (UnityToApp.getOfferwallEnabled())
                {
                    UnityToApp.requestRalratiaGift();
                }
            }

            GameObject go_Net = GameObject.Find("NetManager");
            if (go_Net)
            {
                NETMANAGER = go_Net.GetComponent<s_NetManager>();
                // Registers this object as the network interface, which is how the INetwork
                // callbacks below reach this class.
                NETMANAGER.SetInterface(this);
            }

            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);

            // Tells the server which scene the client is in, sent as a single byte of the
            // GameScene value.
            _NOTIFY_GAME_SCENE();

            m_SceneUI = new SinglePlayMenuSceneUI();
            // If the UI fails to build, the error is logged and the method returns. That skips
            // data loading, the timers and the game-mode request, so the countdown never starts.
            if (!m_SceneUI.Initialize(null, null))
            {
                Debug.LogError("SinglePlayMenuSceneManager Initialize Failed!! ");
                LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : SinglePlayMenuSceneManager");
                return;
            }

            // Team data, card records and local game data are read first, because the league
            // branch below relies on the login name that was loaded. A failure anywhere in this
            // inner try runs the recovery below, and setup then carries on with audio and the UI.
            try
            {
                LEVEL_MANAGER.m_GameDataStorage.ReadMyTeamData();
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.ReadMyTeamPlayerCardRecord();
                LEVEL_MANAGER.m_GameDataStorage.ReadLocalGameData();

                // Runs only when both the changed-device flag is set and the recorded account
                // matches the current login name. The league is then reset, and the flag and
                // account are cleared and written back, so the reset happens once per device
                // change.
                if (LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_bChangedDevice &&
                    LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_strChangedDeviceAccount == LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName)
                {
                    // 기기변경 하여 로그인 한 경우
                    onResetLeague();

                    // 경고 리셋 하였으니 초기화
                    LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_strChangedDeviceAccount = string.Empty;
                    LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_bChangedDevice = false;
                    LEVEL_MANAGER.m_GameDataStorage.WriteGameConfigData();
                }
                else
                {
                    // m_OnLeague is checked first, so the postseason schedule is only read when
                    // the regular league is not marked active.
                    LEVEL_MANAGER.m_GameDataStorage.ReadLeagueData();
                    if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.ReadLeagueScheduleData();
                    }
                    else if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.ReadPostSeasonScheduleData();
                    }
                }
            }
            catch (System.Exception e)
            {
                // Recovery for failed local data. It deletes the on-league game data, clears
                // today's records for league players and for the player's cards, writes both back,
                // and recomputes their points before logging and asking the user.
                LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();
                LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
                LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
                LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
                GlobalData.GetLevelManager().ReportLogFile(e.ToString());
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                                                                        BCommonStringTBL.GetStringG(1090501),
                                                                        BCommonStringTBL.GetStringG(220927),
                                                                        false,
                                                                        SendErrorReportOK,
                                                                        GameDataErrorOK)
                                                                        );
            }

            // Starts the next background track only if nothing is playing, so a track carried over
            // from the previous scene keeps running.
            if ( !BGMManager.IsPlayBGM() ) {
                BGMManager.NextTrackPlay();
            }

            // Shows the top bar with the league record hidden, then sets the page title. The
            // live-service button and the bottom and middle banners are hidden.
            GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.LEAGUE_RECORD_HIDE);
            GlobalUIManager.Instance.Init();
            GlobalUIManager.Instance.SetPageTitle(BCommonStringTBL.GetStringG(1019356));
            UnityToApp.showRalratiaLiveButton(false);
            UnityToApp.setBanner(false, E_BANNER_TYPE.BANNER_BOTTOM);
            UnityToApp.setBanner(false, E_BANNER_TYPE.BANNER_MIDDLE);

            // 구글 버젼일 때 빌링 초기화
            if (UnityToApp.getVersion() == (int)E_VENDER.eV_GOOGLE)
            {
                GlobalUIManager.Instance.GoogleStartBilling();
            }
            
            // InitialEnter is cleared before the new-user events are sent, so they fire at most
            // once while this level manager lives.
            if (LEVEL_MANAGER.InitialEnter)
            {
                LEVEL_MANAGER.InitialEnter = false;
                FlurryAgent.SetFlurryKeyFlag(E_FLURRY_KEY.eFK_NEW_USER_ENTER, true);
                FlurryAgent.SetFlurryKeyFlag(E_FLURRY_KEY.eFK_NEW_USER_LEAGUE, true);
                FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_NEW_USER,                   //< Category
                                        E_FLURRY_KEY.eFK_NEW_USER_ENTER,                        //< Key 
                                        string.Empty);                                                          //< Value(Unused)
            }

            // FirstEnter is a one-shot that is cleared here. The block schedules the full banner,
            // requests the attendance check, converts achievement data when missions are loaded
            // and their stored version is older than SEASON2, sends the tracking events, and looks
            // for saved data when the live service reports a login.
            if (LEVEL_MANAGER.FirstEnter)
            {
                LEVEL_MANAGER.FirstEnter = false;

                Invoke("FullBanner", 1.5f);
                
                _REQ_ATTENDANCE_CHECK();
                if (LEVEL_MANAGER.m_MissionManager.IsMissionDataLoad() &&
                    LEVEL_MANAGER.m_GameDataStorage.GetMissionDataVer() < (uint)MISSION_RECORD_VERSION.SEASON2)
                {
                    _REQ_ACHIEVEMENT_DATACONVERT();
                }

                Partytrack.start(0, "PARTYTRACK_APP_KEY");
                FacebookAgent.FacebookEvent(E_FACEBOOK_EVENT.eFBE_ACTIVATED_APP, string.Empty, string.Empty, 0);
                AdXTracking.reportAppOpen("Not Used Android");
                
                if ( UnityToApp.isRalratiaLiveLogined() == 1 )
                {
                    SearchSavedData();
                }
            }

            // Gives the one-time popup manager a chance to show popups registered for the main
            // menu.
            Singlton<OneTimePopUpManager>.I.CheckOneTimePopUp(ONETIMETYPE.MAIN);

            // If the user is logged in but no version record can be read, a fresh record is
            // written with version 1 and the live ID. onRalratiaAccountUpdate writes the same
            // record.
            if ( UnityToApp.isRalratiaLiveLogined() == 1 &&
                !LEVEL_MANAGER.m_GameDataStorage.ReadVersion() ) {
                LEVEL_MANAGER.m_GameDataStorage.m_version      = 1;
                LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID = UnityToApp.getRalratiaLiveID();
                LEVEL_MANAGER.m_GameDataStorage.WriteVersion();
            }

            // Both delayed calls are started by method name through MonoBehaviour.Invoke, so
            // renaming ActiveMenu or ActiveTutorial silently stops them. The tutorial fires at 0.5
            // seconds and the menu unlock at 1.15 seconds.
            Invoke("ActiveMenu", 1.15f);
            Invoke("ActiveTutorial", 0.5f);

            // Only refreshes missions that a previous play-info message has already loaded.
            if (LEVEL_MANAGER.m_MissionManager.IsMissionDataLoad())
            {
                LEVEL_MANAGER.m_MissionManager.UpdateMission();
                LEVEL_MANAGER.m_MissionManager.UpdateMissionAssign();
            }

            // Forces a garbage collection and unloads in-game bundles and unused assets after
            // entering the menu.
            System.GC.Collect();
            AssetBundleManager.UnLoadUncompressedAssetBundleData(false);
            AssetBundleManager.UnLoadInGameUsingBundle();
            Resources.UnloadUnusedAssets();

            // Marks the client as not in network battle mode.
            GlobalData.g_bNetworkBattleMode = false;

            // The server-side team rate only ever goes up here. For example, a stored 50 and an
            // average of 57.8 truncate to 57, so 57 is saved and sent. An average below 50 changes
            // nothing.
            short tempRate = (short)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamRate.GetAvg();
            if ( LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate < tempRate ) {
                LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate = tempRate;
                LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
                _NOTIFY_TEAMINFO_RATING(tempRate);
            }

            // Finds the help button by the name "RightBtn". If it is missing, the resulting
            // exception goes to the outer catch and skips the remaining steps.
            GameObject.Find("RightBtn").GetComponent<UIImageButton>().onClick = OnHelpButton;
            GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_MAINMENU, 1, true);
            // The reply to this request is handled by onGameModeInfo, which starts the ranking
            // countdown.
            _REQ_GAMEMODE_INFO();

            LEVEL_MANAGER.SetUpLocalPush();
        }
        catch (System.Exception e)
        {
            // Uses GlobalData.GetLevelManager rather than the field, so logging still works
            // through the global reference.
            GlobalData.GetLevelManager().ReportLogFile(e.ToString());
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                                                                    BCommonStringTBL.GetStringG(1090501),
                                                                    BCommonStringTBL.GetStringG(220927),
                                                                    false,
                                                                    SendErrorReportOK,
                                                                    GameDataErrorOK)
                                                                    );
        }
    }

    /// <summary>
    /// Logs every incoming protocol type, then sends it to its handler. Each handler must read
    /// exactly the fields the packet carries, in order. Unlisted types are only logged as errors.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        LEVEL_MANAGER.ReportLogFile("SinglePlayMenuSceneManager OnReceiveServerMessage type : " + pType.ToString());
        switch (pType)
        {
            case PROTOCAL_TYPE.E_CPI_REWARD:
                onCPI_Reward();
                break;
            case PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN:
                onGameAccountLogin();
                break;
            case PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE:
                onRalratiaAccountUpdate();
                break;
            case PROTOCAL_TYPE.A_GAME_BASEINFO:
                onGameBaseInfo();
                break;
            case PROTOCAL_TYPE.N_GAME_PLAYINFO:
                onGamePlayInfo();
                break;
            case PROTOCAL_TYPE.A_ATTENDANCE_CHECK:
                onReceiveAttendance();
                break;
            case PROTOCAL_TYPE.A_ACHIEVEMENT_DATACONVERT:
                onAchievementDataConvert();
                break;
            case PROTOCAL_TYPE.A_GAMEMODE_INFO:
                onGameModeInfo();
                break;


            default:
                Debug.LogError("Unknown_protocol : " + pType.ToString());
                break;
        }
    }

    /// <summary>
    /// Only the phonebook-process-end event is handled; any other string is ignored.
    /// </summary>
    public void RalratiaLiveOnEvent(string arg)
    {
        switch (arg)
        {
            case "LIVE_PHONEBOOK_PROCESS_END":
                onRalratiaLive_PhoneBookProcessEnd();
                break;
        }
    }

    /// <summary>
    /// Runs 0.5 seconds after Initialize. The scene check skips the basic tutorial if another scene
    /// has become current during the delay, but the two mission records are added either way.
    /// </summary>
    void ActiveTutorial()
    {
        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
        {
            GlobalData.GetTutorialManager().ActiveTutorial((int)TutorialList.TL_Basic, false);
        }
        LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.FIRST_GAME, 1, true);
        LEVEL_MANAGER.m_MissionManager.AddSystemDailyMissionRecord((int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_FIRSTVISIT, 1);
    }

    /// <summary>
    /// When saved data exists, an OK/Cancel notice is shown, and OK goes to the option scene
    /// through GoDownloadScene.
    /// </summary>
    void SearchSavedData()
    {
        if (Singlton<AmazonManager>.I.IsExistSavedData())
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                                                                    BCommonStringTBL.GetStringG(220567),
                                                                    BCommonStringTBL.GetStringG(1401567),
                                                                    true,
                                                                    GoDownloadScene)
                                                                    );
        }
    }

    void GoDownloadScene(GameObject go)
    {
		LEVEL_MANAGER.PushScene(GameScene.OptionScene);
    }

    void ActiveMenu()
    {
        m_StartDelay = true;
    }
    void FullBanner()
    {
        m_bFullBanner = true;
    }

    /// <summary>
    /// Closes the game database before quitting. In the editor only the database is closed.
    /// </summary>
    void OnQuitButton()
    {
        LEVEL_MANAGER.m_GameDataStorage.CloseDB();
        if (!Application.isEditor)
            Application.Quit();
    }

    void OnOptionButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.OptionScene);
    }

    void OnHelpButton(GameObject go)
    {
        GlobalData.GetTutorialManager().ActiveHelpMenuPopup();
    }

    /// <summary>
    /// Works out the opponent and the home/away flag for the current round and stores them in
    /// GlobalData. In the postseason it uses the series match for the player's position and round;
    /// otherwise it takes the first entry in today's match list that involves the player's team. If
    /// no match is found, the opponent stays 0 and home stays false. For example, with team 3 and
    /// an entry of home 7 against away 3, the opponent becomes 7 and home becomes false.
    /// </summary>
    void SetMatchInfo()
    {
        int round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound;

        byte myTeam = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        byte otherTeam = 0;

        bool myHomeGround = false;

        TeamRoundInfo roundInfo = null;

        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason)
        {
            roundInfo = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetSeriesMatch(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition, round);
            if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == roundInfo.m_homeTeam)
            {
                otherTeam      = roundInfo.m_awayTeam;
                myHomeGround = true;
            }
            else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == roundInfo.m_awayTeam)
            {
                otherTeam      = roundInfo.m_homeTeam;
                myHomeGround = false;
            }
        }
        else
        {
            List<TeamRoundInfo> roundInfoList = LEVEL_MANAGER.m_GameDataStorage.GetDailyMatchList(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);

            if (roundInfoList != null)
            {
                foreach (TeamRoundInfo element in roundInfoList)
                {
                    if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == element.m_homeTeam)
                    {
                        roundInfo     = element;
                        otherTeam      = element.m_awayTeam;
                        myHomeGround = true;
                        break;
                    }
                    else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == element.m_awayTeam)
                    {
                        roundInfo     = element;
                        otherTeam      = element.m_homeTeam;
                        myHomeGround = false;
                        break;
                    }
                }
            }
        }

        GlobalData.g_OtherTeamUID = otherTeam;
        GlobalData.SetMyHomeGround(myHomeGround);
    }

    /// <summary>
    /// Entry point for league play. Checks run in this order: the startup unlock, the two
    /// first-purchase detours, a division sync, the empty-lineup check, and finally the scene
    /// choice made from the saved match result.
    /// </summary>
    void OnLeagueButton()
    {
        if (!m_StartDelay)
            return;
        
        // Both detours set g_bFirstPurchaseEventPopupOpen, so each can trigger only once while the
        // flag stays set. For example, with no first purchase the popup opens and the cache
        // becomes 1. When ReturnFromFirstChargePopup calls this method again, both checks fall
        // through and the league flow continues.
        if(GlobalData.g_btFirstPurchase == 0 && GlobalData.g_bFirstPurchaseEventPopupOpen == false)
        {
            GlobalData.g_bFirstPurchaseEventPopupOpen = true;
            m_CachedSceneChangeForFirstChargePopup = 1;
            GlobalUIManager.Instance.ActiveFirstChargeEventPopup(999999);
            return;
        }

        // The monthly purchase value is passed straight to the popup. It is checked only when the
        // first-purchase check above did not fire.
        if(GlobalData.g_nMonthlyPurchase != 0 && GlobalData.g_bFirstPurchaseEventPopupOpen == false)
        {
            GlobalData.g_bFirstPurchaseEventPopupOpen = true;
            m_CachedSceneChangeForFirstChargePopup = 1;
            GlobalUIManager.Instance.ActiveFirstChargeEventPopup(GlobalData.g_nMonthlyPurchase);
            return;
        }
            
        byte myTeam = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        TeamIDTBL tbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

        // Copies each team's division from the team ID table into m_TeamResult and adds any
        // missing entries keyed by team UID. It also sets the player's own league division when
        // the UIDs match.
        foreach (KeyValuePair<byte, TeamID> it in tbl.GetTBL())
        {
            TeamResult result = null;
            if (LEVEL_MANAGER.m_GameDataStorage.m_TeamResult.TryGetValue( it.Key, out result ) == true)
            {
                result.m_Division = (LEAGUE_DIVISION)it.Value.m_Division;
            }
            else
            {
                TeamResult temp = new TeamResult();
                temp.m_teamUID = it.Value.m_UID;
                temp.m_Division = (LEAGUE_DIVISION)it.Value.m_Division;
                LEVEL_MANAGER.m_GameDataStorage.m_TeamResult.Add(temp.m_teamUID, temp);
            }
            if (myTeam == it.Value.m_UID)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division = (LEAGUE_DIVISION)it.Value.m_Division;
            }
        }

        // An empty starting lineup stops entry with an OK notice. This is checked after the
        // division sync, so the sync still runs.
        if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                                    BCommonStringTBL.GetStringG(220567),
                                                    BCommonStringTBL.GetStringG(220240),
                                                    false)
                                                    );
            return;
        }

        // League data is reloaded and team UIDs applied before the match result is read, because
        // that result's saved scene decides where to go next.
        LEVEL_MANAGER.m_GameDataStorage.ReadLeagueData();
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.ApplyLeagueTeamUID();
        LEVEL_MANAGER.m_GameDataStorage.ReadLeagueMatchResultInfoData();
        GameScene nextScene = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_Scene;

        // Any saved scene other than league main means a match is in progress and is resumed.
        // Rank, player, card, schedule and postseason data are loaded first, and the match info is
        // computed only when no opponent is already set, that is when g_OtherTeamUID is 0.
        if (nextScene != GameScene.LeagueMainScene)
        {
            GlobalData.g_bLeagueMode = true;

            try
            {
                LEVEL_MANAGER.m_GameDataStorage.ReadLeageRankData();
                LEVEL_MANAGER.m_GameDataStorage.ReadLeagueTeamPlayerData();
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.ReadMyTeamPlayerCardRecord();
                LEVEL_MANAGER.m_GameRankManager.SetBatterRankList();
                LEVEL_MANAGER.m_GameRankManager.SetPitcherRankList();
                LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
                LEVEL_MANAGER.m_GameDataStorage.ReadOnLeagueGameData();
                LEVEL_MANAGER.m_GameDataStorage.ReadLeagueScheduleData();
                LEVEL_MANAGER.m_GameDataStorage.ReadPostSeasonScheduleData();

                if (GlobalData.g_OtherTeamUID == 0)
                {
                    GlobalData.g_eGameMode = GAME_MODE.LEAGUE;
                    SetMatchInfo();
                }

                LEVEL_MANAGER.PushScene(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_Scene);
                return;
            }
            catch (System.Exception e)
            {
                GlobalData.GetLevelManager().ReportLogFile(e.ToString());
                Debug.LogError(e.ToString());
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                                                    BCommonStringTBL.GetStringG(1090501),
                                                    BCommonStringTBL.GetStringG(220927),
                                                    false,
                                                    SendErrorReportOK,
                                                    GameDataErrorOK));
            }
        }
        else
        {
            // Without an active league, the main scene is deleted and the intro is pushed. With
            // one, the intro and setting scenes are deleted and the main scene is pushed.
            if (!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague)
            {
                LEVEL_MANAGER.DeleteScene(GameScene.LeagueMainScene);
                LEVEL_MANAGER.PushScene(GameScene.LeagueIntroScene);
            }
            else
            {
                LEVEL_MANAGER.DeleteScene(GameScene.LeagueIntroScene);
                LEVEL_MANAGER.DeleteScene(GameScene.LeagueSettingScene);
                LEVEL_MANAGER.PushScene(GameScene.LeagueMainScene);
            }
        }
    }

    /// <summary>
    /// Uploads the report log, then runs the same data recovery as GameDataErrorOK. The remote path
    /// has the form {REPORT_URL}{yyyy-MM-dd}/{IOS|AD}_{version name}_{HH-mm}_{game
    /// index}_ReportLog.txt, and the local log is deleted after the upload call.
    /// </summary>
    void SendErrorReportOK(GameObject go)
    {
        FtpManager ftp = new FtpManager();
        string destination = FtpManager.REPORT_URL;
        string fileName = System.DateTime.Now.ToString("yyyy-MM-dd");
        string currentDirectory = string.Format("{0}{1}", destination, fileName);

        bool isSuccess = ftp.CreateDirectory(currentDirectory, "REPORT_FTP_USER", "REPORT_FTP_PASSWORD");

        string filePath = Application.persistentDataPath + "/ReportLog.txt";
        string reportFileName = "ReportLog.txt";
        // "IOS" is used only for the Apple vendor value; every other vendor gets "AD".
        string version = UnityToApp.getVersion() == (int)E_VENDER.eV_APPLE ? "IOS" : "AD"; 
        string nowTime = System.DateTime.Now.ToString("HH-mm");
        string savedFileName = string.Format ("{0}/{1}_{2}_{3}_{4}_{5}",
                                                currentDirectory,
                                                version,
                                                GlobalData.g_VersionName,
                                                nowTime,
                                                GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString(),
                                                reportFileName);
        FileStream file = File.OpenRead(filePath);
        isSuccess = ftp.UploadContent(savedFileName, "REPORT_FTP_USER", "REPORT_FTP_PASSWORD", file);

        GlobalData.GetLevelManager().DeleteReportLogFile();

        GameDataErrorOK(null);
    }

    /// <summary>
    /// Restores the on-league game data and pushes this same scene again, passing the true flag.
    /// </summary>
    void GameDataErrorOK(GameObject go)
    {
        LEVEL_MANAGER.m_GameDataStorage.RestoreLeagueOnGameData();
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
    }

    /// <summary>
    /// Pushes this scene again without restoring data.
    /// </summary>
    void GameDataErrorCancel(GameObject go)
    {
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
    }

    /// <summary>
    /// The home run entry needs a starting lineup. The match-day button below goes to the same
    /// lobby with no such check.
    /// </summary>
    void OnHomerunButton()
    {
        if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                                    BCommonStringTBL.GetStringG(220567),
                                                    BCommonStringTBL.GetStringG(220240),
                                                    false)
                                                    );

            return;
        }

        LEVEL_MANAGER.PushScene(GameScene.MatchDayLobby, true);
    }

    void OnMatchDayButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.MatchDayLobby, true);
    }

    void MyTeamButton()
    {
        GameUI.ActiveLoadingUI(true);
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, true);
    }

    /// <summary>
    /// The shop jump category is set before the push so the shop opens on that category. The draft
    /// button does the same with the player-card category.
    /// </summary>
    void ShopButton()
    {
        LEVEL_MANAGER.SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_HOT_ITEM);
        LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
    }

    void DraftButton()
    {
        LEVEL_MANAGER.SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_PLAYERCARD);
        LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
    }

    void MailButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.MailBoxScene, true);
    }

    /// <summary>
    /// Shows the loading UI and sets the inventory jump so team management opens on the inventory
    /// page.
    /// </summary>
    void InventoryButton()
    {
        GameUI.ActiveLoadingUI(true);
        GlobalData.GetLevelManager().SetTeamManagementJump(TEAMMGR_SCENE.TEAMMGR_INVENTORY);
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, true);
    }

    /// <summary>
    /// Follows the same gate order as OnLeagueButton but caches 2, so a return from the popup
    /// replays this method. A country value of 0 sends the player to country selection before the
    /// battle lobby.
    /// </summary>
    void OnNetworkButton()
    {
        if (!m_StartDelay)
            return;

        if (GlobalData.g_btFirstPurchase == 0 && GlobalData.g_bFirstPurchaseEventPopupOpen == false)
        {
                GlobalData.g_bFirstPurchaseEventPopupOpen = true;
            m_CachedSceneChangeForFirstChargePopup = 2;
            GlobalUIManager.Instance.ActiveFirstChargeEventPopup(999999);
            return;
            }

        if (GlobalData.g_nMonthlyPurchase != 0 && GlobalData.g_bFirstPurchaseEventPopupOpen == false)
        {
            GlobalData.g_bFirstPurchaseEventPopupOpen = true;
            m_CachedSceneChangeForFirstChargePopup = 2;
            GlobalUIManager.Instance.ActiveFirstChargeEventPopup(GlobalData.g_nMonthlyPurchase);
            return;
        }

        if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                                    BCommonStringTBL.GetStringG(220567),
                                                    BCommonStringTBL.GetStringG(220240),
                                                    false)
                                                    );

            return;
        }

        if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCountry == 0)
        {
            LEVEL_MANAGER.PushScene(GameScene.BattleMode_CountrySelectScene, true);
        }
        else
        {
            LEVEL_MANAGER.PushScene(GameScene.BattleMode_LobbyScene, true);
        }
    }

    void OnTeamManagementButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene);
    }

    /// <summary>
    /// Opens the live service when logged in, and asks for a login otherwise.
    /// </summary>
    void OnRalratiaLiverButton()
    {
        if ( UnityToApp.isRalratiaLiveLogined() == 1 )
        {
            UnityToApp.requestRalratiaLiveOpen(LEVEL_MANAGER.gameObject);
        }
        else
        {
            UnityToApp.requestRalratiaLiveLogin();
        }
    }
#endregion

#region Server Notify
    //인터넷 연결 후 콜백
    public void OnConnectServer()
    {
        // Runs on every server connect and repeats the gift request that Initialize makes, if the
        // offerwall is enabled.
        Debug.Log("SinglePlayMenuSceneManager::OnConnectServer()");
        if (UnityToApp.getOfferwallEnabled())
        {
            Debug.Log("SinglePlayMenuSceneManager::requestRalratiaGift()");
            UnityToApp.requestRalratiaGift();
        }
    }

    /// <summary>
    /// Clears the login-once flag so onGameResume may request a login again, then sends the account
    /// update.
    /// </summary>
    void onRalratiaLive_PhoneBookProcessEnd()
    {
        m_bLiveAccountCreateLoginOpen = false;
        _REQ_RALRATIAACCOUNT_UPDATE(); //게임빌계정정보 업데이트
    }

    /// <summary>
    /// The packet carries one 32-bit cash amount. The popup text is that amount placed between two
    /// table strings.
    /// </summary>
    void onCPI_Reward()
    {
        int cash = NETMANAGER.Read.ReadInt32();

        LEVEL_MANAGER.UpdateGameCash(cash);
        GlobalUIManager.Instance.RefreshPointAndCash();

        string message = String.Format("{0}[{1}] {2}", BCommonStringTBL.GetStringG(220752), cash.ToString(), BCommonStringTBL.GetStringG(220753));
        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                                    BCommonStringTBL.GetStringG(220567),            //< "알림"
                                                    message,
                                                    false)
                                                    );
    }

    /// <summary>
    /// The first byte is a result code, and the fields that follow depend on it. In cases 0 and 1
    /// every field must be read in the order the server writes it.
    /// </summary>
    void onGameAccountLogin()
    {
        byte btReturn = NETMANAGER.Read.ReadByte();
        switch(btReturn)
        {
            case 0: //1.Account 있음-> 데이터 전송 ->기본 플레이어카드 셋팅-> 게임시작(EnterSceneWithLoginAccount) 
                // Reads the full profile, trade slots and the two purchase values that drive the
                // first-purchase detours. Then it closes the database, resets the root path and
                // asks for base info.
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex           = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint               = NETMANAGER.Read.ReadInt32();       
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash                = NETMANAGER.Read.ReadInt32();       
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCountry             = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount          = NETMANAGER.Read.ReadUInt16();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount  = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount   = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount  = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount     = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount   = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName               = NETMANAGER.Read.ReadString();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage             = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[0]          = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[1]          = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[2]          = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[3]          = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_btReTrade               = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_nTradeValue             = NETMANAGER.Read.ReadInt32();
                GlobalData.g_nMonthlyPurchase                                           = NETMANAGER.Read.ReadInt32();
                GlobalData.g_btFirstPurchase			                                = NETMANAGER.Read.ReadByte();

                LEVEL_MANAGER.m_GameDataStorage.CloseDB();
                LEVEL_MANAGER.m_GameDataStorage.SetRootPath();
                GlobalUIManager.Instance.RefreshPointAndCash();
                Debug.Log("Network : Login SUCCESS!! GameIndex=" + LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
                _REQ_GAME_BASEINFO(); //기본정보
                break;

            // Reads the same fields as case 0 except the two purchase values. The team name string
            // is still read so later fields line up, but it is not stored. The player is sent to
            // team creation.
            case 1: //2. 없으니까 만들기-> 게임시작(EnterSceneWithLocalData)
                GameUI.ActiveLoadingUI(false);
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCountry = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount = NETMANAGER.Read.ReadUInt16();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();
                string strScriptID = NETMANAGER.Read.ReadString();
                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[0] = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[1] = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[2] = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[3] = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_btReTrade = NETMANAGER.Read.ReadByte();
                LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_nTradeValue = NETMANAGER.Read.ReadInt32();

                GlobalUIManager.Instance.RefreshPointAndCash();
                LEVEL_MANAGER.PushScene(GameScene.TeamCreateScene);
                break;
            case 2: //3.국가설정내역 서버없으면 로컬지우기-> 국가설정 지우기
                GameUI.ActiveLoadingUI(false);
                // Certification data is deleted before the team creation scene is pushed.
                LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData();
                LEVEL_MANAGER.PushScene(GameScene.TeamCreateScene); 
                break;
            case 3://4.로컬데이터없는데 서버에있음-> 팝업알림(Ralratia없이 실행한 적 있음)->계정생성하로 가기
                GameUI.ActiveLoadingUI(false);
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                                            BCommonStringTBL.GetStringG(220567),            //< "알림"
                                                            BCommonStringTBL.GetStringG(220790), true, LEVEL_MANAGER.OnBack, null) //< "계정이 위임된 경우 해당 서버에서만 플레이 가능합니다."
                                                            );
                break;
            case 4://5.서버버전이 오래되엇음
                GameUI.ActiveLoadingUI(false);
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                                            BCommonStringTBL.GetStringG(220567),            //< "알림"
                                                            BCommonStringTBL.GetStringG(1170136), true, LEVEL_MANAGER.OnBack, null) //< "앱스토어에서 최신버전을\n다운로드 받으셔야 이용할 수 있습니다."
                        );
                break;
            case 5://재접속 연결 문제 방지
                GameUI.ActiveLoadingUI(false);
                LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LogoScene);
                break;

            // Unknown codes are shown in the error string. For example, code 7 formats
            // "GAMEACCOUNT_LOGIN_7" into it, and OK goes back.
            default:
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                                            BCommonStringTBL.GetStringG(220567),                                                 //< "알림"
                                                            string.Format(BCommonStringTBL.GetStringG(1170137), "GAMEACCOUNT_LOGIN_" + btReturn.ToString()), //< "오류입니다.\n확인코드[{0}]"
                                                            true, LEVEL_MANAGER.OnBack, null)
                                                            );
                Debug.LogError("Network: DB Error!!");
                break;
        }
    }

    /// <summary>
    /// The result byte and the account GUID are always read, and the version record is written with
    /// the live ID before the result is checked.
    /// </summary>
    void onRalratiaAccountUpdate()
    {
        byte btReturn = NETMANAGER.Read.ReadByte();
        Guid UID = NETMANAGER.Read.ReadGuid();

        LEVEL_MANAGER.m_GameDataStorage.m_version      = 1;
        LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID = UnityToApp.getRalratiaLiveID();
        LEVEL_MANAGER.m_GameDataStorage.WriteVersion();

        switch (btReturn)
        {
            // Clears certification, logs the state, stores the live ID and GUID with login set to
            // false, and sends the account login with those same values, which leads on to
            // onGameAccountLogin.
            case 0://1. 데이터 빈상태 ( 로컬과 서버모두 데이터가 없는 상태) - 최초접속 -> 로컬 계정 정보 삭제 -> 로그인 
                LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData();
  
                string s = string.Format("DeleteLeagueData SinglePlayMenuSceneManager.OnReceiveServerMessage(PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE) btReturn : {0}, LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID : {1}",
                                          btReturn, LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID);

                LEVEL_MANAGER.ReportLogFile(s);

                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = false;
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = UID;
                _REQ_GAMEACCOUNT_LOGIN(UnityToApp.getRalratiaLiveID(), UID);
                break;

            case 1://2.로컬계정과 게임빌계정(UUID) 비교 -> 로그인
                // Stores the live ID and GUID with login set to true. No request is sent, and the
                // loading UI is hidden.
                GameUI.ActiveLoadingUI(false);
                LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData();
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;     //   true 로컬에 데이터가 없음을 
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = UID;
                break;
            case 2://3. 로컬계정과 게임빌계정(UUID) 비교 -> 로그인 - 리셋
                // Cases 2 to 4 stop the music and reload the logo scene. Case 3 deletes
                // certification first, case 2 keeps it but stores the new ID and GUID, and case 4
                // changes nothing.
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = UID;
                BGMManager.StopBGM();
                LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LogoScene);
                break;

            case 3://4. 로컬정보가 없어짐, 계정정보 있음, 앱삭제/기기변경 상황 -> 계정 로그인 시도
                LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData();
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
                LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = UID;
                BGMManager.StopBGM();
                LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LogoScene);
                break;
            case 4://5. 재접속
                BGMManager.StopBGM();
                LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LogoScene);
                break;

            default:
                // Unknown codes are logged and shown with a "RALRATIA_UPDATE_" code, and OK goes
                // back.
                Debug.LogError("Network: DB Error!! " + btReturn);
                GameUI.ActiveLoadingUI(false);
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                                            BCommonStringTBL.GetStringG(220567),                                                 //< "알림"
                                                            String.Format(BCommonStringTBL.GetStringG(1170137), "RALRATIA_UPDATE_" + btReturn.ToString()), //< "오류입니다.\n확인코드[{0}]"
                                                            true, LEVEL_MANAGER.OnBack, null)
                                                            );
                break;
        }
    }

    /// <summary>
    /// The team UID byte decides the packet layout: the name and deck number follow only when it is
    /// above 0. A value of 0 means there is no team, so team creation is opened and the loading UI
    /// is hidden.
    /// </summary>
    void onGameBaseInfo()
    {
        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = NETMANAGER.Read.ReadByte();
        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID > 0)
        {
            LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = NETMANAGER.Read.ReadString();
            LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck = NETMANAGER.Read.ReadInt32();
            Debug.Log("Network : A_GAME_BASEINFO SUCCESS!! teamName=" + LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName + ", teamUID=" + LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
            LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
        }
        else
        {
            LEVEL_MANAGER.PushScene(GameScene.TeamCreateScene);
            GameUI.ActiveLoadingUI(false); 
        }
    }

    /// <summary>
    /// Rebuilds the cards, items, match modes and missions from one packet. The managers are
    /// cleared first so a repeated message does not add duplicates, and the sections must be read
    /// in the order shown.
    /// </summary>
    void onGamePlayInfo()
    {
        BPlayerCardTBL tbl      = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BItemTBL itemTBL        = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard();
        LEVEL_MANAGER.m_MissionManager.ResetMissionData();
        LEVEL_MANAGER.m_MyItemManager.Clear ();
        // One array, sized to hold indices 0 through P_SPEED, is zeroed and refilled for every
        // card.
        int[] abilities = new int[(int)PLAYERCARD_ADD_STAT.P_SPEED + 1];

        byte cnt = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < cnt; ++i)
        {
            byte slot               = NETMANAGER.Read.ReadByte();
            int uid                 = NETMANAGER.Read.ReadInt32();
            int playerUID           = NETMANAGER.Read.ReadInt32();
            byte growCnt            = NETMANAGER.Read.ReadByte();
            byte increaseCnt        = NETMANAGER.Read.ReadByte();
            byte potential          = NETMANAGER.Read.ReadByte();
            byte growRank           = NETMANAGER.Read.ReadByte();
            byte condition          = NETMANAGER.Read.ReadByte();
            float StaminaPoint      = NETMANAGER.Read.ReadFloat();
            byte attributeCount     = NETMANAGER.Read.ReadByte();
            byte attributeAddRemark = NETMANAGER.Read.ReadByte();
            for (int ability = 0; ability <= (int)PLAYERCARD_ADD_STAT.P_SPEED; ++ability)
                abilities[ability] = 0;
            byte abilityCount       = NETMANAGER.Read.ReadByte();
            // Each ability is an index byte followed by a value byte. Both are read before the
            // range check, so a dropped out-of-range index keeps the stream aligned.
            for (int j = 0 ; j < abilityCount; ++j)
            {
                byte abilityIndex = NETMANAGER.Read.ReadByte();
                byte abilityValue = NETMANAGER.Read.ReadByte();
                if (abilityIndex >= abilities.Length)
                {
                    Debug.LogError("ERROR : SinglePlayMenuSceneManager::onGamePlayInfo() Invalid Ability Index : " + abilityIndex);
                    continue;
                }
                abilities[abilityIndex] = abilityValue;
            }
            BPlayerCard info;
            // A card whose player UID is not in the card table is logged and skipped; its fields
            // have already been consumed.
            if (tbl.FindFromTBL((uint)playerUID, out info))
            {
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(slot, uid, playerUID, growCnt, increaseCnt, potential, growRank, condition, StaminaPoint, attributeCount, info.m_PlayerUID, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, abilities, attributeAddRemark);
            }
            else
            {
                Debug.LogError("ERROR : SinglePlayMenuSceneManager::onGamePlayInfo() Invalid Player : " + playerUID);
            }
        }

        LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded();

        // The deck number comes from the base-info reply. It is applied only after EndLoaded, and
        // only when it is positive.
        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck > 0)
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck);

        byte invCount = NETMANAGER.Read.ReadByte();
        for (int i = 0; i < invCount; ++i)
        {
            int uid         = NETMANAGER.Read.ReadInt32();
            int itemUID     = NETMANAGER.Read.ReadInt32();
            byte remark     = NETMANAGER.Read.ReadByte();
            double newtime  = NETMANAGER.Read.ReadDouble();
            byte isNew      = NETMANAGER.Read.ReadByte();
            ushort baseAmount = NETMANAGER.Read.ReadUInt16();

            ItemInfo info;
            if (itemTBL.FindFromTBL((uint)itemUID, out info))
            {
                // Emblem times are stored as received. For other items, a positive time is treated
                // as a count of days and added to the current OLE date. For example, 0.5 becomes
                // now plus 12 hours, while 0 or a negative value is kept unchanged.
                if(info.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_EMBLEM)
                {
                    LEVEL_MANAGER.m_MyItemManager.AddEmblumItem(uid, itemUID, remark, newtime, isNew, baseAmount);
                }
                else
                {
                    if(0 < newtime)
                        newtime += DateTime.Now.ToOADate();
                    LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(uid, itemUID, remark, newtime, isNew, baseAmount);
                }
            }
            else
            {
                Debug.LogError("ERROR : SinglePlayMenuSceneManager::onGamePlayInfo() Invalid Item : " + itemUID);
            }
        }

        byte matchInformationCount = NETMANAGER.Read.ReadByte();

        for (int i = 0; i < matchInformationCount; ++i)
        {
            int matchUID    = NETMANAGER.Read.ReadInt32();
            byte matchType  = NETMANAGER.Read.ReadByte();
            byte fastFlag   = NETMANAGER.Read.ReadByte();
            // The match type indexes m_MatchInfo. Out-of-range types are logged and skipped after
            // all three fields have been read.
            if ((int)matchType >= LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo.Length)
            {
                Debug.LogError("ERROR : SinglePlayMenuSceneManager::onGamePlayInfo() Invalid Match Type : " + matchType);
                continue;
            }
            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)matchType].nMatchUID = matchUID;
            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)matchType].btFastModeOnOff = fastFlag;
        }

        LEVEL_MANAGER.ReportLogFile("SinglePlayMenuSceneManager onGamePlayInfo() ReadMyMissionRecordData Start-----------");
        MissionRecord missionRecord = null;
        // The local mission record is loaded before the server's mission lists, and those lists
        // are applied on top of it.
        if (LEVEL_MANAGER.m_GameDataStorage.ReadMyMissionRecordData(out missionRecord))
        {
            LEVEL_MANAGER.ReportLogFile("SinglePlayMenuSceneManager onGamePlayInfo() ReadMyMissionRecordData Success-----------");
            LEVEL_MANAGER.m_MissionManager.SetMyMissionRecordData(missionRecord);
        }

        //미션 값 불러오기
        byte complete_mission_cnt = NETMANAGER.Read.ReadByte();
        // The completed and accepted lists each start with a count byte followed by that many
        // 32-bit UIDs. A count of 0 leaves the setter uncalled.
        if (complete_mission_cnt > 0)
        {
            uint[] recv = new uint[complete_mission_cnt];
            for (int i = 0; i < complete_mission_cnt; ++i)
                recv[i] = (uint)NETMANAGER.Read.ReadInt32();    //미션테이블 m_UID

            LEVEL_MANAGER.m_MissionManager.SetCompleteMissionData(recv);
        }

        byte accept_mission_cnt = NETMANAGER.Read.ReadByte();
        if (accept_mission_cnt > 0)
        {
            uint[] recv = new uint[accept_mission_cnt];
            for (int i = 0; i < accept_mission_cnt; ++i)
                recv[i] = (uint)NETMANAGER.Read.ReadInt32();    //미션테이블 m_UID

            LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData(recv);
        }

        byte now_mission_cnt = NETMANAGER.Read.ReadByte();
        // For example, three entries with states 0, 1 and 0 send two UIDs to SetAcceptMissionData
        // and one to SetCompleteMission.
        if (now_mission_cnt > 0)
        {
            byte progressRetryCnt = 0;    //달성되지 않은 미션은 어쩔 수 없으니 배열의 크기는 유동일 수 밖에 없다.
            uint[] progressRetryList = new uint[now_mission_cnt];
            for (int i = 0; i < now_mission_cnt; ++i)
            {
                uint mission_uid = (uint)NETMANAGER.Read.ReadInt32();
                byte state = NETMANAGER.Read.ReadByte();

                if (state == 0)   //스테이트 상태가 0인 완료된 미션
                {
                    progressRetryList[progressRetryCnt] = mission_uid;
                    progressRetryCnt += 1;
                }
                //0이 아닐 때에는 1 이고 클라의 저장한 내용과 다르기 때문에 강제로 1로 바꿔주어야 한다. 클리어를 하지 않았을 경우 데일리 미션을 재갱신 해주어야 하며 별달리 팝업창은 나타나지 않습니다.
                else
                {
                    LEVEL_MANAGER.m_MissionManager.SetCompleteMission(mission_uid);
                }
            }

            if (progressRetryCnt > 0)
            {
                uint[] recv = new uint[progressRetryCnt];
                for (int i = 0; i < progressRetryCnt; ++i)
                {
                    recv[i] = progressRetryList[i];
                }
                LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData(recv);
            }
        }
        else
        {
            // With no current missions, daily records are reset and fresh daily missions are
            // requested.
            LEVEL_MANAGER.m_MissionManager.ResetDailyMissionRecordAll();
            LEVEL_MANAGER.m_MissionManager._REQ_MISSION_DAILY();
        }

        // The progress and assign lists are loaded and the missions marked as loaded before the
        // two updates run.
        LEVEL_MANAGER.m_MissionManager.LoadProgressMissionList();
        LEVEL_MANAGER.m_MissionManager.LoadMissionAssignList();
        LEVEL_MANAGER.m_MissionManager.SetMissionDataLoad(true);
        LEVEL_MANAGER.m_MissionManager.UpdateMissionAssign();
        LEVEL_MANAGER.m_MissionManager.UpdateMission();

        // Marks the login as complete, recomputes the team rate, refreshes the global UI, and then
        // requests the attendance check, whose reply reaches onReceiveAttendance.
        LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;
        GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
        GlobalUIManager.Instance.RefreshAll();

        _REQ_ATTENDANCE_CHECK();
    }
    public void onGetGift(string arg)
    {
        // Sends the gift argument string to the server with XOR encryption. The server's
        // E_CPI_REWARD message is handled by onCPI_Reward.
        _NOTIFY_CPI_REWARD(arg);
    }


    /// <summary>
    /// When the live service reports no login and no certification data can be read, a restart
    /// popup tagged with the logout key is shown. If certification exists and the live ID is longer
    /// than 3 characters, a login is requested once. In every case a recheck is scheduled 0.5
    /// seconds later.
    /// </summary>
    public void onGameResume(string arg)
    {
        String strDebug = String.Format("SinglePlayMenuSceneManager onGameResume liveLogined : {0} CertificationData : {1}", 
            UnityToApp.isRalratiaLiveLogined(), 
            LEVEL_MANAGER.m_GameDataStorage.ReadCertificationData());

        LEVEL_MANAGER.ReportLogFile(strDebug);

        if (UnityToApp.isRalratiaLiveLogined() == 0)
        {
            if (!LEVEL_MANAGER.m_GameDataStorage.ReadCertificationData())
            {
                LEVEL_MANAGER.ReportLogFile("SinglePlayMenuSceneManager onGameResume OnPopUp");
                GamePopupUI.ClosePopup(true, false);
                CPopupInfo_Ok info = new CPopupInfo_Ok(
                    BCommonStringTBL.GetStringG(1090501),
                    BCommonStringTBL.GetStringG(220754), //"앱 재시작이 필요합니다.",
                    true,
                    OnClickGoLogo);
                info.SetPopupIdentifyKey(E_COMMON_POPUP_IDENTIFY.eCPI_RALRATIA_LOGOUT);
                GamePopupUI.OpenPopup_Ok(info);
            }
            else if (UnityToApp.getRalratiaLiveID().Length > 3 && !m_bLiveAccountCreateLoginOpen)
            {
                m_bLiveAccountCreateLoginOpen = true;
                UnityToApp.requestRalratiaLiveLogin();
            }
        }

        Invoke("CheckRalratiaLiveLogout", 0.5f);
    }

    /// <summary>
    /// Shows the same restart popup when the logout state persists. It skips this when a popup with
    /// the logout key is already open, so the popup from onGameResume is not shown twice.
    /// </summary>
    public void CheckRalratiaLiveLogout()
    {
        string strDebug2 = string.Format("SinglePlayMenuSceneManager CheckRalratiaLiveLogout(Android) - liveLogined : {0} CertificationData : {1}",
                                        UnityToApp.isRalratiaLiveLogined(),
                                        LEVEL_MANAGER.m_GameDataStorage.ReadCertificationData()
                                        );
        LEVEL_MANAGER.ReportLogFile(strDebug2);

        if (UnityToApp.isRalratiaLiveLogined() == 0 && !LEVEL_MANAGER.m_GameDataStorage.ReadCertificationData() && GamePopupUI.GetOpenPopupIdentifyKey() != E_COMMON_POPUP_IDENTIFY.eCPI_RALRATIA_LOGOUT)
        {
            LEVEL_MANAGER.ReportLogFile("SinglePlayMenuSceneManager CheckRalratiaLiveLogout(Android) - liveLogined : 0 CertificationData : false");
            GamePopupUI.ClosePopup(true, false);
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                BCommonStringTBL.GetStringG(1090501),
                BCommonStringTBL.GetStringG(220754), //"앱 재시작이 필요합니다.",
                true,
                OnClickGoLogo));
        }
    }

    /// <summary>
    /// Closes popups, disconnects from the server and reloads the logo scene.
    /// </summary>
    public void OnClickGoLogo(GameObject go)
    {
        GamePopupUI.ClosePopup(true, false);
        NETMANAGER.Disconnect();
        LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LogoScene);
    }

    void onResetLeague()
    {
        // Sends a league cancel notice with no payload, then refills league stamina and wipes
        // local league data, mission records, season rank, hall of fame and season history.
        LEVEL_MANAGER.ReportLogFile("SinglePlayMenuSceneManager is onResetLeague-----------------------------");

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_CANCEL);
        NETMANAGER.Write.SerializeEnd();

        LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
        LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
        LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();
        LEVEL_MANAGER.m_GameDataStorage.DeleteMyMissionRecordData();
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonRank();
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitHOF();
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonHistory();
    }

    public void _REQ_RALRATIAACCOUNT_UPDATE()
    {
        // Does nothing unless the live service reports a login. The ID, UDID and UUID are written
        // in that order under AES.
        if (UnityToApp.isRalratiaLiveLogined() == 1)
        {
            GameUI.ActiveLoadingUI(true);

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_RALRATIAACCOUNT_UPDATE);
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            NETMANAGER.Write.Serialize(UnityToApp.getRalratiaLiveID());
            NETMANAGER.Write.Serialize(UnityToApp.getUDID());
            NETMANAGER.Write.Serialize(UnityToApp.getUUID());
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void _REQ_GAME_BASEINFO()
    {
        // Sends the game index with XOR encryption. The reply goes to onGameBaseInfo.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_BASEINFO);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
        NETMANAGER.Write.SerializeEnd();
    }

    void _REQ_GAMEACCOUNT_LOGIN(string strLoginID, Guid UniqueKey)
    {
        BTableVersion tblVersion = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TABLE_VERSION_TBL) as BTableVersion;
        // If the table version table is not loaded, nothing is sent and nothing reports it.
        if (tblVersion != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN);
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            NETMANAGER.Write.Serialize(strLoginID);
            NETMANAGER.Write.Serialize(UniqueKey);
            NETMANAGER.Write.Serialize(tblVersion.GetTableVersion());
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void _REQ_MISSION_OKCANCEL(byte btMissionType, int nMissionUID, byte btOKCancel)
    {
        // Sends the mission type, the mission UID and the OK/cancel flag, in that order.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_OKCANCEL);
        NETMANAGER.Write.Serialize(btMissionType);
        NETMANAGER.Write.Serialize(nMissionUID);
        NETMANAGER.Write.Serialize(btOKCancel);
        NETMANAGER.Write.SerializeEnd();
    }

    void _REQ_ATTENDANCE_CHECK()
    {
        // Shows the loading UI after sending. onReceiveAttendance hides it whatever the result.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_ATTENDANCE_CHECK);
        NETMANAGER.Write.SerializeEnd();
        GameUI.ActiveLoadingUI(true);
    }

    void _REQ_GAMEMODE_INFO()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEMODE_INFO);
        NETMANAGER.Write.SerializeEnd();
    }

    void _REQ_ACHIEVEMENT_DATACONVERT()
    {
        // Returns early when emblems already exist and the record is marked converted, or when the
        // emblem list is empty. The count goes out as a byte, so it only describes lists of up to
        // 255 entries.
        if (LEVEL_MANAGER.m_MyItemManager.HasEmblemItem() && LEVEL_MANAGER.m_MissionManager.GetMissionRecordData().ISCONVERTED)
            return;

        List<EmblemItemInfo> list;
        LEVEL_MANAGER.m_MissionManager.GetEmblemItemList(out list);
        if (list.Count == 0)
            return;

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_ACHIEVEMENT_DATACONVERT);
        NETMANAGER.Write.Serialize((byte)list.Count);
        foreach (EmblemItemInfo e in list)
        {
            NETMANAGER.Write.Serialize(e.itemID);
            NETMANAGER.Write.Serialize(e.count);
        }

        NETMANAGER.Write.SerializeEnd();
        list.Clear();
        list = null;
    }

    void onReceiveAttendance()
    {
        // Only result 0 opens the popup, and the date byte and attendance value are passed through
        // as its two arguments.
        byte btRet          = NETMANAGER.Read.ReadByte();
        byte btTodayDate    = NETMANAGER.Read.ReadByte();
        int nAttendanceCash = NETMANAGER.Read.ReadInt32();

        if (btRet == 0)
            ShowDayCheckPopUp(btTodayDate, nAttendanceCash);

        GameUI.ActiveLoadingUI(false);
    }

    /// <summary>
    /// Stores the dates, sets the match-day AI team and takes the clock offset. For example, if the
    /// server date reads 10:00:00 and the device 10:00:30, m_NowSpan is minus 30 seconds, and
    /// Update later adds those 30 seconds back onto End minus Now.
    /// </summary>
    void onGameModeInfo()
    {
        int nRanking        = NETMANAGER.Read.ReadInt32();
        byte btPromote      = NETMANAGER.Read.ReadByte();
        m_NowDate           = NETMANAGER.Read.ReadDouble();             // 리그에 지난 시간
        m_EndDate           = NETMANAGER.Read.ReadDouble();             // 리그가 끝나는  시간
        byte btMatchDayTeam = NETMANAGER.Read.ReadByte();

        Singlton<MatchDayManager>.I.AITeam  = btMatchDayTeam;
        m_NowSpan                               = (DateTime.FromOADate(m_NowDate) - DateTime.Now);
        m_NowSpanMin                            = DateTime.Now.Minute - DateTime.FromOADate(m_NowDate).Minute;
        m_NowSpanSec                            = DateTime.Now.Second - DateTime.FromOADate(m_NowDate).Second;

        m_SceneUI.SetBattleModeGrade(btPromote, nRanking);
        m_SceneUI.InitMatchDayLogo();
        bLoadingEnd = true;
    }

    /// <summary>
    /// On result 0, each entry is read in full. Only items in the emblem category are added, and
    /// others found in the table are dropped without a log. The record is then marked converted,
    /// its hand-play records are reset, and it is saved.
    /// </summary>
    void onAchievementDataConvert()
    {
        byte btRet = NETMANAGER.Read.ReadByte();
        if (btRet == 0)
        {
            byte btSize = NETMANAGER.Read.ReadByte();
            
            for (int i = 0; i < btSize; ++i)
            {
                int nItemUID        = NETMANAGER.Read.ReadInt32();
                int nItemInfoUID    = NETMANAGER.Read.ReadInt32();
                byte btRemark       = NETMANAGER.Read.ReadByte();
                double dGetTime     = NETMANAGER.Read.ReadDouble();
                byte btIsNew        = NETMANAGER.Read.ReadByte();
                ushort baseAmount   = NETMANAGER.Read.ReadUInt16();
                BItemTBL itemTBL    = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

                ItemInfo info;
                if (itemTBL.FindFromTBL((uint)nItemInfoUID, out info))
                {
                    if(info.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_EMBLEM)
                        LEVEL_MANAGER.m_MyItemManager.AddEmblumItem(nItemUID, nItemInfoUID, btRemark, dGetTime, btIsNew, baseAmount);
                }
                else
                    Debug.LogError("ERROR : SinglePlayMenuSceneManager::onAchievementDataConvert() Invalid Item : " + nItemInfoUID);

            }

            LEVEL_MANAGER.m_MissionManager.GetMissionRecordData().ISCONVERTED = true;
            LEVEL_MANAGER.m_MissionManager.GetMissionRecordData().ResetHandPlayRecordAll();
            LEVEL_MANAGER.m_GameDataStorage.WriteMyMissionRecordData();
        }

        GameUI.ActiveLoadingUI(false);
    }

    /// <summary>
    /// Creates the popup under "Anchor" on first use and reuses it after that.
    /// </summary>
    public void ShowDayCheckPopUp(int month, int day)
    {
        if(m_DayCheckPopUp == null)
        {
            m_DayCheckPopUp = ICreate.Create<DayCheckPopup>("Anchor", "UI/MLB/GlobalUI/DayCheckPopup");

        }
        m_DayCheckPopUp.OnEnter(month, day);
    }

    void _NOTIFY_GAME_SCENE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)GameScene.SinglePlayMenuScene);
        NETMANAGER.Write.SerializeEnd();
    }

    void _NOTIFY_CPI_REWARD(string strJSon)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_CPI_REWARD);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
        NETMANAGER.Write.Serialize(strJSon);
        NETMANAGER.Write.SerializeEnd();
    }

    void _NOTIFY_TEAMINFO_RATING(short value)
    {
        // Sends a byte grade from Utility.GetTeamRate followed by the raw short rate.
        byte byteValue = (byte)Utility.GetTeamRate(value);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMINFO_RATING);
        NETMANAGER.Write.Serialize(byteValue);
        NETMANAGER.Write.Serialize(value);
        NETMANAGER.Write.SerializeEnd();
    }
#endregion
    // Update is called once per frame
    void Update()
    {
        // The steps run in a fixed order: the gift retry, the one-shot banner, the countdown, then
        // the early return on the mission popup flag before the live-dialog pause and the UI
        // update.
        if (m_bFreeStarGo && NETMANAGER.IsConnectComplete() && NETMANAGER.IsConnect() && UnityToApp.getOfferwallEnabled())
        {
            UnityToApp.requestRalratiaGift();
            m_bFreeStarGo = false;
        }

        if (m_bFullBanner)
        {
            UnityToApp.setBanner(true, E_BANNER_TYPE.BANNER_RECORD);
            m_bFullBanner = false;
        }

        if (bLoadingEnd)
        {
            // Remaining time is End minus Now minus the offset. For example, going from 2d 3h 14m
            // 59s to 2d 3h 14m 58s keeps Minutes at 14, so there is no redraw; the label changes
            // when Minutes becomes 13.
            var span = (DateTime.FromOADate(m_EndDate) - DateTime.Now) - m_NowSpan;

            if(span.Minutes != m_BeforeSpan.Minutes)
                m_SceneUI.SetBattleModeRankingClearTime(span.Days, span.Hours, span.Minutes);

            m_BeforeSpan = span;
        }

        if(m_IsActive_SpMissionPopup)
        {
            return;
        }

        // Pauses each frame in which the live dialog is open.
        if (RalratiaBinding.IsLiveDlg())
        {
            RalratiaBinding.UnityPause();
        }

        if (m_SceneUI != null)
        {
            m_SceneUI.Update();
        }
    }
    void OnSPMissionOk(GameObject go)
    {
        // Both answers send the same mission type and UID, with 1 for OK and 0 for cancel.
        _REQ_MISSION_OKCANCEL((byte)9, (int)2000018, (byte)1);
    }

    void OnSPMissionCancel(GameObject go)
    {
        _REQ_MISSION_OKCANCEL((byte)9, (int)2000018, (byte)0);
    }

    void OnGUI()
    {
        //DebuggingCode
        Utility.OnGUI();
    }

    // 초회결제 팝업
    public void ReturnFromFirstChargePopup()
    {
        // Replays the button that was diverted to the purchase popup: 1 for league, 2 for battle.
        // The popup flag is now set, so the replay goes past the detour.
        switch ( m_CachedSceneChangeForFirstChargePopup )
        {
            case 1:
                OnLeagueButton();
                break;
            case 2:
                OnNetworkButton();
                break;
            default:
                break;
        }

        m_CachedSceneChangeForFirstChargePopup = 0;
    }

    public void OnBanner()
    {
        // Opens the first main banner URL if there is one.
        List<string> bannerList = bBannerTBL.GetBannerURLList(BANNER_KIND.MAIN);

        if ( bannerList.Count > 0 )
        {
            Application.OpenURL(bannerList[0]);
        }
    }

    public void OnBanner2()
    {
        List<string> bannerList = bBannerTBL.GetBannerURLList(BANNER_KIND.MAIN);

        if ( bannerList.Count > 1 )
        {
            // An entry equal to "1" opens the shop instead of a URL. OnBanner3 applies the same
            // rule to the third entry.
            if ( bannerList[1] == "1" )
            {
                LEVEL_MANAGER.PushScene(GameScene.ShopScene);
                return;
            }

            Application.OpenURL(bannerList[1]);
        }
    }

    public void OnBanner3()
    {
        List<string> bannerList = bBannerTBL.GetBannerURLList(BANNER_KIND.MAIN);

        if ( bannerList.Count > 2 )
        {
            if ( bannerList[2] == "1" )
            {
                LEVEL_MANAGER.PushScene(GameScene.ShopScene);
                return;
            }

            Application.OpenURL(bannerList[2]);
        }
    }
}

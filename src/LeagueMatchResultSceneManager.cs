/*
 * Drives the league match result screen and the day-by-day league simulation behind it. Initialize
 * registers the object as the network listener, then either starts a simulation loop or shows
 * today's result. The loop runs OnRequestGameStart, then OnResponseGameStart, then the rest or
 * game-end request and its response, then OnResponseGameEnd, which calls OnRequestGameStart again;
 * some steps skip the server and call the next handler directly. Shared league state lives on the
 * level manager and is written to storage at fixed points. GoNextRound moves the calendar on and
 * picks either the next scene or a season-end request whose response picks the scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Scene controller for the result screen. All game data is read from and written to LEVEL_MANAGER,
/// and all traffic goes through NETMANAGER, so both must be found in Initialize before any other
/// method runs.
/// </summary>
public class LeagueMatchResultSceneManager  : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// UI wrapper created in Initialize; Update and the click handlers check it for null because
    /// Initialize can return before or while it is set up.
    /// </summary>
    LeagueMatchResultSceneUI    m_SceneUI;

    /// <summary>
    /// Set before any setup work, so a call that throws half way through still blocks a second run.
    /// </summary>
    bool                           m_bInitialize;       // 중복실행 방지.

    /// <summary>
    /// Found by GameObject name in Initialize; stays null if no "LevelManager" object exists, and
    /// nearly every method dereferences it.
    /// </summary>
    s_LevelManager             LEVEL_MANAGER;
    /// <summary>
    /// Also registered as the target of server callbacks, so OnReceiveServerMessage only fires
    /// after Initialize has called SetInterface.
    /// </summary>
    s_NetManager                NETMANAGER;

    /// <summary>
    /// Timeout for a pending packet, advanced in Update only while its Active flag is true; after
    /// 15 seconds it hides the loading UI and shows an error popup.
    /// </summary>
    CustomTimer                 m_bPacketLock;

    /// <summary>
    /// Tracks which sub view OnBackButton should treat as current; only SetScene writes it.
    /// </summary>
    MATCHRESULT_SCENE_TYPE      m_CurrentScene;

    //-------------------------------------------------------------
    public override int GetClassType() { return (int)CLASS_TYPE.CT_LEAGUE_MATCHRESULT_SCENE_MGR; }

    //-------------------------------------------------------------
    void Start()
    {
        // Exceptions from Initialize are caught and written to the level manager's log file, so
        // the scene keeps running even if setup failed part way.
        try
        {
            Initialize();
        }
        catch (System.Exception e)
        {
            // Uses GlobalData rather than the LEVEL_MANAGER field, because the field may still be
            // null if the exception came from the lookup itself.
            GlobalData.GetLevelManager().ReportLogFile(e.ToString());
        }
    }

    /// <summary>
    /// Clears the global game manager slot that Initialize filled with this object, so later code
    /// does not reach a destroyed scene manager.
    /// </summary>
    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    public override void SceneChangeSetting()
    {
    }

    //-------------------------------------------------------------
    // 초기화 함수 부분.
    void Initialize()
    {
        // Guard against running setup twice; the flag is set before any work so a partial run is
        // not repeated.
        if (m_bInitialize == true) { return; }
        m_bInitialize = true;


        //-------------------------------------------
        GameObject go = null;
        
        // 캐시 메니저..
        go = GameObject.Find("LevelManager");
        // Unity's bool conversion on GameObject is false for a missing or destroyed object, so
        // both lookups leave their field null when the object is absent.
        if (go) {
            LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
            // Tells the level manager which scene is active before anything else queries it.
            LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueMatchResultScene);
        }

        // 네트워크 메니저..
        go = GameObject.Find("NetManager");
        if (go)
        {
            NETMANAGER = go.GetComponent<s_NetManager>();
            // From here on, server replies for this scene are routed to OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);
        }


        // Publishes both managers globally; other code such as Start's catch block and the table
        // lookups reaches the level manager through GlobalData.
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        // Paired with Destroy, which sets the same slot back to null.
        GlobalData.SetGameManager(this);

        //----------------------------------------------------
        _NOTIFY_GAME_SCENE();

        //-------------------------------------------

        m_bPacketLock = new CustomTimer();

        // The UI must initialize before any branch below, since every result path writes to it; on
        // failure the method returns and no simulation or display starts.
        m_SceneUI = new LeagueMatchResultSceneUI();
        if (false == m_SceneUI.Initialize(this, null))
        {
            Debug.LogError("LeagueMatchResultSceneManager Initialize Failed!! ");
            LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : LeagueMatchResultSceneManager");
            return;
        }

        // The use-item popup starts hidden; OnRematchButton later opens the item popup through
        // GamePopupUI.
        m_SceneUI.ShowUseItemPopup(false);        

        // 리그 리절트입니다
        BCommonStringTBL tblString = (BCommonStringTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        // Title is two common-string table entries joined by a single space.
        m_SceneUI.SetTitleText(tblString.GetString(220249) + " " + tblString.GetString(220149));

        //全シミュレート
        if (LEVEL_MANAGER.m_LeagueManager.IS_FULL_SIMULMODE)
        {
            // Each simulation mode sets league mode, shows a loading overlay with a mode label and
            // enters the request loop at OnRequestGameStart; the checks run in order, so full
            // simulation wins if several flags are set.
            GlobalData.g_bLeagueMode = true;
			GameUI.ActiveLoadingUI(true,"Full Simul");
            // Starts the loop: sets the opponent and home ground, then either asks the server to
            // start or continues locally.
            OnRequestGameStart();
        }
        //月単位シミュレート
        else if (LEVEL_MANAGER.m_LeagueManager.IS_MONTH_SIMULMODE)
        {
            GlobalData.g_bLeagueMode = true;
			GameUI.ActiveLoadingUI(true,"Month Simul");
            OnRequestGameStart();
        }
        //1日シミュレート
        else if (LEVEL_MANAGER.m_LeagueManager.IS_DAY_SIMULMODE)
        {
            GlobalData.g_bLeagueMode = true;
			GameUI.ActiveLoadingUI(true,"Day Simul");
            OnRequestGameStart();
        }
        else if (LEVEL_MANAGER.m_LeagueManager.BREAKDAY_SKIP)
        {
            // Break-day skip uses the same loop as the simulation modes; OnResponseGameStart
            // clears the flag when the next day is a scheduled game for my team or falls in a new
            // month.
            GlobalData.g_bLeagueMode = true;
			GameUI.ActiveLoadingUI(true,"BreakDay Advance");
            OnRequestGameStart();
        }
        else if (LEVEL_MANAGER.m_LeagueManager.CalcDayResult())
        {
            // CalcDayResult returned true, so today's results were just computed; the flag stored
            // with the match result decides whether my team played today.
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule == true)
            {
                // My team played: the per-player result packet goes out before the screen is
                // drawn.
                _NOTIFY_GAME_RESULT();
                ResultDisplay();
            }
            else
            {
                // My team was idle: the rest request runs first and its reply (A_LEAGUE_REST)
                // leads to ResultDisplay through OnResponseGameRest.
                _REQ_LEAGUE_REST();
            }
        }
        else
        {
            // No new results were computed, so the stored results are shown as they are.
            ResultDisplay();
        }
        
        

        // Runs on every path that gets past UI setup, including the simulation branches whose
        // replies are still pending.
        LEVEL_MANAGER.m_LeagueManager.CURRENT_GAMESCENE = GameScene.LeagueMatchResultScene;

        // 게임 끝났으니까 메모리 클린 시키기.
        System.GC.Collect();
        // After the forced collection, asset bundle data and unused resources are released to free
        // memory held by the finished game.
        AssetBundleManager.UnLoadUncompressedAssetBundleData(false);
        AssetBundleManager.UnLoadInGameUsingBundle();
        Resources.UnloadUnusedAssets();
        // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on while results and
        // simulations run.
        Screen.sleepTimeout = -1;
    }

    /// <summary>
    /// Draws the day's result, then settles MVP awards: the game MVP when my team played, otherwise
    /// the monthly MVP once CheckMonthMVP says the month closes today.
    /// </summary>
    private void ResultDisplay()
    {
        // 포스트 시즌일 경우
        if (LEVEL_MANAGER.m_LeagueManager.IsPostSeason() == true)
        {
            // Postseason and regular season use different layouts: a single series game, or a list
            // of games plus division standings.
            _ResultDisplay_PostSeason();
        }
        else
        {
            _ResultDisplay_PennantRace();
        }

        
        if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == true)
        {
            // On a game day only the game MVP is computed here; the monthly MVP is left to
            // GoNextRound.
            LEVEL_MANAGER.m_LeagueManager.CalcGameMVP();
        }
        else
        {
            // Only true while m_IsMonthEnd is false, and the flag is set below once an MVP is
            // found, so the monthly award is computed at most once per month.
            if (CheckMonthMVP() == true)                 
            {
                LEVEL_MANAGER.m_LeagueManager.CalcMonthMVP();

                // The award is stored per month, so it is read back with the current month right
                // after CalcMonthMVP fills it.
                MonthlyPlayer mp = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month);
                if (mp != null)
                {
                    PlayerCard card = null;
                    
                    // The server is told about the MVP only when the player belongs to my team;
                    // the card lookup then uses my team's card manager.
                    if (mp.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                    {
                        card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(mp.m_cardID);
                        _REQ_LEAGUE_MONTH_MVP(mp, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month);
                    }
                    else
                    {
                        // Players from other teams come from the league-wide player data, keyed by
                        // team and card ID.
                        card = LEVEL_MANAGER.m_GameDataStorage.m_LeagueTeamPlayerData.GetPlayerCard(mp.m_teamUID, mp.m_cardID);
                    }

                    


                    // Passes the card as found; no null check is made on card before this call.
                    m_SceneUI.SetMonthMVPInfo(card,mp.m_gp);

                    // Marks the month as settled and writes it to storage at once, so
                    // CheckMonthMVP and GoNextRound do not award it again after a restart.
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMonthEnd = true;
                    LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
                }
            }
        }
    }

    /// <summary>
    /// Only records the state; the matching UI change is made separately by each caller through
    /// ChangeMatchResultScene.
    /// </summary>
    public void SetScene(MATCHRESULT_SCENE_TYPE scene)
    {
        m_CurrentScene = scene;
    }

    /// <summary>
    /// Lists today's other games in my division, marks each of today's games as played, and then
    /// shows the division standings and my season record.
    /// </summary>
    private void _ResultDisplay_PennantRace()
    {
        //============================================
        // 타 구단 게임 결과
        int nOtherTeamListCount = 0;
        // Filled by IsTeamMatch for each game; only bMyteamMatch is read afterwards.
        bool bMyteamMatch = false;
        byte btOtherTeam = 0;
        bool bAway = false;
        // All games scheduled on the current month and day; may be null, which is handled below.
        List<TeamRoundInfo> RoundInfoList = LEVEL_MANAGER.m_GameDataStorage.GetDailyMatchList(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);

        

        // A game day for my team opens the main result view; any other day opens the break-day
        // view.
        if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == true)
        {
            SetScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
            m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
        }
        else
        {
            // On the All-Star date the All-Star result is set first, so the popup reads the
            // just-stored m_AllStar_ALWin flag.
            if (BGameCommonTBL.IsAllStar(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day) == true)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetAllStarGameResult();
                SetScene(MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY);
                m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY);
                m_SceneUI.ShowAllStarPopUp(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AllStar_ALWin);
            }
            else
            {
                SetScene(MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY);
                m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY);
            }
        }

        // Becomes true when there is no other game to show on a day my team did not play, which
        // sends the flow to the next round.
        bool bIsNull = false;

        if (RoundInfoList != null)
        {
            // The list is cleared before filling, so a second ResultDisplay call (for example
            // after an auto rematch) does not duplicate entries.
            m_SceneUI.ClearOtherMatchLIst();
            
            foreach (TeamRoundInfo info in RoundInfoList)
            {
                // 자신의 경기인지 확인
                bMyteamMatch = info.IsTeamMatch(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out bAway, out btOtherTeam);
                // 자신의 팀일 경우
                int nHomeScore = info.m_homeTeamScore;
                int nAwayScore = info.m_awayTeamScore;

                // In IsTestCase runs no rows are added, but the loop still marks each game as
                // played below.
                if (LEVEL_MANAGER.m_LeagueManager.IsTestCase() == false)
                {
                    if (bMyteamMatch == true)
                    {
                        // My team's own game is not listed; its detail comes from the simulation
                        // manager.
                        m_SceneUI.SetMyMatchResult(LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager);
                    }
                    else
                    {
                        // A game is listed when either team is in my division; the position index
                        // grows only for listed games, so rows stay packed from 0.
                        if  ( 
                             (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division == Utility.GetDivision(info.m_homeTeam))
                             || (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division == Utility.GetDivision(info.m_awayTeam))
                            )
                        {
                            // Same data, two targets: the main screen list on a game day, the
                            // popup list on a break day.
                            if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == true)
                            {
                                m_SceneUI.AddOtherMatchResult(nOtherTeamListCount, info.m_homeTeam, info.m_awayTeam, nHomeScore, nAwayScore, info.m_winPitcher, info.m_losePitcher);
                            }
                            else
                            {
                                m_SceneUI.AddOtherMatchResultPopup(nOtherTeamListCount, info.m_homeTeam, info.m_awayTeam, nHomeScore, nAwayScore, info.m_winPitcher, info.m_losePitcher);
                            }
                            ++nOtherTeamListCount;
                        }
                    }
                }

                // Every game of the day is marked played, listed or not, and its scores are
                // written back through a byte cast that keeps only the low 8 bits.
                info.m_result = true;
                info.m_homeTeamScore = (byte)nHomeScore;
                info.m_awayTeamScore = (byte)nAwayScore;
            }

            // 정렬
            if (nOtherTeamListCount > 0)
            {
                // Repositioning is done once after all rows are added, on the same list that
                // received them.
                if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == true)
                {
                    m_SceneUI.RepositionMatchList();
                }
                else
                {
                    m_SceneUI.RepositionMatchListPopup();
                }
            }
            else
            {
                // No rows on a normal break day counts as "no other games"; on my game day or in a
                // test run an empty list is accepted.
                if (LEVEL_MANAGER.m_LeagueManager.IsTestCase() == false
                    && LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == false )
                {
                    bIsNull = true;
                }
            }
        }
        else
        {
            // A null daily list is always treated as no games.
            bIsNull = true;
        }

        // With nothing to show, the screen is skipped and the calendar moves on, unless the month
        // has ended, in which case the standings are still shown.
        if (bIsNull == true)        // 내가 아닌 다른 애들 게임 정보 없으면..
        {
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsMonthEnd() == false)
            {
                GoNextRound();
                // Returning here skips the standings and leaves the loading overlay to whatever
                // GoNextRound opens next.
                return;
            }
        }


        //============================================
        // 순위 보여주기

        // 팀 리그 순서정하게
        LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
        
        // Row index for the standings; each team in the division takes the next row.
        int nRankTeamCount = 0;
        m_SceneUI.SetTeamRankTitle(Utility.GetDivisionText(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division));
        // Ranks are read after TeamRankSort above, so the list comes back in the new order.
        List<TeamResult> DivisionList = LEVEL_MANAGER.m_GameRankManager.GetDivisionRank(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division);

        if (DivisionList != null)
        {
            foreach (TeamResult result in DivisionList)
            {
                // Games played is wins plus losses, for example 50 wins and 40 losses gives 90;
                // the literal 0 fills the slot between wins and losses.
                m_SceneUI.SetTeamRankData(   nRankTeamCount, 
                                    result.m_CurrDivisionRank,
                                    LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, 
                                    result.m_teamUID,
                                    (int)(result._WIN + result._LOSE),
                                    (int)result._WIN,
                                    0,
                                    (int)result._LOSE,
                                    result.m_Avg,
                                    result.m_DivisionGameBehind,
                                    result.m_Successive
                                    );
                ++nRankTeamCount;
            }

            // One reposition after all rows are set.
            m_SceneUI.RepositionRankList();
        }

        // 현재 내 팀 순위
        m_SceneUI.SetSeasonRecord(true);

        // The result is used without a null check, so my team must have an entry in the rank
        // manager.
        TeamResult myTeam = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
        // Round and match count come straight from league data.
        m_SceneUI.SetSeasonRound(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount);
        // Rank, wins and losses are cast to int for display.
        m_SceneUI.SetSeasonRecord((int)myTeam.m_CurrDivisionRank, (int)myTeam._WIN, (int)myTeam._LOSE);

        // Closes the loading overlay that the simulation branches or request helpers opened.
        GameUI.ActiveLoadingUI(false);
    }


    /// <summary>
    /// Shows one postseason game: the series for my bracket position, the game for my current
    /// round, and the series score from my team's side.
    /// </summary>
    private void _ResultDisplay_PostSeason()
    {
        // GetSeriesInfo takes my bracket position; the series must exist, since ser is used
        // without a check.
        PostSeasonSeries ser = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetSeriesInfo(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition);
        // m_LeagueMyRound is the 0-based game index in the series and must be below
        // m_Series.Length.
        TeamRoundInfo info = ser.m_Series[(byte)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound];

        // Same view choice as the regular season: the main view on my game day, the break-day view
        // otherwise.
        if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == true)
        {
            SetScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
            m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
        }
        else
        {
            SetScene(MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY);
            m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY);
        }
        
        
        // 경기 결과
        m_SceneUI.SetMyMatchResult(LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager);

        // 승리 패배 판단
        bool bSeriesWin = false;

        // My side is chosen by the home team ID, and the win needs a strictly higher score; a tie
        // leaves bSeriesWin false.
        if (info.m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            if (info.m_homeTeamScore > info.m_awayTeamScore)
            {
                bSeriesWin = true;
            }
        }
        else
        {
            if (info.m_awayTeamScore > info.m_homeTeamScore)
            {
                bSeriesWin = true;
            }
        }

        // Series 정보
        m_SceneUI.SetSeasonRecord(false);

        // Fetched the same way as in the regular season; myTeam is not read later in this method.
        TeamResult myTeam = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
        // The round is shown 1-based: round index 2 becomes 3.
        string strRound = string.Format(BCommonStringTBL.GetStringG(1009102), LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound + 1);
        // The game number and series length go into the text as "(game/length)"; for round index 2
        // of a seven-game series that is "(3/7)".
        string strMatchText = string.Format("2014 {0} {1} ({2}/{3})", Utility.GetSeriesText(ser.m_SeriesType), strRound, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound + 1, ser.m_Series.Length);
        
        m_SceneUI.SetPostSeasonRound(strMatchText);

        int homeTeam;
        int awayTeam;

        // Series wins counted for the team at home in game 0 and for its opponent.
        ser.GetSeriesHomeTeamRecord(out homeTeam, out awayTeam);


        // If my team was home in game 0 its count goes first; otherwise the two are swapped, so my
        // team's wins always come first.
        if (ser.m_Series[0].m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            m_SceneUI.SetPostSeasonRecord(homeTeam, awayTeam);        
        }
        else
        {
            m_SceneUI.SetPostSeasonRecord(awayTeam, homeTeam);
        }

        // Clears the loading overlay, as the regular-season path does.
        GameUI.ActiveLoadingUI(false);
    }

    //-------------------------------------------------------------
    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }

    /// <summary>
    /// Empty input and motion handlers required by the base class; this scene only uses its
    /// buttons.
    /// </summary>
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion ) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion ) {}

    /// <summary>
    /// Handles back one layer at a time: player records back to the main view, then an open item
    /// popup is left alone, then the match info popup, then the MVP popup, and only after that the
    /// scene goes back to the single-play menu. Every path returns false.
    /// </summary>
    public override bool OnBackButton()
    {
        // Only this check changes m_CurrentScene; the popup checks below close UI without touching
        // it.
        if (m_CurrentScene == MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD)
        {
            SetScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
            m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
            return false;            
        }

        // An open use-item popup blocks back entirely; nothing else on this screen reacts.
        if (GamePopupUI.IsOpenPopup(E_COMMON_POPUP.eCP_USE_ITEM) == true)
        {
            return false;
        }

        if (m_SceneUI.IsActive_OtherTeamMatchInfoPopup() == true)
        {
            m_SceneUI.OtherTeamMatchInfoPopupClose();
            return false;
        }

        if (m_SceneUI.IsActive_MVPPopup() == true)
        {
            m_SceneUI.CloseMVPPopup();
            return false;
        }

		GameUI.ActiveLoadingUI(true);
        // Goes through GlobalData instead of the field, so the call works even if the field was
        // never set.
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true );
        return false;
    }

    /// <summary>
    /// Returns true on every path; while any popup is open nothing else happens.
    /// </summary>
    public override bool OnExitButton()
    {
        if (GamePopupUI.IsOpenPopup() == true)
        {
            return true;
        }
        // A game day ends through the server (R_GAME_END and its reply); any other day goes to
        // GoNextRound directly.
        if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == true)
        {
            _REQ_GAME_END();
        }
        else
        {
            GoNextRound();
        }
        
        
        return true;
    }

    public override bool OnProgressButton()
    {
        return false;
    }

    /// <summary>
    /// Runs after the server accepts a rematch: resets the league match and either reloads the play
    /// scene or, for automatic play, rebuilds the result on this screen.
    /// </summary>
    void UpdateRematch()
    {
        // League state is reset before the mode flags and scene choice below.
        LEVEL_MANAGER.m_LeagueManager.ReMatch();
        //-------------------------------------------------------
        GlobalData.g_bLeagueMode = true;
        GlobalData.g_eGameMode = GAME_MODE.LEAGUE;

        // Repeats the rematch only for my own game; on other days this scene is pushed again.
        if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == true)
        {
            eGAME_PLAY_TYPE type = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type;
            switch (type)
            {
                // Played and AI-driven types all go back to the play scene through the loading
                // scene; this scene is deleted first so it is rebuilt from scratch.
                case eGAME_PLAY_TYPE.eGPT_ALL:
                case eGAME_PLAY_TYPE.eGPT_ATTACK:
                    LEVEL_MANAGER.DeleteScene(GameScene.LeagueMatchResultScene);
                    LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
                    LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LoadingScene);
                    break;
                case eGAME_PLAY_TYPE.eGPT_CHANCE:
                case eGAME_PLAY_TYPE.eGPT_AI:
                    LEVEL_MANAGER.DeleteScene(GameScene.LeagueMatchResultScene);
                    LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
                    LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LoadingScene);
                    break;
                // Automatic play is re-simulated in place without loading a scene. The inner check
                // repeats the outer one, so this case always notifies the result.
                case eGAME_PLAY_TYPE.eGPT_AUTO:
                    if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule() == true)
                    {
                        _NOTIFY_GAME_RESULT();
                    }
                    else
                    {
                        _REQ_LEAGUE_REST();
                    }

                    // The screen is rebuilt from the new result, then ResetUI resets the view.
                    ResultDisplay();

                    // ResetUI runs after ResultDisplay has filled the views.
                    m_SceneUI.ResetUI();
                    break;
            }
        }
        else
        {
            //다른경기의 경우 다시시작
            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene,false);
        }


        
    }

    /// <summary>
    /// Opens the use-item popup for the league replay item, with the owned count shown and
    /// callbacks for use and for buying more.
    /// </summary>
    public void OnRematchButton()
    {
        uint nTotalCount = 0;
        // The returned count is shown in the popup; nTotalCount is the second count this call
        // fills in.
        int nCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, out nTotalCount);
        BItemTBL tblItem = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
        // The item ID for the replay category comes from the item table, so the popup shows the
        // right item.
        uint itemID = tblItem.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY);

        // item is 결과 판 다시 시작, 현재 보유 개수 @count@개
        CPopupInfo_UseItem info = new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(220350), itemID, (uint)nCount, OnUseItem_OKButton, null, OnUseItem_BuyButton);
        GamePopupUI.OpenPopup_UseItem(info);
    }

    /// <summary>
    /// The count is checked again at click time. The call passes the total count from
    /// GetItemCountEffectCategory as the first argument and 0 as the second.
    /// </summary>
    void OnUseItem_OKButton(GameObject go)
    {
        uint nTotalCount = 0;
        if (LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, out nTotalCount) > 0)
        {
            _REQ_GAME_REMATCH(nTotalCount, 0);
        }
    }
    /// <summary>
    /// Sets the shop to open on the item category, then opens the shop scene.
    /// </summary>
    void OnUseItem_BuyButton(GameObject go)
    {
        GlobalData.GetLevelManager().SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_ITEM);
        LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
    }

    //-------------------------------------------------------------
    // On Packet Reponse
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // Each case reads the server payload field by field with NETMANAGER.Read, in the exact
        // order and width the server wrote; reading one field too many or too few shifts every
        // later value.
        switch (pType)
        {
            // A_GAME_START : 재경기 요청에 경기 시작 정보 A (1250) 응답
            case PROTOCAL_TYPE.A_GAME_START:
                {
                    // The start reply is acted on only in IsTestCase runs; otherwise nothing is
                    // read and the loop does not move on from here.
                    if (LEVEL_MANAGER.m_LeagueManager.IsTestCase())
                    {
                        // Result 0 is success with a match UID, 1 opens a season reset notice, and
                        // any other value is logged and shown with the code added to the message.
                        byte btResult = NETMANAGER.Read.ReadByte();
                        if ( btResult == (byte)0 )
                        {
                            // Slot 1 of m_MatchInfo is the one this scene uses for the current
                            // match; it is cleared before the new UID is stored.
                            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)1].ResetMatchGameInfo();
                            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)1].nMatchUID = NETMANAGER.Read.ReadInt32();
                            // Moves the loop into the simulation step for the new day.
                            OnResponseGameStart();
                        }
                        else if ( btResult == (byte)1 )
                        {
                            // 사용자에게 시즌 초기화 안내
                            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220735), false, null));
                        }
                        else
                        {
                            Debug.LogError("GameStart Error" + btResult);
                            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(1090501) + btResult, false, null));
                        }
                    }
                }
                break;
            // A_GAME_REMATCH : 결과화면 재경기 요청에 카드 정보 A (1260) 응답    
            case PROTOCAL_TYPE.A_GAME_REMATCH:
                {
					// The overlay is hidden before parsing, so it closes whether the rematch
					// succeeds or not.
					GameUI.ActiveLoadingUI(false);
                     // Layout: result byte, insurance byte, item UID int, then two point ints that
                     // are added together.
                     byte btResult = NETMANAGER.Read.ReadByte();
                     byte btInsuranceUsed = NETMANAGER.Read.ReadByte();
                     int nInsuranceItemUID = NETMANAGER.Read.ReadInt32();
                     int nAddPonint = NETMANAGER.Read.ReadInt32();
                     int nItemPoint = NETMANAGER.Read.ReadInt32();

                    if (btResult == 0)
                    {
                        // 아이템 개수를 검색해서 지운다.
                        if (btInsuranceUsed == (byte)0)
                        {
                            // 아이템 보험을 사용했을 경우
                            bool bDelete = false;
                            // When the second byte is 0, the item with the returned UID is reduced
                            // by one and the rematch mission counter goes up.
                            LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInsuranceItemUID, 1, out bDelete );
                            // 재경기 요청 - 업적
                            LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.USED_REMATCH, 1);
                        }
                        else
                        {
                            // 보험 사용 안했을 경우
                            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btFastModeOnOff = 0;
                        }

                        // 포인트를 갱신한다.
                        LEVEL_MANAGER.UpdateGamePoint(nAddPonint + nItemPoint);
                       
                        // 데이터를 갱신 (구단 선수 - 구단 선수 정보 관리자, 구단 투수 - 구단 선수 정보 관리자, 게임 결과 기록 - 게임 매치 정보관리자)
                        GlobalUIManager.Instance.RefreshPointAndCash();

                        // An analytics event for the rematch is logged with no extra text.
                        FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_REMATCH, string.Empty);
                        
                        // Scene work starts only after the points and items are updated.
                        UpdateRematch();
                    }
                    else
                    {
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220376), true, null));
                    }
                }
                break;
            //   A_LEAGUE_REST : 결과 저장 요청에 딜레이 정보 응답 (1240-1240- ) -> 수신
            case PROTOCAL_TYPE.A_LEAGUE_REST:
                {
                    // Four blocks follow, in order: equipped batters, equipped pitchers, inventory
                    // batters, inventory pitchers. Each is a count byte and then, per card, an int
                    // UID, a condition byte and a stamina byte.
                    byte btBatterCount = NETMANAGER.Read.ReadByte();
                    for (int i = 0; i < btBatterCount; ++i)
                    {
                        int nCardUID = NETMANAGER.Read.ReadInt32();
                        byte btConditionValue = NETMANAGER.Read.ReadByte();
                        byte btStaminaValue = NETMANAGER.Read.ReadByte();

                        int nIndex = 0;
                        // Only the index written through the out parameter is used; the returned
                        // card is ignored.
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)nCardUID, out nIndex);
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nIndex, btConditionValue);
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nIndex, btStaminaValue);                        
                    }

                    byte btPitcherCount = NETMANAGER.Read.ReadByte();
                    for (int i = 0; i < btPitcherCount; ++i)
                    {
                        int nCardUID = NETMANAGER.Read.ReadInt32();
                        byte btConditionValue = NETMANAGER.Read.ReadByte();
                        byte btStaminaValue = NETMANAGER.Read.ReadByte();

                        int nIndex = 0;
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (uint)nCardUID, out nIndex);
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nIndex, btConditionValue);
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nIndex, btStaminaValue);
                    }

                    byte btBatterCountInven = NETMANAGER.Read.ReadByte();
                    for (int i = 0; i < btBatterCountInven; ++i)
                    {
                        int nCardUID = NETMANAGER.Read.ReadInt32();
                        byte btConditionValue = NETMANAGER.Read.ReadByte();
                        byte btStaminaValue = NETMANAGER.Read.ReadByte();

                        int nIndex = 0;
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, (uint)nCardUID, out nIndex);
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, nIndex, btConditionValue);
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, nIndex, btStaminaValue);
                    }

                    byte btPitcherCountInven = NETMANAGER.Read.ReadByte();
                    for (int i = 0; i < btPitcherCountInven; ++i)
                    {
                        int nCardUID = NETMANAGER.Read.ReadInt32();
                        byte btConditionValue = NETMANAGER.Read.ReadByte();
                        byte btStaminaValue = NETMANAGER.Read.ReadByte();

                        int nIndex = 0;
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, (uint)nCardUID, out nIndex);
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, nIndex, btConditionValue);
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, nIndex, btStaminaValue);
                    }
                    //==========================================================================================
                    OnResponseGameRest();
                }
                break;
            //   A_GAME_END : 결과 저장 요청에 사용 완료 응답 A (2960) 응답
            case PROTOCAL_TYPE.A_GAME_END:
                {
                    // Only result 0 carries a payload; results 1, 2 and any other value go
                    // straight to OnResponseGameEnd, and an unlisted value is logged too.
                    byte btResult = NETMANAGER.Read.ReadByte();
                    if (btResult == (byte)0)
                    {
                        // The first two blocks add a float experience value to each entry; the
                        // inventory blocks do not, so the reads must follow this shape.
                        byte btBatterCount = NETMANAGER.Read.ReadByte();
                        for ( int i=0; i<btBatterCount; ++i )
                        {
                            int nCardUID = NETMANAGER.Read.ReadInt32();
                            byte btConditionValue = NETMANAGER.Read.ReadByte();                            
                            byte btStaminaValue = NETMANAGER.Read.ReadByte();
                            float fLevelupValue = NETMANAGER.Read.ReadFloat();

                            int nIndex = 0;
                            PlayerCard caard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)nCardUID, out nIndex);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nIndex, btConditionValue);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nIndex, btStaminaValue);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateExp(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nIndex, fLevelupValue);
                        }

                        // Despite its local name, this second block is applied to the equipped
                        // pitcher slot.
                        byte btBatterCountInven = NETMANAGER.Read.ReadByte();
                        for (int i = 0; i < btBatterCountInven; ++i)
                        {
                            int nCardUID = NETMANAGER.Read.ReadInt32();
                            byte btConditionValue = NETMANAGER.Read.ReadByte();
                            byte btStaminaValue = NETMANAGER.Read.ReadByte();
                            float fLevelupValue = NETMANAGER.Read.ReadFloat();

                            int nIndex = 0;
                            PlayerCard caard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (uint)nCardUID, out nIndex);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nIndex, btConditionValue);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nIndex, btStaminaValue);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateExp(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nIndex, fLevelupValue);
                        }

                        byte btInvenBatterCount = NETMANAGER.Read.ReadByte();
                        for ( int i=0; i<btInvenBatterCount; ++i )
                        {
                            int nCardUID = NETMANAGER.Read.ReadInt32();
                            byte btConditionValue = NETMANAGER.Read.ReadByte();                            
                            byte btStaminaValue = NETMANAGER.Read.ReadByte();

                            int nIndex = 0;
                            PlayerCard caard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, (uint)nCardUID, out nIndex);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, nIndex, btConditionValue);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, nIndex, btStaminaValue);
                        }

                        byte btInvenPitcherCount = NETMANAGER.Read.ReadByte();
                        for ( int i=0; i<btInvenPitcherCount; ++i )
                        {
                            int nCardUID = NETMANAGER.Read.ReadInt32();
                            byte btConditionValue = NETMANAGER.Read.ReadByte();
                            byte btStaminaValue = NETMANAGER.Read.ReadByte();

                            int nIndex = 0;
                            PlayerCard caard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, (uint)nCardUID, out nIndex);
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, nIndex, btConditionValue); 
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, nIndex, btStaminaValue);
                        }

                        // League and match points follow the four card blocks and are added into
                        // one update.
                        int nLeagueGP      = NETMANAGER.Read.ReadInt32();
                        int nMatchGP        = NETMANAGER.Read.ReadInt32();

                        LEVEL_MANAGER.UpdateGamePoint( nLeagueGP + nMatchGP );
                        GlobalUIManager.Instance.RefreshPointAndCash();

                        // Continuation runs before the mission records below, so those checks read
                        // league data as it stands after the handler returns.
                        OnResponseGameEnd();

                        //============================
                        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_GameMVP.GetTeamID() == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                        {
                            // The daily season-MVP mission counts only when today's game MVP is on
                            // my team.
                            LEVEL_MANAGER.m_MissionManager.AddSystemDailyMissionRecord((int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_SEASONMVP, 1, false, false, true);
                        }

						// The season-play mission counts only for matches marked as hand-played.
						if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay)
						{
							// 미션 메시지 중계
                            LEVEL_MANAGER.m_MissionManager.AddSystemDailyMissionRecord((int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_SEASONPLAY, 1, false, false, true);
						}
                    }
                    else if (btResult == (byte)1) // 1
                    {
                        // Non-zero results skip all card and point updates but still continue the
                        // flow.
                        OnResponseGameEnd();
                    }
                     else if (btResult == (byte)2) // 2
                    {
                        OnResponseGameEnd();
                    }
                    else
                    {
                        Debug.LogError("Network : A_GAME_END Error = " + btResult);
                        OnResponseGameEnd();
                    }
                }
                break;
            // A_LEAGUE_END : 정규시즌 백서 등록 요청에 응답 A (1290) 응답
            case PROTOCAL_TYPE.A_LEAGUE_END:
                {
                    // 로컬 정보 히스토리 추가하기.
                    int nSeasonIndex = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
                    // Season numbers are 1-based and the history is 0-based: season 3 writes entry
                    // 2.
                    SeasonHistoryData seasonData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonHistory(nSeasonIndex-1);

                    seasonData.m_Season         = (byte)nSeasonIndex;
                    seasonData.m_SeasonType     = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;
                    seasonData.m_SeasonLevel    = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueLevel;

                    seasonData.m_SeasonResult = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Final_Series_Type;

                    TeamResult myTeam = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
                    seasonData.m_SeasonRank = myTeam.m_CurrDivisionRank;

                    // Seasons numbered 5 and above mark the whole league as finished.
                    if (nSeasonIndex >= 5)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AllLeagueEnd = true;
                    }

                    // The reward flag is saved with the match result info before the league data
                    // is written, and both writes happen before any scene change.
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsRecvReward = true;
                    LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();

                    LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();



                    // My game day goes to the reward scene; otherwise a finished league goes to
                    // the league result scene, and a mid-league end stays here.
                    if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule == true)
                    {
                        LEVEL_MANAGER.PushScene(GameScene.LeagueMatchRewardScene, false);
                    }
                    else
                    {
                        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndAllGame == true)
                        {
                            LEVEL_MANAGER.PushScene(GameScene.LeagueResultScene, false);
                        }
                        else
                        {
                            // Staying on this scene: the overlay is hidden, and the postseason
                            // entry UI is created only when the team advanced and the stored
                            // series type is still the pennant race.
                            GameUI.ActiveLoadingUI(false);

                            // 포스트시즌 준비
                            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsPostSeasonAdvanced == true)
                            {
                                if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType == SERIES_TYPE.eST_PENNANT_RACE)
                                {
                                    m_SceneUI.CreatePostSeasonEnterUI();
                                }
                            }
                        }
                    }
                }
                break;

            // A_LEAGUE_POSTSEASON_END : 포스트시즌 결과 응답 패킷 처리 6930
            case  PROTOCAL_TYPE.A_LEAGUE_POSTSEASON_END:
                {
                    // Only result 0 updates the history; failure is logged and the scene stays, so
                    // the overlay opened by _REQ_LEAGUE_POSTSEASON is not hidden here.
                    byte btResult = NETMANAGER.Read.ReadByte();
                    {
                        if (btResult == 0)
                        {
                            // 로컬 정보 히스토리 수정하기.
                            int nSeasonIndex = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason-1;
                            // Same 1-based to 0-based shift as in A_LEAGUE_END.
                            SeasonHistoryData seasonData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonHistory(nSeasonIndex);

                            // 자신의 마지막 포스트시즌 경기 결과를 구해주자!
                            seasonData.m_SeasonResult = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Final_Series_Type;

                            // League data is saved before the reward flag, then the reward scene
                            // opens.
                            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();

                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsRecvReward = true;
                            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
                            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchRewardScene, false);
                        }
                        else
                        {
                            Debug.LogError("A_LEAGUE_POSTSEASON_END failed return =  :" + btResult);
                        }
                    }
                }
                break;

            // A_LEAGUE_POSTSEASON_ADVANCE : 포스트시즌 상위 정규진행 결과 응답 패킷 처리  (6940 응답)
            case PROTOCAL_TYPE.A_LEAGUE_POSTSEASON_ADVANCE:
                {
                    // On success the reward flag is stored and the reward scene opens; failure is
                    // only logged.
                    byte btResult = NETMANAGER.Read.ReadByte();
                    {
                        if (btResult == 0)
                        {
                            // 서버 보상 관련   UID 6941,  6942,   6943, 
                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsRecvReward = true;
                            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
                            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchRewardScene, false);
                        }
                        else
                        {
                            Debug.LogError("A_LEAGUE_POSTSEASON_ADVANCE failed return =  :" + btResult);
                        }
                    }
                }
                break;
        }
    }
    

    //-------------------------------------------------------------
    // on Connect / on Disconnect
    public void OnConnectServer()
    {
    }
    /// <summary>
    /// Connection events need no handling on this screen.
    /// </summary>
    public void OnDisconnectServer()
    {
    }


    //-------------------------------------------------------------
    // on Packet Write!

    private void _NOTIFY_GAME_RESULT()
    {
        // Packet layout: match UID, batter count with per-card UID and result, pitcher count with
        // per-card UID, result and stamina, then a literal 1, the play count twice, the team rate
        // and both scores.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_RESULT);
        NETMANAGER.Write.Serialize((int)LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);

        //타자
        List<CardGameRecordBatter> batterrecord = null;
        //투수
        List<CardGameRecordPitcher> pitcherrecord = null;
        // Both lists are dereferenced below with no null check, so LeagueGameResult must set them.
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.LeagueGameResult(out batterrecord, out pitcherrecord);

        // Counts are sent as bytes, which keep only the low 8 bits: 300 records would be sent as
        // 44 while all 300 are still written.
        NETMANAGER.Write.Serialize((byte)batterrecord.Count);
        foreach (CardGameRecordBatter record in batterrecord)
        {
            NETMANAGER.Write.Serialize((int)record.nCardUID);
            NETMANAGER.Write.Serialize((byte)(record.btResultValue));
        }

        NETMANAGER.Write.Serialize((byte)pitcherrecord.Count);
        foreach (CardGameRecordPitcher record in pitcherrecord)
        {
            NETMANAGER.Write.Serialize((int)record.nCardUID);
            NETMANAGER.Write.Serialize((byte)(record.btResultValue));
            NETMANAGER.Write.Serialize((byte)(record.btStamina));
        }


        //팀전력
        byte btTeamRate = (byte)Utility.GetTeamRate((int)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamRate.GetAvg());
        NETMANAGER.Write.Serialize((byte)1);
        NETMANAGER.Write.Serialize((byte)LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount);
        NETMANAGER.Write.Serialize((byte)LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount);
        NETMANAGER.Write.Serialize((byte)btTeamRate); 
        // Team slot 1 of the simulation is sent as my score and slot 0 as the opponent's.
        int teamScore = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
        int otherScore = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;
        NETMANAGER.Write.Serialize((byte)teamScore);
        NETMANAGER.Write.Serialize((byte)otherScore);

        // SerializeEnd closes the packet; nothing is sent unless it follows SerializeStart.
        NETMANAGER.Write.SerializeEnd();

        Debug.Log("Network: N_GAME_RESULT BatterRecord.Count:"+ batterrecord.Count +", PitcherRecord.Count:"+pitcherrecord.Count);
    }

    /// <summary>
    /// Clears today's records on both sides, then sends the match UID, the insurance byte, the item
    /// value and every pitcher's stamina to ask for a rematch.
    /// </summary>
    void _REQ_GAME_REMATCH(uint uiRematchItemUID, byte InsuranceItem)
    {
		// The overlay stays up until A_GAME_REMATCH hides it.
		GameUI.ActiveLoadingUI(true);

        //타자기록 초기화
        LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();

        //투수
        List<CardGameRecordPitcher> pitcherrecord = null;
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.LeaguePitcherResult( out pitcherrecord );

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_REMATCH);
        NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);
        NETMANAGER.Write.Serialize(InsuranceItem);   // 0:보험 성공, 1:보험 실패
        // The uint parameter is sent as an int.
        NETMANAGER.Write.Serialize((int)uiRematchItemUID);      // 보험사용.

        // Pitcher 
        NETMANAGER.Write.Serialize((byte)pitcherrecord.Count);
        foreach (CardGameRecordPitcher record in pitcherrecord)
        {
            NETMANAGER.Write.Serialize((int)record.nCardUID);
            NETMANAGER.Write.Serialize((byte)(record.btStamina));
        }

        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// An empty request; the reply (A_LEAGUE_REST) carries condition and stamina for all four card
    /// groups.
    /// </summary>
    void _REQ_LEAGUE_REST()
    {
		GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_REST);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends R_GAME_END only for my game day, with an MVP byte. On other days it calls
    /// OnResponseGameEnd directly, so the same path runs with or without the server.
    /// </summary>
    void _REQ_GAME_END()
    {
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule == true)
        {
			GameUI.ActiveLoadingUI(true);

            // btMVP is 1 only when a game MVP exists (card ID above 0) and plays for my team.
            byte btMVP = 0;
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_GameMVP.GetCardID() > 0)
            {
                if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_GameMVP.GetTeamID() == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                {
                    btMVP = 1;
                }
            }

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_END);
            // Match slot 1 holds the current match UID, as in the rematch and result packets.
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);

            NETMANAGER.Write.Serialize(btMVP);

            NETMANAGER.Write.SerializeEnd();
        }
        else
        {
            OnResponseGameEnd();
        }
    }

    /// <summary>
    /// On my game day, asks the server to start a game between my team and GlobalData's opponent;
    /// on other days it moves straight to OnResponseGameStart.
    /// </summary>
    void _REQ_GAME_START()
    {
        // Unlike _REQ_GAME_END, this reads the schedule through IsMySchedule rather than the
        // stored match-result flag.
        bool bIsMy = LEVEL_MANAGER.m_GameDataStorage.IsMySchedule();

        if (bIsMy == true)
        {
			GameUI.ActiveLoadingUI(true);
            

            byte btHomeTeamID = 0;
            byte btAwayTeamID = 0;

            // Home and away come from GlobalData, which SetLeagueModeInfo fills just before this
            // call in OnRequestGameStart.
            if (GlobalData.IsMyHomeGround() == true)
            {
                btHomeTeamID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
                btAwayTeamID = GlobalData.g_OtherTeamUID;
            }
            else
            {
                btAwayTeamID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
                btHomeTeamID = GlobalData.g_OtherTeamUID;
            }

            // My-home byte: 1 at home, 0 away. Game type is always 1.
            byte btMyHome = (byte)(GlobalData.IsMyHomeGround() == true ? 1 : 0);
            byte btGameType = 1;
            // The round byte is sent as the league position.
            byte btLeaguePosition = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound;

            // Five bytes follow, in order: home team, away team, my-home flag, game type, round.
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_START);
            NETMANAGER.Write.Serialize(btHomeTeamID);
            NETMANAGER.Write.Serialize(btAwayTeamID);
            NETMANAGER.Write.Serialize(btMyHome);
            NETMANAGER.Write.Serialize(btGameType);
            NETMANAGER.Write.Serialize(btLeaguePosition);
            NETMANAGER.Write.SerializeEnd();
        }
        else
        {
            OnResponseGameStart();
        }
    }

    /// <summary>
    /// Tells the server the client is in the game scene state; it runs once in Initialize.
    /// </summary>
    void _NOTIFY_GAME_SCENE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_GAME);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Reports a monthly MVP from my team: month byte, card ID as int, then the points value.
    /// </summary>
    void _REQ_LEAGUE_MONTH_MVP(MonthlyPlayer player, byte btMonth)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_MONTH_MVP);
        // The encryption type is set right after SerializeStart and before any field is written.
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);


        NETMANAGER.Write.Serialize(btMonth);
        NETMANAGER.Write.Serialize((int)player.m_cardID);
        NETMANAGER.Write.Serialize(player.m_gp);

        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Builds the regular-season summary: rank, average, win rate, hits, home runs, the award
    /// winners' team IDs for my league, my Silver Slugger count and the team rate.
    /// </summary>
    void _REQ_LEAGE_END()
    {
		GameUI.ActiveLoadingUI(true);

        // Season numbers are 1-based; the award table index is 0-based.
        int nSeasonIndex = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason-1;
        // The team record is calculated first so GetMyTeamRecord returns current totals.
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyTeamRecord();
        PlayerRecord myTeamRecord = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetMyTeamRecord();
        byte btTeamRate = (byte)Utility.GetTeamRate((int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());// 0의 범위는 100점, 1의 범위는 90점,2의 범위는 80점,3의 범위는 60점, 4의 범위는 40점
        // The win rate is scaled to a whole percent and truncated: 0.625 becomes 62.
        int nSeasonPCT = (int)(LEVEL_MANAGER.m_GameRankManager.GetMyTeamPCT() * (float)100.0f);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_END);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
        NETMANAGER.Write.Serialize((byte)LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank());//정규시즌순위
        NETMANAGER.Write.Serialize(myTeamRecord.GetAVG());//정규시즌 타율
        NETMANAGER.Write.Serialize((byte)nSeasonPCT);//정규시즌승률
        // Hits and home runs go as ushort, so values above 65535 keep only their low 16 bits.
        NETMANAGER.Write.Serialize((ushort)myTeamRecord.m_Record[(byte)PLAYERCARD_RECORD.HIT1]);//정규시즌 히트 수
        NETMANAGER.Write.Serialize((ushort)myTeamRecord.m_Record[(byte)PLAYERCARD_RECORD.HOMERUN]);//정규시즌 홈런 수

        byte btTEAM = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        // The league of my team decides which four award slots are sent.
        TEAM_LEAGUE team = Utility.GetLeague(btTEAM);
        if (team == TEAM_LEAGUE.AL)
        {
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].m_AwardPlayer[((byte)SEASON_AWARDS.eSA_AL_MVP)].m_teamUID);//MVP타자
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].m_AwardPlayer[((byte)SEASON_AWARDS.eSA_AL_HANK_AARON)].m_teamUID);//3관왕타자
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].m_AwardPlayer[((byte)SEASON_AWARDS.eSA_AL_CY_YOUNG)].m_teamUID);//MVP투수
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].m_AwardPlayer[((byte)SEASON_AWARDS.eSA_AL_RELIEF_MAN)].m_teamUID);//3관왕투수

        }
        else
        {
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].m_AwardPlayer[((byte)SEASON_AWARDS.eSA_NL_MVP)].m_teamUID);//MVP타자
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].m_AwardPlayer[((byte)SEASON_AWARDS.eSA_NL_HANK_AARON)].m_teamUID);//3관왕타자
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].m_AwardPlayer[((byte)SEASON_AWARDS.eSA_NL_CY_YOUNG)].m_teamUID);//MVP투수
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].m_AwardPlayer[((byte)SEASON_AWARDS.eSA_NL_RELIEF_MAN)].m_teamUID);//3관왕투수

        }
        // The Silver Slugger count is computed for my team within its league.
        ushort btGET_SILVERSLUGGER = (ushort)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[nSeasonIndex].GetSilverSluggerCount(team, btTEAM);
        NETMANAGER.Write.Serialize((ushort)btGET_SILVERSLUGGER);//실버슬러거 정보
        NETMANAGER.Write.Serialize((byte)btTeamRate);// 0의 범위는 100점, 1의 범위는 90점,2의 범위는 80점,3의 범위는 60점, 4의 범위는 40점
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends the postseason final result: season, league type, last series result, team rate, a
    /// champion flag and an all-seasons-complete flag, all as bytes under AES.
    /// </summary>
    void _REQ_LEAGUE_POSTSEASON()
    {
		GameUI.ActiveLoadingUI(true);

        byte btSEASON = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;   // 정규시즌 차수
        byte btTEAM_UID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;       // 팀 UID 
        byte btCHAMPION_UID = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer[btSEASON - 1].m_AwardPlayer[(byte)SEASON_AWARDS.eSA_WS_MVP].m_teamUID;

        byte btIS_CHAMPION = (byte)(btTEAM_UID == btCHAMPION_UID ? 1 : 0);               // 0 : 실패, 1 : 성공
        byte btLEAGUE_TYPE = (byte)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;       // 리그 EAlign
        // The final series is sent relative to eST_DIVISION_SERIES, which itself sends 0. A
        // type below it would wrap the byte.
        byte btLAST_GAME_RESULT = (byte)((byte)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Final_Series_Type - (byte)SERIES_TYPE.eST_DIVISION_SERIES);
        byte btTeamRate = (byte)Utility.GetTeamRate((int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());    // 0의 범위는 100점, 1의 범위는 90점,2의 범위는 80점,3의 범위는 60점, 4의 범위는 40점
        
        // The final-win byte repeats the champion flag.
        byte btFINAL_WIN = btIS_CHAMPION;

        // 월드시리스 승은 강제 변경 ( 클라이언트 정보가 맞지 않는다는 던 변경 요청 사항, 혹시 모를 롤백을 위한 코드 )
        if (btIS_CHAMPION == 1)
        {
            // This runs after btLAST_GAME_RESULT is computed from league data, so it changes the
            // postseason info's series type but not this packet.
            GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_WORLD_SERIES_WIN;
        }

        // Sent as 1 once every season is complete, otherwise 0.
        byte btLeagueEnd = (byte)(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsAllSeasonComplete() == true ? 1 : 0);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_POSTSEASON_END);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(btSEASON);
        NETMANAGER.Write.Serialize(btLEAGUE_TYPE);                // 0:AL    1:NL
        NETMANAGER.Write.Serialize(btLAST_GAME_RESULT);           // 0 : 4지구시리즈패, 1 : 5지구5전증승리, 2 : 4챔피언쉽시리즈패, 3 : 5챔피언쉽시리즈승리, 4 : 6월드시리즈패, 5 : 7월드시리즈승리
        NETMANAGER.Write.Serialize(btTeamRate);                                            // 0의 범위는 100점, 1의 범위는 90점,2의 범위는 80점,3의 범위는 60점, 4의 범위는 40점
        NETMANAGER.Write.Serialize(btFINAL_WIN);                  // 0 : 실패, 1 : 성공
        NETMANAGER.Write.Serialize(btLeagueEnd); 
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Reports progress in the postseason: season, league type, series result and the league-end
    /// flag, under XOR.
    /// </summary>
    void _REQ_LEAGUE_POSTSEASON_ADVANCE()
    {
		GameUI.ActiveLoadingUI(true);

        byte btSEASON = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;   // 정규시즌 차수
        byte btLEAGUE_TYPE = (byte)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;       // 리그 EAlign
        // Unlike the final-result request, this reads the series type from the postseason info,
        // the field that _REQ_LEAGUE_POSTSEASON overrides on a championship.
        byte btLAST_GAME_RESULT = (byte)((byte)LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType - (byte)SERIES_TYPE.eST_DIVISION_SERIES);
        byte btLeagueEnd = (byte)(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsAllSeasonComplete() == true ? 1 : 0);


        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_POSTSEASON_ADVANCE);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
        NETMANAGER.Write.Serialize(btSEASON);
        NETMANAGER.Write.Serialize(btLEAGUE_TYPE);                // 0:AL    1:NL
        NETMANAGER.Write.Serialize(btLAST_GAME_RESULT);           // 0 : 4지구시리즈패, 1 : 5지구5전증승리, 2 : 4챔피언쉽시리즈패, 3 : 5챔피언쉽시리즈승리, 4 : 6월드시리즈패, 5 : 7월드시리즈승리
        NETMANAGER.Write.Serialize(btLeagueEnd);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Sets GlobalData's opponent and home flag for today's game, reading the postseason bracket or
    /// the regular schedule; if no game for my team is found, the previous values stay.
    /// </summary>
    void SetLeagueModeInfo()
    {
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason == true)
        {
            // In the postseason the next game comes from my bracket position and the current
            // round.
            POST_SEASON_MATCH pos = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition;

            //다음 대진 조회!
            TeamRoundInfo info = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetSeriesMatch(pos, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound);
            if (info != null)
            {
                byte opTeam = 0;
                bool bMyHome = false;

                // 팀 정보 변경 
                info.IsTeamMatch(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out bMyHome, out opTeam );

                // The second out value of IsTeamMatch goes straight to SetMyHomeGround through the
                // branch below.
                GlobalData.g_OtherTeamUID = opTeam;

                if (bMyHome == true)
                {
                    GlobalData.SetMyHomeGround(true);
                }
                else
                {
                    GlobalData.SetMyHomeGround(false);
                }
            }
        }
        else if (LEVEL_MANAGER.m_GameDataStorage.IsSchedule() == true)
        {
            // Month and day index the schedule arrays directly, so both must be in range.
            List<TeamRoundInfo> infoList = LEVEL_MANAGER.m_GameDataStorage.m_MonthScheduleInfo[LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month].m_DailyScheduleInfo[LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day].m_TeamRoundInfo;

            // Only the first game that lists my team is used, as home or away.
            foreach (TeamRoundInfo info in infoList)
            {
                if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_homeTeam)
                {
                    GlobalData.g_OtherTeamUID = info.m_awayTeam;
                    GlobalData.SetMyHomeGround(true);
                    break;
                }
                else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_awayTeam)
                {
                    GlobalData.g_OtherTeamUID = info.m_homeTeam;
                    GlobalData.SetMyHomeGround(false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The opponent and home flag must be set before _REQ_GAME_START reads them.
    /// </summary>
    void OnRequestGameStart()
    {
        SetLeagueModeInfo();
        _REQ_GAME_START();
    }

    /// <summary>
    /// Decides what follows a finished day. A test run saves and starts the next day until
    /// ISTESTENDDAY is set, break-day skip does the same, and any other case goes to GoNextRound.
    /// </summary>
    void OnResponseGameEnd()
    {
        if (LEVEL_MANAGER.m_LeagueManager.IsTestCase())
        {
            // Once ISTESTENDDAY is true this does nothing, which ends the self-repeating loop.
            if (LEVEL_MANAGER.m_LeagueManager.ISTESTENDDAY == false)
            {
                LEVEL_MANAGER.m_LeagueManager.SaveTodayMatchData();

                // The schedule is saved only during the regular season in test runs; the break-day
                // branch always saves it.
                if (!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason)
                {
                    LEVEL_MANAGER.m_GameDataStorage.WriteLeagueScheduleData();
                }
                // The next round is set before OnRequestGameStart, so the new day's opponent is
                // read.
                LEVEL_MANAGER.m_LeagueManager.UpdateNextRound();
                OnRequestGameStart();
            }
        }
        else if (LEVEL_MANAGER.m_LeagueManager.BREAKDAY_SKIP == true)
        {
            LEVEL_MANAGER.m_LeagueManager.SaveTodayMatchData();
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueScheduleData();
            LEVEL_MANAGER.m_LeagueManager.UpdateNextRound();

            OnRequestGameStart();
        }
        else
        {
            GoNextRound();

        }
    }
    /// <summary>
    /// Saves today, settles a pending monthly MVP, moves the calendar on and compares state before
    /// and after. A season or series change sends a request whose reply picks the scene; any other
    /// step goes to the reward or league main scene now.
    /// </summary>
    void GoNextRound()
    {
        // Today's matches are saved before the monthly MVP check and before UpdateNextRound moves
        // the date.
        LEVEL_MANAGER.m_LeagueManager.SaveTodayMatchData();

        /// 월간 MVP 계산
        if (CheckMonthMVP() == true && LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMonthEnd == false)
        {
            LEVEL_MANAGER.m_LeagueManager.CalcMonthMVP();

            MonthlyPlayer mp = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month);
            if (mp != null)
            {
                if (mp.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                {
                    _REQ_LEAGUE_MONTH_MVP(mp, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month);
                }

                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMonthEnd = true;
                LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
            }
        }

        // Postseason flag, league flag and bracket position are saved before UpdateNextRound so
        // the checks below can detect changes.
        bool makeMessageBox = false;
        bool isBeforePostSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason;
        bool isBeforeOnLeague = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague;
        POST_SEASON_MATCH beforeState = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition;


        LEVEL_MANAGER.m_LeagueManager.UpdateNextRound();

        // Regular season has just ended and the postseason started: the season summary is sent.
        if (isBeforePostSeason == false && LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason == true)
        {
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsPostSeasonAdvanced = true;
            _REQ_LEAGE_END();
            makeMessageBox = true;
        }
        else if (isBeforeOnLeague == true && LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague == false)
        {
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndAllGame = true;

            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType == SERIES_TYPE.eST_PENNANT_RACE)
            {
                _REQ_LEAGE_END();
            }
            else
            {
                _REQ_LEAGUE_POSTSEASON();
            }

            makeMessageBox = true;
        }
        else if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague && LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason && beforeState < LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition)
        {
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsPostSeasonAdvanced = true;

            if (beforeState != POST_SEASON_MATCH.ePSM_AL_WC && beforeState != POST_SEASON_MATCH.ePSM_NL_WC)
            {
                _REQ_LEAGUE_POSTSEASON_ADVANCE();
                makeMessageBox = true;
            }
        }

        // Written on every path, including the ones that return before a scene change.
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();

        // A request is pending, so its reply handler opens the next scene instead of this method.
        if (makeMessageBox == true)
        {
            return;
        }

        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule == true)
        {
            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchRewardScene, false);
        }
        else
        {
            // The league main scene is deleted and then pushed, so it is rebuilt from the new
            // state.
            LEVEL_MANAGER.DeleteScene(GameScene.LeagueMainScene);
            LEVEL_MANAGER.PushScene(GameScene.LeagueMainScene, true);
        }
    }

    /// <summary>
    /// True on the last day of a month, found by checking that the next day is in a different month
    /// (month 3 excluded), or on the configured last league day. It is only checked in the pennant
    /// race while the month is not yet settled.
    /// </summary>
    bool CheckMonthMVP()
    {
        //월 마지막보다 하루 전에 계산한다
        // 정규시즌 마지막하루 하루 전
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMonthEnd == false
        && LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType == SERIES_TYPE.eST_PENNANT_RACE)
        {

            // Uses a fixed year; month and day must form a valid date in it, or the DateTime
            // constructor throws.
            DateTime date = new DateTime(2014, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
            date = date.AddDays(1);

            // Example: April 30 plus one day is May 1, so the month differs and April's MVP is
            // due; a month 3 last day is skipped.
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month != 3 && LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month != date.Month)
            {
                return true;
            }
            else if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month == GlobalData.g_LastMonth && LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day == GlobalData.g_LastDay)
            {
                return true;
            }

        }
        
        return false;
    }

    /// <summary>
    /// These two only switch the UI view; m_CurrentScene is not changed, so OnBackButton still
    /// checks the earlier value.
    /// </summary>
    void OnMyMatchButton()
    {
        m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
    }

    void OnOtherMatchButton()
    {
        m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY);
    }

    /// <summary>
    /// After the rest reply, full, month and break-day modes keep the loop going through
    /// OnResponseGameEnd; any other case, day mode included, shows the result.
    /// </summary>
    void OnResponseGameRest()
    {
        if (LEVEL_MANAGER.m_LeagueManager.IS_FULL_SIMULMODE == true)
        {
            OnResponseGameEnd();
        }
        else if (LEVEL_MANAGER.m_LeagueManager.IS_MONTH_SIMULMODE == true)
        {
            OnResponseGameEnd();
        }
        else if (LEVEL_MANAGER.m_LeagueManager.BREAKDAY_SKIP == true)
        {
            OnResponseGameEnd();
        }
        else
        {
            ResultDisplay();
        }
    }

    /// <summary>
    /// Runs one simulated day for the active mode. It resets or updates the stored match flags,
    /// computes the day's results, decides whether this is the last day of the run, and then either
    /// reports my game or asks for a rest day.
    /// </summary>
    void OnResponseGameStart()
    {
        if (LEVEL_MANAGER.m_LeagueManager.IS_FULL_SIMULMODE == true)
        {
            GlobalData.g_bLeagueMode = true;
            // Full simulation resets the whole match result record; the other modes only clear
            // m_IsEndTodayGame.
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.Init();
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
            LEVEL_MANAGER.m_LeagueManager.CalcDayResult();



            // The run stops once tomorrow is the configured last league day; the current day is
            // still processed.
            DateTime date = new DateTime(2014, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
            date = date.AddDays(1);
            if (GlobalData.g_LastMonth == date.Month && GlobalData.g_LastDay == date.Day)
            {
                LEVEL_MANAGER.m_LeagueManager.ISTESTENDDAY = true;
                GlobalData.g_bLeagueMode = false;
                LEVEL_MANAGER.m_LeagueManager.IS_FULL_SIMULMODE = false;
            }

            // My game day sends the result, draws it and ends the game (which continues through
            // its reply); otherwise the rest request continues the loop.
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule == true)
            {
                _NOTIFY_GAME_RESULT();
                ResultDisplay();
                _REQ_GAME_END();
            }
            else
            {
                _REQ_LEAGUE_REST();
            }
        }
        else if (LEVEL_MANAGER.m_LeagueManager.IS_MONTH_SIMULMODE == true)
        {
            GlobalData.g_bLeagueMode = true;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndTodayGame = false;
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
            LEVEL_MANAGER.m_LeagueManager.CalcDayResult();


            DateTime date = new DateTime(2014, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
            date = date.AddDays(1);
            if (GlobalData.g_LastMonth == date.Month && GlobalData.g_LastDay == date.Day)
            {
                LEVEL_MANAGER.m_LeagueManager.ISTESTENDDAY = true;
                GlobalData.g_bLeagueMode = false;
                LEVEL_MANAGER.m_LeagueManager.IS_MONTH_SIMULMODE = false;
            }

            // A second day is added, so the month run stops when the day after tomorrow is in a
            // new month: April 29 gives May 1 and stops.
            date = date.AddDays(1);
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month != date.Month)
            {
                LEVEL_MANAGER.m_LeagueManager.ISTESTENDDAY = true;
                GlobalData.g_bLeagueMode = false;
                LEVEL_MANAGER.m_LeagueManager.IS_MONTH_SIMULMODE = false;
            }


            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule == true)
            {
                _NOTIFY_GAME_RESULT();
                ResultDisplay();
                _REQ_GAME_END();
            }
            else
            {
                _REQ_LEAGUE_REST();
            }
        }
        else if (LEVEL_MANAGER.m_LeagueManager.IS_DAY_SIMULMODE == true)
        {
            // Day mode runs one day only: the overlay is hidden and the flag cleared before the
            // day is computed.
            GameUI.ActiveLoadingUI(false);
            LEVEL_MANAGER.m_LeagueManager.IS_DAY_SIMULMODE = false;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndTodayGame = false;
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
            LEVEL_MANAGER.m_LeagueManager.CalcDayResult();

            // Day mode never sends R_GAME_END here; the result stays on screen, and the rest path
            // ends in ResultDisplay because this flag is already cleared.
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule == true)
            {
                _NOTIFY_GAME_RESULT();
                ResultDisplay();
            }
            else
            {
                _REQ_LEAGUE_REST();
            }

        }
        else if (LEVEL_MANAGER.m_LeagueManager.BREAKDAY_SKIP == true)
        {
            GlobalData.g_bLeagueMode = true;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndTodayGame = false;
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
            LEVEL_MANAGER.m_LeagueManager.CalcDayResult();

            DateTime date = new DateTime(2014, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
            date = date.AddDays(1);

            // The skip stops when tomorrow is a scheduled game for my team or falls in another
            // month; the rest request is sent either way.
            if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule((byte)date.Month, (byte)date.Day) == true)
            {
                LEVEL_MANAGER.m_LeagueManager.BREAKDAY_SKIP = false;
            }
            else if (date.Month != LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month)
            {
                LEVEL_MANAGER.m_LeagueManager.BREAKDAY_SKIP = false;
            }
            _REQ_LEAGUE_REST();
        }
    }

    /// <summary>
    /// Advances the packet timeout each frame with smoothDeltaTime and ticks the UI.
    /// </summary>
    void Update()
    {
        if (m_bPacketLock.Active == true)
        {
            m_bPacketLock.Time += Time.smoothDeltaTime;
            // After 15 seconds the timer stops, the overlay is hidden and a timeout popup is shown
            // once.
            if (m_bPacketLock.Time > 15.0f)
            {
                m_bPacketLock.Active = false;
                GameUI.ActiveLoadingUI(false);
                BCommonStringTBL tblString = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220738), false, null));
            }
        }

        if (m_SceneUI != null)
        {
            // The UI is ticked only after it exists, since Initialize may have thrown before
            // creating it.
            m_SceneUI.Update();
        }
    }

    /// <summary>
    /// Forwards Unity's OnGUI to the shared utility each GUI pass.
    /// </summary>
    void OnGUI()
    {
        Utility.OnGUI();
    }

    /// <summary>
    /// The pitcher and batter buttons both open the same player record view.
    /// </summary>
    public void OnClickTodayPitcherRecord()
    {
        if (m_SceneUI != null)
        {
            m_SceneUI.SetActivePlayerRecord();
        }
    }

    public void OnClickTodayBatterRecord()
    {
        if (m_SceneUI != null)
        {
            m_SceneUI.SetActivePlayerRecord();
        }
    }
}

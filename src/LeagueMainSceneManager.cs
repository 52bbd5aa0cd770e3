/*
 * Runs the league main menu scene. On Start it binds to the scene's LevelManager and NetManager
 * objects, switches the global mode flags to league play, loads league rank, schedule, player and
 * card data, and clears per-match result data. It then builds LeagueMainSceneUI and works out
 * today's fixture. That fixture is kept in m_NextMatchInfo and copied into GlobalData as the
 * opponent UID and the home-ground flag, and REQ_GAME_START later reads both to write an
 * R_GAME_START request. The server's A_GAME_START reply comes back through OnReceiveServerMessage,
 * and on success OnStartGame saves in-progress state and loads the local match scene. Initialize
 * must run before any handler that uses LEVEL_MANAGER, NETMANAGER or m_SceneUI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib;


/// <summary>
/// Implements INetwork so that NetManager can deliver replies to OnReceiveServerMessage once
/// Initialize has registered this object with SetInterface. The joystick, UI event, report and
/// motion hooks of MonoBehaviourExtend are left empty here.
/// </summary>
public class LeagueMainSceneManager : MonoBehaviourExtend , INetwork
{
	/// <summary>
	/// Guards Initialize so that a second call does not reload data or register with the managers
	/// again.
	/// </summary>
	private bool 			m_bInitialize = false;
	/// <summary>
	/// Created in Initialize, so it is still null for any call that comes before initialization.
	/// </summary>
	private LeagueMainSceneUI m_SceneUI;
	/// <summary>
	/// Found through GameObject.Find in Initialize; it stays null if no object named LevelManager
	/// exists.
	/// </summary>
	private s_LevelManager LEVEL_MANAGER;
	private s_NetManager NETMANAGER;
	/// <summary>
	/// Filled by SetNextMatchInfo and null when my team has no fixture today. Initialize also
	/// checks it before it activates the tutorial.
	/// </summary>
	public TeamRoundInfo    m_NextMatchInfo = null;
	
	public override int GetClassType()
	{
		return 18;
	}

	public override void RJoystickOnPress(RJoyStick stick)
	{
	}

	public override void RJoyStickOnRelease(RJoyStick stick)
	{
	}
	
	public override void RJoyStickOnChange(RJoyStick stick)
	{
	}
	
	public override void OnUIEvent(GameObject go , POINTER_INFO pInfo)
	{
	}

	public override void OnReport(OBJECT_REPORT_TYPE reportType , GameObject go)
	{
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}

	#region -------- INetwork --------
	public void OnConnectServer()
	{
	}
	
	public void OnDisconnectServer()
	{
	}
	#endregion
	
	public override bool OnExitButton()
	{
		return false;
	}

	public override bool OnProgressButton()
	{
		return false;
	}
	
	/// <summary>
	/// Hands back handling to the UI, which either closes the open lineup or option panel or leaves
	/// the scene.
	/// </summary>
	public override bool OnBackButton()
	{
		m_SceneUI.OnBackBtn(null);

		return false;
	}

	public override void SceneChangeSetting()
	{
		BroadcastPopupUI.PopBroadcastPopup();
	}

	/// <summary>
	/// Any exception from Initialize is written to the report log and shown in a popup. OK runs
	/// SendErrorReportOK and Cancel runs GameDataErrorOK, so both choices restore data and return
	/// to the single-play menu.
	/// </summary>
	void Start()
	{
		try
		{
			Initialize();
		}
		catch (Exception ex)
		{
			GlobalData.GetLevelManager().ReportLogFile(ex.ToString());

			Debug.LogError(ex.ToString());

			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220927), false, SendErrorReportOK, GameDataErrorOK, null, null, null, false, false));
		}
	}

    /// <summary>
    /// Creates a remote folder named after today's date under the report URL, then uploads the
    /// local ReportLog.txt to it. The uploaded name joins a platform tag, the version name, the
    /// hour and minute, and the game index, for example
    /// "&lt;folder&gt;/IOS_&lt;version&gt;_14-05_&lt;index&gt;_ReportLog.txt" at 14:05. The local
    /// log is then deleted and the normal recovery path runs.
    /// </summary>
    void SendErrorReportOK(GameObject go)
    {
		FtpManager ftp = new FtpManager();

		string ftpServerIP = FtpManager.REPORT_URL;
		string currentDate = DateTime.Now.ToString("yyyy-MM-dd");
		string strPath = string.Format("{0}{1}", ftpServerIP, currentDate);

		bool ImageUploaded = ftp.CreateDirectory(strPath,"FTP_USER_PLACEHOLDER","FTP_PASSWORD_PLACEHOLDER");

		string strFileName = Application.persistentDataPath + "/ReportLog.txt";

		string title = "ReportLog.txt";

		// Only a getVersion() result of 4 gives the "IOS" tag; every other value is tagged "AD".
		string os = (UnityToApp.getVersion() == 4) ? "IOS" : "AD";
		string time = DateTime.Now.ToString("HH-mm");

		string fileName = string.Format("{0}/{1}_{2}_{3}_{4}_{5}", strPath, os, GlobalData.g_VersionName, time, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString(), title);
		FileStream fstream = File.OpenRead(strFileName); 

		ImageUploaded = ftp.UploadContent(fileName,"FTP_USER_PLACEHOLDER","FTP_PASSWORD_PLACEHOLDER", fstream, true);

		GlobalData.GetLevelManager().DeleteReportLogFile();

		GameDataErrorOK(null);   
    }

	/// <summary>
	/// Restores the saved in-game league data before leaving for the single-play menu.
	/// GameDataErrorCancel below leaves that data as it is.
	/// </summary>
	void GameDataErrorOK(GameObject go)
	{
		LEVEL_MANAGER.m_GameDataStorage.RestoreLeagueOnGameData();
		LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
	}

	void GameDataErrorCancel(GameObject go)
	{
		LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
	}

	#region [GameDataError 읽지 못할시]
	/// <summary>
	/// Sends N_LEAGUE_CANCEL with an empty payload.
	/// </summary>
	void _NOTIFY_LEAGUE_CANCEL()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_CANCEL);
		NETMANAGER.Write.SerializeEnd();
    }

	/// <summary>
	/// Reached from A_GAME_START result code 3. After telling the server, it clears and deletes the
	/// local league data, resets the season rank, refills my team's card stamina and resets the
	/// season mission records. Those records are reset before WriteMyMissionRecordData, so the
	/// reset values are what gets saved.
	/// </summary>
	void LeagueDataErrorOK(GameObject go)
	{
		// 서버로 정보 초기화 정보를 보낸다.
		_NOTIFY_LEAGUE_CANCEL();

		LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
		LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonRank();

		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();

		LEVEL_MANAGER.m_MissionManager.ResetSeasonMissionRecordAll();
		LEVEL_MANAGER.m_GameDataStorage.WriteMyMissionRecordData();

		LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
	}
	#endregion

	/// <summary>
	/// Clears the global game-manager reference that Initialize set.
	/// </summary>
	public override void Destroy()
	{
		GlobalData.SetGameManager(null);
	}

	//-------------------------------------------------------------------------------------------------------------------------------
	//
	//	PROTOCOL
	//
	//-------------------------------------------------------------------------------------------------------------------------------
	void Initialize()
    {
		if(m_bInitialize) return;
		// The flag is set before any work is done, so an exception partway through still stops a
		// second attempt.
		m_bInitialize  	= true;
		
		GlobalData.g_bLeagueMode		= true;
		GlobalData.g_eGameMode			= 1;
		GlobalData.g_bNetworkBattleMode = false;

		// Both lookups go by object name. If either object is missing, its field stays null and
		// the later calls through it will throw.
		GameObject lmObject	= GameObject.Find("LevelManager");
		if(lmObject)
		{		
			LEVEL_MANAGER	= lmObject		.GetComponent<s_LevelManager>();
			LEVEL_MANAGER	. SetCurrentScene(GameScene.LeagueMainScene);
		}
		
		GameObject nmObject	= GameObject.Find("NetManager");
		if(nmObject)
		{
			NETMANAGER		= nmObject		.GetComponent<s_NetManager>();
			NETMANAGER		. SetInterface(this);
		}

		// Stored even when null, because later code reaches the level manager through
		// GlobalData.GetLevelManager().
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
		
		// Needs NETMANAGER from the lookup above.
		_NOTIFY_GAME_SCENE();
		// The m_PostSeason flag decides which schedule is read, and SetNextMatchInfo later reads
		// its fixture from that schedule.
		LEVEL_MANAGER.m_GameDataStorage.ReadLeageRankData();
		// 포스트시즌 일때 포스트 스케줄 데이터 읽기
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason)
			LEVEL_MANAGER.m_GameDataStorage.ReadPostSeasonScheduleData();
		else
			LEVEL_MANAGER.m_GameDataStorage.ReadLeagueScheduleData();

		// 경기 정보 초기화
		LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueMatchResultInfoData();
		// Removes the stored match result file and also resets the in-memory result storage, so no
		// stale results remain in either place.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.Init();

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_GameMVP.Init();
		LEVEL_MANAGER.m_GameDataStorage.ReadLeagueTeamPlayerData();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.ReadMyTeamPlayerCardRecord();

		// SetNextMatchInfo later asks m_GameRankManager for each team's result, so these lists are
		// built before it runs.
		LEVEL_MANAGER.m_GameRankManager.SetBatterRankList();
		LEVEL_MANAGER.m_GameRankManager.SetPitcherRankList();
		LEVEL_MANAGER.m_GameRankManager.TeamRankSort();

		LEVEL_MANAGER.m_GameDataStorage.ReadOnLeagueGameData ();
		// The play type is reset to eGPT_ALL only when no league game is in progress and the type
		// is not auto. An auto type or a game in progress keeps its current type.
		if( LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing () == false &&
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type 	!= eGAME_PLAY_TYPE.eGPT_AUTO)
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type	=  eGAME_PLAY_TYPE.eGPT_ALL;
			
		m_SceneUI = new LeagueMainSceneUI();
		// If UI setup fails, the method logs and returns here. The mission record, the simulation
		// flags, the fixture and the music below are then never set.
		if(m_SceneUI.Initialize(this, null) == false)
		{
			Debug.LogError("LeagueMainSceneManager Initialize Failed!! ");
			
			LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : LeagueMainSceneManager");		
			return;
		}
		
		GlobalUIManager.Instance.SceneChangeSetting();
		
		//미션 설정(리그 메뉴에 들어온 횟수)
		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUEMENU,1);
		
		//시뮬라이션 모드 초기화
		LEVEL_MANAGER.m_LeagueManager.IS_FULL_SIMULMODE  = false;
		// All three simulation flags are cleared on every entry, so a mode chosen with a simulate
		// button earlier does not carry over.
		LEVEL_MANAGER.m_LeagueManager.IS_MONTH_SIMULMODE = false;
		LEVEL_MANAGER.m_LeagueManager.ISTESTENDDAY       = false;
		
		// Must come after m_SceneUI is created, because it writes to the UI.
		SetNextMatchInfo();

		// Music Play!!
		if(!BGMManager.IsPlayBGM())
		{
			BGMManager.NextTrackPlay ();
		}
		
		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_NEW_USER, E_FLURRY_KEY.eFK_NEW_USER_LEAGUE, string.Empty);

		// The tutorial starts only when a fixture was found today.
		if( m_NextMatchInfo != null )
		{
			GlobalData.GetTutorialManager().ActiveTutorial(7, false);
		}
        SeasonBuffTBL.CalcSeasonBuffValue_G();
	}
	
	/// <summary>
	/// Finds my team's next match. In postseason it comes from the series for m_myPosition and the
	/// current round; in the regular season it is taken from today's daily match list. It records
	/// the opponent and home flag, fills the UI, and falls back to break-day handling when there is
	/// no match.
	/// </summary>
	private void SetNextMatchInfo()
    {
		// 라운드 설정
		int matchRound = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound;
		string seasonStateText = string.Empty;

        byte homeTeam = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        // Despite its name, this holds the opponent's UID on either side. It stays 0 if my team is
        // in neither slot of the chosen match.
        byte awayTeam = 0;
        bool isMyHomeTeam = false;
		
		// In postseason the match panel is shown before the series match is looked up.
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason)
		{
			m_SceneUI.ShowMatchInfo(true);

			// 포스트 시즌 매치 설정
            m_NextMatchInfo = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetSeriesMatch(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition, matchRound);
            // 상대팀, 원정팀 설정
            if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == m_NextMatchInfo.m_homeTeam)
            {
                awayTeam = m_NextMatchInfo.m_awayTeam;
                isMyHomeTeam = true;
            }
            else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == m_NextMatchInfo.m_awayTeam)
            {
                awayTeam = m_NextMatchInfo.m_homeTeam;
                isMyHomeTeam = false;
            }

            string initialText = Utility.GetSeriesText(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition);
            string seasonInitialtate = Utility.GetSeriesInitialText(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition);

            // Wild-card series show only the initial text. Division, championship and world series
            // add round + 1, so round 0 shows "<text> 1". Any position not listed leaves the text
            // empty.
            switch (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition)
            {
                case POST_SEASON_MATCH.ePSM_AL_WC:
                case POST_SEASON_MATCH.ePSM_NL_WC:
                    {
                        seasonStateText = seasonInitialtate;
                        break;
                    }
                case POST_SEASON_MATCH.ePSM_AL_DS1:
                case POST_SEASON_MATCH.ePSM_AL_DS2:
                case POST_SEASON_MATCH.ePSM_NL_DS1:
                case POST_SEASON_MATCH.ePSM_NL_DS2:
                    {
                        seasonStateText = string.Format("{0} {1}", seasonInitialtate, matchRound + 1);
                        break;
                    }
                case POST_SEASON_MATCH.ePSM_AL_CS:
                case POST_SEASON_MATCH.ePSM_NL_CS:
                case POST_SEASON_MATCH.ePSM_WS:
                    {
                        seasonStateText = string.Format("{0} {1}", seasonInitialtate, matchRound + 1);
                        break;
                    }
            }
		}
		else
		{
            // 매치 설정
			List<TeamRoundInfo> matchInfoList = LEVEL_MANAGER.m_GameDataStorage.GetDailyMatchList(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
            // 상대팀, 원정팀 설정
            if (matchInfoList != null)
            {
                // The first match that names my team as home or away wins. A null list leaves
                // m_NextMatchInfo null.
                foreach (TeamRoundInfo matchInfo in matchInfoList)
                {
                    if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == matchInfo.m_homeTeam)
                    {
                        m_NextMatchInfo = matchInfo;

                        awayTeam = matchInfo.m_awayTeam;
                        isMyHomeTeam = true;                        
                        break;
                    }
                    else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == matchInfo.m_awayTeam)
                    {
                        m_NextMatchInfo = matchInfo;

                        awayTeam = matchInfo.m_homeTeam;
                        isMyHomeTeam = false;
                        break;
                    }
                }
            }		
	
			// In the regular season the state text is a date built from the league month and day.
			seasonStateText = string.Format("{0}/{1}/2014", LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
		}

		// 오늘의 경기 정보 설정
		if(m_NextMatchInfo != null)
		{
			// The opponent and home flag are published to GlobalData here, where REQ_GAME_START
			// reads them.
			m_SceneUI.ShowMatchInfo(true);
			GlobalData.g_OtherTeamUID   = awayTeam;
			GlobalData.SetMyHomeGround(isMyHomeTeam);
			m_SceneUI.SetMatchInfo(m_NextMatchInfo, LEVEL_MANAGER.m_GameRankManager.GetTeamResult(m_NextMatchInfo.m_homeTeam), LEVEL_MANAGER.m_GameRankManager.GetTeamResult(m_NextMatchInfo.m_awayTeam));
		}
		// 오늘의 경기가 없을 경우 처리 부분
		else
		{
			// With no fixture and round 0, the break-day button is triggered at once and the flow
			// moves on to the result scene. Any other round just shows the break-day group.
			if(matchRound == 0)
			{
				m_SceneUI.OnBreakDayBtn(null);
			}
			else
			{
				m_SceneUI.ShowMatchInfo(false);
			}
		}

		GlobalUIManager.Instance.SetPageTitle(Utility.GetLeagueString());
		m_SceneUI.SetSeasonStateText(seasonStateText);
	}
	
	/// <summary>
	/// Calls AddSystemMissionRecord again for the league-menu entry type with 0 and false. This
	/// happens only when Initialize found a level manager.
	/// </summary>
	void OnDisable()
	{
		if(LEVEL_MANAGER != null)
			LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUEMENU,0,false);
	}
	
	/// <summary>
	/// Deletes the in-game league data and clears today's records for league players and my team's
	/// cards. It saves both sets of records, then recalculates their points from the cleared data.
	/// </summary>
	void GameDataErrorOK()
	{
						LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();
	
						LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
	
						LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
	
						LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
	}
	
    #region [=== N_GAME_SCENE ===]
	/// <summary>
	/// Sends N_GAME_SCENE with a single byte payload.
	/// </summary>
	void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)4);
		NETMANAGER.Write.SerializeEnd();
	}
	#endregion
	
	#region [R_GAME_START]
	/// <summary>
	/// The loading UI shown here stays up until the A_GAME_START reply either hides it on a failure
	/// code or the match scene loads. For example, home team 3 against team 7 writes 3, 7, 1, 1,
	/// then the round. Away, the same match writes 7, 3, 0, 1, then the round.
	/// </summary>
	public void REQ_GAME_START ()
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		byte   homeTeam_uid;
		byte   awayTeam_uid;
		if(GlobalData.IsMyHomeGround ())
		{
			homeTeam_uid = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
			awayTeam_uid = GlobalData.g_OtherTeamUID;
		}
		else
		{
			awayTeam_uid = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
			homeTeam_uid = GlobalData.g_OtherTeamUID;
		}

		byte   naturalUser = GlobalData.IsMyHomeGround () ? (byte)1 : (byte)0;

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_START);
		NETMANAGER.Write.Serialize(homeTeam_uid);
		NETMANAGER.Write.Serialize(awayTeam_uid);
		NETMANAGER.Write.Serialize(naturalUser);
		NETMANAGER.Write.Serialize((byte)1);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Text broadcast is off for all and attack play and on for chance and AI play. Other types
	/// keep the value they already had.
	/// </summary>
	public void OnStartGame()
	{
		GlobalData.g_bLeagueMode	 = true;

		switch(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type)
		{
			case eGAME_PLAY_TYPE.eGPT_ALL:
			case eGAME_PLAY_TYPE.eGPT_ATTACK:
				LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast	= false;
				break;
			case eGAME_PLAY_TYPE.eGPT_CHANCE:
			case eGAME_PLAY_TYPE.eGPT_AI:
				LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast	= true;
				break;
		}

		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_GAME_PLAY_MODE, GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type.ToString());
		GlobalData.g_bCheckPlayInningCount = false;
		// The inning count check is switched on only for full play of a game that is not already
		// on.
		if(false == GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn && 
			 eGAME_PLAY_TYPE.eGPT_ALL == GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type)
		{
			GlobalData.g_bCheckPlayInningCount = true;
		}
		LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameStart		= true;

		// In-game data and the local playing flag are saved before the scene loads. That way,
		// re-entering the league menu sees a game in progress, and OnVSButton resumes it instead
		// of requesting a new one.
		LEVEL_MANAGER.m_GameDataStorage.WriteOnLeagueGameData ();

		LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_IsLeagueGamePlaing = true;
		LEVEL_MANAGER.m_GameDataStorage.WriteLocalGameData();

		LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
		LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LoadingScene);
}

    /// <summary>
    /// Only A_GAME_START is handled; every other protocol type is ignored.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        byte Ret;
        switch (pType)
        {
            case PROTOCAL_TYPE.A_GAME_START:
                {
                    Ret = NETMANAGER.Read.ReadByte();
                    // On code 0, match slot 1 is reset and then given the match UID. The UID is an
                    // Int32 read straight after the result byte, so this read order must match the
                    // reply layout.
                    if (Ret == 0)
                    {
                        GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].ResetMatchGameInfo();// MatchInfo 초기화

                        GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID = NETMANAGER.Read.ReadInt32();
                        OnStartGame();
                    }
                    else if (Ret == 1)
                    {
                        GameUI.ActiveLoadingUI(false, string.Empty);
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220735), false, null, null));        // 이미 경기진행중
                    }
                    else if (Ret == 2)
                    {
                        // Code 2 only hides the loading UI and shows no popup.
                        GameUI.ActiveLoadingUI(false, string.Empty);
                    }
                    else if (Ret == 3)
                    {
                        // Code 3 offers a popup whose OK runs LeagueDataErrorOK to reset the
                        // league data.
                        GameUI.ActiveLoadingUI(false, string.Empty);
						GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220367), true, LeagueDataErrorOK, null, null, null, null, false, false));
                    }
                    else
                    {
                        // Any other code is logged with its value and shown as a generic error
                        // popup.
                        GameUI.ActiveLoadingUI(false, string.Empty);
                        Debug.LogError("GameStart Error" + Ret);
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220368), true, null, null));
					}
                    break;
                }
        }
    }
    #endregion


	void OnGUI()
	{
		Utility.OnGUI();
	}

	//===================================================================================================
	//
	// @ League Main ButtonAction
	//
	//===================================================================================================
	void OnGameSimulButton()
	{
		// Day simulation sets AI play, day mode and the auto play type, then opens the result
		// scene.
		LEVEL_MANAGER.m_MissionManager.IS_AI_PLAY          = true;
		LEVEL_MANAGER.m_LeagueManager.IS_DAY_SIMULMODE     = true;
		LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AUTO;

		LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
	}

	void OnSeasonSimulButton()
	{
		// Season simulation is allowed only in the regular season before month end and league end.
		// Otherwise the button does nothing.
		if(!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason && !LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsMonthEnd() && !LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsLeagueEnd() )
		{
			LEVEL_MANAGER.m_MissionManager.IS_AI_PLAY          = true;
			LEVEL_MANAGER.m_LeagueManager.IS_FULL_SIMULMODE    = true;
			LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
		}
	}
	
	void OnMonthSimulButton()
	{
		// Uses the same guard as season simulation, but sets month mode.
		if(!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason && !LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsMonthEnd() && !LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.IsLeagueEnd() )
		{
			LEVEL_MANAGER.m_MissionManager.IS_AI_PLAY          = true;
			LEVEL_MANAGER.m_LeagueManager.IS_MONTH_SIMULMODE   = true;
			LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
		}
	}
}

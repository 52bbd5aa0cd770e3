/*
 * Runs the league-results scene. On Start it finds the level and network managers, registers
 * itself to receive server replies, fills the UI with the team's regular-season and postseason
 * series records, caches the season's award winners, and shows the season history. Button handlers
 * change the current page and push award data to the UI. Back and Progress walk a fixed chain of
 * pages, and Progress on the last page exits. Exit clears and saves the season records, resets
 * league data and replaces the league scenes with the intro scene. League-end and postseason-end
 * replies fill the current season's history slot, save it and refresh the history view.
 */
using UnityEngine;

public class LeagueResultSceneManager : MonoBehaviourExtend, INetwork
{
	
	//LevelManager
	s_LevelManager LEVEL_MANAGER;
	/// <summary>
	/// Registered through SetInterface(this) so server replies reach OnReceiveServerMessage; its
	/// Read and Write streams carry the packets.
	/// </summary>
	s_NetManager NETMANAGER;
	
	LeagueResultSceneUI m_SceneUI;
	
	/// <summary>
	/// Sent as a ushort in the league-end request.
	/// </summary>
	byte		m_BestPositionCount;
	
	/// <summary>
	/// Mirrors the page the UI shows; SetPage keeps both in step, and OnBackButton and
	/// OnProgressButton switch on it.
	/// </summary>
	eLEAGUE_RESULT_PAGE m_Page = eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON;
	
	/// <summary>
	/// One slot per SEASON_AWARDS value below eSA_MAX, filled in Initialize and read by index in
	/// the award button handlers.
	/// </summary>
	PlayerAwardRecord[] m_PlayerAward = new PlayerAwardRecord[ (int)SEASON_AWARDS.eSA_MAX ];
	
	/// <summary>
	/// Set at the start of Initialize so that later calls return at once.
	/// </summary>
	bool m_bInitialize = false;
	
	public LeagueResultSceneManager ()
	{
	}
	
	public override int GetClassType ()
	{
		return (int)CLASS_TYPE.eGCT_SCENE_MANAGER;
	}
	
	// Use this for initialization
	void Start ()
	{
		Initialize ();
	}
	
	public override void SceneChangeSetting ()
	{
	}
	
	public override void Destroy ()
	{
		GlobalData.SetGameManager (null);
	}
	
	void Initialize ()
	{
		// The flag is set before the try block, so a run that fails partway is not retried.
		if (m_bInitialize)
			return;
		m_bInitialize = true;
		try {
			GameObject go = GameObject.Find ("LevelManager");
			if (go) {
				LEVEL_MANAGER = go.GetComponent <s_LevelManager> ();
				LEVEL_MANAGER.SetCurrentScene (GameScene.LeagueResultScene);
			}
			go = GameObject.Find ("NetManager");
			if (go) {
				NETMANAGER = go.GetComponent <s_NetManager> ();
				// From here on, server replies are delivered to this object.
				NETMANAGER.SetInterface (this);
			}
			
			GameObject uiCamera = GameObject.Find ("UICamera");
			GlobalData.SetCurrentUICamera (uiCamera);
			GlobalData.SetLevelManager (LEVEL_MANAGER);
			// Destroy clears this game-manager registration again.
			GlobalData.SetGameManager (this);
		
			m_SceneUI = new LeagueResultSceneUI ();
			// If the UI cannot initialize, nothing below runs and the page stays at its default.
			if (!m_SceneUI.Initialize (this, null)) {
				Debug.LogError (" LeagueResultSceneManager Initialize Failed!! ");
				return;
			}
			
			// The season is capped at 5 only for the award lookup below, so season 7 reads season
			// 5's awards.
			int iSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
			if (iSeason > 5)
				iSeason = 5;
		
			uint uiTeamID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
			BTeamTBL kTBL = GlobalData.GetLevelManager ().m_TBLManager.GetTable (TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
			BTeam kBTeam = null;
			// The team must exist in the team table; otherwise the error is logged and no records,
			// awards or history are shown.
			if (!kTBL.FindFromTBL (uiTeamID, out kBTeam)) {
				Debug.LogError ("BTeamTBL ID not Exist!! ID : " + uiTeamID);
				return;
			}
			m_SceneUI.SetPostSeason (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo);
		
			m_SceneUI.SetSeasonRecordInfo (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
			TeamResult kTeamResult = LEVEL_MANAGER.m_GameRankManager.GetTeamResult (
				LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
			
			m_SceneUI.SetRegularSeasonRecord (kTeamResult._WIN, kTeamResult._LOSE);
			
			int iWin = 0;
			int iLose = 0;
			
			// When the series lookup succeeds, the third flag is true if losses exceed wins (2-4
			// gives true, 4-4 gives false) and the fourth is true. When it fails, both flags are
			// false and the counts are whatever the call left in iWin and iLose.
			if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetMySeriesRecord (
			SERIES_TYPE.eST_DIVISION_SERIES, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out iWin, out iLose)) {
				m_SceneUI.SetDivisionSeriesRecord (iWin, iLose, (iLose > iWin) ? true : false, true);
			} else {
				m_SceneUI.SetDivisionSeriesRecord (iWin, iLose, false, false);
			}
			if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetMySeriesRecord (
			SERIES_TYPE.eST_CHAMPION_SHIP, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out iWin, out iLose)) {
				m_SceneUI.SetChampionshipSeriesRecord (iWin, iLose, (iLose > iWin) ? true : false, true);
			} else {
				m_SceneUI.SetChampionshipSeriesRecord (iWin, iLose, false, false);
			}
			if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetMySeriesRecord (
			SERIES_TYPE.eST_WORLD_SERIES, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out iWin, out iLose)) {
				m_SceneUI.SetWorldSeriesRecord (iWin, iLose, (iLose > iWin) ? true : false, true);
			} else {
				m_SceneUI.SetWorldSeriesRecord (iWin, iLose, false, false);
			}
		
			// Saves the team data before the first page is shown.
			LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData ();
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON);
			
			//Award
			for (int i = 0; i < (int)SEASON_AWARDS.eSA_MAX; i++) {
				// Caches every award for the capped season, so the button handlers only index this
				// array.
				m_PlayerAward [i] = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward ((SEASON_AWARDS)i, (byte)iSeason);
			}
			
			LEVEL_MANAGER.m_LeagueManager.CURRENT_GAMESCENE = GameScene.LeagueResultScene;
			
			// Runs last, after the awards are cached and the current scene is recorded on the
			// league manager.
			SetSeasonInfo ();
		} catch ( System.Exception e ) {
			GlobalData.GetLevelManager ().LogFile (e.ToString ());
		}
	}
	
	/// <summary>
	/// Updates the UI first and then m_Page, so the back and progress logic always sees the page on
	/// screen.
	/// </summary>
	void SetPage (eLEAGUE_RESULT_PAGE page)
	{
		m_SceneUI.SetPage (page);
		m_Page = page;
	}
	
	void OnCyYoungAwardButton ()
	{
		// Two-player award pages get the AL winner first and the NL winner second.
		SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);
		m_SceneUI.SetSubString (eLEAGUE_AWARDS_TYPE.eLAT_CY_YOUNG);
		m_SceneUI.SetDoublePlayerAward (m_PlayerAward [(int)SEASON_AWARDS.eSA_AL_CY_YOUNG], m_PlayerAward [(int)SEASON_AWARDS.eSA_NL_CY_YOUNG]);
	}
	
	void OnReliefManAwardButton ()
	{
		SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);
		m_SceneUI.SetSubString (eLEAGUE_AWARDS_TYPE.eLAT_RELIEF_MAN);
		m_SceneUI.SetDoublePlayerAward (m_PlayerAward [(int)SEASON_AWARDS.eSA_AL_RELIEF_MAN], m_PlayerAward [(int)SEASON_AWARDS.eSA_NL_RELIEF_MAN]);
	}
	
	void OnWSMVPAwardButton ()
	{
		// Single-winner awards use the one-player page.
		SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER);
		m_SceneUI.SetSubString (eLEAGUE_AWARDS_TYPE.eLAT_WS_MVP);
		m_SceneUI.SetPlayerAward (m_PlayerAward [(int)SEASON_AWARDS.eSA_WS_MVP]);
	}
	
	void OnMVPAwardButton ()
	{
		SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);
		m_SceneUI.SetSubString (eLEAGUE_AWARDS_TYPE.eLAT_MVP);
		m_SceneUI.SetDoublePlayerAward (m_PlayerAward [(int)SEASON_AWARDS.eSA_AL_MVP], m_PlayerAward [(int)SEASON_AWARDS.eSA_NL_MVP]);
	}
	
	void OnASGVPAwardButton ()
	{
		SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER);
		m_SceneUI.SetSubString (eLEAGUE_AWARDS_TYPE.eLAT_ASG_MVP);
		m_SceneUI.SetPlayerAward (m_PlayerAward [(int)SEASON_AWARDS.eSA_ASG_MVP]);
	}
	
	void OnHankAaronAwardButton ()
	{
		SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);
		m_SceneUI.SetSubString (eLEAGUE_AWARDS_TYPE.eLAT_HANK_AARON);
		m_SceneUI.SetDoublePlayerAward (m_PlayerAward [(int)SEASON_AWARDS.eSA_AL_HANK_AARON], m_PlayerAward [(int)SEASON_AWARDS.eSA_NL_HANK_AARON]);
	}
	
	void OnSilverSluggerButton ()
	{
		SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER);
		m_SceneUI.SetSubString (eLEAGUE_AWARDS_TYPE.eLAT_SILVER_SLUGGER);
		// Reads the uncapped season, unlike the award cache in Initialize.
		int iSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
	
		BPlayerCardBaseInfo kPlayer = new BPlayerCardBaseInfo ();
		// Runs from DH up to eBPDP_MAX and skips the pitcher. A position whose winner is null or
		// has card ID 0 is left as it is on the UI. One card object is re-initialized for each
		// position.
		for (int i = (int)BPLAYER_DEF_POSITION.eBPDP_DH; i < (int)BPLAYER_DEF_POSITION.eBPDP_MAX; i++) {
			if (i == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				continue;
			PlayerBaseInfo kBestPlayer = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetALSilverSlugger (
				(BPLAYER_DEF_POSITION)i, (byte)iSeason);
			if ((kBestPlayer != null) && (kBestPlayer.m_cardID != 0)) {
				kPlayer.initialize (kBestPlayer.m_cardID);
				m_SceneUI.SetBestPositionPlayer ((BPLAYER_DEF_POSITION)i, kPlayer);
			}
		}
	}
	
	void OnNLSilverSluggerButton ()
	{
		SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER);
	
		int iSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
	
		BPlayerCardBaseInfo kPlayer = new BPlayerCardBaseInfo ();
		// Starts at eBPDP_PITCHER and skips no position; the null and zero-card checks are the
		// same as in the AL handler.
		for (int i = (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER; i < (int)BPLAYER_DEF_POSITION.eBPDP_MAX; i++) {
			PlayerBaseInfo kBestPlayer = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetNLSilverSlugger (
				(BPLAYER_DEF_POSITION)i, (byte)iSeason);
			if ((kBestPlayer != null) && (kBestPlayer.m_cardID != 0)) {
				kPlayer.initialize (kBestPlayer.m_cardID);
				m_SceneUI.SetBestPositionPlayer ((BPLAYER_DEF_POSITION)i, kPlayer);
			}
		}
	}
	
	/// <summary>
	/// Shows the AL list when bAL is true and the NL list otherwise.
	/// </summary>
	public void OnSilverSluggerChange (bool bAL)
	{
		if (bAL)
			OnSilverSluggerButton ();
		else
			OnNLSilverSluggerButton ();
	}
	
	public override void RJoystickOnPress (RJoyStick stick)
	{
	}
	
	public override void RJoyStickOnRelease (RJoyStick stick)
	{
	}
	
	public override void RJoyStickOnChange (RJoyStick stick)
	{
	}
	
	public override void OnUIEvent (GameObject go, POINTER_INFO pInfo)
	{
		
	}
	
	public override void OnReport (OBJECT_REPORT_TYPE reportType, GameObject go)
	{
	}
	
	public override void OnMotionComplete (GameObject go, PLAYER_MOTION2 motion)
	{
	}
	
	public override void OnMotionComplete (GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}
	
	public override bool OnBackButton ()
	{
		// Walks the progress chain in reverse. Season select and post season stay where they are,
		// and every case returns false.
		switch (m_Page) {
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT:
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON:
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON);
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER:
		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER:
		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
			break;
		// My team result steps back to the award menu because Progress reaches it from there.
		case eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT);
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_END:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY);
			break;
		}
		return false;
	}
	
	public override bool OnExitButton ()
	{
		// Season records are cleared before each save, so the saved data has no season stats; only
		// then is the league data reset.
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearSeasonRecord ();
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData ();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearSeasonRecord ();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord ();
		LEVEL_MANAGER.m_GameDataStorage.InitLeagueData ();
	
		// The three league scenes are removed before the intro scene is pushed.
		LEVEL_MANAGER.DeleteScene (GameScene.LeagueMainScene);
		LEVEL_MANAGER.DeleteScene (GameScene.LeagueResultScene);
		LEVEL_MANAGER.DeleteScene (GameScene.LeagueMatchResultScene);
		LEVEL_MANAGER.PushScene (GameScene.LeagueIntroScene, false);
		
		return false;
	}
	
	public override bool OnProgressButton ()
	{
		// The order is post season, award menu, my team result, league history, league end, then
		// exit. Award-content pages and season select do not move, and every case returns false.
		switch (m_Page) {
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT:
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT);
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY);
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY:
			SetPage (eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_END);
			break;
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_END:
			OnExitButton ();
			break;
		}
		return false;
	}
	
	void SetSeasonInfo ()
	{
		// Checks history slots 0 to 4 and shows only those with m_Season above 0, so empty slots
		// are skipped.
		for (int i = 0; i < 5; i++) {
			SeasonHistoryData kData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonHistory (i);
			if (kData.m_Season > 0) {
				m_SceneUI.SetSeasonHIstoryInfo (kData);
			}
		}
	}
	
	public void OnConnectServer ()
	{
	}
	
	public void OnDisconnectServer ()
	{
	}
	
	public void OnReceiveServerMessage (PROTOCAL_TYPE pType)
	{
		// Both replies hide the loading UI that the matching request showed.
		switch (pType) {
		case PROTOCAL_TYPE.A_LEAGUE_END:
			GameUI.ActiveLoadingUI (false);
		
			// Four Int32 values, read in the order the reply carries them.
			int iResultRank = NETMANAGER.Read.ReadInt32 ();							// IN ResultRank
			int iBattingAverage = NETMANAGER.Read.ReadInt32 ();						// INResultBattingAverage
			int iERA = NETMANAGER.Read.ReadInt32 ();									// INResultERA
			int iNumOfAA = NETMANAGER.Read.ReadInt32 ();							// INResultNumOfAA,
		
			int iSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
			// The slot index is the season minus one: season 3 fills slot 2, which SetSeasonInfo
			// then shows because its m_Season is now 3.
			SeasonHistoryData kData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonHistory (iSeason - 1);
			kData.m_Season = iSeason;
			kData.m_SeasonType = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;
			kData.m_SeasonLevel = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueLevel;
			kData.m_SeasonResult = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Final_Series_Type;
			TeamResult kTeamResult = LEVEL_MANAGER.m_GameRankManager.GetTeamResult (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
			kData.m_SeasonRank = kTeamResult.m_CurrDivisionRank;
		
			// Reaching season 5 or later marks the whole league as ended before the data is saved.
			if (iSeason >= 5) {
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AllLeagueEnd = true;
			}
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData ();
			SetSeasonInfo ();
			break;
		case PROTOCAL_TYPE.A_LEAGUE_POSTSEASON_END:
			// Fills the same history slot as the league-end reply, but reads no payload and does
			// not set the league-ended flag.
			GameUI.ActiveLoadingUI (false);
		
			int iSeason2 = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
			SeasonHistoryData kData2 = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonHistory (iSeason2 - 1);
			kData2.m_Season = iSeason2;
			kData2.m_SeasonType = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;
			kData2.m_SeasonLevel = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueLevel;
			kData2.m_SeasonResult = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Final_Series_Type;
			TeamResult kTeamResult2 = LEVEL_MANAGER.m_GameRankManager.GetTeamResult (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
			kData2.m_SeasonRank = kTeamResult2.m_CurrDivisionRank;
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData ();
		
			SetSeasonInfo ();
			break;
		}
	}
	void _REQ_LEAGE_END ()
	{
		// The loading UI stays up until the A_LEAGUE_END reply hides it.
		GameUI.ActiveLoadingUI (true);
		int iIndex = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1;
		PlayerRecord kRecord = GlobalData.GetLevelManager ().m_MyTeamPlayerCardManager.GetMyTeamRecord ();
		// The team rate average is cast to int, mapped by Utility.GetTeamRate and truncated to a
		// byte.
		byte BatterRank = (byte)((float)Utility.GetTeamRate ((int)GlobalData.GetLevelManager ().m_GameDataStorage.m_MyTeamRate.GetAvg ()));
		// Uses XOR encryption. Field order: team rank byte, average, ERA rank byte, wins and saves
		// as ushorts, four award team UIDs, best-slugger count, batter rank.
		NETMANAGER.Write.SerializeStart (PROTOCAL_TYPE.R_LEAGUE_END);
		NETMANAGER.Write.SetEncrpt (PACKET_ENCRYPT_TYPE.pET_XOR);
		NETMANAGER.Write.Serialize ((byte)LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank ());
		NETMANAGER.Write.Serialize (kRecord.GetAVG ());
		NETMANAGER.Write.Serialize ((byte)LEVEL_MANAGER.m_GameRankManager.GetMyTeamRankToERA ());
		NETMANAGER.Write.Serialize ((ushort)kRecord.m_Record [(int)PLAYERCARD_RECORD.WIN]);
		NETMANAGER.Write.Serialize ((ushort)kRecord.m_Record [(int)PLAYERCARD_RECORD.SAVE]);
		TEAM_LEAGUE tLeague = Utility.GetLeague (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
		// AL teams send award slots 0, 2, 4 and 6 for this season; other teams send slots 1, 3, 5
		// and 7.
		if (tLeague == TEAM_LEAGUE.AL) {
			NETMANAGER.Write.Serialize (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer [iIndex].m_AwardPlayer [0].m_teamUID);
			NETMANAGER.Write.Serialize (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer [iIndex].m_AwardPlayer [2].m_teamUID);
			NETMANAGER.Write.Serialize (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer [iIndex].m_AwardPlayer [4].m_teamUID);
			NETMANAGER.Write.Serialize (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer [iIndex].m_AwardPlayer [6].m_teamUID);
		} else {
			NETMANAGER.Write.Serialize (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer [iIndex].m_AwardPlayer [1].m_teamUID);
			NETMANAGER.Write.Serialize (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer [iIndex].m_AwardPlayer [3].m_teamUID);
			NETMANAGER.Write.Serialize (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer [iIndex].m_AwardPlayer [5].m_teamUID);
			NETMANAGER.Write.Serialize (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_hof.m_seasonPlayer [iIndex].m_AwardPlayer [7].m_teamUID);
		}
		NETMANAGER.Write.Serialize ((ushort)m_BestPositionCount);							//best Slugger Count
		NETMANAGER.Write.Serialize (BatterRank);
		NETMANAGER.Write.SerializeEnd ();
	}
	void _REQ_LEAGUE_POSTSEASON ()
	{
		// Uses AES. Conqueror is 1 only when the season rank is 1.
		GameUI.ActiveLoadingUI (true);
		byte Season = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
	
		int iSeasonRank = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonRank (Season);
	
		byte Conqueror = (iSeasonRank == 1) ? (byte)1 : (byte)0;
		byte LeagueType = (byte)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;
	
		byte BatterRank = (byte)((float)Utility.GetTeamRate ((int)GlobalData.GetLevelManager ().m_GameDataStorage.m_MyTeamRate.GetAvg ()));
	
		NETMANAGER.Write.SerializeStart (PROTOCAL_TYPE.R_LEAGUE_POSTSEASON_END);
		NETMANAGER.Write.SetEncrpt (PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize (Season);
		NETMANAGER.Write.Serialize (LeagueType);
		NETMANAGER.Write.Serialize ((byte)iSeasonRank);
		NETMANAGER.Write.Serialize (BatterRank);
		NETMANAGER.Write.Serialize (Conqueror);
		NETMANAGER.Write.SerializeEnd ();
	}
	
	void OnGUI ()
	{
		// Passes each GUI pass to Utility.OnGUI.
		Utility.OnGUI ();
	}
}

/*
 * Runs a two-page league setup screen where the player picks a league mode, level and goal, then
 * either starts a new season or changes the goal of a running league through a server request.
 * Start calls Initialize, which finds the level and network managers, registers this object as
 * their callback target, loads the start and goal tables, and chooses between new-league and
 * goal-update mode from stored league data. Toggle handlers store the chosen indices and turn them
 * into table ids for reward previews. Server replies come back through OnReceiveServerMessage,
 * which saves data and changes scenes.
 */
using UnityEngine;

public class LeagueSettingSceneManager : MonoBehaviourExtend, INetwork {

	LeagueSettingSceneUI m_SceneUI;

	bool m_bInitialize = false;

	/// <summary>
	/// Page now shown; OnCompleteButton and OnBackButton move between SELECT_GOAL and COMPLETE_GOAL
	/// only.
	/// </summary>
	LEAGUE_SETTING_PAGE m_SelectPage = LEAGUE_SETTING_PAGE.eLSP_SELECT_GOAL;

	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;

	int m_NextSeason;
	/// <summary>
	/// Season value before SettingEnd increments it, kept so onLeagueStart can put it back when the
	/// server refuses the start.
	/// </summary>
	byte m_PrevSeason;

	/// <summary>
	/// -1 means nothing picked yet; the level and goal handlers test for a negative value so the
	/// next control is unlocked only on the first pick.
	/// </summary>
	int m_SelectedMode = -1;
	int m_SelectedLevel = -1;
	int m_SelectedGoal = -1;

	BLeagueStartTBL m_LeagueStartTBL;
	BLeagueGoalTBL m_LeagueGoalTBL;

	/// <summary>
	/// Set in Initialize when stored data says a league is running; the screen then edits that
	/// league's goal, and goal ids use the season minus one.
	/// </summary>
	bool m_bLeagueGoalUpdateMode = false;

	public bool GOAL_UPDATE_MODE{
		get { return m_bLeagueGoalUpdateMode; }
	}
	public int SELECTED_MODE {
		get { return m_SelectedMode; }
		set { m_SelectedMode = value; }
	}
	
	public int SELECTED_LEVEL {
		get { return m_SelectedLevel; }
		set { m_SelectedLevel = value; }
	}
	
	public int SELECTED_GOAL {
		get { return m_SelectedGoal; }
		set { m_SelectedGoal = value; }
	}
	
	public override void SceneChangeSetting() {
	}
	
	public void		OnConnectServer()
	{
	}
	
	public void		OnDisconnectServer()
	{
	}
	
	/// <summary>
	/// Called by the network manager this object registered with in Initialize; only the two league
	/// replies are expected here.
	/// </summary>
	public void		OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
		case PROTOCAL_TYPE.A_LEAGUE_START :
			onLeagueStart();
			break;
		case PROTOCAL_TYPE.A_LEAGUE_GOAL_UPDATAE :
			onLeagueGoalUpdate();
			break;
		default:
			Debug.LogError("Unknown Protocal recv!!! : " + pType);
			break;
		}
	}
	
	public override int GetClassType()
	{
		return	(int)CLASS_TYPE.CT_LEAGUE_SETTING_SCENE_MGR;
	}
	
	/// <summary>
	/// Clears the game manager that Initialize registered in GlobalData.
	/// </summary>
	public override void Destroy() {
		GlobalData.SetGameManager(null);
	}
	
	/// <summary>
	/// The guard makes repeat calls do nothing. NETMANAGER must be assigned before
	/// _NOTIFY_LEAGUE_SCENE writes to it, and SetLevelManager must run before the table lookups
	/// that read GlobalData.GetLevelManager.
	/// </summary>
	void Initialize() {
		if (m_bInitialize) {
			return;
		}
		m_bInitialize = true;
		
		GameObject		localObject;
		
		localObject = GameObject.Find("LevelManager");
		if (localObject) {
			LEVEL_MANAGER = localObject.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueSettingScene);
		}
		localObject = GameObject.Find("NetManager");
		if (localObject) {
			NETMANAGER = localObject.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}	
	
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
	
		_NOTIFY_LEAGUE_SCENE();

		m_LeagueStartTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_START_TBL) as BLeagueStartTBL;
		m_LeagueGoalTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_GOAL_TBL) as BLeagueGoalTBL;

		m_SceneUI = new LeagueSettingSceneUI();
		// On failure the method returns before the page is shown and the mode is chosen;
		// m_bInitialize is already true, so a later call will not retry.
		if(m_SceneUI.Initialize(this, null) == false) {
			Debug.LogError("LeagueSettingSceneManager Initialize Failed!! ");
			LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : LeagueSettingSceneManager");
			return;
		}

		m_SceneUI.ActiveSelectPage(m_SelectPage);
		m_SceneUI.InitRewardItemList();

		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague == true)
		{
			m_bLeagueGoalUpdateMode = true; 
		}

		// In update mode the running league's type and level become the selections, so goal ids
		// and reward previews are built from them.
		if(m_bLeagueGoalUpdateMode == true)
		{
			SELECTED_MODE = (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType;
			SELECTED_LEVEL = (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueLevel;
			m_SceneUI.SetCurrentLeagueInfo(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType,LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueLevel,LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamTarget);
		}
		else
		{
			// New league: stored league data is reset, then the next season is read from it and
			// capped at 5, so season 5 gives 6, which becomes 5.
			LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
			m_NextSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + 1;
			if(m_NextSeason > 5)
			{
				m_NextSeason = 5;
			}
		}
		GlobalUIManager.Instance.SceneChangeSetting();
	}
	
	void Start() {
		Initialize();
	}

	public override void RJoystickOnPress(RJoyStick stick) {
	}
	
	public override void RJoyStickOnRelease(RJoyStick stick) {
	}
	
	public override void RJoyStickOnChange(RJoyStick stick) {
	}

	public override void OnUIEvent( GameObject go,POINTER_INFO pInfo ) {
	
	}
	

	public override void OnReport( OBJECT_REPORT_TYPE reportType,GameObject go ) {	
	}
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {
	}
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {
	}

	/// <summary>
	/// The progress button does the same as the complete button and always returns false.
	/// </summary>
	public override bool OnProgressButton() {
		OnCompleteButton ();
		return false;
	}

	void		SetLeagueGoalDesc(BLeagueGoal goal)
	{
	}
	
	void		SetModeSelect(LEAGUE_TYPE type)
	{
	}
	
	void		SetTeamTargetSelect(byte index)
	{
	}
	
	void		SetBatterTargetSelect(byte index)
	{
	}
	
	void		SetPitcherTargetSelect(byte index)
	{
	}
	
	void		OnFullTimeSeasonButton()
	{
	}
	
	void		OnHalfSeasonButton()
	{
	}
	
	void		OnQuarterSeasonButton()
	{
	}
	
	void		OnOneEighthSeasonButton()
	{
	}
	
	void		OnPostSeasonButton()
	{
	}
	
	/// <summary>
	/// First press builds the result summary and shows the confirm page; a press on the confirm
	/// page sends either the goal-update or the league-start request.
	/// </summary>
	public void		OnCompleteButton()
	{
		if (m_SelectPage == LEAGUE_SETTING_PAGE.eLSP_SELECT_GOAL)
		{
			m_SceneUI.ResultGroupSetting();
			m_SelectPage = LEAGUE_SETTING_PAGE.eLSP_COMPLETE_GOAL;
			m_SceneUI.ActiveSelectPage(m_SelectPage);
		}
		else if (m_SelectPage == LEAGUE_SETTING_PAGE.eLSP_COMPLETE_GOAL)
		{
			if(m_bLeagueGoalUpdateMode == true)
			{
				UpdateGoalEnd();
			}
			else
			{
				SettingEnd();
			}
		}
	}
	
	/// <summary>
	/// Goal id is (season - 1) * 9 + mode * 3 + goal + 1; the stored season was incremented when
	/// the league started, so subtracting one gives the same season index SettingEnd used. Example:
	/// season 2, mode 1, goal 2 gives 9 + 3 + 2 + 1 = 15.
	/// </summary>
	void		UpdateGoalEnd()
	{
		int season = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1;
		int goal = (season * 9)
			+ (SELECTED_MODE * 3) + SELECTED_GOAL + 1;

		uint serial = 0;
		// The serial filled in by this lookup goes to the server, and onLeagueGoalUpdate removes
		// one of that item when the reply succeeds.
		var count = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_SET_GOAL, out serial);

		GameUI.ActiveLoadingUI(true, string.Empty);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_GOAL_UPDATAE);
		NETMANAGER.Write.Serialize((int)serial);
		// The id is sent as a byte; with seasons capped at 5 the largest value, 4 * 9 + 2 * 3 + 2
		// + 1 = 45, fits.
		NETMANAGER.Write.Serialize((byte)goal);		
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Resets the stored run flags, stores the chosen type and level, computes the team target from
	/// the season before the increment, then advances the season.
	/// </summary>
	void		SettingEnd()
	{
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = false;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague = true;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound = 0;
		LEVEL_MANAGER.m_LeagueManager.ISLEAGUEEND = false;

		LEVEL_MANAGER.m_LeagueManager.ISTESTENDDAY = false;

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType = (LEAGUE_TYPE)SELECTED_MODE;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueLevel = (LEAGUE_LEVEL)SELECTED_LEVEL;


		// Example: season 0, mode 2, goal 1 gives 0 + 6 + 1 + 1 = 8.
		int LeagueGoal = (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason * 9 ) 
			+ (SELECTED_MODE*3) + SELECTED_GOAL + 1;
		
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamTarget = (uint)LeagueGoal;

		m_PrevSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason++;
		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason > 5)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 5;
		}
		
		// The league data is changed locally before the request is sent; the season and league
		// flag are restored if the server reports failure.
		_REQ_LEAGUE_START();
	}
	
	/// <summary>
	/// On the select page, update mode pops back to the previous scene and a new league returns to
	/// the intro scene; on the confirm page it goes back to goal selection. Returns false in every
	/// case.
	/// </summary>
	public override bool OnBackButton() {

		if(m_SelectPage == LEAGUE_SETTING_PAGE.eLSP_SELECT_GOAL)
		{
			if(m_bLeagueGoalUpdateMode == true)
			{
				LEVEL_MANAGER.PopScene(false, false);
			}
			else
			{
				LEVEL_MANAGER.PushScene(GameScene.LeagueIntroScene, false);
			}
		}
		else if(m_SelectPage == LEAGUE_SETTING_PAGE.eLSP_COMPLETE_GOAL)
		{
			m_SelectPage = LEAGUE_SETTING_PAGE.eLSP_SELECT_GOAL;
			m_SceneUI.ActiveSelectPage(m_SelectPage);
		}
	
		return false;
	}

	public override bool OnExitButton() {

		return false;
	}
	
	public void OnHomeButton() {
	}

	/// <summary>
	/// Slot 0 always shows the first reward; slot 1 is filled only once a level is picked. A
	/// missing id logs an error and leaves the slots unchanged.
	/// </summary>
	public void RefreshRewardItem(uint index)
	{
		BLeagueStart table;
		if(m_LeagueStartTBL.FindFromTBL(index, out table) == false) 
		{
			Debug.LogError("RefreshRewardItem BLeagueStartTBL ID not Exist!! ID : "+index);
			return;
		}
		m_SceneUI.RefreshRewardItem(0, table.m_RewardItemID1, table.m_RewardItemCount1);
		if(SELECTED_LEVEL > -1)
		{
			m_SceneUI.RefreshRewardItem(1, table.m_RewardItemID2, table.m_RewardItemCount2);
		}
	}

	/// <summary>
	/// Slot 2 shows the goal reward only after a goal is chosen, so the lookup alone changes
	/// nothing before that.
	/// </summary>
	public void RefreshRewardItemGoal(uint index)
	{
		BLeagueGoal table;
		if(m_LeagueGoalTBL.FindFromTBL(index, out table) == false) 
		{
			Debug.LogError("RefreshRewardItemGoal BLeagueGoalTBL ID not Exist!! ID : "+index);
			return;
		}

		if(SELECTED_GOAL > -1)
		{
			m_SceneUI.RefreshRewardItem(2, table.m_RewardItemUID, table.m_RewardItemCount);
		}
	}

	/// <summary>
	/// Start-table id is mode * 9, plus level * 3 and goal + 1 when those are chosen. Example: mode
	/// 1, level 2, goal 0 gives 9 + 6 + 1 = 16. ChangeGoal(false) then updates the goal reward
	/// without resetting slot 2's info.
	/// </summary>
	void ChangeMode()
	{
		int startIndex = SELECTED_MODE * 9;
		if(SELECTED_LEVEL > -1)
		{
			startIndex += SELECTED_LEVEL * 3;
		}
		if(SELECTED_GOAL > -1)
		{
			startIndex += SELECTED_GOAL+1;
		}
		
		m_SceneUI.RefreshGoals();
		m_SceneUI.RefreshRewardItemInfo(0);
		RefreshRewardItem((uint)startIndex);
		ChangeGoal(false);
	}

	/// <summary>
	/// Same id as ChangeMode but assumes a mode is chosen; only slot 1's info is reset.
	/// </summary>
	void ChangeLevel()
	{
		int startIndex = SELECTED_MODE * 9 + SELECTED_LEVEL * 3;
		if(SELECTED_GOAL > -1)
		{
			startIndex += SELECTED_GOAL+1;
		}
		
		m_SceneUI.RefreshRewardItemInfo(1);
		RefreshRewardItem((uint)startIndex);
		ChangeGoal(false);
	}

	/// <summary>
	/// Goal-table id is season * 9 + mode * 3 + goal + 1. season is a byte, so it is reduced by one
	/// only in update mode to match the id stored when the league began. With no goal picked, goal
	/// is -1 and the term adds 0.
	/// </summary>
	void ChangeGoal(bool refresh = true)
	{
		if(refresh == true)
		{
			m_SceneUI.RefreshRewardItemInfo(2);
		}
		byte season = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
		if(m_bLeagueGoalUpdateMode == true)
		{
			season--;
		}
		int startIndex = (season*9) + 
			SELECTED_MODE * 3 + SELECTED_GOAL + 1;

		RefreshRewardItemGoal((uint)startIndex);
	}

	/// <summary>
	/// The null check skips clicks that arrive before Initialize has built the UI; the selection
	/// changes only when the Check call returns true.
	/// </summary>
	public void OnChangeToggleBtn1_Mode()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueModeToggle(0)) {SELECTED_MODE = 0; ChangeMode(); }}
	public void OnChangeToggleBtn2_Mode()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueModeToggle(1)) {SELECTED_MODE = 1; ChangeMode(); }}
	public void OnChangeToggleBtn3_Mode()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueModeToggle(2)) {SELECTED_MODE = 2; ChangeMode(); }}

	/// <summary>
	/// The first level pick unlocks the goal buttons.
	/// </summary>
	public void OnChangeToggleBtn1_Level()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueLevelToggle(0)) {if(SELECTED_LEVEL < 0){m_SceneUI.UnLockGoalBtn();} SELECTED_LEVEL = 0; ChangeLevel(); } }
	public void OnChangeToggleBtn2_Level()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueLevelToggle(1)) {if(SELECTED_LEVEL < 0){m_SceneUI.UnLockGoalBtn();} SELECTED_LEVEL = 1; ChangeLevel(); } }
	public void OnChangeToggleBtn3_Level()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueLevelToggle(2)) {if(SELECTED_LEVEL < 0){m_SceneUI.UnLockGoalBtn();} SELECTED_LEVEL = 2; ChangeLevel(); } }

	/// <summary>
	/// The first goal pick unlocks the progress button.
	/// </summary>
	public void OnChangeToggleBtn1_Goal()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueGoalToggle(0)) {if(SELECTED_GOAL < 0){m_SceneUI.UnlockProgressBtn();} SELECTED_GOAL = 0; ChangeGoal(); } }
	public void OnChangeToggleBtn2_Goal()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueGoalToggle(1)) {if(SELECTED_GOAL < 0){m_SceneUI.UnlockProgressBtn();} SELECTED_GOAL = 1; ChangeGoal(); } }
	public void OnChangeToggleBtn3_Goal()					{ if (m_SceneUI == null) return; if (m_SceneUI.CheckLeagueGoalToggle(2)) {if(SELECTED_GOAL < 0){m_SceneUI.UnlockProgressBtn();} SELECTED_GOAL = 2; ChangeGoal(); } }


	/// <summary>
	/// Sent from Initialize to tell the server which scene the client is in.
	/// </summary>
	void _NOTIFY_LEAGUE_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE );			
		NETMANAGER.Write.Serialize((byte)(int)E_SERVER_GAME_SCENE.eGS_GAME);			
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Fields are written in this order: type, level, season, match count, team target. The loading
	/// UI shown here is hidden in onLeagueStart.
	/// </summary>
	void _REQ_LEAGUE_START()
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_START );	
		NETMANAGER.Write.Serialize((byte)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType);			
		NETMANAGER.Write.Serialize((byte)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueLevel);			
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason);			
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamTarget);
		NETMANAGER.Write.SerializeEnd();
	}
	
	void onLeagueStart()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte result = NETMANAGER.Read.ReadByte();
		// Every step below runs only when the result is 0; any other result restores the season
		// and league flag set in SettingEnd.
		if (result == 0)
		{
			// The server's league id is stored in the team data, which is saved near the end of
			// this block.
			int leagueID = NETMANAGER.Read.ReadInt32();
			GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_LeagueID = leagueID;

			string eventName = ((LEAGUE_TYPE)SELECTED_MODE).ToString() +"-"+((LEAGUE_LEVEL)SELECTED_LEVEL).ToString()+"-"+SELECTED_GOAL.ToString();
			FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_SEASON, E_FLURRY_KEY.eFK_SEASON_GOAL, eventName);
			
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueDataFile_Ver = 5;
			// Uses the stored season minus one, which equals m_PrevSeason unless the cap applied:
			// 5 becomes 6, is capped to 5, and this passes 4.
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonHistory(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1);
			
			LEVEL_MANAGER.m_GameDataStorage.CalcLeagueSchedule();
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueScheduleData();
			
			// The league team is chosen by offsetting TEAM_NC by the selected level.
			int team_index = (int)(LEAGUE_TEAM.TEAM_NC) + SELECTED_LEVEL;
			LEVEL_MANAGER.m_GameDataStorage.EntryLeagueTeamPlayerData(team_index);
			LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearSeasonRecord();
			LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearMonthRecord();
			LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
			LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerFullStamina();
			LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerCondition();
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
			
			LEVEL_MANAGER.m_GameDataStorage.LeagueDataClearMonthlyPlayer();
			LEVEL_MANAGER.m_GameDataStorage.WriteLeageRankData();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearSeasonRecord();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
			
			// 시즌별 미션 초기화
			LEVEL_MANAGER.m_MissionManager.ResetSeasonMissionRecordAll();
			LEVEL_MANAGER.m_GameDataStorage.WriteMyMissionRecordData();
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
			LEVEL_MANAGER.m_GameRankManager.ClearTitleHolder();
			
			LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
			// All data is written before both setup scenes are removed and the main league scene
			// is pushed.
			LEVEL_MANAGER.DeleteScene(GameScene.LeagueIntroScene);
			LEVEL_MANAGER.DeleteScene(GameScene.LeagueSettingScene);
			LEVEL_MANAGER.PushScene(GameScene.LeagueMainScene, false);
		}
		else
		{
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = m_PrevSeason;
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague = false;
		}
	}

	/// <summary>
	/// Result, target index and serial are read in that fixed order before the result is checked,
	/// so every field of the reply is consumed. Result 0 saves the new target, removes one goal
	/// item and returns to the previous scene; result 1 shows a popup; any other value leaves the
	/// screen as it is.
	/// </summary>
	void onLeagueGoalUpdate()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		
		byte result = NETMANAGER.Read.ReadByte();
		uint LeagueTargetIndex = NETMANAGER.Read.ReadByte();
		int serial = NETMANAGER.Read.ReadInt32();

		if (result == 0)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamTarget = LeagueTargetIndex;
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();

			bool isDelete = false;
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)serial, 1, out isDelete);

			LEVEL_MANAGER.PopScene(false, false);
		}
		else if(result == 1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220735u), false, null, null));
		}
		else
		{
		}
	}

	
	/// <summary>
	/// Forwards each Unity GUI event to Utility.OnGUI.
	/// </summary>
	void	OnGUI()
	{
		Utility.OnGUI();
	}
}

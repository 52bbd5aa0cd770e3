/*
 * Builds the league match reward screen once the scene starts. It hooks into the level and network
 * managers found in the scene, registers itself globally and tells the server which scene is
 * active. It then reads the finished match from game data storage to fill a
 * LeagueMatchRewardSceneUI with the round, the record, the gold reward and MVP details, and opens
 * any post-season popup. IsMyWin decides which bonus column applies. Back and exit presses,
 * including the UI's complete button, send the player to a next scene chosen from post-season and
 * league state, while most other handlers do nothing.
 */
using UnityEngine;

public class LeagueMatchRewardSceneManager : MonoBehaviourExtend, INetwork
{
	LeagueMatchRewardSceneUI	m_SceneUI;

	/// <summary>
	/// Set at the start of Initialize, so a second call returns at once even if the first call
	/// stopped early on an error.
	/// </summary>
	bool						m_bInitialize;

	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;
	
	public override int GetClassType() { return (int)CLASS_TYPE.CT_LEAGUE_MATCHREWARD_SCENE_MGR; }
	
	private void Start() 
	{
		Initialize();
	}
	
	/// <summary>
	/// Undoes the GlobalData.SetGameManager(this) registration made in Initialize.
	/// </summary>
	public override void Destroy()
	{
		GlobalData.SetGameManager(null);
	}
	
	public override void SceneChangeSetting(){}
	
	private void Initialize()
	{
		if (m_bInitialize == true) return;
		
		m_bInitialize = true;
		GameUI.ActiveLoadingUI(false, string.Empty);

		GameObject goLevelManager = GameObject.Find( "LevelManager" );
		if (goLevelManager)
		{
			LEVEL_MANAGER = goLevelManager.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueMatchRewardScene);
		}
		
		GameObject goNetManager = GameObject.Find( "NetManager" );
		if (goNetManager)
		{	
			NETMANAGER = goNetManager.GetComponent<s_NetManager>();
			// NETMANAGER has to be assigned here because _NOTIFY_GAME_SCENE below writes through
			// it.
			NETMANAGER.SetInterface(this);
		}

		// The level manager is registered before the scene UI is built, since
		// LeagueMatchRewardSceneUI.Initialize reads the string table through
		// GlobalData.GetLevelManager().
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		_NOTIFY_GAME_SCENE();
		

		m_SceneUI = new LeagueMatchRewardSceneUI();
		// On failure the method stops here, so the on-league data is not deleted and
		// CURRENT_GAMESCENE is not updated.
		if (m_SceneUI.Initialize(this, null) == false)
		{
			Debug.LogError("LeagueMatchRewardSceneManager Initialize Failed!! ");
			LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : LeagueMatchRewardSceneManager");
			return;
		}

		LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();

		// The team result is used only by the pennant race branch below.
		TeamResult result = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);

		BLeagueMatchResultTBL pLeagueMatchResultTable = ( BLeagueMatchResultTBL ) LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL );
		BLeagueMatchResult pTable = null;
		// The reward row is keyed by league level; without a matching row the reward, MVP and
		// post-season sections are never filled.
		if ( pLeagueMatchResultTable.FindFromTBL( ( uint ) LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueLevel, out pTable ) == false )
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount);
			return;
		}

		// Any series type other than the pennant race counts as post-season, which shows the
		// post-season record group and hides the regular one.
		m_SceneUI.SetPostSeason(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType != SERIES_TYPE.eST_PENNANT_RACE);

		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType == SERIES_TYPE.eST_PENNANT_RACE)
		{
			BCommonStringTBL commonStringTbl = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
			m_SceneUI.SetRound( commonStringTbl.GetString(1009101), LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_LeagueRound, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount );
			m_SceneUI.SetLeagueRecord(result.m_CurrDivisionRank, result._WIN, result._LOSE);
		}
		else
		{
			PostSeasonSeries series = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetSeriesInfo(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_PostSeason);
			if (null == series)
			{
				Debug.LogError("LeagueMatchRewardSceneManager Initialize() Failed !!!  PostSeason Info exist post = " + LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_PostSeason.ToString());
				return;
			}

			m_SceneUI.SetPostSeasonRound(Utility.GetSeriesText(series.m_SeriesType), LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_LeagueRound);
			int win, lose;
			// The record belongs to the home team of the series' first game, so it is swapped when
			// my team was away in that game, e.g. home 3-1 is shown as 1-3.
			series.GetSeriesHomeTeamRecord(out win , out lose);
			if (series.m_Series[0].m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
			{
				m_SceneUI.SetPostSeasonRecord(win, lose);
			}
			else
			{
				m_SceneUI.SetPostSeasonRecord(lose, win);
			}
		}
		int playCount = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlayCount;

		// The direct-play bonus scales with the hand-played count, e.g. 3 games at a
		// DirectPlayBonus_Normal of 50 give 150, while the level bonus is a flat table value.
		int directPlay = playCount * pTable.m_DirectPlayBonus_Normal;
		int levelBonus = pTable.m_LevelBonus;
		
		
				
		// A win uses WinBonus and anything else uses LoseBonus as the result amount; SetReward
		// adds all four values into the total.
		if (IsMyWin())
		{
			m_SceneUI.SetReward(pTable.m_Reward, pTable.m_WinBonus, directPlay, levelBonus);
		}
		else
		{
			m_SceneUI.SetReward(pTable.m_Reward, pTable.m_LoseBonus, directPlay, levelBonus);
		}

		// A card ID of zero or less means no MVP for today, so the popup stays hidden unless a
		// monthly MVP opens it.
		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_GameMVP.GetCardID() > 0)
		{
			m_SceneUI.SetTodayMVPInfo(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_GameMVP);
		}

		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMonthEnd)
		{
			// Only month and day come from league data and the year is a constant; stepping back
			// one day gives the previous month at a month end, e.g. 7/1 becomes 6/30, so month 6's
			// player is looked up.
			System.DateTime dt = new System.DateTime(2014, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);		
			dt = dt.AddDays(-1);           //;현재 날짜에서 하루를 뺀다.
			
			byte yesterdayMonth = (byte)(dt.Month);
			MonthlyPlayer monthPlayer = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer(yesterdayMonth);
			if (monthPlayer != null)
			{
				PlayerCard card = null;
				// Cards for my own team come from my card manager, and cards for other teams come
				// from the league team player data.
				if (monthPlayer.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
				{
					card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(monthPlayer.m_cardID);
				}
				else
				{
					card = LEVEL_MANAGER.m_GameDataStorage.m_LeagueTeamPlayerData.GetPlayerCard(monthPlayer.m_teamUID, monthPlayer.m_cardID);
				}

				if (card != null)
				{
					m_SceneUI.SetMonthMVPInfo(card, monthPlayer.m_gp);
				}
			}
		}

		// Post-season advancement takes precedence over the all-games-ended case; after the
		// pennant race it opens the entry popup, and after a series it opens that series' winner
		// popup.
		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsPostSeasonAdvanced)
		{
			if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType == SERIES_TYPE.eST_PENNANT_RACE)
			{
				m_SceneUI.CreatePostSeasonEnterUI();
			}
			else
			{
				m_SceneUI.CreatPostSeasonSeriesWinnerUI(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_PostSeason);
			}
		}
		else if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndAllGame)
		{
			// A world series win shows the world series winner popup; other end types show the end
			// popup for my division.
			if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType == SERIES_TYPE.eST_WORLD_SERIES_WIN)
			{
				m_SceneUI.CreatPostSeasonSeriesWinnerUI(POST_SEASON_MATCH.ePSM_WS);
			}
			else
			{
				m_SceneUI.CreatePostSeasonEndUI(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division);
			}
		}

		LEVEL_MANAGER.m_LeagueManager.CURRENT_GAMESCENE = GameScene.LeagueMatchRewardScene;
	}

	/// <summary>
	/// Finds my team's latest game and compares its scores: the pennant race scans the daily match
	/// list, and post-season takes the current series game by round. The result is true when the
	/// home-win flag equals my home flag, so on a tie, where home is not ahead, the away side gets
	/// true. Returns false when no game is found.
	/// </summary>
	bool IsMyWin()
	{
		bool bMyTeamHomePlay = false;
		byte round = 0;
		bool myIsHome = false;
		bool isHomeWin = false;
		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType == SERIES_TYPE.eST_PENNANT_RACE)
		{
			System.DateTime dt = new System.DateTime(2014, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
			// When the league date differs from GlobalData.g_LastMonth/g_LastDay, the game is
			// looked up on the previous day, e.g. 5/1 becomes 4/30; when the dates match, the
			// current date is used.
			if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month != GlobalData.g_LastMonth ||
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day != GlobalData.g_LastDay)
			{
				dt = dt.AddDays(-1);           //;현재 날짜에서 하루를 뺀다.
			}
			byte month = (byte)dt.Month;
			byte day = (byte)dt.Day;

			System.Collections.Generic.List<TeamRoundInfo> pDailies = LEVEL_MANAGER.m_GameDataStorage.GetDailyMatchList(month, day);
			if (pDailies != null)
			{
				foreach (TeamRoundInfo pDaily in pDailies)
				{
					// The first daily entry that involves my team decides the result; IsTeamMatch
					// also reports whether my team was home.
					bMyTeamHomePlay = pDaily.IsTeamMatch(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out myIsHome, out round);
					if (bMyTeamHomePlay)
					{
						int homeScore = pDaily.m_homeTeamScore;
						int awayScore = pDaily.m_awayTeamScore;
						if (homeScore > awayScore)
						{
							isHomeWin = true;
						}

						return (isHomeWin == myIsHome);

						
					}
				}
			}
			
			
		}
		else
		{
			POST_SEASON_MATCH postSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_PostSeason;
			TeamRoundInfo teamInfo = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetSeriesMatch(postSeason , LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_LeagueRound);
			if (teamInfo == null)
			{
				Debug.LogError("LeagueMatchRewardSceneManager IsMyWin() Failed !!!  PostSeason Info exist post = " + LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_PostSeason.ToString());
				return false;
			}
			
			teamInfo.IsTeamMatch(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out myIsHome, out round);
			int homeScore = teamInfo.m_homeTeamScore;
			int awayScore = teamInfo.m_awayTeamScore;
			if (homeScore > awayScore)
			{
				isHomeWin = true;
			}

			return (isHomeWin == myIsHome);
		}
		
		return false;
	}
	
	public override void RJoystickOnPress( RJoyStick stick )
	{
		
	}

	public override void RJoyStickOnRelease(RJoyStick stick){}
	public override void RJoyStickOnChange(RJoyStick stick){}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo){}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go){}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion){}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion){}

	/// <summary>
	/// A back press first closes an open MVP popup. Only when no popup is open does it show the
	/// loading UI and push the single play menu scene. It returns false in both cases.
	/// </summary>
	public override bool OnBackButton()
	{
		if (m_SceneUI.OnBackBtn() == true)
		{
			return false; 
		}

		GameUI.ActiveLoadingUI(true, string.Empty);

		GlobalData.GetLevelManager().PushScene( GameScene.SinglePlayMenuScene, true);
		return false;
	}
	
	
	/// <summary>
	/// Chooses the next scene. Post-season advancement pushes the post-season tree without popping
	/// this scene. A league that is over (m_OnLeague false) pops this scene and pushes the league
	/// result scene. Otherwise it pops this scene, then deletes and pushes the league main scene.
	/// Always returns false.
	/// </summary>
	public override bool OnExitButton()
	{
		if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsPostSeasonAdvanced == true)	// 종합 포스트시즌 시리즈 진출 여부 .
		{
			LEVEL_MANAGER.PushScene(GameScene.PostSeasonTreeScene, false);
			return false;
		}
		else if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague == false)
		{
		 	LEVEL_MANAGER.PopScene(true, false); // Reward  Scene Close
			LEVEL_MANAGER.PushScene( GameScene.LeagueResultScene , false);
		}
		else
		{		
			LEVEL_MANAGER.PopScene( true, false); // Reward Scene Close.
			LEVEL_MANAGER.DeleteScene( GameScene.LeagueMainScene );		
			LEVEL_MANAGER.PushScene( GameScene.LeagueMainScene , false);
		}
		return false;
	}

	public override bool OnProgressButton(){return false;}
	
	private void OnGUI()
	{
		Utility.OnGUI();
	}

	#region INetwork 멤버

	/// <summary>
	/// Server messages are only logged; this scene acts on none of them.
	/// </summary>
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		Debug.Log("LeagueMatchRewardSceneManager OnReceiveServerMessage packet = " + pType.ToString() );
	}

	public void OnConnectServer() { }
	public void OnDisconnectServer() { }

	/// <summary>
	/// Sends an N_GAME_SCENE packet that carries this scene's GameScene value cast to one byte,
	/// framed by SerializeStart and SerializeEnd.
	/// </summary>
	void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( ( byte ) GameScene.LeagueMatchRewardScene );
		NETMANAGER.Write.SerializeEnd();
	}

	#endregion


}

/*
 * Builds the season schedule screen: on start it registers itself with the global level manager,
 * builds the league schedule cache and either hands the post-season info to the scene UI or draws
 * the regular-season calendar for the current league month. DisplayMonthSchedule walks each day of
 * the shown month, filling one calendar cell per day with the player's match or an empty entry.
 * The month buttons step within a range starting at month 3 and redraw. Day selection opens a
 * popup of division games, and the GP rank button fills a player ranking page once. OnBackButton
 * unwinds these views in order before leaving the scene.
 */
using UnityEngine;
using System.Collections.Generic; 
using System;


/// <summary>
/// Groups the widgets of one calendar cell; as a struct its copies still point at the same Unity
/// objects, so calling InitDay on a copy hides the shared widgets.
/// </summary>
public struct ScheduleMatch
{
	public GameObject		m_Group;
	
	public UISprite			m_Today;
	public UISprite			m_Player;
	public UILabel			m_Date;
	public UISprite			m_Logo;	
	public UISprite			m_Home;
	public UILabel			m_Result;
	public UILabel			m_Score;
	public GameObject		m_VS;
	public GameObject		m_AllStar;
	public UILabel			m_AllWinTeam;	
	
	/// <summary>
	/// Hides every part of the cell except m_Group and m_AllWinTeam, which ShowAllStar controls
	/// separately.
	/// </summary>
	public void InitDay()
	{
		m_Date.gameObject.SetActive(false);
		m_Today.gameObject.SetActive(false);
		m_Player.gameObject.SetActive(false);
		m_Logo.gameObject.SetActive(false);
		m_Home.gameObject.SetActive(false);
		m_Result.gameObject.SetActive(false);
		m_Score.gameObject.SetActive(false);
		m_VS.SetActive(false);	
		
		m_AllStar.SetActive(false);
	}
	
	/// <summary>
	/// Shows the all-star marker; the winning league label is shown only when bAllStarResult is
	/// true, and its text is picked from the league data's AL-win flag.
	/// </summary>
	public void ShowAllStar(bool bAllStarResult)
	{
		m_AllStar.SetActive(true);
		
		if( bAllStarResult )
		{
			m_AllWinTeam.gameObject.SetActive(true);
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_AllStar_ALWin )
			m_AllWinTeam.text = "[72B7F8]AL";
			else
			m_AllWinTeam.text = "[C90101]NL";
		}
		else
		{
			m_AllWinTeam.gameObject.SetActive(false);
		}
	}
}

public class LeagueScheduleSceneManager : MonoBehaviourExtend
{
	private LeagueScheduleSceneUI		m_SceneUI; 
	/// <summary>
	/// Guards Initialize so a second call does nothing.
	/// </summary>
	private bool              			m_bInitialize;
	
	private s_LevelManager              LEVEL_MANAGER;
	
	/// <summary>
	/// Lower bound for month paging; set to 3 only in the regular-season branch of Initialize.
	/// </summary>
	private int							m_startMonth;
	/// <summary>
	/// Month currently drawn; starts at the league's current month and is moved by the month
	/// buttons.
	/// </summary>
	private int							m_dpMonth;
	
	/// <summary>
	/// True once the GP rank list has been built, so later presses reuse it instead of rebuilding.
	/// </summary>
	private bool						m_MVPPageLoad;
	/// <summary>
	/// True while the rank page is open; OnBackButton checks it first.
	/// </summary>
	private bool						m_MVPPage;
	
	public override int GetClassType()
	{ 
		return (int)(CLASS_TYPE.CT_SCENE_MANAGER_SCHEDULE);
	}
	
		
	private void Start()
	{
		Initialize();
	}
	
	public override void Destroy()
	{
		GlobalData.SetGameManager(null);
	}
	
	public override void SceneChangeSetting()
	{
	}
	
	private void Initialize()
	{
		// The flag is set before any work, so a failed UI initialization is not retried.
		if (m_bInitialize) return;
		m_bInitialize = true;
		
		GameObject lmGO = GameObject.Find("LevelManager");
		if(lmGO != null)
		{
			LEVEL_MANAGER = lmGO.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene( GameScene.LeagueScheduleScene );
		}
		
		// The level manager is registered even if the "LevelManager" object was not found.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
		
		m_SceneUI = new LeagueScheduleSceneUI();
		if( m_SceneUI.Initialize(this, null) == false )
		{
			Debug.LogError(" LeagueScheduleSceneManager Initialize Failed!! ");
			return;
		}
		
		// The cache is built here and destroyed in OnDisable, so schedule lookups are only made
		// while the scene is enabled.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.CreateLeagueCacheManager();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.BuildCache( LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE );
		
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason == true)
		{
			m_SceneUI.SetPostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo);	
		}
		else
		{
			// The calendar's first pageable month, with the current league month as the first page
			// shown.
			m_startMonth = 3;
			m_dpMonth = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month;
			
			DisplayMonthSchedule();
			
			TeamResult result = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
			
			m_SceneUI.SetRound(Utility.GetLeagueString());
			m_SceneUI.SetLeagueRecord(result.m_CurrDivisionRank, result._WIN, result._LOSE);
		}
	
		// Adds 1 on entry; OnDisable adds 0 to the same record type.
		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUE_SCHEDULE, 1, true);
		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_INTERFACE, E_FLURRY_KEY.eFK_ENTER_MODE, "시즌 일정");
	}
	
	private void OnDisable()
	{
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.DestroyLeagueCacheManager();
		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUE_SCHEDULE, 0, true);
	}	
		 
	private void DisplayMonthSchedule()
	{
		m_SceneUI.ClearScheduleMatchList();
		bool _sch = false;
		
		m_SceneUI.SetMonth(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason, m_dpMonth);
		
		// Week is the calendar row index; it grows on each Sunday except day 1. Example: a month
		// beginning on a Tuesday keeps days 1 to 5 in row 0 and puts Sunday the 6th in row 1.
		int week = 0;
		// The date is built with a fixed year of 2014, so weekday placement follows that year's
		// calendar.
		DateTime initDate = new DateTime(2014, m_dpMonth, 1);
			
		while(true)
		{
			_sch = false;
			
			if(initDate.Day != 1 && ((int)initDate.DayOfWeek) == 0)
				week++;		
							
			if(LEVEL_MANAGER.m_GameDataStorage.IsSchedule((byte)initDate.Month, (byte)initDate.Day))
			{
				// Indexing by m_dpMonth and by initDate.Month gives the same month here, since the
				// loop stops as soon as the date leaves m_dpMonth.
				if(LEVEL_MANAGER.m_GameDataStorage.m_MonthScheduleInfo[(byte)m_dpMonth].m_DailyScheduleInfo[(byte)initDate.Day].m_MyMatch)
				{
					foreach(TeamRoundInfo each in LEVEL_MANAGER.m_GameDataStorage.m_MonthScheduleInfo[(byte)initDate.Month].m_DailyScheduleInfo[(byte)initDate.Day].m_TeamRoundInfo)
					{
						// Only the first round involving the player's team is drawn for the day.
						if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == each.m_homeTeam || LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID  == each.m_awayTeam)
						{
							m_SceneUI.AddScheduleMatch(week, (int)initDate.DayOfWeek, (byte)initDate.Month, (byte)initDate.Day, 
						                           true, each.m_result, each.m_homeTeam, 
						                           each.m_awayTeam,  each.m_homeTeamScore, each.m_awayTeamScore);
							_sch = true;
							break;
						}
					}
				}
			}
			
			// Days without the player's match still get a cell so the grid has no gaps.
			if(_sch == false)
			{
				m_SceneUI.AddScheduleMatch(week, (int)initDate.DayOfWeek, (byte)initDate.Month, (byte)initDate.Day, 
			                           false, false, 0, 
			                           0,  0, 0);
			}
			
			initDate = initDate.AddDays(1);
			
			// AddDays rolls into the next month after the last day, which ends the loop.
			if(m_dpMonth != initDate.Month)
				break;
		}
		
		// Passes the last row index, not a row count: a month ending in row 4 passes 4.
		m_SceneUI.SetWeekCount(week);
	}
	
	private void DisplaySemiPlayOffSchedule()
	{
	}
	
	#region InputEvent Manager
	/// <summary>
	/// when catch RJoystick input function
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

	#endregion
	#region
	public void OnPrevMonthButton()
	{
		// Decrements first, then clamps back to m_startMonth and returns without redrawing when
		// the lower bound is passed.
		m_dpMonth = m_dpMonth - 1;
		if (m_dpMonth < m_startMonth)
		{
			m_dpMonth = m_startMonth;
			return;
		}
		
		DisplayMonthSchedule();
	}
	
	public void OnNextMonthButton()
	{	
		m_dpMonth = m_dpMonth + 1;
		// Same clamp at the upper end, against GlobalData.g_LastMonth.
		if (m_dpMonth > GlobalData.g_LastMonth)
		{
			m_dpMonth = GlobalData.g_LastMonth;
			return;
		}
		
		DisplayMonthSchedule();
	}
	
	public void OnSelectMatch(byte day)
	{
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason == false)
		{
			// Day 0 is ignored; the popup lists games where either team is in the player's league
			// division and opens only when at least one matched.
			if(day == 0)
				return;
			
			m_SceneUI.ClearOtherTeamMatchList();
			int count = 0;
			
			if(LEVEL_MANAGER.m_GameDataStorage.IsSchedule((byte)m_dpMonth, day))
			{		
				foreach(TeamRoundInfo each in LEVEL_MANAGER.m_GameDataStorage.m_MonthScheduleInfo[(byte)m_dpMonth].m_DailyScheduleInfo[day].m_TeamRoundInfo)
				{
					if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division == Utility.GetDivision(each.m_homeTeam) ||
							LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division == Utility.GetDivision(each.m_awayTeam))
					{
							m_SceneUI.AddOtherTeamMatchList(each.m_result, each.m_homeTeam, each.m_awayTeam, 
					   	 	  each.m_homeTeamScore, each.m_awayTeamScore, 0, 0);  
							count++;
					}
				}
				
				if(count > 0)
				{
					m_SceneUI.ShowOtherTeamMatchInfoPopup(true);
					m_SceneUI.RepositionMatchList();
				}
			}
		}
	}
	
	public void OnSelectMatch(GameObject go)
	{
		// The day number is read from the parameter of the cell's "Today" sprite; unlike the byte
		// overload, the day-0 check comes before the post-season check.
		byte day = (byte)go.transform.FindChild("Today").GetComponent<UISprite>().parameter;
		if(day == 0)
			return;
		
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason == false)
		{
			m_SceneUI.ClearOtherTeamMatchList();
			int count = 0;
			
			if(LEVEL_MANAGER.m_GameDataStorage.IsSchedule((byte)m_dpMonth, day))
			{
				foreach(TeamRoundInfo each in LEVEL_MANAGER.m_GameDataStorage.m_MonthScheduleInfo[(byte)m_dpMonth].m_DailyScheduleInfo[day].m_TeamRoundInfo)
				{
					if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division == Utility.GetDivision(each.m_homeTeam) ||
							LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Division == Utility.GetDivision(each.m_awayTeam))
					{
							m_SceneUI.AddOtherTeamMatchList(each.m_result, each.m_homeTeam, each.m_awayTeam, 
					   	 	  each.m_homeTeamScore, each.m_awayTeamScore, 0, 0);  
							count++;
					}
				}
				
				if(count > 0)
				{
					m_SceneUI.ShowOtherTeamMatchInfoPopup(true);
					m_SceneUI.RepositionMatchList();	
				}
			}
		}
	}
	
	public bool OnGPRankButton()
	{
		if( m_MVPPageLoad == false )
		{
			List<PlayerCard> perSeasonPlayerInfo = null;
			
			GlobalData.GetLevelManager().m_GameRankManager.MonthGPRankComparer(out perSeasonPlayerInfo);
		
			// Returns false with both page flags unchanged, so an empty list leaves the schedule
			// view in place.
			if( perSeasonPlayerInfo.Count == 0 )
				return false;
			
			m_SceneUI.ClearRankData();
			
			string _position;
			// Takes at most the first 30 entries; pitchers are labelled by sub position, other
			// players by main position.
			for(int i = 0;  i < 30 && i < perSeasonPlayerInfo.Count;  ++i)
			{
				BPlayerCardBaseInfo _cardInfo = new BPlayerCardBaseInfo();
				_cardInfo.initialize( perSeasonPlayerInfo[i].GetCardID() );
				
				if(_cardInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					_position = Utility.GetCardPositionCompactName((int) _cardInfo.GetSubPosition());
				else
					_position = Utility.GetCardPositionCompactName((int) _cardInfo.GetMainPosition());
				
				
				m_SceneUI.AddPlayerRank( i, (i + 1), (int)_cardInfo.GetGrade(), _cardInfo.GetYear(), _cardInfo.GetName(), perSeasonPlayerInfo[i].GetTeamID(),
				                        _position, perSeasonPlayerInfo[i].GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT),
				                        perSeasonPlayerInfo[i].GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT), 0);
			}
			
			// The first entry of the list is shown as the MVP.
			m_SceneUI.SetMVPInfo( perSeasonPlayerInfo[0] );
		}
		
		m_SceneUI.RepositionPlayerRankList();
		m_MVPPageLoad = true;
		m_MVPPage = true;
		
		return true;
	}
	
	#endregion
	
	public override bool OnBackButton()
	{
		// Closes the rank page first, then the match popup, returning false for each; only when
		// neither is open does it push the single-play menu and return true.
		if(m_MVPPage)
		{
			m_SceneUI.OnBackSchedule(); 
			m_MVPPage = false;
			return false;
		}
		
		if(m_SceneUI.IsActiveMatchInfoPopup() == true)
		{
			m_SceneUI.ShowOtherTeamMatchInfoPopup(false);
			return false;
		}
		
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
		return true;
	}
	
	public override bool OnExitButton()
	{
		return false;
	}
	
	public override bool OnProgressButton()
	{
		return false;
	}
	
	
	void OnGUI()
	{
		Utility.OnGUI();
	}
}

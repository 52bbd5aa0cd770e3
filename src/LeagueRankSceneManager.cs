/*
 * Drives the league ranking screen: it fills a LeagueRankSceneUI with team standings, by division
 * or wildcard, or with batter and pitcher stat leaderboards. Start runs Initialize once, which
 * wires up the level manager, builds the league rank cache, sorts team standings and opens the
 * division tab. Tab, page and stat buttons update the shared fields m_rankTab, m_rankPage,
 * m_batterRank, m_pitcherRank and m_myPlayerRank. They then rerun one sort method, which clears
 * the UI rows, takes a sorted list from the rank manager and adds rows with a running row index.
 * OnDisable destroys the cache that Initialize created.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueRankSceneManager : MonoBehaviourExtend
{
	private LeagueRankSceneUI		m_SceneUI							= null;
	private bool					m_bInitialize						= false;
	private s_LevelManager			LEVEL_MANAGER						= null;
	private RANK_TAB				m_rankTab;
	/// <summary>
	/// Leaderboard column page, 1 or 2. It picks the Page1 or Page2 row adders and decides which
	/// stat each record button sorts by. Only OnNextButton and OnPrevButton change it between
	/// pages, and entering the batter or pitcher tab resets it to 1.
	/// </summary>
	private byte					m_rankPage							= 1;
	/// <summary>
	/// When true, the batter and pitcher tabs show only the own team's players. Every tab switch
	/// clears it.
	/// </summary>
	private bool					m_myPlayerRank						= false;

	private LEAGUE_DIVISION			m_SelectRank;

	/// <summary>
	/// Last stat sorted on each leaderboard, kept so that page changes can rerun the same sort.
	/// </summary>
	private BATTER_RANK_TYPE		m_batterRank						= BATTER_RANK_TYPE.eBRT_AVG;
	private PITCHER_RANK_TYPE		m_pitcherRank						= PITCHER_RANK_TYPE.ePRT_ERA;

	void Start()
	{
		Initialize();
	}
		
	/// <summary>
	/// Releases the league cache that Initialize created, each time the component is disabled.
	/// </summary>
	void OnDisable()
	{
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.DestroyLeagueCacheManager();
	}

	public override int GetClassType()
	{
		return ( int )CLASS_TYPE.CT_LEAGUE_RANK_SCENE_MGR;
	}

	public override void SceneChangeSetting()
	{}
	
	public override void Destroy() 
	{}

	private void Initialize()
	{
		// Guards against building the scene twice. The flag is set before any work, so a failed UI
		// setup is not retried.
		if( m_bInitialize ) return;
		m_bInitialize						= true;
		GameObject go						= GameObject.Find( "LevelManager" );
		if( go )
		{
			LEVEL_MANAGER					= go.GetComponent< s_LevelManager >();
			LEVEL_MANAGER.SetCurrentScene( GameScene.LeagueRankScene );
		}
		
		GlobalData.SetLevelManager( LEVEL_MANAGER );
		GlobalData.SetGameManager( this );
		
		m_SceneUI							= new LeagueRankSceneUI();
		// If the UI fails to initialize, setup stops here: no cache is built and no tab opens.
		if( !m_SceneUI.Initialize( this, null ) )
		{
			Debug.LogError( " LeagueRankSceneManager Initialize Failed!! " );
			return;
		}
		
		// The cache manager must exist before BuildCache fills it for the rank view.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.CreateLeagueCacheManager();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.BuildCache(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK);
		BCommonStringTBL allStr				= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		m_SceneUI.SetAllPlayerButtonText( allStr.GetString( 220150 ) );
		m_SceneUI.SetMyPlayerButtonText( allStr.GetString( 220151 ) );

		// Starting from NONE lets OnTeamRankTabButton pass its same-tab guard and build the
		// division standings.
		m_rankTab								= RANK_TAB.eRT_NONE;

		// The rank manager sorts its team lists first, because the division and wildcard rows
		// below are read from them.
		LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
		OnTeamRankTabButton();

		m_SceneUI.SetPostSeasonTab( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason );

		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.LOOK_LEAGUE_RANKING, 1, true );
		
		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_INTERFACE, E_FLURRY_KEY.eFK_ENTER_MODE, "시즌 랭킹");
	}

	/// <summary>
	/// Rebuilds the standings view as six division blocks, American League then National League,
	/// each in west, central, east order. It then scrolls the list to the top.
	/// </summary>
	private void TeamRankSort()
	{
		//## 창 클리어 ##//
		m_SceneUI.ClearRankData();
		
		AddDivisionRank( LEAGUE_DIVISION.eLD_AL_WEST );
		AddDivisionRank( LEAGUE_DIVISION.eLD_AL_CENTRAL );
		AddDivisionRank( LEAGUE_DIVISION.eLD_AL_EAST );
		AddDivisionRank( LEAGUE_DIVISION.eLD_NL_WEST );
		AddDivisionRank( LEAGUE_DIVISION.eLD_NL_CENTRAL );
		AddDivisionRank( LEAGUE_DIVISION.eLD_NL_EAST );
		//# 맨 위로 스크롤
		m_SceneUI.RepositionTeamRankList();
	}

	/// <summary>
	/// Shows the two wildcard blocks, American then National. When leader is true, each block lists
	/// the division leaders instead of the wildcard table.
	/// </summary>
	private void WildCardRankSort( bool leader )
	{
		//## 창 클리어 ##//
		m_SceneUI.ClearRankData();
		AddWildCardRank( LEAGUE_DIVISION.eLD_AL_WC, leader );
		AddWildCardRank( LEAGUE_DIVISION.eLD_NL_WC, leader );
		
		//# 맨 위로 스크롤
		m_SceneUI.RepositionTeamRankList();
	}

	//# 디비젼 팀 랭킹
	private void AddDivisionRank( LEAGUE_DIVISION division )
	{
		// The constant 0 fills the draw column, so every row shows zero draws. point is the row
		// index within this block and starts at 0.
		const int win = 0;
		int point = 0;

		//## 디비젼 타이틀 ##//
		m_SceneUI.SetTeamRankTitle( division );

		//# 팀 순서
		List< TeamResult > teams = LEVEL_MANAGER.m_GameRankManager.GetDivisionRank( division );

		// A null list leaves only the division title on screen.
		if( teams != null )
		{
			foreach( TeamResult i in teams )
			{
				// Games played is wins plus losses; for example, 90 wins and 72 losses give 162.
				// The two false flags mark a division row that is not a leader row.
				m_SceneUI.SetTeamRankData( point,								/*# Point		*/
										   i.m_CurrDivisionRank,				/*# Rank		*/
										   i.m_teamUID,							/*# Team		*/
										   i._WIN+i._LOSE,						/*# PA		*/
										   i._WIN,								/*# WIN		*/
										   win,									/*# DRAW		*/
										   i._LOSE,								/*# LOSS		*/
										   i.m_Avg,								/*# AVG		*/
										   i.m_DivisionGameBehind,				/*# GB		*/
										   i.m_Successive,						/*# STRK		*/
										   false,
										   false );
				++point;
			}
		}
	}

	//# 와일드카드 팀 랭킹
	private void AddWildCardRank( LEAGUE_DIVISION division, bool leader )
	{
		const int win = 0;
		int point = 0;
		
		//## 디비젼 타이틀 ##//
		m_SceneUI.SetTeamRankTitle( division );
		
		//# 팀 순서
		List< TeamResult > teams = null;

		// Leader mode builds a three-row list from index 0 of each division list, in west,
		// central, east order. Otherwise the league's wildcard list is used as it is. Any other
		// division leaves teams null, so only the title is set.
		switch( division )
		{
		case LEAGUE_DIVISION.eLD_NL_WC:
		{
			if( leader )
			{
				teams = new List< TeamResult >();

				teams.Add( LEVEL_MANAGER.m_GameRankManager.m_NLW[0] );
				teams.Add( LEVEL_MANAGER.m_GameRankManager.m_NLC[0] );
				teams.Add( LEVEL_MANAGER.m_GameRankManager.m_NLE[0] );
			}
			else
			{
				teams = LEVEL_MANAGER.m_GameRankManager.m_NLWC;
			}
		}
		break;

		case LEAGUE_DIVISION.eLD_AL_WC:
		{
			if( leader )
			{
				teams = new List< TeamResult >();
				
				teams.Add( LEVEL_MANAGER.m_GameRankManager.m_ALW[0] );
				teams.Add( LEVEL_MANAGER.m_GameRankManager.m_ALC[0] );
				teams.Add( LEVEL_MANAGER.m_GameRankManager.m_ALE[0] );
			}
			else
			{
				teams = LEVEL_MANAGER.m_GameRankManager.m_ALWC;
			}
		}
		break;
		}
		
		if( teams != null )
		{
			foreach( TeamResult i in teams )
			{
				// Wildcard rows show the wildcard rank and games behind instead of the division
				// values. The true flag marks the row as wildcard, and leader is passed through.
				m_SceneUI.SetTeamRankData( point,								/*# Point		*/
				                          i.m_WildCardRank,						/*# Rank		*/
				                          i.m_teamUID,							/*# Team		*/
				                          i._WIN+i._LOSE,						/*# PA		*/
				                          i._WIN,								/*# WIN		*/
				                          win,									/*# DRAW		*/
				                          i._LOSE,								/*# LOSS		*/
				                          i.m_Avg,								/*# AVG		*/
				                          i.m_WildCardGameBehind,				/*# GB		*/
				                          i.m_Successive,						/*# STRK		*/
				                          true,
				                          leader );
				++point;
			}
		}
	}

	#region GameScene virtual Method related
	public override void RJoystickOnPress( RJoyStick stick )
	{}
	
	public override void RJoyStickOnRelease( RJoyStick stick )
	{}
	
	public override void RJoyStickOnChange( RJoyStick stick )
	{}
	
	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo )
	{}
	
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
	{}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{}

	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
	{}
	
	/// <summary>
	/// Back pushes the single-play menu scene and reports the press as handled. Exit and progress
	/// report the press as unhandled.
	/// </summary>
	public override bool OnBackButton()
	{
		GlobalData.GetLevelManager().PushScene( GameScene.SinglePlayMenuScene, false );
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
#endregion

	/// <summary>
	/// Toggles own-team mode. On the batter or pitcher tab it reruns the sort on the current page
	/// with the default stat, AVG or ERA, replacing any stat chosen before. On the team tabs only
	/// the flag and the button change.
	/// </summary>
	public void OnMyTeamRankButton()
	{
		if( !m_myPlayerRank )
		{
			m_myPlayerRank = true;
			
			switch( m_rankTab )
			{
			case RANK_TAB.eRT_BATTER:
			{
				SortMyBatterRank( BATTER_RANK_TYPE.eBRT_AVG );
			}
			break;

			case RANK_TAB.eRT_PITCHER:
			{
				SortMyPitcherRank( PITCHER_RANK_TYPE.ePRT_ERA );
			}
			break;
			}
		}
		else
		{
			m_myPlayerRank = false;
			
			switch( m_rankTab )
			{
			case RANK_TAB.eRT_BATTER:
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_AVG );
			}
			break;
				
			case RANK_TAB.eRT_PITCHER:
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_ERA );
			}
			break;
			}
		}

		m_SceneUI.SetMyPlayerButton();
	}

	private void SortMyBatterRank( BATTER_RANK_TYPE type )
	{
		m_batterRank						= type;

		int point							= 0;

		uint teamUid						= GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;

		m_SceneUI.SetFocusTitleButton( (int)m_batterRank, m_rankPage );

		List< PlayerCard> cards				= null;
		// Passing false makes the rank manager return the full league order, so the label i+1 is
		// the league-wide position. For example, own players at sorted positions 3 and 8 become
		// rows 0 and 1, labelled 3 and 8.
		GlobalData.GetLevelManager().m_GameRankManager.AllBatterRankComparer( type, false, out cards );


		m_SceneUI.ClearRankData();

		// Own-team rows are not capped at 100, and point advances only for own-team rows, so
		// they are listed one after another.
		for(int i = 0; i < cards.Count; ++i)
		{
			if(cards[i].GetTeamID() == teamUid)
			{
				if(m_rankPage == 1)
					m_SceneUI.AddBatterRankPage1( point, i+1, cards[i] );
				else
					m_SceneUI.AddBatterRankPage2( point, i+1, cards[i] );
				++point;
			}
		}

		m_SceneUI.RepositionPlayerRankList();
	}

	/// <summary>
	/// Pitcher twin of SortMyBatterRank. The rank label is the league-wide position, rows are
	/// numbered only over own-team players, and there is no 100-row cap.
	/// </summary>
	private void SortMyPitcherRank( PITCHER_RANK_TYPE type )
	{
		m_pitcherRank						= type;
		
		int point							= 0;
		
		uint teamUid						= GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		
		m_SceneUI.SetFocusTitleButton( (int)m_pitcherRank, m_rankPage );
		
		List< PlayerCard> cards				= null;
		GlobalData.GetLevelManager().m_GameRankManager.AllPitcherRankComparer( type, false, out cards );
		
		m_SceneUI.ClearRankData();
		
		for(int i = 0; i < cards.Count; ++i)
		{
			if(cards[i].GetTeamID() == teamUid)
			{
				if(m_rankPage == 1)
					m_SceneUI.AddPitcherRankPage1( point, i+1, cards[i] );
				else
					m_SceneUI.AddPitcherRankPage2( point, i+1, cards[i] );
				++point;
			}
		}
		
		m_SceneUI.RepositionPlayerRankList();
	}
		
	private void SortBatterRank( BATTER_RANK_TYPE type )
	{
		m_batterRank						= type;

		int period							= 1;
		int point							= 0;
		
		// Title focus is set from the stat's enum value and the current page.
		m_SceneUI.SetFocusTitleButton( (int)m_batterRank, m_rankPage );

		List< PlayerCard> cards				= null;
		// The rank manager receives m_myPlayerRank, so in own-team mode the list it returns
		// decides which players appear.
		GlobalData.GetLevelManager().m_GameRankManager.AllBatterRankComparer( type, m_myPlayerRank, out cards );

		//# 창 클리어 ##//
		m_SceneUI.ClearRankData();

		// Shows at most the first 100 cards. period is the displayed rank and always equals point
		// + 1, so ranks count from 1 over whatever list was returned.
		for( int i = 0; (i < cards.Count) && ( i < 100 ); ++i )
		{
			if( m_rankPage == 1 )
			{
				m_SceneUI.AddBatterRankPage1( point, period, cards[i] );
			}
			else
			{
				m_SceneUI.AddBatterRankPage2( point, period, cards[i] );
			}

			++point;
			++period;
		}

		m_SceneUI.RepositionPlayerRankList();
	}
	
	/// <summary>
	/// Same flow as SortBatterRank, but for pitcher stats, and with the same 100-row cap.
	/// </summary>
	private void SortPitcherRank( PITCHER_RANK_TYPE type )
	{
		m_pitcherRank						= type;
		
		int period							= 1;

		m_SceneUI.SetFocusTitleButton( (int)m_pitcherRank, m_rankPage );

		List< PlayerCard> cards				= null;
		GlobalData.GetLevelManager().m_GameRankManager.AllPitcherRankComparer( type, m_myPlayerRank, out cards );

		//# 창 클리어 ##//
		m_SceneUI.ClearRankData();

		int point							= 0;

		for( int i = 0; (i < cards.Count) && ( i < 100 ); ++i )
		{
			if( m_rankPage == 1 )
			{
				m_SceneUI.AddPitcherRankPage1( point, period, cards[i] );
			}
			else
			{
				m_SceneUI.AddPitcherRankPage2( point, period, cards[i] );
			}
			
			++point;
			++period;
		}

		//# 맨 위로 스크롤
		m_SceneUI.RepositionPlayerRankList();
	}

	//##### Tab Grid
	private void OnTeamRankTabButton()
	{
		// Pressing the tab that is already shown does nothing. Switching tabs resets own-team mode
		// before the standings are built.
		if( m_rankTab != RANK_TAB.eRT_DIVISION )
		{
			m_myPlayerRank = false;
			m_rankTab						= RANK_TAB.eRT_DIVISION;

			m_SceneUI.SetTeamRankPage();

			TeamRankSort();

			m_SceneUI.SetSelectTab( m_rankTab );
		}
	}

	private void OnWildCardRankTabButton()
	{
		if( m_rankTab != RANK_TAB.eRT_WILDCARD )
		{
			m_myPlayerRank = false;
			m_rankTab						= RANK_TAB.eRT_WILDCARD;
			
			m_SceneUI.SetTeamRankPage();
			
			WildCardRankSort( false );

			m_SceneUI.SetSelectTab( m_rankTab );
		}
	}

	private void OnBatterRankTabButton()
	{
		if( m_rankTab != RANK_TAB.eRT_BATTER )
		{
			m_myPlayerRank = false;
			m_rankTab						= RANK_TAB.eRT_BATTER;

			// A newly opened leaderboard tab always starts on page 1 with its default stat.
			m_rankPage						= 1;

			SortBatterRank( BATTER_RANK_TYPE.eBRT_AVG );

			m_SceneUI.SetSelectTab( m_rankTab );
		}
	}

	private void OnPitcherRankTabButton()
	{
		if( m_rankTab != RANK_TAB.eRT_PITCHER )
		{
			m_myPlayerRank = false;
			m_rankTab						= RANK_TAB.eRT_PITCHER;

			m_rankPage						= 1;

			SortPitcherRank( PITCHER_RANK_TYPE.ePRT_ERA );

			m_SceneUI.SetSelectTab( m_rankTab );
		}
	}

	/// <summary>
	/// Rebuilds the wildcard view with division leaders. m_rankTab is left unchanged.
	/// </summary>
	private void OnDivisionLeadersButton()
	{
		WildCardRankSort( true );
	}

	/// <summary>
	/// Rebuilds the wildcard view from the wildcard tables, as the wildcard tab does on entry.
	/// </summary>
	private void OnTopTwoButton()
	{
		WildCardRankSort( false );
	}

	/// <summary>
	/// Acts only from page 1. The page is set to 2 before sorting so that the sort picks the Page2
	/// row adders. The same stat is then re-sorted in the current mode.
	/// </summary>
	public void OnNextButton()
	{
		if( m_rankPage == 1 )
		{
			m_rankPage						= 2;

			if( m_rankTab == RANK_TAB.eRT_BATTER )
			{
				float scroll = m_SceneUI.GetScrollPosition();

				if( !m_myPlayerRank )
				{
					SortBatterRank( m_batterRank );
				}
				else
				{
					SortMyBatterRank( m_batterRank );
				}
				
				m_SceneUI.SetBatterRecordTitle( false );

				// When the kept stat's enum value is below 7 (below 10 for pitchers), all title
				// buttons are unfocused after the sort has focused one.
				if( ( (int)m_batterRank ) < 7 )
				{
					m_SceneUI.SetAllOutFocusTitleButton();
				}
			}
			else if( m_rankTab == RANK_TAB.eRT_PITCHER )
			{
				float scroll = m_SceneUI.GetScrollPosition();

				if( !m_myPlayerRank )
				{
					SortPitcherRank( m_pitcherRank );
				}
				else
				{
					SortMyPitcherRank( m_pitcherRank );
				}
				
				m_SceneUI.SetPitcherRecordTitle( false );

				if( ( (int)m_pitcherRank ) < 10 )
				{
					m_SceneUI.SetAllOutFocusTitleButton();
				}
			}
		}
	}

	/// <summary>
	/// Mirror of OnNextButton, moving from page 2 to page 1 and restoring the first set of record
	/// titles. Focus is left as the sort set it.
	/// </summary>
	public void OnPrevButton()
	{
		if( m_rankPage == 2 )
		{
			m_rankPage						= 1;

			if( m_rankTab == RANK_TAB.eRT_BATTER )
			{
				if( !m_myPlayerRank )
				{
					SortBatterRank( m_batterRank );
				}
				else
				{
					SortMyBatterRank( m_batterRank );
				}
				
				m_SceneUI.SetBatterRecordTitle( true );
			}
			else if( m_rankTab == RANK_TAB.eRT_PITCHER )
			{
				if( !m_myPlayerRank )
				{
					SortPitcherRank( m_pitcherRank );
				}
				else
				{
					SortMyPitcherRank( m_pitcherRank );
				}
				
				m_SceneUI.SetPitcherRecordTitle( true );
			}
		}
	}

	//### BATTER RECORD 1 ####//
	private void OnBatterRecord1Button()
	{
		// Each record button maps the current tab and page to a stat; the team tabs are ignored.
		// Button 1 does nothing on page 1 for either leaderboard. These buttons always call
		// SortBatterRank or SortPitcherRank, which pass m_myPlayerRank to the rank manager.
		if( m_rankTab == RANK_TAB.eRT_BATTER )
		{
			if( m_rankPage == 1 )
			{
			}
			else if( m_rankPage == 2 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_DOUBLE_HIT );
			}
		}
		else if( m_rankTab == RANK_TAB.eRT_PITCHER )
		{
			if( m_rankPage == 1 )
			{
				return;
			}
			else if( m_rankPage == 2 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_SAVE );
			}
		}
	}

	//### BATTER RECORD 2 ####//
	private void OnBatterRecord2Button()
	{
		if( m_rankTab == RANK_TAB.eRT_BATTER )
		{
			if( m_rankPage == 1 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_GAME );
			}
			else if( m_rankPage == 2 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_TRIPLE_HIT );
			}
		}
		else if( m_rankTab == RANK_TAB.eRT_PITCHER )
		{
			if( m_rankPage == 1 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_GAME );
			}
			else if( m_rankPage == 2 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_HOLD );
			}
		}
	}

	//### BATTER RECORD 3 ####//
	private void OnBatterRecord3Button()
	{
		if( m_rankTab == RANK_TAB.eRT_BATTER )
		{
			if( m_rankPage == 1 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_BATS );
			}
			else if( m_rankPage == 2 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_SB );
			}
		}
		else if( m_rankTab == RANK_TAB.eRT_PITCHER )
		{
			if( m_rankPage == 1 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_INNING );
			} 
			else if( m_rankPage == 2 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_SO );
			}
		}
	}

	//### BATTER RECORD 4 ####//
	private void OnBatterRecord4Button()
	{
		// Button 4 on page 1 returns to the default stats: AVG for batters and ERA for pitchers.
		if( m_rankTab == RANK_TAB.eRT_BATTER )
		{
			if( m_rankPage == 1 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_AVG );
			}
			else if( m_rankPage == 2 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_BALLS );
			}
		}
		else if( m_rankTab == RANK_TAB.eRT_PITCHER )
		{
			if( m_rankPage == 1 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_ERA );
			}
			else if( m_rankPage == 2 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_BB );
			}
		}
	}

	//### BATTER RECORD 5 ####//
	private void OnBatterRecord5Button()
	{
		if( m_rankTab == RANK_TAB.eRT_BATTER )
		{
			if( m_rankPage == 1 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_RBI );
			}
			else if( m_rankPage == 2 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_SLG );
			}
		}
		else if( m_rankTab == RANK_TAB.eRT_PITCHER )
		{
			if( m_rankPage == 1 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_WIN );
			}
			else if( m_rankPage == 2 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_RUNS );
			}
		}
	}

	//### BATTER RECORD 6 ####//
	private void OnBatterRecord6Button()
	{
		if( m_rankTab == RANK_TAB.eRT_BATTER )
		{
			if( m_rankPage == 1 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_RUNS );
			}
			else if( m_rankPage == 2 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_OBP );
			}
		}
		else if( m_rankTab == RANK_TAB.eRT_PITCHER )
		{
			if( m_rankPage == 1 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_LOSE );
			}
			else if( m_rankPage == 2 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_QS );
			}
		}
	}

	//### BATTER RECORD 7 ####//
	private void OnBatterRecord7Button()
	{
		if( m_rankTab == RANK_TAB.eRT_BATTER )
		{
			if( m_rankPage == 1 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_HR );
			}
			else if( m_rankPage == 2 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_OPS );
			}
		}
		else if( m_rankTab == RANK_TAB.eRT_PITCHER )
		{
			if( m_rankPage == 1 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_CG );
			}
			else if( m_rankPage == 2 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_WHIP );
			}
		}
	}

	//### BATTER RECORD 8 ####//
	private void OnBatterRecord8Button()
	{
		if( m_rankTab == RANK_TAB.eRT_BATTER )
		{
			if( m_rankPage == 1 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_HIT );
			}
			else if( m_rankPage == 2 )
			{
				SortBatterRank( BATTER_RANK_TYPE.eBRT_S_GP );
			}
		}
		else if( m_rankTab == RANK_TAB.eRT_PITCHER )
		{
			if( m_rankPage == 1 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_SHO );
			}
			else if( m_rankPage == 2 )
			{
				SortPitcherRank( PITCHER_RANK_TYPE.ePRT_S_GP );
			}
		}
	}


	public bool GetMyPlayerRank()
	{
		return m_myPlayerRank;
	}

	/// <summary>
	/// Forwards every Unity GUI pass to Utility.OnGUI.
	/// </summary>
	void OnGUI()
	{
		Utility.OnGUI();
	}
}

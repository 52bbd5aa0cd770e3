using UnityEngine;

public class LeagueResultSceneUI : SceneUI
{
	private LeagueResultSceneManager     m_Manager;
	
	private PostSeasonMatchListUI        m_PSMatchList;
	private LeagueAwardMenuUI            m_AwardMenu;     // Award Menu
	private LeagueAwardOnePlayerUI       m_AwardPlayerOne;// Award Content One Player : MVP, WMMVP, ASGMVP
	private LeagueAwardTwoPlayerUI       m_AwardPlayerTwo;// Award Content Two Player : Cy.Young, HA, RM
	private LeagueAwardBestPlayerUI      m_AwardPlayerBset;// Award Content Best Player Position
	private LeagueTeamResultUI           m_TeamResult;    // My Team Result;
	private LeagueAwardSeasonSelectUI    m_LeagueHistory; // League History;
	private LeagueEndUI                  m_LeagueEnd;     // League End;
	
	private GameObject                   m_RightBtn;      //Right Btn
	private GameObject                   m_LeftBtn;       //Left Btn
	
	private UILabel                      m_TipString;     // Tip String
	
	private BCommonStringTBL             m_CommonSringTBL;// Common String TBL;

	public override int GetClassType(){ return (int)(CLASS_TYPE.CT_SCENE_UI);}
	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		// The manager is cast with "as", so a manager of another type leaves m_Manager null and
		// only fails later, when the award, league-end or button handlers use it.
		m_Manager = manager as LeagueResultSceneManager;
		m_CommonSringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		AttachUI();
		return true;
	}
	
	public override void Destroy()
	{
	}
	
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return true;
	}
	
	public override void Update()
	{
	}
	
	private void AttachUI()
	{
		// These objects are looked up by name in the loaded scene, so renaming them in the scene
		// breaks this screen with a null reference here or at the button wiring below.
		m_RightBtn = GameObject.Find("BMG_RightBtn");
		m_LeftBtn = GameObject.Find ("BMG_LeftBtn");
		m_TipString = GameObject.Find ("BMG_TipString").GetComponent<UILabel>();
		
		int Season = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason;
		
		// Post Season
		m_PSMatchList = new PostSeasonMatchListUI();
		m_PSMatchList.AttachUI();
		
		// Award Menu
		m_AwardMenu = new LeagueAwardMenuUI();
		m_AwardMenu.AttachUI();
		// The season number always gets an "st" suffix, so season 2 shows as "2st". Only the
		// number is formatted, not the ordinal.
		string strTitle = string.Format ("{0} {1}st {2}", m_CommonSringTBL.GetString(1012002), Season, m_CommonSringTBL.GetString(1012003));
		m_AwardMenu.SetTitle( strTitle );
				
		// AWard Contents One Player
		m_AwardPlayerOne = new LeagueAwardOnePlayerUI();
		m_AwardPlayerOne.AttachUI();
		m_AwardPlayerOne.SetTitle( m_CommonSringTBL.GetString(1012003) );
		
		// Awrad Contents Two Player
		m_AwardPlayerTwo = new LeagueAwardTwoPlayerUI();
		m_AwardPlayerTwo.AttachUI();
		m_AwardPlayerTwo.SetTitle( m_CommonSringTBL.GetString(1012003) );
		
		// Award Contents Best Player And Assit
		m_AwardPlayerBset = new LeagueAwardBestPlayerUI();
		// Unlike the other award pages, the best-player page and the league-end page take the
		// manager, because their own input goes back to it.
		m_AwardPlayerBset.AttachUI( m_Manager );
		m_AwardPlayerBset.SetTitle( m_CommonSringTBL.GetString(1012003) );
		
		// My Team Result
		m_TeamResult = new LeagueTeamResultUI();
		m_TeamResult.AttachUI();
		strTitle = string.Format ("{0} {1}st {2}", m_CommonSringTBL.GetString(1012002), Season, m_CommonSringTBL.GetString(1012004));
		m_TeamResult.SetTitle( strTitle );
		
		// League History
		m_LeagueHistory = new LeagueAwardSeasonSelectUI();
		m_LeagueHistory.Initialize();
		m_LeagueHistory.SetTitleText( m_CommonSringTBL.GetString(1012022) );
		// History here only shows the current data, so its season selector is turned off.
		m_LeagueHistory.SetEnabledSelect(false);
		
		// League End
		m_LeagueEnd = new LeagueEndUI();
		m_LeagueEnd.AttachUI(m_Manager);
		m_LeagueEnd.SetTitle( m_CommonSringTBL.GetString(1012023) );
		
		// Set Page
		GameObject.Find("BMG_RightBtn").GetComponent<UIImageButton>().onClick = OnProgressButton;
		GameObject.Find("BMG_LeftBtn" ).GetComponent<UIImageButton>().onClick = OnBackButton;
	}
	
	/// <summary>
	/// Sets the page.
	/// </summary>
	/// <param name="page">Page.</param>
	public void SetPage(eLEAGUE_RESULT_PAGE page)
	{
		// Every group is shown or hidden on each call, so exactly one page is visible at a time. A
		// page value with no case below still hides all groups and leaves the buttons as they
		// were.
		m_PSMatchList.SetShowGroup( page == eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON );
		m_AwardMenu.SetShowGroup( page == eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU );
		m_AwardPlayerOne.SetShowGroup( page == eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER );
		m_AwardPlayerTwo.SetShowGroup( page == eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER );
		m_AwardPlayerBset.SetShowGroup( page == eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER );
		m_TeamResult.SetShowGroup( page == eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT );
		m_LeagueHistory.SetShowGroup( page == eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY );
		m_LeagueEnd.SetShowGroup( page == eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_END );

		switch(page)
		{
			// PostSeason 
			case eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON:
			{				
				m_LeftBtn.SetActive(false);
				m_RightBtn.SetActive(true);
				m_TipString.gameObject.SetActive(false);
			}
			break;
			// Award Menu 
			case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU:
			{				
				m_LeftBtn.SetActive(true);
				m_RightBtn.SetActive(true);
				m_TipString.gameObject.SetActive(true);
				m_TipString.text =  m_CommonSringTBL.GetString(1012013);
			}
			break;
			// Award Contents
			case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER:
			case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER:
			case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER:
			{				
				m_LeftBtn.SetActive(true);
				m_RightBtn.SetActive(false);	
				m_TipString.gameObject.SetActive(false);
			}
			break;
			// My Team Result, League History
			case eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT:
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY:
			{
				m_LeftBtn.SetActive(true);
				m_RightBtn.SetActive(true);
				m_TipString.gameObject.SetActive(false);
			}
			break;
			
			// League end is the last page, so the forward button is hidden.
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_END:
			{
				m_LeftBtn.SetActive(true);
				m_RightBtn.SetActive(false);
				m_TipString.gameObject.SetActive(false);
			}
			break;
		}
	}
	
	/// <summary>
	/// Sets the post season.
	/// </summary>
	public void SetPostSeason(PostSeasonInfo PostSeasonInfo)
	{
		m_PSMatchList.SetPostSeason(PostSeasonInfo);
	}
	
	/// <summary>
	/// Sets the season record info.
	/// </summary>
	public void SetSeasonRecordInfo(byte TeamID)
	{
		TeamIDTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_ID_TBL ) as TeamIDTBL;
		TeamID TB;
		
		// An unknown team ID logs an error and leaves the team result page without its team info.
		if( !tbl.FindFromTBL(TeamID, out TB) )
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + TeamID );
			return;
		}
		
		
		BTeamDeckTBL deckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		BTeamDeckData deckData = deckTBL.GetTeamDeckData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_nTeamDeck);
		
		string sCurStrategyAverage;
		// With no deck data for the current deck ID, a generic fallback string stands in for the
		// deck name. The average is still shown, truncated to an int.
		if (deckData == null)
		{
			sCurStrategyAverage = string.Format(m_CommonSringTBL.GetString(1093002), (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg(),
												BCommonStringTBL.GetStringG(1060419));
		}
		else
		{
			sCurStrategyAverage = string.Format(m_CommonSringTBL.GetString(1093002), (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg(),
											    deckData.DeckName);
		}
		
		string strDivisionText = Utility.GetDivisionText((LEAGUE_DIVISION)TB.m_Division);
		// Index 2 of m_Icon is the icon variant used by this page, so the team's icon array must
		// hold at least three entries.
		m_TeamResult.SetTeamInfo(TB.m_Icon[2],
		   						 strDivisionText,TB.m_NickName,TB.m_Name,sCurStrategyAverage);	   		
	}
	
	/// <summary>
	/// Sets the season hIstory info.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetSeasonHIstoryInfo( SeasonHistoryData data )
	{
		m_LeagueHistory.SetSesonInfo(data);
	}
	
	/// <summary>
	/// Sets the regular season record.
	/// </summary>
	/// <param name="Win">Win.</param>
	/// <param name="Lose">Lose.</param>
	public void SetRegularSeasonRecord( int Win, int Lose )
	{
		m_TeamResult.SetRegularSeasonRecord( Win, Lose );
	}
	
	/// <summary>
	/// Sets the division series record.
	/// </summary>
	/// <param name="Win">Win.</param>
	/// <param name="Lose">Lose.</param>
	/// <param name="fail">If set to <c>true</c> fail.</param>
	/// <param name="advance">If set to <c>true</c> advance.</param>
	public void SetDivisionSeriesRecord( int Win, int Lose, bool fail, bool advance)
	{
		m_TeamResult.SetDivisionSeriesRecord(Win, Lose, fail,  advance);
	}
	
	/// <summary>
	/// Sets the championship series record.
	/// </summary>
	/// <param name="Win">Win.</param>
	/// <param name="Lose">Lose.</param>
	/// <param name="fail">If set to <c>true</c> fail.</param>
	/// <param name="advance">If set to <c>true</c> advance.</param>
	public void SetChampionshipSeriesRecord( int Win, int Lose, bool fail, bool advance)
	{
		m_TeamResult.SetChampionshipSeriesRecord(Win, Lose, fail,  advance);
	}
	
	/// <summary>
	/// Sets the world series record.
	/// </summary>
	/// <param name="Win">Win.</param>
	/// <param name="Lose">Lose.</param>
	/// <param name="fail">If set to <c>true</c> fail.</param>
	/// <param name="advance">If set to <c>true</c> advance.</param>
	public void SetWorldSeriesRecord( int Win, int Lose, bool fail, bool advance)
	{
		m_TeamResult.SetWorldSeriesRecord(Win, Lose, fail,  advance);
	}
	
	public void SetBestPositionPlayer(BPLAYER_DEF_POSITION pos, BPlayerCardBaseInfo player)
	{
		m_AwardPlayerBset.SetBestPlayer(pos, player);
	}
	
	/// <summary>
	/// Sets the double player award.
	/// </summary>
	/// <param name="al">AL.</param>
	/// <param name="nl">NL.</param>
	public void SetDoublePlayerAward(PlayerAwardRecord al, PlayerAwardRecord nl)
	{
		m_AwardPlayerTwo.SetDoublePlayerAward(al, nl);
	}
	
	/// <summary>
	/// Sets the player award.
	/// </summary>
	/// <param name="rc">RC.</param>
	public void SetPlayerAward(PlayerAwardRecord rc)
	{
		m_AwardPlayerOne.SetPlayerAward(rc);
	}
	
	/// <summary>
	/// Called when [progress button].
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnProgressButton(GameObject go)
	{
		m_Manager.OnProgressButton();
	}
	
	/// <summary>
	/// Called when [back button].
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnBackButton(GameObject go)
	{
		m_Manager.OnBackButton();
	}
		
	/// <summary>
	/// Sets the sub string.
	/// </summary>
	/// <param name="type">Type.</param>
	public void SetSubString(eLEAGUE_AWARDS_TYPE type)
	{
		// The two-player page is reused for Cy Young, Hank Aaron, Relief Man and MVP, and the
		// one-player page for WS MVP and ASG MVP, so the title must be set before each showing.
		// Other award types leave the title unchanged.
		switch (type)
		{
			case eLEAGUE_AWARDS_TYPE.eLAT_CY_YOUNG:
				m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012005));
				break;
			case eLEAGUE_AWARDS_TYPE.eLAT_HANK_AARON:
				m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012008));
				break;
			case eLEAGUE_AWARDS_TYPE.eLAT_RELIEF_MAN:
				m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012009));
				break;
			case eLEAGUE_AWARDS_TYPE.eLAT_MVP:
				m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012007));
				break;
			case eLEAGUE_AWARDS_TYPE.eLAT_WS_MVP:
				m_AwardPlayerOne.SetTitle(m_CommonSringTBL.GetString(1012006));
				break;
			case eLEAGUE_AWARDS_TYPE.eLAT_ASG_MVP:
				m_AwardPlayerOne.SetTitle(m_CommonSringTBL.GetString(1012010));
				break;
			case eLEAGUE_AWARDS_TYPE.eLAT_SILVER_SLUGGER:			
				m_AwardPlayerBset.SetTitle(m_CommonSringTBL.GetString(1012012));
				break;
			default:
				break;
		}
	}
}

/*
 * Fills the home and away lineup boards from the two simulation teams: nine batters plus a pitcher
 * row each. It also labels each board with a team deck name and highlights the current batter.
 * Initialize caches every widget by object name and must come first. OnEnter replays both board
 * slide tweens once, fills them through SetLineup, and marks the attacking side from the inning
 * type. SetLineUp stores that side in m_bTop, which SetCurBatter reads to choose the board to
 * highlight. Every loop assumes exactly nine batters per team.
 */
using UnityEngine;

class TextBroadCast_LineUpUI 
{
	/// <summary>
	/// Each nine-slot array is indexed by zero-based batting order; Initialize fills slot i from
	/// the object named HomeBatter(i+1) or AwayBatter(i+1).
	/// </summary>
	UILabel[] m_HomeLineUpBatterName = new UILabel[9];
	UILabel[] m_HomeLineUpBatterPos = new UILabel[9];
	UILabel[] m_HomeLineUpBatterOrder = new UILabel[9];
	UISprite[] m_HomeLineUpBatterGrade = new UISprite[9];
	UILabel m_HomeLineUpPitcherName;
	UILabel m_HomeLineUpPitcherPos;
	UISprite m_HomeLineUpPitcherGrade;
	GameObject[] m_HomeLineUpSelect = new GameObject[9];

	UILabel[] m_AwayLineUpBatterName = new UILabel[9];
	UILabel[] m_AwayLineUpBatterPos = new UILabel[9];
	UILabel[] m_AwayLineUpBatterOrder = new UILabel[9];
	UISprite[] m_AwayLineUpBatterGrade = new UISprite[9];
	UILabel m_AwayLineUpPitcherName;
	UILabel m_AwayLineUpPitcherPos;
	UISprite m_AwayLineUpPitcherGrade;
	GameObject[] m_AwayLineUpSelect = new GameObject[9];
	
    GameObject m_HomeTeamDeckName;
    GameObject m_AwayTeamDeckName;

	GameObject m_AwayLineUpBg;
	GameObject m_HomeLineUpBg;

	TweenPosition homeTween;
	TweenPosition AwayTween;

	/// <summary>
	/// True when the away team attacks. It is written only by SetLineUp and is false until then, so
	/// SetCurBatter reflects the most recent SetLineUp call.
	/// </summary>
	bool m_bTop;

	public void Initialize()
	{
		for(int i = 0; i < 9;i++)
		{
			// Slot 0 maps to HomeBatter1 and slot 8 to HomeBatter9. Each must hold BatterName,
			// BatterPos, BatterOrder, BatterSelectBg and BatterGrade children, or the chained
			// calls throw.
			GameObject Home = GameObject.Find("HomeBatter" + (i+1).ToString());
			m_HomeLineUpBatterName[i] = Home.transform.Find("BatterName").GetComponent<UILabel>();
			m_HomeLineUpBatterPos[i] = Home.transform.Find("BatterPos").GetComponent<UILabel>();
			m_HomeLineUpBatterOrder[i] = Home.transform.Find("BatterOrder").GetComponent<UILabel>();
			m_HomeLineUpSelect[i] = Home.transform.Find("BatterSelectBg").gameObject;
			m_HomeLineUpBatterGrade[i] = Home.transform.Find("BatterGrade").GetComponent<UISprite>();
		}
		
		m_HomeLineUpPitcherName = GameObject.Find("HomePitcherName").GetComponent<UILabel>();
		m_HomeLineUpPitcherPos = GameObject.Find("HomePitcherPos").GetComponent<UILabel>();
		m_HomeLineUpPitcherGrade = GameObject.Find("HomePitcherGrade").GetComponent<UISprite>();
		
		for(int i = 0; i < 9;i++)
		{
			GameObject Away = GameObject.Find("AwayBatter" + (i+1).ToString());
			m_AwayLineUpBatterName[i] = Away.transform.Find("BatterName").GetComponent<UILabel>();
			m_AwayLineUpBatterPos[i] = Away.transform.Find("BatterPos").GetComponent<UILabel>();
			m_AwayLineUpBatterOrder[i] = Away.transform.Find("BatterOrder").GetComponent<UILabel>();
			m_AwayLineUpBatterGrade[i] = Away.transform.Find("BatterGrade").GetComponent<UISprite>();
			m_AwayLineUpSelect[i] = Away.transform.Find("BatterSelectBg").gameObject;
		}
		
		m_AwayLineUpPitcherName = GameObject.Find("AwayPitcherName").GetComponent<UILabel>();
		m_AwayLineUpPitcherPos = GameObject.Find("AwayPitcherPos").GetComponent<UILabel>();
		m_AwayLineUpPitcherGrade = GameObject.Find("AwayPitcherGrade").GetComponent<UISprite>();

		m_AwayTeamDeckName = GameObject.Find("AwayTeamDeckInfo");
		m_HomeTeamDeckName = GameObject.Find("HomeTeamDeckInfo");

		m_AwayLineUpBg = GameObject.Find("AwayLineUp_AttackBg");
		m_HomeLineUpBg = GameObject.Find("HomeLineUp_Attackbg");

		homeTween = GameObject.Find("HomeLineUp").GetComponent<TweenPosition>();
		AwayTween = GameObject.Find("AwayLineUp").GetComponent<TweenPosition>();
	}

	public void OnEnter()
	{
		// Style Once makes each board tween play a single pass instead of repeating.
		homeTween.style = UITweener.Style.Once;
		AwayTween.style = UITweener.Style.Once;

		homeTween.ResetPlay();
		AwayTween.ResetPlay();

		SetLineup();
		HDLSceneManager hdlManager = (HDLSceneManager)GlobalData.GetGameManager();
		// Top of the inning marks the away board as attacking, otherwise the home board.
		if(hdlManager.m_TBCManager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
			SetLineUp(true);
		else
			SetLineUp(false);
	}

	public void SetLineup()
	{
		HDLSceneManager hdlManager = (HDLSceneManager)GlobalData.GetGameManager();
		AISimulationTeam HomeTeam = hdlManager.m_TBCManager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME];
		AISimulationTeam AwayTeam = hdlManager.m_TBCManager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY];

		// One info object is reused: each initialize reloads it from a card ID just before its
		// name, kind and SE flag are read. Keep each initialize paired with the Add call that
		// follows it.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();

		for(int i = 0; i < 9; i++)
		{
			info.initialize(HomeTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID());
			
			// The position label comes from the batter's current in-game defensive position.
			// Pitcher rows are given a fixed "P" instead.
			AddHomeLineup(i, info.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)HomeTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition()), info.GetKind(), info.IsSeCard());

			info.initialize(AwayTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID());

			AddAwayLineup(i, info.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)AwayTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition()), info.GetKind(), info.IsSeCard());
		}
		
		info.initialize(HomeTeam.m_Pitcher.GetPlayerCardInfo().GetCardID());
		
		AddHomeLineupPitcher(info.GetName(), "P", info.GetKind(), info.IsSeCard());
		
		info.initialize(AwayTeam.m_Pitcher.GetPlayerCardInfo().GetCardID());

		AddAwayLineupPitcher(info.GetName(), "P", info.GetKind(), info.IsSeCard());

		// 덱 이름 처리
		BCommonStringTBL pStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		if(GlobalData.g_bNetworkBattleMode == true)
		{
			if(GlobalData.IsMyHomeGround() == true)
			{
				int nTeamDeckID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string sString = pStringTable.GetString(220941);
				if(nTeamDeckID != 0)
				{
					BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
					BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( nTeamDeckID );
					sString = pTeamDeckData.GetName();
				}
				SetHomeTeamDeckName(sString);

				nTeamDeckID = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				sString = pStringTable.GetString(220941);
				if(nTeamDeckID != 0)
				{
					BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
					BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( nTeamDeckID );
					sString = pTeamDeckData.GetName();
				}
				SetAwayTeamDeckName(sString);
			}
			else
			{
				int nTeamDeckID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string sString = pStringTable.GetString(220941);
				if(nTeamDeckID != 0)
				{
					BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
					BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( nTeamDeckID );
					sString = pTeamDeckData.GetName();
				}
				SetAwayTeamDeckName(sString);

				nTeamDeckID = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				sString = pStringTable.GetString(220941);
				if(nTeamDeckID != 0)
				{
					BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
					BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( nTeamDeckID );
					sString = pTeamDeckData.GetName();
				}
				SetHomeTeamDeckName(sString);
			}
		}
		else
		{
			if(GlobalData.IsMyHomeGround() == true)
			{
				int nTeamDeckID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string sString = pStringTable.GetString(220941);
				if(nTeamDeckID != 0)
				{
					BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
					BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( nTeamDeckID );
					sString = pTeamDeckData.GetName();
				}
				SetHomeTeamDeckName(sString);
				
				SetAwayTeamDeckName(pStringTable.GetString(220941));
			}
			else
			{
				int nTeamDeckID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
				string sString = pStringTable.GetString(220941);
				if(nTeamDeckID != 0)
				{
					BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
					BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( nTeamDeckID );
					sString = pTeamDeckData.GetName();
				}
				SetAwayTeamDeckName(sString);
				
				SetHomeTeamDeckName(pStringTable.GetString(220941));
			}
		}
	}

	/// <summary>
	/// Clears all eighteen highlights, then lights slot index on the attacking board chosen by
	/// m_bTop. Index must be 0 to 8, or the array access throws.
	/// </summary>
	public void SetCurBatter(int index)
	{
		for(int i = 0; i < 9; i++)
		{
			m_AwayLineUpSelect[i].SetActive(false);
			m_HomeLineUpSelect[i].SetActive(false);
		}

		if(m_bTop)
		{
			m_AwayLineUpSelect[index].SetActive(true);
		}
		else
		{
			m_HomeLineUpSelect[index].SetActive(true);
		}
	}

	/// <summary>
	/// order is zero-based and shown as order+1. The grade sprite comes from the card kind and SE
	/// flag.
	/// </summary>
	void AddHomeLineup(int order, string name, string position, uint grade,bool bSE)
	{
		m_HomeLineUpBatterName[order].text = name;
		m_HomeLineUpBatterPos[order].text = position;
		m_HomeLineUpBatterOrder[order].text = (order+1).ToString();

		m_HomeLineUpBatterGrade[order].spriteName = IconConverter.GetKindImage(grade,bSE);
	}
	void AddHomeLineupPitcher(string name, string position, uint grade,bool bSE)
	{
		m_HomeLineUpPitcherName.text = name;
		m_HomeLineUpPitcherPos.text = position;
		m_HomeLineUpPitcherGrade.spriteName = IconConverter.GetKindImage(grade,bSE);
	}

	void AddAwayLineup(int order, string name, string position, uint grade,bool bSE)
	{
		m_AwayLineUpBatterName[order].text = name;
		m_AwayLineUpBatterPos[order].text = position;
		m_AwayLineUpBatterOrder[order].text = (order+1).ToString();
		m_AwayLineUpBatterGrade[order].spriteName = IconConverter.GetKindImage(grade,bSE);
	}
	void AddAwayLineupPitcher(string name, string position, uint grade,bool bSE)
	{		
		m_AwayLineUpPitcherName.text = name;
		m_AwayLineUpPitcherPos.text = position;
		m_AwayLineUpPitcherGrade.spriteName = IconConverter.GetKindImage(grade,bSE);
	}

	/// <summary>
	/// The attacking board shows batting order and hides positions, while the fielding board shows
	/// positions and hides order. With bTop true, away shows order and home shows positions, and
	/// the away attack background is lit.
	/// </summary>
	public void SetLineUp(bool bTop)
	{
		for(int i = 0; i < 9; i++)
		{
			m_HomeLineUpBatterPos[i].gameObject.SetActive(bTop);
			m_HomeLineUpBatterOrder[i].gameObject.SetActive(!bTop);
			m_AwayLineUpBatterPos[i].gameObject.SetActive(!bTop);
			m_AwayLineUpBatterOrder[i].gameObject.SetActive(bTop);
		}

		if(bTop)
		{
			m_AwayLineUpBg.SetActive(true);
			m_HomeLineUpBg.SetActive(false);
		}else{
			m_AwayLineUpBg.SetActive(false);
			m_HomeLineUpBg.SetActive(true);
		}
			

		m_bTop = bTop;
	}

    /// <summary>
    /// The deck-info object must carry a UILabel, which is fetched again on each call.
    /// </summary>
    public void SetAwayTeamDeckName(string str)
    {
        m_AwayTeamDeckName.GetComponent<UILabel>().text = str;
    }
    public void SetHomeTeamDeckName(string str)
    {
        m_HomeTeamDeckName.GetComponent<UILabel>().text = str;
    }
}

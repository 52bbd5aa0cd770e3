/*
 * Runs the friendship-mode menu, which has a team select screen and an option screen. Initialize
 * finds every widget by name, wires their callbacks, fills the away list with AL teams and the
 * home list with NL teams, and sets up the option panel and lineup popup. Picking a team in either
 * grid stores its UID and refreshes that side's name and four ability sliders. The VS button moves
 * to the option screen, and Play hands over to FriendShipMode.OnStartGame, which reads
 * nHomeTeamUID, nAwayTeamUID and the home toggle.
 */
using UnityEngine;

using System.Collections.Generic;


class FriendShipModeUI {

	UIGrid_3D m_Away;
	UIGrid_3D m_Home;

	UILabel m_HomeName;
	UILabel m_AwayName;
		
	/// <summary>
	/// Four ability bars per side, filled from TeamRate.m_TeamAbility entries 0 to 3.
	/// </summary>
	UISlider[] m_AwayTeamInfo = new UISlider[4];	
	UISlider[] m_HomeTeamInfo = new UISlider[4];	

	/// <summary>
	/// Fifteen fixed list slots per side; the m_Index of each slot holds the team UID it shows.
	/// </summary>
	UIDragPanelContents[] m_AwayTeamItem = new UIDragPanelContents[15];
	UIDragPanelContents[] m_HomeTeamItem = new UIDragPanelContents[15];

	public GameObject m_TeamSelcetGroup;
	GameObject m_VSBtn;
	
	FSMode_OptionBtn OptionBtn = new FSMode_OptionBtn();
	FsModeLineUpUI LineUp = new FsModeLineUpUI();

	public GameObject m_OptionSelcetGroup;
	UILabel m_Ground;
	UILabel m_Level;
	UILabel m_Pitcher;
	UIToggle HomeSelect_Btn;
	/// <summary>
	/// Selected team UIDs; they stay at 1 and 2 until a grid selection changes them.
	/// </summary>
	public int nAwayTeamUID =1;
	public int nHomeTeamUID =2;

	/// <summary>
	/// Must run while the named objects are active, since GameObject.Find skips inactive ones. The
	/// option group is hidden only at the end, after OptionBtn.Init and LineUp.Initialize have
	/// found their children inside it.
	/// </summary>
	public void Initialize()
	{
		m_TeamSelcetGroup = GameObject.Find("TeamSelectScene");

		m_VSBtn = GameObject.Find("VS_Btn");
		m_VSBtn.GetComponent<UIImageButton>().onClick = OnVsBtn;

		GameObject.Find("Away_ALBtn").GetComponent<UIButton>().ClickDelegate = OnAwayALBtn;
		GameObject.Find("Away_NLBtn").GetComponent<UIButton>().ClickDelegate = OnAwayNLBtn;
		GameObject.Find("Home_ALBtn").GetComponent<UIButton>().ClickDelegate = OnHomeALBtn;
		GameObject.Find("Home_NLBtn").GetComponent<UIButton>().ClickDelegate = OnHomeNLBtn;

		for(int i=0;i<4;++i)
		{
			m_AwayTeamInfo[i] = GameObject.Find("Away"+(i+1).ToString()).GetComponent<UISlider>();
			m_HomeTeamInfo[i] = GameObject.Find("Home"+(i+1).ToString()).GetComponent<UISlider>();
		}
		// listItemSet
		for(int i=0;i<15;++i)
		{
			m_AwayTeamItem[i] = GameObject.Find("AwayList_Item"+(i+1).ToString()).GetComponent<UIDragPanelContents>();
			m_HomeTeamItem[i] = GameObject.Find("HomeList_Item"+(i+1).ToString()).GetComponent<UIDragPanelContents>();
		}

		m_Away = GameObject.Find("AwayList_Grid").GetComponent<UIGrid_3D>();
		m_Home = GameObject.Find("HomeList_Grid").GetComponent<UIGrid_3D>();

		m_HomeName = GameObject.Find("Home_TeamName").GetComponent<UILabel>();
		m_AwayName = GameObject.Find("Away_TeamName").GetComponent<UILabel>();

		m_Away.onSelectChange = OnAwaySelectChange;
		m_Home.onSelectChange = HomeSelectChange;

		// The away list starts on AL and the home list on NL; the league buttons refill a list
		// later.
		InitAwayTeamList(TEAM_LEAGUE.AL);
		InitHomeTeamList(TEAM_LEAGUE.NL);

		GameObject.Find("HomeBtn").GetComponent<UIImageButton>().onClick = OnHomeBtn;


		//옵션 초기화
		m_OptionSelcetGroup = GameObject.Find("OptionSelectScene");
		m_Ground = GameObject.Find("Stadium_text").GetComponent<UILabel>();
		m_Pitcher = GameObject.Find("PitcherRot_text").GetComponent<UILabel>();
		m_Level = GameObject.Find("Level_text").GetComponent<UILabel>();

		GameObject.Find("BackBtn").GetComponent<UIImageButton>().onClick = OnBackBtn;
		GameObject.Find("LineUp_Btn").GetComponent<UIImageButton>().onClick = OnLineUpBtn;
		GameObject.Find("OptionBtn").GetComponent<UIImageButton>().onClick = OnOptionBtn;
		GameObject.Find("Play_Btn").GetComponent<UIImageButton>().onClick = OnPlayBtn;

		HomeSelect_Btn = GameObject.Find("HomeSelect_Btn").GetComponent<UIToggle>();

		OptionBtn.Init(this);
		LineUp.Initialize();
		m_OptionSelcetGroup.SetActive(false);
	}

	public void UpdateTeamInfo(TEAM eTeam)
	{
		int nTeam = 0;
		if( eTeam == TEAM.HOME)
		{
			nTeam = nHomeTeamUID;
		}
		else
		{
			nTeam = nAwayTeamUID;
		}
		

		BTeamTBL TeamTbl	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		
		BTeam	Team;
		// A UID missing from the team table logs an error and leaves the name and sliders
		// unchanged.
		if( !TeamTbl.FindFromTBL( (uint)nTeam, out Team) ) {
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + nTeam );
			return;
		}

		TeamRate rate = new TeamRate();
		
		Utility.CalcTeamRate( (byte)nTeam, rate);
		
		if( rate == null)
			return;

		if( eTeam == TEAM.HOME)
		{
			for(int i=0;i<4;++i)
			{
				// Ability values are divided by 100 to give slider positions, so an ability of 75
				// becomes 0.75.
				m_HomeTeamInfo[i].value = (float)((float)(rate.m_TeamAbility[i])/100.0f);
				m_HomeName.text = Team.m_Name;
			}
		}
		else
		{
			for(int i=0;i<4;++i)
			{
				m_AwayTeamInfo[i].value = (float)((float)(rate.m_TeamAbility[i])/100.0f);
				m_AwayName.text = Team.m_Name;				
			}
		}
	}

	/// <summary>
	/// Fills the slots in table order with teams of one league and names each logo sprite after
	/// its team's UID. More than 15 matches would overflow the array. Slots beyond the count
	/// keep their old team when the league switches.
	/// </summary>
	void InitAwayTeamList(TEAM_LEAGUE eLeague)
	{
		TeamIDTBL TeamIDTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_ID_TBL ) as TeamIDTBL;
		
		int		Index = 0;

		Dictionary<byte, TeamID>.Enumerator iter = TeamIDTbl.GetTBL().GetEnumerator();
		while( iter.MoveNext() ){
			if(eLeague == Utility.GetLeague(iter.Current.Value.m_UID))
			{
				m_AwayTeamItem[Index].transform.Find("Logo").GetComponent<UISprite>().spriteName = iter.Current.Value.m_UID.ToString();
				m_AwayTeamItem[Index].m_Index =iter.Current.Value.m_UID;
				Index++;
			}
		}			
		m_Away.Reposition();
	}

	public void OnAwaySelectChange(int idx, UIDragPanelContents item)
	{
		// item.m_Index is the team UID written by InitAwayTeamList; idx is not used.
		nAwayTeamUID = item.m_Index;
		UpdateTeamInfo(TEAM.AWAY);
	}

	public void HomeSelectChange(int idx, UIDragPanelContents item)
	{
		nHomeTeamUID = item.m_Index;
		UpdateTeamInfo(TEAM.HOME);
	}

	/// <summary>
	/// Works like InitAwayTeamList, but fills the home slots and repositions the home grid.
	/// </summary>
	void InitHomeTeamList(TEAM_LEAGUE eLeague)
	{
		TeamIDTBL TeamIDTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_ID_TBL ) as TeamIDTBL;
		
		int		Index = 0;

		Dictionary<byte, TeamID>.Enumerator iter = TeamIDTbl.GetTBL().GetEnumerator();
		while( iter.MoveNext() ){
			if(eLeague == Utility.GetLeague(iter.Current.Value.m_UID))
			{
				m_HomeTeamItem[Index].transform.Find("Logo").GetComponent<UISprite>().spriteName = iter.Current.Value.m_UID.ToString();
				m_HomeTeamItem[Index].m_Index =iter.Current.Value.m_UID;
				Index++;
			}
		}			
		m_Home.Reposition();
	}

	public bool IsMyTeamHome()
	{
		// A checked toggle means my team plays at home; FriendShipMode.OnStartGame maps the UIDs
		// on that basis.
		return HomeSelect_Btn.isChecked;
	}
	

	public void SetLevel(string text)
	{
		m_Level.text = text;
	}
	
	public void SetPitchorRot(int index)
	{
		// The index is one-based, so 3 shows as 3SP.
		m_Pitcher.text = index.ToString()+"SP";
	}

	public void OnVsBtn(GameObject go)
	{
		m_TeamSelcetGroup.SetActive(false);
		m_OptionSelcetGroup.SetActive(true);
	}

	public void OnAwayALBtn()
	{
		InitAwayTeamList(TEAM_LEAGUE.AL);
	}
	

	public void OnAwayNLBtn()
	{
		InitAwayTeamList(TEAM_LEAGUE.NL);
	}

	public void OnHomeNLBtn()
	{		
		InitHomeTeamList(TEAM_LEAGUE.NL);
	}

	public void OnHomeALBtn()
	{
		InitHomeTeamList(TEAM_LEAGUE.AL);
	}

	public void OnBackButton()
	{
		// The back key steps from the option screen back to team select, and from team select
		// leaves for the single play menu.
		if(m_OptionSelcetGroup.activeSelf == false)
		{
			GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
		}
		else
		{
			m_TeamSelcetGroup.SetActive(true);
			m_OptionSelcetGroup.SetActive(false);
		}
	}


	public void OnBackBtn(GameObject go)
	{
		m_TeamSelcetGroup.SetActive(true);
		m_OptionSelcetGroup.SetActive(false);
	}

	public void SetGround(string text)
	{
		m_Ground.text = text;
	}
	
	public void OnHomeBtn(GameObject go)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
	}

	public void OnLineUpBtn(GameObject go)
	{
		// Passes home first, matching the parameter order of OnEnter.
		LineUp.OnEnter(nHomeTeamUID,nAwayTeamUID);
	}

	public void OnOptionBtn(GameObject go)
	{
		OptionBtn.OnEnter();
	}

	/// <summary>
	/// Relies on the registered game manager being a FriendShipMode, which
	/// FriendShipMode.Initialize sets.
	/// </summary>
	public void OnPlayBtn(GameObject go)
	{
		(GlobalData.GetGameManager() as FriendShipMode).OnStartGame();
	}
}

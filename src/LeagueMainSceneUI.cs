/*
 * Builds the widgets of the league main menu for LeagueMainSceneManager. Initialize finds scene
 * objects by name, hooks up button callbacks, creates three menu buttons from a prefab and sets
 * their labels from the string table. It then initializes the option, lineup and play-day panels,
 * with play-day starting in the VS state. The manager then fills in today's fixture through
 * ShowMatchInfo, SetMatchInfo and SetSeasonStateText. Back handling moves between the VS and
 * PLAYBALL states and closes any open panel before leaving the scene.
 */
using UnityEngine;

public class LeagueMainSceneUI : SceneUI {

	GameObject m_BreakDayGroup;
	LeagueMainSceneManager m_Manager;
	GameObject m_MatchRound;
	GameObject m_BtnList;
	GameObject m_BtnListPanel;
	
	GameObject m_HomeBtn;

	/// <summary>
	/// Index 0 is the league menu entry shown in its clicked state, index 1 opens the schedule and
	/// index 2 opens the rank scene.
	/// </summary>
	GameObject[] m_Btn = new GameObject[3];
	
	LeagueMain_Option	m_Option = new LeagueMain_Option();
	LeagueMain_LineUp	m_LineUp = new LeagueMain_LineUp();
	LeagueMain_PlayDay	m_PlayDay = new LeagueMain_PlayDay();

	#region [Object 함수들]
	public override int GetClassType()
	{
		return CLASS_TYPE.CT_SCENE_UI;
	}
	
	void Start()
	{
		
	}

	#region Init
	/// <summary>
	/// Always returns true. Any exception thrown in AttachUI reaches the manager's Start, which
	/// catches it.
	/// </summary>
	public override bool Initialize(MonoBehaviourExtend manager , ClassObject obj)
	{
		m_Manager = manager as LeagueMainSceneManager;
		
		AttachUI();
		
		return true;
	}
	
	/// <summary>
	/// Every object is found by name, so a missing or inactive object makes the chained call throw.
	/// Because of the else-if, the month and season simulate buttons are hidden in postseason only
	/// in cheat builds.
	/// </summary>
	private void AttachUI()
	{
		// 테스트 모드 일 때만.
		if(!UnityToApp.IsCheetVersion())	GameObject.Find("TestButton").SetActive(false);
		// 리그 /  포스트 시즌
		else if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason )
		{
			GameObject.Find("MonthSimulButton").SetActive(false);
			GameObject.Find("SeasonSimulButton").SetActive(false);
		}
		// Break Day or VS
		m_BreakDayGroup		= GameObject.Find("BreakDayGroup"		);
		m_MatchRound		= GameObject.Find("MatchRound"			);

		// LineUp
		GameObject.Find("LineUpOpenButton"	).GetComponent<UIImageButton>().onClick += OnClickLineUpOpenButton;
		
		// VS / Break Day
		GameObject.Find("VSButton"			).GetComponent<UIImageButton>().onClick	 = OnVSButton			;
		// These handlers are assigned with =, which replaces any earlier handler. The lineup open
		// button above uses += instead.
		GameObject.Find("PlayBallButton"	).GetComponent<UIImageButton>().onClick	 = OnPlayBallButton		;

		GameObject.Find("OptionBtn"			).GetComponent<UIImageButton>().onClick	 = OnOptionBtn			;
		
		// BreakDayButtonAction
		GameObject.Find("BreakDayBtn"		).GetComponent<UIImageButton>().onClick  = OnBreakDayBtn		;
		GameObject.Find("TeamButton"		).GetComponent<UIImageButton>().onClick  = OnTeamManagementBtn	;

		m_HomeBtn			= GameObject.Find("HomeBtn"			);	
		m_HomeBtn.GetComponent<UIImageButton>().onClick = OnBackBtn;
		// The home button plays the cancel sound. Its look depends on whether the previous scene
		// was the main menu.
		m_HomeBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		Utility.ChangeHomeBtn(m_HomeBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
						
		m_BtnListPanel		= GameObject.Find("MainBtnList"			);
		m_BtnList			= GameObject.Find("MainBtnList_Grid"	);
		
		for(int i = 0 ; i < m_Btn.Length ; i++)
		{
			// Each button is a new copy of the prefab added under the grid, and it must be
			// initialized before its state or string is set below.
			m_Btn[i]		= NGUITools.AddChild(m_BtnList, Resources.Load("UI/MLB/TeamManagement/MainBtn")as GameObject);
			m_Btn[i].GetComponent<UIDragPanelContents_Btn>().Init();
		}
		
		// Asks the grid to lay out the buttons that were just added.
		m_BtnList.GetComponent<UIGrid>().repositionNow = true;

		//	Text
		GameObject.Find("BreakDayBtn"		).transform.FindChild("Label").GetComponent<UILabel>().text
			= BCommonStringTBL.GetStringG(1010002);
		GameObject.Find("LineUpCloseButton"	).GetComponent<UIImageButton>().Text
			= BCommonStringTBL.GetStringG(1015121);
		GameObject.Find("TeamButton"		).GetComponent<UIImageButton>().Text
			= BCommonStringTBL.GetStringG(220629);
		GameObject.Find("LineUpOpenButton"	).GetComponent<UIImageButton>().Text
			= BCommonStringTBL.GetStringG(1019145);

		GameObject.Find("Explain"			).GetComponent<UILabel>().text
			= BCommonStringTBL.GetStringG(1009044);
		
		// 리그 메뉴
		m_Btn[0]		.GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
		m_Btn[0]		.GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1009026));
		
		m_Btn[1]		.GetComponent<UIDragPanelContents_Btn>().onClick = OnClickLeagueMode_Schedule;
		m_Btn[1]		.GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1009028));

		m_Btn[2]			.GetComponent<UIDragPanelContents_Btn>().onClick = OnClickLeagueMode_Rank;
		m_Btn[2]			.GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1009029));
		
		// Class
		m_Option			.Init();
		m_LineUp			.Init();
		m_PlayDay			.Init();
		m_PlayDay			.SetState(LEAGUEMAIN_STATE.VS);
	}
	/// <summary>
	/// Passing false only shows the break-day group; it does not leave the play-day panel.
	/// </summary>
	public void ShowMatchInfo(bool show)
	{
		if(show)
		{
			m_PlayDay.OnEnter();
			m_BreakDayGroup.SetActive(false);
		}
		else
		{
			m_BreakDayGroup.SetActive(true);
		}
	}
	
	public void SetMatchInfo(TeamRoundInfo roundInfo, TeamResult homeRecord, TeamResult awayRecord)
	{
		m_PlayDay.SetMatchInfo( roundInfo , homeRecord , awayRecord );
	}

	#endregion

	#region [ Button Action 함수들 ]
	public void OnBreakDayBtn(GameObject go)
	{
		// When the next day can be skipped, the loading UI is shown and BREAKDAY_SKIP is set. The
		// result scene is pushed in either case.
		if(GlobalData.GetLevelManager().m_GameDataStorage.IsSkipNextDay ())
		{
			GameUI.ActiveLoadingUI(true, "BREAK DAY...");
			GlobalData.GetLevelManager().m_LeagueManager.BREAKDAY_SKIP = true;
		}
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene, false);
	}
	

    void OnTeamManagementBtn(GameObject go)
    {
		GameUI.ActiveLoadingUI(true, string.Empty);
		GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
	}

	public void OnOptionBtn(GameObject go)
	{
		m_Option.OnEnter ();
	}

	/// <summary>
	/// In VS, back closes an open lineup or else leaves for the single-play menu. In PLAYBALL, back
	/// closes an open option panel or else returns to VS and restores the menu list and home
	/// button.
	/// </summary>
	public void OnBackBtn(GameObject go)
	{
		if(m_PlayDay.m_State == LEAGUEMAIN_STATE.VS)
		{
			if(m_LineUp.IsActive())
			{
				m_LineUp.OnExit();
			}
			else
			{
				GameUI.ActiveLoadingUI(true, string.Empty);
				GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
			}
		}
		else
		{
			if(m_Option.IsActive())
			{
				m_Option.OnExit();
			}
			else
			{
				m_PlayDay.SetState(LEAGUEMAIN_STATE.VS);
				m_BtnListPanel.SetActive(true);
				Utility.ChangeHomeBtn(m_HomeBtn, true);
			}
		}
	}

	void OnVSButton(GameObject go)
	{
		// If a league game is already in progress, back-to-match goes to the result scene when
		// that game has ended. Otherwise it reloads the match scene. With no game in progress it
		// switches to PLAYBALL and opens the options.
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing ())
		{
			AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
			if (manager.IsGameEndCheck())
			{
				GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene, false);
			}
			else
			{
				GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
				GlobalData.GetLevelManager().m_GameSceneManager.LoadScene(GameScene.LoadingScene);
			}
		}	
		else
		{
			Utility.ChangeHomeBtn(m_HomeBtn, false);
			m_PlayDay.SetState(LEAGUEMAIN_STATE.PLAYBALL);
			m_Option.OnEnter ();
			m_BtnListPanel.SetActive(false);
		}
	}

	public void OnClickLeagueMode_NextGame()
	{
		// In postseason this always goes to the match. In the regular season it goes to the match
		// only when IsMySchedule is true, and otherwise takes the break-day path.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason == true)
		{
			OnVSButton (null);
		}
		else
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.IsMySchedule ())
			{
				OnVSButton (null);
			}
			else
			{
				OnBreakDayBtn(null);
			}
		}
	}

	/// <summary>
	/// Casts the global game manager, so that manager must be the LeagueMainSceneManager registered
	/// in its Initialize.
	/// </summary>
	void OnPlayBallButton(GameObject go)
	{
		((LeagueMainSceneManager)GlobalData.GetGameManager()).REQ_GAME_START ();
	}

	#region [ Line Up Button ]
	void OnClickLineUpOpenButton(GameObject go)
	{
		// Opening the lineup also adds a mission record.
		m_LineUp.OnEnter ();
		// 라인업 열기를 했다.
		GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_LINEUP,1);
	}
	#endregion

	#region [ League Mode]
    public void OnClickLeagueMode_Schedule()
    {
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);     
		GameUI.ActiveLoadingUI(true, string.Empty);
		// Shows the loading UI before the schedule scene is pushed.
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueScheduleScene, false);
	}
	
	public void OnClickLeagueMode_Rank()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);       
		GameUI.ActiveLoadingUI(true, string.Empty);
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueRankScene, false);
	}
	#endregion


	public void SetSeasonStateText(string text)
	{
		m_MatchRound.GetComponent<UILabel>().text = text;
	}

    public override void Destroy()
    {
        
    }

    /// <summary>
    /// Returns true for every function and does no work.
    /// </summary>
    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {
		return true;
    }

	public override void Update()
	{

	}
	#endregion
	#endregion
}

/*
 * Coordinates the play scene's UI: it owns one change-scene, line-up, play, inning-change and
 * game-result panel and forwards game events to them. It also loads three pop-ups the first time
 * each is needed. Initilaize must run before OnEnter, OnExit or ShowUI, because it sets up the
 * panels and finds the six PlayGroup root objects those calls switch. ShowUI tracks one current
 * state in m_eState and closes the previous state's panel before opening the next; OnExit closes
 * that same state. Several show methods also refresh the board's pitch count from the current
 * pitcher's record in the scene manager.
 */
using UnityEngine;

public class HDLMainUI
{
	// UIs
	private HDLChangeSceneUI m_ChangeSceneUI = new HDLChangeSceneUI();
	private HDLLineUpUI m_LineUpUI = new HDLLineUpUI();
	private HDLPlayUI m_PlayUI = new HDLPlayUI();
	private HDLInningChangeUI m_InningChangeUI = new HDLInningChangeUI();
	private HDLGameResultUI m_GameResultUI = new HDLGameResultUI();

	/// <summary>
	/// Set only through SetBackLock, which Initilaize hands to the play panel as a callback; while
	/// true, OnBackBtn returns at once and ignores the press.
	/// </summary>
	private bool m_backLock;

	// PopUps
	private HDLMainPopUp m_MainPopUp;
	/// <summary>
	/// These stay null until first requested; each is then created once from its prefab under the
	/// "PopUp" parent and reused afterwards.
	/// </summary>
	private HDLOptionPopUp m_OptionPopUp;
	private HDLChangePlayerPopUp m_ChangePlayerPopUp;

	//////////////////////////////////////////////////////////////////////////
	private GameObject m_Top;
	/// <summary>
	/// The six scene roots found by name in Initilaize; OnEnter and OnExit switch all of them on or
	/// off together.
	/// </summary>
	private GameObject m_Top_B;
	private GameObject m_Top_TL;
	private GameObject m_Top_TR;
	private GameObject m_Top_BL;
	private GameObject m_Top_BR;

	//////////////////////////////////////////////////////
	// Status

	private HDLSCENE_UI_STATE m_eState = HDLSCENE_UI_STATE.LINEUPUI_NONE;

	// Constructor
	public HDLMainUI()
	{
	}


	//////////////////////////////////////////////////////
	// initialize

	public void Initilaize()
	{
		// The panels are set up before the GameObject.Find lookups below. GameObject.Find returns
		// only active objects, so the PlayGroup roots must be active when this runs, or the later
		// SetActive calls fail on null.
		m_ChangeSceneUI.Initialize();
		m_LineUpUI.Initialize();
		// The play panel gets SetBackLock as a callback so it can block the back button while its
		// own UI needs the input.
		m_PlayUI.Initialize(SetBackLock);
		m_InningChangeUI.Initialize();
		m_GameResultUI.Initialize();

		m_Top = GameObject.Find("PlayGroup");
		m_Top_B = GameObject.Find("PlayGroup(B)");
		m_Top_TL = GameObject.Find("PlayGroup(TL)");
		m_Top_TR = GameObject.Find("PlayGroup(TR)");
		m_Top_BL = GameObject.Find("PlayGroup(BL)");
		m_Top_BR = GameObject.Find("PlayGroup(BR)");
	}

	public void InitData()
	{
		m_PlayUI.InitData();
		m_GameResultUI.InitData();
	}

	public void OnEnter()
	{
		m_Top.SetActive(true);
		m_Top_TL.SetActive(true);
		m_Top_TR.SetActive(true);
		m_Top_BL.SetActive(true);
		m_Top_BR.SetActive(true);
		m_Top_B.SetActive(true);

		m_PlayUI.OnEnter();
		m_GameResultUI.OnEnter();
	}

	public void OnExit()
	{
		// Closes whichever panel the last ShowUI opened, before the game-result panel and the
		// scene roots are hidden.
		ExitUI(m_eState);

		m_GameResultUI.OnExit();

		m_Top.SetActive(false);
		m_Top_TL.SetActive(false);
		m_Top_TR.SetActive(false);
		m_Top_BL.SetActive(false);
		m_Top_BR.SetActive(false);
		m_Top_B.SetActive(false);
	}

	public void Update()
	{
		m_PlayUI.Update();
		m_GameResultUI.Update();
	}
	public void UpdateMatchDayPoint(MATCHDAYRECORD eType)
	{
		m_PlayUI.UpdateMatchDayPoint(eType);
	}
	public void ShowUI_TurnEnd()
	{
		m_PlayUI.ShowUI_TurnEnd();
	}
	public void ShowUI_BatterAdmission(AIPlayer player)
	{
		// Batter and pitcher admission give the screen to the change-scene panel and close every
		// other panel.
		m_ChangeSceneUI.BatterAdmission(player);
		m_PlayUI.OnExit();
		m_LineUpUI.OnExit();
		m_InningChangeUI.OnExit();
		m_GameResultUI.OnExit();
	}
	public void ShowUI_PitcherAdmission(AIPlayer player)
	{
		m_ChangeSceneUI.PitcherAdmission(player);
		m_PlayUI.OnExit();
		m_LineUpUI.OnExit();
		m_InningChangeUI.OnExit();
		m_GameResultUI.OnExit();

		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		// The board shows the current pitcher's PITCHCOUNT record for today, read through the
		// scene manager's AI player manager; ShowUI_StealBase and ShowUI_Prepare refresh it the
		// same way.
		SetPitchCount(gameManager.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT));
	}
	public void ShowUI_StealBase()
	{
		// Closes the change-scene, inning-change and game-result panels and leaves the line-up
		// panel as it is, then lets the play panel show the steal UI.
		m_ChangeSceneUI.OnExit();
		m_InningChangeUI.OnExit();
		m_GameResultUI.OnExit();

		m_PlayUI.ShowUI_StealBase();

		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		SetPitchCount(gameManager.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT));
	}
	public void ShowUI_Throw()
	{
		m_PlayUI.ShowUI_Throw();
	}
	public void ShowUI_ThrowMotion()
	{
		m_PlayUI.ShowUI_ThrowMotion();
	}
	public void ShowUI_ThrowEnd(bool strike)
	{
		m_PlayUI.ShowUI_ThrowEnd(strike);
	}
	public void ShowUI_CalcPitching()
	{
		m_PlayUI.ShowUI_CalcPitching();
	}
	public void ShowUI_BroadCastCamera()
	{
		m_PlayUI.ShowUI_BroadCastCamera();
	}
	public void ShowUI_HomeRunCamera()
	{
		m_PlayUI.ShowUI_HomeRunCamera();
	}
	public void ShowUI_ThrowTiming()
	{
		m_PlayUI.ShowUI_ThrowTiming();
	}
	public void ShowUI_ScoreBoard()
	{
		m_GameResultUI.ShowScore();
	}
	public void ShowUI_Prepare(bool bShowPrepare = true)
	{
		m_InningChangeUI.OnExit();
		m_ChangeSceneUI.OnExit();

		// With bShowPrepare false, only the play panel's prepare display is skipped; the other
		// panels are still closed and the pitch count is still refreshed.
		if (bShowPrepare)
		{
			m_PlayUI.ShowUI_Prepare();
		}

		m_GameResultUI.OnExit();

		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		SetPitchCount(gameManager.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT));
	}
	public void ShowUI_ControlWait()
	{
		m_PlayUI.ShowUI_ControlWait();
	}
	public void ShowUI_DeadBall()
	{
		m_PlayUI.ShowUI_DeadBall();
	}
	/// <summary>
	/// Maps each state to the panel that opened it. States outside these six cases, such as the
	/// starting LINEUPUI_NONE, close nothing. GAMERESULT and INNINGCONTINUE both go to the
	/// game-result panel, with the state passed so it closes the matching view.
	/// </summary>
	public void ExitUI(HDLSCENE_UI_STATE eType)
	{
		switch (eType)
		{
		case HDLSCENE_UI_STATE.LINEUPUI_OPENNING:
			m_ChangeSceneUI.OnExit(HDLSCENE_UI_STATE.LINEUPUI_OPENNING);
			break;
		case HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION:
			m_LineUpUI.OnExit(HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION);
			break;
		case HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP:
			m_LineUpUI.OnExit(HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP);
			break;
		case HDLSCENE_UI_STATE.INNINGCHANGE:
			m_InningChangeUI.OnExit(HDLSCENE_UI_STATE.INNINGCHANGE);
			break;
		case HDLSCENE_UI_STATE.GAMERESULT:
			m_GameResultUI.OnExit(HDLSCENE_UI_STATE.GAMERESULT);
			break;
		case HDLSCENE_UI_STATE.INNINGCONTINUE:
			m_GameResultUI.OnExit(HDLSCENE_UI_STATE.INNINGCONTINUE);
			break;
		}
	}
	public void ShowUI(HDLSCENE_UI_STATE eType)
	{
		// The old state must be closed before m_eState is overwritten; in the other order, ExitUI
		// would close the panel that is about to open. Calling ShowUI with the current state
		// closes that panel and opens it again.
		ExitUI(m_eState);
		m_eState = eType;
		switch (eType)
		{
		case HDLSCENE_UI_STATE.LINEUPUI_OPENNING:
			m_ChangeSceneUI.OnEnter(HDLSCENE_UI_STATE.LINEUPUI_OPENNING);
			break;
		case HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION:
			m_LineUpUI.OnEnter(HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION);
			// Entering the defence-position line-up also hides the game-result panel, and
			// INNINGCHANGE below also hides the play panel and the game-result panel.
			m_GameResultUI.OnExit();
			break;
		case HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP:
			m_LineUpUI.OnEnter(HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP);
			break;
		case HDLSCENE_UI_STATE.INNINGCHANGE:
			m_InningChangeUI.OnEnter(HDLSCENE_UI_STATE.INNINGCHANGE);
			m_PlayUI.OnExit();
			m_GameResultUI.OnExit();
			break;
		case HDLSCENE_UI_STATE.GAMERESULT:
			m_GameResultUI.OnEnter(HDLSCENE_UI_STATE.GAMERESULT);
			break;
		case HDLSCENE_UI_STATE.INNINGCONTINUE:
			m_GameResultUI.OnEnter(HDLSCENE_UI_STATE.INNINGCONTINUE);
			break;
		}
	}

	/// <summary>
	/// Each pop-up type is created on its first request, then OnEnter is called on it; any other
	/// HDL_POPUP value does nothing.
	/// </summary>
	public void ShowPopUp(HDL_POPUP eType)
	{
		if (HDL_POPUP.OPTION == eType)
		{
			if(m_OptionPopUp==null)
			{
				m_OptionPopUp = ICreate.Create<HDLOptionPopUp>("PopUp","UI/PlayGame/OptionPopUp");
			}

			m_OptionPopUp.OnEnter();
		}
		else if (eType == HDL_POPUP.MAIN)
		{
			if(m_MainPopUp==null)
			{
				m_MainPopUp = ICreate.Create<HDLMainPopUp>("PopUp","UI/PlayGame/MainMenuPopUp");
			}
			// The play panel's stick input is cancelled before the main menu opens over it;
			// OnBackBtn does the same when it opens the menu.
			m_PlayUI.CancelStick();

			m_MainPopUp.OnEnter();
		}
		else if (eType == HDL_POPUP.CHANGEPLAYER)
		{
			if(m_ChangePlayerPopUp==null)
			{
				m_ChangePlayerPopUp = ICreate.Create<HDLChangePlayerPopUp>("PopUp","UI/PlayGame/ChangePlayerPopUp");
			}

			m_ChangePlayerPopUp.OnEnter();
		}
	}

	public void SetBackLock(bool bLock)
	{
		m_backLock = bLock;
	}

	/// <summary>
	/// Back closes the option pop-up as its close button does, back to the main menu, then closes
	/// the substitution pop-up if it is open; without either open, it toggles the main menu. With
	/// both option and substitution pop-ups open, one press closes both.
	/// </summary>
	public void OnBackBtn()
	{
		if(true == m_backLock)
			return;

		if (m_OptionPopUp != null && m_OptionPopUp.gameObject.activeSelf)
		{
			// As its close button: keeps the choices and brings the main menu back.
			m_OptionPopUp.OnClose(null);
			if (m_ChangePlayerPopUp == null || !m_ChangePlayerPopUp.gameObject.activeSelf)
				return;
		}

		if (m_ChangePlayerPopUp != null && m_ChangePlayerPopUp.gameObject.activeSelf)
		{
			m_ChangePlayerPopUp.OnClose();
		}
		else
		{
			if(m_MainPopUp == null)
			{
				// The menu is created here on demand, so the back button can open it even when
				// ShowPopUp(MAIN) has never run.
				m_MainPopUp = ICreate.Create<HDLMainPopUp>("PopUp","UI/PlayGame/MainMenuPopUp");
			}		

			// Closing the main menu here also clears the scene manager's pause flag; opening it on
			// the else path leaves the flag unchanged.
			if(m_MainPopUp.gameObject.activeSelf)
			{
				m_MainPopUp.OnExit();

				HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
				gameManager.m_pause = false;
			}
			else
			{
				m_PlayUI.CancelStick();

				m_MainPopUp.OnEnter();
			}
		}
	}

	public void UpdatePitchGauge(float fPitchGaugeScaleValue)
	{
		m_PlayUI.UpdatePitchGauge(fPitchGaugeScaleValue);
	}

	public void SetCurrentPredict(int index, bool bActive)
	{
		m_PlayUI.SetCurrentPredict(index,bActive);
	}

	public void SetContactPosition(Vector3 Pos)
	{
		m_PlayUI.SetContactPosition(Pos);
	}


	public int SetFocusLineUp()
	{
		return m_LineUpUI.SetFocusLineUp();
	}

	public void SetOpeningString(string ground, string homename, string awayname)
	{
		m_ChangeSceneUI.SetOpeningString(ground, homename, awayname);
	}

	public void SetOpeningString_BattleMode(string ground, string homename, string awayname, int homeCountry, int awayCountry, int homeTeamrate, int awayTeamrate, int homeRank, int awayRank)
	{
		m_ChangeSceneUI.SetOpeningString_BattleMode(ground, homename, awayname, homeCountry, awayCountry, homeTeamrate, awayTeamrate, homeRank, awayRank);
	}

	public void SetPlayerIcon(bool isHomeTeam)
	{
		// These board setters pass values straight through to the play panel's main board.
		m_PlayUI.m_MainBoardUI.SetPlayerIcon(isHomeTeam);
	}

	public void SetStrikeCount(int Count)
	{
		m_PlayUI.m_MainBoardUI.SetStrikeCount(Count);
	}
	public void SetOutCount(int Count)
	{
		m_PlayUI.m_MainBoardUI.SetOutCount(Count);
	}
	public void SetBallCount(int Count)
	{
		m_PlayUI.m_MainBoardUI.SetBallCount(Count);
	}

	public void SetInningText(int nInning, int start)
	{
		m_PlayUI.m_MainBoardUI.SetInningText(nInning,start);
	}

	public void SetTeamText(int Team, string TeamName) 
	{
		m_PlayUI.m_MainBoardUI.SetTeamText(Team, TeamName);
	}

	public void SetTeamPoint(int Team, int point)
	{
		m_PlayUI.m_MainBoardUI.SetTeamPoint(Team, point);
	}

	public void SetTeamActive(int Team)
	{
		m_PlayUI.m_MainBoardUI.SetTeamActive(Team);
	}

	public void SetPitchCount(int count)
	{
		m_PlayUI.m_MainBoardUI.SetPitchCount(count);
	}

	public void UpdateBatPos()
	{
		m_PlayUI.UpdateBatPos();
	}

	public void ShowForceChangePlayerPopUp()
	{
		// The scene manager is paused before the substitution pop-up opens. SetForcedChange is
		// applied only after OnEnter, so the pop-up is already showing when it is marked as
		// forced.
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		gameManager.m_pause = true;

		ShowPopUp (HDL_POPUP.CHANGEPLAYER);

		if(m_ChangePlayerPopUp==null)
			m_ChangePlayerPopUp = ICreate.Create<HDLChangePlayerPopUp>("PopUp","UI/PlayGame/ChangePlayerPopUp");

		m_ChangePlayerPopUp.OnEnter();

		m_ChangePlayerPopUp.SetForcedChange ();
	}

	public HDLSCENE_UI_STATE GetCurState()
	{
		// Returns the state last set by ShowUI, or LINEUPUI_NONE before the first call.
		return m_eState;
	}

	public void AddPitchingZone(bool bBatter)
	{
		m_PlayUI.AddPitchZoneBall(bBatter);
	}
	public void ClearPitchingZone()
	{
		m_PlayUI.ClearPitchZoneBall();
	}
	public void ActiveAllBall(bool bActive)
	{
		m_PlayUI.ActiveAllBall(bActive);
	}

	public void AdjustPitcherStrikeZone()
	{
		m_PlayUI.AdjustPitcherStrikeZone ();
	}
}

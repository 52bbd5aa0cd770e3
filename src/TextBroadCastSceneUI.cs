/*
 * Drives the on-screen text broadcast of a simulated baseball game: it wires up the scene's
 * widgets, routes play events to its score board, line-up, runner, broadcast and current-player
 * helpers, and handles the pause, fast-mode, chance-alarm and intervention buttons. Init must run
 * before OnEnter, because OnEnter and most handlers use the manager and button references that
 * Init looks up by name. Many events only raise flags (inning end, score board refresh, focus
 * change, game end, match-day points), and GoPlay applies them in one batch when the simulation
 * resumes. Pausing sets the manager's m_On and the mission manager's IS_AI_PLAY to false, and
 * every cancel or close path turns both back on.
 */
using UnityEngine;

public class TextBroadCastSceneUI : MonoBehaviour 
{
	/// <summary>
	/// Set by Init; most button handlers and GoPlay read its m_On, m_gameEnd and simulation state,
	/// so nothing here works before Init.
	/// </summary>
	TextBroadCastSceneManager	m_Manager;

	#region FastButton
	/// <summary>
	/// Toggles found by name in Init; OnEnter clears the fast toggle and SetFastMode sets it.
	/// </summary>
	UIToggle	m_FastBtn;
	UIToggle	m_NormalBtn;	
	/// <summary>
	/// Button that opens the paid fast-mode offer; SetFastMode hides it once fast mode is bought or
	/// restored.
	/// </summary>
	UIImageButton	m_FastModeActiveBtn;
	/// <summary>
	/// Child of the fast-mode button, hidden in Init when the current game mode's sale ratio is 0.
	/// </summary>
	UISprite	m_SaleMark;
	
	#endregion
	/// <summary>
	/// Non-battle alarm toggle; hidden in network battle mode and in play types other than chance.
	/// </summary>
	GameObject	m_ChanceAlarmButton;
	/// <summary>
	/// Battle-mode alarm toggle, hidden outside network battle mode.
	/// </summary>
	GameObject	m_ChanceAlarmButton_BattleMode;
	
	/// <summary>
	/// Its label shows the entry cost: the next battle entry point in network battle, else the
	/// table's entrance cost.
	/// </summary>
	GameObject	m_InterventionButton;	// 개입 버튼
	
	// 펑션 관련 팝업;	
	ChancePlayPopUp				m_ChancePlayPopUp;
	/// <summary>
	/// Popup created on first intervention and reused afterwards; GoPlay and OnBackButton check
	/// whether it is showing.
	/// </summary>
	UseItemPopUp				m_UseItemPopup;

	// 배경 이미자
	UITexture		m_BackGround;

	/// <summary>
	/// Helper views are created with the component, bound to the manager in Init and reset in each
	/// OnEnter.
	/// </summary>
	TextBroadCast_ScoreBoardUI m_ScoreBaordUI = new TextBroadCast_ScoreBoardUI();
	TextBroadCast_LineUpUI m_LineUpUI = new TextBroadCast_LineUpUI();
	BroadCast m_BroadCast = new BroadCast();
	BroadCastRunner m_Runner = new BroadCastRunner();
	TextBroadCast_CurPlayerUI m_CurPlayer = new TextBroadCast_CurPlayerUI();

	/// <summary>
	/// Deferred flags set by event calls and consumed, then cleared, by the next GoPlay.
	/// </summary>
	bool	m_InningEnd;
	bool	m_UpdateScoreboard;
	bool	m_UpdateScoreboard_focus;

	/// <summary>
	/// Raised by the eTCT_END broadcast; GoPlay then shows the game-end text and score board state
	/// once.
	/// </summary>
	bool	m_GameEnd;

	//Match Day System New
	GameObject MatchDayUI;
	/// <summary>
	/// Match-day widgets found in Awake; only active when the game mode is match day.
	/// </summary>
	UILabel MatchDaytotalPoint;
	UILabel MatchDayCurrentPoint;
	UILabel MatchDayCurrentString;
	/// <summary>
	/// Seconds the first point popup has been visible; Update hides the popup once this reaches 2.
	/// </summary>
	float MatchDayTimer;

	UILabel MatchDayCurrentPoint2;
	UILabel MatchDayCurrentString2;
	/// <summary>
	/// Timer for the second point popup, driven the same way in Update.
	/// </summary>
	float MatchDayTimer2;
	/// <summary>
	/// Running sum of second-slot points; it is added to in UpdateMatchDayPoint and reset to 0
	/// after GoPlay shows it.
	/// </summary>
	int MatchDayScorePoint;
	/// <summary>
	/// MAX marks a slot as having nothing waiting to be shown; UpdateMatchDayPoint fills a slot and
	/// GoPlay resets it to MAX.
	/// </summary>
	MATCHDAYRECORD m_UpdateMatchdayPoint = MATCHDAYRECORD.MAX;
	MATCHDAYRECORD m_UpdateMatchdayPoint2 = MATCHDAYRECORD.MAX;
	
	string MaxtchDayScoreString;
	string MaxtchDayScoreString2;
	int MatchDayPoint;
	int MatchDayPoint2;
	
	#region Unity

	/// <summary>
	/// Points every UI anchor at the object named "Camera" and clears the match-day labels, keeping
	/// the match-day panel hidden until OnEnter finds the game is in match-day mode.
	/// </summary>
	void Awake()
	{
		Camera camera = GameObject.Find( "Camera" ).GetComponent< Camera >();
		transform.Find( "Anchor_T(B)" ).GetComponent< UIAnchor >().uiCamera = camera;
		transform.Find( "Anchor_T(L)" ).GetComponent< UIAnchor >().uiCamera = camera;
		transform.Find( "Anchor_T(R)" ).GetComponent< UIAnchor >().uiCamera = camera;
		transform.Find( "Anchor_T(T)" ).GetComponent< UIAnchor >().uiCamera = camera;
		transform.Find( "Anchor_T(TL)" ).GetComponent< UIAnchor >().uiCamera = camera;
		transform.Find( "Anchor_T(TR)" ).GetComponent< UIAnchor >().uiCamera = camera;

		MatchDayUI = GameObject.Find("AIMatchDayPoint");
		MatchDaytotalPoint = GameObject.Find("AITotalPoint").GetComponent<UILabel>();
		
		MatchDayCurrentPoint = GameObject.Find("AICurrentPoint").GetComponent<UILabel>();
		MatchDayCurrentString = GameObject.Find("AICurrentType").GetComponent<UILabel>();

		MatchDayCurrentPoint2 = GameObject.Find("AICurrentPoint2").GetComponent<UILabel>();
		MatchDayCurrentString2 = GameObject.Find("AICurrentType2").GetComponent<UILabel>();

		MatchDayCurrentPoint.text = "0";
		MatchDayCurrentString.text = string.Empty;
		MatchDaytotalPoint.text = "0";

		MatchDayUI.SetActive(false);
	}	
	#endregion

	/// <summary>
	/// Queues a match-day point change for display on the next GoPlay. The default enum value goes
	/// to the second slot, whose points are summed into MatchDayScorePoint; e.g. two calls yielding
	/// +3 and -1 leave a sum of 2. Any other value goes to the first slot, where a later call
	/// overwrites the earlier result.
	/// </summary>
	public void UpdateMatchDayPoint(MATCHDAYRECORD eType)
	{
		if (eType == default(MATCHDAYRECORD))
		{
			m_UpdateMatchdayPoint2 = eType;
			MatchDayManager.CaculateCurrentGamePoint(m_UpdateMatchdayPoint2, out MaxtchDayScoreString2, out MatchDayPoint2);
			MatchDayScorePoint += MatchDayPoint2;
		}
		else
		{
			m_UpdateMatchdayPoint = eType;
			MatchDayManager.CaculateCurrentGamePoint(m_UpdateMatchdayPoint, out MaxtchDayScoreString, out MatchDayPoint);
		}
	}

	public void ShowMatchDayPoint()
	{
		// Second slot: the label shows the accumulated sum, while its color and plus sign follow
		// the most recent MatchDayPoint2 alone.
		if ( m_UpdateMatchdayPoint2 != MATCHDAYRECORD.MAX )
		{
			if ( MatchDayPoint2 > 0 )
			{
				// Blue with a plus sign for a gain, dark red otherwise; a value of exactly 0 takes
				// the red branch.
				MatchDayCurrentPoint2.text = "+" + MatchDayScorePoint.ToString();
				MatchDayCurrentPoint2.color = new Color(0.44f, 0.71f, 0.97f);
			}
			else
			{
				MatchDayCurrentPoint2.text = MatchDayScorePoint.ToString();
				MatchDayCurrentPoint2.color = new Color(0.78f, 0,0);
			}

			MatchDayCurrentString2.text = MaxtchDayScoreString2;
			// Resetting the timer restarts the two-second display window counted in Update.
			MatchDayTimer2 = 0f;
			MatchDayCurrentPoint2.gameObject.SetActive(true);

			// The total comes from the match-day manager's current game point, not from the values
			// stored here.
			MatchDaytotalPoint.text = Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
		}
		
		if ( m_UpdateMatchdayPoint != MATCHDAYRECORD.MAX )
		{
			MatchDayCurrentString.text = MaxtchDayScoreString;
			MatchDayTimer = 0f;

			// A positive value plays the point-up sound and gets a blue "+" label; zero or
			// negative plays the point-down sound in red.
			if ( MatchDayPoint > 0 )
			{
				GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_MATCHDAY_POINTUP);
				MatchDayCurrentPoint.color = new Color(0.44f, 0.71f, 0.97f);
				MatchDayCurrentPoint.text = "+" + MatchDayPoint.ToString();
			}
			else
			{
				GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_MATCHDAY_POINTDOWN);
				MatchDayCurrentPoint.color = new Color(0.78f, 0,0);
				MatchDayCurrentPoint.text = MatchDayPoint.ToString();
			}
			
			MatchDayCurrentPoint.gameObject.SetActive(true);

			MatchDaytotalPoint.text = Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
		}
	}

	#region Public 
	/// <summary>
	/// Shows the scene and resets it for a new game: fast mode off, alarm and intervention buttons
	/// refreshed, every helper view re-entered and all deferred flags cleared. In match-day mode it
	/// also shows the match-day panel with empty labels and hidden popups; otherwise it hides that
	/// panel.
	/// </summary>
	public void OnEnter()
	{
		gameObject.SetActive( true );
		
		// 초기화
		m_FastBtn.value = false;
		SetChanceAlarmBtn();
		
		SetInterventionItemCount();
		m_ScoreBaordUI.OnEnter();
		m_BroadCast.OnEnter();
		m_Runner.OnEnter();
		m_CurPlayer.OnEnter();
		m_LineUpUI.OnEnter();
		
		m_InningEnd = false;
		m_UpdateScoreboard = false;
		m_UpdateScoreboard_focus = false;
		
		m_GameEnd = false;
		
		if ( GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY )
		{
			MatchDayUI.SetActive(true);
			
			MatchDayCurrentPoint.text = string.Empty;
			MatchDayCurrentString.text = string.Empty;

			MatchDayCurrentPoint2.text = string.Empty;
			MatchDayCurrentString2.text = string.Empty;

			MatchDaytotalPoint.text = Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
			
			MatchDayTimer = 0;
			MatchDayTimer2 = 0;
			MatchDayCurrentPoint.gameObject.SetActive(false);
			MatchDayCurrentPoint2.gameObject.SetActive(false);
		}
		else if ( GlobalData.g_eGameMode != GAME_MODE.eGM_MATCH_DAY )
		{
			MatchDayUI.SetActive(false);
		}
	}

	/// <summary>
	/// Counts each visible match-day popup's time in real seconds and hides it once two seconds
	/// have passed. The limit is checked before the time is added, so the popup goes away on the
	/// first frame whose timer is already at 2 or more.
	/// </summary>
	public void Update()
	{
		if ( GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY )
		{
			if ( MatchDayCurrentPoint.gameObject.activeSelf )
			{
				if ( MatchDayTimer >= 2.0f )
				{
					MatchDayCurrentPoint.gameObject.SetActive(false);
					MatchDayTimer = 0f;
				}

				MatchDayTimer += RealTime.deltaTime;
			}

			if ( MatchDayCurrentPoint2.gameObject.activeSelf )
			{
				if ( MatchDayTimer2 >= 2.0f )
				{
					MatchDayCurrentPoint2.gameObject.SetActive(false);
					MatchDayTimer2 = 0f;
				}

				MatchDayTimer2 += RealTime.deltaTime;
			}
		}
	}

	public void OnExit()
	{
		gameObject.SetActive( false );
	}
	// 빠른 진행 OnOff 버튼 눌렀을때;	
	public void	OnFastModeActiveBtn()
	{
		if(m_Manager.m_gameEnd)return;
		
		if(GamePopupUI.IsOpenPopup(E_COMMON_POPUP.eCP_OK_CANCLE))
			return;
		
		m_Manager.m_On = false;
		GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = false;
		
		BGameCommonTBL _BGameCommonTBL = (BGameCommonTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
		int _Cost = 0;
		int _Sale = 0;
		switch (GlobalData.g_eGameMode)
		{
		case GAME_MODE.eGM_MATCH_DAY:
			_Cost = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_MatchDay );
			_Sale = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_MatchDay );
			break;
		case GAME_MODE.LEAGUE:
			_Cost = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SeasonMode );
			_Sale = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_SeasonMode);
			break;
		case GAME_MODE.NETWORK_BATTLE:
			_Cost = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_BattleMode );
			_Sale = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_BattleMode);
			break;
		}
		
		// With no sale the full cost is shown and passed to the format string as its one argument.
		if(_Sale == 0) // 세일 하지 않는 경우
		{
			int		price = _Cost;
			string	title = BCommonStringTBL.GetStringG( 1170077 );
			string	msg = BCommonStringTBL.GetStringG( 1170078 );
			string	sub = string.Format( BCommonStringTBL.GetStringG( 1170079 ), price );
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( title, msg, false, FastModeActiveOK, FastModeActiveCancel, null, null, sub, true, false));
		}
		else // 세일 중인 경우
		{
			string price = _Sale.ToString();
			// The sale value is a percent; e.g. cost 100 and sale 20 give (int)(100 * 0.8) = 80,
			// and the format gets both the percent and the discounted price.
			string cost = ((int)((float)_Cost*(1-(float)_Sale/100))).ToString();
			string	title = BCommonStringTBL.GetStringG( 1170077 );
			string	msg = BCommonStringTBL.GetStringG( 1170078 );
			string	sub = string.Format( BCommonStringTBL.GetStringG( 1170080 ), price, cost);
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( title, msg, false, FastModeActiveOK, FastModeActiveCancel, null, null, sub, true, true));
		}
	}
	/// <summary>
	/// Confirmation handler: computes the price again in the same way as the offer, so a sale of 0
	/// leaves the full cost. Without enough points it opens a charge prompt whose close reopens the
	/// offer; otherwise it sends the double-speed request with that price.
	/// </summary>
	void FastModeActiveOK( GameObject btn )
	{				
		BGameCommonTBL _BGameCommonTBL = (BGameCommonTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
		int cost = 0;
		int _Sale = 0;
		switch (GlobalData.g_eGameMode)
		{
		case GAME_MODE.eGM_MATCH_DAY:
			cost = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_MatchDay );
			_Sale = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_MatchDay );
			break;
		case GAME_MODE.LEAGUE:
			cost = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SeasonMode );
			_Sale = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_SeasonMode);
			break;
		case GAME_MODE.NETWORK_BATTLE:
			cost = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_BattleMode );
			_Sale = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_BattleMode);
			break;
		}
		
		int _price = (int)((float)cost*(1-(float)_Sale/100));
		
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint < _price) // 금액 부족시
		{
			string	title = BCommonStringTBL.GetStringG( 1015104 );
			string	msg = BCommonStringTBL.GetStringG( 1170081 ); 
			
			// Only an OK callback is given, so the charge screen opens only if the player accepts
			// this prompt.
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( title, msg, false, GoldChargePopupOpen_FastMode, null, null, null, null, false, false));
		}
		else //클라 서버로 Network 처리하여 금액 깎아야함.
		{
			m_Manager.m_SceneManager._REQ_DOUBLE_SPEED_PLAY(_price);
		}
	}
	/// <summary>
	/// Declining the offer resumes the simulation that OnFastModeActiveBtn paused.
	/// </summary>
	void FastModeActiveCancel( GameObject btn )
	{
		m_Manager.SetOn();
		GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = true;
	}

	/// <summary>
	/// Closes the open popup, resumes the simulation and switches to fast speed.
	/// </summary>
	public void FastModeStart()
	{
		GamePopupUI.ClosePopup( true, false );
		
		m_Manager.SetOn();
		GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = true;		
		SetFastMode();
	}
	
	/// <summary>
	/// Turns on fast mode. In league mode the flag is stored in the second match-info entry, which
	/// Init reads to turn fast mode back on when the scene is built again.
	/// </summary>
	public void	SetFastMode()
	{
		if(GlobalData.g_bLeagueMode)	
			GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btFastModeOnOff = 1; 

		m_FastModeActiveBtn.gameObject.SetActive(false);
		m_FastBtn.value = true;
		// Calling the fast-button handler directly applies the fast interval and speed even though
		// no click happened.
		OnTBCFastButton();
	}
	#endregion

	#region init
	/// <summary>
	/// Binds this UI to the manager, finds its widgets by name, sets up battle-mode team labels and
	/// flags, hooks up button callbacks, initializes the helper views and loads the home ground's
	/// background. It ends with the object hidden, so OnEnter has to show it.
	/// </summary>
	public void Init( TextBroadCastSceneManager manager )
	{
		m_Manager = manager;

		#region Fast/Normal Button
		m_FastBtn = GameObject.Find( "FastBtn" ).GetComponent< UIToggle >();
		m_NormalBtn = GameObject.Find( "NormalBtn" ).GetComponent< UIToggle >();
		#endregion
		
		#region Fast Mode 
		m_FastModeActiveBtn = GameObject.Find("FastModeActiveBtn").GetComponent<UIImageButton>();		
		m_SaleMark = m_FastModeActiveBtn.transform.FindChild("SaleMark").GetComponent<UISprite>();	
		int saleRatio = 0;
		BGameCommonTBL _BGameCommonTBL = (BGameCommonTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
		switch (GlobalData.g_eGameMode)
		{
		case GAME_MODE.eGM_MATCH_DAY:
			saleRatio = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_MatchDay );
			break;
		case GAME_MODE.LEAGUE:
			saleRatio = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_SeasonMode);
			break;
		case GAME_MODE.NETWORK_BATTLE:
			saleRatio = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_AI_PLAY_HASTE_COST_SALE_BattleMode);
			break;
		}		
		// The sale mark is hidden only when the ratio is 0; any other value, negative ones
		// included, leaves it visible.
		if(saleRatio == 0)									m_SaleMark.gameObject.SetActive(false);
		#endregion

		#region AlarmButton
		m_ChanceAlarmButton = GameObject.Find( "ChanceAlarmBtn" );
		m_ChanceAlarmButton_BattleMode = GameObject.Find("ChanceAlarmBtn_BattleMode");
		#endregion

		#region Intervention Button
		m_InterventionButton    = GameObject.Find( "InterventionButton" );
		#endregion

		// Battle mode shows the battle line-up headers. Whether we are the home side decides which
		// header gets our team name and country flag and which gets the opponent's.
		if(GlobalData.g_bNetworkBattleMode)
		{
			GameObject.Find( "HomeLineUp_bg" ).SetActive(false);
			GameObject.Find( "AwayLineUp_bg" ).SetActive(false);
			UILabel label;
			label = GameObject.Find("HomeLineUp_bg_Battlemode").transform.FindChild("BattleModeTeamName").GetComponent<UILabel>();
			label.text = GlobalData.g_bMyHomeGround?GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName:GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;
			FontChangeManger.Instance.FontChange(label,true);
				
			GameObject.Find("HomeLineUp_bg_Battlemode").transform.FindChild("BattleModeNational").GetComponent<UISprite>().spriteName = GlobalData.g_bMyHomeGround?Utility.GetCountrySpriteName((E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCountry,true):Utility.GetCountrySpriteName((E_COUNTRY_CODE)GlobalData.g_BattleEnemyCountry,true);
			label = GameObject.Find("AwayLineUp_bg_Battlemode").transform.FindChild("BattleModeTeamName").GetComponent<UILabel>();
			label.text = GlobalData.g_bMyHomeGround?GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName:GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;			
			FontChangeManger.Instance.FontChange(label,true);
			GameObject.Find("AwayLineUp_bg_Battlemode").transform.FindChild("BattleModeNational").GetComponent<UISprite>().spriteName = GlobalData.g_bMyHomeGround?Utility.GetCountrySpriteName((E_COUNTRY_CODE)GlobalData.g_BattleEnemyCountry,true):Utility.GetCountrySpriteName((E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCountry,true);
			m_ChanceAlarmButton.SetActive(false);
		}else
		{
			GameObject.Find("HomeLineUp_bg_Battlemode").SetActive(false);
			GameObject.Find("AwayLineUp_bg_Battlemode").SetActive(false);
			m_ChanceAlarmButton_BattleMode.SetActive(false);
		}

		#region Background Image
		m_BackGround = GameObject.Find( "TextBroadCastGroup_Background" ).GetComponent< UITexture >();
		#endregion


		GameObject.Find( "PauseBtn" ).GetComponent< UIImageButton >().onClick = OnTBCPauseButton;
		m_InterventionButton.GetComponent< UIImageButton >().onClick = OnInterventionButton;
		
		m_ChanceAlarmButton.GetComponent<UIButton>().ClickDelegate = OnChanceAlarmButton;
		m_ChanceAlarmButton_BattleMode.GetComponent<UIButton>().ClickDelegate = OnChanceAlarmButton_BattleMode;

		// Helpers are initialized only after the buttons above exist and the manager is stored.
		m_Runner.Initialize( m_Manager );
		m_ScoreBaordUI.Initialize( m_Manager );
		m_LineUpUI.Initialize();
		m_BroadCast.Initialize( m_Manager );
		m_CurPlayer.Initialize( m_Manager );
		
		HDLSceneManager sceneManager = (HDLSceneManager)GlobalData.GetGameManager();
		// The background file name is looked up from the home team's ground index and loaded from
		// the asset bundle whose name is built from it.
		string BGFilename = BCommonGroundTBL.GetAIBG( BTeamTBL.GetGroundIdx( sceneManager.m_homeTeamUID ) );
		Texture texture  = (Texture)AssetBundleManager.LoadAssetBundleDataNew2( "AssetBundle_MLB_UITexture_" + BGFilename, "MLB_UITexture/" + BGFilename, false );
		m_BackGround.mainTexture = texture;

		gameObject.SetActive( false );

		// Turns fast mode back on for a league game whose stored flag says it was already active.
		if(GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btFastModeOnOff == 1)
		{
			Debug.LogError("SEASON FAST MODE");
			SetFastMode();
		}
	}

	public void SetLineUp()
	{
		m_LineUpUI.SetLineup();
	}

	/// <summary>
	/// Only raises a flag; the score board is redrawn on the next GoPlay.
	/// </summary>
	public void	UpdateScoreBoard()
	{
		m_UpdateScoreboard = true;
	}
	
	/// <summary>
	/// With bForce the focus and line-up switch happen at once; otherwise they wait for the next
	/// GoPlay. The line-up gets true in the top half of the inning and false in the bottom half.
	/// </summary>
	public void ActiveFocusHomeTeam(bool bForce=false)
	{
		if( bForce )
		{
			m_ScoreBaordUI.ActiveFocusHomeTeam();
			m_UpdateScoreboard_focus = false;
			
			if( m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_LineUpUI.SetLineUp( true );	
			}
			else
			{
				m_LineUpUI.SetLineUp( false );	
			}
		}
		else
		{
			m_UpdateScoreboard_focus = true;
		}
	}

	public void SetRunnerBroadCast( int distance, AISimulationPlayer player, RUNNER_STATE state )
	{
		m_Runner.SetRunnerBroadCast( distance, player, state );
	}
	
	/// <summary>
	/// The runner call gets index - 1. An out passes distance 0 with STEAL_OUT, anything else
	/// passes distance 1 with STEAL_SAFE, and the broadcast text gets the original index.
	/// </summary>
	public void SetBroudCastSteal(int index, AISimulationPlayer player, TEXT_COLOR_TYPE color)
	{
		if (color == TEXT_COLOR_TYPE.eTCT_STEAL_OUT)
		{
			m_Runner.SetRunnerBroadCast( 0, player, RUNNER_STATE.STEAL_OUT, index - 1 );
		}
		else
		{
			m_Runner.SetRunnerBroadCast( 1, player, RUNNER_STATE.STEAL_SAFE, index - 1 );
		}
		m_BroadCast.SetBroadCastSteal(index,color);
	}

	/// <summary>
	/// Sends each event type to its broadcast text. Foul balls and steal-outs add nothing here.
	/// Inning end and game end also raise flags that GoPlay handles. Types not listed are ignored.
	/// </summary>
	public void SetBroadCast( TEXT_COLOR_TYPE color , BROADECAST_SUB_TYPE eSubType = BROADECAST_SUB_TYPE.NONE)
	{
		switch( color )
		{
		case TEXT_COLOR_TYPE.eTCT_BATTER_HIT:
			m_BroadCast.BroadCast_Hit(eSubType);
			break;
		case TEXT_COLOR_TYPE.eTCT_CHANGE_BATTER:
			m_BroadCast.BroadCast_ChangeBatter();
			break;
		case TEXT_COLOR_TYPE.eTCT_CHANGE_PITCHER:
			m_BroadCast.BroadCast_ChangePitcher();
			m_CurPlayer.ChangePitcher();
			break;
		case TEXT_COLOR_TYPE.eTCT_BASEONBALL:
			m_BroadCast.BroadCast_BaseOnBall();
			break;
		case TEXT_COLOR_TYPE.eTCT_BASEONBALL_POINT:
			m_BroadCast.BroadCast_BaseOnBall_Point();
			break;

		case TEXT_COLOR_TYPE.eTCT_STRIKEOUT:
			m_BroadCast.BroadCast_StrikeOut();
			break;
		case TEXT_COLOR_TYPE.eTCT_FOULBALL:
			break;
		case TEXT_COLOR_TYPE.eTCT_STEAL_OUT:
			break;
		case TEXT_COLOR_TYPE.INNING_END:
			m_BroadCast.BroadCast_InningEnd();
			m_InningEnd = true;
			break;
		case TEXT_COLOR_TYPE.INNING_START:
			m_BroadCast.BroadCast_InningStart();
			m_CurPlayer.InningStart();
			break;
		case TEXT_COLOR_TYPE.eTCT_END:
			m_GameEnd = true;
			break;
		}
	}
	
	/// <summary>
	/// The button is shown in both branches; only the cost text differs.
	/// </summary>
	public void SetInterventionItemCount()
	{
		if(GlobalData.g_bNetworkBattleMode)
		{
			m_InterventionButton.SetActive(true);
			m_InterventionButton.GetComponent<UIImageButton>().Text = GlobalData.g_BattleNextEnterPoint.ToString();
		}
		else
		{
			m_InterventionButton.SetActive(true);
			
			BGameCommonTBL _BGameCommonTBL = (BGameCommonTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
			int _Entrance = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_ENTRANCE_COST );
			
			m_InterventionButton.GetComponent< UIImageButton >().Text = _Entrance.ToString();
		}
	}

	/// <summary>
	/// Runs the runner animation and hides the batter view.
	/// </summary>
	public void BatterHide()
	{
		m_Runner.goPlay();
		m_CurPlayer.SetBatterHide();
	}

	/// <summary>
	/// Unity's overloaded == also treats a destroyed object as null, so a popup that was never
	/// created or has been destroyed counts as inactive.
	/// </summary>
	public bool IsActive( MonoBehaviour mono )
	{
		if( mono == null ) 
			return false;

		return mono.gameObject.activeSelf;
	}

	/// <summary>
	/// Resumes the simulation when forced, or only when the batter animation count is 2, neither
	/// popup is showing, no common or payment popup is open and no packet is awaited. It then
	/// always applies the pending match-day points, inning reset, score board refresh, focus change
	/// and game-end display, whether or not it resumed.
	/// </summary>
	public void GoPlay( bool bForce=false)
	{
		{
			// 강제 이벤트 발생 처리
			if( bForce == true)
			{
				m_Manager.m_On = true;
				m_Runner.CheckRunner();
			}
			else if( m_CurPlayer.m_BatterAnicount == 2 &&
					 IsActive( m_UseItemPopup ) == false &&  
					 IsActive( m_ChancePlayPopUp ) == false &&
					 GamePopupUI.IsOpenPopup() == false &&
					 GlobalUIManager.Instance.IsPaymentPopupActive() == false &&
					 m_Manager.m_SceneManager.IsWaitingPacket() == false )
			{
				m_Manager.m_On = true;
				m_Runner.CheckRunner();
			}
		}
		// ShowMatchDayPoint displays every slot not set to MAX, so the second slot's running sum
		// is cleared only after it has been shown.
		if(m_UpdateMatchdayPoint2 != MATCHDAYRECORD.MAX)
		{
			ShowMatchDayPoint();
			m_UpdateMatchdayPoint2 = MATCHDAYRECORD.MAX;
			MatchDayScorePoint = 0;
		}
		if(m_UpdateMatchdayPoint != MATCHDAYRECORD.MAX)
		{
			ShowMatchDayPoint();
			m_UpdateMatchdayPoint = MATCHDAYRECORD.MAX;
		}
		// An inning end resets the runner display here, after the inning-end text was queued.
		if( m_InningEnd )
		{
			m_InningEnd = false;
			m_Runner.InitRunner();
		}

		if( m_UpdateScoreboard )
		{
			m_ScoreBaordUI.UpdateScoreBoard();
			m_UpdateScoreboard = false;
		}
		if( m_UpdateScoreboard_focus )
		{
			m_ScoreBaordUI.ActiveFocusHomeTeam();
			m_UpdateScoreboard_focus = false;

			if( m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP )
			{
				m_LineUpUI.SetLineUp( true );	
			}
			else
			{
				m_LineUpUI.SetLineUp( false );	
			}
		}

		if( m_GameEnd )
		{
			m_BroadCast.BroadCast_GameEnd();
			m_ScoreBaordUI.GameEnd();
			m_GameEnd = false;
		}
	}

	public void SetPitcherInfo( AISimulationPlayer pitcher )
	{
		m_CurPlayer.SetPitcherInfo( pitcher );
	}

	/// <summary>
	/// Shows the batter and highlights the current batter from team 0 in the top half of the inning
	/// or team 1 in the bottom half.
	/// </summary>
	public void BatterAppear()
	{
		m_CurPlayer.BatterAppear();

		if( m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP )
		{
			m_LineUpUI.SetCurBatter( m_Manager.m_SimulationManager.m_Team[0].m_CurrBatterLineUp );
		}
		else
		{
			m_LineUpUI.SetCurBatter( m_Manager.m_SimulationManager.m_Team[1].m_CurrBatterLineUp );
		}
	}

	#endregion

	#region public UI

	// Pause 버튼 눌렀을 경우
	public void OnTBCPauseButton(GameObject go )
	{
		if(m_Manager.m_gameEnd)return;
		
 		m_Manager.m_On = false;
		GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = false;
		
		// 배틀모드(네트워크 모드일 경우
		if( GlobalData.g_bNetworkBattleMode)
		{
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 220567 ), BCommonStringTBL.GetStringG( 1060105 ), false, OnTBCOutOK, OnTBCOutCancel));
		}
		else
		{	
			if(GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
			{
				GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 220567 ), BCommonStringTBL.GetStringG( 1170069 ), false, OnTBCOutOK, OnTBCOutCancel));
			}
			else
			{
				GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 220567 ), BCommonStringTBL.GetStringG( 220911 ), false, OnTBCOutOK, OnTBCOutCancel));
			}
		}
		
	}
	
	// 챈스 플레이 알림 버튼	
	void	SetChanceAlarmBtn()
	{		
		if(GlobalData.g_bNetworkBattleMode)
		{
			SetChanceAlarmButtonState_BattleMode(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_NetworkInningAlarm);
			m_ChanceAlarmButton_BattleMode.SetActive(true);
		}
		else
		{
			if( m_Manager.m_SimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE )
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_ChancePlayPush = m_ChanceAlarmButton.GetComponent<UIToggle>().value;
		        SetChanceAlarmButtonState(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_ChancePlayPush);
		    }
		    else
		    {
		        m_ChanceAlarmButton.SetActive( false );
			}
		}
	}

	/// <summary>
	/// Sets the toggle and shows its label in white when on or gray when off.
	/// </summary>
	public void SetChanceAlarmButtonState(bool bState)
	{
		m_ChanceAlarmButton.GetComponent<UIToggle>().value = bState;
		if(bState)
			m_ChanceAlarmButton.transform.FindChild("Label").GetComponent<UILabel> ().color = Color.white;
		else
			m_ChanceAlarmButton.transform.FindChild("Label").GetComponent<UILabel> ().color = Color.gray;
	}

	public void SetChanceAlarmButtonState_BattleMode(bool bState)
	{
		m_ChanceAlarmButton_BattleMode.GetComponent<UIToggle>().value = bState;
	}
	
	/// <summary>
	/// Always stores true for chance-play push and saves the config before refreshing the button,
	/// which then reads the toggle back into the config.
	/// </summary>
	private void OnChanceAlarmButton()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_ChancePlayPush = true;
		GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
		SetChanceAlarmBtn();	
	}
	/// <summary>
	/// Saves the battle toggle's current value as the network inning alarm setting.
	/// </summary>
	void OnChanceAlarmButton_BattleMode()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_NetworkInningAlarm = m_ChanceAlarmButton_BattleMode.GetComponent<UIToggle>().value;
		GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
		SetChanceAlarmBtn();	
	}

	void OnTBCOutOK( GameObject go )
	{
		HDLSceneManager _LevelData = ( HDLSceneManager )GlobalData.GetGameManager();
		_LevelData.GoMainmenu();
		
	}
	void OnTBCOutCancel( GameObject go )
	{
		m_Manager.SetOn();
		GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = true;
	}

	/// <summary>
	/// Switches the manager to the fast interval; the speed is a static field, so it is shared
	/// beyond this instance.
	/// </summary>
	public void OnTBCFastButton()
	{
		m_Manager.m_Interval = TextBroadCastSceneManager.INTERVARTIMEFAST;
		TextBroadCastSceneManager.INTERVARSPEED = TextBroadCastSceneManager.INTERVARSPEED_FAST;
	}
	public void OnTBCNormalButton()
	{
		m_Manager.m_Interval = TextBroadCastSceneManager.INTERVARTIME;
		TextBroadCastSceneManager.INTERVARSPEED = TextBroadCastSceneManager.INTERVARSPEED_DEFAULT;
	}
	
	#region 배틀모드 개입 확인창 
	/// <summary>
	/// Closes the confirmation and checks points against the next battle entry cost. A shortfall
	/// opens a prompt with current and required points whose charge screen, when closed, shows the
	/// intervention confirmation again; otherwise the battle entry request is sent.
	/// </summary>
	void BattleModeInterventionOK( GameObject btn )
	{
		GamePopupUI.ClosePopup( true, false );

		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint < GlobalData.g_BattleNextEnterPoint)
		{
			BCommonStringTBL _CommonTBl = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
			string msg =  _CommonTBl.GetString(220872) + (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint).ToString() + ", " +_CommonTBl.GetString(220873) + (GlobalData.g_BattleNextEnterPoint).ToString();
			msg = _CommonTBl.GetString(220905) + System.Environment.NewLine+System.Environment.NewLine + msg;
			GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 1015104 ), msg, false, GoldChargePopupOpen, null,null,null,null,false,false));
		}
		else
		{
			m_Manager.m_SceneManager._REQ_BATTLE_ENTER_GAME();
		}
	}
	
	///FOR Not InGame Chargine
	void	GoldChargePopup( GameObject go )
	{		
		GlobalUIManager.Instance.OnChargeGold();
		GlobalUIManager.Instance.m_PaymentPopUp.SetCloseEvent(onClosePayment);
	}
	
	///FOR InGame Chargine
	void	GoldChargePopupOpen( GameObject go )
	{
		GlobalUIManager.Instance.OnChargeGold();
		GlobalUIManager.Instance.m_PaymentPopUp.SetCloseEvent(onClosePayment_BattleMode);
	}
	
	/// <summary>
	/// Charge path for fast mode; closing payment reopens the fast-mode offer so the player can try
	/// again.
	/// </summary>
	void	GoldChargePopupOpen_FastMode( GameObject go )
	{
		GlobalUIManager.Instance.OnChargeGold();
		GlobalUIManager.Instance.m_PaymentPopUp.SetCloseEvent(onClosePayment_FastMode);
	}
	void	onClosePayment_BattleMode(GameObject go)
	{
		OnBattleModeIntervention();
	}
	void	onClosePayment_FastMode(GameObject go)
	{
		OnFastModeActiveBtn();
	}
	
	void BattleModeInterventionCancel( GameObject btn )
	{
		GamePopupUI.ClosePopup( true, false );
	}
	
	/// <summary>
	/// Builds the intervention confirmation from the current inning number, using one string for
	/// the top half and another for the bottom half.
	/// </summary>
	void OnBattleModeIntervention()
	{
		string msg = null;
		if( m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP )
		{
			msg = string.Format( BCommonStringTBL.GetStringG( 220868 ), m_Manager.m_SimulationManager.m_Inning );
			msg+= "\n\n"+BCommonStringTBL.GetStringG( 1060259 );
		}
		else
		{
			msg = string.Format( BCommonStringTBL.GetStringG( 220869 ), m_Manager.m_SimulationManager.m_Inning );
			msg+= "\n\n"+BCommonStringTBL.GetStringG( 1060259 );
		}

		GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 220707 ), msg, false, BattleModeInterventionOK, BattleModeInterventionCancel ));
	}
	#endregion
	
	/// <summary>
	/// In battle mode it only asks for confirmation. Otherwise it pauses and compares points with
	/// the table's entrance cost. A shortfall shows a charge prompt; otherwise the use-item popup
	/// is created on first use and entered. Ignored after the game ends or while an OK/Cancel popup
	/// is open.
	/// </summary>
	void OnInterventionButton( GameObject go)
	{
		if(m_Manager.m_gameEnd)return;
		
		if(GamePopupUI.IsOpenPopup(E_COMMON_POPUP.eCP_OK_CANCLE))	return;
		
		if(GlobalData.g_bNetworkBattleMode)
		{
			OnBattleModeIntervention();
		} 
		else
		{
			m_Manager.m_On = false;
			GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = false;
		
			BGameCommonTBL _BGameCommonTBL = (BGameCommonTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
			int _Entrance = (int)_BGameCommonTBL.GetGameCommonData( GAMECOMMON_DATA.eGCOM_ENTRANCE_COST );
			
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint < _Entrance) // 금액 부족시
			{
				BCommonStringTBL _CommonTBl = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
			    string msg =  _CommonTBl.GetString(220872) + (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint).ToString() + ", " +_CommonTBl.GetString(220873) + (_Entrance).ToString();
			    msg = _CommonTBl.GetString(220905) + System.Environment.NewLine+System.Environment.NewLine + msg;
				GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 1015104 ), msg, false, GoldChargePopup, null,null,null,null,false,false));
			}
			else //클라 서버로 Network 처리하여 금액 깎고 개입 시도해야함.
			{
				// 개입 시도하는 팝업을 띄운다.
				if(m_UseItemPopup == null)
				{
					m_UseItemPopup = ICreate.Create<UseItemPopUp>("PopUp","UI/PlayGame/UseItemPopUp");
				}
				m_UseItemPopup.OnEnter();
			}
		}
	}

	void onClosePayment(GameObject go)
	{
		m_Manager.SetOn();
		GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = true;	
	}
	
	/// <summary>
	/// Closes the topmost in-game popup, with the use-item popup checked before the chance popup;
	/// if neither is showing it opens the pause dialog. It returns false in every case.
	/// </summary>
	public bool OnBackButton()
	{
		if( IsActive( m_UseItemPopup ) )
		{
 			// Only the AI flag is restored here; m_On is not turned back on in this path.
 			GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = true;
			m_UseItemPopup.OnExit();
			return false;
		}

		if( IsActive( m_ChancePlayPopUp ) )
		{
			m_ChancePlayPopUp.OnExit();
			return false;
		}

		OnTBCPauseButton( null );

		return false;
	}

	/// <summary>
	/// The chance popup is created and given the manager on first show; hiding it before it exists
	/// does nothing.
	/// </summary>
	public void ShowChancePlayPopUp( bool bShow )
	{
		if( bShow == true )
		{
			if(m_ChancePlayPopUp == null)
			{
				m_ChancePlayPopUp = ICreate.Create<ChancePlayPopUp>("PopUp","UI/PlayGame/ChancePlayPopUp");
				m_ChancePlayPopUp.SetSceneManager(m_Manager);
			}
			m_ChancePlayPopUp.OnEnter();
		}
		else
		{
	      	if(m_ChancePlayPopUp != null)
	      		m_ChancePlayPopUp.OnExit();
		}
	}

	public void UpdateNextEnterPoint()
	{
	}

	/// <summary>
	/// Forwards the game-end flag to the score board's alpha setting.
	/// </summary>
	public void	ScoreBoardAlpha(bool nGameEnd)
	{
		m_ScoreBaordUI.ScoreBoardAlpha( nGameEnd );
	}

	#endregion
}

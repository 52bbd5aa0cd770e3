/*
 * Drives the on-field UI of a baseball play scene: it switches sub-UIs phase by phase, shows the
 * match-day points overlay and places pitch-location markers. Initialize looks up every widget by
 * name and must run before any other call, because all UI fields and the marker list are filled
 * there. Each ShowUI_ method covers one phase of a pitch and shows or hides the batter, stick,
 * pitcher, base-button and main-board UIs, often branching on whether the scene's play type is
 * pitcher. Match-day events pass from UpdateMatchDayPoint to ShowMatchDayPoint and then to Update,
 * which share the matchdayupdate state and two timed slots. AddPitchZoneBall adds one marker per
 * pitch and fades earlier ones until ClearPitchZoneBall destroys them all.
 */
using UnityEngine;
using System.Collections.Generic;

public class HDLPlayUI {

	//HDL 執行中UI
	private GameObject m_Top = null;

	//玩家條件顯示
	private GameObject	m_PlayerInfoGroup = null;		//條件資訊總Parent
	/// <summary>
	/// Filled by SetPlayerInfo in the order contact, power, running speed and condition text,
	/// matching the objects found in Initialize.
	/// </summary>
	private UILabel[]	m_BatterInfo = new UILabel[4];
	/// <summary>
	/// Slot order is control, speed, spirits and condition text, so SetPlayerInfo writes control to
	/// index 0 and speed to index 1.
	/// </summary>
	private UILabel[]	m_PitcherInfo = new UILabel[4];
	private UILabel		m_BatterLineUp = null;			//打順
	/// <summary>
	/// Its sprite name is "condition_" plus the card's game condition plus one, so condition 0
	/// selects "condition_1". The pitcher sprite below follows the same rule.
	/// </summary>
	private UISprite	m_BatterCondition = null;
	private UISprite	m_PitcherCondition = null;
    /// <summary>
    /// Set up and shown once in Initialize. SetPlayerInfo refills both cards for the current batter
    /// and pitcher in each ready phase.
    /// </summary>
    private PlayerCardDisPlay_s m_PlayerBatterCard = null;
    private PlayerCardDisPlay_s m_PlayerPitcherCard = null;
	//各UI介面
	private HDLBatterUI			m_BatterUI = new HDLBatterUI();
	private HDLStickUI			m_StickUI = new HDLStickUI();
	private HDLPitcherUI		m_PitcherUI = new HDLPitcherUI();
	private HDLBaseButtonUI		m_BaseButtonUI = new HDLBaseButtonUI();

    // MatchDay
    private GameObject MatchDayUI = null;				//MatchDay UI
    /// <summary>
    /// Shows MatchDayManager's nCurrentGamePoint, refreshed in OnEnter and on each
    /// ShowMatchDayPoint.
    /// </summary>
    private UILabel MatchDaytotalPoint = null;			
    /// <summary>
    /// This pair shows the latest non-score event. The labels ending in 2 show the running score
    /// sum.
    /// </summary>
    private UILabel MatchDayCurrentPoint = null;		
    private UILabel MatchDayCurrentString = null;		
    private UILabel MatchDayCurrentPoint2 = null;		
    private UILabel MatchDayCurrentString2 = null;

    /// <summary>
    /// Running total of score points. It is shown in the second label and reset only when that
    /// label times out or the scene is entered.
    /// </summary>
    int								MatchDayScorePoint = 0;
    /// <summary>
    /// Seconds, summed from RealTime.deltaTime, that each slot's point label has been up. Update
    /// empties a slot once its timer reaches 3.
    /// </summary>
    float							MatchDayTimer = 0;
    float							MatchDayTimer2 = 0;

    /// <summary>
    /// MAX marks a slot as empty. UpdateMatchDayPoint fills a slot and Update empties it on
    /// timeout.
    /// </summary>
    MATCHDAYRECORD					UpdateMatchdaypoint = MATCHDAYRECORD.MAX;
    MATCHDAYRECORD					UpdateMatchdaypoint2 = MATCHDAYRECORD.MAX;

    /// <summary>
    /// 0 means nothing is pending. 1 means UpdateMatchDayPoint has recorded an event that is not
    /// yet shown. 2 means ShowMatchDayPoint has shown it and Update is running the slot timers.
    /// Update returns it to 0 once both point labels are hidden.
    /// </summary>
    int								matchdayupdate = 0;
    /// <summary>
    /// Texts filled by MatchDayManager.CaculateCurrentGamePoint for the first and second slot.
    /// </summary>
    string							MaxtchDayScoreString;
    string							MaxtchDayScoreString2;
    /// <summary>
    /// Points of the latest non-score event. MatchDayPoint2 holds the points of the latest score
    /// only, while the sum lives in MatchDayScorePoint.
    /// </summary>
    int								MatchDayPoint = 0;
    int								MatchDayPoint2 = 0;

    
    
	
	//主螢幕UI
	public HDLMainBoardUI m_MainBoardUI = new HDLMainBoardUI();

	//自動接觸按鈕
	GameObject m_AutoContactButton = null;

    //PitcherBallList
    List<GameObject> m_PitchZoneBallList = null;
	
	//---------------------------------------------
	//Description:於內部實作Initialize()功能??
	//---------------------------------------------	
	public void Initialize(boolDelegate del)
	{
        // Created first so the marker methods can run after Initialize. Calling them before
        // Initialize would hit a null list.
        this.m_PitchZoneBallList = new List<GameObject>();

        // find UI Objects
        this.m_Top = GameObject.Find("UILayerGamePlay");

        // Unity's GameObject.Find returns only active objects, so this group and its children are
        // looked up while active. The group is hidden only afterwards.
        this.m_PlayerInfoGroup = GameObject.Find("UIPlayerInfo");
        this.m_PlayerBatterCard = GameObject.Find("BatterInfo_Card").GetComponent<PlayerCardDisPlay_s>();
        this.m_PlayerBatterCard.Initialize();
        this.m_PlayerBatterCard.gameObject.SetActive(true);
        this.m_PlayerPitcherCard = GameObject.Find("PitcherInfo_Card").GetComponent<PlayerCardDisPlay_s>();
        this.m_PlayerPitcherCard.Initialize();
        this.m_PlayerPitcherCard.gameObject.SetActive(true);
        
        // Each lookup assumes the named object exists. A missing one ends Initialize with a null
        // reference at GetComponent.
        this.m_BatterInfo[0] = GameObject.Find("BatterInfo_Contact").GetComponent<UILabel>();
        this.m_BatterInfo[1] = GameObject.Find("BatterInfo_Power").GetComponent<UILabel>();
        this.m_BatterInfo[2] = GameObject.Find("BatterInfo_Running").GetComponent<UILabel>();
        this.m_BatterInfo[3] = GameObject.Find("BatterInfo_Condition").GetComponent<UILabel>();
        this.m_BatterCondition = GameObject.Find("BatterInfo_ConditionState").GetComponent<UISprite>();

        this.m_PitcherInfo[0] = GameObject.Find("PitcherInfo_Controll").GetComponent<UILabel>();
        this.m_PitcherInfo[1] = GameObject.Find("PitcherInfo_Speed").GetComponent<UILabel>();
        this.m_PitcherInfo[2] = GameObject.Find("PitcherInfo_sprit").GetComponent<UILabel>();
        this.m_PitcherInfo[3] = GameObject.Find("PitcherInfo_Condition").GetComponent<UILabel>();
        this.m_PitcherCondition = GameObject.Find("PitcherInfo_ConditionState").GetComponent<UISprite>();

        this.m_BatterLineUp = GameObject.Find("Batterarrow_text").GetComponent<UILabel>();

		// Hidden only now, after all children were found. The ready phases turn it back on.
		this.m_PlayerInfoGroup.SetActive(false);

        this.m_AutoContactButton = GameObject.Find("GuessButton");
        // The button carries a UIToggle, and its click handler reads the toggle's value, so the
        // stored setting follows the button.
        this.m_AutoContactButton.GetComponent<UIButton>().ClickDelegate = this.OnPlayAutoContactButton;
        this.m_AutoContactButton.SetActive(false);

        // The sub-UIs are initialized before SetAutnContactBtn, which passes the stored setting to
        // the stick UI.
        this.m_BatterUI.Initialize();
        this.m_StickUI.Initialize();
        this.m_PitcherUI.Initialize();
        this.m_BaseButtonUI.Initialize();
        
        
		//主螢幕初始化
		this.m_MainBoardUI.Initialize(del);

        // Brings the toggle and the stick UI in line with the saved auto-tracking setting.
        this.SetAutnContactBtn();

        this.MatchDayUI = GameObject.Find("PlayMatchDayPoint");
        this.MatchDaytotalPoint = GameObject.Find("TotalPoint").GetComponent<UILabel>();
        this.MatchDayCurrentPoint = GameObject.Find("CurrentPoint").GetComponent<UILabel>();
        this.MatchDayCurrentString = GameObject.Find("CurrentType").GetComponent<UILabel>();
        this.MatchDayCurrentPoint2 = GameObject.Find("CurrentPoint2").GetComponent<UILabel>();
        this.MatchDayCurrentString2 = GameObject.Find("CurrentType2").GetComponent<UILabel>();

        // Only the first slot and the total are reset here. OnEnter hides both point labels when a
        // match-day game starts.
        this.MatchDayCurrentPoint.text = "0";
        this.MatchDayCurrentString.text = string.Empty;
        this.MatchDaytotalPoint.text = "0";
        // Stays hidden outside match-day mode. OnEnter shows it only when g_eGameMode is
        // eGM_MATCH_DAY.
        MatchDayUI.SetActive(false);
	}
	
	//---------------------------------------------
	//Description:初始資料設定
	//---------------------------------------------	
	public void InitData()
	{
		//主螢幕初始化
		this.m_MainBoardUI.InitData();
	}

    #region MatchDayScore

    /// <summary>
    /// Records a match-day event for the overlay. A score is kept in the second slot, and its
    /// points add up in MatchDayScorePoint until that slot times out. Every other event replaces
    /// the first slot. Setting matchdayupdate to 1 marks that ShowMatchDayPoint has something new
    /// to show.
    /// </summary>
    public void UpdateMatchDayPoint(MATCHDAYRECORD eType)
    {
        if (eType != MATCHDAYRECORD.SCORE)
        {
            this.UpdateMatchdaypoint = eType;
            // The manager returns the event's text and points through out parameters, overwriting
            // the previous first-slot values.
            MatchDayManager.CaculateCurrentGamePoint(this.UpdateMatchdaypoint, out MaxtchDayScoreString, out MatchDayPoint);
        }
        else
        {
            UpdateMatchdaypoint2 = eType;
            MatchDayManager.CaculateCurrentGamePoint(this.UpdateMatchdaypoint2, out MaxtchDayScoreString2, out this.MatchDayPoint2);
            // Scores add up. For example, a score worth 2 followed by one worth 3 before the slot
            // times out gives MatchDayScorePoint 5.
            MatchDayScorePoint += MatchDayPoint2;
        }
        // Neither slot timer is reset here, so an event that replaces a slot still on screen gets
        // only the time that slot had left.
        matchdayupdate = 1;
    }

    /// <summary>
    /// The overlay is turned on at every call. The slots are refreshed and a sound played only in
    /// state 1, so a second call without a new event just refreshes the total.
    /// </summary>
    public void ShowMatchDayPoint()
    {
        this.MatchDayUI.SetActive(true);
        // Moving to state 2 lets Update start counting both slot timers.
        if (matchdayupdate == 1)
        {
            matchdayupdate = 2;
            // A slot already emptied by a timeout is left untouched.
            if (this.UpdateMatchdaypoint != MATCHDAYRECORD.MAX)
            {
                MatchDayCurrentString.text = this.MaxtchDayScoreString;
                // Only strictly positive points count as a gain. 5 shows "+5" in blue with the
                // point-up sound, while 0 or -3 show "0" or "-3" in red with the point-down sound.
                if (MatchDayPoint > 0)
                {
                    GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_MATCHDAY_POINTUP);
                    MatchDayCurrentPoint.color = new Color(0.44f, 0.71f, 0.97f);
                    MatchDayCurrentPoint.text = "+" + MatchDayPoint.ToString();

                }
                else
                {
                    GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_MATCHDAY_POINTDOWN);
                    MatchDayCurrentPoint.color = new Color(0.78f, 0f, 0f);
                    MatchDayCurrentPoint.text = MatchDayPoint.ToString();
                }
                MatchDayCurrentPoint.gameObject.SetActive(true);

            }
            // The second slot plays no sound.
            if (UpdateMatchdaypoint2 != MATCHDAYRECORD.MAX)
            {
                // The sign colour follows the latest score points, but the text shows the
                // accumulated sum.
                if (MatchDayPoint2 > 0)
                {
                    MatchDayCurrentPoint2.text = "+" + MatchDayScorePoint.ToString();
                    MatchDayCurrentPoint2.color = new Color(0.44f, 0.71f, 0.97f);
                }
                else
                {
                    MatchDayCurrentPoint2.text = MatchDayScorePoint.ToString();
                    MatchDayCurrentPoint2.color = new Color(0.78f, 0f, 0f);
                }
                MatchDayCurrentString2.text = this.MaxtchDayScoreString2;
                MatchDayCurrentPoint2.gameObject.SetActive(true);
            }

        }

        // Read from the MatchDayManager singleton, so the total matches the manager rather than
        // any sum kept here.
        MatchDaytotalPoint.text = Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();

    }


    #endregion

	//---------------------------------------------
	//Description:於內部實作OnEnter()功能??
	//---------------------------------------------	
	public void OnEnter()
	{
        // A match-day game starts with an empty score streak, zeroed timers, hidden point labels
        // and no pending update.
        if (GlobalData.g_eGameMode == global::GAME_MODE.eGM_MATCH_DAY)
        {
            this.MatchDayUI.SetActive(true);
            this.MatchDayScorePoint = 0;
            this.MatchDayTimer = 0;
            this.MatchDayTimer2 = 0;
            this.MatchDayCurrentPoint.gameObject.SetActive(false);
            this.MatchDayCurrentPoint2.gameObject.SetActive(false);
            this.MatchDaytotalPoint.text = Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString();
            this.matchdayupdate = 0;
        }
        else
        {
            MatchDayUI.SetActive(false);
            
        }
	}
	
	//---------------------------------------------
	//Description:於內部實作OnExit()功能??
	//---------------------------------------------	
	public void OnExit()
	{
        // close playUI
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

		//下方UI控制
		this.m_BatterUI.OnExit();
        this.m_BaseButtonUI.OnExit();
		this.m_StickUI.OnExit();
		this.m_PitcherUI.OnExit();
        
		// gameManager comes from an explicit cast of GlobalData.GetGameManager(), which throws
		// InvalidCastException if the manager is of another type. Every phase method here relies
		// on the same cast.
		gameManager.ShowMinimapGroup(false);
        this.m_PlayerInfoGroup.SetActive(false);

		//主螢幕UI控制
		this.m_MainBoardUI.onExit();

        this.m_AutoContactButton.SetActive(false);
        // Unlike ShowUI_TurnEnd, exit also hides the player info group, the auto-contact button
        // and the overlay in every mode.
        this.MatchDayUI.SetActive(false);
	}
	
	//---------------------------------------------
	//Description:於內部實作Update()功能??
	//---------------------------------------------	
	public void Update()
	{
		// The stick UI is updated every frame in every mode. The match-day timers run only in
		// state 2 of a match-day game.
		this.m_StickUI.Update();
        if (matchdayupdate == 2 && GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
        {
            if (this.UpdateMatchdaypoint != MATCHDAYRECORD.MAX)
            {
                // The check comes before the increment, so the label is hidden on the first frame
                // after the timer passes 3 seconds, roughly 180 frames at 60 frames per second.
                if (MatchDayTimer >= 3)
                {
                    this.MatchDayCurrentPoint.gameObject.SetActive(false);
                    // Setting the slot to MAX stops its timer and makes ShowMatchDayPoint skip it
                    // until a new event arrives.
                    this.UpdateMatchdaypoint = MATCHDAYRECORD.MAX;
                    MatchDayTimer = 0;
                }
                MatchDayTimer += RealTime.deltaTime;
            }
            if (UpdateMatchdaypoint2 != MATCHDAYRECORD.MAX)
            {
                if (MatchDayTimer2 >= 3)
                {
                    this.MatchDayCurrentPoint2.gameObject.SetActive(false);
                    UpdateMatchdaypoint2 = MATCHDAYRECORD.MAX;
                    MatchDayTimer2 = 0;
                    // Ends the score streak, so the next score starts a new sum.
                    MatchDayScorePoint = 0;
                }
                MatchDayTimer2 += RealTime.deltaTime;
            }

            // The state returns to 0 once both point labels are hidden. A slot that was never
            // shown counts as hidden, because OnEnter deactivated its label.
            if (this.MatchDayCurrentPoint.gameObject.activeSelf == false && this.MatchDayCurrentPoint2.gameObject.activeSelf == false)
                matchdayupdate = 0;
        

        }
	}

	public void SetContactPosition(Vector3 Pos)
	{
		this.m_BatterUI.SetContactPosition(Pos);
	}
	
	//---------------------------------------------
	//Description:比數結算UI
	//---------------------------------------------	
	public void ShowUI_TurnEnd()
	{
		// A turn end closes every control UI and the main board, but leaves the player info group
		// and the auto-contact button as they were.
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

		this.m_BatterUI.OnExit();
        this.m_BaseButtonUI.OnExit();
		this.m_StickUI.OnExit();
		this.m_PitcherUI.OnExit();
		gameManager.ShowMinimapGroup(false);

		this.m_MainBoardUI.onExit();

        if (GlobalData.g_eGameMode == global::GAME_MODE.eGM_MATCH_DAY)
            this.MatchDayUI.SetActive(false);
	}
	
	//---------------------------------------------
	//Description:盜壘初始UI
	//---------------------------------------------	
	public void ShowUI_StealBase()
	{
        // ShowMatchDayPoint
        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
            this.ShowMatchDayPoint();

		// ShowMatchDayPoint runs at the start of this ready phase, so any event recorded since the
		// last refresh appears now.
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        // In the batter-side ready phase the pitcher controls close, while the auto-contact
        // button, player info, batter ready controls and minimap are shown.
        this.m_PitcherUI.OnExit();

        // active AutoButton
        this.m_AutoContactButton.SetActive(true);

		this.m_PlayerInfoGroup.SetActive(true);
        this.m_StickUI.ShowBatterReadyUI();
        this.m_BaseButtonUI.ShowBatterReadyUI();
        this.m_BatterUI.OnEnter();
        // SetPlayerInfo reads the hit scene's current batter and pitcher, so both must be set
        // before this phase is shown.
        SetPlayerInfo();
		gameManager.ShowMinimapGroup(true);
        this.m_MainBoardUI.ShowReady();
	}
	
	//---------------------------------------------
	//Description:打席中UI
	//---------------------------------------------	
	public void ShowUI_ThrowMotion()
	{
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        //隱藏贈報
        this.m_PlayerInfoGroup.SetActive(false);

		this.m_MainBoardUI.ShowBatterSwing();
        if (GlobalData.g_eGameMode == global::GAME_MODE.eGM_MATCH_DAY)
            this.MatchDayUI.SetActive(true);

		// In pitcher play the pitch controls and throw buttons appear. Otherwise the swing
		// controls appear, the base buttons close and the auto-contact button is hidden for the
		// swing.
		if(gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			this.m_PitcherUI.ShowPitcherThrowUI();
            this.m_BaseButtonUI.ShowThrowUI();
		}
		else
		{
			this.m_StickUI.ShowSwingUI();
			this.m_BatterUI.ShowSwingUI();
            this.m_BaseButtonUI.OnExit();

            // hide AutoButton
            this.m_AutoContactButton.SetActive(false);
		}
	}
	
	//---------------------------------------------
	//Description:更新打者站姿
	//---------------------------------------------	
	public void UpdateBatPos()
	{
		this.m_BatterUI.UpdateBatPos();
	}
	
	//---------------------------------------------
	//Description:準備投球-投球中UI
	//---------------------------------------------	
	public void ShowUI_Throw()
	{
		this.m_PitcherUI.ShowPitcherThrowBallUI();
        this.m_BaseButtonUI.ShowThrowUI();
	}
	
	//---------------------------------------------
	//Description:進入Timing Hit UI
	//---------------------------------------------	
	public void ShowUI_ThrowTiming()
	{
		this.m_StickUI.ShowThrowTimingUI();
		this.m_PitcherUI.ShowPitcherThrowTimingUI();
        this.m_BaseButtonUI.ShowThrowTimingUI();

        // The player info is hidden again because the timing phase follows a ready phase that
        // showed it.
        this.m_PlayerInfoGroup.SetActive(false);
	}
	
	//---------------------------------------------
	//Description:Pitcher 投球判定結束UI
	//---------------------------------------------	
	public void ShowUI_ThrowEnd(bool strike)
	{
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

		//UI資訊更新
		if(gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			// When the pitch is not a strike and GetBallCount() reads 3, the control UI closes and
			// the left stick is hidden instead of showing the end-of-pitch UI. Both play types use
			// this same test.
			if(!strike && gameManager.GetBallCount() == 3)
			{
				this.m_PitcherUI.OnExit();
				this.m_StickUI.LStickHide();
			}
			else
			{
				this.m_PitcherUI.ShowPitcherThrowEndUI();
                this.m_BaseButtonUI.ShowThrowEndUI();
			}
		}
		else
		{	
			//顯示準備UI
			if(!strike && gameManager.GetBallCount() == 3)
			{
				this.m_BatterUI.OnExit();
				this.m_StickUI.LStickHide();
			}
			else//顯示打者UI
			{
				// Every other batter-side result, including a non-strike with fewer than three
				// balls, shows the strike UI.
				this.m_BatterUI.ShowStrikeUI();
			}
		}
	}
	
	//---------------------------------------------
	//Description:顯示判定球路及進壘包光圈
	//---------------------------------------------
	public void ShowUI_CalcPitching()
	{
		// The skip UI is shown in both play types. Only the side that controlled the pitch is
		// closed.
		this.m_StickUI.ShowSkipUI();

		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		if(gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
			this.m_PitcherUI.OnExit();
		else
			this.m_BatterUI.OnExit();
	}
	
	//---------------------------------------------
	//Description:超大弧Camera UI
	//---------------------------------------------
	public void ShowUI_HomeRunCamera()
	{
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
		// In pitcher play every control closes during this camera. In batter play the hit UI stays
		// up while the sticks and base buttons close.
		if(gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
            this.m_StickUI.OnExit();
            this.m_BaseButtonUI.OnExit();
			this.m_PitcherUI.OnExit();
		}
		else
		{
            this.m_BaseButtonUI.OnExit();
			this.m_BatterUI.ShowHitUI();
			this.m_StickUI.OnExit();

            // hide AutoButton
            this.m_AutoContactButton.SetActive(false);
		}
	}
	
	//---------------------------------------------
	//Description:轉播Camera UI 
	//---------------------------------------------
	public void ShowUI_BroadCastCamera()
	{
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

		// The pitcher side gets relay controls on the stick and base buttons. The batter side gets
		// hit buttons and the hit UI, with the left stick hidden.
		if(gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			this.m_StickUI.ShowPitcherRelayUI();
            this.m_BaseButtonUI.ShowRelayUI();
			this.m_PitcherUI.OnExit();
		}
		else
		{
            this.m_BaseButtonUI.ShowBatterHitUI();
			this.m_BatterUI.ShowHitUI();
			this.m_StickUI.LStickHide();

            // hide AutoButton
            this.m_AutoContactButton.SetActive(false);
		}
	}
	

	//---------------------------------------------
	//Description:顯示UI用(比數 準備投球)
	//---------------------------------------------
	public void ShowUI_Prepare()
	{
        // ShowMatchDayPoint
        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
            this.ShowMatchDayPoint();

		// This pitcher-side ready phase mirrors ShowUI_StealBase. The pitcher ready controls,
		// player info and minimap appear while the batter UI and base buttons close.
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

		this.m_StickUI.ShowPitcherReadyUI();
		this.m_PitcherUI.ShowPitcherReadyUI();
        this.m_BaseButtonUI.OnExit();

		//顯示Playinfo
		this.m_PlayerInfoGroup.SetActive(true);

		gameManager.ShowMinimapGroup(true);
        this.m_MainBoardUI.ShowReady();

        this.m_BatterUI.OnExit();

        // Called last, after the group is active, with the same batter and pitcher precondition as
        // ShowUI_StealBase.
        SetPlayerInfo();
	}


    //---------------------------------------------
    //Description:接球手UI
    //---------------------------------------------
    public void ShowUI_ControlWait()
    {
        // Only makes the overlay visible and does not refresh its slots, unlike the ready phases.
        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
            this.MatchDayUI.SetActive(true);

        this.m_StickUI.ShowControlWaitUI();

        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        if (gameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            this.m_BaseButtonUI.ShowRelayUI();
            this.m_PitcherUI.OnExit();
        }
        else
        {
            this.m_BatterUI.OnExit();
            this.m_BaseButtonUI.ShowBatterHitUI();
            this.m_StickUI.LStickHide();

            // hide AutoButton
            this.m_AutoContactButton.SetActive(false);
        }
    }
	
	//---------------------------------------------
	//Description:壞球UI處理
	//---------------------------------------------
	public void ShowUI_DeadBall()
	{
		HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

		// Closes both control UIs, the minimap and the main board, leaving only the skip UI on the
		// stick.
		this.m_BatterUI.OnExit();
		this.m_PitcherUI.OnExit();
		this.m_StickUI.ShowSkipUI();

		gameManager.ShowMinimapGroup(false);

		//主螢幕UI控制
		this.m_MainBoardUI.onExit();

        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
            this.MatchDayUI.SetActive(false);
	}
	
	//---------------------------------------------
	//Description:設置投球屬性範圍與當前目標
	//---------------------------------------------
	public void SetCurrentPredict(int index, bool bActive)
	{
		this.m_PitcherUI.SetCurrentPredict(index, bActive);
	}
	
	//---------------------------------------------
	//Description:設置投手投球瞬間力道
	//---------------------------------------------
	public void UpdatePitchGauge(float fPitchGaugeScaleValue)
	{
		this.m_PitcherUI.UpdatePitchGauge(fPitchGaugeScaleValue);
	}

    private void SetAutnContactBtn()
    {
        // The saved m_AutoTracking setting is read for both the toggle and the stick UI, so both
        // start in the same state.
        this.m_AutoContactButton.GetComponent<UIToggle>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;
        this.m_StickUI.SetAutnContact(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking);
    }

    private void OnPlayAutoContactButton()
    {
        // The toggle's value at click time becomes the saved setting.
        GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking = m_AutoContactButton.GetComponent<UIToggle>().value;

        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        // Turning it off sets hitter mode eHDLS_HM_NONE and records CHECK_AUTOCONTACT with 0.
        // Turning it on sets eHDLS_HM_GUESS and records CHECK_AUTOCONTACT with 1 plus
        // USED_AUTOCONTACT with 1.
        if (m_AutoContactButton.GetComponent<UIToggle>().value == false)
        {
            // set none guess batting
            gameManager.m_HDLHitScene.m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);

            // Add Check AutoContact false
            GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOCONTACT, 0, true);
        }
        else
        {
            // set guess batting
            gameManager.m_HDLHitScene.m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_GUESS);

            // Add Check and use AutoContact true
            GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOCONTACT, 1, false);
            GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.USED_AUTOCONTACT, 1, true);
            
        }
        // The stick UI is updated from the saved value after the mode change, keeping it in step
        // with the toggle.
        this.m_StickUI.SetAutnContact(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking);
    }

    public void CancelStick()
    {
        this.m_StickUI.CancelStick();
    }

    public void SetPlayerInfo()
    {
        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();

        //打者條件顯示
        m_PlayerBatterCard.DisplayPlayerCard(gameManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo(), true);

        int iBatterContact = 0;
        int iBatterPower = 0;
        int iBatterSpeed = 0;

        // Contact depends on the pitcher's hand. Any of the three eBPH_LT values uses
        // BatterContactL, and every other hand uses BatterContactR.
        if(gameManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH
        || gameManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH
        || gameManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTBH)
        {
            // Each rating is cast to int before display.
            iBatterContact = (int)gameManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }
        else
        {
            iBatterContact = (int)gameManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }
        iBatterPower = (int)gameManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.BatterPower();
        iBatterSpeed = (int)gameManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER);

        this.m_BatterInfo[0].text = iBatterContact.ToString();
        this.m_BatterInfo[1].text = iBatterPower.ToString();
        this.m_BatterInfo[2].text = iBatterSpeed.ToString();
        // The condition text comes from PlayerCardDisPlay_s.GetConditionPer for the card's game
        // condition.
        this.m_BatterInfo[3].text = PlayerCardDisPlay_s.GetConditionPer(gameManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition());
        this.m_BatterCondition.spriteName = "condition_" + (gameManager.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition() + 1).ToString();
        // The lineup shown is the index from GetBatterCurrLineUP plus one, so index 0 shows "1".
        this.m_BatterLineUp.text = (gameManager.GetAIPlayerManager().m_AttackTeam.GetBatterCurrLineUP(gameManager.m_HDLHitScene.m_PlayerBatter) + 1).ToString();

        //投手條件顯示
        m_PlayerPitcherCard.DisplayPlayerCard(gameManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo(), true);

        int iPitcherSpeed = 0;
        int iPitcherControll = 0;
        int iPitcherSprit = 0;

        // Speed is read before control, but the labels are written control first to match the slot
        // order set in Initialize.
        iPitcherSpeed = (int)gameManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherSpeed();
        iPitcherControll = (int)gameManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl();
        iPitcherSprit = (int)gameManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.CommonSpirits();

        this.m_PitcherInfo[0].text = iPitcherControll.ToString();
        this.m_PitcherInfo[1].text = iPitcherSpeed.ToString();
        this.m_PitcherInfo[2].text = iPitcherSprit.ToString();
        this.m_PitcherInfo[3].text = PlayerCardDisPlay_s.GetConditionPer(gameManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition());
        this.m_PitcherCondition.spriteName = "condition_" + (gameManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition() + 1).ToString();
    }

    public void AddPitchZoneBall(bool bBatter = false)
    {
        // Before a new marker is added, every existing marker is faded by its distance from the
        // end of the list, and the last one is set active again.
        if (this.m_PitchZoneBallList.Count > 0)
        {
            for (int i = 0; i < this.m_PitchZoneBallList.Count; i++)
            {
                if (i == this.m_PitchZoneBallList.Count - 1)
                {
                    this.m_PitchZoneBallList[i].SetActive(true);
                }

                UITexture[] texs = this.m_PitchZoneBallList[i].GetComponentsInChildren<UITexture>();
                for (int j = 0; j < texs.Length; j++)
                {
                    // Alpha falls by 0.2 per step back. With 3 markers, indexes 0, 1 and 2 get
                    // 0.4, 0.6 and 0.8. A marker five or more steps back would reach 0 or below
                    // and is held at 0.1.
                    float fAlpha = 1 - (this.m_PitchZoneBallList.Count - i) * 0.2f;
                    if (fAlpha <= 0)
                        fAlpha = 0.1f;

                    texs[j].color = new Color(texs[j].color.r, texs[j].color.g, texs[j].color.b, fAlpha);
                }
            }
        }

        HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
        HDLHitScene m_HDLHitScene = gameManager.m_HDLHitScene;
        Camera PitcherCamera = null;
        PitcherCamera = m_HDLHitScene.m_CameraManager.GetPitchCamera();

        // A fresh copy of the prefab is made on every call. It stays in the list until
        // ClearPitchZoneBall destroys it.
        GameObject pitchBall = Object.Instantiate(Resources.Load("UI/PitchZone_BallGroup")) as GameObject;
        UITexture[] texes = pitchBall.GetComponentsInChildren<UITexture>();

        UITexture strikeTex = null;
        UITexture ballTex = null;
        // The prefab must contain children named PitchZone_Ball and PitchZone_Ball_ball. The one
        // left visible is chosen at the end of this method.
        for (int j = 0; j < texes.Length; j++)
        {
            if (texes[j].name == "PitchZone_Ball")
            {
                ballTex = texes[j];
            }
            else if (texes[j].name == "PitchZone_Ball_ball")
            {
                strikeTex = texes[j];
            }
        }

        // Ratio of vertical to horizontal scale against 800 by 480. At 1024 by 768 it is 1.6 /
        // 1.28 = 1.25, so offsets grow by 1.25. At 1920 by 1080 it is 2.25 / 2.4 = 0.9375, and the
        // factor stays 1 because only values above 1 are used.
        float offset = (Screen.height / 480f) / (Screen.width / 800f);
        if (bBatter)
        {
            Vector3 pitchBallPos = m_HDLHitScene.m_PitchFinalPos;
            // The final pitch position is flipped on x before projection for the batter view.
            pitchBallPos.x *= -1;

            // The pitch point goes through the pitch camera into screen space, then back out
            // through the UI camera into UI world space.
            Vector3 ScreenPos = PitcherCamera.WorldToScreenPoint(pitchBallPos);
            Vector3 MovePos = m_HDLHitScene.m_SceneUI.GetUICameraObj().GetComponent<Camera>().ScreenToWorldPoint(ScreenPos);

            if (m_HDLHitScene.m_PlayerBatter.IsLeftHitter())
            {
                // Left hitters use a factor of 235 and right hitters 240. Each is multiplied again
                // by the screen factor when that is above 1.
                MovePos.x *= 235;
                MovePos.y *= 235;
                if (offset > 1.0f)
                {
                    MovePos.x *= offset;
                    MovePos.y *= offset;
                }
            }
            else
            {
                MovePos.x *= 240;
                MovePos.y *= 240;
                if (offset > 1.0f)
                {
                    MovePos.x *= offset;
                    MovePos.y *= offset;
                }
            }

            Vector3 batterZonePos = this.m_BatterUI.m_BatterZone.transform.position;
            Vector3 pitcherZonePos = this.m_PitcherUI.m_PitcherZone.transform.position;

            float batterWidthOffset = this.m_BatterUI.m_BatterZone.GetComponent<UISprite>().width * 0.5f;
            // The half width is forced non-negative.
            if (batterWidthOffset < 0)
                batterWidthOffset = batterWidthOffset * -1;
            float batterHeightOffset = this.m_BatterUI.m_BatterZone.GetComponent<UISprite>().height * 0.5f;

            // The batter zone point moves left and down by half its size. The pitcher zone point
            // moves right and down by half its size. distanceVec is the gap between the two
            // points.
            batterZonePos.x -= batterWidthOffset;
            batterZonePos.y -= batterHeightOffset;

            float pitcherWidthOffset = this.m_PitcherUI.m_PitcherZone.GetComponent<UISprite>().width * 0.5f;
            float pitcherHeightOffset = this.m_PitcherUI.m_PitcherZone.GetComponent<UISprite>().height * 0.5f;

            pitcherZonePos.x += pitcherWidthOffset;
            pitcherZonePos.y -= pitcherHeightOffset;

            Vector3 distanceVec = pitcherZonePos - batterZonePos;
          
            Debug.Log("distanceVec : " + distanceVec);

            //---------------------------
            float spriteScale = 0;

            // Ratio of zone heights. For example, a batter zone 100 high against a pitcher zone 80
            // high gives 1.25, which rescales the position from pitcher-zone size to batter-zone
            // size.
            spriteScale = batterHeightOffset * 2 / (pitcherHeightOffset * 2);

            MovePos.x *= spriteScale;
            MovePos.y *= spriteScale;

            MovePos -= distanceVec;

            // Parented to the batter zone with unit scale before localPosition is set, so MovePos
            // is read in that zone's local space.
            pitchBall.transform.parent = this.m_BatterUI.m_BatterZone.transform;
            pitchBall.transform.localScale = Vector3.one;
            if (m_HDLHitScene.m_PlayerBatter.IsLeftHitter())
            {
                // Fixed nudges of 33 or 35 on x and 53 on y are scaled by the screen factor when
                // it is above 1.
                MovePos.x += (offset > 1.0f ? offset : 1) * 33;
                MovePos.y += (offset > 1.0f ? offset : 1) * 53;
            }
            else
            {
                MovePos.x += (offset > 1.0f ? offset : 1) * 35;
                MovePos.y += (offset > 1.0f ? offset : 1) * 53;
            }

            // z is fixed at 1 for every marker.
            MovePos.z = 1;
            pitchBall.transform.localPosition = MovePos;

            Debug.LogWarning(MovePos);

            this.m_PitchZoneBallList.Add(pitchBall);
        }
        else
        {
            Vector3 pitchBallPos = m_HDLHitScene.m_PitchFinalPos;

            Vector3 ScreenPos = PitcherCamera.WorldToScreenPoint(pitchBallPos);
            Vector3 MovePos = m_HDLHitScene.m_SceneUI.GetUICameraObj().GetComponent<Camera>().ScreenToWorldPoint(ScreenPos);

            // The pitcher view has no mirroring and no zone remapping. It scales by 240, then
            // shifts by -32 on x and +18 on y, each multiplied by the screen factor when above 1.
            MovePos.x *= (offset > 1.0f ? offset : 1) * 240;
            MovePos.y *= (offset > 1.0f ? offset : 1) * 240;

            MovePos.x -= (offset > 1.0f ? offset : 1) * 32;
            MovePos.y += (offset > 1.0f ? offset : 1) * 18;

            MovePos.z = 1;
            pitchBall.transform.parent = this.m_PitcherUI.m_PitcherZone.transform;
            pitchBall.transform.localScale = Vector3.one;
            pitchBall.transform.localPosition = MovePos;



            this.m_PitchZoneBallList.Add(pitchBall);
        }


        // A pitch in the strike zone disables strikeTex, the child named PitchZone_Ball_ball. Any
        // other pitch disables ballTex, named PitchZone_Ball.
        if (m_HDLHitScene.IsBallInStrikeZone())
        {
            strikeTex.enabled = false;
        }
        else
        {
            ballTex.enabled = false;
        }

    }

    public void ActiveAllBall(bool bActive)
    {
        // Shows or hides every marker without changing its fade.
        for (int i = 0; i < this.m_PitchZoneBallList.Count; i++)
        {
            this.m_PitchZoneBallList[i].SetActive(bActive);
        }
    }

    public void ClearPitchZoneBall()
    {
        for (int i = 0; i < this.m_PitchZoneBallList.Count; i++)
        {
            // Unity's Object.Destroy removes each marker at the end of the frame. Clearing the
            // list at once keeps AddPitchZoneBall from fading destroyed objects.
            Object.Destroy(this.m_PitchZoneBallList[i]);
        }
        this.m_PitchZoneBallList.Clear();
    }

    public void AdjustPitcherStrikeZone()
    {
        this.m_PitcherUI.AdjustStrikeZone();
    }
}

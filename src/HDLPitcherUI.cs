/*
 * Drives the pitcher-side UI of the hit scene through each pitch. Initialize looks up the scene
 * objects by name and hides every group, then ShowPitcherReadyUI, ShowPitcherThrowTimingUI,
 * ShowPitcherThrowUI, ShowPitcherThrowBallUI and ShowPitcherThrowEndUI show and fill the groups in
 * turn, and OnExit hides them again. All game data comes from the global game manager cast to
 * HDLSceneManager and its hit scene: the pitch list for the prediction buttons, turn and count for
 * the direction arrows, pitcher control for the gauge, the release grade for the release sprite
 * and ball data for the speed label. AdjustPitcherGauge stores the gauge size that
 * UpdatePitchGauge later grows from, so it has to run first. In league hard mode the zone, ball
 * markers, arrows and gauge zones are hidden.
 */
using UnityEngine;

public class HDLPitcherUI
{
	/// <summary>
	/// Toggle button; its checked state switches the pitcher mode between winning shot and none in
	/// OnPerfectButton.
	/// </summary>
	private GameObject m_PerfectButton = null;
	private GameObject m_PitcherGroup = null;
	private GameObject m_PitchGroup = null;
	private GameObject m_PitchGauge = null;
	private GameObject m_PitchGaugeZone_Perfect = null;
	private GameObject m_PitchGaugeZone_Good = null;
	private GameObject m_PitchGaugeZone_Normal = null;
	private GameObject m_PitchPoint = null;

	private GameObject m_PitchDirGroup = null;
	/// <summary>
	/// Five arrow objects found as PitchDir_1 to PitchDir_5; SetPitchTurnAndCount shows the first
	/// Count of them.
	/// </summary>
	private GameObject[] m_PitchDir = null;

	/// <summary>
	/// Authored sprite sizes read once in Initialize; every localScale below is a wanted size
	/// divided by one of these, so a scale of 1 keeps the authored size.
	/// </summary>
	private float m_pitchGaugeOrigWidth;
	private float m_pitchGaugeOrigHeight;
	private float m_pitchZoneOrigWidth;
	private float m_pitchZoneOrigHeight;

	/// <summary>
	/// Gauge size in 800x480 reference units, written by AdjustPitcherGauge and read by
	/// UpdatePitchGauge; it is zero until AdjustPitcherGauge has run.
	/// </summary>
	private float m_PitchGaugeWidth;
	private float m_PitchGaugeHeight;

	private GameObject m_PitcherThrowTimingGroup = null;
	private GameObject m_PitcherThrowGroup = null;
	private GameObject m_PitcherThrowEndGroup = null;

	private GameObject m_UIPictherBallSpeed = null;
	private GameObject m_UIPictherBallType = null;
	private UILabel m_UIPictherBallType_Text = null;

	private UISprite m_PitchRelease_Bad = null;

	// 예측 관련 
	private GameObject m_PredictGroup = null;
	/// <summary>
	/// Eight prediction buttons indexed by BPLAYER_PITCH value; the title and grade label arrays
	/// share the same index and are filled in Initialize.
	/// </summary>
	private GameObject[] m_ControlObject = null;     // 구종
	private UILabel[] m_ControlObject_Title = new UILabel[8];
	private UILabel[] m_PredictGrade = new  UILabel[8];

	public GameObject m_PitcherZone = null;

	private GameObject m_PerfectEffect = null;

	/// <summary>
	/// Last pitch index passed to SetCurrentPredict as active, so its sound plays only when the
	/// highlighted pitch changes; SetPredict sets it back to ePP_NONE.
	/// </summary>
	private E_PITCHERUI_PITCH m_eCurrentPitch = E_PITCHERUI_PITCH.ePP_NONE;

	public void Initialize()
	{
		// 완벽투구 버튼
		m_PerfectButton = GameObject.Find("PerfectButton");
		// Clicks go to OnPerfectButton, which plays its own sound, so the toggle's default click
		// sound is turned off.
		m_PerfectButton.GetComponent<UIButton>().ClickDelegate = OnPerfectButton;
		m_PerfectButton.GetComponent<UIToggle>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

		// 피처 전체 그룹
		m_PitcherGroup = GameObject.Find("PitcherGroup");

		// 투구 타이밍 UI 
		m_UIPictherBallType = GameObject.Find("PictherBallType");
		m_UIPictherBallType_Text = m_UIPictherBallType.transform.Find("Label").GetComponent<UILabel>();
		
		m_PitchGroup = GameObject.Find("PitchGroup");
		m_PitchGaugeZone_Perfect = GameObject.Find("PitchGaugeZone_P");
		m_PitchGaugeZone_Good = GameObject.Find("PitchGaugeZone_G");
		m_PitchGaugeZone_Normal = GameObject.Find("PitchGaugeZone_N");
		m_PitchPoint = GameObject.Find("PitchPoint");
		
		// Only the Normal zone's size is read; AdjustPitcherGauge scales all three zones against
		// it.
		m_pitchZoneOrigWidth = m_PitchGaugeZone_Normal.GetComponent<UISprite>().width;
		m_pitchZoneOrigHeight = m_PitchGaugeZone_Normal.GetComponent<UISprite>().height;
		
		m_PitchGauge = GameObject.Find("PitchGauge");
		m_pitchGaugeOrigWidth = m_PitchGauge.GetComponent<UISprite>().width;
		m_pitchGaugeOrigHeight = m_PitchGauge.GetComponent<UISprite>().height;
		
		// 투구 턴 Count
		
		m_PitchDirGroup = GameObject.Find("PitchDirGroup");
					
		// Count Setting
		m_PitchDir = new GameObject[5];
		// Object names start at 1 while the array starts at 0.
		for(int i=1 ; i<=5 ; ++i)
		{
			m_PitchDir[i-1] = GameObject.Find("PitchDir_"+ i);
		}
		
		// 투구 타이밍 체크 
		m_PitcherThrowTimingGroup = GameObject.Find("PitcherThrowTimingGroup");
		m_PitcherThrowGroup = GameObject.Find("PitcherThrowGroup");
		
		// Throw
		m_PitchRelease_Bad = GameObject.Find("Release_Bad").GetComponent<UISprite>();			
		
		// Throw End 
		m_PitcherThrowEndGroup = GameObject.Find("PitcherThrowEndGroup");
		m_UIPictherBallSpeed = GameObject.Find("PictherBallSpeed");
			
		// strikeZone
		m_PitcherZone = GameObject.Find("PictherSZone");
		
		// Perfect Effect
		m_PerfectEffect = GameObject.Find("Release_Perfect_Effect");
		// Stays hidden until OnPitchBallRelease gets a perfect release.
		m_PerfectEffect.SetActive(false);
		
		// 예측 UI
		m_PredictGroup = GameObject.Find("PredictGroup");
		m_ControlObject	= new GameObject[8];
		// This order fixes which BPLAYER_PITCH index each button stands for in SetPredict and
		// SetCurrentPredict.
		m_ControlObject[0] = m_PredictGroup.transform.FindChild("4FBButton").gameObject;           // 포
		m_ControlObject[1] = m_PredictGroup.transform.FindChild("CHGButton").gameObject;           // 체
		m_ControlObject[2] = m_PredictGroup.transform.FindChild("SLDButton").gameObject;           // 슬
		m_ControlObject[3] = m_PredictGroup.transform.FindChild("CRVButton").gameObject;           // 커
		m_ControlObject[4] = m_PredictGroup.transform.FindChild("FRKButton").gameObject;           // 포
		m_ControlObject[5] = m_PredictGroup.transform.FindChild("SNKButton").gameObject;           // 싱
		m_ControlObject[6] = m_PredictGroup.transform.FindChild("KNUButton").gameObject;           // 너
		m_ControlObject[7] = m_PredictGroup.transform.FindChild("2FBButton").gameObject;           // 투
		for(int i=0; i<8; ++i)
		{
			m_ControlObject_Title[i] 	= m_ControlObject[i].transform.FindChild("Label").GetComponent<UILabel>();
			m_PredictGrade[i]	= m_ControlObject[i].transform.FindChild("Grade").GetComponent<UILabel>();
		}
		
		// Groups are hidden only after every lookup, because GameObject.Find returns only active
		// objects; a second Initialize after this point would get null for objects in the hidden
		// groups.
		m_PredictGroup.SetActive(false);
		m_PitcherGroup.SetActive(false);
		m_PitcherZone.SetActive(false);
		m_PitcherThrowTimingGroup.SetActive(false);
		m_PitcherThrowGroup.SetActive(false);
		m_PitcherThrowEndGroup.SetActive(false);
		m_PerfectButton.SetActive(false);
	}

	/// <summary>
	/// 투수 모드 준비 UI
	/// 컨트롤, 어딜티, 구종, 존에 관한 3가지 정보 표시 
	/// </summary>
	public void ShowPitcherReadyUI()
	{
		m_PitcherZone.SetActive(true);
		m_PredictGroup.SetActive(true);

		m_PerfectButton.SetActive(false);

		// Fills the buttons and resets m_eCurrentPitch before the player picks a pitch.
		SetPredict();

		AdjustStrikeZone();

		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		SceneMgr.m_MainUI.ActiveAllBall(true);

		// 대전 모드
		if(GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel == LEAGUE_LEVEL.eLL_HARD)
		{
			// Runs after the general setup above and overrides it: the zone and ball markers just
			// shown are hidden again, and the gauge with its point is shown instead.
			m_PitcherZone.SetActive(false);
			SceneMgr.m_MainUI.ActiveAllBall(false);
			// PitchGauge보이기
			m_PitchGauge.SetActive(true);
			m_PitchPoint.SetActive(true);
		}
	}

	public void AdjustStrikeZone()
	{
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		HDLHitScene hitScene = SceneMgr.m_HDLHitScene;

		// Fits the zone object to the pitch camera's current view.
		GameUI.AdjustStrikeZoneUI( m_PitcherZone, hitScene.m_CameraManager.GetPitchCameraObj() );
	}

	public void OnExit()
	{
		m_PredictGroup.SetActive(false);
		m_PitcherGroup.SetActive(false);
		m_PitcherZone.SetActive(false);
		m_PitcherThrowTimingGroup.SetActive(false);
		m_PitcherThrowGroup.SetActive(false);
		m_PitcherThrowEndGroup.SetActive(false);
		m_PerfectButton.SetActive(false);
	}

	public void ShowPitcherThrowTimingUI()
	{
		m_PredictGroup.SetActive(false);

		m_PitcherGroup.SetActive(true);

		m_PitcherThrowTimingGroup.SetActive(true);
		m_PitchGroup.SetActive(true);

		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		HDLHitScene hitScene = SceneMgr.m_HDLHitScene;

		// The perfect button is shown only when the pitcher can use a winning shot.
		bool bEnable = hitScene.m_PlayerPitcher.IsEnableWinningShot();
		m_PerfectButton.SetActive(bEnable);

		// Turns every gauge part back on and unchecks the toggle, so the hard mode hiding below
		// has to come after this call.
		SetPitcherThrowTiming();

		// 대전 모드
		if(GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel == LEAGUE_LEVEL.eLL_HARD)
		{
			m_PitchDirGroup.SetActive(false);

			m_PitchGaugeZone_Perfect.SetActive(false);
			m_PitchGaugeZone_Good.SetActive(false);
			m_PitchGaugeZone_Normal.SetActive(false);
			

		}
	}

	public void ShowPitcherThrowUI()
	{
		// The winning-shot choice can no longer change once the throw starts.
		m_PerfectButton.SetActive(false);

		m_PitcherThrowGroup.SetActive(true);
		SetPitcherThrow();

		// 대전 모드
		if(GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel == LEAGUE_LEVEL.eLL_HARD)
		{
			// Hard mode hides the gauge and point that ShowPitcherReadyUI showed.
			m_PitchGauge.SetActive(false);
			m_PitchPoint.SetActive(false);
		}
	}

	public void ShowPitcherThrowBallUI()
	{
		// Hides the whole gauge group once the ball is in flight.
		m_PitchGroup.SetActive(false);
	}

	public void ShowPitcherThrowEndUI()
	{
		m_PitcherThrowEndGroup.SetActive(true);
		SetPitcherThrowEnd();
	}

	/// <summary>
	/// 포수의 예측
	/// </summary>
	public void SetPredict()
	{
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		BPlayerCardBaseInfo BaseInfo = SceneMgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo();
		// The enum value cast to int indexes all three eight-entry arrays.
		for(BPLAYER_PITCH i = BPLAYER_PITCH.eBP_PITCH1 ; i < BPLAYER_PITCH.ePITCH_NUM ; ++i)
		{
			int PitchType = BaseInfo.GetPitcherPitchType(i);
			// A type of -1 marks an empty slot, so its button and grade are hidden.
			if( PitchType == (-1))
			{
				m_ControlObject[(int)i].SetActive(false);
				m_PredictGrade[(int)i].gameObject.SetActive(false);
			}
			else
			{
				m_ControlObject[(int)i].SetActive(true);
				// Clears any highlight left by SetCurrentPredict.
				m_ControlObject[(int)i].GetComponent<UISprite>().spriteName = "pitcher-ball-control";
				m_ControlObject_Title[(int)i].text = BaseInfo.GetPitcherPitchName(i);
				
				m_PredictGrade[(int)i].gameObject.SetActive(true);
				// Names and empty slots come from the card base info, while grades come from the
				// AI player data's card.
				PlayerCard	PlayerCard = SceneMgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo();
				m_PredictGrade[(int)i].text = IconConverter.GetPitchValueString( PlayerCard.GetPitcherPitchValue(i) );
			}
		}
		
		m_eCurrentPitch		= E_PITCHERUI_PITCH.ePP_NONE;
	}
	
	/// <summary>
	/// Highlights or clears one button; the sound plays only when an active index differs from the
	/// last active one, so repeated calls for the same button stay silent.
	/// </summary>
	public void SetCurrentPredict(int index, bool bActive)
	{
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		BPlayerCardBaseInfo BaseInfo = SceneMgr.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo();
		
		if( bActive)
		{
			m_ControlObject[index].GetComponent<UISprite>().spriteName = "ball_course_over";
			if((int)m_eCurrentPitch != index)
			{
				m_eCurrentPitch = (E_PITCHERUI_PITCH)index;
				
				GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_PITCH);
			}
		}
		else
		{
			m_ControlObject[index].GetComponent<UISprite>().spriteName = "pitcher-ball-control";
		}
	}

	/// <summary>
	/// 투구 타이밍 
	/// </summary>
	private void SetPitcherThrowTiming()
	{
		m_PerfectButton.GetComponent<UIToggle>().value = false;
		SetActivePitchGauge(true);

		byte turn = 0 ;
		byte count = 0 ;
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		
		// Turn and count are worked out by GameRule from the pitcher data and the predicted pitch
		// number.
		GameRule.GetPitcherPitchTurnAndCount(SceneMgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData, SceneMgr.m_PrecdictNo, out turn, out count );
		
		SetPitchTurnAndCount(turn,count) ;
		
		// Pitch Gauge
		AdjustPitcherGauge();
		
		// UIPictherBallType 
		int ballTypeID = SceneMgr.m_PrecdictNo;
		// The predicted pitch number is also used as the ball type ID.
		BALLDATA ballData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(ballTypeID);
		if ( ballData == null )
		{
			// Missing ball data falls back to the English name for ID 0 and stops here.
			Debug.LogError("ballData == NULL");
			m_UIPictherBallType_Text.text = BPlayerStatePitcherPitchTBL.GetEngName(0);
			return;
		}
		
		
		m_UIPictherBallType_Text.text = BPlayerStatePitcherPitchTBL.GetEngName((uint)ballData.ID);
	}
	
	public void SetPitcherThrow()
	{
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		// The release grade set on the hit scene picks the release sprite.
		OnPitchBallRelease(SceneMgr.m_HDLHitScene.GetCurPitchRelease());
	}
	
	public void SetPitcherThrowEnd()
	{
		int ballSpeed = 0;
		
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		HDLHitScene hitScene = SceneMgr.m_HDLHitScene ;
			
		BALLDATA ballData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData(hitScene.GetCurrBallTypeID());

		// Speed comes back in km/h and is divided by 1.6 and truncated, e.g. 145 gives 90.625 and
		// the label "90 MPH".
		GetBallSpeed(ballData, out ballSpeed) ;
		
		// kmh -> miles
		m_UIPictherBallSpeed.GetComponent<UILabel>().text = string.Format("{0} MPH",(int)(ballSpeed/1.6));
	}
	
	/// <summary>
	/// Grows the gauge from the size AdjustPitcherGauge stored, e.g. stored width 100, release
	/// scale 0.5 and value 1 give 150, then a localScale of 300 divided by the authored width; the
	/// height uses the stored width too.
	/// </summary>
	public void UpdatePitchGauge( float fPitchGaugeScaleValue )
	{
		float _releaseScale = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX );
		
		float _width  = m_PitchGaugeWidth  + m_PitchGaugeWidth  * _releaseScale * fPitchGaugeScaleValue;
		float _height = m_PitchGaugeWidth + m_PitchGaugeWidth * _releaseScale * fPitchGaugeScaleValue;
	
		// PitchGroup_1
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		HDLHitScene hitScene = SceneMgr.m_HDLHitScene;
		// The indicator's world position goes to screen space through the game camera and back to
		// world space through the object named Camera, with z set to 0, so the group sits over the
		// indicator.
		Camera pitchCamera = hitScene.m_CameraManager.GetCamera().camera;
		Vector3 _posScreen = pitchCamera.WorldToScreenPoint(SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchIndicatorPos);
		GameObject camera = GameObject.Find("Camera");
		Vector3 _posWorld = camera.GetComponent<Camera>().ScreenToWorldPoint(_posScreen);
		m_PitchGroup.transform.position = new Vector3(_posWorld.x, _posWorld.y, 0.0f);
		
	
		// PitchGauge_1
		m_PitchGauge.transform.localScale = new Vector3( (_width*2.0f)/m_pitchGaugeOrigWidth, (_height*2.0f)/m_pitchGaugeOrigHeight, 0.0f );
	}
	
	/// <summary>
	/// Pitcher throw timing gauge 의 크기를 조절합니다..
	/// </summary>
	public void AdjustPitcherGauge()
	{
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		// The control stat is turned by GameRule into a world-space size that sets both gauge
		// position and size.
		float controller  = SceneMgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl();
		
		// Midpoint of two strike zone config values, used as the gauge's base height.
		float ZoneCenterH = ( GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH ) + GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT ) ) * 0.5f;
		

		float _controlValue = GameRule.GetPitcherControlValue( (ushort)controller );
		
		// PitchPos
		Vector3 _worldPos = new Vector3( 0.0f+ _controlValue*0.5f, ZoneCenterH - _controlValue*0.5f, 0.0f);
		HDLHitScene hitScene = SceneMgr.m_HDLHitScene;
		Camera pitchCamera = hitScene.m_CameraManager.GetCamera().camera;
		// The point is offset half the control value in x and down half in y from (0,
		// ZoneCenterH), e.g. control 0.4 and center 0.8 give (0.2, 0.6).
		Vector3 _posInScreen = pitchCamera.WorldToScreenPoint(_worldPos);
		GameObject camera = GameObject.Find("Camera");
		Vector3 _groupPos = camera.GetComponent<Camera>().ScreenToWorldPoint(_posInScreen);
		_groupPos.z = 0.0f;
		m_PitchGroup.transform.position = _groupPos;
		
		// 핏치게이지 포지션을 카메라 
		Vector3 min = pitchCamera.WorldToScreenPoint(_worldPos);
		
		// Moving by a full control value the other way gives the opposite corner, e.g. (0.2, 0.6)
		// becomes (-0.2, 1.0); the screen distance between the two corners is the gauge size.
		_worldPos.x -= _controlValue;
		_worldPos.y += _controlValue;
	
		Vector3 max = pitchCamera.WorldToScreenPoint(_worldPos);
		
		
		float _width = max.x -min.x;
		float _height = max.y -min.y;

		// 원본 영상을 android 해상도에 적용.

		float _baseWidth = 800f;
		float _baseHeight = 480f;

		// Screen pixels become 800x480 reference units, e.g. 200 pixels on a 1600-pixel-wide
		// screen gives 100.
		_width = _width* _baseWidth/ Screen.width ;
		_height = _height* _baseHeight/Screen.height;
		
		float _scaleWidth = _width/m_pitchGaugeOrigWidth;
		float _scaleHeight = _height/m_pitchGaugeOrigHeight;

		m_PitchGauge.transform.localScale = new Vector3( _scaleWidth, _scaleHeight, 1.0f );
		
		// Stored so UpdatePitchGauge grows from the same base size.
		m_PitchGaugeWidth = _width;
		m_PitchGaugeHeight = _height;

		
		float _releaseScale = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX );
		
		// _width , _height 는 원본 width, height
		float _pitchZoneWidth_Normal  = m_PitchGaugeWidth  + m_PitchGaugeWidth  * _releaseScale * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_NormalRate;
		float _pitchZoneHeight_Normal = m_PitchGaugeWidth + m_PitchGaugeWidth * _releaseScale * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_NormalRate;
		m_PitchGaugeZone_Normal.transform.localScale = new Vector3( (_pitchZoneWidth_Normal*2.0f)/m_pitchZoneOrigWidth, (_pitchZoneHeight_Normal*2.0f)/m_pitchZoneOrigHeight, 0.0f );
		
		float _pitchZoneWidth_Good  = m_PitchGaugeWidth  + m_PitchGaugeWidth  * _releaseScale * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_GoodRate;
		float _pitchZoneHeight_Good = m_PitchGaugeWidth + m_PitchGaugeWidth * _releaseScale * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_GoodRate;
		m_PitchGaugeZone_Good.transform.localScale = new Vector3( (_pitchZoneWidth_Good*2.0f)/m_pitchZoneOrigWidth, (_pitchZoneHeight_Good*2.0f)/m_pitchZoneOrigHeight, 0.0f );
		
		float _pitchZoneWidth_Perfect  = m_PitchGaugeWidth  + m_PitchGaugeWidth  * _releaseScale * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_PerfectRate;
		float _pitchZoneHeight_Perfect = m_PitchGaugeWidth + m_PitchGaugeWidth * _releaseScale * SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchGaugeZone_PerfectRate;
		m_PitchGaugeZone_Perfect.transform.localScale = new Vector3( (_pitchZoneWidth_Perfect*2.0f)/m_pitchZoneOrigWidth, (_pitchZoneHeight_Perfect*2.0f)/m_pitchZoneOrigHeight, 0.0f );
	}
	
	/// <summary>
	/// 초기위치 그룹의 Rotation 을 바꿔준다.
	/// </summary>
	public void SetPitchTurnAndCount( byte Turn , byte Count )
	{
		// Turns the group back on first, since an earlier turn of 0 may have hidden it.
		m_PitchDirGroup.SetActive(true);
		
		switch( Turn )
		{
			// Turn 0 hides the arrows, turns 1 to 8 step the rotation by 45 degrees (1 is 0, 2 is
			// 315, 8 is 45), and any other turn keeps the last rotation.
			case 0 : m_PitchDirGroup.SetActive(false); break;
			case 1 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0.0f,0.0f,0.0f);     break;
			case 2 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0.0f,0.0f,315.0f);   break;
			case 3 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0.0f,0.0f,270.0f);   break;
			case 4 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0.0f,0.0f,225.0f);   break;
			case 5 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0.0f,0.0f,180.0f);   break;
			case 6 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0.0f,0.0f,135.0f);   break;
			case 7 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0.0f,0.0f,90.0f);    break;
			case 8 : m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0.0f,0.0f,45.0f);    break;
		}
		
		for(int i=0 ; i<5 ; ++i)
		{
			// Count 3 shows arrows 0 to 2; a count of 5 or more shows all five.
			if( Count > i )
			{
				m_PitchDir[i].SetActive(true);
			}
			else
			{
				m_PitchDir[i].SetActive(false);
			}
		}
	}
	
	private void GetBallSpeed(BALLDATA ballData, out int _outBallSpeed)
	{
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		HDLHitScene hitScene = SceneMgr.m_HDLHitScene ;
			
		float distance = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE );
		// Distance times 3600 divided by the seconds-per-meter value gives a per-hour figure,
		// which is scaled below by a ball ratio and divided by 1000.
		float fThrowHour = distance*3600.0f / hitScene.m_fSecPrtMeter;
		
		MonoBehaviourExtend TempNetObj = GlobalData.GetGameManager() as MonoBehaviourExtend;		
		// Only the in-game manager in pitcher play uses fThrowViewThrowRatio. Every other case,
		// including batter play, uses fHitViewThrowRatio.
		if ( TempNetObj.GetClassType() == (int)CLASS_TYPE.CT_HDLSceneManager )
		{
			
			if((TempNetObj as HDLSceneManager).m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				// The product is truncated to int before the integer division, e.g. 145900.7 gives
				// 145.
				_outBallSpeed = (int)(fThrowHour*ballData.fHitViewThrowRatio)/1000 ;

			}
			else
			{
				_outBallSpeed = (int)(fThrowHour*ballData.fThrowViewThrowRatio)/1000 ;
			}
		}
		else
		{
			_outBallSpeed = (int)(fThrowHour*ballData.fHitViewThrowRatio)/1000 ;
		}
		
	}
	
	////////////////////////////////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////////////////////
	/// UI Event 
	////////////////////////////////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////////////////////////////
	private void OnPerfectButton()
	{
		// Read inside the click handler, so it holds the toggle's state after this click.
		bool active = m_PerfectButton.GetComponent<UIToggle>().isChecked;
		HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		
		if( active )
		{
			// Winning shot hides the gauge and its zones; unchecking restores them.
			SceneMgr.m_HDLHitScene.m_SceneState.SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT);
			SetActivePitchGauge(false);
		}
		else
		{
			SceneMgr.m_HDLHitScene.m_SceneState.SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_NONE);
			SetActivePitchGauge(true);
		}
		
		GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_k_PITCH);

	}
	
	/// <summary>
	/// Shows or hides the gauge and all three zones together, but not the point.
	/// </summary>
	private void SetActivePitchGauge(bool _active)
	{
		m_PitchGauge.SetActive(_active);
		m_PitchGaugeZone_Perfect.SetActive(_active);
		m_PitchGaugeZone_Good.SetActive(_active);
		m_PitchGaugeZone_Normal.SetActive(_active);
	}
	
	/// <summary>
	/// One sprite shows all four release grades by name; other enum values leave the sprite and
	/// effect unchanged.
	/// </summary>
	public void OnPitchBallRelease(BPLAYER_PITCH_RELEASE release)
	{
		switch(release)
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
			m_PitchRelease_Bad.spriteName="bad";
			m_PerfectEffect.SetActive(false);
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			m_PitchRelease_Bad.spriteName="normal";
			m_PerfectEffect.SetActive(false);
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			m_PitchRelease_Bad.spriteName="good";
			m_PerfectEffect.SetActive(false);
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			m_PitchRelease_Bad.spriteName="perfect";
			{
				HDLSceneManager SceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
				
				// Only a perfect release shows the effect, placed over the pitch indicator with
				// the same camera projection as UpdatePitchGauge.
				if( SceneMgr != null )
				{
					// Position
					
					m_PerfectEffect.SetActive(true);
					
					HDLHitScene hitScene = SceneMgr.m_HDLHitScene;
					Camera pitchCamera = hitScene.m_CameraManager.GetCamera().camera;
					Vector3 _posInScreen = pitchCamera.WorldToScreenPoint(SceneMgr.m_HDLHitScene.m_SceneUI.m_PitchIndicatorPos);
					GameObject camera = GameObject.Find("Camera");
					Vector3 _PerfectEffec_pos = camera.GetComponent<Camera>().ScreenToWorldPoint(_posInScreen);
					_PerfectEffec_pos.z = 0.0f;
					
					m_PerfectEffect.transform.position = _PerfectEffec_pos;
					
				}
				
			}
			break;
		}
	}
}

/*
 * Runs the help scene. Start registers the level manager globally, builds a GameHelpSceneUI and
 * looks up the two sound objects. On1Button and On2Button stop both sounds and switch the UI to
 * contents 1 or 2. On3Button plays GarlaniaSound and starts a staff roll. Update then advances the
 * staff roll each frame, measured from m_StaffRollStartTime: first a logo value, then StaffBGM
 * starts, then background crossfades and scrolling.
 */
using UnityEngine;

public class GameHelpSceneManager : MonoBehaviourExtend {
	// Member
	private GameHelpSceneUI m_SceneUI	= null;

	// 초기화 체크
	private bool	m_bInitialize = false;

	////////////////////////////////////////////////////////////////
	/// 게임에 사용하는 매니저들
	////////////////////////////////////////////////////////////////
	private s_LevelManager	LEVEL_MANAGER	= null;
	private s_NetManager	NETMANAGER		= null;

	/// <summary>
	/// True from On3Button until On1Button or On2Button; every branch of Update checks it first, so
	/// nothing advances while it is false.
	/// </summary>
	bool	m_bOnStaffRoll			=	false;
	float	m_StaffRollStartTime	=	0.0f;
	GameObject	GarlaniaSound;
	GameObject	StaffBGM;
								
////////////////////////////////////////////////////////////////
// 초기화

	// 생성자
	public	 GameHelpSceneManager() {
	}

	// Class Type을 구분하기 위한 값을 보낸다.
	public override int	GetClassType() { return (int)CLASS_TYPE.CLASS_GAMESCENE_MANAGER; }

	// 파괴자
	public override void Destroy() {
		// Clears the global game manager reference when this manager is destroyed.
		GlobalData.SetGameManager(null);
	}

	// Scene 변하기 전에 설정 할 것들 설정
	public override void SceneChangeSetting() {

	}

	// 시작
	void Start () {

		Initialize();

	}

	// 초기화
	void Initialize() {
		// 중복 방지
		if (m_bInitialize)
			return;
		// Set before any work, so a second call returns at once.
		m_bInitialize = true;
		
		//////////////////////
		// Level Manager 설정, 있으면 
		GameObject LevelManagerGameObject = GameObject.Find("LevelManager");
		if (null != LevelManagerGameObject) { 
			LEVEL_MANAGER = LevelManagerGameObject.GetComponent<s_LevelManager>();
		}
		// Runs even when no LevelManager object exists, in which case null is registered.
		// GameHelpSceneUI reads this global while attaching, so this must come before the UI is
		// created.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		
		// UI 초기화
		m_SceneUI = new GameHelpSceneUI();
		m_SceneUI.Initialize();
	    
		// 사운드 처리
		GarlaniaSound	=	GameObject.Find("GarlaniaSnd");
		StaffBGM	=	GameObject.Find("StaffBGM");

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.SceneChangeSetting();
        }
	}
////////////////////////////////////////////////////////////////
// 이벤트
	#region 이벤트

	public override void RJoystickOnPress(RJoyStick stick) {
	}
	
	public override void RJoyStickOnRelease(RJoyStick stick) {
	}
	
	public override void RJoyStickOnChange(RJoyStick stick) {
	}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {
	}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {

	}
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {

	}
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {

	}
	
	public override bool OnBackButton() {
		return false;
	}

	public override bool OnExitButton() {
		return false;
	}

	public override bool OnProgressButton() {
		return false;
	}

	void On1Button()	{
		StaffBGM.audio.Stop();
		GarlaniaSound.audio.Stop();
		m_bOnStaffRoll	=	false;
		m_SceneUI.SetContentsIdx(1);
	}
	void On2Button()	{
		StaffBGM.audio.Stop();
		GarlaniaSound.audio.Stop();
		m_bOnStaffRoll	=	false;
		m_SceneUI.SetContentsIdx(2);
	}
	void On3Button()	{
		GarlaniaSound.audio.Play();
		m_bOnStaffRoll		=	true;
		m_SceneUI.UpdateStaffRollLogo(0.0f);
		// All three phases in Update are measured from this time.
		m_StaffRollStartTime	=	Time.time;
		m_SceneUI.SetContentsIdx(3);	
	}

	/// <summary>
	/// Phases after On3Button at t0: up to t0+3.0 the logo is updated; from 3.0 to 4.5 the music
	/// starts and the background timer is reset; past 4.5 the background and scroll update. The
	/// middle test only matches that window because the first test catches everything past 4.5.
	/// </summary>
	void Update() {
		if(m_bOnStaffRoll && Time.time > m_StaffRollStartTime+4.5)	{
			m_SceneUI.UpdateStaffBackGround();
			m_SceneUI.UpdateSteffRollScroll();
		}		
		else if( m_bOnStaffRoll && Time.time > m_StaffRollStartTime+3.0f )	{
			// Only the first frame in this window starts the music. Volume comes from the saved
			// config when a level manager exists.
			if(StaffBGM.audio.isPlaying == false)	{
				if(GlobalData.GetLevelManager() != null)
					StaffBGM.audio.volume	=	GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bgmVolume;
				StaffBGM.audio.Play();
			}
			// Reset every frame of the 3.0–4.5 window. When the background phase begins, its
			// elapsed time therefore counts from about t0+4.5, not from when the UI was built.
			m_SceneUI.SetBackGroundTimerReset();
		}
		else if(m_bOnStaffRoll && Time.time <= m_StaffRollStartTime+4.5) {
			// Elapsed time divided by 2.5. For example, 1.25 s gives 0.5 and 2.5 s gives 1.0, and
			// the value reaches about 1.2 just before 3.0 s hands over to the next branch.
			m_SceneUI.UpdateStaffRollLogo( (Time.time-m_StaffRollStartTime) / 2.5f );
		}
	}

	void OnGUI() {
		Utility.OnGUI();
	}
	#endregion

}

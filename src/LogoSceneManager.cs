/*
 * Runs the startup scene. It shows three timed logo stages, downloads asset patches, loads local
 * data, connects to the server and carries the account login through a chain of request and
 * response packets before pushing the next scene. Update calls ActiveNextScene on each frame, and
 * ActiveNextScene works as a state machine over boolean flags. Responses arrive through
 * OnReceiveServerMessage, whose handlers read fields from NETMANAGER.Read in a fixed order and
 * often write the next request through NETMANAGER.Write. A watchdog timer, m_bDisconnectServer and
 * m_bLoginSuccess are shared by all of these and decide whether per-frame progress continues,
 * stops or ends in a scene push.
 */
using System.IO;
using System;
using UnityEngine;

public class LogoSceneManager : MonoBehaviourExtend, INetwork, IRalraTiaMessageDelegater
{
	/// <summary>
	/// Each timed logo stage in ActiveNextScene waits until m_LogoSceneTimer reaches this value.
	/// Three stages run in sequence, each starting from a reset timer, so roughly 9 seconds pass
	/// before patching begins.
	/// </summary>
	private const float			m_fLogoFadeOutTime			= 3.0f;
	/// <summary>
	/// UpdateServerWaiting compares against this with a strict greater-than. The timeout therefore
	/// fires on the first frame after the accumulated time passes 20.0, not on the frame where it
	/// equals it.
	/// </summary>
	private const float			m_fAutoDisconnectDelay		= 20.0f;			// 게임라이브 로그인에 실패할 경우 k2에서 DISCONNECT가 일어나지 않아 무한 대기 현상 발생을 방지하기 위해 20초 Delay에 자동 접속종료 시킴

	/// <summary>
	/// Found by object name in Start and used by almost every method. Initialize and
	/// ActiveNextScene rely on it being set before they run.
	/// </summary>
	private s_LevelManager		LEVEL_MANAGER				= null;
	/// <summary>
	/// Also found in Start. It carries all outgoing packets through Write and all incoming packet
	/// bodies through Read.
	/// </summary>
	private s_NetManager		NETMANAGER					= null;
	
	/// <summary>
	/// Gets Time.deltaTime added on every Update, even after m_bDisconnectServer stops the flow.
	/// Only the first two logo transitions in ActiveNextScene reset it to zero.
	/// </summary>
	private CustomTimer			m_LogoSceneTimer			= null;
	/// <summary>
	/// Only advances inside UpdateServerWaiting, and only while m_bCheckServerWaiting is set.
	/// SetServerWaitingCheck is the only place that resets it.
	/// </summary>
	private	CustomTimer			m_ServerWaitingTimer		= null;

	/// <summary>
	/// Scene pushed once login succeeds while g_PreLoading is set. The response handlers overwrite
	/// it with TeamCreateScene or SinglePlayMenuScene, and ActiveNextScene may change it to
	/// PreLoadingScene.
	/// </summary>
	private GameScene			m_NextScene					= GameScene.SinglePlayMenuScene;

	/// <summary>
	/// Makes Initialize a one-time call even if it is invoked again.
	/// </summary>
	private bool				m_bInitialize				= false;
	/// <summary>
	/// Set before LEVEL_MANAGER.LoadData is called, so local data is loaded exactly once per scene.
	/// </summary>
	private	bool				m_bLoadLocalData			= false;

	/// <summary>
	/// Set by onRalratiaAccountLogin when the server has no live ID but a stored certification
	/// exists. onGameAccountLogin reads it on success to send the live account update and record
	/// the system mission.
	/// </summary>
	private bool				m_bRalratiaAccountUpdateNeed	= false;

	/// <summary>
	/// During the logo phase at most one of this flag, m_bCyrotrosLogoFadeIn and m_bGoogleFadeIn is
	/// true. Which one is true selects the current stage in ActiveNextScene.
	/// </summary>
	private bool				m_bRalratiaLogoFadeIn		= false;
	/// <summary>
	/// Third logo stage. Once it is cleared, all three stage flags stay false and ActiveNextScene
	/// moves on to patching.
	/// </summary>
	private	bool				m_bCyrotrosLogoFadeIn		= false;

	// patch
	private bool				m_bEndDownloadPatch			= false;
	
	/// <summary>
	/// Looked up from the "PatchManager" object in Start. ActiveNextScene starts it, and
	/// UpdatePatch polls it for progress and completion.
	/// </summary>
	private AssetPatchDownloader m_AssetPatchDownloader		= null;

	/// <summary>
	/// When true, Update returns before the timeout check and before ActiveNextScene, which freezes
	/// the scene where it is. Several success paths in the login handlers set it back to false.
	/// </summary>
	private	bool				m_bDisconnectServer			= false;

	/// <summary>
	/// Set by the response handlers when the account flow is done. The next successful frame of
	/// ActiveNextScene uses it to push a scene, and Update uses it to suppress the timeout popup.
	/// </summary>
	private	bool				m_bLoginSuccess				= false;

	/// <summary>
	/// Switched on and off only through SetServerWaitingCheck, so that the timer reset stays paired
	/// with the flag.
	/// </summary>
	private	bool				m_bCheckServerWaiting		= false;		// 일정시간 무응답을 체크할지 여부

	/// <summary>
	/// Set whenever the external login is requested. Only onRalratiaLive_PhoneBookProcessEnd clears
	/// it, and while it is true ActiveNextScene does not re-arm the watchdog.
	/// </summary>
	private	bool				m_bRalratiaLoginWaiting		= false;		// 게임라이브 로그인 대기중일경우 대기시간 체크안함

	/// <summary>
	/// These five widgets are shown together when the download starts and hidden together when
	/// UpdatePatch sees completion. The slider, file name and percent are refreshed on each frame
	/// in between.
	/// </summary>
	private GameObject			m_UpdateProgress			= null;
	private	GameObject			m_UpdateFileName			= null;
	private	GameObject			m_UpdateFileNameHeader		= null;
	private	GameObject			m_UpdatePercent				= null;
	private	GameObject			m_UpdatePercent_			= null;
	
	/// <summary>
	/// Gets its "v"-prefixed text in Initialize but stays hidden until the third logo stage ends.
	/// </summary>
	private GameObject			m_VersionText				= null;
	private GameObject			m_LogoBackground			= null;
	private GameObject			m_CyrotrosLogo				= null;
	private GameObject			m_RalraTialLogo				= null;
	private GameObject			m_GamePrivacyBtn			= null;
	private GameObject			m_LoadingBG					= null;
	/// <summary>
	/// Stays visible from scene start, since Initialize does not hide it, until the first stage
	/// transition hides it.
	/// </summary>
	private GameObject			m_GoogleBG					= null;
	/// <summary>
	/// Starts true, so the first stage of ActiveNextScene is the one that leaves GoogleBG on screen
	/// for the first 3 seconds.
	/// </summary>
	private bool				m_bGoogleFadeIn				= true;

	/// <summary>
	/// The base-class input, UI event, report and motion callbacks have empty bodies here, so these
	/// events have no effect during this scene.
	/// </summary>
	public override void RJoystickOnPress(RJoyStick stick){}

	public override void RJoyStickOnRelease(RJoyStick stick){}

	public override void RJoyStickOnChange(RJoyStick stick){}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo){}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go){}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion){}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion){}
	
	/// <summary>
	/// The back, exit and progress button hooks all return false and do nothing else.
	/// </summary>
	public override bool OnBackButton() {
		return false;
	}
	
	public override bool OnExitButton() {
		return false;
	}

	public override bool OnProgressButton() {
		return false;
	}

	/// <summary>
	/// This disconnect callback and the three string callbacks below have empty bodies. Disconnects
	/// and gift or resume messages change no state here.
	/// </summary>
	public void OnDisconnectServer()
	{
		
	}

	public void onGameResume(string arg) {
	}

	public void onGetGift(string arg) {
	}

	public void onGetGiftFailed(string arg) {
	}

	/// <summary>
	/// Identifies this manager's kind to code that works with the base type.
	/// </summary>
	public override int GetClassType(){return (int)CLASS_TYPE.CT_LOGO_SCENE_MGR;}

	/// <summary>
	/// Unity calls Awake before Start, so both timers already exist, at zero, before the first
	/// Update or any callback that touches them.
	/// </summary>
	void Awake() {
		// 일정시간 로그인 무응답시 타임아웃 처리 Timer init
		m_LogoSceneTimer					= new CustomTimer();
		m_LogoSceneTimer.Time				= 0;
		m_LogoSceneTimer.Active				= true;

		m_ServerWaitingTimer				= new CustomTimer();
		m_ServerWaitingTimer.Time			= 0;
		m_ServerWaitingTimer.Active			= true;

		SceneChangeSetting ( );
	}

	/// <summary>
	/// Clears the two registrations that Start made, on the level manager and in GlobalData, so
	/// they no longer point at this manager.
	/// </summary>
	public override void Destroy ( )
	{
		GlobalData.GetLevelManager().SetLogoSceneManager ( null );
		GlobalData.SetGameManager ( null );
	}

	/// <summary>
	/// Called from Awake, so any system popup left open by the previous scene is closed before the
	/// logos show.
	/// </summary>
	public	override	void	SceneChangeSetting ( ) {

		// 시스템 팝업을 닫아준다.
		GamePopupUI.ClosePopup (true, false);

	}

	void Start () {

		// Keeps the screen from dimming through the logo, download and login stages, which can run
		// for a long time without input.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Time.deltaTime is scaled by timeScale. If a previous scene had left it at 0, neither
		// timer would advance and the logo stages and timeout would never fire.
		Time.timeScale = 1.0f;

		// 레벨매니저 초기화, 이름 변경하지 말 것

		GameObject	LevelManagerObject							= GameObject.Find ( "LevelManager" );

		// UnityToApp gets this object as its listener. The current scene is marked as
		// PressKeyScene, and this manager becomes the message delegate so app messages reach it.
		if(LevelManagerObject)
		{
			UnityToApp.setUnityListerner ( LevelManagerObject );

			LEVEL_MANAGER											= LevelManagerObject.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene                           ( GameScene.PressKeyScene);
			LEVEL_MANAGER.SetRalraTiaMessageDelegate					(this);
		}

		GameObject NetObject										= GameObject.Find ( "NetManager" );

		if (NetObject)
		{
			NETMANAGER												= NetObject.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface									( this );
			NETMANAGER.SetDataManager								( LEVEL_MANAGER );
			// NETMANAGER is given this manager as its packet interface and the level manager as
			// its data manager. Any open connection is then closed, so ActiveNextScene later opens
			// a fresh one.
			NETMANAGER.Disconnect									();
		}

		// Runs after both lookups, so the level manager and net manager reference each other, and
		// GlobalData can hand out this manager and the level manager to other code.
		LEVEL_MANAGER.SetNetManager									( NETMANAGER );
		LEVEL_MANAGER.SetLogoSceneManager							( this );

		GlobalData.SetLevelManager									( LEVEL_MANAGER );
		GlobalData.SetGameManager									( this );

		// The config is read before the language override below, so that override replaces the
		// loaded language value instead of being overwritten by it.
		LEVEL_MANAGER.m_GameDataStorage.ReadGameConfigData			();
		LEVEL_MANAGER.m_GameSceneManager.ClearSceneStack			();

		// IsInitialEnter is true only when neither Version.bin nor Ceritification.bin exists in
		// persistentDataPath.
		LEVEL_MANAGER.InitialEnter									= IsInitialEnter ();

		if (LEVEL_MANAGER.InitialEnter == true)
		{
			// On a first entry, Korean maps to KOR, Japanese to JP, Thai and Chinese both to CHI,
			// and Spanish to ENG. Any other language leaves the value read from config, and
			// nothing here writes the change back.
			switch (Application.systemLanguage)
			{
				case SystemLanguage.Korean:
					LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_Lang	= (byte)LANGUAGE.KOR;
					break;
                case SystemLanguage.Japanese:
                    LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_Lang = (byte)LANGUAGE.JP;
					break;
				case SystemLanguage.Thai:
				case SystemLanguage.Chinese:
					LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_Lang = (byte)LANGUAGE.CHI;
					break;
				case SystemLanguage.Spanish:
					LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_Lang = (byte)LANGUAGE.ENG;
					break;
			}
		}

		// This assumes a "PatchManager" object exists in the scene, because the result is
		// dereferenced at once.
		m_AssetPatchDownloader										= GameObject.Find ( "PatchManager" ).GetComponent<AssetPatchDownloader>();

		// Must come after NETMANAGER and LEVEL_MANAGER are assigned, because Initialize queries
		// NETMANAGER and the mission manager.
		Initialize													();

		// Writes a one-time device and version report to the log file each time this scene starts,
		// framed by separator lines.
		LEVEL_MANAGER.ReportLogFile(" LogoSceneManager Start-------------------------------------------");
		LEVEL_MANAGER.ReportLogFile(" SysInfo OS = " + SystemInfo.operatingSystem);
		LEVEL_MANAGER.ReportLogFile(" SysInfo MemSize = " + SystemInfo.systemMemorySize);
		LEVEL_MANAGER.ReportLogFile(" SysInfo DeviceModel = " + SystemInfo.deviceModel);
		LEVEL_MANAGER.ReportLogFile(" SysInfo DeviceName = " + SystemInfo.deviceName);
		LEVEL_MANAGER.ReportLogFile(" SysInfo graphicsDeviceName = " + SystemInfo.graphicsDeviceName);
		LEVEL_MANAGER.ReportLogFile(" SysInfo graphicsDeviceVendor = " + SystemInfo.graphicsDeviceVendor);
		LEVEL_MANAGER.ReportLogFile(" SysInfo graphicsMemorySize = " + SystemInfo.graphicsMemorySize);
		LEVEL_MANAGER.ReportLogFile(" SysInfo Used = " + System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64 + "/ " + System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize64);
		LEVEL_MANAGER.ReportLogFile(" SysInfo Screen  = (" + Screen.width + " X " + Screen.height + ")");
		LEVEL_MANAGER.ReportLogFile(" SysInfo GameVersion  = " + GlobalData.g_VersionName);
		LEVEL_MANAGER.ReportLogFile(" -----------------------------------------------------------------");

		// Stops any background music carried over from the previous scene.
		BGMManager.StopBGM ();
	}

	/// <summary>
	/// Finds the scene objects by name, hides everything except GoogleBG, sets the version text and
	/// frees memory. It also reports a failed reconnect from the previous scene.
	/// </summary>
	private void Initialize ()
	{
		if (m_bInitialize == true)
			return;

		m_bInitialize												= true;

		GameObject UICameraObject									= GameObject.Find ( "UICamera" );

		// Registers the "UICamera" object globally before any popup can open in this scene.
		GlobalData.SetCurrentUICamera ( UICameraObject );
		
		m_LogoBackground											= GameObject.Find ( "LogoBackground" );
		m_LogoBackground.SetActive ( false );

		m_RalraTialLogo												= GameObject.Find ( "RalraTialTitle" );
		m_RalraTialLogo.SetActive ( false );

		m_CyrotrosLogo												= GameObject.Find ( "CyrotroTitle" );

		m_UpdateProgress											= GameObject.Find ( "UpdateProgress" );
		m_UpdateFileName											= GameObject.Find ( "UpdateFileName" );
		m_UpdateFileNameHeader										= GameObject.Find ( "UpdateFileNameHeader" );
		m_UpdatePercent												= GameObject.Find ( "UpdatePercent" );
		m_UpdatePercent_											= GameObject.Find ( "UpdatePercent_" );
		m_VersionText												= GameObject.Find ( "GameVersion" );
		m_GoogleBG													= GameObject.Find ( "GoogleBG" );

		m_LoadingBG													= GameObject.Find ( "LoadingBG" );
		m_GamePrivacyBtn											= GameObject.Find ( "PrivacyBtn" );

		// The version shown on screen comes from the app side. For example, a version name of
		// "1.4.2" becomes the label text "v1.4.2".
		GlobalData.g_VersionName 									= UnityToApp.getVersionName ();

		string strVer =string.Format("v{0}" , GlobalData.g_VersionName);
		m_VersionText.GetComponent<UILabel>().text 					= strVer;

		m_CyrotrosLogo.SetActive ( false );

		m_UpdateProgress.SetActive ( false );
		m_UpdateFileName.SetActive ( false );
		m_UpdateFileNameHeader.SetActive ( false );
		m_UpdatePercent.SetActive ( false );
		m_UpdatePercent_.SetActive ( false );

		m_VersionText.SetActive ( false );

		// Memory is freed before patching starts. Bundles are unloaded first, so
		// UnloadUnusedAssets can also release assets those bundles were holding.
		System.GC.Collect ( );

		// 사용중인 번들 해제후 리소스 정리.
		AssetBundleManager.UnLoadUncompressedAssetBundleData(false);
		AssetBundleManager.UnLoadInGameUsingBundle();
		Resources.UnloadUnusedAssets();

		// The reconnect-failure flag is cleared before the popup opens, so the error is shown only
		// once per failed reconnect.
		if (NETMANAGER.IsReConnectFail_GotoLogo ( )) 
		{
			// 재접속 실패후 넘어왔다면 오류 팝업 출력
			NETMANAGER.ClearReConnectFail ( );
			
			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok ( BCommonStringTBL.GetStringG ( (uint)BCOMMON_STRINGID.INFOMATION_TITLE ),
			                                               BCommonStringTBL.GetStringG ( (uint)BCOMMON_STRINGID.POPUP_CONNECT_RESULT_FAILD ),
			                                               false,
			                                               null,
			                                               null
			                                               ) );

		}

		// The privacy button and loading background start hidden. The third logo stage turns
		// LoadingBG on.
		m_GamePrivacyBtn.gameObject.SetActive ( false );
		m_LoadingBG.SetActive ( false );

		// Mission data is marked as not loaded here. onGamePlayInfo sets it back to true once the
		// server's mission lists are applied.
		LEVEL_MANAGER.m_MissionManager.SetMissionDataLoad (false);

	}

	/// <summary>
	/// Opens the privacy policy page through Application.OpenURL.
	/// </summary>
	public void OnGamePrivacy () {
		Application.OpenURL ( "http://www.publisher.example/news.php?m=policy" );
	}

	void Update () {

		// The logo timer ticks before the disconnect check, so it keeps counting even while the
		// scene is frozen.
		m_LogoSceneTimer.Time += Time.deltaTime;
		if (m_bDisconnectServer) {
			return;
		}

		// 서버 접근이 일정시간동안 무응답인지 체크하여 타임아웃 처리
		if (UpdateServerWaiting ( ) && !m_bLoginSuccess) 
		{
			// OnQuit is passed as the popup's button callback, and m_bDisconnectServer then
			// freezes the flow, so a timeout ends in quitting the app.
			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok ( BCommonStringTBL.GetStringG ( (uint)BCOMMON_STRINGID.ERR_TITLE ),
			                                               BCommonStringTBL.GetStringG ( (uint)BCOMMON_STRINGID.POPUP_NOTI_SERVER_TIMEOUT ),
			                                               false,
			                                               OnQuit,
			                                               null
			                                               ) );
			m_bDisconnectServer = true;
			return;
		}

		ActiveNextScene ( );

	}

	/// <summary>
	/// Returns true once the watchdog has run for more than 20 seconds. At 60 frames per second
	/// that is about 1200 frames with the check on. It neither counts nor returns true while the
	/// external login is pending or the check is off.
	/// </summary>
	private bool UpdateServerWaiting ( ) {

		if (m_bRalratiaLoginWaiting)
			return false;

		if (m_bCheckServerWaiting) {
			m_ServerWaitingTimer.Time += Time.deltaTime;
			if (m_ServerWaitingTimer.Time > m_fAutoDisconnectDelay) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Polled on each frame during the download stage. On completion it marks the patch as done for
	/// this scene and for AssetBundleManager and hides the five progress widgets.
	/// </summary>
	private void UpdatePatch ( ) {

		if (m_AssetPatchDownloader.IsComplete ( )) {
			m_bEndDownloadPatch					= true;

			AssetBundleManager.SetDone ( true );

			m_UpdateProgress.SetActive ( false );
			m_UpdateFileNameHeader.SetActive ( false );
			m_UpdateFileName.SetActive ( false );
			m_UpdatePercent.SetActive ( false );
			m_UpdatePercent_.SetActive ( false );
		}
		else {

			// When IsMajorVersionFail reports true, no widget is changed, so the progress display
			// keeps its last values.
			if (!m_AssetPatchDownloader.IsMajorVersionFail())
			{
				m_UpdateProgress.GetComponent<UISlider>().value				= m_AssetPatchDownloader.GetProgress ( );

				// Once unzipping has started, the labels are no longer overwritten here, so header
				// text set through SetUpdateFileNameHeader stays visible.
				if (!AssetBundleManager.IsUnzipStart())
				{
					m_UpdateFileNameHeader.GetComponent<UILabel>().text			= "Downloading ";

					m_UpdateFileName.GetComponent<UILabel>().text				= m_AssetPatchDownloader.GetFileNameString ( );
					m_UpdatePercent.GetComponent<UILabel>().text				= m_AssetPatchDownloader.GetCurFileProgressString ( );
				}
			}
		}
	}

	/// <summary>
	/// Public setter for the progress header label, which UpdatePatch leaves alone while unzipping.
	/// </summary>
	public void SetUpdateFileNameHeader(string name)
	{
		m_UpdateFileNameHeader.GetComponent<UILabel>().text = name;
	}

	/// <summary>
	/// Enabling while the check is already on keeps the timer running. For example,
	/// ActiveNextScene's per-frame call keeps accumulating, while bTimerInit true restarts the
	/// 20-second window. The response handlers pass true, true on each packet, so every reply buys
	/// another 20 seconds. Disabling always zeroes the timer.
	/// </summary>
	public	void	SetServerWaitingCheck ( bool bEnable, bool bTimerInit = false ) {

		if (bEnable) {
			if (m_bCheckServerWaiting == false) {
				m_bCheckServerWaiting				= true;
				m_ServerWaitingTimer.Time			= 0.0f;
			}

			if (bTimerInit == true) {
				m_ServerWaitingTimer.Time			= 0.0f;
			}
		}
		else {
			m_bCheckServerWaiting				= false;
			m_ServerWaitingTimer.Time			= 0.0f;
		}

	}

	private void ActiveNextScene ( ) {
		// Until 3 seconds have passed, nothing advances. The third stage does not reset the timer,
		// so from then on this gate passes on every frame.
		if (this.m_LogoSceneTimer.Time < m_fLogoFadeOutTime)
			return;

		// First transition, at 3 seconds: GoogleBG goes off and the first logo and its background
		// come on. The timer restarts for the next stage.
		if (m_bGoogleFadeIn) {

			m_LogoSceneTimer.Time							= 0.0F;

			m_bRalratiaLogoFadeIn							= true;
			m_bGoogleFadeIn									= false;

			m_RalraTialLogo.SetActive ( true );
			m_LogoBackground.SetActive ( true );
			m_GoogleBG.SetActive ( false );
		}
		else if (m_bRalratiaLogoFadeIn) {

			m_LogoSceneTimer.Time							= 0.0F;

			m_bRalratiaLogoFadeIn							= false;
			m_bCyrotrosLogoFadeIn							= true;

			m_RalraTialLogo.SetActive ( false );
			m_CyrotrosLogo.SetActive ( true );
		}
		else if (m_bCyrotrosLogoFadeIn) {
			m_bCyrotrosLogoFadeIn							= false;

			m_CyrotrosLogo.SetActive ( false );
			m_VersionText.SetActive ( true );
			m_LogoBackground.SetActive ( false );

			m_LoadingBG.SetActive( true );
		}
		else if (!m_bEndDownloadPatch) {
			if (AssetBundleManager.IsDone ( )) {
				m_bEndDownloadPatch = true;
			}
			else {
				// On the first frame the download starts and the widgets are shown. On later
				// frames IsStart is true, so UpdatePatch polls progress instead.
				if (m_AssetPatchDownloader.IsStart ( )) {
					UpdatePatch ( );
				}
				else {
					m_AssetPatchDownloader.DownloadStart ( );

					m_UpdateProgress.SetActive ( true );
					m_UpdateFileName.SetActive ( true );
					m_UpdateFileNameHeader.SetActive ( true );
					m_UpdatePercent.SetActive ( true );
					m_UpdatePercent_.SetActive ( true );
				}
			}
		}
		else if (!m_bLoadLocalData) {

			// The flag is set before LoadData, so the next frame falls through to the connect
			// branch rather than loading again.
			m_bLoadLocalData = true;
			// 레벨매니저 초기화, 이름 변경하지 말 것
			LEVEL_MANAGER.LoadData ( );

		}
		else {

			// An invalid client or server maintenance freezes the flow and only hides the loading
			// UI. No popup is opened in this branch.
			if (NETMANAGER.InvalidClient) {
				m_bDisconnectServer = true;
				GameUI.ActiveLoadingUI ( false );
				return;
			}

			if (NETMANAGER.ServerMaintenace)
			{
				m_bDisconnectServer = true;
				GameUI.ActiveLoadingUI ( false );
				return;
			}

			// Arms the watchdog unless the external login is pending. Because the check is already
			// on after the first call, later frames do not restart the timer.
			if (m_bRalratiaLoginWaiting == false) {
				SetServerWaitingCheck ( true );
			}

			// ConnectServer is called on each frame that reaches this branch. A false return
			// freezes the flow, disarms the watchdog and offers LEVEL_MANAGER.OnBack through the
			// retry popup.
			if (!NETMANAGER.ConnectServer ( )) {
				m_bDisconnectServer = true;
				SetServerWaitingCheck ( false );
				GameUI.ActiveLoadingUI ( false );

				GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
											BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION_TITLE),
											BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_NOTCONNECT_SERVER_RETRY), 
											false, new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ), null
											) );
			}
			else {
				// Runs on each connected frame, including frames where the login chain is still
				// waiting for replies.
				GameUI.ActiveLoadingUI ( false );

				// Example: onGameBaseInfo sets m_NextScene to TeamCreateScene for team UID 0. With
				// g_PreLoading set, the check below changes it to PreLoadingScene before pushing.
				// Without g_PreLoading, PreLoadingScene is pushed regardless of m_NextScene.
				if (m_bLoginSuccess) {

					if (GlobalData.g_PreLoading) {
						// 게임데이터 를 인터넷에서 임시로 불러왔으면 생성된 팀이 있는지 체크
						if (GlobalData.GetLevelManager ( ).m_GameDataStorage.m_MyTeamData.m_teamUID == 0)
							m_NextScene					= GameScene.PreLoadingScene;

						LEVEL_MANAGER.PushScene ( m_NextScene, false );
					}
					else {
						LEVEL_MANAGER.PushScene ( GameScene.PreLoadingScene, true );
					}
				}
			}
		}
	}


	// 앱으로부터 받을 메시지 처리
	public	void	RalratiaLiveOnEvent ( string arg ) {

		// A login failure and a cancel both ask for the login again and mark the login as pending,
		// which pauses the watchdog. The phone-book end event resumes the flow. Any other string
		// is ignored.
		switch (arg) {
		case "LIVE_EVENT_LOGIN_FAIL":
			UnityToApp.requestRalratiaLiveLogin ( );
			m_bRalratiaLoginWaiting						= true;
			break;

		case "LIVE_EVENT_LOGIN_CANCEL":
			UnityToApp.requestRalratiaLiveLogin ( );
			m_bRalratiaLoginWaiting						= true;
			break;

		case "LIVE_PHONEBOOK_PROCESS_END":
			onRalratiaLive_PhoneBookProcessEnd ( );
			break;
		}
	}

	// 서버로부터 패킷을 받을 때 처리
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		LEVEL_MANAGER.ReportLogFile("LogoSceneManager OnReceiveServerMessage type : " + pType);
		// Each handler reads its packet body from NETMANAGER.Read. An unknown type is only logged,
		// and its body is left unread.
		switch(pType)
		{
			// 게임서버 계정 확인 결과
			case PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN:						onGameAccountLogin			();						break;
			case PROTOCAL_TYPE.A_GAMEACCOUNT_UPDATE:					onGameAccountUpdate			();						break;
			case PROTOCAL_TYPE.A_GAMEACCOUNT_SEARCH_UUID:				onGameAccountSearchUUID		();						break;
			
			// 게임서버 플레이어 기본 정보
			case PROTOCAL_TYPE.A_GAME_BASEINFO:							onGameBaseInfo				();						break;
			// 게임라이브 확인 결과
			case PROTOCAL_TYPE.A_RALRATIAACCOUNT_LOGIN:					onRalratiaAccountLogin		();						break;
			case PROTOCAL_TYPE.A_RALRATIAACCOUNT_CREATE:					onRalratiaAccountCreate		();						break;
			case PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE:					onRalratiaAccountUpdate		();						break;
			// info
			case PROTOCAL_TYPE.N_GAME_PLAYINFO:							onGamePlayInfo				();						break;
			
			default:
				Debug.LogError("Unknown_protocol : " + pType);
				break;
		}
	}

	// 게임 계정 확인 요청
	void _REQ_LOGIN ( ) {
		// A return of 1 sends the live-account login. Otherwise stored certification data sends
		// the game-account login with the stored name and key, and with neither available the
		// server is asked to search by this device's UUID.
		if (UnityToApp.isRalratiaLiveLogined ( ) == 1) {
			// 게임라이브 계정으로 게임에 로그인
			_REQ_RALRATIAACCOUNT_LOGIN ( );
		} else {
			if (LEVEL_MANAGER.m_GameDataStorage.ReadCertificationData ( )) {
				_REQ_GAMEACCOUNT_LOGIN ( LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName, LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey );
			}
			else {
				_REQ_GAMEACCOUNT_SEARCH_UUID ( UnityToApp.getUUID() );
			}
		}
	}

	// 게임서버 계정 확인 요청
	void _REQ_GAMEACCOUNT_LOGIN(string strLoginID, Guid UniqueKey) {
		
		// If the table-version table is not loaded, no packet is sent. The caller's watchdog then
		// keeps running toward the timeout.
		BTableVersion GameTable							= GlobalData.GetLevelManager().m_TBLManager.GetTable ( TBL_NAME.eTN_TABLE_VERSION_TBL ) as BTableVersion;

		if (null == GameTable)
			return;

		// The field order is login ID, key Guid, then table version. onGameAccountLogin reads the
		// reply.
		NETMANAGER.Write.SerializeStart					( PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize						( strLoginID );
		NETMANAGER.Write.Serialize						( UniqueKey );
		NETMANAGER.Write.Serialize						( GameTable.GetTableVersion() );
		NETMANAGER.Write.SerializeEnd					( );

		
		LEVEL_MANAGER.ReportLogFile(" _REQ_GAMEACCOUNT_LOGIN");

	}

	// 게임서버 계정 업데이트 요청
	void _REQ_GAMEACCOUNT_UPDATE(string strLoginID) {
		
		// Sent only from OnDeviceChange3, at the end of the device-change popups. It carries the
		// login ID plus this device's UDID and UUID, and onGameAccountUpdate reads the reply.
		NETMANAGER.Write.SerializeStart			( PROTOCAL_TYPE.R_GAMEACCOUNT_UPDATE );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize				( strLoginID );
		NETMANAGER.Write.Serialize				( UnityToApp.getUDID( ) );
		NETMANAGER.Write.Serialize				( UnityToApp.getUUID());
		NETMANAGER.Write.SerializeEnd			( );

	}

	void _REQ_GAMEACCOUNT_SEARCH_UUID(string strUUID)
	{
		// The reply is handled by onGameAccountSearchUUID.
		NETMANAGER.Write.SerializeStart			( PROTOCAL_TYPE.R_GAMEACCOUNT_SEARCH_UUID );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize				( strUUID );
		NETMANAGER.Write.SerializeEnd			( );

		LEVEL_MANAGER.ReportLogFile(" _REQ_GAMEACCOUNT_SEARCH_UUID UUID  = " + strUUID);		
	}


	// 게임서버 플레이어 기본 정보 확인 요청
	void _REQ_GAME_BASEINFO() {
		
		// Uses the game index stored by onGameAccountLogin's success case and selects the XOR
		// type, while the account requests select AES. onGameBaseInfo handles the reply.
		NETMANAGER.Write.SerializeStart		( PROTOCAL_TYPE.R_GAME_BASEINFO );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
		NETMANAGER.Write.Serialize			( LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex );
		NETMANAGER.Write.SerializeEnd		( );

	}

	// 게임라이브 계정 확인 요청
	void _REQ_RALRATIAACCOUNT_LOGIN() {

		// Sends the live ID, UDID and UUID. onRalratiaAccountLogin's result byte then picks one of
		// four account paths.
		NETMANAGER.Write.SerializeStart		( PROTOCAL_TYPE.R_RALRATIAACCOUNT_LOGIN );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize			( UnityToApp.getRalratiaLiveID( ) );
		NETMANAGER.Write.Serialize			( UnityToApp.getUDID( ) );
		NETMANAGER.Write.Serialize			( UnityToApp.getUUID( ) );
		NETMANAGER.Write.SerializeEnd		( );

	}

	// 게임라이브 계정 생성 요청
	void _REQ_RALRATIAACCOUNT_CREATE() {

		// Sent only when the server knows no live ID and no local certification exists.
		// onRalratiaAccountCreate handles the reply.
		NETMANAGER.Write.SerializeStart			( PROTOCAL_TYPE.R_RALRATIAACCOUNT_CREATE );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize				( UnityToApp.getRalratiaLiveID( ) );
		NETMANAGER.Write.SerializeEnd			( );

	}

	// 게임라이브 계정 업데이트 요청
	void _REQ_RALRATIAACCOUNT_UPDATE() {
		// Sends only when the live login reports 1, and shows the loading UI before the packet
		// goes out.
		if (UnityToApp.isRalratiaLiveLogined ( ) == 1) {
			
			GameUI.ActiveLoadingUI ( true );

			NETMANAGER.Write.SerializeStart			( PROTOCAL_TYPE.R_RALRATIAACCOUNT_UPDATE );
			NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
			NETMANAGER.Write.Serialize				( UnityToApp.getRalratiaLiveID( ) );
			NETMANAGER.Write.Serialize				( UnityToApp.getUDID( ) );
			NETMANAGER.Write.Serialize				( UnityToApp.getUUID() );
			NETMANAGER.Write.SerializeEnd			( );

		}
	}

	void _NOTIFY_TEAMINFO_RATING(short value)
	{
		// The byte rating is derived from value through Utility.GetTeamRate, and both the byte and
		// the raw short are written. No encryption type is selected for this packet.
		byte rate = (byte)Utility.GetTeamRate(value);
		NETMANAGER.Write.SerializeStart ( PROTOCAL_TYPE.N_TEAMINFO_RATING );
		NETMANAGER.Write.Serialize ( rate  );
		NETMANAGER.Write.Serialize ( value );
		NETMANAGER.Write.SerializeEnd ( );
	}

	// 접속 성공시 호출됨
	public void OnConnectServer() {

		// When ReadVersion returns true and the live login reports 0, the external login is
		// requested and the watchdog is disarmed until the phone-book event resumes the flow.
		// Otherwise the login chain starts immediately.
		if (LEVEL_MANAGER.m_GameDataStorage.ReadVersion ( ) && UnityToApp.isRalratiaLiveLogined ( ) == 0) {

			UnityToApp.requestRalratiaLiveLogin ( );
			m_bRalratiaLoginWaiting					= true;
			SetServerWaitingCheck ( false );

		}
		else {
			_REQ_LOGIN ( );
		}

	}

	void onRalratiaLive_PhoneBookProcessEnd ( ) {
		
		// A mismatch between the current live ID and the stored one is only logged, and the flow
		// continues either way.
		if (UnityToApp.getRalratiaLiveID ( ) != LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID) {
			// 이전아이디와 다르다면 로그 기록
			string DebugMessage						= string.Format ( "DeleteLeagueData LogoSceneManager.RalratiaLiveOnEvent(LIVE_PHONEBOOK_PROCESS_END) UnityToApp.getRalratiaLiveID() : {0}, LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID : {1}", UnityToApp.getRalratiaLiveID ( ), LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID );
			LEVEL_MANAGER.ReportLogFile ( DebugMessage );
		}

		// Clearing the wait flag lets ActiveNextScene re-arm the watchdog. Invoke looks _REQ_LOGIN
		// up by its string name after 1.5 seconds, so renaming that method breaks this call
		// without a compile error.
		m_bRalratiaLoginWaiting						= false;
		Invoke ( "_REQ_LOGIN", 1.5f );
	}

	void onGameAccountSearchUUID()
	{

		// The reply restarts the 20-second window. All three fields are read even though only the
		// first decides the branch, which keeps the packet body consumed.
		SetServerWaitingCheck(true, true);
		GameUI.ActiveLoadingUI ( false );
		byte bFindUUID									= NETMANAGER.Read.ReadByte();
		string LoginID									= NETMANAGER.Read.ReadString();
		Guid uniqueKey									= NETMANAGER.Read.ReadGuid();

		// A value of 1 sends the user to the external login and pauses the watchdog. Any other
		// value counts as login success, with m_NextScene left as it was, and unfreezes the flow.
		if (bFindUUID == 1)
		{
			UnityToApp.requestRalratiaLiveLogin();
			m_bRalratiaLoginWaiting = true;
			SetServerWaitingCheck ( false );

		}
		else
		{
			m_bLoginSuccess								= true;
			if (m_bDisconnectServer == true)
				m_bDisconnectServer						= false;
		}

	}

	// 서버로부터 게임 계정 확인 결과 받는 부분
	void onGameAccountLogin() {
		// The result byte picks the branch. Cases 0 and 1 read a long fixed-order profile body,
		// and the reads must match the server's field order exactly.
		SetServerWaitingCheck(true, true);
		
		byte result										= NETMANAGER.Read.ReadByte();

		LEVEL_MANAGER.ReportLogFile("LogoSceneManager Recv onGameAccountLogin result=" + result);

		switch(result) {
		case 0:		// 게임서버 계정 확인 성공

			// Fills the personal info, team name, mileage, the four trade slots 0 to 3, and the
			// trade flag and value. The game index read first is what _REQ_GAME_BASEINFO sends
			// next.
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex 						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint 							= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash 								= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCountry 							= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount 						= NETMANAGER.Read.ReadUInt16();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount				= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount					= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount				= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount					= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount					= NETMANAGER.Read.ReadByte();

			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName								= NETMANAGER.Read.ReadString();

			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage							= NETMANAGER.Read.ReadInt32();

			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[0]						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[1]						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[2]						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[3]						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_btReTrade								= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_nTradeValue							= NETMANAGER.Read.ReadInt32();

			// Only the success case reads these two purchase fields; case 1 stops after the trade
			// value.
			GlobalData.g_nMonthlyPurchase														= NETMANAGER.Read.ReadInt32();
			GlobalData.g_btFirstPurchase														= NETMANAGER.Read.ReadByte();

			// 롸전 DB를 해제해 준다.
			LEVEL_MANAGER.m_GameDataStorage.CloseDB	( );

			// 미리 롸전 DB를 생성해 준다.
			LEVEL_MANAGER.m_GameDataStorage.SetRootPath ( );

			// 기본 계정 업데이트 필요시 게임라이브 정보 업데이트해줌
			if (m_bRalratiaAccountUpdateNeed == true) {

				// 게임라이브 로그인했는지 확인함
				if (UnityToApp.isRalratiaLiveLogined ( ) == 1) {
					// The update packet goes out only when the live login reports 1, but the
					// system mission record is added whenever m_bRalratiaAccountUpdateNeed is set.
					_REQ_RALRATIAACCOUNT_UPDATE ( );
				}

				// 게임빌아이디 체크 Need Db Write/ Need Mision Reward 
                LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_RALRATIAL_LIVE, 1, true);
			
			}

			// Login is not complete yet. onGameBaseInfo, and then onGamePlayInfo, set
			// m_bLoginSuccess.
			_REQ_GAME_BASEINFO ( );

			break;

		case 1:		// 게임서버 계정 없음(회원가입->팀 생성 씬으로 이동)

			// No account exists for this login. The watchdog is disarmed, the same profile fields
			// are read, and the flow heads to team creation.
			SetServerWaitingCheck ( false );

			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex 						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint 							= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash 								= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCountry 							= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount 						= NETMANAGER.Read.ReadUInt16();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount				= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount					= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount				= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount					= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount					= NETMANAGER.Read.ReadByte();

			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName								= NETMANAGER.Read.ReadString();

			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage							= NETMANAGER.Read.ReadInt32();

			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[0]						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[1]						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[2]						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_TradePlayer[3]						= NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_btReTrade								= NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.m_nTradeValue							= NETMANAGER.Read.ReadInt32();
			// DB 해제해 준다.
			LEVEL_MANAGER.m_GameDataStorage.CloseDB	( );

			// 팀생성 가능한 독립된 DB 미리 생성
			LEVEL_MANAGER.m_GameDataStorage.SetRootPath	( );
			// Marks the certification as logged in before ActiveNextScene pushes the scene.
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin							= true;

			// With g_PreLoading set, ActiveNextScene pushes this scene, since its team UID check
			// only applies to m_NextScene after reading the team data.
			m_NextScene																			= GameScene.TeamCreateScene;
			m_bLoginSuccess																		= true;
            if (m_bDisconnectServer == true)
				m_bDisconnectServer = false;

			break;

        case 2:     // 디바이스가 변경되어 신규계정 생성해야함

            // Stored certification is deleted first. Without the live login, the server is asked
            // to search by UUID again; with it, the flow goes to team creation with reset team
            // data and the login flag false.
            LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData ( );

			if (UnityToApp.isRalratiaLiveLogined () == 0)
			{
				_REQ_GAMEACCOUNT_SEARCH_UUID(UnityToApp.getUUID());
			}
			else
			{
				SetServerWaitingCheck ( false );

				m_NextScene		= GameScene.TeamCreateScene;
				m_bLoginSuccess	= true;
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin	= false;
				GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.ResetMyTeamData();

                if (m_bDisconnectServer == true)
                    m_bDisconnectServer = false;
			}
            break;

		case 3:		// 계정 불일치 종료

			// An account mismatch shows a popup without a callback, freezes the flow and drops the
			// connection.
			SetServerWaitingCheck ( false );
			GameUI.ActiveLoadingUI ( false );
			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
										BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
										BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_ETC_IDENTITY_FAILED),
				false,
										null,
										null
										) );

			m_bDisconnectServer = true;
			NETMANAGER.Disconnect ( );

			break;
			
		case 4:		// 계정 사용불가
			// The watchdog is disarmed and the popup's callback is LEVEL_MANAGER.OnBack.
			// m_bDisconnectServer is left unchanged in this case.
			SetServerWaitingCheck ( false );
				
			GameUI.ActiveLoadingUI ( false );
			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
										BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
										BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_ETC_ILLEGAL_ACTION),
										true,
										new UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
										null
										) );
			break;

		case 5:
			// 계정 가입 예외처리 등 알수 없는 오류
			SetServerWaitingCheck ( false );

			GameUI.ActiveLoadingUI ( false );
			// The error code text embeds the result. For example, result 5 shows
			// "GAMEACCOUNT_LOGIN_5", and the popup's callback quits the app.
			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
										BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
										string.Format(BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_ETC_SIGNUP_ERROR_CODE), "GAMEACCOUNT_LOGIN_" + result.ToString ( )),
										true,
				                        new UIImageButton.VoidDelegate ( OnQuit ),
				                        null
				                        ) );

			m_bDisconnectServer = true;

			break;

		// Any result above 5 follows the same path as case 5. For example, result 9 produces
		// "GAMEACCOUNT_LOGIN_9" and the popup's callback is OnQuit.
		default:	// 정의되지 않은 에러 처리
			// 디파인 없는 에러 처리(기타 에러 처리)
			Debug.LogError ( "ERROR : LogoSceneManager::onGameAccountLogin() Invalid Return : " + result );

			SetServerWaitingCheck ( false );

			GameUI.ActiveLoadingUI ( false );
			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
                                        BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
										string.Format(BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_ETC_SIGNUP_ERROR_CODE), "GAMEACCOUNT_LOGIN_" + result.ToString ( )),
										true,
                                        OnQuit,
				                        null
				                        ) );

			m_bDisconnectServer = true;

			break;
		}
	}

	// 서버로부터 게임 계정 업데이트 요청 결과 받는 부분
	void onGameAccountUpdate() {
		// Reached after OnDeviceChange3's update request. The login name and key were stored
		// earlier by onRalratiaAccountLogin's case 2.
		SetServerWaitingCheck(true, true);
		
		byte result										= NETMANAGER.Read.ReadByte();

		if (result == 0) {
			
			// 기기변경 체크 후 게임시작 시점에 뜨는 팝업에서 확인버튼 클릭시 신규계정 생성으로 갈 수 있도록 기기변경 아이디를 보관한다.
			LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_strChangedDeviceAccount = LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName;
			// On success, the changed-device account name and flag are written to the config file
			// before logging in again with the same stored name and key.
			LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_bChangedDevice = true;
			LEVEL_MANAGER.m_GameDataStorage.WriteGameConfigData();

			LEVEL_MANAGER.ReportLogFile("LogoSceneManager onGameAccountUpdate ChangeDevice---- Account : " + LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName);

			_REQ_GAMEACCOUNT_LOGIN(
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName,
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey
				);

		} else {
			// Any nonzero result freezes the flow and shows an error code such as
			// "GAMEACCOUNT_UPDATE_2" with LEVEL_MANAGER.OnBack.
			m_bDisconnectServer = true;

			GamePopupUI.OpenPopup_Ok (new CPopupInfo_Ok(
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.ERR_TITLE),
				string.Format(BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_ETC_SIGNUP_ERROR_CODE), "GAMEACCOUNT_UPDATE_" + result.ToString ( )),
				true,
				new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
				null
				));
			
			Debug.LogError ( "ERROR : LogoSceneManager::onGameAccountUpdate() Invalid Return : " + result );
		}
	}

	// 서버로부터 게임 플레이어 기본 정보 받는 부분
	void onGameBaseInfo() {
		// The team UID is sent as a single byte. A value above 0 brings the team name and deck; 0
		// ends login here with team creation as the next scene.
		SetServerWaitingCheck(true, true);

		// 서버로부터 Map - team 값 반환( 0 : 없음, 0이상 : 있음 )
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID				= NETMANAGER.Read.ReadByte();

		// When a team exists, m_bLoginSuccess is not set here. onGamePlayInfo completes the login.
		if (0 < LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName			= NETMANAGER.Read.ReadString ();
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck		= NETMANAGER.Read.ReadInt32 ();
			LEVEL_MANAGER.ReportLogFile ( "TeamName =" + LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName );
		}
		else {
			m_NextScene															= GameScene.TeamCreateScene;
			m_bLoginSuccess														= true;
		}

	}

	// 서버로부터 게임 플레이 정보 수신 후 필요한 데이터 모두 생성 끝
	void onGamePlayInfo() {
		// The card, mission and item managers are cleared before filling, so re-entering this
		// handler does not add to data left from an earlier login.
		BPlayerCardTBL PlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable ( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
		BItemTBL ItemTBL = LEVEL_MANAGER.m_TBLManager.GetTable ( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;

		LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear ( );
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard ( );

		LEVEL_MANAGER.m_MissionManager.ResetMissionData	( );

		LEVEL_MANAGER.m_MyItemManager.Clear ( );

		// The body is read in this order: cards, inventory items, matches, completed missions,
		// accepted missions, then daily missions. Each list is prefixed with a one-byte count, so
		// each holds at most 255 entries.
		int[] result									= new int[(int)PLAYERCARD_ADD_STAT.MAX];
		byte myTeamPlayerCardCount						= NETMANAGER.Read.ReadByte();
		
		for (int i = 0; i < (int)myTeamPlayerCardCount; i++) {

			byte playerType								= NETMANAGER.Read.ReadByte();
			int playerCardUID							= NETMANAGER.Read.ReadInt32();
			int playerUID								= NETMANAGER.Read.ReadInt32();
			byte playerLevel							= NETMANAGER.Read.ReadByte();
			byte playerGrade							= NETMANAGER.Read.ReadByte();
			byte playerLock								= NETMANAGER.Read.ReadByte();
			byte playerPosition							= NETMANAGER.Read.ReadByte();
			byte playerNation							= NETMANAGER.Read.ReadByte();		// string 치환이아니고 Byte가 들어있음
			float playerVFF								= NETMANAGER.Read.ReadFloat();
			byte playerMOT								= NETMANAGER.Read.ReadByte();
			byte playerUCA								= NETMANAGER.Read.ReadByte();
			
			// 어빌로 크기 초기화
			for (int j = 0; j < (int)PLAYERCARD_ADD_STAT.MAX; j++) {
				// The ability array is shared by all cards, so it is zeroed for each card. A stat
				// the server omits for this card does not keep the previous card's value.
				result[j]								= 0;
			}
			
			// Each card is followed by this many ability type and value byte pairs. Types that are
			// not sent stay 0.
			byte abilityResultCount						= NETMANAGER.Read.ReadByte();
			// 카드 연사 갯수 만큼 반복해서 서버로부터 온 정보로 값 세팅
			for (int j = 0; j < (int)abilityResultCount; j++) {
				byte abilityType						= NETMANAGER.Read.ReadByte();
				byte abilityValue						= NETMANAGER.Read.ReadByte();
				// abilityType indexes straight into result, so a value at or above
				// PLAYERCARD_ADD_STAT.MAX from the server throws here and stops the rest of the
				// packet from being read.
				result[abilityType]						= abilityValue;
			}
			BPlayerCard PlayerCardResult				= null;
			// A player UID missing from the card table is only logged and the card is skipped. Its
			// bytes have already been read, so the following cards still parse correctly.
			if (PlayerCardTBL.FindFromTBL ( (uint)playerUID, out PlayerCardResult )) {
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard						(
					playerType,
					playerCardUID, playerUID, playerLevel, playerGrade, playerLock,
					playerPosition, playerNation, playerVFF, playerMOT,
					PlayerCardResult.m_PlayerUID,
					LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID,
					result,
					playerUCA

					);

					
			} else {
				Debug.LogError("ERROR : LogoSceneManager::onGamePlayInfo() Invalid Player : " + playerUID);
			}
		}

		// EndLoaded runs after every card is created. A deck number above 0 is applied only after
		// that.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded ( );

		if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck > 0) {
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck ( LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck, false );
		}



		// Each item entry is read in full before the table lookup, so an unknown item index is
		// logged and skipped without misaligning the rest of the packet.
		byte InvenItemCount = NETMANAGER.Read.ReadByte ( );
		for(int i=0; i<InvenItemCount; ++i) {

			int ServerIndex = NETMANAGER.Read.ReadInt32();
			int ItemIndex = NETMANAGER.Read.ReadInt32();
			byte ItemCount = NETMANAGER.Read.ReadByte();
			double ItemRemainTime = NETMANAGER.Read.ReadDouble();
			byte Level = NETMANAGER.Read.ReadByte();

			ushort ClaimCount = NETMANAGER.Read.ReadUInt16();

			ItemInfo Item = null;
			if (ItemTBL.FindFromTBL ( (uint)ItemIndex, out Item)) {
				if (Item.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_EMBLEM) {
					LEVEL_MANAGER.m_MyItemManager.AddEmblumItem(ServerIndex, ItemIndex, ItemCount, ItemRemainTime, Level, ClaimCount);
				}
				else {
					// Non-emblem items with a positive remaining time are converted to an absolute
					// OLE Automation date, which counts in days. For example, 0.5 becomes now plus
					// half a day. Emblems, and items with zero or negative time, keep the raw
					// value.
					if (0 < ItemRemainTime) {
						ItemRemainTime += DateTime.Now.ToOADate ( );
					}
					LEVEL_MANAGER.m_MyItemManager.AddInventoryItem ( ServerIndex, ItemIndex, ItemCount, ItemRemainTime, Level, ClaimCount);
				}
			}
			else {
				Debug.LogError("ERROR : LogoSceneManager::onGamePlayInfo() Invalid Item : " + ItemIndex);
			}

		}

		byte MatchCount = NETMANAGER.Read.ReadByte ( );

		for(int i=0; i<MatchCount; ++i) {

			int MatchIndex = NETMANAGER.Read.ReadInt32();
			byte MatchMode = NETMANAGER.Read.ReadByte();
			byte FastModeOnOff = NETMANAGER.Read.ReadByte();

			// MatchMode is used directly as the index into m_MatchInfo, so each mode's entry holds
			// the last match UID and fast-mode byte received for it.
			LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[MatchMode].nMatchUID = MatchIndex;

			LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[MatchMode].btFastModeOnOff = FastModeOnOff;
		}

		LEVEL_MANAGER.ReportLogFile ( "LogoSceneManager onGamePlayInfo() ReadMyMissionRecordData Start-----------" );

		// The locally stored mission record is applied before the server's mission lists, and only
		// when it reads successfully.
		MissionRecord outMyMissionRecord	= null;
		if (LEVEL_MANAGER.m_GameDataStorage.ReadMyMissionRecordData ( out outMyMissionRecord )) {
			LEVEL_MANAGER.ReportLogFile ( "LogoSceneManager onGamePlayInfo() ReadMyMissionRecordData Success-----------" );
			LEVEL_MANAGER.m_MissionManager.SetMyMissionRecordData ( outMyMissionRecord );
		}

		// 완료한 미션 리스트
		byte CompCount = NETMANAGER.Read.ReadByte ( );
		// IDs arrive as Int32 and are cast to uint. A count of 0 skips the call, leaving the
		// mission data as ResetMissionData left it.
		if (CompCount > 0) {
			uint[] compMissionList = new uint[(int)CompCount];
			for (int j = 0; j < CompCount; ++j) {

				compMissionList[j] = (uint)NETMANAGER.Read.ReadInt32 ( );
			}

			LEVEL_MANAGER.m_MissionManager.SetCompleteMissionData ( compMissionList );
		}
		// 수락 미션 리스트
		byte ProgressCount = NETMANAGER.Read.ReadByte ( );
		// Accepted missions are passed as one array. Daily missions that are not yet accepted may
		// be passed in a second call below.
		if (ProgressCount > 0) {
			uint[] progreessMissionList = new uint[(int)ProgressCount];
			for (int j = 0; j < ProgressCount; ++j) {

				progreessMissionList[j] = (uint)NETMANAGER.Read.ReadInt32 ( );
			}

			LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData ( progreessMissionList );
		}
		// 일일 미션 리스트
		byte DailyCount = NETMANAGER.Read.ReadByte ( );

		// Each daily entry is an ID plus a status byte. For example, three entries a, b and c with
		// statuses 0, 1 and 0 mark b complete and collect [a, c] into the first two slots. A
		// two-element copy is then passed as accepted missions.
		if (DailyCount > 0) {
			byte NewCount							= 0;
			uint[] dailyMissionList					= new uint[(int)DailyCount];
			for (int j = 0; j < DailyCount; ++j) {

				uint dailyTermID					= (uint)NETMANAGER.Read.ReadInt32 ( );
				byte AcceptStatus					= NETMANAGER.Read.ReadByte ( );

				if (AcceptStatus == 0) {
					dailyMissionList[NewCount]		= dailyTermID;
					NewCount						+= 1;
				}
				else {
					LEVEL_MANAGER.m_MissionManager.SetCompleteMission ( dailyTermID );
				}
			}

			if (NewCount > 0) {
				uint[] Mission						= new uint[(int)NewCount];
				for (int j = 0; j < NewCount; ++j) {
					Mission[j]						= dailyMissionList[j];
				}
				LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData ( Mission );
			}
		}
		else {
			// 일일 미션이 모델이 없으면 일일 미션 카운트 초기화 해주고 미션을 내려줄 때까지 리트라이
			LEVEL_MANAGER.m_MissionManager.ResetDailyMissionRecordAll ( );
			// With no daily missions, the daily record is reset and a request for daily missions
			// goes out through the mission manager while this scene is still active.
			LEVEL_MANAGER.m_MissionManager._REQ_MISSION_DAILY ( );
		}

		// Runs after the complete, accepted and daily data are set, and then marks mission data as
		// loaded, reversing what Initialize set.
		LEVEL_MANAGER.m_MissionManager.LoadProgressMissionList ( );
		LEVEL_MANAGER.m_MissionManager.LoadMissionAssignList ( );
		LEVEL_MANAGER.m_MissionManager.SetMissionDataLoad ( true );

		// The certification login flag is set and the team rate is recalculated from the cards
		// just created.
		LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;

		// 팀레이팅 값 리패치 하기위해서 팀레이팅 체크
		GlobalData.GetLevelManager ( ).m_GameDataStorage.CalcMyTeamRate ( );

		// This overrides any scene an earlier handler chose. With g_PreLoading set and a nonzero
		// team UID, ActiveNextScene pushes the single-play menu.
		m_NextScene																	= GameScene.SinglePlayMenuScene;
		m_bLoginSuccess																= true;

		// Social auto-login starts only when the stored config enables it.
		if (GlobalData.GetLevelManager ( ).m_GameDataStorage.m_gameConfig.m_bSocialLogin) {
			SocialManager.AutoLogin ( );
		}
	}

	// 서버로부터 게임라이브 확인 결과 받는 부분
	void onRalratiaAccountLogin() {

		// Every defined result is followed by a key Guid, which each case reads before acting on
		// it.
		SetServerWaitingCheck(true, true);
		
		byte result										= NETMANAGER.Read.ReadByte();
		switch(result) {

		// Case 0 replaces the local certification with the live ID and the returned key, then logs
		// in to the game account with them.
		case 0:		// 기본과 라이브 Access_code 일치(기본계정을 불러옴)
			Guid uniqueKey								= NETMANAGER.Read.ReadGuid();

			LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData ( );
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName			= UnityToApp.getRalratiaLiveID ( );
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey	= uniqueKey;

			_REQ_GAMEACCOUNT_LOGIN(
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName,
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey
				);

			break;

		// The server has no account for the live ID. With local certification, the game-account
		// login runs and the live update is flagged for its success case; without it, the
		// certification becomes the live ID and key and a live account is created.
		case 1:		// 라이브 ID 없고 게임라이브 회원가입 필요

			// 서버로부터 학인팀 코드 받음(Guid 바이트 배열 타입)
			uniqueKey									= NETMANAGER.Read.ReadGuid();

			// 기본계정 아이디가 있음
			if (LEVEL_MANAGER.m_GameDataStorage.ReadCertificationData ( )) {

				m_bRalratiaAccountUpdateNeed				= true;

				_REQ_GAMEACCOUNT_LOGIN (
					LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName,
					LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey
					);

			}
				// 기본계정 아이디가 없음(신규 가입)
			else {

				LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData ( );
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName	= UnityToApp.getRalratiaLiveID ( );
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey		= uniqueKey;

				_REQ_RALRATIAACCOUNT_CREATE ( );

			}

			break;

		case 2:		// 라이브는 기본과 Access_code 달라서 사용자에게 팝업 보여줌

			// The watchdog is disarmed while the popup waits for the user. The certification is
			// overwritten with the live ID and key but not deleted. One button leads to
			// LEVEL_MANAGER.OnBack, the other starts the three-step OnDeviceChange chain.
			SetServerWaitingCheck(false);
			
			uniqueKey									= NETMANAGER.Read.ReadGuid();

			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName			= UnityToApp.getRalratiaLiveID ( );
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey	= uniqueKey;

			GamePopupUI.OpenPopup_OkCancel ( new CPopupInfo_OkCancel (
											BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
											BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_DIF_DEVICE),
											true,
											new UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
											new UIImageButton.VoidDelegate ( OnDeviceChange ),
											null,
											null,
											null,
											false,
											false
											) );
			
			break;

		case 3:		// 기본 계정이 초기화 되서 게임라이브 계정아이디의 게임계정을 다시 만들어줌

			// Case 3 rebuilds the certification from the live ID and the new key and logs in with
			// it, as case 0 does.
			uniqueKey = NETMANAGER.Read.ReadGuid ( );

			LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData ( );

			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName			= UnityToApp.getRalratiaLiveID ( );
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey	= uniqueKey;

			_REQ_GAMEACCOUNT_LOGIN (
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName,
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey
				);

			break;

		default:	// 정의되지 않은 에러 처리
			// 디파인 없는 에러 처리(기타 에러 처리)
			Debug.LogError ( "ERROR : LogoSceneManager::onRalratiaAccountLogin() Invalid Return : " + result );

			// Unknown results disarm the watchdog, freeze the flow and show a code such as
			// "RALRATIA_LOGIN_7".
			SetServerWaitingCheck ( false );

			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
										BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
										string.Format(BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_ETC_SIGNUP_ERROR_CODE), "RALRATIA_LOGIN_" + result.ToString ( )),
										true,
				                        new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
				                        null
				                        ) );

			m_bDisconnectServer = true;

			break;
		}
	}

	// 서버로부터 게임라이브 계정 생성 결과 받는 부분
	void onRalratiaAccountCreate() {

		// The result and the key are both read whatever the result is. Only 0 stores the live ID
		// and key and continues with the game-account login.
		SetServerWaitingCheck(true, true);
		
		byte result										= NETMANAGER.Read.ReadByte();
		Guid uniqueKey									= NETMANAGER.Read.ReadGuid();

		if (result == 0) {
			
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName				= UnityToApp.getRalratiaLiveID();
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey		= uniqueKey;
			
			_REQ_GAMEACCOUNT_LOGIN(
				UnityToApp.getRalratiaLiveID(),
				uniqueKey
				);

		} else {
			
			// A failed create freezes the flow and offers only LEVEL_MANAGER.OnBack.
			m_bDisconnectServer = true;

			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.ERR_TITLE),
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_INVALID_ACCOUNT),
				false,
				new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
				null
				) );
			
			Debug.LogError ( "ERROR : LogoSceneManager::onRalratiaAccountCreate() Invalid Return : " + result );

		}
	}

	// 서버로부터 게임라이브 계정 업데이트 결과 받는 부분
	void onRalratiaAccountUpdate() {

		// Before the result is examined, the storage version is set to 1 and the live ID is stored
		// and written. This happens for every result, including the failures.
		SetServerWaitingCheck(true, true);

		byte result										= NETMANAGER.Read.ReadByte();
		Guid uniqueKey									= NETMANAGER.Read.ReadGuid();

		LEVEL_MANAGER.m_GameDataStorage.m_version		= 1;
		LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID		= UnityToApp.getRalratiaLiveID ( );
		LEVEL_MANAGER.m_GameDataStorage.WriteVersion	( );

		switch(result) {
		// Results 0, 2, 3 and 4 share the same handling: the watchdog is disarmed, the flow
		// freezes, and an invalid-account popup with LEVEL_MANAGER.OnBack is shown. Only the
		// logged message differs.
		case 0:		// 게임라이브 계정 정보가 존재 하지 않음

			SetServerWaitingCheck(false);

			m_bDisconnectServer							= true;

			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.ERR_TITLE),
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_INVALID_ACCOUNT),
				false,
				new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
				null
				) );
			
			Debug.LogError ( "ERROR : LogoSceneManager::onRalratiaAccountUpdate() return 0 : Invalid RalratiaAccount" );

			break;

		// Success rebuilds the certification from the live ID and key and marks login complete.
		// m_NextScene keeps whatever value it already had.
		case 1:		// 게임빌 계정 업데이트 성공
			
			SetServerWaitingCheck(false);
			
			LEVEL_MANAGER.m_GameDataStorage.DeleteCertificationData ( );
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName				= UnityToApp.getRalratiaLiveID ( );
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey		= uniqueKey;
			LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin					= true;

			m_bLoginSuccess																= true;

			break;


		case 2:		// 기본 계정 UDID 오류

			SetServerWaitingCheck(false);

			m_bDisconnectServer							= true;

			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.ERR_TITLE),
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_INVALID_ACCOUNT),
				false,
				new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
				null
				) );

			Debug.LogError ( "ERROR : LogoSceneManager::onRalratiaAccountUpdate() return 2 : Invalid GameAccount UDID" );


			break;

		case 3:		// 게임 계정 오류

			SetServerWaitingCheck(false);

			m_bDisconnectServer							= true;
			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.ERR_TITLE),
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_INVALID_ACCOUNT),
				false,
				new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
				null
				) );
			
			Debug.LogError ( "ERROR : LogoSceneManager::onRalratiaAccountUpdate() return 3 : Invalid GameAccount" );

			break;

		case 4:		// 게임 계정 증복, 갯수 초과

			SetServerWaitingCheck ( false );

			m_bDisconnectServer = true;

			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.ERR_TITLE),
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_INVALID_ACCOUNT),
				false,
				new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
				null) );

			Debug.LogError ( "ERROR : LogoSceneManager::onRalratiaAccountUpdate() return 4 : Invalid GameAccount" );

			break;

		default:		// 정의되지 않은 받환 값

			// Unknown results show a code such as "RALRATIA_UPDATE_6". The watchdog and
			// m_bDisconnectServer are left as they were.
			GamePopupUI.OpenPopup_Ok ( new CPopupInfo_Ok (
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
				string.Format(BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_ETC_SIGNUP_ERROR_CODE), "RALRATIA_UPDATE_" + result.ToString ( )),
				true,
				new  UIImageButton.VoidDelegate ( LEVEL_MANAGER.OnBack ),
				null
				) );

			Debug.LogError ( "ERROR : LogoSceneManager::onRalratiaAccountUpdate() Invalid Return : " + result );

			break;
		}
	}


	// 기기변경 처리(1차 팝업:기기변경)
	private	void	OnDeviceChange(GameObject go) {
		
		// The second of three confirmation popups in the device-change chain. Each step offers
		// LEVEL_MANAGER.OnBack or the next step.
		GamePopupUI.OpenPopup_OkCancel (
				new CPopupInfo_OkCancel ( BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_DIF_DEVICE2),
				true,
				new UIImageButton.VoidDelegate(LEVEL_MANAGER.OnBack), 
				new UIImageButton.VoidDelegate(OnDeviceChange2), 
				null, null, null, false, false)
				);	


	}

	private	void	OnDeviceChange2(GameObject go) {

		// The third popup. Its continuing button finally calls OnDeviceChange3.
		GamePopupUI.OpenPopup_OkCancel (
				new CPopupInfo_OkCancel ( BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.INFOMATION),
				BCommonStringTBL.GetStringG((uint)BCOMMON_STRINGID.POPUP_DIF_DEVICE3),
				true,
				new UIImageButton.VoidDelegate(LEVEL_MANAGER.OnBack), new UIImageButton.VoidDelegate(OnDeviceChange3), null, null, null, false, false));	
	}

	/// <summary>
	/// Sends the account update for the live ID with this device's identifiers.
	/// onGameAccountUpdate's success then logs in again.
	/// </summary>
	private	void	OnDeviceChange3(GameObject go) {
		// 디바이스 변경 이 필요한 경우 : 게임데이터 중 AccountID 와 UDID, UUID 가 요청된 AccountID 기반 데이터와 다르다면 현재 UDID와 UUID 로 인증하여 반환.
		
		_REQ_GAMEACCOUNT_UPDATE ( UnityToApp.getRalratiaLiveID ( ) );
	}

	// ⑦ 종료메시지
	private	void	OnQuit(GameObject go) {
		// Used as the popup callback for the timeout, case 5 and unknown game-account login
		// errors.
		Application.Quit();
	}

	void	OnGUI () {
		// All immediate-mode GUI drawing for this scene is delegated to Utility.OnGUI.
		Utility.OnGUI ( );
	}

	/// <summary>
	/// Counts as a first entry only when both files are absent. If either Version.bin or
	/// Ceritification.bin exists, it returns false.
	/// </summary>
	private bool	IsInitialEnter ( ) {
		bool		bStatusExist				= false;
		bool		bCertificationExist			= false;
		string		sStatusPath					= Application.persistentDataPath + "/Version.bin";
		string		bCertificationPath			= Application.persistentDataPath + "/Ceritification.bin";

		bStatusExist							= File.Exists ( sStatusPath );
		bCertificationExist						= File.Exists ( bCertificationPath );

		if (false == bStatusExist && false == bCertificationExist) {
			return true;
		}

		return false;
	}

	private	void	IOSOpenRalratiaLive ( ) {
		// A new login request is made only when no login dialog is already showing, so repeated
		// calls do not stack dialogs.
		if (RalratiaBinding.IsLiveDlg() == false)
		{
			RalratiaBinding.RequestLogin();
		}
	}
}

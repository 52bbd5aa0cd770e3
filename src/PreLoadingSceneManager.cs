using UnityEngine;

/// <summary>
/// pre loading scene manager.
/// </summary>
public class PreLoadingSceneManager : MonoBehaviourExtend {
	/// <summary>
	/// The m_f delay.
	/// </summary>
	private float m_fDelay;
	/// <summary>
	/// The m_b full banner.
	/// </summary>
	private bool m_bFullBanner = false;

	/// <summary>
	/// The m_ touch.
	/// </summary>
	private bool m_Touch = false;

	/// <summary>
	/// The touch the screen.
	/// </summary>
	private GameObject TouchTheScreen;
	/// <summary>
	/// The m_ version text.
	/// </summary>
	private GameObject m_VersionText;
	
	/// <summary>
	/// The m_ game privacy button.
	/// </summary>
	private GameObject m_GamePrivacyBtn;

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {
	}

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public override void Destroy() {
		GlobalData.SetGameManager(null);
	}

	/// <summary>
	/// ChangeScene call before.
	/// Level Load 가 되어 각종 UI를 준비하게 되며 다른 이벤트 함수들보다 우선적으로 호출이 되어
	/// Level Load 준비하는 사항이면 이곳에서 설정
	/// </summary>
	public override void SceneChangeSetting() {
	}

	/// <summary>
	/// Gets the io SD evice model.
	/// </summary>
	/// <returns>
	/// The io SD evice model.
	/// </returns>
	private string GetIOSDeviceModel() {
		if (SystemInfo.deviceModel == "iPhone1,1")	{	return "iPhone 1G";		}else
		if (SystemInfo.deviceModel == "iPhone1,2")	{	return "iPhone 3G";		}else
		if (SystemInfo.deviceModel == "iPhone2,1")	{	return "iPhone 3GS";	}else
		if (SystemInfo.deviceModel == "iPhone3,1")	{	return "iPhone 4";		}else
		if (SystemInfo.deviceModel == "iPhone3,3")	{	return "iPhone 4";		}else
		if (SystemInfo.deviceModel == "iPhone4,1")	{	return "iPhone 4S";		}else
		if (SystemInfo.deviceModel == "iPhone5,1")	{	return "iPhone 5";		}else
		if (SystemInfo.deviceModel == "iPhone5,2")	{	return "iPhone 5";		}else
		if (SystemInfo.deviceModel == "iPod1,1")	{	return "iPod Touch 1G";		}else
		if (SystemInfo.deviceModel == "iPod2,1")	{	return "iPod Touch 2G";		}else
		if (SystemInfo.deviceModel == "iPod3,1")	{	return "iPod Touch 3G";		}else
		if (SystemInfo.deviceModel == "iPod4,1")	{	return "iPod Touch 4G";		}else
		if (SystemInfo.deviceModel == "iPod5,1")	{	return "iPod Touch 5G";		}else
		if (SystemInfo.deviceModel == "iPad1,1")	{	return "iPad";		}else
		if (SystemInfo.deviceModel == "iPad2,1")	{	return "iPad 2";		}else
		if (SystemInfo.deviceModel == "iPad2,2")	{	return "iPad 2";		}else
		if (SystemInfo.deviceModel == "iPad2,3")	{	return "iPad 2";		}else		
		if (SystemInfo.deviceModel == "iPad2,4")	{	return "iPad 2";		}else		
		if (SystemInfo.deviceModel == "iPad2,5")	{	return "iPad Mini";		}else		
		if (SystemInfo.deviceModel == "iPad2,6")	{	return "iPad Mini";		}else		
		if (SystemInfo.deviceModel == "iPad2,7")	{	return "iPad Mini";		}else		
		if (SystemInfo.deviceModel == "iPad3,1")	{	return "iPad 3";		}else		
		if (SystemInfo.deviceModel == "iPad3,2")	{	return "iPad 3";		}else		
		if (SystemInfo.deviceModel == "iPad3,3")	{	return "iPad 3";		}else		
		if (SystemInfo.deviceModel == "iPad3,4")	{	return "iPad 4";		}else		
		if (SystemInfo.deviceModel == "iPad3,5")	{	return "iPad 4";		}else		
		if (SystemInfo.deviceModel == "iPad3,6")	{	return "iPad 4";		}else		
		return string.Empty;
	}

	/// <summary>
	/// Gets the type of the class.
	/// </summary>
	/// <returns>
	/// The class type.
	/// </returns>
	public override int GetClassType() {
		return 1;
	}
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake() {
		Initialize();
	}

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	private void Initialize() {
		
		// Baseline time for the prompt's pulse phase and for the one-second tap guard in
		// GameStart, so it is set before any early return.
		m_fDelay = Time.time;
		
		m_GamePrivacyBtn = GameObject.Find ("PrivacyBtn");
		
		int lang=GlobalData.GetLevelManager ().m_GameDataStorage.m_gameConfig.m_Lang;
		
		// The privacy button shows when the configured language is 0 or the device language is
		// English, and is hidden otherwise.
		if(lang==0||Application.systemLanguage == SystemLanguage.English){
			m_GamePrivacyBtn.gameObject.SetActive(true);
		}else{
			m_GamePrivacyBtn.gameObject.SetActive(false);
		}
		TouchTheScreen = GameObject.Find ("Touch");
		TouchTheScreen.GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG(1019160);
		
		m_VersionText = GameObject.Find("GameVersion");
		
		string version = string.Format("v{0}", UnityToApp.getVersionName());
		m_VersionText.GetComponent<UILabel>().text= version;
		m_VersionText.SetActive(true);
		
		// Only the first pass through this scene does the one-time setup below. On a later reload
		// g_PreLoading is already true, so only the labels above are refreshed and this instance
		// is not registered as the game manager.
		if(GlobalData.g_PreLoading)
			return;
		
		// Registering here lets SceneManager.LoadScene reach this instance and call Destroy on it,
		// which clears the registration again.
		GlobalData.SetGameManager(this);
		
		// A value of -1 keeps the screen from dimming or sleeping while the game runs.
		Screen.sleepTimeout = -1;
		
		GlobalData.g_PreLoading = true;
		GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
		GlobalData.GetLevelManager().m_GameDataStorage.CalcExerciseTeamRate();
		GlobalData.GetLevelManager().SetLogoSceneManager(null);
		
		GlobalData.g_bTestMode = false;
		
		UnityToApp.setBanner(true, E_BANNER_TYPE.E_ADBIX_BANNER);			// 항상 배너는 보여줌
		// The full banner is only flagged here. Update raises it on the next frame, about 1.5
		// seconds after start, and it happens once because Invoke is not repeating.
		Invoke("FullBanner", 1.5f);			// 잠시후에 한번은 눌러준다.

		GlobalData.GetLevelManager().SetCurrentScene(GameScene.PreLoadingScene);
		
		if (Application.isEditor == false)
		{
			// The difference between virtual and private memory, converted to megabytes, is
			// treated as available memory. For example, 900 MB virtual minus 650 MB private gives
			// 250, so no warning is shown. Any value under 200 opens the popup.
			long DWordAvailableBytes = System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize64 - System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64;
			DWordAvailableBytes /= (1024*1024);

			if (DWordAvailableBytes < 200)
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220494), false));
			}
		}

		GlobalData.GetAssetPatchManager().ClearFileList();
	}

	/// <summary>
	/// Raises the game privacy event.
	/// </summary>
	public void OnGamePrivacy() {
		Application.OpenURL("http://www.publisher.example/news.php?m=policy");
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update() {
		if(m_bFullBanner)
		{
			UnityToApp.setBanner(true, E_BANNER_TYPE.E_ADBIX_FULLBANNER);
			m_bFullBanner = false;
		}
		// The alpha is 0.5 - cos(2t), where t is the time since m_fDelay. It swings between -0.5
		// and 1.5 with a period of pi seconds, about 3.14. Because it goes past 0 and 1, the label
		// stays hidden or fully opaque for part of each cycle. It starts at -0.5, so the prompt
		// first fades in.
		TouchTheScreen.GetComponent<UILabel>().alpha = (float)(-1*((Mathf.Cos(2*(Time.time - m_fDelay))) - 0.5));
	}

	/// <summary>
	/// Raises the
	///  game start event.
	/// </summary>
	private void OnGameStart() {
		// m_Touch turns true only after a scene push succeeds, so taps are ignored from then on.
		// Taps made during the first second are not latched and can be retried.
		if (m_Touch == false)
			GameStart();
	}

	/// <summary>
	/// Fulls the banner.
	/// </summary>
	private void FullBanner() {
		m_bFullBanner = true;
	}

	/// <summary>
	/// Games the start.
	/// </summary>
	private void GameStart() {
		// Both banners are turned off on every tap, even a tap inside the one-second guard that
		// does not go on to start the game.
		UnityToApp.setBanner(false, E_BANNER_TYPE.E_ADBIX_BANNER);
		UnityToApp.setBanner(false, E_BANNER_TYPE.E_ADBIX_FULLBANNER);

		// Taps in the first second after Initialize are ignored, so the scene cannot be left
		// immediately.
		if(Time.time > m_fDelay +1.0f) {
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_MAINSELECT, true);
			// A team UID of 0 means no team exists yet, so the player is sent to team creation.
			// Otherwise the menu is pushed with force true, which skips the same-scene check in
			// PushScene.
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == 0) {
				GlobalData.GetLevelManager().PushScene(GameScene.TeamCreateScene, false);
			}else{
				GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
			}
			m_Touch = true;
		}
	}

	/// <summary>
	/// raises the GUI event.
	/// </summary>
	private void OnGUI() {
		Utility.OnGUI();
	}

	/// <summary>
	/// Rs the joystick on press.
	/// </summary>
	/// <param name='stick'>
	/// If set to <c>true</c> stick.
	/// </param>
	public override void RJoystickOnPress(RJoyStick stick) {}

	/// <summary>
	/// Rs the joystick on release.
	/// </summary>
	/// <param name='stick'>
	/// If set to <c>true</c> stick.
	/// </param>
	public override void RJoyStickOnRelease(RJoyStick stick) {}

	/// <summary>
	/// Rs the joystick on change.
	/// </summary>
	/// <param name='stick'>
	/// If set to <c>true</c> stick.
	/// </param>
	public override void RJoyStickOnChange(RJoyStick stick) {}

	/// <summary>
	/// Raises the report event.
	/// </summary>
	/// <param name='reportType'>
	/// Report type.
	/// </param>
	/// <param name='go'>
	/// If set to <c>true</c> go.
	/// </param>
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {}

	/// <summary>
	/// Raises the motion complete event.
	/// </summary>
	/// <param name='go'>
	/// If set to <c>true</c> go.
	/// </param>
	/// <param name='motion'>
	/// If set to <c>true</c> motion.
	/// </param>
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}

	/// <summary>
	/// Raises the motion complete event.
	/// </summary>
	/// <param name='go'>
	/// If set to <c>true</c> go.
	/// </param>
	/// <param name='motion'>
	/// If set to <c>true</c> motion.
	/// </param>
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}

	/// <summary>
	/// Raises the UI event event.
	/// </summary>
	/// <param name='go'>
	/// If set to <c>true</c> go.
	/// </param>
	/// <param name='pInfo'>
	/// P info.
	/// </param>
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}

	/// <summary>
	/// Raises the back button event.
	/// </summary>
	/// <returns>
	/// The back button.
	/// </returns>
	public override bool OnBackButton() {
		// Returning false here for back, exit and progress leaves this scene without any button
		// handling of its own.
		return false;
	}

	/// <summary>
	/// Raises the exit button event.
	/// </summary>
	/// <returns>
	/// The exit button.
	/// </returns>
	public override bool OnExitButton() {
		return false;
	}
	
	/// <summary>
	/// Raises the progress button event.
	/// </summary>
	/// <returns>
	/// The progress button.
	/// </returns>
	public override bool OnProgressButton() {
		return false;
	}
}

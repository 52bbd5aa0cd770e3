/*
 * Static helpers for the in-game UI. They place and size the strike-zone sprite by projecting
 * config values through two cameras, scale the hit indicator from a contact stat, and test or
 * clamp pointer positions against an inset stick rect. They also show and remove the loading,
 * mission-complete and pause popups. Popup state lives in public static flags that other code
 * reads. Opening the pause popup saves Time.timeScale and may hide UI layer 0, and
 * CloseGamePausePopup restores both, so the two calls must be paired.
 */
using UnityEngine;
using System;

// UI관련 공통 함수
public class GameUI
{
	// 2014.08.25 인게임 중 팝업등장시 시간정지
	public static float s_timeScale;
	public static bool s_IsActive_MissionSuccessPopup = false;
	public static bool s_IsActive_MissionPopup        = false;
	public static bool s_IsActive_MissionAssignPopup  = false;
	public static bool s_IsActive_GamePausePopup      = false;
	/// <summary>
	/// Records whether UI layer 0 of an HDLSceneManager was active when pause opened, so closing
	/// re-enables only a layer that pause itself hid.
	/// </summary>
	public static bool s_IsActive_GamePause_PlayUI    = false;
	/// <summary>
	/// Set by ActiveLoadingUI. IsActive_LoadingUI does not read this flag; it searches the scene
	/// instead.
	/// </summary>
	public static bool s_IsActive_LoadingUI           = false;
	
	// 018000 : 타격 강도에 따라 스트라이크 존을 Adjust하게 함
	public static float  s_PitchingAdjust = 1.2f;
	/// <summary>
	/// Inset factor for the stick rect: each side moves in by size*adjust/10. Batting (1.75) insets
	/// 17.5% per side and pitching (1.2) insets 12%.
	/// </summary>
	public static float  s_BattingAdjust = 1.75f;
	public static void ShowControl(GameObject go, bool bActive)
	{
		go.SetActive(bActive);
	}
	
	/// <summary>
	/// Builds the zone's two 3D corners and its centre, maps them through the main camera into the
	/// camera named "Camera", centres the sprite there, and sizes it from the corner gap in
	/// Anchor-local units.
	/// </summary>
	public static void AdjustStrikeZoneUI(GameObject zoneObject, GameObject mainCamera)
	{
   		UISprite   sprite  = zoneObject.GetComponent<UISprite>();
		GameConfigReader gameConfig = GlobalData.GetLevelManager().m_GameConfig;
		
		// 메인 게임 카메라 위치
		Camera currCam = GameObject.Find("Camera").GetComponent<Camera>();
		float   cX      = gameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float   cY		= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float   cZ		= gameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		// The zone spans x = ±cX/2 and y from cZ to cZ+cY. With cX 0.5, cY 0.6 and cZ 0.5 the
		// corners are (0.25, 1.1, 0) and (-0.25, 0.5, 0).
		Vector3 base1   = new Vector3(cX/2.0f, cY+cZ, 0);
		Vector3 base2   = new Vector3(cX/-2.0f, cZ, 0);
		Vector3 wcPos1  = currCam.ScreenToWorldPoint(mainCamera.camera.WorldToScreenPoint(base1));
		Vector3 wcPos2  = currCam.ScreenToWorldPoint(mainCamera.camera.WorldToScreenPoint(base2));

		// Screen으로 Normalize된 위치를 배팅 UI Cam으로 월드좌표에 놓고 world위치
		Vector3 cPos		= new Vector3(0, cY*0.5f+cZ, 0);
		// The vertical midpoint is cZ + cY/2, 0.8 in the example above. It goes through viewport
		// space, so only its normalized screen position carries over.
		Vector3 wcPos		= currCam.ViewportToWorldPoint(mainCamera.camera.WorldToViewportPoint(cPos));
		// 배팅 앵커의 실제 좌표계를 구한다.
		GameObject anchorObj = GameObject.Find("Anchor");
		// The corners are converted into the Anchor's local space, so the sprite size below is
		// measured in that space rather than in world units.
		wcPos1 = anchorObj.transform.worldToLocalMatrix.MultiplyPoint3x4(wcPos1);
		wcPos2 = anchorObj.transform.worldToLocalMatrix.MultiplyPoint3x4(wcPos2);

		// The sprite keeps its own z depth and takes only x and y from the projection.
		wcPos.z = zoneObject.transform.position.z;
		zoneObject.transform.position = wcPos;
		
		// Abs makes the corner order irrelevant, and the int cast truncates fractions.
		sprite.width = (int)Mathf.Abs(wcPos1.x - wcPos2.x);
   		sprite.height = (int)Mathf.Abs(wcPos1.y - wcPos2.y);
	}
	
	public static void RepositionBattingArea(float contact, GameObject hitIndicator)
	{
		// Maps a contact of 40 to 0 and 100 to 1. Mathf.Lerp clamps t to [0,1], so contacts below
		// 40 give the config minimum and contacts above 100 give the maximum. A contact of 70
		// gives t 0.5, the midpoint.
		float contact_W = (contact-40.0f) / 60.0f;
		
		float maxValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX) ;
		float minValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
		
		float lerpValue = Mathf.Lerp(minValue, maxValue, contact_W);
		float ratio = lerpValue    ;
		
		// Uniform scale in x and y, with z scale 0.
		Vector3 vecRate	= new Vector3(ratio, ratio, 0);
		hitIndicator.transform.localScale = vecRate;
	}
	/*===========================================================
    Desc  : Mouse 입력 UI (투구준비) WinColl값
	=============================================================*/
	public static bool CheckStickOnMouse(Rect rect, Vector2 mousePos, bool bPitching = false)
	{
		// Returns true only when the point lies strictly inside the inset rect. For batting, rect
		// (0,0,100,100) shrinks to (17.5,17.5)-(82.5,82.5), and a point exactly on that edge
		// returns false.
		Vector2 tl = new Vector2(rect.x, rect.y);
		Vector2 br = new Vector2(rect.x+rect.width, rect.y+rect.height);
		
		float fAdjust = s_BattingAdjust;
		if( bPitching ) fAdjust = s_PitchingAdjust;

		// sensitive 값을 조절
		tl.x += (rect.width / (10.0f/fAdjust));
		tl.y += (rect.height / (10.0f/fAdjust));
		
		br.x	-= (rect.width / (10.0f/fAdjust));
		br.y	-= (rect.height / (10.0f/fAdjust));
		
		Vector2 input = new Vector2(mousePos.x, mousePos.y);

		if( tl.x < input.x && tl.y < input.y &&
				br.x > input.x && br.y > input.y){
			return true;
		}
		return false;
	}
	
	// Mouse Position을 stick 위치에 강제 할당
	public static void CheckStickOnMouse(Rect rect, Vector2 mousePos, out Vector2 OutMousePos, bool bPitching = false)
	{
		Vector2 tl = new Vector2(rect.x, rect.y);
		Vector2 br = new Vector2(rect.x+rect.width, rect.y+rect.height);

		float fAdjust = s_BattingAdjust;
		if( bPitching ) fAdjust = s_PitchingAdjust;

		// sensitive 값을 조절
		tl.x += (rect.width / (10.0f/fAdjust));
		tl.y += (rect.height / (10.0f/fAdjust));
		
		br.x	-= (rect.width / (10.0f/fAdjust));
		br.y	-= (rect.height / (10.0f/fAdjust));
		
		// Clamps each axis on its own to the same inset rect used by the bool overload. Using the
		// batting example above, (5, 50) becomes (17.5, 50).
		if( tl.x > mousePos.x)
		{
			mousePos.x = tl.x;
		}else if( br.x < mousePos.x )
		{
			mousePos.x = br.x;
		}
		if( tl.y > mousePos.y )
		{
			mousePos.y = tl.y;
		}else if( br.y < mousePos.y )
		{
			mousePos.y = br.y;
		}
		OutMousePos = mousePos;

	}

	/*===========================================================
    Desc  : Loading UI 관련
	=============================================================*/
	public static void ActiveLoadingUI(bool active, string strText="")
	{
		// An existing clone is reused if found. Hiding destroys the object instead of deactivating
		// it, so the next show instantiates a new one.
		GameObject loadingUI = GameObject.Find("CommonLoading(Clone)");
		if( active ){
			if( loadingUI != null ){
				loadingUI.SetActive(true);
			}else{
				loadingUI = UnityEngine.Object.Instantiate(Resources.Load("UI/CommonLoading")) as GameObject;
				GameObject anchorObj = GameObject.Find("Anchor");
				loadingUI.transform.parent = anchorObj.transform;
				loadingUI.transform.localScale = Vector3.one;
			}
			// The label is looked up by global name, so the default empty text clears any earlier
			// message.
			GameObject.Find("Loading_String").GetComponent<UILabel>().text = strText;

			s_IsActive_LoadingUI = true;
		}else{
			if( loadingUI != null )
				UnityEngine.Object.Destroy(loadingUI);
			s_IsActive_LoadingUI = false;
		}
	}
	/*===========================================================
    Desc  : Mission Complete Info UI
	=============================================================*/
	public static bool IsActive_MissionPopup()
	{
		// Either the mission popup or the assign popup counts as active.
		if( s_IsActive_MissionPopup || s_IsActive_MissionAssignPopup)
			return true;
		return false;		
	}
	public static bool IsActive_MissionAssignPopup()
	{
		return s_IsActive_MissionAssignPopup;		
	}
	/// <summary>
	/// Shows one completed mission: its name and description, and the receive note when a reward
	/// waits (achievements have none). MissionManager shows the next one only after
	/// s_IsActive_MissionPopup is cleared by the close button or by a scene load.
	/// </summary>
	public static void ActiveMissionCompleteAlarm(bool bNotifyReceive, MissionInfo missionInfo)
	{
		// Each call instantiates a new alarm, so repeated calls stack alarms under Anchor.
		GameObject alarm = UnityEngine.Object.Instantiate(Resources.Load("UI/MissionCompleteAlarm")) as GameObject;
		GameObject anchorObj = GameObject.Find("Anchor");
		alarm.transform.parent = anchorObj.transform;
		alarm.transform.localScale = Vector3.one;

		alarm.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(missionInfo.NameID);
		alarm.transform.Find("Desc").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(missionInfo.DescID);
		alarm.transform.Find("Receive").gameObject.SetActive(bNotifyReceive);
		// The handler destroys the button's parent. Transform.Find with a plain name searches
		// direct children, so that parent is this alarm root.
		alarm.transform.Find("CloseBtn").GetComponent<UIImageButton>().onClick = CloseMissionCompleteAlarm;

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_MISSION_SUCCESS, true);
		s_IsActive_MissionPopup = true;
	}
	static void CloseMissionCompleteAlarm(GameObject go)
	{
		UnityEngine.Object.Destroy(go.transform.parent.gameObject);
		s_IsActive_MissionPopup = false;
	}
	/*===========================================================
    Desc  : Game Pause UI
	=============================================================*/
	public static bool IsActive_GamePausePopup()
	{
		return s_IsActive_GamePausePopup;
	}
	public static bool IsActive_LoadingUI()
	{
		// Reflects whether the clone exists in the scene, which can differ from
		// s_IsActive_LoadingUI.
		GameObject loadingObj = GameObject.Find("CommonLoading(Clone)");
		if( loadingObj == null)
			return false;
		return true;
	}
	public static void OpenGamePausePopup()
	{
		bool bTrue = true;
		// Returning early keeps a second open from repeating the save and layer bookkeeping.
		if( s_IsActive_GamePausePopup){
			return;
		}
		GameObject pausePopUI = GameObject.Find("GamePausePrefab(Clone)");
		if( pausePopUI != null )
		{
			pausePopUI.SetActive(true);
		}else{
			pausePopUI = UnityEngine.Object.Instantiate(Resources.Load("UI/GamePausePrefab")) as GameObject;

			GameObject anchorObj = GameObject.Find("Anchor");
			pausePopUI.transform.parent = anchorObj.transform;
			pausePopUI.transform.localScale = Vector3.one;
		}
		
		// Saving only a positive scale keeps an already-zero scale from overwriting the stored
		// one. For example, 1.5 is saved here and CloseGamePausePopup restores 1.5.
		if( Time.timeScale > 0)
		{
			s_timeScale = Time.timeScale;			
		}
		Time.timeScale = 0;
		s_IsActive_GamePausePopup = true;

		MonoBehaviourExtend manager = GlobalData.GetGameManager();
		// Only an HDLSceneManager has its first UI layer hidden and remembered.
		if( manager != null && manager.GetClassType() == (int)CLASS_TYPE.CT_HDLSceneManager){
			HDLSceneManager sceneManager = manager as HDLSceneManager;
			s_IsActive_GamePause_PlayUI = (sceneManager.m_UILayer[0].activeSelf == bTrue);
			if( s_IsActive_GamePause_PlayUI)
				sceneManager.m_UILayer[0].SetActive(false);
		}
	}
	public static void CloseGamePausePopup()
	{
		// Removes pause popups by the "PausePrefab" tag, not by name, so every copy carrying that
		// tag is destroyed.
		GameObject[] pausePopUI = GameObject.FindGameObjectsWithTag("PausePrefab");
		for( int i=0; i<pausePopUI.Length; i++)
		{
			if( pausePopUI[i] != null){
				UnityEngine.Object.Destroy(pausePopUI[i]);			
			}
		}
		if( s_timeScale > 0)
		{
			Time.timeScale = s_timeScale;			
		}
		s_IsActive_GamePausePopup = false;
		

		MonoBehaviourExtend manager = GlobalData.GetGameManager();
		if( manager != null && manager.GetClassType() == (int)CLASS_TYPE.CT_HDLSceneManager){
			HDLSceneManager sceneManager = manager as HDLSceneManager;
			if( s_IsActive_GamePause_PlayUI)
				sceneManager.m_UILayer[0].SetActive(true);
		}
	}
}

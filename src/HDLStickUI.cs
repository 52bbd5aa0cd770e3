/*
 * Drives an on-screen left stick and a right action button for a batting and pitching scene.
 * Initialize looks up the UI objects by name and must run before the other methods; the Show
 * methods then swap the button's sprites and show or hide the stick background for each game
 * phase. Each Update polls the mouse or touches and converts the point into PlayGroup space.
 * UpdateZone then maps that point to the batter's hit indicator, to the pitcher's indicator
 * position, or, in scene state 4, to one of eight pitch directions. Releasing the stick runs
 * InitZone, which recenters the stick or commits the pitch choice; m_bOnLeftStick and
 * m_PredictSelect carry the drag state between these calls.
 */
using UnityEngine;

class HDLStickUI
{
	UIImageButton m_RightStick; //right stick
	UISprite m_LStick; //left stick
	UISprite m_LStickBg; //left stick bg 
	/// <summary>
	/// True while a press that began inside the stick area is being dragged; InitZone and
	/// CancelStick clear it.
	/// </summary>
	bool	m_bOnLeftStick = false;
	public bool	m_PredictSelect;
	public GameObject m_Camera;
	GameObject  PlayGroup;
	/// <summary>
	/// Finger id of the touch that owns the stick, or -1 when none does; mouse input never sets it.
	/// </summary>
	int			m_nLeftStickTouchId = -1;
	Vector2		m_UpdateVector2Temp = new Vector2(0,0);
	Vector2		m_UpdateVector2Temp2 = new Vector2(0,0);
	/// <summary>
	/// Direction index last highlighted as the prediction in the main UI, or -1 before any;
	/// PrecdictSelect turns that highlight off before lighting a new one.
	/// </summary>
	public int	m_PredictSelectNo = -1;
		
	public HDLStickUI() 
	{
	}

	/// <summary>
	/// Finds each UI object by its scene name, hooks the button's press handler, and starts with
	/// the button and stick background hidden; the other methods read these fields, so this has to
	/// run first.
	/// </summary>
	public void Initialize()
	{
		PlayGroup = GameObject.Find ("PlayGroup(BL)");
		m_Camera = GameObject.Find("Camera");
		m_RightStick = GameObject.Find ("RightButton").GetComponent<UIImageButton> ();
		m_RightStick.onPress = OnRigtPress;
		m_RightStick.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_RightStick.gameObject.SetActive (false);

		m_LStick = GameObject.Find ("LeftStickImg").GetComponent<UISprite> ();
		m_LStickBg = GameObject.Find ("LeftStickBg").GetComponent<UISprite> ();
		m_LStickBg.gameObject.SetActive (false);
	}
		
	public void OnExit()
	{
		m_RightStick.gameObject.SetActive (false);
		m_LStickBg.gameObject.SetActive (false);
	}
		
	public void ShowBatterReadyUI()
	{
		SetRightClick (HDLSCENE_UI_STATE.PLAYGAME_BATTER_READY);
		m_LStickBg.gameObject.SetActive (true);
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
		// Recenters the batting stick and hit indicator before the knob sprite is chosen.
		AdjustZoneBox (Vector2.zero, true);
		SetAutnContact (GlobalData.GetLevelManager ().m_GameDataStorage.m_gameConfig.m_AutoTracking);
	}	
	public void LStickHide()
	{
		m_LStickBg.gameObject.SetActive (false);
	}
	public void RStickHide()
	{
		m_RightStick.gameObject.SetActive (false);
	}

	public void ShowSwingUI()
	{
		SetRightClick (HDLSCENE_UI_STATE.PLAYGAME_BATTER_SWING);
	}
		
	public void ShowSkipUI()
	{
		SetRightClick (HDLSCENE_UI_STATE.PLAYGAME_BATTER_SKIP);
		m_LStickBg.gameObject.SetActive (false);
	}
		
	public void ShowThrowTimingUI()
	{
		m_RightStick.gameObject.SetActive (true);
		AdjustPichingZoneBox (Vector2.zero, true);
		SetRightClick (HDLSCENE_UI_STATE.PLAYGAME_PITCHER_THROW_TIMING);
	}
		
	public void ShowPitcherReadyUI()
	{
		m_LStickBg.gameObject.SetActive (true);
		m_RightStick.gameObject.SetActive (false);
		AdjustPichingZoneBox (Vector2.zero, true);
		SetAutnContact (false);
	}

	public void ShowPitcherThrowUI()
	{      
		
	}

	public void ShowPitcherThrowEndUI()
	{      
		
	}


	public void ShowPitcherRelayUI()
	{
		SetRightClick (HDLSCENE_UI_STATE.PLAYGAME_PITCHING_RELAY);
	}
		
	public void ShowControlWaitUI()
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
		// Only the pitcher side switches to the relay sprites; for other play types the button
		// keeps whatever sprites it had.
		if(gm.m_PlayType==PLAY_SCENE_TYPE.ePST_PITCHER)
			SetRightClick (HDLSCENE_UI_STATE.PLAYGAME_PITCHING_RELAY);
	}
	/// <summary>
	/// The locked knob sprite goes with auto tracking, under which UpdateZone leaves the batting
	/// zone unmoved. InitZone here always takes the batter branch, so it recenters only during a
	/// drag and in every case ends the drag.
	/// </summary>
	public void SetAutnContact(bool bShow)
	{
		if (bShow) {
			m_LStick.spriteName = "play left stick lock";
		}
		else {
			m_LStick.spriteName = "play-stick-btn-normal";
		}
		InitZone(PLAY_SCENE_TYPE.ePST_BATTER);
	}
	public void Update()
	{
		// Input is read only while the knob is active and no tutorial, mission popup or pause
		// popup is up; g_SKTV selects mouse polling over touch polling.
		if (m_LStick.gameObject.activeSelf) {
			if (GlobalData.GetTutorialManager ().IsOnTutorial ()) {
				return;
			}
			if (GameUI.IsActive_MissionAssignPopup ()) {
				return;
			}
			if (GameUI.IsActive_GamePausePopup ()) {
					return;
			}
			if(GlobalData.g_SKTV)
			{
				PollMouse ();
			}
			else
			{
				PollTouchpad ();
			}
		}
	}
		
	/// <summary>
	/// Activates the button, then sets its normal, pressed and hover sprites for the state; an
	/// unlisted state keeps the previous sprites.
	/// </summary>
	void SetRightClick(HDLSCENE_UI_STATE eState)
	{
		m_RightStick.gameObject.SetActive (true);
		switch (eState) {
		case HDLSCENE_UI_STATE.PLAYGAME_BATTER_READY :
			m_RightStick.normalsprite ="ready-normal";
			m_RightStick.pressedsprite ="ready-over";
			m_RightStick.hoversprite ="ready-over";
			break;
		case HDLSCENE_UI_STATE.PLAYGAME_BATTER_SWING :
			m_RightStick.normalsprite ="swing-normal";
			m_RightStick.pressedsprite ="swing-over";
			m_RightStick.hoversprite ="swing-over";
			break;
		case HDLSCENE_UI_STATE.PLAYGAME_BATTER_SKIP :
			m_RightStick.normalsprite ="txt skip normal";
			m_RightStick.pressedsprite ="txt skip over";
			m_RightStick.hoversprite ="txt skip over";
			break;
		case HDLSCENE_UI_STATE.PLAYGAME_PITCHER_THROW_TIMING :
			m_RightStick.normalsprite ="pitch-normal";
			m_RightStick.pressedsprite ="pitch-over";
			m_RightStick.hoversprite ="pitch-over";
			break;
		case HDLSCENE_UI_STATE.PLAYGAME_PITCHING_RELAY :
			m_RightStick.normalsprite ="txt relay normal";
			m_RightStick.pressedsprite ="txt relay over";
			m_RightStick.hoversprite ="txt relay over";
			break;
		}
	}
	/// <summary>
	/// Ignores presses while a tutorial or either popup is active; otherwise forwards press and
	/// release to the hit scene with a null argument.
	/// </summary>
	void OnRigtPress(bool pressed)
	{
			if (GlobalData.GetTutorialManager ().IsOnTutorial ()) {
				return;
			} else if (GameUI.IsActive_MissionAssignPopup ()) {
				return;
			} else if (GameUI.IsActive_GamePausePopup ()) {
					return;
			}
			HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
			if (pressed)
				gm.m_HDLHitScene.RJoystickOnPress (null);
			else
				gm.m_HDLHitScene.RJoyStickOnRelease (null);
	}

	/// <summary>
	/// Drops the drag without calling InitZone, so the knob is not recentered and a pitch
	/// prediction is not passed on to throw timing.
	/// </summary>
	public void CancelStick()
	{
		m_nLeftStickTouchId = -1;
		m_bOnLeftStick = false;
		m_PredictSelect = false;
	}
		
	void PollTouchpad()
	{
		// Only the first five touches are examined each frame.
		int touchCount = Mathf.Min (5, Input.touchCount);
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
		for (int i = 0; i < touchCount; ++i) {
			Touch t = Input.GetTouch (i);
			Vector2 mousePos = GetLocalPos (t.position);	
			switch (t.phase) {
			case TouchPhase.Moved:
				if (t.fingerId == m_nLeftStickTouchId && m_bOnLeftStick) {
					UpdateZone (gm.m_PlayType, mousePos);
				}
				break;
			case TouchPhase.Began:
				// A touch that begins inside the inset stick area takes ownership, replacing any
				// finger that held it; with several such touches in one frame, the last one
				// examined wins.
				if (CheckStickOnMouse (m_LStickBg.transform.localPosition, m_LStickBg.width, m_LStickBg.height, mousePos, gm.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER ? true : false)) {//pitching type
					m_nLeftStickTouchId = t.fingerId;
					m_bOnLeftStick = true;
					UpdateZone (gm.m_PlayType, mousePos);
				}
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				// Only the owning finger's release ends the drag; InitZone then clears
				// m_bOnLeftStick.
				if (t.fingerId == m_nLeftStickTouchId && m_bOnLeftStick) {
					m_nLeftStickTouchId = -1;
					InitZone (gm.m_PlayType);
				}
				break;
			}
		}
	}
		
	void UpdateZone(PLAY_SCENE_TYPE eType,Vector2 Pos)
	{
		switch (eType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			// Clamps the point into the stick's inset rectangle, using the batting inset, before
			// it is used.
			CheckStickOnMouse (m_LStickBg.transform.localPosition, m_LStickBg.width, m_LStickBg.height, Pos, out Pos, false);
			if(!GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking)
				AdjustZoneBox (Pos, false);
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			CheckStickOnMouse (m_LStickBg.transform.localPosition, m_LStickBg.width, m_LStickBg.height, Pos, out Pos, false);
			HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
			// In scene state 4 the stick acts as an eight-way pitch selector and sets
			// m_PredictSelect, so that InitZone commits the choice on release; in other states it
			// steers the pitching indicator.
			if (gm.m_HDLHitScene.m_SceneState.GetSceneState () == 4) {//pitch select
				PrecdictSelect (Pos);
				m_PredictSelect = true;
			}
			else {//ability box
				AdjustPichingZoneBox (Pos, false);
			}
			break;
		}
	}

	/// <summary>
	/// Ends a drag. The batter side recenters the zone if a drag was active, and the pitcher side
	/// calls PrecdictSelectComplete when a selection was made and the scene is still in state 4.
	/// m_bOnLeftStick is cleared for every play type.
	/// </summary>
	public void InitZone(PLAY_SCENE_TYPE eType)
	{
		switch (eType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			if (m_bOnLeftStick)
				AdjustZoneBox (Vector2.zero, true);
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			if (m_PredictSelect) {	
				HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
				if (gm.m_HDLHitScene.m_SceneState.GetSceneState () == 4) {//pitch select
					PrecdictSelectComplete ();

				}
				m_PredictSelect = false;
			}
			break;
		}
		m_bOnLeftStick = false;
	}
		
	/// <summary>
	/// Runs on stick release in pitch-select state and hands control to the hit scene's
	/// throw-timing phase.
	/// </summary>
	void PrecdictSelectComplete()
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
		gm.m_HDLHitScene.SetActiveThrowTiming ();
	}
		
	/// <summary>
	/// Projects a screen point through the Camera object at z 0 into PlayGroup's local space and
	/// drops z; the hit tests compare this result with the background's localPosition.
	/// </summary>
	Vector2 GetLocalPos(Vector2 mouse)
	{	
		Vector3 WorldPos = m_Camera.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (mouse.x, mouse.y, 0));
		Vector3 LocalPos = PlayGroup.transform.worldToLocalMatrix.MultiplyPoint3x4(WorldPos);
		return new Vector2(LocalPos.x, LocalPos.y);
	} 
	void PollMouse()
	{		
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
		// While the left button is held, an existing drag follows the pointer, and a new drag
		// starts only inside the inset stick area.
		if (Input.GetMouseButton (0)) {	
			Vector2 mousePos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			mousePos = GetLocalPos(mousePos);
			if (m_bOnLeftStick) {
				UpdateZone (gm.m_PlayType, mousePos);
			} else if (CheckStickOnMouse (m_LStickBg.transform.localPosition, m_LStickBg.width, m_LStickBg.height, mousePos, gm.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER ? true : false)) {//pitching type
				m_bOnLeftStick = true;
				UpdateZone (gm.m_PlayType, mousePos);
			}
		}
		// Release always runs InitZone, even when no drag was active.
		if (Input.GetMouseButtonUp (0)) {
			InitZone (gm.m_PlayType);
		}
	}
		
	/// <summary>
	/// Clamps mousePos into the background rectangle, shrunk on each side by width*adjust/10 and
	/// height*adjust/10. Example: left edge 0, width 200 and adjust 1 give an inset of 200/(10/1) =
	/// 20, so x is limited to 20..180 and x = 195 becomes 180.
	/// </summary>
	void CheckStickOnMouse(Vector3 LocalPos,float width,float height,Vector2 mousePos,out Vector2 OutMousePos,bool bPitching=false)
	{   		
		Vector2 stickPos = new Vector2 (LocalPos.x, LocalPos.y);
		Vector2 stickSize = new Vector2 (LocalPos.x+width, LocalPos.y+height);
		float adjust = GameUI.s_BattingAdjust;
		if(bPitching) adjust = GameUI.s_PitchingAdjust;
		stickPos.x += width/(10.0f/adjust);
		stickPos.y += height/(10.0f/adjust);
		stickSize.x -= width/(10.0f/adjust);
		stickSize.y -= height/(10.0f/adjust);
		if (stickPos.x > mousePos.x) {
			mousePos.x = stickPos.x;
		} else if (stickSize.x < mousePos.x) {
			mousePos.x = stickSize.x;
		}
		if (stickPos.y > mousePos.y) {
			mousePos.y = stickPos.y;
		} else if (stickSize.y < mousePos.y) {
			mousePos.y = stickSize.y;
		}
		OutMousePos = mousePos;
	}
		
	/// <summary>
	/// Uses the same inset rectangle but returns true only for points strictly inside it; a point
	/// on an edge counts as outside.
	/// </summary>
	bool CheckStickOnMouse(Vector3 LocalPos,float width,float height,Vector2 mousePos, bool bPitching=false)
	{
		Vector2 stickPos = new Vector2(LocalPos.x, LocalPos.y);
		Vector2 stickSize = new Vector2(LocalPos.x + width, LocalPos.y + height);
		float adjust = GameUI.s_BattingAdjust;
		if(bPitching) adjust = GameUI.s_PitchingAdjust;
		stickPos.x += width / (10.0f / adjust);
		stickPos.y += height / (10.0f / adjust);
		stickSize.x -= width / (10.0f / adjust);
		stickSize.y -= height / (10.0f / adjust);
		Vector2 mousePosTemp = new Vector2(mousePos.x, mousePos.y);
		if (stickPos.x < mousePosTemp.x && stickPos.y < mousePosTemp.y && stickSize.x > mousePosTemp.x && stickSize.y > mousePosTemp.y)
		{
			return true;
		}
		return false;
	}
		
	/// <summary>
	/// The offset from the background's corner is scaled about the center by s_BattingAdjust,
	/// divided by the background size and clamped to 0..1; bCenter uses 0.5 on both axes.
	/// </summary>
	void AdjustZoneBox(Vector2 mousePos,bool bCenter)
	{
		float mP_x = 0;
		float mP_y = 0;
		if(bCenter)
		{
			mP_x = m_LStickBg.width * 0.5f;
			mP_y = m_LStickBg.height *0.5f;
		}
		else
		{
			mP_x = mousePos.x - m_LStickBg.transform.localPosition.x;   
			mP_y = mousePos.y - m_LStickBg.transform.localPosition.y;
			mP_x -= m_LStickBg.width*0.5f;
			mP_x *= GameUI.s_BattingAdjust;
			mP_x += m_LStickBg.width*0.5f;
			mP_y -= m_LStickBg.height*0.5f;
			mP_y *= GameUI.s_BattingAdjust;
			mP_y += m_LStickBg.height*0.5f;
		}
		float normal_x = mP_x/m_LStickBg.width;
		if(normal_x <0) normal_x = 0;
		if(normal_x>1) normal_x =1;
		float normal_y =  mP_y/m_LStickBg.height;
		if(normal_y <0) normal_y = 0;
		if(normal_y>1) normal_y =1;
		// X becomes XWIDTH*normal_x - XWIDTH/2, centered on 0, and Y becomes YWIDTH*normal_y +
		// YHEIGHT. Example: XWIDTH 1 and normal_x 0.75 give offsetX 0.25.
		float offsetX =GlobalData.GetLevelManager ().m_GameConfig.GetData (GAME_CONFIG.eGC_SZONE_XWIDTH) * normal_x;
		float offsetY =GlobalData.GetLevelManager ().m_GameConfig.GetData (GAME_CONFIG.eGC_SZONE_YWIDTH) * normal_y;
		offsetX -= GlobalData.GetLevelManager ().m_GameConfig.GetData (GAME_CONFIG.eGC_SZONE_XWIDTH)*0.5f;
		offsetY += GlobalData.GetLevelManager ().m_GameConfig.GetData (GAME_CONFIG.eGC_SZONE_YHEIGHT);
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
		// Only x and y of the indicator are replaced and its z is kept; the same position goes to
		// the main UI's contact marker.
		Vector3 pos = gm.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position;
		pos.x = offsetX;
		pos.y = offsetY;
		gm.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position = pos;
		gm.m_MainUI.SetContactPosition (pos);
		//set stickpos;
		float xpos = m_LStickBg.width*normal_x-m_LStick.width*0.5f;
		float ypos = m_LStickBg.height*normal_y-m_LStick.height*0.5f;
		m_LStick.transform.localPosition = new Vector3 (xpos, ypos, 0);
	}
		
	/// <summary>
	/// Uses the center of the background as the origin; the knob follows the pointer with no
	/// clamping in this method.
	/// </summary>
	void PrecdictSelect(Vector2 mousePos)
	{	
		float mP_x = m_LStickBg.width * 0.5f;
		float mP_y = m_LStickBg.height *0.5f;
		mP_x = m_LStickBg.transform.localPosition.x + mP_x;
		mP_y = m_LStickBg.transform.localPosition.y + mP_y;
		m_UpdateVector2Temp.x = mP_x;
		m_UpdateVector2Temp.y = mP_y;
		float angle = Vector2Angle (m_UpdateVector2Temp, mousePos);
		m_LStick.transform.localPosition = new Vector3 (mousePos.x-(m_LStickBg.transform.localPosition.x + m_LStick.width*0.5f), mousePos.y-(m_LStickBg.transform.localPosition.y + m_LStick.height*0.5f), 0);
		RSTICK_DIRECTION eDirect =RSTICK_DIRECTION.eRSD_NONE;
		float ldist  = Vector2.Distance (m_UpdateVector2Temp, mousePos);
		// Within 2.5% of the background width from the center (5 units for width 200), the
		// direction stays eRSD_NONE. Otherwise the angle falls into one of eight 45-degree sectors
		// centered on the axes, so 80 degrees gives UP.
		if (ldist > m_LStickBg.width * 0.025f) {
			if (angle > 337.5f || angle < 22.5f) {
				eDirect = RSTICK_DIRECTION.eRSD_RIGHT;
			} else if (angle >= 22.5f && angle < 67.5f) {
				eDirect = RSTICK_DIRECTION.eRSD_RIGHT_UP;
			} else if (angle >= 67.5f && angle < 112.5f) {
				eDirect = RSTICK_DIRECTION.eRSD_UP;
			} else if (angle >= 112.5f && angle < 157.5f) {
				eDirect = RSTICK_DIRECTION.eRSD_LEFT_UP;
			} else if (angle >= 157.5f && angle < 202.5f) {
				eDirect = RSTICK_DIRECTION.eRSD_LEFT;
			} else if (angle >= 202.5f && angle < 247.5f) {
				eDirect = RSTICK_DIRECTION.eRSD_LEFT_DOWN;
			} else if (angle >= 247.5f && angle < 292.5f) {
				eDirect = RSTICK_DIRECTION.eRSD_DOWN;
			} else if (angle >= 292.5f && angle < 337.5f) {
				eDirect = RSTICK_DIRECTION.eRSD_RIGHT_DOWN;
			}
		}

		//set pitch direct
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
		int Direction = (int)eDirect;
		// A direction of -1 is replaced by a random ball type for the pitcher's card, with
		// Direction taken from the out value.
		if (Direction == -1) {
			GameRule.GetRandomBallType (gm.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo (), out Direction);
			eDirect = (RSTICK_DIRECTION)Direction;
		}
		if (Direction >= 0) {
			int nPitch = gm.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo ().GetPitcherPitchType ((BPLAYER_PITCH)eDirect);
			// If the direction has no pitch (negative) and no prediction exists yet, a random ball
			// type is used; if a prediction is already stored, it stays.
			if (nPitch < 0 && gm.m_PrecdictNo == -1) {
				nPitch = GameRule.GetRandomBallType (gm.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo (), out Direction);
				eDirect = (RSTICK_DIRECTION)Direction;
			}
			// Only a positive pitch number is committed: the old highlight goes off, the new one
			// is lit, and the pitch number, its value and the direction are stored.
			if (nPitch > 0) {
				if (m_PredictSelectNo >= 0)
					gm.m_HDLHitScene.m_HDLSceneManager.m_MainUI.SetCurrentPredict (m_PredictSelectNo, false);
				gm.m_HDLHitScene.m_HDLSceneManager.m_MainUI.SetCurrentPredict (Direction, true);
				gm.m_PrecdictNo = nPitch;
				gm.m_PrecdictValue = (int)gm.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherPitchValue ((BPLAYER_PITCH)eDirect);
				m_PredictSelectNo = Direction;
			}
		}
	}
		
	/// <summary>
	/// Returns the direction of pos2 from pos1 in degrees, counterclockwise from +x over 0..360.
	/// Vector2.Angle gives 0..180, and the cross with (1,0) has z = -b.y, so points below are
	/// mirrored; b = (0,-1) gives 90, then 270.
	/// </summary>
	float Vector2Angle(Vector2 pos1,Vector2 pos2)
	{
		Vector2 b = pos2-pos1; 
		Vector2 c = new Vector2(1, 0); 
		float angle = Vector2.Angle(b, c);
		Vector3 cross = Vector3.Cross(b, c);
		if (cross.z > 0) angle = 360f - angle;
		return angle;
	}
		
	/// <summary>
	/// Works like AdjustZoneBox but uses s_PitchingAdjust and an area enlarged by the PITCHING_EXT
	/// sizes, and it does not clamp the normalized values to 0..1.
	/// </summary>
	void AdjustPichingZoneBox(Vector2 mousePos,bool bCenter)
	{   
		GameConfigReader config = GlobalData.GetLevelManager ().m_GameConfig;
		Vector2 pos;
		pos.x = m_LStickBg.transform.localPosition.x;
		pos.y = m_LStickBg.transform.localPosition.y;
		float mP_x = 0;
		float mP_y = 0;
		if(bCenter)
		{
			mP_x = m_LStickBg.width * 0.5f;
			mP_y = m_LStickBg.height *0.5f;
		}
		else
		{
			mP_x = mousePos.x - pos.x;   
			mP_y = mousePos.y - pos.y;
			mP_x -= m_LStickBg.width*0.5f;
			mP_x *= GameUI.s_PitchingAdjust;
			mP_x += m_LStickBg.width*0.5f;
			mP_y -= m_LStickBg.height*0.5f;
			mP_y *= GameUI.s_PitchingAdjust;
			mP_y += m_LStickBg.height*0.5f;
		}
		float normal_x = mP_x/(m_LStickBg.width);
		float normal_y = mP_y/(m_LStickBg.height);
		float width_size = config.GetData (GAME_CONFIG.eGC_SZONE_XWIDTH);
		float height_size = config.GetData (GAME_CONFIG.eGC_SZONE_YWIDTH);
		float offAddSize_x = config.GetData (GAME_CONFIG.eGC_PITCHING_EXT_SIZEX);
		float offAddSize_y = config.GetData (GAME_CONFIG.eGC_PITCHING_EXT_SIZEY);
		float height_pos = config.GetData (GAME_CONFIG.eGC_SZONE_YHEIGHT);
		float offsetX = (width_size+offAddSize_x)*normal_x;
		float offsetY = (height_size+offAddSize_y)*normal_y;
		// X is mirrored, so normal_x 0 gives +(W+extX)/2. Example: W 1, extX 0.2 and normal_x 0.25
		// give 0.6 - 0.3 = 0.3. Y starts at YHEIGHT - extY/2.
		offsetX = (width_size+offAddSize_x)*0.5f- offsetX;
		offsetY += height_pos- offAddSize_y*0.5f;
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager ();
		Vector3 worldPos = gm.m_HDLHitScene.m_SceneUI.m_HitIndicator.transform.position;
		worldPos.x = offsetX;
		worldPos.y = offsetY;
		// Stores the result, with z taken from the hit indicator, in m_PitchIndicatorPos instead
		// of moving a transform.
		gm.m_HDLHitScene.m_SceneUI.m_PitchIndicatorPos = worldPos;
		//set stickpos;
		float xpos = m_LStickBg.width*normal_x-m_LStick.width*0.5f;
		float ypos = m_LStickBg.height*normal_y-m_LStick.height*0.5f;
		m_LStick.transform.localPosition = new Vector3 (xpos, ypos, 0);
	}
}

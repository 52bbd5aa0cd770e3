/*
 * Binds the hitting scene's on-screen widgets to the scene manager passed into Initialize and
 * keeps them in step with gameplay calls and player input; every widget is found by name with
 * GameObject.Find. Initialize caches the objects and wires the right joystick's events to forward
 * to the manager. It then fills label texts from the common string table and runs AdjustUI last,
 * because AttachUI looks up the level manager and the stick textures that the contact-box code
 * reads. Each Update reads the left stick from the mouse or from touches, maps the stick point
 * into strike-zone coordinates, moves the hit indicator and both batting boxes there, and then
 * updates the right joystick. The other public methods toggle and place widgets, draw numbers as
 * per-digit textures and derive a displayed ball speed from game config and ball data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HitLocalSceneUI : SceneUI
{
	private const float fContactBoxUIScale = 0.6f;

	private UISlider m_UIHitGuage;

	private UIButton m_UIBallType;

	private GameObject m_UIBallSpeed;

	private s_LevelManager LEVEL_MANAGER;

	private GameObject m_HitIndicator;

	private GameObject m_RedPicker2;

	private GameObject m_GuessBox;

	private GameObject m_ContactExtBox;

	private GameObject m_StrikPicker;

	private GameObject m_StrikeGauge;

	private GUITexture m_StickBackBoard;

	private GUITexture m_Stick;

	private GUITexture m_RightStickBackBoard;

	private GUITexture m_RightStick;

	private MonoBehaviourExtend m_SceneManager;

	private GameObject m_PredictCourse;

	private GameObject m_BatterZone;

	private GameObject m_BallPicker;

	private GameObject m_TotalFlyDisObj;

	private GameObject m_CurComboCountObj;

	private GameObject m_PlayUIBestScore;

	private GameObject m_MenuButton;

	private GameObject m_NormalHitGroupObj;

	/// <summary>
	/// Digit slots for a normal hit's score, filled by UpdateHitScore with index 0 as the ones
	/// digit, index 1 the tens and index 2 the hundreds.
	/// </summary>
	private GameObject[] m_NormalPoint;

	private GameObject m_HomerunGroupObj;

	private GameObject m_HomerunComboGroupObj;

	/// <summary>
	/// Three digit slots for a home run's score, ones digit first, filled the same way as
	/// m_NormalPoint.
	/// </summary>
	private GameObject[] m_HomeRunPoint;

	/// <summary>
	/// Four digit slots, ones digit first, for the combo bonus, which UpdateHitScore draws as the
	/// combo count times 100.
	/// </summary>
	private GameObject[] m_HomeRunComboPoint;

	private GameObject[] m_HomeRunCombo;

	private GameObject m_FoulGroupObj;

	private GameObject m_FoulImg;

	private GameObject m_SwingImg;

	private GameObject m_BallImg;

	private GameObject m_StrikeImg;

	private RJoyStick m_RjoyStick;

	/// <summary>
	/// Seven textures for the right stick, indexed by the integer value of eRSTICK_TYPE in
	/// SetRStickTexture, so the load order in Initialize decides which picture each value shows.
	/// </summary>
	private Texture[] m_RightStickTexture;

	private GameObject m_SecondCount;

	/// <summary>
	/// Five out markers; UpdateOutCount shows the first n of them and hides the rest.
	/// </summary>
	private GameObject[] m_OutCount;

	private GameObject m_BatterList;

	private float m_HitResultRenderTime;

	/// <summary>
	/// While true, the left stick still registers presses but the mouse and touch paths do not move
	/// the hit indicator or the boxes.
	/// </summary>
	private bool m_HitIndicatorLock;

	private float m_fImpactFastPos;

	private float m_fImpactSlowPos;

	private List<GameObject> m_BatterObjectList;

	private GameObject m_BestScore;

	private GameObject m_Score;

	private GameObject m_HomerunCount;

	private GameObject m_MaxDist;

	private GameObject m_MaxCombo;

	/// <summary>
	/// Set while the left stick is being dragged, by either the mouse path or the touch path; once
	/// it is set, movement keeps steering without checking that the pointer is still over the
	/// backboard.
	/// </summary>
	private bool m_bOnLeftStick;

	/// <summary>
	/// -1 means no finger is tracked; PollTouchpad stores the fingerId of the touch that began on
	/// the left stick.
	/// </summary>
	private int m_nLeftStickTouchId = -1;

	private BCommonStringTBL m_CommonStringTBL;

	public HitLocalSceneUI()
	{
	}

	public override int GetClassType()
	{
		return 1;
	}

	~HitLocalSceneUI()
	{
	}

	private void AttachUI()
	{
		this.LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		this.m_HitIndicator = GameObject.Find("RedPicker");
		this.m_StickBackBoard = GameObject.Find("LeftStick").GetComponent<GUITexture>();
		this.m_Stick = GameObject.Find("LeftControl").GetComponent<GUITexture>();
		this.m_RightStickBackBoard = GameObject.Find("RightStick").GetComponent<GUITexture>();
		this.m_RightStick = GameObject.Find("RightControl").GetComponent<GUITexture>();
		// Centres the right control knob inside its backboard: with a backboard 200 wide at x 10
		// and a knob 80 wide, x becomes (200-80)*0.5+10 = 70, and y is worked out the same way.
		Rect pixelInset = this.m_RightStick.pixelInset;
		Rect pixelInset2 = this.m_RightStickBackBoard.pixelInset;
		pixelInset.x = (pixelInset2.width - pixelInset.width) * 0.5f + pixelInset2.x;
		pixelInset.y = (pixelInset2.height - pixelInset.height) * 0.5f + pixelInset2.y;
		this.m_RightStick.pixelInset = pixelInset;
		this.m_UIHitGuage = GameObject.Find("HitGauge").GetComponent<UISlider>();
		this.m_UIBallType = GameObject.Find("BallType").GetComponent<UIButton>();
		this.m_UIBallSpeed = GameObject.Find("BallSpeed");
		this.m_BatterList = GameObject.Find("BatterList");
		this.m_BatterZone = GameObject.Find("BatterSzone");
	}

	private void AdjustUI()
	{
		// AttachUI must run first because AdjustContactBox reads LEVEL_MANAGER, m_StickBackBoard,
		// m_Stick and m_HitIndicator, which it fills; centring with bCenter true then starts the
		// indicator and boxes in the middle of the zone.
		this.AttachUI();
		this.AdjustContactBox(Vector2.zero, true);
		GameUI.AdjustStrikeZoneUI(GameObject.Find("BatterSzone"), GameObject.Find("Main Camera"));
	}

	/// <summary>
	/// The three RJoyStick handlers only pass the stick on to the scene manager, which decides what
	/// a press, release or selection change means.
	/// </summary>
	private void RJoystickOnPress(RJoyStick stick)
	{
		this.m_SceneManager.RJoystickOnPress(stick);
	}

	private void RJoyStickOnRelease(RJoyStick stick)
	{
		this.m_SceneManager.RJoyStickOnRelease(stick);
	}

	private void RJoyStickOnChange(RJoyStick stick)
	{
		this.m_SceneManager.RJoyStickOnChange(stick);
	}

	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		// Stored first because the joystick handlers, AdjustZoneBox and the ball-speed code all
		// reach the scene manager through this field.
		this.m_SceneManager = manager;
		UIAdjustTool uIAdjustTool = new UIAdjustTool();
		uIAdjustTool.LoadUIInfo();
		this.m_PredictCourse = GameObject.Find("PredictCourse");
		this.m_BallPicker = GameObject.Find("BallPicker");
		this.m_TotalFlyDisObj = GameObject.Find("TotalFlyDist");
		this.m_NormalHitGroupObj = GameObject.Find("NormalHitGroup");
		// Objects are named hitDisNum0 to hitDisNum2, so array index i matches the digit position
		// UpdateHitScore writes.
		this.m_NormalPoint = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			this.m_NormalPoint[i] = GameObject.Find("hitDisNum" + i.ToString());
		}
		this.m_HomerunGroupObj = GameObject.Find("HomerunGroup");
		this.m_HomerunComboGroupObj = GameObject.Find("hrComboGroup");
		this.m_HomeRunCombo = new GameObject[3];
		this.m_HomeRunPoint = new GameObject[3];
		// The combo bonus gets four slots, against three for the other digit groups, because it
		// shows the combo count times 100.
		this.m_HomeRunComboPoint = new GameObject[4];
		for (int j = 0; j < 3; j++)
		{
			this.m_HomeRunCombo[j] = GameObject.Find("hrComboNum" + j.ToString());
			this.m_HomeRunPoint[j] = GameObject.Find("hrPointNum" + j.ToString());
		}
		for (int k = 0; k < 4; k++)
		{
			this.m_HomeRunComboPoint[k] = GameObject.Find("hrComboPointNum" + k.ToString());
		}
		this.m_FoulGroupObj = GameObject.Find("FoulGroup");
		this.m_FoulImg = GameObject.Find("ImgFoul");
		this.m_SwingImg = GameObject.Find("ImgSwing");
		this.m_StrikeImg = GameObject.Find("ImgStrike");
		this.m_BallImg = GameObject.Find("ImgBall");
		this.m_CurComboCountObj = GameObject.Find("CurComboCount");
		this.m_PlayUIBestScore = GameObject.Find("PlayUIBestScore");
		this.m_RedPicker2 = GameObject.Find("redPicker2");
		this.m_GuessBox = GameObject.Find("GuessBox");
		this.m_ContactExtBox = GameObject.Find("ContactExtBox");
		this.m_StrikPicker = GameObject.Find("StrikePicker");
		this.m_StrikeGauge = GameObject.Find("StrikeGauge");
		this.m_SecondCount = GameObject.Find("5SecondCount");
		this.m_BestScore = GameObject.Find("BestScore");
		this.m_Score = GameObject.Find("Score");
		this.m_HomerunCount = GameObject.Find("HomerunCount");
		this.m_MaxDist = GameObject.Find("MaxDist");
		this.m_MaxCombo = GameObject.Find("MaxCombo");
		this.m_MenuButton = GameObject.Find("UIMenuButton");
		// The joystick gets its own references to the RightStick and RightControl textures; its
		// handlers are bound here, so they fire from m_RjoyStick.Update inside this class's
		// Update.
		this.m_RjoyStick = new RJoyStick();
		this.m_RjoyStick.AttachStick(GameObject.Find("RightStick").GetComponent<GUITexture>(), GameObject.Find("RightControl").GetComponent<GUITexture>());
		this.m_RjoyStick.SetInputPressDelegate(new RJoyStick.JoystickEvent(this.RJoystickOnPress));
		this.m_RjoyStick.SetInputReleaseDelegate(new RJoyStick.JoystickEvent(this.RJoyStickOnRelease));
		this.m_RjoyStick.SetInputSelectChangeDelegate(new RJoyStick.JoystickEvent(this.RJoyStickOnChange));
		this.m_RjoyStick.m_bMoveLock = true;
		// Slot 0 is the plain joystick image; SetRStickTexture picks among these by enum value and
		// throws for any value above 6.
		this.m_RightStickTexture = new Texture[7];
		this.m_RightStickTexture[0] = (Resources.Load("UITexture/joystick_img") as Texture);
		this.m_RightStickTexture[1] = (Resources.Load("UITexture/btn_ready_active") as Texture);
		this.m_RightStickTexture[2] = (Resources.Load("UITexture/btn_swing_active") as Texture);
		this.m_RightStickTexture[3] = (Resources.Load("UITexture/btn_selectball_active") as Texture);
		this.m_RightStickTexture[4] = (Resources.Load("UITexture/btn_pitching_active") as Texture);
		this.m_RightStickTexture[5] = (Resources.Load("UITexture/btn_relay_active") as Texture);
		this.m_RightStickTexture[6] = (Resources.Load("UITexture/btn_skip_active") as Texture);
		this.m_BatterObjectList = new List<GameObject>();
		this.m_OutCount = new GameObject[5];
		this.m_OutCount[0] = GameObject.Find("OutBall1");
		this.m_OutCount[1] = GameObject.Find("OutBall2");
		this.m_OutCount[2] = GameObject.Find("OutBall3");
		this.m_OutCount[3] = GameObject.Find("OutBall4");
		this.m_OutCount[4] = GameObject.Find("OutBall5");
		// Labels are filled by numeric id from the common string table held by the global level
		// manager; each Find assumes the named object and component exist in the scene.
		this.m_CommonStringTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL);
		GameObject.Find("ResultTitle").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220492u);
		GameObject.Find("MenuTitle").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220469u);
		GameObject.Find("CurComboCountName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220572u);
		GameObject.Find("FlyDistName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220573u);
		GameObject.Find("OutCountName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220574u);
		GameObject.Find("PlayUIBestScoreName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220575u);
		GameObject.Find("TotalFlyDistName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220576u);
		GameObject.Find("HomerunCountName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220577u);
		GameObject.Find("MaxComboName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220578u);
		GameObject.Find("MaxDistName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220579u);
		GameObject.Find("ScoreName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220580u);
		GameObject.Find("BestScoreName").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220575u);
		GameObject.Find("ResultStrinBatterSel").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220581u);
		GameObject.Find("ResultStringMainMenu").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220582u);
		GameObject.Find("ResultStringRestart").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220583u);
		GameObject.Find("ResultTitle").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220584u);
		GameObject.Find("LineupMainMenuButton").GetComponent<UIButton>().Text = this.m_CommonStringTBL.GetString(220585u);
		GameObject.Find("LineupStartButton").GetComponent<UIButton>().Text = this.m_CommonStringTBL.GetString(220586u);
		GameObject.Find("LineupTitle").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220587u);
		GameObject.Find("MenuStringBatterSel").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220588u);
		GameObject.Find("MenuStringMainMenu").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220582u);
		GameObject.Find("MenuStringRestart").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220583u);
		GameObject.Find("MenStringReturn").GetComponent<UILabel>().text = this.m_CommonStringTBL.GetString(220589u);
		// Runs last so that every object it reaches, including those AttachUI finds, is in place
		// before the contact box is centred.
		this.AdjustUI();
		return true;
	}

	public override void Destroy()
	{
	}

	public void SetRStickTexture(eRSTICK_TYPE rsType)
	{
		this.m_RightStick.texture = this.m_RightStickTexture[(int)rsType];
	}

	public void SetShowCount(bool bShow)
	{
		this.m_SecondCount.SetActive(bShow);
	}

	public void SetCount(int count)
	{
	}

	public void SetActivePredictButton(int index, bool bActive)
	{
	}

	public void ApplyPlayerDataToPredictGroup(BPlayerCardBaseInfo pData)
	{
	}

	public void ShowPredictGroup(bool bShow)
	{
	}

	public void RepositionBattingArea(float contact)
	{
		GameUI.RepositionBattingArea(contact, this.m_HitIndicator);
	}

	public void SetContactBoxSize(float fSize)
	{
		// Z scale is set to 0, so only x and y size the box; SetGuessBoxSize and UpdateStrikeGauge
		// do the same.
		this.m_ContactExtBox.transform.localScale = new Vector3(fSize, fSize, 0f);
	}

	public void SetGuessBoxSize(float fSize)
	{
		this.m_GuessBox.transform.localScale = new Vector3(fSize, fSize, 0f);
	}

	public void SetHitIndicatorLock(bool bLock)
	{
		this.m_HitIndicatorLock = bLock;
	}

	public void SetActiveBattingArea(bool bActive)
	{
		// The hit indicator and the second picker are always shown or hidden together.
		this.m_HitIndicator.SetActive(bActive);
		this.m_RedPicker2.SetActive(bActive);
	}

	public void RedPickerLeftRightChange(bool bLeft)
	{
		// Left-side batting uses no rotation; the other side turns the second picker 180 degrees
		// about Y to mirror it.
		if (bLeft)
		{
			Vector3 eulers = Vector3.zero;
			this.m_RedPicker2.transform.rotation = Quaternion.Euler(eulers);
		}
		else
		{
			Vector3 eulers2 = new Vector3(0f, 180f, 0f);
			this.m_RedPicker2.transform.rotation = Quaternion.Euler(eulers2);
		}
	}

	public void SetActiveBattingBox(bool bActive)
	{
		this.m_GuessBox.SetActive(bActive);
		this.m_ContactExtBox.SetActive(bActive);
	}

	public void ChangeBattingBox(bool bGuessActive)
	{
		// Unlike SetActiveBattingBox, this toggles only the guess box and leaves the contact box
		// as it was.
		this.m_GuessBox.SetActive(bGuessActive);
	}

	public void SetBattingBoxPos(Vector2 Pos)
	{
		// Both boxes share x and y and differ only in z, 0.2 for the guess box and 0.001 for the
		// contact box.
		this.m_GuessBox.transform.position = new Vector3(Pos.x, Pos.y, 0.2f);
		this.m_ContactExtBox.transform.position = new Vector3(Pos.x, Pos.y, 0.001f);
	}

	public void SetActiveThrowCount(bool bActive)
	{
		this.SetShowCount(bActive);
	}

	public void ShowGuessButton(bool bShow)
	{
	}

	public int GetGuessBtnStateNum()
	{
		return 0;
	}

	public void SetGuessBtnState(int iState)
	{
	}

	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return false;
	}

	private void AdjustZoneBox(Vector2 mousePos, bool bCenter)
	{
		// Before Initialize has stored a manager, stick input moves nothing.
		if (this.m_SceneManager == null)
		{
			return;
		}
		// Whatever the class type, the input is routed to AdjustContactBox.
		if (this.m_SceneManager.GetClassType() == CLASS_TYPE.CT_HITLOCALSCENE)
		{
			this.AdjustContactBox(mousePos, bCenter);
		}
		else
		{
			this.AdjustContactBox(mousePos, bCenter);
		}
	}

	/// <summary>
	/// Like AdjustContactBox, but with no s_BattingAdjust scaling, and it sizes and places the
	/// on-screen predict course instead of the hit indicator.
	/// </summary>
	private void AdjustPredictBox(Vector2 mousePos, bool bCenter)
	{
		Vector2 vector = new Vector2(this.m_StickBackBoard.pixelInset.x, this.m_StickBackBoard.pixelInset.y);
		float num = 0f;
		float num2 = 0f;
		if (bCenter)
		{
			num = this.m_StickBackBoard.pixelInset.width * 0.5f;
			num2 = this.m_StickBackBoard.pixelInset.height * 0.5f;
		}
		else
		{
			num = mousePos.x - vector.x;
			num2 = mousePos.y - vector.y;
		}
		// Fractions of the stick backboard: 0.5 and 0.5 when centred; they are not clamped here.
		float num3 = num / this.m_StickBackBoard.pixelInset.width;
		float num4 = num2 / this.m_StickBackBoard.pixelInset.height;
		float num5 = this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * num3;
		float num6 = this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * num4;
		num5 -= this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f;
		num6 += this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		Camera camera = null;
		float num7 = 0f;
		if (this.m_SceneManager.GetClassType() == CLASS_TYPE.CT_HITLOCALSCENE)
		{
			num7 = (this.m_SceneManager as HitLocalSceneManager).m_PlayerBatter.m_AIPlayerData.BatterPower();
			camera = (this.m_SceneManager as HitLocalSceneManager).m_MainCamera;
		}
		// Batter power maps to a 0..1 blend: power 70 gives (70-40)/60 = 0.5, the midpoint between
		// PREDICTBOX_MIN and PREDICTBOX_MAX; Mathf.Lerp clamps the blend, so power 40 or less
		// gives MIN and 100 or more gives MAX.
		float num8 = (num7 - 40f) / 60f;
		float data = this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_PREDICTBOX_MAX);
		float data2 = this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_PREDICTBOX_MIN);
		float num9 = Mathf.Lerp(data2, data, num8);
		float num10 = num9;
		Debug.Log(" POWER : " + num7);
		Debug.Log(" fContactBoxSize : " + num10);
		// The box's lower-left and upper-right world corners are projected to screen space, and
		// their difference becomes the GUI rectangle's width and height.
		float num11 = num5 - num10 * 0.5f;
		float num12 = num6 - num10 * 0.5f;
		Vector3 pos = new Vector3(num11, num12, 0f);
		Vector3 worldPoint = camera.WorldToScreenPoint(pos);
		num11 = num5 + num10 * 0.5f;
		num12 = num6 + num10 * 0.5f;
		pos.x = num11;
		pos.y = num12;
		Vector3 vector2 = camera.WorldToScreenPoint(pos);
		num11 = vector2.x - worldPoint.x;
		num12 = vector2.y - worldPoint.y;
		this.SetPredictCoursePos(new Vector2(worldPoint.x, worldPoint.y), new Vector2(num11, num12));
		Rect pixelInset = this.m_Stick.pixelInset;
		Rect pixelInset2 = this.m_StickBackBoard.pixelInset;
		// Places the stick knob so its centre sits at the same fraction of the backboard as the
		// chosen point.
		pixelInset.x = pixelInset2.width * num3 - pixelInset.width * 0.5f + pixelInset2.x;
		pixelInset.y = pixelInset2.height * num4 - pixelInset.height * 0.5f + pixelInset2.y;
		this.m_Stick.pixelInset = pixelInset;
	}

	/// <summary>
	/// Converts a stick position into a world point on the strike zone, moves the hit indicator and
	/// both batting boxes there, and moves the stick knob to match.
	/// </summary>
	private void AdjustContactBox(Vector2 mousePos, bool bCenter)
	{
		Vector2 vector = new Vector2(this.m_StickBackBoard.pixelInset.x, this.m_StickBackBoard.pixelInset.y);
		float num;
		float num2;
		if (bCenter)
		{
			num = this.m_StickBackBoard.pixelInset.width * 0.5f;
			num2 = this.m_StickBackBoard.pixelInset.height * 0.5f;
		}
		else
		{
			// The offset from the backboard centre is multiplied by GameUI.s_BattingAdjust: with
			// width 200, a point 150 in and an adjust of 2, (150-100)*2+100 gives 200, a ratio of
			// 1.0, the right edge.
			num = mousePos.x - vector.x;
			num2 = mousePos.y - vector.y;
			num -= this.m_StickBackBoard.pixelInset.width * 0.5f;
			num *= GameUI.s_BattingAdjust;
			num += this.m_StickBackBoard.pixelInset.width * 0.5f;
			num2 -= this.m_StickBackBoard.pixelInset.height * 0.5f;
			num2 *= GameUI.s_BattingAdjust;
			num2 += this.m_StickBackBoard.pixelInset.height * 0.5f;
		}
		float num3 = num / this.m_StickBackBoard.pixelInset.width;
		float num4 = num2 / this.m_StickBackBoard.pixelInset.height;
		// With ratio r, world x is XWIDTH*r - XWIDTH/2 and world y is YWIDTH*r + YHEIGHT; centred
		// input gives x 0 and y YWIDTH/2 + YHEIGHT.
		float num5 = this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * num3;
		float num6 = this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * num4;
		num5 -= this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f;
		num6 += this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		// Only x and y change; the indicator keeps its existing z.
		Vector3 position = this.m_HitIndicator.transform.position;
		position.x = num5;
		position.y = num6;
		this.m_HitIndicator.transform.position = position;
		// The Vector3 converts to a Vector2 here, so SetBattingBoxPos applies its own z values.
		this.SetBattingBoxPos(position);
		Rect pixelInset = this.m_Stick.pixelInset;
		Rect pixelInset2 = this.m_StickBackBoard.pixelInset;
		pixelInset.x = pixelInset2.width * num3 - pixelInset.width * 0.5f + pixelInset2.x;
		pixelInset.y = pixelInset2.height * num4 - pixelInset.height * 0.5f + pixelInset2.y;
		this.m_Stick.pixelInset = pixelInset;
	}

	public void SetActivePredictCourse(bool bActive)
	{
		this.m_PredictCourse.SetActive(bActive);
	}

	public void SetPredictCoursePos(Vector2 LT, Vector2 WH)
	{
		this.m_PredictCourse.GetComponent<GUITexture>().pixelInset = new Rect(LT.x, LT.y, WH.x, WH.y);
	}

	/// <summary>
	/// Shows or hides the hit gauge; when showing, it also writes the current pitch's speed to the
	/// ball-speed label. isHit is not read.
	/// </summary>
	public void OnOffHitGauge(bool bOff, bool isHit)
	{
		this.m_UIHitGuage.gameObject.SetActive(bOff);
		if (bOff)
		{
			int outBallSpeed = 0;
			HitLocalSceneManager hitLocalSceneManager = this.m_SceneManager as HitLocalSceneManager;
			BALLDATA ballData = this.LEVEL_MANAGER.m_BallDataManager.GetBallData(hitLocalSceneManager.GetCurrBallTypeID());
			this.GetBallSpeed(ballData, out outBallSpeed);
			BPlayerStatePitcherPitchTBL bPlayerStatePitcherPitchTBL = this.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
			BPlayerStatePitcherPitch bPlayerStatePitcherPitch = null;
			// If the ball type has no pitcher-pitch table row, the error is logged and the speed
			// label keeps its previous text.
			if (!bPlayerStatePitcherPitchTBL.FindFromTBL((uint)ballData.ID, out bPlayerStatePitcherPitch))
			{
				Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + ballData.ID);
				return;
			}
			// The speed is divided by 1.6 and truncated before the MPH suffix is added: 129
			// becomes 80 MPH.
			this.m_UIBallSpeed.GetComponent<UILabel>().text = string.Format("{0} MPH", (int)(outBallSpeed / 1.6));
		}
	}

	/// <summary>
	/// Speed is THROW_DISTANCE*3600/m_fSecPrtMeter times a per-ball ratio, truncated and then
	/// integer-divided by 1000: distance 18, m_fSecPrtMeter 0.5 and ratio 1 give 129600, then 129.
	/// </summary>
	private void GetBallSpeed(BALLDATA ballData, out int _outBallSpeed)
	{
		HitLocalSceneManager hitLocalSceneManager = this.m_SceneManager as HitLocalSceneManager;
		float data = this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE);
		float num = data * 3600f / hitLocalSceneManager.m_fSecPrtMeter;
		MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
		// Under an HDL scene manager, batter play uses the hit-view ratio and any other play type
		// uses the throw-view ratio; every other game manager uses the hit-view ratio.
		if (gameManager.GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
		{
			HDLSceneManager hDLSceneManager = gameManager as HDLSceneManager;
			if (hDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				_outBallSpeed = (int)(num * ballData.fHitViewThrowRatio) / 1000;
			}
			else
			{
				_outBallSpeed = (int)(num * ballData.fThrowViewThrowRatio) / 1000;
			}
		}
		else
		{
			_outBallSpeed = (int)(num * ballData.fHitViewThrowRatio) / 1000;
		}
	}

	public void UpdateThrowCount(int trCount)
	{
		this.SetCount(trCount);
	}

	public void UpdateOutCount(int nCount)
	{
		// Marker i is shown only when i < nCount: 0 hides all five, and 5 or more shows all.
		for (int i = 0; i < 5; i++)
		{
			this.m_OutCount[i].SetActive((i >= nCount) ? false : true);
		}
	}

	public void UpdateComboCount(int nCount)
	{
		UILabel component = this.m_CurComboCountObj.GetComponent<UILabel>();
		component.text = nCount.ToString();
	}

	public void UpdateBestScore(int nScore)
	{
		UILabel component = this.m_PlayUIBestScore.GetComponent<UILabel>();
		component.text = nScore.ToString();
	}

	/// <summary>
	/// Shows one result popup for a hit, home run, foul, strike, ball or swinging strike, drawing
	/// numbers digit by digit with font_num_ textures.
	/// </summary>
	public void UpdateHitScore(eHIT_SCORE_TYPE Type, int nRange, int nScore, int nCombo)
	{
		// Everything is hidden first, so only the group for the new type shows; eHST_CLEAR leaves
		// it all hidden.
		this.m_NormalHitGroupObj.SetActive(false);
		this.m_HomerunGroupObj.SetActive(false);
		this.m_FoulGroupObj.SetActive(false);
		this.m_BallImg.SetActive(false);
		switch (Type)
		{
		case eHIT_SCORE_TYPE.eHST_HIT:
		{
			this.m_NormalHitGroupObj.SetActive(true);
			this.m_NormalPoint[0].SetActive(false);
			this.m_NormalPoint[1].SetActive(false);
			this.m_NormalPoint[2].SetActive(false);
			// Each pass writes digit i and stops once the score is below the next power of ten:
			// for 57, slot 0 gets 7, slot 1 gets 5 and it stops, leaving slot 2 hidden; 0 shows a
			// single 0.
			for (int i = 0; i < 3; i++)
			{
				this.m_NormalPoint[i].SetActive(true);
				int num = 10;
				int num2 = 1;
				for (int j = 0; j < i; j++)
				{
					num *= 10;
					num2 *= 10;
				}
				int num3 = nScore % num / num2;
				this.m_NormalPoint[i].GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/font_num_" + num3.ToString()) as Texture2D);
				// Scores of 1000 or more fill all three slots and show only their last three
				// digits.
				if (nScore < num)
				{
					break;
				}
			}
			break;
		}
		case eHIT_SCORE_TYPE.eHST_HOMERUN:
		{
			this.m_HomerunGroupObj.SetActive(true);
			this.m_HomerunComboGroupObj.SetActive(false);
			this.m_HomeRunPoint[0].SetActive(false);
			this.m_HomeRunPoint[1].SetActive(false);
			this.m_HomeRunPoint[2].SetActive(false);
			for (int k = 0; k < 3; k++)
			{
				this.m_HomeRunPoint[k].SetActive(true);
				int num4 = 10;
				int num5 = 1;
				for (int l = 0; l < k; l++)
				{
					num4 *= 10;
					num5 *= 10;
				}
				int num6 = nScore % num4 / num5;
				this.m_HomeRunPoint[k].GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/font_num_" + num6.ToString()) as Texture2D);
				if (nScore < num4)
				{
					break;
				}
			}
			// The combo count and its bonus are drawn only for a combo above zero; otherwise the
			// combo group stays hidden.
			if (nCombo > 0)
			{
				this.m_HomerunComboGroupObj.SetActive(true);
				this.m_HomeRunCombo[0].SetActive(false);
				this.m_HomeRunCombo[1].SetActive(false);
				this.m_HomeRunCombo[2].SetActive(false);
				for (int m = 0; m < 3; m++)
				{
					this.m_HomeRunCombo[m].SetActive(true);
					int num7 = 10;
					int num8 = 1;
					for (int n = 0; n < m; n++)
					{
						num7 *= 10;
						num8 *= 10;
					}
					int num9 = nCombo % num7 / num8;
					this.m_HomeRunCombo[m].GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/font_num_" + num9.ToString()) as Texture2D);
					if (nCombo < num7)
					{
						break;
					}
				}
				this.m_HomeRunComboPoint[0].SetActive(false);
				this.m_HomeRunComboPoint[1].SetActive(false);
				this.m_HomeRunComboPoint[2].SetActive(false);
				this.m_HomeRunComboPoint[3].SetActive(false);
				// The bonus is combo times 100: combo 3 gives 300, drawn as 0, 0, 3 in slots 0 to
				// 2, with slot 3 left hidden.
				int num10 = nCombo * 100;
				for (int num11 = 0; num11 < 4; num11++)
				{
					this.m_HomeRunComboPoint[num11].SetActive(true);
					int num12 = 10;
					int num13 = 1;
					for (int num14 = 0; num14 < num11; num14++)
					{
						num12 *= 10;
						num13 *= 10;
					}
					int num15 = num10 % num12 / num13;
					this.m_HomeRunComboPoint[num11].GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/font_num_" + num15.ToString()) as Texture2D);
					if (num10 < num12)
					{
						break;
					}
				}
			}
			break;
		}
		case eHIT_SCORE_TYPE.eHST_FOUL:
			this.m_FoulGroupObj.SetActive(true);
			this.m_FoulImg.SetActive(true);
			this.m_StrikeImg.SetActive(false);
			this.m_SwingImg.SetActive(false);
			break;
		case eHIT_SCORE_TYPE.eHST_STRIKE:
			this.m_FoulGroupObj.SetActive(true);
			this.m_FoulImg.SetActive(false);
			this.m_StrikeImg.SetActive(true);
			this.m_SwingImg.SetActive(false);
			break;
		// A ball shows only the ball image and no group.
		case eHIT_SCORE_TYPE.eHST_BALL:
			this.m_BallImg.SetActive(true);
			break;
		case eHIT_SCORE_TYPE.eHST_SWINGSTRIKE:
			this.m_FoulGroupObj.SetActive(true);
			this.m_FoulImg.SetActive(false);
			this.m_StrikeImg.SetActive(false);
			this.m_SwingImg.SetActive(true);
			break;
		}
		// Every type except clear asks the scene manager, by method name, to run OnClearScore 1.5
		// seconds later.
		if (Type != eHIT_SCORE_TYPE.eHST_CLEAR)
		{
			this.m_SceneManager.Invoke("OnClearScore", 1.5f);
		}
	}

	public void UpdateFlyDist(float fDist)
	{
	}

	public void UpdateTotalScore(float fScore)
	{
		UILabel component = this.m_TotalFlyDisObj.GetComponent<UILabel>();
		// The float is truncated toward zero before display, so 123.9 shows as 123.
		int num = (int)fScore;
		component.text = num.ToString();
	}

	public void UpdateResult(int nBestScore, int nScore, int nHomerunCount, int nMaxDist, int nMaxCombo)
	{
		UILabel component = this.m_BestScore.GetComponent<UILabel>();
		int num = nBestScore;
		component.text = num.ToString();
		component = this.m_Score.GetComponent<UILabel>();
		num = nScore;
		component.text = num.ToString();
		component = this.m_HomerunCount.GetComponent<UILabel>();
		num = nHomerunCount;
		component.text = num.ToString();
		component = this.m_MaxDist.GetComponent<UILabel>();
		num = nMaxDist;
		// Only the maximum distance gets the M suffix.
		component.text = num.ToString() + "M";
		component = this.m_MaxCombo.GetComponent<UILabel>();
		num = nMaxCombo;
		component.text = num.ToString();
	}

	public void SetActiveBallPicker(bool bActive, Vector2 pitchPos)
	{
		this.m_BallPicker.SetActive(bActive);
		// The position is set even when hiding, with z fixed at -0.06.
		this.m_BallPicker.transform.position = new Vector3(pitchPos.x, pitchPos.y, -0.06f);
	}

	public void SetActiveImpactRange(bool bActive)
	{
	}

	public void SetActiveStrikePicker(bool bActive)
	{
		this.m_StrikPicker.SetActive(bActive);
	}

	public void SetStrikePickerPosition(Vector3 Pos)
	{
		this.m_StrikPicker.transform.position = new Vector3(Pos.x, Pos.y, 0.1f);
	}

	public void SetActiveStrikeGauge(bool bActive)
	{
		// Hiding resets the scale to 0.1, so the next time the gauge is shown it starts small
		// until UpdateStrikeGauge grows it.
		if (!bActive)
		{
			this.m_StrikeGauge.transform.localScale = new Vector3(0.1f, 0.1f, 0f);
		}
		this.m_StrikeGauge.SetActive(bActive);
	}

	public void SetStrikeGaugePosition(Vector3 pos)
	{
		this.m_StrikeGauge.transform.position = new Vector3(pos.x, pos.y, 0.1f);
	}

	public void UpdateStrikeGauge(float fScale)
	{
		this.m_StrikeGauge.transform.localScale = new Vector3(fScale, fScale, 0f);
	}

	public void SetActiveMenuButton(bool bActive)
	{
		this.m_MenuButton.SetActive(bActive);
	}

	public void UpdateHitGuage(float rate)
	{
		// Clamps the rate to 0..1 before it reaches the slider.
		if (rate > 1f)
		{
			rate = 1f;
		}
		else if (rate < 0f)
		{
			rate = 0f;
		}
		this.m_UIHitGuage.GetComponent<UISlider>().value = rate;
	}

	public void UpdateHitGuage(Vector3 vPos)
	{
		// With a gauge length of 10, any z above 9 leaves the slider unchanged.
		if (vPos.z > this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_HIT_GUAGE_LENGTH) - 1f)
		{
			return;
		}
		// The slider runs from full to empty as z goes from -1 to length-1: with length 10, z -1
		// gives 1, z 4 gives 0.5 and z 9 gives 0.
		float num = (vPos.z + 1f) / this.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_HIT_GUAGE_LENGTH);
		this.m_UIHitGuage.GetComponent<UISlider>().value = 1f - num;
	}

	public void ResetHitGuage()
	{
		this.m_UIHitGuage.GetComponent<UISlider>().value = 0f;
	}

	public Vector2 GetHitIndicatorPosition()
	{
		// The Vector3 position converts to a Vector2, so z is dropped.
		return this.m_HitIndicator.transform.position;
	}

	public void SetHitIndicatorPosition(Vector2 pos)
	{
		// Only x and y are replaced; the indicator keeps its z.
		Vector3 position = this.m_HitIndicator.transform.position;
		position.x = pos.x;
		position.y = pos.y;
		this.m_HitIndicator.transform.position = position;
	}

	protected void PollTouchpad()
	{
		// At most the first five touches are read each frame.
		int num = Mathf.Min(5, Input.touchCount);
		for (int i = 0; i < num; i++)
		{
			Touch touch = Input.GetTouch(i);
			switch (touch.phase)
			{
			case TouchPhase.Began:
				// Only a touch that begins over the stick backboard takes the stick; its position
				// goes through the out overload of CheckStickOnMouse before it steers, and a later
				// touch beginning there replaces the tracked finger.
				if (GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, touch.position, false))
				{
					Vector2 mousePos = touch.position;
					GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, mousePos, out mousePos, false);
					this.m_nLeftStickTouchId = touch.fingerId;
					this.m_bOnLeftStick = true;
					if (!this.m_HitIndicatorLock)
					{
						this.AdjustZoneBox(mousePos, false);
					}
				}
				break;
			case TouchPhase.Moved:
				// Only the tracked finger steers, and without a fresh bounds check.
				if (touch.fingerId == this.m_nLeftStickTouchId && this.m_bOnLeftStick)
				{
					Vector2 mousePos2 = touch.position;
					GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, mousePos2, out mousePos2, false);
					if (!this.m_HitIndicatorLock)
					{
						this.AdjustZoneBox(mousePos2, false);
					}
				}
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				// Lifting the tracked finger re-centres the indicator and boxes even while the
				// lock is on; the mouse paths in Update only clear the flag.
				if (touch.fingerId == this.m_nLeftStickTouchId && this.m_bOnLeftStick)
				{
					this.m_nLeftStickTouchId = -1;
					this.m_bOnLeftStick = false;
					this.AdjustContactBox(Vector2.zero, true);
				}
				break;
			}
		}
	}

	public override void Update()
	{
		// The editor and the g_BRIRAFEN path steer with the mouse. Every other build reads
		// touches.
		if (Application.isEditor)
		{
			if (Input.GetMouseButton(0))
			{
				Vector2 vector = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				// Once a press has started on the stick, later frames skip the bounds test;
				// releasing the button leaves the indicator where it was.
				if (this.m_bOnLeftStick)
				{
					GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, vector, out vector, false);
					if (!this.m_HitIndicatorLock)
					{
						this.AdjustZoneBox(vector, false);
					}
				}
				else if (GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, vector, false))
				{
					Vector2 vector2 = vector;
					GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, vector2, out vector2, false);
					this.m_bOnLeftStick = true;
					if (!this.m_HitIndicatorLock)
					{
						this.AdjustZoneBox(vector2, false);
					}
				}
			}
			else
			{
				this.m_bOnLeftStick = false;
			}
		}
		else if (GlobalData.g_BRIRAFEN)
		{
			if (Input.GetMouseButton(0))
			{
				Vector2 vector3 = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				// Same handling as the editor branch above.
				if (this.m_bOnLeftStick)
				{
					GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, vector3, out vector3, false);
					if (!this.m_HitIndicatorLock)
					{
						this.AdjustZoneBox(vector3, false);
					}
				}
				else if (GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, vector3, false))
				{
					Vector2 vector4 = vector3;
					GameUI.CheckStickOnMouse(this.m_StickBackBoard.pixelInset, vector4, out vector4, false);
					this.m_bOnLeftStick = true;
					if (!this.m_HitIndicatorLock)
					{
						this.AdjustZoneBox(vector4, false);
					}
				}
			}
			else
			{
				this.m_bOnLeftStick = false;
			}
		}
		else
		{
			this.PollTouchpad();
		}
		// The right joystick is updated every frame, whichever input path ran.
		this.m_RjoyStick.Update();
	}

	public void SetBatterLineUp()
	{
	}

	public int GetSelectBatter()
	{
		return -1;
	}

	public GameObject GetBatterZoneObj()
	{
		return this.m_BatterZone;
	}
}

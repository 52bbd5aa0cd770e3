/*
 * Runs a single-batter hitting round. Start registers the ball prefabs and camera. Initialize
 * creates the pitcher and batter, a packet sender, the scene state machine and the scene UI, then
 * moves the state through BALLTYPE_SET to PREDICT. Right-stick input picks a predicted pitch and
 * confirms it in PREDICT, starts a swing in PITCH, and ends the turn in EVAL. Animation-complete
 * callbacks drive the rest: the pitcher's throw spawns the ball and enters PITCH, and the batter's
 * hit motion judges the swing as a miss or a hit ball. The counters live in byte fields and are
 * sent with every turn result.
 */
using UnityEngine;
using System;

public class HitterSceneManager : MonoBehaviourExtend {
	bool m_bInit = false;
	
	
	[HideInInspector()]public HitterSceneState m_SceneState;
	[HideInInspector()]public HitLocalSceneUI m_SceneUI;
	
	[HideInInspector()]public Packet m_Packet;
	
	s_LevelManager LEVEL_MANAGER;
	

	
	public Transform m_SMPrefabBall;
	public Transform m_THPrefabBall;
	
	
	public Camera					m_MainCamera;
	public BSplineMover[]		m_CameraSplineMover;
	
	/// <summary>
	/// Ball type used to look up ball data and ball quality when a pitch is built; StartThrowMotion
	/// compares it with the predicted pitch.
	/// </summary>
	int m_currBallTypeID;
	public float				m_fSecPrtMeter;
	/// <summary>
	/// m_PrecdictNo holds the pitch type found for the chosen stick direction, and
	/// m_PredictSelectNo holds the index of the highlighted button. A value of -1 means nothing is
	/// chosen, which InitPredict restores.
	/// </summary>
	int m_PrecdictNo = -1;
	int m_PredictSelectNo = -1;
	
	[HideInInspector()] public Spline		m_Spline;
	
	[HideInInspector()] public Player 		m_PlayerPitcher;
	[HideInInspector()] public Player 		m_PlayerBatter;
	
	/// <summary>
	/// Counters are bytes, so a += 1 past 255 wraps to 0 in the default unchecked context.
	/// </summary>
	byte 	m_PlayerCount;
	byte	m_PlayerOutCount;
	byte	m_PlayerHitCount;
	int		m_PlayerHitMeters;
	
	byte	m_PlayerThrowCount;
	byte	m_PlayerStrikeCount;
	byte	m_PlayerBallCount;
	
	/// <summary>
	/// Point the pitch path is aimed at in OnThrowByMotion, and the point tested against the strike
	/// zone when the batter takes a pitch.
	/// </summary>
	Vector3 m_PitchPos = Vector3.zero;
	
	/// <summary>
	/// Cleared on each throw and set by the first AddStrikeCount call, so at most one strike counts
	/// per pitch.
	/// </summary>
	bool		m_bhitMode = false;
	GameObject	m_THPoint;

	/// <summary>
	/// Throw and ball-quality forces passed to CalcHitPower when a swing connects.
	/// </summary>
	float m_fThrowForce;
	float m_fBallQualityForce;
	float	m_fPitchScaleValue;
	
	public override void Destroy ()
	{

	}
	
	public override void SceneChangeSetting ()
	{
		
	}
	
	public override int GetClassType ()
	{
		return (int)ClassType.CLASS_INGAME_SP_HITMODE_INGAME;
	}
	
	// Use this for initialization
	void Start () {

		GlobalData.SetSMPrefab(m_SMPrefabBall);
		GlobalData.SetTHPrefab(m_THPrefabBall);
		m_THPoint = GameObject.Find("THPoint");
		
		m_MainCamera = GameObject.Find("Main Camera").camera;
		
		
		Initialize();
		
	}
	
	bool 	AttachingLevelManager()
	{
		// Returns true at once when the manager is already cached, and false only when no
		// LevelManager object exists.
		if(LEVEL_MANAGER != null)
			return true;
		
		GameObject t = GameObject.Find("LevelManager");
		if(t)
		{
			LEVEL_MANAGER = t.GetComponent<s_LevelManager>();
			return true;
		}
		
		return false;
	}
	
	void AddThrowCount()
	{
		m_PlayerThrowCount += 1;
	}

	void AddHitMeters(int meters)
	{
		m_PlayerHitMeters += meters;
	}
	
	void AddBallCount()
	{
		m_PlayerBallCount += 1;
		
		// The fourth ball ends the at-bat: with 3 balls, one more makes 4, which adds a batter and
		// resets both counts.
		if(m_PlayerBallCount>3)
		{
			m_PlayerCount += 1;
			ClearBallCount();
		}
	}
	
	void AddStrikeCount()
	{
		if(!m_bhitMode)
		{
			m_PlayerStrikeCount += 1;
			
			// The third strike adds a batter and an out: 2 strikes plus one makes 3, which is
			// greater than 2.
			if(m_PlayerStrikeCount > 2)
			{
				m_PlayerCount += 1;
				m_PlayerOutCount += 1;
				ClearBallCount();
			}
		
			m_bhitMode = true;
		}
	}
	
	/// <summary>
	/// A hit always ends the at-bat: the hit and batter counts rise, and strikes and balls reset.
	/// </summary>
	void AddHitCount()
	{
		m_PlayerHitCount += 1;
		
		m_PlayerCount += 1;
		
		ClearBallCount();
	}
	
	void ClearBallCount()
	{
		m_PlayerStrikeCount = 0;
		m_PlayerBallCount = 0;
	}

	void UpdateStatics()
	{
		String temp = "P :" + m_PlayerCount.ToString() + 
					", O :" + m_PlayerOutCount.ToString() + 
					", H :" + m_PlayerHitCount.ToString() + 
					", T :" + m_PlayerThrowCount.ToString() + 
					", HM :" + m_PlayerHitMeters.ToString() +
					", STK :" + m_PlayerStrikeCount.ToString() + 
					", BALL :"+ m_PlayerBallCount.ToString();
		
		// Requires a scene object named Result with a UILabel.
		GameObject.Find("Result").GetComponent<UILabel>().text = temp;
	}
	
#region GAME RULE
	bool AddPlayer()
	{
		m_PlayerPitcher = GameRule.CreatePlayer(100001u, 10000017u, GAME_ROLE.eGR_PITCHER);
		// The pitcher stands at the same z that OnThrowByMotion uses for the spline start and
		// THPoint, and faces the origin, where the batter stands.
		m_PlayerPitcher.SetPosition(new Vector3(0.0f, 0, 18.44f));
		m_PlayerPitcher.LookAt(new Vector3(0.0f, 0, 0));
		m_PlayerPitcher.ApplyPJShadow();
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
		
		m_PlayerBatter = GameRule.CreatePlayer(100000u, 10000010u, GAME_ROLE.eGR_BATTER);
		m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0.0f, 0.0f));
		m_PlayerBatter.ApplyRTPJShadow();
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
		
		return true;
	}
	public void RepositionBattingArea()
	{
		// Reads the batter's right contact value, so AddPlayer and the scene UI must exist first;
		// OnEnterInitialize calls this after Initialize.
		m_SceneUI.RepositionBattingArea(m_PlayerBatter.GetPlayerData().GetBatterContactR());
	}
#endregion	
	
	bool Initialize ()
	{
		if(m_bInit == false)
		{
			if(!AttachingLevelManager())
			{
				// Failure is only logged, yet later steps dereference LEVEL_MANAGER, so a
				// LevelManager object is required.
				Debug.Log("Attaching Level Manager Failed!!");
			}
			
			GlobalData.SetLevelManager(LEVEL_MANAGER);	
			GlobalData.SetIngameSoundMgr(GameObject.Find("SoundManager").GetComponent<SoundManager>());
			GlobalData.SetGameManager(this);
			
			// Created before the players and state, since the input and motion handlers send every
			// turn event through it.
			m_Packet = new Packet();
			
			// Players come before the state and UI because later methods read m_PlayerPitcher and
			// m_PlayerBatter.
			AddPlayer();
			
			
			m_SceneState = new HitterSceneState();
			
			if(!m_SceneState.Initialize(this))
			{
				Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!");
			}
			
			m_SceneUI = new HitLocalSceneUI();
			
			if(!m_SceneUI.Initialize(this, null))
			{
				Debug.LogError("sceneUI.Initialize() FAILED!!");
			}
			
			LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);
			
			// Two transitions back to back: BALLTYPE_SET is entered first, and the scene is left
			// in PREDICT.
			m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_BALLTYPE_SET);
			m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_PREDICT);
			
			
			// Set only at the end of the first run; the method returns true whether or not the
			// steps above succeeded.
			m_bInit = true;
		}
		
		return true;
	}
	
	public override void RJoystickOnPress (RJoyStick stick)
	{
		// Pressing starts only the hit animation; the swing is judged when that animation
		// completes and reaches OnHitByMotion.
		if(m_SceneState.GetSceneState() == ePHITER_SCENE_STATE.eHSS_PITCH)
		{
			OnHitButton();
		}
	}


	public override void RJoyStickOnRelease (RJoyStick stick)
	{
		if(m_SceneState.GetSceneState() == ePHITER_SCENE_STATE.eHSS_PREDICT)
		{
			OnReadyButton();
		}
		else if(m_SceneState.GetSceneState() == ePHITER_SCENE_STATE.eHSS_EVAL)
		{
			Debug.Log (" Send Turn Complete... by RJoyStickOnRelease");
			m_Packet.Send_TURN_COMPLETE();
			
			m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_READY);
		}

	}
	
	public override void OnUIEvent (GameObject go, POINTER_INFO pInfo)
	{
	}


	public override void RJoyStickOnChange (RJoyStick stick)
	{
		if(m_SceneState.GetSceneState() == ePHITER_SCENE_STATE.eHSS_PREDICT)
		{
			RSTICK_DIRECTION dir = stick.GetDirection();
			int val = (int)dir;
			// A negative direction means the stick points nowhere; only a pitch type greater than
			// 0 for that direction is selectable.
			if(val >= 0)
			{
				int ret = m_PlayerPitcher.GetPlayerData().GetPitcherPitchType((BPLAYER_PITCH)dir);
				if(ret > 0)
				{
					// The old highlight is switched off first, so only one predict button is lit.
					if(m_PredictSelectNo >= 0)
					{
						m_SceneUI.SetActivePredictButton(m_PredictSelectNo, false);
					}
					
					m_SceneUI.SetActivePredictButton(val, true);
					
					m_PrecdictNo = ret;
					
					m_PredictSelectNo = val;
				}
			}
		}
	}
	
	public void OnEnterInitialize()
	{
		// Enables the main camera and disables the spline cameras, places the batting area, then
		// reports that loading is complete.
		ActiveMainCamera();
		RepositionBattingArea();
		
		m_Packet.Send_LOADING_COMPLETE();
	}

	public void OnEnterThrowEnd()
	{
		// On a take, the pitch position decides a strike or a ball. Both paths send NOTHING and
		// then the counts, and move to EVAL. In the take case, the cancel animation's completion
		// later sends TURN_COMPLETE.
		if(m_SceneState.isHit == false)
		{
			
			m_Packet.Send_NOTHING();
			
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_CANCEL);
			if(GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchPos))
			{
				AddStrikeCount();
			}
			else
			{
				AddBallCount();
			}
			
			
			m_Packet.Send_TURN_RESULT(m_PlayerHitMeters, m_PlayerCount, m_PlayerOutCount, m_PlayerHitCount, m_PlayerThrowCount, m_PlayerStrikeCount, m_PlayerBallCount);
			
			
			m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_EVAL);
		}
		else
		{
			m_Packet.Send_NOTHING();
			
			m_Packet.Send_TURN_RESULT(m_PlayerHitMeters, m_PlayerCount, m_PlayerOutCount, m_PlayerHitCount, m_PlayerThrowCount, m_PlayerStrikeCount, m_PlayerBallCount);

			m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_EVAL);
		}
	}
	
	public void InitPredict()
	{
		m_PrecdictNo = -1;
		m_PredictSelectNo = -1;
	}
	
	public void ApplyPlayerDataToPredictGroup()
	{
		m_SceneUI.ApplyPlayerDataToPredictGroup(m_PlayerPitcher.m_PlayerData);
	}
	
	void Update () {

		LEVEL_MANAGER.m_GameUIManager.Update();
		
		// The state machine is created in Initialize, which runs from Start.
		if(m_SceneState != null)
		{
			m_SceneState.Update();
		}
		
		
		if(!m_MainCamera.enabled && GlobalData.GetSMHitBall() != null)
		{
		}
	}
	
	/// <summary>
	/// The main camera and the spline cameras are used exclusively: enabling one side disables the
	/// other.
	/// </summary>
	public void ActiveMainCamera()
	{
		m_MainCamera.enabled = true;
		
		DeActiveSplineCamera();
	}
	
	void DeActiveMainCamera()
	{
		m_MainCamera.enabled = false;
		
		m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_NORMAL);
	}
	
	void DeActiveSplineCamera()
	{
		foreach(BSplineMover one in m_CameraSplineMover)
		{
			one.m_RenderCamera.enabled = false;
		}
	}
	
	public void ActiveSplineCamera(GameObject go)
	{
		if(go == null) 
			return;
		
		// Any camera closer than this starting value wins, so at least one spline mover is needed.
		float 			minRadius = 999999;
		BSplineMover 	selectCamera = null;
		
		Vector3 currPos = go.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		for(int i=0; i<m_CameraSplineMover.Length; i++)
		{
			float dist = Vector3.Distance(m_CameraSplineMover[i].m_RenderCamera.transform.position, currPos);
			if(dist<minRadius)
			{
				minRadius = dist;
				selectCamera = m_CameraSplineMover[i];
			}
		}
		
		selectCamera.SetActive();
		selectCamera.m_CameraTarget = go;
		selectCamera.m_RenderCamera.enabled = true;
		// The field of view narrows with distance: at 3 units it is 20 + 20 = 40 degrees, and at
		// 60 units it is 21 degrees.
		selectCamera.m_RenderCamera.fieldOfView = 20.0f + 60.0f/minRadius;
		
		DeActiveMainCamera();
	}
	
	
	/// <summary>
	/// Called by name through Invoke 0.5 s after a hit, so renaming it silently stops the camera
	/// switch.
	/// </summary>
	void OnHitActiveCamera()
	{
		ActiveSplineCamera(GlobalData.GetSMHitBall());
	}
	
	void OnHitButton()
	{
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HIT);
	}
	
	void OnHitByMotion()
	{
		// Outside PITCH, a swing is a free swing that only sends SWING and changes no counts.
		if(m_SceneState.GetSceneState() != ePHITER_SCENE_STATE.eHSS_PITCH)
		{
			// hit miss...
			m_Packet.Send_SWING();
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_FREE_SWING);
			return ;
		}
		
		if(m_SceneState.isHit == true)
		{
			// 이미 처리됨... 처리할 필요 없음....
			return;
		}
		
		float strikeMinPos = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float strikeMaxPos = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
		
		Vector3 ballPos = GlobalData.GetPitcherThrowBall().transform.position;
	
		// Distance of the ball from a point one unit short of the throw distance. For example,
		// with a throw distance of 20 and a ball at z 2, this gives |2 - 19| = 17, which is then
		// tested against the strike window.
		float currBallPos = Utility.FABS(ballPos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE)-1));
	
		BALL_POS hitType = GameRule.GetHutSwingType(ballPos.x, false);
		
		// Marked before judging, so a repeated hit motion returns early and OnEnterThrowEnd skips
		// the take logic.
		m_SceneState.isHit = true;
		
		if(currBallPos < strikeMinPos || currBallPos > strikeMaxPos) 
		{
			m_Packet.Send_SWING();
			AddStrikeCount();
			
			// Left plays HUTSWING_1, center plays HUTSWING_3 and right plays HUTSWING_2; any other
			// value plays no animation.
			switch(hitType)
			{
			case BALL_POS.eBP_LEFT:
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
				break;
				
			case BALL_POS.eBP_CENTER:
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
				break;
				
			case BALL_POS.eBP_RIGHT:
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2);
				break;
			}
		}
		else 
		{
			Vector3 cBallPos = ballPos;
			if(!GameRule.CheckContactBoxInside(m_PlayerBatter.GetPlayerData().GetBatterContactR(), cBallPos, m_SceneUI.GetHitIndicatorPosition()))
			{
				
				m_Packet.Send_SWING();
				AddStrikeCount();
				
				switch(hitType)
				{
				case BALL_POS.eBP_LEFT:
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
					break;
					
				case BALL_POS.eBP_CENTER:
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
					break;
					
				case BALL_POS.eBP_RIGHT:
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2);
					break;
				}
			}
			else 
			{
				// The ratio runs from 0 at the window start to 1 at its end, and calcDegree maps
				// it onto -R..+R. With a window of 1 to 3, a ball at 2.5 and R = 30, the ratio is
				// 0.75 and the degree is 45 - 30 = 15, added to the contact angle below.
				float ratio = (currBallPos - strikeMinPos)/(strikeMaxPos - strikeMinPos);
				
				float calcHeight = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetPlayerData(), cBallPos, m_SceneUI.GetHitIndicatorPosition(), 
					m_PlayerBatter.GetPlayerData().GetBatterContactL());
				float calcDegree = ratio * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE)*2)
					-LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);
					
				float calcDegree1 = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetPlayerData(), cBallPos, m_SceneUI.GetHitIndicatorPosition(),
					m_PlayerBatter.GetPlayerData().GetBatterContactR());
				calcDegree1 += calcDegree;
				
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_SWING);
				
				// Scales the configured maximum by the batter's percentage: a maximum of 200 and a
				// power of 80 give 160.
				float batterPower = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX) * m_PlayerBatter.GetPlayerData().GetBatterPower()/100.0f;
				
				float calcPower = GameRule.CalcHitPower(m_fThrowForce, batterPower, m_fBallQualityForce, m_PlayerBatter.GetPlayerData(), 
					cBallPos, m_SceneUI.GetHitIndicatorPosition(), m_PlayerBatter.GetPlayerData().GetBatterContactR());
				
				// The same four values are sent and used to spawn the hit ball after the thrown
				// ball is removed.
				m_Packet.Send_HIT(cBallPos, calcHeight, calcDegree1, calcPower);
				
				GlobalData.DestroyPitcherThrowBall();
				GlobalData.MakeSMBall(cBallPos, calcHeight, calcDegree1, calcPower, this);
				Invoke("OnHitActiveCamera", 0.5f);
				
				m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_HIT);
				
				AddHitCount();
			}
		}
	}

	void OnMenuButton()
	{
		LEVEL_MANAGER.m_PlayerManager.Clear();
		Application.LoadLevel("MenuScene");
	}
	
	public void OnReadyButton()
	{
		m_Packet.Send_READY_GAME();
		
		m_SceneUI.ShowPredictGroup(false);
		m_SceneUI.SetActiveThrowCount(false);
		m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_THROW_WAIT);
	}

  	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motionType)
	{
		// The pitcher chains THROW_1, then THROW_END, RETURN and WAIT_1; every batter swing
		// returns to WAIT.
		switch(motionType)
		{
		case PLAYER_MOTION_TYPE.ePMT_B_HIT:
			OnHitByMotion();
			break;
			
		case PLAYER_MOTION_TYPE.ePMT_B_FREE_SWING:
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
			
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:
			// Ends the turn only in EVAL; the stick release in EVAL does the same and also moves
			// to READY, so TURN_COMPLETE goes out once.
			if(m_SceneState.GetSceneState() == ePHITER_SCENE_STATE.eHSS_EVAL)
			{
				Debug.Log (" Send Turn Complete... by OnMotionEvent, eME_B_HUT_SWING1_COMPLETE");
				m_Packet.Send_TURN_COMPLETE();
				
				m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_READY);
			}
			
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
				
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
			if(m_SceneState.GetSceneState() == ePHITER_SCENE_STATE.eHSS_EVAL)
			{
				Debug.Log (" Send Turn Complete... by OnMotionEvent, eME_B_HUT_SWING1_COMPLETE");
				m_Packet.Send_TURN_COMPLETE();
				
				m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_READY);
			}
			
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
	
		case PLAYER_MOTION_TYPE.ePMT_B_SWING:
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
	
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
			BipedLinker bipedLinker = go.GetComponent<BipedLinker>();
			
			// The thrown ball starts at the pitcher's hand dummy position.
			GameObject endPointNode = bipedLinker.FindBiped(MotionUtil.GetPitcherHDummy(false));
			OnThrowByMotion(endPointNode.transform.position);
			
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_END);
			break;
			
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);
			break;
			
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
			break;
		}
	}
	
	public override bool OnBackButton ()
	{
		return false;
	}

	public override bool OnExitButton ()
	{
		return false;
	}

	public override bool OnProgressButton ()
	{
		return false;
	}
	
	void OnPrepareCount()
	{
		m_SceneUI.SetActiveBallPicker(false, Vector2.zero);
		m_SceneUI.UpdateFlyDist(0.0f);
	}
	
	public void OnThrowByMotion(Vector3 pos)
	{
		// Cleared so the new pitch can add one strike.
		m_bhitMode = false;
		
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_READY);
		
		BALLDATA bData = LEVEL_MANAGER.m_BallDataManager.GetBallData(m_currBallTypeID);
		
		m_Spline = Utility.BuildSplinePoint(bData, GameRule.CalcBallQuality(m_PlayerPitcher.GetPlayerData(), m_currBallTypeID));
		
		m_Spline.SetApplyRotate(true);
		
		Vector2 strCtrPos = GameRule.GetStrikeZoneCenter();
		// THPoint sits at the strike-zone center, at the pitcher's z, and is turned toward
		// m_PitchPos; its rotation then orients the spline.
		m_THPoint.transform.position = new Vector3(strCtrPos.x, strCtrPos.y, 18.44f);
		m_THPoint.transform.LookAt(m_PitchPos);
		
		m_Spline.SetStartPos(new Vector3(0.0f, 0, 18.44f));
		m_Spline.SetRotation(m_THPoint.transform.rotation);
		
		
		Transform THBall = GlobalData.MakeTHPrefab();
		
		THBall.position = pos;
		
		GlobalData.SetPitcherThrowBall(THBall.gameObject);
		
		// PITCH is entered only after the ball is registered, so a swing judged in this state can
		// read the thrown ball.
		m_SceneState.SetSceneState(ePHITER_SCENE_STATE.eHSS_PITCH);
		
		AddThrowCount();
	}
	
	void StartThrowMotion()
	{
		// The impact range is shown only when the predicted pitch matches the ball type.
		if(m_currBallTypeID == m_PrecdictNo)
		{
			m_SceneUI.SetActiveImpactRange(true);
		}
		
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
	}
	
  	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
		switch(reportType)
		{
		case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
			break;
	
		case OBJECT_REPORT_TYPE.eORT_BALL_END:
			// A ball ending with a hit ball present sends the counts and TURN_COMPLETE, then
			// destroys that ball; impact reports do nothing.
			if(GlobalData.GetSMHitBall() != null)
			{
				m_Packet.Send_TURN_RESULT(m_PlayerHitMeters, m_PlayerCount, m_PlayerOutCount, m_PlayerHitCount, m_PlayerThrowCount, m_PlayerStrikeCount, m_PlayerBallCount);
				
				Debug.LogError (" Send Turn Complete... by OnReport");
				m_Packet.Send_TURN_COMPLETE();
				
				GlobalData.DestroyHitBall();
			}
			break;
		}
	}

	void OnDrawGizmos()
	{
		if(m_Spline != null)
		{
			// Draws the current pitch spline in the editor.
			m_Spline.OnDrawGizmos();
		}
	}
	
	void OnApplicationQuit()
	{
	}
}

/*
 * Drives the batting and pitching HUD of a hit scene: Initialize finds scene objects by name and
 * caches them, then sets up a help-text manager and a countdown timer for result boards.
 * SetActiveHitResult shows one result board and arms that timer. Update counts the timer down and,
 * once it goes negative, calls SetActiveHitResult with eHRT_NONE, which hides every board. Pitch
 * release quality is a two-step flow: CalcPitchGaugeZone turns rule data and pitcher stamina into
 * three thresholds, and UpdatePitchGauge turns elapsed time into a repeating gauge value that is
 * graded against those thresholds. Initialize must run first, because most methods dereference the
 * cached objects without checks.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Initialize fills the fields from objects found by name. Later methods use them directly, so
/// every named object must exist in the loaded scene.
/// </summary>
public class HDLSceneUI : SceneUI
{
	/// <summary>
	/// Set by AttachUI and passed to the help-text manager during Initialize.
	/// </summary>
	private s_LevelManager LEVEL_MANAGER;

	private List<GameUIElement> m_UIList;
	
	/// <summary>
	/// The object given to Initialize. Several methods cast it with "as HDLHitScene" and
	/// dereference the result at once, so it has to be an HDLHitScene.
	/// </summary>
	private ClassObject m_SceneManager = null;

	//Pitcher SCENE
	GameObject m_PredictCourse = null;
	
	public GameObject m_HitIndicator = null;
	
	GameObject m_StrikPicker = null;
	GameObject m_StrikeGauge = null;
	GameObject m_BallPosIndicator = null;
	
	/// <summary>
	/// Z values that SetStrikePickerPosition and SetStrikeGaugePosition put in place of the
	/// caller's z. AdjustUI2Camera sets them to 0.1 for the batter and -0.1 for the pitcher; until
	/// then they stay at 0.
	/// </summary>
	float m_StrikePickerZPos = 0.0f;
	float m_StrikeGaugeZPos = 0.0f;
	
	/// <summary>
	/// While the flag is set, Update hides the strike gauge once Time.time passes
	/// m_fStrickPerfectShowTime. Only SetPerfect clears the flag, so it stays set across later
	/// gauge activations until SetPerfect(false) is called.
	/// </summary>
	bool m_bPerfect = false;
	float m_fStrickPerfectShowTime = 0.0f;

	/// <summary>
	/// Strike-out mark animation. A plain out hides it; a strike out shows it and restarts it.
	/// </summary>
	Animation m_strkieAnimation = null;
	
	GameObject m_StrikeBoard = null;
	GameObject m_BallBoard = null;
	GameObject m_FourBallBoard = null;
	GameObject m_OutBoard = null;
	GameObject m_HomeRunBoard = null;
	GameObject m_GrandSlamBoard = null;
	GameObject m_SafeBoard = null;
	GameObject m_GroundTwoBaseBoard = null;
	GameObject m_FoulBallBoard = null;
	GameObject m_DeadBallBoard = null;
	GameObject m_BatterChangeBoard = null;
	GameObject m_PitcherChangeBoard = null;
	GameObject m_SwingFastBoard = null;
	GameObject m_SwingSlowBoard = null;
	
	/// <summary>
	/// Scaled in x and y by AdjestUIArea from the pitcher's control value.
	/// </summary>
	GameObject m_ThrowPoint = null;

	//Hit Result Render
	CustomTimer	m_HitResultRenderTimer = null;
	
	/// <summary>
	/// Thresholds written by CalcPitchGaugeZone and checked in order by GetPitchRelease. Each band
	/// only exists when perfect &lt; good &lt; normal.
	/// </summary>
	public float  m_PitchGaugeZone_PerfectRate = 0;
	public float  m_PitchGaugeZone_GoodRate = 0;
	public float  m_PitchGaugeZone_NormalRate = 0;

	//Result
	private GameObject m_ResultGroup = null;
	private GameObject m_StaticGroup = null;

	//Reward
	private GameObject	m_DirectRewardGroup = null;
	private GameObject	m_DirectReward_MissionText = null;
	private GameObject	m_DirectReward_RewardText = null;
	/// <summary>
	/// Seconds left before the reward group hides, not a timestamp. ShowSingleRewardUI sets it to
	/// 2; Update counts it down, and 0 means no countdown is running.
	/// </summary>
	private float		m_DirectRewardGroupStartTime = 0.0f;

	private HelpTextManager m_HelpText = null;

	/// <summary>
	/// The object named "Camera", returned as-is by GetUICameraObj.
	/// </summary>
	private GameObject UICamera = null;

	public Vector3 m_PitchIndicatorPos = Vector3.zero;
	
	public HDLSceneUI() : base()
	{
		m_UIList = new List<GameUIElement>();
	}
	
	public override int GetClassType()
	{
		return CLASS_TYPE.CT_SCENE_UI;
	}

	~HDLSceneUI()
	{
		m_UIList = null;
	}
	
	/// <summary>
	/// Requires an object named "LevelManager" that carries an s_LevelManager component. Initialize
	/// calls this before HelpTextManager.Initialize, which receives the result.
	/// </summary>
	void AttachUI()
	{
		LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
	}
	
	/// <summary>
	/// GameRule converts the card's pitcher control into one factor that is used for both x and y.
	/// Z scale is set to 0, which flattens the picker.
	/// </summary>
	public void AdjestUIArea(BPlayerCardBaseInfo pData)
	{
		float fControlValue = GameRule.GetPitcherControlValue((ushort)pData.GetPitcherControl());
		
		Vector3 vScale = new Vector3(fControlValue, fControlValue, 0.0f);
		m_ThrowPoint.transform.localScale = vScale;
	}

	private void AdjustPickerGroupforBatter()
	{
		//StrikeGauge
		m_StrikePickerZPos = 0.1f;
		m_StrikeGaugeZPos = 0.1f;
	}
	
	private void AdjustPickerGroupforPitcher()
	{
		//StrikeGauge
		m_StrikePickerZPos = -0.1f;
		m_StrikeGaugeZPos = -0.1f;
	}

	/// <summary>
	/// Chooses the picker and gauge Z offsets from the scene manager's play type. Any other play
	/// type leaves the previous offsets in place.
	/// </summary>
	public void AdjustUI2Camera()
	{
		HDLHitScene scene = m_SceneManager as HDLHitScene;
		switch(scene.m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			this.AdjustPickerGroupforBatter();
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			this.AdjustPickerGroupforPitcher();
			break;
		}
	}

	/// <summary>
	/// Lookups run in the order written. The reward group is hidden as soon as it is found, and
	/// AttachUI runs before the help text is initialized. Returns true on every call; a missing
	/// object throws instead of returning false.
	/// </summary>
	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		m_SceneManager = obj;

		//	Pitcher SCENE
		m_PredictCourse = GameObject.Find("PredictCourse");
		
		m_HitIndicator = GameObject.Find("RedPicker");
		
		m_BallPosIndicator = GameObject.Find("BallPos");
		
		m_StrikPicker = GameObject.Find("StrikePicker");
		m_StrikeGauge = GameObject.Find("StrikeGauge");
		
		m_StrikeBoard = GameObject.Find("StrikeBoard");
		m_BallBoard = GameObject.Find("BallBoard");
		m_FourBallBoard = GameObject.Find("FourBallBoard");
		m_OutBoard = GameObject.Find("OutBoard");
		m_HomeRunBoard = GameObject.Find("HomeRunBoard");
		m_GrandSlamBoard = GameObject.Find("GrandSlamBoard");
		m_FoulBallBoard = GameObject.Find("FoulBallBoard");
		m_GroundTwoBaseBoard = GameObject.Find("GroundTwoBaseBoard");
		m_SafeBoard = GameObject.Find("SafeBoard");		
		m_DeadBallBoard = GameObject.Find("DeadBallBoard");	
		m_BatterChangeBoard  = GameObject.Find("BatterChangeBoard");	
		m_PitcherChangeBoard  = GameObject.Find("PitcherChangeBoard");	
		m_SwingFastBoard = GameObject.Find("SwingFastBoard");	
		m_SwingSlowBoard = GameObject.Find("SwingSlowBoard");	
			
		// GetComponent is called directly on the Find result, so the scene must contain this
		// object with an Animation component.
		m_strkieAnimation = GameObject.Find("MLB14_Eff_K_Mark").GetComponent<Animation>();

		m_ThrowPoint = GameObject.Find("ThrowPicker");


		//Result
		m_ResultGroup = GameObject.Find("UIResult");
		m_StaticGroup = GameObject.Find("UIStatic");

		//Reward
		m_DirectRewardGroup = GameObject.Find("DirectRewardGroup");
		m_DirectReward_MissionText = GameObject.Find("DR_MissionTitle");
		m_DirectReward_RewardText = GameObject.Find("DR_RewardInfo");
		// Starts hidden; only ShowSingleRewardUI shows it, and Update's countdown hides it again.
		m_DirectRewardGroup.SetActive(false);

		AttachUI();
		m_HitResultRenderTimer = new CustomTimer();
		m_HelpText = new HelpTextManager();
		m_HelpText.Initialize(LEVEL_MANAGER);

		UICamera = GameObject.Find("Camera");

		return true;
	}
	
	public override void Destroy()
	{
	}

	public void ClearHelpText()
	{
		m_HelpText.ClearDisplay ();
	}
	public void DisableDisplayText(HELP_TEXT_TYPE eType, int nNumber)
	{
		m_HelpText.DisableDisplayText (eType, nNumber);
	}
	/// <summary>
	/// Clears first, so text from an earlier call does not stay next to the new set.
	/// </summary>
	public void DisplayHelpText(HELP_TEXT_TYPE[] eType, int nNumber)
	{
		m_HelpText.ClearDisplay ();
		m_HelpText.DisplayText (eType, nNumber);
	}

	public void SetActiveUIResultGroup(bool bShow)
	{
		m_ResultGroup.SetActive(bShow);
	}
	
	/// <summary>
	/// Toggles the same result group as SetActiveUIResultGroup.
	/// </summary>
	public void ShowGameUI(bool bShow)
	{
		m_ResultGroup.SetActive(bShow);
	}
	
	public void SetActiveBattingArea(bool bActive)
	{				
		m_HitIndicator.SetActive (bActive);
	}
	
	public void SetActiveBallPosIndicator(bool bActive)
	{
		m_BallPosIndicator.SetActive(bActive);
	}
	
	/// <summary>
	/// Toggles only the ball-position indicator.
	/// </summary>
	public void SetActivePickerGroup(bool bActive)
	{
		SetActiveBallPosIndicator(bActive);
	}
	
	/// <summary>
	/// Height is capped at 50 and mapped onto projector size 0.5 to 8. For y = 25 the lerp factor
	/// is 0.5, giving 4.25. Mathf.Lerp clamps its factor, so a ball below ground gives 0.5.
	/// </summary>
	public void SetBallPosIndicator(GameObject ball)
	{
		Vector3 pos = ball.transform.position;
		
		if(pos.y > 50.0f)
		{
			pos.y = 50.0f;
		}
				
		((Projector)m_BallPosIndicator.GetComponent(typeof(Projector))).orthoGraphicSize = Mathf.Lerp(0.5f, 8.0f, pos.y/50.0f);
		
		// The indicator keeps the ball's x and z but sits at a fixed height of 5, whatever the
		// ball's height.
		pos.y = 5.0f;
		m_BallPosIndicator.transform.position = pos;
	}
	
	public GameObject GetBallPosIndicator()
	{
		return m_BallPosIndicator;
	}
	
	public void SetActiveStrikePicker(bool bActive)
	{
		m_StrikPicker.SetActive(bActive);
	}
	
	public void SetStrikePickerPosition(Vector3 Pos)
	{
		m_StrikPicker.transform.position = new Vector3(Pos.x, Pos.y, m_StrikePickerZPos);
	}
	
	void SetStrikeScaleReset()
	{
		// Scale every activation starts from; UpdateStrikeGauge changes it afterwards.
		m_StrikeGauge.transform.localScale = new Vector3(0.1f, 0.1f, 0);
	}
	
	/// <summary>
	/// Only activation resets the scale. Deactivating leaves the last scale for the next showing to
	/// overwrite.
	/// </summary>
	public void SetActiveStrikeGauge(bool bActive)
	{
		m_StrikeGauge.SetActive(bActive);
		
		if(bActive)
		{
			SetStrikeScaleReset();
		}
	}
	
	/// <summary>
	/// Same as SetActiveStrikeGauge, but also sets the perfect flag and a deadline 0.2 s ahead.
	/// Update hides the gauge after that deadline.
	/// </summary>
	public void SetActiveStrikeGaugePerfect(bool bActive)
	{
		m_StrikeGauge.SetActive(bActive);
			
		if(bActive)
		{
			m_fStrickPerfectShowTime = Time.time + 0.2f;
			SetPerfect(true);
			SetStrikeScaleReset();
		}
	}
	
	public void SetStrikeGaugePosition(Vector3 pos)
	{
		m_StrikeGauge.transform.position = new Vector3(pos.x, pos.y, m_StrikeGaugeZPos);
	}
	
	public void SetPerfect(bool bPerfect)
	{
		m_bPerfect = bPerfect;
	}
	
	public bool GetPerfect()
	{
		return m_bPerfect;
	}

	public Vector3 GetPitchIndicatorPos()
	{
		return m_PitchIndicatorPos;
	}
	
	/// <summary>
	/// The object must carry a UILabel; the stat is written as plain integer text.
	/// </summary>
	public void SetPlayerStatText(GameObject go, int stat)
	{
		go.GetComponent<UILabel>().text = stat.ToString();
	}

	private Color m_UpdateColorTemp = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	private Rect m_UpdateRectTemp = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
	/// <summary>
	/// Reused by UpdateStrikeGauge to build the scale it assigns.
	/// </summary>
	private Vector3 m_UpdateVector3Temp = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector3 m_UpdateVector3Temp2 = new Vector3(0.0f, 0.0f, 0.0f);
	private Vector2 m_UpdateVector2Temp = new Vector2(0.0f, 0.0f);
	private Vector2 m_UpdateVector2Temp2 = new Vector2(0.0f, 0.0f);
		
	public void UpdateFlyDist(float fDist)
	{
	}
	
	/// <summary>
	/// Hides the batting area, strike picker and strike gauge on every call.
	/// </summary>
	public void OnOffBatterGUI(bool bOff)
	{
		SetActiveBattingArea(false);
		SetActiveStrikePicker(false);
		SetActiveStrikeGauge(false);
	}
		
	/// <summary>
	/// Reads the pitcher's current stamina rate and picks one of three rule values for the release
	/// grade. Below DIVIDE_2ND it takes the 3RD value, below DIVIDE_1ST the 2ND value, otherwise
	/// the 1ST value. For example, with dividers 0.6 and 0.3, stamina 0.45 selects 2ND. Any other
	/// grade returns 0.
	/// </summary>
	public float GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE pitchRelease)
	{
		HDLHitScene scene = m_SceneManager as HDLHitScene;
		float fStrenth = scene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
				
		switch(pitchRelease)
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT: 
			if(fStrenth < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND)) return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH3RD);
			if(fStrenth < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST)) return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH2ND);
			else return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH1ST);
				
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			if(fStrenth < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND)) return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH3RD);
			if(fStrenth < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST)) return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH2ND);
			else return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH1ST);
				
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			if(fStrenth < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND)) return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH3RD);
			if(fStrenth < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST)) return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH2ND);
			else return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH1ST);	
						
		default:
			return 0.0f;
		}
	}
	
	/// <summary>
	/// Each case shows one board and arms the shared timer for that board's display time: 1 s for
	/// most, 1.5 s for outs, 4 s for home runs and grand slams. Passing false with a specific
	/// result still re-arms the timer.
	/// </summary>
	public void SetActiveHitResult(bool bActive, HIT_RESULT_TYPE result)
	{
		switch(result)
		{
		case HIT_RESULT_TYPE.eHRT_STRIKE:
			// A strike is ignored while the out board is up, so the out stays visible.
			if (!m_OutBoard.activeSelf)
			{
				GameUI.ShowControl(m_StrikeBoard, bActive);
				GameUI.ShowControl(m_OutBoard, false);
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1.0f;
			}
			break;	
		case HIT_RESULT_TYPE.eHRT_BALL:
			// A ball is ignored while the four-ball board is up, so the walk stays visible.
			if ( !m_FourBallBoard.activeSelf )
			{
				GameUI.ShowControl(m_BallBoard, bActive);
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1.0f;
			}
			break;
		case HIT_RESULT_TYPE.eHRT_FOURBALL:
			if ( !m_FourBallBoard.activeSelf )
			{
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, bActive);
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1.0f;
			}
			break;
		case HIT_RESULT_TYPE.eHRT_OUT:
			GameUI.ShowControl(m_StrikeBoard, false);
			GameUI.ShowControl(m_SafeBoard, false);
			GameUI.ShowControl(m_OutBoard, bActive);
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 1.5f;
			
			// A plain out hides the strike-out mark so it cannot linger from an earlier strike
			// out.
			m_strkieAnimation.gameObject.SetActive(false);
			break;
		case HIT_RESULT_TYPE.eHRT_STRIKE_OUT:
			GameUI.ShowControl(m_StrikeBoard, false);
			GameUI.ShowControl(m_SafeBoard, false);
			GameUI.ShowControl(m_OutBoard, bActive);
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 1.5f;
			
			m_strkieAnimation.gameObject.SetActive(true);
			// Stop before Play restarts the mark from its first frame even if it is still playing.
			m_strkieAnimation.Stop();
			m_strkieAnimation.Play();
			break;
		case HIT_RESULT_TYPE.eHRT_HOMERUN:
			GameUI.ShowControl(m_HomeRunBoard, bActive);					 	
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 4.0f;
			break;	
		case HIT_RESULT_TYPE.eHRT_TWOBASE:
			GameUI.ShowControl(m_GroundTwoBaseBoard, bActive);					 	
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 1.0f;
			break;
		case HIT_RESULT_TYPE.eHRT_FOUL:
			GameUI.ShowControl(m_FoulBallBoard, bActive);					 	
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 1.0f;
			break;
		case HIT_RESULT_TYPE.eHRT_SAFE:
			GameUI.ShowControl(m_SafeBoard, bActive);					 	
			GameUI.ShowControl(m_OutBoard, false);
		
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 1.0f;
			break;
		case HIT_RESULT_TYPE.eHRT_DEAD_BALL:
			GameUI.ShowControl(m_DeadBallBoard, bActive);					 	
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 1.0f;
			break;
		case HIT_RESULT_TYPE.eHRT_GRANDSLAM:
			GameUI.ShowControl(m_GrandSlamBoard, bActive);					 	
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 4.0f;
			break;
		case HIT_RESULT_TYPE.eHRT_SWING_FAST:
			GameUI.ShowControl(m_SwingFastBoard, bActive);					 	
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 1.0f;
			break;
		case HIT_RESULT_TYPE.eHRT_SWING_SLOW:
			GameUI.ShowControl(m_SwingSlowBoard, bActive);					 	
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 1.0f;
			break;
		// Handles eHRT_NONE and any unlisted result. The timer is left active at 0, so Update
		// re-enters this case every following frame until another result re-arms it.
		default:
			GameUI.ShowControl(m_StrikeBoard, false);
			GameUI.ShowControl(m_BallBoard, false);
			GameUI.ShowControl(m_FourBallBoard, false);
			GameUI.ShowControl(m_OutBoard, false);
			GameUI.ShowControl(m_HomeRunBoard, false);
			GameUI.ShowControl(m_GrandSlamBoard, false);
			GameUI.ShowControl(m_FoulBallBoard, false);
			GameUI.ShowControl(m_GroundTwoBaseBoard, false);
			GameUI.ShowControl(m_SafeBoard, false);
			GameUI.ShowControl(m_DeadBallBoard, false);
			GameUI.ShowControl(m_SwingFastBoard, false);
			GameUI.ShowControl(m_SwingSlowBoard, false);
			
			m_HitResultRenderTimer.Active = true;
			m_HitResultRenderTimer.Time = 0.0f;			
			break;
		}
	}
	
	/// <summary>
	/// Only the pitcher view changes anything: it hides the batting area.
	/// </summary>
	public void SetPlayType(PLAY_SCENE_TYPE type)
	{
		switch(type)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			SetActiveBattingArea(false);
			break;
		}
	}
	
	/// <summary>
	/// The implicit Vector3 to Vector2 conversion drops z.
	/// </summary>
	public Vector2 GetHitIndicatorPosition()
	{		
		return m_HitIndicator.transform.position;
	}
	
	/// <summary>
	/// Keeps the indicator's current z, then has the main UI refresh the bat position. This
	/// requires the global game manager to be an HDLSceneManager.
	/// </summary>
	public void SetHitIndicatorPosition(Vector2 pos)
	{			
		Vector3 vTemp = m_HitIndicator.transform.position;
		vTemp.x = pos.x;
		vTemp.y = pos.y;
		m_HitIndicator.transform.position = vTemp;
		
		HDLSceneManager sceneManager = (HDLSceneManager)GlobalData.GetGameManager();
		
		sceneManager.m_MainUI.UpdateBatPos();
	}
	
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return false;
	}

	/// <summary>
	/// Runs three independent countdowns (result boards, perfect gauge, reward group), then updates
	/// the help text.
	/// </summary>
	public override void Update()
	{
		if (m_HitResultRenderTimer.Active)
		{
			m_HitResultRenderTimer.Time -= Time.deltaTime;
			if (m_HitResultRenderTimer.Time < 0)
			{
				SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE);
			}
		}
		
		if(m_StrikeGauge.activeSelf)
		{
			if(GetPerfect() && Time.time > m_fStrickPerfectShowTime)
			{
				m_StrikeGauge.SetActive(false);
			}
		}
		
		// A positive value means a countdown is running. It is snapped back to 0 when it expires,
		// so the group is hidden only once.
		if (m_DirectRewardGroupStartTime > 0.0f)
		{
			m_DirectRewardGroupStartTime -= Time.deltaTime;
			if (m_DirectRewardGroupStartTime < 0.0f)
			{
				m_DirectRewardGroupStartTime = 0.0f;
				m_DirectRewardGroup.SetActive(false);
			}
		}

		m_HelpText.Update ();
	}
	
	/// <summary>
	/// Maps the predicted control value from 40..100 onto 0..1, and values below 40 become 0. Each
	/// zone is a lerp between its _40 and _100 rule values, shrunk by the stamina tier value. For
	/// example, predict 70 gives a factor of 0.5; a lerp result of 0.3 with tier value 0.2 gives
	/// 0.3 × 0.8 = 0.24.
	/// </summary>
	public void CalcPitchGaugeZone()
	{
		HDLSceneManager sceneManager = (HDLSceneManager)GlobalData.GetGameManager();
		float fControlRate = (sceneManager.m_PrecdictValue - 40.0f) / (100.0f - 40.0f);
		if(fControlRate <= 0.0f)
			fControlRate = 0.0f;
		
		//最佳区域大小 4级(40控球总和) ~ 99级(99控球总和)
		float fPerfectGaugeValue99 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_100);
		float fPerfectGaugeValue40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_40);
		float fPerfectGaugeValue = Mathf.Lerp(fPerfectGaugeValue40, fPerfectGaugeValue99, fControlRate);
		m_PitchGaugeZone_PerfectRate = fPerfectGaugeValue * (1.0f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT));

		//良好区域大小 4级(40控球总和) ~ 99级(99控球总和)
		float fGoodGaugeValue99 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_100);
		float fGoodGaugeValue40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_40);
		float fGoodGaugeValue = Mathf.Lerp(fGoodGaugeValue40, fGoodGaugeValue99, fControlRate);
		m_PitchGaugeZone_GoodRate = fGoodGaugeValue * (1.0f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD));
		
		//普通区域大小 4级(40控球总和) ~ 99级(99控球总和)
		float fNormalGaugeValue99 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_100);
		float fNormalGaugeValue40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_40);
		float fNormalGaugeValue = Mathf.Lerp(fNormalGaugeValue40, fNormalGaugeValue99, fControlRate);
		m_PitchGaugeZone_NormalRate = fNormalGaugeValue * (1.0f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL));
	}
	
	/// <summary>
	/// Grades the gauge value against the thresholds, smallest first. With rates 0.2, 0.5 and 0.8,
	/// a value of 0.35 grades GOOD and 0.9 grades BAD.
	/// </summary>
	private BPLAYER_PITCH_RELEASE GetPitchRelease(float pitchValue)
	{		
		if(pitchValue < m_PitchGaugeZone_PerfectRate)
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
		
		if(pitchValue < m_PitchGaugeZone_GoodRate)
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
		
		if(pitchValue < m_PitchGaugeZone_NormalRate)
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
		
		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
	}
	
	/// <summary>
	/// Uses the same stamina tiering as GetPitchReleaseValuebyStrength, but returns ball-quality
	/// rule values.
	/// </summary>
	private float CalcPitchTime()
	{
		HDLHitScene scene = m_SceneManager as HDLHitScene;
		float fStrenth = scene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		
		if(fStrenth < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND)) return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD);
		if(fStrenth < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST)) return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND);
		else return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST);		
	}
	
	/// <summary>
	/// The gauge period is the base release time (lerped from control) minus the pitch-time share
	/// and a share per base runner. Both shares are fractions of the base time. The result is only
	/// meaningful while this period is positive.
	/// </summary>
	public BPLAYER_PITCH_RELEASE UpdatePitchGauge(float fTime)
	{
		HDLHitScene scene = m_SceneManager as HDLHitScene;
		Camera cam = GlobalData.g_LODObject.camera;
		
		float fControlRate = (scene.m_PlayerPitcher.m_AIPlayerData.PitcherControl() - 40.0f) / (100.0f - 40.0f);
		float fPitchTime99 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_100);
		float fPitchTime40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_40);
		float fNormalBaseTime = Mathf.Lerp(fPitchTime40, fPitchTime99, fControlRate );
		float fPitchTime = fNormalBaseTime * GameRule.CalcPitchTime(scene.m_PlayerPitcher);
		
		AIPlayerManager AIManager = scene.m_HDLSceneManager.GetAIPlayerManager();
		
		fControlRate = (scene.m_PlayerPitcher.m_AIPlayerData.CommonSpirits() - 40.0f) / (100.0f - 40.0f);
		fPitchTime99 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_100);
		fPitchTime40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_40);
		float fPitchRunnerTime = Mathf.Lerp(fPitchTime40, fPitchTime99, fControlRate) * AIManager.GetBaseRunnerCount();
		fPitchRunnerTime *= fNormalBaseTime;
		
		//base time to real time
		float fGaugeSleepTime = fNormalBaseTime - fPitchTime - fPitchRunnerTime;
		// The position inside the current period repeats the gauge cycle for as long as fTime
		// grows.
		float fCurTime = fTime % fGaugeSleepTime;
		
		float fControlDivide99 = 0.1f;
		float fGaugeDivideTime = fGaugeSleepTime * fControlDivide99;
		// Both "to time" values reduce to 0.05 × t², so the comparison below is quadratic in time
		// rather than linear.
		float fGaugeToTime = (fGaugeDivideTime / 2.0f) * fGaugeSleepTime;
		
		float fControlDivideTime = fCurTime * fControlDivide99;		
		float fCurToTime = (fControlDivideTime / 2.0f) * fCurTime;
	
		m_fPitchGaugeScaleValue = 0.0f;
		// The falling part covers 60% of the quadratic range. The value is 1 at the start of each
		// period, reaches 0 at about 77.5% of it (√0.6), and climbs back to about 0.667 at the
		// end. For example, period 2 s and fTime 1 s give 1 − 0.05/0.12 ≈ 0.583.
		float haveToTime = fGaugeToTime * fContactBoxUIScale;
		if(fCurToTime < haveToTime)
		{
			m_fPitchGaugeScaleValue = 1.0f - (fCurToTime / haveToTime);
		}
		else
		{
			fCurToTime -= haveToTime;
			m_fPitchGaugeScaleValue = (fCurToTime / haveToTime);
		}
		
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		
		if(hitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			// A winning shot in pitcher view forces the value to 0, the best possible grade.
			if(hitScene.m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT)	m_fPitchGaugeScaleValue = 0.0f;
		}
		
		return GetPitchRelease(m_fPitchGaugeScaleValue);
	}

	/// <summary>
	/// Last value computed by UpdatePitchGauge, kept for outside readers.
	/// </summary>
	public float m_fPitchGaugeScaleValue = 0.0f;
	private const float fContactBoxUIScale = 0.6f;

	/// <summary>
	/// Sets x and y to the same value and z to 0, matching SetStrikeScaleReset.
	/// </summary>
	public void UpdateStrikeGauge(float fScale)
	{
		m_UpdateVector3Temp.x = fScale;
		m_UpdateVector3Temp.y = fScale;
		m_UpdateVector3Temp.z = 0.0f;
		m_StrikeGauge.transform.localScale = m_UpdateVector3Temp;
	}

	/// <summary>
	/// Looks up the mission's name and description strings in the common string table. Shows the
	/// group for 2 s; calling again while it is shown restarts the 2 s.
	/// </summary>
	public void ShowSingleRewardUI(MissionInfo info)
	{
		BCommonStringTBL stringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_DirectReward_MissionText.GetComponent<UILabel>().text = stringTbl.GetString(info.NameID);
		m_DirectReward_RewardText.GetComponent<UILabel>().text = stringTbl.GetString(info.DescID);

		m_DirectRewardGroup.SetActive(true);
		m_DirectRewardGroupStartTime = 2.0f;
	}

	public GameObject GetUICameraObj()
	{
		return UICamera;
	}
}

using UnityEngine;

/// <summary>
/// State machine of the home-run derby (HitLocalSceneManager), one pitch at a time:
/// SETTING, LINEUP (batter pick) and, once a batter stands in, PLAY_READY (waits for the stick
/// release) -> THROW (the pitcher's motion) -> READY_HITTING (the ball flies along the spline and a
/// swing may hit it) -> BALL_SLIDING (a hit ball is in play) -> BALL_END, or, when the ball gets
/// past the batter, NEXT_READY_HITTING (a swing was under way) or WAIT_READY_HITTING (the batter
/// took the pitch) -> PLAY_READY again. Five outs lead to RESULT.
/// A pitch that is not hit is judged once, as it leaves READY_HITTING: a swing or a ball in the
/// strike zone is a strike and costs an out, any other pitch is a ball.
/// </summary>
public class HitLocalSceneState : SceneState
{
	HitLocalSceneManager	m_SceneManager;
	eHSS_STATE_NO			m_SceneState;
	CustomTimer				m_StateTimer;
	HDLS_HITTER_MODE		m_eCurHitterMode = HDLS_HITTER_MODE.eHDLS_HM_NONE;

	public bool				isHit;
	public bool				isSwing;
	public bool				m_bIsFoul;
	public bool				m_bBeforeFoulUI;

	public HitLocalSceneState()
	{
	}

	public override bool Initialize(MonoBehaviourExtend obj)
	{
		m_SceneManager = obj as HitLocalSceneManager;
		if (m_SceneManager == null)
			return false;

		m_StateTimer = new CustomTimer();
		return true;
	}

	public override void Destroy()
	{
	}

	public override ClassObject GetClassObject(int classObject)
	{
		return m_StateTimer;
	}

	public HDLS_HITTER_MODE CurHitterMode()
	{
		return m_eCurHitterMode;
	}

	public void SetHitterMode(HDLS_HITTER_MODE eMode)
	{
		m_eCurHitterMode = eMode;
	}

	public override void Update()
	{
		switch (m_SceneState)
		{
			case eHSS_STATE_NO.eHSS_READY_HITTING:
				OnFUpdateReadyHitting();
				break;
		}
	}

	/// <summary>
	/// OnExit runs against the old state, then the new state is set and entered.
	/// </summary>
	public override void SetSceneState(int state)
	{
		OnExit();

		eHSS_STATE_NO prevState = m_SceneState;
		m_SceneState = (eHSS_STATE_NO)state;

		OnEnter((int)prevState);
	}

	public override int GetSceneState()
	{
		return (int)m_SceneState;
	}

	public override void OnEnter(int lastScene)
	{
		switch (m_SceneState)
		{
			case eHSS_STATE_NO.eHSS_SETTING:			OnEnterSetting();		break;
			case eHSS_STATE_NO.eHSS_LINEUP:				OnEnterLineUp();		break;
			case eHSS_STATE_NO.eHSS_PLAY_READY:			OnEnterPlayReady();		break;
			case eHSS_STATE_NO.eHSS_THROW:				OnEnterThrow();			break;
			case eHSS_STATE_NO.eHSS_READY_HITTING:		OnEnterReadyHitting();	break;
			case eHSS_STATE_NO.eHSS_BALL_SLIDING:		OnEnterBallSliding();	break;
			case eHSS_STATE_NO.eHSS_RESULT:				OnEnterResult();		break;
		}
	}

	public override void OnExit()
	{
		switch (m_SceneState)
		{
			case eHSS_STATE_NO.eHSS_READY_HITTING:		OnExitReadyHitting();	break;
		}
	}

	//------------------------------------------------------------------------------------------------
	void OnEnterSetting()
	{
		m_eCurHitterMode = HDLS_HITTER_MODE.eHDLS_HM_NONE;
		isHit = isSwing = false;
		m_bIsFoul = m_bBeforeFoulUI = false;

		m_SceneManager.m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_NORMAL);
		m_SceneManager.m_SceneUI.SetActiveBattingArea(false);
		m_SceneManager.m_SceneUI.SetActiveBattingBox(false);
		m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		m_SceneManager.m_SceneUI.OnOffHitGauge(false, false);
	}

	void OnEnterLineUp()
	{
		m_SceneManager.SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_LINEUP);
	}

	/// <summary>
	/// Readies the next pitch: the throw ball of the last one is gone, the main camera is back and
	/// the batting box follows the stick again (it stays locked in guess mode).
	/// </summary>
	void OnEnterPlayReady()
	{
		isHit = false;
		isSwing = false;

		GlobalData.DestroyPitcherThrowBall();
		// A spline camera that followed the last hit hands back to the main camera.
		if (!m_SceneManager.m_MainCamera.enabled)
			m_SceneManager.ActiveMainCamera();

		m_SceneManager.m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_BATTING_READY);
		m_SceneManager.m_SceneUI.OnOffHitGauge(false, false);
		m_SceneManager.m_SceneUI.SetActiveBattingArea(true);
		m_SceneManager.m_SceneUI.SetActiveBattingBox(true);
		m_SceneManager.m_SceneUI.SetHitIndicatorLock(m_eCurHitterMode == HDLS_HITTER_MODE.eHDLS_HM_GUESS);
		m_SceneManager.RepositionBattingArea();
		m_SceneManager.m_SceneUI.SetActiveMenuButton(true);
	}

	void OnEnterThrow()
	{
		m_SceneManager.StartThrowMotion();
	}

	void OnEnterReadyHitting()
	{
		isHit = false;

		m_StateTimer.Active = true;
		m_SceneManager.m_SceneUI.OnOffHitGauge(true, false);
	}

	void OnExitReadyHitting()
	{
		m_StateTimer.Active = false;

		if (!isHit)
			JudgePitch();
	}

	/// <summary>
	/// Moves the throw ball along the spline over m_fSecPrtMeter seconds, the hit gauge following it
	/// until a hit. When it reaches the plate unhit, a swing still under way leads to
	/// NEXT_READY_HITTING; otherwise the batter takes the pitch and waits (WAIT_READY_HITTING).
	/// </summary>
	void OnFUpdateReadyHitting()
	{
		if (m_StateTimer.Active == false)
			return;

		m_StateTimer.Time += Time.deltaTime;

		if (m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter)
		{
			Vector3 pos = m_SceneManager.m_Spline.FindPosition(m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter);

			if (GlobalData.GetPitcherThrowBall() != null)
			{
				GlobalData.GetPitcherThrowBall().transform.position = pos;

				if (isHit == false)
					m_SceneManager.m_SceneUI.UpdateHitGuage(pos);
			}
			return;
		}

		GlobalData.DestroyPitcherThrowBall();

		if (isSwing)
		{
			SetSceneState((int)eHSS_STATE_NO.eHSS_NEXT_READY_HITTING);
			return;
		}

		SetSceneState((int)eHSS_STATE_NO.eHSS_WAIT_READY_HITTING);

		BALL_POS eBallPos = GameRule.GetHutSwingType(m_SceneManager.m_PitchFinalPos.x, m_SceneManager.m_PlayerBatter.IsLeftHitter());
		if (eBallPos == BALL_POS.eBP_INSIDE)
			m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2);
		else
			m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_CANCEL);
	}

	void JudgePitch()
	{
		m_SceneManager.m_PitchFinalPos = m_SceneManager.m_Spline.FindPosition(1.0f);

		if (isSwing)
		{
			m_SceneManager.m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_SWINGSTRIKE, 0, 0, 0);
			m_SceneManager.SetComboCount(0);
			m_SceneManager.IncreaseOutCout();
		}
		else if (m_SceneManager.IsBallInStrikeZone())
		{
			m_SceneManager.m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_STRIKE, 0, 0, 0);
			m_SceneManager.SetComboCount(0);
			m_SceneManager.IncreaseOutCout();
		}
		else
		{
			m_SceneManager.m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_BALL, 0, 0, 0);
		}
	}

	void OnEnterBallSliding()
	{
		m_SceneManager.m_SceneUI.OnOffHitGauge(false, true);
		m_SceneManager.m_SceneUI.SetActiveBattingArea(false);
		m_SceneManager.m_SceneUI.SetActiveBattingBox(false);
	}

	void OnEnterResult()
	{
		m_SceneManager.m_SceneUI.SetActiveMenuButton(false);
		m_SceneManager.SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_RESULT);
	}
}

using UnityEngine;

/// <summary>
/// AI of a fielder (and of the pitcher and catcher). AIPlayer builds it for a play
/// (BuildInfieldAI: start and target position, reaction and speed, then ActiveAIStatus with the
/// AI_STATUS2 the formation chose): the fielder waits his reaction time, runs to the target and
/// stands there (covering a base, backing up, relaying). A fielder sent after the hit ball
/// (trace statuses) catches it when it comes within his reach below his catch height: on the fly
/// that is a fly catch (the batter is out), otherwise a pick-up; the catching player keeps after a
/// ball that got past him. With the ball he reports a base reached or a ball caught on his base to
/// the AIPlayerManager (force plays, tag-ups), tags a runner coming to his base, and throws where
/// the manager decides (batter play) or where the user asked (pitcher play), or carries the ball
/// to his base. A throw is a real throw ball (BallPhysics3); the receiver gets it when it reaches
/// him. AI_ACTION_STATUS is the state AIPlayer's motion chains read and set.
/// </summary>
public class AIDefender : GameAI
{
	private const int		ciModeIdle			= 0;	//	standing, with or without the ball
	private const int		ciModeMove			= 1;	//	to m_v3TargetPos after the reaction time
	private const int		ciModeFollow		= 2;	//	the catching player after a ball that got past him
	private const int		ciModeThrow			= 3;	//	throw motion until the release
	private const int		ciModeRunThrow		= 4;	//	runs the ball to the base of the target
	private const int		ciModeTag			= 5;	//	waits with the ball for the runner
	private const int		ciModeRunnerHold	= 6;	//	pitcher's pickoff motion until the release
	private const int		ciModeRun			= 7;	//	walk or slow run to a point, no fielding

	private const float		cfBaseRange			= 1.5f;		//	standing on the base within this [m]
	private const float		cfTagRange			= 1.2f;		//	tag reach [m]
	private const float		cfMinCatchReach		= 1.0f;		//	catch reach at least [m]
	private const float		cfMinCatchDelay		= 0.25f;	//	no catch sooner after the play starts [s]
	private const float		cfFollowWaitTime	= 0.5f;		//	catching player waits this past the ball's time, then follows it [s]
	private const float		cfStopMotionTime	= 0.3f;		//	the stop motion ends the move at the latest after this [s]
	private const float		cfTagCastTime		= 0.3f;		//	tag cast motion at the latest [s]
	private const float		cfRunnerHoldTime	= 0.5f;		//	pickoff motion until the throw at the latest [s]
	private const float		cfThrowHeight		= 1.5f;		//	height of the ball when thrown and caught [m]
	private const float		cfThrowSpeed		= 30.0f;	//	throw speed when the tables give none [m/s]

	private int					m_Mode = ciModeIdle;
	private int					m_nGeneration = 0;			//	changes with every new order, so a report that re-orders the player is seen
	private AI_ACTION_STATUS	m_ActionStatus = AI_ACTION_STATUS.eAAS_WAIT;
	private AI_STATUS2			m_AIStatus2 = AI_STATUS2.eAS2_NONE;

	private Vector3				m_v3StartPos = Vector3.zero;
	private Vector3				m_v3TargetPos = Vector3.zero;
	private float				m_fMoveSpeedTime = 0.0f;
	private float				m_fRunSpeed = 0.0f;
	private float				m_fReactionTime = 0.0f;
	private float				m_fBallCatchTime = 0.0f;
	private float				m_fStateTime = 0.0f;		//	when the status was given
	private float				m_fMoveStartTime = 0.0f;
	private bool				m_bMoving = false;
	private bool				m_bArrivePending = false;
	private float				m_fArriveTime = 0.0f;

	private bool				m_bBallChaser = false;		//	may catch the hit ball
	private bool				m_bPrevBallPos = false;
	private Vector3				m_v3PrevBallPos = Vector3.zero;

	private bool				m_bHaveBall = false;
	private bool				m_bThrowDecided = false;
	private bool				m_bSearchCalled = false;
	private AIPlayer			m_TargetPlayer = null;		//	throw or tag target
	private bool				m_bReleased = false;
	private bool				m_bThrowMotionDone = false;
	private PLAYER_MOTION_TYPE	m_ThrowMotion = PLAYER_MOTION_TYPE.ePMT_NONE;
	private float				m_fActionStart = 0.0f;
	private BallPhysics3		m_ThrowBall = null;

	private bool				m_bReceiving = false;
	private float				m_fReceiveTime = 0.0f;		//	when the thrown ball arrives

	public AIDefender()
	{
	}

	public override int GetAIType()
	{
		return (int)GAME_AI_TYPE.eGAT_DEFENDER;
	}

	public override void InitializeAI()
	{
		m_nGeneration++;
		m_Mode = ciModeIdle;
		m_AIStatus2 = AI_STATUS2.eAS2_NONE;
		m_ActionStatus = AI_ACTION_STATUS.eAAS_WAIT;
		if(m_AIPlayer != null && m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
		{
			m_ActionStatus = AI_ACTION_STATUS.eAAS_PITCHER_WAIT;
		}

		m_fReactionTime = 0.0f;
		m_fBallCatchTime = 0.0f;
		m_bMoving = false;
		m_bArrivePending = false;
		m_bBallChaser = false;
		m_bPrevBallPos = false;
		m_bHaveBall = false;
		m_bThrowDecided = false;
		m_bSearchCalled = false;
		m_TargetPlayer = null;
		m_bReleased = false;
		m_bThrowMotionDone = false;
		m_ThrowBall = null;
		m_bReceiving = false;
	}

	//********************************* settings ***************************************

	public void SetMoveSpeedTime(float fTime)		{ m_fMoveSpeedTime = fTime; }
	public void SetReactionTime(float fTime)		{ m_fReactionTime = fTime; }
	public void SetBallCatchTime(float fTime)		{ m_fBallCatchTime = fTime; }
	public void SetStartPos(Vector3 v3Pos)			{ m_v3StartPos = v3Pos; }
	public void SetTargetPos(Vector3 v3Pos)			{ m_v3TargetPos = v3Pos; }
	public Vector3 GetTargetPos()					{ return m_v3TargetPos; }
	public AIPlayer GetTargetPlayer()				{ return m_TargetPlayer; }
	public AI_STATUS2 GetAIStatus2()				{ return m_AIStatus2; }
	public AI_ACTION_STATUS GetActionStatus()		{ return m_ActionStatus; }
	public void SetActionStatus(AI_ACTION_STATUS actionStatus)	{ m_ActionStatus = actionStatus; }

	public float CalcTargetDist()
	{
		return FlatDistance(m_AIPlayer.GetPosition(), m_v3TargetPos);
	}

	public bool IsTag()
	{
		return m_Mode == ciModeTag;
	}

	public bool IsTraceMove()
	{
		return m_bBallChaser && (m_Mode == ciModeMove || m_Mode == ciModeFollow);
	}

	/// <summary>
	/// Holding the ball, not yet let go (a throw still in its motion can be turned to another
	/// target).
	/// </summary>
	public bool IsPossibleThrow()
	{
		return HasBall() && !(m_Mode == ciModeThrow && m_bReleased);
	}

	/// <summary>
	/// Starts the play's order (SetTargetPos, SetReactionTime and SetMoveSpeedTime come first):
	/// after the reaction time the fielder runs to the target. The ball-trace statuses make him
	/// one who may catch the hit ball.
	/// </summary>
	public void ActiveAIStatus(AI_STATUS2 aiStatus)
	{
		m_AIStatus2 = aiStatus;
		m_bBallChaser = GameRule.IsBallTrace(aiStatus)
			|| aiStatus == AI_STATUS2.eAS2_GROUND_MIDDLE
			|| aiStatus == AI_STATUS2.eAS2_HUSTLE_TRACE
			|| aiStatus == AI_STATUS2.eAS2_HUSTLE_DEFENSE
			|| aiStatus == AI_STATUS2.eAS2_RELAY_TRACE;
		m_fStateTime = Time.time;
		m_bPrevBallPos = false;

		StartMove(m_v3TargetPos, m_fReactionTime);
	}

	//********************************* orders ***************************************

	public void InitMove(Vector3 v3TargetPos)
	{
		if(IsBusyWithBall())
		{
			return;
		}

		StartMove(v3TargetPos, 0.0f);
	}

	public void InitReposition(Vector3 v3Pos)
	{
		InitMove(v3Pos);
	}

	/// <summary>
	/// Walk or slow run to a point (dugout, mound) at the given time per 100 m.
	/// </summary>
	public void InitRun(Vector3 v3TargetPos, float fSpeedTime, AI_RUN_TYPE runType)
	{
		m_nGeneration++;
		m_Mode = ciModeRun;
		m_bArrivePending = false;
		m_v3TargetPos = new Vector3(v3TargetPos.x, 0.0f, v3TargetPos.z);
		m_fRunSpeed = SpeedFromTime(fSpeedTime);
		m_AIPlayer.LookAt(m_v3TargetPos, false);
	}

	public void InitStop()
	{
		m_bReceiving = false;

		if(m_Mode == ciModeMove || m_Mode == ciModeFollow || m_Mode == ciModeRun || m_Mode == ciModeRunThrow)
		{
			m_nGeneration++;
			m_Mode = ciModeIdle;
			m_bMoving = false;
			m_bArrivePending = false;
			m_ActionStatus = AI_ACTION_STATUS.eAAS_WAIT;
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
		}
	}

	/// <summary>
	/// Between plays: standing, no ball, no order.
	/// </summary>
	public void InitWait()
	{
		InitializeAI();
		m_ActionStatus = AI_ACTION_STATUS.eAAS_WAIT;
	}

	public void InitByHomeRunAI()
	{
		InitWait();
		m_AIPlayer.LookAt(Vector3.zero, false);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
	}

	//-- the fielders' stance as the pitch comes and after it.
	public void InitDefenseReady()
	{
		InitStance(PLAYER_MOTION_TYPE.ePMT_D_READY);
	}

	public void InitDefenseWait()
	{
		InitStance(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
	}

	private void InitStance(PLAYER_MOTION_TYPE motion)
	{
		if(IsBusyWithBall())
		{
			return;
		}

		m_nGeneration++;
		m_Mode = ciModeIdle;
		m_bArrivePending = false;
		m_ActionStatus = AI_ACTION_STATUS.eAAS_WAIT;
		m_AIPlayer.PlayAnimation(motion);
	}

	/// <summary>
	/// Throw to aiTarget (the caller gave this player the ball). A throw still in its motion is
	/// only turned to the new target.
	/// </summary>
	public void InitThrow(AIPlayer aiTarget)
	{
		if(aiTarget == null || aiTarget == m_AIPlayer)
		{
			return;
		}

		m_bHaveBall = true;
		m_bThrowDecided = true;

		if(m_Mode == ciModeThrow && !m_bReleased)
		{
			SetThrowTarget(aiTarget);
			m_AIPlayer.LookAt(aiTarget, false);
			return;
		}

		m_nGeneration++;
		m_Mode = ciModeThrow;
		m_bArrivePending = false;
		m_bReleased = false;
		m_bThrowMotionDone = false;
		m_fActionStart = Time.time;
		SetThrowTarget(aiTarget);

		m_ThrowMotion = m_AIPlayer.IsInFielder() ? PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1 : PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1;
		m_AIPlayer.LookAt(aiTarget, false);
		m_AIPlayer.PlayAnimation(m_ThrowMotion);

		// The throw commentary reads the ball holder's target.
		AIPlayerManager aiManager = GetManager();
		if(GlobalData.GetAttachedPlayer() == m_AIPlayer && aiManager.m_HDLSceneManager != null)
		{
			aiManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL, false, null);
		}
	}

	/// <summary>
	/// The user's throw order: taken while the ball is held and not let go.
	/// </summary>
	public bool InitThowByStick(AIPlayer aiTarget)
	{
		if(!IsPossibleThrow() || aiTarget == null || aiTarget == m_AIPlayer)
		{
			return false;
		}

		InitThrow(aiTarget);
		return true;
	}

	/// <summary>
	/// An infielder runs the ball to the base aiTarget covers: he throws once the coverer stands
	/// on it, or steps on it himself when he gets there first.
	/// </summary>
	public void InitRunThrowStart(AIPlayer aiTarget)
	{
		if(!IsPossibleThrow() || aiTarget == null)
		{
			return;
		}

		m_nGeneration++;
		m_bHaveBall = true;
		m_Mode = ciModeRunThrow;
		m_bArrivePending = false;
		m_TargetPlayer = aiTarget;
		m_bThrowDecided = true;
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
	}

	/// <summary>
	/// Pitcher's pickoff: turns to the base aiTarget covers and throws there.
	/// </summary>
	public void InitRunnerHold(Vector3 v3BasePos, AIPlayer aiTarget)
	{
		m_nGeneration++;
		m_Mode = ciModeRunnerHold;
		m_bArrivePending = false;
		m_bHaveBall = true;
		m_bThrowDecided = true;
		m_bReleased = false;
		m_bThrowMotionDone = true;
		m_ThrowMotion = PLAYER_MOTION_TYPE.ePMT_NONE;
		m_fActionStart = Time.time;
		SetThrowTarget(aiTarget);
		m_AIPlayer.LookAt(v3BasePos, false);

		// The broadcast camera follows the pickoff to the base: the scene's user-control wait ends
		// the play only on that camera (HDLSceneManager.IsUserControlTimeReset).
		AIPlayerManager aiManager = GetManager();
		if(aiManager.m_HDLSceneManager != null)
		{
			aiManager.m_HDLSceneManager.OnRunnerHoldActiveCamera(v3BasePos);
		}

		switch(aiTarget.GetBaseRole())
		{
		case AIBASE_PLAYER_ROLE.eABPR_1STBASE:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B);	break;
		case AIBASE_PLAYER_ROLE.eABPR_2STBASE:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B);	break;
		case AIBASE_PLAYER_ROLE.eABPR_3STBASE:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B);	break;
		}
	}

	public void OnThrowByRunnerHold()
	{
		if(m_Mode == ciModeRunnerHold && !m_bReleased)
		{
			Release();
		}
	}

	/// <summary>
	/// Waits with the ball for aiRunner and tags him if he comes within reach before he is on the
	/// base.
	/// </summary>
	public void InitTagCast(AIPlayer aiRunner)
	{
		m_nGeneration++;
		m_Mode = ciModeTag;
		m_bArrivePending = false;
		m_bHaveBall = true;
		m_bThrowDecided = true;
		m_TargetPlayer = aiRunner;
		m_fActionStart = Time.time;
		m_ActionStatus = AI_ACTION_STATUS.eAAS_TAG_CAST;

		if(m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER && m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_HOME)
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_CA);
		}
		else
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_CA);
		}
	}

	/// <summary>
	/// Thrower changed (or will change) the target to aiPlayer; a ball already in the air goes to
	/// the new target.
	/// </summary>
	public void SetTargetPlayer(AIPlayer aiPlayer)
	{
		if((m_Mode == ciModeThrow || m_Mode == ciModeRunnerHold) && !m_bReleased)
		{
			SetThrowTarget(aiPlayer);
			return;
		}

		if(m_bReleased && m_ThrowBall != null && aiPlayer != null && GlobalData.GetThrowBall2() == m_ThrowBall.gameObject)
		{
			aiPlayer.SetReceivePlayer(true, m_AIPlayer);
			if(aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_DEFENDER)
			{
				aiPlayer.SetReceivePlayer(m_AIPlayer);
				aiPlayer.OnPrepareRecieve(m_ThrowBall);
			}
		}

		m_TargetPlayer = aiPlayer;
	}

	/// <summary>
	/// throwPlayer is about to throw to this player.
	/// </summary>
	public void SetReceivePlayer(AIPlayer throwPlayer)
	{
		if(m_Mode == ciModeIdle && throwPlayer != null)
		{
			m_AIPlayer.LookAt(throwPlayer, false);
		}
	}

	/// <summary>
	/// The ball thrown to this player is in the air: it arrives when it has covered the way from
	/// where it is now to him at its speed along the ground.
	/// </summary>
	public void OnPrepareRecieve(BallPhysics3 ball)
	{
		Vector3 v3Start = ball.GetStartPos();
		Vector3 v3Land = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		float fLandTime = ball.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

		float fSpeed = 0.0f;
		if(fLandTime > 0.01f)
		{
			fSpeed = FlatDistance(v3Start, v3Land) / fLandTime;
		}
		if(fSpeed < 5.0f)
		{
			fSpeed = GetThrowBallSpeed();
		}

		float fDist = FlatDistance(ball.transform.position, GetReceivePoint(m_AIPlayer));

		m_bReceiving = true;
		m_fReceiveTime = Time.time + fDist / fSpeed;
	}

	/// <summary>
	/// The runner situation changed (batter play): a throw not yet let go, or a ball held, goes
	/// where the manager now decides.
	/// </summary>
	public void CheckAndReplaceThowPlayer()
	{
		if(!m_bHaveBall)
		{
			return;
		}

		if(m_Mode == ciModeThrow && !m_bReleased)
		{
			AIPlayer aiTarget = FindThrowTarget();
			if(aiTarget != null && aiTarget != m_AIPlayer && aiTarget != m_TargetPlayer)
			{
				InitThrow(aiTarget);
			}
			return;
		}

		if(m_Mode == ciModeIdle)
		{
			DecideThrow();
		}
	}

	/// <summary>
	/// Looks for a throw now (after a catch on the base or a tag): true when one was started.
	/// </summary>
	public bool SearchThrowPlayer()
	{
		m_bSearchCalled = true;

		if(!m_bHaveBall)
		{
			return false;
		}

		if(m_Mode == ciModeThrow && !m_bReleased)
		{
			return true;
		}

		if(m_Mode != ciModeIdle)
		{
			return false;
		}

		AIPlayer aiTarget = FindThrowTarget();
		if(aiTarget != null && aiTarget != m_AIPlayer)
		{
			InitThrow(aiTarget);
			return true;
		}

		return false;
	}

	/// <summary>
	/// A baseman on his base: with the ball, and a runner still coming, that is the force play
	/// (eAR_BASE_REACH); then the next throw.
	/// </summary>
	public void CheckBaseManReachAction()
	{
		if(!IsAtOwnBase())
		{
			return;
		}

		m_AIPlayer.SetBaseReach(true);

		if(!HasBall())
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_WAIT);
			return;
		}
		m_bHaveBall = true;

		AIPlayer aiRunner;
		if(GetManager().m_BaseRunnerManager.IsRunningPlayer(m_AIPlayer.GetBaseRole(), out aiRunner))
		{
			int nGeneration = m_nGeneration;
			m_bSearchCalled = false;
			m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_REACH);

			if(nGeneration != m_nGeneration || m_bSearchCalled || !m_bHaveBall)
			{
				return;
			}
		}

		DecideThrow();
	}

	public void ProcessPositionReach()
	{
		if(!m_bArrivePending)
		{
			return;
		}

		m_bArrivePending = false;
		m_ActionStatus = AI_ACTION_STATUS.eAAS_POSITION_REACH;

		if(IsAtOwnBase())
		{
			CheckBaseManReachAction();
		}
		else if(m_bHaveBall)
		{
			DecideThrow();
		}
	}

	public void InitThrowCalc()
	{
		if(m_bHaveBall && m_Mode == ciModeIdle)
		{
			DecideThrow();
		}
	}

	//-- motion chains from AIPlayer
	public void PCMotionThrow(PLAYER_MOTION_TYPE motion)
	{
		m_bThrowMotionDone = true;
		if(m_bReleased)
		{
			PlayThrowReturn(motion);
		}
	}

	public void PCMotionCatchAC(PLAYER_MOTION_TYPE motion)
	{
		switch(motion)
		{
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE);		break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);		break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE);		break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);		break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE);		break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_DE);	break;
		}
	}

	public void PCMotionCatchDE(PLAYER_MOTION_TYPE motion)
	{
		if(m_bHaveBall && m_Mode == ciModeIdle && !m_bThrowDecided)
		{
			DecideThrow();
		}
	}

	//********************************* frame ***************************************

	public override void UpdateWithMotion()
	{
		UpdateReceive();

		switch(m_Mode)
		{
		case ciModeMove:
			UpdateMove();
			break;

		case ciModeFollow:
			UpdateFollow();
			break;

		case ciModeThrow:
			if(!m_bReleased && Time.time - m_fActionStart >= GetThrowMotionTime())
			{
				Release();
			}
			break;

		case ciModeRunThrow:
			UpdateRunThrow();
			break;

		case ciModeTag:
			UpdateTag();
			break;

		case ciModeRunnerHold:
			if(Time.time - m_fActionStart >= cfRunnerHoldTime)
			{
				OnThrowByRunnerHold();
			}
			break;

		case ciModeRun:
			if(MoveStep(m_v3TargetPos, m_fRunSpeed))
			{
				m_Mode = ciModeIdle;
			}
			break;

		default:
			if(m_bArrivePending && Time.time - m_fArriveTime >= cfStopMotionTime)
			{
				m_AIPlayer.SetPosition(m_v3TargetPos);
				ProcessPositionReach();
			}
			else
			{
				UpdateChaserWait();
			}
			break;
		}

		CheckCatchHitBall();
	}

	private void StartMove(Vector3 v3TargetPos, float fReactionTime)
	{
		m_nGeneration++;
		m_Mode = ciModeMove;
		m_v3TargetPos = new Vector3(v3TargetPos.x, 0.0f, v3TargetPos.z);
		m_fMoveStartTime = Time.time + fReactionTime;
		m_bMoving = false;
		m_bArrivePending = false;
		m_ActionStatus = AI_ACTION_STATUS.eAAS_MOVE_WAIT;

		if(m_AIPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE && !IsAtOwnBase())
		{
			m_AIPlayer.SetBaseReach(false);
		}
	}

	private void UpdateMove()
	{
		if(Time.time < m_fMoveStartTime)
		{
			return;
		}

		if(!m_bMoving)
		{
			m_bMoving = true;
			m_AIPlayer.LookAt(m_v3TargetPos, false);
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
		}

		if(MoveStep(m_v3TargetPos, GetMoveSpeed()))
		{
			m_bMoving = false;
			m_Mode = ciModeIdle;
			m_bArrivePending = true;
			m_fArriveTime = Time.time;
			m_ActionStatus = AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION;
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
		}
	}

	/// <summary>
	/// The catching player who stands at his point without the ball goes after it once its time
	/// there is past.
	/// </summary>
	private void UpdateChaserWait()
	{
		if(!IsFollowingPlayer())
		{
			return;
		}

		if(Time.time >= m_fStateTime + m_fBallCatchTime + cfFollowWaitTime)
		{
			m_nGeneration++;
			m_Mode = ciModeFollow;
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
		}
	}

	private void UpdateFollow()
	{
		if(!IsFollowingPlayer())
		{
			m_Mode = ciModeIdle;
			return;
		}

		Vector3 v3BallPos = GlobalData.GetSMHitBall().transform.position;
		m_v3TargetPos = new Vector3(v3BallPos.x, 0.0f, v3BallPos.z);
		m_AIPlayer.LookAt(m_v3TargetPos, false);
		MoveStep(m_v3TargetPos, GetMoveSpeed());
	}

	private bool IsFollowingPlayer()
	{
		if(!m_bBallChaser || m_bHaveBall || GlobalData.GetSMHitBall() == null)
		{
			return false;
		}

		AIPlayerManager aiManager = GetManager();
		if(aiManager.GetCatchingPlayer() != m_AIPlayer)
		{
			return false;
		}

		AI_BALL_STATUS ballStatus = aiManager.GetAIBallStatus();
		return ballStatus != AI_BALL_STATUS.eABS_FOUL_STATUS && ballStatus != AI_BALL_STATUS.eABS_BUNT_OUT_STATUS;
	}

	/// <summary>
	/// A ball-trace fielder catches the hit ball when, after his reaction, it passes within his
	/// reach (on its way since the last frame) below his catch height.
	/// </summary>
	private void CheckCatchHitBall()
	{
		if(!m_bBallChaser || m_bHaveBall)
		{
			return;
		}

		GameObject hitBall = GlobalData.GetSMHitBall();
		if(hitBall == null)
		{
			m_bPrevBallPos = false;
			return;
		}

		AIPlayerManager aiManager = GetManager();
		AI_BALL_STATUS ballStatus = aiManager.GetAIBallStatus();
		if(ballStatus == AI_BALL_STATUS.eABS_FOUL_STATUS || ballStatus == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS || ballStatus == AI_BALL_STATUS.eABS_NONE)
		{
			return;
		}

		Vector3 v3BallPos = hitBall.transform.position;
		Vector3 v3PrevPos = m_bPrevBallPos ? m_v3PrevBallPos : v3BallPos;
		m_v3PrevBallPos = v3BallPos;
		m_bPrevBallPos = true;

		if(Time.time < m_fStateTime + Mathf.Max(m_fReactionTime, cfMinCatchDelay))
		{
			return;
		}

		// The point of the ball's way this frame nearest the player, on the ground plane.
		Vector3 v3PlayerPos = m_AIPlayer.GetPosition();
		Vector3 v3Seg = v3BallPos - v3PrevPos;
		Vector3 v3SegFlat = new Vector3(v3Seg.x, 0.0f, v3Seg.z);
		float fT = 0.0f;
		if(v3SegFlat.sqrMagnitude > 0.000001f)
		{
			Vector3 v3ToPlayer = new Vector3(v3PlayerPos.x - v3PrevPos.x, 0.0f, v3PlayerPos.z - v3PrevPos.z);
			fT = Mathf.Clamp01(Vector3.Dot(v3ToPlayer, v3SegFlat) / v3SegFlat.sqrMagnitude);
		}
		Vector3 v3Nearest = v3PrevPos + v3Seg * fT;

		float fReach = Mathf.Max(m_AIPlayer.GetCatchRange(), cfMinCatchReach);
		float fHeight = Mathf.Max(m_AIPlayer.GetJumpCatchHeight(), m_AIPlayer.GetHeight() + m_AIPlayer.m_fHeigthOverCatchRange);

		if(FlatDistance(v3Nearest, v3PlayerPos) <= fReach && v3Nearest.y - v3PlayerPos.y <= fHeight)
		{
			BallPhysics3 ball = GlobalData.GetBallPhysic();
			bool bFly = ball != null && !ball.IsImpacted();
			CatchHitBall(v3Nearest, bFly);
		}
	}

	private void CatchHitBall(Vector3 v3BallPos, bool bFly)
	{
		AIPlayerManager aiManager = GetManager();

		m_nGeneration++;
		m_Mode = ciModeIdle;
		m_bMoving = false;
		m_bArrivePending = false;
		m_bHaveBall = true;
		m_bThrowDecided = false;
		m_TargetPlayer = null;
		m_ActionStatus = (m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE) ? AI_ACTION_STATUS.eAAS_GM_ACTION : AI_ACTION_STATUS.eAAS_WAIT;
		m_AIPlayer.m_CatchPos = m_AIPlayer.GetPosition();
		m_AIPlayer.m_CatchBallPos = v3BallPos;

		aiManager.SetCatchingPlayer(m_AIPlayer);

		// Both read the hit ball, which the glove ball below takes away.
		m_AIPlayer.CatchHitBall();
		if(bFly)
		{
			m_AIPlayer.ReportJudge(AI_REPORT.eAR_FLY_CATCH);
		}

		GlobalData.SetAttachBall2Glove(m_AIPlayer, m_AIPlayer.IsLeftDepender());
		m_AIPlayer.LookAt(Vector3.zero, false);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC);

		if(IsAtOwnBase())
		{
			CheckBaseManReachAction();
		}
		else
		{
			DecideThrow();
		}
	}

	private void UpdateReceive()
	{
		if(!m_bReceiving || Time.time < m_fReceiveTime)
		{
			return;
		}

		m_bReceiving = false;
		m_AIPlayer.SetReceivePlayer(false, null);

		m_nGeneration++;
		int nGeneration = m_nGeneration;
		m_bHaveBall = true;
		m_bThrowDecided = false;
		m_TargetPlayer = null;
		GlobalData.SetAttachBall2Glove(m_AIPlayer, m_AIPlayer.IsLeftDepender());
		// The runners judge their next base from the catching player: the ball is his now.
		GetManager().SetCatchingPlayer(m_AIPlayer);

		if(!IsAtOwnBase())
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC);
			if(!IsBusyWithBall())
			{
				m_Mode = ciModeIdle;
				m_bArrivePending = false;
				DecideThrow();
			}
			return;
		}

		// Caught on the base: force play or tag-up appeal, then a tag or the next throw.
		m_Mode = ciModeIdle;
		m_bArrivePending = false;
		m_AIPlayer.SetBaseReach(true);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_AC);
		m_bSearchCalled = false;
		m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_CATCH);

		if(nGeneration != m_nGeneration || m_bSearchCalled || !m_bHaveBall)
		{
			return;
		}

		DecideThrow();
	}

	private void UpdateRunThrow()
	{
		AIPlayer aiTarget = m_TargetPlayer;
		if(aiTarget == null || !GameRule.IsBasePlayer(aiTarget.GetBaseRole()))
		{
			m_Mode = ciModeIdle;
			DecideThrow();
			return;
		}

		if(aiTarget.IsBaseReach())
		{
			InitThrow(aiTarget);
			return;
		}

		Vector3 v3BasePos = GetManager().GetBaseRolePos(aiTarget.GetBaseRole());
		if(MoveStep(v3BasePos, GetMoveSpeed()))
		{
			// There first: he takes the base over and makes the play himself.
			Vector3 v3Pos;
			m_Mode = ciModeIdle;
			if(GetManager().CheckAndChangeBaseMan(aiTarget, m_AIPlayer, out v3Pos))
			{
				CheckBaseManReachAction();
			}
			else
			{
				InitThrow(aiTarget);
			}
		}
	}

	private void UpdateTag()
	{
		if(m_ActionStatus == AI_ACTION_STATUS.eAAS_TAG_CAST && Time.time - m_fActionStart >= cfTagCastTime)
		{
			m_ActionStatus = AI_ACTION_STATUS.eAAS_TAG;
		}

		AIPlayer aiRunner = m_TargetPlayer;
		if(aiRunner == null || !aiRunner.IsBaseRunner() || aiRunner.IsBaseReach())
		{
			// Gone, or on the base before the tag: safe.
			EndTag();
			return;
		}

		AIBASE_PLAYER_ROLE baseRole = m_AIPlayer.GetBaseRole();
		if(GameRule.IsBasePlayer(baseRole) && GetManager().ConverterTargetBase(aiRunner.m_CurrRunningState) != baseRole)
		{
			// He turned away from this base.
			EndTag();
			return;
		}

		if(FlatDistance(aiRunner.GetPosition(), m_AIPlayer.GetPosition()) <= cfTagRange)
		{
			int nGeneration = m_nGeneration;
			aiRunner.SetTag(true);
			m_AIPlayer.ReportJudge(AI_REPORT.eAR_RUNNER_TAG);
			aiRunner.SetTag(false);

			if(nGeneration == m_nGeneration)
			{
				EndTag();
			}
		}
	}

	private void EndTag()
	{
		m_nGeneration++;
		m_Mode = ciModeIdle;
		m_ActionStatus = AI_ACTION_STATUS.eAAS_WAIT;
		m_TargetPlayer = null;
		DecideThrow();
	}

	/// <summary>
	/// Lets the ball go: a throw ball from shoulder height toward the target's catching point at
	/// the thrower's throw power; the target is told it is coming.
	/// </summary>
	private void Release()
	{
		AIPlayer aiTarget = m_TargetPlayer;
		m_bReleased = true;
		m_bHaveBall = false;

		AIPlayer attached = GlobalData.GetAttachedPlayer();
		if(attached == null || attached == m_AIPlayer)
		{
			GlobalData.DestroyAttachBall();
		}

		if(aiTarget == null)
		{
			m_Mode = ciModeIdle;
			return;
		}

		Vector3 v3Start = m_AIPlayer.GetPosition() + Vector3.up * cfThrowHeight;
		Vector3 v3End = GetReceivePoint(aiTarget) + Vector3.up * cfThrowHeight;
		Vector3 v3Dir = v3End - v3Start;
		v3Dir.y = 0.0f;
		if(v3Dir.sqrMagnitude < 0.0001f)
		{
			v3Dir = m_AIPlayer.GetGameObject().transform.forward;
			v3Dir.y = 0.0f;
		}

		float fPower = m_AIPlayer.GetThrowPower();
		if(fPower <= 0.0f)
		{
			fPower = GetThrowBallSpeed() * PhysicsUtil.cfBallMass;
		}
		float fAngle = PhysicsUtil.CalcThrowAngle(v3Start, v3End, fPower, PhysicsUtil.cfBallMass);

		GlobalData.DestroyThrowBall2();
		Transform throwBall = GlobalData.MakeThrowBall();
		GlobalData.SetThrowBall2(throwBall.gameObject);

		BallPhysics3 ball = throwBall.GetComponent<BallPhysics3>();
		ball.Initialize();
		ball.SetRotation(Quaternion.LookRotation(v3Dir.normalized));
		ball.SetLHDegree(fAngle);
		ball.SetMass(PhysicsUtil.cfBallMass);
		ball.SetStartPos(v3Start);
		ball.AddForce(fPower, true);
		m_ThrowBall = ball;

		if(aiTarget.GetAIType() == GAME_AI_TYPE.eGAT_DEFENDER)
		{
			aiTarget.OnPrepareRecieve(ball);
		}

		if(m_bThrowMotionDone)
		{
			PlayThrowReturn(m_ThrowMotion);
		}

		m_nGeneration++;
		m_Mode = ciModeIdle;
		m_AIPlayer.ReturnBase();
	}

	private void PlayThrowReturn(PLAYER_MOTION_TYPE motion)
	{
		switch(motion)
		{
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1_RETURN);		break;
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1_RETURN);	break;
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2_RETURN);	break;
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3:	m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3_RETURN);	break;
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1_RETURN);		break;
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN);		break;
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3:		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN);		break;
		}
	}

	/// <summary>
	/// With the ball and nothing else to do: throw where the play goes, else carry the ball to
	/// the own base, else hold it.
	/// </summary>
	private void DecideThrow()
	{
		if(!m_bHaveBall || IsBusyWithBall())
		{
			return;
		}

		m_Mode = ciModeIdle;
		m_bThrowDecided = true;

		AIPlayer aiTarget = FindThrowTarget();
		if(aiTarget != null && aiTarget != m_AIPlayer)
		{
			InitThrow(aiTarget);
			return;
		}

		if(GameRule.IsBasePlayer(m_AIPlayer.GetBaseRole()) && !IsAtOwnBase())
		{
			StartMove(GetManager().GetBaseRolePos(m_AIPlayer.GetBaseRole()), 0.0f);
		}
	}

	/// <summary>
	/// Batter play: the defence is the AI's, the manager picks the throw. Pitcher play: the
	/// defence is the user's, the throw goes where he asked (ActiveThrow / SetToThrowThrow).
	/// </summary>
	private AIPlayer FindThrowTarget()
	{
		AIPlayerManager aiManager = GetManager();
		if(aiManager == null || aiManager.m_HDLSceneManager == null || aiManager.m_HDLSceneManager.GetOutCount() >= 3)
		{
			return null;
		}

		if(aiManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			AIPlayer aiToThrow = aiManager.GetToThrowPlayer();
			if(aiToThrow != null)
			{
				aiManager.ClearToThrowPlayer();
			}
			return aiToThrow;
		}

		// An outfielder with no relay man: CalcDefPosition2Throw would fall back on the missing
		// relay man, so the play is looked up directly and, with runners still going, the ball
		// goes back to the second-base cover.
		if(!m_AIPlayer.IsInFielder() && aiManager.GetDefRelayMan() == null)
		{
			AIPlayer aiTarget = aiManager.CalcEmptyBase(m_AIPlayer);
			if(aiTarget == null && aiManager.m_BaseRunnerManager.IsRunningPlayer())
			{
				aiTarget = aiManager.GetBasePlayer(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			}
			return aiTarget;
		}

		AIPlayer aiThrowTarget;
		if(aiManager.CalcDefPosition2Throw(m_AIPlayer, out aiThrowTarget))
		{
			return aiThrowTarget;
		}
		return null;
	}

	private void SetThrowTarget(AIPlayer aiTarget)
	{
		if(m_TargetPlayer != null && m_TargetPlayer != aiTarget)
		{
			m_TargetPlayer.SetReceivePlayer(false, null);
		}

		m_TargetPlayer = aiTarget;
		if(aiTarget == null)
		{
			return;
		}

		aiTarget.SetReceivePlayer(true, m_AIPlayer);
		if(aiTarget.GetAIType() == GAME_AI_TYPE.eGAT_DEFENDER)
		{
			aiTarget.SetReceivePlayer(m_AIPlayer);
		}
	}

	//********************************* helpers ***************************************

	/// <summary>
	/// The ball is this player's: caught or received here, or put in his glove by the play
	/// (GlobalData's attached ball, e.g. the catcher's on a steal).
	/// </summary>
	private bool HasBall()
	{
		return m_bHaveBall || GlobalData.GetAttachedPlayer() == m_AIPlayer;
	}

	private bool IsBusyWithBall()
	{
		return (m_Mode == ciModeThrow && !m_bReleased)
			|| (m_Mode == ciModeRunnerHold && !m_bReleased)
			|| m_Mode == ciModeTag
			|| m_Mode == ciModeRunThrow;
	}

	private bool IsAtOwnBase()
	{
		AIBASE_PLAYER_ROLE baseRole = m_AIPlayer.GetBaseRole();
		if(!GameRule.IsBasePlayer(baseRole))
		{
			return false;
		}

		return FlatDistance(m_AIPlayer.GetPosition(), GetManager().GetBaseRolePos(baseRole)) <= cfBaseRange;
	}

	/// <summary>
	/// Where a throw to aiPlayer is caught: his base when he covers one, else where he stands.
	/// </summary>
	private Vector3 GetReceivePoint(AIPlayer aiPlayer)
	{
		AIBASE_PLAYER_ROLE baseRole = aiPlayer.GetBaseRole();
		if(GameRule.IsBasePlayer(baseRole))
		{
			return GetManager().GetBaseRolePos(baseRole);
		}
		return aiPlayer.GetPosition();
	}

	private float GetMoveSpeed()
	{
		float fTime = m_fMoveSpeedTime > 0.0f ? m_fMoveSpeedTime : m_AIPlayer.GetMoveSpeedTime();
		return SpeedFromTime(fTime);
	}

	private float GetThrowMotionTime()
	{
		return GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
	}

	/// <summary>
	/// The throw speed the AI judges its plays with (table value in km/h), in m/s.
	/// </summary>
	private float GetThrowBallSpeed()
	{
		float fSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED) / 3600.0f * 1000.0f;
		if(fSpeed <= 0.0f)
		{
			fSpeed = cfThrowSpeed;
		}
		return fSpeed;
	}
}

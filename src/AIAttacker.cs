using UnityEngine;

/// <summary>
/// AI of the batter and the runners (AIPlayer roles eAPR_HITTER, eAPR_1ST..3ST_RUNNER, and the
/// same players once out or home walking to the dugout). AIPlayer starts each run with the target
/// base position and the base-running time per 100 m; AIPlayer.m_CurrRunningState names the base
/// the run is for. On reaching a base the runner stands there (SetBaseReach), reports
/// eAR_BASE_RUN to the AIPlayerManager (scoring, steals, tag-ups, two runners on one base) and,
/// when the manager allows it (IsPossibleNextBaseRun), runs on to the next base. A fly lead goes
/// part of the way and waits: when the ball lands the runner goes on, when it is caught the
/// runner manager sends him back (tag-up). A runner off his base is always running somewhere, so
/// every play ends.
/// </summary>
public class AIAttacker : GameAI
{
	private const int		ciModeIdle			= 0;
	private const int		ciModeRun			= 1;	//	to a base
	private const int		ciModeFlyLead		= 2;	//	part of the way, waiting on the fly ball
	private const int		ciModeWalkOff		= 3;	//	out, home in, inning change: to a point and stop

	private const float		cfFlyLeadRatio		= 0.5f;	//	share of the way to the next base taken on a fly lead
	private const float		cfHomeInTimeRatio	= 2.0f;	//	home-in walk: the base-running time times this

	private int					m_Mode = ciModeIdle;
	private int					m_nGeneration = 0;		//	changes with every new order, so a report that re-orders the player is seen
	private Vector3				m_v3TargetPos = Vector3.zero;
	private float				m_fSpeed = 0.0f;
	private RUNNER_CASE_TYPE	m_RunCase = RUNNER_CASE_TYPE.eRCT_NORMAL;
	private bool				m_bFlyLead = false;
	private bool				m_bBaseReturn = false;
	private bool				m_bNextBaseRun = false;
	private bool				m_bNextBaseTurn = false;

	public AIAttacker()
	{
	}

	public override int GetAIType()
	{
		return (int)GAME_AI_TYPE.eGAT_ATTACKER;
	}

	public override void InitializeAI()
	{
		m_nGeneration++;
		m_Mode = ciModeIdle;
		m_fSpeed = 0.0f;
		m_RunCase = RUNNER_CASE_TYPE.eRCT_NORMAL;
		m_bFlyLead = false;
		m_bBaseReturn = false;
		m_bNextBaseRun = false;
		m_bNextBaseTurn = false;
	}

	/// <summary>
	/// A runner on his base takes his lead-off stance (the lead is in the motion; he stays on the
	/// base).
	/// </summary>
	public void InitLead()
	{
		m_Mode = ciModeIdle;
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD);
	}

	public void InitAready()
	{
		InitializeAI();
	}

	//-- home-run trot: the scene plays it as two motions (HDLHitScene chains them).
	public void InitAHomeRun()
	{
		InitializeAI();
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN);
	}

	public void InitAHomeRun1()
	{
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1);
	}

	public void InitRun(Vector3 v3TargetPos, float fSpeedTime, AI_RUN_TYPE runType)
	{
		StartRun(v3TargetPos, fSpeedTime);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
	}

	public void InitCastRun(Vector3 v3TargetPos, float fSpeedTime)
	{
		StartRun(v3TargetPos, fSpeedTime);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
	}

	public void InitStealRun(Vector3 v3TargetPos, float fSpeedTime, AI_BASE_RUNNING baseRunning)
	{
		StartRun(v3TargetPos, fSpeedTime);
		m_RunCase = RUNNER_CASE_TYPE.eRCT_STEAL;
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
	}

	/// <summary>
	/// A runner between bases turns round (prevMotionType is the turn motion) and runs to the new
	/// target.
	/// </summary>
	public void InitTurnAI(Vector3 v3TargetPos, float fSpeedTime, PLAYER_MOTION_TYPE prevMotionType)
	{
		StartRun(v3TargetPos, fSpeedTime);
		m_bNextBaseTurn = true;

		if(prevMotionType != PLAYER_MOTION_TYPE.ePMT_NONE)
		{
			m_AIPlayer.PlayAnimation(prevMotionType);
		}
	}

	//-- walking off: out to the dugout, inning change, home in.
	public void InitOutRun(Vector3 v3TargetPos, float fSpeedTime, AI_RUN_TYPE runType)
	{
		StartWalkOff(v3TargetPos, fSpeedTime);
	}

	public void InitSlowRun(Vector3 v3TargetPos, float fSpeedTime, AI_RUN_TYPE runType)
	{
		StartWalkOff(v3TargetPos, fSpeedTime);
	}

	public void InitHomeIn(Vector3 v3Pos)
	{
		StartWalkOff(v3Pos, m_AIPlayer.GetBaseRunningSpeedTime() * cfHomeInTimeRatio);
	}

	/// <summary>
	/// On a fly ball with fewer than two out a runner goes part of the way toward v3TargetPos; the
	/// runner on third stays to tag up.
	/// </summary>
	public bool CheckFlyLead(Vector3 v3TargetPos)
	{
		if(m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
		{
			return false;
		}

		AIPlayerManager aiManager = GetManager();
		if(aiManager != null && aiManager.m_HDLSceneManager != null && aiManager.m_HDLSceneManager.GetOutCount() >= 2)
		{
			return false;
		}

		return FlatDistance(m_AIPlayer.GetPosition(), v3TargetPos) > 1.0f;
	}

	/// <summary>
	/// Fly lead toward v3TargetPos, the next base: m_CurrRunningState already names that base.
	/// </summary>
	public void InitFlyLeadAI(Vector3 v3TargetPos)
	{
		Vector3 v3Pos = m_AIPlayer.GetPosition();
		Vector3 v3LeadPos = v3Pos + (v3TargetPos - v3Pos) * cfFlyLeadRatio;

		StartRun(v3LeadPos, m_AIPlayer.GetBaseRunningSpeedTime());
		m_Mode = ciModeFlyLead;
		m_bFlyLead = true;
		m_bNextBaseRun = false;
		m_AIPlayer.SetBaseReach(false);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
	}

	public void InitCastFlyLead(Vector3 v3TargetPos)
	{
		InitFlyLeadAI(v3TargetPos);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
	}

	public RUNNER_CASE_TYPE GetRunCaseType()
	{
		return m_RunCase;
	}

	public bool IsFlyLead()
	{
		return m_bFlyLead;
	}

	public bool IsBaseReturn()
	{
		return m_bBaseReturn;
	}

	public bool IsNextBaseRun()
	{
		return m_bNextBaseRun;
	}

	public bool IsNextBaseTurn()
	{
		return m_bNextBaseTurn;
	}

	public override void OnMotionCompelete(PLAYER_MOTION_TYPE motion)
	{
		switch(motion)
		{
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST:
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L:
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R:
			if(m_Mode == ciModeRun || m_Mode == ciModeFlyLead)
			{
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
			}
			break;
		}
	}

	public override void UpdateWithMotion()
	{
		switch(m_Mode)
		{
		case ciModeRun:
			if(MoveStep(m_v3TargetPos, m_fSpeed))
			{
				OnReachBase();
			}
			break;

		case ciModeFlyLead:
			UpdateFlyLead();
			break;

		case ciModeWalkOff:
			if(MoveStep(m_v3TargetPos, m_fSpeed))
			{
				m_Mode = ciModeIdle;
			}
			break;

		default:
			// A runner of the play off his base always heads for the base of his running state.
			if(!m_AIPlayer.IsBaseReach() && m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_NONE && IsInPlay())
			{
				StartRun(GetManager().GetBaseRunningTargetPos(m_AIPlayer.m_CurrRunningState), m_AIPlayer.GetBaseRunningSpeedTime());
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
			}
			break;
		}
	}

	/// <summary>
	/// True while the player holds the batter's or a runner's place in the runner manager (not
	/// once he is out or home).
	/// </summary>
	private bool IsInPlay()
	{
		AIPlayerManager aiManager = GetManager();
		if(aiManager == null || aiManager.m_BaseRunnerManager == null)
		{
			return false;
		}

		// Another role gives slot -1, which holds nobody.
		return aiManager.m_BaseRunnerManager.GetPlayer(AIBaseRunnerManager.SlotOfRole(m_AIPlayer.GetAIRole())) == m_AIPlayer;
	}

	private void StartRun(Vector3 v3TargetPos, float fSpeedTime)
	{
		m_nGeneration++;
		m_Mode = ciModeRun;
		m_v3TargetPos = new Vector3(v3TargetPos.x, 0.0f, v3TargetPos.z);
		m_fSpeed = SpeedFromTime(fSpeedTime);
		m_RunCase = RUNNER_CASE_TYPE.eRCT_NORMAL;
		m_bFlyLead = false;
		m_bNextBaseTurn = false;
		m_bBaseReturn = IsBackRunning(m_AIPlayer.m_CurrRunningState);
		m_bNextBaseRun = !m_bBaseReturn;
		m_AIPlayer.LookAt(m_v3TargetPos, false);
	}

	private void StartWalkOff(Vector3 v3TargetPos, float fSpeedTime)
	{
		m_nGeneration++;
		m_Mode = ciModeWalkOff;
		m_v3TargetPos = new Vector3(v3TargetPos.x, 0.0f, v3TargetPos.z);
		m_fSpeed = SpeedFromTime(fSpeedTime);
		m_bFlyLead = false;
		m_bBaseReturn = false;
		m_bNextBaseRun = false;
		m_bNextBaseTurn = false;
		m_AIPlayer.LookAt(m_v3TargetPos, false);
	}

	private static bool IsBackRunning(AI_BASE_RUNNING baseRunning)
	{
		return baseRunning == AI_BASE_RUNNING.eABR_BACK_TO_1B
			|| baseRunning == AI_BASE_RUNNING.eABR_BACK_TO_2B
			|| baseRunning == AI_BASE_RUNNING.eABR_BACK_TO_3B;
	}

	/// <summary>
	/// Waits at the lead point: a ball that landed sends him on to the base of his running state; a
	/// ball that is gone without landing (caught, out of play) sends him back. A catch normally
	/// turns him round first (AIBaseRunnerManager.SetBoundenReturnRunner).
	/// </summary>
	private void UpdateFlyLead()
	{
		MoveStep(m_v3TargetPos, m_fSpeed);

		AIPlayerManager aiManager = GetManager();
		BallPhysics3 ball = GlobalData.GetBallPhysic();

		if(ball != null && ball.IsImpacted())
		{
			StartRun(aiManager.GetBaseRunningTargetPos(m_AIPlayer.m_CurrRunningState), m_AIPlayer.GetBaseRunningSpeedTime());
			return;
		}

		if(ball == null)
		{
			AI_BASE_RUNNING backBase = Utility.ConvertBackBase(m_AIPlayer.m_CurrRunningState);
			if(backBase != AI_BASE_RUNNING.eABR_NONE)
			{
				m_AIPlayer.ActiveBaseTurnRunAI(backBase);
			}
			else
			{
				StartRun(aiManager.GetBaseRunningTargetPos(m_AIPlayer.m_CurrRunningState), m_AIPlayer.GetBaseRunningSpeedTime());
			}
		}
	}

	/// <summary>
	/// Standing on the base: report it, then owe a tag-up return, or take the next base when the
	/// manager allows it (the user's run order in batter play, the runner's own judgment in
	/// pitcher play).
	/// </summary>
	private void OnReachBase()
	{
		int nGeneration = m_nGeneration;

		m_Mode = ciModeIdle;
		m_bFlyLead = false;
		m_bBaseReturn = false;
		m_bNextBaseRun = false;
		m_bNextBaseTurn = false;
		m_AIPlayer.SetBaseReach(true);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);

		m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_RUN);

		// The report may have scored him or put him out, which gives him a new order.
		if(nGeneration != m_nGeneration || !m_AIPlayer.IsBaseRunner())
		{
			return;
		}

		if(m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
		{
			return;
		}

		TryNextRun();
	}

	private void TryNextRun()
	{
		AIPlayerManager aiManager = GetManager();
		if(aiManager == null || aiManager.m_HDLSceneManager == null)
		{
			return;
		}

		HDLSceneManager sceneManager = aiManager.m_HDLSceneManager;
		if(sceneManager.GetOutCount() >= 3)
		{
			return;
		}

		// A runner who left early on a caught fly must go back first.
		if(m_AIPlayer.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE && m_AIPlayer.m_BoundenReturn != m_AIPlayer.m_CurrRunningState)
		{
			m_AIPlayer.ActiveBaseTurnRunAI(m_AIPlayer.m_BoundenReturn);
			return;
		}

		AI_BALL_STATUS ballStatus = aiManager.GetAIBallStatus();
		if(ballStatus == AI_BALL_STATUS.eABS_FOUL_STATUS || ballStatus == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS || ballStatus == AI_BALL_STATUS.eABS_NONE)
		{
			return;
		}

		if(sceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			if(ballStatus != AI_BALL_STATUS.eABS_GROUND_STATUS && ballStatus != AI_BALL_STATUS.eABS_FLY_STATUS && ballStatus != AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
			{
				return;
			}

			if(aiManager.GetBallCatchPlayer() == null)
			{
				return;
			}
		}

		AI_BASE_RUNNING nextBase;
		if(aiManager.IsPossibleNextBaseRun(m_AIPlayer, aiManager.GetBallCatchPlayer(), out nextBase))
		{
			m_AIPlayer.SetRunNextBase(false);

			// Leaving the base after a caught fly is a tag-up.
			if(aiManager.m_BattingInfo != null && aiManager.m_BattingInfo.m_FlyCatch)
			{
				m_AIPlayer.m_bReTouch = true;
			}

			m_AIPlayer.ActiveBaseTurnRunAI(nextBase);
		}
	}
}

using UnityEngine;

/// <summary>
/// The four umpires, owned by AIPlayerManager (m_JudgeManager): the home-plate umpire behind the
/// catcher and one umpire at each base, placed from the scene's base positions. The manager's
/// calls give their signals: JudgeOut / JudgeSafe at a base, the home-plate umpire's strike and
/// ball calls, the same motion for all of them between plays. From the hit on they watch the ball.
/// Indexed by JUDGE_TYPE.
/// </summary>
public class JudgeMananager
{
	private const float		cfHomeJudgeBack		= 3.0f;		//	home-plate umpire behind the plate [m]
	private const float		cfBaseJudgeOut		= 3.0f;		//	first/third-base umpire past the bag along the line [m]
	private const float		cfBaseJudgeFoul		= 2.0f;		//	and into foul ground [m]
	private const float		cfSecondJudgeBack	= 4.0f;		//	second-base umpire behind the bag [m]
	private const float		cfSecondJudgeSide	= 2.0f;		//	and toward first base [m]

	private AIPlayerManager	m_AIManager;
	private AIPlayer[]		m_JudgePlayer = new AIPlayer[(int)JUDGE_TYPE.eJT_MAX];
	private bool			m_bWatchBall = false;

	public JudgeMananager()
	{
	}

	public void Initialize(AIPlayerManager aiManager)
	{
		m_AIManager = aiManager;

		for(JUDGE_TYPE judge = JUDGE_TYPE.eJT_HOME; judge < JUDGE_TYPE.eJT_MAX; judge++)
		{
			AIPlayer judgePlayer = GameRule.CreateJudgePlayer(ConvertRole(judge));
			judgePlayer.SetAIManager(aiManager);
			m_JudgePlayer[(int)judge] = judgePlayer;
		}

		ResetPosition();
	}

	public AIPlayer GetJudgePlayer(AIPLAYER_ROLE judgeRole)
	{
		JUDGE_TYPE judge = ConvertJudge(judgeRole);
		if(judge == JUDGE_TYPE.eJT_MAX)
		{
			return null;
		}

		return m_JudgePlayer[(int)judge];
	}

	/// <summary>
	/// Back to the places of a new turn, facing the play, no longer watching the ball.
	/// </summary>
	public void ResetPosition()
	{
		m_bWatchBall = false;

		for(JUDGE_TYPE judge = JUDGE_TYPE.eJT_HOME; judge < JUDGE_TYPE.eJT_MAX; judge++)
		{
			PlaceJudge(judge);
		}
	}

	public void RepositionHomeJudge()
	{
		PlaceJudge(JUDGE_TYPE.eJT_HOME);
	}

	public void OnHit()
	{
		m_bWatchBall = true;
	}

	/// <summary>
	/// The umpires turn with the ball in play (hit, thrown or held).
	/// </summary>
	public void Update()
	{
		if(!m_bWatchBall)
		{
			return;
		}

		GameObject ball = GlobalData.GetSMHitBall();
		if(ball == null)
		{
			ball = GlobalData.GetThrowBall2();
		}
		if(ball == null)
		{
			ball = GlobalData.GetAttachBall();
		}
		if(ball == null)
		{
			return;
		}

		Vector3 v3BallPos = ball.transform.position;
		foreach(AIPlayer judgePlayer in m_JudgePlayer)
		{
			if(judgePlayer != null && judgePlayer.GetGameObject() != null)
			{
				judgePlayer.LookAt(v3BallPos, false);
			}
		}
	}

	public void JudgeOut(AIPLAYER_ROLE judgeRole, AIPlayer aiRunner)
	{
		AIPlayer judgePlayer = GetJudgePlayer(judgeRole);
		if(judgePlayer == null)
		{
			return;
		}

		if(aiRunner != null && aiRunner.GetGameObject() != null)
		{
			judgePlayer.LookAt(aiRunner, false);
		}
		judgePlayer.PlayAnimation(UnityEngine.Random.Range(0, 2) == 0 ? PLAYER_MOTION_TYPE.ePMT_J_OUT1 : PLAYER_MOTION_TYPE.ePMT_J_OUT2);
	}

	public void JudgeSafe(AIPLAYER_ROLE judgeRole)
	{
		AIPlayer judgePlayer = GetJudgePlayer(judgeRole);
		if(judgePlayer == null)
		{
			return;
		}

		judgePlayer.PlayAnimation(UnityEngine.Random.Range(0, 2) == 0 ? PLAYER_MOTION_TYPE.ePMT_J_SAFE1 : PLAYER_MOTION_TYPE.ePMT_J_SAFE2);
	}

	public void HomeJudgeMotion(PLAYER_MOTION_TYPE motion)
	{
		m_JudgePlayer[(int)JUDGE_TYPE.eJT_HOME].PlayAnimation(motion);
	}

	public void JudgeMotionforAll(PLAYER_MOTION_TYPE motion)
	{
		foreach(AIPlayer judgePlayer in m_JudgePlayer)
		{
			judgePlayer.PlayAnimation(motion);
		}
	}

	public void JudgeMotionforBase(PLAYER_MOTION_TYPE motion)
	{
		for(JUDGE_TYPE judge = JUDGE_TYPE.eJT_1ST_BASE; judge < JUDGE_TYPE.eJT_MAX; judge++)
		{
			m_JudgePlayer[(int)judge].PlayAnimation(motion);
		}
	}

	public void ApplyShadow(SHADOW_OPTION shOption)
	{
		foreach(AIPlayer judgePlayer in m_JudgePlayer)
		{
			if(shOption == SHADOW_OPTION.eSHO_NONE)
			{
				judgePlayer.DisableShadow();
			}
			else
			{
				judgePlayer.ApplyPJShadow();
			}
		}
	}

	public void ApplyPJShadow()
	{
		foreach(AIPlayer judgePlayer in m_JudgePlayer)
		{
			judgePlayer.ApplyPJShadow();
		}
	}

	/// <summary>
	/// The home-plate umpire stands behind the plate facing the mound; the base umpires stand past
	/// their bags in foul ground (second: behind the bag) facing home.
	/// </summary>
	private void PlaceJudge(JUDGE_TYPE judge)
	{
		AIPlayer judgePlayer = m_JudgePlayer[(int)judge];
		if(judgePlayer == null || judgePlayer.GetGameObject() == null)
		{
			return;
		}

		Vector3 v3Home = m_AIManager.GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_HOME);
		Vector3 v3Pos = v3Home;

		switch(judge)
		{
		case JUDGE_TYPE.eJT_HOME:
			v3Pos = v3Home + new Vector3(0.0f, 0.0f, -cfHomeJudgeBack);
			judgePlayer.SetPosition(v3Pos);
			judgePlayer.LookAt(v3Pos + Vector3.forward, false);
			return;

		case JUDGE_TYPE.eJT_1ST_BASE:
			v3Pos = BesideBase(m_AIManager.GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_1STBASE), v3Home);
			break;

		case JUDGE_TYPE.eJT_3ST_BASE:
			v3Pos = BesideBase(m_AIManager.GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_3STBASE), v3Home);
			break;

		case JUDGE_TYPE.eJT_2ST_BASE:
		{
			Vector3 v3Second = m_AIManager.GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			Vector3 v3First = m_AIManager.GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
			Vector3 v3Back = Flat(v3Second - v3Home).normalized;
			Vector3 v3Side = Flat(v3First - v3Second).normalized;
			v3Pos = v3Second + v3Back * cfSecondJudgeBack + v3Side * cfSecondJudgeSide;
			break;
		}
		}

		judgePlayer.SetPosition(v3Pos);
		judgePlayer.LookAt(v3Home, false);
	}

	/// <summary>
	/// Past the bag along the line from home, then out into foul ground.
	/// </summary>
	private static Vector3 BesideBase(Vector3 v3Base, Vector3 v3Home)
	{
		Vector3 v3Line = Flat(v3Base - v3Home).normalized;
		Vector3 v3Foul = new Vector3(v3Line.z, 0.0f, -v3Line.x);
		if(Vector3.Dot(v3Foul, new Vector3(v3Line.x, 0.0f, 0.0f)) < 0.0f)
		{
			v3Foul = -v3Foul;
		}

		return v3Base + v3Line * cfBaseJudgeOut + v3Foul * cfBaseJudgeFoul;
	}

	private static Vector3 Flat(Vector3 v3)
	{
		return new Vector3(v3.x, 0.0f, v3.z);
	}

	private static AIPLAYER_ROLE ConvertRole(JUDGE_TYPE judge)
	{
		switch(judge)
		{
		case JUDGE_TYPE.eJT_1ST_BASE:	return AIPLAYER_ROLE.eAPR_JUDGE_1ST;
		case JUDGE_TYPE.eJT_2ST_BASE:	return AIPLAYER_ROLE.eAPR_JUDGE_2ST;
		case JUDGE_TYPE.eJT_3ST_BASE:	return AIPLAYER_ROLE.eAPR_JUDGE_3ST;
		}
		return AIPLAYER_ROLE.eAPR_JUDGE_HOME;
	}

	private static JUDGE_TYPE ConvertJudge(AIPLAYER_ROLE judgeRole)
	{
		switch(judgeRole)
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:	return JUDGE_TYPE.eJT_HOME;
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:	return JUDGE_TYPE.eJT_1ST_BASE;
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:	return JUDGE_TYPE.eJT_2ST_BASE;
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:	return JUDGE_TYPE.eJT_3ST_BASE;
		}
		return JUDGE_TYPE.eJT_MAX;
	}
}

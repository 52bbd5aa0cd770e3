using UnityEngine;

/// <summary>
/// Base of the per-player AIs that AIPlayer drives (AIPlayer.m_GameAI): AIDefender for the
/// fielders and AIAttacker for the batter and the runners. AIPlayer builds one, hands it the
/// player (SetAIPlayer), resets it (InitializeAI), calls UpdateWithMotion every fixed frame and
/// passes on finished motions (OnMotionCompelete, attackers only: defender motions are chained in
/// AIPlayer itself). GetAIType is read back as a GAME_AI_TYPE.
/// Positions are on the field plane: home plate at the origin, y up; a speed time is the seconds a
/// player needs for 100 m (AIPlayer.CalcReachTime), so the speed is 100 / time metres a second.
/// </summary>
public class GameAI
{
	protected AIPlayer m_AIPlayer;

	public GameAI()
	{
	}

	public void SetAIPlayer(AIPlayer aiPlayer)
	{
		m_AIPlayer = aiPlayer;
	}

	public virtual int GetAIType()
	{
		return (int)GAME_AI_TYPE.eGAT_NONE;
	}

	public virtual void InitializeAI()
	{
	}

	public virtual void OnMotionCompelete(PLAYER_MOTION_TYPE motion)
	{
	}

	public virtual void UpdateWithMotion()
	{
	}

	protected AIPlayerManager GetManager()
	{
		if(m_AIPlayer == null)
		{
			return null;
		}

		return m_AIPlayer.GetAIManager();
	}

	/// <summary>
	/// Metres a second for a time per 100 m; a time of 0 or less moves at once.
	/// </summary>
	protected static float SpeedFromTime(float fTimePer100m)
	{
		if(fTimePer100m <= 0.0f)
		{
			return 1000.0f;
		}

		return 100.0f / fTimePer100m;
	}

	protected static float FlatDistance(Vector3 v3A, Vector3 v3B)
	{
		v3A.y = 0.0f;
		v3B.y = 0.0f;
		return Vector3.Distance(v3A, v3B);
	}

	/// <summary>
	/// Moves the player one frame toward v3Target on the ground at fSpeed. Returns true when the
	/// target is reached this frame (the player then stands on it).
	/// </summary>
	protected bool MoveStep(Vector3 v3Target, float fSpeed)
	{
		Vector3 v3Pos = m_AIPlayer.GetPosition();
		v3Target.y = v3Pos.y;

		Vector3 v3Dir = v3Target - v3Pos;
		v3Dir.y = 0.0f;
		float fDist = v3Dir.magnitude;
		float fStep = fSpeed * Time.deltaTime;

		if(fDist <= fStep || fDist < 0.01f)
		{
			m_AIPlayer.SetPosition(v3Target);
			return true;
		}

		m_AIPlayer.SetPosition(v3Pos + v3Dir / fDist * fStep);
		return false;
	}
}

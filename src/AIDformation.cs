using UnityEngine;

/// <summary>
/// Defensive formation helper of AIPlayerManager (m_FormFuncManager): where the pitcher goes to
/// back up when the ball is fielded by someone else. He backs up the base the lead runner will be
/// played at, standing behind it in line with the throw from the fielding point: home with a
/// runner on second or third, third with a runner on first only, second with the bases empty.
/// The player passed in only leads to the manager (the formations pass the pitcher or the
/// catcher).
/// </summary>
public class AIDformation
{
	private const float		cfBackUpDist = 8.0f;	//	behind the base, away from the throw [m]

	public AIDformation()
	{
	}

	public Vector3 CalcPitcherPosition(AIPlayer aiPlayer)
	{
		AIPlayerManager aiManager = aiPlayer.GetAIManager();
		AIBaseRunnerManager runnerManager = aiManager.GetBaseRunnerManager();

		AIBASE_PLAYER_ROLE backUpBase = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
		if(runnerManager.IsScoringPosition())
		{
			backUpBase = AIBASE_PLAYER_ROLE.eABPR_HOME;
		}
		else if(!runnerManager.IsEmptyBaseRunner())
		{
			backUpBase = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
		}

		Vector3 v3BasePos = aiManager.GetBaseRolePos(backUpBase);

		// The throw comes from where the ball is fielded.
		Vector3 v3FieldPos = Vector3.zero;
		AIPlayer catchingPlayer = aiManager.GetCatchingPlayer();
		if(catchingPlayer != null && catchingPlayer.GetAIType() == GAME_AI_TYPE.eGAT_DEFENDER)
		{
			catchingPlayer.GetCurrAITargetPos(out v3FieldPos);
		}
		else if(GlobalData.GetBallPhysic() != null)
		{
			v3FieldPos = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		}

		Vector3 v3Dir = v3BasePos - v3FieldPos;
		v3Dir.y = 0.0f;
		if(v3Dir.sqrMagnitude < 0.0001f)
		{
			v3Dir = v3BasePos;
			v3Dir.y = 0.0f;
		}
		if(v3Dir.sqrMagnitude < 0.0001f)
		{
			v3Dir = new Vector3(0.0f, 0.0f, -1.0f);
		}

		Vector3 v3Pos = v3BasePos + v3Dir.normalized * cfBackUpDist;
		v3Pos.y = 0.0f;
		return v3Pos;
	}
}

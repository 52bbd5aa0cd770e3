/// <summary>
/// A player named in the result of a simulated or played match (winning and losing pitcher, hold
/// pitchers, winning-hit batter): his card id and his team id, saved and loaded with the match
/// (GameDataStorage). 0 means nobody.
/// </summary>
public class SimulPlayerInfo
{
	public uint		m_PlayerUID;
	public uint		m_TeamUID;

	public SimulPlayerInfo()
	{
		Clear();
	}

	public void Clear()
	{
		m_PlayerUID = 0;
		m_TeamUID = 0;
	}

	public void SetPlayer(AISimulationPlayer aiPlayer)
	{
		if(aiPlayer == null)
		{
			Clear();
			return;
		}

		m_PlayerUID = aiPlayer.GetPlayerCardInfo().GetCardID();
		m_TeamUID = aiPlayer.GetPlayerCardInfo().GetTeamID();
	}

	/// <summary>
	/// The same card of the same team (both teams may field the same card).
	/// </summary>
	public bool IsPlayer(AISimulationPlayer aiPlayer)
	{
		if(aiPlayer == null || m_PlayerUID == 0)
		{
			return false;
		}

		return m_PlayerUID == aiPlayer.GetPlayerCardInfo().GetCardID()
			&& m_TeamUID == aiPlayer.GetPlayerCardInfo().GetTeamID();
	}
}

/// <summary>
/// Per-hitter batting record; Init stores the hitter and clears the RBI count and both flags.
/// </summary>
public class AIBattingInfo
{
	public AIPlayer	m_Hitter;
	public int		m_RBI;
	public bool		m_PrecedenceRunnerForceOut;
	public bool		m_FlyCatch;

	public AIBattingInfo()
	{
	}

	public void Init( AIPlayer aiPlayer )
	{
		m_Hitter					= aiPlayer;
		m_RBI						= 0;
		m_PrecedenceRunnerForceOut	= false;
		m_FlyCatch					= false;
	}
}

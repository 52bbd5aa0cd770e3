/*
 * Holds the live state of the current at-bat: inning, attacking side, and out, strike and ball
 * counts kept as bytes. The constructor also creates the one UCGameInfo it exposes, so GetGameInfo
 * never returns null. UClient hands a single instance to both the scene state and the AI view
 * manager, so both read and write the same values.
 */
using UnityEngine;

public class UCArenaInfo {
	private int m_Inning ;
	private TEAM_TYPE m_AttackType ;
	private byte m_OutCount;
	private byte m_StrikeCount ;
	private byte m_BallCount ;	
	private UCGameInfo m_GameInfo;

	public UCArenaInfo() {
		m_GameInfo = new UCGameInfo();
	}

	~UCArenaInfo() {
	}

	public UCGameInfo GetGameInfo() { return m_GameInfo; }

	public void SetInning( int inning ) { m_Inning = inning; }
	public int GetInning() { return m_Inning; }

	/// <summary>
	/// Read by UClientSceneState on entering scene prepare to pick the attacking team.
	/// </summary>
	public void SetInningAttackType( TEAM_TYPE aaType ) { m_AttackType = aaType; }
	public TEAM_TYPE GetInningAttackType() { return m_AttackType; }

	public void SetOutCount( byte outCount ) { m_OutCount = outCount; }
	public byte GetOutCount() { return m_OutCount; }

	public void SetStrikeCount( byte strikeCount ) { m_StrikeCount = strikeCount; }
	public byte GetStrikeCount() { return m_StrikeCount; }

	public void SetBallCount( byte ballCount ) { m_BallCount = ballCount; }
	public byte GetBallCount() { return m_BallCount; }
	
}

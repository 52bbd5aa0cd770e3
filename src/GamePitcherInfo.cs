/*
 * Records a game's pitcher roles plus the current RBI batter and runner.
 */
using System.Collections.Generic;

public class GamePitcherInfo
{
	public AIPlayer							m_HomeStartPitcher;
	public AIPlayer							m_AwayStartPitcher;
	public AISimulationPlayer				m_WinPitcher;
	public AISimulationPlayer				m_LosePitcher;
	public List<AISimulationPlayer>			m_HoldPitcher;		//	ホールドファイター	リリーフで勝敗がつかない場合の継投投手
	public AIPlayer							m_currRBIBatter;
	public AIPlayer							m_currRunRunner;

	public GamePitcherInfo()
	{
	}

	public void Init()
	{
		// Null until Init runs; a repeat Init drops earlier hold pitchers.
		m_HoldPitcher	= new List<AISimulationPlayer>();
	}
}

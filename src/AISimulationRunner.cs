using UnityEngine;

/// <summary>
/// Links a runner to the pitcher who was pitching when he reached base.
/// </summary>
public class AISimulationRunner
{
	//! 주자가 출루했을 때의 투수
	public AISimulationPlayer 	m_OnBasePitcher;		
	//! 주자
	public AISimulationPlayer 	m_Runner;					
	
	/// <summary>
	/// Clears both references.
	/// </summary>
	public void Init()
	{
		m_OnBasePitcher = null;
		m_Runner = null;
	}

}

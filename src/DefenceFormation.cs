/*
 * Wraps a single public AIPlayer field, m_Batter, which the empty constructor leaves null.
 */
using UnityEngine;

public class DefenceFormation
{
	public AIPlayer 		m_Batter;
	
	public DefenceFormation()
	{
	}
}

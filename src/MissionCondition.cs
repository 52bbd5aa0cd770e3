/*
 * A single mission test that compares an input value with a target using equals, greater than or
 * less than, and reports progress toward that target.
 */
using UnityEngine;

public class MissionCondition
{
	public MISSION_VARIABLES    m_eVariable;
	public MISSION_FUNCTIONS 	m_eFunction;
	
	public uint 				m_NameID;
	public int 					m_iValue;
    public int                  m_InputValue;
	
	public MissionCondition()
	{
	}
	
	public bool ConditionFulFilled( int input_Value )
    {
        // Stored before the comparison so GetCurrentValue reports the last input; any function
        // outside the three cases returns false.
        m_InputValue = input_Value;

		switch( m_eFunction )
		{
			case(MISSION_FUNCTIONS.EQUALS): 		return (input_Value == m_iValue);
			case(MISSION_FUNCTIONS.GREATER_THAN): 	return (input_Value > m_iValue);
			case(MISSION_FUNCTIONS.LESS_THAN): 		return (input_Value < m_iValue);
		}
		
		return false;
	}

    public int  GetCurrentValue()
    {
        // Completion conditions count only as done or not done, so the value is clamped to 0 or 1.
        if (m_eVariable == MISSION_VARIABLES.IS_COMPLETE_MISSION)
        {
            if (m_InputValue > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        return m_InputValue;
    }

    public int  GetMaxValue()
    {
        if (m_eVariable == MISSION_VARIABLES.IS_COMPLETE_MISSION)
        {
            return 1;
        }

        if ( m_eFunction == MISSION_FUNCTIONS.EQUALS )
		{
			return m_iValue;
		}
		else if( m_eFunction == MISSION_FUNCTIONS.GREATER_THAN ) 
		{
			// The comparison is strict, so the smallest passing value is the target plus one: a
			// target of 10 gives a max of 11. The else branch gives the target minus one.
			return m_iValue + 1;
		}
		else
		{
			return m_iValue - 1;
		}
    }
}

/*
 * Describes one mission with its text, reward and social IDs, and turns its success conditions
 * into progress values.
 */
using System;
using System.Collections.Generic;

public class MissionInfo
{
    public MISSION_TYPE             Type;
    public uint                     UID;
    public uint                     NameID;
    public uint                     SubNameID;
    public uint                     DescID;
    public uint                     RewardID;
    public MISSION_STATE            State;
    public string                   SocialID = string.Empty;
    public string                   SocialAndroidID = string.Empty;

	public List< MissionCondition > m_SuccessConditionList = new List< MissionCondition >();

	public MissionInfo()
	{
	}

	public void AddSuccessConditioin( MissionCondition AddCondition )
	{
		m_SuccessConditionList.Add( AddCondition );
	}

	public int GetCurrentValue( int index )
	{
		// An out-of-range index, which includes any index on an empty list, returns 0 instead of
		// throwing.
		if( index < 0 || index > m_SuccessConditionList.Count - 1 )
		{
			return 0;
		}
		return m_SuccessConditionList[index].GetCurrentValue();
	}

	public int GetMaxValue( int index )
	{
		if( index < 0 || index > m_SuccessConditionList.Count - 1 )
		{
			return 0;
		}
		return m_SuccessConditionList[index].GetMaxValue();
	}

    /// <summary>
    /// Sums the current and max values over all conditions before dividing: conditions at 3 of 5
    /// and 1 of 1 give 4/6, about 0.67. No conditions or a zero total gives 0, and the result is
    /// not clamped to 1.
    /// </summary>
    public float GetProgressRate()
    {
        float fCurrent = 0;
        float fMax = 0;
        foreach (MissionCondition cond in m_SuccessConditionList)
        {
            fCurrent += cond.GetCurrentValue();
            fMax += cond.GetMaxValue();
        }

        if (fMax > 0)
        {
            return fCurrent / fMax;
        }
        return 0;
    }
}

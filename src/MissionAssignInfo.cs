/*
 * Data for one assigned mission, identified by type, UID and mission ID, with a list of assignment
 * conditions that callers append to.
 */
using System;
using System.Collections.Generic;

public class MissionAssignInfo
{
    public MISSION_TYPE         Type;
    public uint                 UID;
    public uint                 MissionID;
    public MISSION_STATE        State;

	public List< MissionCondition > m_AssignConditionList = new List< MissionCondition >();

	public MissionAssignInfo()
	{
	}

	public void AddAssignConditioin( MissionCondition AddCondition )
	{
		m_AssignConditionList.Add( AddCondition );
	}

}

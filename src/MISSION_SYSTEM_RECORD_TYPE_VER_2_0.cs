/// <summary>
/// System mission records saved from app 2.0 on: all of MISSION_SYSTEM_RECORD_TYPE, as
/// WriteMyMissionRecordData writes them.
/// </summary>
public enum MISSION_SYSTEM_RECORD_TYPE_VER_2_0
{
	MAX = (int)MISSION_SYSTEM_RECORD_TYPE.MAX
}

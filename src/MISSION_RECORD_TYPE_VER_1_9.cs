/// <summary>
/// Mission records saved from app 1.9 on: all of MISSION_RECORD_TYPE, as WriteMyMissionRecordData
/// writes them.
/// </summary>
public enum MISSION_RECORD_TYPE_VER_1_9
{
	MAX = (int)MISSION_RECORD_TYPE.MAX
}

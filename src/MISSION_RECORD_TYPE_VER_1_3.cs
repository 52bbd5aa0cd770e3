/// <summary>
/// Mission records saved up to app 1.3: MISSION_RECORD_TYPE 0 to TODAY_HANDPLAY
/// (ReadMyMissionRecordData reads them first).
/// </summary>
public enum MISSION_RECORD_TYPE_VER_1_3
{
	MAX = (int)MISSION_RECORD_TYPE.B_SEASON_STEAL40
}

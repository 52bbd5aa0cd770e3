/// <summary>
/// System mission records saved up to app 1.10: adds the tutorial completion checks.
/// </summary>
public enum MISSION_SYSTEM_RECORD_TYPE_VER_1_10
{
	MAX = (int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_MATCHDAYPLAY
}

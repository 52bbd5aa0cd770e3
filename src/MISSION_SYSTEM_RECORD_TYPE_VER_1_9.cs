/// <summary>
/// System mission records saved up to app 1.9: adds the card trade check and the daily TODAY_CHECK
/// entries.
/// </summary>
public enum MISSION_SYSTEM_RECORD_TYPE_VER_1_9
{
	MAX = (int)MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_TUTORIAL_BATTER_COMPLETE
}

/// <summary>
/// System mission records saved up to app 1.8: adds the head-to-head checks.
/// </summary>
public enum MISSION_SYSTEM_RECORD_TYPE_VER_1_8
{
	MAX = (int)MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_CARD_TRADE
}

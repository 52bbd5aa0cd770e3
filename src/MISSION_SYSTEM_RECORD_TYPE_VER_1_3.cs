/// <summary>
/// System mission records saved up to app 1.3: MISSION_SYSTEM_RECORD_TYPE 0 to
/// TODAY_CHECK_FIRSTVISIT.
/// </summary>
public enum MISSION_SYSTEM_RECORD_TYPE_VER_1_3
{
	MAX = (int)MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_H2H_REWARD
}

/// <summary>
/// Values skip 4, 5 and 8, so MAX is 12 and is not a member count.
/// </summary>
public enum MISSION_TYPE
{
	NONE,
	SINGLE,
	COLLECT,
	DAILY,
	ASSIGN = 6,
	LINK,
	BASIC = 9,
	CHALLENGE,
	ACHIEVEMENT,
	MAX
}

/// <summary>
/// Values are explicit from 1 to 12, with none at 0, and eMG_MAX is 13.
/// </summary>
public enum MISSION_GROUP
{
	eMG_HIT = 1,
	eMG_HR = 2,
	eMG_RUNNING = 3,
	eMG_ATTACK = 4,
	eMG_PITCH = 5,
	eMG_DEFENCE = 6,
	eMG_GAME = 7,
	eMG_LEAGUE = 8,
	eMG_HR_MODE = 9,
	eMG_SYSTEM1 = 10,
	eMG_SYSTEM2 = 11,
	eMG_NEGATIVE = 12,
	eMG_MAX = 13
}

/// <summary>
/// Values are explicit and run without gaps from 0 to 11, and the kind names they share with
/// MISSION_TYPE have the same numbers there.
/// </summary>
public enum MISSION_ELEMENT_STATE
{
	MIS_NONE = 0,
	MIS_SINGLE = 1,
	MIS_COLLECT = 2,
	MIS_DAILY = 3,
	MIS_CONDITION_SUCCESS = 4,
	MIS_CONDITION_FAILD = 5,
	MIS_ASSIGN = 6,
	MIS_LINK = 7,
	MIS_MISSION_ASSIGN = 8,
	MIS_BASIC = 9,
	MIS_CHALLENGE = 10,
	MIS_ACHIEVEMENT = 11
}

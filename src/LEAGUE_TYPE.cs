/// <summary>
/// Three lengths run 0 to 2, shortest first, and LEAGUE_TYPE_NUM is 3, their count.
/// </summary>
public enum LEAGUE_TYPE
{
	eLT_1_3_TIME,
	eLT_2_3_TIME,
	eLT_FULL_TIME,
	LEAGUE_TYPE_NUM
}

/// <summary>
/// Values are set explicitly, so casting to int gives 162, 100 or 62 rather than an ordinal.
/// </summary>
public enum LEAGUE_MATCH_COUNT
{
	eLMC_FULL_TIME_COUNT = 162,
	eLMC_2_3_TIME_COUNT = 100,
	eLMC_1_3_TIME_COUNT = 62
}

/// <summary>
/// Same scheme as PITCHER_RANK_TYPE, whose 0 is the position column: the value is the focused
/// title column of LeagueRankSceneUI (folded by 8 on page 2), and the statistics below 7 are
/// page-1 columns.
/// </summary>
public enum BATTER_RANK_TYPE
{
	eBRT_GAME = 1,
	eBRT_BATS,
	eBRT_AVG,
	eBRT_RBI,
	eBRT_RUNS,
	eBRT_HR,
	eBRT_SINGLE_HIT,
	eBRT_DOUBLE_HIT,
	eBRT_TRIPLE_HIT,
	eBRT_SB,
	eBRT_BALLS,
	eBRT_SLG,
	eBRT_OBP,
	eBRT_OPS,
	eBRT_M_GP,
	eBRT_S_GP,
	eBRT_T_GP,
	eBRT_HIT
}

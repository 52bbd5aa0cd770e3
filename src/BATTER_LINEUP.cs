/// <summary>
/// Batting-order slots; eBL_MAX = 9 sizes the batter line-up (TeamManager wraps line-up 10 with
/// eBL_MAX 9).
/// </summary>
public enum BATTER_LINEUP
{
	eBL_NUM_1,
	eBL_NUM_2,
	eBL_NUM_3,
	eBL_NUM_4,
	eBL_NUM_5,
	eBL_NUM_6,
	eBL_NUM_7,
	eBL_NUM_8,
	eBL_NUM_9,
	eBL_MAX
}

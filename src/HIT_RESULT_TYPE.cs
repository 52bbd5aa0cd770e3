/// <summary>
/// Sixteen outcomes are numbered 0 to 15 in declared order, and eHRT_NONE is the default.
/// </summary>
public enum HIT_RESULT_TYPE
{
	eHRT_NONE,
	eHRT_STRIKE,
	eHRT_BALL,
	eHRT_FOURBALL,
	eHRT_OUT,
	eHRT_HOMERUN,
	eHRT_TWOBASE,
	eHRT_FOUL,
	eHRT_SAFE,
	eHRT_DEAD_BALL,
	eHRT_GRANDSLAM,
	eHRT_BATTER_CAHNGE,
	eHRT_PITCHER_CAHNGE,
	eHRT_SWING_FAST,
	eHRT_SWING_SLOW,
	eHRT_STRIKE_OUT
}

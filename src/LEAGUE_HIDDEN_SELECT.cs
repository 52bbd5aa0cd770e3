/// <summary>
/// eLHS_NONE is 0 and the default, and the three choices are 1 to 3.
/// </summary>
public enum LEAGUE_HIDDEN_SELECT
{
	eLHS_NONE,
	eLHS_AGAIN_1SEASON,
	eLHS_AGAIN_7SEASON,
	eLHS_HIDDEN_SEASON
}

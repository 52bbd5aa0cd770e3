/// <summary>
/// Values start at 1, so eLSP_COMPLETE_GOAL is 2 and 0 has no name.
/// </summary>
public enum LEAGUE_SETTING_PAGE
{
	eLSP_SELECT_GOAL = 1,
	eLSP_COMPLETE_GOAL
}

/// <summary>
/// The three reward pages of the league setting screen.
/// </summary>
public enum LEAGUE_REWARD_PAGE
{
	LEAGUE_REWARD_PAGE_1 = 0,
	LEAGUE_REWARD_PAGE_2,
	LEAGUE_REWARD_PAGE_3,
	LEAGUE_REWARD_PAGE_NUM
}

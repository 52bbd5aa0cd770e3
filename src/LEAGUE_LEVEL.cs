public enum LEAGUE_LEVEL
{
	eLL_EASY,
	eLL_NORMAL,
	eLL_HARD
}

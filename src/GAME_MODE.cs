/// <summary>
/// Values of GlobalData.g_eGameMode, an int compared and assigned without casts, so these are int
/// constants. 0 is match day (MatchDaySceneManager sets the default, UseItemPopUp sends the match day
/// entrance for 0) and 1 the league (LeagueMainSceneManager sets 1, UseItemPopUp sends the league
/// game entrance for 1; GlobalData starts at 1).
/// </summary>
public static class GAME_MODE
{
	public const int eGM_MATCH_DAY		= 0;
	public const int LEAGUE				= 1;
	public const int NETWORK_BATTLE		= 2;
	public const int FRIENDSHIP			= 3;
}

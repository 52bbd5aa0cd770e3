/// <summary>
/// The three goal toggles of the league setting screen; LEAGUEGOALTYPE_NUM goals per league type
/// make up the goal ids.
/// </summary>
public enum LEAGUEGOALTYPE
{
	LEAGUEGOALTYPE_INDEX_1 = 0,
	LEAGUEGOALTYPE_INDEX_2,
	LEAGUEGOALTYPE_INDEX_3,
	LEAGUEGOALTYPE_NUM
}

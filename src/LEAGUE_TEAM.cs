/// <summary>
/// Row id of the first league team group (BTeamGroupTBL); the group of a league is TEAM_NC plus
/// the chosen LEAGUE_LEVEL.
/// </summary>
public enum LEAGUE_TEAM
{
	TEAM_NC = 1
}

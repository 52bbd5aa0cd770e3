/// <summary>
/// Award categories of the league-end packets; each indexes SeasonPlayer.m_AwardPlayer, which is
/// indexed by SEASON_AWARDS, so each is the SEASON_AWARDS slot of its award: the batter and
/// pitcher MVP are the league MVP and the Cy Young, the batter and pitcher triple crown the Hank
/// Aaron and the relief man, and the champion the World Series MVP, whose team won.
/// </summary>
public enum AWARD_CATEGORY
{
	eAC_MVP_B_AL = (int)SEASON_AWARDS.eSA_AL_MVP,
	eAC_MVP_B_NL = (int)SEASON_AWARDS.eSA_NL_MVP,
	eAC_MVP_P_AL = (int)SEASON_AWARDS.eSA_AL_CY_YOUNG,
	eAC_MVP_P_NL = (int)SEASON_AWARDS.eSA_NL_CY_YOUNG,
	eAC_TRIPLECROWN_B_AL = (int)SEASON_AWARDS.eSA_AL_HANK_AARON,
	eAC_TRIPLECROWN_B_NL = (int)SEASON_AWARDS.eSA_NL_HANK_AARON,
	eAC_TRIPLECROWN_P_AL = (int)SEASON_AWARDS.eSA_AL_RELIEF_MAN,
	eAC_TRIPLECROWN_P_NL = (int)SEASON_AWARDS.eSA_NL_RELIEF_MAN,
	eAC_CHAMPION = (int)SEASON_AWARDS.eSA_WS_MVP
}

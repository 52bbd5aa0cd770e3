/// <summary>
/// eLD_NONE is 0, the six divisions are 1 to 6, and the two WC entries are 7 and 8.
/// </summary>
public enum LEAGUE_DIVISION
{
	eLD_NONE,
	eLD_NL_WEST,
	eLD_NL_CENTRAL,
	eLD_NL_EAST,
	eLD_AL_WEST,
	eLD_AL_CENTRAL,
	eLD_AL_EAST,
	eLD_NL_WC,
	eLD_AL_WC
}

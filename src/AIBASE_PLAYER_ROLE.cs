/// <summary>
/// Indexes the four base holders (0 first, 1 second, 2 third, 3 home); runner slots 0 to 2 cast to
/// it.
/// </summary>
public enum AIBASE_PLAYER_ROLE
{
	eABPR_NONE = -1,
	eABPR_1STBASE = 0,
	eABPR_2STBASE = 1,
	eABPR_3STBASE = 2,
	eABPR_HOME = 3,
	eABPR_PITCHER = 4
}

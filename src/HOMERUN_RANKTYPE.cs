/// <summary>
/// Values start at 1, so eHR_MAXCOMBO is 2 and 0 has no name.
/// </summary>
public enum HOMERUN_RANKTYPE
{
	eHR_MAXSCORE = 1,
	eHR_MAXCOMBO
}

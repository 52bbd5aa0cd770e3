/// <summary>
/// Goal-type column of the league goal table: a rate (float) and an average (read as hundredths);
/// other goal types are plain counts.
/// </summary>
public enum eLEAGUE_GOAL_RESULT_TYPE
{
	ELGRT_RATE = 0,
	ELGRT_AVARAGE = 1
}

/// <summary>
/// Ten record kinds are numbered 0 to 9, and MAX equals 10, their count.
/// </summary>
public enum MATCHDAYRECORD
{
	SCORE,
	HIT1,
	HIT2,
	HIT3,
	HOMERUN,
	STEAL,
	BASEONBALL,
	STRIKEOUT,
	PITCHCOMPLETE,
	SHUTOUT,
	MAX
}

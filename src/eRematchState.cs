/// <summary>
/// Rematch options as bits of MatchDayManager.TeamBuff, which GetTeamBuff tests against
/// eBUFF_TYPE: the four options are its four stat buffs; NONE clears the mask.
/// </summary>
public enum eRematchState
{
	NONE = 0,
	EFFECT1 = (int)eBUFF_TYPE.eBT_BATTER_CONTACT,
	EFFECT2 = (int)eBUFF_TYPE.eBT_BATTER_POWER,
	EFFECT3 = (int)eBUFF_TYPE.eBT_PITCHER_CONTROL,
	EFFECT4 = (int)eBUFF_TYPE.eBT_PITCHER_SPEED
}

/// <summary>
/// Pitching hand and arm angle, the pitcher-hand column of the player table.
/// </summary>
public enum BPLAYER_PITCHER_HAND
{
	eBPPH_RP_OVER = 0,
	eBPPH_RP_THREEQUARTER = 1,
	eBPPH_RP_SIDE = 2,
	eBPPH_RP_UNDER = 3,
	eBPPH_LP_OVER = 4,
	eBPPH_LP_THREEQUARTER = 5,
	eBPPH_LP_SIDE = 6,
	eBPPH_LP_UNDER = 7
}

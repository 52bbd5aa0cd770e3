/// <summary>
/// Reliever slots, equal to the bench index of the six sub pitchers (AISimulationTeam), the closer
/// last as in PITCHER_POSITION_SLOT (RP1..RP5, CP1); eBRPS_START is the starter, who holds no
/// bench slot. Saved by name (ToString / Enum.Parse).
/// </summary>
public enum BPLAYER_RP_SLOT
{
	eBRPS_START = -1,
	eBRPS_RP1 = 0,
	eBRPS_RP2 = 1,
	eBRPS_RP3 = 2,
	eBRPS_LRP = 3,
	eBRPS_SETTUP = 4,
	eBRPS_CLOSER = 5,
	eBRPS_MAX = 6
}

/// <summary>
/// Throwing and batting hand (RT/LT: right/left throw; RH/LH/BH: right/left/both bat), the hand
/// column of the player table.
/// </summary>
public enum BPLAYER_HAND
{
	eBPH_RTRH = 0,
	eBPH_RTLH = 1,
	eBPH_RTBH = 2,
	eBPH_LTRH = 3,
	eBPH_LTLH = 4,
	eBPH_LTBH = 5
}

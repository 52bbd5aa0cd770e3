/// <summary>
/// Fielding aptitude slots of the position table, read in this order (Utility reads
/// m_Position[0..7] as catcher ... right fielder, and BPlayerCardBaseInfo reads the pitcher roles
/// from slots 8 to 12); eBPP_COUNT sizes them and eBPP_MAX is the answer for a position without a slot.
/// </summary>
public enum BPLAYER_POSITION
{
	eBPP_CATCHER = 0,
	eBPP_1STBASE = 1,
	eBPP_2STBASE = 2,
	eBPP_3STBASE = 3,
	eBPP_SSMAN = 4,
	eBPP_LFMAN = 5,
	eBPP_CFMAN = 6,
	eBPP_RFMAN = 7,
	eBPP_COUNT = 13,
	eBPP_MAX = 13
}

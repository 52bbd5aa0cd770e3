/// <summary>
/// The three batter stats of BPlayerCard.m_StatBatter, in the order of PLAYERCARD_ADD_STAT's
/// batter stats (left contact, right contact, power).
/// </summary>
public enum BPLAYER_STATBATTER
{
	eBPSB_VSL_CONTACT = 0,
	eBPSB_VSR_CONTACT = 1,
	eBPSB_BATTER_POWER = 2
}

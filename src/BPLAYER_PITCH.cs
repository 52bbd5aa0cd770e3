/// <summary>
/// Pitch slots, the eight of BPlayerCard.m_PitcherPitch and BPLAYER_STATPICTH (cast from it);
/// eBP_MAX, eBP_COUNT and ePITCH_NUM all end the eight.
/// </summary>
public enum BPLAYER_PITCH
{
	eBP_PITCH1 = 0,
	eBP_MAX = 8,
	eBP_COUNT = 8,
	ePITCH_NUM = 8
}

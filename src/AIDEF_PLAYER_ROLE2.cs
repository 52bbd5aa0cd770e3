/// <summary>
/// Fielding slots in FormationData order (catcher 0 ... right fielder 8); eADPR_MAX = 9 sizes the
/// defender line-up and the formation positions. The seven fielders from eADPR_LEFT (the first
/// baseman) are consecutive. eADPR_PITCHER is 1, as BPLAYER_DEF_POSITION.eBPDP_PITCHER, with which
/// HDLChangePlayerPopUp compares it.
/// </summary>
public enum AIDEF_PLAYER_ROLE2
{
	eADPR_NONE = -1,
	eADPR_CATCHER = 0,
	eADPR_PITCHER = 1,
	eADPR_FBMAN = 2,
	eADPR_SBMAN = 3,
	eADPR_TBMAN = 4,
	eADPR_SSMAN = 5,
	eADPR_LFMAN = 6,
	eADPR_CFMAN = 7,
	eADPR_RFMAN = 8,
	eADPR_MAX = 9,
	eADPR_LEFT = eADPR_FBMAN
}

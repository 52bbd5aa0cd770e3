/// <summary>
/// Defence positions, in the order of their position strings (Utility: DH, pitcher, catcher, first
/// ... right field); the AL lists run from eBPDP_DH and the NL lists from eBPDP_PITCHER up to
/// eBPDP_MAX (LEN, MAX_POS: the ten silver-slugger slots). Card positions 10 to 14 are the pitcher
/// roles of BPLAYER_SUB_POSITION; a negative position is unassigned; 100 and 101 are the bench
/// batter and the bullpen pitcher (Utility.GetCardPositionName, TeamManagementLineUpUI). The award
/// screen hides the pitcher slot (POS_CLOSER) in the AL and the DH slot (POS_RELIEVER) in the NL.
/// The other second names are the same positions; eBPDP_INFIELD and eBPDP_SUB_PITCHER are main
/// positions of the player table of their own.
/// </summary>
public enum BPLAYER_DEF_POSITION
{
	eBPDP_NONE = -1,
	eBPDP_DH = 0,
	eBPDP_PITCHER = 1,
	eBPDP_CATCHER = 2,
	eBPDP_1STBASE = 3,
	eBPDP_2STBASE = 4,
	eBPDP_3STBASE = 5,
	eBPDP_SSMAN = 6,
	eBPDP_LFMAN = 7,
	eBPDP_CFMAN = 8,
	eBPDP_RFMAN = 9,
	eBPDP_MAX = 10,
	eBPDP_INFIELD = 15,
	eBPDP_SUB_PITCHER = 16,
	eBPDP_EMPTY = 100,
	eBPDP_P_EMPTY = 101,
	LEN = eBPDP_MAX,
	MAX_POS = eBPDP_MAX,
	POS_RELIEVER = eBPDP_DH,
	POS_CLOSER = eBPDP_PITCHER,
	eBPDP_FIRSTBASE = eBPDP_1STBASE,
	eBPDP_SECONDBASE = eBPDP_2STBASE,
	eBPDP_THIRDBASE = eBPDP_3STBASE,
	eBPDP_SHORTSTOP = eBPDP_SSMAN,
	eBPDP_LEFTFIELD = eBPDP_LFMAN,
	eBPDP_CENTERFIELD = eBPDP_CFMAN,
	eBPDP_RIGHTFIELD = eBPDP_RFMAN,
	eBPSC_FIELDER_LEFTFIELD = eBPDP_LFMAN,
	eBPSC_FIELDER_CENTERFIELD = eBPDP_CFMAN,
	eBPSC_FIELDER_RIGHTFIELD = eBPDP_RFMAN
}

/// <summary>
/// Equipped pitcher slots: the five starters (BTeam.m_StartingPitcher) from eBLP_STARTING_MIN, the
/// six relievers (BTeam.m_SubPitcher) from eBLP_SUB_MIN up to eBLP_MAX; eBLP_SUB_MAX ends the
/// starters as the loops use it. eBLP_NDH_POS is the pitcher's place in the batting order without
/// a DH (list index 8, 'index 8: pitcher').
/// </summary>
public enum BLINEUP_PTNUM_POSITION
{
	eBLP_STARTING_MIN = 0,
	eBLP_SUB_MIN = 5,
	eBLP_SUB_MAX = 5,
	eBLP_NDH_POS = 8,
	eBLP_MAX = 11
}

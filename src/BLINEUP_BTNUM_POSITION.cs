/// <summary>
/// Equipped batter slots: the nine starters (BTeam's nine-player line-ups) come before
/// eBLP_NDH_POS and the five subs (BTeam.m_SubBatter) fill up to eBLP_MAX; the batter list has one
/// more entry, which mirrors the batting pitcher.
/// </summary>
public enum BLINEUP_BTNUM_POSITION
{
	eBLP_NDH_POS = 9,
	eBLP_MAX = 14
}

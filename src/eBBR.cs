/// <summary>
/// Columns of the battle-mode reward table, in the order BBattleModeRewardTBL reads them.
/// </summary>
public enum eBBR
{
	LEAGUE = 0,
	RANK,
	iTEM_TYPE,
	ITEM_MIN,
	ITEM_MAX,
	ITEM_VALUE,
	ACTIVE_CODE,
	GOLD_MIN,
	GOLD_MAX,
	STAR_MIN,
	STAR_MAX
}

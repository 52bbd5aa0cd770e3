/// <summary>
/// Line-up with or without the designated hitter. DH is 0 (MatchDayLineUp shows the DH slot for
/// 0); MyTeamPlayerCardManager.GetEquipBatterCardList builds the DH order for BATTER_TYPE_KBO, the
/// league with the DH, so it is the same value.
/// </summary>
public enum BATTER_TYPE
{
	DH = 0,
	NONEDH = 1,
	BATTER_TYPE_KBO = DH
}

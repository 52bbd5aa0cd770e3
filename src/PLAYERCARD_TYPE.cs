/// <summary>
/// Card type codes compared with PlayerCard.GetCardType(), which holds the PLAYERCARD_SLOT_TYPE (0
/// to 3): PITCHER is the equipped pitcher's type; the representative, captain and two-way cards
/// have codes of their own after the slot types.
/// </summary>
public enum PLAYERCARD_TYPE
{
	PITCHER = (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,
	PCT_REPRESENT = 4,
	PCT_CAPTAIN = 5,
	PITCHER_BATTER = 6
}

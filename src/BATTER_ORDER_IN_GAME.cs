/// <summary>
/// Batting-order index of the batter at the plate: the first is the human's help-text slot, the
/// others are AI.
/// </summary>
public enum BATTER_ORDER_IN_GAME
{
	eBOIG_HUMAN = 0,
	eBOIG_AI_1 = 1
}

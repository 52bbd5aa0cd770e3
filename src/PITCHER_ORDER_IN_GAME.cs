/// <summary>
/// Compared with the same batting-order index as BATTER_ORDER_IN_GAME.
/// </summary>
public enum PITCHER_ORDER_IN_GAME
{
	ePOIG_HUMAN = 0,
	ePOIG_AI_1 = 1
}

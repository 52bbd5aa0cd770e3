/// <summary>
/// The human-kind column of the player table, in the order of the catcher gloves AIPlayer gives
/// them (30060001 to 30060004).
/// </summary>
public enum BPLAYER_HUMAN_KIND
{
	eBPHK_WHITE = 0,
	eBPHK_BLACK = 1,
	eBPHK_YELLOW = 2,
	eBPHK_NAMMI = 3
}

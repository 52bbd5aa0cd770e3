/// <summary>
/// Pants style of the player parts: 0 the normal pants, otherwise the short ones
/// (AIPlayer.BuildTeamEquip).
/// </summary>
public enum PANTS_STYLE_TYPE
{
	eST_SHORT = 1
}

/// <summary>
/// Shirt style of the player parts; style 0 also wears the arm undershirt, as
/// AIPlayer.BuildTeamEquip reads it.
/// </summary>
public enum SHIRTS_STYLE_TYPE
{
	eSST_SHORT = 0
}

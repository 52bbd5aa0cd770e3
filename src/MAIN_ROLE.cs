/// <summary>
/// eMR_NONE is 0 and the default, eMR_HERO is 1, and eMR_PLAYER is 2.
/// </summary>
public enum MAIN_ROLE
{
	eMR_NONE,
	eMR_HERO,
	eMR_PLAYER
}

/// <summary>
/// Three popup kinds are numbered 0 to 2, with MAIN as the default.
/// </summary>
public enum HDL_POPUP
{
	MAIN,
	OPTION,
	CHANGEPLAYER
}

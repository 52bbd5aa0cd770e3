/// <summary>
/// Values run 0 to 2, and the default value is eHDLS_PM_NONE.
/// </summary>
public enum HDLS_PITCHER_MODE
{
	eHDLS_PM_NONE,
	eHDLS_PM_NORMAL,
	eHDLS_PM_WINNINGSHOT
}

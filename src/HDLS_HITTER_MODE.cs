/// <summary>
/// Values run 0 to 3, and the default value is eHDLS_HM_NONE.
/// </summary>
public enum HDLS_HITTER_MODE
{
	eHDLS_HM_NONE,
	eHDLS_HM_HIT,
	eHDLS_HM_BUNT,
	eHDLS_HM_GUESS
}

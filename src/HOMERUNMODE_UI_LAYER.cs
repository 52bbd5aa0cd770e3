/// <summary>
/// Four layers are numbered 0 to 3, and eHUL_MAX equals 4, their count.
/// </summary>
public enum HOMERUNMODE_UI_LAYER
{
	eHUL_LINEUP,
	eHUL_PLAY,
	eHUL_RESULT,
	eHUL_MENU,
	eHUL_MAX
}

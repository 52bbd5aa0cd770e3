/// <summary>
/// Layouts of the top bar (GlobalUI.OnEnter); DEFAULT is ShowTopbar's default.
/// </summary>
public enum GLOBALUI_TYPE
{
	DEFAULT,
	LEAGUE_RECORD_HIDE,
	MONEY,
	BATTLEMODE
}

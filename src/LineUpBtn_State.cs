/// <summary>
/// Four button states are numbered 0 to 3, and NORMAL is the default.
/// </summary>
public enum LineUpBtn_State
{
	NORMAL,
	Lock,
	SELECT,
	Fix
}

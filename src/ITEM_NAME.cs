/// <summary>
/// Three names are numbered 0 to 2, and there is no count member.
/// </summary>
public enum ITEM_NAME
{
	eIN_BAT,
	eIN_CAP,
	eIN_HELMET
}

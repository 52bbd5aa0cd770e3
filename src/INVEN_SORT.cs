/// <summary>
/// CLASS_HIGH is 0, so the default value is CLASS_HIGH rather than DEFAULT, which is 2.
/// </summary>
public enum INVEN_SORT
{
	CLASS_HIGH,
	CLASS_LOW,
	DEFAULT
}

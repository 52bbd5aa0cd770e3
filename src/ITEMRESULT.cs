/// <summary>
/// REFRESH is 0 and the default value, and CHANGECOUNT is 1.
/// </summary>
public enum ITEMRESULT
{
	REFRESH,
	CHANGECOUNT
}

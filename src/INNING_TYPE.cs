/// <summary>
/// eIT_TOP is 0, which makes it the default, and eIT_BOTTOM is 1.
/// </summary>
public enum INNING_TYPE
{
	eIT_TOP,
	eIT_BOTTOM
}

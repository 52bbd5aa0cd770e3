/// <summary>
/// Four comparison kinds run 0 to 3, NO_FUNC is the default, and MAX is 4.
/// </summary>
public enum MISSION_FUNCTIONS
{
	NO_FUNC,
	EQUALS,
	GREATER_THAN,
	LESS_THAN,
	MAX
}

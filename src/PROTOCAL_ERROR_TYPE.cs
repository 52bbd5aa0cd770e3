/// <summary>
/// Error results (byte) of the double-speed reply; 0 is success.
/// </summary>
public enum PROTOCAL_ERROR_TYPE
{
	E_NOT_ENOUGH_MONEY = 1,
	E_INVALID_COST = 2,
	E_INVALID_MATCH = 3,
	E_ALREADY_SPEEDUP = 4
}

/// <summary>
/// eGPRT_NONE is 0, so an unset GP_RANK_TYPE reads as eGPRT_NONE.
/// </summary>
public enum GP_RANK_TYPE
{
	eGPRT_NONE,
	eGPRT_MONTHLY,
	eGPRT_SEASON,
	eGPRT_TOTAL
}

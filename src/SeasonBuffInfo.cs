/// <summary>
/// Holds one season-buff row: its ID, the level and step it matches, and a MIN/MAX range.
/// </summary>
public class SeasonBuffInfo
{
	public int BuffID;
	public int Buff_SeasonLevel;
	public int Buff_SeasonStep;
	public int Buff_MIN;
	public int Buff_MAX;

	public SeasonBuffInfo()
	{
		BuffID = 0;
		Buff_SeasonLevel = 0;
		Buff_SeasonStep = 0;
		Buff_MIN = 0;
		Buff_MAX = 0;
	}
}

/// <summary>
/// Four emblem steps, 0 to 3, with MAX as their count, plus an item ID and count pair.
/// </summary>
public enum EMBLEM_STEP
{
	STEP1 = 0,
	STEP2 = 1,
	STEP3 = 2,
	STEP4 = 3,
	MAX = 4,
}

public struct EmblemItemInfo
{
	public int itemID;
	public int count;
}

/// <summary>
/// Button kinds and player-change categories, each numbered from 0 in declared order.
/// </summary>
public enum BTNTYPE
{
	DEFAULT = 0,
	RETRADE,
	END,
}

public enum CHANGEPLAYERTYPE
{
	PITCHER = 0,
	FIELDER,
	BATTER,
}

/// <summary>
/// Index of the rematch option toggles (OptionBtn).
/// </summary>
public enum eRematchNo
{
	NO1 = 0,
	NO2 = 1,
	NO3 = 2,
	NO4 = 3
}

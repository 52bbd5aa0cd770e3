/// <summary>
/// The only member holds 5, and it is read by casting to int.
/// </summary>
public enum LEAGUE_DEFINE
{
	eLD_REGULAR_LEAGUE_COUNT = 5
}

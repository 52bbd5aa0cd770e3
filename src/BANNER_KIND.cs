/// <summary>
/// The BannerKind column of the banner table.
/// </summary>
public enum BANNER_KIND
{
	MAIN = 0,
	COMMUNITY = 1,
	FREESTAR = 2
}

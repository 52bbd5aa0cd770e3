/// <summary>
/// Ad banners passed to the native side (UnityToApp.setBanner).
/// </summary>
public enum E_BANNER_TYPE
{
	E_ADBIX_BANNER,
	E_ADBIX_FULLBANNER,
	BANNER_BOTTOM,
	BANNER_MIDDLE,
	BANNER_RECORD
}

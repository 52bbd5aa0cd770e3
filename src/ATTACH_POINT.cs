/// <summary>
/// Four attach points valued 0 to 3 in declaration order: cap, helmet and the two bat points.
/// </summary>
public enum ATTACH_POINT
{
	eAP_CAP,
	eAP_HELMET,
	eAP_BAT_L,
	eAP_BAT_R
}

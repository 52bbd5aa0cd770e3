/// <summary>
/// Values 0 to 3 in declaration order; eBP_INSIDE follows eBP_LEFT, eBP_CENTER and eBP_RIGHT.
/// </summary>
public enum BALL_POS
{
	eBP_LEFT,
	eBP_CENTER,
	eBP_RIGHT,
	eBP_INSIDE
}

/// <summary>
/// Five object kinds are numbered 0 to 4, and eGOT_MAX equals 5, their count.
/// </summary>
public enum GOBJECT_TYPE
{
	HitLBase,
	HitRBase,
	BatterCamera,
	BroadcastCamera,
	PitcherCamera,
	eGOT_MAX
}

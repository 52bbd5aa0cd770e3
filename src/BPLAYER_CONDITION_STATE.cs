/// <summary>
/// Player condition, zero-based from the worst (HDLPlayUI); eBPCS_COUNT sizes the five per-state
/// weights of PlayerStatSpecialTBL, and eBPCS_MAX is the state without a condition effect (rate 1).
/// </summary>
public enum BPLAYER_CONDITION_STATE
{
	eBPCS_WORST = 0,
	eBPCS_BAD = 1,
	eBPCS_NORMAL = 2,
	eBPCS_GOOD = 3,
	eBPCS_BEST = 4,
	eBPCS_MAX = 5,
	eBPCS_COUNT = 5
}

/// <summary>
/// Release grades from worst to best, as the switches list them: a release below eBPP_RELEASE_GOOD
/// is a worse one (HDLSceneState).
/// </summary>
public enum BPLAYER_PITCH_RELEASE
{
	eBPP_RELEASE_MISS = 0,
	eBPP_RELEASE_BAD = 1,
	eBPP_RELEASE_NORMAL = 2,
	eBPP_RELEASE_GOOD = 3,
	eBPP_RELEASE_PERFECT = 4
}

/// <summary>
/// States of the home-run mode (HitLocalSceneState), in the order a round goes through them.
/// </summary>
public enum eHSS_STATE_NO
{
	eHSS_SETTING,
	eHSS_LINEUP,
	eHSS_PLAY_READY,
	eHSS_READY_HITTING,
	eHSS_WAIT_READY_HITTING,
	eHSS_NEXT_READY_HITTING,
	eHSS_THROW,
	eHSS_BALL_SLIDING,
	eHSS_BALL_END,
	eHSS_RESULT
}

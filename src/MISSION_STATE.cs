public enum MISSION_STATE
{
	NONE,
	ACCEPT,
	REWARD = 1,
	COMPLETE,
	COMPLETE_READY,

	// Mission scene tabs, as s_LevelManager.MISSION_JUMP_MENU: 0 daily, 2 challenge.
	MISSION_DAILY = 0,
	MISSION_CHALLENGE = 2
}

public enum MISSION_STATE
{
	NONE,
	ACCEPT,
	COMPLETE,
	COMPLETE_READY,

	// Mission scene tabs, as s_LevelManager.MISSION_JUMP_MENU: 0 daily, 2 challenge.
	MISSION_DAILY = 0,
	MISSION_CHALLENGE = 2
}

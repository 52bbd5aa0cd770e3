/// <summary>
/// Ids that GetClassType() returns for scene managers and scene UIs; tables use CLASS_OBJECT.
/// They are compared with an int (GetClassType() == CLASS_TYPE.X), so they are int constants.
/// Only equality matters. The literal ids some classes return stay theirs and are kept clear of:
/// PreLoadingSceneManager 1, DefenderScene 7, LeagueMainSceneManager 18, GameOptionSceneManager 20,
/// MailBoxSceneManager 27, BattleModeCountrySelectSceneManager 40,
/// MatchDaySceneManager 43, MatchDayResultSceneManager 44, UClient 100.
/// </summary>
public static class CLASS_TYPE
{
	public const int CT_HITLOCALSCENE					= 2;	// HitLocalSceneManager
	public const int CT_LOGO_SCENE_MGR					= 3;
	public const int CT_SCENE_UI						= 5;	// scene UIs
	public const int CT_HDLSceneManager					= 6;
	public const int CT_HITMODE_LOBBY					= 9;
	public const int CT_LEAGUE_RANK_SCENE_MGR			= 10;
	public const int CT_SCENE_MANAGER_SCHEDULE			= 11;	// LeagueScheduleSceneManager
	public const int CT_TEAMCREATE_SCENE_MGR			= 12;
	public const int CT_LEAGUE_HIDDENSELECT_SCENE_MGR	= 13;
	public const int CT_SINGLEPLAYMENU_SCENE_MGR		= 14;
	public const int CT_LOAD_SCENE_MGR					= 15;
	public const int CT_BATTLEMODE_RESULT_SCENE_MGR		= 16;
	public const int CT_POSTSEASONTREE_SCENE_MGR		= 17;
	public const int CT_ACHIEVEMENT_SCENE_MGR			= 19;
	public const int CT_LEAGUE_SETTING_SCENE_MGR		= 21;
	public const int LA_LEAGUE_INTRO_SCENE_MGR			= 22;
	public const int CT_LEAGUE_MATCHRESULT_SCENE_MGR	= 23;
	public const int CT_FRIENDSHIP_MODE					= 24;
	public const int eCT_SHOPSCENE						= 25;
	public const int eGCT_SCENE_MANAGER					= 26;	// LeagueResultSceneManager
	public const int CT_LEAGUE_MATCHREWARD_SCENE_MGR	= 28;
	public const int LA_LEAGUE_HISTORY_SCENE_MGR		= 29;
	public const int CT_MISSION_SCENE_MGR				= 30;
	public const int CLASS_GAMESCENE_MANAGER			= 31;	// GameHelpSceneManager
	public const int CT_TUTORIAL						= 32;
	public const int CT_TEAMMANAGEMENT_SCENE_MGR		= 33;
}

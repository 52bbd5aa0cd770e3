/// <summary>
/// Row ids of the common string table (BCommonStringTBL). The error-report popup is the one
/// GameOptionSceneUI opens with the same report action (1090501, 1019212); the others have rows of
/// their own.
/// </summary>
public enum UI_RES_STRING
{
	OPTION_REPORT_TITLE = 1090501,
	OPTION_REPORT_MESSAGE = 1019212,
	UIS_ERROR_NORMAL = 1180101,
	UIS_ERROR_INVALID_VALUE = 1180102,
	UIS_ERROR_INVALID_TEAMUID = 1180103,
	UIS_BATTLEROYAL_2 = 1180104,
	UIS_GAME_PLAY_BUTTON = 1180105,
	UIS_TEAM_NO_PITCHER = 1180106,
	UIS_TEAM_NO_DEF_POSITION = 1180107
}

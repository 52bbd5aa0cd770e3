/// <summary>
/// Background music in the order SoundManager.Initialize loads its six tracks.
/// </summary>
public enum GAME_BGM
{
	eGBGM_LINEUP = 0,
	eGBGM_INNING,
	eGBGM_CHANGE,
	eGBGM_RESULT_WIN,
	eGBGM_RESULT_LOSE,
	eGBGM_POSTSEASON_WIN,
	GBGM_END
}

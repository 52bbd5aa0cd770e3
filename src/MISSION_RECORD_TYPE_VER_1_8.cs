/// <summary>
/// Mission records saved up to app 1.8. The next one, P_INNING9PERFECT, is read on its own (file
/// version above 1), so MAX is that entry.
/// </summary>
public enum MISSION_RECORD_TYPE_VER_1_8
{
	MAX = (int)MISSION_RECORD_TYPE.P_INNING9PERFECT
}

/// <summary>
/// Index of LocalDataManager.m_MatchInfo; the league match is entry 1, as the league result and
/// the text broadcast read it.
/// </summary>
public enum SchedulePlayType
{
	League = 1
}

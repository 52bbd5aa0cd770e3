public enum TEAM_ABLITY
{
    /// <summary>
    /// 정확성
    /// </summary>
    eTA_ACCURACY,
    /// <summary>
    /// 파워
    /// </summary>
    eTA_POWER,
    /// <summary>
    /// 선구안
    /// </summary>
    eTA_EYE,
    /// <summary>
    /// 안정성
    /// </summary>
    eTA_HIT,
    /// <summary>
    /// Enum 개수
    /// </summary>
    eTA_COUNT,

    BATTING = 0,
    FIELDING,
    PITCHING,
    RUNNING,
    MAX
}

/// <summary>
/// 팀간 팀 재능치
/// </summary>
public class TeamRate
{
    public byte m_teamUID;
    /// <summary>
    /// 팀간 4가지 부문 재능치
    /// </summary>
    public float[] m_TeamAbility = new float[(int)TEAM_ABLITY.eTA_COUNT];

    public TeamRate()
    {

    }

    /// <summary>
    /// Averages the four abilities; eTA_COUNT is 4. For example, 60, 80, 70 and 90 give 75.
    /// </summary>
    public float GetAvg()
    {
        return ((m_TeamAbility[(int)TEAM_ABLITY.eTA_ACCURACY] +
                m_TeamAbility[(int)TEAM_ABLITY.eTA_POWER] +
                m_TeamAbility[(int)TEAM_ABLITY.eTA_EYE] +
                m_TeamAbility[(int)TEAM_ABLITY.eTA_HIT])/(int)TEAM_ABLITY.eTA_COUNT);
    }

    public void Init( )
    {
        for( int i = 0; i < (int)TEAM_ABLITY.eTA_COUNT; i++ )
        {
           m_TeamAbility[i] = 0;
        }
    }

    /// <summary>
    /// Adds to the current value rather than replacing it; call Init first to reset every ability
    /// to zero.
    /// </summary>
    public void AddValue(TEAM_ABLITY nType, float nValue)
    {
        m_TeamAbility[(int)nType] = m_TeamAbility[(int)nType] + nValue;
    }
}

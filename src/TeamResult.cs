/// <summary>
/// Holds one team's standings: ranks, games behind, winning rate and streak, plus private win and
/// loss totals. A pending game result is staged in _RESULT (1 win, 2 loss). While a result is
/// staged, _WIN and _LOSE already include it, but OriWin and OriLose return only the committed
/// totals. ApplyResult commits the staged result into the totals and the streak, then clears it.
/// </summary>
public class TeamResult
{
    public byte m_teamUID;                          //팀 uid
    public LEAGUE_DIVISION m_Division;              //지구
    public byte m_CurrDivisionRank;                    //현재 지구 순위
    public byte m_PrevDivisionRank;                    //전 날 지구 순위
    public byte m_WildCardRank;                     //와일드 카드 순위
    public float m_DivisionGameBehind;            //지구 선두와 게임 차
    public float m_WildCardGameBehind;            //와일드 카드 선두와 게임 차    
    public float m_Avg;                           //승률
    public int m_Successive;                        //연승,연패    
    public bool m_Top;                              //팀 최상위 마무리됨

    private int m_Win;
    private int m_Lose;
    private int m_Result = 0;                           //승리 or 패배 (1:승리 2:패배)

    public TeamResult()
    {
    }

    /// <summary>
    /// Leaves m_teamUID, m_Division and m_WildCardRank as they were.
    /// </summary>
    public void Init()
    {
        m_CurrDivisionRank = 0;
        m_PrevDivisionRank = 0;
        m_Avg = 0;
        m_Successive = 0;
        m_Top = false;
        m_DivisionGameBehind = 0;
        m_WildCardGameBehind = 0;

        m_Win = 0;
        m_Lose = 0;
        m_Result = 0;
    }

    public int OriWin() { return m_Win; }
    public int OriLose() { return m_Lose; }

    public int _WIN
    {
        get { if (m_Result == 1) { return m_Win + 1; } else { return m_Win; } }
        set { m_Win = value; }
    }

    public int _LOSE
    {
        get { if (m_Result == 2) { return m_Lose + 1; } else { return m_Lose; } }
        set { m_Lose = value; }
    }

    public int _RESULT
    {
        get { return m_Result; }
        set { m_Result = value; }
    }

    /// <summary>
    /// m_Successive is positive during a winning streak and negative during a losing one. A result
    /// against the current direction restarts it at 1 or -1; for example, -3 followed by a win
    /// becomes 1. Any other m_Result value changes nothing but is still cleared.
    /// </summary>
    public void ApplyResult()
    {
        if (m_Result == 1)
        {
            ++m_Win;

            if (m_Successive > 0)
                ++m_Successive;
            else
                m_Successive = 1;
        }
        else if (m_Result == 2)
        {
            ++m_Lose;

            if (m_Successive > 0)
                m_Successive = -1;
            else
                --m_Successive;
        }

        m_Result = 0;
    }
}

/// <summary>
/// Holds the nine postseason series of a bracket as PostSeasonSeries objects: a wild card, two
/// division series and a championship for each league, plus the world series. Each series has a
/// fixed number of game slots (1, 5 or 7). Lookups map a POST_SEASON_MATCH value to a series, its
/// game array or a single game. GetMySeriesRecord finds the series of a given round that a team
/// plays in by checking each series' first game, then reports that team's wins and losses from its
/// own side. m_myPosition chooses which series InitSeasonMatchResult clears the winner of.
/// </summary>
public class PostSeasonInfo
{
    public SERIES_TYPE m_seriesType;            //데이터 보정을 위한 시즌 정보       
    public POST_SEASON_MATCH m_myPosition;

    /// <summary>
    /// Slot counts are one game for a wild card, five for a division series and seven for a
    /// championship or the world series. CalcSeriesEnd derives the number of wins needed from these
    /// lengths.
    /// </summary>
    public PostSeasonSeries m_ALWC = new PostSeasonSeries(1, POST_SEASON_MATCH.ePSM_AL_WC);
    public PostSeasonSeries m_ALDS1 = new PostSeasonSeries(5, POST_SEASON_MATCH.ePSM_AL_DS1);
    public PostSeasonSeries m_ALDS2 = new PostSeasonSeries(5, POST_SEASON_MATCH.ePSM_AL_DS2);
    public PostSeasonSeries m_ALCS = new PostSeasonSeries(7, POST_SEASON_MATCH.ePSM_AL_CS);

    public PostSeasonSeries m_NLWC = new PostSeasonSeries(1, POST_SEASON_MATCH.ePSM_NL_WC);
    public PostSeasonSeries m_NLDS1 = new PostSeasonSeries(5, POST_SEASON_MATCH.ePSM_NL_DS1);
    public PostSeasonSeries m_NLDS2 = new PostSeasonSeries(5, POST_SEASON_MATCH.ePSM_NL_DS2);
    public PostSeasonSeries m_NLCS = new PostSeasonSeries(7, POST_SEASON_MATCH.ePSM_NL_CS);

    public PostSeasonSeries m_WS = new PostSeasonSeries(7, POST_SEASON_MATCH.ePSM_WS);

    /// <summary>
    /// Keeps the existing arrays and only resets their games and winners, so the slot counts set by
    /// the field initializers survive every reset.
    /// </summary>
    public void Init()
    {
        m_seriesType = SERIES_TYPE.eST_NONE;
        m_myPosition = POST_SEASON_MATCH.ePSM_NONE;

        m_ALWC.Init();
        m_ALDS1.Init();
        m_ALDS2.Init();
        m_ALCS.Init();

        m_NLWC.Init();
        m_NLDS1.Init();
        m_NLDS2.Init();
        m_NLCS.Init();

        m_WS.Init();
    }

    /// <summary>
    /// Clears only the winner of the series that m_myPosition names and leaves its game results as
    /// they are. ePSM_NONE, or any value not listed, changes nothing.
    /// </summary>
    public void InitSeasonMatchResult()
    {
        switch (m_myPosition)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC:
                m_ALWC.m_Winner = 0;
                break;

            case POST_SEASON_MATCH.ePSM_AL_DS1:
                m_ALDS1.m_Winner = 0;
                break;

            case POST_SEASON_MATCH.ePSM_AL_DS2:
                m_ALDS2.m_Winner = 0;
                break;

            case POST_SEASON_MATCH.ePSM_AL_CS:
                m_ALCS.m_Winner = 0;
                break;

            case POST_SEASON_MATCH.ePSM_NL_WC:
                m_NLWC.m_Winner = 0;
                break;

            case POST_SEASON_MATCH.ePSM_NL_DS1:
                m_NLDS1.m_Winner = 0;
                break;

            case POST_SEASON_MATCH.ePSM_NL_DS2:
                m_NLDS2.m_Winner = 0;
                break;

            case POST_SEASON_MATCH.ePSM_NL_CS:
                m_NLCS.m_Winner = 0;
                break;

            case POST_SEASON_MATCH.ePSM_WS:
                m_WS.m_Winner = 0;
                break;
        }
    }

    /// <summary>
    /// Returns null for ePSM_NONE or any value not listed, so callers must check the result before
    /// using it.
    /// </summary>
    public PostSeasonSeries GetSeriesInfo(POST_SEASON_MATCH type)
    {
        switch (type)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC: return m_ALWC;
            case POST_SEASON_MATCH.ePSM_AL_DS1: return m_ALDS1;
            case POST_SEASON_MATCH.ePSM_AL_DS2: return m_ALDS2;
            case POST_SEASON_MATCH.ePSM_AL_CS: return m_ALCS;

            case POST_SEASON_MATCH.ePSM_NL_WC: return m_NLWC;
            case POST_SEASON_MATCH.ePSM_NL_DS1: return m_NLDS1;
            case POST_SEASON_MATCH.ePSM_NL_DS2: return m_NLDS2;
            case POST_SEASON_MATCH.ePSM_NL_CS: return m_NLCS;

            case POST_SEASON_MATCH.ePSM_WS: return m_WS;

            default: return null;
        }
    }

    /// <summary>
    /// Returns the series' own array, not a copy, so writing through it changes the stored games.
    /// </summary>
    public TeamRoundInfo[] GetSeries(POST_SEASON_MATCH type)
    {
        switch (type)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC: return m_ALWC.m_Series;
            case POST_SEASON_MATCH.ePSM_AL_DS1: return m_ALDS1.m_Series;
            case POST_SEASON_MATCH.ePSM_AL_DS2: return m_ALDS2.m_Series;
            case POST_SEASON_MATCH.ePSM_AL_CS: return m_ALCS.m_Series;

            case POST_SEASON_MATCH.ePSM_NL_WC: return m_NLWC.m_Series;
            case POST_SEASON_MATCH.ePSM_NL_DS1: return m_NLDS1.m_Series;
            case POST_SEASON_MATCH.ePSM_NL_DS2: return m_NLDS2.m_Series;
            case POST_SEASON_MATCH.ePSM_NL_CS: return m_NLCS.m_Series;

            case POST_SEASON_MATCH.ePSM_WS: return m_WS.m_Series;

            default: return null;
        }
    }

    /// <summary>
    /// round is a zero-based game index. An unknown type returns null before any indexing is done.
    /// A round past the slot count throws IndexOutOfRangeException; for a wild card series, any
    /// round above 0 does this.
    /// </summary>
    public TeamRoundInfo GetSeriesMatch(POST_SEASON_MATCH type, int round)
    {
        switch (type)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC: return m_ALWC.m_Series[round];
            case POST_SEASON_MATCH.ePSM_AL_DS1: return m_ALDS1.m_Series[round];
            case POST_SEASON_MATCH.ePSM_AL_DS2: return m_ALDS2.m_Series[round];
            case POST_SEASON_MATCH.ePSM_AL_CS: return m_ALCS.m_Series[round];

            case POST_SEASON_MATCH.ePSM_NL_WC: return m_NLWC.m_Series[round];
            case POST_SEASON_MATCH.ePSM_NL_DS1: return m_NLDS1.m_Series[round];
            case POST_SEASON_MATCH.ePSM_NL_DS2: return m_NLDS2.m_Series[round];
            case POST_SEASON_MATCH.ePSM_NL_CS: return m_NLCS.m_Series[round];

            case POST_SEASON_MATCH.ePSM_WS: return m_WS.m_Series[round];

            default: return null;
        }
    }

    /// <summary>
    /// Searches the series of the requested round in order, AL before NL, and stops at the first
    /// one whose game 0 includes uid. Returns false, with both counts left at 0, if no series holds
    /// the team or the type is not division series, championship or world series. Wild card series
    /// are never searched.
    /// </summary>
    public bool GetMySeriesRecord(SERIES_TYPE type, byte uid, out int myWin, out int myLose)
    {
        bool bHome = false;
        byte otherUid = 0;

        myWin = 0;
        myLose = 0;

        switch (type)
        {
            case SERIES_TYPE.eST_DIVISION_SERIES:
                // IsTeamMatch reports through bHome whether uid is the home team of game 0.
                // otherUid is not used afterwards.
                if (m_ALDS1.m_Series[0].IsTeamMatch(uid, out bHome, out otherUid))
                {
                    // GetSeriesHomeTeamRecord counts from the side of the game-0 home team, so the
                    // outputs are swapped when uid is the visitor there. Example: if the home side
                    // has 1 win and 2 losses, the swap gives myWin 2 and myLose 1.
                    if (bHome == true)
                        m_ALDS1.GetSeriesHomeTeamRecord(out myWin, out myLose);
                    else
                        m_ALDS1.GetSeriesHomeTeamRecord(out myLose, out myWin);

                    return true;
                }

                if (m_ALDS2.m_Series[0].IsTeamMatch(uid, out bHome, out otherUid))
                {
                    if (bHome == true)
                        m_ALDS2.GetSeriesHomeTeamRecord(out myWin, out myLose);
                    else
                        m_ALDS2.GetSeriesHomeTeamRecord(out myLose, out myWin);

                    return true;
                }

                if (m_NLDS1.m_Series[0].IsTeamMatch(uid, out bHome, out otherUid))
                {
                    if (bHome == true)
                        m_NLDS1.GetSeriesHomeTeamRecord(out myWin, out myLose);
                    else
                        m_NLDS1.GetSeriesHomeTeamRecord(out myLose, out myWin);

                    return true;
                }

                if (m_NLDS2.m_Series[0].IsTeamMatch(uid, out bHome, out otherUid))
                {
                    if (bHome == true)
                        m_NLDS2.GetSeriesHomeTeamRecord(out myWin, out myLose);
                    else
                        m_NLDS2.GetSeriesHomeTeamRecord(out myLose, out myWin);

                    return true;
                }
                break;

            case SERIES_TYPE.eST_CHAMPION_SHIP:
                if (m_ALCS.m_Series[0].IsTeamMatch(uid, out bHome, out otherUid))
                {
                    if (bHome == true)
                        m_ALCS.GetSeriesHomeTeamRecord(out myWin, out myLose);
                    else
                        m_ALCS.GetSeriesHomeTeamRecord(out myLose, out myWin);

                    return true;
                }

                if (m_NLCS.m_Series[0].IsTeamMatch(uid, out bHome, out otherUid))
                {
                    if (bHome == true)
                        m_NLCS.GetSeriesHomeTeamRecord(out myWin, out myLose);
                    else
                        m_NLCS.GetSeriesHomeTeamRecord(out myLose, out myWin);

                    return true;
                }
                break;

            case SERIES_TYPE.eST_WORLD_SERIES:
                if (m_WS.m_Series[0].IsTeamMatch(uid, out bHome, out otherUid))
                {
                    if (bHome == true)
                        m_WS.GetSeriesHomeTeamRecord(out myWin, out myLose);
                    else
                        m_WS.GetSeriesHomeTeamRecord(out myLose, out myWin);

                    return true;
                }
                break;
        }
         
        return false;
    }
}

/// <summary>
/// One series: its fixed game slots and the uid of its winner. m_Winner stays 0 until CalcSeriesEnd
/// finds a majority.
/// </summary>
public class PostSeasonSeries
{
    public POST_SEASON_MATCH m_SeriesType;              //시리즈 타입
    public TeamRoundInfo[] m_Series;                    //Round정보
    public byte m_Winner;                               //시리즈 승리팀

    /// <summary>
    /// count fixes the number of slots for the object's lifetime. Each slot gets its own
    /// TeamRoundInfo so that Init can reset them in place.
    /// </summary>
    public PostSeasonSeries(int count, POST_SEASON_MATCH type)
    {
        m_Series = new TeamRoundInfo[count];

        for (int i = 0; i < count; i++)
        {
            m_Series[i] = new TeamRoundInfo();
        }

        m_SeriesType = type;
    }

    public void Init()
    {
        for (int i = 0; i < m_Series.Length; i++)
        {
            m_Series[i].Init();
        }

        m_Winner = 0;
    }

    /// <summary>
    /// A side wins once its win count exceeds half the slots under integer division. For 7 slots,
    /// 7/2 is 3, so 4 wins are needed; for 5 slots, 3 wins; for 1 slot, 1 win. The home side is
    /// checked first. If neither side has enough wins, m_Winner is left unchanged rather than
    /// reset.
    /// </summary>
    public void CalcSeriesEnd()
    {
        int homeWin = 0;
        int awayWin = 0;

        GetSeriesHomeTeamRecord(out homeWin, out awayWin);

        if (m_Series.Length /2 < homeWin)
        {
            // The winner is the team hosting game 0, the same team GetSeriesHomeTeamRecord counts
            // as home.
            m_Winner = m_Series[0].m_homeTeam;
        }
        else if (m_Series.Length/2 < awayWin)
        {
            m_Winner = m_Series[0].m_awayTeam;
        }
    }

    /// <summary>
    /// Counts wins for the team hosting game 0 against its opponent across every slot. When hosting
    /// changes between games, the score comparison is flipped, so "home" here always means that one
    /// team. A tied score is counted for awayWin in both branches.
    /// </summary>
    public void GetSeriesHomeTeamRecord(out int homeWin, out int awayWin)
    {
        byte homeTeam = m_Series[0].m_homeTeam;

        homeWin = 0;
        awayWin = 0;

        for (int i = 0; i < m_Series.Length; i++)
        {
            // Games whose m_result is false are not counted toward either side.
            if (m_Series[i].m_result == false)
                continue;

            if (homeTeam == m_Series[i].m_homeTeam)
            {
                if (m_Series[i].m_homeTeamScore > m_Series[i].m_awayTeamScore)
                    ++homeWin;
                else
                    ++awayWin;
            }
            else
            {
                // The series home team is the visitor in this game, so its score is the away
                // score.
                if (m_Series[i].m_awayTeamScore > m_Series[i].m_homeTeamScore)
                    ++homeWin;
                else
                    ++awayWin;
            }
        }
    }
}

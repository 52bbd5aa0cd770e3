/*
 * Builds the regular-season calendar from one of three schedule tables and fills the game lists
 * for each playoff series. CalcLeagueSchedule picks a table by league length and records the
 * player's match count. It then groups every table row into month and day buckets, flags the days
 * the player's team plays, and writes the first and last dates it sees into shared league and
 * global state. A second pass over the finished calendar gives each team a pitcher rotation slot
 * that cycles through five values. The three series methods fill caller-supplied arrays with the
 * home and away order and the rotation slot for each game.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueScheduleMaker
{
    /// <summary>
    /// Callers always get a new dictionary keyed by month; for an unmatched league type it comes
    /// back empty after the error log.
    /// </summary>
    public static void CalcLeagueSchedule( LEAGUE_TYPE type, out Dictionary< byte, MonthlyScheduleInfo > scheduleInfo )
    {
        scheduleInfo = new Dictionary< byte, MonthlyScheduleInfo >();

        // Stays null when type matches none of the cases or the table is not a dictionary of
        // ScheduleData, which leads to the error return below.
        Dictionary< uint, ScheduleData > InfoTBL = null;
        switch( type )
        {
            // The three cases differ only in the table used and the match count stored for the
            // player: 162, 100 or 62 games.
            case LEAGUE_TYPE.eLT_FULL_TIME:
                {
                    ScheduleFullTBL pTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SCHEDULE_FULL_TBL) as ScheduleFullTBL;
                    InfoTBL = pTBL.GetTBL() as Dictionary< uint, ScheduleData >;
                    GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 162;
                }
                break;
            case LEAGUE_TYPE.eLT_2_3_TIME:
                {
                    Schedule100TBL pTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SCHEDULE_100_TBL) as Schedule100TBL;
                    InfoTBL = pTBL.GetTBL() as Dictionary< uint, ScheduleData >;
                    GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 100;
                }
                break;
            case LEAGUE_TYPE.eLT_1_3_TIME:
                {
                    Schedule62TBL pTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SCHEDULE_62_TBL) as Schedule62TBL;
                    InfoTBL = pTBL.GetTBL() as Dictionary< uint, ScheduleData >;
                    GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 62;
                }
                break;
        }

        if( InfoTBL == null )
        {
            Debug.LogError(" LeagueScheduleMaker Error!! : " + type );
            return;
        }

        // Reset to 0 so the first row enumerated sets the starting month and day; after that the
        // month is non-zero and left alone, as long as table months are non-zero.
        GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month = 0; 
        foreach ( KeyValuePair< uint, ScheduleData > pair in  InfoTBL )
        {
            if( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month == 0 )
            {
                GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month = pair.Value.m_Month; 
                GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Day = pair.Value.m_Day;
            }

            // Month and day buckets are created the first time they are seen and reused after
            // that, so several rows on one date share one DailyScheduleInfo.
            MonthlyScheduleInfo monthInfo = null;
            if( scheduleInfo.ContainsKey( pair.Value.m_Month ) )
            {
                monthInfo = scheduleInfo[ pair.Value.m_Month ];
            }
            else
            {
                monthInfo = new MonthlyScheduleInfo();
                monthInfo.m_Month = pair.Value.m_Month;
                scheduleInfo.Add( pair.Value.m_Month, monthInfo );
            }

            DailyScheduleInfo dayInfo = null;
            if( monthInfo.m_DailyScheduleInfo.ContainsKey( pair.Value.m_Day ) )
            {
                dayInfo = monthInfo.m_DailyScheduleInfo[ pair.Value.m_Day ];
            }
            else
            {
                dayInfo = new DailyScheduleInfo();
                dayInfo.m_Month = pair.Value.m_Month;
                dayInfo.m_Day = pair.Value.m_Day;
                monthInfo.m_DailyScheduleInfo.Add( pair.Value.m_Day, dayInfo );
            }

            // A day is flagged if any of its games involves the player's team, whether at home or
            // away.
            if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == pair.Value.m_HomeTeam ||
                GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == pair.Value.m_AwayTeam )
            {
                dayInfo.m_MyMatch = true;
            }

            TeamRoundInfo roundInfo = new TeamRoundInfo();
            roundInfo.m_homeTeam = pair.Value.m_HomeTeam;
            roundInfo.m_awayTeam = pair.Value.m_AwayTeam;
            // Any non-zero DH value in the table counts as true.
            roundInfo.m_DH = (pair.Value.m_DH == 0) ? false : true;

            dayInfo.m_TeamRoundInfo.Add( roundInfo );

            // These are overwritten on every row, so they end up holding the date of the last row
            // enumerated.
            GlobalData.g_LastMonth = pair.Value.m_Month; 
            GlobalData.g_LastDay = pair.Value.m_Day;
        }

        // Team IDs are used as 1-based indices, so each must lie between 1 and 30 or the indexing
        // throws.
        int[] homeTeamCount = new int[30];
        int[] awayTeamCount = new int[30];
        int[] pitherRot = new int[30];

        foreach ( KeyValuePair< byte, MonthlyScheduleInfo > monthPair in  scheduleInfo )
        {
            foreach ( KeyValuePair< byte, DailyScheduleInfo > dayPair in monthPair.Value.m_DailyScheduleInfo )
            {
                foreach( TeamRoundInfo info in dayPair.Value.m_TeamRoundInfo )
                {
                    // A team's slot is the number of games it has been given so far, modulo 5, in
                    // the order the calendar is enumerated: its first game gets slot 0, its sixth
                    // game slot 0 again, and its seventh slot 1.
                    info.m_homeTeamPitcherRot = (byte)( pitherRot[ info.m_homeTeam-1 ] % 5 );
                    info.m_awayTeamPitcherRot = (byte)( pitherRot[ info.m_awayTeam-1 ] % 5 );

                    homeTeamCount[ info.m_homeTeam-1 ]++;

                    pitherRot[ info.m_homeTeam-1 ]++;

                    awayTeamCount[ info.m_awayTeam-1 ]++;

                    pitherRot[ info.m_awayTeam-1 ]++;
                }
            }   
        }
    }

    /// <summary>
    /// Only the first element is written, so the wild card is a single game; series must have at
    /// least one non-null element.
    /// </summary>
    public static void CalcWildCardSchedule( byte homeTeam, byte awayTeam, TeamRoundInfo[] series )
    {
        series[0].m_type = SERIES_TYPE.eST_WILDCARD;
        series[0].m_homeTeam = homeTeam;
        series[0].m_awayTeam = awayTeam;
    }

    /// <summary>
    /// homeTeam hosts games 0, 1 and 4 and awayTeam hosts games 2 and 3; the rotation slot equals
    /// the game index, 0 to 4. series needs five non-null elements.
    /// </summary>
    public static void CalcDivisionSchedule( byte homeTeam, byte awayTeam, TeamRoundInfo[] series )
    {
        for (int i=0; i < 5; i++)
        {
            series[i].m_type = SERIES_TYPE.eST_DIVISION_SERIES;
            series[i].m_homeTeamPitcherRot = (byte)(i % 5 );
            series[i].m_awayTeamPitcherRot = (byte)(i % 5 );
            switch ( i )
            {
                case 0: case 1: case 4:
                    series[i].m_homeTeam = homeTeam;
                    series[i].m_awayTeam = awayTeam;
                    break;
                case 2: case 3:
                    series[i].m_homeTeam = awayTeam;
                    series[i].m_awayTeam = homeTeam;
                    break;  
            }
        }
    }

    /// <summary>
    /// Seven games hosted in a 2-3-2 pattern, with homeTeam hosting games 0, 1, 5 and 6. The
    /// rotation wraps, so games 5 and 6 reuse slots 0 and 1. series needs seven non-null elements.
    /// </summary>
    public static void CalcChampionShipSchedule( byte homeTeam, byte awayTeam, TeamRoundInfo[] series )
    {
        for (int j=0; j < 7; j++)
        {
            series[j].m_type = SERIES_TYPE.eST_CHAMPION_SHIP;
            series[j].m_homeTeamPitcherRot = (byte)(j % 5 );
            series[j].m_awayTeamPitcherRot = (byte)(j % 5 );
            switch ( j )
            {
                case 0: case 1: case 5: case 6:
                    series[j].m_homeTeam = homeTeam;
                    series[j].m_awayTeam = awayTeam;
                    break;
                case 2: case 3: case 4:
                    series[j].m_homeTeam = awayTeam;
                    series[j].m_awayTeam = homeTeam;
                    break;  
            }
        }
    }
    /// <summary>
    /// Uses the same home pattern and rotation as the championship series and differs only in the
    /// series type it writes.
    /// </summary>
    public static void CalcWorldSeriesSchedule( byte homeTeam, byte awayTeam, TeamRoundInfo[] series )
    {
        for (int j=0; j < 7; j++)
        {
            series[j].m_type = SERIES_TYPE.eST_WORLD_SERIES;
            series[j].m_homeTeamPitcherRot = (byte)(j % 5 );
            series[j].m_awayTeamPitcherRot = (byte)(j % 5 );
            switch ( j )
            {
                case 0: case 1: case 5: case 6:
                    series[j].m_homeTeam = homeTeam;
                    series[j].m_awayTeam = awayTeam;
                    break;
                case 2: case 3: case 4:
                    series[j].m_homeTeam = awayTeam;
                    series[j].m_awayTeam = homeTeam;
                    break;  
            }
        }
    }
}

/*
 * Runs one day of a baseball league season and its postseason bracket, and saves the results
 * through the level manager's game data storage. Each day, CalcDayResult plays every scheduled
 * game: the player's own game goes through the storage's AILeagueSimulationManager or is read back
 * from it, and every other game uses this class's own simulator. UpdateNextRound then moves the
 * calendar or the series round forward. At the end of the regular season it fills in the awards,
 * seeds the bracket and either sets up the player's postseason or simulates the whole postseason
 * at once. SaveTodayMatchData, SaveLeagueData and ReMatch apply, write or roll back the day's
 * records around these steps.
 */
using UnityEngine;

public class LeagueManager
{
    /// <summary>
    /// Set only by Initialize, and every method below reads it, so Initialize must run before any
    /// other call.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER;
	/// <summary>
	/// Simulator for games that do not involve the player's team. The player's own games use
	/// m_GameDataStorage.m_AILeagueSimulationManager, so one never overwrites the other's teams or
	/// pitcher results.
	/// </summary>
	private AISimulationManager m_simulationManager;
	/// <summary>
	/// These three flags make IsTestCase true, and CalcMatchResult then forces the player's own
	/// game into automatic simulation.
	/// </summary>
	private bool m_bFullSimulMode = false;
	private bool m_bMonthSimulMode = false;
	private bool m_bDaySimulMode = false;
	private bool m_BreakDaySkip = false;
	private bool m_NextMatch = false;
	/// <summary>
	/// Set by UpdateNextRound when the current date matches GlobalData.g_LastMonth and g_LastDay.
	/// Nothing in this class clears it again.
	/// </summary>
	private bool m_LeagueEnd = false;
	private bool m_bTestEndDay = false;
	private GameScene m_CurrentScene = GameScene.None;
	

	public GameScene CURRENT_GAMESCENE
	{
		get
		{
			return m_CurrentScene;
		}
		set
		{
            // The setter updates m_CurrentScene and also stores the new scene in the match-result
            // storage, which is then written to disk.
            m_CurrentScene = value;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_Scene = value;
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
		}
	}

	public bool IS_FULL_SIMULMODE
	{
		get { return m_bFullSimulMode; }
		set { m_bFullSimulMode = value; }
	}

	public bool IS_MONTH_SIMULMODE
	{
		get { return m_bMonthSimulMode; }
		set { m_bMonthSimulMode = value; }
	}

	public bool IS_DAY_SIMULMODE
	{
		get { return m_bDaySimulMode; }
		set { m_bDaySimulMode = value; }
	}

	public bool BREAKDAY_SKIP
	{
		get { return m_BreakDaySkip; }
		set { m_BreakDaySkip = value; }
	}

	public bool ISNEXTMATCH
	{
		get { return m_NextMatch; }
		set { m_NextMatch = value;}
	}

	public bool ISLEAGUEEND
	{
		get { return m_LeagueEnd; }
		set { m_LeagueEnd = value; }
	}

	public bool ISTESTENDDAY
	{
		get { return m_bTestEndDay; }
		set { m_bTestEndDay = value; }
	}

    public AISimulationManager AI_SIMUL_MANAGER
	{
		get { return m_simulationManager; }
		set { }
	}

	/// <summary>
	/// Creates a new private simulator each time it is called, so any state from an earlier
	/// simulator is dropped. It always returns true.
	/// </summary>
	public bool Initialize(s_LevelManager mgr)
	{
        LEVEL_MANAGER = mgr;
		m_simulationManager = new AISimulationManager();
		
		return true;
	}

	public bool IsPostSeason()
	{
        return LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason;
	}

	/// <summary>
	/// True when any one of the three simulation modes is on.
	/// </summary>
	public bool IsTestCase()
	{
		if ( m_bFullSimulMode || m_bMonthSimulMode || m_bDaySimulMode) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns false without simulating anything when today's games are already marked as finished.
	/// In that case it only re-sorts the team ranks, so calling it twice in one day cannot count
	/// the games twice.
	/// </summary>
	public bool CalcDayResult()
	{
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndTodayGame) {
            LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
			return false;
		}
        MatchResultInfoStorage matchResultInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage;
		// The flag is set before the games are played and is written to disk with the other
		// match-result fields below, so the stored day counts as done after one successful call.
		matchResultInfo.m_IsEndTodayGame = true;

		// Postseason days record the current series type and the player's bracket slot, while
		// regular-season days always record eST_PENNANT_RACE.
		if( IsPostSeason() ) {
			_CalcDayResult_PostSeason();
            matchResultInfo.m_SeriesType = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType;
            matchResultInfo.m_PostSeason = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition;
		}else {
			_CalcDayResult_PennantRace();
			matchResultInfo.m_SeriesType = SERIES_TYPE.eST_PENNANT_RACE;
		}
        matchResultInfo.m_matchHandPlayCount = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount;
        matchResultInfo.m_IsMySchedule = LEVEL_MANAGER.m_GameDataStorage.IsMySchedule();
        matchResultInfo.m_LeagueRound = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound;
        // The match-result info is written first and the rest of the league state after it,
        // through SaveLeagueData.
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
        SaveLeagueData();

		return true;
	}

	/// <summary>
	/// Plays every game on today's schedule, looked up by the league's current month and day. A
	/// null list plays nothing.
	/// </summary>
	void _CalcDayResult_PennantRace()
	{
        System.Collections.Generic.List<TeamRoundInfo> roundInfoList = LEVEL_MANAGER.m_GameDataStorage.GetDailyMatchList(
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month,
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
		if( roundInfoList != null ) {
			foreach( TeamRoundInfo info in roundInfoList ) {
				CalcMatchResult(info);
			}
		}
	}

	/// <summary>
	/// Plays one game in each series of the current postseason round: two wildcard series, four
	/// division series, two championship series or the single world series. Any other series type
	/// plays nothing.
	/// </summary>
	void _CalcDayResult_PostSeason()
	{
		switch( LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType ) {
		case SERIES_TYPE.eST_WILDCARD:
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALWC);
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLWC);
			break;
		case SERIES_TYPE.eST_DIVISION_SERIES:
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1);
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2);
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1);
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2);
			break;
		case SERIES_TYPE.eST_CHAMPION_SHIP:
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALCS);
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLCS);
			break;
		case SERIES_TYPE.eST_WORLD_SERIES:
            _CalcMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_WS);
			break;
		}
	}

	/// <summary>
	/// A series that already has a winner (m_Winner != 0) is skipped. Otherwise it plays the game
	/// whose index is the player's current round, then lets the series check whether it has ended.
	/// </summary>
	void _CalcMatchResult_PostSeason(PostSeasonSeries series)
	{
		if( series.m_Winner == 0 ) {
            int round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound;
			// m_LeagueMyRound is used as the game index in every open series of this round, so all
			// of them advance one game in step with the player's own series.
			CalcMatchResult(series.m_Series[round]);
			series.CalcSeriesEnd();
		}
	}

	/// <summary>
	/// Plays a series game after game from index 0 until CalcSeriesEnd sets a winner. A series that
	/// is already decided plays nothing.
	/// </summary>
	void _CalcAllMatchResult_PostSeason(PostSeasonSeries series)
	{
		int max = 0;
		// Player records are applied after every simulated game, so each game's statistics are
		// added before the next game is played.
		while( series.m_Winner == 0 ) {
			CalcMatchResult(series.m_Series[max]);
            LEVEL_MANAGER.m_GameDataStorage.ApplyLeagueTeamPlayerRecord();
			series.CalcSeriesEnd();
			max++;
		}
	}

	/// <summary>
	/// Simulates one game or takes its result from a game already played, then stores the scores,
	/// the deciding pitchers and, in the regular season, the win or loss flags.
	/// </summary>
	void CalcMatchResult(TeamRoundInfo info)
	{
		bool isHome = false;
		byte cpuIndex = 0;
        // IsTeamMatch reports whether the player's team is in this game and sets isHome when the
        // player's team is the home side.
        bool isMyMatch = info.IsTeamMatch(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out isHome, out cpuIndex);

		int homeScore = 0;
		int awayScore = 0;
		if( isMyMatch ) {
			// In any simulation mode the player's game is always auto-played, whatever play type
			// was chosen.
			if( IsTestCase() ) {
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AUTO;
			}

            // Auto play runs the shared simulator now. Every other play type means the game has
            // already been played interactively, and its scores are read from that simulator.
            if (LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_AUTO) {
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.Simulation(
					info.m_homeTeam, info.m_awayTeam,
					info.m_homeTeamPitcherRot, info.m_awayTeamPitcherRot,
					out homeScore, out awayScore);
                info.m_winPitcher = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetWinPitcher();
                info.m_losePitcher = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetLosePitcher();
                info.m_savePitcher = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetSavePitcher();
                // Index 1 holds the home team and index 0 the away team in the shared simulator.
                // The else branch below reads the scores back using the same layout.
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score = homeScore;
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score = awayScore;
				// Only the opponent's team player data is written here. The player's own players
				// are saved through the card manager on the next line.
				if( isHome ) {
                    LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData((int)info.m_awayTeam);
				}else {
                    LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData((int)info.m_homeTeam);
				}
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
			}else {			
                // The game was played outside this method, so the simulator's teams already hold
                // the final scores, and the deciding pitchers are taken from the same simulator.
                homeScore = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
                awayScore = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;
				info.m_winPitcher = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetWinPitcher();
				info.m_losePitcher = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetLosePitcher();					
				info.m_savePitcher = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetSavePitcher();
			}

            // The stored in-progress game data is written in both cases, after the scores are
            // known.
            LEVEL_MANAGER.m_GameDataStorage.WriteOnLeagueGameData();
		}else {
			// Games between two CPU teams use the private simulator, so they never touch the
			// shared simulator that holds the player's game.
			m_simulationManager.Simulation(
				info.m_homeTeam, info.m_awayTeam,
				info.m_homeTeamPitcherRot, info.m_awayTeamPitcherRot,
				out homeScore, out awayScore);
			info.m_winPitcher = m_simulationManager.GetWinPitcher();
			info.m_losePitcher = m_simulationManager.GetLosePitcher();
			info.m_savePitcher = m_simulationManager.GetSavePitcher();
		}

		// Scores are stored as bytes. For example, a home score of 7 and an away score of 3 are
		// saved as 7 and 3.
		info.m_result = true;
		info.m_homeTeamScore = (byte)homeScore;
		info.m_awayTeamScore = (byte)awayScore;

        TeamResult leagueHomeTeamData = LEVEL_MANAGER.m_GameDataStorage.m_TeamResult[info.m_homeTeam];
        TeamResult leagueAwayTeamData = LEVEL_MANAGER.m_GameDataStorage.m_TeamResult[info.m_awayTeam];
		// Win and loss flags are set only in the regular season: 1 for the winner and 2 for the
		// loser. Postseason results are counted by the series through CalcSeriesEnd instead.
		if( !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason ) {
			if( homeScore > awayScore ) {
				leagueHomeTeamData._RESULT = 1;
				leagueAwayTeamData._RESULT = 2;
			}else if( homeScore < awayScore ) {
				leagueHomeTeamData._RESULT = 2;
				leagueAwayTeamData._RESULT = 1;
			}else {
				// When the scores are equal, neither team's _RESULT is changed and only an error
				// is logged.
				Debug.LogError("Draw!!!!!!!!!!!!!!!%^%&$%^#$%#%$#@#@%");
			}
		}
	}

	/// <summary>
	/// Writes the league data, the rankings, the schedule for the current phase (postseason or
	/// regular season), the league team players and the player's card records, in that order.
	/// </summary>
	public void SaveLeagueData()
	{
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
        LEVEL_MANAGER.m_GameDataStorage.WriteLeageRankData();
		if( LEVEL_MANAGER.m_LeagueManager.IsPostSeason() ) {
            LEVEL_MANAGER.m_GameDataStorage.WritePostSeasonScheduleData();
		}else {
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueScheduleData();
		}
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
	}

	/// <summary>
	/// Folds today's results into the standings and the player data. The ranks are applied and
	/// written before they are sorted, and the player records are applied before stamina recovery
	/// and the gong-point and condition recalculation that depend on them.
	/// </summary>
	public void SaveTodayMatchData()
	{
        LEVEL_MANAGER.m_GameDataStorage.ApplyTeamRankData();
        LEVEL_MANAGER.m_GameDataStorage.WriteLeageRankData();
        LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
        LEVEL_MANAGER.m_GameDataStorage.ApplyLeagueTeamPlayerRecord();
        LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerStaminaRecovery();
		
        LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
        LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerCondition();
        // Card records, mission checks and challenge missions are updated only on a day the
        // player's team played and IsMatchID is true, so CPU-only days leave the player's missions
        // alone.
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule && LEVEL_MANAGER.m_GameDataStorage.IsMatchID()) {
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ApplyMyteamPlayerCardRecord();
			CheckCompleteMissions();
            LEVEL_MANAGER.m_GameDataStorage.WriteMyMissionRecordData();
            LEVEL_MANAGER.m_MissionManager.UpdateMission(MISSION_TYPE.CHALLENGE, 0);
			
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
		}
		
        // The batter and pitcher rank lists are rebuilt after all records are applied, and the
        // league team players are written last.
        LEVEL_MANAGER.m_GameRankManager.SetBatterRankList();
        LEVEL_MANAGER.m_GameRankManager.SetPitcherRankList();

        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
	}

	/// <summary>
	/// Reads the player's last game from the shared simulator and adds mission records for
	/// high-scoring innings and very long games.
	/// </summary>
	public void CheckCompleteMissions()
	{
        AISimulationManager simulMgr = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager;
		AISimulationTeam homeTeam = null;
		// The local named homeTeam holds whichever simulator team has the player's team UID. If
		// neither index 1 matches, index 0 is used.
		if( simulMgr.m_Team[1].m_UID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID ) {
			homeTeam = simulMgr.m_Team[1];
		}else {
			homeTeam = simulMgr.m_Team[0];
		}
		// Checks innings 1 through m_Inning - 1 and adds one record for each inning with 10 or
		// more runs. For example, m_Inning = 10 checks innings 1 to 9.
		for(int i=1; i<simulMgr.m_Inning; i++) {
			if( homeTeam.GetInningScore(i) > 9 ) {
                LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_1IP10R, 1);
			}
		}
		// An m_Inning of 22 or more counts only if this season has no record of it yet, so it is
		// added at most once per season.
		if( simulMgr.m_Inning > 21 ) {
            if (LEVEL_MANAGER.m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.G_INNING22) == 0)
            {
                GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.G_INNING22, 1);
            }
		}
	}

	/// <summary>
	/// Fills the current month's monthly-player slot with the best gong-point player of the month.
	/// </summary>
	public void CalcMonthMVP()
	{
        MonthlyPlayer monthlyPlayer = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month);
        PlayerCard bestPlayer = LEVEL_MANAGER.m_GameRankManager.GetMonthGPBestPlayer();
		// When no best player is found, nothing is written and the monthly records are not
		// cleared, so they keep growing into the next month.
		if( bestPlayer != null ) {
            monthlyPlayer.m_cardID = bestPlayer.GetCardID();
            monthlyPlayer.m_teamUID = bestPlayer.GetTeamID();
            monthlyPlayer.m_gp = bestPlayer.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT);

            // Month records are cleared only after the winner's monthly gong points have been
            // copied, and both player stores are saved right away.
            LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearMonthRecord();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
            // A player from the player's own team earns both a regular mission record and a
            // hand-play record.
            if (monthlyPlayer.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
                LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.L_MONTHLY_MVP, 1);
                LEVEL_MANAGER.m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.L_MONTHLY_MVP, 1, true);
			}
		}
	}

	/// <summary>
	/// Copies the shared simulator's MVP into the league's game MVP slot, as both card info and
	/// linked record.
	/// </summary>
	public void CalcGameMVP()
	{
        PlayerCard mvpPlayer = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetMVP();
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_GameMVP.SetCardInfo(mvpPlayer);
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_GameMVP.SetLinkRecord(mvpPlayer);
        // The postseason MVP hand-play record needs all three conditions: it is the postseason,
        // the MVP is on the player's team, and the game was hand-played.
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason && mvpPlayer.GetTeamID() == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID && LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay) {
            LEVEL_MANAGER.m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.L_POSTSEASON_MVP, 1, true);
		}
	}

	/// <summary>
	/// Takes the round that has just finished, moves m_seriesType on to the next round and
	/// schedules its matchups. It also resets the game index to 0 and sets the postseason flags. A
	/// world-series type has no case here and changes nothing.
	/// </summary>
	void _CalcPostSeasonNextSchedule(SERIES_TYPE type)
	{
		switch( type ) {
		case SERIES_TYPE.eST_WILDCARD:
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound = 0;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = true;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonTeamUpgrade = true;
            LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_DIVISION_SERIES;
            // The top seed was placed as DS1's home team with opponent 0 by
            // CalcPostSeasonSchedule. Here it is paired with the wildcard winner, for both the AL
            // and the NL.
            LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_AL_DS1, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Series[0].m_homeTeam, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.m_Winner);
            LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_NL_DS1, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Series[0].m_homeTeam, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.m_Winner);
			break;
		case SERIES_TYPE.eST_DIVISION_SERIES:
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound = 0;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = true;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonTeamUpgrade = true;
            LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_CHAMPION_SHIP;
            // The division-series winner with the higher m_Avg is passed as the first team. On a
            // tie the DS2 winner goes first. For example, an m_Avg of 0.600 against 0.550 puts the
            // DS1 winner first.
            TeamResult ALTeamResult1 = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner);
            TeamResult ALTeamResult2 = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2.m_Winner);
			if( ALTeamResult1.m_Avg > ALTeamResult2.m_Avg ) {
                LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_AL_CS,
                    LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner, 
                    LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2.m_Winner);
			}else {
                LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_AL_CS,
                    LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2.m_Winner, 
                    LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner);
			}
            TeamResult NLTeamResult1 = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner);
            TeamResult NLTeamResult2 = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2.m_Winner);
			if( NLTeamResult1.m_Avg > NLTeamResult2.m_Avg ) {
                LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_NL_CS, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2.m_Winner);
			}else {
                LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_NL_CS, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2.m_Winner, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner);
			}
			break;
		case SERIES_TYPE.eST_CHAMPION_SHIP:
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound = 0;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = true;
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonTeamUpgrade = true;
            LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_WORLD_SERIES;
            // The m_AllStar_ALWin flag decides which league's champion is passed first in the
            // world-series schedule.
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AllStar_ALWin) {
                LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_WS, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALCS.m_Winner, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLCS.m_Winner);
			}else {
                LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_WS, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLCS.m_Winner, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALCS.m_Winner);
			}
			break;
		}
	}

	/// <summary>
	/// Plays every series of the given round to its end. Series that are already decided are left
	/// as they are.
	/// </summary>
	void _CalcAllSeries_PostSeason(SERIES_TYPE type)
	{
		switch( type ) {
		case SERIES_TYPE.eST_WILDCARD:
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALWC);
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLWC);
			break;
		case SERIES_TYPE.eST_DIVISION_SERIES:
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1);
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2);
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1);
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2);
			break;
		case SERIES_TYPE.eST_CHAMPION_SHIP:
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALCS);
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLCS);
			break;
		case SERIES_TYPE.eST_WORLD_SERIES:
            _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_WS);
			break;
		}
	}

	/// <summary>
	/// Moves the season one step forward after a day's games: the next game, the next postseason
	/// round or the next calendar day. At the end of the regular season it also fills in the awards
	/// and builds the bracket.
	/// </summary>
	public void UpdateNextRound()
	{
		if( IsPostSeason() ) {
            // The player's own series, found from the player's bracket slot. Everything below
            // depends on whether it has ended.
            PostSeasonSeries mySeason = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetSeriesInfo(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition);
			if( mySeason.m_Winner != 0 ) {
                // When the player's series has ended, the other series of the same round are
                // played out. This ensures every winner exists before _CalcPostSeasonNextSchedule
                // builds the next round.
                switch (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_myPosition)
                {
                case POST_SEASON_MATCH.ePSM_AL_DS1:
                    _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2);
                    _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1);
                    _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2);
						break;
					case POST_SEASON_MATCH.ePSM_AL_DS2:
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1);
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1);
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2);
						break;
					case POST_SEASON_MATCH.ePSM_AL_CS:
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLCS);
						break;
					case POST_SEASON_MATCH.ePSM_NL_DS1:
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2);
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1); 
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2);
						break;
					case POST_SEASON_MATCH.ePSM_NL_DS2:
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1); 
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1); 
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2);
						break;
					case POST_SEASON_MATCH.ePSM_NL_CS:
                        _CalcAllMatchResult_PostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALCS);
						break;
					// The world series ends the league. The final series type records whether the
					// player won it, and a win is also stored in the match-result info.
					case POST_SEASON_MATCH.ePSM_WS:						
                        if (mySeason.m_Winner == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetFinalSeriesType(SERIES_TYPE.eST_WORLD_SERIES_WIN);
                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_SeriesType = SERIES_TYPE.eST_WORLD_SERIES_WIN;
                        } else {
                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetFinalSeriesType(SERIES_TYPE.eST_WORLD_SERIES);
                        }
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague = false;
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = false;
						break;
				}

                // Schedules the round after the one that just ended. After the world series this
                // call does nothing.
                _CalcPostSeasonNextSchedule(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType);

                // When the player's team won its series, only the new schedule is saved. Otherwise
                // the code below plays out the rest of the bracket.
                if (mySeason.m_Winner == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
                    LEVEL_MANAGER.m_GameDataStorage.WritePostSeasonScheduleData();
				}else {
                    // m_seriesType has already moved to the round after the player's loss, so each
                    // case records the round before it as the final one. For example, a
                    // division-series loss leaves eST_CHAMPION_SHIP here, which records
                    // eST_DIVISION_SERIES and then plays the championship and world series.
                    switch (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType)
                    {
					case SERIES_TYPE.eST_WILDCARD:
						break;
					case SERIES_TYPE.eST_DIVISION_SERIES:
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetFinalSeriesType(SERIES_TYPE.eST_WILDCARD);
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_DIVISION_SERIES);
                        _CalcPostSeasonNextSchedule(SERIES_TYPE.eST_DIVISION_SERIES);
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_CHAMPION_SHIP);
                        _CalcPostSeasonNextSchedule(SERIES_TYPE.eST_CHAMPION_SHIP);
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_WORLD_SERIES);
						break;
					case SERIES_TYPE.eST_CHAMPION_SHIP:
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetFinalSeriesType(SERIES_TYPE.eST_DIVISION_SERIES);
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_CHAMPION_SHIP);
                        _CalcPostSeasonNextSchedule(SERIES_TYPE.eST_CHAMPION_SHIP);
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_WORLD_SERIES);
						break;
					// Reached after a championship-series loss, or after a world-series loss. A
					// world-series loss already set eST_WORLD_SERIES above, and the check keeps
					// that value instead of replacing it.
					case SERIES_TYPE.eST_WORLD_SERIES:
                        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetFinalSeriesType() != SERIES_TYPE.eST_WORLD_SERIES) {
                            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetFinalSeriesType(SERIES_TYPE.eST_CHAMPION_SHIP);
						}
                        // After a world-series loss this series already has a winner, so the call
                        // plays nothing.
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_WORLD_SERIES); 
						break;
					}
                    // An eliminated player always ends both the league and the postseason, which
                    // triggers the season-end block at the bottom of this method.
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague = false;
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = false;
				}
                LEVEL_MANAGER.m_GameDataStorage.WritePostSeasonScheduleData();
			}else {
                // The series is not yet decided, so only the game index moves on. The next
                // CalcDayResult plays the next game in every open series.
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound += 1;
			}
		}else {
			
            // The game index only advances on days the player's team had a game.
            if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule()) {
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound += 1;
			}
            // The last scheduled day marks the league as ended and leaves the date unchanged. Any
            // other day moves the date forward by one.
            if (GlobalData.g_LastMonth == LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month && GlobalData.g_LastDay == LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day) {
				m_LeagueEnd = true;
			}else {
                // DateTime with a fixed year handles month rollover. For example, (month 4, day
                // 30) becomes (month 5, day 1).
                System.DateTime gameCurrTime = new System.DateTime(2014, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day);
                gameCurrTime = gameCurrTime.AddDays(1);
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Month = (byte)gameCurrTime.Month;
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_Day = (byte)gameCurrTime.Day;
			}
			
			// Regular-season end: title holders and missions are updated first, then awards and
			// silver sluggers, then the bracket.
			if( m_LeagueEnd ) {
                LEVEL_MANAGER.m_GameRankManager.CalcTitleHolder();
                LEVEL_MANAGER.m_GameDataStorage.WriteMyMissionRecordData();
                LEVEL_MANAGER.m_MissionManager.UpdateMission(MISSION_TYPE.CHALLENGE, 0);

                // Awards are stored under the current season number, cast to byte.
                int playerSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
                // Fills award slots 0 to 9 from the matching m_AwardPlayer entry using full-season
                // totals. A slot is skipped when either the award record or the player is null.
                for (int i = 0; i < 10; ++i) {
                    PlayerAwardRecord award = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward((SEASON_AWARDS)i, (byte)playerSeason);
                    if (null != award && null != LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i]) {
                        award.m_uniqueID = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetUniqueID();
                        award.m_cardID = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetCardID();
                        award.m_teamUID = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTeamID();
                        award.m_outs = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
                        award.m_win = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
                        award.m_lose = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.LOSE);
                        award.m_era = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecord().GetERA();
                        award.m_save = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
                        award.m_so = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
                        award.m_whip = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecord().GetWHIP();
                        award.m_bat = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.BATS);
                        award.m_avg = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecord().GetAVG();
                        award.m_hits = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecord().GetHits();
                        award.m_ops = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecord().GetOPS();
                        award.m_hr = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
                        award.m_rbi = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
                        award.m_sb = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
                    }
				}

                PlayerCard playerCard = null;
                // Goes through the position values from eBPDP_DH up to 9. For each one it records
                // the best gong-point player in the AL and in the NL, when both the player and the
                // slot exist.
                for (BPLAYER_DEF_POSITION i = BPLAYER_DEF_POSITION.eBPDP_DH; (int)i < 10; ++i) {
                    playerCard = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(TEAM_LEAGUE.AL, i);
                    if (null != playerCard) {
                        PlayerBaseInfo basePlayerInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetALSilverSlugger(i, (byte)playerSeason);
                        if (null != basePlayerInfo) {
                            basePlayerInfo.m_uniqueID = playerCard.GetUniqueID();
                            basePlayerInfo.m_cardID = playerCard.GetCardID();
                            basePlayerInfo.m_teamUID = playerCard.GetTeamID();
                        }
                    }
                    playerCard = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(TEAM_LEAGUE.NL, i);
                    if (null != playerCard) {
                        PlayerBaseInfo basePlayerInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetNLSilverSlugger(i, (byte)playerSeason);
                        if (null != basePlayerInfo) {
                            basePlayerInfo.m_uniqueID = playerCard.GetUniqueID();
                            basePlayerInfo.m_cardID = playerCard.GetCardID();
                            basePlayerInfo.m_teamUID = playerCard.GetTeamID();
                        }
                    }
                }

                // The team ranks are sorted just before seeding, because CalcPostSeasonSchedule
                // reads the sorted division and wildcard lists.
                LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
                // The returned value is the player's entry point into the bracket.
                // eST_PENNANT_RACE means the player did not qualify.
                SERIES_TYPE nextSeriesType = CalcPostSeasonSchedule();

                switch (nextSeriesType)
                {
					// The player did not qualify. Both wildcard games are played at once, then
					// every later round is played out, and the postseason flag is cleared so the
					// season-end block below runs.
					case SERIES_TYPE.eST_PENNANT_RACE:
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetFinalSeriesType(SERIES_TYPE.eST_PENNANT_RACE);
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague = false;
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = true;
                        // Each wildcard series is decided by the game at index 0 alone. Its winner
                        // is set by CalcSeriesEnd before the division series is scheduled.
                        CalcMatchResult(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.m_Series[0]);
                        LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.CalcSeriesEnd();
                        CalcMatchResult(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.m_Series[0]);
                        LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.CalcSeriesEnd();
                        _CalcPostSeasonNextSchedule(SERIES_TYPE.eST_WILDCARD);
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_DIVISION_SERIES);
                        _CalcPostSeasonNextSchedule(SERIES_TYPE.eST_DIVISION_SERIES);
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_CHAMPION_SHIP);
                        _CalcPostSeasonNextSchedule(SERIES_TYPE.eST_CHAMPION_SHIP);
                        _CalcAllSeries_PostSeason(SERIES_TYPE.eST_WORLD_SERIES);
                        // m_PostSeason is cleared only after all simulation is done, because
                        // CalcMatchResult and the scheduling above read it while they run.
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = false;
						break;
					// The player is a wildcard team. The postseason starts at game 0 of the
					// wildcard round, and CalcDayResult plays those games day by day.
					case SERIES_TYPE.eST_WILDCARD:
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMyRound = 0;
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = true;
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasonTeamUpgrade = true;
                        LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_WILDCARD;
						break;
					// The player won a division. Both wildcard games are played now, and
					// _CalcPostSeasonNextSchedule moves the bracket to the division series with
					// the wildcard winners in place.
					case SERIES_TYPE.eST_DIVISION_SERIES:
                        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = true;
                        CalcMatchResult(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.m_Series[0]);
                        LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.CalcSeriesEnd();
                        CalcMatchResult(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.m_Series[0]);
                        LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.CalcSeriesEnd();
                        _CalcPostSeasonNextSchedule(SERIES_TYPE.eST_WILDCARD);
						break;
				}
                LEVEL_MANAGER.m_GameDataStorage.WritePostSeasonScheduleData();
			}
		}
        // Runs once the league and the postseason are both over, whether through a world-series
        // result, an elimination or a regular season that missed the postseason.
        if (!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague && !LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason) {
            LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();

            // Save WS MVP Player Info
            LEVEL_MANAGER.m_GameRankManager.CalcWSMVP();
            // The award slot for eSA_WS_MVP is filled from m_AwardPlayer[8], using month records
            // instead of season totals, and only when both are non-null.
            int playerSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
            PlayerAwardRecord awardInfo = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_WS_MVP, (byte)playerSeason);
            if (null != awardInfo && null != LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8]) {
                awardInfo.m_uniqueID = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetUniqueID();
                awardInfo.m_cardID = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetCardID();
                awardInfo.m_teamUID = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetTeamID();
                awardInfo.m_outs = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.OUTS);
                awardInfo.m_win = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.WIN);
                awardInfo.m_lose = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.LOSE);
                awardInfo.m_era = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecord().GetERA();
                awardInfo.m_save = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.SAVE);
                awardInfo.m_so = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
                awardInfo.m_whip = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecord().GetWHIP();
                awardInfo.m_bat = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.BATS);
                awardInfo.m_avg = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecord().GetAVG();
                awardInfo.m_hits = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecord().GetHits();
                awardInfo.m_ops = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecord().GetOPS();
                awardInfo.m_hr = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.HOMERUN);
                awardInfo.m_rbi = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.RBI);
                awardInfo.m_sb = LEVEL_MANAGER.m_GameRankManager.m_AwardPlayer[8].GetMonthRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
            }
            LEVEL_MANAGER.m_GameDataStorage.WritePostSeasonScheduleData();
		}
        // The league data and the global season buff are refreshed on every call, whichever branch
        // ran.
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
        GlobalData.g_SeasonBuffValue = SeasonBuffTBL.CalcSeasonBuffValue_G();
	}

    /// <summary>
    /// Sets m_PostSeason and writes both leagues' bracket seeds. It returns eST_DIVISION_SERIES for
    /// a division winner, eST_WILDCARD for a wildcard team, and eST_PENNANT_RACE otherwise.
    /// </summary>
    public SERIES_TYPE CalcPostSeasonSchedule()
	{
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason = true;
        System.Collections.Generic.List<TeamResult> sortedResult = new System.Collections.Generic.List<TeamResult>();
		// m_ALE[0], m_ALW[0], m_ALC[0] == ALE WIN, ALW WIN, ALC WIN 
        sortedResult.Add(LEVEL_MANAGER.m_GameRankManager.m_ALE[0]);
        sortedResult.Add(LEVEL_MANAGER.m_GameRankManager.m_ALW[0]);
        sortedResult.Add(LEVEL_MANAGER.m_GameRankManager.m_ALC[0]);
        // The three division leaders are ordered by TeamRankComparer. Index 0 is the top seed and
        // indexes 1 and 2 are the other two.
        sortedResult.Sort(new TeamRankComparer());
        // The wildcard game pairs the first and second entries of the wildcard list.
        LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_AL_WC, LEVEL_MANAGER.m_GameRankManager.m_ALWC[0].m_teamUID, LEVEL_MANAGER.m_GameRankManager.m_ALWC[1].m_teamUID);
        // DS1 gets the top seed with opponent 0. The opponent is filled in later by
        // _CalcPostSeasonNextSchedule from the wildcard winner.
        LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_AL_DS1, sortedResult[0].m_teamUID, 0);
        LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_AL_DS2, sortedResult[1].m_teamUID, sortedResult[2].m_teamUID);
		sortedResult.Clear();
        sortedResult.Add(LEVEL_MANAGER.m_GameRankManager.m_NLE[0]);
        sortedResult.Add(LEVEL_MANAGER.m_GameRankManager.m_NLW[0]);
        sortedResult.Add(LEVEL_MANAGER.m_GameRankManager.m_NLC[0]);
        sortedResult.Sort(new TeamRankComparer());
        LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_NL_WC, LEVEL_MANAGER.m_GameRankManager.m_NLWC[0].m_teamUID, LEVEL_MANAGER.m_GameRankManager.m_NLWC[1].m_teamUID);
        LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_NL_DS1, sortedResult[0].m_teamUID, 0);
        LEVEL_MANAGER.m_GameDataStorage.CalcPostSeasonSchedule(POST_SEASON_MATCH.ePSM_NL_DS2, sortedResult[1].m_teamUID, sortedResult[2].m_teamUID);
        // When the player's team result is not found, the method returns eST_PENNANT_RACE just as
        // for a team that missed the postseason.
        TeamResult myTeamResult = LEVEL_MANAGER.m_GameRankManager.GetTeamResult(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
        if (null != myTeamResult) {
            // A division rank of 1 qualifies directly for the division series, and this is checked
            // before the wildcard list.
            if (myTeamResult.m_CurrDivisionRank == 1) {
                Debug.Log("[[[[[[[[[[[[[[[ DIVISION SERIES ]]]]]]]]]]");
				return SERIES_TYPE.eST_DIVISION_SERIES;
			}else {
                if (LEVEL_MANAGER.m_GameRankManager.IsWildCardTeam(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)) {
                    Debug.Log("[[[[[[[[[[[[[[[ WILD CARD MATCH ]]]]]]]]]]");
					return SERIES_TYPE.eST_WILDCARD;
				}else {
                    Debug.Log("[[[[[[[[[[[[[[[ FAIL ]]]]]]]]]]]]");
				}
			}
		}
		
		// Reached by a team that missed the postseason or has no team result.
		return SERIES_TYPE.eST_PENNANT_RACE;
	}

	/// <summary>
	/// Undoes today's results so the day can be played again. It restores and re-sorts the ranks
	/// and returns players and cards to their records from before today. In the postseason it also
	/// resets the series results.
	/// </summary>
	public void ReMatch()
	{
        // Ranks are restored first and written after sorting, so the saved standings match the
        // state before today.
        LEVEL_MANAGER.m_GameDataStorage.RecoveryTeamRankData();
        LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
        LEVEL_MANAGER.m_GameDataStorage.WriteLeageRankData();
        // Player records from before today are restored in memory, then both player stores are
        // saved and the gong points are recalculated from the restored data.
        LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerReturnTodayRecord();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataReturnTodayRecord();
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
        LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
        // The bracket match results are reset only during the postseason.
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeason) {
            LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.InitSeasonMatchResult();
		}
        // The stored in-progress game is deleted and prepared again only when the player's team
        // plays today.
        if (LEVEL_MANAGER.m_GameDataStorage.IsMySchedule()) {
            // The play type is read before the delete and set again after it, so the replay uses
            // the same play type as the game being undone.
            eGAME_PLAY_TYPE oldPlayType = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type;
            LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();
            LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = oldPlayType;
            // Interactive types clear the match-result info so the game can be played again, with
            // text broadcast off for ALL and ATTACK and on for CHANCE and AI. Any other type only
            // gets the delete above.
            switch (oldPlayType) {
            case eGAME_PLAY_TYPE.eGPT_ALL:
            case eGAME_PLAY_TYPE.eGPT_ATTACK:
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.Init();
                LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast = false;
				break;
            case eGAME_PLAY_TYPE.eGPT_CHANCE:
            case eGAME_PLAY_TYPE.eGPT_AI:
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.Init();
                LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast = true;
				break;
            // Auto play clears the end-of-day flag and re-runs CalcDayResult at once. Without
            // clearing the flag, CalcDayResult would return false and play nothing.
            case eGAME_PLAY_TYPE.eGPT_AUTO:
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndTodayGame = false;
                LEVEL_MANAGER.m_GameDataStorage.WriteLeagueMatchResultInfoData();
                CalcDayResult();
				break;
			}
		}
	}
}

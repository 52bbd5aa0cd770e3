using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LeagueTests
{
	static GameDataStorage Storage { get { return GlobalData.GetLevelManager().m_GameDataStorage; } }

	// A new user closes the tutorial page that opens over a screen (its close button).
	static void CloseTutorial()
	{
		GameObject close = PlayerHost.AllObjects.LastOrDefault(g => g != null && g.activeInHierarchy && g.name == "CloseBtn"
			&& Program.PathOf(g).Contains("TutorialPrefab"));
		if (close != null)
			GameHost.Click(Program.PathOf(close));
	}

	static bool Showing<T>() where T : MonoBehaviourExtend
	{
		return GlobalData.GetGameManager() is T;
	}

	// From the main menu: League, the intro's next, the season's mode, level and goal, and the two
	// presses that confirm it; the league main screen of the new season, in the test build (its day,
	// month and season simulation buttons show).
	static void StartSeason(string mode, string level, string goal)
	{
		GameHost.ToMainMenu("Leaguers");
		UnityToApp.CheetVersion = true;
		CloseTutorial();
		GameHost.Click("LeagueButton");
		GameHost.Run(1);
		GameHost.Click("EventPopUpGroup/InFrame/OkCancel_Cancel");	// the first-charge offer, once a session
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is LeagueIntroSceneManager, 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("ProgressBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is LeagueSettingSceneManager, 10f), GameHost.Screen());
		GameHost.Run(1);
		foreach (string button in new string[] { mode, level, goal, "ProgressBtn", "ProgressBtn" })
		{
			GameHost.Click(button);
			GameHost.Run(0.5f);
		}
		Assert.True(GameHost.AwaitServer(() => Showing<LeagueMainSceneManager>()), GameHost.Screen());
		GameHost.Run(1);
		CloseTutorial();
	}

	static string NickName(byte team)
	{
		TeamID id;
		(GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL).FindFromTBL(team, out id);
		return id.m_NickName;
	}

	// Each team's standing as the screens read it: wins and losses, a played game not yet applied included.
	static Dictionary<byte, int[]> Standings()
	{
		return Storage.m_TeamResult.ToDictionary(t => t.Key, t => new int[] { t.Value._WIN, t.Value._LOSE });
	}

	// A new season of 162 games at normal level with the second goal; one day simulated: every game of
	// the day is played by AISimulationManager (the player's by the league's own manager), the standings
	// change by exactly the day's results and the result screen shows them, a page at a time (the game,
	// the players' records by the pitchers' and batters' toggles, the standings); the reward screen pays
	// what it shows, the league goes on to the next day, and the schedule shows the day's result and,
	// tapped, the day's games; its League tab, a scene change from a touch, goes back to the league.
	[Fact]
	public void DaySimulatedThroughLeagueManagerMovesTheStandings()
	{
		StartSeason("FullTimeToggle", "NormalToggle", "Goal2Toggle");
		LeagueData league = Storage.m_LeagueData;
		Assert.Equal(LEAGUE_TYPE.eLT_FULL_TIME, league.m_LeagueType);
		Assert.Equal(LEAGUE_LEVEL.eLL_NORMAL, league.m_LeagueLevel);
		Assert.Equal(8u, league.m_TeamTarget);		// BLeagueGoalTBL: season 0 * 9 + mode 2 * 3 + goal 1 + 1
		Assert.Equal(162, league.m_LeagueMyMatchCount);
		Assert.NotEqual(0, Storage.m_MyTeamData.m_LeagueID);
		Assert.Equal("3/31", league.m_Month + "/" + league.m_Day);
		Dictionary<byte, int[]> before = Standings();
		int gold = Storage.m_PersonalInfo.m_nPoint;

		GameHost.Click("GameSimulButton");
		Assert.True(GameHost.AwaitServer(() => Showing<LeagueMatchResultSceneManager>() && Storage.GetDailyMatchList(3, 31).All(g => g.m_result)),
			GameHost.Screen());
		GameHost.Run(1);

		byte me = Storage.m_MyTeamData.m_teamUID;
		List<TeamRoundInfo> games = Storage.GetDailyMatchList(3, 31);
		Assert.Equal(Storage.m_TeamResult.Count / 2, games.Count);
		Dictionary<byte, int[]> after = Standings();
		foreach (TeamRoundInfo game in games)
		{
			Assert.True(game.m_result);
			Assert.NotEqual(game.m_homeTeamScore, game.m_awayTeamScore);
			bool homeWon = game.m_homeTeamScore > game.m_awayTeamScore;
			Assert.Equal(new int[] { before[game.m_homeTeam][0] + (homeWon ? 1 : 0), before[game.m_homeTeam][1] + (homeWon ? 0 : 1) }, after[game.m_homeTeam]);
			Assert.Equal(new int[] { before[game.m_awayTeam][0] + (homeWon ? 0 : 1), before[game.m_awayTeam][1] + (homeWon ? 1 : 0) }, after[game.m_awayTeam]);
		}
		Assert.Equal(games.Count, after.Values.Sum(r => r[0]));
		Assert.Equal(games.Count, after.Values.Sum(r => r[1]));

		// the player's game is the one the league's simulation manager played: its scoreboard
		TeamRoundInfo mine = games.Single(g => g.m_homeTeam == me || g.m_awayTeam == me);
		AISimulationManager sim = Storage.m_AILeagueSimulationManager;
		Assert.Equal(new int[] { mine.m_homeTeamScore, mine.m_awayTeamScore }, new int[] { sim.m_Team[1].m_Score, sim.m_Team[0].m_Score });
		string screen = GameHost.Screen();
		Assert.Contains("Run/Home: " + mine.m_homeTeamScore + "\n", screen);
		Assert.Contains("Run/Away: " + mine.m_awayTeamScore + "\n", screen);
		Assert.Contains("SeasonRecord/Record: Record " + after[me][0] + "-" + after[me][1] + "\n", screen);
		Assert.DoesNotContain("PlayerRecordListItem(Clone)", screen);
		Assert.DoesNotContain("TeamRankListItem2(Clone)", screen);
		GameHost.Click("PlayerRecordButton");
		screen = GameHost.Screen();
		Assert.Contains("BatterListPanel/Grid/PlayerRecordListItem(Clone)/Rank: 1\n", screen);
		Assert.DoesNotContain("PitcherListPanel", screen);
		Assert.DoesNotContain("Run/Home", screen);
		GameHost.Click("TogglePitcher");
		screen = GameHost.Screen();
		Assert.Contains("PitcherListPanel/Grid/PlayerRecordListItem(Clone)/Rank: 1\n", screen);
		Assert.DoesNotContain("BatterListPanel", screen);
		GameHost.Click("OtherMatchButton");
		screen = GameHost.Screen();
		Assert.DoesNotContain("PlayerRecordListItem(Clone)", screen);
		foreach (TeamResult team in GlobalData.GetLevelManager().m_GameRankManager.GetDivisionRank(league.m_Division))
		{
			Assert.Contains("TeamRankListItem2(Clone)/Name: " + NickName(team.m_teamUID) + "\n", screen);
			Assert.Contains("TeamRankListItem2(Clone)/Record2: " + team._WIN + "\n", screen);
		}
		GameHost.Click("MyMatchButton");
		Assert.Contains("Run/Home: " + mine.m_homeTeamScore + "\n", GameHost.Screen());

		GameHost.Click("GRM_NextBtn");
		Assert.True(GameHost.AwaitServer(() => Showing<LeagueMatchRewardSceneManager>()), GameHost.Screen());
		GameHost.Run(1);
		string total = Program.FindActive("RewardTotal/Value").GetComponent<UILabel>().text;
		Assert.Equal(gold + int.Parse(total.Replace(" GOLD", "")), Storage.m_PersonalInfo.m_nPoint);

		GameHost.Click("ComplateButton");
		Assert.True(GameHost.RunUntil(() => Showing<LeagueMainSceneManager>(), 10f), GameHost.Screen());
		Assert.Equal("4/1", league.m_Month + "/" + league.m_Day);
		Assert.Equal(1, league.m_LeagueMyRound);
		Assert.Equal(after[me], new int[] { Storage.m_TeamResult[me].OriWin(), Storage.m_TeamResult[me].OriLose() });

		// the schedule's March: the day's game, the player's score first; the day (March 31st) tapped
		// lists the day's games of the player's division with their scores
		GameHost.Click("MainBtnList_Grid/MainBtn(Clone)#2");
		Assert.True(GameHost.RunUntil(() => Showing<LeagueScheduleSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("PrevMonthButton");
		bool home = mine.m_homeTeam == me;
		int myScore = home ? mine.m_homeTeamScore : mine.m_awayTeamScore, theirs = home ? mine.m_awayTeamScore : mine.m_homeTeamScore;
		screen = GameHost.Screen();
		Assert.Contains("WidthGrid(Clone)5/Day2/Result: " + (myScore > theirs ? "WIN" : "LOSE") + "\n", screen);
		Assert.Contains("WidthGrid(Clone)5/Day2/Score: " + myScore + "-" + theirs + "\n", screen);
		GameHost.Click("WidthGrid(Clone)5/Day2");
		screen = GameHost.Screen();
		Assert.Contains("MatchInfoItem(Clone)/HomeScore: " + mine.m_homeTeamScore + "\n", screen);
		Assert.Contains("MatchInfoItem(Clone)/AwayScore: " + mine.m_awayTeamScore + "\n", screen);
		System.IO.TextWriter stderr = System.Console.Error;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetError(log);
		try
		{
			GameHost.Click("MainBtnList_Grid/MainBtn(Clone)#1");
		}
		finally
		{
			System.Console.SetError(stderr);
		}
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.True(GameHost.RunUntil(() => Showing<LeagueMainSceneManager>(), 10f), GameHost.Screen());
		GameHost.Stop();
	}

	static string Label(string name)
	{
		return Program.FindActive(name).GetComponent<UILabel>().text;
	}

	// The season's goal changed in the options with a goal change ticket (none held: bought in the shop
	// with gold): the setting screen shows the season's mode and level (their handlers run on the values
	// the code sets) and the mode's three goals, the current one locked; another goal, confirmed, becomes
	// the league's target and uses the ticket up.
	[Fact]
	public void GoalChangeShowsTheSeasonsGoalsAndSetsAnother()
	{
		StartSeason("1/3TimeToggle", "EasyToggle", "Goal1Toggle");
		Assert.Equal(1u, Storage.m_LeagueData.m_TeamTarget);
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => Showing<SinglePlayMenuSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("OptionButton");
		Assert.True(GameHost.RunUntil(() => Showing<GameOptionSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("SeasonGoalReset");
		GameHost.Click("OkCancel_OK");		// no ticket: to the shop's items
		Assert.True(GameHost.RunUntil(() => Program.FindActive("ShopList_Grid/ShopListItem(Clone)#8") != null, 10f), GameHost.Screen());
		Assert.Equal("Goal Change Ticket", Program.FindActive("ShopList_Grid/ShopListItem(Clone)#8").transform.Find("Title").GetComponent<UILabel>().text);
		GameHost.Click("ShopList_Grid/ShopListItem(Clone)#8");
		GameHost.Click("PopUp/GoldBtn");
		Assert.True(GameHost.AwaitServer(() => Program.FindActive("Ok_OK2") != null), GameHost.Screen());
		GameHost.Click("Ok_OK2");
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => Showing<GameOptionSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("SeasonGoalReset");
		GameHost.Click("CommonDlg_ItemUse_Btn_Confirm");
		Assert.True(GameHost.RunUntil(() => Showing<LeagueSettingSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);
		Assert.Equal(new string[] { "Win the division", "Reach the postseason", "Win the World Series" },
			new string[] { Label("Goal1Toggle/Label"), Label("Goal2Toggle/Label"), Label("Goal3Toggle/Label") });
		Assert.False(Program.FindActive("Goal1Toggle").GetComponent<UIToggle>().isEnabled);
		GameHost.Click("Goal2Toggle");
		GameHost.Click("ProgressBtn");
		Assert.Equal("Reach the postseason", Label("GoalResult/Label"));
		GameHost.Click("ProgressBtn");
		Assert.True(GameHost.AwaitServer(() => Showing<GameOptionSceneManager>()), GameHost.Screen());
		Assert.Equal(2u, Storage.m_LeagueData.m_TeamTarget);		// season 0 * 9 + mode 0 * 3 + goal 1 + 1
		uint ticket;
		Assert.Equal(0, GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_SET_GOAL, out ticket));
		GameHost.Stop();
	}

	// A fresh world with the tables loaded (the logo's level manager); the player's team River City (3).
	static void Tables()
	{
		GameHost.Start();
		Assert.True(GameHost.RunUntil(() => GlobalData.GetLevelManager() != null
			&& GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SCHEDULE_62_TBL) != null, 30f), GameHost.Screen());
		Storage.m_MyTeamData.m_teamUID = 3;
	}

	// Each season length's table: every team plays as many games as the season has (the count the maker
	// sets), never twice a day; the player's days are marked; each team's starters rotate through its five.
	[Fact]
	public void ScheduleGivesEveryTeamTheSeasonsGames()
	{
		Tables();
		foreach (LEAGUE_TYPE type in new LEAGUE_TYPE[] { LEAGUE_TYPE.eLT_1_3_TIME, LEAGUE_TYPE.eLT_2_3_TIME, LEAGUE_TYPE.eLT_FULL_TIME })
		{
			Dictionary<byte, MonthlyScheduleInfo> schedule;
			LeagueScheduleMaker.CalcLeagueSchedule(type, out schedule);
			Dictionary<byte, List<int>> rotations = new Dictionary<byte, List<int>>();
			foreach (DailyScheduleInfo day in schedule.Values.SelectMany(m => m.m_DailyScheduleInfo.Values))
			{
				List<byte> teams = day.m_TeamRoundInfo.SelectMany(g => new byte[] { g.m_homeTeam, g.m_awayTeam }).ToList();
				Assert.Equal(teams.Count, teams.Distinct().Count());
				Assert.Equal(teams.Contains(3), day.m_MyMatch);
				foreach (TeamRoundInfo game in day.m_TeamRoundInfo)
				{
					Rotation(rotations, game.m_homeTeam).Add(game.m_homeTeamPitcherRot);
					Rotation(rotations, game.m_awayTeam).Add(game.m_awayTeamPitcherRot);
				}
			}
			Assert.Equal(30, rotations.Count);
			foreach (List<int> games in rotations.Values)
			{
				Assert.Equal(Storage.m_LeagueData.m_LeagueMyMatchCount, games.Count);
				Assert.Equal(Enumerable.Range(0, games.Count).Select(i => i % 5), games);
			}
		}
		Assert.Equal(162, Storage.m_LeagueData.m_LeagueMyMatchCount);
		GameHost.Stop();
	}

	static List<int> Rotation(Dictionary<byte, List<int>> rotations, byte team)
	{
		if (!rotations.ContainsKey(team))
			rotations[team] = new List<int>();
		return rotations[team];
	}

	// The standings: by percentage, then more wins, then fewer losses; an even record shares the rank;
	// games behind the leader; the wild cards are the best teams that lead no division; the bracket seeds
	// the division leaders by record and sends the player's wild-card team to the wild-card game.
	[Fact]
	public void StandingsOrderAndPostSeasonSeeds()
	{
		Tables();
		// teams 11-30 below .400: 39-61, 38-62 ... 20-80
		int[,] records = { { 60, 40 }, { 61, 41 }, { 50, 52 }, { 52, 48 }, { 55, 45 }, { 40, 60 }, { 70, 30 }, { 51, 51 }, { 50, 50 }, { 45, 55 } };
		foreach (TeamID id in (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL).GetTBL().Values)
		{
			TeamResult result = new TeamResult();
			result.m_teamUID = id.m_UID;
			result.m_Division = (LEAGUE_DIVISION)id.m_Division;
			result._WIN = id.m_UID <= 10 ? records[id.m_UID - 1, 0] : 50 - id.m_UID;
			result._LOSE = id.m_UID <= 10 ? records[id.m_UID - 1, 1] : 50 + id.m_UID;
			Storage.m_TeamResult[id.m_UID] = result;
		}
		GameRankData ranks = GlobalData.GetLevelManager().m_GameRankManager;
		ranks.TeamRankSort();

		// NL West: 60-40 (.600) over 61-41 (.598), level on wins minus losses: 0 games behind, second
		Assert.Equal(new byte[] { 1, 2, 11, 12, 13 }, ranks.GetDivisionRank(LEAGUE_DIVISION.eLD_NL_WEST).Select(t => t.m_teamUID));
		Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, ranks.GetDivisionRank(LEAGUE_DIVISION.eLD_NL_WEST).Select(t => t.m_CurrDivisionRank));
		// AL Central: .500 both, more wins first, the same rank
		Assert.Equal(new byte[] { 8, 9, 24, 25, 26 }, ranks.GetDivisionRank(LEAGUE_DIVISION.eLD_AL_CENTRAL).Select(t => t.m_teamUID));
		Assert.Equal(new byte[] { 1, 1, 3, 4, 5 }, ranks.GetDivisionRank(LEAGUE_DIVISION.eLD_AL_CENTRAL).Select(t => t.m_CurrDivisionRank));
		// AL West: 70-30 leads 40-60 by 30 games
		Assert.Equal(new byte[] { 7, 6, 21, 22, 23 }, ranks.GetDivisionRank(LEAGUE_DIVISION.eLD_AL_WEST).Select(t => t.m_teamUID));
		Assert.Equal(new float[] { 0f, 30f }, ranks.GetDivisionRank(LEAGUE_DIVISION.eLD_AL_WEST).Take(2).Select(t => t.m_DivisionGameBehind));
		Assert.Equal(new byte[] { 2, 3 }, ranks.m_NLWC.Take(2).Select(t => t.m_teamUID));
		Assert.Equal(new byte[] { 9, 6 }, ranks.m_ALWC.Take(2).Select(t => t.m_teamUID));
		Assert.Equal(11f, ranks.m_NLWC[1].m_WildCardGameBehind);
		Assert.True(ranks.IsWildCardTeam(3));
		Assert.False(ranks.IsWildCardTeam(11));		// the third best team that leads no division

		Assert.Equal(SERIES_TYPE.eST_WILDCARD, GlobalData.GetLevelManager().m_LeagueManager.CalcPostSeasonSchedule());
		PostSeasonInfo bracket = Storage.m_PostSeasonInfo;
		Assert.Equal(POST_SEASON_MATCH.ePSM_NL_WC, bracket.m_myPosition);
		Assert.Equal(new byte[] { 2, 3 }, new byte[] { bracket.m_NLWC.m_Series[0].m_homeTeam, bracket.m_NLWC.m_Series[0].m_awayTeam });
		Assert.Equal(new byte[] { 1, 0 }, new byte[] { bracket.m_NLDS1.m_Series[0].m_homeTeam, bracket.m_NLDS1.m_Series[0].m_awayTeam });
		Assert.Equal(new byte[] { 5, 4 }, new byte[] { bracket.m_NLDS2.m_Series[0].m_homeTeam, bracket.m_NLDS2.m_Series[0].m_awayTeam });
		Assert.Equal(new byte[] { 8, 10 }, new byte[] { bracket.m_ALDS2.m_Series[0].m_homeTeam, bracket.m_ALDS2.m_Series[0].m_awayTeam });
		GameHost.Stop();
	}

	// One step on the league's screens as a user takes it: today's result (OK), the reward (its popups
	// closed, then OK), the bracket (on), the league main screen (the button given).
	static void Step(string mainButton)
	{
		MonoBehaviourExtend screen = GlobalData.GetGameManager();
		if (screen is LeagueMatchResultSceneManager)
		{
			// a simulation goes on by itself until its last day: that day's result, or what follows it
			LeagueManager league = GlobalData.GetLevelManager().m_LeagueManager;
			Await(() => !league.IsTestCase() && !league.BREAKDAY_SKIP);
			GameHost.Run(1);
			if (GlobalData.GetGameManager() != screen)
				return;
		}
		if (screen is LeagueMatchResultSceneManager)
			GameHost.Click(Storage.m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule ? "GRM_NextBtn" : "BDG_NextBtn");
		else if (screen is LeagueMatchRewardSceneManager)
		{
			foreach (string popup in new string[] { "PostSeasonEnterPopup_Success(Clone)", "PostSeasonEnterPopup_Fail(Clone)", "PostSeasonSeriesWinnerPopup(Clone)" })
				if (Program.FindActive(popup + "/CloseButton") != null)
					GameHost.Click(popup + "/CloseButton");
			GameHost.Click("ComplateButton");
		}
		else if (screen is PostSeasonTreeSceneManager)
			GameHost.Click("ProgressBtn");
		else if (screen is LeagueMainSceneManager)
			GameHost.Click(mainButton);
		Await(() => GlobalData.GetGameManager() != screen && GlobalData.GetGameManager() != null);
		GameHost.Run(1);
	}

	// A month or a season simulated takes a server round trip a day.
	static void Await(System.Func<bool> done)
	{
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.Elapsed.TotalSeconds < 120, GlobalData.GetGameManager() + "\n" + GameHost.Screen());
			GameHost.Run(0.1f);
		}
	}

	// Steps until the league main screen shows again.
	static void ToLeagueMain(string mainButton)
	{
		do
			Step(mainButton);
		while (!(GlobalData.GetGameManager() is LeagueMainSceneManager));
	}

	// The played games so far, all teams: the standings hold exactly their wins and losses.
	static void AssertStandingsAddUp()
	{
		List<TeamRoundInfo> played = Storage.m_MonthScheduleInfo.Values.SelectMany(m => m.m_DailyScheduleInfo.Values)
			.SelectMany(d => d.m_TeamRoundInfo).Where(g => g.m_result).ToList();
		foreach (KeyValuePair<byte, TeamResult> team in Storage.m_TeamResult)
		{
			Assert.Equal(played.Count(g => g.m_homeTeam == team.Key && g.m_homeTeamScore > g.m_awayTeamScore
				|| g.m_awayTeam == team.Key && g.m_awayTeamScore > g.m_homeTeamScore), team.Value._WIN);
			Assert.Equal(played.Count(g => g.m_homeTeam == team.Key || g.m_awayTeam == team.Key), team.Value._WIN + team.Value._LOSE);
		}
	}

	// A 62-game season, easy, first goal: a day, April by the month button, the rest by the season
	// button, the last day and the post season day by day (the bracket between series, when the team
	// made it) to the season's result; its MVPs, then the same in the hall of fame; the next season
	// starts from the intro.
	[Fact]
	public void SeasonSimulatedToItsEndReachesTheResultAndTheHallOfFame()
	{
		StartSeason("1/3TimeToggle", "EasyToggle", "Goal1Toggle");
		LeagueData league = Storage.m_LeagueData;
		ToLeagueMain("GameSimulButton");
		Assert.Equal("4/1", league.m_Month + "/" + league.m_Day);

		ToLeagueMain("MonthSimulButton");
		Assert.Equal("4/30", league.m_Month + "/" + league.m_Day);
		AssertStandingsAddUp();

		ToLeagueMain("GameSimulButton");		// a month's last day is played on its own
		ToLeagueMain("SeasonSimulButton");
		Assert.True(league.IsLeagueEnd(), league.m_Month + "/" + league.m_Day);
		AssertStandingsAddUp();
		TeamResult mine = Storage.m_TeamResult[Storage.m_MyTeamData.m_teamUID];
		bool qualified = mine.m_CurrDivisionRank == 1 || GlobalData.GetLevelManager().m_GameRankManager.IsWildCardTeam(mine.m_teamUID);

		bool bracket = false;
		while (!(GlobalData.GetGameManager() is LeagueResultSceneManager))
		{
			bracket |= GlobalData.GetGameManager() is PostSeasonTreeSceneManager;
			Step("GameSimulButton");
		}
		Assert.Equal(qualified, bracket);		// only the division leaders and the two wild cards of each league play on
		Assert.False(league.m_OnLeague);
		string screen = GameHost.Screen();
		Assert.Contains("RS/Record: " + mine._WIN + "-" + mine._LOSE + "\n", screen);
		Assert.Equal(62, mine._WIN + mine._LOSE);

		PlayerAwardRecord al = league.GetPlayerAward(SEASON_AWARDS.eSA_AL_MVP, 1);
		PlayerAwardRecord nl = league.GetPlayerAward(SEASON_AWARDS.eSA_NL_MVP, 1);
		Assert.NotEqual(0u, al.m_cardID);
		Assert.Equal(TEAM_LEAGUE.AL, Utility.GetLeague(al.m_teamUID));
		Assert.Equal(TEAM_LEAGUE.NL, Utility.GetLeague(nl.m_teamUID));
		GameHost.Click("MVPAwardButton");
		GameHost.Run(1);
		AssertShowsWinners(al, nl);

		GameHost.Click("BMG_LeftBtn");		// back to the awards; on: the team's result, the history, the end
		for (int page = 0; page < 3; page++)
			GameHost.Click("BMG_RightBtn");
		GameHost.Click("LeagueEndGroup(Clone)/ConfirmBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is LeagueIntroSceneManager, 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("TeamLogoBtn");
		GameHost.Click("HallOfFameButton");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is LeagueHistorySceneManager, 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("SH_Group1/Board");
		GameHost.Click("MVPAwardButton");
		GameHost.Run(1);
		AssertShowsWinners(al, nl);
		GameHost.Stop();
	}

	// A 62-game season on auto, a day at a time: the server gives the player's cards each day's recovery,
	// as the client gives the computer teams' cards, so the first day's starter is back to his strength
	// when his turn comes again on the sixth day, and pitches.
	[Fact]
	public void PlayersStarterIsRestedForHisNextTurn()
	{
		GameHost.ToLeagueMain("Leaguers");
		PlayerCard[] pitchers;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out pitchers);
		PlayerCard first = pitchers[0];
		ToLeagueMain("GameSimulButton");
		int outs = first.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
		Assert.True(outs > 0);
		Assert.True(first.GetCurrentStaminaRate() < 1f);
		for (int day = 2; day <= 5; day++)
			ToLeagueMain("GameSimulButton");
		Assert.Equal(first.GetMaxStamina(), first.GetCurrentLeagueStamina());
		ToLeagueMain("GameSimulButton");
		Assert.Equal(2, first.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES));
		Assert.True(first.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) > outs);
		GameHost.Stop();
	}

	static void AssertShowsWinners(PlayerAwardRecord al, PlayerAwardRecord nl)
	{
		string screen = GameHost.Screen();
		BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();
		foreach (KeyValuePair<string, PlayerAwardRecord> winner in new Dictionary<string, PlayerAwardRecord> { { "ALPlayer", al }, { "NLPlayer", nl } })
		{
			TeamID team;
			(GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL).FindFromTBL(winner.Value.m_teamUID, out team);
			Assert.Contains(winner.Key + "/TeamName: " + team.m_FullName + "\n", screen);
			card.initialize(winner.Value.m_cardID);
			Assert.Contains(winner.Key + "/CardPos/PlayerCard_L(Clone)/F_Name: ", screen);
			Assert.Contains(card.GetLastName(), screen);
		}
	}

	// The batters' ranking after April simulated, its second page: each listed batter's slugging is his
	// total bases over his at-bats, which leave out his walks, hit-by-pitches and sacrifices.
	[Fact]
	public void RankingsSluggingDividesByAtBats()
	{
		StartSeason("1/3TimeToggle", "EasyToggle", "Goal1Toggle");
		ToLeagueMain("GameSimulButton");
		ToLeagueMain("MonthSimulButton");
		GameHost.Click("MainBtnList_Grid/MainBtn(Clone)#3");
		Assert.True(GameHost.RunUntil(() => Showing<LeagueRankSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("BattingStatsButton");
		GameHost.Click("NextBtn");
		List<PlayerCard> cards;
		GlobalData.GetLevelManager().m_GameRankManager.AllBatterRankComparer(BATTER_RANK_TYPE.eBRT_AVG, false, out cards);
		cards = cards.Take(100).ToList();
		Assert.Contains(cards, c => c.GetTotalRecordValue(PLAYERCARD_RECORD.SACRIFICE_HIT) + c.GetTotalRecordValue(PLAYERCARD_RECORD.SACRIFICE_FLY) > 0);
		for (int i = 0; i < cards.Count; i++)
		{
			int[] r = cards[i].GetTotalRecord().m_Record;
			int atBats = r[(int)PLAYERCARD_RECORD.BATS] - r[(int)PLAYERCARD_RECORD.BALLS] - r[(int)PLAYERCARD_RECORD.HITBYPITCH]
				- r[(int)PLAYERCARD_RECORD.SACRIFICE_HIT] - r[(int)PLAYERCARD_RECORD.SACRIFICE_FLY];
			int bases = r[(int)PLAYERCARD_RECORD.HIT1] + 2 * r[(int)PLAYERCARD_RECORD.HIT2] + 3 * r[(int)PLAYERCARD_RECORD.HIT3] + 4 * r[(int)PLAYERCARD_RECORD.HOMERUN];
			Assert.Equal(string.Format("{0:F3}", (float)bases / atBats), Label("PlayerRankListItem" + i + "/Record5"));
		}
		GameHost.Stop();
	}

	// The rematch, after a day simulated: without a ticket the popup offers the shop, where one is bought
	// with gold; back on the result, the ticket replays the day (R_GAME_REMATCH): it is used up, the
	// day's games are played again, the standings hold only the new results, and the day still settles.
	[Fact]
	public void RematchWithABoughtTicketReplaysTheDay()
	{
		StartSeason("1/3TimeToggle", "EasyToggle", "Goal1Toggle");
		GameHost.Click("GameSimulButton");
		Assert.True(GameHost.AwaitServer(() => Showing<LeagueMatchResultSceneManager>() && Storage.GetDailyMatchList(3, 31).All(g => g.m_result)),
			GameHost.Screen());
		GameHost.Run(1);
		MyItemManager items = GlobalData.GetLevelManager().m_MyItemManager;
		uint ticket;
		Assert.Equal(0, items.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, out ticket));

		GameHost.Click("ReMatchButton");
		GameHost.Click("CommonDlg_ItemUse_Btn_Confirm");		// none held: to the shop
		Assert.True(GameHost.RunUntil(() => Object.FindObjectsOfType(typeof(UIDragPanelContents_Toggle)).Length > 0, 60f), GameHost.Screen());
		((UIDragPanelContents_Toggle[])Object.FindObjectsOfType(typeof(UIDragPanelContents_Toggle))).First(t => t.m_Index == 6).gameObject.SendMessage("OnClick");
		PlayerHost.Step();
		GameHost.Click("PopUp/GoldBtn");
		Assert.True(GameHost.AwaitServer(() => items.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, out ticket) == 1), GameHost.Screen());
		GameHost.Click("Ok_OK2");
		int gold = Storage.m_PersonalInfo.m_nPoint;
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => Showing<LeagueMatchResultSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);

		GameHost.Click("ReMatchButton");
		GameHost.Click("CommonDlg_ItemUse_Btn_Confirm");
		Assert.True(GameHost.AwaitServer(() => items.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, out ticket) == 0),
			GameHost.Screen());
		GameHost.Run(1);
		Assert.True(Storage.GetDailyMatchList(3, 31).All(g => g.m_result));
		AssertStandingsAddUp();
		Assert.Equal(15, Storage.m_TeamResult.Values.Sum(t => t._WIN));

		GameHost.Click("GRM_NextBtn");
		Assert.True(GameHost.AwaitServer(() => Showing<LeagueMatchRewardSceneManager>()), GameHost.Screen());
		GameHost.Run(1);
		string total = Program.FindActive("RewardTotal/Value").GetComponent<UILabel>().text;
		Assert.Equal(gold + int.Parse(total.Replace(" GOLD", "")), Storage.m_PersonalInfo.m_nPoint);
		GameHost.Stop();
	}

	// The player's second starter, who throws left, swapped to the top of the rotation in team management:
	// on the first day's match on auto, the text broadcast's batter panel shows each batter's contact
	// against that hand, the left-hand value for right-handed and switch hitters too, as the match's own
	// batter panels pick it.
	[Fact]
	public void BroadcastShowsBattersContactAgainstTheLeftHandedStarter()
	{
		GameHost.ToMainMenu("Leaguers");
		CloseTutorial();
		GameHost.Click("MyTeamButton");
		Assert.True(GameHost.RunUntil(() => Showing<TeamManagementSceneManager>(), 30f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("PitcherBtn");
		PlayerCard[] pitchers;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out pitchers);
		PlayerCard second = pitchers[1];
		foreach (string pos in new string[] { "PitchercardPos1", "PitchercardPos1", "PitchercardPos2", "PitchercardPos2" })
			GameHost.Click(pos);
		Assert.True(GameHost.RunUntil(() =>
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out pitchers);
			return pitchers[0] == second;
		}, 10f), GameHost.Screen());
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => Showing<SinglePlayMenuSceneManager>(), 30f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("LeagueButton");
		GameHost.Run(1);
		GameHost.Click("EventPopUpGroup/InFrame/OkCancel_Cancel");
		Assert.True(GameHost.RunUntil(() => Showing<LeagueIntroSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);
		GameHost.Click("ProgressBtn");
		Assert.True(GameHost.RunUntil(() => Showing<LeagueSettingSceneManager>(), 10f), GameHost.Screen());
		GameHost.Run(1);
		foreach (string button in new string[] { "1/3TimeToggle", "EasyToggle", "Goal1Toggle", "ProgressBtn", "ProgressBtn" })
		{
			GameHost.Click(button);
			GameHost.Run(0.5f);
		}
		Assert.True(GameHost.AwaitServer(() => Showing<LeagueMainSceneManager>()), GameHost.Screen());
		GameHost.Run(1);
		CloseTutorial();
		GameHost.Click("VSButton");
		GameHost.Run(1);
		GameHost.Click("AIPlayBtn");
		GameHost.Run(1);
		GameHost.Click("PlayBallButton");
		Assert.True(GameHost.RunUntil(() => Showing<HDLSceneManager>(), 20f), GameHost.Screen());
		HDLSceneManager hdl = (HDLSceneManager)GlobalData.GetGameManager();
		Assert.Equal(BPLAYER_HAND.eBPH_LTLH, hdl.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().GetHand());
		AISimulationManager sim = Storage.m_AILeagueSimulationManager;
		PlayerCardDisPlay_s shown = GameObject.Find("CurrentBatterCard").GetComponentInChildren<PlayerCardDisPlay_s>();
		int checkedBatters = 0;
		PlayerCard last = null;
		GameHost.RunUntil(() =>
		{
			if (!Showing<HDLSceneManager>() || Program.FindActive("CurrentBatter") == null || shown.m_PlayerCard == last)
				return !Showing<HDLSceneManager>() || sim.m_Inning >= 4;
			last = shown.m_PlayerCard;
			AISimulationPlayer batter = sim.m_Team.SelectMany(t => t.m_BatterLineup).First(b => b.GetPlayerCardInfo() == last);
			BPLAYER_HAND hand = batter.GetPlayerCardBaseInfo().GetHand();
			if (hand != BPLAYER_HAND.eBPH_LTLH && hand != BPLAYER_HAND.eBPH_RTLH)
				checkedBatters++;
			Assert.True(((int)batter.BatterContactL()).ToString() == Label("BatterContact"), batter.GetPlayerCardBaseInfo().GetName() + " " + hand + ": " + Label("BatterContact"));
			return false;
		}, 600f);
		Assert.True(checkedBatters > 0);
		GameHost.Stop();
	}
}

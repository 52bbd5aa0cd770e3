using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchDayTests
{
	static MatchDayManager MD { get { return Singlton<MatchDayManager>.I; } }
	static PersonalInfo Money { get { return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo; } }

	static string Label(string path)
	{
		GameObject go = Program.FindActive(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	// The menu's MatchDay button, until the server's info and ranking are on screen.
	static void ToLobby()
	{
		GameHost.ToMainMenu("Tigers");
		EnterLobby();
	}

	// The ranking is asked for after the player's info, so the info is in once the ranking shows.
	static void EnterLobby()
	{
		GameHost.Click("MatchDayButton");
		Assert.True(GameHost.RunUntil(() => Program.FindActive("RankingList_Grid/MatchDayRankListItem(Clone)") != null
			&& Label("GameEndTime") != null && !GameUI.s_IsActive_LoadingUI, 120f), GameHost.Screen());
	}

	// A new user's tutorial pages pause the game until closed.
	static void CloseTutorial()
	{
		GameObject close = PlayerHost.AllObjects.LastOrDefault(g => g != null && g.activeInHierarchy && g.name == "CloseBtn"
			&& Program.PathOf(g).Contains("TutorialPrefab"));
		if (close != null)
			GameHost.Click(Program.PathOf(close));
	}

	// A table's rows as numbers (the game's tables, as shipped).
	static int[][] Table(string name)
	{
		return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "TBL", name + ".txt"))
			.Where(l => l.Length > 0).Select(l => l.Split(',').Select(int.Parse).ToArray()).ToArray();
	}

	// What MatchDayRecordPointTBL and MatchDayResultPointTBL give for both teams' records
	// (MATCHDAYRECORD order) against an AI team of that rating.
	static int Points(int[] my, int[] other, int aiRate)
	{
		int[][] record = Table("BMatchDay_RecordPointTBL");
		int points = 0;
		for (int i = 0; i < my.Length; i++)
		{
			int[] row = record.Single(r => r[0] == i + 1);
			points += my[i] * row[2] + other[i] * row[3];
		}
		int[] result = Table("BMatchDay_ResultPointTBL").First(r => r[1] <= aiRate && aiRate <= r[2]);
		return points + (my[0] > other[0] ? result[3] : result[4]);
	}

	[Fact]
	public void MatchDayFromTheMenuPlaysOnAutoToItsResult()
	{
		ToLobby();
		// today's opponent (an AI team at its table rating) and the ranking, with the player's own row
		string opponent = MD.bAway ? "HomeTeamLogo" : "AwayTeamLogo";
		Assert.NotEqual(0, MD.AITeam);
		Assert.Equal(TeamIDTBL.GetIcon((byte)MD.AITeam, TEAM_ICON.SIZE_70x70), Program.FindActive(opponent).GetComponent<UISprite>().spriteName);
		Assert.Equal(MD.AIteamRate.ToString(), Label(opponent + "/TeamRate"));
		Assert.Equal("Tigers", Label("RankingList_Grid/MatchDayRankListItem(Clone)/UserTeamName"));
		Assert.Equal("Play Ball", Label("Anchor/PlayBallBtn/Label"));
		// a ranked team's line-up, from the server
		GameHost.Click("RankingList_Grid/MatchDayRankListItem(Clone)");
		Assert.True(GameHost.RunUntil(() => Label("LineUpPopup/PitcherGroup/PitchercardPos1/PlayerCard_s(Clone)/PlayerName") != null, 60f), GameHost.Screen());
		GameHost.Click("LineUpPopup/Exit");

		GameHost.Click("PlayBallBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is HDLSceneManager && Program.FindActive("UIMenuButton") != null, 60f),
			GameHost.Screen());
		// the match on auto: the pause menu's AI play
		GameHost.Click("UIMenuButton");
		GameHost.Click("AIPlay_Btn");
		Assert.True(GameHost.RunUntil(() =>
		{
			CloseTutorial();
			return PlayerHost.LoadedLevel == "MatchDayResult" && !string.IsNullOrEmpty(Label("Completepoint/Point")) && !GameUI.s_IsActive_LoadingUI;
		}, 3600f), GameHost.Screen());
		int points = Points(MD.MyteamRecord, MD.OtherteamRecord, MD.AIteamRate);
		Assert.Equal(points + " POINT", Label("Completepoint/Point"));

		// the server keeps the day's points: the lobby shows them, and the next game is a rematch
		GameHost.Click("Ok");
		Assert.True(GameHost.RunUntil(() => Label("MatchDayMyRankListItem/Point") == points.ToString(), 120f), GameHost.Screen());
		Assert.Equal("Rematch", Label("Anchor/PlayBallBtn/Label"));
		// the top bar's back leaves for the menu
		GameHost.Click("BackButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Stop();
	}

	// A given record in place of the lobby's game, to its result screen and back to the lobby, which
	// shows its points; those of the record and result tables.
	static void PlayAGivenRecord()
	{
		GameHost.Click("PlayBallBtn");
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "LoadingScene", 60f), GameHost.Screen());
		AISimulationManager sim = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;
		byte me = (byte)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		byte ai = (byte)MD.AITeam;
		sim.Initialize(MD.bAway ? ai : me, MD.bAway ? me : ai, MD.rot, MD.rot);
		AISimulationTeam my = sim.m_Team[MD.bAway ? 0 : 1];
		AISimulationTeam other = sim.m_Team[MD.bAway ? 1 : 0];
		my.m_Score = 4;
		other.m_Score = 2;
		PlayerCard batter = my.m_BatterLineup[0].GetPlayerCardInfo();
		batter.AddTodayRecord(PLAYERCARD_RECORD.HIT1, 3);
		batter.AddTodayRecord(PLAYERCARD_RECORD.HOMERUN, 1);
		batter.AddTodayRecord(PLAYERCARD_RECORD.STEAL_SUCCESS, 2);
		batter.AddTodayRecord(PLAYERCARD_RECORD.HITBYPITCH, 1);
		PlayerCard otherBatter = other.m_BatterLineup[0].GetPlayerCardInfo();
		otherBatter.AddTodayRecord(PLAYERCARD_RECORD.HIT2, 2);
		otherBatter.AddTodayRecord(PLAYERCARD_RECORD.BALLS, 1);
		// SCORE, HIT1, HIT2, HIT3, HOMERUN, STEAL, BASEONBALL, STRIKEOUT, PITCHCOMPLETE, SHUTOUT
		int points = Points(new int[] { 4, 3, 0, 0, 1, 2, 1, 0, 0, 0 }, new int[] { 2, 0, 2, 0, 0, 0, 1, 0, 0, 0 }, MD.AIteamRate);
		GlobalData.GetLevelManager().PushScene(GameScene.MatchDay_ResultScene, true);
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "MatchDayResult" && !string.IsNullOrEmpty(Label("Completepoint/Point"))
			&& !GameUI.s_IsActive_LoadingUI, 60f), GameHost.Screen());
		Assert.Equal(points + " POINT", Label("Completepoint/Point"));
		// the tabs show one page at a time: the line score, the players' records (pitchers, then batters)
		GameHost.Click("GameScore");
		Assert.Null(Program.FindActive("Completepoint/Point"));
		Assert.Equal("4", Label(MD.bAway ? "Run/Away" : "Run/Home"));
		GameHost.Click("PlayerStatus");
		Assert.Null(Program.FindActive("HomeTeamScore"));
		Assert.Equal("IP", Label("PitcherListGroup/PlayerRecordTitle_Record1"));
		Assert.Null(Program.FindActive("BatterListGroup"));
		GameHost.Click("ToggleBatter");
		Assert.Null(Program.FindActive("PitcherListGroup"));
		Assert.Equal("AB", Label("BatterListGroup/PlayerRecordTitle_Record1"));
		GameHost.Click("PlayerRecordGroup/Exit");
		Assert.Equal(points + " POINT", Label("Completepoint/Point"));
		GameHost.Click("Ok");
		Assert.True(GameHost.RunUntil(() => Label("MatchDayMyRankListItem/Point") == points.ToString(), 120f), GameHost.Screen());
	}

	// A given record in place of the match: the result screen's points are those of the record and
	// result tables, and the server keeps them. The next game is a rematch that asks first: Exit takes
	// nothing, Ok with a team buff takes its stars and starts the game.
	[Fact]
	public void ResultPointsComeFromTheTablesAndARematchCosts()
	{
		ToLobby();
		PlayAGivenRecord();

		int stars = Money.m_nCash, gold = Money.m_nPoint;
		GameHost.Click("PlayBallBtn");
		Assert.NotNull(Program.FindActive("MatchDayRematchPopup(Clone)"));
		GameHost.Click("Frame/Exit");
		GameHost.Run(1f);
		Assert.Null(Program.FindActive("MatchDayRematchPopup(Clone)"));
		Assert.Equal("MatchDayLobby", PlayerHost.LoadedLevel);
		Assert.Equal(new[] { stars, gold }, new[] { Money.m_nCash, Money.m_nPoint });

		GameHost.Click("PlayBallBtn");
		GameHost.Click("Frame/OptionBtn1");
		int cost = MatchDayRematchTBL.GetRematchInfo(1).Star;
		Assert.Equal(cost.ToString(), Label("Frame/starprice"));
		GameHost.Click("Frame/Ok");
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "LoadingScene", 60f), GameHost.Screen());
		Assert.Equal(new[] { stars - cost, gold }, new[] { Money.m_nCash, Money.m_nPoint });
		GameHost.Stop();
	}

	// The loading screen gauges both teams' batting, fielding, pitching and running (0 to 1 for a rating
	// of 0 to 100). The AI team's are rated from its table line-up, each the average of the stats that
	// went in: fielding of the nine batters' defence and throw, running of their speed, so each lies
	// between the lowest and the highest of those stats.
	[Fact]
	public void LoadingGaugesRateTheAITeamByItsBattersAverages()
	{
		ToLobby();
		GameHost.Click("PlayBallBtn");
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "LoadingScene", 60f), GameHost.Screen());
		BTeam team;
		Assert.True((GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL).FindFromTBL((uint)MD.AITeam, out team));
		BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();
		int[][] batters = team.m_StartingBatterLineUp.Select(id =>
		{
			card.initialize(id);
			return new int[] { card.GetCommonDefence(), card.GetCommonThrow(), card.GetCommonSpeed() };
		}).ToArray();
		string side = GlobalData.IsMyHomeGround() ? "Away" : "Home";
		Func<int, float> gauge = n => PlayerHost.AllObjects.Last(g => g != null && Program.PathOf(g).EndsWith("TeamGauge/" + side + n))
			.GetComponent<UISlider>().value * 100f;
		Assert.InRange(gauge(2), batters.Min(b => Math.Min(b[0], b[1])), batters.Max(b => Math.Max(b[0], b[1])));
		Assert.InRange(gauge(4), batters.Min(b => b[2]), batters.Max(b => b[2]));
		GameHost.Stop();
	}

	// The device's back key, to the menu.
	static void BackToMenu()
	{
		GlobalUIManager.Instance.BackButton_Public(true);
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Run(1.5f);
	}

	// The lobby again, from the menu, until the server's info is on screen.
	static void BackToLobby()
	{
		BackToMenu();
		EnterLobby();
	}

	// The day's top team, on its next visit the day after (the server's clock moved on): the lobby shows
	// the reward of rank 1 (BMatchDay_RewardTBL) once, and its mailbox holds it.
	[Fact]
	public void TheDaysTopTeamGetsItsRankRewardTheDayAfter()
	{
		ToLobby();
		PlayAGivenRecord();
		GameHost.Server.ClockAhead = TimeSpan.FromDays(1);
		BackToLobby();
		MatchDay_RewardInfo first = MatchDay_RewardTBL.GetRewardInfo(1);
		Assert.Equal(1, first.minrank);
		Assert.Equal(BCommonStringTBL.GetStringG(BItemTBL.GetItem((uint)first.itemindex[0]).ItemNameIndex) + " x" + first.Itemnum[0],
			Label("RP_Frame/RewardName"));
		Assert.Equal("0", Label("MatchDayMyRankListItem/Point"));
		GameHost.Click("RP_Frame/Close");
		BackToLobby();
		Assert.Null(Label("RP_Frame/RewardName"));

		BackToMenu();
		GameHost.Click("MailButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Screen().Contains("CurNum: 7"), 60f), GameHost.Screen());	// the new user's 5, then these
		string mails = GameHost.Screen();
		Assert.Contains("AttachItemName: " + first.Itemnum[0] + " Stars", mails);
		Assert.Contains("AttachItemName: " + first.Itemnum[1] + " Gold", mails);
		GameHost.Stop();
	}
}

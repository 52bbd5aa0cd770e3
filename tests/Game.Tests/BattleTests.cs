using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	static AISimulationManager Sim { get { return GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager; } }
	static PersonalInfo Money { get { return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo; } }

	static string Label(string path)
	{
		GameObject go = Program.FindActive(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	// A label's text, shown or not: the reward page's lines are filled before Next shows the page.
	static string Text(string path)
	{
		GameObject go = PlayerHost.AllObjects.LastOrDefault(g => g != null && Program.PathOf(g).EndsWith(path));
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	static int Count(string path)
	{
		return PlayerHost.AllObjects.Count(go => go != null && go.activeInHierarchy && Program.PathOf(go).EndsWith(path));
	}

	// A new user's first way in: the menu's battle button, the first-charge offer declined, a country
	// (North America, the first), then the lobby with the server's record and ranking on screen.
	static void ToLobby()
	{
		GameHost.ToMainMenu("Tigers");
		GameHost.Click("NetworkButton");
		GameHost.Run(1f);
		GameHost.Click("EventPopUpGroup/InFrame/OkCancel_Cancel");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is BattleModeCountrySelectSceneManager, 10f), GameHost.Screen());
		GameHost.Run(1f);
		GameHost.Click("RightBtn");
		// the continents' page disables RightBtn until one is chosen: a touch then hits nothing
		Assert.False(Program.Click("RightBtn"));
		foreach (string button in new string[] { "Btn_NA", "RightBtn", "NA_DragablePanel/grid/Item1/Btn_1", "RightBtn" })
			GameHost.Click(button);
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is BattleModeLobbySceneManager && !GameUI.s_IsActive_LoadingUI
			&& !string.IsNullOrEmpty(Label("5SCORE_Value")) && Count("RankingList_Grid/BattleModeRank_Elem(Clone)") > 0, 30f), GameHost.Screen());
		Assert.Null(Program.FindActive("Batter_Btn"));	// hidden with the line-up popup
	}

	static void ToResult()
	{
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is BattleModeResultSceneManager && !GameUI.s_IsActive_LoadingUI
			&& !string.IsNullOrEmpty(Text("Line1/Value1")), 60f), GameHost.Screen());
	}

	static void BackToLobby(string score)
	{
		Assert.Null(Program.FindActive("ComplateButton"));	// the reward page shows on Next
		GameHost.Click("GRM_NextBtn");
		Assert.Equal("Match Reward", Label("RewardPage/Title"));
		GameHost.Click("ComplateButton");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is BattleModeLobbySceneManager && !string.IsNullOrEmpty(Label("5SCORE_Value"))
			&& (score == null || Label("5SCORE_Value") == score), 30f), GameHost.Screen());
	}

	// A given score in place of the match (started: A_BATTLE_START is in), as the match's end leaves it.
	static void Given(int mine, int theirs)
	{
		byte me = (byte)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		bool home = GlobalData.IsMyHomeGround();
		GlobalData.g_bNetworkBattleMode = true;
		Sim.Initialize(home ? me : GlobalData.g_OtherTeamUID, home ? GlobalData.g_OtherTeamUID : me, (int)GlobalData.g_HomeRotation, (int)GlobalData.g_AwayRotation);
		Sim.m_Team[home ? 1 : 0].m_Score = mine;
		Sim.m_Team[home ? 0 : 1].m_Score = theirs;
		GlobalData.GetLevelManager().PushScene(GameScene.BattleMode_ResultScene, true);
		ToResult();
	}

	[Fact]
	public void BattleFromTheMenuPlaysToItsResultAndMovesTheRating()
	{
		ToLobby();
		Assert.Equal((int)E_COUNTRY_CODE.eCC_NORTH_AMERICA, Money.m_nCountry);
		// my record and a ranking: my team and the four the server made, all at the starting score
		Assert.Equal("1000", Label("5SCORE_Value"));
		Assert.Equal("0-0", Label("3RECORD_Value"));
		Assert.Equal("Tigers", Label("MyRanking/Name"));
		Assert.Equal(5, Count("RankingList_Grid/BattleModeRank_Elem(Clone)/Name"));
		Assert.Equal("5", Label("TicketCount"));

		// an opponent is found and the match is broadcast to its end
		GameHost.Click("MatchingBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is HDLSceneManager, 60f), GameHost.Screen());
		string opponent = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is BattleModeResultSceneManager, 3600f), GameHost.Screen());
		ToResult();
		bool home = GlobalData.IsMyHomeGround();
		int mine = Sim.m_Team[home ? 1 : 0].m_Score, theirs = Sim.m_Team[home ? 0 : 1].m_Score;
		Assert.Equal(mine + "", Label(home ? "HomeTeamScore" : "AwayTeamScore"));
		Assert.Equal(theirs + "", Label(home ? "AwayTeamScore" : "HomeTeamScore"));
		if (mine != theirs)
			Assert.EndsWith(mine > theirs ? "WIN" : "LOSE", Label("GameResult"));
		// Elo with K = 32 between equal scores: a win +16, a loss -16, a draw 0
		int change = 16 * Math.Sign(mine - theirs);
		Assert.Equal(change + "", Text("Line1/Value1"));
		Assert.Equal(change + "", Text("Line5/Value1"));
		// the players' records: the toggles show the pitchers' or the batters' list
		GameHost.Click("PlayerRecordButton");
		GameHost.Click("TogglePitcher");
		Assert.Equal("IP", Label("PitcherListGroup/PlayerRecordTitle_Record1"));
		Assert.Null(Program.FindActive("BatterListGroup"));
		GameHost.Click("ToggleBatter");
		Assert.Equal("AB", Label("BatterListGroup/PlayerRecordTitle_Record1"));
		Assert.Null(Program.FindActive("PitcherListGroup"));
		GameHost.Click("GoMainBtn");

		// the lobby shows the new score and record; the opponent moved the other way
		BackToLobby((1000 + change).ToString());
		Assert.Equal((mine > theirs ? 1 : 0) + "-" + (mine < theirs ? 1 : 0), Label("3RECORD_Value"));
		Assert.Equal("4", Label("TicketCount"));
		Assert.True(GameHost.RunUntil(() => PlayerHost.AllObjects.Any(go => go != null && go.activeInHierarchy && go.name == "BattleModeRank_Elem(Clone)"
			&& go.transform.FindChild("Name").GetComponent<UILabel>().text == opponent
			&& go.transform.FindChild("Score").GetComponent<UILabel>().text == (1000 - change).ToString()), 10f), GameHost.Screen());
		// the top bar's back closes the lobby's popup, then leaves for the menu
		GameHost.Click("ItemDetailBtn");
		GameHost.Click("BackButton");
		Assert.Null(Program.FindActive("RewardInfoPopup"));
		GameHost.Click("BackButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<SinglePlayMenuSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Stop();
	}

	// The match's popup gauges both teams' batting, fielding, pitching and running, 0 to 1 for a
	// rating of 0 to 100, each the average of the stats that went in (GameRule.CalcStat keeps a stat
	// from 40 to 100): my team's and the opponent's gauges stay on their bars, running's from 0.4.
	[Fact]
	public void MatchPopupGaugesBothTeamsOnTheirBars()
	{
		ToLobby();
		GameHost.Click("MatchingBtn");
		Assert.True(GameHost.RunUntil(() => Program.FindActive("PlayGroup") != null, 10f), GameHost.Screen());
		foreach (string side in new string[] { "Home", "Away" })
		{
			float[] gauges = Enumerable.Range(1, 4).Select(n => Program.FindActive(side + n).GetComponent<UISlider>().value).ToArray();
			Assert.All(gauges, g => Assert.InRange(g, 0.01f, 1f));
			Assert.InRange(gauges[3], 0.4f, 1f);
		}
		GameHost.Stop();
	}

	// A lost match opens a revenge on that team: its row shows that team's rating, as the match's
	// row in the history does.
	[Fact]
	public void RevengeRowShowsTheOpponentsRating()
	{
		ToLobby();
		GameHost.Click("MatchingBtn");
		Assert.True(GameHost.RunUntil(() => Program.FindActive("PlayGroup") != null, 10f), GameHost.Screen());
		Given(0, 3);
		BackToLobby("984");
		GameHost.Click("HistoryListButton");
		Assert.True(GameHost.RunUntil(() => Count("HistoryList_Grid/BattleModeHistory_Elem(Clone)") == 1, 10f), GameHost.Screen());
		string rating = Label("HistoryList_Grid/BattleModeHistory_Elem(Clone)/TeamRateValue");
		GameHost.Click("RevengeListButton");
		Assert.Equal(rating, Label("RevengeList_Grid/BattleModeRevenge_Elem(Clone)/TeamRateValue"));
		GameHost.Stop();
	}

	// Taking over the match costs the server's entry price, which then grows. A loss opens a revenge
	// on that team; won, it adds the revenge bonus to the Elo change (984 against 1016 wins 17), and
	// the revenge is closed. Each match takes a ticket (BBattleModeCommonTBL): with none left the
	// start is refused and the lobby stays.
	[Fact]
	public void EntryCostsRevengeAddsItsBonusAndTicketsRunOut()
	{
		ToLobby();
		GameHost.Click("MatchingBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is HDLSceneManager && Program.FindActive("InterventionButton") != null
			&& Label("InterventionButton/Label") == "100", 60f), GameHost.Screen());
		string opponent = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;
		int gold = Money.m_nPoint;
		GameHost.Click("InterventionButton");
		GameHost.Click("OkCancel_OK");
		Assert.True(GameHost.RunUntil(() => Money.m_nPoint == gold - 100, 10f), GameHost.Screen());
		Assert.Equal(200, GlobalData.g_BattleNextEnterPoint);
		Assert.False(Sim.m_TextBroadCast);

		Given(0, 3);
		Assert.Equal("-16", Text("Line1/Value1"));
		BackToLobby("984");
		GameHost.Click("RevengeListButton");
		Assert.True(GameHost.RunUntil(() => Label("RevengeList_Grid/BattleModeRevenge_Elem(Clone)/Name") == opponent, 10f), GameHost.Screen());
		GameHost.Click("RevengeBtn");
		Assert.True(GameHost.RunUntil(() => Program.FindActive("PlayGroup") != null, 10f), GameHost.Screen());
		Given(3, 0);
		Assert.Equal(opponent, GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName);
		Assert.Equal(new[] { "17", "0", "5", "22" }, new[] { "Line1", "Line2", "Line3", "Line5" }.Select(l => Text(l + "/Value1")));
		BackToLobby("1006");
		GameHost.Click("RevengeListButton");
		Assert.Equal(0, Count("RevengeList_Grid/BattleModeRevenge_Elem(Clone)"));
		GameHost.Click("HistoryListButton");
		Assert.True(GameHost.RunUntil(() => Count("HistoryList_Grid/BattleModeHistory_Elem(Clone)") == 2, 10f), GameHost.Screen());

		int tickets = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL).eGBC_DEFAULT_USER_TICKET_DAILY;
		for (int i = 2; i < tickets; i++)
		{
			GameHost.Click("MatchingBtn");
			Assert.True(GameHost.RunUntil(() => Program.FindActive("PlayGroup") != null, 10f), GameHost.Screen());
			Given(1, 2);
			BackToLobby(null);
		}
		Assert.Equal("0", Label("TicketCount"));
		GameHost.Click("MatchingBtn");
		Assert.True(GameHost.RunUntil(() => Label("Ok_Desc2") == "An error occurred.", 10f), GameHost.Screen());
		GameHost.Run(5f);
		Assert.Null(Program.FindActive("PlayGroup"));
		Assert.True(GlobalData.GetGameManager() is BattleModeLobbySceneManager);
		GameHost.Stop();
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	static s_LevelManager Game { get { return GlobalData.GetLevelManager(); } }

	/// <summary>The active object of that name whose child label at labelPath reads text.</summary>
	static GameObject Labelled(string name, string labelPath, string text)
	{
		return PlayerHost.AllObjects.LastOrDefault(go => go != null && go.activeInHierarchy && go.name == name
			&& go.transform.Find(labelPath).GetComponent<UILabel>().text == text);
	}

	static Transform Row(string title)
	{
		GameObject row = Labelled("MissionListItem(Clone)", "MissionInfo/Title", title);
		Assert.True(row != null, "no mission row " + title + "\n" + GameHost.Screen());
		return row.transform;
	}

	// A touch on that very object, as NGUI's camera sends it (rows and list buttons share their names).
	static void Touch(GameObject go)
	{
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		PlayerHost.Step();
	}

	static int Points { get { return Game.m_GameDataStorage.m_PersonalInfo.m_nPoint; } }

	static bool Showing<T>() where T : MonoBehaviourExtend
	{
		return GlobalData.GetGameManager() is T && !GameUI.IsActive_LoadingUI();
	}

	[Fact]
	public void NewUserClaimsOnlyACompletedMissionAndUnlocksTheNext()
	{
		GameHost.ToMainMenu("Missions");
		GameHost.Click("TeamLogoBtn");
		GameHost.Click("MissionButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<MissionSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Run(1f);
		GameHost.Click("Menu2");
		int points = Points;

		// the first visit to the menu met "Play Ball"; "Team Meeting" is still open and cannot be claimed
		Assert.Equal("Complete", Row("Play Ball").Find("RewardBtn/ConditionCount").GetComponent<UILabel>().text);
		Transform open = Row("Team Meeting");
		Assert.Equal("0 / 1", open.Find("RewardBtn/ConditionCount").GetComponent<UILabel>().text);
		Touch(open.Find("RewardBtn").gameObject);
		Assert.False(GameUI.IsActive_LoadingUI());	// no claim went out
		GameHost.Run(1f);
		Assert.Equal(points, Points);
		Assert.False(Game.m_MissionManager.IsCompleteMission(1000002u));

		Touch(Row("Play Ball").Find("RewardBtn").gameObject);
		Assert.True(GameHost.AwaitServer(() => Game.m_MissionManager.IsCompleteMission(1000001u)), GameHost.Screen());
		Assert.Equal(points + 500, Points);
		Assert.Equal("Claimed", Row("Play Ball").Find("RewardBtn/ConditionCount").GetComponent<UILabel>().text);

		// closing the reward popup lets the assign table unlock the next basic mission (R_MISSION_OBTAIN)
		Assert.True(GameHost.RunUntil(() => Program.FindActive("Icon_ConfirmBtn") != null, 5f), GameHost.Screen());
		GameHost.Click("Icon_ConfirmBtn");
		Assert.True(GameHost.AwaitServer(() => Game.m_MissionManager.GetProgressMissionInfo(6000001u) != null), GameHost.Screen());
		GameHost.Click("Menu2");
		Row("Standings Watch");

		// the achievements, from the mission screen's own link: each emblem's first step
		Touch(Labelled("MainBtn(Clone)", "Label", "Achievements"));
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<AchievementSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Run(1f);
		Assert.NotNull(Labelled("AchievementListItem(Clone)", "Title", "Home Run 1"));
		Assert.NotNull(Labelled("AchievementListItem(Clone)", "Title", "Strikeout 1"));
		GameHost.Stop();
	}

	// League days simulated until one of the team's batters has had three hits in a game: the challenge
	// "Three Hits" moves from 0 of 1 to complete; its reward pays 3000 gold at once and sends the stars by mail.
	[Fact]
	public void SimulatedLeagueDaysMoveARecordMissionWhoseRewardGoesToPointsAndMail()
	{
		GameHost.ToLeagueMain("Sluggers");
		MissionManager missions = Game.m_MissionManager;
		MissionInfo threeHits = missions.GetProgressMissionInfo(4000001u);
		Assert.Equal(0, threeHits.GetCurrentValue(0));
		for (int day = 0; day < 12 && threeHits.State == MISSION_STATE.ACCEPT; day++)
		{
			GameHost.Click("GameSimulButton");
			Assert.True(GameHost.AwaitServer(() => Showing<LeagueMatchResultSceneManager>()), GameHost.Screen());
			GameHost.Run(1f);
			GameHost.Click("GRM_NextBtn");
			Assert.True(GameHost.AwaitServer(() => Showing<LeagueMatchRewardSceneManager>()), GameHost.Screen());
			GameHost.Run(1f);
			GameHost.Click("ComplateButton");
			Assert.True(GameHost.AwaitServer(() => Showing<LeagueMainSceneManager>()), GameHost.Screen());
			GameHost.Run(1f);
		}
		Assert.Equal(MISSION_STATE.COMPLETE_READY, threeHits.State);
		Assert.Equal(1, missions.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_ONEGAME_HIT3));

		GameHost.Click("TeamLogoBtn");
		GameHost.Click("MissionButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Manager<MissionSceneManager>() != null, 10f), GameHost.Screen());
		GameHost.Run(1f);
		GameHost.Click("Menu3");
		Assert.Equal("Complete", Row("Three Hits").Find("RewardBtn/ConditionCount").GetComponent<UILabel>().text);
		Assert.Equal("0 / 1", Row("October Baseball").Find("RewardBtn/ConditionCount").GetComponent<UILabel>().text);
		int points = Points;
		Touch(Row("Three Hits").Find("RewardBtn").gameObject);
		Assert.True(GameHost.AwaitServer(() => missions.IsCompleteMission(4000001u)), GameHost.Screen());
		Assert.Equal(points + 3000, Points);

		Touch(Labelled("MainBtn(Clone)", "Label", "Mailbox"));
		Assert.True(GameHost.AwaitServer(() => Labelled("Mail_ListItem(Clone)", "MailContent", "Mission reward") != null), GameHost.Screen());
		Assert.Equal("10 Stars", Labelled("Mail_ListItem(Clone)", "MailContent", "Mission reward").transform.Find("AttachItemName").GetComponent<UILabel>().text);
		GameHost.Stop();
	}

	[Fact]
	public void HandPlayRecordsCompleteSingleMissionsWhoseQueuedClaimsPayTheirEmblems()
	{
		GameHost.ToMainMenu("Singles");
		GameHost.Click("Page7/Contents/CloseBtn");
		MissionManager missions = Game.m_MissionManager;

		missions.AddHandPlayRecord(MISSION_RECORD_TYPE.B_HOMERUN, 10);
		missions.AddHandPlayRecord(MISSION_RECORD_TYPE.P_STRIKEOUTS, 30);
		// both are met at once and wait in the send queue (SendMissionPacketQueue), which Update empties
		Assert.Equal(MISSION_STATE.COMPLETE, missions.GetProgressMissionInfo(2000001u).State);
		Assert.Equal(MISSION_STATE.COMPLETE, missions.GetProgressMissionInfo(2000002u).State);

		Assert.True(GameHost.AwaitServer(() => missions.GetProgressMissionInfo(2000002u).State == MISSION_STATE.ACCEPT), GameHost.Screen());
		Assert.Equal(MISSION_STATE.ACCEPT, missions.GetProgressMissionInfo(2000001u).State);
		Assert.Equal(1, Game.m_MyItemManager.GetEmblemCount(44000004u));
		Assert.Equal(1, Game.m_MyItemManager.GetEmblemCount(44000009u));
		// a single mission counts again from zero; the hand play totals stay for the achievements
		Assert.Equal(0, missions.GetMissionRecordData().GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HOMERUN));
		Assert.Equal(10, missions.GetMissionRecordData().GetHandPlayRecord(MISSION_RECORD_TYPE.B_HOMERUN));
		Assert.Equal(MISSION_STATE.COMPLETE_READY, missions.GetProgressMissionInfo(5000002u).State);
		Assert.Equal(MISSION_STATE.ACCEPT, missions.GetProgressMissionInfo(5000003u).State);
		GameHost.Stop();
	}

	[Fact]
	public void AMissionNeedsEveryConditionMet()
	{
		GameHost.ToMainMenu("Octobers");
		MissionManager missions = Game.m_MissionManager;
		// October Baseball: a postseason series win, checked when no season runs (a new user has none)
		missions.UpdateMission(MISSION_TYPE.CHALLENGE);
		MissionInfo october = missions.GetProgressMissionInfo(4000002u);
		Assert.Equal(MISSION_STATE.ACCEPT, october.State);
		Assert.Equal(0, october.GetCurrentValue(0));

		missions.AddMissionRecord(MISSION_RECORD_TYPE.L_POSTSEASON_VICTORY, 1);
		Game.m_GameDataStorage.m_LeagueData.m_OnLeague = true;
		missions.UpdateMission(MISSION_TYPE.CHALLENGE);
		Assert.Equal(MISSION_STATE.ACCEPT, october.State);

		Game.m_GameDataStorage.m_LeagueData.m_OnLeague = false;
		missions.UpdateMission(MISSION_TYPE.CHALLENGE);
		Assert.Equal(MISSION_STATE.COMPLETE_READY, october.State);
		GameHost.Stop();
	}

	[Fact]
	public void ConditionFunctionsCompareAtTheirBounds()
	{
		MissionCondition equals = new MissionCondition { m_eFunction = MISSION_FUNCTIONS.EQUALS, m_iValue = 1 };
		Assert.True(equals.ConditionFulFilled(1));
		Assert.False(equals.ConditionFulFilled(2));
		Assert.Equal(1, equals.GetMaxValue());

		MissionCondition greater = new MissionCondition { m_eFunction = MISSION_FUNCTIONS.GREATER_THAN, m_iValue = 9 };
		Assert.False(greater.ConditionFulFilled(9));
		Assert.True(greater.ConditionFulFilled(10));
		Assert.Equal(10, greater.GetCurrentValue());
		Assert.Equal(10, greater.GetMaxValue());

		MissionCondition less = new MissionCondition { m_eFunction = MISSION_FUNCTIONS.LESS_THAN, m_iValue = 3 };
		Assert.True(less.ConditionFulFilled(2));
		Assert.False(less.ConditionFulFilled(3));

		Assert.False(new MissionCondition { m_eFunction = MISSION_FUNCTIONS.NO_FUNC }.ConditionFulFilled(0));

		// a finished-mission condition shows 0 or 1 of 1, whatever mission id it was given
		MissionCondition done = new MissionCondition { m_eVariable = MISSION_VARIABLES.IS_COMPLETE_MISSION,
			m_eFunction = MISSION_FUNCTIONS.EQUALS, m_iValue = 1000001 };
		Assert.True(done.ConditionFulFilled(1000001));
		Assert.Equal(1, done.GetCurrentValue());
		Assert.Equal(1, done.GetMaxValue());
	}
}

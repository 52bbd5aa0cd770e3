// The scene table: a builder for every level name the game loads. Each creates the root objects that
// held the game's scripts in that scene, and the buttons whose handlers only the scene wired (NGUI's
// UIButtonMessage called them by name). Whatever else the code finds by name is a placeholder that the
// stand-in makes on the lookup. A scene's objects all exist before any Awake runs, and AddComponent runs
// Awake at once, so each script is added after the objects its Awake finds.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		PlayerHost.RegisterScene("LogoScene", LogoScene);
		PlayerHost.RegisterScene("PreLoadingScene", PreLoadingScene);
		PlayerHost.RegisterScene("TeamCreateScene", TeamCreateScene);
		PlayerHost.RegisterScene("SinglePlayMenuScene", () => Manager<SinglePlayMenuSceneManager>("OnLeagueButton", "OnNetworkButton",
			"OnMatchDayButton", "OnHomerunButton", "MyTeamButton", "InventoryButton", "ShopButton", "DraftButton", "MailButton",
			"OnOptionButton", "OnTeamManagementButton", "OnRalratiaLiverButton", "OnQuitButton", "OnBanner", "OnBanner2", "OnBanner3"));
		PlayerHost.RegisterScene("ShopScene", () => Manager<ShopSceneManager>());
		PlayerHost.RegisterScene("TeamManagement", () => Manager<TeamManagementSceneManager>());
		PlayerHost.RegisterScene("GameOptionScene", GameOptionScene);
		PlayerHost.RegisterScene("GameHelpScene", () => Manager<GameHelpSceneManager>("On1Button", "On2Button", "On3Button"));
		PlayerHost.RegisterScene("MissionScene", () => Manager<MissionSceneManager>("OnClickTodayMission", "OnClickBasicMission",
			"OnClickChallengeMission", "OnClickSeasonGoal"));
		PlayerHost.RegisterScene("AchievementScene", () => Manager<AchievementSceneManager>());
		PlayerHost.RegisterScene("LeagueIntroScene", () => Manager<LeagueIntroSceneManager>());
		PlayerHost.RegisterScene("LeagueMainScene", () => Manager<LeagueMainSceneManager>("OnGameSimulButton", "OnMonthSimulButton",
			"OnSeasonSimulButton"));
		PlayerHost.RegisterScene("LeagueSettingScene", LeagueSettingScene);
		PlayerHost.RegisterScene("LeagueRankScene", () => Manager<LeagueRankSceneManager>());
		PlayerHost.RegisterScene("LeagueScheduleScene", () => Manager<LeagueScheduleSceneManager>());
		PlayerHost.RegisterScene("LeagueMatchResultScene", () => Manager<LeagueMatchResultSceneManager>("OnMyMatchButton",
			"OnOtherMatchButton", "OnClickTodayPitcherRecord", "OnClickTodayBatterRecord"));
		PlayerHost.RegisterScene("LeagueMatchRewardScene", () => Manager<LeagueMatchRewardSceneManager>());
		PlayerHost.RegisterScene("LeagueHistoryScene", () => Manager<LeagueHistorySceneManager>(s_AwardHandlers));
		PlayerHost.RegisterScene("LeagueResultScene", () => Manager<LeagueResultSceneManager>(s_AwardHandlers));
		PlayerHost.RegisterScene("LeagueHiddenSelectScene", () => Manager<LeagueHiddenSelectSceneManager>("OnSelect1Button",
			"OnSelect2Button", "OnSelect3ButtonEnable", "OnSelect3ButtonDisable"));
		PlayerHost.RegisterScene("MailBoxScene", () => Manager<MailBoxSceneManager>("onRefreshMailList"));
		PlayerHost.RegisterScene("BattleModeLobbyScene", () => Manager<BattleModeLobbySceneManager>());
		PlayerHost.RegisterScene("BattleModeResultScene", () => Manager<BattleModeResultSceneManager>("OnClickTodayPitcherRecord",
			"OnClickTodayBatterRecord"));
		PlayerHost.RegisterScene("BattleModeCountrySelectScene", () => Manager<BattleModeCountrySelectSceneManager>());
		PlayerHost.RegisterScene("MatchDayLobby", MatchDayLobby);
		PlayerHost.RegisterScene("PostSeasonTreeScene", () => Manager<PostSeasonTreeSceneManager>());
		PlayerHost.RegisterScene("MatchDayResult", MatchDayResult);
		PlayerHost.RegisterScene("LoadingScene", () => Manager<LoadSceneManager>());
		PlayerHost.RegisterScene("HitDefenceLocalScene", HitDefenceLocalScene);
		PlayerHost.RegisterScene("HitLocalScene", HitLocalScene);
		// Level names that the code loads but no manager class in src belongs to: src shows nothing of
		// what they held, so they load empty.
		foreach (string name in new string[] { "MainMenuScene", "OtherTeamSelectScene", "MyTeamLineUpScene",
			"MyTeamPlayerCardMixScene", "MyTeamPlayerCardEnchantScene", "MyTeamItemManageScene", "RankScene",
			"LeagueGongPointRankScene", "PostSeasonMatchInfoScene", "LeagueTargetScene", "LeagueEndScene",
			"PostSeasonMatchResultScene", "PostSeasonResultScene", "PlaySettingScene", "MenuScene" })
			PlayerHost.RegisterScene(name, () => { });
	}

	// The award menu's handlers on LeagueHistorySceneManager and LeagueResultSceneManager.
	static readonly string[] s_AwardHandlers = { "OnCyYoungAwardButton", "OnReliefManAwardButton", "OnWSMVPAwardButton",
		"OnMVPAwardButton", "OnASGVPAwardButton", "OnHankAaronAwardButton", "OnSilverSluggerButton" };

	// LevelManager and NetManager are made here and live on from this scene.
	static void LogoScene()
	{
		Held<s_LevelManager>("LevelManager");
		Held<s_NetManager>("NetManager");
		Held<AssetPatchDownloader>("PatchManager");
		// Sound managers that the start-up needs (ReadGameConfigData mutes them). Their Awake renames an
		// older copy to "PrevCommonSoundSource" / "PrevBgmSoundSource": hence these names.
		Held<CommonSoundManager>("CommonSoundSource");
		Held<BGMManager>("BgmSoundSource");
		GameObject gm = new GameObject("GameManager");
		Button("Anchor/PrivacyBtn", gm, "OnGamePrivacy");
		gm.AddComponent<LogoSceneManager>();
	}

	static void PreLoadingScene()
	{
		GameObject gm = new GameObject("GameManager");
		Button("Anchor/PrivacyBtn", gm, "OnGamePrivacy");
		Buttons(gm, "OnGameStart");
		gm.AddComponent<PreLoadingSceneManager>();
	}

	// The team name input submitted to the manager's onSubmit.
	static void TeamCreateScene()
	{
		TeamCreateSceneManager manager = Manager<TeamCreateSceneManager>().GetComponent<TeamCreateSceneManager>();
		GameObject.Find("Anchor/Input").GetComponent<UIInput>().onSubmit.Add(new EventDelegate(manager, "onSubmit"));
	}

	static void GameOptionScene()
	{
		GameObject gm = new GameObject("GameManager");
		Toggle("BGMToggleBtn", gm, "OnClicked_BGM");
		Toggle("PushAlarmToggleBtn", gm, "OnClicked_PushAlarm");
		Toggle("VibrationToggleBtn", gm, "OnClicked_Vibration");
		Toggle("SoundEffectToggleBtn", gm, "OnClicked_SoundEffect");
		Buttons(gm, "OnClicked_UploadData", "OnClicked_DownloadData");
		gm.AddComponent<GameOptionSceneManager>();
	}

	// OnChangeToggleBtnN_X reads toggle N-1 of LeagueSettingSceneUI's mode, level and goal arrays.
	static void LeagueSettingScene()
	{
		GameObject gm = new GameObject("GameManager");
		string[] kinds = { "Mode", "Level", "Goal" };
		string[,] toggles = { { "1/3TimeToggle", "2/3TimeToggle", "FullTimeToggle" }, { "EasyToggle", "NormalToggle", "HardToggle" },
			{ "Goal1Toggle", "Goal2Toggle", "Goal3Toggle" } };
		for (int k = 0; k < 3; k++)
			for (int i = 0; i < 3; i++)
				Toggle(toggles[k, i], gm, "OnChangeToggleBtn" + (i + 1) + "_" + kinds[k]);
		gm.AddComponent<LeagueSettingSceneManager>();
	}

	// MatchDaySceneUI is a script on MainPanel, which the manager's Awake finds.
	static void MatchDayLobby()
	{
		Held<MatchDaySceneUI>("MainPanel", "OnPlayBallBtn", "OnRankingReward", "OnHelpBtn");
		Manager<MatchDaySceneManager>();
	}

	static void MatchDayResult()
	{
		Held<MatchDayresultSceneUI>("ResultPanel", "OnOk", "OnGameRecord", "OnGameScore", "OnPlayerStatus");
		Manager<MatchDayResultSceneManager>();
	}

	// The match: the manager asks its own object for DayLightManager and StadiumBGManager.
	static void HitDefenceLocalScene()
	{
		Held<SoundManager>("SoundManager");
		Held<CommentaryManager>("CommentaryManager");
		Held<TextBroadCastSceneUI>("TextBroadCastGroup", "OnFastModeActiveBtn", "OnTBCFastButton", "OnTBCNormalButton");
		GameObject gm = new GameObject("GameManager");
		gm.AddComponent<DayLightManager>();
		gm.AddComponent<StadiumBGManager>();
		Buttons(gm, "OnThrowRelayButton");
		gm.AddComponent<HDLSceneManager>();
	}

	// The home-run derby: the manager asks its own object for DirtyManager.
	static void HitLocalScene()
	{
		Held<SoundManager>("SoundManager");
		GameObject gm = new GameObject("GameManager");
		gm.AddComponent<DirtyManager>();
		Buttons(gm, "OnStart", "OnBatterReselectButton", "OnRestartButton", "OnGuessButton", "OnMenuButton", "OnMenuCloseButton",
			"OnMainMenuButton");
		gm.AddComponent<HitLocalSceneManager>();
	}

	// The scene's manager on "GameManager", with its scene-wired buttons.
	static GameObject Manager<T>(params string[] handlers) where T : Component
	{
		return Held<T>("GameManager", handlers);
	}

	// A root object holding a script; the buttons that sent it their handlers are made first.
	static GameObject Held<T>(string name, params string[] handlers) where T : Component
	{
		GameObject go = new GameObject(name);
		Buttons(go, handlers);
		go.AddComponent<T>();
		return go;
	}

	// Buttons under the scene's Anchor, named after their handlers (OnLeagueButton: LeagueButton).
	static void Buttons(GameObject target, params string[] handlers)
	{
		foreach (string handler in handlers)
		{
			bool on = handler.Length > 2 && (handler.StartsWith("On") || handler.StartsWith("on")) && !char.IsLower(handler[2]);
			Button("Anchor/" + (on ? handler.Substring(2) : handler), target, handler);
		}
	}

	// A scene object (found by path as the code finds it) whose click sends the handler to the target.
	static void Button(string path, GameObject target, string handler)
	{
		UIButtonMessage message = GameObject.Find(path).AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = handler;
	}

	// A toggle, named as the code finds it, whose handler reads its state: it flips before the message goes.
	static void Toggle(string name, GameObject target, string handler)
	{
		GameObject.Find(name).GetComponent<UIToggle>();
		Button(name, target, handler);
	}
}

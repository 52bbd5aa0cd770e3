// The scene table: a builder for every level name the game loads. Each creates the root objects that
// held the game's scripts in that scene, and the buttons whose handlers only the scene wired (NGUI's
// UIButtonMessage called them by name). Whatever else the code finds by name is a placeholder that the
// stand-in makes on the lookup. A scene's objects all exist before any Awake runs, and AddComponent runs
// Awake at once, so each script is added after the objects its Awake finds.
using System.Linq;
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
		PlayerHost.RegisterScene("ShopScene", ShopScene);
		PlayerHost.RegisterScene("TeamManagement", TeamManagement);
		PlayerHost.RegisterScene("GameOptionScene", GameOptionScene);
		PlayerHost.RegisterScene("GameHelpScene", () => Manager<GameHelpSceneManager>("On1Button", "On2Button", "On3Button"));
		PlayerHost.RegisterScene("MissionScene", MissionScene);
		PlayerHost.RegisterScene("AchievementScene", () => Manager<AchievementSceneManager>());
		PlayerHost.RegisterScene("LeagueIntroScene", () => Manager<LeagueIntroSceneManager>());
		PlayerHost.RegisterScene("LeagueMainScene", LeagueMainScene);
		PlayerHost.RegisterScene("LeagueSettingScene", LeagueSettingScene);
		PlayerHost.RegisterScene("LeagueRankScene", () => Manager<LeagueRankSceneManager>());
		PlayerHost.RegisterScene("LeagueScheduleScene", () => Manager<LeagueScheduleSceneManager>());
		// The schedule's week row: each day cell sent OnSelectMatch to the manager (the UI sets the target).
		PlayerHost.RegisterPrefab("UI/MLB/WidthGrid", prefab =>
		{
			for (int day = 1; day <= 7; day++)
				prefab.transform.Find("Day" + day).GetComponent<UIButtonMessage>().functionName = "OnSelectMatch";
		});
		PlayerHost.RegisterScene("LeagueMatchResultScene", LeagueMatchResultScene);
		PlayerHost.RegisterScene("LeagueMatchRewardScene", () => Manager<LeagueMatchRewardSceneManager>());
		PlayerHost.RegisterScene("LeagueHistoryScene", () => Manager<LeagueHistorySceneManager>(s_AwardHandlers));
		PlayerHost.RegisterScene("LeagueResultScene", () => Manager<LeagueResultSceneManager>(s_AwardHandlers));
		PlayerHost.RegisterScene("LeagueHiddenSelectScene", LeagueHiddenSelectScene);
		PlayerHost.RegisterScene("MailBoxScene", () => Manager<MailBoxSceneManager>("onRefreshMailList"));
		PlayerHost.RegisterScene("BattleModeLobbyScene", BattleModeLobbyScene);
		PlayerHost.RegisterScene("BattleModeResultScene", BattleModeResultScene);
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
		// The top bar's record popup: its buttons sent their handlers to the popup (RecordPopUp).
		PlayerHost.RegisterPrefab("UI/MLB/GlobalUI/RecordPopUp", prefab =>
		{
			foreach (string handler in new string[] { "OnMissionButton", "OnAchievementButton", "OnHallOfFameButton", "OnCloseBtn" })
				Sends(prefab, handler.Substring(2), handler);
		});
		// The options' credits and game introduction: their table scrolls inside a clipped, draggable panel
		// (UITableAutoScroll); their Exit sent OnExit. The support popup's buttons sent theirs to GameInfoPopUp.
		foreach (string page in new string[] { "Credit", "Introduce" })
			PlayerHost.RegisterPrefab("UI/Option/" + page, prefab =>
			{
				GameObject panel = prefab.transform.FindChild(page + "Panel/" + page + "Table").parent.gameObject;
				panel.GetComponent<UIPanel>();
				panel.GetComponent<UIDraggablePanel>();
				Sends(prefab, "Exit", "OnExit");
			});
		PlayerHost.RegisterPrefab("UI/Option/GameInfoPopUp", prefab =>
		{
			foreach (string handler in new string[] { "OnClose", "OnCsCodeCopy", "OnPrivacyPolicy", "OnGameQuestion" })
				Sends(prefab, handler.Substring(2), handler);
		});
		// The main menu's attendance popup closes on a touch (src names no button of it).
		PlayerHost.RegisterPrefab("UI/MLB/GlobalUI/DayCheckPopup", prefab =>
		{
			UIButtonMessage message = prefab.AddComponent<UIButtonMessage>();
			message.target = prefab;
			message.functionName = "OnClose";
		});
		// The player models held a biped skeleton, which BipedLinker indexes by name.
		foreach (string model in new string[] { GameRule.g_PlayerPrefab, GameRule.g_PlayerJudgeAPrefab, GameRule.g_PlayerJudgeBPrefab,
			GameRule.g_PRDefender_LHand, GameRule.g_PRDefender_RHand, GameRule.g_PRBatter_LHand, GameRule.g_PRBatter_RHand })
			PlayerHost.RegisterPrefab(model, Biped);
		// The match's popups held the parts that their Awake finds by name.
		PlayerHost.RegisterPrefab("UI/PlayGame/MainMenuPopUp", prefab => Parts(prefab, "AIPlay_Btn", "PlayerChange_Btn", "Option_Btn",
			"MainScene_Btn", "MainMenuClose_Btn", "MainMenuPopUp_Explain2"));
		PlayerHost.RegisterPrefab("UI/PlayGame/ChancePlayPopUp", prefab => Parts(prefab, "InterventionPopUp_Title", "InterventionPopUp_Text",
			"InterventionOkButton", "InterventionCancelButton"));
		PlayerHost.RegisterPrefab("UI/PlayGame/UseItemPopUp", prefab => Parts(prefab, "UseItem_Title", "UseItem_Desc", "UseItem_OK",
			"UseItem_Cancel"));
		PlayerHost.RegisterPrefab("UI/PlayGame/OptionPopUp", prefab => Parts(prefab, "PushButton", "VibrationButton", "BGMButton",
			"SoundEffectButton", "OptionCloseButton"));
		// The substitution popup: the bench cards' grid, the big cards, OK and close for both views; the
		// defence's view (pitcher or fielder toggles, the pitcher's card, the fielders' cards) and the attack's
		// (the batter and the runners).
		PlayerHost.RegisterPrefab("UI/PlayGame/ChangePlayerPopUp", prefab =>
		{
			Parts(prefab, "ChangePlayerTitle", "PlayerLCard1", "PlayerLCard2", "ChangePlayerButton/warning", "ChangePlayerCloseButton",
				"ChangeCard_PitcherGroup/PitcherToggle", "ChangeCard_PitcherGroup/fielderToggle",
				"ChangeCard_PitcherGroup/PitcherCurrentCardGroup/PitcherCurrentCard");
			for (int i = 1; i <= 8; i++)
				Parts(prefab, "ChangeCard_PitcherGroup/DefenceBatterCard/DefenceBatterCard" + i);
			for (int i = 1; i <= 6; i++)
				Parts(prefab, "ChangePlayer_Grid/ChangeSubCard" + i);
			for (int i = 1; i <= 4; i++)
				Parts(prefab, "ChangeCard_BatterGroup/BatterCard" + i);
		});
		// The music title's animation calls BgmTitle.CloseTitle as it ends, which removes the title.
		PlayerHost.RegisterPrefab("UI/BgmTitle", prefab =>
		{
			prefab.transform.Find("Title").GetComponent<BgmTitle>();
			Clip(prefab, "Title", true, "CloseTitle");
		});
		// The pitch-zone marker held both its images: in the zone and out of it.
		PlayerHost.RegisterPrefab("UI/PitchZone_BallGroup", prefab =>
		{
			prefab.transform.Find("PitchZone_Ball").GetComponent<UITexture>();
			prefab.transform.Find("PitchZone_Ball_ball").GetComponent<UITexture>();
		});
		TeamManagementPrefabs();
		MatchDayPrefabs();
		ShopPrefabs();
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

	// The team name input submitted to the manager's onSubmit. The team carousel: a slot for each team of
	// a league (HomeList_Item1...) in TeamList_Grid on a draggable panel; UIGrid_3D centres the middle slot
	// and selects its team. The confirm popup held OkBtn, CancelBtn and Name_Explain, which the UI also
	// finds by name before the popup.
	static void TeamCreateScene()
	{
		TeamIDTBL teams = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		int slots = teams.GetTBL().Values.Count(t => Utility.GetLeague(t.m_UID) == TEAM_LEAGUE.AL);
		for (int i = 1; i <= slots; i++)
			GameObject.Find("TeamList/TeamList_Grid/HomeList_Item" + i);
		GameObject.Find("TeamList").GetComponent<UIPanel>();
		GameObject.Find("TeamList").GetComponent<UIDraggablePanel>();
		foreach (string name in new string[] { "OkBtn", "CancelBtn", "Name_Explain" })
			GameObject.Find("TeamCreatePopup/" + name);
		TeamCreateSceneManager manager = Manager<TeamCreateSceneManager>().GetComponent<TeamCreateSceneManager>();
		GameObject.Find("Anchor/Input").GetComponent<UIInput>().onSubmit.Add(new EventDelegate(manager, "onSubmit"));
	}

	// The buy popup (PopUp) held its product view, buttons, labels and quantity toggles: hidden with it.
	static void ShopScene()
	{
		foreach (string name in new string[] { "Item", "CloseBtn", "GoldBtn", "CashBtn", "PointBtn", "PopUpExplain", "PopUpGrade",
			"PopUpTitle", "SELECT_Item_Num1", "SELECT_Item_Num2", "SELECT_Item_Num3" })
			GameObject.Find("PopUp/" + name);
		Manager<ShopSceneManager>();
	}

	// Team management: the scene's panels under Anchor (each view hides its panel, the lineup its pitcher
	// or batter group, and the upgrade its material group, which holds the fill button).
	static void TeamManagement()
	{
		for (int i = 1; i <= 11; i++)
			GameObject.Find("Anchor/LineUpPanel/LineUpGroup/PitcherGroup/PitchercardPos" + i);
		for (int i = 1; i <= 15; i++)
			GameObject.Find("Anchor/LineUpPanel/LineUpGroup/BatterGroup/BattercardPos" + i);
		foreach (string name in new string[] { "DetailBtn", "StaminaBtn", "ConditionBtn", "ShopBtn", "AutoBtn" })
			GameObject.Find("Anchor/LineUpPanel/LineUpGroup/" + name);
		GameObject.Find("Anchor/LineUpPanel/TeamDeck_Btn");
		foreach (string name in new string[] { "EntryList_Grid", "EntryInven/EntryInvenList_Grid", "EntryInven/InvenAllBtn",
			"EntryInven/InvenExtendBtn", "EntrySelectCard1", "EntrySelectCard1_Info", "EntrySelectCard2", "EntrySelectCard2_Info" })
			GameObject.Find("Anchor/EntryPanel/EntryGroup/" + name);
		foreach (string name in new string[] { "UpgradeExplain", "UpgradeExplain2", "UpgradeEnable_Group", "UpgradeSelectCard2",
			"UpgradeMaterial_Group", "UpgradeSelectCard1", "UpgradeMaterial_Group/Upgrade_Fill_Btn", "Upgrade_Gold_Btn", "upgrade_SelectInfo" })
			GameObject.Find("Anchor/UpgradePanel/" + name);
		foreach (string name in new string[] { "InventoryItemGroup/InventoryItemList/InventoryItemList_Grid",
			"InventoryUniformGroup/InventoryUniformList/InventoryUniformList_Grid", "InventoryUniformGroup/InventoryUniformName",
			"InventoryUniformGroup/InventoryUniform_Display", "InventoryUniformGroup/InventoryUniformRemainDays",
			"InventoryUniformGroup/InventoryUniformRemainDaysValue", "InventoryUniformGroup/InventoryUniformReleaseBtn",
			"InventoryUniformGroup/InventoryUniformStat1", "InventoryUniformGroup/InventoryUniformStat1Value",
			"InventoryUniformGroup/InventoryUniformStat2", "InventoryUniformGroup/InventoryUniformStat2Value",
			"InventoryUniformGroup/InventoryUniformStat3", "InventoryUniformGroup/InventoryUniformStat3Value" })
			GameObject.Find("Anchor/InventoryPanel/" + name);
		Group(GameObject.Find("Anchor/InventoryPanel"), 3, "InventoryItem_Btn", "InventoryUniform_Btn");
		GameObject.Find("Anchor/BottomPanel");
		Manager<TeamManagementSceneManager>();
	}

	// Team management's prefabs, beyond the references the stand-in sets: references to the game's own
	// scripts, the objects their scripts find by name, the tabs' radio groups, the handlers the buttons
	// sent, and the clips' events.
	static void TeamManagementPrefabs()
	{
		const string TM = "UI/MLB/TeamManagement/";
		PlayerHost.RegisterPrefab(TM + "TopPanel", prefab =>
		{
			prefab.GetComponent("TeamMgr_TopPanel");
			Group(prefab, 1, "PitcherBtn", "BatterBtn");
			Group(prefab, 2, "DH_Btn", "DHOut_Btn");
		});
		PlayerHost.RegisterPrefab(TM + "CardInvenPanel", prefab =>
		{
			Script(prefab, "TeamMgr_InvenPanel", "m_SortBtn");
			Group(prefab, 4, "LineUp_Btn", "Inven_Btn");
			Group(prefab, 5, "SortGroup/ClassDefault", "SortGroup/ClassHigh", "SortGroup/ClassLow");
			Sends(prefab, "SortGroup/ClassDefault", "OnDefault");
			Sends(prefab, "SortGroup/ClassHigh", "OnClassHigh");
			Sends(prefab, "SortGroup/ClassLow", "OnClassLow");
		});
		PlayerHost.RegisterPrefab(TM + "EnchantPanel", prefab => Children(prefab, "EnchantSelectGroup", "EnchantCardPos", "MatCardPos",
			"EnchantMatGroup", "EnchantMatOn", "TrainningLabel", "ExpGauge", "ExpCurGauge", "matSelect_Btn",
			"Enchant_Btn/Enchant_Btn_Active", "ExpCurrent", "EnchantExplain", "EnchantExplain2", "Enchant_SelectInfo", "ExpMax"));
		PlayerHost.RegisterPrefab(TM + "EnchantPopUp", prefab =>
		{
			Children(prefab, "Enchant_PopUp_Card", "Enchant_PopUp_OkBtn", "Enchant_PopUp_CancelBtn");
			for (int i = 1; i <= 5; i++)
			{
				Children(prefab, "BtnGroup" + i + "/ability_Value", "BtnGroup" + i + "/ability_Text");
				Group(prefab, 6, "BtnGroup" + i + "/ability_Btn");
			}
		});
		PlayerHost.RegisterPrefab(TM + "MixPanel", prefab =>
		{
			Children(prefab, "SuggestValue", "ExpectedValue", "TradeInfo", "MixCurCard", "MixSelectGroup/MixSelectCard1",
				"MixSelectGroup/MixSelectCard2", "MixSelectGroup/MixSelectCard3", "MixSelectGroup/MixSelectCard4", "MixSelectGroup/MixSelectCard5");
			Sends(prefab, "Mix_Trade_Btn", "OnTradeBtn");
			Sends(prefab, "Mix_Option_Btn", "OnOptionBtn");
		});
		PlayerHost.RegisterPrefab(TM + "CardDetailPopUp", prefab =>
		{
			for (int i = 1; i <= 9; i++)
				Children(prefab, "Records/Records_Value" + i, "Records/Records_Title" + i, "Records/SRecords_Value" + i, "Records/SRecords_Title" + i);
			for (int i = 1; i <= 7; i++)
				Children(prefab, "Infogroup/PlayerInfo_Value" + i);
			for (int i = 1; i <= 8; i++)
				Children(prefab, "PitcherPosGroup/PitcherPosbg" + i);
			Children(prefab, "BatterHitGroup", "ExpGauge", "Exp_Title", "CloseBtn", "Detail_PlayerCard_Front", "Detail_PlayerCard_Back");
		});
		PlayerHost.RegisterPrefab(TM + "TeamDeckUI", prefab =>
		{
			for (int i = 1; i <= 12; i++)
				Children(prefab, "TeamDeck_Info" + i, "TeamDeck_value" + i);
			Children(prefab, "TeamDeckList_Grid", "TeamDeck_Info", "TeamDeck_Current", "TeamDeckOkBtn", "TeamDeckCancelBtn",
				"TeamDeckApplyDecklBtn", "TeamDeckAllDecklBtn", "TeamDeck_Info_Able_Bg1");
		});
		PlayerHost.RegisterPrefab(TM + "InvenAllUI", prefab => Children(prefab, "InvenAll_Grid", "InventoryTitle", "PlayerOut_Btn"));
		PlayerHost.RegisterPrefab(TM + "CardDeletePopUp", prefab => Children(prefab, "DeleteCard_s"));
		// The trade's options: the league and division toggles (two radio groups; LeagueNoneBtn sent OnLeagueNone,
		// ALBtn OnAL...) and OK sent their handlers.
		PlayerHost.RegisterPrefab(TM + "MixOptionPopUp", prefab =>
		{
			Group(prefab, 7, "LeagueGroup/LeagueNoneBtn", "LeagueGroup/ALBtn", "LeagueGroup/NLBtn");
			Group(prefab, 8, "DivisionGroup/DivisionNoneBtn", "DivisionGroup/EastBtn", "DivisionGroup/CentralBtn", "DivisionGroup/WestBtn");
			foreach (string toggle in new string[] { "LeagueGroup/LeagueNoneBtn", "LeagueGroup/ALBtn", "LeagueGroup/NLBtn",
				"DivisionGroup/DivisionNoneBtn", "DivisionGroup/EastBtn", "DivisionGroup/CentralBtn", "DivisionGroup/WestBtn" })
				Sends(prefab, toggle, "On" + toggle.Substring(toggle.IndexOf('/') + 1).Replace("Btn", ""));
			Sends(prefab, "OkBtn", "OnOk");
		});

		// The card effects: the clip of the Effect child plays as the effect shows; its events show the card
		// and, at the end, the buttons, whose OK closes the effect.
		foreach (string path in new string[] { "UI/Effect/CardEnchantEffect", "UI/Effect/CardLevelUpEffect" })
			PlayerHost.RegisterPrefab(path, prefab =>
			{
				prefab.GetComponent(path == "UI/Effect/CardEnchantEffect" ? "CardEffect" : "CardLevelUpEffect");
				Clip(prefab, "Effect", true, "OnShowCard", "OnAnimationEnd");
				Sends(prefab, "BtnGroup/OkBtn", "OnClose");
			});
		// The new cards' reveal (one card, or several: _B): the background's clip comes first and its end sends
		// the first card on; each card's clip shows it and at its end moves to the next; then Close shows.
		foreach (string path in new string[] { "UI/Effect/CardOpenEffect", "UI/Effect/CardOpenEffect_B" })
			PlayerHost.RegisterPrefab(path, prefab =>
			{
				Clip(prefab, "BgAniMessage", true, "OnAnimationEnd");
				Script(prefab, "CardOpenEffect", "m_BgAniMessage");
				Clip(prefab, "Effect", true, "OnShowCard", "OnAnimationEnd");
				Sends(prefab, "CloseBtn", "OnClose");
			});
		// The trade's candidates: each logo, tapped, opens its card with an effect of its own.
		PlayerHost.RegisterPrefab("UI/Effect/CardMixEffect", prefab =>
		{
			Component effect = prefab.GetComponent("CardMixEffect");
			Animation[] logos = (Animation[])effect.GetType().GetField("m_Effect").GetValue(effect);
			for (int i = 1; i <= 4; i++)
			{
				logos[i - 1] = Clip(prefab, "Group" + i + "/Effect", false, "OnShowCard", "OnAnimationEnd");
				Sends(prefab, "Group" + i + "/Logo", "OnLogo" + i);
			}
			Sends(prefab, "AllOkButton", "AllokBtn");
			Sends(prefab, "ReTradeButton", "ReTradeBtn");
			Sends(prefab, "OkButton", "okBtn");
			Sends(prefab, "SelecButton", "SelectBtn");
		});
	}

	// The prefab's script; the named fields that referred to the game's own scripts point at a child named
	// after the field, holding that script.
	static Component Script(GameObject prefab, string script, params string[] gameRefs)
	{
		Component held = prefab.GetComponent(script);
		foreach (string name in gameRefs)
		{
			System.Reflection.FieldInfo f = held.GetType().GetField(name);
			f.SetValue(held, prefab.transform.Find(name.Substring(2)).gameObject.GetComponent(f.FieldType));
		}
		return held;
	}

	static void Children(GameObject root, params string[] paths)
	{
		foreach (string path in paths)
			root.transform.Find(path);
	}

	// The clip an animated child held, with the events it sends as it ends; with playAutomatically its
	// Animation plays it whenever the child is shown.
	static Animation Clip(GameObject root, string path, bool playAutomatically, params string[] events)
	{
		Animation animation = root.transform.Find(path).GetComponent<Animation>();
		AnimationClip clip = animation.GetClip(animation.gameObject.name);
		foreach (string name in events)
			clip.AddEvent(new AnimationEvent { functionName = name });
		animation.playAutomatically = playAutomatically;
		return animation;
	}

	// Toggles (paths under root) that work as one radio group.
	static void Group(GameObject root, int group, params string[] paths)
	{
		foreach (string path in paths)
			root.transform.Find(path).GetComponent<UIToggle>().group = group;
	}

	// A button of a prefab whose click sends the handler to the prefab's script.
	static void Sends(GameObject prefab, string path, string handler)
	{
		UIButtonMessage message = prefab.transform.Find(path).GetComponent<UIButtonMessage>();
		message.target = prefab;
		message.functionName = handler;
	}


	static void GameOptionScene()
	{
		GameObject gm = new GameObject("GameManager");
		Toggle("BGMToggleBtn", gm, "OnClicked_BGM");
		Toggle("PushAlarmToggleBtn", gm, "OnClicked_PushAlarm");
		Toggle("VibrationToggleBtn", gm, "OnClicked_Vibration");
		Toggle("SoundEffectToggleBtn", gm, "OnClicked_SoundEffect");
		// the cloud save's buttons, whose labels the UI sets
		Button("DataUploadBtn", gm, "OnClicked_UploadData");
		Button("DataDownloadBtn", gm, "OnClicked_DownloadData");
		// The language popup LocalGroup holds the languages and its cancel; LocalBtn's toggle shows it while
		// checked. The UI finds its parts as it starts and unchecks the toggle, whose start then hides it.
		GameObject local = GameObject.Find("LocalGroup");
		Children(local, "EngBtn", "KorBtn", "chiBtn", "JPBtn", "EspBtn", "LocalCancelBtn");
		gm.AddComponent<GameOptionSceneManager>();
		GameObject.Find("LocalBtn").AddComponent<UIToggledObjects>().activate.Add(local);
	}

	// The tabs Menu1..Menu4 (today, basic, challenge, season goal) sent their handlers to the manager.
	static void MissionScene()
	{
		GameObject gm = new GameObject("GameManager");
		string[] handlers = { "OnClickTodayMission", "OnClickBasicMission", "OnClickChallengeMission", "OnClickSeasonGoal" };
		for (int i = 0; i < handlers.Length; i++)
			Toggle("Menu" + (i + 1), gm, handlers[i]);
		gm.AddComponent<MissionSceneManager>();
	}

	// The mode, level and goal toggles, a radio group each; OnChangeToggleBtnN_X reads toggle N-1 of
	// LeagueSettingSceneUI's mode, level and goal arrays, on a click and on a value the code sets (the goal
	// change shows the season's mode and level so).
	static void LeagueSettingScene()
	{
		string[] kinds = { "Mode", "Level", "Goal" };
		string[,] toggles = { { "1/3TimeToggle", "2/3TimeToggle", "FullTimeToggle" }, { "EasyToggle", "NormalToggle", "HardToggle" },
			{ "Goal1Toggle", "Goal2Toggle", "Goal3Toggle" } };
		LeagueSettingSceneManager manager = Manager<LeagueSettingSceneManager>().GetComponent<LeagueSettingSceneManager>();
		for (int k = 0; k < 3; k++)
			for (int i = 0; i < 3; i++)
				Changes(toggles[k, i], k + 1, manager, "OnChangeToggleBtn" + (i + 1) + "_" + kinds[k]);
	}

	// The test build's simulation buttons sit in TestButton, which the UI hides in the release build.
	static void LeagueMainScene()
	{
		GameObject gm = new GameObject("GameManager");
		foreach (string handler in new string[] { "OnGameSimulButton", "OnMonthSimulButton", "OnSeasonSimulButton" })
			Button("Anchor/TestButton/" + handler.Substring(2), gm, handler);
		gm.AddComponent<LeagueMainSceneManager>();
	}

	// The result's pages, each holding what it shows: the game's (its score board, the other games' ticker, its
	// buttons), the rest day's (the standings) and the players' records (the pitchers' and the batters' lists,
	// which the two toggles switch, the team's name and the way back). The bottom tabs MyMatch and OtherMatch
	// switch to the game's and the rest day's page; the other games' popup opens over the rest day.
	static void LeagueMatchResultScene()
	{
		GameObject main = GameObject.Find("GameResultMainGroup");
		InningScore(main);
		Children(main, "HomeTeamScore", "AwayTeamScore", "OtherMatchPanel/Grid", "PostSeasonRecord", "ReMatchButton", "GRM_NextBtn",
			"PlayerRecordButton");
		Children(GameObject.Find("BreakDayGroup"), "RankListPanel/Grid", "BDG_NextBtn");
		PlayerRecord();
		GameObject.Find("PlayerRecordGroup(TL)/TeamName");
		GameObject.Find("PlayerRecordGroup(BL)/GoMainBtn");
		foreach (string name in new string[] { "Title", "OtherTeamMatchInfoListPanel/Grid", "OtherTeamMatchInfoPopupCloseButton" })
			GameObject.Find("OtherTeamMatchResultPopup/" + name);
		GameObject gm = new GameObject("GameManager");
		Button("BottomMenuGroup/MyMatchButton", gm, "OnMyMatchButton");
		Button("BottomMenuGroup/OtherMatchButton", gm, "OnOtherMatchButton");
		LeagueMatchResultSceneManager manager = gm.AddComponent<LeagueMatchResultSceneManager>();
		Changes("PlayerRecordGroup/TogglePitcher", 1, manager, "OnClickTodayPitcherRecord");
		Changes("PlayerRecordGroup/ToggleBatter", 1, manager, "OnClickTodayBatterRecord");
	}

	// MatchDaySceneUI is a script on MainPanel, which the manager's Awake finds. Its Awake finds the line-up
	// popup (LineUpPopup: the tabs, the card places, hidden until a team is picked) and the player's own
	// ranking row, whose touch shows his line-up.
	static void MatchDayLobby()
	{
		GameObject lineup = LineUpPopup("LineupTeamName", "LineupRank", "LineupPoint", "LineupLogo");
		Button("LineUpPopup/Pitcher_Btn", lineup, "OnPitcher");
		Button("LineUpPopup/Batter_Btn", lineup, "OnBatter");
		Button("LineUpPopup/DH_Btn", lineup, "OnDH");
		Button("LineUpPopup/DHOUT_Btn", lineup, "OnWithOutDH");
		Button("LineUpPopup/Exit", lineup, "OnExit");
		Button("MatchDayMyRankListItem", GameObject.Find("MatchDayMyRankListItem"), "OnLineUp");
		Held<MatchDaySceneUI>("MainPanel", "OnPlayBallBtn", "OnRankingReward", "OnHelpBtn");
		Manager<MatchDaySceneManager>();
	}

	// The battle lobby's line-up popup (LineUpPopup: the card places, the team's labels and the tabs, toggles
	// whose onChecked the manager sets) holds what the UI finds before it hides the popup.
	static void BattleModeLobbyScene()
	{
		GameObject lineup = LineUpPopup("LineupFlag", "LineupLogo", "LineupPCT", "LineupRank", "LineupRecord", "LineupScore",
			"LineupTeamName");
		Group(lineup, 9, "Pitcher_Btn", "Batter_Btn");
		Group(lineup, 10, "DH_Btn", "DHOUT_Btn");
		Manager<BattleModeLobbySceneManager>();
	}

	// A lobby's line-up popup with its card places (PitcherGroup/PitchercardPos1-11, BatterGroup/BattercardPos1-15)
	// and those labels.
	static GameObject LineUpPopup(params string[] labels)
	{
		for (int n = 1; n <= 11; n++)
			GameObject.Find("LineUpPopup/PitcherGroup/PitchercardPos" + n);
		for (int n = 1; n <= 15; n++)
			GameObject.Find("LineUpPopup/BatterGroup/BattercardPos" + n);
		foreach (string name in labels)
			GameObject.Find("LineUpPopup/" + name);
		return GameObject.Find("LineUpPopup");
	}

	// The top bar (GlobalUI, its script GlobalUIManager on StaticUI Root): the charge buttons of the bar, its back
	// and progress buttons (named after their handlers) and the payment popup's close sent their handlers to it.
	// The random box's three boxes and its close sent theirs to RandomBoxPopUp; the one-time offer's buy and
	// close theirs to OneTimePopUP.
	static void ShopPrefabs()
	{
		PlayerHost.RegisterPrefab("UI/MLB/GlobalUI/GlobalUI", prefab =>
		{
			GameObject root = prefab.transform.Find("StaticUI Root").gameObject;
			foreach (string[] button in new string[][] { new string[] { "TopBarGroup/ChargeStarBtn", "OnChargeCash" },
				new string[] { "TopBarGroup/ChargeGoldBtn", "OnChargeGold" }, new string[] { "TopBarGroup/BackButton", "onBackButton" },
				new string[] { "TopBarGroup/ProgressButton", "onProgressButton" }, new string[] { "PaymentGroup/CloseButton2", "OnCloseButton" } })
			{
				UIButtonMessage message = root.transform.Find(button[0]).GetComponent<UIButtonMessage>();
				message.target = root;
				message.functionName = button[1];
			}
		});
		PlayerHost.RegisterPrefab("UI/Effect/Randombox", prefab =>
		{
			Sends(prefab, "Item1", "OnItem");
			Sends(prefab, "Item2", "OnItem2");
			Sends(prefab, "Item3", "OnItem3");
			Sends(prefab, "CloseButton", "OnClose");
		});
		PlayerHost.RegisterPrefab("UI/CYVERA/GlobalUI/OneTimePopUP", prefab =>
		{
			Sends(prefab, "OkCancel_Frame/OkCancel_OK", "OnBuy");
			Sends(prefab, "OkCancel_Frame/OkCancel_Cancel", "OnExit");
		});
	}

	// The match-day lobby's prefabs held their buttons: the intro's next, a ranking row's touch (its line-up),
	// the rematch options (toggles the script reads), Ok and Exit, the reward tiers and Exit, the reward's
	// Close.
	static void MatchDayPrefabs()
	{
		PlayerHost.RegisterPrefab("UI/Matchday/MatchIntro", prefab => Sends(prefab, "NextBtn", "OnNextBtn"));
		PlayerHost.RegisterPrefab("UI/Matchday/MatchDayRankListItem", prefab => Sends(prefab, "", "OnLineUp"));
		PlayerHost.RegisterPrefab("UI/Matchday/MatchDayRematchPopup", prefab =>
		{
			for (int n = 1; n <= 4; n++)
			{
				prefab.transform.Find("Frame/OptionBtn" + n).GetComponent<UIToggle>();
				Sends(prefab, "Frame/OptionBtn" + n, "OnOption" + n);
			}
			Sends(prefab, "Frame/Ok", "OnOk");
			Sends(prefab, "Frame/Exit", "OnExit");
		});
		PlayerHost.RegisterPrefab("UI/Matchday/MatchDayRewardInfoPopup", prefab =>
		{
			for (int n = 1; n <= 7; n++)
				Sends(prefab, "Frame/Toggle" + n, "OnToggle" + n);
			Sends(prefab, "Frame/Exit", "OnExit");
		});
		PlayerHost.RegisterPrefab("UI/Matchday/MatchDayRewardPopup", prefab => Sends(prefab, "RP_Frame/Close", "OnClose"));
	}

	// The result's pages: the summary GameResultMainGroup (the score; the points InningRecordGroup and the line
	// score InningScoreGroup, swapped by its tabs GameRecord and GameScore; PlayerStatus) and, in its place, the
	// players' records PlayerRecordGroup (the pitchers' and the batters' lists, swapped by its toggles; its Exit
	// back to the summary). The tabs and Ok sent their handlers to ResultPanel's script, the records' buttons
	// theirs to PlayerRecordUI.
	static void MatchDayResult()
	{
		GameObject main = GameObject.Find("GameResultMainGroup");
		Children(main, "HomeTeamScore", "AwayTeamScore", "HomeTeamLogo", "AwayTeamLogo", "GameResult",
			"InningRecordGroup/InningRecordGroup_Name", "InningRecordGroup/resultpoint", "InningRecordGroup/Completepoint");
		for (int i = 0; i < 10; i++)
			Children(main, "InningRecordGroup/Info" + i);
		InningScore(main);
		GameObject record = PlayerRecord();
		Button("PlayerRecordGroup/TogglePitcher", record, "OnTogglePither");
		Button("PlayerRecordGroup/ToggleBatter", record, "OnToggleBatter");
		Button("PlayerRecordGroup/Exit", record, "OnExit");
		GameObject panel = new GameObject("ResultPanel");
		Buttons(panel, "OnOk");
		foreach (string handler in new string[] { "OnGameRecord", "OnGameScore", "OnPlayerStatus" })
			Button("GameResultMainGroup/" + handler.Substring(2), panel, handler);
		panel.AddComponent<MatchDayresultSceneUI>();
		Manager<MatchDayResultSceneManager>();
	}

	// The battle's result: the summary GameResultMainGroup (the score, the line score) and the players' records
	// PlayerRecordGroup, whose toggles TogglePitcher and ToggleBatter sent OnClickTodayPitcherRecord and
	// OnClickTodayBatterRecord to the manager, which shows the list of the checked one.
	static void BattleModeResultScene()
	{
		GameObject main = GameObject.Find("GameResultMainGroup");
		Children(main, "HomeTeamScore", "AwayTeamScore");
		InningScore(main);
		PlayerRecord();
		// the reward page, which GRM_NextBtn shows, holds its lines and ComplateButton
		Children(GameObject.Find("RewardPage"), "Title", "Line1", "Line2", "Line3", "Line5", "ComplateButton");
		GameObject gm = new GameObject("GameManager");
		Toggle("PlayerRecordGroup/TogglePitcher", gm, "OnClickTodayPitcherRecord");
		Toggle("PlayerRecordGroup/ToggleBatter", gm, "OnClickTodayBatterRecord");
		gm.AddComponent<BattleModeResultSceneManager>();
	}

	// The line score's parts (InningScoreUI) in the summary.
	static void InningScore(GameObject main)
	{
		foreach (string part in new string[] { "InningScorePanel/Grid", "Name", "Run", "Hit", "Ball", "WinningPitcherName",
			"LosingPitcherName", "SavePitcherName" })
			Children(main, "InningScoreGroup/" + part);
	}

	// The players' records: the pitchers' and the batters' lists, and the toggles that choose one (a radio group).
	static GameObject PlayerRecord()
	{
		GameObject record = GameObject.Find("PlayerRecordGroup");
		Children(record, "PitcherListGroup/PitcherListPanel/Grid", "BatterListGroup/BatterListPanel/Grid");
		Group(record, 1, "TogglePitcher", "ToggleBatter");
		return record;
	}

	// The match: the manager asks its own object for DayLightManager and StadiumBGManager.
	static void HitDefenceLocalScene()
	{
		// NGUI's UI camera: orthographic, a world unit a pixel, the screen's bottom left at the origin, so that a
		// touch's screen point is its place in the bottom-left play group. There the left stick's pad (pivot at its
		// bottom left) spans 80 to 320 px on both axes, its knob inside it.
		Camera ui = new GameObject("Camera").AddComponent<Camera>();
		ui.orthographic = true;
		ui.orthographicSize = Screen.height / 2;
		ui.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
		UISprite pad = GameObject.Find("PlayGroup(BL)/LeftStickBg").GetComponent<UISprite>();
		pad.pivot = UIWidget.Pivot.BottomLeft;
		pad.width = pad.height = 240;
		pad.transform.localPosition = new Vector3(80f, 80f, 0f);
		Children(pad.gameObject, "LeftStickImg");
		// The buttons inside the groups that the UI shows and hides: the runners' (HDLBaseButtonUI), the
		// continue-or-end choice after an inning, the result's end.
		Children(GameObject.Find("RunGroup"), "Return1BButton", "Return2BButton", "Return3BButton");
		Children(GameObject.Find("BaseButton"), "1BButton", "2BButton", "3BButton", "HBButton");
		Children(GameObject.Find("AllBtnGroup"), "AllRunButton", "AllBackButton");
		Children(GameObject.Find("InningContinue_Group"), "inning_Explain_end", "Inningcontinue_Ok", "Inningcontinue_End");
		Children(GameObject.Find("Result_Group"), "GameEnd");
		// The field: home plate at the origin, centre field along +z, first base along +x; the batter's
		// boxes beside the plate (a left-handed batter's on the first-base side); the dugouts.
		Place("HomeBase", 0f, 0f);
		Place("1stBase", 19.4f, 19.4f);
		Place("2stBase", 0f, 38.8f);
		Place("3stBase", -19.4f, 19.4f);
		Place("HitLBase", 1f, 0f);
		Place("HitRBase", -1f, 0f);
		Place("1stDugBase", 25f, 8f);
		Place("3stDugBase", -25f, 8f);
		// The text broadcast's ball trail: a sprite animation per effect group (AIBallEffectTBL: 0 to 8).
		GameObject trail = new GameObject("MLB14_Eff_AITrail");
		UISpriteAnimation[] trails = new UISpriteAnimation[9];
		for (int i = 0; i < trails.Length; i++)
			trails[i] = trail.transform.Find("Trail" + i).GetComponent<UISpriteAnimation>();
		trail.SetActive(false);
		trail.AddComponent<AI_BallTrail_Effect>().m_AniList = trails;
		trail.SetActive(true);
		Held<SoundManager>("SoundManager");
		Held<CommentaryManager>("CommentaryManager");
		// The text broadcast: its captions and panels come and go by tweens, whose ends step it on.
		GameObject tbc = new GameObject("TextBroadCastGroup");
		foreach (string caption in new string[] { "MainBroadCast", "HitBroadCast", "BatterBroadCast", "InningBroadCast", "ChangePlayerBroadCast" })
			tbc.transform.Find(caption).GetComponent<UILabel>();
		foreach (string panel in new string[] { "MainBroadCast", "HitBroadCast", "BatterBroadCast", "InningBroadCast", "ChangePlayerBroadCast",
			"ScoreBoard", "CurrentBatter", "CurrentPitcher", "CurrentBatter_TodayRecord" })
			tbc.transform.Find(panel).GetComponent<TweenAlpha>();
		Buttons(tbc, "OnFastModeActiveBtn", "OnTBCFastButton", "OnTBCNormalButton");
		tbc.AddComponent<TextBroadCastSceneUI>();
		GameObject gm = new GameObject("GameManager");
		gm.AddComponent<DayLightManager>();
		gm.AddComponent<StadiumBGManager>();
		Buttons(gm, "OnThrowRelayButton");
		gm.AddComponent<HDLSceneManager>();
	}

	// The UI shows one of NextLeagueSelectButton3Enable / NextLeagueSelectButton3Disable and names the
	// CompleteButton; the first two choices' buttons are named after their handlers.
	static void LeagueHiddenSelectScene()
	{
		GameObject gm = new GameObject("GameManager");
		Buttons(gm, "OnSelect1Button", "OnSelect2Button");
		Button("NextLeagueSelectButton3Enable", gm, "OnSelect3ButtonEnable");
		Button("NextLeagueSelectButton3Disable", gm, "OnSelect3ButtonDisable");
		Button("CompleteButton", gm, "OnCompleteButton");
		gm.AddComponent<LeagueHiddenSelectSceneManager>();
	}

	static void Parts(GameObject prefab, params string[] names)
	{
		foreach (string name in names)
			prefab.transform.Find(name);
	}

	// A scene object that marks a place on the field.
	static void Place(string name, float x, float z)
	{
		new GameObject(name).transform.position = new Vector3(x, 0f, z);
	}

	// The bones, dummies and shadow objects of a player model that the code finds by name, at a standing
	// player's height (the hands' dummies carry the ball).
	static void Biped(GameObject model)
	{
		Transform root = model.transform;
		foreach (string part in new string[] { "Root_Dummy", "SHProjector", "NSShadow" })
			PlayerHost.PrefabPart(root, part, Vector3.zero);
		Transform bip = PlayerHost.PrefabPart(root, "Bip001", new Vector3(0f, 1f, 0f)).transform;
		PlayerHost.PrefabPart(bip, "Bip001 Footsteps", new Vector3(0f, -1f, 0f));
		PlayerHost.PrefabPart(bip, "Bip001 Head", new Vector3(0f, 0.7f, 0f));
		foreach (string part in new string[] { "Bip001 Prop1", "R_Hand_throw", "R_Hand_catch" })
			PlayerHost.PrefabPart(bip, part, new Vector3(-0.3f, 0.4f, 0f));
		foreach (string part in new string[] { "Bip001 Prop2", "L_Hand_throw", "L_Hand_catch" })
			PlayerHost.PrefabPart(bip, part, new Vector3(0.3f, 0.4f, 0f));
	}

	// The home-run derby: the manager asks its own object for DirtyManager. Its buttons sit on the UI
	// layers that SetUICameraLayerMask shows one at a time: the lineup's LineupStartButton and
	// LineupMainMenuButton (the UI sets their texts), the play layer's UIMenuButton (SetActiveMenuButton),
	// the menu's and the result's choices. The main camera and the hit-ball camera were set in the inspector.
	static void HitLocalScene()
	{
		Held<SoundManager>("SoundManager");
		GameObject gm = new GameObject("GameManager");
		gm.AddComponent<DirtyManager>();
		Button("UILayerLineUp/LineupStartButton", gm, "OnStart");
		Button("UILayerLineUp/LineupMainMenuButton", gm, "OnMainMenuButton");
		Button("UILayerGamePlay/UIMenuButton", gm, "OnMenuButton");
		Button("UILayerGamePlay/GuessButton", gm, "OnGuessButton");
		foreach (string layer in new string[] { "UILayerMenu", "UILayerGameResult" })
		{
			Button(layer + "/BatterReselectButton", gm, "OnBatterReselectButton");
			Button(layer + "/RestartButton", gm, "OnRestartButton");
			Button(layer + "/MainMenuButton", gm, "OnMainMenuButton");
		}
		Button("UILayerMenu/MenuCloseButton", gm, "OnMenuCloseButton");
		Camera mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
		BSplineMover mover = new GameObject("SplineCamera").AddComponent<BSplineMover>();
		mover.m_RenderCamera = mover.gameObject.AddComponent<Camera>();
		HitLocalSceneManager manager = gm.AddComponent<HitLocalSceneManager>();
		manager.m_MainCamera = mainCamera;
		manager.m_CameraSplineMover = new BSplineMover[] { mover };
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

	// A toggle of a radio group whose every change of state (a click, or a value the code sets) calls the
	// handler, as NGUI's onChange does.
	static void Changes(string name, int group, MonoBehaviour target, string handler)
	{
		UIToggle toggle = GameObject.Find(name).GetComponent<UIToggle>();
		toggle.group = group;
		toggle.onChange.Add(new EventDelegate(target, handler));
	}
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Team management (J12): the scene from the main menu, the lineup's swaps, enchant, the lineup check.
public class TeamManagementTests
{
	static MyTeamPlayerCardManager Cards { get { return GlobalData.GetLevelManager().m_MyTeamPlayerCardManager; } }

	static void ToTeamManagement()
	{
		GameHost.ToMainMenu("Tigers");
		GameHost.Click("MyTeamButton");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamManagementSceneManager, 30f), GameHost.Screen());
		GameHost.Run(1f);
	}

	// A new user's team management opens on the lineup. A card bought in the shop is fed to the first
	// lineup card of its kind (batter or pitcher) and the card is enchanted through the manager: one card
	// fills a Regular card's bar, and the first Regular enchant (BRuleEnchant) costs 500 points and
	// succeeds: one enchant and one point on the chosen stat, the bar empty again.
	[Fact]
	public void EnchantThroughTheManagerRaisesTheCard()
	{
		ToTeamManagement();
		Assert.Contains("LineUpPanel/LineUpGroup/PitcherGroup/PitchercardPos1/PlayerCard_s(Clone)/PlayerName:", GameHost.Screen());

		GameHost.Click("ShopBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is ShopSceneManager, 30f));
		GameHost.Run(1f);
		GameHost.Manager<ShopSceneManager>().REQ_SHOP_BUY(1, E_GAME_MONEY_TYPE.eGM_POINT, 0);
		Assert.True(GameHost.RunUntil(() => Program.FindActive("CardOpenEffect(Clone)/CloseBtn") != null, 60f), GameHost.Screen());
		GameHost.Click("CardOpenEffect(Clone)/CloseBtn");
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamManagementSceneManager, 30f));
		GameHost.Run(1f);

		PlayerCard[] batters, pitchers;
		Cards.GetInvenBatterCardList(out batters);
		Cards.GetInvenPitcherCardList(out pitchers);
		PlayerCard material = batters[0].GetUniqueID() != 0 ? batters[0] : pitchers[0];
		bool batter = material == batters[0];
		uint materialUID = material.GetUniqueID();
		PlayerCard card = Cards.GetPlayerCard(batter ? PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER : PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0);
		PLAYERCARD_ADD_STAT stat = batter ? PLAYERCARD_ADD_STAT.B_POWER : PLAYERCARD_ADD_STAT.P_CONTROL;
		int statBefore = card.GetAddStatus(stat);
		int point = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint;
		TeamManagementSceneManager manager = GameHost.Manager<TeamManagementSceneManager>();

		manager.REQ_TEAMCARD_UPDATEEXP_GABAGECARD(new List<PlayerCard> { material }, (byte)card.GetCardType(), (int)card.GetUniqueID());
		Assert.True(GameHost.RunUntil(() => !GameUI.s_IsActive_LoadingUI, 10f));
		int slot;
		Assert.Null(Cards.GetPlayerCardtoUID(batter ? PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER : PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, materialUID, out slot));
		Assert.Equal(card.GetMaxExp(), card.GetCurrentExp());

		manager.REQ_TEAMCARD_ENCHANT((byte)card.GetCardType(), (int)card.GetUniqueID(), (byte)stat, 0);
		Assert.True(GameHost.RunUntil(() => !GameUI.s_IsActive_LoadingUI, 10f));
		Assert.Equal(1, card.GetCurrentEnchant());
		Assert.Equal(statBefore + 1, card.GetAddStatus(stat));
		Assert.Equal(0f, card.GetCurrentExp());
		Assert.Equal(point - 500, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint);
		GameHost.Stop();
	}

	// The lineup's swaps as the server answers them: a starter and a bench player trade places (slot,
	// batting orders and position), and two starters trade fielding positions only; the lineup on
	// screen follows both, and so does the team after a new login.
	[Fact]
	public void LineupSwapsFollowTheServer()
	{
		ToTeamManagement();
		GameHost.Click("BatterBtn");
		string catcher = NameAt("BattercardPos2"), bench = NameAt("BattercardPos10"), shortstop = NameAt("BattercardPos6");
		PlayerCard[] lineup;
		Cards.GetEquipBatterCardList(out lineup, BATTER_TYPE.DH);
		PlayerCard starter = lineup.First(c => c.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_CATCHER);
		int order = starter.GetBattingOrder(), ndhOrder = starter.GetNDHBattingOrder();

		foreach (string pos in new string[] { "BattercardPos2", "BattercardPos2", "BattercardPos10", "BattercardPos10" })
			GameHost.Click(pos);
		Assert.True(GameHost.RunUntil(() => NameAt("BattercardPos2") == bench, 10f), GameHost.Screen());
		Assert.Equal(catcher, NameAt("BattercardPos10"));
		Cards.GetEquipBatterCardList(out lineup, BATTER_TYPE.DH);
		PlayerCard newCatcher = lineup[order];
		Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_CATCHER, newCatcher.GetDefensePosition());
		Assert.Equal(ndhOrder, newCatcher.GetNDHBattingOrder());
		Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_EMPTY, starter.GetDefensePosition());

		foreach (string pos in new string[] { "BattercardPos2", "BattercardPos2", "BattercardPos6", "BattercardPos6" })
			GameHost.Click(pos);
		Assert.True(GameHost.RunUntil(() => NameAt("BattercardPos2") == shortstop, 10f), GameHost.Screen());
		Assert.Equal(bench, NameAt("BattercardPos6"));
		Assert.Same(newCatcher, Cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, order));

		GameHost.Restart();
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "PreLoadingScene", 30f));
		GameHost.Run(1.5f);
		GameHost.Click("GameStart");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is SinglePlayMenuSceneManager && !GameUI.s_IsActive_LoadingUI, 30f));
		Cards.GetEquipBatterCardList(out lineup, BATTER_TYPE.DH);
		Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_SSMAN, lineup[order].GetDefensePosition());
		Assert.Equal((int)BPLAYER_DEF_POSITION.eBPDP_EMPTY, lineup.First(c => c.GetUniqueID() == starter.GetUniqueID()).GetDefensePosition());
		GameHost.Stop();
	}

	// Home leaves team management for the menu while every place of the lineup holds a card; with an
	// empty starting place (made on the client: the server's answers always keep the lineup full) the
	// game refuses and stays.
	[Fact]
	public void LeavingWithAnEmptyStartingSlotIsRefused()
	{
		ToTeamManagement();
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is SinglePlayMenuSceneManager, 30f));

		GameHost.Click("MyTeamButton");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamManagementSceneManager, 30f));
		GameHost.Run(1f);
		Cards.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 3).Clear();
		GameHost.Click("HomeBtn");
		GameHost.Run(2f);
		Assert.Contains("Ok_Desc2: " + BCommonStringTBL.GetStringG(220240), GameHost.Screen());
		Assert.True(GlobalData.GetGameManager() is TeamManagementSceneManager);
		GameHost.Stop();
	}

	// The player's last name on the lineup slot's card.
	static string NameAt(string slot)
	{
		PlayerCardDisPlay_s card = Program.FindActive(slot).GetComponentsInChildren<PlayerCardDisPlay_s>().FirstOrDefault();
		return card == null ? null : card.m_PlayerName.GetComponent<UILabel>().text;
	}
}

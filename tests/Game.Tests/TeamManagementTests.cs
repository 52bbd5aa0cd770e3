using System;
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

	// A new user's team management opens on the lineup, which meets the mission "Team Meeting". Three
	// cards bought in the shop (9,000 of the 10,000 points) are fed to the first lineup card of the first
	// one's kind (batter or pitcher) and the card is enchanted through the manager: one card fills a
	// Regular card's bar, and the first Regular enchant (BRuleEnchant) costs 500 points and succeeds: one
	// enchant and one point on the chosen stat, the bar empty again. The second costs 1,000, more than is
	// left: the game's own "not enough gold" shows, whose OK opens the gold top-up.
	[Fact]
	public void EnchantThroughTheManagerRaisesTheCard()
	{
		ToTeamManagement();
		Assert.Contains("LineUpPanel/LineUpGroup/PitcherGroup/PitchercardPos1/PlayerCard_s(Clone)/PlayerName:", GameHost.Screen());
		Assert.Equal(MISSION_STATE.COMPLETE_READY, GlobalData.GetLevelManager().m_MissionManager.GetProgressMissionInfo(1000002u).State);

		GameHost.Click("ShopBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is ShopSceneManager, 30f));
		GameHost.Run(1f);
		for (int i = 0; i < 3; i++)
		{
			GameHost.Manager<ShopSceneManager>().REQ_SHOP_BUY(1, E_GAME_MONEY_TYPE.eGM_POINT, 0);
			Assert.True(GameHost.RunUntil(() => Program.FindActive("CardOpenEffect(Clone)/CloseBtn") != null, 60f), GameHost.Screen());
			GameHost.Click("CardOpenEffect(Clone)/CloseBtn");
		}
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

		Cards.GetInvenBatterCardList(out batters);
		Cards.GetInvenPitcherCardList(out pitchers);
		manager.REQ_TEAMCARD_UPDATEEXP_GABAGECARD(new List<PlayerCard> { batters[0].GetUniqueID() != 0 ? batters[0] : pitchers[0] },
			(byte)card.GetCardType(), (int)card.GetUniqueID());
		Assert.True(GameHost.RunUntil(() => !GameUI.s_IsActive_LoadingUI, 10f));
		manager.REQ_TEAMCARD_ENCHANT((byte)card.GetCardType(), (int)card.GetUniqueID(), (byte)stat, 0);
		Assert.True(GameHost.RunUntil(() => !GameUI.s_IsActive_LoadingUI, 10f));
		Assert.Contains("OkCancel_Desc: " + BCommonStringTBL.GetStringG(220509), GameHost.Screen());
		Assert.Equal(1, card.GetCurrentEnchant());
		Assert.Equal(point - 500, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint);
		GameHost.Click("OkCancel_OK");
		Assert.NotNull(Program.FindActive("PaymentGroup/GoldGroup"));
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

	// The trade's option popup: with three cards of a kind on the trade (five packs bought with 45 stars
	// give at least three), AL and East cost 5 stars each (GameCommonTBL); OK closes the popup and puts them
	// on the trade, which the server charges with them. The upgrade's fill button is hidden until a card
	// to upgrade is chosen.
	[Fact]
	public void TradeOptionsAreChosenAndPaid()
	{
		ToTeamManagement();
		GameHost.Click("Anchor/BottomPanel/BtnList/MainBtn(Clone)#5");
		Assert.Null(Program.FindActive("Upgrade_Fill_Btn"));

		GameHost.Click("Anchor/BottomPanel/BtnList/MainBtn(Clone)#1");
		GameHost.Click("ShopBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is ShopSceneManager, 30f));
		GameHost.Run(1f);
		GameHost.Manager<ShopSceneManager>().REQ_SHOP_BUY(1, E_GAME_MONEY_TYPE.eGM_CASH, 1);
		Assert.True(GameHost.RunUntil(() => Program.FindActive("CardOpenEffect_B(Clone)/CloseBtn") != null, 60f), GameHost.Screen());
		GameHost.Click("CardOpenEffect_B(Clone)/CloseBtn");
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamManagementSceneManager, 30f));
		GameHost.Run(1f);
		PlayerCard[] batters;
		Cards.GetInvenBatterCardList(out batters);
		GameHost.Click("Anchor/BottomPanel/BtnList/MainBtn(Clone)#3");
		GameHost.Click(batters.Count(c => c.GetUniqueID() != 0) >= 3 ? "BatterBtn" : "PitcherBtn");
		for (int i = 1; i <= 3; i++)
		{
			GameHost.Click("Anchor/CardInvenPanel(Clone)/InvenList/CardListItemA(Clone)#" + i);
			GameHost.Click("Anchor/CardInvenPanel(Clone)/InvenList/CardListItemA(Clone)#" + i);
		}
		int cash = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash;

		GameHost.Click("Mix_Option_Btn");
		GameHost.Click("MixOptionPopUp(Clone)/LeagueGroup/ALBtn");
		GameHost.Click("MixOptionPopUp(Clone)/DivisionGroup/EastBtn");
		Assert.Contains("MixOptionPopUp(Clone)/ResultGroup/TotalCash: 10", GameHost.Screen());
		GameHost.Click("MixOptionPopUp(Clone)/OkBtn");
		Assert.Null(Program.FindActive("MixOptionPopUp(Clone)"));
		Assert.Contains("Mix_Trade_Btn/PriceCash: 10", GameHost.Screen());
		GameHost.Click("Mix_Trade_Btn");
		GameHost.Click("OkCancel_OK");
		Assert.True(GameHost.AwaitServer(() => Program.FindActive("CardMixEffect(Clone)") != null), GameHost.Screen());
		Assert.Equal(cash - 10, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash);
		GameHost.Stop();
	}

	// A new user's one-time offer delivers a Player Card Pack. Used in the team management's inventory, the
	// server draws its card: the pack is gone and the card shows in the card-open effect and joins the
	// inventory. A uniform bought in the shop is a timed item: it shows its days left (the shop's quantity,
	// one day), is put on and taken off through the server; a new login finds the card and the uniform's day.
	[Fact]
	public void CardPackOpensAndBoughtUniformShowsItsDaysLeft()
	{
		GameHost.ToMainMenu("Tigers");
		Assert.True(GameHost.AwaitServer(() => Program.FindActive("OneTimePopUP(Clone)/OkCancel_Frame/OkCancel_OK") != null), GameHost.Screen());
		GameHost.Click("OneTimePopUP(Clone)/OkCancel_Frame/OkCancel_OK");
		GameHost.Click("CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK");
		Assert.True(GameHost.AwaitServer(() => Held(PACK) == 1), GameHost.Screen());
		GameHost.Click("Ok_OK2");
		GameHost.Click("MyTeamButton");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamManagementSceneManager, 30f), GameHost.Screen());
		GameHost.Run(1f);
		GameHost.Click("ShopBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is ShopSceneManager, 30f));
		GameHost.Run(1f);
		GameHost.Manager<ShopSceneManager>().REQ_SHOP_BUY(13, E_GAME_MONEY_TYPE.eGM_CASH, 0);
		Assert.True(GameHost.AwaitServer(() => Held(UNIFORM) == 1), GameHost.Screen());
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamManagementSceneManager, 30f));
		GameHost.Run(1f);

		GameHost.Click("Anchor/BottomPanel/BtnList/MainBtn(Clone)#6");
		Assert.Contains("InventoryItemList_Grid/ItemInvenSlotA(Clone)/ViewGroup/ItemName: Player Card Pack", GameHost.Screen());
		GameHost.Click("Anchor/InventoryPanel/InventoryItemGroup/InventoryItemList/InventoryItemList_Grid/ItemInvenSlotA(Clone)/UseBtn#1");
		Assert.True(GameHost.AwaitServer(() => Program.FindActive("CardOpenEffect(Clone)/CloseBtn") != null), GameHost.Screen());
		Assert.Equal(0, Held(PACK));
		PlayerCard[] batters, pitchers;
		Cards.GetInvenBatterCardList(out batters);
		Cards.GetInvenPitcherCardList(out pitchers);
		PlayerCard drawn = batters.Concat(pitchers).Single(c => c.GetUniqueID() != 0);
		Assert.Same(drawn, Program.FindActive("CardOpenEffect(Clone)/Grid/CardOpenListItem(Clone)/PlayerCard_L(Clone)")
			.GetComponent<PlayerCardDisplay>().m_PlayerCard);
		GameHost.Click("CardOpenEffect(Clone)/CloseBtn");

		GameHost.Click("InventoryUniform_Btn");
		Assert.Contains("ItemInvenSlotA(Clone)/ItemNum: 1 " + BCommonStringTBL.GetStringG(220055), GameHost.Screen());
		GameHost.Click("InventoryUniformList_Grid/ItemInvenSlotA(Clone)/EquipBtn");
		Assert.True(GameHost.AwaitServer(() => GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform(1) != 0), GameHost.Screen());
		Assert.Contains("InventoryUniformRemainDaysValue: 1", GameHost.Screen());
		GameHost.Click("InventoryUniformReleaseBtn");
		Assert.True(GameHost.AwaitServer(() => GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform(1) == 0), GameHost.Screen());

		GameHost.Restart();
		Assert.True(GameHost.RunUntil(() => PlayerHost.LoadedLevel == "PreLoadingScene", 30f));
		GameHost.Run(1.5f);
		GameHost.Click("GameStart");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is SinglePlayMenuSceneManager && !GameUI.s_IsActive_LoadingUI, 30f));
		int slot;
		Assert.NotNull(Cards.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)drawn.GetCardType(), drawn.GetUniqueID(), out slot));
		InvenData uniform = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM).Single(i => i.ItemUID == UNIFORM);
		Assert.InRange(DateTime.FromOADate(uniform.ItemExpire), DateTime.Now.AddHours(23), DateTime.Now.AddDays(1));
		GameHost.Stop();
	}

	// The trade's inventory counter shows the list on screen: with one card bought (a batter or a
	// pitcher), the batters' count under Batters and the pitchers' under Pitchers.
	[Fact]
	public void TradeCounterCountsTheKindShown()
	{
		ToTeamManagement();
		GameHost.Click("ShopBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is ShopSceneManager, 30f));
		GameHost.Run(1f);
		GameHost.Manager<ShopSceneManager>().REQ_SHOP_BUY(1, E_GAME_MONEY_TYPE.eGM_POINT, 0);
		Assert.True(GameHost.RunUntil(() => Program.FindActive("CardOpenEffect(Clone)/CloseBtn") != null, 60f), GameHost.Screen());
		GameHost.Click("CardOpenEffect(Clone)/CloseBtn");
		GameHost.Click("HomeBtn");
		Assert.True(GameHost.RunUntil(() => GlobalData.GetGameManager() is TeamManagementSceneManager, 30f));
		GameHost.Run(1f);
		PersonalInfo info = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo;
		PlayerCard[] batters, pitchers;
		Cards.GetInvenBatterCardList(out batters);
		Cards.GetInvenPitcherCardList(out pitchers);

		GameHost.Click("Anchor/BottomPanel/BtnList/MainBtn(Clone)#3");
		GameHost.Click("BatterBtn");
		Assert.Contains("InventoryCount: " + batters.Count(c => c.GetUniqueID() != 0) + "/" + info.m_btBatterInvenCount, GameHost.Screen());
		GameHost.Click("PitcherBtn");
		Assert.Contains("InventoryCount: " + pitchers.Count(c => c.GetUniqueID() != 0) + "/" + info.m_btPitcherInvenCount, GameHost.Screen());
		GameHost.Stop();
	}

	// The team deck a new team can use: chosen, it enables Apply; a change of the list's filter drops
	// the choice, and the same deck chosen again can be applied.
	[Fact]
	public void TeamDeckChosenAgainAfterTheFilterIsApplied()
	{
		ToTeamManagement();
		GameHost.Click("TeamDeck_Btn");
		GameHost.Click("TeamDeckList_Item(Clone)");
		GameHost.Click("TeamDeckApplyDecklBtn");
		Assert.False(Program.Click("TeamDeckOkBtn"));
		GameHost.Click("TeamDeckList_Item(Clone)");
		GameHost.Click("TeamDeckOkBtn");
		Assert.NotEqual(0, Cards.m_TeamDeckManager.GetCurAppliedTeamDeck());
		GameHost.Stop();
	}

	const uint PACK = 43000003, UNIFORM = 41000001;		// BItemTBL

	// How many of that item the inventory holds.
	static int Held(uint item)
	{
		return GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM).Where(i => i.ItemUID == item).Sum(i => i.StackCount);
	}

	// The player's last name on the lineup slot's card.
	static string NameAt(string slot)
	{
		PlayerCardDisPlay_s card = Program.FindActive(slot).GetComponentsInChildren<PlayerCardDisPlay_s>().FirstOrDefault();
		return card == null ? null : card.m_PlayerName.GetComponent<UILabel>().text;
	}
}

using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	const uint CARD_PACK = 1, CONDITION_UP = 3, ITEM_BOX = 5;		// BShopTBL
	const uint CONDITION_ITEM = 43000001, BOX_ITEM = 43000004;		// BItemTBL

	static PersonalInfo Purse { get { return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo; } }
	static MyItemManager Items { get { return GlobalData.GetLevelManager().m_MyItemManager; } }

	// A new user in the shop, its popular list on screen.
	static void ToShop()
	{
		GameHost.ToMainMenu("Shopper");
		GameHost.Click("ShopButton");
		Assert.True(GameHost.RunUntil(() => Rows().Length > 0, 60f), GameHost.Screen());
	}

	// How many of that item the inventory holds.
	static int Held(uint item)
	{
		return Items.GetList(E_ITEM.E_INVEN_ITEM).Where(i => i.ItemUID == item).Sum(i => i.StackCount);
	}

	static UIDragPanelContents_Toggle[] Rows()
	{
		return (UIDragPanelContents_Toggle[])Object.FindObjectsOfType(typeof(UIDragPanelContents_Toggle));
	}

	// A touch on the shop row of that product: its buy popup opens.
	static void Touch(uint product)
	{
		Rows().First(t => t.m_Index == product).gameObject.SendMessage("OnClick");
		PlayerHost.Step();
	}

	[Fact]
	public void BuyWithPointsLowersPointsAndAddsItem()
	{
		ToShop();
		Assert.Contains("ShopListItem(Clone)/Title: Condition Up", GameHost.Screen());
		int held = Held(CONDITION_ITEM);
		Touch(CONDITION_UP);
		GameHost.Click("PopUp/GoldBtn");
		Assert.True(GameHost.RunUntil(() => GameHost.Screen().Contains(BCommonStringTBL.GetStringG(1006014)), 60f), GameHost.Screen());
		Assert.Equal(9500, Purse.m_nPoint);
		Assert.Contains("CurGold: 9,500", GameHost.Screen());
		Assert.Equal(held + 1, Held(CONDITION_ITEM));

		// ten card packs cost 27,000: the game says so, and nothing is bought
		GameHost.Click("Ok_OK2");
		Touch(CARD_PACK);
		GameHost.Click("PopUp/SELECT_Item_Num3");
		GameHost.Click("PopUp/GoldBtn");
		GameHost.Run(1f);
		Assert.Contains(BCommonStringTBL.GetStringG(220509), GameHost.Screen());
		Assert.Equal(9500, Purse.m_nPoint);
		Assert.Contains("CurGold: 9,500", GameHost.Screen());
		GameHost.Stop();
	}

	// A box bought with stars is opened at once: the item the server drew from the box's rule joins the
	// inventory, the box is used up, and touching a box reveals the item.
	[Fact]
	public void BoughtItemBoxGivesAnItemOfItsRule()
	{
		ToShop();
		GameHost.Click("MainBtnList_Grid/MainBtn(Clone)");		// the last tab: items
		Assert.True(GameHost.RunUntil(() => Rows().Any(t => t.m_Index == ITEM_BOX), 60f));
		Touch(ITEM_BOX);
		GameHost.Click("PopUp/CashBtn");
		Assert.True(GameHost.RunUntil(() => Program.FindActive("Randombox(Clone)") != null, 60f), GameHost.Screen());
		Assert.Equal(95, Purse.m_nCash);
		Assert.Equal(0, Held(BOX_ITEM));
		uint[] rule = BRuleItemGetTBL.GetRuleData(1).arrProbability.Select(p => p.ItemUID).Where(id => id != 0).ToArray();
		InvenData got = Items.GetList(E_ITEM.E_INVEN_ITEM).Single(i => rule.Contains(i.ItemUID));
		Assert.NotEqual(0u, got.ItemUniqueID);

		GameHost.Click("Randombox(Clone)/Item1");
		Assert.Contains("Item1/CYVERA14_Eff_B_Random_box_Choice/CYVERA14_Eff_B_Random_box_Result_Icon/Name: "
			+ BCommonStringTBL.GetStringG(BItemTBL.GetItem(got.ItemUID).ItemNameIndex), GameHost.Screen());
		GameHost.Stop();
	}

	// Stars bought with money: the store (the billing stand-in) answers unpaid; nothing is credited.
	[Fact]
	public void CashPurchaseEndsUnpaid()
	{
		ToShop();
		GameHost.Click("ChargeStarBtn");
		GameHost.Click("ChargePopUpGroup/Slot1");
		Assert.True(GameHost.RunUntil(() => File.Exists(GameLog()) && File.ReadAllText(GameLog()).Contains("A_GOOGLE_START btReturn:0"), 60f));
		Assert.True(GameHost.RunUntil(() => !GameUI.s_IsActive_LoadingUI, 60f));
		GameHost.Run(1f);
		Assert.Equal(100, Purse.m_nCash);
		Assert.Contains("CurStar: 100", GameHost.Screen());
		Assert.DoesNotContain("_REQ_GOOGLE_END", File.ReadAllText(GameLog()));
		GameHost.Stop();
	}

	static string GameLog()
	{
		return Path.Combine(Application.persistentDataPath, "GameLog.txt");
	}
}

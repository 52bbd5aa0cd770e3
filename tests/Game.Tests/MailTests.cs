using System.Linq;
using UnityEngine;
using Xunit;

public class MailTests
{
	const uint CONDITION_ITEM = 43000001;		// BItemTBL

	static PersonalInfo Purse { get { return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo; } }

	// A new user's mailbox: the sign-up rewards and the first day's attendance reward.
	static void ToMailBox()
	{
		GameHost.ToMainMenu("Mailman");
		GameHost.Click("MailButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Screen().Contains("CurNum: 5"), 60f), GameHost.Screen());
	}

	// How many of that item the inventory holds.
	static int Held(uint item)
	{
		return GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM).Where(i => i.ItemUID == item).Sum(i => i.StackCount);
	}

	// The row whose attachment reads so.
	static GameObject Row(string attachment)
	{
		return PlayerHost.AllObjects.FirstOrDefault(go => go != null && go.activeInHierarchy && go.name == "Mail_ListItem(Clone)"
			&& go.transform.Find("AttachItemName").GetComponent<UILabel>().text == attachment);
	}

	// A touch on a button of that row.
	static void Touch(string attachment, string button)
	{
		Row(attachment).transform.Find(button).gameObject.SendMessage("OnClick");
		PlayerHost.Step();
	}

	[Fact]
	public void ReceiveOneAddsItsItemAndLowersTheCount()
	{
		ToMailBox();
		int held = Held(CONDITION_ITEM);
		Touch("Condition Up(3pcs)", "AcceptButton");
		Assert.True(GameHost.RunUntil(() => GameHost.Screen().Contains("CurNum: 4"), 60f), GameHost.Screen());
		Assert.Equal(held + 3, Held(CONDITION_ITEM));
		Assert.Null(Row("Condition Up(3pcs)"));
		GameHost.Stop();
	}

	// Deleting asks first and Cancel keeps the mail; OK deletes it; receive-all takes the rest (stars
	// into the purse, items into the inventory) and leaves the empty text.
	[Fact]
	public void DeleteAsksFirstAndReceiveAllTakesTheRest()
	{
		ToMailBox();
		int held = Held(CONDITION_ITEM);
		Touch("Stamina Drink(2pcs)", "DeleteButton");
		Assert.Contains(BCommonStringTBL.GetStringG(1003012), GameHost.Screen());
		GameHost.Click("OkCancel_Cancel");
		GameHost.Run(1f);
		Assert.NotNull(Row("Stamina Drink(2pcs)"));
		Assert.Contains("CurNum: 5", GameHost.Screen());

		Touch("Stamina Drink(2pcs)", "DeleteButton");
		GameHost.Click("OkCancel_OK");
		Assert.True(GameHost.RunUntil(() => GameHost.Screen().Contains("CurNum: 4"), 60f), GameHost.Screen());
		Assert.Null(Row("Stamina Drink(2pcs)"));

		GameHost.Click("AllReceive_Button");
		Assert.True(GameHost.RunUntil(() => GameHost.Screen().Contains("CurNum: 0"), 60f), GameHost.Screen());
		Assert.Equal(110, Purse.m_nCash);
		Assert.Equal(held + 3, Held(CONDITION_ITEM));
		Assert.Contains("MailBox_Empty: " + BCommonStringTBL.GetStringG(1003004), GameHost.Screen());
		GameHost.Stop();
	}
}

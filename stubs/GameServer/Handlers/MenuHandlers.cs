// Stands in for the game's TCP server (not part of the project): the main menu's requests.
using System;

namespace GameServer
{
	/// <summary>
	/// The main menu (SinglePlayMenuSceneManager, OneTimePopUpManager): the daily attendance with its
	/// reward from BattendanceTBL, the game-mode info (battle ranking, season end, today's match-day
	/// opponent), the one-time offers of BoneTimePopupTBL, and the emblem conversion.
	/// </summary>
	internal static class MenuHandlers
	{
		const int ATTENDANCE_DAYS = 28;

		// BattendanceTBL columns
		const int COL_ATT_MONTH = 1;
		const int COL_ATT_DAY = 2;
		const int COL_ATT_ITEM = 3;
		const int COL_ATT_NUM = 4;

		// BoneTimePopupTBL columns
		const int COL_ONE_START_DAY = 1;
		const int COL_ONE_END_DAY = 2;
		const int COL_ONE_TYPE = 5;
		const int COL_ONE_SHOP = 6;
		const int COL_ONE_PRICE = 13;
		const int COL_ONE_MILEAGE = 16;
		const int ONE_SHOP_COUNT = 3;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_ATTENDANCE_CHECK, Attendance);
			h.On(PROTOCAL_TYPE.R_GAMEMODE_INFO, GameModeInfo);
			h.On(PROTOCAL_TYPE.R_ONETIME_SALES_LIST, OneTimeList);
			h.On(PROTOCAL_TYPE.R_ONETIME_SALES_BUY, OneTimeBuy);
			h.On(PROTOCAL_TYPE.R_ACHIEVEMENT_DATACONVERT, AchievementConvert);
		}

		/// <summary>
		/// The first check of a day counts one more day of this month (up to 28) and mails that
		/// day's reward; the answer (0, month, days) opens the calendar. A second check the same day
		/// answers 1.
		/// </summary>
		static void Attendance(Connection c, Request r)
		{
			Account a = c.Account;
			DateTime today = DateTime.Today;
			if (a.AttendanceDate == today)
			{
				c.Send(PROTOCAL_TYPE.A_ATTENDANCE_CHECK, new Packet().Byte(1).Byte(a.AttendanceMonth).Int32(a.AttendanceDays));
				return;
			}
			if (a.AttendanceMonth != today.Month)
				a.AttendanceDays = 0;
			a.AttendanceDate = today;
			a.AttendanceMonth = today.Month;
			a.AttendanceDays = Math.Min(a.AttendanceDays + 1, ATTENDANCE_DAYS);

			foreach (string[] row in c.Tables.Rows("BattendanceTBL"))
			{
				if (Tables.Int(row, COL_ATT_MONTH) == a.AttendanceMonth && Tables.Int(row, COL_ATT_DAY) == a.AttendanceDays
					&& Tables.Int(row, COL_ATT_ITEM) > 0)
				{
					MailHandlers.Send(c, a, MailHandlers.TYPE_DAY_REWARD, Tables.Int(row, COL_ATT_ITEM), Tables.Int(row, COL_ATT_NUM));
					break;
				}
			}
			c.Send(PROTOCAL_TYPE.A_ATTENDANCE_CHECK, new Packet().Byte(0).Byte(a.AttendanceMonth).Int32(a.AttendanceDays));
		}

		static void GameModeInfo(Connection c, Request r)
		{
			Account a = c.Account;
			DateTime now = DateTime.Now;
			DateTime seasonEnd = now.Date.AddDays(((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7);
			if (seasonEnd <= now)
				seasonEnd = seasonEnd.AddDays(7);
			c.Send(PROTOCAL_TYPE.A_GAMEMODE_INFO, new Packet()
				.Int32(BattleHandlers.Rank(c, a)).Byte(0)
				.Double(now.ToOADate()).Double(seasonEnd.ToOADate())
				.Byte(MatchDayHandlers.TodaysOpponent(c, a)));
		}

		static bool InWindow(string[] row)
		{
			int today = int.Parse(DateTime.Today.ToString("yyyyMMdd"));
			int start = Tables.Int(row, COL_ONE_START_DAY);
			int end = Tables.Int(row, COL_ONE_END_DAY);
			return (start == 0 || start <= today) && (end == 0 || today <= end);
		}

		// An offer of the asked kind that is running today and not yet bought; 1 when there is none.
		static void OneTimeList(Connection c, Request r)
		{
			byte type = r.Byte();
			Account a = c.Account;
			foreach (string[] row in c.Tables.Rows("BoneTimePopupTBL"))
			{
				int id = Tables.Int(row, 0);
				if (Tables.Int(row, COL_ONE_TYPE) == type && InWindow(row) && !a.OneTimeBought.Contains(id))
				{
					c.Send(PROTOCAL_TYPE.A_ONETIME_SALES_LIST, new Packet().Byte(0).Int32(id));
					return;
				}
			}
			c.Send(PROTOCAL_TYPE.A_ONETIME_SALES_LIST, new Packet().Byte(1).Int32(0));
		}

		/// <summary>
		/// Buys a one-time offer with cash: its shop products' items (BShopTBL) join the inventory and
		/// its mileage is added. 1: no such offer or bought already; 2: not enough cash.
		/// </summary>
		static void OneTimeBuy(Connection c, Request r)
		{
			int id = r.Int32();
			Account a = c.Account;
			string[] row = c.Tables.Row("BoneTimePopupTBL", id);
			if (row == null || a.OneTimeBought.Contains(id))
			{
				c.Send(PROTOCAL_TYPE.A_ONETIME_SALES_BUY, new Packet().Byte(1));
				return;
			}
			int price = Tables.Int(row, COL_ONE_PRICE);
			if (a.Cash < price)
			{
				c.Send(PROTOCAL_TYPE.A_ONETIME_SALES_BUY, new Packet().Byte(2));
				return;
			}
			a.Cash -= price;
			a.Mileage += Tables.Int(row, COL_ONE_MILEAGE);
			a.OneTimeBought.Add(id);

			Packet items = new Packet();
			int count = 0;
			for (int i = 0; i < ONE_SHOP_COUNT; ++i)
			{
				string[] product = c.Tables.Row("BShopTBL", Tables.Int(row, COL_ONE_SHOP + i * 2));
				int num = Tables.Int(row, COL_ONE_SHOP + i * 2 + 1);
				if (product == null || num <= 0)
					continue;
				int itemId = Tables.Int(product, ShopHandlers.COL_ITEM);
				int amount = num * Math.Max(1, Tables.Int(product, ShopHandlers.COL_ITEM_NUM));
				int category = ItemGrant.Category(c, itemId);
				if (category == ItemGrant.CATEGORY_POINT || category == ItemGrant.CATEGORY_CASH)
				{
					ItemGrant.Give(c, a, itemId, amount);
					continue;
				}
				// The client adds each item of the answer as a new inventory entry (OneTimePopUpManager
				// .OneReceiveBuy), so none joins a stack held already.
				Item item = new Item();
				item.UID = c.Accounts.NewUID();
				item.ItemId = itemId;
				item.Count = (ushort)amount;
				a.Items.Add(item);
				items.Int32(item.UID).Int32(item.ItemId).Double(item.DaysLeft).UInt16(item.Count);
				++count;
			}
			Packet p = new Packet().Byte(0).Int32(a.Cash).Int32(a.Mileage).Byte(count);
			c.Send(PROTOCAL_TYPE.A_ONETIME_SALES_BUY, p.Bytes(items.ToArray()));
		}

		// Emblems the client counted locally become server items.
		static void AchievementConvert(Connection c, Request r)
		{
			Account a = c.Account;
			int n = r.Byte();
			Packet items = new Packet();
			int count = 0;
			for (int i = 0; i < n; ++i)
			{
				int itemId = (int)r.UInt32();
				Item item = ItemGrant.Give(c, a, itemId, r.Int32());
				if (item == null)
					continue;
				items.Int32(item.UID).Int32(item.ItemId).Byte(item.EquipSlot).Double(0).Byte(item.Equip).UInt16(item.Count);
				++count;
			}
			c.Send(PROTOCAL_TYPE.A_ACHIEVEMENT_DATACONVERT, new Packet().Byte(0).Byte(count).Bytes(items.ToArray()));
		}
	}
}

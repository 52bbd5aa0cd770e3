// Stands in for the game's TCP server (not part of the project): giving and using items.
using System;

namespace GameServer
{
	/// <summary>
	/// Gives an item of BItemTBL to an account as the game counts it: points and cash go to the
	/// purse, a stackable item joins the stack the player holds, anything else is a new item; a
	/// timed one (a uniform) counts days, which the client shows as its days left.
	/// </summary>
	internal static class ItemGrant
	{
		// BItemTBL columns
		public const int COL_CATEGORY = 2;
		public const int COL_PROPERTY = 3;
		public const int COL_EFFECT_CATEGORY = 5;
		public const int COL_EFFECT_VALUE = 6;
		public const int COL_STACKED = 13;

		// ItemInfo.E_ITEM_CATEGORY
		public const int CATEGORY_UNIFORM = 1;
		public const int CATEGORY_EMBLEM = 4;
		public const int CATEGORY_POINT = 5;
		public const int CATEGORY_CASH = 6;

		// ItemInfo.E_ITEM_PROPERTY
		public const int PROPERTY_TIMELIMIT = 2;

		public static int Category(Connection c, int itemId)
		{
			return Tables.Int(c.Tables.Row("BItemTBL", itemId), COL_CATEGORY);
		}

		/// <summary>The item's effect category (ItemInfo.E_EFFECT_CATEGORY).</summary>
		public static int Effect(Connection c, int itemId)
		{
			return Tables.Int(c.Tables.Row("BItemTBL", itemId), COL_EFFECT_CATEGORY);
		}

		/// <summary>The item given or added to (null for points and cash).</summary>
		public static Item Give(Connection c, Account a, int itemId, int count)
		{
			string[] row = c.Tables.Row("BItemTBL", itemId);
			switch (Tables.Int(row, COL_CATEGORY))
			{
			case CATEGORY_POINT:
				a.Point += count;
				return null;
			case CATEGORY_CASH:
				a.Cash += count;
				return null;
			}

			if (Tables.Int(row, COL_STACKED) == 1 || Tables.Int(row, COL_CATEGORY) == CATEGORY_EMBLEM)
			{
				Item held = a.Items.Find(i => i.ItemId == itemId);
				if (held != null)
				{
					held.Count = (ushort)(held.Count + count);
					return held;
				}
			}

			Item item = new Item();
			item.UID = c.Accounts.NewUID();
			item.ItemId = itemId;
			item.Count = (ushort)count;
			if (Tables.Int(row, COL_PROPERTY) == PROPERTY_TIMELIMIT)
			{
				item.Expire = DateTime.Now.AddDays(count);
				item.Count = 1;
			}
			a.Items.Add(item);
			return item;
		}

		/// <summary>Uses up count of the item; false if the player holds fewer.</summary>
		public static bool Use(Account a, Item item, int count)
		{
			if (item.Count < count)
				return false;
			item.Count = (ushort)(item.Count - count);
			if (item.Count == 0)
				a.Items.Remove(item);
			return true;
		}
	}
}

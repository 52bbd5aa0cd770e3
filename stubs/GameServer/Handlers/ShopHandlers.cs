// Stands in for the game's TCP server (not part of the project): the shop and item use.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// The shop (ShopSceneManager) over BShopTBL: the product list of a category, buying with
	/// points, cash or mileage (player-card packs draw cards of BPlayerCardTBL, anything else gives
	/// its BItemTBL item), using inventory-extension items and opening boxes: item boxes by
	/// BRuleItemGetTBL, card packs as the card buy draws.
	/// </summary>
	internal static class ShopHandlers
	{
		// BShopTBL columns
		const int COL_CATEGORY = 1;
		public const int COL_ITEM_NUM = 5;			// + 3 * tier
		const int COL_BONUS_TYPE = 14;				// + 4 * tier: type, item, count
		const int COL_OPEN = 35;
		const int COL_POPULAR = 36;
		public const int COL_ITEM = 39;
		const int COL_PRICE_GOLD = 42;				// + 2 * tier
		const int COL_PRICE_CASH = 48;				// + 3 * tier
		const int COL_MILEAGE = 49;					// + 3 * tier
		const int TIERS = 3;

		// E_SHOP_PRODUCT_CATEGORY.eSPC_HOT_ITEM: the popular products (BShopTBL.GetList's category 0)
		const int CATEGORY_POPULAR = 0;

		// E_GAME_MONEY_TYPE
		const int MONEY_POINT = 0;
		const int MONEY_CASH = 1;
		const int MONEY_MILEAGE = 2;

		// E_SHOP_BONUS_TYPE
		const int BONUS_GOLD = 1;
		const int BONUS_STAR = 2;
		const int BONUS_ITEM = 3;

		// ItemInfo.E_EFFECT_CATEGORY
		const int EFFECT_CARD_BOX = 6;
		const int EFFECT_ITEM_BOX = 7;
		const int EFFECT_PITCHER_INVEN = 8;
		const int EFFECT_BATTER_INVEN = 9;
		const int EFFECT_CARDKIND_BOX = 20;

		// GAMECOMMON_DATA: the most inventory slots
		const int GC_INVEN_BATTER_MAX = 10;
		const int GC_INVEN_PITCHER_MAX = 11;

		// A_SHOP_BUY results
		const byte BUY_NO_POINT = 1;
		const byte BUY_NO_CASH = 2;
		const byte BUY_UNKNOWN = 4;
		const byte BUY_INVENTORY_FULL = 5;

		// A_RANDOMBOX_ITEM results
		const byte BOX_INVENTORY_FULL = 2;

		// BPlayerCardTBL columns
		const int COL_CARD_KIND = 1;
		const int COL_CARD_GRADE = 2;

		// BRuleItemGetTBL: uid, name, then 10 x (item, count, weight); weights add up to 10000
		const int BOX_ENTRIES = 10;
		const int BOX_WEIGHT_TOTAL = 10000;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_SHOP_LIST, List);
			h.On(PROTOCAL_TYPE.R_SHOP_BUY, Buy);
			h.On(PROTOCAL_TYPE.R_TEAMITEM_USEITEM, UseItem);
			h.On(PROTOCAL_TYPE.R_RANDOMBOX_OPEN, OpenBox);
		}

		static void List(Connection c, Request r)
		{
			byte category = r.Byte();
			List<uint> ids = new List<uint>();
			foreach (string[] row in c.Tables.Rows("BShopTBL"))
			{
				if (Tables.Int(row, COL_OPEN) != 1)
					continue;
				if (category == CATEGORY_POPULAR ? Tables.Int(row, COL_POPULAR) == 1 : Tables.Int(row, COL_CATEGORY) == category)
					ids.Add((uint)Tables.Int(row, 0));
			}
			Packet p = new Packet().Byte(0).Byte(category).Byte(ids.Count);
			foreach (uint id in ids)
				p.UInt32(id);
			c.Send(PROTOCAL_TYPE.A_SHOP_LIST, p);
		}

		static void Buy(Connection c, Request r)
		{
			uint shopUID = r.UInt32();
			int moneyType = r.Byte();
			int tier = r.Byte();
			Account a = c.Account;

			string[] product = c.Tables.Row("BShopTBL", shopUID);
			string[] item = product == null ? null : c.Tables.Row("BItemTBL", Tables.Int(product, COL_ITEM));
			if (item == null || tier >= TIERS)
			{
				SendResult(c, a, BUY_UNKNOWN);
				return;
			}

			int count = Math.Max(1, Tables.Int(product, COL_ITEM_NUM + 3 * tier));
			int effect = Tables.Int(item, ItemGrant.COL_EFFECT_CATEGORY);
			bool cards = effect == EFFECT_CARD_BOX || effect == EFFECT_CARDKIND_BOX;
			List<string[]> drawn = cards ? DrawCards(c, effect, Tables.Int(item, ItemGrant.COL_EFFECT_VALUE), count) : null;
			if (cards && !HasRoom(c, a, drawn))
			{
				SendResult(c, a, BUY_INVENTORY_FULL);
				return;
			}

			switch (moneyType)
			{
			case MONEY_POINT:
			case MONEY_MILEAGE:
				int price = Tables.Int(product, COL_PRICE_GOLD + 2 * tier);
				if ((moneyType == MONEY_POINT ? a.Point : a.Mileage) < price)
				{
					SendResult(c, a, BUY_NO_POINT);
					return;
				}
				if (moneyType == MONEY_POINT)
					a.Point -= price;
				else
					a.Mileage -= price;
				break;
			case MONEY_CASH:
				int cash = Tables.Int(product, COL_PRICE_CASH + 3 * tier);
				if (a.Cash < cash)
				{
					SendResult(c, a, BUY_NO_CASH);
					return;
				}
				a.Cash -= cash;
				a.Mileage += Tables.Int(product, COL_MILEAGE + 3 * tier);
				break;
			default:
				SendResult(c, a, BUY_UNKNOWN);
				return;
			}

			int bonusType = Tables.Int(product, COL_BONUS_TYPE + 4 * tier);
			int bonusItem = Tables.Int(product, COL_BONUS_TYPE + 4 * tier + 1);
			int bonusCount = Tables.Int(product, COL_BONUS_TYPE + 4 * tier + 2);
			if (bonusType == BONUS_GOLD)
				a.Point += bonusCount;
			else if (bonusType == BONUS_STAR)
				a.Cash += bonusCount;
			else if (bonusType == BONUS_ITEM && bonusItem > 0)
				MailHandlers.Send(c, a, MailHandlers.TYPE_SYSTEM, bonusItem, bonusCount);

			SendResult(c, a, 0);
			if (cards)
				SendCards(c, a, drawn, PROTOCAL_TYPE.E_SHOP_BUY_CARD, new Packet());
			else
				SendItems(c, a, Tables.Int(product, COL_ITEM), count);
		}

		static void SendResult(Connection c, Account a, byte result)
		{
			Packet p = new Packet().Byte(result);
			if (result <= BUY_NO_CASH)
				p.Int32(a.Point).Int32(a.Cash).Int32(a.Mileage);
			c.Send(PROTOCAL_TYPE.A_SHOP_BUY, p);
		}

		static List<string[]> DrawCards(Connection c, int effect, int value, int count)
		{
			List<string[]> pool = c.Tables.Rows("BPlayerCardTBL").FindAll(row =>
				value <= 0 || Tables.Int(row, effect == EFFECT_CARDKIND_BOX ? COL_CARD_KIND : COL_CARD_GRADE) == value);
			if (pool.Count == 0)
				pool = c.Tables.Rows("BPlayerCardTBL");
			List<string[]> drawn = new List<string[]>();
			for (int i = 0; i < count && pool.Count > 0; ++i)
				drawn.Add(pool[c.Accounts.Random.Next(pool.Count)]);
			return drawn;
		}

		static bool HasRoom(Connection c, Account a, List<string[]> drawn)
		{
			int pitchers = drawn.FindAll(x => TeamHandlers.IsPitcherCard(c, Tables.Int(x, 0))).Count;
			int batters = drawn.Count - pitchers;
			return a.Cards.FindAll(x => x.Type == Card.INVEN_PITCHER).Count + pitchers <= a.PitcherInven
				&& a.Cards.FindAll(x => x.Type == Card.INVEN_BATTER).Count + batters <= a.BatterInven;
		}

		// E_SHOP_BUY_CARD (and A_RANDOMBOX_CARD after its box): the new cards, into the batter or pitcher inventory.
		static void SendCards(Connection c, Account a, List<string[]> drawn, PROTOCAL_TYPE type, Packet p)
		{
			p.Byte(drawn.Count);
			foreach (string[] row in drawn)
			{
				Card card = TeamHandlers.AddInventoryCard(c, a, Tables.Int(row, 0));	// HasRoom made room for all
				p.Byte(card.Type).Int32(card.UID).Int32(card.CardId).Byte(card.Condition).Byte(card.AccrueEnchant).Byte(card.Stamina);
			}
			c.Send(type, p);
		}

		// E_SHOP_BUY_ITEM: stacks that grew, then new items (days left, count).
		static void SendItems(Connection c, Account a, int itemId, int count)
		{
			bool held = a.Items.Exists(x => x.ItemId == itemId);
			Item item = ItemGrant.Give(c, a, itemId, count);
			Packet p = new Packet();
			if (item == null)
				p.Byte(0).Byte(0);
			else if (held && item.Count > count)
				p.Byte(1).Int32(item.UID).UInt16(count).Byte(0);
			else
				p.Byte(0).Byte(1).Int32(item.UID).Int32(item.ItemId).Double(item.DaysLeft).UInt16(item.Count);
			c.Send(PROTOCAL_TYPE.E_SHOP_BUY_ITEM, p);
		}

		// Inventory extensions are used here: the slots grow by the item's effect value.
		static void UseItem(Connection c, Request r)
		{
			int invenUID = r.Int32();
			Account a = c.Account;
			Item item = a.FindItem(invenUID);
			string[] row = item == null ? null : c.Tables.Row("BItemTBL", item.ItemId);
			int effect = Tables.Int(row, ItemGrant.COL_EFFECT_CATEGORY);
			int value = Tables.Int(row, ItemGrant.COL_EFFECT_VALUE);
			if (item == null || (effect != EFFECT_PITCHER_INVEN && effect != EFFECT_BATTER_INVEN))
			{
				c.Send(PROTOCAL_TYPE.A_TEAMITEM_USEITEM, new Packet().Int32(invenUID).Byte(2).Byte(effect).Byte(value));
				return;
			}
			// The slots stop at GameCommonTBL's most (the client's inventory arrays are that long): 1.
			int held = effect == EFFECT_PITCHER_INVEN ? a.PitcherInven : a.BatterInven;
			int most = (int)c.Tables.GameCommon(effect == EFFECT_PITCHER_INVEN ? GC_INVEN_PITCHER_MAX : GC_INVEN_BATTER_MAX);
			value = Math.Min(value, (most > 0 ? most : 255) - held);
			if (value <= 0)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMITEM_USEITEM, new Packet().Int32(invenUID).Byte(1).Byte(effect).Byte(0));
				return;
			}
			ItemGrant.Use(a, item, 1);
			if (effect == EFFECT_PITCHER_INVEN)
				a.PitcherInven = (byte)(held + value);
			else
				a.BatterInven = (byte)(held + value);
			c.Send(PROTOCAL_TYPE.A_TEAMITEM_USEITEM, new Packet().Int32(invenUID).Byte(0).Byte(effect).Byte(value));
		}

		/// <summary>
		/// Opens an item box: one item drawn by the weights of its BRuleItemGetTBL row. For an item
		/// that does not stack the count is days. A card pack gives one card, drawn as the shop's
		/// card buy draws, answered by A_RANDOMBOX_CARD; with no room for it, A_RANDOMBOX_ITEM's 2.
		/// </summary>
		static void OpenBox(Connection c, Request r)
		{
			byte category = r.Byte();
			int invenUID = r.Int32();
			Account a = c.Account;
			Item box = a.FindItem(invenUID);
			string[] row = box == null ? null : c.Tables.Row("BItemTBL", box.ItemId);
			int effect = Tables.Int(row, ItemGrant.COL_EFFECT_CATEGORY);
			if (effect == EFFECT_CARD_BOX || effect == EFFECT_CARDKIND_BOX)
			{
				List<string[]> drawn = DrawCards(c, effect, Tables.Int(row, ItemGrant.COL_EFFECT_VALUE), 1);
				if (!HasRoom(c, a, drawn))
				{
					c.Send(PROTOCAL_TYPE.A_RANDOMBOX_ITEM, new Packet().Byte(category).Int32(invenUID).Byte(BOX_INVENTORY_FULL));
					return;
				}
				ItemGrant.Use(a, box, 1);
				SendCards(c, a, drawn, PROTOCAL_TYPE.A_RANDOMBOX_CARD, new Packet().Byte(category).Int32(invenUID));
				return;
			}
			string[] rule = effect == EFFECT_ITEM_BOX
				? c.Tables.Row("BRuleItemGetTBL", Tables.Int(row, ItemGrant.COL_EFFECT_VALUE)) : null;
			if (rule == null)
			{
				c.Send(PROTOCAL_TYPE.A_RANDOMBOX_ITEM, new Packet().Byte(category).Int32(invenUID).Byte(1));
				return;
			}

			int roll = c.Accounts.Random.Next(BOX_WEIGHT_TOTAL);
			int itemId = 0, count = 0, sum = 0;
			for (int i = 0; i < BOX_ENTRIES; ++i)
			{
				sum += Tables.Int(rule, 4 + i * 3);
				if (roll < sum)
				{
					itemId = Tables.Int(rule, 2 + i * 3);
					count = Tables.Int(rule, 3 + i * 3);
					break;
				}
			}
			if (itemId <= 0)
			{
				c.Send(PROTOCAL_TYPE.A_RANDOMBOX_ITEM, new Packet().Byte(category).Int32(invenUID).Byte(1));
				return;
			}

			ItemGrant.Use(a, box, 1);
			bool stacked = Tables.Int(c.Tables.Row("BItemTBL", itemId), ItemGrant.COL_STACKED) == 1;
			bool held = stacked && a.Items.Exists(x => x.ItemId == itemId);
			Item item = ItemGrant.Give(c, a, itemId, stacked ? count : 1);
			if (item != null && !stacked)
				item.Expire = DateTime.Now.AddDays(count);
			c.Send(PROTOCAL_TYPE.A_RANDOMBOX_ITEM, new Packet().Byte(category).Int32(invenUID).Byte(0).Byte(1)
				.Byte(held ? 0 : 1).Int32(item == null ? 0 : item.UID).Int32(itemId).Int32(count).Byte(stacked ? 1 : 0));
		}
	}
}

// Stands in for the game's TCP server (not part of the project): the mailbox.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// The mailbox (MailBoxSceneManager): rewards arrive as mails, claimed one by one or up to ten
	/// at a time into the purse or the inventory.
	/// </summary>
	internal static class MailHandlers
	{
		// E_MAIL_TYPE
		public const byte TYPE_MISSION_REWARD = 0;
		public const byte TYPE_ACHIEVEMENT_REWARD = 1;
		public const byte TYPE_LEAGUE_REWARD = 2;
		public const byte TYPE_REG_REWARD = 3;
		public const byte TYPE_SYSTEM = 5;
		public const byte TYPE_DAY_REWARD = 21;

		const int KEEP_DAYS = 30;

		// BItemTBL property E_TIMELIMIT: the count is days
		const int PROPERTY_TIMELIMIT = 2;
		const int COL_PROPERTY = 3;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_MAIL_LIST, List);
			h.On(PROTOCAL_TYPE.R_MAIL_RECV, Recv);
			h.On(PROTOCAL_TYPE.R_MAIL_DELETE, Delete);
			h.On(PROTOCAL_TYPE.R_MAIL_RECV_ALL, RecvAll);
		}

		public static void Send(Connection c, Account a, byte type, int itemId, int count)
		{
			Mail m = new Mail();
			m.UID = c.Accounts.NewUID();
			m.Type = type;
			m.ItemId = itemId;
			m.Count = count;
			m.Expire = DateTime.Now.AddDays(KEEP_DAYS);
			a.Mails.Add(m);
		}

		// The sign-up rewards a new account finds in its mailbox (BItemTBL item, count): gold, stars,
		// condition-up and stamina items.
		static readonly int[,] s_Welcome = { { 43000015, 1000 }, { 43000016, 10 }, { 43000001, 3 }, { 43000002, 2 } };

		public static void Welcome(Connection c, Account a)
		{
			for (int i = 0; i < s_Welcome.GetLength(0); ++i)
				Send(c, a, TYPE_REG_REWARD, s_Welcome[i, 0], s_Welcome[i, 1]);
		}

		static List<Mail> Current(Account a)
		{
			a.Mails.RemoveAll(m => m.Expire < DateTime.Now);
			return a.Mails;
		}

		public static int Count(Account a)
		{
			return Current(a).Count;
		}

		// Page (1-based) of perPage mails: page, total, then each mail.
		static void List(Connection c, Request r)
		{
			int page = Math.Max(1, (int)r.Byte());
			int perPage = r.Byte();
			List<Mail> mails = Current(c.Account);
			List<Mail> shown = mails.GetRange(Math.Min(mails.Count, (page - 1) * perPage), Math.Max(0, Math.Min(perPage, mails.Count - (page - 1) * perPage)));
			Packet p = new Packet().Byte(page).Int32(mails.Count).Byte(shown.Count);
			foreach (Mail m in shown)
			{
				p.Int32(m.UID).Byte(0).Byte(m.Type).String(string.Empty).Int32(m.ItemId).Int32(m.Count)
					.UInt16((int)Math.Max(0, Math.Min(ushort.MaxValue, (m.Expire - DateTime.Now).TotalHours)));
			}
			c.Send(PROTOCAL_TYPE.A_MAIL_LIST, p);
		}

		/// <summary>
		/// Claims a mail and writes what MailBoxSceneManager reads for it: item code, category, item
		/// type (1: a count, else days), slot flag (1: added to the stack slotIndex by "remain
		/// hours"), remaining hours, new-item flag, amount, slot index, new item uid.
		/// </summary>
		static void Claim(Connection c, Account a, Mail m, Packet p, bool withMailUID)
		{
			int category = ItemGrant.Category(c, m.ItemId);
			int money = 0;
			byte itemType = 1, slotFlag = 0, isNew = 0;
			int remain = 0, slotIndex = 0, newUID = 0, amount = m.Count;
			if (category == ItemGrant.CATEGORY_POINT || category == ItemGrant.CATEGORY_CASH)
			{
				ItemGrant.Give(c, a, m.ItemId, m.Count);
				money = m.Count;
			}
			else
			{
				bool timeLimit = Tables.Int(c.Tables.Row("BItemTBL", m.ItemId), COL_PROPERTY) == PROPERTY_TIMELIMIT;
				Item held = timeLimit ? null : a.Items.Find(i => i.ItemId == m.ItemId);
				Item item = ItemGrant.Give(c, a, m.ItemId, timeLimit ? 1 : m.Count);
				if (timeLimit)
				{
					item.Expire = DateTime.Now.AddDays(m.Count);
					itemType = 0;
				}
				if (held != null && held == item)
				{
					slotFlag = 1;
					slotIndex = item.UID;
					remain = m.Count;
				}
				else
				{
					isNew = 1;
					newUID = item.UID;
				}
			}
			a.Mails.Remove(m);

			if (withMailUID)
				p.Int32(m.UID);
			p.Int32(m.ItemId);
			if (!withMailUID)
				p.Int32(money);
			p.Byte(category).Byte(itemType).Byte(slotFlag).UInt16(remain).Byte(isNew).Int32(amount).Int32(slotIndex).Int32(newUID);
		}

		static void Recv(Connection c, Request r)
		{
			int mailUID = r.Int32();
			r.Int32();	// item code
			r.Int32();	// count
			Account a = c.Account;
			Mail m = Current(a).Find(x => x.UID == mailUID);
			Packet p = new Packet();
			if (m == null)
			{
				c.Send(PROTOCAL_TYPE.A_MAIL_RECV, p.Byte(1).Int32(mailUID).Int32(0).Byte(0).Byte(0).Byte(0).UInt16(0).Byte(0).Int32(0).Int32(0).Int32(0));
				return;
			}
			p.Byte(0);
			Claim(c, a, m, p, true);
			c.Send(PROTOCAL_TYPE.A_MAIL_RECV, p);
		}

		static void Delete(Connection c, Request r)
		{
			int mailUID = r.Int32();
			int removed = c.Account.Mails.RemoveAll(m => m.UID == mailUID);
			c.Send(PROTOCAL_TYPE.A_MAIL_DELETE, removed > 0 ? new Packet().Byte(0).Int32(mailUID) : new Packet().Byte(1));
		}

		static void RecvAll(Connection c, Request r)
		{
			Account a = c.Account;
			int n = r.Byte();
			List<Mail> claim = new List<Mail>();
			for (int i = 0; i < n; ++i)
			{
				int mailUID = (int)r.UInt32();
				r.UInt32();	// item code
				r.Int32();	// count
				Mail m = Current(a).Find(x => x.UID == mailUID);
				if (m != null)
					claim.Add(m);
			}
			Packet uids = new Packet().Byte(0).Byte(claim.Count);
			Packet items = new Packet().Byte(claim.Count);
			foreach (Mail m in claim)
			{
				uids.Int32(m.UID);
				Claim(c, a, m, items, false);
			}
			c.Send(PROTOCAL_TYPE.A_MAIL_RECV_ALL, uids.Bytes(items.ToArray()));
		}
	}
}

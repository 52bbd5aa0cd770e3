// Stands in for the game's TCP server (not part of the project): purchases.
using System;

namespace GameServer
{
	/// <summary>
	/// Purchases (GlobalUIManager) over BCommonChargeTBL. A charge of type 1 buys points with cash
	/// at once (E_CHARGE_RESULT). A charge of type 0 is a store purchase: the start hands out a
	/// transaction id, and the end answers unpaid (the store's purchase is not verified here)
	/// unless Server.PurchasesPaid is set, in which case the cash is credited (E_PAY_RESULT).
	/// An offerwall reward the client reports (N_CPI_REWARD) is, like a store purchase, not
	/// verified here: no cash follows (no E_CPI_REWARD).
	/// </summary>
	internal static class PayHandlers
	{
		// BCommonChargeTBL: uid, name, type, star cost, star, star bonus, gold cost, gold, gold bonus, market, prize, PID, product name
		const int COL_TYPE = 2;
		const int COL_STAR_COST = 3;
		const int COL_STAR = 4;
		const int COL_STAR_BONUS = 5;
		const int COL_GOLD_COST = 6;
		const int COL_GOLD = 7;
		const int COL_GOLD_BONUS = 8;
		const int COL_PID = 11;

		const int TYPE_STORE = 0;
		const int TYPE_GOLD = 1;

		const byte START_FAILED = 1;
		const byte END_UNPAID = 1;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_PAY_START, PayStart);
			h.On(PROTOCAL_TYPE.R_GOOGLE_START, GoogleStart);
			h.On(PROTOCAL_TYPE.R_PAY_END, PayEnd);
			h.On(PROTOCAL_TYPE.R_GOOGLE_END, GoogleEnd);
			h.On(PROTOCAL_TYPE.R_APPSTORE_END, AppStoreEnd);
		}

		static void PayStart(Connection c, Request r)
		{
			Start(c, PROTOCAL_TYPE.A_PAY_START, r.Int32());
		}

		static void GoogleStart(Connection c, Request r)
		{
			Start(c, PROTOCAL_TYPE.A_GOOGLE_START, r.Int32());
		}

		static void Start(Connection c, PROTOCAL_TYPE answer, int uid)
		{
			Account a = c.Account;
			string[] charge = c.Tables.Row("BCommonChargeTBL", uid);
			if (charge == null || (Tables.Int(charge, COL_TYPE) == TYPE_GOLD && a.Cash < Tables.Int(charge, COL_GOLD_COST)))
			{
				c.Send(answer, new Packet().Int32(uid).Byte(START_FAILED).String(string.Empty));
				return;
			}
			string tid = Guid.NewGuid().ToString("N");
			a.PendingCharge = uid;
			a.PendingTID = tid;
			c.Send(answer, new Packet().Int32(uid).Byte(0).String(tid));

			if (Tables.Int(charge, COL_TYPE) == TYPE_GOLD)
			{
				int cash = Tables.Int(charge, COL_GOLD_COST);
				int point = Tables.Int(charge, COL_GOLD) + Tables.Int(charge, COL_GOLD_BONUS);
				a.Cash -= cash;
				a.Point += point;
				a.PendingCharge = 0;
				c.Send(PROTOCAL_TYPE.E_CHARGE_RESULT, new Packet().Int32(cash).Int32(point));
			}
		}

		/// <summary>
		/// The store's purchase of the pending charge, paid only when the test has said so; then its
		/// stars (with bonus) are credited and E_PAY_RESULT follows the answer.
		/// </summary>
		static bool Settle(Connection c, int uid, bool storeSaysPaid)
		{
			Account a = c.Account;
			string[] charge = c.Tables.Row("BCommonChargeTBL", uid);
			if (!storeSaysPaid || !c.Server.PurchasesPaid || charge == null || Tables.Int(charge, COL_TYPE) != TYPE_STORE)
				return false;
			a.PendingCharge = 0;
			a.PendingTID = null;
			int stars = Tables.Int(charge, COL_STAR) + Tables.Int(charge, COL_STAR_BONUS);
			a.Cash += stars;
			a.FirstPurchase = 1;
			return true;
		}

		static void SendPayResult(Connection c, int uid)
		{
			string[] charge = c.Tables.Row("BCommonChargeTBL", uid);
			int stars = Tables.Int(charge, COL_STAR) + Tables.Int(charge, COL_STAR_BONUS);
			double price;
			double.TryParse(charge == null ? "0" : charge[COL_STAR_COST], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out price);
			c.Send(PROTOCAL_TYPE.E_PAY_RESULT, new Packet().Byte(0).Int32(stars).Int32((int)Math.Round(price))
				.String(charge == null || charge.Length <= COL_PID ? string.Empty : charge[COL_PID]));
		}

		static void PayEnd(Connection c, Request r)
		{
			byte result = r.Byte();
			r.Int32();	// payload
			int uid = c.Account.PendingCharge;
			bool paid = Settle(c, uid, result == 0);
			c.Send(PROTOCAL_TYPE.A_PAY_END, new Packet().Byte(paid ? 0 : END_UNPAID).Byte(0));
			if (paid)
				SendPayResult(c, uid);
		}

		static void GoogleEnd(Connection c, Request r)
		{
			r.String();	// product id
			string tid = r.String();
			for (int i = 0; i < 8; ++i)
				r.String();	// signature, receipt, order id, phone, udid, uuid, model, version
			Account a = c.Account;
			int uid = a.PendingCharge;
			bool paid = tid == a.PendingTID && Settle(c, uid, true);
			c.Send(PROTOCAL_TYPE.A_GOOGLE_END, new Packet().Byte(paid ? 0 : END_UNPAID));
			if (paid)
				SendPayResult(c, uid);
		}

		static void AppStoreEnd(Connection c, Request r)
		{
			byte result = r.Byte();
			int uid = r.Int32();
			r.StringA();	// receipt
			bool paid = Settle(c, uid, result == 0);
			c.Send(PROTOCAL_TYPE.A_APPSTORE_END, new Packet().Byte(paid ? 0 : END_UNPAID).Byte(0));
			if (paid)
				SendPayResult(c, uid);
		}
	}
}

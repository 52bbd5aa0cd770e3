// Stands in for the game's TCP server (not part of the project): the match-day mode.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// Match day (MatchDaySceneManager, MatchDayResultSceneManager, HDLSceneManager): today's
	/// opponent from BMatchDay_ScheduleTBL, the player's record, the ranking of all teams by
	/// match-day points, another team's line-up, and the paid start and entrance.
	/// </summary>
	internal static class MatchDayHandlers
	{
		// BMatchDay_ScheduleTBL: month (0-11), day, user team, ai team, away, DH
		const int COL_MONTH = 0;
		const int COL_DAY = 1;
		const int COL_USER_TEAM = 2;
		const int COL_AI_TEAM = 3;
		const int COL_AWAY = 4;

		const int RANKING_PAGE = 10;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_MATCHDAY_MYINFO, MyInfo);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_RANKINGLIST, RankingList);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_ENEMY_LINEUP, (c, r) => SendLineup(c, PROTOCAL_TYPE.A_MATCHDAY_ENEMY_LINEUP, r.Int32()));
			h.On(PROTOCAL_TYPE.R_MATCHDAY_GAME_START, GameStart);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_GAME_END, GameEnd);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_ENTRANCE, Entrance);
		}

		static string[] TodaysRow(Connection c, Account a)
		{
			DateTime today = DateTime.Today;
			string[] any = null;
			foreach (string[] row in c.Tables.Rows("BMatchDay_ScheduleTBL"))
			{
				if (Tables.Int(row, COL_MONTH) != today.Month - 1 || Tables.Int(row, COL_DAY) != today.Day)
					continue;
				if (Tables.Int(row, COL_USER_TEAM) == a.TeamUID)
					return row;
				if (any == null)
					any = row;
			}
			return any;
		}

		/// <summary>Today's opponent for the player's team (0 if the schedule has no game today).</summary>
		public static byte TodaysOpponent(Connection c, Account a)
		{
			return (byte)Tables.Int(TodaysRow(c, a), COL_AI_TEAM);
		}

		static List<Account> Ranking(Connection c)
		{
			List<Account> teams = new List<Account>();
			foreach (Account a in c.Accounts.All)
			{
				if (a.HasTeam)
					teams.Add(a);
			}
			teams.Sort((x, y) => y.MatchDay.Point != x.MatchDay.Point ? y.MatchDay.Point.CompareTo(x.MatchDay.Point) : x.GameIndex.CompareTo(y.GameIndex));
			return teams;
		}

		static void MyInfo(Connection c, Request r)
		{
			Account a = c.Account;
			MatchDay m = a.MatchDay;
			DateTime now = DateTime.Now;
			Packet p = new Packet()
				.Int16(Ranking(c).IndexOf(a) + 1).Byte(m.Wins).Byte(m.Draws).Byte(m.Losses).Byte(m.Rematches)
				.Byte(Tables.Int(TodaysRow(c, a), COL_AWAY)).Byte(0).Int16(m.Point)
				.Int32((int)(now.Date.AddDays(1) - now).TotalSeconds)
				.Int32(int.Parse(now.ToString("yyyyMMdd"))).Int32(a.TeamRating).Byte(m.AwayCount);
			foreach (short s in m.AwayRecord)
				p.Int16(s);
			foreach (short s in m.HomeRecord)
				p.Int16(s);
			p.Int32(0).Int32(0).Int32(0).Int32(0).Int32(0).Int32(0);	// no reward waiting, reserved
			c.Send(PROTOCAL_TYPE.A_MATCHDAY_MYINFO, p);
		}

		static void RankingList(Connection c, Request r)
		{
			int page = Math.Max(1, r.Int32());
			List<Account> teams = Ranking(c);
			int first = (page - 1) * RANKING_PAGE;
			int count = Math.Max(0, Math.Min(RANKING_PAGE, teams.Count - first));
			Packet p = new Packet().Int16(page).Byte(count);
			for (int i = first; i < first + count; ++i)
			{
				Account t = teams[i];
				p.Int32(i + 1).Int32(t.GameIndex).Byte(t.TeamUID).Byte(TodaysOpponent(c, t)).Int16(t.TeamRating)
					.Int32(t.MatchDay.Point).String(t.TeamName);
			}
			c.Send(PROTOCAL_TYPE.A_MATCHDAY_RANKINGLIST, p);
		}

		/// <summary>
		/// The equipped cards of another team (type, card id, slot, position, accrued enchant,
		/// enchant, batting order without DH, abilities), then its team rating.
		/// </summary>
		public static void SendLineup(Connection c, PROTOCAL_TYPE answer, int gameIndex)
		{
			Account t = c.Accounts.ByGameIndex(gameIndex);
			List<Card> cards = t == null ? new List<Card>() : t.Cards.FindAll(x => x.IsEquipped);
			Packet p = new Packet().Byte(cards.Count);
			foreach (Card card in cards)
			{
				p.Byte(card.Type).Int32(card.CardId).Byte(card.Slot).Byte(card.Position).Byte(card.AccrueEnchant)
					.Byte(card.Enchant).Byte(card.Slot2).Byte(card.Abilities.Count);
				foreach (byte[] ab in card.Abilities)
					p.Byte(ab[0]).Byte(ab[1]);
			}
			p.Int32(t == null ? 0 : t.TeamRating);
			c.Send(answer, p);
		}

		// The day's game: its cost in points and cash. 1: not enough points, 2: not enough cash.
		static void GameStart(Connection c, Request r)
		{
			byte option = r.Byte();
			int costPoint = r.Int32();
			int costCash = r.Int32();
			Account a = c.Account;
			if (costPoint < 0 || a.Point < costPoint)
			{
				c.Send(PROTOCAL_TYPE.A_MATCHDAY_GAME_START, new Packet().Byte(1));
				return;
			}
			if (costCash < 0 || a.Cash < costCash)
			{
				c.Send(PROTOCAL_TYPE.A_MATCHDAY_GAME_START, new Packet().Byte(2));
				return;
			}
			a.Point -= costPoint;
			a.Cash -= costCash;
			if (option != 0)
				++a.MatchDay.Rematches;
			c.Send(PROTOCAL_TYPE.A_MATCHDAY_GAME_START, new Packet().Byte(0).Int32(a.Point).Int32(a.Cash));
		}

		// The game's result: its match-day points (positive a win, zero a draw) and the per-team record.
		static void GameEnd(Connection c, Request r)
		{
			MatchDay m = c.Account.MatchDay;
			int addPoint = r.Int32();
			m.EnemyRate = r.Byte();
			for (int i = 0; i < m.AwayRecord.Length; ++i)
				m.AwayRecord[i] = r.Int16();
			for (int i = 0; i < m.HomeRecord.Length; ++i)
				m.HomeRecord[i] = r.Int16();
			m.Point = Math.Max(0, m.Point + addPoint);
			++m.Played;
			if (addPoint > 0)
				++m.Wins;
			else if (addPoint == 0)
				++m.Draws;
			else
				++m.Losses;
			c.Send(PROTOCAL_TYPE.A_MATCHDAY_GAME_END, new Packet().Byte(0));
		}

		// Taking over the match-day game by hand; the answer carries the points spent.
		static void Entrance(Connection c, Request r)
		{
			int cost = r.Int32();
			Account a = c.Account;
			if (cost < 0 || a.Point < cost)
			{
				c.Send(PROTOCAL_TYPE.A_MATCHDAY_ENTRANCE, new Packet().Byte(1));
				return;
			}
			a.Point -= cost;
			c.Send(PROTOCAL_TYPE.A_MATCHDAY_ENTRANCE, new Packet().Byte(0).Int32(cost));
		}
	}
}

// Stands in for the game's TCP server (not part of the project): the match-day mode.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// Match day (MatchDaySceneManager, MatchDayResultSceneManager, HDLSceneManager): today's
	/// opponent, the player's record of the day, the ranking of all teams by today's match-day
	/// points, another team's line-up, and the paid start and entrance. When a day is over, each team
	/// that played it gets the reward of its rank that day (BMatchDay_RewardTBL) by mail, and its
	/// lobby shows it once.
	/// </summary>
	internal static class MatchDayHandlers
	{
		// BMatchDay_ScheduleTBL: month (0-11), day, user team, ai team, away, DH
		const int COL_MONTH = 0;
		const int COL_DAY = 1;
		const int COL_USER_TEAM = 2;
		const int COL_AI_TEAM = 3;
		const int COL_AWAY = 4;

		// BMatchDay_RewardTBL: id, first rank, last rank, then three (item, count) pairs
		const int COL_REWARD_MIN = 1;
		const int COL_REWARD_MAX = 2;
		const int COL_REWARD_ITEM = 3;
		const int REWARD_ITEMS = 3;

		const byte MAIL_MATCHDAY_REWARD = 23;	// E_MAIL_TYPE.eMT_MATCHDAY_REWARD

		const int RANKING_PAGE = 10;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_MATCHDAY_MYINFO, MyInfo);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_RANKINGLIST, RankingList);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_ENEMY_LINEUP, EnemyLineup);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_GAME_START, GameStart);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_GAME_END, GameEnd);
			h.On(PROTOCAL_TYPE.R_MATCHDAY_ENTRANCE, Entrance);
		}

		// Today's game of the player's team: (opponent, 1 when the player is away). From
		// BMatchDay_ScheduleTBL when it lists one, else the day turns through BMatchDay_TeamTBL.
		static int[] TodaysGame(Connection c, Account a)
		{
			DateTime today = c.Server.Now.Date;
			foreach (string[] row in c.Tables.Rows("BMatchDay_ScheduleTBL"))
			{
				if (Tables.Int(row, COL_MONTH) == today.Month - 1 && Tables.Int(row, COL_DAY) == today.Day
					&& Tables.Int(row, COL_USER_TEAM) == a.TeamUID)
					return new int[] { Tables.Int(row, COL_AI_TEAM), Tables.Int(row, COL_AWAY) };
			}
			List<int> teams = new List<int>();
			foreach (string[] row in c.Tables.Rows("BMatchDay_TeamTBL"))
			{
				if (Tables.Int(row, 0) != a.TeamUID)
					teams.Add(Tables.Int(row, 0));
			}
			if (teams.Count == 0)
				return new int[] { 0, 0 };
			return new int[] { teams[(today.DayOfYear + a.TeamUID) % teams.Count], today.DayOfYear % 2 };
		}

		/// <summary>Today's opponent for the player's team (0 if there is none).</summary>
		public static byte TodaysOpponent(Connection c, Account a)
		{
			return (byte)TodaysGame(c, a)[0];
		}

		static int ByPoints(Account x, Account y)
		{
			return y.MatchDay.Point != x.MatchDay.Point ? y.MatchDay.Point.CompareTo(x.MatchDay.Point) : x.GameIndex.CompareTo(y.GameIndex);
		}

		// The reward row whose ranks hold rank, else null.
		static string[] RewardRow(Connection c, int rank)
		{
			foreach (string[] row in c.Tables.Rows("BMatchDay_RewardTBL"))
			{
				if (rank >= Tables.Int(row, COL_REWARD_MIN) && rank <= Tables.Int(row, COL_REWARD_MAX))
					return row;
			}
			return null;
		}

		/// <summary>
		/// Ends the days past: the teams of each such day are ranked by that day's points, each that
		/// played gets the reward of its rank by mail (kept to show until its lobby next asks), and all
		/// start today.
		/// </summary>
		static void EndDays(Connection c, DateTime today)
		{
			List<Account> ended = new List<Account>();
			foreach (Account t in c.Accounts.All)
			{
				if (t.HasTeam && t.MatchDay.Date != today)
					ended.Add(t);
			}
			while (ended.Count > 0)
			{
				DateTime day = ended[0].MatchDay.Date;
				List<Account> teams = ended.FindAll(t => t.MatchDay.Date == day);
				teams.Sort(ByPoints);
				for (int i = 0; i < teams.Count; ++i)
				{
					MatchDay m = teams[i].MatchDay;
					string[] row = RewardRow(c, i + 1);
					if (m.Played > 0 && row != null)
					{
						m.Reward = new int[REWARD_ITEMS * 2];
						for (int k = 0; k < m.Reward.Length; ++k)
							m.Reward[k] = Tables.Int(row, COL_REWARD_ITEM + k);
						for (int k = 0; k < m.Reward.Length; k += 2)
						{
							if (m.Reward[k] > 0 && m.Reward[k + 1] > 0)
								MailHandlers.Send(c, teams[i], MAIL_MATCHDAY_REWARD, m.Reward[k], m.Reward[k + 1]);
						}
					}
					m.Today(today);
				}
				ended.RemoveAll(t => t.MatchDay.Date == today);
			}
		}

		// Every match-day request first: the days past end.
		static MatchDay Today(Connection c, Account a)
		{
			EndDays(c, c.Server.Now.Date);
			return a.MatchDay;
		}

		static List<Account> Ranking(Connection c)
		{
			EndDays(c, c.Server.Now.Date);
			List<Account> teams = new List<Account>();
			foreach (Account a in c.Accounts.All)
			{
				if (a.HasTeam)
					teams.Add(a);
			}
			teams.Sort(ByPoints);
			return teams;
		}

		// As MatchDayManager.SetMatchDayTeam takes it: year, month, day, type, opponent, home (1: the
		// player is at home), updated, games played today, seconds left today, rank, today's points,
		// the AI team's rating in the recorded game, both teams' record, then the rank reward of a day
		// past (two items and counts, sent once; MatchDayRewardPopUp shows the first) and two reserved.
		static void MyInfo(Connection c, Request r)
		{
			Account a = c.Account;
			MatchDay m = Today(c, a);
			int[] game = TodaysGame(c, a);
			DateTime now = c.Server.Now;
			Packet p = new Packet()
				.Int16(now.Year).Byte(now.Month).Byte(now.Day).Byte(0).Byte(game[0]).Byte(game[1] == 1 ? 0 : 1).Byte(0)
				.Int16(m.Played).Int32((int)(now.Date.AddDays(1) - now).TotalSeconds)
				.Int32(Ranking(c).IndexOf(a) + 1).Int32(m.Point).Byte(m.EnemyRate);
			foreach (short s in m.MyRecord)
				p.Int16(s);
			foreach (short s in m.EnemyRecord)
				p.Int16(s);
			int[] reward = m.Reward ?? new int[4];
			m.Reward = null;
			p.Int32(reward[0]).Int32(reward[1]).Int32(reward[2]).Int32(reward[3]).Int32(0).Int32(0);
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
		static void EnemyLineup(Connection c, Request r)
		{
			Account t = c.Accounts.ByGameIndex(r.Int32());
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
			c.Send(PROTOCAL_TYPE.A_MATCHDAY_ENEMY_LINEUP, p);
		}

		// The day's game (option: the rematch's team buffs): its cost in points and cash.
		// 1: not enough points, 2: not enough cash.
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
			++Today(c, a).Played;
			c.Send(PROTOCAL_TYPE.A_MATCHDAY_GAME_START, new Packet().Byte(0).Int32(a.Point).Int32(a.Cash));
		}

		// The game's result: today's best match-day points and the record of that game (the client
		// keeps the best of the day), and the AI team's rating.
		static void GameEnd(Connection c, Request r)
		{
			MatchDay m = Today(c, c.Account);
			m.Point = r.Int32();
			m.EnemyRate = r.Byte();
			for (int i = 0; i < m.MyRecord.Length; ++i)
				m.MyRecord[i] = r.Int16();
			for (int i = 0; i < m.EnemyRecord.Length; ++i)
				m.EnemyRecord[i] = r.Int16();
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

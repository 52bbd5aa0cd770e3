// Stands in for the game's TCP server (not part of the project): the battle mode.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// Battle mode (BattleModeLobby/HDL/BattleModeResult scenes): games against other teams' saved
	/// line-ups, which are the other accounts of this server. A server that holds no other team
	/// makes a few of its own from the team table, as a new account's team, so a search always
	/// finds one. Teams rank by a score that moves by the Elo rule with each result; a season runs
	/// a week (Monday to Monday, as A_GAMEMODE_INFO tells), after which each team that played gets
	/// BBattleModeRewardTBL's rewards of its rank and class and starts again. A game costs a
	/// ticket; the tickets (BBattleModeCommonTBL: how many) come back one each 20 minutes.
	/// </summary>
	internal static class BattleHandlers
	{
		public const int ENTER_POINT = 100;		// points to take over a battle game by hand; each time costs this more
		const int PLAY_GOLD = 10;				// gold for a game played
		const int WIN_GOLD = 30;				// gold for a win (half for a draw)
		const int ELO_K = 32;					// the most score a result moves
		const int STREAK_POINT = 2;				// score for each win of a streak after the first
		const int MAX_STREAK_POINT = 10;
		const int REVENGE_POINT = 5;			// score for winning a revenge
		const int TICKET_SECONDS = 20 * 60;		// as s_LevelManager's ticket reminder reckons: 20 minutes a ticket
		const int OPPONENTS = 4;				// teams the server makes when it has none
		const int NEAREST = 3;					// a random opponent is one of the nearest in score
		const int ROTATION = 5;					// starting pitchers
		const int HISTORY = 20;
		const int PAGE = 20;					// teams a ranking page
		const int AROUND = 5;					// teams above and below in my ranking
		static readonly DateTime SEASON_ONE = new DateTime(2014, 1, 6);	// a Monday

		// BBattleModeRewardTBL (the last 11 rows): league, rank type, rank, min rank, max rank,
		// item, count, gold, gold value, star, star value; rows 0-4 the rank bands, 5-10 the classes.
		const int COL_REWARD_MIN = 3;
		const int COL_REWARD_MAX = 4;
		const int COL_REWARD_ITEM = 5;
		const int COL_REWARD_COUNT = 6;
		const int COL_REWARD_GOLD = 8;
		const int COL_REWARD_STAR = 10;
		const int REWARD_ROWS = 11;
		const int RANK_BANDS = 5;
		const int CLASSES = 6;

		// BTeamTBL: the team's name
		const int COL_TEAM_NAME = 3;

		const byte OK = 0;
		const byte INVALID = 1;
		const byte NO_TICKET = 2;
		const byte END_NO_MATCH = 2;			// past QueryResult's RESULT_SUCCESS and FRIENDLY_BUT_M2H

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_BATTLE_MYINFO, MyInfo);
			h.On(PROTOCAL_TYPE.R_BATTLE_RANKINGLIST, RankingList);
			h.On(PROTOCAL_TYPE.R_BATTLE_MYRANKINGLIST, MyRankingList);
			h.On(PROTOCAL_TYPE.R_BATTLE_HISTORY, History);
			h.On(PROTOCAL_TYPE.R_BATTLE_ENEMYLINEUP, EnemyLineup);
			h.On(PROTOCAL_TYPE.R_BATTLE_RANDOMENEMY, RandomEnemy);
			h.On(PROTOCAL_TYPE.R_BATTLE_ENEMYSEARCH, EnemySearch);
			h.On(PROTOCAL_TYPE.R_BATTLE_START, Start);
			h.On(PROTOCAL_TYPE.R_BATTLE_TICKET_REFILL, TicketRefill);
			h.On(PROTOCAL_TYPE.R_BATTLE_ENTER_GAME, EnterGame);
			h.On(PROTOCAL_TYPE.R_BATTLE_END, End);
		}

		//--------------------------------------------------------------------------------------
		// Teams, ranks, seasons, tickets

		static List<Account> Ranked(Connection c)
		{
			List<Account> teams = new List<Account>();
			foreach (Account t in c.Accounts.All)
			{
				if (t.HasTeam)
					teams.Add(t);
			}
			teams.Sort((x, y) => y.Battle.Score != x.Battle.Score ? y.Battle.Score.CompareTo(x.Battle.Score) : x.GameIndex.CompareTo(y.GameIndex));
			return teams;
		}

		/// <summary>The account's place among all teams by battle score (1 = first, 0 = no team).</summary>
		public static int Rank(Connection c, Account a)
		{
			return Ranked(c).IndexOf(a) + 1;
		}

		static List<string[]> RewardRows(Connection c)
		{
			List<string[]> rows = c.Tables.Rows("BBattleModeRewardTBL");
			return rows.Count < REWARD_ROWS ? new List<string[]>() : rows.GetRange(rows.Count - REWARD_ROWS, REWARD_ROWS);
		}

		// The reward row (first..first+count) whose rank band holds rank, else null.
		static string[] Band(List<string[]> rows, int first, int count, int rank)
		{
			for (int i = first; i < first + count && i < rows.Count; ++i)
			{
				if (rank >= Tables.Int(rows[i], COL_REWARD_MIN) && rank <= Tables.Int(rows[i], COL_REWARD_MAX))
					return rows[i];
			}
			return null;
		}

		/// <summary>The class (1 world .. 6 beginner) of a rank: the class band of the reward table that holds it.</summary>
		static int Class(Connection c, int rank)
		{
			List<string[]> rows = RewardRows(c);
			string[] band = Band(rows, RANK_BANDS, CLASSES, rank);
			return band == null ? CLASSES : rows.IndexOf(band) - RANK_BANDS + 1;
		}

		static DateTime SeasonStart(DateTime now)
		{
			return now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
		}

		static ushort Season(DateTime now)
		{
			return (ushort)((SeasonStart(now) - SEASON_ONE).Days / 7 + 1);
		}

		static int MaxTickets(Connection c)
		{
			List<string[]> rows = c.Tables.Rows("BBattleModeCommonTBL");
			return rows.Count == 0 ? 0 : Tables.Int(rows[rows.Count - 1], 0);
		}

		// Tickets come back one each TICKET_SECONDS while below the most.
		static void Refill(Connection c, Battle b, DateTime now)
		{
			int max = MaxTickets(c);
			if (b.Tickets < 0)
				b.Tickets = max;
			if (b.Tickets >= max)
			{
				b.TicketTime = now;
				return;
			}
			int gained = (int)((now - b.TicketTime).TotalSeconds / TICKET_SECONDS);
			if (gained > 0)
			{
				b.Tickets = Math.Min(max, b.Tickets + gained);
				b.TicketTime = b.Tickets >= max ? now : b.TicketTime.AddSeconds(gained * (double)TICKET_SECONDS);
			}
		}

		// Seconds to the next ticket (0 when full).
		static int TicketSeconds(Connection c, Battle b, DateTime now)
		{
			if (b.Tickets >= MaxTickets(c))
				return 0;
			return Math.Max(1, (int)Math.Ceiling(TICKET_SECONDS - (now - b.TicketTime).TotalSeconds));
		}

		/// <summary>
		/// Makes a few teams of the server's own when no other account has one: teams of BTeamTBL
		/// (other than the player's club), named after their clubs.
		/// </summary>
		static void EnsureOpponents(Connection c, Account me)
		{
			foreach (Account t in c.Accounts.All)
			{
				if (t != me && t.HasTeam)
					return;
			}
			int made = 0;
			foreach (string[] row in c.Tables.Rows("BTeamTBL"))
			{
				int teamId = Tables.Int(row, 0);
				string name = row.Length > COL_TEAM_NAME ? row[COL_TEAM_NAME] : string.Empty;
				if (teamId <= 0 || teamId > byte.MaxValue || teamId == me.TeamUID || name.Length == 0 || c.Accounts.ByTeamName(name) != null)
					continue;
				Account bot = c.Accounts.Create(null, Guid.NewGuid());
				TeamHandlers.CreateTeam(c, bot, (byte)teamId, name);
				if (++made == OPPONENTS)
					break;
			}
		}

		/// <summary>
		/// Ends the seasons past: the teams of each such season are ranked by score, each that
		/// played gets the rewards of its rank band and class (kept until its lobby next asks), and
		/// all start the new season.
		/// </summary>
		static void EndSeasons(Connection c, DateTime now)
		{
			ushort season = Season(now);
			List<Account> ended = Ranked(c).FindAll(t => t.Battle.Season != 0 && t.Battle.Season != season);
			List<string[]> rows = RewardRows(c);
			while (ended.Count > 0)
			{
				ushort old = ended[0].Battle.Season;
				List<Account> teams = ended.FindAll(t => t.Battle.Season == old);
				for (int i = 0; i < teams.Count; ++i)
				{
					Battle b = teams[i].Battle;
					if (b.MatchCount > 0)
					{
						int rank = i + 1;
						string[] byRank = Band(rows, 0, RANK_BANDS, rank);
						string[] byClass = Band(rows, RANK_BANDS, CLASSES, rank);
						b.SeasonReward = new int[] { old, Class(c, rank), b.Score, rank, b.Wins, b.Losses, b.MaxStreak,
							Tables.Int(byRank, COL_REWARD_ITEM), Tables.Int(byRank, COL_REWARD_COUNT), Tables.Int(byRank, COL_REWARD_GOLD), Tables.Int(byRank, COL_REWARD_STAR),
							Tables.Int(byClass, COL_REWARD_ITEM), Tables.Int(byClass, COL_REWARD_COUNT), Tables.Int(byClass, COL_REWARD_GOLD), Tables.Int(byClass, COL_REWARD_STAR) };
					}
					b.Season = season;
					b.Score = Battle.START_SCORE;
					b.Wins = b.Losses = b.Draws = b.MatchCount = 0;
					b.WinPoint = b.StreakPoint = b.RevengePoint = b.RevengeCount = 0;
					b.Streak = b.MaxStreak = 0;
				}
				ended.RemoveAll(t => t.Battle.Season == season);
			}
		}

		// Every battle request first: the opponents, the season, the tickets.
		static Battle Prepare(Connection c, Account a, DateTime now)
		{
			EnsureOpponents(c, a);
			EndSeasons(c, now);
			if (a.Battle.Season == 0)
				a.Battle.Season = Season(now);
			Refill(c, a.Battle, now);
			return a.Battle;
		}

		static int TeamRating(Connection c, Account t)
		{
			if (t.TeamRating > 0)
				return t.TeamRating;
			return TeamHandlers.TeamRating(c, t);
		}

		static int Uniform(Connection c, Account t)
		{
			Item worn = t.Items.Find(x => x.Equip != 0 && ItemGrant.Category(c, x.ItemId) == ItemGrant.CATEGORY_UNIFORM);
			return worn == null ? 0 : worn.ItemId;
		}

		/// <summary>
		/// One opponent as ReadEnemyTeam reads it: game index, team name, team UID, country, wins,
		/// losses, rank, score, team deck, the uniform worn (item id), the equipped cards.
		/// </summary>
		static void WriteEnemy(Connection c, Packet p, Account t)
		{
			Battle b = t.Battle;
			p.Int32(t.GameIndex).String(t.TeamName).Byte(t.TeamUID).Int32(t.Country).Int32(b.Wins).Int32(b.Losses)
				.Int32(Rank(c, t)).Int32(b.Score).Int32(t.TeamDeck).UInt32((uint)Uniform(c, t));
			List<Card> cards = t.Cards.FindAll(x => x.IsEquipped);
			p.Byte(cards.Count);
			foreach (Card card in cards)
				card.Write(p);
		}

		static void WriteRankingRow(Connection c, Packet p, Account t, int rank)
		{
			p.Int32(t.GameIndex).Int32(rank).String(t.TeamName).Byte(t.TeamUID).Int32(t.Battle.Score)
				.UInt32((uint)TeamRating(c, t)).Int32(t.Country);
		}

		//--------------------------------------------------------------------------------------
		// Results

		/// <summary>
		/// Settles a game of a against its opponent e (null if gone): the score moves by the Elo
		/// rule (K = ELO_K), a win adds the streak bonus and, in a revenge, the revenge bonus; the
		/// opponent's score moves the other way. Both records and histories take the game. Returns
		/// the score change, the streak bonus, the revenge bonus.
		/// </summary>
		static int[] Settle(Account a, Account e, int mine, int theirs, bool disconnected, DateTime now)
		{
			Battle b = a.Battle;
			int outcome = disconnected ? -1 : Math.Sign(mine - theirs);
			int enemyScore = e == null ? Battle.START_SCORE : e.Battle.Score;
			double expected = 1.0 / (1.0 + Math.Pow(10.0, (enemyScore - b.Score) / 400.0));
			int change = (int)Math.Round(ELO_K * ((outcome + 1) / 2.0 - expected));
			int streak = 0;
			int revenge = 0;

			if (outcome > 0)
			{
				++b.Wins;
				++b.Streak;
				b.MaxStreak = Math.Max(b.MaxStreak, b.Streak);
				streak = Math.Min(MAX_STREAK_POINT, (b.Streak - 1) * STREAK_POINT);
				b.WinPoint += change;
				b.StreakPoint += streak;
				if (b.Revenge && e != null)
				{
					revenge = REVENGE_POINT;
					b.RevengePoint += revenge;
					++b.RevengeCount;
					foreach (BattleRecord open in b.History)
					{
						if (open.EnemyGameIndex == e.GameIndex)
							open.RevengeOpen = false;
					}
				}
			}
			else
			{
				if (outcome == 0)
					++b.Draws;
				else
					++b.Losses;
				b.Streak = 0;
			}
			++b.MatchCount;
			b.Score = Math.Max(0, b.Score + change + streak + revenge);
			AddRecord(b, new BattleRecord { EnemyGameIndex = e == null ? 0 : e.GameIndex, MyScore = mine, EnemyScore = theirs,
				Attacked = true, Disconnected = disconnected, RevengeOpen = outcome < 0 && e != null });

			if (e != null)
			{
				Battle eb = e.Battle;
				if (eb.Season == 0)
					eb.Season = Season(now);
				if (outcome < 0)
					++eb.Wins;
				else if (outcome == 0)
					++eb.Draws;
				else
					++eb.Losses;
				++eb.MatchCount;
				eb.Score = Math.Max(0, eb.Score - change);
				AddRecord(eb, new BattleRecord { EnemyGameIndex = a.GameIndex, MyScore = theirs, EnemyScore = mine,
					Attacked = false, Disconnected = disconnected, RevengeOpen = outcome > 0 });
			}

			b.MatchUID = 0;
			b.EnemyGameIndex = 0;
			b.Revenge = false;
			return new int[] { change, streak, revenge };
		}

		static void AddRecord(Battle b, BattleRecord record)
		{
			b.History.Insert(0, record);
			if (b.History.Count > HISTORY)
				b.History.RemoveRange(HISTORY, b.History.Count - HISTORY);
		}

		// A game started and never ended (the client went away) is lost.
		static void Forfeit(Connection c, Account a, DateTime now)
		{
			if (a.Battle.MatchUID != 0)
				Settle(a, c.Accounts.ByGameIndex(a.Battle.EnemyGameIndex), 0, 0, true, now);
		}

		//--------------------------------------------------------------------------------------
		// Requests

		/// <summary>
		/// The season's record, score, rank, class and tickets; then, once, the rewards of a season
		/// ended (E_BATTLE_REWARDSEASON): its gold and stars go to the purse, its items by mail.
		/// </summary>
		static void MyInfo(Connection c, Request r)
		{
			Account a = c.Account;
			DateTime now = DateTime.Now;
			Battle b = Prepare(c, a, now);
			Forfeit(c, a, now);
			int rank = Rank(c, a);
			c.Send(PROTOCAL_TYPE.A_BATTLE_MYINFO, new Packet().Byte(OK)
				.Int32(b.Wins).Int32(b.Losses).Int32(b.Draws).Int32(b.WinPoint).Int32(b.StreakPoint).UInt16(b.MaxStreak)
				.Int32(b.RevengePoint).UInt16(b.RevengeCount).Int32(b.Score).Int32(rank).UInt16(b.Streak).Int32(b.MatchCount)
				.UInt16(b.Season).Byte(Class(c, rank)).Byte(b.Tickets).Int32(TicketSeconds(c, b, now))
				.Int32((int)Math.Ceiling((SeasonStart(now).AddDays(7) - now).TotalSeconds)));

			int[] reward = b.SeasonReward;
			if (reward == null)
				return;
			b.SeasonReward = null;
			a.Point += reward[9] + reward[13];
			a.Cash += reward[10] + reward[14];
			if (reward[7] > 0 && reward[8] > 0)
				MailHandlers.Send(c, a, MailHandlers.TYPE_SYSTEM, reward[7], reward[8]);
			if (reward[11] > 0 && reward[12] > 0)
				MailHandlers.Send(c, a, MailHandlers.TYPE_SYSTEM, reward[11], reward[12]);
			Packet p = new Packet().UInt16(reward[0]);
			for (int i = 1; i < reward.Length; ++i)
				p.Int32(reward[i]);
			c.Send(PROTOCAL_TYPE.E_BATTLE_REWARDSEASON, p);
		}

		// A page (1-based) of the ranking.
		static void RankingList(Connection c, Request r)
		{
			int page = Math.Max(1, r.Int32());
			Prepare(c, c.Account, DateTime.Now);
			List<Account> ranked = Ranked(c);
			int first = Math.Min(ranked.Count, (page - 1) * PAGE);
			int count = Math.Min(PAGE, ranked.Count - first);
			Packet p = new Packet().Byte(count);
			for (int i = first; i < first + count; ++i)
				WriteRankingRow(c, p, ranked[i], i + 1);
			c.Send(PROTOCAL_TYPE.A_BATTLE_RANKINGLIST, p);
		}

		// The teams ranked around mine.
		static void MyRankingList(Connection c, Request r)
		{
			Account a = c.Account;
			Prepare(c, a, DateTime.Now);
			List<Account> ranked = Ranked(c);
			int mine = ranked.IndexOf(a);
			int first = Math.Max(0, mine - AROUND);
			int last = Math.Min(ranked.Count - 1, mine + AROUND);
			Packet p = new Packet().Byte(mine < 0 ? 0 : last - first + 1);
			for (int i = first; mine >= 0 && i <= last; ++i)
				WriteRankingRow(c, p, ranked[i], i + 1);
			c.Send(PROTOCAL_TYPE.A_BATTLE_MYRANKINGLIST, p);
		}

		// My games, newest first, with the revenges still open.
		static void History(Connection c, Request r)
		{
			Account a = c.Account;
			Battle b = Prepare(c, a, DateTime.Now);
			List<KeyValuePair<BattleRecord, Account>> rows = new List<KeyValuePair<BattleRecord, Account>>();
			foreach (BattleRecord record in b.History)
			{
				Account t = c.Accounts.ByGameIndex(record.EnemyGameIndex);
				if (t != null && t.HasTeam)
					rows.Add(new KeyValuePair<BattleRecord, Account>(record, t));
			}
			Packet p = new Packet().Byte(rows.Count);
			foreach (KeyValuePair<BattleRecord, Account> row in rows)
			{
				BattleRecord record = row.Key;
				Account t = row.Value;
				p.Int32(t.GameIndex).String(t.TeamName).Byte(t.TeamUID).UInt32((uint)TeamRating(c, t))
					.UInt16(record.MyScore).UInt16(record.EnemyScore).Int32(Rank(c, t)).Byte(record.Attacked ? 1 : 0)
					.Byte(record.Disconnected ? 1 : 0).Int32(t.Country).Byte(record.RevengeOpen ? 1 : 0);
			}
			c.Send(PROTOCAL_TYPE.A_BATTLE_HISTORY, p);
		}

		// Any team's line-up (mine too).
		static void EnemyLineup(Connection c, Request r)
		{
			int gameIndex = r.Int32();
			Prepare(c, c.Account, DateTime.Now);
			Account t = c.Accounts.ByGameIndex(gameIndex);
			SendEnemy(c, PROTOCAL_TYPE.A_BATTLE_ENEMYLINEUP, t != null && t.HasTeam ? t : null);
		}

		/// <summary>An opponent for a game: one of the teams nearest to mine in score.</summary>
		static void RandomEnemy(Connection c, Request r)
		{
			Account a = c.Account;
			Prepare(c, a, DateTime.Now);
			List<Account> others = Ranked(c).FindAll(t => t != a);
			others.Sort((x, y) => Math.Abs(x.Battle.Score - a.Battle.Score).CompareTo(Math.Abs(y.Battle.Score - a.Battle.Score)));
			Account pick = others.Count == 0 ? null : others[c.Accounts.Random.Next(Math.Min(NEAREST, others.Count))];
			SendEnemy(c, PROTOCAL_TYPE.A_BATTLE_RANDOMENEMY, pick);
		}

		// A given team as the opponent (a revenge).
		static void EnemySearch(Connection c, Request r)
		{
			int gameIndex = r.Int32();
			Account a = c.Account;
			Prepare(c, a, DateTime.Now);
			Account t = c.Accounts.ByGameIndex(gameIndex);
			SendEnemy(c, PROTOCAL_TYPE.A_BATTLE_ENEMYSEARCH, t != null && t != a && t.HasTeam ? t : null);
		}

		static void SendEnemy(Connection c, PROTOCAL_TYPE answer, Account t)
		{
			if (t == null)
			{
				c.Send(answer, new Packet().Byte(INVALID));
				return;
			}
			Packet p = new Packet().Byte(OK);
			WriteEnemy(c, p, t);
			c.Send(answer, p);
		}

		/// <summary>
		/// Starts a game against a team (a revenge only on a team I lost to and have not beaten
		/// since): a ticket is spent, the home side is drawn, and each side's next starting
		/// pitcher in its rotation pitches.
		/// </summary>
		static void Start(Connection c, Request r)
		{
			bool revenge = r.Byte() == 1;
			int gameIndex = r.Int32();
			Account a = c.Account;
			DateTime now = DateTime.Now;
			Battle b = Prepare(c, a, now);
			Forfeit(c, a, now);
			Account e = c.Accounts.ByGameIndex(gameIndex);
			if (e == null || e == a || !e.HasTeam || (revenge && !b.History.Exists(x => x.EnemyGameIndex == gameIndex && x.RevengeOpen)))
			{
				c.Send(PROTOCAL_TYPE.A_BATTLE_START, new Packet().Byte(INVALID));
				return;
			}
			if (b.Tickets <= 0)
			{
				c.Send(PROTOCAL_TYPE.A_BATTLE_START, new Packet().Byte(NO_TICKET));
				return;
			}

			if (b.Tickets >= MaxTickets(c))
				b.TicketTime = now;
			--b.Tickets;
			b.MatchUID = c.Accounts.NewUID();
			b.EnemyGameIndex = gameIndex;
			b.Revenge = revenge;
			b.NextEnterPoint = ENTER_POINT;
			bool home = c.Accounts.Random.Next(2) == 0;
			byte mine = b.Rotation;
			byte theirs = e.Battle.Rotation;
			b.Rotation = (byte)((mine + 1) % ROTATION);
			e.Battle.Rotation = (byte)((theirs + 1) % ROTATION);
			c.Send(PROTOCAL_TYPE.A_BATTLE_START, new Packet().Byte(OK).Int32(b.MatchUID).Byte(home ? 1 : 0)
				.Byte(home ? mine : theirs).Byte(home ? theirs : mine).Byte(b.Tickets).Int32(TicketSeconds(c, b, now))
				.Int32(b.NextEnterPoint));
		}

		// The lobby's timer ran out: the tickets as they stand now.
		static void TicketRefill(Connection c, Request r)
		{
			DateTime now = DateTime.Now;
			Battle b = Prepare(c, c.Account, now);
			c.Send(PROTOCAL_TYPE.A_BATTLE_TICKET_REFILL, new Packet().Byte(OK).Byte(b.Tickets).Int32(TicketSeconds(c, b, now)));
		}

		// Taking over the game in hand by hand: its price in points, which grows each time.
		static void EnterGame(Connection c, Request r)
		{
			r.Byte();	// inning
			r.Byte();	// home score
			r.Byte();	// away score
			Account a = c.Account;
			Battle b = a.Battle;
			if (b.MatchUID == 0 || a.Point < b.NextEnterPoint)
			{
				c.Send(PROTOCAL_TYPE.A_BATTLE_ENTER_GAME, new Packet().Byte(1));
				return;
			}
			a.Point -= b.NextEnterPoint;
			b.NextEnterPoint += ENTER_POINT;
			c.Send(PROTOCAL_TYPE.A_BATTLE_ENTER_GAME, new Packet().Byte(0).Int32(a.Point).Int32(b.NextEnterPoint));
		}

		/// <summary>
		/// The game's result (my score, theirs): the scores settle the game (Settle); gold for
		/// playing and for the result goes to the points. The reply: result, phase, the gold for
		/// playing, the gold for the result, then the score for the result, the streak and the
		/// revenge (BattleModeResultSceneUI.SetReward shows them).
		/// </summary>
		static void End(Connection c, Request r)
		{
			r.UInt16();	// the season the client played in
			int mine = r.UInt16();
			int theirs = r.UInt16();
			Account a = c.Account;
			DateTime now = DateTime.Now;
			Battle b = a.Battle;
			if (b.MatchUID == 0)
			{
				c.Send(PROTOCAL_TYPE.A_BATTLE_END, new Packet().Byte(END_NO_MATCH));
				return;
			}
			int[] points = Settle(a, c.Accounts.ByGameIndex(b.EnemyGameIndex), mine, theirs, false, now);
			int playGold = PLAY_GOLD;
			int resultGold = mine > theirs ? WIN_GOLD : mine == theirs ? WIN_GOLD / 2 : 0;
			a.Point += playGold + resultGold;
			c.Send(PROTOCAL_TYPE.A_BATTLE_END, new Packet().Byte(OK).Byte(0).Int32(playGold).Int32(resultGold)
				.Int16(points[0]).Int16(points[1]).Int16(points[2]));
		}
	}
}

// Stands in for the game's TCP server (not part of the project): the league season.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// The league (LeagueSetting/LeagueMain/LeagueMatchResult/LeagueResult and HDL scenes). The
	/// client simulates the games; the server opens each match, takes the reported result, pays the
	/// points of BLeagueMatchResultTBL, keeps card stamina and condition, and mails the season and
	/// post-season rewards of BLeagueSeasonResultTBL / BLeaguePostSeasonResultTBL.
	/// </summary>
	internal static class LeagueHandlers
	{
		const int MODE_LEAGUE = 1;		// the league's slot in m_MatchInfo

		// BItemTBL effect categories
		const int EFFECT_LEAGUE_INSURANCE = 13;
		const int EFFECT_LEAGUE_REPLAY = 14;
		const int EFFECT_LEAGUE_SET_GOAL = 22;

		// BLeagueMatchResultTBL: uid, reward, win, draw, lose, direct play, level bonus
		const int COL_MATCH_REWARD = 1;
		const int COL_MATCH_WIN = 2;
		const int COL_MATCH_DRAW = 3;
		const int COL_MATCH_LOSE = 4;
		const int COL_MATCH_DIRECT_PLAY = 5;
		const int COL_MATCH_LEVEL_BONUS = 6;

		// BLeagueSeasonResultTBL / BLeaguePostSeasonResultTBL: uid, season, setting (league type), result, item, count
		const int COL_SEASON = 1;
		const int COL_SETTING = 2;
		const int COL_RESULT = 3;
		const int COL_ITEM = 4;
		const int COL_COUNT = 5;

		// BPlayerCardTBL columns
		const int COL_CARD_STRENGTH = 11;		// the most stamina the client's card holds
		const int COL_CARD_RECOVERY = 12;

		// GameCommonTBL (GAMECOMMON_DATA): the day's recovery factor of pitchers and batters
		const int GC_STAMINA_RECOVERY_PITCHER = 7;
		const int GC_STAMINA_RECOVERY_BATTER = 8;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_LEAGUE_START, Start);
			h.On(PROTOCAL_TYPE.R_LEAGUE_GOAL_UPDATAE, GoalUpdate);
			h.On(PROTOCAL_TYPE.R_GAME_START, GameStart);
			h.On(PROTOCAL_TYPE.R_GAME_ENTRANCE, Entrance);
			h.On(PROTOCAL_TYPE.R_DOUBLE_SPEED_PLAY, DoubleSpeed);
			h.On(PROTOCAL_TYPE.N_GAME_PITCHER_THROW, PitcherThrow);
			h.On(PROTOCAL_TYPE.N_GAME_RESULT, GameResult);
			h.On(PROTOCAL_TYPE.R_GAME_REMATCH, Rematch);
			h.On(PROTOCAL_TYPE.R_LEAGUE_REST, Rest);
			h.On(PROTOCAL_TYPE.R_GAME_END, GameEnd);
			h.On(PROTOCAL_TYPE.R_LEAGUE_END, LeagueEnd);
			h.On(PROTOCAL_TYPE.R_LEAGUE_POSTSEASON_END, PostSeasonEnd);
			h.On(PROTOCAL_TYPE.R_LEAGUE_POSTSEASON_ADVANCE, PostSeasonAdvance);
			h.On(PROTOCAL_TYPE.N_LEAGUE_CANCEL, Cancel);
		}

		static void Start(Connection c, Request r)
		{
			League l = c.Account.League;
			l.Type = r.Byte();
			l.Level = r.Byte();
			l.Season = r.Byte();
			r.Byte();	// match count
			r.UInt32();	// goal
			l.ClearResult();
			c.Send(PROTOCAL_TYPE.A_LEAGUE_START, new Packet().Byte(0).Int32(c.Accounts.NewUID()));
		}

		// Changing the season goal uses up one goal-change item.
		static void GoalUpdate(Connection c, Request r)
		{
			int serial = r.Int32();
			byte goal = r.Byte();
			Account a = c.Account;
			Item item = a.FindItem(serial);
			if (item == null || ItemGrant.Effect(c, item.ItemId) != EFFECT_LEAGUE_SET_GOAL)
			{
				c.Send(PROTOCAL_TYPE.A_LEAGUE_GOAL_UPDATAE, new Packet().Byte(1).Byte(goal).Int32(serial));
				return;
			}
			ItemGrant.Use(a, item, 1);
			c.Send(PROTOCAL_TYPE.A_LEAGUE_GOAL_UPDATAE, new Packet().Byte(0).Byte(goal).Int32(serial));
		}

		// A new match of the player's schedule (the previous one, if unfinished, is dropped).
		static void GameStart(Connection c, Request r)
		{
			r.Byte();	// home team
			r.Byte();	// away team
			bool myHome = r.Byte() == 1;
			r.Byte();	// game type
			r.Byte();	// round
			Account a = c.Account;
			a.League.MyHome = myHome;
			a.League.ClearResult();
			a.MatchUID[MODE_LEAGUE] = c.Accounts.NewUID();
			a.MatchFast[MODE_LEAGUE] = 0;
			c.Send(PROTOCAL_TYPE.A_GAME_START, new Packet().Byte(0).Int32(a.MatchUID[MODE_LEAGUE]));
		}

		// Taking over the simulated match by hand costs points. 1: not enough points, 2: no such match.
		static void Entrance(Connection c, Request r)
		{
			int matchUID = r.Int32();
			int cost = r.Int32();
			Account a = c.Account;
			if (matchUID == 0 || matchUID != a.MatchUID[MODE_LEAGUE])
				c.Send(PROTOCAL_TYPE.A_GAME_ENTRANCE, new Packet().Byte(2));
			else if (cost < 0 || a.Point < cost)
				c.Send(PROTOCAL_TYPE.A_GAME_ENTRANCE, new Packet().Byte(1));
			else
			{
				a.Point -= cost;
				c.Send(PROTOCAL_TYPE.A_GAME_ENTRANCE, new Packet().Byte(0).Int32(a.Point));
			}
		}

		// Fast mode for the match in hand; the answer carries the points spent.
		static void DoubleSpeed(Connection c, Request r)
		{
			int cost = r.Int32();
			r.Byte();	// game mode
			r.Int32();	// match uid
			Account a = c.Account;
			if (cost < 0 || a.Point < cost)
			{
				c.Send(PROTOCAL_TYPE.A_DOUBLE_SPEED_PLAY, new Packet().Byte(1).Int32(0));
				return;
			}
			a.Point -= cost;
			a.MatchFast[MODE_LEAGUE] = 1;
			c.Send(PROTOCAL_TYPE.A_DOUBLE_SPEED_PLAY, new Packet().Byte(0).Int32(cost));
		}

		static void PitcherThrow(Connection c, Request r)
		{
			Card card = c.Account.FindCard(r.Int32());
			byte stamina = r.Byte();
			if (card != null)
				card.Stamina = stamina;
		}

		static void GameResult(Connection c, Request r)
		{
			League l = c.Account.League;
			r.Int32();	// match uid
			l.ClearResult();
			int batters = r.Byte();
			for (int i = 0; i < batters; ++i)
				l.BatterResults.Add(new int[] { r.Int32(), r.Byte() });
			int pitchers = r.Byte();
			for (int i = 0; i < pitchers; ++i)
			{
				int uid = r.Int32();
				int result = r.Byte();
				byte stamina = r.Byte();
				l.PitcherResults.Add(new int[] { uid, result });
				Card card = c.Account.FindCard(uid);
				if (card != null)
					card.Stamina = stamina;
			}
			r.Byte();	// 1
			l.PlayCount = r.Byte();
			r.Byte();	// play count
			r.Byte();	// team rate
			// the client's simulation keeps the home team in its slot 1, sent first
			int homeScore = r.Byte();
			int awayScore = r.Byte();
			l.MyScore = l.MyHome ? homeScore : awayScore;
			l.OtherScore = l.MyHome ? awayScore : homeScore;
		}

		// Playing the day again: the pitchers' stamina goes back; with insurance one item is used.
		static void Rematch(Connection c, Request r)
		{
			Account a = c.Account;
			r.Int32();	// match uid
			byte insurance = r.Byte();	// 0: insurance used
			int itemUID = r.Int32();
			int pitchers = r.Byte();
			List<int[]> stamina = new List<int[]>();
			for (int i = 0; i < pitchers; ++i)
				stamina.Add(new int[] { r.Int32(), r.Byte() });

			if (insurance == 0)
			{
				Item item = a.FindItem(itemUID);
				int effect = item == null ? 0 : ItemGrant.Effect(c, item.ItemId);
				if (effect != EFFECT_LEAGUE_INSURANCE && effect != EFFECT_LEAGUE_REPLAY)
				{
					c.Send(PROTOCAL_TYPE.A_GAME_REMATCH, new Packet().Byte(1).Byte(insurance).Int32(itemUID).Int32(0).Int32(0));
					return;
				}
				ItemGrant.Use(a, item, 1);
			}
			else
				a.MatchFast[MODE_LEAGUE] = 0;

			foreach (int[] s in stamina)
			{
				Card card = a.FindCard(s[0]);
				if (card != null)
					card.Stamina = (byte)s[1];
			}
			a.League.ClearResult();
			c.Send(PROTOCAL_TYPE.A_GAME_REMATCH, new Packet().Byte(0).Byte(insurance).Int32(itemUID).Int32(0).Int32(0));
		}

		static void WriteCards(Packet p, Account a, byte type, bool withExp)
		{
			List<Card> cards = a.Cards.FindAll(x => x.Type == type);
			p.Byte(cards.Count);
			foreach (Card card in cards)
			{
				p.Int32(card.UID).Byte(card.Condition).Byte(card.Stamina);
				if (withExp)
					p.Float(card.Exp);
			}
		}

		/// <summary>
		/// A day of the season: every card, equipped or not, gets back its recovery times the
		/// pitchers' or batters' factor of GameCommonTBL, up to its strength, as the client recovers
		/// the computer teams' players (GameDataStorage.LeagueTeamPlayerStaminaRecovery).
		/// </summary>
		static void Recover(Connection c, Account a)
		{
			float pitcher = c.Tables.GameCommon(GC_STAMINA_RECOVERY_PITCHER);
			float batter = c.Tables.GameCommon(GC_STAMINA_RECOVERY_BATTER);
			foreach (Card card in a.Cards)
			{
				string[] row = TeamHandlers.CardRow(c, card.CardId);
				float recovery = Tables.Int(row, COL_CARD_RECOVERY) * (card.IsBatter ? batter : pitcher);
				card.Stamina = (byte)Math.Min(Tables.Int(row, COL_CARD_STRENGTH), card.Stamina + recovery);
			}
		}

		// A rest day: the day's recovery.
		static void Rest(Connection c, Request r)
		{
			Account a = c.Account;
			Recover(c, a);
			Packet p = new Packet();
			WriteCards(p, a, Card.EQUIP_BATTER, false);
			WriteCards(p, a, Card.EQUIP_PITCHER, false);
			WriteCards(p, a, Card.INVEN_BATTER, false);
			WriteCards(p, a, Card.INVEN_PITCHER, false);
			c.Send(PROTOCAL_TYPE.A_LEAGUE_REST, p);
		}

		/// <summary>
		/// Ends the match: the reported result pays its points (BLeagueMatchResultTBL row of the
		/// league level, else the first row: the reward, the level bonus and the hand-play bonus as
		/// league points, the win/draw/lose bonus as match points, as the reward screen adds them), the cards that played gain their result as experience,
		/// and every card gets the day's recovery. 1: no such match.
		/// </summary>
		static void GameEnd(Connection c, Request r)
		{
			int matchUID = r.Int32();
			r.Byte();	// mvp
			Account a = c.Account;
			League l = a.League;
			if (matchUID == 0 || matchUID != a.MatchUID[MODE_LEAGUE])
			{
				c.Send(PROTOCAL_TYPE.A_GAME_END, new Packet().Byte(1));
				return;
			}
			a.MatchUID[MODE_LEAGUE] = 0;
			a.MatchFast[MODE_LEAGUE] = 0;

			string[] row = c.Tables.Row("BLeagueMatchResultTBL", l.Level);
			if (row == null && c.Tables.Rows("BLeagueMatchResultTBL").Count > 0)
				row = c.Tables.Rows("BLeagueMatchResultTBL")[0];
			int resultColumn = COL_MATCH_DRAW;
			if (l.MyScore > l.OtherScore)
				resultColumn = COL_MATCH_WIN;
			else if (l.MyScore < l.OtherScore)
				resultColumn = COL_MATCH_LOSE;
			int leagueGP = Tables.Int(row, COL_MATCH_REWARD) + Tables.Int(row, COL_MATCH_LEVEL_BONUS) + Tables.Int(row, COL_MATCH_DIRECT_PLAY) * l.PlayCount;
			int matchGP = Tables.Int(row, resultColumn);
			a.Point += leagueGP + matchGP;

			foreach (int[] result in l.BatterResults)
			{
				Card card = a.FindCard(result[0]);
				if (card != null)
					card.Exp += result[1];
			}
			foreach (int[] result in l.PitcherResults)
			{
				Card card = a.FindCard(result[0]);
				if (card != null)
					card.Exp += result[1];
			}
			Recover(c, a);
			l.ClearResult();

			Packet p = new Packet().Byte(0);
			WriteCards(p, a, Card.EQUIP_BATTER, true);
			WriteCards(p, a, Card.EQUIP_PITCHER, true);
			WriteCards(p, a, Card.INVEN_BATTER, false);
			WriteCards(p, a, Card.INVEN_PITCHER, false);
			p.Int32(leagueGP).Int32(matchGP);
			c.Send(PROTOCAL_TYPE.A_GAME_END, p);
		}

		static void MailRewards(Connection c, Account a, string table, int season, int type, int result)
		{
			foreach (string[] row in c.Tables.Rows(table))
			{
				if (Tables.Int(row, COL_SEASON) == season && Tables.Int(row, COL_SETTING) == type
					&& Tables.Int(row, COL_RESULT) == result && Tables.Int(row, COL_ITEM) > 0)
					MailHandlers.Send(c, a, MailHandlers.TYPE_LEAGUE_REWARD, Tables.Int(row, COL_ITEM), Tables.Int(row, COL_COUNT));
			}
		}

		/// <summary>
		/// The regular season's end (two layouts of the same size): its reward by final rank is
		/// mailed, and the answer gives back rank, batting average (x1000), the third figure and how
		/// many of the four awards went to the player's team.
		/// </summary>
		static void LeagueEnd(Connection c, Request r)
		{
			Account a = c.Account;
			int rank = r.Byte();
			float average = r.Float();
			int third = r.Byte();
			r.UInt16();
			r.UInt16();
			int awards = 0;
			for (int i = 0; i < 4; ++i)
			{
				if (r.Byte() == a.TeamUID)
					++awards;
			}
			r.UInt16();
			r.Byte();
			MailRewards(c, a, "BLeagueSeasonResultTBL", a.League.Season, a.League.Type, rank);
			c.Send(PROTOCAL_TYPE.A_LEAGUE_END, new Packet().Int32(rank).Int32((int)(average * 1000)).Int32(third).Int32(awards));
		}

		// A series won: its reward is mailed. The client names the series by its type's distance from
		// the division series; the reward row, as the winner's popup looks it up, is one further on.
		static void PostSeasonAdvance(Connection c, Request r)
		{
			int season = r.Byte();
			int type = r.Byte();
			int last = r.Byte();
			MailRewards(c, c.Account, "BLeaguePostSeasonResultTBL", season, type, last + 1);
			c.Send(PROTOCAL_TYPE.A_LEAGUE_POSTSEASON_ADVANCE, new Packet().Byte(0));
		}

		// The post season's end: the last series' reward is mailed if the team won it (the champion).
		static void PostSeasonEnd(Connection c, Request r)
		{
			int season = r.Byte();
			int type = r.Byte();
			int last = r.Byte();
			r.Byte();	// team rate
			if (r.Byte() == 1)
				MailRewards(c, c.Account, "BLeaguePostSeasonResultTBL", season, type, last + 1);
			c.Send(PROTOCAL_TYPE.A_LEAGUE_POSTSEASON_END, new Packet().Byte(0));
		}

		static void Cancel(Connection c, Request r)
		{
			Account a = c.Account;
			a.League.Reset();
			a.MatchUID[MODE_LEAGUE] = 0;
			a.MatchFast[MODE_LEAGUE] = 0;
			foreach (Card card in a.Cards)
				card.Stamina = Card.FULL_STAMINA;
		}
	}
}

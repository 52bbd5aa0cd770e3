// Stands in for the game's TCP server (not part of the project): team requests.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// The team: creation from the game's team table (BTeamTBL: the chosen club's line-up, rotation,
	/// bench and bullpen become the player's cards), deletion, the client's notices of its scene,
	/// team rating and team deck, and team management (TeamManagementSceneManager): line-up moves,
	/// the optimizer, enchant, experience, mix, trade, upgrade, card release and the items used on
	/// cards or worn by the team. Each reply carries what the client applies to its own lists, so
	/// both keep the same line-up.
	/// </summary>
	internal static class TeamHandlers
	{
		// BTeamTBL columns
		const int COL_BATTER_POS = 13;
		const int COL_LINEUP = 22;
		const int COL_STARTING_PITCHER = 31;
		const int COL_SUB_BATTER = 36;
		const int COL_SUB_PITCHER = 41;
		const int COL_NDH_LINEUP = 56;
		const int COL_NDH_SUB = 65;
		const int SUB_BATTERS = 5;
		const int SUB_PITCHERS = 6;
		const int NDH_SUBS = 6;

		// The line-up (BLINEUP_BTNUM_POSITION, BLINEUP_PTNUM_POSITION): batters bat in slots 0-8 and
		// sit on the bench in 9-13; pitchers start in 0-4 and relieve in 5-10 (10 the closer). The
		// batting order without the DH (slot2) is 0-7 for the batters, 8 for the pitcher in slot 0
		// (he bats there), 9-14 for the bench.
		const int LINEUP = 9;
		const int BATTER_SLOTS = 14;
		const int STARTING_PITCHERS = 5;
		const int CLOSER_SLOT = 10;
		const int NDH_PITCHER = 8;
		const int NDH_BENCH = 9;

		// BPlayerCardTBL columns
		const int COL_CARD_KIND = 1;
		const int COL_CARD_PLAYER = 3;
		const int COL_CARD_STRENGTH = 11;		// the most stamina the client's card holds
		const int COL_CARD_RECOVERY = 12;
		const int COL_CARD_DEFENCE = 13;
		const int COL_CARD_THROW = 14;
		const int COL_CARD_SPEED = 15;
		const int COL_CARD_SPIRITS = 16;
		const int COL_CARD_CONTACT_L = 17;
		const int COL_CARD_CONTACT_R = 18;
		const int COL_CARD_POWER = 19;
		const int COL_CARD_CONTROL = 21;
		const int COL_CARD_PITCH_SPEED = 22;
		const int COL_CARD_PITCH_VALUE = 24;	// + 2 * pitch
		const int PITCHES = 8;
		const int COL_CARD_MIX_TRY = 39;

		// BPlayerTBL columns
		const int COL_PLAYER_TEAM = 2;
		const int COL_PLAYER_POSITION = 8;
		const int COL_PLAYER_SUB_POSITION = 9;
		const int COL_PLAYER_SE = 40;
		const int COL_PLAYER_DUPLICATE = 43;

		// MLB/TeamID: the division (1-3 NL west, central, east; 4-6 AL)
		const int COL_TEAM_DIVISION = 5;

		// BPLAYER_DEF_POSITION
		public const int POS_DH = 0;
		public const int POS_PITCHER = 1;
		const int POS_CATCHER = 2;
		const int POS_RIGHTFIELD = 9;
		const int POS_EMPTY = 100;				// a bench batter
		const int POS_P_EMPTY = 101;			// a reliever
		static readonly int[] FIELD_ORDER = { 2, 6, 4, 8, 5, 3, 7, 9 };	// catcher first, then the middle

		// BPLAYER_SUB_POSITION
		const int SUB_STARTER = 10;
		const int SUB_CLOSER = 14;

		// PLAYERCARD_KIND
		const int KIND_BASIC = 1;
		const int KIND_REGULAR = 2;
		const int KIND_GOLDEN = 4;
		const int KIND_LEGEND = 5;
		const int KIND_CAREERHIGH = 6;
		const int KIND_ELITE = 7;
		const int KINDS = 7;

		// PLAYERCARD_ADD_STAT
		const int ADD_STAMINA = 0;
		const int ADD_RECOVERY = 1;
		const int ADD_THROW = 2;
		const int ADD_SPEED = 3;
		const int ADD_SPIRITS = 4;
		const int ADD_CONTACT_L = 5;
		const int ADD_CONTACT_R = 6;
		const int ADD_POWER = 7;
		const int ADD_CONTROL = 8;
		const int ADD_PITCH_SPEED = 9;
		static readonly int[] BATTER_ENCHANT = { ADD_CONTACT_L, ADD_CONTACT_R, ADD_POWER, ADD_SPEED, ADD_THROW };
		static readonly int[] PITCHER_ENCHANT = { ADD_CONTROL, ADD_PITCH_SPEED, ADD_STAMINA, ADD_RECOVERY, ADD_SPIRITS };

		// GAMECOMMON_DATA
		const int GC_MAX_ENCHANT = 12;			// REGULAR..ELITE, then 18: REGULAR_SE..CAREERHIGH_SE
		const int GC_MAX_ENCHANT_SE = 18;
		const int GC_MAX_EXP = 23;				// REGULAR..LEGEND, ELITE at 27; then 28: REGULAR_SE..LEGEND_SE
		const int GC_MAX_EXP_ELITE = 27;
		const int GC_MAX_EXP_SE = 28;
		const int GC_STAR_MIX_VALUE = 32;		// BASIC..LEGEND: the mix price in cash
		const int GC_MIX_VALUE = 37;			// BASIC..CAREERHIGH: a card's trade value
		const int GC_GOLD_MIX_VALUE = 43;		// BASIC..CAREERHIGH: the mix price in gold
		const int GC_MIX_LEAGUE = 50;
		const int GC_MIX_DIVISION = 51;
		const int GC_EXP_NORMAL = 52;			// + kind - 1: the experience a material card gives
		const int GC_EXP_SPECIAL = 59;

		// BRuleEnchant: enchant, name, kind, cost (points), [success %]; each kind's rows start at
		// its offset (BRuleEnchantTBL.GetEnchantCost).
		const int COL_ENCHANT_COST = 3;
		const int COL_ENCHANT_RATE = 4;
		static readonly int[] ENCHANT_OFFSET = { -1, -1, 0, 2, 5, 10, 15, 25 };

		// BRuleMix: trade value, filter, filter, trade money type, cost, retrade money type, cost,
		// then the chance of each kind (1-7)
		const int COL_MIX_TYPE = 3;
		const int COL_MIX_COST = 4;
		const int COL_MIX_RETRADE_TYPE = 5;
		const int COL_MIX_RETRADE_COST = 6;
		const int COL_MIX_CHANCE = 7;
		const int MONEY_CASH = 2;
		const int MIX_MIN_CARDS = 3;
		const int MIX_MAX_CARDS = 5;

		// BRuleMixUp: rows REGULAR, STAR, GOLDEN: skip, name, kind, gold, cash, fill cash
		const int COL_MIXUP_GOLD = 3;
		const int COL_MIXUP_FILL_CASH = 5;

		// ItemInfo.E_EFFECT_CATEGORY
		const int EFFECT_CONDITION_UP = 2;
		const int EFFECT_FILL_HEALTH = 3;
		const int EFFECT_ENCHANT_UP = 10;
		const int EFFECT_DELETE_TEAM = 15;

		// BPLAYER_CONDITION_STATE
		const int CONDITION_BEST = 4;

		// Replies: 0 done, else what failed.
		const byte OK = 0;
		const byte INVALID = 1;
		const byte NO_POINT = 2;
		const byte NO_CASH = 3;
		const byte INVEN_FULL = 4;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_TEAM_CREATE, Create);
			h.On(PROTOCAL_TYPE.R_TEAM_DELETE, Delete);
			h.On(PROTOCAL_TYPE.N_TEAMINFO_RATING, Rating);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_SLOTINDEX, UpdateSlotIndex);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_EQUIPUPDATE, EquipUpdate);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_OPTIMIZER, Optimizer);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_POSITION, UpdatePosition);
			h.On(PROTOCAL_TYPE.N_TEAMDECK_UPDATE, TeamDeck);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_ENCHANT, Enchant);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_UPDATEEXP_GABAGECARD, UpdateExp);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_MIX, Mix);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_TRADE, Trade);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_TRADE_AGREEMENT, TradeAgreement);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_MIXUP, MixUp);
			h.On(PROTOCAL_TYPE.R_TEAMCARD_DELETE, CardDelete);
			h.On(PROTOCAL_TYPE.R_TEAMITEM_USECARD, ItemUseCard);
			h.On(PROTOCAL_TYPE.R_TEAMITEM_EQUIP, ItemEquip);
			h.On(PROTOCAL_TYPE.R_TEAMITEM_DELETE, ItemDelete);
		}

		/// <summary>
		/// Gives the account the team of BTeamTBL row teamId: batters in equip slots 0-8 (line-up
		/// order, the table's positions) and 9-13 (bench), pitchers in 0-4 (rotation) and 5-10
		/// (bullpen). Slot2 is the batting order without the designated hitter: 0-8 in that line-up
		/// (the pitcher's too), 9 on for its bench. Bench batters and relievers hold no position
		/// (eBPDP_EMPTY, eBPDP_P_EMPTY), as in the client's own default team. False if the table has
		/// no such team.
		/// </summary>
		public static bool CreateTeam(Connection c, Account a, byte teamId, string teamName)
		{
			string[] team = c.Tables.Row("BTeamTBL", teamId);
			if (team == null || teamId == 0)
				return false;

			a.TeamUID = teamId;
			a.TeamName = teamName;
			a.TeamDeck = 0;
			a.Cards.Clear();

			for (int i = 0; i < LINEUP; ++i)
				AddCard(c, a, team, Tables.Int(team, COL_LINEUP + i), Card.EQUIP_BATTER, i, Tables.Int(team, COL_BATTER_POS + i));
			for (int i = 0; i < SUB_BATTERS; ++i)
				AddCard(c, a, team, Tables.Int(team, COL_SUB_BATTER + i), Card.EQUIP_BATTER, LINEUP + i, POS_EMPTY);
			for (int i = 0; i < STARTING_PITCHERS; ++i)
				AddCard(c, a, team, Tables.Int(team, COL_STARTING_PITCHER + i), Card.EQUIP_PITCHER, i, POS_PITCHER);
			for (int i = 0; i < SUB_PITCHERS; ++i)
				AddCard(c, a, team, Tables.Int(team, COL_SUB_PITCHER + i), Card.EQUIP_PITCHER, STARTING_PITCHERS + i, POS_P_EMPTY);
			return true;
		}

		static void AddCard(Connection c, Account a, string[] team, int cardId, byte type, int slot, int position)
		{
			if (cardId <= 0)
				return;
			Card card = new Card();
			card.UID = c.Accounts.NewUID();
			card.CardId = cardId;
			card.Type = type;
			card.Slot = (byte)slot;
			card.Position = (byte)position;
			for (int j = 0; j < LINEUP; ++j)
			{
				if (Tables.Int(team, COL_NDH_LINEUP + j) == cardId)
					card.Slot2 = (byte)j;
			}
			for (int j = 0; j < NDH_SUBS && card.Slot2 == Card.NO_ORDER; ++j)
			{
				if (Tables.Int(team, COL_NDH_SUB + j) == cardId)
					card.Slot2 = (byte)(LINEUP + j);
			}
			a.Cards.Add(card);
		}

		// After a team deletion: a new club for the same account and team name.
		static void Create(Connection c, Request r)
		{
			byte teamId = r.Byte();
			Account a = c.Account;
			if (a == null)
				return;
			if (a.HasTeam || !CreateTeam(c, a, teamId, a.TeamName))
			{
				c.Send(PROTOCAL_TYPE.A_TEAM_CREATE, new Packet().Byte(1));
				return;
			}
			c.Send(PROTOCAL_TYPE.A_TEAM_CREATE, new Packet().Byte(0).String(a.TeamName).Byte(a.TeamUID));
		}

		// Uses up one team-deletion item; the account keeps its name and holdings but loses its club.
		static void Delete(Connection c, Request r)
		{
			int itemUID = r.Int32();
			Account a = c.Account;
			Item item = a.FindItem(itemUID);
			if (item == null || ItemGrant.Effect(c, item.ItemId) != EFFECT_DELETE_TEAM)
			{
				c.Send(PROTOCAL_TYPE.A_TEAM_DELETE, new Packet().Byte(1).Int32(itemUID));
				return;
			}
			ItemGrant.Use(a, item, 1);
			a.TeamUID = 0;
			a.TeamDeck = 0;
			a.Cards.Clear();
			a.League.Reset();
			Array.Clear(a.MatchUID, 0, a.MatchUID.Length);
			c.Send(PROTOCAL_TYPE.A_TEAM_DELETE, new Packet().Byte(0).Int32(itemUID));
		}

		static void Rating(Connection c, Request r)
		{
			r.Byte();	// rate
			short rating = r.Int16();
			if (c.Account == null)
				return;
			c.Account.TeamRating = rating;
		}

		//--------------------------------------------------------------------------------------
		// The cards' table data

		public static string[] CardRow(Connection c, int cardId)
		{
			return c.Tables.Row("BPlayerCardTBL", cardId);
		}

		static string[] PlayerRow(Connection c, int cardId)
		{
			return c.Tables.Row("BPlayerTBL", Tables.Int(CardRow(c, cardId), COL_CARD_PLAYER));
		}

		/// <summary>The card's player's own defence position (BPLAYER_DEF_POSITION).</summary>
		public static int MainPosition(Connection c, int cardId)
		{
			return Tables.Int(PlayerRow(c, cardId), COL_PLAYER_POSITION);
		}

		public static bool IsPitcherCard(Connection c, int cardId)
		{
			return MainPosition(c, cardId) == POS_PITCHER;
		}

		static int Kind(Connection c, int cardId)
		{
			return Tables.Int(CardRow(c, cardId), COL_CARD_KIND);
		}

		static bool IsSpecial(Connection c, int cardId)
		{
			return Tables.Int(PlayerRow(c, cardId), COL_PLAYER_SE) > 0;
		}

		// One player can fill one place: his duplicate id, else the player himself.
		static int PlayerKey(Connection c, int cardId)
		{
			int duplicate = Tables.Int(PlayerRow(c, cardId), COL_PLAYER_DUPLICATE);
			return duplicate != 0 ? duplicate : -Tables.Int(CardRow(c, cardId), COL_CARD_PLAYER);
		}

		static int TeamDivision(Connection c, int cardId)
		{
			return Tables.Int(c.Tables.Row("MLB/TeamID", Tables.Int(PlayerRow(c, cardId), COL_PLAYER_TEAM)), COL_TEAM_DIVISION);
		}

		static int Added(Card card, int stat)
		{
			foreach (byte[] ab in card.Abilities)
			{
				if (ab[0] == stat)
					return ab[1];
			}
			return 0;
		}

		static void AddAbility(Card card, int stat, int delta)
		{
			foreach (byte[] ab in card.Abilities)
			{
				if (ab[0] == stat)
				{
					ab[1] = (byte)Math.Max(0, ab[1] + delta);
					return;
				}
			}
			card.Abilities.Add(new byte[] { (byte)stat, (byte)Math.Max(0, delta) });
		}

		static int Stat(Connection c, Card card, int column, int addStat)
		{
			return Tables.Int(CardRow(c, card.CardId), column) + (addStat >= 0 ? Added(card, addStat) : 0);
		}

		/// <summary>
		/// The card's overall rating as the client's BPlayerCard.GetOveroll works it out, with the
		/// enchanted stats added.
		/// </summary>
		public static int Overall(Connection c, Card card)
		{
			if (card.IsBatter)
			{
				return ((Stat(c, card, COL_CARD_CONTACT_L, ADD_CONTACT_L) + Stat(c, card, COL_CARD_CONTACT_R, ADD_CONTACT_R)) / 2
					+ Stat(c, card, COL_CARD_POWER, ADD_POWER) + Stat(c, card, COL_CARD_THROW, ADD_THROW)
					+ Stat(c, card, COL_CARD_SPEED, ADD_SPEED) + Stat(c, card, COL_CARD_DEFENCE, -1)) / 5;
			}
			string[] row = CardRow(c, card.CardId);
			int pitch = 0;
			for (int i = 0; i < PITCHES; ++i)
				pitch = Math.Max(pitch, Tables.Int(row, COL_CARD_PITCH_VALUE + 2 * i));
			return (Stat(c, card, COL_CARD_RECOVERY, ADD_RECOVERY) + Stat(c, card, COL_CARD_SPIRITS, ADD_SPIRITS)
				+ Stat(c, card, COL_CARD_CONTROL, ADD_CONTROL) + Stat(c, card, COL_CARD_PITCH_SPEED, ADD_PITCH_SPEED) + pitch) / 5;
		}

		/// <summary>
		/// A team's rating as the client's Utility.CalcTeamRate reckons one from its cards (for a
		/// team whose client never told its own): the average of batting, fielding, pitching and
		/// running over the nine in the line-up and the pitchers, enchants added.
		/// </summary>
		public static int TeamRating(Connection c, Account t)
		{
			float batting = 0, running = 0, fielding = 0, pitching = 0;
			int batters = 0, pitchers = 0;
			foreach (Card card in t.Cards)
			{
				if (card.Type == Card.EQUIP_BATTER && card.Slot < LINEUP)
				{
					batting += Stat(c, card, COL_CARD_CONTACT_L, ADD_CONTACT_L) + Stat(c, card, COL_CARD_CONTACT_R, ADD_CONTACT_R) + Stat(c, card, COL_CARD_POWER, ADD_POWER);
					running += Stat(c, card, COL_CARD_SPEED, ADD_SPEED);
					fielding += Stat(c, card, COL_CARD_DEFENCE, -1) + Stat(c, card, COL_CARD_THROW, ADD_THROW);
					++batters;
				}
				else if (card.Type == Card.EQUIP_PITCHER)
				{
					pitching += Stat(c, card, COL_CARD_CONTROL, ADD_CONTROL) + Stat(c, card, COL_CARD_PITCH_SPEED, ADD_PITCH_SPEED) + Stat(c, card, COL_CARD_SPIRITS, ADD_SPIRITS);
					++pitchers;
				}
			}
			if (batters > 0)
			{
				batting /= batters * 3;
				running /= batters;
				fielding /= batters * 2;
			}
			if (pitchers > 0)
				pitching /= pitchers * 3;
			return (int)((batting + fielding + pitching + running) / 4);
		}

		// The batting part alone: the contact average and the power.
		static int Batting(Connection c, Card card)
		{
			return (Stat(c, card, COL_CARD_CONTACT_L, ADD_CONTACT_L) + Stat(c, card, COL_CARD_CONTACT_R, ADD_CONTACT_R)) / 2
				+ Stat(c, card, COL_CARD_POWER, ADD_POWER);
		}

		static int MaxEnchant(Connection c, int cardId)
		{
			int kind = Kind(c, cardId);
			if (kind < KIND_REGULAR || kind > KIND_ELITE)
				return 0;
			bool special = IsSpecial(c, cardId) && kind != KIND_ELITE;
			return (int)c.Tables.GameCommon((special ? GC_MAX_ENCHANT_SE : GC_MAX_ENCHANT) + kind - KIND_REGULAR);
		}

		static float MaxExp(Connection c, int cardId)
		{
			int kind = Kind(c, cardId);
			if (kind == KIND_CAREERHIGH)
				kind = KIND_LEGEND;
			if (kind == KIND_ELITE)
				return c.Tables.GameCommon(GC_MAX_EXP_ELITE);
			if (kind < KIND_REGULAR || kind > KIND_LEGEND)
				return 0;
			return c.Tables.GameCommon((IsSpecial(c, cardId) ? GC_MAX_EXP_SE : GC_MAX_EXP) + kind - KIND_REGULAR);
		}

		// A kind's value in GameCommonTBL runs from BASIC; CAREERHIGH past the end of a run takes
		// GOLDEN's (BGameCommonTBL.GetStarMixValue).
		static int KindValue(Connection c, int first, int kind, int lastKind)
		{
			if (kind > lastKind)
				kind = KIND_GOLDEN;
			return kind < KIND_BASIC ? 0 : (int)c.Tables.GameCommon(first + kind - KIND_BASIC);
		}

		//--------------------------------------------------------------------------------------
		// The account's cards

		static byte InvenType(bool pitcher)
		{
			return pitcher ? Card.INVEN_PITCHER : Card.INVEN_BATTER;
		}

		static int InvenCapacity(Account a, byte invenType)
		{
			return invenType == Card.INVEN_PITCHER ? a.PitcherInven : a.BatterInven;
		}

		static bool HasRoom(Account a, byte invenType)
		{
			return a.Cards.FindAll(x => x.Type == invenType).Count < InvenCapacity(a, invenType);
		}

		/// <summary>A new card at the end of the batter or pitcher inventory (null when it is full).</summary>
		public static Card AddInventoryCard(Connection c, Account a, int cardId)
		{
			byte type = InvenType(IsPitcherCard(c, cardId));
			if (!HasRoom(a, type))
				return null;
			Card card = new Card();
			card.UID = c.Accounts.NewUID();
			card.CardId = cardId;
			card.Type = type;
			card.Position = (byte)MainPosition(c, cardId);
			card.Slot = (byte)a.Cards.FindAll(x => x.Type == type).Count;
			card.Slot2 = card.Slot;
			a.Cards.Add(card);
			return card;
		}

		// A card the client names by its list and unique id.
		static Card Find(Account a, byte type, int uid)
		{
			Card card = a.FindCard(uid);
			return card != null && card.Type == type ? card : null;
		}

		/// <summary>
		/// Reads u8 count, then per card u8 list and i32 unique id: inventory cards, each once, none
		/// of them except. Null if any is not such a card.
		/// </summary>
		static List<Card> ReadInventoryCards(Request r, Account a, Card except)
		{
			int count = r.Byte();
			List<Card> cards = new List<Card>();
			bool valid = true;
			for (int i = 0; i < count; ++i)
			{
				byte type = r.Byte();
				Card card = Find(a, type, r.Int32());
				if (card == null || card == except || card.IsEquipped || cards.Contains(card))
					valid = false;
				else
					cards.Add(card);
			}
			return valid ? cards : null;
		}

		static void WriteCards(Packet p, List<Card> cards)
		{
			p.Byte(cards.Count);
			foreach (Card card in cards)
				p.Byte(card.Type).Int32(card.UID);
		}

		static void Remove(Account a, List<Card> cards)
		{
			foreach (Card card in cards)
				a.Cards.Remove(card);
		}

		//--------------------------------------------------------------------------------------
		// Line-up

		/// <summary>
		/// Swaps two equipped cards of one list: their slots always. With swapNDH (and always for
		/// pitchers, whose slot is their role) they trade places entirely: slot, batting order
		/// without the DH and position, as a bench player coming in takes the starter's. Without it
		/// only the batting order changes: the slot, and the order without the DH where both bat in
		/// that line-up.
		/// </summary>
		static void UpdateSlotIndex(Connection c, Request r)
		{
			byte type = r.Byte();
			int uid1 = r.Int32();
			int uid2 = r.Int32();
			bool swapNDH = r.Byte() == 1;
			Account a = c.Account;
			Card one = Find(a, type, uid1);
			Card two = Find(a, type, uid2);
			if (!(type == Card.EQUIP_BATTER || type == Card.EQUIP_PITCHER) || one == null || two == null || one == two)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX, new Packet().Byte(INVALID));
				return;
			}

			byte slot = one.Slot;
			one.Slot = two.Slot;
			two.Slot = slot;
			if (swapNDH || type == Card.EQUIP_PITCHER)
			{
				byte slot2 = one.Slot2;
				one.Slot2 = two.Slot2;
				two.Slot2 = slot2;
				byte position = one.Position;
				one.Position = two.Position;
				two.Position = position;
			}
			else if (one.Slot2 < NDH_PITCHER && two.Slot2 < NDH_PITCHER)
			{
				byte slot2 = one.Slot2;
				one.Slot2 = two.Slot2;
				two.Slot2 = slot2;
			}

			Packet p = new Packet().Byte(OK).Byte(type).Byte(2);
			foreach (Card card in new Card[] { one, two })
				p.Int32(card.UID).Byte(card.Slot).Byte(card.Slot2).Byte(card.Position);
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX, p);
		}

		/// <summary>
		/// An inventory card takes an equipped card's place (slot, orders, position); the equipped
		/// card goes to the inventory in its stead. A player already in the team cannot come in
		/// twice (duplicate ids, as the client checks).
		/// </summary>
		static void EquipUpdate(Connection c, Request r)
		{
			byte type = r.Byte();
			int equipUID = r.Int32();
			int invenUID = r.Int32();
			Account a = c.Account;
			Card equip = Find(a, type, equipUID);
			Card inven = Find(a, (byte)(type + 2), invenUID);
			if (!(type == Card.EQUIP_BATTER || type == Card.EQUIP_PITCHER) || equip == null || inven == null)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE, new Packet().Byte(INVALID));
				return;
			}
			int duplicate = Tables.Int(PlayerRow(c, inven.CardId), COL_PLAYER_DUPLICATE);
			if (duplicate != 0 && duplicate != Tables.Int(PlayerRow(c, equip.CardId), COL_PLAYER_DUPLICATE)
				&& a.Cards.Exists(x => x.IsEquipped && Tables.Int(PlayerRow(c, x.CardId), COL_PLAYER_DUPLICATE) == duplicate))
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE, new Packet().Byte(INVALID));
				return;
			}

			byte invenSlot = inven.Slot;
			inven.Type = equip.Type;
			inven.Slot = equip.Slot;
			inven.Slot2 = equip.Slot2;
			inven.Position = equip.Position;
			equip.Type = (byte)(type + 2);
			equip.Slot = invenSlot;
			equip.Slot2 = invenSlot;
			equip.Position = (byte)MainPosition(c, equip.CardId);
			// The outgoing card takes the incoming one's place in the inventory, as on the client.
			int i = a.Cards.IndexOf(equip), j = a.Cards.IndexOf(inven);
			a.Cards[i] = inven;
			a.Cards[j] = equip;

			c.Send(PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE, new Packet().Byte(OK).Byte(type).Int32(equipUID).Int32(invenUID));
		}

		/// <summary>
		/// The best line-up of the batters (1) or pitchers (0) the team holds, equipped or not, one
		/// card a player, by the cards' overall ratings with their enchants. Batters: each fielding
		/// position goes to the best card of that position (else the best left), the DH to the best
		/// left, the nine bat by their hitting (contact and power), the next five sit on the bench.
		/// Pitchers: the five best starters start, the best closer closes, the next five relieve.
		/// The reply lists the new line-up slot by slot; the client applies it in that order,
		/// pulling each card into its slot, so displaced cards end in the inventory.
		/// </summary>
		static void Optimizer(Connection c, Request r)
		{
			bool batter = r.Byte() == 1;
			Account a = c.Account;
			if (a == null)
				return;
			byte equipType = batter ? Card.EQUIP_BATTER : Card.EQUIP_PITCHER;
			byte invenType = (byte)(equipType + 2);

			List<Card> pool = a.Cards.FindAll(x => x.Type == equipType || x.Type == invenType);
			Dictionary<Card, int> overall = new Dictionary<Card, int>();
			foreach (Card card in pool)
				overall[card] = Overall(c, card);
			pool.Sort((x, y) => overall[x] != overall[y] ? overall[y].CompareTo(overall[x]) : x.UID.CompareTo(y.UID));
			List<Card> best = new List<Card>();
			HashSet<int> players = new HashSet<int>();
			foreach (Card card in pool)
			{
				if (players.Add(PlayerKey(c, card.CardId)))
					best.Add(card);
			}

			// slot -> (card, slot2, position)
			SortedDictionary<int, Card> lineup = new SortedDictionary<int, Card>();
			Dictionary<Card, int[]> place = new Dictionary<Card, int[]>();
			if (batter)
				BatterLineup(c, best, lineup, place);
			else
				PitcherLineup(c, best, lineup, place);

			foreach (Card card in pool)
			{
				if (!place.ContainsKey(card) && card.Type == equipType)
				{
					card.Type = invenType;
					card.Position = (byte)MainPosition(c, card.CardId);
				}
			}
			Packet p = new Packet().Byte(OK).Byte(lineup.Count);
			foreach (KeyValuePair<int, Card> entry in lineup)
			{
				Card card = entry.Value;
				card.Type = equipType;
				card.Slot = (byte)entry.Key;
				card.Slot2 = (byte)place[card][0];
				card.Position = (byte)place[card][1];
				p.Int32(card.UID).Byte(card.Type).Byte(card.Slot).Byte(card.Slot2).Byte(card.Position);
			}
			int slot = 0;
			foreach (Card card in a.Cards)
			{
				if (card.Type == invenType)
					card.Slot = card.Slot2 = (byte)slot++;
			}
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_OPTIMIZER, p);
		}

		static void BatterLineup(Connection c, List<Card> best, SortedDictionary<int, Card> lineup, Dictionary<Card, int[]> place)
		{
			List<Card> left = new List<Card>(best);
			List<Card> fielders = new List<Card>();
			foreach (int position in FIELD_ORDER)
			{
				Card pick = left.Find(x => MainPosition(c, x.CardId) == position);
				if (pick == null && left.Count > 0)
					pick = left[0];
				if (pick == null)
					break;
				left.Remove(pick);
				fielders.Add(pick);
				place[pick] = new int[] { 0, position };
			}
			List<Card> starters = new List<Card>(fielders);
			Card dh = left.Count > 0 ? left[0] : null;
			if (dh != null)
			{
				left.Remove(dh);
				starters.Add(dh);
				place[dh] = new int[] { NDH_BENCH, POS_DH };
			}
			Dictionary<Card, int> batting = new Dictionary<Card, int>();
			foreach (Card card in starters)
				batting[card] = Batting(c, card);
			starters.Sort((x, y) => batting[x] != batting[y] ? batting[y].CompareTo(batting[x]) : x.UID.CompareTo(y.UID));
			int ndh = 0;
			for (int i = 0; i < starters.Count; ++i)
			{
				lineup[i] = starters[i];
				if (starters[i] != dh)
					place[starters[i]][0] = ndh++;
			}
			int bench = dh != null ? NDH_BENCH + 1 : NDH_BENCH;
			for (int i = 0; i < BATTER_SLOTS - LINEUP && i < left.Count; ++i)
			{
				lineup[LINEUP + i] = left[i];
				place[left[i]] = new int[] { bench++, POS_EMPTY };
			}
		}

		static void PitcherLineup(Connection c, List<Card> best, SortedDictionary<int, Card> lineup, Dictionary<Card, int[]> place)
		{
			List<Card> left = new List<Card>(best);
			for (int i = 0; i < STARTING_PITCHERS; ++i)
			{
				Card pick = left.Find(x => Tables.Int(PlayerRow(c, x.CardId), COL_PLAYER_SUB_POSITION) == SUB_STARTER);
				if (pick == null && left.Count > 0)
					pick = left[0];
				if (pick == null)
					return;
				left.Remove(pick);
				lineup[i] = pick;
				place[pick] = new int[] { i == 0 ? NDH_PITCHER : Card.NO_ORDER, POS_PITCHER };
			}
			Card closer = left.Find(x => Tables.Int(PlayerRow(c, x.CardId), COL_PLAYER_SUB_POSITION) == SUB_CLOSER);
			if (closer == null && left.Count > 0)
				closer = left[0];
			if (closer == null)
				return;
			left.Remove(closer);
			lineup[CLOSER_SLOT] = closer;
			place[closer] = new int[] { Card.NO_ORDER, POS_P_EMPTY };
			for (int i = STARTING_PITCHERS; i < CLOSER_SLOT && left.Count > 0; ++i)
			{
				lineup[i] = left[0];
				place[left[0]] = new int[] { Card.NO_ORDER, POS_P_EMPTY };
				left.RemoveAt(0);
			}
		}

		/// <summary>
		/// Two batters of the line-up exchange their defence positions (card 1's is sent as it is
		/// now); the reply carries no slots, so a bench player cannot come in this way. A fielder
		/// and the DH also exchange their batting orders without the DH, where only fielders bat.
		/// </summary>
		static void UpdatePosition(Connection c, Request r)
		{
			int uid1 = r.Int32();
			byte position1 = r.Byte();
			int uid2 = r.Int32();
			Account a = c.Account;
			Card one = Find(a, Card.EQUIP_BATTER, uid1);
			Card two = Find(a, Card.EQUIP_BATTER, uid2);
			if (one == null || two == null || one == two || one.Position != position1 || one.Slot >= LINEUP || two.Slot >= LINEUP)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATE_POSITION, new Packet().Byte(INVALID));
				return;
			}
			if (IsFielding(one.Position) != IsFielding(two.Position))
			{
				byte slot2 = one.Slot2;
				one.Slot2 = two.Slot2;
				two.Slot2 = slot2;
			}
			one.Position = two.Position;
			two.Position = position1;

			Packet p = new Packet().Byte(OK).Byte(2);
			foreach (Card card in new Card[] { one, two })
				p.Int32(card.UID).Byte(card.Position).Byte(card.Slot2);
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATE_POSITION, p);
		}

		static bool IsFielding(int position)
		{
			return position >= POS_CATCHER && position <= POS_RIGHTFIELD;
		}

		// The team deck applied now (0: none); kept if the deck table knows it.
		static void TeamDeck(Connection c, Request r)
		{
			int deck = r.Int32();
			Account a = c.Account;
			if (a != null && (deck == 0 || c.Tables.Row("BTeamDeckTBL", deck) != null))
				a.TeamDeck = deck;
		}

		//--------------------------------------------------------------------------------------
		// Enchant and experience

		/// <summary>
		/// Enchants a card whose experience is full and whose enchant is below its kind's maximum.
		/// The cost in points is the card's row of BRuleEnchant (kind, enchant so far); the chance
		/// is that row's rate, else it falls as the enchants mount: (max - enchant) in (max + 1).
		/// An enchant-chance item (itemUID) adds its value and is used up. Success adds an enchant
		/// and one to the chosen stat; either way the experience starts again. The reply ends with
		/// the point and cash left.
		/// </summary>
		static void Enchant(Connection c, Request r)
		{
			byte type = r.Byte();
			int uid = r.Int32();
			byte stat = r.Byte();
			int itemUID = r.Int32();
			Account a = c.Account;
			Card card = Find(a, type, uid);
			Item booster = itemUID != 0 ? a.FindItem(itemUID) : null;
			int max = card == null ? 0 : MaxEnchant(c, card.CardId);
			if (card == null || card.Enchant >= max || card.Exp < MaxExp(c, card.CardId)
				|| Array.IndexOf(card.IsBatter ? BATTER_ENCHANT : PITCHER_ENCHANT, (int)stat) < 0
				|| (itemUID != 0 && (booster == null || ItemGrant.Effect(c, booster.ItemId) != EFFECT_ENCHANT_UP)))
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_ENCHANT, new Packet().Byte(INVALID));
				return;
			}

			int kind = Kind(c, card.CardId);
			string[] rule = null;
			List<string[]> rules = c.Tables.Rows("BRuleEnchant");
			int index = kind < ENCHANT_OFFSET.Length && ENCHANT_OFFSET[kind] >= 0 ? ENCHANT_OFFSET[kind] + card.Enchant : -1;
			if (index >= 0 && index < rules.Count)
				rule = rules[index];
			int cost = Tables.Int(rule, COL_ENCHANT_COST);
			if (a.Point < cost)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_ENCHANT, new Packet().Byte(NO_POINT));
				return;
			}
			int rate = rule != null && rule.Length > COL_ENCHANT_RATE ? Tables.Int(rule, COL_ENCHANT_RATE) : 100 * (max - card.Enchant) / (max + 1);
			if (booster != null)
			{
				rate += Tables.Int(c.Tables.Row("BItemTBL", booster.ItemId), ItemGrant.COL_EFFECT_VALUE);
				ItemGrant.Use(a, booster, 1);
			}

			a.Point -= cost;
			bool success = c.Accounts.Random.Next(100) < rate;
			if (success)
			{
				++card.Enchant;
				AddAbility(card, stat, 1);
			}
			card.Exp = 0;
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_ENCHANT, new Packet().Byte(OK).Byte(type).Int32(uid).Byte(stat).Byte(success ? 1 : 0)
				.Int32(a.Point).Int32(a.Cash));
		}

		/// <summary>
		/// Feeds inventory cards to a card: each gives the experience of its kind (GameCommonTBL's
		/// reinforcement points, special cards their own), up to the card's maximum; the materials
		/// are gone.
		/// </summary>
		static void UpdateExp(Connection c, Request r)
		{
			byte type = r.Byte();
			int uid = r.Int32();
			Account a = c.Account;
			Card card = Find(a, type, uid);
			List<Card> materials = ReadInventoryCards(r, a, card);
			float max = card == null ? 0 : MaxExp(c, card.CardId);
			if (card == null || materials == null || materials.Count == 0 || card.Exp >= max || card.Enchant >= MaxEnchant(c, card.CardId))
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD, new Packet().Byte(INVALID));
				return;
			}

			float exp = card.Exp;
			foreach (Card m in materials)
				exp += c.Tables.GameCommon((IsSpecial(c, m.CardId) ? GC_EXP_SPECIAL : GC_EXP_NORMAL) + Kind(c, m.CardId) - KIND_BASIC);
			card.Exp = Math.Min(max, exp);
			Remove(a, materials);

			Packet p = new Packet().Byte(OK).Byte(type).Int32(uid).Float(card.Exp);
			WriteCards(p, materials);
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD, p);
		}

		//--------------------------------------------------------------------------------------
		// Mix, trade, upgrade

		// The cards' trade value: the sum of their kinds' mix values.
		static int TradeValue(Connection c, List<Card> cards)
		{
			int value = 0;
			foreach (Card card in cards)
				value += KindValue(c, GC_MIX_VALUE, Kind(c, card.CardId), KIND_CAREERHIGH);
			return value;
		}

		// A kind drawn by the chances of a BRuleMix row (else the given kind).
		static int DrawKind(Connection c, string[] rule, int otherwise)
		{
			int total = 0;
			for (int k = 0; k < KINDS; ++k)
				total += Math.Max(0, Tables.Int(rule, COL_MIX_CHANCE + k));
			if (total <= 0)
				return otherwise;
			int roll = c.Accounts.Random.Next(total);
			for (int k = 0; k < KINDS; ++k)
			{
				roll -= Math.Max(0, Tables.Int(rule, COL_MIX_CHANCE + k));
				if (roll < 0)
					return k + 1;
			}
			return otherwise;
		}

		/// <summary>
		/// A card of BPlayerCardTBL: a batter or a pitcher, of the kind, from a team of the league
		/// (1 AL, 2 NL) and region (1 east, 2 central, 3 west) when asked, none of except. The kind,
		/// then the team, give way when no card fits. 0 when the table has none.
		/// </summary>
		static int DrawCard(Connection c, bool pitcher, int kind, int league, int region, ICollection<int> except)
		{
			List<int> ofRole = new List<int>();
			foreach (string[] row in c.Tables.Rows("BPlayerCardTBL"))
			{
				int id = Tables.Int(row, 0);
				if (id > 0 && IsPitcherCard(c, id) == pitcher && !except.Contains(id))
					ofRole.Add(id);
			}
			List<int> ofTeam = ofRole.FindAll(id => InLeague(TeamDivision(c, id), league, region));
			List<int> pool = ofTeam.FindAll(id => Kind(c, id) == kind);
			if (pool.Count == 0)
				pool = ofTeam;
			if (pool.Count == 0)
				pool = ofRole.FindAll(id => Kind(c, id) == kind);
			if (pool.Count == 0)
				pool = ofRole;
			return pool.Count == 0 ? 0 : pool[c.Accounts.Random.Next(pool.Count)];
		}

		static bool InLeague(int division, int league, int region)
		{
			if (league == 0)
				return true;
			if ((league == 1) != (division >= 4))
				return false;
			return region == 0 || (division - 1) % 3 == 3 - region;
		}

		/// <summary>
		/// Mixes three to five inventory cards into one new card, paid by the best kind among them
		/// (GameCommonTBL: in gold GOLD_MIX_VALUE, in cash STAR_MIX_VALUE). The new card's kind is
		/// drawn by the BRuleMix row of the cards' trade value; it is a batter or a pitcher as the
		/// first card is.
		/// </summary>
		static void Mix(Connection c, Request r)
		{
			byte money = r.Byte();
			Account a = c.Account;
			List<Card> cards = ReadInventoryCards(r, a, null);
			string[] rule = cards == null ? null : c.Tables.Row("BRuleMix", TradeValue(c, cards));
			if (cards == null || cards.Count < MIX_MIN_CARDS || cards.Count > MIX_MAX_CARDS || rule == null || money > 1)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_MIX, new Packet().Byte(INVALID));
				return;
			}
			int kind = KIND_BASIC;
			foreach (Card card in cards)
				kind = Math.Max(kind, Kind(c, card.CardId));
			int price = money == 0 ? KindValue(c, GC_GOLD_MIX_VALUE, kind, KIND_CAREERHIGH) : KindValue(c, GC_STAR_MIX_VALUE, kind, KIND_LEGEND);
			if (money == 0 ? a.Point < price : a.Cash < price)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_MIX, new Packet().Byte(money == 0 ? NO_POINT : NO_CASH));
				return;
			}
			bool pitcher = IsPitcherCard(c, cards[0].CardId);
			byte invenType = InvenType(pitcher);
			int cardId = DrawCard(c, pitcher, DrawKind(c, rule, kind), 0, 0, new int[0]);
			if (cardId == 0 || a.Cards.FindAll(x => x.Type == invenType && !cards.Contains(x)).Count >= InvenCapacity(a, invenType))
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_MIX, new Packet().Byte(INVALID));
				return;
			}

			if (money == 0)
				a.Point -= price;
			else
				a.Cash -= price;
			Remove(a, cards);
			Card made = AddInventoryCard(c, a, cardId);
			Packet p = new Packet().Byte(OK).Int32(a.Point).Int32(a.Cash);
			WriteCards(p, cards);
			made.Write(p);
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_MIX, p);
		}

		// Up to four candidates: count of them drawn, the rest 0.
		static void DrawCandidates(Connection c, Account a, string[] rule, bool pitcher, int count)
		{
			List<int> drawn = new List<int>();
			for (int i = 0; i < a.TradePlayer.Length; ++i)
			{
				int id = i < count ? DrawCard(c, pitcher, DrawKind(c, rule, KIND_REGULAR), a.TradeLeague, a.TradeRegion, drawn) : 0;
				a.TradePlayer[i] = id;
				if (id != 0)
					drawn.Add(id);
			}
		}

		static bool Pay(Account a, int moneyType, int cost)
		{
			if (cost <= 0)
				return true;
			if (moneyType == MONEY_CASH)
			{
				if (a.Cash < cost)
					return false;
				a.Cash -= cost;
				return true;
			}
			if (a.Point < cost)
				return false;
			a.Point -= cost;
			return true;
		}

		/// <summary>
		/// Trades three to five inventory cards for candidates to choose from (one fewer than the
		/// cards), drawn by the BRuleMix row of their trade value: its cost (gold or cash), plus
		/// GameCommonTBL's price of the league and region options (cash). The candidates are batters
		/// or pitchers as the first card is. reTrade 1 draws the pending trade's candidates again,
		/// one fewer, once, at the row's retrade cost.
		/// </summary>
		static void Trade(Connection c, Request r)
		{
			byte reTrade = r.Byte();
			r.Int32();		// the cash the client reckons
			r.Int32();		// the gold the client reckons
			byte league = r.Byte();
			byte region = r.Byte();
			Account a = c.Account;
			List<Card> cards = ReadInventoryCards(r, a, null);
			bool pending = a.TradePlayer[0] != 0;
			string[] rule;
			List<Card> spent;
			bool pitcher;
			int count;
			byte result = OK;

			if (reTrade == 1)
			{
				rule = c.Tables.Row("BRuleMix", a.TradeValue);
				count = Array.FindAll(a.TradePlayer, id => id != 0).Length - 1;
				pitcher = pending && IsPitcherCard(c, a.TradePlayer[0]);
				spent = new List<Card>();
				if (!pending || a.ReTrade != 0 || rule == null || count < 1 || cards == null || cards.Count != 0)
					result = INVALID;
				else if (!Pay(a, Tables.Int(rule, COL_MIX_RETRADE_TYPE), Tables.Int(rule, COL_MIX_RETRADE_COST)))
					result = Tables.Int(rule, COL_MIX_RETRADE_TYPE) == MONEY_CASH ? NO_CASH : NO_POINT;
			}
			else
			{
				rule = cards == null ? null : c.Tables.Row("BRuleMix", TradeValue(c, cards));
				count = cards == null ? 0 : cards.Count - 1;
				pitcher = cards != null && cards.Count > 0 && IsPitcherCard(c, cards[0].CardId);
				spent = cards;
				int optionCash = league == 0 ? 0 : (int)c.Tables.GameCommon(GC_MIX_LEAGUE) + (region == 0 ? 0 : (int)c.Tables.GameCommon(GC_MIX_DIVISION));
				int moneyType = Tables.Int(rule, COL_MIX_TYPE);
				int cost = Tables.Int(rule, COL_MIX_COST);
				int cash = optionCash + (moneyType == MONEY_CASH ? cost : 0);
				int gold = moneyType == MONEY_CASH ? 0 : cost;
				if (pending || rule == null || cards.Count < MIX_MIN_CARDS || cards.Count > MIX_MAX_CARDS || league > 2 || region > 3)
					result = INVALID;
				else if (a.Cash < cash)
					result = NO_CASH;
				else if (a.Point < gold)
					result = NO_POINT;
				else
				{
					a.Cash -= cash;
					a.Point -= gold;
					a.TradeValue = TradeValue(c, cards);
					a.TradeLeague = league;
					a.TradeRegion = league == 0 ? (byte)0 : region;
					a.ReTrade = 0;
					Remove(a, cards);
				}
			}
			if (result != OK)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_TRADE, new Packet().Byte(result));
				return;
			}

			DrawCandidates(c, a, rule, pitcher, count);
			a.ReTrade = reTrade;
			Packet p = new Packet().Byte(OK).Byte(reTrade).Int32(a.Point).Int32(a.Cash);
			WriteCards(p, spent);
			foreach (int id in a.TradePlayer)
				p.Int32(id);
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_TRADE, p);
		}

		// The chosen candidate of the pending trade becomes a card of the inventory.
		static void TradeAgreement(Connection c, Request r)
		{
			int cardId = r.Int32();
			Account a = c.Account;
			if (cardId == 0 || Array.IndexOf(a.TradePlayer, cardId) < 0 || CardRow(c, cardId) == null)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_TRADE_AGREEMENT, new Packet().Byte(INVALID));
				return;
			}
			Card card = AddInventoryCard(c, a, cardId);
			if (card == null)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_TRADE_AGREEMENT, new Packet().Byte(INVEN_FULL));
				return;
			}
			Array.Clear(a.TradePlayer, 0, a.TradePlayer.Length);
			a.ReTrade = 0;
			a.TradeValue = 0;
			Packet p = new Packet().Byte(OK);
			card.Write(p);
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_TRADE_AGREEMENT, p);
		}

		/// <summary>
		/// Upgrades a card at its maximum enchant to the same player's card of the next kind, with a
		/// material card of the same kind at its maximum too, or (matUID -1) paying BRuleMixUp's fill
		/// cash instead; either way its gold. The chance grows with each failure so that the card's
		/// mix try count (BPlayerCardTBL) is the last try needed: 1 in (tries - failures). A failure
		/// spends the material only; a success spends both and the new card takes the old one's
		/// place and stats, its enchants added to the accrued ones (which GetClassUpCount counts by
		/// kind), its enchant and experience starting again.
		/// </summary>
		static void MixUp(Connection c, Request r)
		{
			byte type = r.Byte();
			int uid = r.Int32();
			byte matType = r.Byte();
			int matUID = r.Int32();
			Account a = c.Account;
			Card card = Find(a, type, uid);
			Card material = matUID == -1 ? null : Find(a, matType, matUID);
			int kind = card == null ? 0 : Kind(c, card.CardId);
			string[] cost = kind >= KIND_REGULAR && kind <= KIND_GOLDEN && c.Tables.Rows("BRuleMixUp").Count > kind - KIND_REGULAR
				? c.Tables.Rows("BRuleMixUp")[kind - KIND_REGULAR] : null;
			int next = card == null ? 0 : card.CardId + 1;
			int tries = card == null ? 0 : Tables.Int(CardRow(c, card.CardId), COL_CARD_MIX_TRY);
			if (card == null || cost == null || tries <= 0 || card.Enchant < MaxEnchant(c, card.CardId)
				|| CardRow(c, next) == null || Kind(c, next) != kind + 1
				|| Tables.Int(CardRow(c, next), COL_CARD_PLAYER) != Tables.Int(CardRow(c, card.CardId), COL_CARD_PLAYER)
				|| (matUID != -1 && (material == null || material == card || Kind(c, material.CardId) != kind
					|| material.Enchant < MaxEnchant(c, material.CardId))))
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_MIXUP, new Packet().Byte(INVALID));
				return;
			}
			int gold = Tables.Int(cost, COL_MIXUP_GOLD);
			int cash = material == null ? Tables.Int(cost, COL_MIXUP_FILL_CASH) : 0;
			if (a.Point < gold || a.Cash < cash)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_MIXUP, new Packet().Byte(a.Point < gold ? NO_POINT : NO_CASH));
				return;
			}

			a.Point -= gold;
			a.Cash -= cash;
			bool success = c.Accounts.Random.Next(Math.Max(1, tries - card.MixFails)) == 0;
			List<Card> spent = new List<Card>();
			if (success)
				spent.Add(card);
			if (material != null)
				spent.Add(material);
			Remove(a, spent);

			Card made = null;
			if (success)
			{
				made = new Card();
				made.UID = c.Accounts.NewUID();
				made.CardId = next;
				made.Type = card.Type;
				made.Slot = card.Slot;
				made.Slot2 = card.Slot2;
				made.Position = card.Position;
				made.Condition = card.Condition;
				made.Stamina = card.Stamina;
				made.AccrueEnchant = (byte)Math.Min(byte.MaxValue, card.AccrueEnchant + card.Enchant);
				made.Abilities.AddRange(card.Abilities);
				a.Cards.Add(made);
			}
			else
				++card.MixFails;

			Packet p = new Packet().Byte(OK).Byte(success ? 1 : 0).Int32(a.Point).Int32(a.Cash);
			WriteCards(p, spent);
			if (made != null)
				made.Write(p);
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_MIXUP, p);
		}

		// Releases an inventory card.
		static void CardDelete(Connection c, Request r)
		{
			byte type = r.Byte();
			int uid = r.Int32();
			Account a = c.Account;
			Card card = Find(a, type, uid);
			if (card == null || card.IsEquipped)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMCARD_DELETE, new Packet().Byte(INVALID));
				return;
			}
			a.Cards.Remove(card);
			c.Send(PROTOCAL_TYPE.A_TEAMCARD_DELETE, new Packet().Byte(OK).Byte(type).Int32(uid));
		}

		//--------------------------------------------------------------------------------------
		// Items

		/// <summary>
		/// A condition item raises the card's condition by its value (at least one step, at most
		/// the best); a stamina item fills its stamina (by its value, else to the full: the card's
		/// strength, which the client's card holds as its most). The reply carries the value after.
		/// </summary>
		static void ItemUseCard(Connection c, Request r)
		{
			byte type = r.Byte();
			int cardUID = r.Int32();
			int itemUID = r.Int32();
			Account a = c.Account;
			Card card = Find(a, type, cardUID);
			Item item = a.FindItem(itemUID);
			int effect = item == null ? 0 : ItemGrant.Effect(c, item.ItemId);
			int value = item == null ? 0 : Tables.Int(c.Tables.Row("BItemTBL", item.ItemId), ItemGrant.COL_EFFECT_VALUE);
			int full = card == null ? 0 : Tables.Int(CardRow(c, card.CardId), COL_CARD_STRENGTH);
			Packet p = new Packet().Byte(type).Int32(cardUID).Int32(itemUID);
			if (card == null || !(effect == EFFECT_CONDITION_UP || effect == EFFECT_FILL_HEALTH)
				|| (effect == EFFECT_CONDITION_UP ? card.Condition >= CONDITION_BEST : card.Stamina >= full))
			{
				c.Send(PROTOCAL_TYPE.A_TEAMITEM_USECARD, p.Byte(INVALID).Byte(effect).Byte(0));
				return;
			}
			ItemGrant.Use(a, item, 1);
			if (effect == EFFECT_CONDITION_UP)
				card.Condition = (byte)Math.Min(CONDITION_BEST, card.Condition + Math.Max(1, value));
			else
				card.Stamina = (byte)(value > 0 ? Math.Min(full, card.Stamina + value) : full);
			c.Send(PROTOCAL_TYPE.A_TEAMITEM_USECARD, p.Byte(OK).Byte(effect)
				.Byte(effect == EFFECT_CONDITION_UP ? card.Condition : card.Stamina));
		}

		/// <summary>
		/// Puts a uniform on in an equip slot (the one worn there comes off) or takes it off.
		/// </summary>
		static void ItemEquip(Connection c, Request r)
		{
			byte equip = r.Byte();
			int uid = r.Int32();
			byte takeOn = r.Byte();
			byte slot = r.Byte();
			Account a = c.Account;
			Item item = a.FindItem(uid);
			bool uniform = item != null && ItemGrant.Category(c, item.ItemId) == ItemGrant.CATEGORY_UNIFORM;
			bool expired = item != null && item.Expire != DateTime.MinValue && item.Expire < DateTime.Now;
			if (!uniform || equip != takeOn || equip > 1 || (equip == 1 ? expired : item.Equip == 0))
			{
				c.Send(PROTOCAL_TYPE.A_TEAMITEM_EQUIP, new Packet().Byte(INVALID));
				return;
			}
			if (equip == 1)
			{
				foreach (Item worn in a.Items)
				{
					if (worn != item && worn.Equip != 0 && worn.EquipSlot == slot && ItemGrant.Category(c, worn.ItemId) == ItemGrant.CATEGORY_UNIFORM)
					{
						worn.Equip = 0;
						worn.EquipSlot = 0;
					}
				}
				item.Equip = 1;
				item.EquipSlot = slot;
			}
			else
			{
				item.Equip = 0;
				item.EquipSlot = 0;
			}
			c.Send(PROTOCAL_TYPE.A_TEAMITEM_EQUIP, new Packet().Byte(OK).Int32(uid).Byte(equip).Byte(slot));
		}

		// Throws an inventory item away (not one worn).
		static void ItemDelete(Connection c, Request r)
		{
			byte category = r.Byte();
			int uid = r.Int32();
			Account a = c.Account;
			Item item = a.FindItem(uid);
			if (item == null || item.Equip != 0 || ItemGrant.Category(c, item.ItemId) != category)
			{
				c.Send(PROTOCAL_TYPE.A_TEAMITEM_DELETE, new Packet().Byte(INVALID));
				return;
			}
			a.Items.Remove(item);
			c.Send(PROTOCAL_TYPE.A_TEAMITEM_DELETE, new Packet().Byte(OK).Byte(category).Int32(uid));
		}
	}
}

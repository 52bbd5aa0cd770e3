// Stands in for the game's TCP server (not part of the project): one player's account.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>A player's account, team and holdings, as the server keeps them.</summary>
	internal class Account
	{
		// What a new account starts with (the stand-in's own grant).
		public const int START_POINT = 10000;
		public const int START_CASH = 100;
		public const byte START_INVEN_SLOTS = 5;
		// The card inventories hold at least a lineup's worth: the client lists the equipped cards in the
		// inventory's pool of card views (TeamManagementCardDlsplayMgr), as its 15-slot panels show.
		public const byte START_CARD_SLOTS = 15;

		public int GameIndex;
		public string LoginName;
		public Guid Key;
		public string Uuid;
		public string Udid;
		public string LiveId;

		public byte TeamUID;				// 0: no team yet
		public string TeamName = string.Empty;
		public int TeamDeck;
		public short TeamRating;

		public int Point = START_POINT;
		public int Cash = START_CASH;
		public int Mileage;
		public int Country;

		public byte PitcherInven = START_CARD_SLOTS;
		public byte BatterInven = START_CARD_SLOTS;
		public byte UniformInven = START_INVEN_SLOTS;
		public byte ItemInven = START_INVEN_SLOTS;
		public byte CouponInven = START_INVEN_SLOTS;

		public int PendingCharge;			// BCommonChargeTBL uid of the purchase begun
		public string PendingTID;
		public byte FirstPurchase;
		public readonly int[] TradePlayer = new int[4];
		public byte ReTrade;
		public int TradeValue;
		public byte TradeLeague;			// the pending trade's options (R_TEAMCARD_TRADE)
		public byte TradeRegion;

		public readonly List<Card> Cards = new List<Card>();
		public readonly List<Item> Items = new List<Item>();
		public readonly List<Mail> Mails = new List<Mail>();

		public readonly List<int> CompleteMissions = new List<int>();
		public readonly List<int> AcceptMissions = new List<int>();
		public readonly List<DailyMission> DailyMissions = new List<DailyMission>();
		public DateTime DailyMissionDate;

		// Match in progress per slot of the client's m_MatchInfo (1: the league's): its id and fast-mode flag.
		public readonly int[] MatchUID = new int[2];
		public readonly byte[] MatchFast = new byte[2];

		public readonly List<int> OneTimeBought = new List<int>();

		public DateTime AttendanceDate;
		public int AttendanceMonth;
		public int AttendanceDays;

		public readonly League League = new League();
		public readonly MatchDay MatchDay = new MatchDay();
		public readonly Battle Battle = new Battle();

		public bool HasTeam { get { return TeamUID != 0; } }

		public Card FindCard(int uid)
		{
			return Cards.Find(c => c.UID == uid);
		}

		public Item FindItem(int uid)
		{
			return Items.Find(i => i.UID == uid);
		}
	}

	internal class DailyMission
	{
		public int MissionID;
		public byte Status;		// 0 accepted, 1 complete
	}
}

// Stands in for the game's TCP server (not part of the project): a player's match-day record.
using System;

namespace GameServer
{
	/// <summary>
	/// The match-day mode of one day: the games started, the best points and the per-team record of
	/// that game (as the client reports them), and the AI team's rating in it; and the rank reward of
	/// a day past not yet shown.
	/// </summary>
	internal class MatchDay
	{
		public DateTime Date;
		public int Point;
		public int Played;
		public byte EnemyRate;
		public readonly short[] MyRecord = new short[10];
		public readonly short[] EnemyRecord = new short[10];
		public int[] Reward;		// item, count, item, count: the day's rank reward, for A_MATCHDAY_MYINFO

		/// <summary>A new day starts a new record.</summary>
		public MatchDay Today(DateTime today)
		{
			if (Date != today)
			{
				Date = today;
				Point = 0;
				Played = 0;
				EnemyRate = 0;
				Array.Clear(MyRecord, 0, MyRecord.Length);
				Array.Clear(EnemyRecord, 0, EnemyRecord.Length);
			}
			return this;
		}
	}
}

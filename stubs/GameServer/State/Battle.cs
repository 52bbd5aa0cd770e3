// Stands in for the game's TCP server (not part of the project): a player's battle-mode record.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// The battle mode (played against other teams' line-ups): the season's record and ranking
	/// score, the tickets, the match in hand, the match history and a season reward not yet shown.
	/// </summary>
	internal class Battle
	{
		public const int START_SCORE = 1000;

		public ushort Season;				// 0: never in a battle season
		public int Score = START_SCORE;		// ranking score
		public int Wins;
		public int Losses;
		public int Draws;
		public int MatchCount;
		public int WinPoint;				// score earned by wins
		public int StreakPoint;				// score earned by winning streaks
		public int RevengePoint;			// score earned by revenges
		public int RevengeCount;
		public int Streak;
		public int MaxStreak;

		public int Tickets = -1;			// -1: not handed out yet
		public DateTime TicketTime;			// when the next ticket's time began to run
		public byte Rotation;				// the starting pitcher of the next match

		// The match in hand (R_BATTLE_START until R_BATTLE_END).
		public int MatchUID;
		public int EnemyGameIndex;
		public bool Revenge;
		public int NextEnterPoint = BattleHandlers.ENTER_POINT;

		public readonly List<BattleRecord> History = new List<BattleRecord>();	// newest first
		public int[] SeasonReward;			// E_BATTLE_REWARDSEASON not yet sent
	}

	/// <summary>One match of the history, seen from the account that keeps it.</summary>
	internal class BattleRecord
	{
		public int EnemyGameIndex;
		public int MyScore;
		public int EnemyScore;
		public bool Attacked;				// this account started the match
		public bool Disconnected;			// the match was left unfinished
		public bool RevengeOpen;			// lost, and not yet won back
	}
}

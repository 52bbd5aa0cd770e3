// Stands in for the game's TCP server (not part of the project): a player's match-day record.
namespace GameServer
{
	/// <summary>The match-day mode: points, results and the per-team record the client reports.</summary>
	internal class MatchDay
	{
		public int Point;
		public int Wins;
		public int Draws;
		public int Losses;
		public int Rematches;
		public int AwayCount;
		public int Played;
		public byte EnemyRate;
		public readonly short[] AwayRecord = new short[10];
		public readonly short[] HomeRecord = new short[10];
	}
}

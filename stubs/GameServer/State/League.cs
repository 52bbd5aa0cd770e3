// Stands in for the game's TCP server (not part of the project): a player's league season.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>The league season in play and the last result the client reported for its match.</summary>
	internal class League
	{
		public byte Type;
		public byte Level;
		public byte Season;
		public bool MyHome;		// the player's team at home in the match in hand

		// N_GAME_RESULT of the match in hand: (card uid, result) of batters and pitchers, the score.
		public readonly List<int[]> BatterResults = new List<int[]>();
		public readonly List<int[]> PitcherResults = new List<int[]>();
		public int MyScore = -1;
		public int OtherScore = -1;
		public int PlayCount;		// hand-played parts of the match

		public void Reset()
		{
			Season = 0;
			ClearResult();
		}

		public void ClearResult()
		{
			BatterResults.Clear();
			PitcherResults.Clear();
			MyScore = OtherScore = -1;
			PlayCount = 0;
		}
	}
}

// Stands in for the game's TCP server (not part of the project): one mail in a player's mailbox.
using System;

namespace GameServer
{
	/// <summary>A mail carrying an item (or points, cash) to claim.</summary>
	internal class Mail
	{
		public int UID;
		public byte Type;
		public int ItemId;
		public int Count;
		public DateTime Expire;
	}
}

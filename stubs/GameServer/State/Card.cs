// Stands in for the game's TCP server (not part of the project): one player card of a team.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// A player card as N_GAME_PLAYINFO carries it (the arguments of MyTeamPlayerCardManager.CreateCard).
	/// </summary>
	internal class Card
	{
		// PLAYERCARD_SLOT_TYPE
		public const byte EQUIP_BATTER = 0;
		public const byte EQUIP_PITCHER = 1;
		public const byte INVEN_BATTER = 2;
		public const byte INVEN_PITCHER = 3;

		public const byte CONDITION_NORMAL = 2;
		public const byte FULL_STAMINA = 100;
		public const byte NO_ORDER = 0xFF;

		public int UID;
		public int CardId;			// BPlayerCardTBL uid
		public byte Type;
		public byte Slot;			// batting order / rotation slot
		public byte Position;		// defence position
		public byte Condition = CONDITION_NORMAL;
		public byte AccrueEnchant;
		public byte Enchant;
		public float Exp;
		public byte Stamina = FULL_STAMINA;
		public byte Slot2 = NO_ORDER;	// batting order without the designated hitter
		public readonly List<byte[]> Abilities = new List<byte[]>();	// (index, value)
		public int MixFails;			// failed upgrades (R_TEAMCARD_MIXUP) since the last success

		public bool IsBatter { get { return Type == EQUIP_BATTER || Type == INVEN_BATTER; } }
		public bool IsEquipped { get { return Type == EQUIP_BATTER || Type == EQUIP_PITCHER; } }

		public void Write(Packet p)
		{
			p.Byte(Type).Int32(UID).Int32(CardId).Byte(Slot).Byte(Position).Byte(Condition)
				.Byte(AccrueEnchant).Byte(Enchant).Float(Exp).Byte(Stamina).Byte(Slot2);
			p.Byte(Abilities.Count);
			foreach (byte[] a in Abilities)
				p.Byte(a[0]).Byte(a[1]);
		}
	}
}

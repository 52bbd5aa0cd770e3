// Stands in for the game's TCP server (not part of the project): one inventory item.
using System;

namespace GameServer
{
	/// <summary>
	/// An inventory item as N_GAME_PLAYINFO carries it (the arguments of MyItemManager.AddInventoryItem):
	/// the expiry goes out as days left, which the client adds to its own clock.
	/// </summary>
	internal class Item
	{
		public int UID;
		public int ItemId;			// BItemTBL uid
		public byte EquipSlot;
		public DateTime Expire;		// DateTime.MinValue: never
		public byte Equip;
		public ushort Count = 1;

		public double DaysLeft
		{
			get { return Expire == DateTime.MinValue ? 0 : Math.Max(0.0, (Expire - DateTime.Now).TotalDays); }
		}

		public void Write(Packet p)
		{
			p.Int32(UID).Int32(ItemId).Byte(EquipSlot).Double(DaysLeft).Byte(Equip).UInt16(Count);
		}
	}
}

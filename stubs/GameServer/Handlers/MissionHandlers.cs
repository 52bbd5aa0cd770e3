// Stands in for the game's TCP server (not part of the project): missions.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// Missions (MissionManager): the mission tables say which missions exist and which reward
	/// (BRewardTBL) each gives. Completing one pays points at once, emblems into the inventory and
	/// anything else by mail.
	/// </summary>
	internal static class MissionHandlers
	{
		static readonly string[] TABLES = { "BMissionTBL", "BDailyMissionTBL", "BSingleMissionTBL", "BMissionAchievementTBL", "BMissionChllengeTBL" };

		// MISSION_ELEMENT_STATE tags of mission rows (4, 5 and 8 are conditions and assignments)
		const int TAG_SINGLE = 1;
		const int TAG_DAILY = 3;
		const int TAG_ASSIGN = 8;
		const int TAG_BASIC = 9;
		const int TAG_CHALLENGE = 10;
		const int TAG_ACHIEVEMENT = 11;
		const int COL_UID = 1;
		const int COL_REWARD = 5;

		const int DAILY_MISSIONS = 3;
		const int REWARD_ITEMS = 3;

		// A_MISSION_COMPLETE results
		const byte COMPLETE_UNKNOWN = 1;
		const byte COMPLETE_ALREADY = 2;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_MISSION_COMPLETE, Complete);
			h.On(PROTOCAL_TYPE.R_MISSION_OBTAIN, Obtain);
			h.On(PROTOCAL_TYPE.R_MISSION_DAILY, Daily);
			h.On(PROTOCAL_TYPE.R_MISSION_OKCANCEL, OkCancel);
		}

		/// <summary>
		/// A new account's missions: every basic, challenge and achievement mission that no row of
		/// BMissionAssignTBL unlocks (those come later through R_MISSION_OBTAIN).
		/// </summary>
		public static void Begin(Connection c, Account a)
		{
			List<int> assigned = new List<int>();
			foreach (string[] row in c.Tables.Rows("BMissionAssignTBL"))
			{
				if (Tables.Int(row, 0) == TAG_ASSIGN)
					assigned.Add(Tables.Int(row, 2));
			}
			foreach (string table in TABLES)
			{
				foreach (string[] row in c.Tables.Rows(table))
				{
					int tag = Tables.Int(row, 0);
					int missionID = Tables.Int(row, COL_UID);
					if ((tag == TAG_BASIC || tag == TAG_CHALLENGE || tag == TAG_ACHIEVEMENT) && !assigned.Contains(missionID) && !a.AcceptMissions.Contains(missionID))
						a.AcceptMissions.Add(missionID);
				}
			}
		}

		static bool IsMissionTag(int tag)
		{
			return tag != 0 && tag != 4 && tag != 5 && tag != 8;
		}

		static string[] FindMission(Connection c, int missionID)
		{
			foreach (string table in TABLES)
			{
				foreach (string[] row in c.Tables.Rows(table))
				{
					if (IsMissionTag(Tables.Int(row, 0)) && Tables.Int(row, COL_UID) == missionID)
						return row;
				}
			}
			return null;
		}

		static void Complete(Connection c, Request r)
		{
			r.Byte();	// mission type
			int missionID = r.Int32();
			r.Int32();	// league id
			Account a = c.Account;

			string[] mission = FindMission(c, missionID);
			if (mission == null)
			{
				c.Send(PROTOCAL_TYPE.A_MISSION_COMPLETE, new Packet().Byte(COMPLETE_UNKNOWN).Int32(missionID));
				return;
			}
			int tag = Tables.Int(mission, 0);
			DailyMission daily = a.DailyMissions.Find(d => d.MissionID == missionID);
			if ((tag == TAG_DAILY && (daily == null || daily.Status != 0)) || (tag != TAG_SINGLE && tag != TAG_DAILY && a.CompleteMissions.Contains(missionID)))
			{
				c.Send(PROTOCAL_TYPE.A_MISSION_COMPLETE, new Packet().Byte(COMPLETE_ALREADY).Int32(missionID));
				return;
			}

			if (tag == TAG_DAILY)
				daily.Status = 1;
			else if (tag != TAG_SINGLE)
			{
				a.CompleteMissions.Add(missionID);
				a.AcceptMissions.Remove(missionID);
			}

			int points = 0;
			Packet raised = new Packet();
			Packet added = new Packet();
			int raisedCount = 0, addedCount = 0;
			string[] reward = c.Tables.Row("BRewardTBL", Tables.Int(mission, COL_REWARD));
			for (int i = 0; i < REWARD_ITEMS && reward != null; ++i)
			{
				int itemId = Tables.Int(reward, 1 + i * 2);
				int count = Tables.Int(reward, 2 + i * 2);
				if (itemId <= 0 || count <= 0)
					continue;
				switch (ItemGrant.Category(c, itemId))
				{
				case ItemGrant.CATEGORY_POINT:
					a.Point += count;
					points += count;
					break;
				case ItemGrant.CATEGORY_EMBLEM:
					bool held = a.Items.Exists(x => x.ItemId == itemId);
					Item emblem = ItemGrant.Give(c, a, itemId, count);
					if (held)
					{
						raised.Int32(emblem.UID).UInt16(count);
						++raisedCount;
					}
					else
					{
						added.Int32(emblem.UID).Int32(itemId).UInt16(count);
						++addedCount;
					}
					break;
				default:
					MailHandlers.Send(c, a, tag == TAG_ACHIEVEMENT ? MailHandlers.TYPE_ACHIEVEMENT_REWARD : MailHandlers.TYPE_MISSION_REWARD, itemId, count);
					break;
				}
			}

			Packet p = new Packet().Byte(0).Int32(missionID).Int32(points).Byte(raisedCount);
			p.Bytes(raised.ToArray()).Byte(addedCount).Bytes(added.ToArray());
			c.Send(PROTOCAL_TYPE.A_MISSION_COMPLETE, p);
		}

		static void Obtain(Connection c, Request r)
		{
			int missionID = r.Int32();
			int assignUID = r.Int32();
			Account a = c.Account;
			bool known = FindMission(c, missionID) != null;
			if (known && !a.AcceptMissions.Contains(missionID) && !a.CompleteMissions.Contains(missionID))
				a.AcceptMissions.Add(missionID);
			c.Send(PROTOCAL_TYPE.A_MISSION_OBTAIN, new Packet().Int32(missionID).Int32(assignUID).Byte(known ? 0 : 1));
		}

		/// <summary>Today's daily missions: up to three of BDailyMissionTBL, drawn once a day.</summary>
		static void Daily(Connection c, Request r)
		{
			Account a = c.Account;
			if (a.DailyMissionDate != DateTime.Today)
			{
				List<int> all = new List<int>();
				foreach (string[] row in c.Tables.Rows("BDailyMissionTBL"))
				{
					if (Tables.Int(row, 0) == TAG_DAILY)
						all.Add(Tables.Int(row, COL_UID));
				}
				a.DailyMissions.Clear();
				while (all.Count > 0 && a.DailyMissions.Count < DAILY_MISSIONS)
				{
					int pick = c.Accounts.Random.Next(all.Count);
					a.DailyMissions.Add(new DailyMission { MissionID = all[pick] });
					all.RemoveAt(pick);
				}
				a.DailyMissionDate = DateTime.Today;
			}

			List<DailyMission> open = a.DailyMissions.FindAll(d => d.Status == 0);
			Packet p = new Packet().Byte(0).Byte(open.Count);
			foreach (DailyMission d in open)
				p.Int32(d.MissionID);
			c.Send(PROTOCAL_TYPE.A_MISSION_DAILY, p);
		}

		// The special mission's answer; an OK makes the client open the store page.
		static void OkCancel(Connection c, Request r)
		{
			r.Byte();	// mission type
			int missionUID = r.Int32();
			byte ok = r.Byte();
			c.Send(PROTOCAL_TYPE.A_MISSION_OKCANCEL, new Packet().Byte(0).Int32(missionUID).Byte(ok));
		}
	}
}

// Stands in for the game's TCP server (not part of the project): all accounts and the id counters.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>The accounts of one server instance and the counters for the ids it hands out.</summary>
	internal class Accounts
	{
		readonly List<Account> m_List = new List<Account>();
		readonly Random m_Random = new Random();
		int m_NextGameIndex = 100001;
		int m_NextUID = 1;

		public Account ByLogin(string loginName)
		{
			return string.IsNullOrEmpty(loginName) ? null : m_List.Find(a => a.LoginName == loginName);
		}

		public Account ByUuid(string uuid)
		{
			return string.IsNullOrEmpty(uuid) ? null : m_List.Find(a => a.Uuid == uuid);
		}

		public Account ByLiveId(string liveId)
		{
			return string.IsNullOrEmpty(liveId) ? null : m_List.Find(a => a.LiveId == liveId);
		}

		public Account ByGameIndex(int gameIndex)
		{
			return m_List.Find(a => a.GameIndex == gameIndex);
		}

		public Account ByTeamName(string teamName)
		{
			return m_List.Find(a => a.HasTeam && string.Equals(a.TeamName, teamName, StringComparison.OrdinalIgnoreCase));
		}

		public IEnumerable<Account> All { get { return m_List; } }

		/// <summary>A new account without a team. A login name already taken is replaced by a new one.</summary>
		public Account Create(string loginName, Guid key)
		{
			Account a = new Account();
			a.GameIndex = m_NextGameIndex++;
			a.Key = key == Guid.Empty ? Guid.NewGuid() : key;
			a.LoginName = (string.IsNullOrEmpty(loginName) || ByLogin(loginName) != null) ? NewLoginName(a.Key) : loginName;
			m_List.Add(a);
			return a;
		}

		/// <summary>A login name in the client's own form: "player" + 5 digits + "_" + 3 key characters.</summary>
		public string NewLoginName(Guid key)
		{
			string name;
			do
				name = "player" + m_Random.Next(10000, 100000) + "_" + key.ToString().Substring(0, 3);
			while (ByLogin(name) != null);
			return name;
		}

		/// <summary>A new id for a card, item, mail or match (unique over the server).</summary>
		public int NewUID()
		{
			return m_NextUID++;
		}

		public Random Random { get { return m_Random; } }
	}
}

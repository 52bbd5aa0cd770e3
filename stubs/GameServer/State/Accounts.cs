// Stands in for the game's TCP server (not part of the project): all accounts and the id counters, kept
// in a file from one start to the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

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

		// What the file keeps.
		class Kept
		{
			public List<Account> Accounts;
			public int NextGameIndex;
			public int NextUID;
		}

		// Every field, the read-only ones (the lists and arrays an account is made with) read back too.
		static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SetReadOnlyFields } },
		};

		static void SetReadOnlyFields(JsonTypeInfo type)
		{
			foreach (JsonPropertyInfo p in type.Properties)
			{
				FieldInfo f = p.AttributeProvider as FieldInfo;
				if (p.Set == null && f != null)
					p.Set = (o, v) => f.SetValue(o, v);
			}
		}

		/// <summary>The accounts kept in the file at path; none when there is no file.</summary>
		public static Accounts Load(string path)
		{
			Accounts accounts = new Accounts();
			if (!File.Exists(path))
				return accounts;
			Kept kept = JsonSerializer.Deserialize<Kept>(File.ReadAllText(path), s_Json);
			accounts.m_List.AddRange(kept.Accounts);
			accounts.m_NextGameIndex = kept.NextGameIndex;
			accounts.m_NextUID = kept.NextUID;
			return accounts;
		}

		public void Save(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, JsonSerializer.Serialize(new Kept { Accounts = m_List, NextGameIndex = m_NextGameIndex, NextUID = m_NextUID }, s_Json));
		}
	}
}

// Stands in for the game's TCP server (not part of the project): account and login requests.
using System;

namespace GameServer
{
	/// <summary>
	/// Accounts and login (LogoSceneManager, TeamCreateSceneManager, SinglePlayMenuSceneManager):
	/// the device search, the login, the base info with the play info after it, account creation,
	/// the team name check, the live-account requests and the reconnect.
	/// </summary>
	internal static class LoginHandlers
	{
		// A_GAMEACCOUNT_LOGIN results
		const byte LOGIN_OK = 0;
		const byte LOGIN_NO_TEAM = 1;
		const byte LOGIN_UNKNOWN = 2;		// no such account here: the client starts over from the device search
		const byte LOGIN_MISMATCH = 3;

		// A_GAMEACCOUNT_VALIDTEAMNAME / A_GAMEACCOUNT_CREATE results
		const byte NAME_OK = 0;
		const byte NAME_TAKEN = 1;
		const byte NAME_INVALID = 2;

		const int MAX_TEAMNAME = 16;

		public static void Register(Handlers h)
		{
			h.On(PROTOCAL_TYPE.R_GAMEACCOUNT_SEARCH_UUID, SearchUuid);
			h.On(PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN, Login);
			h.On(PROTOCAL_TYPE.R_GAMEACCOUNT_UPDATE, Update);
			h.On(PROTOCAL_TYPE.R_GAMEACCOUNT_VALIDTEAMNAME, ValidTeamName);
			h.On(PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE, Create);
			h.On(PROTOCAL_TYPE.R_GAME_BASEINFO, BaseInfo);
			h.On(PROTOCAL_TYPE.R_GAMEACCOUNT_RECONNECT, Reconnect);
			h.On(PROTOCAL_TYPE.R_GAMEACCOUNT_COUNTRY, Country);
			h.On(PROTOCAL_TYPE.R_RALRATIAACCOUNT_LOGIN, LiveLogin);
			h.On(PROTOCAL_TYPE.R_RALRATIAACCOUNT_CREATE, LiveCreate);
			h.On(PROTOCAL_TYPE.R_RALRATIAACCOUNT_UPDATE, LiveUpdate);
		}

		/// <summary>
		/// The device's account, made here for a device not seen before. 1 asks for the live login,
		/// which only an account linked to a live id needs.
		/// </summary>
		static void SearchUuid(Connection c, Request r)
		{
			string uuid = r.String();
			Account a = c.Accounts.ByUuid(uuid);
			if (a == null)
			{
				a = c.Accounts.Create(null, Guid.NewGuid());
				a.Uuid = uuid;
			}
			c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_SEARCH_UUID, new Packet()
				.Byte(a.LiveId != null ? 1 : 0).String(a.LoginName).Guid(a.Key));
		}

		static void Login(Connection c, Request r)
		{
			string loginName = r.String();
			Guid key = r.Guid();
			r.Int32();		// table version

			Account a = c.Accounts.ByLogin(loginName);
			Packet p = new Packet();
			if (a == null)
			{
				c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, p.Byte(LOGIN_UNKNOWN));
				return;
			}
			if (a.Key != key)
			{
				c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, p.Byte(LOGIN_MISMATCH));
				return;
			}

			c.Account = a;
			p.Byte(a.HasTeam ? LOGIN_OK : LOGIN_NO_TEAM);
			p.Int32(a.GameIndex).Int32(a.Point).Int32(a.Cash).Int32(a.Country).UInt16(MailHandlers.Count(a))
				.Byte(a.PitcherInven).Byte(a.BatterInven).Byte(a.UniformInven).Byte(a.ItemInven).Byte(a.CouponInven)
				.String(a.TeamName).Int32(a.Mileage);
			foreach (int t in a.TradePlayer)
				p.Int32(t);
			p.Byte(a.ReTrade).Int32(a.TradeValue);
			if (a.HasTeam)
				p.Int32(0).Byte(a.FirstPurchase);	// no monthly first-charge offer
			c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN, p);
		}

		// The account moves to this device.
		static void Update(Connection c, Request r)
		{
			Account a = c.Accounts.ByLogin(r.String());
			string udid = r.String();
			string uuid = r.String();
			if (a != null)
			{
				a.Udid = udid;
				a.Uuid = uuid;
			}
			c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_UPDATE, new Packet().Byte(a != null ? 0 : 1));
		}

		static byte CheckTeamName(Connection c, string name)
		{
			if (name == null || name.Trim().Length == 0 || name.Length > MAX_TEAMNAME)
				return NAME_INVALID;
			foreach (char ch in name)
			{
				if (char.IsControl(ch) || ch == ',')
					return NAME_INVALID;
			}
			if (c.Accounts.ByTeamName(name) != null)
				return NAME_TAKEN;
			return NAME_OK;
		}

		static void ValidTeamName(Connection c, Request r)
		{
			c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_VALIDTEAMNAME, new Packet().Byte(CheckTeamName(c, r.String())));
		}

		/// <summary>
		/// Gives the device's account (or a new one) its team. The answer carries the login name and
		/// key the client keeps from now on; the play info follows.
		/// </summary>
		static void Create(Connection c, Request r)
		{
			string loginName = r.String();
			Guid key = r.Guid();
			byte teamId = r.Byte();
			r.Byte();	// version
			r.Byte();	// sdk version
			r.Byte();	// platform
			string teamName = r.String();
			r.String();	// phone
			string udid = r.String();
			string uuid = r.String();

			Account a = c.Accounts.ByUuid(uuid);
			if (a == null)
			{
				a = c.Accounts.Create(loginName, key);
				a.Uuid = uuid;
			}
			a.Udid = udid;

			// A device whose account has its team already gets that account back.
			byte result = a.HasTeam ? NAME_OK : CheckTeamName(c, teamName);
			if (result == NAME_OK && !a.HasTeam && !TeamHandlers.CreateTeam(c, a, teamId, teamName))
				result = NAME_INVALID;
			else if (result == NAME_OK && a.AcceptMissions.Count == 0 && a.CompleteMissions.Count == 0)
			{
				MissionHandlers.Begin(c, a);
				MailHandlers.Welcome(c, a);
			}

			Packet p = new Packet().String(a.LoginName).Guid(a.Key).Byte(result == NAME_OK ? a.TeamUID : teamId)
				.String(result == NAME_OK ? a.TeamName : teamName).Byte(result);
			if (result == NAME_OK)
			{
				c.Account = a;
				p.Int32(a.GameIndex).Int32(a.Point).Int32(a.Cash)
					.Byte(a.PitcherInven).Byte(a.BatterInven).Byte(a.UniformInven).Byte(a.ItemInven).Byte(a.CouponInven);
			}
			c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_CREATE, p);
			if (result == NAME_OK)
				PlayInfo.Send(c, a);
		}

		static void BaseInfo(Connection c, Request r)
		{
			int gameIndex = r.Int32();
			Account a = c.Account;
			if (a == null || a.GameIndex != gameIndex)
				return;

			Packet p = new Packet().Byte(a.TeamUID);
			if (a.HasTeam)
				p.String(a.TeamName).Int32(a.TeamDeck);
			c.Send(PROTOCAL_TYPE.A_GAME_BASEINFO, p);
			if (a.HasTeam)
				PlayInfo.Send(c, a);
		}

		// s_NetManager's first request on a new connection after a drop: whose connection this is.
		static void Reconnect(Connection c, Request r)
		{
			r.String();		// login name
			Guid key = r.Guid();
			Account a = c.Accounts.ByGameIndex(r.Int32());
			bool ok = a != null && a.Key == key;
			if (ok)
				c.Account = a;
			c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_RECONNECT, new Packet().Byte(ok ? 0 : 1));
		}

		static void Country(Connection c, Request r)
		{
			int country = r.Int32();
			c.Account.Country = country;
			c.Send(PROTOCAL_TYPE.A_GAMEACCOUNT_COUNTRY, new Packet().Byte(0).Int32(country));
		}

		/// <summary>
		/// 0: the live id's account, on this device; 1: no account for the live id yet (its key to
		/// be); 2: the live id's account is on another device.
		/// </summary>
		static void LiveLogin(Connection c, Request r)
		{
			string liveId = r.String();
			string udid = r.String();
			r.String();		// uuid
			Account a = c.Accounts.ByLiveId(liveId);
			if (a == null)
				c.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_LOGIN, new Packet().Byte(1).Guid(Guid.NewGuid()));
			else
				c.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_LOGIN, new Packet().Byte(a.Udid == udid ? 0 : 2).Guid(a.Key));
		}

		// A new account whose login name is the live id.
		static void LiveCreate(Connection c, Request r)
		{
			string liveId = r.String();
			if (c.Accounts.ByLiveId(liveId) != null || c.Accounts.ByLogin(liveId) != null)
			{
				c.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_CREATE, new Packet().Byte(1).Guid(Guid.Empty));
				return;
			}
			Account a = c.Accounts.Create(liveId, Guid.NewGuid());
			a.LiveId = liveId;
			c.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_CREATE, new Packet().Byte(0).Guid(a.Key));
		}

		/// <summary>
		/// Links the logged-in account to the live id: 1 on success (its login name becomes the live
		/// id), 4 when the live id already has another account, 3 without a logged-in account.
		/// </summary>
		static void LiveUpdate(Connection c, Request r)
		{
			string liveId = r.String();
			string udid = r.String();
			string uuid = r.String();
			Account a = c.Account;
			Account other = c.Accounts.ByLiveId(liveId);
			byte result;
			if (a == null)
				result = 3;
			else if (other != null && other != a)
				result = 4;
			else
			{
				a.LiveId = liveId;
				a.LoginName = liveId;
				a.Udid = udid;
				a.Uuid = uuid;
				result = 1;
			}
			c.Send(PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE, new Packet().Byte(result).Guid(a != null ? a.Key : Guid.Empty));
		}
	}
}

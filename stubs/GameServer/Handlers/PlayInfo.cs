// Stands in for the game's TCP server (not part of the project): the N_GAME_PLAYINFO push.
namespace GameServer
{
	/// <summary>
	/// N_GAME_PLAYINFO, pushed after the base info and after account creation: the cards, the items,
	/// the matches in progress and the mission lists, as LogoSceneManager/TeamCreateSceneManager/
	/// SinglePlayMenuSceneManager.onGamePlayInfo read them.
	/// </summary>
	internal static class PlayInfo
	{
		public static void Send(Connection c, Account a)
		{
			Packet p = new Packet();

			p.Byte(a.Cards.Count);
			foreach (Card card in a.Cards)
				card.Write(p);

			p.Byte(a.Items.Count);
			foreach (Item item in a.Items)
				item.Write(p);

			int matches = 0;
			for (int mode = 0; mode < a.MatchUID.Length; ++mode)
				if (a.MatchUID[mode] != 0)
					++matches;
			p.Byte(matches);
			for (int mode = 0; mode < a.MatchUID.Length; ++mode)
			{
				if (a.MatchUID[mode] != 0)
					p.Int32(a.MatchUID[mode]).Byte(mode).Byte(a.MatchFast[mode]);
			}

			p.Byte(a.CompleteMissions.Count);
			foreach (int id in a.CompleteMissions)
				p.Int32(id);
			p.Byte(a.AcceptMissions.Count);
			foreach (int id in a.AcceptMissions)
				p.Int32(id);

			// Today's daily missions; none makes the client ask for them (R_MISSION_DAILY).
			bool today = a.DailyMissionDate == System.DateTime.Today;
			p.Byte(today ? a.DailyMissions.Count : 0);
			if (today)
			{
				foreach (DailyMission d in a.DailyMissions)
					p.Int32(d.MissionID).Byte(d.Status);
			}

			c.Send(PROTOCAL_TYPE.N_GAME_PLAYINFO, p);
		}
	}
}

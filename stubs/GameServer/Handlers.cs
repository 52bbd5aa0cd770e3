// Stands in for the game's TCP server (not part of the project): the request handlers by protocol.
using System.Collections.Generic;

namespace GameServer
{
	internal delegate void Handler(Connection c, Request r);

	/// <summary>
	/// Request handlers by protocol id. Each area (Handlers/*.cs) registers its own.
	/// </summary>
	internal class Handlers
	{
		readonly Dictionary<PROTOCAL_TYPE, Handler> m_Map = new Dictionary<PROTOCAL_TYPE, Handler>();

		public void On(PROTOCAL_TYPE type, Handler handler)
		{
			m_Map[type] = handler;
		}

		public Handler Find(PROTOCAL_TYPE type)
		{
			Handler handler;
			return m_Map.TryGetValue(type, out handler) ? handler : null;
		}
	}
}

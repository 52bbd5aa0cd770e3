// Stands in for the game's TCP server (not part of the project): a plain in-process server on the
// loopback address that speaks GameNetworkManager's framing and answers the requests the game sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// The stand-in game server. Its state (accounts, teams, cards, items, mails, missions, league)
	/// lives in memory and belongs to this instance.
	/// </summary>
	public class Server
	{
		readonly object m_Lock = new object();
		readonly List<Connection> m_Connections = new List<Connection>();
		TcpListener m_Listener;
		int m_RequestedPort;

		internal readonly Handlers Handlers = new Handlers();
		internal Accounts Accounts = new Accounts();
		internal Tables Tables;

		/// <param name="port">the loopback port to listen on; 0 picks a free one (see Port after Start)</param>
		public Server(int port)
		{
			m_RequestedPort = port;
			LoginHandlers.Register(Handlers);
			TeamHandlers.Register(Handlers);
			MenuHandlers.Register(Handlers);
			MissionHandlers.Register(Handlers);
			ShopHandlers.Register(Handlers);
			MailHandlers.Register(Handlers);
			LeagueHandlers.Register(Handlers);
			MatchDayHandlers.Register(Handlers);
			BattleHandlers.Register(Handlers);
			PayHandlers.Register(Handlers);
		}

		/// <summary>The port listened on.</summary>
		public int Port { get; private set; }

		/// <summary>
		/// Where the game's tables are read (the folder holding TBL/). By default the Resources folder
		/// next to the running program, else the nearest one above it or above the working folder.
		/// </summary>
		public string ResourcesPath { get; set; }

		/// <summary>
		/// Purchases answer unpaid unless a test sets this: then the store's purchase is taken as paid.
		/// </summary>
		public bool PurchasesPaid { get; set; }

		/// <summary>
		/// How far the server's clock runs ahead of this machine's (the match day's days go by it): only
		/// a test's own call moves it, e.g. to the next day.
		/// </summary>
		public TimeSpan ClockAhead { get; set; }

		internal DateTime Now { get { return DateTime.Now + ClockAhead; } }

		/// <summary>
		/// The file that keeps the accounts from one start to the next (null: in memory only). By default
		/// GameServer.json in the game's save folder (GAME_DATA_DIR, else ./GameData), so that a new save
		/// folder is a new world.
		/// </summary>
		public string DataPath { get; set; } = Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "GameData", "GameServer.json");

		public void Start()
		{
			if (DataPath != null)
				Accounts = Accounts.Load(DataPath);
			Tables = new Tables(ResourcesPath ?? FindResources());
			m_Listener = new TcpListener(IPAddress.Loopback, m_RequestedPort);
			m_Listener.Start();
			Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" }.Start();
		}

		public void Stop()
		{
			if (m_Listener == null)
				return;
			m_Listener.Stop();
			m_Listener = null;
			lock (m_Connections)
			{
				foreach (Connection c in m_Connections)
					c.Close();
				m_Connections.Clear();
			}
		}

		/// <summary>Held while a request is handled, so handlers see one consistent state.</summary>
		internal object Lock { get { return m_Lock; } }

		// After each request, under Lock.
		internal void Save()
		{
			if (DataPath != null)
				Accounts.Save(DataPath);
		}

		void AcceptLoop()
		{
			TcpListener listener = m_Listener;
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (SocketException) { return; }
				catch (ObjectDisposedException) { return; }
				catch (InvalidOperationException) { return; }

				Connection c = new Connection(this, client);
				lock (m_Connections)
					m_Connections.Add(c);
				new Thread(() => { c.Run(); lock (m_Connections) m_Connections.Remove(c); }) { IsBackground = true, Name = "GameServer client" }.Start();
			}
		}

		static string FindResources()
		{
			List<string> starts = new List<string> { AppContext.BaseDirectory, Directory.GetCurrentDirectory() };
			foreach (string start in starts)
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string candidate = Path.Combine(d.FullName, "Resources");
					if (Directory.Exists(Path.Combine(candidate, "TBL")))
						return candidate;
				}
			}
			return Path.Combine(AppContext.BaseDirectory, "Resources");
		}
	}
}

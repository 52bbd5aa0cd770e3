using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start does, against a stand-in server on a free port, in a fresh data folder.</summary>
public static class GameHost
{
	public static GameServer.Server Server;
	static bool s_Registered;

	/// <summary>A new world: no objects, an empty save folder, a new server; LogoScene loaded.</summary>
	public static void Start()
	{
		Stop();
		PlayerHost.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		Server = new GameServer.Server(0);
		Server.Start();
		if (!s_Registered)
			Scenes.Register();
		s_Registered = true;
		Application.LoadLevel("LogoScene");
		// the game reads its server address in NetManager's Awake: point it at this test's server
		GameObject.Find("NetManager").GetComponent<s_NetManager>().m_NetworkManager.LoadConfig("0,127.0.0.1," + Server.Port);
	}

	public static void Stop()
	{
		if (Server != null)
			Server.Stop();
		Server = null;
	}

	public static void Run(float seconds)
	{
		PlayerHost.Run(seconds);
	}

	/// <summary>Runs frames until done() holds, at most maxSeconds of game time; true when it held.</summary>
	public static bool RunUntil(Func<bool> done, float maxSeconds)
	{
		for (float t = 0f; t < maxSeconds; t += 0.1f)
		{
			if (done())
				return true;
			PlayerHost.Run(0.1f);
		}
		return done();
	}

	public static void Click(string name)
	{
		Assert.True(Program.Click(name), "no active object " + name);
	}

	public static void Type(string name, string text)
	{
		Assert.True(Program.Type(name, text), "no input " + name);
	}

	public static string Screen()
	{
		return Program.Screen();
	}

	/// <summary>The current scene's manager of that type (on GameManager), or null.</summary>
	public static T Manager<T>() where T : Component
	{
		return PlayerHost.AllObjects.Where(go => go != null && go.name == "GameManager")
			.Select(go => go.GetComponents(typeof(Component)).OfType<T>().FirstOrDefault())
			.LastOrDefault(m => m != null);
	}
}

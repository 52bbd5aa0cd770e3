using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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
		EndProcess();
		string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		Server = new GameServer.Server(0);
		Server.Start();
		if (!s_Registered)
			Scenes.Register();
		s_Registered = true;
		Application.LoadLevel("LogoScene");
		PlayerHost.Step();	// the level loads at the end of the frame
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

	/// <summary>
	/// A fresh world logged in as a new user: Start(), the logo, "touch to start", team creation (region NL,
	/// the carousel's middle team: Northgate, UID 13; named teamName) and the main menu, with its manager
	/// current and the first entry's replies (attendance, game-mode info) in. The attendance popup, the
	/// tutorial and the one-time offer are still open over the menu (the menu's buttons work under them).
	/// </summary>
	public static void ToMainMenu(string teamName)
	{
		Start();
		Assert.True(AwaitServer(() => PlayerHost.LoadedLevel == "PreLoadingScene"), Screen());
		Run(1.5f);	// a touch in the first second is not taken
		Click("GameStart");
		Assert.True(RunUntil(() => GlobalData.GetGameManager() is TeamCreateSceneManager, 10f), Screen());
		Run(0.5f);
		Click("NextBtn");
		Run(0.5f);
		Type("Input", teamName);
		Click("DuplicationBtn");
		Assert.True(AwaitServer(() => Program.FindActive("NextBtn") != null), Screen());
		Click("NextBtn");
		Click("TeamCreatePopup/OkBtn");
		// the play info ends the creation: the popup closes and the summary shows
		Assert.True(AwaitServer(() => Program.FindActive("TeamCreatePopup") == null && !GameUI.s_IsActive_LoadingUI), Screen());
		Click("NextBtn");
		Assert.True(AwaitServer(() => GlobalData.GetGameManager() is SinglePlayMenuSceneManager && !GameUI.s_IsActive_LoadingUI),
			PlayerHost.LoadedLevel + "\n" + Screen());
		Run(1.5f);
	}

	/// <summary>
	/// Frames until done() holds, for what waits on the server: its replies take real time while frames run
	/// far faster than that, so this allows 10 s of real time, at most 100 s of game time a second meanwhile
	/// (the logo gives the server 20 s of game time).
	/// </summary>
	public static bool AwaitServer(Func<bool> done)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!done())
		{
			if (clock.Elapsed.TotalSeconds > 10)
				return false;
			PlayerHost.Run(0.1f);
			Thread.Sleep(1);
		}
		return true;
	}

	/// <summary>The game started again (a new process) on the same save folder and server; LogoScene loaded.</summary>
	public static void Restart()
	{
		EndProcess();
		Application.LoadLevel("LogoScene");
		PlayerHost.Step();
		GameObject.Find("NetManager").GetComponent<s_NetManager>().m_NetworkManager.LoadConfig("0,127.0.0.1," + Server.Port);
	}

	// The game's value and string statics as a new process has them (taken before the first world runs).
	static readonly (FieldInfo field, object value)[] s_StartStatics = typeof(GlobalData).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly && (f.FieldType.IsValueType || f.FieldType == typeof(string)))
		.Select(f => (f, f.GetValue(null))).ToArray();

	// The game's shared instances (Singlton<T>), which a new process has yet to make.
	static readonly PropertyInfo[] s_Singletons = typeof(GlobalData).Assembly.GetTypes()
		.Where(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(Singlton<>))
		.Select(t => t.BaseType.GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic)).ToArray();

	// The last world's process ends: its connection closes (a GameNetworkManager left connected throws in
	// its finalizer once its TcpClient is finalized, which ends a .NET process), and the game's flags,
	// counters and shared instances start over as in a new process, of the release build as the start runs.
	static void EndProcess()
	{
		foreach (s_NetManager net in UnityEngine.Object.FindObjectsOfType(typeof(s_NetManager)))
			net.Disconnect();
		PlayerHost.Reset();
		foreach ((FieldInfo field, object value) in s_StartStatics)
			field.SetValue(null, value);
		UnityToApp.CheetVersion = false;
		foreach (PropertyInfo instance in s_Singletons)
			instance.SetValue(null, null);
	}

	/// <summary>
	/// A new user's first season (62 games, easy, the first goal) started from the main menu: League, the
	/// intro's next, the settings and the two presses that confirm them; the league main screen, its
	/// tutorial closed, in the test build (its day simulation buttons show).
	/// </summary>
	public static void ToLeagueMain(string teamName)
	{
		ToMainMenu(teamName);
		UnityToApp.CheetVersion = true;
		Click("Page7/Contents/CloseBtn");	// the first visit's basic tutorial
		Click("LeagueButton");
		Run(1f);
		Click("EventPopUpGroup/InFrame/OkCancel_Cancel");	// the first-purchase offer, then on to the league
		Assert.True(RunUntil(() => Manager<LeagueIntroSceneManager>() != null, 10f), Screen());
		Run(1f);
		Click("ProgressBtn");
		Assert.True(RunUntil(() => Manager<LeagueSettingSceneManager>() != null, 10f), Screen());
		Run(1f);
		foreach (string button in new string[] { "1/3TimeToggle", "EasyToggle", "Goal1Toggle", "ProgressBtn", "ProgressBtn" })
			Click(button);
		Assert.True(AwaitServer(() => Manager<LeagueMainSceneManager>() != null), Screen());
		Run(1f);
		Click("Page2/Contents/CloseBtn");
	}
}

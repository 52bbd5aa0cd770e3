// The start: the Unity host's part. It registers the scene builders, starts the stand-in game
// server on the address of Resources/ServerData.txt, loads LogoScene, runs frames and reads the
// typed commands: click NAME, hold NAME SECONDS, drag X1 Y1 X2 Y2 SECONDS, type NAME TEXT, wait SECONDS, screen,
// quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		GameServer.Server server = StartServer();
		GameServer.S3Server store = new GameServer.S3Server(new Uri(amazon.AWS_S3_URL).Port);
		store.Start();
		// the game's Application.Quit ends this run: frames stop, the servers stop, the process exits 0
		PlayerHost.RegisterQuit(() =>
		{
			server.Stop();
			store.Stop();
			Environment.Exit(0);
		});
		Scenes.Register();
		Application.LoadLevel("LogoScene");
		PlayerHost.Step();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			if (!Run(line))
				break;
		}
		if (server != null)
			server.Stop();
		store.Stop();
		return 0;
	}

	/// <summary>Starts the stand-in server on the port that the game's own setting names.</summary>
	public static GameServer.Server StartServer()
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", "ServerData.txt");
		string[] cols = File.ReadAllText(path).Trim().Split(',');
		GameServer.Server server = new GameServer.Server(int.Parse(cols[2]));
		server.Start();
		return server;
	}

	/// <summary>Runs one command; false on quit.</summary>
	public static bool Run(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		switch (parts[0])
		{
		case "quit":
			return false;
		case "wait":
			PlayerHost.Run(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "screen":
			Console.Write(Screen());
			break;
		case "click":
			Click(parts.Length > 1 ? line.Substring(6).Trim() : "");
			break;
		case "type":
			Type(parts[1], parts.Length > 2 ? parts[2] : "");
			break;
		case "hold":
			Hold(parts[1], Number(parts[2]));
			break;
		case "drag":
			float[] at = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(Number).ToArray();
			Drag(new Vector2(at[0], at[1]), new Vector2(at[2], at[3]), at[4]);
			break;
		default:
			Console.WriteLine("unknown command: " + parts[0]);
			break;
		}
		return true;
	}

	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			path = t.name + "/" + path;
		return path;
	}

	/// <summary>
	/// The active object of that name or path (the last one made, as the newest popup is on top);
	/// PATH#N is the N-th of the active objects that share that path, in the order screen lists them.
	/// </summary>
	public static GameObject FindActive(string name)
	{
		int hash = name.LastIndexOf('#');
		int index;
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index))
			return Active().Where(go => PathOf(go) == name.Substring(0, hash)).ElementAtOrDefault(index - 1);
		return Active().Where(go => go.name == name || PathOf(go) == name || PathOf(go).EndsWith("/" + name)).LastOrDefault();
	}

	static IEnumerable<GameObject> Active()
	{
		return PlayerHost.AllObjects.Where(go => go != null && go.activeInHierarchy);
	}

	// The object a touch on that name hits, after the Starts that Unity runs before it takes input; null
	// (and says why) when there is none or its collider is disabled.
	static GameObject Touched(string name)
	{
		PlayerHost.BeginInput();
		GameObject go = FindActive(name);
		if (go == null)
			Console.WriteLine("no active object " + name);
		else if (!Hit(go))
			Console.WriteLine(name + ": its collider is disabled, the touch hits nothing");
		else
			return go;
		return null;
	}

	/// <summary>Touches an object as NGUI's camera does: OnPress down and up, then OnClick.</summary>
	public static bool Click(string name)
	{
		GameObject go = Touched(name);
		if (go == null)
			return false;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		PlayerHost.Step();
		return true;
	}

	static float Number(string text)
	{
		return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Holds a touch on an object for that time, as NGUI's camera does: OnPress down, the frames, then, if the
	/// object is still there to be hit, OnPress up and OnClick.
	/// </summary>
	public static bool Hold(string name, float seconds)
	{
		GameObject go = Touched(name);
		if (go == null)
			return false;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		PlayerHost.Run(seconds);
		if (go != null && go.activeInHierarchy)
		{
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		PlayerHost.Step();
		return true;
	}

	/// <summary>
	/// Drags a finger across the screen (pixels from its bottom left, 1280 x 720) from one point to another
	/// over that time: down on one frame, a step nearer each frame, up on the frame after it arrives.
	/// </summary>
	public static void Drag(Vector2 from, Vector2 to, float seconds)
	{
		int frames = Math.Max(1, (int)Math.Ceiling(seconds * 60f - 0.001f));
		PlayerHost.Touch(from, TouchPhase.Began);
		for (int i = 1; i <= frames; i++)
			PlayerHost.Touch(from + (to - from) * ((float)i / frames), TouchPhase.Moved);
		PlayerHost.Touch(to, TouchPhase.Ended);
	}

	public static bool Type(string name, string text)
	{
		PlayerHost.BeginInput();
		GameObject go = FindActive(name);
		UIInput input = go != null ? go.GetComponent<UIInput>() : null;
		if (input == null)
		{
			Console.WriteLine("no input " + name);
			return false;
		}
		input.value = text;
		// the keyboard's Done ends the typing: NGUI submits the input
		EventDelegate.Execute(input.onSubmit);
		PlayerHost.Step();
		return true;
	}

	/// <summary>Each active object that shows text, with its path, and each active button.</summary>
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject go in Active().ToList())
		{
			string path = PathOf(go);
			// GetComponents finds without adding: a placeholder is not given a label by being looked at
			Component[] all = go.GetComponents(typeof(Component));
			UILabel label = all.OfType<UILabel>().FirstOrDefault();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
				sb.AppendLine(path + ": " + label.text.Replace("\n", "\\n"));
			if (Hit(go) && all.Any(c => c is UIButtonColor || c is UIButtonMessage || c is UIImageButton || c is UIToggle))
				sb.AppendLine("[button] " + path);
		}
		return sb.ToString();
	}

	// NGUI's camera hits only enabled colliders: an object whose collider is disabled takes no touch.
	static bool Hit(GameObject go)
	{
		return go.GetComponents<Collider>().All(c => c.enabled);
	}
}

// Stands in for Unity's runtime services: Application (editor play mode, levels through the scene builders,
// persistentDataPath from GAME_DATA_DIR, Quit as the host decides), Time (game time: fixed 1/60 s frames),
// Debug (to standard error), Screen, Input (the touches the host sets, no keys), SystemInfo, QualitySettings and their enums.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Japanese = 22,
		Korean = 23,
		Spanish = 34,
		Thai = 36,
	}

	public sealed class Application
	{
		internal static bool s_Quit;
		internal static Action s_HostQuit;
		internal static string s_PersistentDataPath;

		// The stand-in plays the project's own assets from Resources/ as the Editor's play mode does.
		public static bool isEditor { get { return true; } }
		// The build is the Android one (UnityToApp answers as its native bridge: AOS), so the game's
		// Android-only paths (the store through UnityToApp, the back key) are the ones taken.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static int targetFrameRate { get; set; }

		public static string persistentDataPath
		{
			get
			{
				if (s_PersistentDataPath == null)
				{
					string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
					if (string.IsNullOrEmpty(dir)) dir = "GameData";
					s_PersistentDataPath = Path.GetFullPath(dir).TrimEnd('/', '\\');
				}
				Directory.CreateDirectory(s_PersistentDataPath);
				return s_PersistentDataPath;
			}
		}

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.LoadLevelAsync(levelName); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			if (s_Quit) return;
			s_Quit = true;
			Engine.Quit();
			// then the player ends as its host decides (unset, it plays on, as Unity's editor does)
			if (s_HostQuit != null)
				s_HostQuit();
		}
	}

	public sealed class Time
	{
		public static float time { get { return Engine.s_Time; } }
		public static float deltaTime { get { return Engine.s_DeltaTime; } }
		public static float smoothDeltaTime { get { return Engine.s_DeltaTime; } }
		public static float realtimeSinceStartup { get { return Engine.s_RealTime; } }
		public static int frameCount { get { return Engine.s_FrameCount; } }
		public static float timeScale
		{
			get { return Engine.s_TimeScale; }
			set { Engine.s_TimeScale = value < 0f ? 0f : value; }
		}
	}

	public sealed class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Console.Error.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + Text(message)); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + Text(message)); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public sealed class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public enum KeyCode
	{
		Escape = 27,
		Space = 32,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		F = 102,
		S = 115,
		UpArrow = 273,
		DownArrow = 274,
		F5 = 286,
		F6 = 287,
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		internal int m_FingerId;
		internal Vector2 m_Position;
		internal TouchPhase m_Phase;

		public int fingerId { get { return m_FingerId; } }
		public Vector2 position { get { return m_Position; } }
		public TouchPhase phase { get { return m_Phase; } }
	}

	// The device's touch screen is the host's: the touches of a frame are those it sets (PlayerHost.Touch).
	// No keys, the mouse at zero: the start sends clicks as messages, not input.
	public sealed class Input
	{
		internal static Touch[] s_Touches = new Touch[0];

		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
			return s_Touches[index];
		}
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}

	public sealed class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "Unknown"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	public sealed class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}
}

// Stands in for the Unity player's host side (not a Unity API): the start and the tests register the scene
// builders, run frames and look at the live objects through it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerHost
	{
		// The builder runs on Application.LoadLevel/LoadLevelAsync(levelName), after the old scene's objects
		// that are not kept are destroyed.
		public static void RegisterScene(string levelName, Action build)
		{
			Engine.s_Scenes[levelName] = build;
		}

		// The builder runs on the blank prefab that Resources.Load makes for that path: it adds what the prefab
		// held (e.g. the buttons whose handlers only the prefab wired). Prefab builders stay registered.
		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			Resources.s_Prefabs[path] = build;
		}

		// A part that a prefab builder adds to the prefab: a plain object that holds only what it is given.
		public static GameObject PrefabPart(Transform parent, string name, Vector3 localPosition)
		{
			GameObject go = new GameObject(name, false, parent.m_GameObject.m_IsAsset);
			go.m_Transform.SetParent(parent, false);
			go.m_Transform.localPosition = localPosition;
			return go;
		}

		// What Application.Quit does after the behaviours' OnApplicationQuit (the start ends its run; unset,
		// as in the tests, the player plays on as Unity's editor does). Kept across Reset.
		public static void RegisterQuit(Action quit)
		{
			Application.s_HostQuit = quit;
		}

		// One frame: time; pending Start; Update; coroutines; Invoke timers; LateUpdate; FixedUpdate;
		// animations; end-of-frame Destroy; level loads.
		public static void Step()
		{
			Engine.Step();
		}

		// Before the host's touch or key, between frames: the Start of the scripts that a level load added at the
		// end of the last frame, as Unity runs them before the next frame's Update, where the input is taken.
		public static void BeginInput()
		{
			Engine.StartPending();
		}

		// One frame with one finger on the screen at that point (pixels from the bottom left), in that phase of
		// its touch: the device's touch screen.
		public static void Touch(Vector2 position, TouchPhase phase)
		{
			Input.s_Touches = new Touch[] { new Touch { m_Position = position, m_Phase = phase } };
			try { Engine.Step(); }
			finally { Input.s_Touches = new Touch[0]; }
		}

		// Frames until that much game time has passed (counted unscaled, so a paused game still runs frames).
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / Engine.kFrameTime - 0.001f));
			for (int i = 0; i < frames; i++) Engine.Step();
		}

		// Destroys every object (kept ones too), clears the scheduler, time and the registry of live objects;
		// persistentDataPath is read again from GAME_DATA_DIR.
		// Scene builders stay registered.
		public static void Reset()
		{
			Engine.Reset();
		}

		public static IEnumerable<GameObject> AllObjects
		{
			get { return new List<GameObject>(Engine.LiveObjects()); }
		}

		public static string LoadedLevel
		{
			get { return Engine.s_LoadedLevel; }
		}
	}
}

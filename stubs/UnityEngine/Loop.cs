// Stands in for Unity's player loop: Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate/OnDisable/OnDestroy,
// coroutines (null, WaitForSeconds, nested Coroutine, WWW, AsyncOperation), Invoke timers, Destroy at the end
// of the frame, level loads through the scene builders the start registers, and Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_Name;
		internal bool m_Done;
		internal object m_Wait;
		internal float m_WaitUntil;
		internal int m_LastFrame = -1;
		internal Coroutine m_Waiter;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal bool m_IsDone;
		internal float m_Progress;

		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_Progress; } }
	}

	internal static class Engine
	{
		class InvokeEntry
		{
			internal MonoBehaviour m_Owner;
			internal string m_Name;
			internal float m_Due;
		}

		class AsyncLoad
		{
			internal AsyncOperation m_Op;
			internal string m_Level;
			internal int m_Stage;
		}

		/// <summary>
		/// Each frame advances game time by exactly this much, times the time scale, however long
		/// the frame really took. Unity measures each frame's length instead, so here deltaTime is
		/// always 1/60 s at time scale 1.
		/// </summary>
		internal const float kFrameTime = 1f / 60f;

		internal static List<GameObject> s_Objects = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static List<Object> s_ToDestroy = new List<Object>();
		internal static List<Animation> s_Animations = new List<Animation>();
		static List<AsyncLoad> s_AsyncLoads = new List<AsyncLoad>();
		internal static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static string s_PendingLevel;
		internal static string s_LoadedLevel = "";

		internal static float s_Time;
		internal static float s_DeltaTime;
		internal static float s_TimeScale = 1f;
		/// <summary>
		/// This advances by the fixed frame time on every Step, not by the wall clock as Unity's
		/// real time does. It therefore runs ahead of real time just as game time does.
		/// </summary>
		internal static float s_RealTime;
		internal static int s_FrameCount;

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		internal static IEnumerable<GameObject> LiveObjects()
		{
			for (int i = 0; i < s_Objects.Count; i++)
			{
				GameObject go = s_Objects[i];
				if (!go.m_Destroyed) yield return go;
			}
		}

		internal static List<Object> FindObjects(Type type, bool includeInactive)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in LiveObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			return found;
		}

		// ---- lifecycle ----

		internal static void CallMessage(MonoBehaviour mb, string name)
		{
			MethodInfo m = Messages.Find(mb.GetType(), name, 0);
			if (m == null) return;
			object r = Messages.Call(mb, m, null);
			IEnumerator routine = r as IEnumerator;
			if (routine != null) StartCoroutine(mb, routine, null);
		}

		internal static void OnComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) s_Behaviours.Add(mb);
			GameObject go = c.m_GameObject;
			if (go.m_Constructing || go.m_IsAsset) return;
			if (go.activeInHierarchy) Activate(c);
		}

		static void Activate(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.m_Destroyed) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				CallMessage(mb, "Awake");
			}
			if (!mb.m_Destroyed && mb.m_Enabled && !mb.m_OnEnableCalled && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_OnEnableCalled = true;
				CallMessage(mb, "OnEnable");
			}
		}

		static void Deactivate(MonoBehaviour mb)
		{
			if (!mb.m_OnEnableCalled) return;
			mb.m_OnEnableCalled = false;
			CallMessage(mb, "OnDisable");
		}

		internal static void OnEnabledChanged(MonoBehaviour mb)
		{
			if (mb.m_GameObject == null || !mb.m_Awoken || !mb.m_GameObject.activeInHierarchy) return;
			if (mb.m_Enabled && !mb.m_OnEnableCalled)
			{
				mb.m_OnEnableCalled = true;
				CallMessage(mb, "OnEnable");
			}
			else if (!mb.m_Enabled) Deactivate(mb);
		}

		internal static void ChangeActive(GameObject go, bool value)
		{
			bool was = go.activeInHierarchy;
			go.m_ActiveSelf = value;
			HierarchyActiveChanged(go, was);
		}

		internal static void HierarchyActiveChanged(GameObject go, bool wasActive)
		{
			if (go.m_IsAsset || go.m_Constructing) return;
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			List<GameObject> tree = new List<GameObject>();
			Lookup.Collect(go.m_Transform, tree);
			foreach (GameObject g in tree)
			{
				if (g.m_Destroyed) continue;
				foreach (Component c in g.m_Components.ToArray())
				{
					if (c.m_Destroyed) continue;
					if (now)
					{
						if (g.activeInHierarchy) Activate(c);
					}
					else
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null) continue;
						Deactivate(mb);
						StopCoroutines(mb, null);
					}
				}
			}
		}

		// ---- destroy ----

		internal static void DestroyLater(Object obj)
		{
			if (!s_ToDestroy.Contains(obj)) s_ToDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> tree = new List<GameObject>();
				Lookup.Collect(go.m_Transform, tree);
				foreach (GameObject g in tree)
					foreach (Component c in g.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && !mb.m_Destroyed) Deactivate(mb);
					}
				foreach (GameObject g in tree)
					foreach (Component c in g.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && !mb.m_Destroyed && mb.m_Awoken) CallMessage(mb, "OnDestroy");
					}
				Transform p = go.m_Transform.m_Parent;
				if (p != null) p.m_Children.Remove(go.m_Transform);
				foreach (GameObject g in tree)
				{
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components) c.m_Destroyed = true;
				}
				s_Objects.RemoveAll(x => x.m_Destroyed);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Can't destroy Transform component of '" + comp.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed.");
					return;
				}
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null)
				{
					Deactivate(mb);
					if (mb.m_Awoken && !mb.m_Destroyed) CallMessage(mb, "OnDestroy");
				}
				if (comp.m_GameObject != null) comp.m_GameObject.m_Components.Remove(comp);
				comp.m_Destroyed = true;
				return;
			}
			obj.m_Destroyed = true;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null)
			{
				Debug.LogError("Coroutine continue failure");
				return null;
			}
			if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_Name = name;
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in s_Coroutines)
				if (co.m_Owner == (object)owner && (name == null || co.m_Name == name)) co.m_Done = true;
		}

		static void Advance(Coroutine co)
		{
			co.m_LastFrame = s_FrameCount;
			bool more;
			try
			{
				more = co.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				Finish(co);
				return;
			}
			object wait = co.m_Routine.Current;
			co.m_Wait = wait;
			WaitForSeconds ws = wait as WaitForSeconds;
			if (ws != null) co.m_WaitUntil = s_Time + ws.m_Seconds;
			Coroutine inner = wait as Coroutine;
			if (inner != null && !inner.m_Done) inner.m_Waiter = co;
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			Coroutine waiter = co.m_Waiter;
			co.m_Waiter = null;
			if (waiter != null && !waiter.m_Done && !Object.IsNull(waiter.m_Owner) && waiter.m_Wait == co) Advance(waiter);
		}

		static bool Ready(Coroutine co)
		{
			object w = co.m_Wait;
			if (w == null) return true;
			if (w is WaitForSeconds) return s_Time >= co.m_WaitUntil;
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (Object.IsNull(co.m_Owner) || !co.m_Owner.m_GameObject.activeInHierarchy) { co.m_Done = true; continue; }
				if (co.m_LastFrame == s_FrameCount || !Ready(co)) continue;
				Advance(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string name, float delay)
		{
			InvokeEntry e = new InvokeEntry();
			e.m_Owner = owner;
			e.m_Name = name;
			e.m_Due = s_Time + delay;
			s_Invokes.Add(e);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (Object.IsNull(e.m_Owner)) { s_Invokes.Remove(e); continue; }
				if (s_Time < e.m_Due) continue;
				s_Invokes.Remove(e);
				MethodInfo m = Messages.Find(e.m_Owner.GetType(), e.m_Name, 0);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.m_Owner.GetType().Name + "." + e.m_Name + " couldn't be called.");
					continue;
				}
				Messages.Call(e.m_Owner, m, null);
			}
		}

		// ---- the frame ----

		static void RunPhase(string message, bool started)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_OnEnableCalled) continue;
				if (started)
				{
					if (!mb.m_Started) continue;
					CallMessage(mb, message);
				}
				else if (!mb.m_Started)
				{
					mb.m_Started = true;
					CallMessage(mb, "Start");
				}
			}
		}

		internal static void StartPending()
		{
			RunPhase(null, false);
		}

		internal static void Step()
		{
			s_FrameCount++;
			s_DeltaTime = kFrameTime * s_TimeScale;
			s_Time += s_DeltaTime;
			s_RealTime += kFrameTime;
			RunPhase(null, false);
			RunPhase("Update", true);
			RunCoroutines();
			RunInvokes();
			RunPhase("LateUpdate", true);
			// FixedUpdate runs once a frame here, after LateUpdate. Unity runs it on its own fixed
			// timestep before Update, zero or more times a frame.
			RunPhase("FixedUpdate", true);
			// Animations advance here after LateUpdate and FixedUpdate, while Unity samples them
			// between Update and LateUpdate.
			foreach (Animation a in s_Animations.ToArray()) a.Tick();
			DestroyPending();
			if (s_PendingLevel != null)
			{
				string level = s_PendingLevel;
				s_PendingLevel = null;
				LoadLevelNow(level);
			}
			foreach (AsyncLoad l in s_AsyncLoads.ToArray())
			{
				l.m_Stage++;
				// Progress jumps to 0.9 on the first frame and the level loads on the second,
				// whatever the level holds. In Unity, progress and timing follow the real loading
				// work.
				if (l.m_Stage == 1) { l.m_Op.m_Progress = 0.9f; continue; }
				s_AsyncLoads.Remove(l);
				LoadLevelNow(l.m_Level);
				l.m_Op.m_Progress = 1f;
				l.m_Op.m_IsDone = true;
			}
			Pace();
		}

		// Game time runs far ahead of real time, while the server answers in real time: at most four frames a
		// real millisecond, so that a reply that takes a few milliseconds costs a fraction of a game second,
		// not the game's whole wait for it.
		static readonly System.Diagnostics.Stopwatch s_Pace = System.Diagnostics.Stopwatch.StartNew();
		static void Pace()
		{
			if (s_FrameCount % 4 != 0) return;
			if (s_Pace.Elapsed.TotalMilliseconds < 1.0) System.Threading.Thread.Sleep(1);
			s_Pace.Restart();
		}

		// ---- levels ----

		// The level loads at the end of the frame (after the frame's Destroy), as in Unity, so the handler that
		// asked for it runs to its end in the old scene; asked for between frames (the host's first load, a
		// touch), it loads at the end of the next frame.
		internal static void LoadLevel(string name)
		{
			if (HasLevel(name)) s_PendingLevel = name;
		}

		internal static AsyncOperation LoadLevelAsync(string name)
		{
			if (!HasLevel(name)) return null;
			AsyncLoad l = new AsyncLoad();
			l.m_Op = new AsyncOperation();
			l.m_Level = name;
			s_AsyncLoads.Add(l);
			return l.m_Op;
		}

		static bool HasLevel(string name)
		{
			if (name != null && s_Scenes.ContainsKey(name)) return true;
			Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings: no scene builder is registered under that name (PlayerHost.RegisterScene).");
			return false;
		}

		internal static void LoadLevelNow(string name)
		{
			if (!HasLevel(name)) return;
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			s_LoadedLevel = name;
			try
			{
				s_Scenes[name]();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			// what the new scene's Awake destroyed (a second copy of a kept object) is gone before the next frame
			DestroyPending();
		}

		static void DestroyPending()
		{
			while (s_ToDestroy.Count > 0)
			{
				Object[] list = s_ToDestroy.ToArray();
				s_ToDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		internal static void Quit()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_Awoken) CallMessage(mb, "OnApplicationQuit");
		}

		internal static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyNow(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_ToDestroy.Clear();
			s_Animations.Clear();
			s_AsyncLoads.Clear();
			s_PendingLevel = null;
			s_LoadedLevel = "";
			s_Time = 0f;
			s_DeltaTime = 0f;
			s_TimeScale = 1f;
			s_RealTime = 0f;
			s_FrameCount = 0;
			Application.s_Quit = false;
			Application.s_PersistentDataPath = null;
			Resources.ClearCache();
		}
	}

	// Instantiate: copies the object, its children and its components, as Unity's serialization does:
	// serialized fields (public or [SerializeField]) of the game's scripts, all state of the stand-in's own
	// components; references to objects inside the copied hierarchy point to the copies.
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			Component srcComp = original as Component;
			GameObject srcGo = srcComp != null ? srcComp.m_GameObject : original as GameObject;
			if (srcGo == null)
			{
				Object o = original.CloneAsset();
				o.name = original.name + "(Clone)";
				return o;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> copies = new List<GameObject>();
			GameObject root = CreateCopies(srcGo.m_Transform, null, map, copies);
			Transform rt = root.m_Transform;
			rt.m_LocalPosition = position ?? srcGo.m_Transform.position;
			rt.m_LocalRotation = rotation ?? srcGo.m_Transform.rotation;
			rt.m_LocalScale = srcGo.m_Transform.m_LocalScale;
			root.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in new List<KeyValuePair<Object, Object>>(map))
			{
				Component sc = kv.Key as Component;
				if (sc != null && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
			}
			foreach (GameObject g in copies) g.m_Constructing = false;
			Engine.HierarchyActiveChanged(root, false);
			if (srcComp != null)
			{
				Object r;
				return map.TryGetValue(srcComp, out r) ? r : null;
			}
			return root;
		}

		static GameObject CreateCopies(Transform src, Transform parent, Dictionary<Object, Object> map, List<GameObject> copies)
		{
			GameObject sg = src.m_GameObject;
			GameObject g = new GameObject(sg.name, sg.m_Placeholder, false);
			g.m_Constructing = true;
			copies.Add(g);
			g.m_ActiveSelf = sg.m_ActiveSelf;
			g.layer = sg.layer;
			g.tag = sg.tag;
			map[sg] = g;
			map[src] = g.m_Transform;
			g.m_Transform.m_LocalPosition = src.m_LocalPosition;
			g.m_Transform.m_LocalRotation = src.m_LocalRotation;
			g.m_Transform.m_LocalScale = src.m_LocalScale;
			if (parent != null)
			{
				g.m_Transform.m_Parent = parent;
				parent.m_Children.Add(g.m_Transform);
			}
			foreach (Component sc in sg.m_Components.ToArray())
			{
				if (sc.m_Destroyed || sc is Transform) continue;
				Component nc;
				try
				{
					nc = (Component)Activator.CreateInstance(sc.GetType(), true);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException ?? e);
					continue;
				}
				nc.m_GameObject = g;
				Behaviour sb = sc as Behaviour;
				if (sb != null) ((Behaviour)nc).m_Enabled = sb.m_Enabled;
				g.m_Components.Add(nc);
				Engine.OnComponentAdded(nc);
				map[sc] = nc;
			}
			foreach (Transform child in src.m_Children.ToArray())
				if (!child.m_Destroyed) CreateCopies(child, g.m_Transform, map, copies);
			return g;
		}

		static bool IsStub(Type t) { return t.Assembly == typeof(Object).Assembly; }

		const BindingFlags kFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool stub = IsStub(t);
				foreach (FieldInfo f in t.GetFields(kFields))
				{
					if (f.IsLiteral || f.IsInitOnly) continue;
					if (!stub && !Serialized(f)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
				}
			}
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
			return SerializableType(f.FieldType, 0);
		}

		static bool SerializableType(Type t, int depth)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType) return t.Namespace == "UnityEngine" || IsSerializableClass(t);
			if (depth > 0) return IsSerializableClass(t) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && SerializableType(t.GetElementType(), 1);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0], 1);
			return IsSerializableClass(t) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType;
		}

		static bool IsSerializableClass(Type t) { return t.IsDefined(typeof(SerializableAttribute), false); }

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Object uo = v as Object;
			if (uo != null)
			{
				Object r;
				return map.TryGetValue(uo, out r) ? r : uo;
			}
			Type t = v.GetType();
			if (t.IsValueType || t == typeof(string) || depth > 7) return v;
			Array a = v as Array;
			if (a != null)
			{
				if (a.Rank != 1) return v;
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList nl = (IList)Activator.CreateInstance(t);
				foreach (object e in src) nl.Add(CopyValue(e, map, depth + 1));
				return nl;
			}
			if (typeof(Delegate).IsAssignableFrom(t)) return v;
			if (IsStub(t) || (IsSerializableClass(t) && !t.IsGenericType))
			{
				object n;
				try
				{
					n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
						? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
				}
				catch (Exception)
				{
					return v;
				}
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				{
					bool stub = IsStub(bt);
					foreach (FieldInfo f in bt.GetFields(kFields))
					{
						if (f.IsLiteral || f.IsInitOnly) continue;
						if (!stub && !Serialized(f)) continue;
						f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
					}
				}
				return n;
			}
			return v;
		}
	}
}

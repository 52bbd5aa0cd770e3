// Stands in for Unity's UnityEngine object model: Object (Unity null rules), GameObject, Component, Behaviour,
// MonoBehaviour, Transform. Hierarchy, lookups with a/b paths, placeholders for what scenes and prefabs held,
// Instantiate, Destroy, SendMessage. The frame loop itself is in Loop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public class Object
	{
		static int s_NextID;
		internal int m_InstanceID = ++s_NextID;
		internal bool m_Destroyed;
		string m_Name = "";

		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null) return c.m_GameObject != null ? c.m_GameObject.name : "";
				return m_Name;
			}
			set
			{
				Component c = this as Component;
				if (c != null) { if (c.m_GameObject != null) c.m_GameObject.name = value; return; }
				m_Name = value;
			}
		}

		internal static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn && yn) return true;
			if (xn || yn) return false;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object)) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_InstanceID; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceID = ++s_NextID;
			o.m_Destroyed = false;
			return o;
		}

		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The thing you want to instantiate is null.");
			return Cloner.Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The thing you want to instantiate is null.");
			return Cloner.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			Engine.DestroyLater(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (IsNull(go) && target is Component) go = ((Component)target).gameObject;
			if (IsNull(go)) return;
			go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = Engine.FindObjects(type, false);
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject != null ? m_GameObject.transform : null; } }

		public AudioSource audio { get { return m_GameObject.audio; } }
		public Camera camera { get { return m_GameObject.camera; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Renderer renderer { get { return m_GameObject.renderer; } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponents<T>() where T : Component { return m_GameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && !m_Destroyed) Engine.OnEnabledChanged(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_OnEnableCalled;

		public MonoBehaviour() { }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, 0);
			if (m != null && !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) m = null;
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine;
			try
			{
				routine = (IEnumerator)m.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
			return Engine.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_Placeholder;
		internal bool m_IsAsset;
		internal bool m_Constructing;
		internal bool m_DontDestroy;
		string m_Tag = "Untagged";

		public GameObject(string name) : this(name, false, false) { }

		internal GameObject(string name, bool placeholder, bool asset)
		{
			this.name = name;
			m_Placeholder = placeholder;
			m_IsAsset = asset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset) Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }
		/// <summary>
		/// The layer setter accepts any int in this stub, unlike Unity, which only allows layers 0
		/// to 31 and logs an error for any other value.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws a
		/// UnityException when the tag is not defined in the tag manager.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (m_IsAsset || m_Destroyed) return false;
				Transform p = m_Transform.m_Parent;
				return m_ActiveSelf && (p == null || p.m_GameObject.activeInHierarchy);
			}
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			Engine.ChangeActive(this, value);
		}

		/// <summary>
		/// In this stub a name that matches no active or inactive object, and that does not end in
		/// "(Clone)", creates a new placeholder object and returns it. Unity returns null when no
		/// active object matches.
		/// </summary>
		public static GameObject Find(string name) { return Lookup.FindGameObject(name); }

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
		/// a UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
				if (go.activeInHierarchy && go.m_Tag == tag) list.Add(go);
			return list.ToArray();
		}

		public Component AddComponent(Type componentType) { return AddComponent(componentType, false); }

		// held: the component a placeholder stands for (what the scene or prefab held).
		Component AddComponent(Type componentType, bool held)
		{
			if (m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (componentType == typeof(Transform)) return m_Transform;
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (FindComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (held) SetHeldReferences(c);
			Engine.OnComponentAdded(c);
			return c;
		}

		// A game script that a placeholder holds had its object references set in the inspector: see HeldReferences.
		void SetHeldReferences(Component c)
		{
			foreach (FieldInfo f in HeldReferences.Fields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				string name = f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name;
				Transform child = m_Transform.m_Children.Find(x => x.m_GameObject.name == name) ?? Lookup.Placeholder(name, m_Transform);
				f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)child.m_GameObject : child.m_GameObject.GetComponent(f.FieldType));
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component FindComponent(Type type)
		{
			for (int i = 0; i < m_Components.Count; i++)
			{
				Component c = m_Components[i];
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		// A placeholder stands for what a scene or prefab held: it gets a T when it has none.
		internal static bool CanAdd(Type type)
		{
			return type.IsClass && !type.IsAbstract && typeof(Component).IsAssignableFrom(type)
				&& type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour) && type != typeof(Transform);
		}

		/// <summary>
		/// On a placeholder object, a missing component type that CanAdd accepts is added on demand
		/// and its held references are filled. So GetComponent, the string overload and
		/// GetComponentInChildren return null there only for types CanAdd rejects. Unity returns
		/// null whenever the object has no such component.
		/// </summary>
		public Component GetComponent(Type type)
		{
			Component c = FindComponent(type);
			if (c == null && m_Placeholder && !m_Destroyed && CanAdd(type)) c = AddComponent(type, true);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c.GetType().Name == type) return c;
			if (m_Placeholder && !m_Destroyed)
			{
				Type t = Messages.FindType(type);
				if (t != null && CanAdd(t)) return AddComponent(t, true);
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = FindInChildren<T>(m_Transform);
			if (found == null && m_Placeholder && !m_Destroyed && CanAdd(typeof(T))) found = (T)AddComponent(typeof(T), true);
			return found;
		}

		static T FindInChildren<T>(Transform t) where T : Component
		{
			if (!t.m_GameObject.activeInHierarchy && !t.m_GameObject.m_IsAsset) return null;
			Component c = t.m_GameObject.FindComponent(typeof(T));
			if (c != null) return (T)c;
			foreach (Transform child in t.m_Children)
			{
				T r = FindInChildren<T>(child);
				if (r != null) return r;
			}
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T) list.Add((T)c);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> list = new List<T>();
			CollectInChildren(m_Transform, includeInactive, list);
			return list.ToArray();
		}

		static void CollectInChildren<T>(Transform t, bool includeInactive, List<T> list) where T : Component
		{
			GameObject go = t.m_GameObject;
			if (!includeInactive && !go.m_IsAsset && !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components)
				if (!c.m_Destroyed && c is T) list.Add((T)c);
			foreach (Transform child in t.m_Children) CollectInChildren(child, includeInactive, list);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		internal Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return m_Parent == null ? local : Matrix4x4.Multiply(m_Parent.localToWorldMatrix, local);
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 TransformPoint(Vector3 position) { return localToWorldMatrix.MultiplyPoint3x4(position); }
		public Vector3 InverseTransformPoint(Vector3 position) { return worldToLocalMatrix.MultiplyPoint3x4(position); }

		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Transform target) { if (target != null) LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1E-10f) rotation = Quaternion.LookRotation(dir, worldUp);
		}

		public void Rotate(Vector3 axis, float angle) { m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis); }

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == m_Parent) return;
			for (Transform p = parent; p != null; p = p.m_Parent)
				if (p == this) { Debug.LogError("Can't parent a transform to itself or its own child."); return; }
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool wasActive = m_GameObject.activeInHierarchy;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if (parent != null) parent.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
				m_LocalScale = new Vector3(ps.x != 0f ? scale.x / ps.x : scale.x, ps.y != 0f ? scale.y / ps.y : scale.y, ps.z != 0f ? scale.z / ps.z : scale.z);
			}
			Engine.HierarchyActiveChanged(m_GameObject, wasActive);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_Parent != null) t = t.m_Parent;
				return t;
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		public void DetachChildren()
		{
			foreach (Transform child in m_Children.ToArray()) child.SetParent(null, true);
		}

		/// <summary>
		/// Each part of the path that matches no child creates a placeholder child at that place.
		/// So this returns null only for a null path or a destroyed transform on the way. Unity
		/// returns null when no child matches.
		/// </summary>
		public Transform Find(string name) { return Lookup.FindInTransform(this, name, true); }

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	// Lookups by name and path; what a scene would have held is a placeholder created at that place.
	internal static class Lookup
	{
		internal static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children) Collect(c, list);
		}

		internal static Transform FindInTransform(Transform t, string path, bool create)
		{
			if (path == null) return null;
			string[] parts = path.Split('/');
			Transform cur = t;
			for (int i = 0; i < parts.Length; i++)
			{
				string part = parts[i];
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur.m_Children)
					if (!c.m_Destroyed && c.m_GameObject.name == part) { next = c; break; }
				if (next == null)
				{
					if (!create || cur.m_Destroyed) return null;
					next = Placeholder(part, cur);
				}
				cur = next;
			}
			return cur;
		}

		internal static Transform Placeholder(string name, Transform parent)
		{
			GameObject go = new GameObject(name, true, parent != null && parent.m_GameObject.m_IsAsset);
			if (parent != null)
			{
				go.m_Transform.m_Parent = parent;
				parent.m_Children.Add(go.m_Transform);
			}
			return go.m_Transform;
		}

		internal static GameObject FindGameObject(string name)
		{
			if (name == null) return null;
			bool inactiveMatch = false;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in Engine.LiveObjects())
				{
					if (go.name != name) continue;
					if (go.activeInHierarchy) return go;
					inactiveMatch = true;
				}
				// A clone is made by code (Instantiate), never held by a scene: one that is not there is absent.
				if (inactiveMatch || name.EndsWith("(Clone)")) return null;
				return Placeholder(name, null).m_GameObject;
			}
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string rootName = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? "" : path.Substring(slash + 1);
			Transform activeRoot = null;
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.m_Transform.m_Parent != null || go.name != rootName) continue;
				Transform found = FindInTransform(go.m_Transform, rest, false);
				if (found != null)
				{
					if (found.m_GameObject.activeInHierarchy) return found.m_GameObject;
					inactiveMatch = true;
				}
				if (activeRoot == null && go.activeInHierarchy) activeRoot = go.m_Transform;
				else if (!go.activeInHierarchy) inactiveMatch = true;
			}
			if (inactiveMatch) return null;
			if (activeRoot == null) activeRoot = Placeholder(rootName, null);
			Transform t = FindInTransform(activeRoot, rest, true);
			return t != null && t.m_GameObject.activeInHierarchy ? t.m_GameObject : null;
		}
	}

	// Messages by name (private too, on base classes as well), as Unity finds them.
	internal static class Messages
	{
		static Dictionary<(Type, string, int, Type), MethodInfo> s_Cache = new Dictionary<(Type, string, int, Type), MethodInfo>();
		static Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		const BindingFlags kFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// A method of that name taking wantParams arguments (0 or 1); given an argument's type, the overload
		// that takes it.
		internal static MethodInfo Find(Type type, string name, int wantParams, Type argType = null)
		{
			(Type, string, int, Type) key = (type, name, wantParams, argType);
			MethodInfo found;
			if (s_Cache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(kFlags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == wantParams && (argType == null || m.GetParameters()[0].ParameterType.IsAssignableFrom(argType))) { found = m; break; }
				}
				if (found != null) break;
			}
			s_Cache[key] = found;
			return found;
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (s_Types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
				if (found != null) break;
			}
			s_Types[name] = found;
			return found;
		}

		internal static object Call(MonoBehaviour target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// Calls the message on every MonoBehaviour of an active object; true when one had it.
		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed) continue;
				MethodInfo m = null;
				object[] args = null;
				if (value != null)
				{
					MethodInfo m1 = Find(mb.GetType(), name, 1, value.GetType());
					if (m1 != null)
					{
						m = m1;
						args = new object[] { value };
					}
				}
				if (m == null) m = Find(mb.GetType(), name, 0);
				if (m == null && value == null && Find(mb.GetType(), name, 1) != null)
				{
					Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + "\nCalling function " + name + " with no parameters but the function requires 1.");
					any = true;
					continue;
				}
				if (m == null) continue;
				any = true;
				object r = Call(mb, m, args);
				IEnumerator routine = r as IEnumerator;
				if (routine != null) mb.StartCoroutine(routine);
			}
			return any;
		}
	}
}

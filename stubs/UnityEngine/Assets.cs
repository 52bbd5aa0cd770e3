// Stands in for Unity's assets: Resources (the project's own files under Resources/ next to the running
// assembly; missing art is a blank placeholder, a missing TextAsset is null), TextAsset, Texture, Texture2D,
// Material, Shader, Mesh, AudioClip, AssetBundle (the Editor path never reads one) and WWW (file:// and
// http on loopback).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class Resources
	{
		static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		// What a missing prefab held, by its path (PlayerHost.RegisterPrefab).
		internal static Dictionary<string, Action<GameObject>> s_Prefabs = new Dictionary<string, Action<GameObject>>();

		internal static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		internal static void ClearCache() { s_Cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			string key = path + "|" + type.FullName;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && !Object.IsNull(cached)) return cached;
			Object result = null;
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path + ".txt");
				if (file != null)
				{
					result = new TextAsset(File.ReadAllBytes(file));
					result.name = Path.GetFileName(path);
				}
			}
			if (result == null && type != typeof(TextAsset)) result = Placeholder(path, type);
			if (result != null) s_Cache[key] = result;
			return result;
		}

		// Unity's resource paths ignore case.
		static string FindFile(string relative)
		{
			string exact = Path.Combine(Folder, relative);
			if (File.Exists(exact)) return exact;
			string dir = Folder;
			string[] parts = relative.Split('/', '\\');
			for (int i = 0; i < parts.Length; i++)
			{
				if (!Directory.Exists(dir)) return null;
				string found = null;
				IEnumerable<string> entries = i == parts.Length - 1 ? Directory.EnumerateFiles(dir) : Directory.EnumerateDirectories(dir);
				foreach (string e in entries)
					if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { found = e; break; }
				if (found == null) return null;
				dir = found;
			}
			return dir;
		}

		// What the missing file would have been: a blank prefab, texture, material, clip...
		static Object Placeholder(string path, Type type)
		{
			string name = Path.GetFileName(path);
			// An untyped load from a texture folder (MLB_UITexture/...) was a texture.
			if (type == typeof(Object) && Path.GetDirectoryName(path).IndexOf("texture", StringComparison.OrdinalIgnoreCase) >= 0)
				type = typeof(Texture2D);
			// An untyped load from a material folder (Material/...) was a material.
			else if (type == typeof(Object) && path.StartsWith("Material/"))
				type = typeof(Material);
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = new GameObject(name, true, true);
				Action<GameObject> build;
				if (s_Prefabs.TryGetValue(path, out build)) build(prefab);
				if (type == typeof(Object) || type == typeof(GameObject)) return prefab;
				return GameObject.CanAdd(type) || type == typeof(Transform) ? prefab.GetComponent(type) : null;
			}
			if (type == typeof(Texture)) type = typeof(Texture2D);
			if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
			Object o = (Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> found = Engine.FindObjects(type, true);
			foreach (Object o in s_Cache.Values)
			{
				if (Object.IsNull(o)) continue;
				GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
				if (go == null)
				{
					if (type.IsInstanceOfType(o) && !found.Contains(o)) found.Add(o);
					continue;
				}
				List<GameObject> tree = new List<GameObject>();
				Lookup.Collect(go.transform, tree);
				foreach (GameObject g in tree)
				{
					if (type.IsInstanceOfType(g) && !found.Contains(g)) found.Add(g);
					foreach (Component c in g.m_Components)
						if (!c.m_Destroyed && type.IsInstanceOfType(c) && !found.Contains(c)) found.Add(c);
				}
			}
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}

		/// <summary>
		/// Finishes at once and unloads nothing, whereas Unity unloads the assets that are no
		/// longer referenced over the following frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_IsDone = true;
			op.m_Progress = 1f;
			return op;
		}
	}

	public class TextAsset : Object
	{
		byte[] m_Bytes;

		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public byte[] bytes { get { return m_Bytes; } }

		public string text
		{
			get
			{
				using (StreamReader r = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true))
					return r.ReadToEnd();
			}
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;

		public Texture2D() : this(2, 2) { }

		public Texture2D(int width, int height)
		{
			m_Pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != m_Pixels.Length) throw new UnityException("SetPixels: wrong number of pixels");
			Array.Copy(colors, m_Pixels, colors.Length);
		}

		/// <summary>
		/// Does nothing in this stub; in Unity, Apply uploads the pixels set since the last call to
		/// the graphics card.
		/// </summary>
		public void Apply() { }
	}

	public sealed class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader here, even a name that matches no shader, while Unity's
		/// Shader.Find returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		Shader m_Shader;
		Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		public Material() { }
		public Material(Shader shader) { m_Shader = shader; }
		public Material(Material source)
		{
			m_Shader = source.m_Shader;
			m_Properties = new Dictionary<string, object>(source.m_Properties);
			name = source.name;
		}

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }

		public void SetTexture(string propertyName, Texture texture) { m_Properties[propertyName] = texture; }
		public void SetColor(string propertyName, Color color) { m_Properties[propertyName] = color; }
		public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
		public void SetVector(string propertyName, Vector4 vector) { m_Properties[propertyName] = vector; }
	}

	public sealed class Mesh : Object
	{
		/// <summary>
		/// Empty in this stub; Unity recomputes the mesh's bounding volume from its vertices.
		/// </summary>
		public void RecalculateBounds() { }
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AssetBundle : Object
	{
		Object m_MainAsset;

		public Object mainAsset { get { return m_MainAsset; } }

		// Unity's bundle format is not read by the stand-in (the Editor play mode never loads one).
		public static AssetBundle CreateFromFile(string path)
		{
			Debug.LogError("AssetBundle.CreateFromFile: the stand-in reads no Unity asset bundles (" + path + ")");
			return null;
		}

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			Debug.LogError("AssetBundle.CreateFromMemory: the stand-in reads no Unity asset bundles");
			AssetBundleCreateRequest r = new AssetBundleCreateRequest();
			r.m_IsDone = true;
			r.m_Progress = 1f;
			return r;
		}

		public Object Load(string name) { return null; }
		public Object[] LoadAll() { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}

	public sealed class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_AssetBundle;

		public AssetBundle assetBundle { get { return m_AssetBundle; } }
	}

	// file:// reads the file; http(s) only reaches this machine (loopback), other hosts do not resolve.
	public sealed class WWW : IDisposable
	{
		static HttpClient s_Client;
		byte[] m_Bytes;
		string m_Error;
		bool m_Done;
		Task<byte[]> m_Task;

		public WWW(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) { Fail("Malformed URL: " + url); return; }
			if (uri.IsFile)
			{
				try { m_Bytes = File.ReadAllBytes(uri.LocalPath); }
				catch (Exception e) { m_Error = "Couldn't open file " + uri.LocalPath + ": " + e.Message; }
				m_Done = true;
				return;
			}
			if (uri.Scheme != "http" && uri.Scheme != "https") { Fail("Unsupported protocol: " + uri.Scheme); return; }
			if (!uri.IsLoopback) { Fail("Cannot resolve destination host: " + uri.Host); return; }
			if (s_Client == null) s_Client = new HttpClient();
			m_Task = s_Client.GetByteArrayAsync(uri);
		}

		void Fail(string error)
		{
			m_Error = error;
			m_Done = true;
		}

		void Poll()
		{
			if (m_Done || m_Task == null || !m_Task.IsCompleted) return;
			if (m_Task.IsFaulted || m_Task.IsCanceled)
			{
				Exception e = m_Task.Exception != null ? m_Task.Exception.GetBaseException() : null;
				m_Error = e != null ? e.Message : "canceled";
			}
			else m_Bytes = m_Task.Result;
			m_Done = true;
		}

		public bool isDone { get { Poll(); return m_Done; } }
		/// <summary>
		/// Only 0 or 1 here, while Unity's WWW reports how far the download has got, between 0 and
		/// 1.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { Poll(); return m_Done ? m_Error : null; } }
		public byte[] bytes { get { Poll(); return m_Bytes ?? new byte[0]; } }
		public string text
		{
			get
			{
				byte[] b = bytes;
				using (StreamReader r = new StreamReader(new MemoryStream(b), Encoding.UTF8, true))
					return r.ReadToEnd();
			}
		}

		// Unity's bundle format is not read by the stand-in.
		public AssetBundle assetBundle { get { return null; } }

		/// <summary>
		/// The version is ignored and nothing is cached, so each call downloads again, unlike
		/// Unity, which keeps the download in its cache by URL and version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public static string EscapeURL(string s)
		{
			if (s == null) return null;
			return Uri.EscapeDataString(s).Replace("%20", "+");
		}

		public void Dispose() { }
	}
}

// Stands in for Unity's built-in components: Camera (plausible perspective or orthographic projection math), Light, renderers, colliders,
// Projector, AudioSource, legacy Animation (zero-length placeholder clips that end on the next frame and
// then send the events the clip held), GUITexture, Physics and GeometryUtility. They keep the values set on them and draw nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		float m_FieldOfView = 60f;
		float m_NearClipPlane = 0.3f;
		float m_FarClipPlane = 1000f;
		bool m_Orthographic;
		float m_OrthographicSize = 5f;
		Rect? m_PixelRect;

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
		public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
		// An orthographic camera (NGUI's UI camera) sees orthographicSize world units from its centre to the
		// top of the screen, whatever the depth.
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public Rect pixelRect
		{
			get { return m_PixelRect ?? new Rect(0f, 0f, Screen.width, Screen.height); }
			set { m_PixelRect = value; }
		}
		float aspect { get { Rect r = pixelRect; return r.height != 0f ? r.width / r.height : 1f; } }

		// The first enabled camera tagged "MainCamera", as in Unity.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = (Camera)go.FindComponent(typeof(Camera));
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 v = Quaternion.Inverse(t.rotation) * (position - t.position);
			if (m_Orthographic)
				return new Vector3(v.x / (m_OrthographicSize * aspect) * 0.5f + 0.5f, v.y / m_OrthographicSize * 0.5f + 0.5f, v.z);
			float tan = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
			float z = Math.Abs(v.z) < 1E-06f ? 1E-06f : v.z;
			return new Vector3(v.x / (z * tan * aspect) * 0.5f + 0.5f, v.y / (z * tan) * 0.5f + 0.5f, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			// half the view's height at that depth
			float half = m_Orthographic ? m_OrthographicSize : Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * half * aspect, (position.y - 0.5f) * 2f * half, position.z);
			Transform t = transform;
			return t.position + t.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return ViewportToWorldPoint(new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
			return new Ray(transform.position, near - transform.position);
		}
	}

	public sealed class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
	}

	public class Renderer : Component
	{
		Material[] m_Materials;
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }

		// Missing art: a renderer with no material gets a blank one, named after its object.
		Material[] Mats
		{
			get
			{
				if (m_Materials == null) m_Materials = new Material[] { new Material { name = gameObject.name } };
				return m_Materials;
			}
		}

		public Material material { get { Material[] m = Mats; return m.Length > 0 ? m[0] : null; } }
		public Material sharedMaterial { get { return material; } }
		public Material[] materials { get { return (Material[])Mats.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : null; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public bool updateWhenOffscreen { get; set; }
	}

	public sealed class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];

		public bool useWorldSpace { get; set; } = true;
		public void SetVertexCount(int count) { Array.Resize(ref m_Positions, Math.Max(0, count)); }
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
	}

	public sealed class Projector : Behaviour
	{
		public float orthoGraphicSize { get; set; } = 10f;
	}

	public class Collider : Component
	{
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public sealed class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}

	// A placeholder clip has no length: Play ends on the next frame.
	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		int m_EndFrame;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get { return m_Playing && (loop || Time.frameCount <= m_EndFrame); } }

		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			m_Playing = true;
			m_EndFrame = Time.frameCount + 1 + (int)Math.Ceiling(Math.Max(0f, delay) / Engine.kFrameTime);
		}
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
	}

	public sealed class AnimationClip : Object
	{
		internal List<AnimationEvent> m_Events = new List<AnimationEvent>();

		// Missing art: a placeholder clip has no length.
		public float length { get { return 0f; } }

		// The events the clip held (its art is missing, so the host names them): with no length, all come
		// at its end, in the order added.
		public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
	}

	public sealed class AnimationEvent
	{
		public string functionName { get; set; }
	}

	public sealed class AnimationState
	{
		internal bool m_Playing;
		internal int m_EndFrame;

		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; private set; }
		public bool enabled { get { return m_Playing; } }
		public float weight { get { return m_Playing ? 1f : 0f; } }
		public float time { get { return 0f; } }
		public float length { get { return clip != null ? clip.length : 0f; } }
	}

	// Legacy animation: the clips are missing art, so every clip is a zero-length placeholder. Play starts it,
	// isPlaying is true until the end of the next frame, then queued clips follow.
	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_States = new List<AnimationState>();
		List<AnimationState> m_Queue = new List<AnimationState>();
		bool m_PlayAutomatically;
		bool m_WasActive;

		// Looked at once at the end of its first frame (a copy of a prefab keeps playAutomatically).
		public Animation() { Engine.s_Animations.Add(this); }

		// Plays the default clip whenever the object becomes active (seen at the end of that frame). Off
		// unless the host says the prefab's Animation had it.
		public bool playAutomatically
		{
			get { return m_PlayAutomatically; }
			set
			{
				m_PlayAutomatically = value;
				if (value && !Engine.s_Animations.Contains(this)) Engine.s_Animations.Add(this);
			}
		}

		// What the prefab's Animation held: on a placeholder object an unknown clip name is a placeholder clip.
		AnimationState State(string name)
		{
			foreach (AnimationState s in m_States)
				if (s.name == name) return s;
			if (gameObject == null || !gameObject.m_Placeholder) return null;
			AnimationClip c = new AnimationClip();
			c.name = name;
			AnimationState st = new AnimationState(c, name);
			m_States.Add(st);
			return st;
		}

		public AnimationState this[string name] { get { return State(name); } }

		public bool isPlaying { get { return m_States.Exists(s => s.m_Playing); } }

		public AnimationClip GetClip(string name)
		{
			AnimationState s = State(name);
			return s != null ? s.clip : null;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) { Debug.LogError("AddClip: the clip is null"); return; }
			m_States.RemoveAll(s => s.name == newName);
			m_States.Add(new AnimationState(clip, newName));
		}

		void Begin(AnimationState s)
		{
			foreach (AnimationState o in m_States) if (o != s) o.m_Playing = false;
			s.m_Playing = true;
			s.m_EndFrame = Time.frameCount + 1;
			if (!Engine.s_Animations.Contains(this)) Engine.s_Animations.Add(this);
		}

		// The default clip: the first one held (on a placeholder, one named after the object).
		public bool Play()
		{
			return Play(m_States.Count > 0 ? m_States[0].name : gameObject.name);
		}

		public bool Play(string animation)
		{
			AnimationState s = State(animation);
			if (s == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			m_Queue.Clear();
			Begin(s);
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public AnimationState PlayQueued(string animation)
		{
			AnimationState s = State(animation);
			if (s == null) return null;
			if (isPlaying) m_Queue.Add(s);
			else Begin(s);
			return s;
		}

		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }

		public void Stop()
		{
			m_Queue.Clear();
			foreach (AnimationState s in m_States) s.m_Playing = false;
		}

		public void Sample() { }

		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

		// End of frame: clips that reached their end stop and send their events; the queue goes on.
		internal void Tick()
		{
			if (m_Destroyed || m_GameObject == null) { Engine.s_Animations.Remove(this); return; }
			if (m_GameObject.m_IsAsset) return;
			bool active = gameObject.activeInHierarchy;
			if (active && !m_WasActive && m_PlayAutomatically) Play();
			m_WasActive = active;
			if (!active) return;
			foreach (AnimationState s in m_States.ToArray())
			{
				if (!s.m_Playing || Time.frameCount < s.m_EndFrame) continue;
				s.m_Playing = false;
				if (s.clip != null)
					foreach (AnimationEvent e in s.clip.m_Events.ToArray())
						gameObject.SendMessage(e.functionName, e, SendMessageOptions.DontRequireReceiver);
				if (!isPlaying && m_Queue.Count > 0)
				{
					AnimationState next = m_Queue[0];
					m_Queue.RemoveAt(0);
					Begin(next);
				}
			}
			if (!isPlaying && m_Queue.Count == 0 && !m_PlayAutomatically) Engine.s_Animations.Remove(this);
		}
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }
	}

	// No scene geometry exists (the stadium's colliders were scene content), so rays hit nothing.
	public sealed class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public sealed class GeometryUtility
	{
		// The six planes of the camera's view; the game only keeps them (see Plane). No camera throws, as
		// in Unity.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			if (camera == null) throw new NullReferenceException("CalculateFrustumPlanes: the camera is null");
			return new Plane[6];
		}
	}
}

// Stands in for Unity's immediate-mode GUI and gizmos (debug overlays): nothing is drawn, no button is pressed.
namespace UnityEngine
{
	public sealed class GUI
	{
		/// <summary>
		/// Never reports a click, unlike Unity, which returns true when clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
	}

	public sealed class GUILayoutOption
	{
	}

	public sealed class GUILayout
	{
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Label(string text, params GUILayoutOption[] options) { }
	}

	public sealed class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public sealed class GUIStyle
	{
		GUIStyleState m_Normal = new GUIStyleState();

		public GUIStyleState normal { get { return m_Normal; } }
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}

// Stands in for NGUI's UICamera, which turns the pointer into the OnPress/OnClick/OnDrag messages: the
// host sends those messages itself, and may set hoveredObject and currentTouch (the pointer's movement
// this frame) as a pointer would.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 delta;
	}

	public static GameObject hoveredObject;
	public static MouseOrTouch currentTouch;

	/// <summary>
	/// Whether the pointer is over the object.
	/// </summary>
	public static bool IsHighlighted(GameObject go)
	{
		return go != null && hoveredObject == go;
	}
}

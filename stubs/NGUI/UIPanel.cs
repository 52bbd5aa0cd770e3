// Stands in for NGUI's UIPanel (with the fork's TopLeftFill): it keeps its clip range and alpha; with
// nothing to draw, Refresh has nothing to rebuild.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	Vector4 mClipRange = Vector4.zero;
	float mAlpha = 1f;

	/// <summary>
	/// Clipping rectangle: x, y its centre in the panel's space, z, w its width and height.
	/// </summary>
	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public void Refresh()
	{
	}

	/// <summary>
	/// Fork: scrolls the panel's draggable content back so its top-left corner fills the clip's.
	/// </summary>
	public void TopLeftFill()
	{
		UIDraggablePanel drag = NGUITools.GetOwn<UIDraggablePanel>(gameObject);
		if (drag != null)
			drag.ResetPosition();
	}

	/// <summary>
	/// The nearest panel at or above trans; when there is none and createIfMissing, one is added to
	/// the top object above it.
	/// </summary>
	internal static UIPanel Find(Transform trans, bool createIfMissing)
	{
		Transform origin = trans;
		UIPanel panel = null;
		while (trans != null)
		{
			panel = NGUITools.GetOwn<UIPanel>(trans.gameObject);
			if (panel != null || trans.parent == null)
				break;
			trans = trans.parent;
		}
		if (createIfMissing && panel == null && trans != origin)
			panel = trans.gameObject.AddComponent<UIPanel>();
		return panel;
	}
}

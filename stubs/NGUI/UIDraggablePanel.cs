// Stands in for NGUI's UIDraggablePanel (with the fork's OnItemListEnd and OnlyBottomEndCheck): a
// clipped panel whose content is dragged by the pointer (UICamera.currentTouch.delta) along the axes
// of scale, keeps its momentum, and on release springs back inside its content's bounds; a release
// after a drag past the end of the content calls OnItemListEnd (past the bottom only, when
// OnlyBottomEndCheck).
using System;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : MonoBehaviour
{
	public delegate void ItemListEndDelegate();

	/// <summary>
	/// Fork: called when a drag is let go past the end of the list.
	/// </summary>
	public ItemListEndDelegate OnItemListEnd;

	/// <summary>
	/// Fork: only the bottom end calls OnItemListEnd.
	/// </summary>
	public bool OnlyBottomEndCheck = false;

	public bool disableDragIfFits = false;
	public bool repositionClipping = false;
	public bool restrictWithinPanel = true;
	public Vector3 scale = new Vector3(1f, 0f, 0f);
	public float momentumAmount = 35f;
	public float scrollWheelFactor = 0.25f;

	internal Action onDragFinished;

	UIPanel mPanel;
	Vector3 mMomentum = Vector3.zero;
	float mScroll = 0f;
	bool mPressed = false;
	bool mDragged = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
				mPanel = NGUITools.GetOwn<UIPanel>(gameObject);
			return mPanel;
		}
	}

	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	public void Press(bool pressed)
	{
		if (!enabled || !NGUITools.GetActive(gameObject))
			return;
		if (disableDragIfFits && !ShouldMove())
			return;
		mPressed = pressed;
		if (pressed)
		{
			mMomentum = Vector3.zero;
			mScroll = 0f;
			mDragged = false;
			SpringPanel sp = NGUITools.GetOwn<SpringPanel>(gameObject);
			if (sp != null)
				sp.enabled = false;
		}
		else if (mDragged)
		{
			Vector3 constraint = ConstrainOffset();
			bool end = OnlyBottomEndCheck ? constraint.y < -0.001f : constraint.magnitude > 0.001f;
			if (end && OnItemListEnd != null)
				OnItemListEnd();
			if (restrictWithinPanel)
				RestrictWithinBounds();
			if (onDragFinished != null)
				onDragFinished();
		}
	}

	public void Drag()
	{
		if (!enabled || !mPressed || !NGUITools.GetActive(gameObject) || UICamera.currentTouch == null)
			return;
		Vector3 offset = Mask(UICamera.currentTouch.delta);
		if (offset.magnitude < 0.0001f)
			return;
		mDragged = true;
		mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
		MoveRelative(offset);
	}

	public void Scroll(float delta)
	{
		if (!enabled || !NGUITools.GetActive(gameObject) || scrollWheelFactor == 0f)
			return;
		if (Mathf.Sign(mScroll) != Mathf.Sign(delta))
			mScroll = 0f;
		mScroll += delta * scrollWheelFactor;
	}

	/// <summary>
	/// Moves the content by relative in the panel's space; the clip moves the other way, so the view
	/// shows another part of the content.
	/// </summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		if (panel != null)
		{
			Vector4 cr = panel.clipRange;
			cr.x -= relative.x;
			cr.y -= relative.y;
			panel.clipRange = cr;
		}
	}

	/// <summary>
	/// Moves the content by a world-space offset.
	/// </summary>
	public void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = transform.InverseTransformPoint(absolute);
		Vector3 b = transform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	/// <summary>
	/// Puts the content's top-left corner on the clip's top-left corner (along the drag axes).
	/// </summary>
	public void ResetPosition()
	{
		Vector2 min, max;
		if (panel == null || !CalculateBounds(out min, out max))
			return;
		Vector4 clip = panel.clipRange;
		Vector3 move = new Vector3(clip.x - (min.x + clip.z * 0.5f), clip.y - (max.y - clip.w * 0.5f), 0f);
		MoveRelative(Mask(move));
	}

	void LateUpdate()
	{
		if (mPressed)
			return;
		float delta = RealTime.deltaTime;
		if (mScroll != 0f)
		{
			mMomentum += scale * (-mScroll * 0.05f);
			mScroll = SpringPanel.SpringLerp(mScroll, 0f, 20f, delta);
			if (Mathf.Abs(mScroll) < 0.0001f)
				mScroll = 0f;
		}
		if (mMomentum.magnitude > 0.0001f)
		{
			MoveRelative(SpringDampen(ref mMomentum, 9f, delta));
			if (mMomentum.magnitude <= 0.0001f)
			{
				mMomentum = Vector3.zero;
				if (restrictWithinPanel)
					RestrictWithinBounds();
			}
		}
	}

	internal Vector3 Mask(Vector3 v)
	{
		return new Vector3(scale.x == 0f ? 0f : v.x, scale.y == 0f ? 0f : v.y, 0f);
	}

	bool ShouldMove()
	{
		Vector2 min, max;
		if (panel == null || !CalculateBounds(out min, out max))
			return false;
		Vector4 clip = panel.clipRange;
		return (scale.x != 0f && max.x - min.x > clip.z) || (scale.y != 0f && max.y - min.y > clip.w);
	}

	void RestrictWithinBounds()
	{
		Vector3 constraint = ConstrainOffset();
		if (constraint.magnitude > 0.001f)
			SpringPanel.Begin(gameObject, transform.localPosition + constraint, 13f);
	}

	/// <summary>
	/// How far the content must move (along the drag axes) to fill the clip again: y below 0 when the
	/// content was pulled up past its bottom, above 0 past its top; x likewise.
	/// </summary>
	Vector3 ConstrainOffset()
	{
		Vector2 min, max;
		if (panel == null || !CalculateBounds(out min, out max))
			return Vector3.zero;
		Vector4 clip = panel.clipRange;
		Vector2 areaMin = new Vector2(clip.x - clip.z * 0.5f, clip.y - clip.w * 0.5f);
		Vector2 areaMax = new Vector2(clip.x + clip.z * 0.5f, clip.y + clip.w * 0.5f);
		Vector3 offset = Vector3.zero;
		float diffX = (max.x - min.x) - (areaMax.x - areaMin.x);
		float diffY = (max.y - min.y) - (areaMax.y - areaMin.y);
		if (diffX > 0f) { areaMin.x -= diffX; areaMax.x += diffX; }
		if (diffY > 0f) { areaMin.y -= diffY; areaMax.y += diffY; }
		if (min.x < areaMin.x) offset.x += areaMin.x - min.x;
		if (max.x > areaMax.x) offset.x -= max.x - areaMax.x;
		if (min.y < areaMin.y) offset.y += areaMin.y - min.y;
		if (max.y > areaMax.y) offset.y -= max.y - areaMax.y;
		return Mask(offset);
	}

	/// <summary>
	/// The rectangle, in the panel's space, that the active widgets under the panel cover.
	/// </summary>
	bool CalculateBounds(out Vector2 min, out Vector2 max)
	{
		min = new Vector2(float.MaxValue, float.MaxValue);
		max = new Vector2(float.MinValue, float.MinValue);
		bool any = false;
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			Vector3 p = transform.InverseTransformPoint(w.transform.position);
			Vector2 size = w.localSize;
			Vector2 pivot = w.pivotOffset;
			min.x = Mathf.Min(min.x, p.x - pivot.x * size.x);
			min.y = Mathf.Min(min.y, p.y - pivot.y * size.y);
			max.x = Mathf.Max(max.x, p.x + (1f - pivot.x) * size.x);
			max.y = Mathf.Max(max.y, p.y + (1f - pivot.y) * size.y);
			any = true;
		}
		return any;
	}

	static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
	{
		if (deltaTime > 1f)
			deltaTime = 1f;
		float dampeningFactor = 1f - strength * 0.001f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		float totalDampening = Mathf.Pow(dampeningFactor, ms);
		Vector3 vTotal = velocity * ((totalDampening - 1f) / (float)Math.Log(dampeningFactor));
		velocity = velocity * totalDampening;
		return vTotal * 0.06f;
	}
}

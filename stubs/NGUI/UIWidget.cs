// Stands in for NGUI's UIWidget: the base of what NGUI draws. It keeps colour, alpha, depth, size and
// pivot; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected int mDepth = 0;
	UIPanel mPanel;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(mWidth, mHeight); }
	}

	/// <summary>
	/// Where the pivot sits in the widget's rectangle, from (0, 0) bottom-left to (1, 1) top-right.
	/// </summary>
	internal Vector2 pivotOffset
	{
		get
		{
			float x = (mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft) ? 0f :
				(mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? 1f : 0.5f;
			float y = (mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight) ? 1f :
				(mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) ? 0f : 0.5f;
			return new Vector2(x, y);
		}
	}

	/// <summary>
	/// The panel that holds the widget: the nearest UIPanel above it, made on the top object when
	/// there is none.
	/// </summary>
	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
				mPanel = UIPanel.Find(transform, true);
			return mPanel;
		}
	}

	/// <summary>
	/// Sizes the widget to its art; there is no art here, so the size stays.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
	}
}

// Stands in for NGUI's UIButtonColor, the base that the game's UIButton overrides: it tints the tween
// target (its widget's colour) on hover and press with a TweenColor.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public float duration = 0.2f;

	protected Color mColor = Color.white;
	protected bool mStarted = false;
	protected bool mHighlighted = false;

	/// <summary>
	/// The target's colour before any tint.
	/// </summary>
	public Color defaultColor
	{
		get
		{
			if (!mStarted)
				Init();
			return mColor;
		}
	}

	void Start()
	{
		if (!mStarted)
			Init();
	}

	protected virtual void OnEnable()
	{
		if (mStarted && mHighlighted)
			OnHover(UICamera.IsHighlighted(gameObject));
	}

	protected virtual void OnDisable()
	{
		if (mStarted && tweenTarget != null)
		{
			TweenColor tc = NGUITools.GetOwn<TweenColor>(tweenTarget);
			if (tc != null)
			{
				tc.color = mColor;
				tc.enabled = false;
			}
		}
	}

	protected void Init()
	{
		mStarted = true;
		if (tweenTarget == null)
			tweenTarget = gameObject;
		UIWidget widget = NGUITools.GetOwn<UIWidget>(tweenTarget);
		if (widget != null)
			mColor = widget.color;
	}

	public virtual void OnPress(bool isPressed)
	{
		if (!enabled)
			return;
		if (!mStarted)
			Init();
		if (tweenTarget != null)
			TweenColor.Begin(tweenTarget, duration, isPressed ? pressed : (UICamera.IsHighlighted(gameObject) ? hover : mColor));
	}

	public virtual void OnHover(bool isOver)
	{
		if (!enabled)
			return;
		if (!mStarted)
			Init();
		if (tweenTarget != null)
			TweenColor.Begin(tweenTarget, duration, isOver ? hover : mColor);
		mHighlighted = isOver;
	}
}

// Stands in for NGUI's TweenColor: tweens the colour of the object's widget (or the first widget
// under it) from "from" to "to".
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	Color mColor = Color.white;

	public Color color
	{
		get
		{
			UIWidget widget = Widget();
			return widget != null ? widget.color : mColor;
		}
		set
		{
			mColor = value;
			UIWidget widget = Widget();
			if (widget != null)
				widget.color = value;
		}
	}

	UIWidget Widget()
	{
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		return widgets.Length > 0 ? widgets[0] : null;
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		color = Color.Lerp(from, to, factor);
	}

	/// <summary>
	/// Tweens the object's colour from what it is now to color over duration.
	/// </summary>
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		comp.from = comp.color;
		comp.to = color;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

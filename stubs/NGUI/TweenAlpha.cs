// Stands in for NGUI's TweenAlpha: tweens the alpha of the object's panel, or else of its widget (or
// the first widget under it), from "from" to "to".
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	public float alpha
	{
		get
		{
			UIPanel panel = NGUITools.GetOwn<UIPanel>(gameObject);
			if (panel != null)
				return panel.alpha;
			UIWidget widget = Widget();
			return widget != null ? widget.alpha : mAlpha;
		}
		set
		{
			mAlpha = value;
			UIPanel panel = NGUITools.GetOwn<UIPanel>(gameObject);
			if (panel != null)
			{
				panel.alpha = value;
				return;
			}
			UIWidget widget = Widget();
			if (widget != null)
				widget.alpha = value;
		}
	}

	UIWidget Widget()
	{
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		return widgets.Length > 0 ? widgets[0] : null;
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		alpha = Mathf.Lerp(from, to, factor);
	}
}

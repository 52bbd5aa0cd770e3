// Stands in for NGUI's TweenAlpha: tweens the alpha of the object's panel, or else of its widget (or
// the first widget under it), from "from" to "to".
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float alpha = Mathf.Lerp(from, to, factor);
		UIPanel panel = NGUITools.GetOwn<UIPanel>(gameObject);
		if (panel != null)
		{
			panel.alpha = alpha;
			return;
		}
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		if (widgets.Length > 0)
			widgets[0].alpha = alpha;
	}
}

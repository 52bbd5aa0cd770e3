// Stands in for NGUI's UISlider: it keeps its value (0 to 1) and calls onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : UIWidgetContainer
{
	public static UISlider current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v)
				return;
			mValue = v;
			UISlider prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}
}

// Stands in for NGUI's SpringPanel: moves a panel's content to a target position with a spring (the
// clip moving the other way, as a drag does) over unscaled time, then calls onFinished.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	void Update()
	{
		float delta = RealTime.deltaTime;
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, SpringLerp(strength, delta));
		bool done = (target - after).magnitude < 0.001f;
		if (done)
			after = target;
		UIDraggablePanel drag = NGUITools.GetOwn<UIDraggablePanel>(gameObject);
		if (drag != null)
		{
			drag.MoveRelative(after - before);
		}
		else
		{
			transform.localPosition = after;
			UIPanel panel = NGUITools.GetOwn<UIPanel>(gameObject);
			if (panel != null)
			{
				Vector4 cr = panel.clipRange;
				cr.x -= after.x - before.x;
				cr.y -= after.y - before.y;
				panel.clipRange = cr;
			}
		}
		if (done)
		{
			enabled = false;
			if (onFinished != null)
				onFinished();
		}
	}

	/// <summary>
	/// Starts (or redirects) the spring on the object; onFinished is cleared for the caller to set.
	/// </summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = NGUITools.GetOwn<SpringPanel>(go);
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	/// <summary>
	/// NGUI's frame-rate independent spring factor.
	/// </summary>
	internal static float SpringLerp(float strength, float deltaTime)
	{
		if (deltaTime > 1f)
			deltaTime = 1f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		deltaTime = 0.001f * strength;
		float cumulative = 0f;
		for (int i = 0; i < ms; ++i)
			cumulative = Mathf.Lerp(cumulative, 1f, deltaTime);
		return cumulative;
	}

	internal static float SpringLerp(float from, float to, float strength, float deltaTime)
	{
		return Mathf.Lerp(from, to, SpringLerp(strength, deltaTime));
	}
}

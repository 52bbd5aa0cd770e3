// Stands in for NGUI's RealTime: frame time that ignores Time.timeScale. The engine's frames are fixed
// steps of its unscaled clock, so that is one frame step.
using UnityEngine;

public static class RealTime
{
	/// <summary>
	/// The unscaled length of the current frame (none before the first frame).
	/// </summary>
	public static float deltaTime
	{
		get { return Time.frameCount > 0 ? Engine.kFrameTime : 0f; }
	}
}

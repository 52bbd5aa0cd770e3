// Stands in for NGUI's RealTime: frame time that ignores Time.timeScale. It follows the engine's unscaled
// clock (Time.realtimeSinceStartup), which advances one frame step per frame.
using UnityEngine;

public class RealTime : MonoBehaviour
{
	static int mFrame = -1;
	static float mLast;
	static float mDelta;

	/// <summary>
	/// The unscaled length of the current frame.
	/// </summary>
	public static float deltaTime
	{
		get
		{
			int frame = Time.frameCount;
			if (frame != mFrame)
			{
				float now = Time.realtimeSinceStartup;
				if (mFrame < 0)
					mDelta = (frame > 0) ? now / frame : 0f;
				else
					mDelta = (now - mLast) / (frame - mFrame);
				mLast = now;
				mFrame = frame;
			}
			return mDelta;
		}
	}
}

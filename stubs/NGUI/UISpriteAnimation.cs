// Stands in for NGUI's UISpriteAnimation (with the fork's onAniEnd and stop): it plays the sprite's
// frames from its atlas at framesPerSecond. The atlas art is missing, so an animation has no frames:
// a playing animation ends on the next frame and calls onAniEnd with its sprite.
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
	public delegate void OnAniEnd(UISprite sprite);

	/// <summary>
	/// Fork: called when the animation ends.
	/// </summary>
	public OnAniEnd onAniEnd;

	int mFPS = 30;
	bool mActive = true;

	public int framesPerSecond
	{
		get { return mFPS; }
		set { mFPS = value; }
	}

	void Update()
	{
		if (!mActive)
			return;
		mActive = false;
		if (onAniEnd != null)
			onAniEnd(NGUITools.GetOwn<UISprite>(gameObject));
	}

	/// <summary>
	/// Plays from the first frame.
	/// </summary>
	public void Reset()
	{
		mActive = true;
	}

	/// <summary>
	/// Fork: stops where it is.
	/// </summary>
	public void stop()
	{
		mActive = false;
	}
}

// Stands in for NGUI's UITweener (with the fork's onFinish, ResetPlay and DefaultDuration): a tween
// advances each Update over duration seconds on unscaled time (RealTime); Style.Once (the one style
// the game sets) ends it, calling onFinish and disabling it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public enum Style
	{
		Once,
	}

	public Style style = Style.Once;
	public float duration = 1f;

	/// <summary>
	/// Fork: called with the tween when a Style.Once tween ends.
	/// </summary>
	public OnFinished onFinish;

	float mDuration = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;
	float mDefaultDuration = -1f;

	float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs((duration > 0f) ? 1f / duration : 1000f);
			}
			return mAmountPerDelta;
		}
	}

	/// <summary>
	/// Fork: the duration the tween was set up with, before the game changed it.
	/// </summary>
	public float DefaultDuration
	{
		get
		{
			if (mDefaultDuration < 0f)
				mDefaultDuration = duration;
			return mDefaultDuration;
		}
	}

	protected void Awake()
	{
		if (mDefaultDuration < 0f)
			mDefaultDuration = duration;
	}

	protected void Start()
	{
		Update();
	}

	protected void Update()
	{
		mFactor += amountPerDelta * RealTime.deltaTime;

		if (duration == 0f || mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);

			if (onFinish != null)
				onFinish(this);

			// Stays on when a callback started it again.
			if (duration == 0f || (mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f))
				enabled = false;
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	/// <summary>
	/// Plays forward or back from where the tween is.
	/// </summary>
	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward)
			mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
		Update();
	}

	/// <summary>
	/// Puts the tween back at its start (its end, when it plays back) without playing it.
	/// </summary>
	public void Reset()
	{
		mFactor = (mAmountPerDelta < 0f) ? 1f : 0f;
		Sample(mFactor, false);
	}

	/// <summary>
	/// Fork: plays forward from the start.
	/// </summary>
	public void ResetPlay()
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		Reset();
		Play(true);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>
	/// The object's T (added when it has none), set to play once forward over duration.
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = NGUITools.GetOwn<T>(go);
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Mathf.Abs(comp.mAmountPerDelta);
		comp.style = Style.Once;
		comp.enabled = true;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

// Stands in for NGUI's UITweener (with the fork's onFinish, ResetPlay and DefaultDuration): a tween
// advances each Update over duration seconds, after delay, on unscaled time (RealTime) unless
// ignoreTimeScale is off (game time); Style.Once ends it, calling onFinished, then onFinish, and
// disabling it; Loop and PingPong go on.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public static UITweener current;

	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	/// <summary>
	/// Fork: called with the tween when a Style.Once tween ends.
	/// </summary>
	public OnFinished onFinish;

	bool mStarted = false;
	float mStartTime = 0f;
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
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;

		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime)
			return;

		mFactor += amountPerDelta * delta;

		if (style == Style.Loop)
		{
			if (mFactor > 1f)
				mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mAmountPerDelta = -mAmountPerDelta;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mAmountPerDelta = -mAmountPerDelta;
			}
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);

			UITweener prev = current;
			current = this;
			EventDelegate.Execute(onFinished);
			if (onFinish != null)
				onFinish(this);
			current = prev;

			// Stays on when a callback started it again.
			if (duration == 0f || (mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f))
				enabled = false;
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	protected void OnDisable()
	{
		mStarted = false;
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
		mStarted = false;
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
		comp.mStarted = false;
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

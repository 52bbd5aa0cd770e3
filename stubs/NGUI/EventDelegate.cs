// Stands in for NGUI's EventDelegate: a callback given either as a delegate or as a target and the
// name of a void() method on it (found by reflection, private methods too), and the list helpers.
// Serializable as in NGUI, so lists of them are copied with their object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCachedCallback;

	public EventDelegate(Callback call)
	{
		mCachedCallback = call;
		if (call != null)
		{
			mTarget = call.Target as MonoBehaviour;
			mMethodName = call.Method.Name;
		}
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	Callback Get()
	{
		// A copy made with its object (Instantiate) calls the copy's method, not the original's.
		if (mCachedCallback != null && mTarget != null && !ReferenceEquals(mCachedCallback.Target, mTarget))
			mCachedCallback = null;
		if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = mTarget.GetType(); t != null && mCachedCallback == null; t = t.BaseType)
			{
				MethodInfo mi = t.GetMethod(mMethodName, flags, null, Type.EmptyTypes, null);
				if (mi != null && mi.ReturnType == typeof(void))
					mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, mi);
			}
		}
		return mCachedCallback;
	}

	public bool Execute()
	{
		Callback call = Get();
		if (call == null)
			return false;
		call();
		return true;
	}

	/// <summary>
	/// Runs every delegate of the list in order.
	/// </summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null)
				del.Execute();
		}
	}

	/// <summary>
	/// Adds the callback unless the list already holds it.
	/// </summary>
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null)
			return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.mCachedCallback != null && del.mCachedCallback.Equals(callback))
				return;
		}
		list.Add(new EventDelegate(callback));
	}
}

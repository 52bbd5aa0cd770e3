// Stands in for NGUI's UIToggle (with the fork's onChecked, Text, isEnabled, DefaultClickSound and
// Refresh): a click flips it (in a group: checks it and unchecks the others); every change of state, by a
// click or by code, calls onChange (with current set to it), and a change to checked calls onChecked. The
// value set before Start is applied (and reported) at Start, as in NGUI.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public delegate void IntDelegate(int idx);

	public static List<UIToggle> list = new List<UIToggle>();

	/// <summary>
	/// The toggle whose onChange is running.
	/// </summary>
	public static UIToggle current;

	/// <summary>
	/// Toggles of the same non-zero group work as radio buttons.
	/// </summary>
	public int group = 0;
	public bool startsActive = false;

	/// <summary>
	/// Fork: called with the group when the toggle becomes checked.
	/// </summary>
	public IntDelegate onChecked;

	/// <summary>
	/// Called on every change of state once the toggle has started.
	/// </summary>
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted = false;
	bool mEnabled = true;

	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (group == 0 || value || !mStarted)
				Set(value);
		}
	}

	public bool isChecked
	{
		get { return value; }
		set { this.value = value; }
	}

	/// <summary>
	/// Fork: whether it takes clicks; kept on its collider when it has one.
	/// </summary>
	public bool isEnabled
	{
		get
		{
			Collider col = NGUITools.GetOwn<Collider>(gameObject);
			return col != null ? col.enabled : mEnabled;
		}
		set
		{
			mEnabled = value;
			Collider col = NGUITools.GetOwn<Collider>(gameObject);
			if (col != null)
				col.enabled = value;
		}
	}

	/// <summary>
	/// Fork: the text of the child "Label".
	/// </summary>
	public string Text
	{
		get
		{
			Transform t = transform.FindChild("Label");
			return t != null ? t.GetComponent<UILabel>().text : string.Empty;
		}
		set
		{
			Transform t = transform.FindChild("Label");
			if (t != null)
				t.GetComponent<UILabel>().text = value;
		}
	}

	/// <summary>
	/// Fork: the click sound (an E_COMMON_SOUND_EFFECT), handed to the sound player on the object.
	/// </summary>
	public Enum DefaultClickSound
	{
		set
		{
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
			{
				PropertyInfo p = mb.GetType().GetProperty("DefaultAudioClip");
				if (p != null && p.CanWrite && p.PropertyType.IsInstanceOfType(value))
					p.SetValue(mb, value, null);
			}
		}
	}

	/// <summary>
	/// Fork: shows this toggle as the checked one.
	/// </summary>
	public void Refresh()
	{
		Set(true);
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	void OnClick()
	{
		if (enabled && isEnabled)
			value = !value;
	}

	public void Set(bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			return;
		}
		if (mIsActive == state)
			return;

		if (group != 0 && state)
		{
			foreach (UIToggle cb in list.ToArray())
			{
				if (cb != this && cb.group == group)
					cb.Set(false);
			}
		}

		mIsActive = state;
		UIToggle previous = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = previous;
		if (state && onChecked != null)
			onChecked(group);
	}
}

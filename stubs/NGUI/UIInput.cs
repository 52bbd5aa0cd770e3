// Stands in for NGUI's UIInput (with the fork's validatorBackspace): it keeps its text and shows it on
// its label; typed text arrives as the OnInput message, as NGUI's camera sends it: each character goes
// through validator ('\b' through validatorBackspace and deletes one), Enter submits (onSubmit).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : UIWidgetContainer
{
	public delegate char Validator(string currentText, char nextChar);

	public UILabel label;
	public Validator validator;

	/// <summary>
	/// Fork: asked before a backspace deletes; returning 0 keeps the text.
	/// </summary>
	public Validator validatorBackspace;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			UpdateLabel();
		}
	}

	void Awake()
	{
		if (label == null)
			label = GetComponentInChildren<UILabel>();
	}

	void OnInput(string input)
	{
		if (!enabled || input == null)
			return;
		foreach (char ch in input)
		{
			char c = ch;
			if (c == '\b')
			{
				if (mValue.Length > 0 && (validatorBackspace == null || validatorBackspace(mValue, c) != 0))
					mValue = mValue.Substring(0, mValue.Length - 1);
			}
			else if (c == '\r' || c == '\n')
			{
				UpdateLabel();
				Submit();
			}
			else if (c >= ' ')
			{
				if (validator != null)
					c = validator(mValue, c);
				if (c != 0)
					mValue += c;
			}
		}
		UpdateLabel();
	}

	void Submit()
	{
		EventDelegate.Execute(onSubmit);
	}

	void UpdateLabel()
	{
		if (label != null)
			label.text = mValue;
	}
}

// Stands in for NGUI's UIInput (with the fork's validatorBackspace): it keeps its text and shows it on
// its label. The host types by setting value, then runs onSubmit; the validators set on it are kept.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate char Validator(string currentText, char nextChar);

	public UILabel label;
	public Validator validator;

	/// <summary>
	/// Fork: the validator of a backspace.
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

	void UpdateLabel()
	{
		if (label != null)
			label.text = mValue;
	}
}

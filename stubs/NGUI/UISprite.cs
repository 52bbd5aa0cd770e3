// Stands in for NGUI's UISprite, with the fork's click callback: it keeps its sprite name, and a click
// (the OnClick message) calls onClick with the object and its parameter.
using UnityEngine;

public class UISprite : UIWidget
{
	public delegate void DataDelegate(GameObject go, object data);

	/// <summary>
	/// Fork: called on a click, with parameter.
	/// </summary>
	public DataDelegate onClick;

	/// <summary>
	/// Fork: handed to onClick.
	/// </summary>
	public object parameter;

	string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject, parameter);
	}
}

// Stands in for NGUI's UILabel (with the fork's Color setter and m_LocalLanage flag): it keeps its
// text, font and colour; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	/// <summary>
	/// Fork: set on labels whose font FontChangeManger switches with the language.
	/// </summary>
	public bool m_LocalLanage;

	UIFont mFont;
	string mText = "";

	public UIFont font
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	/// <summary>
	/// Fork: the same as color.
	/// </summary>
	public Color Color
	{
		set { color = value; }
	}
}

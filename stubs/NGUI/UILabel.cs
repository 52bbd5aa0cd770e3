// Stands in for NGUI's UILabel (with the fork's Color setter and m_LocalLanage flag): it keeps its
// text, font and colour (a scene's label has a blank font); nothing is drawn.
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
		get
		{
			// a label that a scene or prefab held had its font (missing art: a blank one, named as the game's fonts are)
			if (mFont == null && gameObject != null && gameObject.m_Placeholder)
				mFont = Resources.Load("FontMaterial/ENGFont_B16", typeof(UIFont)) as UIFont;
			return mFont;
		}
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

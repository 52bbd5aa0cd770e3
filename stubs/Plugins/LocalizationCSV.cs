// Stands in for LocalizationCSV, the NGUI-Localization-style add-on that reads one CSV TextAsset per
// language ("id,text" a line, the text optionally in double quotes) and looks strings up by id.
using System.Collections.Generic;
using UnityEngine;

public class LocalizationCSV : MonoBehaviour
{
	public static LocalizationCSV instance;

	/// <summary>
	/// One CSV TextAsset per language, named after the language.
	/// </summary>
	public TextAsset[] languages;

	string mLanguage;
	Dictionary<int, string> mDictionary = new Dictionary<int, string>();

	void Awake()
	{
		instance = this;
		if (string.IsNullOrEmpty(mLanguage) && languages != null && languages.Length > 0 && languages[0] != null)
			currentLanguage = languages[0].name;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>
	/// Setting it loads the TextAsset of that name from languages.
	/// </summary>
	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			if (mLanguage == value || languages == null)
				return;
			foreach (TextAsset asset in languages)
			{
				if (asset != null && asset.name == value)
				{
					mLanguage = value;
					Load(asset.text);
					return;
				}
			}
		}
	}

	void Load(string csv)
	{
		mDictionary.Clear();
		foreach (string raw in csv.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			int comma = line.IndexOf(',');
			int id;
			if (comma <= 0 || !int.TryParse(line.Substring(0, comma).Trim(), out id))
				continue;
			string text = line.Substring(comma + 1);
			if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
				text = text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
			mDictionary[id] = text.Replace("\\n", "\n");
		}
	}

	/// <summary>
	/// The string of that id in the current language, or the id itself when there is none.
	/// </summary>
	public string Get(int id)
	{
		string text;
		return mDictionary.TryGetValue(id, out text) ? text : id.ToString();
	}
}

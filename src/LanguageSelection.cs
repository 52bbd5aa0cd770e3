/*
 * Fills a popup list with display texts for the languages LocalizationCSV holds, and writes the
 * chosen language back to it. Start maps each language asset name to a text taken from
 * LocalizationCSV, adds those texts as list items, selects the current language's text, then
 * subscribes OnChange, which maps the picked text back to its asset name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script can be attached to buttons and drop-down lists.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;
	/// <summary>
	/// Asset name to shown text; names other than the five handled in AddLanguageName get no entry.
	/// </summary>
	Dictionary<string, string> mLanguageName = new Dictionary<string, string>();

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		if (LocalizationCSV.instance != null && LocalizationCSV.instance.languages != null && LocalizationCSV.instance.languages.Length > 0)
		{
			mList.items.Clear();

			for (int i = 0, imax = LocalizationCSV.instance.languages.Length; i < imax; ++i)
			{
				TextAsset ta = LocalizationCSV.instance.languages[i];
				if (ta != null) {
					AddLanguageName (ta.name);
					// For an unhandled name GetKey returns null, so a null item is added.
					mList.items.Add (GetKey(ta.name));
				}
			}
			mList.value = GetKey(LocalizationCSV.instance.currentLanguage);
		}
		EventDelegate.Add(mList.onChange, OnChange) ;
	}

	// Update the dictionary text when the selection changes
	void OnChange ()
	{
		if (LocalizationCSV.instance != null){
			LocalizationCSV.instance.currentLanguage = GetValue(UIPopupList.current.value) ;
		}
	}

	/// <summary>
	/// Dictionary.Add throws if the same name occurs twice.
	/// </summary>
	void AddLanguageName(string name){
		if( name == "English"){
			mLanguageName.Add (name, LocalizationCSV.instance.Get (2));
		}
		else if( name == "Korean"){
			mLanguageName.Add (name, LocalizationCSV.instance.Get (3));
		}
		else if( name == "Japanese"){
			mLanguageName.Add (name, LocalizationCSV.instance.Get (4));
		}
		else if( name == "Spanish"){
			mLanguageName.Add (name, LocalizationCSV.instance.Get (6));
		}
		else if( name == "Chinese"){
			mLanguageName.Add (name, LocalizationCSV.instance.Get (5));
		}
	}

	string GetKey(string name){
		if (mLanguageName.ContainsKey (name)) {
			return mLanguageName[name];
		}
		
		return null;
	}

	/// <summary>
	/// Reverse lookup by linear scan; if texts repeat, the first match in enumeration order wins;
	/// no match returns null.
	/// </summary>
	string GetValue(string name){
		foreach(KeyValuePair<string, string> value in mLanguageName){
			if( name == value.Value){
				return value.Key;
			}
		}
		
		return null;
	}
}

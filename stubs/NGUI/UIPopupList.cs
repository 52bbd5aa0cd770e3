// Stands in for NGUI's UIPopupList: it keeps its items and its value, and a change of value calls
// onChange. A click opens the drop-down list: a child "Drop-down List" with a label object per item
// (named and showing the item); a click on one selects that item and closes the list.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public UILabel textLabel;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mSelectedItem;
	GameObject mChild;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value)
				return;
			mSelectedItem = value;
			if (mSelectedItem == null)
				return;
			if (textLabel != null)
				textLabel.text = mSelectedItem;
			UIPopupList prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}

	void Start()
	{
		if (string.IsNullOrEmpty(mSelectedItem))
		{
			if (items.Count > 0)
				value = items[0];
		}
		else
		{
			string s = mSelectedItem;
			mSelectedItem = null;
			value = s;
		}
	}

	void OnClick()
	{
		if (!enabled || !NGUITools.GetActive(gameObject))
			return;
		if (mChild == null)
			Show();
		else
			Close();
	}

	void Show()
	{
		mChild = new GameObject("Drop-down List");
		mChild.transform.parent = transform;
		mChild.transform.localPosition = Vector3.zero;
		for (int i = 0; i < items.Count; ++i)
		{
			GameObject go = new GameObject(items[i]);
			go.transform.parent = mChild.transform;
			go.transform.localPosition = new Vector3(0f, -20f * i, 0f);
			go.AddComponent<UILabel>().text = items[i];
			UIEventListener listener = UIEventListener.Get(go);
			listener.parameter = items[i];
			listener.onClick = OnItemClick;
		}
	}

	void OnItemClick(GameObject go)
	{
		value = UIEventListener.Get(go).parameter as string;
		Close();
	}

	void Close()
	{
		if (mChild != null)
		{
			Object.Destroy(mChild);
			mChild = null;
		}
	}
}

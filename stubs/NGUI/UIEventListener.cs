// Stands in for NGUI's UIEventListener: hands the OnClick and OnPress messages on to delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public object parameter;
	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null)
			onPress(gameObject, isPressed);
	}

	/// <summary>
	/// The object's listener, added when it has none.
	/// </summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = NGUITools.GetOwn<UIEventListener>(go);
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

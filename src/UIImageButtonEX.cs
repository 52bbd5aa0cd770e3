using UnityEngine;

/// <summary>
/// Image button with an extra callback type, built on the game's UIImageButton. Only the delegate
/// type is used (CPopupInfo_Trade keeps its cancel callback as one).
/// </summary>
public class UIImageButtonEX : UIImageButton
{
	public delegate void ExDelegate(GameObject go);
}

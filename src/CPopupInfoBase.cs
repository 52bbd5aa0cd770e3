/*
 * Holds the data a common popup is built from: its kind, message text and confirm callback. An
 * identify key can be attached afterwards with SetPopupIdentifyKey.
 */
using UnityEngine;

public class CPopupInfoBase
{
	public E_COMMON_POPUP m_eType = E_COMMON_POPUP.eCP_None;

	public string m_strMessage = string.Empty;

	/// <summary>
	/// The constructor does not set this, so it holds the enum's default value until
	/// SetPopupIdentifyKey is called.
	/// </summary>
	public E_COMMON_POPUP_IDENTIFY m_eIdentifyKey;

	public UIImageButton.VoidDelegate m_Confirm;

	public CPopupInfoBase(E_COMMON_POPUP eType, string Message, UIImageButton.VoidDelegate Confirm)
	{
		this.m_eType = eType;
		this.m_strMessage = Message;
		this.m_Confirm = Confirm;
	}

	public void SetPopupIdentifyKey(E_COMMON_POPUP_IDENTIFY eIdentifyKey)
	{
		this.m_eIdentifyKey = eIdentifyKey;
	}

	public E_COMMON_POPUP_IDENTIFY GetPopupIdentifyKey()
	{
		return this.m_eIdentifyKey;
	}
}

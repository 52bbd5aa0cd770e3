/*
 * Use-item popup data: an item code and quantity, plus three callbacks (the base confirm callback,
 * cancel and buy).
 */
using UnityEngine;

public class CPopupInfo_UseItem : CPopupInfoBase
{
	public uint m_uiItemCode;

	public uint m_uiItemQuantity;

	public UIImageButton.VoidDelegate m_Cancel;

	public UIImageButton.VoidDelegate m_Buy;

	/// <summary>
	/// Omitted callbacks are stored as null, and an omitted item code and quantity are stored as
	/// zero.
	/// </summary>
	public CPopupInfo_UseItem(string Message = "", uint ItemCode = 0u, uint ItemQuantity = 0u, UIImageButton.VoidDelegate Confirm = null, UIImageButton.VoidDelegate Cancel = null, UIImageButton.VoidDelegate Buy = null) : base(E_COMMON_POPUP.eCP_USE_ITEM, Message, Confirm)
	{
		this.m_uiItemCode = ItemCode;
		this.m_uiItemQuantity = ItemQuantity;
		this.m_Cancel = Cancel;
		this.m_Buy = Buy;
	}
}

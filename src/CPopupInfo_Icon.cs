/*
 * Icon popup data. It adds an item code and quantity to the base message and confirm callback, and
 * omitted arguments leave them zero and null.
 */
using UnityEngine;

public class CPopupInfo_Icon : CPopupInfoBase
{
	public uint m_uiItemCode;

	public uint m_uiItemQty;

	public CPopupInfo_Icon(string Message = "", uint ItemCode = 0u, uint itemQty = 0u, UIImageButton.VoidDelegate Confirm = null) : base(E_COMMON_POPUP.eCP_ICON, Message, Confirm)
	{
		this.m_uiItemCode = ItemCode;
		this.m_uiItemQty = itemQty;
	}
}

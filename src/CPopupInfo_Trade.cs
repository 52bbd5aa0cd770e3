/*
 * Holds a trade popup's data: the message and confirm callback go to the base with the eCP_TRADE
 * kind, and item, quantity, card UID and cancel callback are kept here.
 */
using UnityEngine;
using System.Collections.Generic;		// List 사용하기 위한 namespace

public class CPopupInfo_Trade : CPopupInfoBase {
	public uint 	m_uiItemCode;
	public uint		m_uiItemQuantity;
	public uint		m_uiPlayerCard;
	
	public UIImageButtonEX.ExDelegate m_Cancel;
	public CPopupInfo_Trade(string Message = "",uint ItemCode = 0, uint ItemQuantity = 0, uint uiPlayerCardUID = 0, UIImageButton.VoidDelegate Confirm = null,UIImageButtonEX.ExDelegate Cancel = null)
		:base(E_COMMON_POPUP.eCP_TRADE,Message,Confirm)		
	{
		m_uiItemCode = ItemCode;
		m_uiItemQuantity = ItemQuantity;
		m_uiPlayerCard = uiPlayerCardUID;
		m_Cancel = Cancel;
		
	}
}

/*
 * Notice popup data with a title and a warning flag. Its constructor passes no confirm callback,
 * so m_Confirm starts out null.
 */
using UnityEngine;

public class CPopupInfo_Notice : CPopupInfoBase
{
	public string m_strMainTitle = string.Empty;

	public bool m_bWarnning = true;

	public CPopupInfo_Notice(string Title = "", string Message = "", bool bWarnning = false) : base(E_COMMON_POPUP.eCP_NOTICE, Message, null)
	{
		this.m_strMainTitle = Title;
		this.m_bWarnning = bWarnning;
	}
}

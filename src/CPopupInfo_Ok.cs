/*
 * OK popup data: a title, a warning flag, a confirm callback and an optional OK button label that
 * defaults to null.
 */
using UnityEngine;

public class CPopupInfo_Ok : CPopupInfoBase
{
	public string m_strMainTitle = string.Empty;

	/// <summary>
	/// The true initializer is replaced by the constructor, whose bWarnning argument defaults to
	/// false.
	/// </summary>
	public bool m_bWarnning = true;

	public string m_OkBtnStr;

	public CPopupInfo_Ok(string Title = "", string Message = "", bool bWarnning = false, UIImageButton.VoidDelegate Confirm = null, string OkBtnStr = null) : base(E_COMMON_POPUP.eCP_OK, Message, Confirm)
	{
		this.m_strMainTitle = Title;
		this.m_bWarnning = bWarnning;
		this.m_OkBtnStr = OkBtnStr;
	}
}

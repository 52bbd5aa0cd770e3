/*
 * OK/Cancel popup data. Besides the base message and confirm callback, it carries a cancel
 * callback, labels for both buttons, a second description line and two color flags, one for the
 * title and one for that line. Every constructor argument is optional: the labels and Desc2
 * default to null, and the flags default to false.
 */
using UnityEngine;

public class CPopupInfo_OkCancel : CPopupInfoBase
{
	public UIImageButton.VoidDelegate m_Cancel;

	public string m_OkBtnStr;

	public string m_CancelBtnStr;

	public string m_Desc2;

	public bool m_bTitleWhite;

	public bool m_bDesc2Yellow;

	public string m_strMainTitle = string.Empty;

	/// <summary>
	/// The true initializer is replaced by the constructor argument, which defaults to false.
	/// </summary>
	public bool m_bWarnning = true;

	public CPopupInfo_OkCancel(string Title = "", string Message = "", bool bWarnning = false, UIImageButton.VoidDelegate Confirm = null, UIImageButton.VoidDelegate Cancel = null, string OkBtnStr = null, string CancelBtnStr = null, string Desc2 = null, bool bTitleWhite = false, bool bDesc2Yellow = false) : base(E_COMMON_POPUP.eCP_OK_CANCLE, Message, Confirm)
	{
		this.m_strMainTitle = Title;
		this.m_bWarnning = bWarnning;
		this.m_Cancel = Cancel;
		this.m_OkBtnStr = OkBtnStr;
		this.m_CancelBtnStr = CancelBtnStr;
		this.m_Desc2 = Desc2;
		this.m_bTitleWhite = bTitleWhite;
		this.m_bDesc2Yellow = bDesc2Yellow;
	}
}

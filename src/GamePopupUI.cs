/*
 * Shows one modal dialog at a time out of five kinds (OK, OK/Cancel, use item, item icon, notice),
 * building each from a prefab loaded through Resources and queuing later requests. Each OpenPopup_
 * method either queues its info object, when any slot of m_ActivePopup is filled, or calls the
 * matching Active*Popup with true. That call records the info in its slot, instantiates the
 * prefab, fills the labels and wires the buttons. Every button wired here uses DefaultClose as its
 * common click handler. DefaultClose routes through ClosePopup, which for the first four kinds
 * empties the slot and destroys the dialog object, then promotes the oldest queued request. All
 * state is static, so every caller shares one queue and one set of slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePopupUI {

	/// <summary>
	/// Pending requests in arrival order; ClosePopup only ever promotes index 0, so this behaves as
	/// a first-in first-out queue.
	/// </summary>
	private static List<CPopupInfoBase>  m_PopupList = new List<CPopupInfoBase>();
	/// <summary>
	/// One slot per popup kind, indexed by casting E_COMMON_POPUP to int, so each kind's value must
	/// lie in 0..4. A non-null slot means that kind is showing and holds the info its callbacks are
	/// read from.
	/// </summary>
	private static CPopupInfoBase[] m_ActivePopup = new CPopupInfoBase[5];

	/// <summary>
	/// Queues the request whenever any kind of popup is showing, not only another OK dialog;
	/// otherwise the dialog is built at once. The other OpenPopup_ methods follow the same rule for
	/// their own kind.
	/// </summary>
	public static void OpenPopup_Ok(CPopupInfo_Ok PopupInfo) 
	{
		if(IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
            ActiveOkPopup(true,PopupInfo);
		}		
	}	

	public static void OpenPopup_OkCancel(CPopupInfo_OkCancel PopupInfo) 
	{
		if(IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
            ActiveOkCancelPopup(true,PopupInfo);
		}    		
	}
	
	public static void OpenPopup_UseItem(CPopupInfo_UseItem PopupInfo) 
	{
		if(IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
            ActiveUseItemPopup(true,PopupInfo);
		}    		
	}

	public static void OpenPopup_Icon(CPopupInfo_Icon PopupInfo) 
	{
		if(IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
            ActiveIconPopup(true,PopupInfo);
		}    		
	}
	
	public static void OpenPopup_Notice(CPopupInfo_Notice PopupInfo) 
	{
		if(IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
			ActiveNoticePopup(true,PopupInfo);
		}    		
	}

	/// <summary>
	/// Closes one kind, then shows the oldest queued request if there is one. The promoted request
	/// is shown even if another kind's slot is still filled.
	/// </summary>
	public static void ClosePopup(E_COMMON_POPUP eType, bool bIsBackKey)
	{
		switch(eType)
		{
		case E_COMMON_POPUP.eCP_OK: 		ActiveOkPopup(false,null,bIsBackKey); 		    break;
		case E_COMMON_POPUP.eCP_OK_CANCLE:  ActiveOkCancelPopup(false,null,bIsBackKey); 	break;
		case E_COMMON_POPUP.eCP_USE_ITEM:   ActiveUseItemPopup(false,null,bIsBackKey); 	    break;
		case E_COMMON_POPUP.eCP_ICON:  		ActiveIconPopup(false,null,bIsBackKey);  	    break;
		case E_COMMON_POPUP.eCP_NOTICE:  	ActiveNoticePopup(false,null,bIsBackKey);  	    break;
		}

		// Example: with an OK dialog showing and [OkCancel, Icon] queued, closing the OK dialog
		// shows the OkCancel one and leaves [Icon] in the queue.
		if(0 < m_PopupList.Count)
		{
			// m_eType picks the builder; the as-cast yields null if m_eType does not match the
			// object's actual class.
			switch(m_PopupList[0].m_eType)
			{
			case E_COMMON_POPUP.eCP_OK: 		ActiveOkPopup(true,  m_PopupList[0] as CPopupInfo_Ok,false);   		  break;
			case E_COMMON_POPUP.eCP_OK_CANCLE: 	ActiveOkCancelPopup(true,m_PopupList[0] as CPopupInfo_OkCancel,false); break;
			case E_COMMON_POPUP.eCP_USE_ITEM:   ActiveUseItemPopup(true,m_PopupList[0] as CPopupInfo_UseItem,false);	  break;
			case E_COMMON_POPUP.eCP_ICON:  		ActiveIconPopup(true,m_PopupList[0] as CPopupInfo_Icon,false);  	      break;
			case E_COMMON_POPUP.eCP_NOTICE:  	ActiveNoticePopup(true,m_PopupList[0] as CPopupInfo_Notice,false);     break;
			}

			// The head is removed after its builder runs, even when the UseItem or Icon builder
			// returned early on an unknown item code, so such a request is dropped without any
			// dialog appearing.
			m_PopupList.RemoveAt(0);
		}
	}

	/// <summary>
	/// Walks the slots in enum order. With bCloseAllPopup false, only the lowest-index open dialog
	/// is closed. With true, the walk starts again from the first slot after each close, so a
	/// dialog promoted from the queue is closed too, whichever slot it lands in.
	/// </summary>
	public static void ClosePopup(bool bCloseAllPopup, bool bIsBackKey) 
	{
		for(int ntype = 0; ntype < m_ActivePopup.Length; ++ntype)
		{
			if(m_ActivePopup[ntype] != null)
			{
				ClosePopup((E_COMMON_POPUP)ntype,bIsBackKey);
				if(false == bCloseAllPopup) break;
				// -1 becomes 0 after ++ntype, so the scan restarts at slot 0.
				ntype = -1;
			}
		}		
	}

	/// <summary>
	/// True if any slot is filled; this is the test each OpenPopup_ method uses to choose between
	/// queuing and showing.
	/// </summary>
	public static bool IsOpenPopup(
		) 
	{
		for(int ntype = 0; ntype < m_ActivePopup.Length; ++ntype)
		{
			if(m_ActivePopup[ntype] != null) return true;
		}
		return false;
	}
	
	
	public static bool IsOpenPopup(E_COMMON_POPUP ePopupType) 
	{
		// Casts the enum straight to an index with no range check.
		return (m_ActivePopup[(int)ePopupType] != null);
	}

	/// <summary>
	/// Returns the key of the lowest-index open popup, so with several kinds open the one first in
	/// enum order wins; eCPI_NONE when no slot is filled.
	/// </summary>
	public static E_COMMON_POPUP_IDENTIFY GetOpenPopupIdentifyKey() 
	{
		for(int ntype = 0; ntype < m_ActivePopup.Length; ++ntype)
		{
			if(m_ActivePopup[ntype] != null) return m_ActivePopup[ntype].GetPopupIdentifyKey();			
		}
		return E_COMMON_POPUP_IDENTIFY.eCPI_NONE;
	}

	/// <summary>
	/// Builds the OK dialog when bActive is true and tears it down when false. With true, PopupInfo
	/// must be non-null, since its fields are read without checks.
	/// </summary>
	private static void ActiveOkPopup(bool bActive, CPopupInfo_Ok PopupInfo = null, bool bIsBackKey = false) 
	{
		// Instantiate names the copy with a (Clone) suffix, so this finds a dialog left from an
		// earlier call, including a notice, which uses the same prefab. It is removed on both the
		// open and the close path.
		GameObject PopupObj = GameObject.Find("CommonDlg_Ok(Clone)");
		if(PopupObj != null)
		{
			// Destroy only takes effect at the end of the frame; detaching first takes the object
			// out from under Anchor at once.
			PopupObj.transform.parent =null;
			Object.Destroy(PopupObj);
		}

		if(bActive == false)
		{
			if(m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK] != null)
			{
				// The back key counts as confirming: m_Confirm runs with null. A close from
				// DefaultClose passes false and runs no callback here.
				if(bIsBackKey == true && m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK].m_Confirm != null)
				{
					m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK].m_Confirm(null);
				}
				m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK] = null;
			}
			else
			{
				// Closing an empty slot only logs; any dialog object has already been destroyed
				// above.
				Debug.LogError("ERROR : GamePopupUI::ActiveOkPopup() Popup is null");
			}

			return;
		}
		
		// The slot is filled before the prefab is built, so IsOpenPopup reports true from here on.
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK] = PopupInfo;
		
		PopupObj = Object.Instantiate(Resources.Load("UI/CommonDlg_Ok")) as GameObject;
		
		UIImageButton Confirm = null;
		UILabel Title = null;
		UILabel Desc = null;
			
		Transform BG = PopupObj.transform.Find("OK_BG");
		if(BG != null)
		{
			BG.localScale = new Vector3(1.01f, 1.01f, 1.0f);
		}

		Transform Frame = PopupObj.transform.Find("Ok_Frame");
		if(Frame != null)
		{
			// Warning style uses the unsuffixed controls and keeps Ok_AlertBg; the normal style
			// uses the controls ending in 2 and hides the alert background.
			if(PopupInfo.m_bWarnning == true)
			{
				Confirm = Frame.Find("Ok_OK").gameObject.GetComponent<UIImageButton>();
				Title = Frame.FindChild("Ok_Title").gameObject.GetComponent<UILabel>();
				Desc = Frame.FindChild("Ok_Desc").gameObject.GetComponent<UILabel>();

				Frame.Find("Ok_OK2").gameObject.SetActive(false);
				Frame.Find("Ok_Title2").gameObject.SetActive(false);
				Frame.Find("Ok_Desc2").gameObject.SetActive(false);
			}
			else
			{
				Confirm = Frame.Find("Ok_OK2").gameObject.GetComponent<UIImageButton>();
				Title = Frame.FindChild("Ok_Title2").gameObject.GetComponent<UILabel>();
				Desc = Frame.FindChild("Ok_Desc2").gameObject.GetComponent<UILabel>();

				Frame.Find("Ok_OK").gameObject.SetActive(false);
				Frame.Find("Ok_Title").gameObject.SetActive(false);
				Frame.Find("Ok_Desc").gameObject.SetActive(false);
				Frame.Find("Ok_AlertBg").gameObject.SetActive(false);
			}

			// parameter carries this dialog's kind, which DefaultClose casts back to
			// E_COMMON_POPUP to close the right slot.
			Confirm.parameter = E_COMMON_POPUP.eCP_OK;
			Confirm.onCommonClickEvent = DefaultClose;
			// onClick receives the caller's callback, while onCommonClickEvent handles closing;
			// the two are kept separate.
			Confirm.onClick = PopupInfo.m_Confirm;
            // A null m_OkBtnStr falls back to a string-table entry.
            if( PopupInfo.m_OkBtnStr != null ) Confirm.Text = PopupInfo.m_OkBtnStr;
			else Confirm.Text = BCommonStringTBL.GetStringG(220340u);
			Confirm.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;


			Title.text = PopupInfo.m_strMainTitle;
			Desc.text = PopupInfo.m_strMessage;
		}
	

		// Setting parent keeps the world scale, so localScale is reset to one in the Anchor's
		// space. Without an Anchor the dialog stays at the scene root.
		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN, true);
	}

    private static void ActiveOkCancelPopup(bool bActive, CPopupInfo_OkCancel PopupInfo = null, bool bIsBackKey = false) 
	{
		GameObject PopupObj = GameObject.Find("CommonDlg_OkCancel(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent =null;
			Object.Destroy(PopupObj);
		}

		if(bActive == false)
		{
			if(m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK_CANCLE] != null)
			{
				// The back key counts as cancelling: m_Cancel runs with null, unlike the OK
				// dialog, which runs m_Confirm.
				if(bIsBackKey == true)
				{
					CPopupInfo_OkCancel info = m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK_CANCLE] as CPopupInfo_OkCancel;
					if(null != info.m_Cancel) info.m_Cancel(null);
				}
				
				m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK_CANCLE] = null;
			}
			else
			{
				Debug.LogError("ERROR : GamePopupUI::ActiveOkCancelPopup() Popup is null");
			}

			return;
		}
		
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK_CANCLE] = PopupInfo;
		
		PopupObj = Object.Instantiate(Resources.Load("UI/CommonDlg_OkCancel")) as GameObject;

		Transform BG = PopupObj.transform.Find("OkCancel_BG");
		if(BG != null)
		{
			BG.localScale = new Vector3(1.01f, 1.01f, 1.0f);
		}

		Transform Frame = PopupObj.transform.Find("OkCancel_Frame");
		if(Frame != null)
		{
			UILabel Title = Frame.FindChild("OkCancel_Title").gameObject.GetComponent<UILabel>();
			Title.text = PopupInfo.m_strMainTitle;

			UILabel Desc = Frame.FindChild("OkCancel_Desc").gameObject.GetComponent<UILabel>();
			Desc.text = PopupInfo.m_strMessage;

            // OkCancel_Desc2 text is set only when m_Desc2 is given; the yellow colour below is
            // applied independently of it.
            if (PopupInfo.m_Desc2 != null)
            {
                UILabel Desc2 = Frame.FindChild("OkCancel_Desc2").gameObject.GetComponent<UILabel>();
                Desc2.text = PopupInfo.m_Desc2;
            }

			if (true == PopupInfo.m_bTitleWhite)
			{
				Title.color = Color.white;
			}

			if (true == PopupInfo.m_bDesc2Yellow)
			{
				UILabel Desc2 = Frame.FindChild("OkCancel_Desc2").gameObject.GetComponent<UILabel>();
				Desc2.color = Color.yellow;
			}

			UIImageButton Confirm = Frame.Find("OkCancel_OK").gameObject.GetComponent<UIImageButton>();
			UIImageButton Cancle = Frame.Find("OkCancel_Cancel").gameObject.GetComponent<UIImageButton>();

			// In the normal style the alert background is hidden and the title and message move 60
			// units up in local space, e.g. a title at y = 100 ends at y = 160. Each call starts
			// from a fresh prefab copy, so the shift does not accumulate.
			if(PopupInfo.m_bWarnning == false)
			{
				Frame.Find("OkCancel_AlertBg").gameObject.SetActive(false);

				Transform t =Frame.FindChild("OkCancel_Title").gameObject.transform;
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y+60, t.localPosition.z);

				t =Frame.FindChild("OkCancel_Desc").gameObject.transform;
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y+60, t.localPosition.z);
			}

			Confirm.parameter = E_COMMON_POPUP.eCP_OK_CANCLE;
			Cancle.parameter = E_COMMON_POPUP.eCP_OK_CANCLE;
			Confirm.onCommonClickEvent = DefaultClose;
			Cancle.onCommonClickEvent = DefaultClose;
						
			Confirm.onClick = PopupInfo.m_Confirm;
			Cancle.onClick = PopupInfo.m_Cancel;

            if (PopupInfo.m_OkBtnStr != null) Confirm.Text = PopupInfo.m_OkBtnStr;
            else Confirm.Text = BCommonStringTBL.GetStringG(220340u);

            // The cancel label uses the same fallback to a string-table entry.
            if (PopupInfo.m_CancelBtnStr != null) Cancle.Text = PopupInfo.m_CancelBtnStr;
			else Cancle.Text = BCommonStringTBL.GetStringG(220341u);

			Confirm.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
			Cancle.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		}
	
		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN, true);
	}
 
	private static void ActiveUseItemPopup(bool bActive, CPopupInfo_UseItem PopupInfo = null, bool bIsBackKey = false) 
	{

		GameObject PopupObj = GameObject.Find("CommonDlg_ItemUse(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent =null;
			Object.Destroy(PopupObj);
		}
		
		if(bActive == false)
		{
			if(m_ActivePopup[(int)E_COMMON_POPUP.eCP_USE_ITEM] != null)
			{
				// The back key runs m_Cancel, as for the OK/Cancel dialog.
				if(bIsBackKey == true)
				{
					CPopupInfo_UseItem Info = m_ActivePopup[(int)E_COMMON_POPUP.eCP_USE_ITEM] as CPopupInfo_UseItem;
					if(null != Info.m_Cancel) Info.m_Cancel(null);
				}
				m_ActivePopup[(int)E_COMMON_POPUP.eCP_USE_ITEM] = null;
			}
			else
			{
				Debug.LogError("ERROR : GamePopupUI::ActiveUseItemPopup() Popup is null");
			}

			return;
		}

		// 아이템 정보 얻기
		BItemTBL ItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ItemInfo NewItemInfo = null;

		// An unknown item code returns before the slot is filled or a prefab is built, so the slot
		// stays empty.
		if(false == ItemTBL.FindFromTBL(PopupInfo.m_uiItemCode, out NewItemInfo))
		{		
			Debug.LogError("ERROR : GamePopupUI::ActiveUseItemPopup() Invalid Item UID : " + PopupInfo.m_uiItemCode);
			return;
		}
		
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_USE_ITEM] = PopupInfo;

		PopupObj = Object.Instantiate(Resources.Load("UI/CommonDlg_ItemUse")) as GameObject;

		Transform BG = PopupObj.transform.Find("CommonDlg_ItemUse_BG");
		if(BG != null)
		{
			BG.localScale = new Vector3(1.01f, 1.01f, 1.0f);
		}

		Transform Frame = PopupObj.transform.Find("CommonDlg_ItemUse_Frame");	
		if(Frame != null)
		{
			UILabel Desc = Frame.FindChild("CommonDlg_ItemUse_Desc").gameObject.GetComponent<UILabel>();
			Desc.text = PopupInfo.m_strMessage;

			UIImageButton Confirm = Frame.FindChild("CommonDlg_ItemUse_Btn_Confirm").gameObject.GetComponent<UIImageButton>();
			UIImageButton Cancle = Frame.FindChild("CommonDlg_ItemUse_Btn_Cancel").gameObject.GetComponent<UIImageButton>();

			Confirm.parameter = E_COMMON_POPUP.eCP_USE_ITEM;
			Cancle.parameter = E_COMMON_POPUP.eCP_USE_ITEM;

			Confirm.onCommonClickEvent = DefaultClose;
			Cancle.onCommonClickEvent = DefaultClose;

			Cancle.onClick = PopupInfo.m_Cancel;
			Cancle.Text = BCommonStringTBL.GetStringG(1015122u);

			Confirm.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
			Cancle.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

			// A quantity of 0 wires the confirm button to m_Buy instead of m_Confirm; both
			// branches give it the same label.
			if(PopupInfo.m_uiItemQuantity == 0)
			{
				Confirm.onClick = PopupInfo.m_Buy;
				Confirm.Text = BCommonStringTBL.GetStringG(1015121u);
			}
			else
			{
				Confirm.onClick = PopupInfo.m_Confirm;
				Confirm.Text = BCommonStringTBL.GetStringG(1015121u);

			}

			UILabel ItemName = Frame.FindChild("CommonDlg_ItemUse_ItemName").gameObject.GetComponent<UILabel>();
			UITexture Icon = Frame.FindChild("CommonDlg_ItemUse_ItemIcon").gameObject.GetComponent<UITexture>();
			// Example: quantity 3 shows the item name followed by x 3, and quantity 0 shows x 0,
			// unlike the icon dialog, which drops the suffix.
			ItemName.text = BCommonStringTBL.GetStringG(NewItemInfo.ItemNameIndex) + " x " + PopupInfo.m_uiItemQuantity;
            Icon.mainTexture = BItemTBL.GetItemIconTexture(NewItemInfo);
		}

		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN, true);
	}

	private static void ActiveIconPopup(bool bActive, CPopupInfo_Icon PopupInfo = null, bool bIsBackKey = false) 
	{
		GameObject PopupObj = GameObject.Find("CommonDlg_Icon(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent =null;
			Object.Destroy(PopupObj);
		}
		
		if(bActive == false)
		{
			if(m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON] != null)
			{
				// The back key runs m_Confirm, this dialog's only callback.
				if(bIsBackKey)
				{
					if(null != m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON].m_Confirm)
					m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON].m_Confirm(null);
				}
				m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON] = null;
			}
			else
			{
				Debug.LogError("ERROR : GamePopupUI::ActiveIconPopup() Popup is null");
			}
			
			return;
		}

		// 아이템 정보 얻기
		BItemTBL ItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ItemInfo NewItemInfo = null;
		// Same item lookup as the use-item dialog; on failure the slot stays empty and nothing is
		// built.
		if( false == ItemTBL.FindFromTBL(PopupInfo.m_uiItemCode, out NewItemInfo ))
		{		
			Debug.LogError("ERROR : GamePopupUI::ActiveIconPopup() Invalid Item UID : " + PopupInfo.m_uiItemCode);
			return;
		}

		m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON] = PopupInfo;
		
		PopupObj = Object.Instantiate(Resources.Load("UI/CommonDlg_Icon")) as GameObject;

		Transform BG = PopupObj.transform.Find("Icon_BG");
		if(BG != null)
		{
			BG.localScale = new Vector3(1.01f, 1.01f, 1.0f);
		}

		Transform Frame = PopupObj.transform.Find("Icon_Frame");	
		if(Frame != null)
		{
		
			UILabel Desc = Frame.FindChild("Icon_Desc").GetComponent<UILabel>();
			Desc.text = PopupInfo.m_strMessage;
			
			UITexture Icon = Frame.FindChild("Icon_ItemIcon").GetComponent<UITexture>();
			Icon.mainTexture = BItemTBL.GetItemIconTexture(NewItemInfo);

			UILabel Title = Frame.FindChild("Icon_ItemName").GetComponent<UILabel>();
			// The x suffix appears only for a positive quantity; 0 shows the bare name.
			if(0 < PopupInfo.m_uiItemQty)
			{
				Title.text = BCommonStringTBL.GetStringG( NewItemInfo.ItemNameIndex ) + " x " + PopupInfo.m_uiItemQty;
			}
			else
			{
				Title.text = BCommonStringTBL.GetStringG(NewItemInfo.ItemNameIndex );
			}	

			UIImageButton Confirm = Frame.FindChild("Icon_ConfirmBtn").gameObject.GetComponent<UIImageButton>();
			
			Confirm.parameter = E_COMMON_POPUP.eCP_ICON;
			
			Confirm.onCommonClickEvent = DefaultClose;
					
			Confirm.onClick = PopupInfo.m_Confirm;

			// The label always comes from the string table; there is no caller-supplied text for
			// this button.
			Confirm.Text = BCommonStringTBL.GetStringG(220340u);

			Confirm.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
		}
	
		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN, true);
	}

	/// <summary>
	/// Shows a message on the OK prefab with both button variants hidden, so the dialog has no
	/// button wired to DefaultClose. A false bActive returns before touching the slot or the
	/// object.
	/// </summary>
	private static void ActiveNoticePopup(bool bActive, CPopupInfo_Notice PopupInfo = null, bool bIsBackKey = false) 
	{
		if(bActive == false)
		{
            return;
		}
		
		// Shares the CommonDlg_Ok(Clone) name with the OK dialog, so opening either one destroys
		// the other's object.
		GameObject PopupObj = GameObject.Find("CommonDlg_Ok(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent =null;
			Object.Destroy(PopupObj);
		}
		
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_NOTICE] = PopupInfo;
		
		PopupObj = Object.Instantiate(Resources.Load("UI/CommonDlg_Ok")) as GameObject;
		
		UILabel Title = null;
		UILabel Desc = null;
			
		Transform BG = PopupObj.transform.Find("OK_BG");
		if(BG != null)
		{
			BG.localScale = new Vector3(1.01f, 1.01f, 1.0f);
		}

		Transform Frame = PopupObj.transform.Find("Ok_Frame");
		if(Frame != null)
		{
			// Same style switch as the OK dialog, except that both button variants are hidden in
			// either style.
			if(PopupInfo.m_bWarnning == true)
			{
				Title = Frame.FindChild("Ok_Title").gameObject.GetComponent<UILabel>();
				Desc = Frame.FindChild("Ok_Desc").gameObject.GetComponent<UILabel>();

				Frame.Find("Ok_OK").gameObject.SetActive(false);
				Frame.Find("Ok_OK2").gameObject.SetActive(false);
				Frame.Find("Ok_Title2").gameObject.SetActive(false);
				Frame.Find("Ok_Desc2").gameObject.SetActive(false);
			}
			else
			{
				Title = Frame.FindChild("Ok_Title2").gameObject.GetComponent<UILabel>();
				Desc = Frame.FindChild("Ok_Desc2").gameObject.GetComponent<UILabel>();

				Frame.Find("Ok_OK").gameObject.SetActive(false);
				Frame.Find("Ok_OK2").gameObject.SetActive(false);
				Frame.Find("Ok_Title").gameObject.SetActive(false);
				Frame.Find("Ok_Desc").gameObject.SetActive(false);
				Frame.Find("Ok_AlertBg").gameObject.SetActive(false);
			}


			Title.text = PopupInfo.m_strMainTitle;
			Desc.text = PopupInfo.m_strMessage;
		}
	

		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN, true);
	}

	#region UIImageButton Default Callback Function
	
	
	/// <summary>
	/// Common click handler for every dialog button built here. Null data returns without closing.
	/// Otherwise the value is the kind stored in the button's parameter, closed with bIsBackKey
	/// false so no stored callback runs from this path.
	/// </summary>
	private static void DefaultClose(object data)
	{	
		if(data == null)
		{		
			return;
		}

		ClosePopup((E_COMMON_POPUP)data,false);
	}
	#endregion

}

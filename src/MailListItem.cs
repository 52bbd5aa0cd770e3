/*
 * Fills one mail list entry from a MailDesc and passes its two button clicks back to callbacks the
 * caller supplies. Awake binds the accept and delete button clicks to OnRecv and OnDelete. SetData
 * must run before a click has any effect, because it stores both callbacks and the mail those
 * handlers pass back. SetData rewrites the title, body, remaining time and attachment text on
 * every call, so one item can be refilled with another mail.
 */
using UnityEngine;

class MailListItem : UIDragPanelContents
{
	/// <summary>
	/// Callback type for both buttons; it receives the MailDesc last given to SetData.
	/// </summary>
	public delegate void VoidDelegate(MailDesc m);
	public VoidDelegate onRecv;
	public VoidDelegate onDelete;

	GameObject AcceptButton;
	GameObject DeleteButton;
	
	private MailDesc maildesc;

	void Awake() 
	{
		Init ();
	}
	
	/// <summary>
	/// Finds both buttons by child name and points their click handlers at OnRecv and OnDelete;
	/// SetData also uses these fields, so this must run first.
	/// </summary>
	public void Init()
	{		
		AcceptButton = transform.Find("AcceptButton").gameObject;
		DeleteButton = transform.Find("DeleteButton").gameObject;
		AcceptButton.GetComponent<UIButton>().ClickDelegate = OnRecv;
		DeleteButton.GetComponent<UIButton>().ClickDelegate = OnDelete;
	}

	public void SetData(VoidDelegate recv, VoidDelegate delete, MailDesc m)
	{
		onRecv = recv;
		onDelete = delete;
		maildesc = m;
		AcceptButton.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1003008);
		DeleteButton.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1003007);

		UILabel title = transform.Find("MailTitle").GetComponent<UILabel>();
		UILabel content = transform.Find("MailContent").GetComponent<UILabel>();
		UILabel attach = transform.Find("AttachItemName").GetComponent<UILabel>();
		// The lookups must match these child names exactly as spelled in the hierarchy.
		UILabel remain = transform.Find("ReaminDay").GetComponent<UILabel>();
		UILabel remainTitle = transform.Find("ReaminTitle").GetComponent<UILabel>();
		remainTitle.text = BCommonStringTBL.GetStringG(1090502);

		// From 24 hours on, the remaining time shows whole days by integer division, so 50 hours
		// gives 2; below that, for example 23, it shows hours.
		if(maildesc.usRemainHour >= 24)
		{
			remain.text = string.Format( BCommonStringTBL.GetStringG( 220748 ),(maildesc.usRemainHour / 24).ToString() );
		}
		else
		{
			remain.text = string.Format( BCommonStringTBL.GetStringG( 220749 ), maildesc.usRemainHour.ToString() );
		}

		// Picks the body text by mail type; a type with no case here, such as eMT_SYSTEM, leaves
		// the label's current text as it was.
		switch((E_MAIL_TYPE)m.MailType)
		{
		case E_MAIL_TYPE.eMT_LEAGUE_REWARD:		content.text = BCommonStringTBL.GetStringG( 220739 );	break;
		case E_MAIL_TYPE.eMT_ACHIEVEMENT_REWARD:content.text = BCommonStringTBL.GetStringG(1009199);	break;
		case E_MAIL_TYPE.eMT_MISSION_REWARD:	content.text = BCommonStringTBL.GetStringG( 220740 );	break;
		case E_MAIL_TYPE.eMT_REG_REWARD:		content.text = BCommonStringTBL.GetStringG( 220741 );	break;
		// Event and RalraTia coupon mail show the server-supplied Contents. The other types use a
		// fixed table string.
		case E_MAIL_TYPE.eMT_EVENT_REWARD:		content.text = m.Contents;	break;
		// 이벤트메일은 Contents 항목을 사용합니다 (나머지는 고정 비고에 내용 쓰시면 되여~)
		case E_MAIL_TYPE.eMT_SHOP: 				content.text = BCommonStringTBL.GetStringG(220530);	break;
		case E_MAIL_TYPE.eMT_USER: 				content.text = m.Contents;	break;	// 유저메일은 동적인 Contents 항목을 사용합니다
		case E_MAIL_TYPE.eMT_NETWORK_REWARD:	content.text = BCommonStringTBL.GetStringG(220901);	break;	// 네트워크보상			
		case E_MAIL_TYPE.eMT_TODAY_MVP:			content.text = BCommonStringTBL.GetStringG(1009186);	break;	//	오늘의MVP
		case E_MAIL_TYPE.eMT_MONTH_MVP:			content.text = BCommonStringTBL.GetStringG(1009187);	break;	//	이달의MVP	
		case E_MAIL_TYPE.eMT_HOF_CYYOUNG:		content.text = BCommonStringTBL.GetStringG(1009188);	break;	//	사이영상		
		case E_MAIL_TYPE.eMT_HOF_AARON:			content.text = BCommonStringTBL.GetStringG(1009189);	break;	//	행크왓슨상	
		case E_MAIL_TYPE.eMT_HOF_RELIEFMAN:		content.text = BCommonStringTBL.GetStringG(1009190);	break;	//	선발왕투수상	
		case E_MAIL_TYPE.eMT_HOF_LEAGUE_MVP:	content.text = BCommonStringTBL.GetStringG(1009191);	break;	//	MVP		
		case E_MAIL_TYPE.eMT_HOF_WS_MVP:		content.text = BCommonStringTBL.GetStringG(1009193);	break;	//	WSMVP		
		case E_MAIL_TYPE.eMT_HOF_SIVER_SLUGGER:	content.text = BCommonStringTBL.GetStringG(1009194);	break;	//	실버슬러거		
		case E_MAIL_TYPE.eMT_HOF_WS_WIN:		content.text = BCommonStringTBL.GetStringG(1009195);	break;	//	일본시리즈우승	
		case E_MAIL_TYPE.eMT_HOF_WS_ENTER:		content.text = BCommonStringTBL.GetStringG(1009196);	break;	//	일본시리즈진출	
		case E_MAIL_TYPE.eMT_HOF_CS_ENTER:		content.text = BCommonStringTBL.GetStringG(1009197);	break;	//	CS진출		
		case E_MAIL_TYPE.eMT_HOF_DS_ENTER:		content.text = BCommonStringTBL.GetStringG(1009198);	break;	//	DS진출
		case E_MAIL_TYPE.eMT_DAY_REWARD:		content.text = BCommonStringTBL.GetStringG(1009201);	break;	//	MatchDay실시간보상
		case E_MAIL_TYPE.eMT_FIRSTPAYMENT:		content.text = BCommonStringTBL.GetStringG(1170038);	break;	//	초심자 구매보상(쿠폰)
		case E_MAIL_TYPE.eMT_MATCHDAY_REWARD:	content.text = BCommonStringTBL.GetStringG(1170138);	break;	//	MatchDay보상
		case E_MAIL_TYPE.eMT_RALRATIA_COUPON:	content.text = m.Contents;	break;	//	RalraTia 쿠폰보상
		}

		// All listed system-style types share one fixed title; only user mail appends the sender
		// name as "prefix : name". Types with no case leave the title unchanged.
		switch((E_MAIL_TYPE)m.MailType)
		{
		case E_MAIL_TYPE.eMT_MISSION_REWARD:
		case E_MAIL_TYPE.eMT_ACHIEVEMENT_REWARD:		
		case E_MAIL_TYPE.eMT_LEAGUE_REWARD:
		case E_MAIL_TYPE.eMT_REG_REWARD: 					
		case E_MAIL_TYPE.eMT_EVENT_REWARD: 
		case E_MAIL_TYPE.eMT_SYSTEM:
		case E_MAIL_TYPE.eMT_SHOP:
		case E_MAIL_TYPE.eMT_NETWORK_REWARD:		
		case E_MAIL_TYPE.eMT_TODAY_MVP:		
		case E_MAIL_TYPE.eMT_MONTH_MVP:		
		case E_MAIL_TYPE.eMT_HOF_CYYOUNG:		
		case E_MAIL_TYPE.eMT_HOF_AARON:		
		case E_MAIL_TYPE.eMT_HOF_RELIEFMAN:	
		case E_MAIL_TYPE.eMT_HOF_LEAGUE_MVP:	
		case E_MAIL_TYPE.eMT_HOF_WS_MVP:		
		case E_MAIL_TYPE.eMT_HOF_SIVER_SLUGGER:	
		case E_MAIL_TYPE.eMT_HOF_WS_WIN:		
		case E_MAIL_TYPE.eMT_HOF_WS_ENTER:	
		case E_MAIL_TYPE.eMT_HOF_CS_ENTER:	
		case E_MAIL_TYPE.eMT_HOF_DS_ENTER:	
		case E_MAIL_TYPE.eMT_DAY_REWARD:
		case E_MAIL_TYPE.eMT_FIRSTPAYMENT:
		case E_MAIL_TYPE.eMT_MATCHDAY_REWARD:
		case E_MAIL_TYPE.eMT_RALRATIA_COUPON:
			title.text = BCommonStringTBL.GetStringG( 220742 );	// 시스템 메세지
			break;
		case E_MAIL_TYPE.eMT_USER: 				
			title.text = string.Format("{0} : {1}", BCommonStringTBL.GetStringG( 220743 ), m.SenderName);	// 유저가 보낸 메세지
			break;
		}

		// Starts empty so a mail without a matching attachment, or with a code absent from the
		// item table, clears any earlier attachment text.
		string strItemName = string.Empty;
		// Only a positive ItemCode with ItemType 0 is looked up; any other attachment shows no
		// text.
		if( m.ItemCode > 0 && m.ItemType == 0 )
		{
			BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
			ItemInfo itemInfo = null;
			if( itemTbl.FindFromTBL( m.ItemCode, out itemInfo ) )
			{
				// Points and cash read as count then unit word, so 500 points gives "500 " plus
				// the point string; other items read as name(count unit), with the unit string
				// chosen by whether the item is stacked.
				if( itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT )
				{
					strItemName = m.nItemCount.ToString() + " " + BCommonStringTBL.GetStringG(220744); // Point
				}
				else if( itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH )
				{
					strItemName = m.nItemCount.ToString() + " " + BCommonStringTBL.GetStringG(220745); // exGem
				}	
				else
				{
					strItemName = string.Format( "{0}({1}{2})", BCommonStringTBL.GetStringG( itemInfo.ItemNameIndex ), m.nItemCount, 
								( itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED ) ? BCommonStringTBL.GetStringG(220746) : BCommonStringTBL.GetStringG(220747) );	// 개 : 장
				}
			}
		}
		attach.text = strItemName;
	}

	/// <summary>
	/// Only the accept button is shown or hidden; the delete button stays as it is.
	/// </summary>
	public void SetReceiveBtn(bool bActive)
	{
		AcceptButton.SetActive(bActive);
	}

	/// <summary>
	/// Does nothing until SetData has supplied a callback; then it passes back the stored mail.
	/// </summary>
	public void OnRecv()
	{
		if (onRecv != null)
			onRecv(maildesc);
	}

	/// <summary>
	/// Same as OnRecv, for the delete button and its callback.
	/// </summary>
	public void OnDelete()
	{
		if (onDelete != null)
			onDelete(maildesc);
	}	
}

/*
 * Runs the mailbox scene: it fetches the player's mail from the server page by page, claims one
 * mail or a batch of mails, deletes mail, and keeps MailBoxSceneUI in step. Each request method
 * writes a packet through NETMANAGER. The matching reply comes back through
 * OnReceiveServerMessage, which dispatches to a handler that reads the reply fields in a fixed
 * order. The handler then updates m_MailList and the local count and redraws the UI. The
 * m_bMailNetworkLock flag allows one request at a time: a request sets it and its reply handler
 * clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailBoxSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Once the local count reaches this, _REQ_MAIL_LIST shows the limit notice instead of sending
	/// a request, and OnDragToLimit stops paging.
	/// </summary>
	const int					m_DefineMailMaxCount = 99;		// 메일 최대 갯수
	/// <summary>
	/// Upper bound on the mails sent in one claim-all request. The list handler also adds it to the
	/// server total to raise the limit notice early.
	/// </summary>
	const int					m_DefineMailRecvAllCount = 10;	// 모두 받기 한번 처리수 
	/// <summary>
	/// Page size requested from the server. It is also the divisor used to turn the local count
	/// into a page number.
	/// </summary>
	const byte					m_DefinePageMailCount = 9;		// 메일 리스트 가져오는 개수

	s_LevelManager				LEVEL_MANAGER;
	s_NetManager				NETMANAGER;
	MailBoxSceneUI				m_SceneUI;
	/// <summary>
	/// Local copy of the mails fetched so far, in arrival order. Claim-all takes its first entries
	/// from the front of this list.
	/// </summary>
	List<MailDesc>				m_MailList = new List<MailDesc>();
	bool						m_bInitialize;

	/// <summary>
	/// Mails held locally: raised for each new mail added and lowered for each claim or delete.
	/// </summary>
	int							m_nCurrentMailCount;
	/// <summary>
	/// Server-side total from the last list reply. The claim and delete handlers do not change it.
	/// </summary>
	int							m_nTotalMailCount;
	int							m_nCurrentPage = 1;
	/// <summary>
	/// Makes sure the limit popup is shown at most once for as long as this manager lives.
	/// </summary>
	bool						m_bNoticeCheck;					// 메일 최대 갯수 알림 체크

	/// <summary>
	/// Set by every request and cleared by its reply handler. Any request made while it is set
	/// returns without sending anything.
	/// </summary>
	bool						m_bMailNetworkLock;

	//--------------------------------------------------------------------------------------
	// Override virtual functions    
	public override void RJoystickOnPress( RJoyStick stick )
	{ 
	}
	public override void RJoyStickOnRelease( RJoyStick stick )
	{ 
	}
	public override void RJoyStickOnChange( RJoyStick stick )
	{ 
	}
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{ 
	}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{ 
	}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{ 
	}
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{ 
	}
	public override bool OnExitButton()
	{
		return false;
	}
	public override bool OnProgressButton()
	{
		return false;
	}
	public void OnConnectServer()
	{
		
	}
	public void OnDisconnectServer()
	{
	}
	//--------------------------------------------------------------------------------------	
	public override int GetClassType()
	{
		return 27;
	}

	//--------------------------------------------------------------------------------------
	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
		BroadcastPopupUI.PopBroadcastPopup();
	}

	//--------------------------------------------------------------------------------------
	void Awake()
	{
		// Popups left over from the previous scene are closed in Awake, so this runs before Start
		// builds the UI and sends requests.
		SceneChangeSetting();
	}

	// Use this for initialization
	void Start()
	{
		Initialize();
	}
	
	//--------------------------------------------------------------------------------------
	public override void Destroy()
	{
		// Clears the global game-manager reference that Initialize registered.
		GlobalData.SetGameManager(null);
	}

	//--------------------------------------------------------------------------------------
	void Initialize()
	{
		if(m_bInitialize)
			return;

		m_bInitialize = false;

		// Frees assets left over from the previous scene before this scene loads its own UI
		// prefabs.
		Resources.UnloadUnusedAssets();

		GameObject lobj = GameObject.Find("LevelManager");
		if(lobj)
		{
			LEVEL_MANAGER = lobj.GetComponent<s_LevelManager>();
		}
		GameObject nobj = GameObject.Find("NetManager");
		if(nobj)
		{
			NETMANAGER = nobj.GetComponent<s_NetManager>();
			// Registers this manager so that server replies reach OnReceiveServerMessage. This
			// must happen before any request below is sent.
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		// Sends the scene-entry notice before the first list request, so the two packets go out in
		// that order.
		_NOTIFY_GAME_SCENE();	

		
		m_SceneUI = new MailBoxSceneUI();
		// If the UI fails to set up, the method returns before the first list request, so no mail
		// is fetched.
		if( m_SceneUI.Initialize(this, null) == false)
		{
			Debug.LogError("MailBoxSceneManager Initialize Failed!! ");

			LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : MailBoxSceneManager");

			return;
		}

		// Requests the first page; m_nCurrentPage starts at 1.
		_REQ_MAIL_LIST((byte)m_nCurrentPage);

		// Clears the stored mail counter in the personal info once the mailbox has been opened and
		// the list has been requested.
		LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount = 0;

		GlobalData.GetTutorialManager().ActiveTutorial(1, false);
	}

	//--------------------------------------------------------------------------------------
	// 네트워크 메시지 처리
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// Any protocol type not listed here is ignored.
		switch(pType)
		{
			case PROTOCAL_TYPE.A_MAIL_LIST:			ReceiveMailList();			break;
			case PROTOCAL_TYPE.A_MAIL_RECV:			MailReceive();				break;
			case PROTOCAL_TYPE.A_MAIL_RECV_ALL:		MailReceiveAll();			break;
			case PROTOCAL_TYPE.A_MAIL_DELETE:		MailReceiveDelete();		break;
		}
	}

	//--------------------------------------------------------------------------------------
	void DeleteMail(uint uiMailUID) 
	{
		// Removes only the first mail with a matching ID. The loop breaks right after Remove, so
		// the enumerator is never advanced past the change.
		foreach(var maildesc in m_MailList)
		{
			if(maildesc.MailID == uiMailUID)
			{
				m_MailList.Remove(maildesc);
				break;
			}
		}
	}

	//--------------------------------------------------------------------------------------
	// IsExists
	bool IsExistsMail( uint uiMailUID)
	{
		// Linear scan. ReceiveMailList uses it to skip mails that are already held, so refetching
		// a page cannot add duplicates.
		foreach(var maildesc in m_MailList)
		{
			if(maildesc.MailID == uiMailUID)
			{
				return true;
			}
		}

		return false;
	}

	//--------------------------------------------------------------------------------------
	public void OnDragToLimit()
	{
		// Paging request, called when the list is dragged to its bottom end. It does nothing while
		// a request is pending, when the local limit is reached, or when every mail on the server
		// is already held.
		if(m_bMailNetworkLock)
			return;

		if(m_DefineMailMaxCount <= m_nCurrentMailCount)
			return;

		if(m_nTotalMailCount <= m_nCurrentMailCount)
			return;

		// The page is worked out from the mails held locally before the request, since claims and
		// deletes shift later mails forward on the server. ReceiveMailList overwrites it with the
		// page number the server echoes back.
		m_nCurrentPage = m_nCurrentMailCount / m_DefinePageMailCount + 1;

		_REQ_MAIL_LIST((byte)m_nCurrentPage);
	}

	//--------------------------------------------------------------------------------------
	public override bool OnBackButton()
	{
		// Returns to the single-play menu scene. Returning true reports the back press as handled.
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
		return true;
	}


	//--------------------------------------------------------------------------------------
	// 새로고침
	public void onRefreshMailList()
	{
		// Requests the current page again. Only mails whose IDs are not yet in the list are added.
		_REQ_MAIL_LIST((byte)m_nCurrentPage);
	}

	//--------------------------------------------------------------------------------------
	//	씬 진입 패킷 요청.
	void _NOTIFY_GAME_SCENE()
	{
		// The scene ID is written as one byte after the protocol header.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );

		NETMANAGER.Write.Serialize( ( byte )( GameScene.MailBoxScene ) );

		NETMANAGER.Write.SerializeEnd();
	}
	//--------------------------------------------------------------------------------------
	//  메일 리스트 가져오기 
	void _REQ_MAIL_LIST(byte btPage)
	{
		// At the local limit no request is sent. Instead the notice is shown on the first attempt,
		// and later attempts return silently.
		if(m_DefineMailMaxCount <= m_nCurrentMailCount)
		{
			if(!m_bNoticeCheck)
			{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1003019), false, null, null) );
			m_bNoticeCheck = true;
			}

			return;
		}

		// The limit check comes before the lock check, so the notice can still appear while
		// another request is pending.
		if(m_bMailNetworkLock)
			return;
		m_bMailNetworkLock = true;

		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MAIL_LIST );
		// The body is the page number and then the page size, both written as single bytes.
		NETMANAGER.Write.Serialize( (byte)btPage );
		NETMANAGER.Write.Serialize( (byte)m_DefinePageMailCount );
		NETMANAGER.Write.SerializeEnd();
	}
	void ReceiveMailList()
	{
		// The reads below must follow the server's field order exactly: page, total, count, then
		// seven fields for each mail.
		GameUI.ActiveLoadingUI(false, string.Empty);

		// The page number echoed by the server replaces the one computed locally.
		m_nCurrentPage = NETMANAGER.Read.ReadByte();
		m_nTotalMailCount = NETMANAGER.Read.ReadInt32();

		byte btMailCount = NETMANAGER.Read.ReadByte();
		for(int i=0; i<btMailCount; i++)
		{
			int nUID = NETMANAGER.Read.ReadInt32();
			byte bRecvCheck = NETMANAGER.Read.ReadByte();
			byte btMailType = NETMANAGER.Read.ReadByte();
			string szMailMsg = NETMANAGER.Read.ReadString();
			int nItemCode = NETMANAGER.Read.ReadInt32();
			int nItemCount = NETMANAGER.Read.ReadInt32();
			ushort shRemainHour = NETMANAGER.Read.ReadUInt16();

			// Fields are read for every entry, even for a duplicate, so that the reader stays
			// aligned with the next entry.
			if(IsExistsMail((uint)nUID) == false)
			{
				// LIST 담기
				MailDesc maildesc = new MailDesc();
				maildesc.MailID = (uint)nUID;
				maildesc.MailType = btMailType;
				maildesc.SenderName = string.Empty;
				maildesc.Contents = szMailMsg;
				// Any nonzero byte counts as true.
				maildesc.isRecvItem = bRecvCheck == 0 ? false : true;
				maildesc.ItemCode = (uint)nItemCode;
				maildesc.ItemType = 0;
				maildesc.usRemainHour = shRemainHour;
				maildesc.nItemCount = nItemCount;

				m_MailList.Add(maildesc);
				m_nCurrentMailCount += 1;
			}
		}

		m_SceneUI.UpdateInfo(m_nCurrentMailCount, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint);
		m_SceneUI.UpdateMailList(m_MailList);

		// The lock is released only after the UI has been redrawn.
		m_bMailNetworkLock = false;

		// Warns when the server total is within the claim-all batch size of the maximum. For
		// example, a total of 89 gives 89 + 10 = 99 >= 99, so the notice opens; a total of 88
		// gives 98, so it does not.
		if(m_DefineMailMaxCount <= m_nTotalMailCount+m_DefineMailRecvAllCount && !m_bNoticeCheck)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1003019), false, null, null) );
			m_bNoticeCheck = true;
		}
	}

	//--------------------------------------------------------------------------------------
	// 메일 1개 받기
	public void _REQ_MAIL_RECV(int nMailUID, int nItemUID, int nItemCount)
	{
		if(m_bMailNetworkLock)
			return;
		m_bMailNetworkLock = true;

		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MAIL_RECV );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize( nMailUID );
		NETMANAGER.Write.Serialize( nItemUID );
		NETMANAGER.Write.Serialize( nItemCount );
		NETMANAGER.Write.SerializeEnd();
	}
	void MailReceive()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		// The lock is cleared before the reply is read, so the refetch below is not blocked by the
		// request that has just finished.
		m_bMailNetworkLock = false;

		byte btErrorCheck = NETMANAGER.Read.ReadByte();
		int nMailUID = NETMANAGER.Read.ReadInt32();
		int nItemCode = NETMANAGER.Read.ReadInt32();
		byte btMailCategory = NETMANAGER.Read.ReadByte();
		byte btItemType = NETMANAGER.Read.ReadByte();
		byte btItemSlot = NETMANAGER.Read.ReadByte();
		ushort usRemainHour = NETMANAGER.Read.ReadUInt16();
		byte btExpireCheck = NETMANAGER.Read.ReadByte();
		int nItemAmount = NETMANAGER.Read.ReadInt32();
		int nItemSlotIndex = NETMANAGER.Read.ReadInt32();
		int nItemUID = NETMANAGER.Read.ReadInt32();

		// A value of 0 means success. Only success removes the mail and changes the local count.
		if(btErrorCheck == 0)
		{
			// 캐쉬,골드 아이템일 경우 리스트 갱신
			switch((ItemInfo.E_ITEM_CATEGORY)btMailCategory)
			{
			case ItemInfo.E_ITEM_CATEGORY.E_POINT:
				{
					// Point and cash rewards change the balance here and show the amount along
					// with a currency label.
					LEVEL_MANAGER.UpdateGamePoint(nItemAmount);
					string strMessage = string.Format(BCommonStringTBL.GetStringG(220413), nItemAmount.ToString() + BCommonStringTBL.GetStringG(220271));
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1003009), strMessage, false, null, null) );
				}
				break;
				
			case ItemInfo.E_ITEM_CATEGORY.E_CASH:
				{
					LEVEL_MANAGER.UpdateGameCash(nItemAmount);
					string strMessage = string.Format(BCommonStringTBL.GetStringG(220413), nItemAmount.ToString() + BCommonStringTBL.GetStringG(220414));
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1003009), strMessage, false, null, null) );
				}
				break;

			default: // 아이템일 경우 인벤으로 처리되어있음
				{
					// When the expire flag is 1, the item is added to the local inventory. Type 1
					// uses the amount as a stack count with no expiry. Other types use it as a
					// number of days, so an amount of 7 expires seven days from now, stored as an
					// OLE Automation date with a count of 1.
					if(btExpireCheck == 1)
					{
						if(btItemType == 1)
						{
							LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemUID, nItemCode, 0, 0.0f, 0, (ushort)nItemAmount);
						}
						else
						{
							System.TimeSpan time = new System.TimeSpan(nItemAmount, 0, 0, 0);
							System.DateTime dtExpiredTime = System.DateTime.Now + time;

							LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemUID, nItemCode, 0, dtExpiredTime.ToOADate(), 0, 1);
						}
					}

					// When the slot flag is set, the existing slot at the given index is extended
					// by the remaining-hours value.
					if(btItemSlot == 1)
					{
						LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nItemSlotIndex,(short)usRemainHour);
					}

					ItemInfo findItem = null;
					// The item popup appears only if the code is found in the item table.
					if(((BItemTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL)).FindFromTBL((uint)nItemCode, out findItem))
					{
						string strMessage = string.Format(BCommonStringTBL.GetStringG(1019133), BCommonStringTBL.GetStringG(findItem.ItemNameIndex));
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1003009), strMessage, false, null, null) );
					}

					GlobalData.GetLevelManager().m_MyItemManager.NEW_ITEM_TAG = true;
				}
				break;
			}
		
			// The count is lowered even if no local mail had this ID.
			DeleteMail((uint)nMailUID);
			m_nCurrentMailCount -= 1;
			
			m_SceneUI.UpdateMailList(m_MailList);
			m_SceneUI.UpdateInfo(m_nCurrentMailCount, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint);

			// When every mail held locally has been claimed and the server had more than one page,
			// the list restarts from page 1.
			if(m_nCurrentMailCount <= 0 && m_DefinePageMailCount < m_nTotalMailCount)
			{
				m_nCurrentPage = 1;
				_REQ_MAIL_LIST((byte)m_nCurrentPage);
			}
		}
		else if(btErrorCheck == 98)
		{
			// Error code 98 shows a popup. Any other nonzero code is only logged.
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220531), false, null, null) );
		}
		else
		{
			Debug.LogError("Network : A_MAIL_RECV Error : " + btErrorCheck);
		}
	}

	//--------------------------------------------------------------------------------------
	// 메일 삭제
	public void _REQ_MAIL_DELETE(int nMailUID)
	{
		if(m_bMailNetworkLock)
			return;
		m_bMailNetworkLock = true;

		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MAIL_DELETE );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize( nMailUID );
		NETMANAGER.Write.SerializeEnd();
	}
	public void MailReceiveDelete()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		m_bMailNetworkLock = false;

		byte btErrorCheck = NETMANAGER.Read.ReadByte();
		// On failure the mail ID is not read, and the list stays unchanged.
		if(btErrorCheck == 0)
		{
			int nMailUID = NETMANAGER.Read.ReadInt32();
			DeleteMail((uint)nMailUID);
			m_nCurrentMailCount -= 1;

			m_SceneUI.UpdateMailList(m_MailList);
			m_SceneUI.UpdateInfo(m_nCurrentMailCount, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint);

			// Same refill rule as after a single claim: when the local list is emptied and the
			// server total exceeds one page, page 1 is fetched again.
			if(m_nCurrentMailCount <= 0 && m_DefinePageMailCount < m_nTotalMailCount)
			{
				m_nCurrentPage = 1;
				_REQ_MAIL_LIST((byte)m_nCurrentPage);
			}
		}
	}

	//--------------------------------------------------------------------------------------
	// 메일 전체 받기
	public void _REQ_MAIL_RECV_ALL()
	{
		
		// Batch size is min(list size, 10). For example, 14 mails send 10, 3 mails send 3, and a
		// single mail sends nothing because it has to be claimed on its own.
		int nCount = m_MailList.Count;
		if(m_DefineMailRecvAllCount < nCount)
		{
			nCount = m_DefineMailRecvAllCount;
		}

		// This check comes before the lock is taken, so the early return leaves the lock
		// untouched.
		if(nCount <= 1)
		{
			return;
		}

		if(m_bMailNetworkLock)
			return;
		m_bMailNetworkLock = true;

		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MAIL_RECV_ALL );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		// A count byte comes first, then ID, item code and item count for each of the first nCount
		// mails in list order.
		NETMANAGER.Write.Serialize( (byte)nCount );

		for(int i=0; i<nCount; ++i)
		{
			NETMANAGER.Write.Serialize( m_MailList[i].MailID );
			NETMANAGER.Write.Serialize( m_MailList[i].ItemCode );
			NETMANAGER.Write.Serialize( m_MailList[i].nItemCount );
		}

		NETMANAGER.Write.SerializeEnd();
	}

	//--------------------------------------------------------------------------------------
	// 메일 전체 받기 응답
	public void MailReceiveAll()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		m_bMailNetworkLock = false;

		byte btErrorCheck = NETMANAGER.Read.ReadByte();
		switch(btErrorCheck)
		{
		case 0:
			{
				// The server lists the IDs of the mails it removed. The local count drops by that
				// number, whether or not each ID was held.
				int nCount = (int)NETMANAGER.Read.ReadByte();
				for(int i=0; i<nCount; ++i)
				{
					uint uiMailUID = (uint)NETMANAGER.Read.ReadInt32();
					DeleteMail(uiMailUID);
				}

				m_nCurrentMailCount -= nCount;
				
				// 받은 리스트 갯수
				int nItemListCount = (int)NETMANAGER.Read.ReadByte();
				// The reward entries are a separate list, whose count can differ from the number
				// of mails.
				for(int i=0; i<nItemListCount; ++i)
				{
					int nItemCode = NETMANAGER.Read.ReadInt32(); // 아이템코드
					int nMoneyAmount = NETMANAGER.Read.ReadInt32();
					byte btItemCategory = NETMANAGER.Read.ReadByte(); // 아이템카테고리
					byte btItemType = NETMANAGER.Read.ReadByte();
					byte btItemSlot = NETMANAGER.Read.ReadByte();
					ushort usRemainHour = NETMANAGER.Read.ReadUInt16();
					byte btExpireCheck = NETMANAGER.Read.ReadByte();
					int nItemAmount = NETMANAGER.Read.ReadInt32();
					int nItemSlotIndex = NETMANAGER.Read.ReadInt32();
					int nItemUID = NETMANAGER.Read.ReadInt32();

					// The category values here are raw bytes: 5 adds points and 6 adds cash, both
					// using the money field. Any other value is handled as an item, in the same
					// way as a single claim but with no popup.
					if(btItemCategory == 5) // 골드
					{
						LEVEL_MANAGER.UpdateGamePoint(nMoneyAmount);
					}
					else if(btItemCategory == 6) // 캐쉬
					{
						LEVEL_MANAGER.UpdateGameCash(nMoneyAmount);
					}
					else // 아이템일 경우 스토리지에 바로 적용됨.
					{
						if(btExpireCheck == 1)
						{
							if(btItemType == 1)
							{
								LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemUID, nItemCode, 0, 0.0f, 0, (ushort)nItemAmount);
							}
							else
							{
								System.TimeSpan time = new System.TimeSpan(nItemAmount, 0, 0, 0);
								System.DateTime dtExpiredTime = System.DateTime.Now + time;

								LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemUID, nItemCode, 0, dtExpiredTime.ToOADate(), 0, 1);
							}
						}			
						
						if(btItemSlot == 1)
						{
							LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nItemSlotIndex,(short)usRemainHour);
						}			

						GlobalData.GetLevelManager().m_MyItemManager.NEW_ITEM_TAG = true;
					}

								
				}


				m_SceneUI.UpdateMailList(m_MailList);
				m_SceneUI.UpdateInfo(m_nCurrentMailCount, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint);

				// The same rule as for a single claim: an empty local list refills from page 1
				// when the server has more than one page.
				if(m_nCurrentMailCount <= 0 && m_DefinePageMailCount < m_nTotalMailCount)
				{
					m_nCurrentPage = 1;
					_REQ_MAIL_LIST((byte)m_nCurrentPage);
				}
			}
			break;

		// Codes 1 and 99 release the lock with no message. Code 98 shows the same popup as a
		// failed single claim, and anything else is logged.
		case 1:
			break;

		case 98:
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220531), false, null, null) );
			}
			break;

		case 99:
			{

			}
			break;

		default:
			Debug.LogError("Network : A_MAIL_RECV Error : " + btErrorCheck);
			break;
		}
	}
}

/*
 * Runs the shop scene. On Start it finds the level and network managers and registers itself as
 * the network callback target and the global game manager. It then tells the server the player
 * entered the shop, builds the shop UI and asks for the product list of the page the level manager
 * points at. Each outgoing request (list, buy, use item, open random box) shows the loading
 * indicator and writes one packet. OnReceiveServerMessage sends each reply to a handler that reads
 * its fields in wire order and updates player data, inventory and UI. Buying an
 * inventory-extension item leads through popups to a use-item request, and buying a random box
 * leads straight to an open request.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements INetwork so that the NetManager found in Initialize can deliver server replies and
/// connection events to this scene.
/// </summary>
public class ShopSceneManager : MonoBehaviourExtend, INetwork
{
	private s_LevelManager	LEVEL_MANAGER	= null;
	private s_NetManager	NETMANAGER		= null;
	public  ShopSceneUI		m_SceneUI;

	private bool 			m_bInitialize;

	public override void RJoystickOnPress(RJoyStick stick) { }
	public override void RJoyStickOnRelease(RJoyStick stick) { }
	public override void RJoyStickOnChange(RJoyStick stick) { }

	public override bool OnExitButton(){ return false; }
	public override bool OnProgressButton(){ return false; }
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }

	public void OnConnectServer(){ }
	public void OnDisconnectServer(){ }

	/// <summary>
	/// The shop UI gets the first chance to handle the back key. If it handles it, this returns
	/// false and the scene stays; otherwise the scene is popped and true is returned.
	/// </summary>
	public override bool OnBackButton()
	{
		if(m_SceneUI.OnBack())
			return false;
		LEVEL_MANAGER.PopScene(false, false);
		return true;
	}

	public override void Destroy()
	{
		// Clears the global game-manager reference that Initialize set to this object.
		GlobalData.SetGameManager(null);
	}

	public override int GetClassType()
	{
		return (int)CLASS_TYPE.eCT_SHOPSCENE;
	}

	// Use this for initialization
	void Awake()
	{
		// Runs in Awake, before Start, so that popups and broadcasts left over from the previous
		// scene are closed before this scene initializes.
		SceneChangeSetting();
	}

	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
		BroadcastPopupUI.PopBroadcastPopup();
	}

	void Start()
	{
		// Stops the device screen from dimming or sleeping while the shop is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		Initialize();
	}	

	private void Initialize()
	{
		if (m_bInitialize)
			return;

		m_bInitialize = false;

		Resources.UnloadUnusedAssets();

		// Both managers are looked up by GameObject name. If one is missing, its field stays null
		// and later packet or scene calls on it will throw.
		GameObject levelManager = GameObject.Find("LevelManager");
		if (null != levelManager)
			LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
		
		GameObject netManager = GameObject.Find("NetManager");
		
		if (null != netManager)
		{
			NETMANAGER = netManager.GetComponent<s_NetManager>();
			// Registers this object as the receiver of server messages, which makes
			// OnReceiveServerMessage the entry point for every reply below.
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetGameManager(this);		
		GlobalData.SetLevelManager(LEVEL_MANAGER);

		// The scene notification is sent before the UI is built. A UI failure on the next lines
		// therefore still leaves the server informed of the shop scene, but no product list is
		// requested.
		_NOTIFY_SHOP_SCENE();

		m_SceneUI = new ShopSceneUI();
		if (m_SceneUI.Initialize() == false)
		{
			Debug.LogError("ShopSceneManager Initialize Failed!! ");
			LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : ShopSceneManager");
			return ;
		}

		Singlton<OneTimePopUpManager>.I.CheckOneTimePopUp(ONETIMETYPE.SHOP);

		// The first list request uses the category page the level manager asked the shop to open
		// on. Its reply arrives later through ReceiveShopList.
		REQ_SHOP_LIST(LEVEL_MANAGER.GetShopJumpPage());

		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.LEAGUE_RECORD_HIDE);
		GlobalUIManager.Instance.SetPageTitle(BCommonStringTBL.GetStringG(1019356));
	}	

	//------------------------------------------------------------------------------
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// Protocol types not listed here are ignored. Each handler must read exactly the fields
		// the server wrote, in order, because all of them share the single NETMANAGER.Read stream.
		switch (pType)
		{
			case PROTOCAL_TYPE.A_SHOP_BUY:
				ReceiveShopBuy();
				break;
			case PROTOCAL_TYPE.E_SHOP_BUY_CARD:
				ReceiveShopBuyCard();
				break;	
			case PROTOCAL_TYPE.E_SHOP_BUY_ITEM:
				ReceiveBuyItem();
				break;
			case PROTOCAL_TYPE.A_SHOP_LIST:
				ReceiveShopList();
				break;
			case PROTOCAL_TYPE.A_TEAMITEM_USEITEM:
				ReceiveItemUse();
				break;
			case PROTOCAL_TYPE.A_RANDOMBOX_ITEM:
				ReceiveRandomBox_Item();
				break;
		}
	}
	//------------------------------------------------------------------------------
	private void _NOTIFY_SHOP_SCENE()
	{
		// Writes a single byte payload that identifies the shop scene to the server.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		{
			NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_SHOP);
		}
		NETMANAGER.Write.SerializeEnd();
	}
	// Packet 보낼때 Entry
	public void REQ_SHOP_LIST(E_SHOP_PRODUCT_CATEGORY eCategory)
	{
		// Each request turns on the loading indicator. The matching receive handler is responsible
		// for turning it off.
		GameUI.ActiveLoadingUI(true, string.Empty);

		// 패킷 보낼 곳
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_SHOP_LIST);
		{
			NETMANAGER.Write.Serialize((byte)eCategory);
		}	
		NETMANAGER.Write.SerializeEnd();
	}
	// Packet 보낼때 Entry
	public void REQ_SHOP_BUY(uint uiShopUID, E_GAME_MONEY_TYPE eMoneyType, int eBuyType)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		// 패킷 보낼 곳
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_SHOP_BUY);
		{
			// Encryption is chosen right after SerializeStart and before any payload field, so the
			// whole buy payload is covered. The payload is the shop UID as uint32, the money type
			// as a byte, and the buy type narrowed from int to a byte.
			NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
			NETMANAGER.Write.Serialize(uiShopUID);
			NETMANAGER.Write.Serialize((byte)eMoneyType);
			NETMANAGER.Write.Serialize((byte)eBuyType);
		}	
		NETMANAGER.Write.SerializeEnd();
	}
	// Packet 보낼때 Entry
	public void REQ_TEAMITEM_USEITEM(int nItemUniqueID)
	{
		
		GameUI.ActiveLoadingUI(true, string.Empty);

		// 패킷 보낼 곳
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USEITEM);
		{
			NETMANAGER.Write.Serialize(nItemUniqueID);
		}	
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void ReceiveShopList()
	{
		// Reply layout: result byte, category byte, count byte, then count uint32 shop UIDs, which
		// are read only when the result is 0.
		GameUI.ActiveLoadingUI(false, string.Empty);

		// 패킷 받을 곳
		byte btResult = NETMANAGER.Read.ReadByte();
		byte btCategory = NETMANAGER.Read.ReadByte();
		byte btCount = NETMANAGER.Read.ReadByte();
		
		// The list is cleared before the result is checked, so a failed reply leaves the category
		// empty rather than showing stale items.
		m_SceneUI.ClearItem();

		List<ShopProductInfo> shopList = new List<ShopProductInfo>(); 

		if (btResult == 0)
		{
			BShopTBL shopTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;
		
			uint uiUID = 0;
			ShopProductInfo item;

			for (int i = 0; i < btCount; ++i)
			{
				uiUID = NETMANAGER.Read.ReadUInt32();
				
				// A UID missing from the shop table is skipped. It is still read off the stream,
				// so later entries stay aligned.
				if (shopTBL.GetShopData(uiUID, out item))
				{
					shopList.Add(item);
				}
			}
			
			// Only the hot-item category is reordered by popularComparer. Every other category
			// keeps the server's order.
			if (btCategory == (byte)E_SHOP_PRODUCT_CATEGORY.eSPC_HOT_ITEM)
			{
				shopList.Sort(new popularComparer());
			}

			for (int i = 0; i < shopList.Count; i++)
			{
				m_SceneUI.AddItem(shopList[i]);
			}

		}
		
		// The category is applied even when the result is non-zero, so the UI tab still switches
		// to the requested page.
		m_SceneUI.SetCategory(btCategory);
	}

	void ReceiveShopBuy()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		// Results 0, 1 and 2 are followed by three int32 balances in the order point, cash,
		// mileage. Results 3 to 6 and unknown codes carry no further payload and only show an
		// error popup.
		switch( btResult)
		{
		case 0 :	// 성공
			// Balances are written into the shared personal info and then pushed to the top bar
			// and the VIP point display.
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();
			GlobalUIManager.Instance.RefreshPointAndCash();
			m_SceneUI.UpdateVipPoint();
			break;

		case 1:
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();
			GlobalUIManager.Instance.RefreshPointAndCash();
			m_SceneUI.UpdateVipPoint();

			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220528), false ));

			break;

		case 2:
			GameUI.ActiveLoadingUI(false, string.Empty);

			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();
			GlobalUIManager.Instance.RefreshPointAndCash();
			m_SceneUI.UpdateVipPoint();

			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220529), false ));

			break;

		case 3 :
			GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220805), false ));

			break;

		case 4 :
			GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220373), false ));

			break;

		case 5 :
			GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220531), false ));

			break;

		case 6 :
			GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220374), false ));

			break;
		default :
			GameUI.ActiveLoadingUI(false, string.Empty);

			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220373), false ));
			
			Debug.LogError("Network: A_SHOP_BUY Error = " + btResult);
			break;
		}
	}

	/// <summary>
	/// Any exception while reading or creating cards is caught below and turned into an
	/// error-report popup instead of crashing the scene.
	/// </summary>
	void ReceiveShopBuyCard()
	{
		try
		{
			BPlayerCardTBL playerCardTBL = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
			BPlayerTBL playerTBL = (BPlayerTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);

			List<PlayerCard> recvCardList = new List<PlayerCard>();

			byte btCount;

			// 패킷 받을 곳
			btCount = NETMANAGER.Read.ReadByte();

			// Each card record is 12 bytes: result byte, inventory UID int32, card UID int32, then
			// class, card state and reverse-stat-type bytes.
			for(int i = 0; i < btCount; ++i)
			{
				byte btResult;
				int 	InvenUID;
				int nCardUID; 
				byte btClass;
				byte btPlayerCardState;
				byte btRevStatType;

				btResult = NETMANAGER.Read.ReadByte();
				InvenUID = NETMANAGER.Read.ReadInt32();
				nCardUID = NETMANAGER.Read.ReadInt32();
				btClass = NETMANAGER.Read.ReadByte();
				btPlayerCardState = NETMANAGER.Read.ReadByte();
				btRevStatType = NETMANAGER.Read.ReadByte();
				
				// Bought cards start with all ten equipment slots empty.
				int[] equipedItem = new int[10];
				
				for (int j = 0; j < 10; j++)
				{
					equipedItem[j] = 0;
				}

                uint uiPlayerUID = 0;

                uint uiTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
                
                BPlayerCard bPlayerCard;
                // The player UID comes from the card table. It stays 0 when the card UID is not
                // found there.
                if (playerCardTBL.FindFromTBL((uint)nCardUID, out bPlayerCard))
                {
                    uiPlayerUID = bPlayerCard.m_PlayerUID;
                }

				// A null card is simply not shown in the open effect. The loop still consumes its
				// bytes.
				PlayerCard pCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btResult, InvenUID, nCardUID, 0, 0, btClass, btPlayerCardState, 0, 0.0f, btRevStatType, uiPlayerUID, (byte)uiTeamUID, equipedItem, 0);

				if (pCard != null )
				{
					recvCardList.Add(pCard);
				}
			}

			// Mission progress is credited with the buy count held by the shop UI, not with the
			// number of cards this packet delivered.
			LEVEL_MANAGER.m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.S_CARDGET_COUNT, m_SceneUI.GetBuyItemCount(), true);
			LEVEL_MANAGER.m_MissionManager.AddSystemDailyMissionRecord((int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_PLAYERPICK, m_SceneUI.GetBuyItemCount(), false, false, true);

			if(recvCardList.Count != 0)
			{
				// The card-open effect plays only when at least one card was created. The loading
				// indicator is hidden either way.
				m_SceneUI.PlayCardOpenEffect(recvCardList);
			}		
					
			GameUI.ActiveLoadingUI(false, string.Empty);	
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().ReportLogFile(e.ToString());
			Debug.LogError (e.ToString ()); 
			
			// Both popup callbacks end in GameDataErrorOK. SendErrorReportOK uploads the report
			// log first and then calls it.
			GamePopupUI.OpenPopup_OkCancel 
			( new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220927), false, SendErrorReportOK, GameDataErrorOK));
		}
	}

	private void SendErrorReportOK(GameObject go)
	{
		FtpManager ftp = new FtpManager();
		
		// Builds a folder path named after today's date under the report location and creates that
		// folder before uploading.
		string ftpPath = FtpManager.REPORT_URL;

		string strToday_date = DateTime.Now.ToString("yyyy-MM-dd");

		string ftpDesPath = string.Format("{0}{1}", ftpPath, strToday_date);
		bool resultMk = ftp.CreateDirectory(ftpDesPath, "<FTP_USER>", "<FTP_PASSWORD>");
		
		string logFile = Application.persistentDataPath + "/ReportLog.txt";

		string file = "ReportLog.txt";
		
		// The platform tag is "IOS" when getVersion returns 4 and "AD" for any other value.
		string plat = UnityToApp.getVersion() == 4 ? "IOS" : "AD";	//platform
		
		string strToday_time = DateTime.Now.ToString("HH-mm");

		// The uploaded name joins the date folder, platform, version name, hour-minute time, game
		// index and file name. For example, ".../AD_name_14-05_1234_ReportLog.txt".
		string serverListener = string.Format("{0}/{1}_{2}_{3}_{4}_{5}", ftpDesPath, plat, GlobalData.g_VersionName, strToday_time, 
		                                      GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString(), file);

		FileStream localFileStream = File.OpenRead(logFile);
		resultMk = ftp.UploadContent(serverListener, "<FTP_USER>", "<FTP_PASSWORD>", localFileStream, true);

		// The local log is deleted after the upload call, and the player is then moved to the
		// single-play menu.
		GlobalData.GetLevelManager().DeleteReportLogFile();

		GameDataErrorOK(null);
	}

	//-------------------------------------------------------------------------
	private void GameDataErrorOK(GameObject go)
	{
		// Pushes the single-play menu scene, leaving the shop.
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
	}

	void ReceiveBuyItem()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult;
		int nInvenUID = 0;
		short stCnt;

		byte btAddCount;
		int nItemUID;
		double dDaily;
		ushort wCnt;
		
		// The first list holds stack increases: count byte, then per entry an inventory UID int32
		// and an amount uint16 read as short.
		btResult = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btResult; ++i)
		{
			nInvenUID = NETMANAGER.Read.ReadInt32();
			stCnt = (short)NETMANAGER.Read.ReadUInt16();

			if (false == GlobalData.GetLevelManager().m_MyItemManager.IncreaseItemData((uint)nInvenUID, stCnt))
				Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Inven UID : " + nInvenUID);	
		}

		// The second list holds new inventory entries: inventory UID int32, item UID int32,
		// duration double, count uint16.
		btAddCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btAddCount; ++i)
		{
			nInvenUID = NETMANAGER.Read.ReadInt32();
			nItemUID = NETMANAGER.Read.ReadInt32();
			dDaily = NETMANAGER.Read.ReadDouble();

			wCnt = NETMANAGER.Read.ReadUInt16();

			// A positive duration is treated as days from now and turned into an absolute OLE
			// automation date. For example, 30 becomes today's OADate plus 30. A value of 0 or
			// less is passed through unchanged.
			if (0 < dDaily)
				dDaily = DateTime.Now.ToOADate() + dDaily;

			if (false == LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nInvenUID, nItemUID, 0, dDaily, 0, wCnt))
				Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Inven UID : " + nInvenUID);	
		}

		if (btResult == 0 && btAddCount == 0)
		{
			Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Empty Item");
			return;
		}

		BShopTBL shopTBL 	= LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;
		BItemTBL itemTBL 	= LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ShopProductInfo shopInfo = null;
		ItemInfo pItemInfo = null;

		// The item bought is taken from the shop UI's current selection, not from the packet. The
		// table lookups decide which popup follows.
		if (shopTBL.GetShopData(m_SceneUI.GetCurItem(), out shopInfo) == false)
		{
			Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Shop Item : " + m_SceneUI.GetCurItem());	
			return;
		}

		if (itemTBL.FindFromTBL((uint)shopInfo.ItemUID, out pItemInfo) == false)
		{
			Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Item : " + shopInfo.ItemUID);
			return;
		}

		int nQuantity;
		// The quantity shown is the new-entry count when there is one, otherwise the
		// stack-increase count. For example, 2 increases and 0 additions show 2; 1 addition shows
		// 1 whatever the increase count.
		if (btAddCount == 0)
			nQuantity = btResult;
		else
			nQuantity = btAddCount;

		switch (pItemInfo.EffectCategory)
		{
		case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
			// The popup's callback leads into ActiveBatterInvenExtendPopup, which offers to use
			// the item straight away.
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok
			                         ( BCommonStringTBL.GetStringG(220338), BCommonStringTBL.GetStringG(shopInfo.ProductName) + 
			                          string.Format(BCommonStringTBL.GetStringG(220405), nQuantity.ToString()), false, ActiveBatterInvenExtendPopup ) );
			break;
		case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND :
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok
			                         ( BCommonStringTBL.GetStringG(220338), BCommonStringTBL.GetStringG(shopInfo.ProductName) + 
			                          string.Format(BCommonStringTBL.GetStringG(220405), nQuantity.ToString()), false, ActivePitcherInvenExtendPopup ));
			break;
		case ItemInfo.E_EFFECT_CATEGORY.E_ITEM_RANDOMBOX :
			// The box is opened at once. nInvenUID holds the last inventory UID read above: the
			// final new entry if any, otherwise the final stack increase.
			REQ_RANDOMBOX_OPEN(3, nInvenUID);
			break;
		default:
			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220338), BCommonStringTBL.GetStringG(1006014), false, null));                     
			break;
		}
	}

	//------------------------------------------------------------------------------
	/// <summary>
	/// Item Open시 Request
	/// </summary>
	public void REQ_RANDOMBOX_OPEN(byte btCategory, int nInvenUID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		// 패킷 보낼 곳
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_RANDOMBOX_OPEN);
		{
			// The payload is the category byte followed by the inventory UID of the box as int32.
			NETMANAGER.Write.Serialize((byte)btCategory);
			NETMANAGER.Write.Serialize(nInvenUID);
		}	
		NETMANAGER.Write.SerializeEnd();
	}

	//------------------------------------------------------------------------------
	void ReceiveRandomBox_Item()
	{
		// Reply layout: result byte, the box's inventory UID, a result code byte, and for code 0 a
		// count byte followed by 14-byte entries.
		byte btResult = NETMANAGER.Read.ReadByte();
		uint nInvenRBUID = (uint)NETMANAGER.Read.ReadInt32();
		byte btResultCode = NETMANAGER.Read.ReadByte();
		/// Item Open Request의 결과
		if(btResultCode == 0)
		{
			byte btCount = NETMANAGER.Read.ReadByte();
			List<int> ItemUIDList = new List<int>();		
			List<int> ItemCountList = new List<int>();		
			
			for (int i = 0; i < btCount; ++i)
			{
				byte btIsNew = NETMANAGER.Read.ReadByte();
				int nUniqueUID = NETMANAGER.Read.ReadInt32();
				int nItemUID = NETMANAGER.Read.ReadInt32();
				int nItemCount = NETMANAGER.Read.ReadInt32();
				
				byte btIsStacked = NETMANAGER.Read.ReadByte();

				ItemUIDList.Add(nItemUID);
				ItemCountList.Add(nItemCount);
				Debug.Log("A_RANDOMBOX_ITEM btIsNew=" + btIsNew + ",nUniqueUID=" + nUniqueUID + ",nItemUID=" + nItemUID + ",nItemCount=" + nItemCount + ",IsStacked=" + btIsStacked);
				// New인 Inventory는 새로 Add Item
				if (btIsNew == 1)
				{
					double dDaily = 0;
					// // Item이 Stack Type인지 아닌지
					if(btIsStacked != 1)
					{
						// For a non-stacking item, the server's count is read as a number of days.
						// For example, 7 gives an expiry 7 days from now, and the item is added
						// with count 1.
						TimeSpan expTime = new TimeSpan(nItemCount, 0, 0, 0);
						var expDate = DateTime.Now + expTime;
						dDaily = expDate.ToOADate();

						// Stack아닌 Type은 Count를 1로 함
						nItemCount = 1;
					}	
				
					LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nUniqueUID, nItemUID, 0, dDaily, 0, (ushort)nItemCount);
				}
				// New가 아닌 Inventory는 Stack 처리
				else
				{
					// An existing inventory entry only has its stack raised by the received count.
					LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nUniqueUID, (short)nItemCount);
				}
			}			

			// The reveal UI is shown before the opened box is removed from the inventory with a
			// decrease of 1.
			if(ItemUIDList.Count > 0 && ItemCountList.Count > 0)
                m_SceneUI.ShowRandomBox(ItemUIDList, ItemCountList, nInvenRBUID);	

			bool bLocked = false;
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nInvenRBUID, 1, out bLocked);
		}
		/// Inventory Full
		else if(btResultCode == 2)
		{
			GameUI.ActiveLoadingUI(false, string.Empty);
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220531), false));
		}
		else
		{
			// Unknown result codes are shown by appending the numeric code to the popup text and
			// logging it.
			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(1090501) + btResultCode.ToString(), false ));
			Debug.LogError("Network:A_RANDOMBOX_ITEM Error Return:" + btResultCode);
			GameUI.ActiveLoadingUI(false, string.Empty);
		}
	}
	
	void ReceiveItemUse()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		// Reply layout: inventory UID int32, result byte, effect category byte, effect value byte.
		int nInvenUID =  NETMANAGER.Read.ReadInt32();
		byte btResult = NETMANAGER.Read.ReadByte();
		byte bEffectCategory = NETMANAGER.Read.ReadByte();
		byte bEffectValue = NETMANAGER.Read.ReadByte();
		
		if (btResult == 0)
		{
			// 아이템 차감.
			bool temp;
			// On success the used item is consumed first. Then the slot count grows by the effect
			// value; for example, 30 batter slots with value 5 becomes 35.
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInvenUID, 1, out temp);

			switch ((ItemInfo.E_EFFECT_CATEGORY)bEffectCategory)
			{
			case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND :
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount += bEffectValue;
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
				break;
			case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND :
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount += bEffectValue;
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
				break;
			}


		}
		// 인벤이 꽉참.
		else if (btResult == 1)
		{
			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(1015104), BCommonStringTBL.GetStringG(1015111), false ));
		}	
		else
		{
			GamePopupUI.OpenPopup_Ok
			(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220375), true ));
		}
	}

	void ActiveBatterInvenExtendPopup(GameObject go)
	{
		BGameCommonTBL gameCommonTBL 	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

		// The use offer appears only while the current batter slot count is below the maximum in
		// the common table. At or above the maximum, closing the purchase popup does nothing more.
		if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount < (int)gameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_HITTER_MAX))
		{
			BShopTBL shopTBL 	= LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;	
			
			ShopProductInfo temp = null;
			if (shopTBL.GetShopData(m_SceneUI.GetCurItem(), out temp) == false)
			{
				return;
			}
			
			GamePopupUI.OpenPopup_OkCancel
			(new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(temp.ProductName) + BCommonStringTBL.GetStringG(220406), true, UseBattterInvenExtend));
		}
	}

	void ActivePitcherInvenExtendPopup(GameObject go)
	{	
		
		BGameCommonTBL gameCommonTBL 	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount < (int)gameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_PITCHER_MAX))
		{
			BShopTBL shopTBL 	= LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;	
			
			ShopProductInfo temp = null;
			if (shopTBL.GetShopData(m_SceneUI.GetCurItem(), out temp) == false)
			{
				return;
			}
			
			GamePopupUI.OpenPopup_OkCancel
			(new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(temp.ProductName) + BCommonStringTBL.GetStringG(220406), true, UsePitcherInvenExtend ));
		}
	}	
	
	void UseBattterInvenExtend(GameObject go)
	{
		uint itemUid	= 0;

		// Looks up the inventory UID of an owned item of this effect category. It is sent even if
		// none is found, in which case the UID stays 0.
		LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, out itemUid);
	
		REQ_TEAMITEM_USEITEM((int)itemUid);
	}

	void UsePitcherInvenExtend(GameObject go)
	{
		uint itemUid	= 0;

		LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, out itemUid);

		REQ_TEAMITEM_USEITEM((int)itemUid);
	}	


	//-------------------------------------------------------------------------------------------------------------------
	void OnGUI()
	{
		// Forwards every IMGUI event to the shared Utility handler.
		Utility.OnGUI();
	}	
}

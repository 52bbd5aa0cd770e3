/*
 * Requests, shows and buys one-time sale offers over the server connection. CheckOneTimePopUp
 * sends a list request for a popup type, and OnReceiveServerMessage routes the replies.
 * OnReceiveItemIndex opens OneTimePopUP for the offer ID the server returns. REQ_BUY and
 * OneReceiveBuy complete a purchase and update cash, mileage and inventory. Each request turns the
 * loading UI on and each reply turns it off.
 */
using UnityEngine;

internal class OneTimePopUpManager : Singlton<OneTimePopUpManager>
{
	private s_NetManager NETMANAGER;
	private OneTimePopUpTBL m_TBL;
	private ONETIMETYPE m_eType;
	/// <summary>
	/// One flag per popup type value, set when the list reply arrives; type values must stay below
	/// 8. Until that reply, repeated checks send repeated requests.
	/// </summary>
	private bool[] m_bOnce = new bool[8];
	public OneTimePopUpManager ()
	{
	}
	public void CheckOneTimePopUp (ONETIMETYPE eType)
	{
		if (this.m_bOnce[(int)eType])
		{
			return;
		}
		// The network manager is looked up by object name on every check, so an object named
		// NetManager must exist.
		GameObject netManagerObject = GameObject.Find("NetManager");
		this.NETMANAGER = netManagerObject.GetComponent<s_NetManager>();
		this.m_eType = eType;
		if (this.m_TBL == null)
		{
			this.m_TBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ONETIME_TBL) as OneTimePopUpTBL);
		}
		this.REQ_ITEMINDEX();
	}
	public void OnReceiveServerMessage (PROTOCAL_TYPE pType)
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		switch (pType)
		{
		case PROTOCAL_TYPE.A_ONETIME_SALES_LIST:
			this.OnReceiveItemIndex();
			break;
		case PROTOCAL_TYPE.A_ONETIME_SALES_BUY:
			this.OneReceiveBuy();
			break;
		}
	}
	private void REQ_ITEMINDEX ()
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_ONETIME_SALES_LIST);
		this.NETMANAGER.Write.Serialize((byte)this.m_eType);
		this.NETMANAGER.Write.SerializeEnd();
	}
	public void REQ_BUY (int nID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_ONETIME_SALES_BUY);
		this.NETMANAGER.Write.Serialize(nID);
		this.NETMANAGER.Write.SerializeEnd();
	}
	public bool OnBackBtn ()
	{
		GameObject gameObject = GameObject.Find("OneTimePopUP(Clone)");
		if (gameObject != null)
		{
			OneTimePopUP component = gameObject.GetComponent<OneTimePopUP>();
			component.OnExit();
			return true;
		}
		return false;
	}
	private void OnReceiveItemIndex ()
	{
		// The reply is credited to m_eType, the type of the latest request. The flag is set even
		// on a nonzero result, so a failed check is not sent again.
		byte result = this.NETMANAGER.Read.ReadByte();
		int ID = this.NETMANAGER.Read.ReadInt32();
		this.m_bOnce[(int)this.m_eType] = true;
		if (result != 0)
		{
			return;
		}
		OneTimeInfo popUp = this.m_TBL.GetPopUp(ID);
		if (popUp != null)
		{
			OneTimePopUP oneTimePopUP = null;
			// GameObject.Find returns only active objects, so a popup hidden earlier is not reused
			// and a new clone is created under Anchor.
			GameObject gameObject = GameObject.Find("OneTimePopUP(Clone)");
			if (gameObject == null)
			{
				oneTimePopUP = ICreate.Create<OneTimePopUP>("Anchor", "UI/CYVERA/GlobalUI/OneTimePopUP");
			}
			else
			{
				oneTimePopUP = gameObject.GetComponent<OneTimePopUP>();
			}
			oneTimePopUP.OnEnter(popUp);
		}
	}
	public void OneReceiveBuy ()
	{
		// On a nonzero result nothing more is read. Only codes 3 and 4 show a message; other
		// failures are silent.
		byte result = this.NETMANAGER.Read.ReadByte();
		if (result != 0)
		{
			if (result != 1)
			{
				if (result != 2)
				{
					if (result != 3)
					{
						if (result == 4)
						{
							GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220531u), false, null, null));
						}
					}
					else
					{
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220805u), false, null, null));
					}
				}
			}
			return;
		}
		// The success payload is read in this order: cash, mileage, an item count byte, then for
		// each item a type, a value, an expiry double and a ushort remain value. The reads must
		// keep this order.
		GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash = this.NETMANAGER.Read.ReadInt32();
		GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nMileage = this.NETMANAGER.Read.ReadInt32();
		byte itemCount = this.NETMANAGER.Read.ReadByte();
		for (int i = 0; i < itemCount; i++)
		{
			int iType = this.NETMANAGER.Read.ReadInt32();
			int iValue = this.NETMANAGER.Read.ReadInt32();
			double dExpire = this.NETMANAGER.Read.ReadDouble();
			ushort usRemain = this.NETMANAGER.Read.ReadUInt16();
			if (!GlobalData.GetLevelManager().m_MyItemManager.AddInventoryItem(iType, iValue, 0, dExpire, 0, usRemain))
			{
				GlobalData.GetLevelManager().ReportLogFile(string.Format("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Inven UID : " + iType.ToString(), new object[0]));
			}
		}
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220338u), BCommonStringTBL.GetStringG(1006014u), false, null, null));
		GlobalUIManager.Instance.RefreshPointAndCash();
	}
}

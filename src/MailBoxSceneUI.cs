/*
 * Holds the mailbox scene's UI objects and forwards the player's actions to MailBoxSceneManager.
 * Initialize finds the scene objects by name, wires up the buttons and the drag-end callback, and
 * sets the fixed labels. It has to run before the manager calls UpdateMailList or UpdateInfo. Each
 * redraw rebuilds every list row from the manager's list, and each row's claim and delete
 * callbacks lead back into the manager's request methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailBoxSceneUI
{
	/// <summary>
	/// Stored as a MonoBehaviour and cast back to MailBoxSceneManager in each callback.
	/// </summary>
	MonoBehaviour		m_SceneManager;
	GameObject			m_MailList;
	GameObject			m_EmptyText;
	GameObject			m_InvenNewTag;

	/// <summary>
	/// The mail that is waiting for delete confirmation. Both popup outcomes clear it.
	/// </summary>
	public MailDesc		m_Deletemail;

	UILabel				m_MailCount;
	UIImageButton		m_RecvAllBtn;

	public bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		m_SceneManager = manager;	

		m_MailList = GameObject.Find("MailListGrid");
		m_EmptyText = GameObject.Find("MailBox_Empty");
		m_EmptyText.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1003004);

		UIDraggablePanel uidrag = GameObject.Find("MailList").GetComponent<UIDraggablePanel>();
		if(uidrag != null)
		{
			// With OnlyBottomEndCheck set, the paging callback fires only when the list reaches
			// its bottom end.
			uidrag.OnItemListEnd = new UIDraggablePanel.ItemListEndDelegate(OnDragToLimit);
			uidrag.OnlyBottomEndCheck = true;
		}
		m_MailCount = GameObject.Find("CurNum").GetComponent<UILabel>();
		m_RecvAllBtn = GameObject.Find("AllReceive_Button").GetComponent<UIImageButton>();
		m_InvenNewTag = GameObject.Find("Inven_New");

		GameObject.Find("Inven_Button").GetComponent<UIImageButton>().onClick = OnInven;
		GameObject homebtn = GameObject.Find("HomeBtn");
		homebtn.GetComponent<UIImageButton>().onClick = OnHome;
		homebtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		// The home button's look depends on whether the previous scene was the main menu.
		Utility.ChangeHomeBtn(homebtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
		m_RecvAllBtn.onClick = OnAllReceive;

		GameObject.Find("MailBox_Tilte").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1003001);
		GameObject.Find("Inven_Button").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1003013);
		GameObject.Find("AllReceive_Button").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1003014);

		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.MONEY);

		SetInvenNewTag(GlobalData.GetLevelManager().m_MyItemManager.NEW_ITEM_TAG);

		return true;
	}

	public void OnDragToLimit()
	{
		MailBoxSceneManager sm = m_SceneManager as MailBoxSceneManager;
		sm.OnDragToLimit();
	}

	public void UpdateMailList(List<MailDesc> MailList)
	{
		for(int i=0;i<m_MailList.transform.childCount; i++)
		{
			// Unity's Destroy is deferred until the end of the frame, so DetachChildren is also
			// needed to empty the grid before the new rows are added.
			GameObject.Destroy(m_MailList.transform.GetChild(i).gameObject);
		}
		m_MailList.GetComponent<UIGrid>().transform.DetachChildren();

		foreach (MailDesc maildesc in MailList)
		{
			AddElement(maildesc);
		}


		if( MailList.Count == 0)
		{
			m_EmptyText.SetActive(true);
		}
		else
		{
			m_EmptyText.SetActive(false);
			// Repositioning is requested only when rows exist. An empty list shows the placeholder
			// text instead.
			m_MailList.GetComponent<UIGrid>().repositionNow = true;
		}

		// 모두받기 활성화 조건 체
		SetEnableRecvAllBtn((MailList.Count <= 1)?false:true);
		
	}

	public void UpdateInfo(int mailcount, int cash, int gold)
	{
		m_MailCount.text = mailcount.ToString();

		// The top bar refreshes itself from global data, not from the cash and gold arguments.
		GlobalUIManager.Instance.RefreshPointAndCash();

		SetInvenNewTag(GlobalData.GetLevelManager().m_MyItemManager.NEW_ITEM_TAG);
	}

	public void SetEnableRecvAllBtn(bool bEnable)
	{
		// The label is greyed out along with disabling the button. It is enabled only for two or
		// more mails, which matches the manager's batch rule.
		if(bEnable)
			m_RecvAllBtn.transform.Find("Label").GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f);
		else
			m_RecvAllBtn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.69f, 0.69f, 0.69f);
		m_RecvAllBtn.isEnabled = bEnable;
	}

	void OnRecvMail(MailDesc maildesc)
	{
		MailBoxSceneManager sm = m_SceneManager as MailBoxSceneManager;
		sm._REQ_MAIL_RECV((int)maildesc.MailID, (int)maildesc.ItemCode, maildesc.nItemCount);
	}
	void OnDeleteMail(MailDesc maildesc)
	{
		m_Deletemail = maildesc;

		// The mail is held in m_Deletemail until the player answers the confirmation popup.
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel( 
			BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1003012) , false, OnDeleteMailOk, OnDeleteMailCancel, null, null, null, false, false) );
	}
	//	메일 삭제 요청 OK 
	void OnDeleteMailOk(GameObject go)
	{
		MailBoxSceneManager sm = m_SceneManager as MailBoxSceneManager;
		sm._REQ_MAIL_DELETE((int)m_Deletemail.MailID);
		m_Deletemail = null;
	}
	//	메일 삭제 요청 CANCEL 
	void OnDeleteMailCancel(GameObject go)
	{
		m_Deletemail = null;
	}
	public void AddElement(MailDesc maildesc)
	{
		m_MailList.SetActive(true);
		
		// Each row is a new instance of the prefab loaded from Resources and parented under the
		// grid. Its local scale is reset to one after parenting.
		GameObject mailitem = GameObject.Instantiate(Resources.Load("UI/MLB/Mail/Mail_ListItem")) as GameObject;
		mailitem.transform.parent = m_MailList.transform;
		mailitem.transform.localScale = Vector3.one;
		// The row receives both callbacks, so its buttons lead back into this class.
		mailitem.GetComponent<MailListItem>().SetData(OnRecvMail, OnDeleteMail, maildesc);
		mailitem.GetComponent<MailListItem>().enabled = true;

	}

	// 인벤토리 
	void OnInven(GameObject go)
	{
		// Sends the game to the team management scene, set to open on the inventory page.
		GameUI.ActiveLoadingUI(true, string.Empty);

		GlobalData.GetLevelManager().SetTeamManagementJump(TEAMMGR_SCENE.TEAMMGR_INVENTORY);
		GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
	}

	// 홈 
	void OnHome(GameObject go)
	{
		MailBoxSceneManager sm = m_SceneManager as MailBoxSceneManager;
		sm.OnBackButton();
	}

	void OnAllReceive(GameObject go)
	{
		MailBoxSceneManager sm = m_SceneManager as MailBoxSceneManager;
		sm._REQ_MAIL_RECV_ALL();
	}

	public void SetInvenNewTag(bool bActive)
	{
		m_InvenNewTag.SetActive(bActive);
	}

}

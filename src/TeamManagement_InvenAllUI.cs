/*
 * Shows the whole pitcher or batter card inventory in a grid and tracks one selected card.
 * RefreshInven asks the scene's card display manager to rebuild the grid for whichever tab the
 * scene UI reports, rewrites the count label and registers OnInvenClick again. Clicks move
 * m_SelectItem through select, detail popup and clear, and the release button acts on that
 * selection. CancelSelectCard resets the selection before the refreshes triggered by tab changes
 * and card deletion, and on exit.
 */
using UnityEngine;

internal class TeamManagement_InvenAllUI : MonoBehaviour 
{
	private GameObject 		m_InvenList			= null;
	/// <summary>
	/// Holds the selected card row, or null; the click handler and CancelSelectCard keep its
	/// NORMAL, SELECT or Lock state in step with this reference.
	/// </summary>
	private CardListItem	m_SelectItem		= null;
	private UILabel			m_InventoryCount	= null;

	public void Awake()
	{
		m_InvenList			= GameObject.Find( "InvenAll_Grid" );
		m_InventoryCount	= GameObject.Find( "InventoryTitle" ).GetComponent<UILabel>() as UILabel;

		GameObject playerOut_Btn = GameObject.Find("PlayerOut_Btn");
		playerOut_Btn.GetComponent<UIImageButton>().onClick = OnPlayerOut;

		GameObject InventoryTitle = GameObject.Find("InventoryTitle");
		InventoryTitle.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015108);	// 인벤토리

		playerOut_Btn.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015118);	// 방출

		// Starts hidden; OnEnter shows it and builds the list.
		gameObject.SetActive( false );
	}

	public void OnExit()
	{
		CancelSelectCard();
		gameObject.SetActive( false );
	}

	public void OnEnter()
	{
		gameObject.SetActive( true );

		RefreshInven();

		TeamManagementSceneManager pTMSM = GlobalData.GetGameManager() as TeamManagementSceneManager;
		pTMSM.m_SceneUI.OnEnterSubScene( TEAMMGR_SUBSCENE.INVENTORY_ALL );
	}

	/// <summary>
	/// The pitcher and batter handlers do the same work; which list appears depends on IsPitcherBtn
	/// in the scene UI, not on which handler ran.
	/// </summary>
	public void OnPitcherBtn()
	{
		CancelSelectCard();
		RefreshInven();
	}

	public void OnBatterBtn()
	{
		CancelSelectCard();
		RefreshInven();
	}

	public void RefreshInven()
	{
		TeamManagementSceneManager pTMSM = GlobalData.GetGameManager() as TeamManagementSceneManager;
		if( pTMSM.m_SceneUI.IsPitcherBtn() )
		{
			pTMSM.m_SceneUI.m_CardDisplayMgr.RefreshInven( m_InvenList, TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.NONE, true, INVEN_SORT.DEFAULT );
			UpdateInvenCount(false);
		}
		else
		{
			pTMSM.m_SceneUI.m_CardDisplayMgr.RefreshInven( m_InvenList, TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.NONE, true, INVEN_SORT.DEFAULT );
			UpdateInvenCount(true);
		}

		// Registered after the rebuild so the freshly built rows report their clicks here.
		pTMSM.m_SceneUI.m_CardDisplayMgr.InvenClickDelegate( OnInvenClick );
		// Makes the grid lay out its children again on its next update.
		m_InvenList.GetComponent<UIGrid>().repositionNow = true;
	}

	public void OnPlayerOut(GameObject go)
	{
		// Release acts only on a card still in SELECT; a null selection or any other state does
		// nothing.
		if ( null != this.m_SelectItem && true == this.m_SelectItem.IsState( EntryPlayerItem_State.SELECT ) )
		{
			TeamManagementSceneManager pTMSM = GlobalData.GetGameManager() as TeamManagementSceneManager;
			pTMSM.m_SceneUI.ShowCardDeletePopUp( this.m_SelectItem.m_card.m_PlayerCard );
		}
	}

	public void UpdateInvenCount(bool bBatter)
	{
		int invenCount			= 0;
		int invenMaxCount		= 0;
		if( bBatter )
		{
			invenCount		= GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
			invenMaxCount	= GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;			
		}
		else
		{
			invenCount		= GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
			invenMaxCount	= GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;			
		}

		// For example, a last slot index of 12 and a pitcher inventory count of 30 give the table
		// string followed by " ( 12  / 30 )".
		m_InventoryCount.text = BCommonStringTBL.GetStringG(1015108) + " " + "( " + invenCount.ToString() + "  / " + invenMaxCount.ToString() + " )";
	}

	public void InvenExtendResult()
	{
		RefreshInven();
	}

	public void DeleteCardResult()
	{		
		CancelSelectCard();
		RefreshInven();
	}

	public void CancelSelectCard()
	{
		if ( null != this.m_SelectItem )
		{
			this.m_SelectItem.SetState( EntryPlayerItem_State.NORMAL );
		}
		// Cleared even when nothing was selected, so repeated calls just leave it null.
		this.m_SelectItem = null;
	}

	public void ShowDetailPopUp()
	{		
		TeamManagementSceneManager pTMSM = GlobalData.GetGameManager() as TeamManagementSceneManager;
		// Requires a selection: the detail popup receives the selected card, and the selection is
		// then set to NORMAL and cleared.
		pTMSM.m_SceneUI.ShowDetailPopUp( m_SelectItem.m_card );
		CancelSelectCard();
	}

	/// <summary>
	/// A first click on a row selects it. A second click on the same selected row locks it and
	/// opens the detail popup, which clears the selection again. Clicking a different row while one
	/// is in SELECT moves the selection there. A click on the same row while it is in Lock returns
	/// it to NORMAL and clears the selection.
	/// </summary>
	public void OnInvenClick( ClickEventData data, UIDragPanelContents_Event obj )
	{	
		if ( null == m_SelectItem )
		{
			m_SelectItem = obj as CardListItem;
			m_SelectItem.SetState( EntryPlayerItem_State.SELECT );	
		}
		else if ( m_SelectItem == obj )
		{
			if ( true == m_SelectItem.IsState( EntryPlayerItem_State.SELECT ) )
			{
				m_SelectItem.SetState( EntryPlayerItem_State.Lock );
				ShowDetailPopUp();
			}
			else if ( true == m_SelectItem.IsState( EntryPlayerItem_State.Lock ) )
			{
				m_SelectItem.SetState( EntryPlayerItem_State.NORMAL );	
				m_SelectItem = null;
			}		
		}
		else
		{
			if ( true == m_SelectItem.IsState( EntryPlayerItem_State.SELECT ) )
			{
				m_SelectItem.SetState( EntryPlayerItem_State.NORMAL );
				m_SelectItem = obj as CardListItem;
				m_SelectItem.SetState( EntryPlayerItem_State.SELECT );				
			}
		}
	}
}

/*
 * Lists the team decks from the team deck table that the player's team may use, shows a chosen
 * deck's description and up to twelve bonus rows, and applies or removes the single active deck.
 * Awake finds the widgets, creates one row per eligible deck and shows the applied deck's name.
 * Two toggles switch between all decks and only those the card manager reports as available.
 * Selecting a row fills the info panel and sets the OK button. OK applies the deck and Cancel
 * removes it; both recalculate the team rate, refresh every row's applied marker and notify the
 * scene manager. A zero from GetCurAppliedTeamDeck is treated as no deck applied.
 */
using UnityEngine;
using System.Collections.Generic;

internal class TeamManagement_TeamDeckUI : MonoBehaviour 
{
	private GameObject			m_TeamDeckList			= null;
	/// <summary>
	/// Holds every instantiated row, including rows hidden by the available-only filter, because
	/// filtering detaches rows rather than destroying them.
	/// </summary>
	private List<GameObject>	m_TeamDeckListItem		= new List<GameObject>();
	private GameObject			m_TeamDeckInfoAbleBg1	= null;

	private UIToggle			m_AplpyShowBtn			= null;
	private UIToggle			m_AllShowBtn			= null;
	private UIImageButton		m_TeamDeckOkBtn			= null;
	private UIImageButton		m_TeamDeckCancelBtn		= null;
	private UILabel				m_TeamDeckInfo			= null;
	/// <summary>
	/// Twelve label pairs matched by position to Effect[0] through Effect[11]; rows fill from the
	/// top, so only the first N pairs are used.
	/// </summary>
	private UILabel[]			m_TeamDeckInfo2			= null;
	private UILabel[]			m_TeamDeckValue			= null;
	private UILabel				m_TeamDeck_Current		= null;
	/// <summary>
	/// Holds the row whose details are shown, or null; ClearTeamDeckInfo resets it.
	/// </summary>
	private TeamDeckListItem	m_CurItem				= null;

	public void Awake()
	{
		m_TeamDeckList			= GameObject.Find( "TeamDeckList_Grid" );
		m_TeamDeckInfo			= GameObject.Find( "TeamDeck_Info" ).GetComponent<UILabel>() as UILabel;
		m_TeamDeck_Current		= GameObject.Find( "TeamDeck_Current" ).GetComponent<UILabel>() as UILabel;
		m_TeamDeckOkBtn			= GameObject.Find( "TeamDeckOkBtn" ).GetComponent<UIImageButton>();
		m_TeamDeckCancelBtn		= GameObject.Find( "TeamDeckCancelBtn" ).GetComponent<UIImageButton>();
		m_AplpyShowBtn			= GameObject.Find( "TeamDeckApplyDecklBtn" ).GetComponent<UIToggle>();
		m_AllShowBtn			= GameObject.Find( "TeamDeckAllDecklBtn" ).GetComponent<UIToggle>();

		m_TeamDeckInfoAbleBg1	= GameObject.Find( "TeamDeck_Info_Able_Bg1" );
		
		m_TeamDeckInfo2 = new UILabel[12];
		m_TeamDeckValue = new UILabel[12];
		
		// Expects objects named TeamDeck_Info1 to TeamDeck_Info12 and TeamDeck_value1 to
		// TeamDeck_value12; index i pairs with suffix i+1.
		for ( int i=0 ; i<12 ; i++ )
		{
			m_TeamDeckInfo2[i] = GameObject.Find( "TeamDeck_Info" + (i+1).ToString() ).GetComponent<UILabel>();
			m_TeamDeckValue[i] = GameObject.Find( "TeamDeck_value" + (i+1).ToString() ).GetComponent<UILabel>();
		}
		
		InitTeamDeckList();
		
		m_TeamDeckOkBtn.onClick		= OnTeamDeckBtn_Ok;
		m_TeamDeckCancelBtn.onClick = OnTeamDeckBtn_Cancel;

		m_AplpyShowBtn.GetComponent<UIButton>().ClickDelegate = OnApplyShowBtn;
		m_AllShowBtn.GetComponent<UIButton>().ClickDelegate = OnAllShowBtn;

		m_TeamDeck_Current.text = BCommonStringTBL.GetStringG(1018620); // 해당사항 없음

		// Hidden after the rows are built; OnEnter shows it again.
		gameObject.SetActive( false );

		// If a deck is applied but has no table entry, the default label set above stays.
		if( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0 )
		{
			BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
			BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck () );
			if( null != pTeamDeckData )
			{
				m_TeamDeck_Current.text = pTeamDeckData.GetName();
			}
		}
		else
		{
			m_TeamDeck_Current.text = BCommonStringTBL.GetStringG(1018620); // 해당사항 없음
		}


	}
	
	public void OnExit()
	{
		gameObject.SetActive( false );
	}

	public void OnEnter()
	{
		gameObject.SetActive( true );

		// Each opening resets to the all-decks view with nothing selected.
		m_AllShowBtn.value = true;

		SetTeamDeckList(false);

		CheckTeamDeckCancelBtn();
		TeamManagementSceneManager pTMSM	= GlobalData.GetGameManager() as TeamManagementSceneManager;
		pTMSM.m_SceneUI.OnEnterSubScene( TEAMMGR_SUBSCENE.TEAM_DECK );
	}

	void InitTeamDeckList()
	{
		BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
		// Deck IDs are taken as 1 through the table's total count, so an ID outside that range is
		// never listed.
		for ( int i=0 ; i<pTeamDeckTBL.GetTeamDeckDataTotalCount() ; ++i )
		{
			BTeamDeckData pData = pTeamDeckTBL.GetTeamDeckData( i+1 );
			// Decks with TeamNumber 0 are kept for every team; any other deck is kept only when
			// its TeamNumber equals the player's team UID.
			if( pData.TeamNumber != 0 && pData.TeamNumber != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
			{
				continue;
			}

			// Each row is a new instance of the prefab loaded from Resources; SetTeamDeckList
			// parents it to the grid, not this method.
			GameObject TeamDeckListItemRef = Object.Instantiate( Resources.Load( "UI/MLB/TeamManagement/TeamDeckList_Item" ) ) as GameObject;
			m_TeamDeckListItem.Add( TeamDeckListItemRef );
			TeamDeckListItemRef.GetComponent<TeamDeckListItem>().Init( pData.GetName(), OnTeamDeckSelect, new ClickEventDataT<BTeamDeckData>( pData ), pData.Index );
		}	

		SetTeamDeckList(false);
		ClearTeamDeckInfo();
	}

	void SetTeamDeckList(bool bAble)
	{
		List<int> List;
		// List receives the indexes of the decks available now and is checked for every row below.
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager, out List );
		for ( int i=0 ; i<m_TeamDeckListItem.Count ; ++i )
		{
			int index = m_TeamDeckListItem[i].GetComponent<TeamDeckListItem>().m_Index ;
			// In available-only mode, unavailable rows are detached from the grid and hidden, so
			// the grid layout skips them.
			if ( true == bAble && List.Contains( index ) == false )
			{
				m_TeamDeckListItem[i].transform.parent = null;
				m_TeamDeckListItem[i].SetActive( false );
				continue;
			}
			
			m_TeamDeckListItem[i].SetActive( true );
			// Setting the parent keeps the world transform, so the local scale is reset to one
			// afterwards.
			m_TeamDeckListItem[i].transform.parent = m_TeamDeckList.transform;
			m_TeamDeckListItem[i].transform.localScale = Vector3.one;
			// In all-decks mode, unavailable rows stay visible but are marked unavailable.
			m_TeamDeckListItem[i].GetComponent<TeamDeckListItem>().SetAble( List.Contains( index ) );					
		}		
		
		m_TeamDeckList.GetComponent<UIGrid>().repositionNow = true;
		
		// Any filter change drops the selection and disables OK, so a hidden row cannot stay
		// selected.
		ResetTeamDeckData();
		ClearTeamDeckInfo();
		
	}
	
	void ResetTeamDeckData()
	{
		m_TeamDeckOkBtn.isEnabled = false;
	}
	
	void ClearTeamDeckInfo()
	{
		for ( int i=0 ; i<12 ; ++i )
		{
			m_TeamDeckInfo2[i].text = string.Empty;
			m_TeamDeckValue[i].text = string.Empty;
		}
		
		m_TeamDeckInfo.text = string.Empty;
		m_TeamDeckInfoAbleBg1.SetActive( false );
		
		// Before the reference is dropped, the previous row gets its own stored availability again
		// through SetAble.
		if ( null != m_CurItem )
		{
			m_CurItem.SetAble( m_CurItem.m_bAble );
		}
		m_CurItem = null;
	}
	
	void OnTeamDeckSelect( ClickEventData data, UIDragPanelContents_Event obj )
	{	
		// Clicking the current row again leaves the panel as it is.
		if ( obj == m_CurItem )
		{
			return;	
		}
		
		ClearTeamDeckInfo();
		m_CurItem = obj as TeamDeckListItem;
		
		BCommonStringTBL pCommonStringTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		BTeamDeckData pData 				= ((ClickEventDataT<BTeamDeckData>)data).m_Data;
		string strDesc						= Utility.GetLinePeedText(pData.GetDesc());
		m_TeamDeckInfo.text 				= strDesc;
		
		// Count is the next free row, and only positive effects take a row, so the rows are
		// packed. For example, Effect[1]=5 and Effect[6]=3 with all others 0 put string 220009 and
		// "+5" in row 0, string 220004 and "+3" in row 1, and leave rows 2 to 11 blank. With
		// twelve checks, Count never exceeds 12.
		int Count							= 0;
		if ( 0 < pData.Effect[0] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220008); 	m_TeamDeckValue[Count++].text = "+" + pData.Effect[0].ToString(); }	// 컨택트 능력치 보정
		if ( 0 < pData.Effect[1] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220009); 	m_TeamDeckValue[Count++].text = "+" + pData.Effect[1].ToString(); }	// 파워 능력치 보정
		if ( 0 < pData.Effect[2] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220010);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[2].ToString(); }	// 배러티 능력치 보정
		if ( 0 < pData.Effect[3] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220011);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[3].ToString(); }	// 수비 능력치 보정
		if ( 0 < pData.Effect[4] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220012);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[4].ToString(); }	// 스피드 능력치 보정
		
		if ( 0 < pData.Effect[5] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220003);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[5].ToString(); }	// 왼손 타자 능력치 보정
		if ( 0 < pData.Effect[6] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220004);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[6].ToString(); }	// 우손 타자 능력치 보정
		if ( 0 < pData.Effect[7] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220005);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[7].ToString(); }	// 왼손 투수 능력치 보정
		if ( 0 < pData.Effect[8] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220006);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[8].ToString(); }	// 우손 투수 능력치 보정
		if ( 0 < pData.Effect[9] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220007);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[9].ToString(); }	// 포텐셜 등급
		if ( 0 < pData.Effect[10] ) { m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220048);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[10].ToString(); }
		if ( 0 < pData.Effect[11] )	{ m_TeamDeckInfo2[Count].text = pCommonStringTBL.GetString(220049);	m_TeamDeckValue[Count++].text = "+" + pData.Effect[11].ToString(); }
		
		// OK ends up enabled only when no deck is applied and this deck is available.
		CheckTeamDeckApplyBtn( pData.Index );
		
		m_TeamDeckInfoAbleBg1.SetActive( true );		
	}
	
	void CheckTeamDeckApplyBtn( int Idx )
	{
		// While any deck is applied OK stays disabled, so the applied deck must be removed with
		// Cancel before another can be applied.
		if( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0 )
		{
			m_TeamDeckOkBtn.isEnabled = false;
			return;
		}
		
		if( true == GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck( Idx ) )
		{
			m_TeamDeckOkBtn.isEnabled = true;
		}
		else
		{
			m_TeamDeckOkBtn.isEnabled = false;
		}
	}

	void CheckTeamDeckCancelBtn()
	{
		// Cancel is enabled exactly when a deck is applied.
		if( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0 )
		{
			m_TeamDeckCancelBtn.isEnabled = true;
		}
		else
		{
			m_TeamDeckCancelBtn.isEnabled = false;
		}
	}
	
	void OnTeamDeckRemove()
	{
		
		if( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0 )
		{
			BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
			BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck () );
			
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager );
			
			// The team rate is recalculated after the removal.
			GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
			
			m_TeamDeck_Current.text = string.Empty;
			
			CheckTeamDeckCancelBtn();
			
			
			// With a row still selected, OK is rechecked; since no deck is applied now, it depends
			// only on that deck's availability.
			if ( null != m_CurItem )
			{
				CheckTeamDeckApplyBtn( m_CurItem.GetData().Index );
			}
			
			// Every row, including hidden ones, refreshes its applied marker.
			for ( int i=0 ; i<m_TeamDeckListItem.Count ; ++i )
			{
				m_TeamDeckListItem[i].GetComponent<TeamDeckListItem>().UpdateAppliedTeamDeck();	
			}
			
			TeamManagementSceneManager pTMSM = GlobalData.GetGameManager() as TeamManagementSceneManager;
			pTMSM.NOTIFY_TEAMDECK_UPDATE();			
		}
	}
	
	
	void OnApplyShowBtn( )
	{
		SetTeamDeckList( true );
	}

	void OnAllShowBtn( )
	{
		SetTeamDeckList( false );
	}

	void OnTeamDeckBtn_Cancel(GameObject go)
	{
		// Removal runs only when the applied deck ID is found in the table; the current-name label
		// is cleared whenever a deck is applied, whether it was found or not.
		if( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0 )
		{
			BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_DECK_TBL ) as BTeamDeckTBL;
			BTeamDeckData pTeamDeckData = pTeamDeckTBL.GetTeamDeckData( GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck () );
			
			if( null != pTeamDeckData )
				OnTeamDeckRemove();
			
			m_TeamDeck_Current.text = string.Empty;
		}
	}
	
	// 어디에다 적용 시킬것인가!
	void OnTeamDeckBtn_Ok ( GameObject go )
	{
		// Availability is checked again here rather than taken from the button's enabled state.
		if ( null != m_CurItem )
		{
			BTeamDeckData pData = m_CurItem.GetData ();			
			if ( true == GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck ( pData.Index ) )
			{
				OnTeamDeckApplyOk();
			}
		}		
	}
	
	void OnTeamDeckApplyOk ()
	{
		// Relies on OnTeamDeckBtn_Ok having checked m_CurItem for null.
		BTeamDeckData pTeamDeckData = m_CurItem.GetData ();
		GlobalData.GetLevelManager ().m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck ( GlobalData.GetLevelManager ().m_MyTeamPlayerCardManager, pTeamDeckData.Index );
		
		// The rate is recalculated after ApplyTeamDeck so it reflects the new deck.
		GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
		
		// 미션 데이터 기록
		GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_TEAMDECK_APPLY, 1, true);
		
		m_TeamDeck_Current.text = pTeamDeckData.GetName();
		
		// OK is disabled straight after applying; CheckTeamDeckApplyBtn would also keep it
		// disabled while a deck is applied.
		ResetTeamDeckData();
		
		CheckTeamDeckCancelBtn();
		
		TeamManagementSceneManager pTMSM = GlobalData.GetGameManager() as TeamManagementSceneManager;
		pTMSM.NOTIFY_TEAMDECK_UPDATE();
		
		for ( int i=0 ; i<m_TeamDeckListItem.Count ; ++i )
		{
			m_TeamDeckListItem[i].GetComponent<TeamDeckListItem>().UpdateAppliedTeamDeck();	
		}
	}
}

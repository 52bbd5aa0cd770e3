/*
 * Runs the card upgrade panel in two states, MAIN and UPGRADE. In MAIN, OnInvenClick handles
 * inventory clicks: the first click selects a card and shows it in the large view, and a second
 * click on it locks it and enters UPGRADE. EnterSubScene opens the sub-scene and lists material
 * cards of the chosen card's kind. ExitSubScene, or a successful UpgradeResult, returns to MAIN
 * and clears the selection. CheckRefreshInven picks the list from the parent's pitcher and lineup
 * buttons plus the current state.
 */
using System;
using UnityEngine;

/*===========================================================================
	UpgradeUI		Pitcher, Batter 센터 업그레이드 UI 
===========================================================================*/

public class TeamManagement_UpgradeUI
{
	GameObject m_Top;

			
	public PlayerCardDisplay m_UpgradeCardL;
	/// <summary>
	/// Null means no card is chosen; CanCelEnchantCard clears it and hides m_UpgradeCardL together.
	/// </summary>
	public PlayerCard m_UpgradeCard;

	TeamManagement_UpgradeSubSceneUI m_UpgradeSubScene = new TeamManagement_UpgradeSubSceneUI();

	GameObject m_UpgradeEnableGroup;
	UILabel m_UpgradeExplain;
	UILabel m_UpgradeExplain2;

	public TeamManagementCardDlsplayMgr m_CardDisplayMgr;

	TEAMMGR_UPGRADEUI m_eState;

	TeamManagementSceneUI m_Parent;

	TweenPosition m_UpgradeSelectGroup;

	public TeamManagement_UpgradeUI()
	{
	}

	public void	Initialize( TeamManagementCardDlsplayMgr CardDisplayMgr, TeamManagementSceneUI parent )
	{
		m_Parent = parent;

		m_CardDisplayMgr = CardDisplayMgr;

		m_Top = GameObject.Find("UpgradePanel");

		m_UpgradeExplain = GameObject.Find("UpgradeExplain").GetComponent<UILabel>();
		m_UpgradeExplain2 = GameObject.Find("UpgradeExplain2").GetComponent<UILabel>();
		
		m_UpgradeEnableGroup = GameObject.Find("UpgradeEnable_Group");

		// The large card view is created once, parented under UpgradeSelectCard2 at unit scale,
		// and kept hidden until a card is chosen.
		m_UpgradeCardL = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
		m_UpgradeCardL.m_RootObj.transform.position = GameObject.Find("UpgradeSelectCard2").transform.position;
		m_UpgradeCardL.m_RootObj.transform.parent = GameObject.Find("UpgradeSelectCard2").transform;
		m_UpgradeCardL.m_RootObj.transform.localScale = Vector3.one;
        m_UpgradeSelectGroup = GameObject.Find("UpgradeSelectCard2").GetComponent<TweenPosition>();

		m_UpgradeCardL.SetActive( false );


		m_UpgradeSubScene.Init( this );

		
		m_Top.SetActive( false );

	}

	public void	OnExit() 
	{ 
		m_UpgradeSubScene.OnExit();
		
		CanCelEnchantCard();
		
		m_Top.SetActive( false ); 

		GlobalUIManager.Instance.ShowTopbar(false, GLOBALUI_TYPE.DEFAULT);
	}
    
	public void OnEnter() 
    {
        m_UpgradeSelectGroup.Reset();

		m_UpgradeExplain.text = BCommonStringTBL.GetStringG( 1017038 );
		m_UpgradeExplain2.text = BCommonStringTBL.GetStringG(1017039);
        m_UpgradeExplain2.color = Color.white;

		m_eState = TEAMMGR_UPGRADEUI.MAIN;

		m_Top.SetActive( true );
        
		m_CardDisplayMgr.InvenClickDelegate( new PanelContents_ClickDelegate(OnInvenClick ) );

		// In MAIN state this refresh also clears any earlier selection.
		CheckRefreshInven();

		GlobalData.GetTutorialManager().ActiveTutorial(4, false);

        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.MONEY);
    }

	public void OnInvenClick( ClickEventData data, UIDragPanelContents_Event  obj )
	{
		PlayerCard pCard = ((ClickEventDataT<PlayerCard>)data).m_Data;

		CardListItem pInvenCard = m_CardDisplayMgr.FindInvenCard(pCard);

		if (m_UpgradeCard == null)
		{
			m_UpgradeCard = pCard;

			pInvenCard.SetState( EntryPlayerItem_State.SELECT );
			m_UpgradeCardL.DisplayPlayerCard( pCard, PLAYERCARD_L_BACKTYPE.POSITION );
			m_UpgradeCardL.m_RootObj.SetActive( true );
		}
		else if( m_UpgradeCard == pCard )
		{
			// When the same card is clicked again, a card in SELECT is locked and opens the
			// sub-scene, while a locked card returns to NORMAL and drops the selection.
			if (pInvenCard.IsState(EntryPlayerItem_State.SELECT))
			{
				pInvenCard.SetState(EntryPlayerItem_State.Lock);
				EnterSubScene();
			}
			else if (pInvenCard.IsState(EntryPlayerItem_State.Lock))
			{
				pInvenCard.SetState(EntryPlayerItem_State.NORMAL);
				CanCelEnchantCard();
			}
		}
		else
		{
			// A different card replaces the current one only while the current card is in SELECT;
			// once the current card is locked, clicks on other cards are ignored.
			pInvenCard = m_CardDisplayMgr.FindInvenCard(m_UpgradeCard);
			if (pInvenCard.IsState(EntryPlayerItem_State.SELECT))
			{
				pInvenCard.SetState( EntryPlayerItem_State.NORMAL );

				m_UpgradeCard = pCard;

				pInvenCard = m_CardDisplayMgr.FindInvenCard(m_UpgradeCard);

				pInvenCard.SetState( EntryPlayerItem_State.SELECT );
				m_UpgradeCardL.DisplayPlayerCard( pCard, PLAYERCARD_L_BACKTYPE.POSITION );
				m_UpgradeCardL.m_RootObj.SetActive( true );
			}
		}
	}

	void CanCelEnchantCard()
	{
		m_UpgradeCard = null;
		
		m_UpgradeCardL.m_RootObj.SetActive( false );
	}

	public void EnterSubScene()
	{
		// The state must change before CheckRefreshInven, which branches on it. Its UPGRADE branch
		// reads the kind from m_UpgradeCardL, so the card must already be displayed.
		m_eState = TEAMMGR_UPGRADEUI.UPGRADE;

		m_UpgradeSubScene.OnEnter();

		m_UpgradeExplain.text = BCommonStringTBL.GetStringG(1017040);
		m_UpgradeExplain2.text = BCommonStringTBL.GetStringG(1019234);
		m_UpgradeExplain2.color = new Color(0.44f, 0.71f, 0.97f);

        m_UpgradeSelectGroup.style = UITweener.Style.Once;
		m_UpgradeSelectGroup.ResetPlay();

		m_Parent.SetInvenPanel( INVEN_PANEL.TYPE_15SLOT_UPGRADE );

		CheckRefreshInven();

		CheckUpgradeCard();
	}

	public void ExitSubScene()
	{
        m_UpgradeSelectGroup.Reset();

		m_UpgradeExplain.text = BCommonStringTBL.GetStringG(1017038);
		m_UpgradeExplain2.text = BCommonStringTBL.GetStringG(1017039);
        m_UpgradeExplain2.color = Color.white;

		m_UpgradeSubScene.OnExit();

		m_eState = TEAMMGR_UPGRADEUI.MAIN;

		m_CardDisplayMgr.InvenClickDelegate(new PanelContents_ClickDelegate(OnInvenClick));

		m_Parent.SetInvenPanel(INVEN_PANEL.TYPE_15SLOT_DEFAUT);

		CheckRefreshInven();

		CanCelEnchantCard();
	}

	public void UpgradeResult(PLAYERCARD_SLOT_TYPE btNewCardType, bool bSuccess )
	{
		// Success needs the current game manager to be a TeamManagementSceneManager, whose scene
		// UI leaves the sub-scene first.
		if (bSuccess)
		{
			((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnExitSubScene();

			m_UpgradeSubScene.OnExit();

			ExitSubScene();

			m_eState = TEAMMGR_UPGRADEUI.MAIN;

			CheckRefreshInven();
		}
		else
		{
			// On failure the state stays UPGRADE, so material cards are listed again before the
			// sub-scene shows the result.
			CheckRefreshInven();
			m_UpgradeSubScene.UpgradeResult();	
		}
	}

	public void OnBatterBtn()
	{
		CheckRefreshInven();
	}
    
	public void OnPitcherBtn()
	{
		CheckRefreshInven();
	}

	public void CheckRefreshInven()
	{
		if( m_Parent.IsPitcherBtn() )
		{
			if ( m_eState == TEAMMGR_UPGRADEUI.UPGRADE )
			{
				// The last argument filters materials by the kind of the card being upgraded. That
				// card is then marked Fix, and the sub-scene rechecks its materials.
				m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.UPGRADE_MAT, true, m_UpgradeCardL.m_PlayerCard_BaseInfo.GetKind());

				CheckUpgradeCard();

				m_UpgradeSubScene.CheckUpgradeMatCard();
			}
			else
			{
                if (m_Parent.IsLineUpBtn())
                {
                    m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER, TEAMMGR_INVEN_CHECK.UPGRADE, false, 0);
                }
                else
                {
                    m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.UPGRADE, false, 0);
                }
				// Outside UPGRADE every refresh drops the selection, so switching between pitchers
				// and batters clears the chosen card.
				CanCelEnchantCard();
			}
		}
		else
		{
			if ( m_eState == TEAMMGR_UPGRADEUI.UPGRADE )
			{
				m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.UPGRADE_MAT, true, m_UpgradeCardL.m_PlayerCard_BaseInfo.GetKind());

				CheckUpgradeCard();

				m_UpgradeSubScene.CheckUpgradeMatCard();
			}
			else
			{
                if (m_Parent.IsLineUpBtn())
                {
                    m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER, TEAMMGR_INVEN_CHECK.UPGRADE, false, 0);
                }
                else
                {
                    m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.UPGRADE, false, 0);
                }
				CanCelEnchantCard();
			}
		}
	}

	void CheckUpgradeCard()
	{
		// Marks the card only when the current inventory has an entry for it.
		CardListItem pInvenCard = m_CardDisplayMgr.FindInvenCard(m_UpgradeCard);
		if( pInvenCard != null )
		{
			pInvenCard.SetState(EntryPlayerItem_State.Fix);
		}
	}
}

/*
 * Runs the team-roster entry screen. It builds a pool of fifteen lineup items once, fills them
 * with equipped pitcher or batter cards through the card display manager, and lets the player pick
 * two cards to swap. Lineup items and the display manager's inventory click delegate both call
 * OnEntryClick, which moves items through NORMAL, SELECT and Lock states. Once both picks are
 * locked, OnEntryChange checks the pair and sends either a slot-index swap or, after a confirm
 * popup, an equip update to the scene manager. Initialize must run first, and while m_eScene is
 * INVENALL the lazily created full-inventory view takes over the pitcher and batter buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamManagementEntryUI
{
    /// <summary>
    /// Root "EntryPanel" object: Initialize hides it at the end, OnEnter shows it and OnExit hides
    /// it again.
    /// </summary>
    private GameObject m_Top;
    private GameObject m_EntryGroup;

    private GameObject m_LineUpList;

    private GameObject m_InvenList;
    public TeamManagementCardDlsplayMgr m_CardDisplayMgr;

    /// <summary>
    /// Records which list is shown: PITCHER or BATTER is set by the Show methods, and INVENALL by
    /// OnInvenAll. The tab buttons read it to decide whether to forward to m_InvenAll, and
    /// OnEntryChange reads it to choose between the pitcher and batter requests.
    /// </summary>
    private TEAMMGR_ENTRYUI m_eScene;

    /// <summary>
    /// Fixed pool of fifteen lineup rows made in InitEntryData. The Show methods reuse these rows
    /// and only relabel, show or hide them, so no row is created after initialization.
    /// </summary>
    private List<GameObject> m_EntryListItem = new List<GameObject>();

    /// <summary>
    /// The two picked rows. Slot 1 is always filled before slot 2, and RefreshData, or unlocking a
    /// row, sets them back to null.
    /// </summary>
    private CardListItem	m_SelectItem1;
    private CardListItem	m_SelectItem2;

    /// <summary>
    /// Large preview cards for the two picks. OnEntryChange and the confirm handlers read their
    /// m_PlayerCard values, so the cards must stay assigned after RefreshData hides them.
    /// </summary>
    private PlayerCardDisplay m_SelectCard;
    private PlayerCardDisplay m_SelectCard2;

    private UIImageButton m_SelectCardInfoBtn;
    private UIImageButton m_SelectCard2InfoBtn;

    private UIImageButton m_InvenExtendBtn;

    /// <summary>
    /// Stays null until the first OnInvenAll creates it under "EntryPanel".
    /// </summary>
    private TeamManagement_InvenAllUI m_InvenAll;

    private TeamManagementSceneUI m_Parent;

    public void Initialize( TeamManagementCardDlsplayMgr CardDisplayMgr, TeamManagementSceneUI parent)
    {
        m_CardDisplayMgr = CardDisplayMgr;
        m_Parent = parent;

        // GameObject.Find returns only active objects, so every name looked up here must be active
        // when Initialize runs; the panel is switched off only on the last line.
        m_Top = GameObject.Find("EntryPanel");

        m_EntryGroup = GameObject.Find("EntryGroup");

        m_LineUpList = GameObject.Find("EntryList_Grid");
        m_InvenList = GameObject.Find("EntryInvenList_Grid");

        m_InvenExtendBtn = GameObject.Find("InvenExtendBtn").GetComponent<UIImageButton>();
        m_InvenExtendBtn.onClick = OnExtendBtn;

        GameObject.Find("InvenAllBtn").GetComponent<UIImageButton>().onClick = OnInvenAll;

        m_SelectCardInfoBtn = GameObject.Find("EntrySelectCard1_Info").GetComponent<UIImageButton>();
        m_SelectCard2InfoBtn = GameObject.Find("EntrySelectCard2_Info").GetComponent<UIImageButton>();

        m_SelectCardInfoBtn.onClick = OnCard1Info;
        m_SelectCard2InfoBtn.onClick = OnCard2Info;

        (m_Top.transform.FindChild("EntryGroup/EntryInven/InvenAllBtn").GetComponent<UIImageButton>()).Text = BCommonStringTBL.GetStringG(1015108);
        (m_Top.transform.FindChild("EntryGroup/EntryInven/InvenAllBtn/TitleLabel").GetComponent<UILabel>()).text = BCommonStringTBL.GetStringG(1015109);

        // InitEntryData parents the pooled rows to m_LineUpList, so the grid lookup above must
        // come first.
        InitEntryData();

        // Both previews come from the same prefab and stay hidden, along with their info buttons,
        // until a row is selected.
        m_SelectCard = (Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L")) as GameObject).GetComponent<PlayerCardDisplay>();
        m_SelectCard.SetActive(false);
        m_SelectCardInfoBtn.gameObject.SetActive(false);

        m_SelectCard2 = (Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L")) as GameObject).GetComponent<PlayerCardDisplay>();
        m_SelectCard2.SetActive(false);
        m_SelectCard2InfoBtn.gameObject.SetActive(false);

        // Each preview is placed at its anchor's world position and then parented to that anchor.
        // Parenting keeps world scale, so localScale is reset to one afterwards to keep the
        // prefab's own scale under the anchor.
        m_SelectCard.m_RootObj.transform.position = GameObject.Find("EntrySelectCard1").transform.position;
        m_SelectCard2.m_RootObj.transform.position = GameObject.Find("EntrySelectCard2").transform.position;

        m_SelectCard.m_RootObj.transform.parent = GameObject.Find("EntrySelectCard1").transform;
        m_SelectCard.m_RootObj.transform.localScale = Vector3.one;
        m_SelectCard2.m_RootObj.transform.parent = GameObject.Find("EntrySelectCard2").transform;
        m_SelectCard2.m_RootObj.transform.localScale = Vector3.one;

        m_Top.SetActive(false);
    }

    /// <summary>
    /// Clears both picks before hiding, so the next OnEnter starts with no selected rows or visible
    /// previews.
    /// </summary>
    public void OnExit()
    {
        RefreshData();
        if (m_InvenAll != null)
        {
            m_InvenAll.OnExit();
        }
        m_Top.SetActive(false);
    }

    public void OnEnter()
    {
        m_Top.SetActive(true);
        m_EntryGroup.SetActive(true);

        // Makes inventory clicks feed the same two-pick logic as lineup clicks; ExitInvenAll
        // registers this handler again when it returns from the full inventory view.
        m_CardDisplayMgr.InvenClickDelegate(OnEntryClick);

        CheckRefreshEntry();

        GlobalData.GetTutorialManager().ActiveTutorial((int)TutorialList.TL_Team_Roster, false);
    }

    /// <summary>
    /// While the full inventory view is open the tab change is forwarded to it. Otherwise the picks
    /// are dropped and the lineup is redrawn for whichever tab the parent now reports.
    /// </summary>
    public void OnBatterBtn()
    {
        if (m_eScene != TEAMMGR_ENTRYUI.INVENALL)
        {
            m_EntryGroup.SetActive(true);
            RefreshData();
            CheckRefreshEntry();
        }
        else
        {
            m_InvenAll.OnBatterBtn();
        }
    }

    public void OnPitcherBtn()
    {
        if (m_eScene != TEAMMGR_ENTRYUI.INVENALL)
        {
            m_EntryGroup.SetActive(true);
            RefreshData();
            CheckRefreshEntry();
        }
        else
        {
            m_InvenAll.OnPitcherBtn();
        }
    }

    /// <summary>
    /// The DH toggle redraws the lineup but passes false, so the batter inventory grid is not
    /// rebuilt.
    /// </summary>
    public void OnDHBtn()
    {
        RefreshData();
        CheckRefreshEntry(false);
    }

    public void OnDHOutBtn()
    {
        RefreshData();
        CheckRefreshEntry(false);
    }

    /// <summary>
    /// Setting INVENALL first makes later batter and pitcher button presses go to the sub-view
    /// instead of redrawing this one.
    /// </summary>
    void OnInvenAll(GameObject go)
    {
        m_eScene = TEAMMGR_ENTRYUI.INVENALL;
        m_EntryGroup.SetActive(false);

        if (m_InvenAll == null)
        {
            m_InvenAll = ICreate.Create<TeamManagement_InvenAllUI>("EntryPanel", "UI/MLB/TeamManagement/InvenAllUI");
        }

        m_Parent.SetTopPanel(TOP_PANEL.TYPE2);
        m_InvenAll.OnEnter();
    }

    /// <summary>
    /// Reverses OnInvenAll. CheckRefreshEntry sets m_eScene back to PITCHER or BATTER, so the tab
    /// buttons act on this view again.
    /// </summary>
    public void ExitInvenAll()
    {
        m_CardDisplayMgr.InvenClickDelegate(OnEntryClick);
        
        m_EntryGroup.SetActive(true);
        RefreshData();
        CheckRefreshEntry();
        m_InvenAll.OnExit();

        m_Parent.SetTopPanel(TOP_PANEL.TYPE1);

    }

    /// <summary>
    /// Resets every pooled row to NORMAL, wiping SELECT and Lock marks, and then picks the view
    /// from the parent's tabs. The pitcher tab is checked before the DH tab.
    /// </summary>
    private void CheckRefreshEntry(bool bUpdateInven = true)
    {
        for (int i = 0; i < m_EntryListItem.Count; ++i)
        {
            m_EntryListItem[i].GetComponent<CardListItem>().SetState(EntryPlayerItem_State.NORMAL);
        }

        if (m_Parent.IsPitcherBtn())
        {
            ShowEntryPitcher();
        }
        else if (m_Parent.IsDHBtn())
        {
            ShowEntryBatter(BATTER_TYPE.DH, bUpdateInven);
        }
        else
        {
            ShowEntryBatter(BATTER_TYPE.NONEDH, bUpdateInven);
        }
    }

    /// <summary>
    /// Drops both picks and hides both previews and info buttons. The previews keep whatever cards
    /// they last showed.
    /// </summary>
    private void RefreshData()
    {
        if (m_SelectItem2 != null)
        {
            m_SelectItem2.SetState(EntryPlayerItem_State.NORMAL);
        }

        if (m_SelectItem1 != null)
        {
            m_SelectItem1.SetState(EntryPlayerItem_State.NORMAL);
        }

        m_SelectItem2 = null;
        m_SelectItem1 = null;

        m_SelectCard.SetActive(false);
        m_SelectCard2.SetActive(false);
        m_SelectCardInfoBtn.gameObject.SetActive(false);
        m_SelectCard2InfoBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// The display manager fills the rows first, and the position labels below then overwrite each
    /// row's CurPosition text.
    /// </summary>
    private void ShowEntryPitcher()
    {
        m_eScene = TEAMMGR_ENTRYUI.PITCHER;

        m_CardDisplayMgr.RefreshEntryPitcher(m_EntryListItem);

        // Setting repositionNow asks the NGUI grid to lay out its children again on its next
        // update, after their content changed.
        m_LineUpList.GetComponent<UIGrid>().repositionNow = true;

        PlayerCard[] entrylist;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out entrylist);

        for (int i=0; i<m_EntryListItem.Count; ++i)
        {
            // Labels by index: rows 0 to 4 get a number and a text (row 2 becomes "3 " plus the
            // table string), rows 5 to 7 share one text, and rows 8, 9 and 10 each get their own.
            // Rows 11 to 14 are deactivated.
            if (i < 5)
            {
                ((m_EntryListItem[i].transform.Find("CurPosition")).GetComponent<UILabel>()).text = (i + 1).ToString() + " " + BCommonStringTBL.GetStringG(220022);
            }
            else if (i < 8)
            {
                ((m_EntryListItem[i].transform.Find("CurPosition")).GetComponent<UILabel>()).text = BCommonStringTBL.GetStringG(220023);
            }
            else if (i == 8)
            {
                ((m_EntryListItem[i].transform.Find("CurPosition")).GetComponent<UILabel>()).text = BCommonStringTBL.GetStringG(1015067);
            }
            else if (i == 9)
            {
                ((m_EntryListItem[i].transform.Find("CurPosition")).GetComponent<UILabel>()).text = BCommonStringTBL.GetStringG(1015068);
            }
            else if (i == 10)
            {
                ((m_EntryListItem[i].transform.Find("CurPosition")).GetComponent<UILabel>()).text = BCommonStringTBL.GetStringG(1015069);
            }
            else
            {
                m_EntryListItem[i].SetActive(false);
            }
        }

        m_CardDisplayMgr.RefreshInven(m_InvenList, TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.NONE, true, INVEN_SORT.DEFAULT, true);

        m_InvenList.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// The length of the equipped batter list decides which pooled row is toggled and how many rows
    /// get labels.
    /// </summary>
    private void ShowEntryBatter(BATTER_TYPE eType, bool bUpdateInven = true)
    {
        m_eScene = TEAMMGR_ENTRYUI.BATTER;

        PlayerCard[] entrylist;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out entrylist, eType);

        // With a 10-card DH list, row 10 is deactivated. With a 9-card non-DH list, row 8 is
        // activated.
        if (eType == BATTER_TYPE.DH)
        {
            m_EntryListItem[entrylist.Length].SetActive(false);
        }
        else
        {
            m_EntryListItem[entrylist.Length - 1].SetActive(true);
        }

        m_CardDisplayMgr.RefreshEntryBatter(m_EntryListItem, eType);

        m_LineUpList.GetComponent<UIGrid>().repositionNow = true;

        // Rows before nine show their batting number plus the position name, so row 0 reads "1 ("
        // + name + ")". Later rows show only the position name.
        for (int i = 0; i < entrylist.Length; ++i)
        {
            if (i < 9)
            {
                ((m_EntryListItem[i].transform.Find("CurPosition")).GetComponent<UILabel>()).text = (i + 1).ToString() + " (" + Utility.GetCardPositionName(entrylist[i].GetDefensePosition()) + ")";
            }
            else
            {
                ((m_EntryListItem[i].transform.Find("CurPosition")).GetComponent<UILabel>()).text = Utility.GetCardPositionName(entrylist[i].GetDefensePosition());
            }
        }

        // Callers pass false when only the lineup changed, which skips the inventory rebuild.
        if (bUpdateInven == true)
        {
            m_CardDisplayMgr.RefreshInven(m_InvenList, TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.NONE, true, INVEN_SORT.DEFAULT, true);

            m_InvenList.GetComponent<UIGrid>().repositionNow = true;
        }
    }

    /// <summary>
    /// Creates fifteen rows under the lineup grid. Each starts hidden with OnEntryClick as its
    /// handler and a payload whose PlayerCard is null, and the display manager later fills them.
    /// </summary>
    private void InitEntryData()
    {
        for (int i = 0; i < 15; ++i )
        {
            // Parenting keeps world scale, so localScale is reset to one on the next lines.
            GameObject obj = Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/EntryCardListItem")) as GameObject;
            m_EntryListItem.Add(obj);

            obj.transform.parent = m_LineUpList.transform;
            obj.transform.localScale = Vector3.one;

			obj.GetComponent<CardListItem>().Init(OnEntryClick,(ClickEventData) new ClickEventDataT<PlayerCard>(null));

            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Two-pick state machine. A NORMAL row fills slot 1, replaces slot 1 while it is still SELECT,
    /// or otherwise does the same for slot 2. If both slots are locked, or slot 1 is locked and
    /// slot 2 is still SELECT, it replaces or ignores as the checks below decide. A SELECT row
    /// becomes Lock when clicked again. A Lock row is released and its preview hidden.
    /// </summary>
    public void OnEntryClick (ClickEventData data, UIDragPanelContents_Event obj)
    {
	    CardListItem item =(CardListItem) obj;

        if (item.IsState(EntryPlayerItem_State.NORMAL) == true)
        {
            if (m_SelectItem1 == null)
            {
				m_SelectItem1 = item;
                item.SetState(EntryPlayerItem_State.SELECT);

				// The click payload carries the PlayerCard shown in the matching preview.
				m_SelectCard.DisplayPlayerCard(((ClickEventDataT<PlayerCard>)data).m_Data, PLAYERCARD_L_BACKTYPE.POSITION);
                
                m_SelectCard.ToggleTrun();
                m_SelectCard.SetActive(true);
                m_SelectCardInfoBtn.gameObject.SetActive(true);
            }
            else if (m_SelectItem1.IsState(EntryPlayerItem_State.SELECT) == true)
            {
                m_SelectItem1.SetState(EntryPlayerItem_State.NORMAL);
                m_SelectItem1 = item;
                m_SelectItem1.SetState(EntryPlayerItem_State.SELECT);

				m_SelectCard.DisplayPlayerCard(((ClickEventDataT<PlayerCard>)data).m_Data, PLAYERCARD_L_BACKTYPE.POSITION);
                
                m_SelectCard.ToggleTrun();
            }
            else if (m_SelectItem2 == null)
            {
                m_SelectItem2 = item;
                item.SetState(EntryPlayerItem_State.SELECT);

				m_SelectCard2.DisplayPlayerCard(((ClickEventDataT<PlayerCard>)data).m_Data, PLAYERCARD_L_BACKTYPE.POSITION);
                
                m_SelectCard2.ToggleTrun();
                m_SelectCard2.SetActive(true);
                m_SelectCard2InfoBtn.gameObject.SetActive(true);
            }
            else if (m_SelectItem2.IsState(EntryPlayerItem_State.SELECT) == true)
            {
                m_SelectItem2.SetState(EntryPlayerItem_State.NORMAL);
                m_SelectItem2 = item;
                m_SelectItem2.SetState(EntryPlayerItem_State.SELECT);

				m_SelectCard2.DisplayPlayerCard(((ClickEventDataT<PlayerCard>)data).m_Data, PLAYERCARD_L_BACKTYPE.POSITION);
                
                m_SelectCard2.ToggleTrun();
            }
        }
        else if (item.IsState(EntryPlayerItem_State.SELECT) == true)
        {
            // Only the slot that holds this row is locked. The later checks then run only once
            // both slots are locked.
            if (m_SelectItem1 && m_SelectItem1 == item)
            {
                m_SelectItem1.SetState(EntryPlayerItem_State.Lock);
            }
            else if (m_SelectItem2 && m_SelectItem2 == item)
            {
                m_SelectItem2.SetState(EntryPlayerItem_State.Lock);
            }

            if (m_SelectItem1 && m_SelectItem1.IsState(EntryPlayerItem_State.Lock))
            {
                if (m_SelectItem2 && m_SelectItem2.IsState(EntryPlayerItem_State.Lock))
                {
                    // The swap goes ahead when at least one of the two cards is missing from the
                    // inventory. If both are found there, the picks are dropped and a popup is
                    // shown.
                    if (m_CardDisplayMgr.FindInvenCard(m_SelectItem1.m_card.m_PlayerCard) == null || m_CardDisplayMgr.FindInvenCard(m_SelectItem2.m_card.m_PlayerCard) == null)
                    {
                        OnEntryChange();
                    }
                    else
                    {
                        RefreshData();
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1015132), false));
                    }
                }
            }
        }
        else if (item.IsState(EntryPlayerItem_State.Lock) == true)
        {
            if (m_SelectItem1 && m_SelectItem1 == item)
            {
                // Releasing slot 1 leaves slot 2 as it is, so the next NORMAL click fills slot 1
                // again.
                m_SelectItem1.SetState(EntryPlayerItem_State.NORMAL);
                m_SelectItem1 = null;
                    
                m_SelectCard.SetActive(false);
                m_SelectCardInfoBtn.gameObject.SetActive(false);
            }
            else if (m_SelectItem2 && m_SelectItem2 == item)
            {
                m_SelectItem2.SetState(EntryPlayerItem_State.NORMAL);
                m_SelectItem2 = null;

                m_SelectCard2.SetActive(false);
                m_SelectCard2InfoBtn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The info buttons are visible only while their slot holds a row; they are shown on selection
    /// and hidden by RefreshData or unlock.
    /// </summary>
    public void OnCard1Info(GameObject go)
    {
        TeamManagementSceneManager teamManagementSceneManager = GlobalData.GetGameManager() as TeamManagementSceneManager;
        teamManagementSceneManager.m_SceneUI.ShowDetailPopUp(m_SelectItem1.m_card);
    }

    public void OnCard2Info(GameObject go)
    {
        TeamManagementSceneManager teamManagementSceneManager = GlobalData.GetGameManager() as TeamManagementSceneManager;
        teamManagementSceneManager.m_SceneUI.ShowDetailPopUp(m_SelectItem2.m_card);
    }

    /// <summary>
    /// Forwards to the full inventory view, which exists only after OnInvenAll has run once.
    /// </summary>
    public void InvenExtendResult()
    {
        m_InvenAll.InvenExtendResult();
    }

    public void DeleteCardResult()
    {
        m_InvenAll.DeleteCardResult();
    }

    /// <summary>
    /// Called back after a swap request; redraws the current tab with fresh rows and inventory.
    /// </summary>
    public void EntryChangeResult()
    {
        CheckRefreshEntry();
    }

    /// <summary>
    /// Orders the pair so that "two" is the first preview's card when that card is in the
    /// inventory. For example, if slot 1 holds inventory card A and slot 2 holds lineup card B,
    /// then one is B and two is A. Otherwise slot 1's card comes first.
    /// </summary>
    public void OnEntryInvenChangePitcherOk(GameObject go)
    {
		PlayerCard one;
	    PlayerCard two;

        if (m_CardDisplayMgr.FindInvenCard(m_SelectCard.m_PlayerCard) != null)
        {
            one = m_SelectCard2.m_PlayerCard;
            two = m_SelectCard.m_PlayerCard;
        }
        else
        {
            one = m_SelectCard.m_PlayerCard;
            two = m_SelectCard2.m_PlayerCard;
        }

        TeamManagementSceneManager teamManagementSceneManager = GlobalData.GetGameManager() as TeamManagementSceneManager;
        teamManagementSceneManager.REQ_TEAMCARD_EQUIPUPDATE((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, one, two, PITCHERCARD_INDEX_POS.PIP_ENDIDX);
    }

    /// <summary>
    /// Same ordering as the pitcher handler; the request always names the non-DH batter type.
    /// </summary>
    public void OnEntryInvenChangeBatterOk(GameObject go)
    {
		PlayerCard one;
		PlayerCard two;

        if (m_CardDisplayMgr.FindInvenCard(m_SelectCard.m_PlayerCard) != null)
        {
            one = m_SelectCard2.m_PlayerCard;
            two = m_SelectCard.m_PlayerCard;
        }
        else
        {
            one = m_SelectCard.m_PlayerCard;
            two = m_SelectCard2.m_PlayerCard;
        }

        TeamManagementSceneManager teamManagementSceneManager = GlobalData.GetGameManager() as TeamManagementSceneManager;
        teamManagementSceneManager.REQ_TEAMCARD_EQUIPUPDATE((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, one, two, BATTER_TYPE.NONEDH);
    }

    /// <summary>
    /// Runs once both picks are locked. RefreshData goes first, so the selection is cleared
    /// whatever the outcome, including the league-game block below.
    /// </summary>
    public void OnEntryChange()
    {
        RefreshData();

		if( GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing() )
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220314), false));
			return;
		}


        TeamManagementSceneManager teamManagementSceneManager = GlobalData.GetGameManager() as TeamManagementSceneManager;
		PlayerCard one;
		PlayerCard two;
        bool find = false;

		// find is true when either preview card is in the inventory. When it is the first one, the
		// pair is swapped so that "two" is always the inventory card whenever it was the first
		// preview's.
		if (m_CardDisplayMgr.FindInvenCard(m_SelectCard.m_PlayerCard) != null)
        {
            one = m_SelectCard2.m_PlayerCard;
            two = m_SelectCard.m_PlayerCard;
            find = true;
        }
        else
        {
		    if( m_CardDisplayMgr.FindInvenCard(m_SelectCard2.m_PlayerCard) != null )
			    find = true;			

            one = m_SelectCard.m_PlayerCard;
            two = m_SelectCard2.m_PlayerCard;
        }

        if (m_eScene == TEAMMGR_ENTRYUI.PITCHER)
        {
            // For an inventory swap, the swap is refused when the two cards' duplicate IDs differ
            // and CheckDuplicate reports two's ID. Otherwise a confirm popup runs
            // OnEntryInvenChangePitcherOk on OK.
            if (find == true)
            {
                if (one.GetDuplicateID() != two.GetDuplicateID() 
                    && GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CheckDuplicate(two.GetDuplicateID()) == true)
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220241), false));
                    return;
                }
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1019179), false, OnEntryInvenChangePitcherOk));
            }
            else
            {
                // Neither card is in the inventory, so the two equipped pitchers simply exchange
                // slot indexes.
                teamManagementSceneManager.REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, one, two, true);
            }
        }
        else
        {
            // A card type of 1 on either card blocks any batter swap before the inventory check.
            if (one.GetCardType() == 1 || two.GetCardType() == 1)
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220409), false));
                return;
            }

            if (find == true)
            {
                if (one.GetDuplicateID() != two.GetDuplicateID() && GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CheckDuplicate(two.GetDuplicateID()) == true)
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220241), false));
                    return;
                }
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1019179), false, OnEntryInvenChangeBatterOk));
            }
            else
            {
                // Set when a card's batting order is above 8. For example, orders 9 and 3 give
                // true. When both are above 8, a popup opens and the flag stays true.
                bool DHSwaped = false;

                // The DH tab compares GetBattingOrder, and the non-DH tab compares
                // GetNDHBattingOrder.
                if (m_Parent.IsDHBtn())
                {
                    if (one.GetBattingOrder() > 8)
                        DHSwaped = true;

                    if (two.GetBattingOrder() > 8)
                    {
                        if( DHSwaped )
							GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1093004),false));
                        else
                            DHSwaped = true;
                    }
                }
                else
                {
                    if (one.GetNDHBattingOrder() > 8)
                        DHSwaped = true;

                    if (two.GetNDHBattingOrder() > 8)
                    {
                        if( DHSwaped )
							GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1093004),false)); 
                        else
                            DHSwaped = true;
                    }
                }

                teamManagementSceneManager.REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, one, two, DHSwaped);
            }
        }
    }

    /// <summary>
    /// Reads the tab from the scene manager's m_SceneUI. If the current inventory count is at or
    /// above the table maximum, only a popup is shown.
    /// </summary>
    private void OnExtendBtn(GameObject go)
    {
        uint itemUID = 0;
		BGameCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		if(tbl == null)
		{
			Debug.LogError("ERROR : TeamManagement_InvenAllUI::OnExtendBtn()");
			return;
		}
        if (((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.IsPitcherBtn() == true)
        {
			if ((int)tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_PITCHER_MAX) <= GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount)
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1015111), false));
                return;
            }

            // The lookup fills itemUID with an owned item. itemID comes from the item table for
            // display, and the title text depends on whether itemUID stayed 0.
            int count = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, out itemUID);
			BItemTBL tblItem = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
            uint itemID = tblItem.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND);

            if (itemUID == 0)
            {
                GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1060305), itemID, (uint)count, new UIImageButton.VoidDelegate(PitcherInvenExtend),null,OnUseItem_BuyButton));
            }
            else
            {
                GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1015136), itemID, (uint)count, new UIImageButton.VoidDelegate(PitcherInvenExtend), null, OnUseItem_BuyButton));
            }
        }
        else
        {
			// Batter branch mirrors the pitcher one, using the hitter maximum and the batter
			// extend category.
			if ((int)tbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_HITTER_MAX) <= GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount)
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1015111), false));
                return;
            }

            int count = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, out itemUID);
			BItemTBL tblItem = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
            uint itemID = tblItem.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND);

            if (itemUID == 0)
            {
                GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1060306), itemID, (uint)count, new UIImageButton.VoidDelegate(BatterInvenExtend),null,OnUseItem_BuyButton));
            }
            else
            {
                GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1015137), itemID, (uint)count, new UIImageButton.VoidDelegate(BatterInvenExtend), null, OnUseItem_BuyButton));
            }
        }
    }

    /// <summary>
    /// Sets the shop's jump category first, then pushes the shop scene on top of this one.
    /// </summary>
    private void OnUseItem_BuyButton(GameObject go)
    {

        GlobalData.GetLevelManager().SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_ITEM);
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene);
    }

	/// <summary>
	/// Looks up the item UID again when the popup is confirmed instead of reusing the one found in
	/// OnExtendBtn, then sends it as an int.
	/// </summary>
	public void PitcherInvenExtend(GameObject go)
	{
		uint itemUID = 0;
		GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, out itemUID);
		TeamManagementSceneManager temp = (TeamManagementSceneManager)GlobalData.GetGameManager();
		temp.REQ_TEAMITEM_USEITEM((int)itemUID);
	}
	
	/// <summary>
	/// Same as PitcherInvenExtend but for the batter extend category.
	/// </summary>
	public void BatterInvenExtend(GameObject go)
	{
		uint itemUID = 0;

		GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, out itemUID);
		TeamManagementSceneManager temp = (TeamManagementSceneManager)GlobalData.GetGameManager();

		temp.REQ_TEAMITEM_USEITEM((int)itemUID);
	}
}

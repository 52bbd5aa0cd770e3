/*
 * Drives the player-card mix screen, where the player picks three to five inventory cards, sees
 * the gold cost, suggested value and expected odds, and sends a trade request. Awake builds one
 * large preview card and five slot cards under fixed scene objects. OnEnter hooks OnInvenClick to
 * the inventory, and each click moves a card through select, lock into the mix list and back out.
 * Every change to the list ends in CheckMixCardPosition, which redraws the slots and calls
 * CheckMixInfo to recompute prices and switch eState between MAIN and MIX. OnTradeBtn checks funds
 * and asks for confirmation, and OkTrade sends the list with the option popup's cash cost, league
 * and region.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

class TeamManagement_MixUI : MonoBehaviour
{
    // 현재선택
    PlayerCard m_CurMixCard = null;
    PlayerCardDisplay m_CurMixCardL;
    GameObject m_CurMixCardGroup;

    /// <summary>
    /// Cards committed to the mix, in the order they were added; OnInvenClick caps the list at
    /// five, matching the five slot displays and groups.
    /// </summary>
    public List<PlayerCard> m_MixCardList = new List<PlayerCard>();
    public List<PlayerCardDisplay> m_MixCardListL = new List<PlayerCardDisplay>();
    /// <summary>
    /// Slot parents MixSelectCard1 to MixSelectCard5; a slot's group is shown only while a card is
    /// drawn in it.
    /// </summary>
    GameObject[] m_MixCardGroup = new GameObject[5];

    // 부모
    TeamManagementSceneUI m_Parent;
    // 인벤
    TeamManagementCardDlsplayMgr m_CardDisplayMgr = null;

    TEAMMGR_MIXUI m_eState;

    TM_MixOptionPopUp m_OptionPopUp;
    UIImageButton m_GoldBtn;

    UIImageButton m_OptionBtn;

    UILabel Suggest;
    UILabel Expected;
    UILabel GoldPrice;
    UILabel CashPrice;
    UILabel TradeInfo;

    // Object
    GameObject MixSelectGroup;

    // Mix gold
    int CurMixmoney = 0;

    /// <summary>
    /// Finds the labels and buttons by scene object name, so those objects must exist when this
    /// runs. Each display prefab is moved to its group's position, reparented there and given unit
    /// scale, then the group itself is hidden until a card is placed.
    /// </summary>
    public void Awake()
    {
        Suggest = GameObject.Find("SuggestValue").GetComponent<UILabel>();
        Expected = GameObject.Find("ExpectedValue").GetComponent<UILabel>();

        MixSelectGroup = GameObject.Find("MixSelectGroup");
        m_CurMixCardL = ((GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();

        m_GoldBtn = GameObject.Find("Mix_Trade_Btn").GetComponent<UIImageButton>();
        m_OptionBtn = GameObject.Find("Mix_Option_Btn").GetComponent<UIImageButton>();        

        GoldPrice = m_GoldBtn.transform.Find("Price").GetComponent<UILabel>();
        CashPrice = m_GoldBtn.transform.Find("PriceCash").GetComponent<UILabel>();

        m_OptionPopUp = ICreate.Create<TM_MixOptionPopUp>(gameObject, "UI/MLB/TeamManagement/MixOptionPopUp");

        for(int i = 0; i < 5; ++i)
        {
            m_MixCardGroup[i] = GameObject.Find("MixSelectCard"+(i+1));

            PlayerCardDisplay MixCardOption = ((GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
            m_MixCardListL.Add(MixCardOption);
            m_MixCardListL[i].m_RootObj.transform.position = m_MixCardGroup[i].transform.position;
            m_MixCardListL[i].m_RootObj.transform.parent = m_MixCardGroup[i].transform;
            m_MixCardListL[i].m_RootObj.transform.localScale = Vector3.one;
            m_MixCardListL[i].SetActive(true);

            m_MixCardGroup[i].SetActive(false);
        }

        m_CurMixCardGroup = GameObject.Find("MixCurCard");
        m_CurMixCardL.m_RootObj.transform.position = m_CurMixCardGroup.transform.position;
        m_CurMixCardL.m_RootObj.transform.parent = m_CurMixCardGroup.transform;
        m_CurMixCardL.m_RootObj.transform.localScale = Vector3.one;

        TradeInfo = GameObject.Find("TradeInfo").GetComponent<UILabel>();

        m_CurMixCardL.SetActive(true);
        m_CurMixCardGroup.SetActive(false);
    }

    public void Initialize(TeamManagementCardDlsplayMgr CardDisplayMgr, TeamManagementSceneUI parent)
    {
        m_Parent = parent;
        m_CardDisplayMgr = CardDisplayMgr;

    }

    public void OnExit()
    {
        CanCelMixCard();
        gameObject.SetActive(false);

        GlobalUIManager.Instance.ShowTopbar(false);
    }

    // 아이템 무역 체크
    void CehckTrade()
    {
        // A nonzero first entry in the stored trade players opens the parent's trade select popup
        // before the mix screen is shown.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_TradeInfo.m_TradePlayer[0] != 0)
        {
            m_Parent.ShowTradeSelectPopup();
        }
    }

    /// <summary>
    /// Registers OnInvenClick as the inventory click handler, so inventory taps reach this screen
    /// only after OnEnter. The gold button starts disabled and is enabled by OnInvenClick once
    /// three cards are in the list.
    /// </summary>
    public void OnEnter()
    {
        CehckTrade();

        gameObject.SetActive(true);
        eState = TEAMMGR_MIXUI.MAIN;

        m_GoldBtn.isEnabled = false;

        m_CardDisplayMgr.InvenClickDelegate( new PanelContents_ClickDelegate(OnInvenClick));
        CheckRefreshInven();

        GlobalData.GetTutorialManager().ActiveTutorial(6, false);

		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.MONEY);

        CheckMixInfo();
    }

    /// <summary>
    /// Leaves the sub scene after a trade result: ExitSubScene clears the selection and rebuilds
    /// the inventory, then the scene UI is told the sub scene ended.
    /// </summary>
    public void MixResult()
    {
        ExitSubScene();
        ((TeamManagementSceneManager) GlobalData.GetGameManager()).m_SceneUI.OnExitSubScene();
	}
      
    /// <summary>
    /// Setting MIX shows the slot group, hides the trade info and tells the scene UI to enter the
    /// mix sub scene with its bottom text. Any other value swaps the panels back and resets the
    /// option popup through InitData. CheckMixInfo sets this on every redraw with exactly three
    /// cards and with fewer than three.
    /// </summary>
    public TEAMMGR_MIXUI eState
    {
        get { return m_eState; }
        set
        {
            m_eState = value;
            if (m_eState == TEAMMGR_MIXUI.MIX)
            {
                TradeInfo.gameObject.SetActive(false);
                MixSelectGroup.SetActive(true);
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.MIX);
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1403013));
            }
            else
            {
                MixSelectGroup.SetActive(false);
                TradeInfo.gameObject.SetActive(true);

                m_OptionPopUp.InitData();
            }

        }
    }

    /// <summary>
    /// Returns to MAIN, drops the preview and the whole mix list, then rebuilds the inventory; with
    /// the list empty, the redraw leaves all slots hidden.
    /// </summary>
    public void ExitSubScene()
    {
        eState = TEAMMGR_MIXUI.MAIN;

        CanCelMixCard();
        CheckRefreshInven();

        CashPrice.text = "0";
    }

    void CacelCurMixCard()
    {
        m_CurMixCard = null;
        m_CurMixCardGroup.SetActive(false);
    }

    /// <summary>
    /// Empties the mix list and hides all five slots; the inventory items' states are left as they
    /// are.
    /// </summary>
    void CanCelMixCard()
    {
        CacelCurMixCard();
        m_MixCardList.Clear();
        m_GoldBtn.isEnabled = false;

        for (int i = 0; i < m_MixCardListL.Count; ++i)
            m_MixCardGroup[i].SetActive(false);
    }

    /// <summary>
    /// Marks the inventory item of each card in the mix list as Lock; cards not found in the
    /// current inventory view are skipped.
    /// </summary>
    void CheckMixCard()
    {
        for (int i = 0; i < m_MixCardList.Count; ++i)
        {
            CardListItem lItem = m_CardDisplayMgr.FindInvenCard(m_MixCardList[i]);
            if (lItem != null)
                lItem.SetState(EntryPlayerItem_State.Lock);
        }
    }

    // Inven를 새로 갱신하고, State 클리어
    public void CheckRefreshInven()
    {
        // Rebuilds the inventory for whichever tab, pitcher or batter, the parent reports as
        // active. It then drops the preview and re-locks the mix cards, so the rebuilt list
        // matches the selection.
        if (m_Parent.IsPitcherBtn())
            m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.NONE);
        else
            m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.NONE);

        CacelCurMixCard();
        CheckMixCard();

        CheckMixCardPosition();
    }

    /// <summary>
    /// Redraws the slots in reverse order: card i goes to slot Count - i - 1, or to slot Count - i
    /// when bCurrentCard is set. With three cards and no preview, cards 0, 1 and 2 land in slots 2,
    /// 1 and 0; with a preview they land in 3, 2 and 1. With bCurrentCard the list must hold at
    /// most four cards, since the highest slot index used is Count.
    /// </summary>
    public void CheckMixCardPosition(bool bCurrentCard = false)
    {
        for (int i = 0; i < m_MixCardListL.Count; ++i)
        {
            m_MixCardGroup[i].SetActive(false);
        }

        int nIndex = 1;
        if (bCurrentCard)
            nIndex = 0;

        for(int i = 0; i < m_MixCardList.Count; ++i)
        {
            m_MixCardListL[m_MixCardList.Count - i - nIndex].DisplayPlayerCard(m_MixCardList[i], PLAYERCARD_L_BACKTYPE.POSITION);
            m_MixCardGroup[m_MixCardList.Count - i - nIndex].SetActive(true);
        }

        CheckMixInfo();
    }

    void CheckMixInfo()
    {
        // TradeNumber is the sum of each card's mix value by kind. The table turns it into the
        // gold cost and a level, and the cost is shown only when that level is 1.
        int TradeNumber = 0;
        for (int i = 0; i < m_MixCardList.Count; ++i)
        {
            TradeNumber += BGameCommonTBL.GetMixValue(m_MixCardList[i].GetKind());
        }

        int Level;
        CurMixmoney = BRuleMixTBL.GetTradeValue(TradeNumber, out Level);


        if ( Level == 1)
        {
            GoldPrice.text = CurMixmoney.ToString();
        }
        else
        {
            GoldPrice.text = "0";
        }


        // The suggested value follows the card count: five gives 4, four gives 3, and three gives
        // 2 and switches to MIX. Fewer than three clears every label, returns to MAIN and skips
        // the odds and cash lookup.
        if (m_MixCardList.Count == 5)
            Suggest.text = "4";
        else if (m_MixCardList.Count >= 4)
            Suggest.text = "3";
        else if (m_MixCardList.Count >= 3)
        {
            eState = TEAMMGR_MIXUI.MIX;
            Suggest.text = "2";
        }
        else
        {
            Suggest.text ="";
            eState = TEAMMGR_MIXUI.MAIN;
            CashPrice.text = "0";
            Expected.text = "";
            GoldPrice.text = "0";
            return;
        }

        // Reached only with three or more cards; the cash label takes the option popup's current
        // cash cost.
        Expected.text = BRuleMixTBL.GetTradeProbabilty(TradeNumber);

        CashPrice.text = m_OptionPopUp.cashcost.ToString();
    }

	// 합성
    public void OnTradeBtn()
    {
        // 충분히 보유하고 있는지 확인
        if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckCash(m_OptionPopUp.cashcost))
            return;
        // Cash is checked before gold, and either check failing returns without the confirm popup;
        // OK on that popup calls OkTrade.
        if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckGold(CurMixmoney))
            return;

        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
            "",
            BCommonStringTBL.GetStringG(1019344),
            false,
            OkTrade));
    }

	// 합성 확인
    public void OkTrade(GameObject go)
    {
        // When IsEmptyInvenSlot reports true, a notice popup is shown and no request goes out.
        if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyInvenSlot())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                "",
                BCommonStringTBL.GetStringG(220532),
                false));
            return;
        }
        // TradeNumber is summed again from the list, as in CheckMixInfo, and stored in the shared
        // trade info before the request, so it matches the cards actually sent.
        int TradeNumber = 0;
        for (int i = 0; i < m_MixCardList.Count; ++i)
        {
            TradeNumber += BGameCommonTBL.GetMixValue(m_MixCardList[i].GetKind());
        }
        GlobalData.GetLevelManager().m_GameDataStorage.m_TradeInfo.m_nTradeValue = TradeNumber;
        ((TeamManagementSceneManager) GlobalData.GetGameManager()).REQ_TEAMCARD_TRADE(m_MixCardList, m_OptionPopUp.cashcost, CurMixmoney, m_OptionPopUp.league, m_OptionPopUp.region); 
    }

    /// <summary>
    /// Opens the option popup with the current gold cost; OnOptionOk receives the chosen cash cost
    /// and only updates the cash label.
    /// </summary>
    public void OnOptionBtn()
    {
        m_OptionPopUp.OnEnter(OnOptionOk,CurMixmoney);
    }

    public void OnOptionOk(int cashcost)
    {
        CashPrice.text = cashcost.ToString();
    }

    #region Input Callback
    /// <summary>
    /// Handles an inventory tap in one of three ways. A Lock card in the mix list is removed and
    /// set back to NORMAL. Otherwise, while fewer than five cards are listed, a tap with no preview
    /// selects the card for preview, a second tap on the SELECT preview card locks it into the
    /// list, and a tap on a NORMAL card while another is previewed moves the selection to it. The
    /// item lookup has no null check, so the tapped card must be in the current view.
    /// </summary>
    public void OnInvenClick(ClickEventData data,UIDragPanelContents_Event obj)
    {
        PlayerCard lPlayerCard = ((ClickEventDataT<PlayerCard>)data).m_Data;

        // 현재 같은 놈 클릭해서 해제
        CardListItem lItem = m_CardDisplayMgr.FindInvenCard(lPlayerCard);

        if (lItem.IsState(EntryPlayerItem_State.Lock))
        {
            for (int i = 0; i < m_MixCardList.Count; ++i)
            {
                if (m_MixCardList[i] == lPlayerCard) // Mix에 올라간 카드 선택
                {
                    lItem.SetState(EntryPlayerItem_State.NORMAL);
                    m_MixCardList.Remove(m_MixCardList[i]);

                    // The slot layout depends on whether the preview is still showing, so the
                    // redraw passes that flag.
                    if (m_CurMixCard == null)
                    {
                        CheckMixCardPosition(false);
                    }
                    else
                    {
                        CheckMixCardPosition(true);
                    }

                    // The gold button is enabled only with three or more cards, the same count at
                    // which CheckMixInfo switches to MIX.
                    if (m_MixCardList.Count > 2)
                    {
                        m_GoldBtn.isEnabled = true;
                    }
                    else
                    {
                        m_GoldBtn.isEnabled = false;
                    }
                    return;
                }
            }
        }

        if (m_MixCardList.Count < 5)
        {
            if (m_CurMixCard == null)
            {
                lItem.SetState(EntryPlayerItem_State.SELECT);
                m_CurMixCard = lPlayerCard;
                m_CurMixCardL.DisplayPlayerCard(lPlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);
                m_CurMixCardGroup.SetActive(true);
                CheckMixCardPosition(true);
            }
            else
            {
                if (m_CurMixCard == lPlayerCard && lItem.IsState(EntryPlayerItem_State.SELECT))  // 현재보고잇는 놈 클릭해서 올림
                {
                    lItem.SetState(EntryPlayerItem_State.Lock);
                    m_MixCardList.Add(lPlayerCard);
                    m_CurMixCardGroup.SetActive(false);
                    m_CurMixCard = null;
                    CheckMixCardPosition();

                    if (m_MixCardList.Count > 2)
                    {
                        m_GoldBtn.isEnabled = true;
                    }
                    else
                    {
                        m_GoldBtn.isEnabled = false;
                    }
                }
                else if(lItem.IsState(EntryPlayerItem_State.NORMAL) && m_CurMixCard != null) // 안올라갓고, 현재 뷰로 찾은놈도 갱신
                {
                    CardListItem otem = m_CardDisplayMgr.FindInvenCard(m_CurMixCard);
                    // The selection moves only if the old preview item is still SELECT.
                    if (otem.IsState(EntryPlayerItem_State.SELECT))
                    {
                        otem.SetState(EntryPlayerItem_State.NORMAL);
                        lItem.SetState(EntryPlayerItem_State.SELECT);
                        m_CurMixCard = lPlayerCard;
                        m_CurMixCardL.DisplayPlayerCard(lPlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);
                    }
                }
            }
        }
    }
    #endregion
}

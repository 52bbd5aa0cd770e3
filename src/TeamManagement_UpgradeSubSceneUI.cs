/*
 * Handles the upgrade sub screen for the parent's upgrade card, where the upgrade uses either a
 * material card of the same kind or a cash fill in its place. Init finds the buttons and builds
 * one large display for the material. OnEnter hooks OnMatInvenClick to the inventory and clears
 * the fill flag. Clicks move a material through select and lock, which shows the gold button,
 * while OnFill instead puts the upgrade card itself in the material slot. OnGold checks gold and
 * league-game limits and asks for confirmation, and OnMixUpOkBtn_Gold sends the mix-up request
 * with either the material's type and ID or -1.
 */
using UnityEngine;


class TeamManagement_UpgradeSubSceneUI
{
    GameObject m_FillBtn;
    UIImageButton m_Gold_Btn;

    // material
    PlayerCard m_CurMatCard = null;
    PlayerCardDisplay m_matCardL;

    TeamManagement_UpgradeUI m_Parent;

    GameObject m_UpgradeMaterialGroup;
    GameObject m_Upgrade_SelectInfo;

    /// <summary>
    /// True when the upgrade is paid by fill cash instead of a material card. While it is true,
    /// inventory clicks are ignored and the price text shows both costs. OnExit sets it, and
    /// OnEnter and UpgradeResult clear it.
    /// </summary>
    bool m_bFill;
    bool m_bStarUpgradeDisable;

    /// <summary>
    /// Must run once before OnEnter, because it looks up the scene objects by name and wires the
    /// gold and fill buttons. The material display is placed under UpgradeSelectCard1 with unit
    /// scale and starts hidden, and the final OnExit leaves the screen closed.
    /// </summary>
    public void Init(TeamManagement_UpgradeUI parent)
    {
        m_Parent = parent;

        m_FillBtn = GameObject.Find("Upgrade_Fill_Btn");
        m_Gold_Btn = GameObject.Find("Upgrade_Gold_Btn").GetComponent<UIImageButton>();

        m_matCardL = ((GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
        m_matCardL.SetActive(false);
        m_matCardL.m_RootObj.transform.position = GameObject.Find("UpgradeSelectCard1").transform.position;
        m_matCardL.m_RootObj.transform.parent = GameObject.Find("UpgradeSelectCard1").transform;
        m_matCardL.m_RootObj.transform.localScale = Vector3.one;

        m_Gold_Btn.GetComponent<UIImageButton>().onClick = OnGold;
        m_FillBtn.GetComponent<UIImageButton>().onClick = OnFill;

        m_UpgradeMaterialGroup = GameObject.Find("UpgradeMaterial_Group");
        m_Upgrade_SelectInfo = GameObject.Find("upgrade_SelectInfo");

        UpgradeOn(false);

        OnExit();
    }

    /// <summary>
    /// Inventory clicks go to OnMatInvenClick from here on. m_bStarUpgradeDisable is set only when
    /// the upgrade card's base info loads and its kind is 4 or above.
    /// </summary>
    public void OnEnter()
    {
        ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.UPGRADE);

        m_Parent.m_CardDisplayMgr.InvenClickDelegate( new PanelContents_ClickDelegate(OnMatInvenClick));

        m_bFill = false;
        m_bStarUpgradeDisable = false;

        BPlayerCardBaseInfo lBPlayerCardBaseInfo = new BPlayerCardBaseInfo();

        if (lBPlayerCardBaseInfo.initialize(m_Parent.m_UpgradeCard.GetCardID()) == true &&
            4 <= lBPlayerCardBaseInfo.GetKind())
        {
            m_bStarUpgradeDisable = true;
        }
        SetUpgradePrice();
        UpgradeOn(false);

        m_UpgradeMaterialGroup.SetActive(true);
    }

    /// <summary>
    /// Hides the panel and gold button, drops the material and zeroes the price text. It also sets
    /// m_bFill, so OnMatInvenClick ignores clicks until OnEnter.
    /// </summary>
    public void OnExit()
    {
        m_UpgradeMaterialGroup.SetActive(false);

        m_Gold_Btn.gameObject.SetActive(false);
        CancelMatCard();

        m_bFill = true;
        m_bStarUpgradeDisable = false;

        m_Gold_Btn.Text = "0";

        UpgradeOn(false);
    }

    /// <summary>
    /// Fill is cleared before SetUpgradePrice, so the price text goes back to showing gold only.
    /// </summary>
    public void UpgradeResult()
    {
        m_bFill = false;
        SetUpgradePrice();
        CancelMatCard();
    }

    public void CancelMatCard()
    {
        m_CurMatCard = null;
        m_matCardL.SetActive(false);
    }

    /// <summary>
    /// The gold price comes from the upgrade card's kind. Checks run in order: enough gold; a
    /// material, unless fill is on; and, during a league game, neither the upgrade card nor the
    /// material may be a represent or captain card. Only then does the confirm popup open, which
    /// calls OnMixUpOkBtn_Gold.
    /// </summary>
    void OnGold(GameObject go)
    {
        BRuleMixUpTBL t = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
        int price = t.GetMixCost_Gold((PLAYERCARD_KIND)m_Parent.m_UpgradeCardL.m_PlayerCard_BaseInfo.GetKind());

        if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckGold(price))
            return;

        if (m_bFill == false && m_CurMatCard == null)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220489), false));//업그레이드 재료를 선택해주세요.                  
            return;
        }

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
        {
            if (m_Parent.m_UpgradeCard.GetCardType() == ((byte)PLAYERCARD_TYPE.PCT_REPRESENT) ||    //대표카드
                m_Parent.m_UpgradeCard.GetCardType() == ((byte)PLAYERCARD_TYPE.PCT_CAPTAIN))    //주장카드
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                    BCommonStringTBL.GetStringG(220567),
                    BCommonStringTBL.GetStringG(220314)));
                return;
            }

            if(m_CurMatCard != null)
            {
                if (m_CurMatCard.GetCardType() == ((byte)PLAYERCARD_TYPE.PCT_REPRESENT) ||    //대표카드
                    m_CurMatCard.GetCardType() == ((byte)PLAYERCARD_TYPE.PCT_CAPTAIN))    //주장카드
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                        BCommonStringTBL.GetStringG(220567),
                        BCommonStringTBL.GetStringG(220314)));
                    return;
                }
            }
        }

        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
            BCommonStringTBL.GetStringG(220567),
            BCommonStringTBL.GetStringG(220490),
            false,
            OnMixUpOkBtn_Gold));
    }


    void OnMixUpOkBtn_Gold(GameObject go)
    {
        TeamManagementSceneManager lS = (TeamManagementSceneManager)GlobalData.GetGameManager();
        // Without fill, the material's type and unique ID are sent. With fill, the upgrade card's
        // type fills the material type slot and -1 is sent as the material ID.
        if (m_bFill == false)
        {
            lS.REQ_TEAMCARD_MIXUP(
            (byte)m_Parent.m_UpgradeCard.GetCardType(),
            (int)m_Parent.m_UpgradeCard.GetUniqueID(),
            (byte)m_CurMatCard.GetCardType(),
            (int)m_CurMatCard.GetUniqueID());
        }
        else
        {
            lS.REQ_TEAMCARD_MIXUP(
               (byte)m_Parent.m_UpgradeCard.GetCardType(),
               (int)m_Parent.m_UpgradeCard.GetUniqueID(),
               (byte)m_Parent.m_UpgradeCard.GetCardType(),
               -1);
        }
    }

    /// <summary>
    /// Toggles between material and fill. With a material chosen, it is dropped and fill is turned
    /// off. Otherwise, if the fill cash is affordable, fill is turned on and the upgrade card
    /// itself is drawn in the material slot with the gold button shown. Either way the price text
    /// is rebuilt.
    /// </summary>
    void OnFill(GameObject go)
    {
        if (m_CurMatCard != null)
        {
            CancelMatCard();
            m_bFill = false;
        }
        else
        {
            BPlayerCardBaseInfo lBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            lBPlayerCardBaseInfo.initialize(m_Parent.m_UpgradeCard.GetCardID());
            BRuleMixUpTBL t = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
            int price = t.GetMixCost_Gold((PLAYERCARD_KIND)lBPlayerCardBaseInfo.GetKind());
            int cash = t.GetMixCost_Cash((PLAYERCARD_KIND)lBPlayerCardBaseInfo.GetKind());
            int fillcash = t.GetMixCost_AddCostCach((PLAYERCARD_KIND)lBPlayerCardBaseInfo.GetKind());

            // Only the fill cash is checked here; gold is checked later, in OnGold.
            if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckCash(fillcash))
                return;

            m_bFill = true;

            m_matCardL.SetActive(true);
            m_matCardL.DisplayPlayerCard(m_Parent.m_UpgradeCard, PLAYERCARD_L_BACKTYPE.POSITION);
            UpgradeOn(true);
        }

        SetUpgradePrice();
    }

    /// <summary>
    /// The gold button and the selection hint are shown alternately, so exactly one of them is
    /// visible.
    /// </summary>
    void UpgradeOn(bool bOn)
    {
        if(bOn == true)
        {
            m_Gold_Btn.gameObject.SetActive(true);
            m_Upgrade_SelectInfo.SetActive(false);
        }
        else
        {
            m_Gold_Btn.gameObject.SetActive(false);
            m_Upgrade_SelectInfo.SetActive(true);
        }
    }

    /// <summary>
    /// Sets the chosen material's inventory item back to Lock, for use after the inventory is
    /// rebuilt; a material missing from the current view is skipped.
    /// </summary>
    public void CheckUpgradeMatCard()
    {
        if(m_CurMatCard != null)
        {
            CardListItem lItem = m_Parent.m_CardDisplayMgr.FindInvenCard(m_CurMatCard);
            if (lItem != null)
                lItem.SetState(EntryPlayerItem_State.Lock);
        }
    }

    /// <summary>
    /// Builds the button text from the mix-up table costs for the upgrade card's kind. With fill,
    /// gold of a million or more is shown in thousands by integer division: 2,500,000 gold and 30
    /// fill cash give 2,500k + 30, while 800,000 gold gives 800,000 + 30. Without fill, only the
    /// gold is shown. The fill button always shows the fill cash.
    /// </summary>
    public void SetUpgradePrice()
    {
        BPlayerCardBaseInfo lBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
        lBPlayerCardBaseInfo.initialize(m_Parent.m_UpgradeCard.GetCardID());
        BRuleMixUpTBL t = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
        int price = t.GetMixCost_Gold((PLAYERCARD_KIND)lBPlayerCardBaseInfo.GetKind());
        int cash = t.GetMixCost_Cash((PLAYERCARD_KIND)lBPlayerCardBaseInfo.GetKind());
        int fillcash = t.GetMixCost_AddCostCach((PLAYERCARD_KIND)lBPlayerCardBaseInfo.GetKind());

        if (m_bFill == true)
        {
            if (1000000 <= price)
            {
                price /= 1000;
                m_Gold_Btn.Text = price.ToString("#,##0") + "k + " + fillcash.ToString("#,##0");
            }
            else 
            {
                m_Gold_Btn.Text = price.ToString("#,##0") + " + " + fillcash.ToString("#,##0");
            }
        }
        else
        {
            m_Gold_Btn.Text = price.ToString("#,##0");
        }

        m_FillBtn.GetComponent<UIImageButton>().Text = fillcash.ToString("#,##0");
    }

    /// <summary>
    /// Moves a material card through three cases. With none chosen, a non-Fix card of the same kind
    /// as the upgrade card is selected and displayed. Tapping the chosen card again locks it and
    /// shows the gold button, or, if it is already locked, releases it and clears the material.
    /// Tapping another card replaces a still-SELECT material when the new card is not Fix and
    /// matches the kind; a locked material is not replaced.
    /// </summary>
    public void OnMatInvenClick(ClickEventData data, UIDragPanelContents_Event obj)
    {
        if (m_bFill == true)
        {
            return;
        }

        PlayerCard lPlayerCard = ((ClickEventDataT<PlayerCard>)data).m_Data;
        CardListItem lItem = m_Parent.m_CardDisplayMgr.FindInvenCard(lPlayerCard);
        if (m_CurMatCard == null)
        {
            if (lItem.IsState(EntryPlayerItem_State.Fix) == false)
            {
                BPlayerCardBaseInfo lBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
                lBPlayerCardBaseInfo.initialize(lPlayerCard.GetCardID());

                uint lCardKind = lBPlayerCardBaseInfo.GetKind();

                lBPlayerCardBaseInfo.initialize(m_Parent.m_UpgradeCard.GetCardID());

                // Both kinds come from one reused base info object, so lCardKind is read before
                // the object is reinitialized with the upgrade card.
                if (lCardKind != lBPlayerCardBaseInfo.GetKind())
                {
                    //"사용하고자하는 업그레이드 카드의 종류가 맞지 않습니다." 포지션 다를수 있으니 잘 체크
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1095098), false, null));
                    return;
                }

                m_CurMatCard = lPlayerCard;

                lItem.SetState(EntryPlayerItem_State.SELECT);
                m_matCardL.DisplayPlayerCard(lPlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);

                m_matCardL.m_RootObj.SetActive(true);
            }
        }
        else if (m_CurMatCard == lPlayerCard)
        {
            if (lItem.IsState(EntryPlayerItem_State.SELECT))
            {
                lItem.SetState(EntryPlayerItem_State.Lock);
                UpgradeOn(true);
            }
            else if (lItem.IsState(EntryPlayerItem_State.Lock))
            {
                lItem.SetState(EntryPlayerItem_State.NORMAL);
                UpgradeOn(false);
                CancelMatCard();
            }
        }
        else
        {
            lItem = m_Parent.m_CardDisplayMgr.FindInvenCard(m_CurMatCard);
            if (lItem.IsState(EntryPlayerItem_State.SELECT))
            {
                CardListItem lNewItem = m_Parent.m_CardDisplayMgr.FindInvenCard(lPlayerCard);
                if (lNewItem.IsState(EntryPlayerItem_State.Fix))
                    return;

                BPlayerCardBaseInfo lBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
                lBPlayerCardBaseInfo.initialize(lPlayerCard.GetCardID());
                uint lCardKind = lBPlayerCardBaseInfo.GetKind();
                lBPlayerCardBaseInfo.initialize(m_Parent.m_UpgradeCard.GetCardID());

                if (lCardKind != lBPlayerCardBaseInfo.GetKind())
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1095098), false, null));
                    return;
                }

                lItem.SetState(EntryPlayerItem_State.NORMAL);

                m_CurMatCard = lPlayerCard;

                lItem = m_Parent.m_CardDisplayMgr.FindInvenCard(m_CurMatCard);
                lItem.SetState(EntryPlayerItem_State.SELECT);

                m_matCardL.DisplayPlayerCard(lPlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);
                m_matCardL.m_RootObj.SetActive(true);
            }
        }
    }


}

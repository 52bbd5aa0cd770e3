/*
 * Drives the team management screen. It owns one UI object per screen mode, the top, inventory and
 * bottom panels, and the popups and effects, and it routes each panel button and result callback
 * to the mode that m_eScene names. The lineup, entry, inventory and upgrade UIs exist from
 * construction. The enchant and mix UIs, popups and effects are built from prefabs the first time
 * they are needed and then reused. SetSceneManager and Initialize must run before ChangeScene,
 * which exits the old mode, reconfigures the panels and enters the new one. OnHomeBtn unwinds back
 * presses from the innermost popup or effect outward before leaving the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamManagementSceneUI
{
    //-----------------------------------------------------------------------------
    TeamManagementSceneManager  m_SceneManager;

    /// <summary>
    /// Current screen mode; the button handlers switch on it, and it is changed only in
    /// ChangeScene.
    /// </summary>
    TEAMMGR_SCENE               m_eScene = TEAMMGR_SCENE.TEAMMGR_MAIN;
    TeamManagementLineUpUI      m_LineUpUI = new TeamManagementLineUpUI();
    TeamManagementEntryUI       m_EntryUI = new TeamManagementEntryUI();
    TeamManagement_InventoryUI  m_InventoryUI = new TeamManagement_InventoryUI();
    /// <summary>
    /// Null until ChangeScene first enters the enchant mode. EnchantResult and ExpResult call it
    /// directly, so they expect that mode to have been entered.
    /// </summary>
    TeamManagement_EnchantUI    m_EnchantUI;
    TeamManagement_UpgradeUI    m_UpgradeUI = new TeamManagement_UpgradeUI();
    /// <summary>
    /// Null until ChangeScene first enters the mix mode. MixResult and the mix sub-scene branch of
    /// OnHomeBtn call it directly.
    /// </summary>
    TeamManagement_MixUI        m_MixUI;

    /// <summary>
    /// Nested view inside the current mode. While it is NONE, a back press in OnHomeBtn leaves the
    /// whole scene.
    /// </summary>
    TEAMMGR_SUBSCENE            m_SubScene = TEAMMGR_SUBSCENE.NONE;

    TeamMgr_TopPanel            m_topPanel;
    TeamMgr_InvenPanel          m_InvenPanel;


    TeamMgr_BottomPanel         m_BottomPanel;


    /// <summary>
    /// Shared card display manager handed to every mode UI and to the inventory panel.
    /// InvenExtendResult resizes its cache.
    /// </summary>
    public TeamManagementCardDlsplayMgr m_CardDisplayMgr = new TeamManagementCardDlsplayMgr();

    //------------------------------------------------------------------------------
    public TeamManagementSceneUI()
    {
    }

    ~TeamManagementSceneUI()
    {
    }

    //-----------------------------------------------------------------------------
    public void             SetSceneManager(TeamManagementSceneManager mgr)  { m_SceneManager = mgr; }
    /// <summary>
    /// Builds the top and inventory panels from prefabs and binds the BottomPanel already present
    /// in the scene. It then initializes the display manager before handing it to the mode UIs. The
    /// enchant and mix UIs are initialized later, in ChangeScene.
    /// </summary>
    public bool             Initialize()
    {

        CreateTopPanel();
        CreateInvenPanel();
        m_BottomPanel = GameObject.Find("BottomPanel").GetComponent<TeamMgr_BottomPanel>();
        m_BottomPanel.Init(this);

        m_CardDisplayMgr.Init();


        m_LineUpUI.Initialize(m_CardDisplayMgr,this);
        m_EntryUI.Initialize(m_CardDisplayMgr, this);
        m_UpgradeUI.Initialize(m_CardDisplayMgr, this);
        m_InventoryUI.Initialize();

        return true;
    }
    public TEAMMGR_SCENE GetCurrentScene() { return m_eScene; }
    public TEAMMGR_SUBSCENE GetSubScene() { return m_SubScene; }

    /// <summary>
    /// Creates the popup on first use, then passes it the card along with the current pitcher
    /// toggle state.
    /// </summary>
    public void ShowDetailPopUp(PlayerCardDisPlay_s card)
    {
        if (m_DetailPopUp == null)
        {
            m_DetailPopUp = ICreate.Create<CardDetailPopUp>("PopUpPanel", "UI/MLB/TeamManagement/CardDetailPopUp");
        }
        m_DetailPopUp.OnEnter(card, IsPitcherBtn());
    }
    public void SetBottomString(string str)
    {
        m_BottomPanel.SetString(str);
    }
    /// <summary>
    /// The sub-scene recorded here decides which branch OnHomeBtn takes on the next back press.
    /// </summary>
    public void OnEnterSubScene(TEAMMGR_SUBSCENE eScene)
    {
        m_SubScene = eScene;
        m_BottomPanel.SetType(eScene,false);
    }
    public void OnExitSubScene()
    {
        m_SubScene = TEAMMGR_SUBSCENE.NONE;
        m_BottomPanel.SetType(TEAMMGR_SUBSCENE.NONE,true);
    }
    CardOpenEffect m_CardOpenEffect;
    CardOpenEffect m_CardOpenEffect_many;
    /// <summary>
    /// A list of exactly one card uses the single-card prefab; any other count, zero included, uses
    /// the multi-card prefab. Each effect is created on first use and kept for later calls and for
    /// OnEffectBack.
    /// </summary>
    public void PlayCardOpenEffect(List<PlayerCard> CardList)
    {
        if (CardList.Count == 1)
        {
            if (m_CardOpenEffect == null)
            {
                m_CardOpenEffect = CardOpenEffect.CreateThis("UI/Effect/CardOpenEffect");
            }
            m_CardOpenEffect.PlayEffect(CardList);
        }
        else
        {
            if (m_CardOpenEffect_many == null)
            {
                m_CardOpenEffect_many = CardOpenEffect.CreateThis("UI/Effect/CardOpenEffect_B");
            }
            m_CardOpenEffect_many.PlayEffect(CardList);
        }
        
    }
    CardEffect m_CardenchantEffect;
    /// <summary>
    /// Passes true so the card stays hidden until the effect's animation reveals it.
    /// </summary>
    public void PlayCardEnchantEffect(PlayerCard Card)
    {
        if (m_CardenchantEffect == null)
        {
            m_CardenchantEffect = CardEffect.CreateThis("UI/Effect/CardEnchantEffect");
        }
        m_CardenchantEffect.PlayEffect(Card,true);
    }

    CardLevelUpEffect m_CardLevelUpEffect;
    /// <summary>
    /// Created once from its prefab and reused; OnEffectBack checks this same instance.
    /// </summary>
    public void PlayCardLevelUpEffect(int UID, PlayerCard matCard1,PlayerCard matCard2, bool bSuccess = false)
    {
        if(m_CardLevelUpEffect == null)
        {
            m_CardLevelUpEffect = CardLevelUpEffect.CreateThis("UI/Effect/CardLevelUpEffect");
        }
        m_CardLevelUpEffect.PlayEffect(UID, matCard1, matCard2, bSuccess);
    }

    CardMixEffect m_CardMixEffect;
    CardDetailPopUp m_DetailPopUp;
    ItemDetailPopup m_ItemDetailpopUp;
    CardDeletePopup m_DeletePopup;
    RandomBoxPopUp m_RandomBoxPopUp;
    /// <summary>
    /// Created once under Anchor and reused. This popup is not part of the back-press chain in
    /// OnHomeBtn.
    /// </summary>
    public void ShowRandomBox(List<int> UIDList, List<int> CountList, uint nInvenUID)
    {
        if (m_RandomBoxPopUp == null)
        {
            m_RandomBoxPopUp = ICreate.Create<RandomBoxPopUp>("Anchor", "UI/Effect/Randombox");
        }
        m_RandomBoxPopUp.OnEnter(UIDList, CountList, nInvenUID);
    }

    /// <summary>
    /// Instantiates the panel prefab, parents it under the scene object named Anchor with unit
    /// scale, and registers OnInvenBtn and OnLineUPBtn as its tab callbacks. GameObject.Find
    /// returns null when no such object exists, and the parent assignment then throws.
    /// </summary>
    public void CreateInvenPanel()
    {
        GameObject obj = GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/CardInvenPanel")) as GameObject;
        m_InvenPanel = obj.GetComponent<TeamMgr_InvenPanel>();

        GameObject go = GameObject.Find("Anchor");
        m_InvenPanel.transform.parent = go.transform;
        m_InvenPanel.transform.localScale = Vector3.one;
        m_InvenPanel.Init(OnInvenBtn, OnLineUPBtn,m_CardDisplayMgr,this);
    }
    /// <summary>
    /// Only the enchant and upgrade modes react to this tab; the entry and mix cases do nothing,
    /// and the other modes are ignored.
    /// </summary>
    public void OnInvenBtn()
    {
        switch(m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_ENTRY:
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                m_EnchantUI.OnInvenBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_UPGRADE:
                m_UpgradeUI.CheckRefreshInven();
                break;

            case TEAMMGR_SCENE.TEAMMGR_MIX:
                break;
        }
    }
    public void OnLineUPBtn()
    {
        switch(m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_ENTRY:
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                m_EnchantUI.OnLineUPBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_UPGRADE:
                m_UpgradeUI.CheckRefreshInven();
                break;
            
            case TEAMMGR_SCENE.TEAMMGR_MIX:
                break;
        }
    }
    /// <summary>
    /// OnClassHigh, OnClassLow and OnDefault share the same routing. Enchant rechecks its card, mix
    /// refreshes its inventory, and other modes ignore the call.
    /// </summary>
    public void OnClassHigh()
    {
        switch(m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                m_EnchantUI.CheckEnchatCard();
                break;

            case TEAMMGR_SCENE.TEAMMGR_MIX:
                m_MixUI.CheckRefreshInven();
                break;

        }
    }
    public void OnClassLow()
    {
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                m_EnchantUI.CheckEnchatCard();
                break;

            case TEAMMGR_SCENE.TEAMMGR_MIX:
                m_MixUI.CheckRefreshInven();
                break;

        }
    }
    public void OnDefault()
    {
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                m_EnchantUI.CheckEnchatCard();
                break;

            case TEAMMGR_SCENE.TEAMMGR_MIX:
                m_MixUI.CheckRefreshInven();
                break;

        }
    }

    public bool RefreshInven(TEAMMGR_INVENTYPE eType, TEAMMGR_INVEN_CHECK eCheck, bool bEmptyCard = true, uint Kind = 0)
    {
        return m_InvenPanel.RefreshInven(eType,eCheck,bEmptyCard,Kind);
    }


    /// <summary>
    /// Follows the same pattern as CreateInvenPanel, but under "Anchor(Top)". The four callbacks
    /// are the batter, pitcher, DH and DH-out buttons.
    /// </summary>
    public void CreateTopPanel()
    {
        GameObject obj = GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/TopPanel")) as GameObject;
        m_topPanel = obj.GetComponent<TeamMgr_TopPanel>();

        GameObject go = GameObject.Find("Anchor(Top)");
        m_topPanel.transform.parent = go.transform;
        m_topPanel.transform.localScale = Vector3.one;
        m_topPanel.transform.localPosition = Vector3.one;
        m_topPanel.Init(OnBatterBtn, OnPitcherBtn,OnDHBtn, OnDHOutBtn);

    }

    /// <summary>
    /// In mix mode, each position button only refreshes the mix inventory instead of calling a
    /// mode-specific handler.
    /// </summary>
    public void OnBatterBtn()
    {
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_LINEUP:
                m_LineUpUI.OnBatterBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENTRY:
                m_EntryUI.OnBatterBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                m_EnchantUI.OnBatterBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_UPGRADE:
                m_UpgradeUI.OnBatterBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_MIX:
                m_MixUI.CheckRefreshInven();
                break;
        }
    }

    /// <summary>
    /// Reads the current value of the top panel's DH toggle. IsPitcherBtn and IsLineUpBtn read the
    /// pitcher toggle and the inventory panel's lineup toggle the same way.
    /// </summary>
    public bool IsDHBtn()
    {
        return m_topPanel.m_DH_Btn.value;
    }

    public bool IsPitcherBtn()
    {
        return m_topPanel.m_PitcherBtn.value;
    }

    public bool IsLineUpBtn()
    {
        return m_InvenPanel.m_LineUp_Btn.value;
    }


    public void OnPitcherBtn()
    {
       switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_LINEUP:
                m_LineUpUI.OnPitcherBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENTRY:
                m_EntryUI.OnPitcherBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                m_EnchantUI.OnPitcherBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_UPGRADE:
                m_UpgradeUI.OnPitcherBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_MIX:
                m_MixUI.CheckRefreshInven();
                break;
        } 
    }

    /// <summary>
    /// The DH buttons only affect the lineup and entry modes; elsewhere they are ignored.
    /// </summary>
    public void OnDHBtn()
    {
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_LINEUP:
                m_LineUpUI.OnDHBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENTRY:
                m_EntryUI.OnDHBtn();
                break;
            }
    }

    public void OnDHOutBtn()
    {
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_LINEUP:
                m_LineUpUI.OnDHOutBtn();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENTRY:
                m_EntryUI.OnDHOutBtn();
                break;
        }
    }

    public void SetInvenPanel(INVEN_PANEL eType)
    {
        m_InvenPanel.SetType(eType);
    }
    public void SetTopPanel(TOP_PANEL eType)
    {
        m_topPanel.SetType(eType);
    }

    //-----------------------------------------------------------------------------
    public void ChangeScene(TEAMMGR_SCENE eScene, bool bMove = false)
    {
        // OnExit runs first, while m_eScene still names the old mode. OnExit switches on m_eScene,
        // not on its argument.
        OnExit(m_eScene);

        // With bMove, the bottom panel's selection marker is also moved to the new mode.
        if (bMove)
        {
            m_BottomPanel.SetSelectItemMove(eScene);
        }

        // The server notice is sent only when crossing the inventory boundary. Entering inventory
        // from lineup sends eGS_MYITEM, and leaving inventory for enchant sends eGS_MYCARD. Going
        // from inventory to inventory, or from lineup to entry, sends nothing.
        if (eScene == TEAMMGR_SCENE.TEAMMGR_INVENTORY)
        {
            if (m_eScene != TEAMMGR_SCENE.TEAMMGR_INVENTORY)
                GlobalData.GetGameManager().NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYITEM);
        }
        else if (m_eScene == TEAMMGR_SCENE.TEAMMGR_INVENTORY)
            GlobalData.GetGameManager().NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD);

        // Set before the switch, so each OnEnter below sees the new mode.
        m_eScene = eScene;
        switch (eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_LINEUP:
                
                SetTopPanel(TOP_PANEL.TYPE1);
                SetInvenPanel(INVEN_PANEL.TYPE_NONE);
                m_LineUpUI.OnEnter();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENTRY:
                SetTopPanel(TOP_PANEL.TYPE1);
                SetInvenPanel(INVEN_PANEL.TYPE_NONE);
                m_EntryUI.OnEnter();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                SetTopPanel(TOP_PANEL.TYPE2);
                SetInvenPanel(INVEN_PANEL.TYPE_15SLOT_DEFAUT);
                // The first entry into enchant builds its panel under Anchor and initializes it
                // with the shared display manager; later entries reuse it.
                if (m_EnchantUI == null)
                {
                    m_EnchantUI = ICreate.Create<TeamManagement_EnchantUI>("Anchor", "UI/MLB/TeamManagement/EnchantPanel");
                    m_EnchantUI.Initialize(m_CardDisplayMgr,this);
                }
                
                m_EnchantUI.OnEnter();
                break;
            case TEAMMGR_SCENE.TEAMMGR_UPGRADE:
                SetTopPanel(TOP_PANEL.TYPE2);
                SetInvenPanel(INVEN_PANEL.TYPE_15SLOT_DEFAUT);
                m_UpgradeUI.OnEnter();
                break;

            case TEAMMGR_SCENE.TEAMMGR_MIX:
                SetTopPanel(TOP_PANEL.TYPE2);
                SetInvenPanel(INVEN_PANEL.TYPE_15SLOT_COUNT);
                // Mix is created and initialized the same way as enchant, only on first entry.
                if (m_MixUI == null)
                {
                    m_MixUI = ICreate.Create<TeamManagement_MixUI>("Anchor", "UI/MLB/TeamManagement/MixPanel");
                    m_MixUI.Initialize(m_CardDisplayMgr, this);
                }

                m_MixUI.OnEnter();
                break;
            case TEAMMGR_SCENE.TEAMMGR_INVENTORY:
                SetTopPanel(TOP_PANEL.TYPE_NONE);
                SetInvenPanel(INVEN_PANEL.TYPE_NONE);
                m_InventoryUI.OnEnter();
                break;
        }
    }

    /// <summary>
    /// The initial TEAMMGR_MAIN value matches no case, so the first ChangeScene exits nothing.
    /// </summary>
    void OnExit(TEAMMGR_SCENE eScene)
    {
        switch (m_eScene)
        {
            case TEAMMGR_SCENE.TEAMMGR_LINEUP:
                m_LineUpUI.OnExit();
                    break;

            case TEAMMGR_SCENE.TEAMMGR_ENTRY:
                m_EntryUI.OnExit();
                break;

            case TEAMMGR_SCENE.TEAMMGR_ENCHANT:
                m_EnchantUI.OnExit();
                break;

            case TEAMMGR_SCENE.TEAMMGR_INVENTORY:
                m_InventoryUI.OnExit();
                break;
            case TEAMMGR_SCENE.TEAMMGR_UPGRADE:
                m_UpgradeUI.OnExit();
                break;

            case TEAMMGR_SCENE.TEAMMGR_MIX:
                m_MixUI.OnExit();
                break;
        }
    }

    void Update()
    {
       
    }

    /// <summary>
    /// Sizes the display cache for the larger of the two inventory capacities. With 30 batter and
    /// 40 pitcher slots, it requests 40. The entry UI is updated afterwards.
    /// </summary>
    public void InvenExtendResult()
    {
        int nBatterInven = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
        int nPitcherInven = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;
        m_CardDisplayMgr.CreateInvenCache( nBatterInven < nPitcherInven ? nPitcherInven : nBatterInven );
        m_EntryUI.InvenExtendResult();
        
    }

    public void ShowItemDetailPopUp(InvenData Item, ItemInfo itemInfo)
    {
        if (m_ItemDetailpopUp == null)
        {
            m_ItemDetailpopUp = ICreate.Create<ItemDetailPopup>("PopUpPanel", "UI/MLB/TeamManagement/ItemDetailPopUp");
        }
        m_ItemDetailpopUp.OnEnter(Item,itemInfo);
    }

    public void ShowCardDeletePopUp(PlayerCard card)
    {
        if (m_DeletePopup == null)
        {
            m_DeletePopup = ICreate.Create<CardDeletePopup>("PopUpPanel", "UI/MLB/TeamManagement/CardDeletePopUp");
        }
        m_DeletePopup.OnEnter(card);
    }

    /// <summary>
    /// Hides the given object if it is showing and returns true, so the caller stops processing the
    /// back press. A null or already hidden object returns false.
    /// </summary>
    public bool OnPopupBack(GameObject go)
    {
        if (go != null && go.activeSelf)
        {
            go.SetActive(false);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Offers the back press to each effect in a fixed order and stops at the first that claims it.
    /// Effects that were never created are skipped.
    /// </summary>
    public bool OnEffectBack()
    {
        if( m_CardOpenEffect != null && m_CardOpenEffect.OnBack() ) 
            return true;

        if (m_CardOpenEffect_many != null && m_CardOpenEffect_many.OnBack())
            return true;

        if (m_CardenchantEffect != null && m_CardenchantEffect.OnBack() )
            return true;

        if (m_CardLevelUpEffect != null && m_CardLevelUpEffect.OnBack())
            return true;

        if (m_CardMixEffect != null && m_CardMixEffect.OnBack())
            return true;

        return false;
    }
    //----------------------------------------------------------------------
    public bool OnHomeBtn()
    {
        // Returns false whenever the press was handled inside this screen. Only when no popup,
        // effect or sub-scene is open does it return the result of the scene manager's ExitScene.
        // The checks run in order: the detail, delete and item popups, then the effects, then the
        // enchant UI, then the current sub-scene.
        if (m_DetailPopUp != null && OnPopupBack(m_DetailPopUp.gameObject))
        {
            return false;
        }

        if (m_DeletePopup != null && OnPopupBack(m_DeletePopup.gameObject))
            return false;

        if (m_ItemDetailpopUp != null && OnPopupBack(m_ItemDetailpopUp.gameObject))
            return false;

        if (OnEffectBack())
        {
            return false;
        }

        if (m_EnchantUI && m_EnchantUI.OnBack())
        {
            return false;
        }

        if (m_SubScene == TEAMMGR_SUBSCENE.NONE)
            return m_SceneManager.ExitScene();

        // This check sits outside the else-if chain below. Once OnExitSubScene sets NONE, none of
        // the following branches match, so one press leaves only one sub-scene.
        if( m_SubScene == TEAMMGR_SUBSCENE.INVENTORY_ALL)
        {
            OnExitSubScene();
            m_EntryUI.ExitInvenAll();
        }

        if (m_SubScene == TEAMMGR_SUBSCENE.TEAM_DECK)
        {
            OnExitSubScene();
            m_LineUpUI.ExitTeamDeck();
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.MIX)
        {
            OnExitSubScene();
            m_MixUI.ExitSubScene();
        }
        else if (m_SubScene == TEAMMGR_SUBSCENE.ENCHANT_MAT)
        {
            OnExitSubScene();
            m_EnchantUI.ExitSubScene();
        }
        else if( m_SubScene == TEAMMGR_SUBSCENE.UPGRADE)
        {
            OnExitSubScene();
            m_UpgradeUI.ExitSubScene();
        }
        // For a sub-scene with no branch here, m_SubScene is left unchanged and the press is still
        // reported as handled.
        return false;
    }

    void OnHelpBtn(GameObject go)
    {

    }

    /// <summary>
    /// The enchant UI is updated first. The effect plays only when a card is given, and it starts
    /// with that card hidden.
    /// </summary>
    public void EnchantResult(PlayerCard card)
    {
        m_EnchantUI.EnchantResult();

        if( card != null )
        {
            PlayCardEnchantEffect(card);
        }
    }

    public void ExpResult(PlayerCard card)
    {
        m_EnchantUI.ExpResult(card);
    }

    public void PlayCardLeveUpEffect(byte btNewCardType, int UID,PlayerCard matCard1, PlayerCard matCard2,bool bSuccess)
    {
        PlayCardLevelUpEffect(UID, matCard1, matCard2, bSuccess);
    }
 

    /// <summary>
    /// Casts the byte to PLAYERCARD_SLOT_TYPE for the upgrade UI, together with the success flag.
    /// </summary>
    public void UpgradeResult(byte btNewCardType, uint UID, PlayerCard matCard1, PlayerCard matCard2, bool bSuccess)
    {
        m_UpgradeUI.UpgradeResult((PLAYERCARD_SLOT_TYPE)btNewCardType, bSuccess);
    }
    
    /// <summary>
    /// Both overloads and MixResult share one lazily created mix effect, so whichever runs first
    /// creates it.
    /// </summary>
    public void ShowTradeSelectPopup(int[] UID)
    {
        if (m_CardMixEffect == null)
        {
            m_CardMixEffect = CardMixEffect.CreateThis("UI/Effect/CardMixEffect");
        }
        m_CardMixEffect.PlayEffect(UID);
    }
    public void ShowTradeSelectPopup()
    {
        if (m_CardMixEffect == null)
        {
            m_CardMixEffect = CardMixEffect.CreateThis("UI/Effect/CardMixEffect");
        }
        m_CardMixEffect.PlayEffect();
    }
    /// <summary>
    /// The mix UI is refreshed before the mix effect shows the result.
    /// </summary>
    public void MixResult(PlayerCard card)
    {
        m_MixUI.MixResult();
        if (m_CardMixEffect == null)
        {
            m_CardMixEffect = CardMixEffect.CreateThis("UI/Effect/CardMixEffect");
        }
        m_CardMixEffect.MixResult();
    }

    public void UniformEquipResult(byte btEquiped, InvenData InvenItem, ItemInfo itemInfo)
    {
        m_InventoryUI.UniformEquipResult(btEquiped, InvenItem, itemInfo);
    }

    public void ItemUseResult(ItemInfo.E_ITEM_CATEGORY ItemCategory, ITEMRESULT eResult, uint uiUniqueID)
    {
        m_InventoryUI.ItemUseResult(ItemCategory, eResult, uiUniqueID);
    }

    public void ItemDeleteResult(ItemInfo.E_ITEM_CATEGORY ItemCategory)
    {
        m_InventoryUI.ItemDeleteResult(ItemCategory);
    }

    public void LineUpUseItemResult()
    {
        m_LineUpUI.UseItemResult();
    }

    public void DeleteCardResult()
    {
        m_EntryUI.DeleteCardResult();
    }

    /// <summary>
    /// Routed by mode: entry and lineup each refresh their own view, and in any other mode the
    /// result is ignored.
    /// </summary>
    public void EntryChangeResult()
    {
        if( m_eScene == TEAMMGR_SCENE.TEAMMGR_ENTRY )
            m_EntryUI.EntryChangeResult();
        else if( m_eScene == TEAMMGR_SCENE.TEAMMGR_LINEUP)
            m_LineUpUI.PositionChangeResult();

    }

    public void BatterDefencePositionResult()
    {
        m_LineUpUI.PositionChangeResult();
    }

    /// <summary>
    /// Maps the slot type to an inventory type. An unmatched slot type falls back to the batter
    /// lineup before the display manager refreshes the card.
    /// </summary>
    public void RefreshPlayerCard(PLAYERCARD_SLOT_TYPE eType, uint uiUniqueID )
    {
        TEAMMGR_INVENTYPE invenType = TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER;
        switch (eType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                invenType = TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER;
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                invenType = TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER;
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                invenType = TEAMMGR_INVENTYPE.INVENTYPE_BATTER;
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                invenType = TEAMMGR_INVENTYPE.INVENTYPE_PITCHER;
                break;
        }
        m_CardDisplayMgr.RefreshPlayerCard(invenType ,uiUniqueID);
    }
}

/*
 * Runs the inventory panel of a team management screen, which shows either a coupon grid or a
 * uniform grid, plus a view of the equipped uniform with its name, photo, remaining time and up to
 * three stats. Initialize looks up every widget and table by name once, and every other method
 * relies on the fields it fills, so it must run first. SetInventory rebuilds a grid from the
 * player's inventory list and pads it with empty buy slots up to the owned slot count. Each slot
 * reports taps to ItemInvenSlotDelegate, which sends equip or open requests to the scene manager
 * or jumps to the shop. The outcomes come back through UniformEquipResult, ItemUseResult and
 * ItemDeleteResult, which rebuild grids or update counts in place and refresh the equipped-uniform
 * view.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TeamManagement_InventoryUI
{
    /// <summary>
    /// Root of the panel; OnEnter shows it and OnExit and the end of Initialize hide it.
    /// </summary>
    private GameObject m_Top;
    private GameObject m_InventoryItemGroup;
    private GameObject m_InventoryUniformGroup;
    private GameObject m_InvenItemList;         // 00_UI/Panels/InventoryPanel/InventoryItemGroup/InventoryItemList/InventoryItemList_Grid
    private GameObject m_InvenUniformList;      // 00_UI/Panels/InventoryPanel/InventoryItemGroup/InventoryUniformList/InventoryUniformList_Grid
    
    /// <summary>
    /// Tab toggles; UniformEquipResult reads m_ItemBtn.value to tell whether the uniform tab is the
    /// one showing.
    /// </summary>
    private UIToggle m_UniformBtn;
    private UIToggle m_ItemBtn;
    /// <summary>
    /// Enabled by EquipUniform when a real uniform item is shown and disabled by SetDefaultUniform,
    /// since the default uniform cannot be taken off.
    /// </summary>
    private UIImageButton m_UniformReleaseBtn;
    private UILabel m_UniformName;

    private GameObject m_EquipedUniformDisplay;
    /// <summary>
    /// Holds remaining days or hours for time-limited uniforms, or a stack count such as "x3"
    /// otherwise; the title label beside it says which.
    /// </summary>
    private UILabel m_EquipedItemRemainDays;
    private UILabel m_EquipedItemRemainDaysTitle;

    /// <summary>
    /// Stat name labels for arrStat[0], [1] and [2] of the shown uniform, paired with the value
    /// labels below.
    /// </summary>
    private UILabel m_UniformAbility1;
    private UILabel m_UniformAbility2;
    private UILabel m_UniformAbility3;

    private UILabel m_UniformAbilityValue1;
    private UILabel m_UniformAbilityValue2;
    private UILabel m_UniformAbilityValue3;

    /// <summary>
    /// Both tables stay null until Initialize fetches them from the level manager's table manager.
    /// </summary>
    private BCommonStringTBL m_CommonStringTBL = null;
    private BItemTBL m_ItemTbl = null;
    

    /// <summary>
    /// GameObject.Find only returns active objects, so every widget named here must be active when
    /// this runs; for that reason the panel is hidden only at the very end, after all lookups.
    /// </summary>
    public void Initialize()
    {
        m_Top                       = GameObject.Find("InventoryPanel");
        m_InventoryItemGroup        = GameObject.Find("InventoryItemGroup");
        m_InventoryUniformGroup     = GameObject.Find("InventoryUniformGroup");

        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_ItemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        #region item
        m_InvenItemList = GameObject.Find("InventoryItemList_Grid");
        // btn
        m_UniformBtn    = GameObject.Find("InventoryUniform_Btn").GetComponent<UIToggle>();
        m_ItemBtn       = GameObject.Find("InventoryItem_Btn").GetComponent<UIToggle>();

        #endregion

        #region outfit
        m_InvenUniformList = GameObject.Find("InventoryUniformList_Grid");
        m_UniformName                   = GameObject.Find("InventoryUniformName").GetComponent<UILabel>();
        m_EquipedUniformDisplay         = GameObject.Find("InventoryUniform_Display");
        m_EquipedItemRemainDays         = GameObject.Find("InventoryUniformRemainDaysValue").GetComponent<UILabel>();
        m_EquipedItemRemainDaysTitle    = GameObject.Find("InventoryUniformRemainDays").GetComponent<UILabel>();
        
        m_UniformAbility1               = GameObject.Find("InventoryUniformStat1").GetComponent<UILabel>();
        m_UniformAbility2               = GameObject.Find("InventoryUniformStat2").GetComponent<UILabel>();
        m_UniformAbility3               = GameObject.Find("InventoryUniformStat3").GetComponent<UILabel>();
        m_UniformAbilityValue1          = GameObject.Find("InventoryUniformStat1Value").GetComponent<UILabel>();
        m_UniformAbilityValue2          = GameObject.Find("InventoryUniformStat2Value").GetComponent<UILabel>();
        m_UniformAbilityValue3          = GameObject.Find("InventoryUniformStat3Value").GetComponent<UILabel>();
        #endregion
        // Click handlers are attached once here; calling Initialize again would replace them with
        // the same handlers.
        GameObject.Find("InventoryItem_Btn").GetComponent<UIButton>().ClickDelegate = OnItemBtn;
        GameObject.Find("InventoryUniform_Btn").GetComponent<UIButton>().ClickDelegate = OnUniformBtn;
        GameObject.Find("InventoryUniformReleaseBtn").GetComponent<UIImageButton>().onClick = OnTakeOffUniform;
        m_UniformReleaseBtn  = GameObject.Find("InventoryUniformReleaseBtn").GetComponent<UIImageButton>();
        // Hidden until OnEnter so the panel stays invisible while the scene is set up.
        m_Top.SetActive(false);
    }

    public void OnExit()
    {
        m_Top.SetActive(false);
        GlobalUIManager.Instance.ShowTopbar(false, GLOBALUI_TYPE.DEFAULT);
    }

    /// <summary>
    /// Every entry resets to the item tab showing the coupon category and marks the item toggle on,
    /// whatever tab was open last time.
    /// </summary>
    public void OnEnter()
    {
        m_Top.SetActive(true);

        m_InventoryUniformGroup.SetActive(false);
        m_InventoryItemGroup.SetActive(true);

        SetInventory(ItemInfo.E_ITEM_CATEGORY.E_COUPON);
        m_ItemBtn.value = true;
        // Shows the equipped uniform if one exists, otherwise the team's default uniform.
        SetDefaultUniform();
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.LEAGUE_RECORD_HIDE);
        GlobalUIManager.Instance.SetPageTitle(BCommonStringTBL.GetStringG(1019356));    // 아이템

        // Player NEW_ITEM_TAG Set
        GlobalData.GetLevelManager().m_MyItemManager.NEW_ITEM_TAG = false;
    }

    /// <summary>
    /// Uniforms use their own grid; every other category, coupon and item alike, shares the item
    /// grid.
    /// </summary>
    GameObject GetInvenList(ItemInfo.E_ITEM_CATEGORY ItemCategory)
    {
        if(ItemInfo.E_ITEM_CATEGORY.E_UNIFORM == ItemCategory)
        {
            return m_InvenUniformList;
        }
        else
        {
            return m_InvenItemList;
        }
    }

    /// <summary>
    /// Owned slot capacity per category from the player's personal info; any other category gets 0,
    /// so no empty slots are added for it.
    /// </summary>
    int GetTeamItemSlotCount(ItemInfo.E_ITEM_CATEGORY eCategory)
    {
        switch (eCategory)
        {
            case ItemInfo.E_ITEM_CATEGORY.E_UNIFORM:    return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount;
            case ItemInfo.E_ITEM_CATEGORY.E_ITEM:       return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount;
            case ItemInfo.E_ITEM_CATEGORY.E_COUPON:     return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount;
        }

        return 0;
    }

    /// <summary>
    /// Clears the category's grid, adds one slot per inventory entry of that category, then fills
    /// the rest with empty buy slots.
    /// </summary>
    public void SetInventory(ItemInfo.E_ITEM_CATEGORY eCategory)
    {
        GameObject Grid = GetInvenList(eCategory);
        // Destroy is deferred to the end of the frame, so childCount stays the same during this
        // loop and indexing by i still reaches every child.
        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            GameObject.Destroy(Grid.transform.GetChild(i).gameObject);
        }
        // Detaching right away keeps the dying children out of the grid, so the reposition below
        // lays out only the new slots.
        Grid.transform.DetachChildren();

        int Count = 0;
        List<InvenData> listInven = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM);
        foreach (var item in listInven)
        {
            ItemInfo itemInfo = null;
            // Entries missing from the item table are skipped and not counted, so they leave room
            // for an extra empty slot.
            if (m_ItemTbl.FindFromTBL(item.ItemUID, out itemInfo))
            {
                if (itemInfo.ItemCategory == eCategory)
                {
                    GameObject obj = GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/ItemInvenSlotA")) as GameObject;
                    obj.GetComponent<ItemInvenListItem>().Init(item, itemInfo, this.ItemInvenSlotDelegate);
                    obj.transform.parent = Grid.transform;
                    obj.transform.localScale = Vector3.one;

                    ++Count;
                }
            }
        }

        // With 10 owned slots and 7 matching items, nEmpty is 3; if items outnumber slots, nEmpty
        // is negative and no empty slots are added.
        int nEmpty = GetTeamItemSlotCount(eCategory) - Count;
        for (int i = 0; i < nEmpty; ++i)
        {
            GameObject InvenSlot = GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/ItemInvenSlotEmpty")) as GameObject;
            InvenSlot.transform.Find("BuyBtn").GetComponent<UIImageButton>().onClick = OnBuyBtn;
            InvenSlot.transform.parent = Grid.transform;
            InvenSlot.transform.localScale = Vector3.one;
        }

        // Asks the UIGrid to lay out its children again on its next update.
        Grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// The shop category follows the active group: the item group opens the item shop, and any
    /// other state opens the uniform shop.
    /// </summary>
    void OnBuyBtn(GameObject go)
    {
        if (this.m_InventoryItemGroup.activeSelf)
        {
            GlobalData.GetLevelManager().SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_ITEM);
        }
        else
        {
            GlobalData.GetLevelManager().SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_UNIFORM);
        }
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
    }

    /// <summary>
    /// btEquiped 1 means equipped; any other value means taken off. After equipping, the uniform
    /// grid is always rebuilt. After taking off, it is rebuilt only while the item toggle is off.
    /// </summary>
    public void UniformEquipResult(byte btEquiped, InvenData InvenItem, ItemInfo itemInfo)
    {
        if (btEquiped == 1) // 장착
        {
            EquipUniform(InvenItem, itemInfo);
            SetInventory(ItemInfo.E_ITEM_CATEGORY.E_UNIFORM);
        }
        else                // 장착해제
        {
            SetDefaultUniform();
            if (false == m_ItemBtn.value)
                SetInventory(ItemInfo.E_ITEM_CATEGORY.E_UNIFORM);
        }
    }

    /// <summary>
    /// Only REFRESH and CHANGECOUNT are handled; any other result does nothing.
    /// </summary>
    public void ItemUseResult(ItemInfo.E_ITEM_CATEGORY ItemCategory, ITEMRESULT eResult, uint uiUniqueID)
    {
        // A full rebuild follows REFRESH, since the item may be gone; CHANGECOUNT only updates
        // the matching slot's count in place.
        if (eResult == ITEMRESULT.REFRESH)
        {
            SetInventory(ItemCategory);
        }
        else if (eResult == ITEMRESULT.CHANGECOUNT)
        {
            GameObject Grid = GetInvenList(ItemCategory);
            for (int i = 0; i < Grid.transform.childCount; i++)
            {
                // Empty buy slots have no ItemInvenListItem and are skipped.
                ItemInvenListItem invenItme = Grid.transform.GetChild(i).GetComponent<ItemInvenListItem>();
                if (invenItme != null)
                {
                    if (invenItme.m_Item.ItemUniqueID == uiUniqueID)
                    {
                        invenItme.SetCount(GlobalData.GetLevelManager().m_MyItemManager.GetItemCount(uiUniqueID));
                        // Stops at the first slot whose unique ID matches; if none matches,
                        // nothing changes.
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Always rebuilds the category's grid before the success popup opens.
    /// </summary>
    public void ItemDeleteResult(ItemInfo.E_ITEM_CATEGORY ItemCategory)
    {
        SetInventory(ItemCategory);
        //Use_Item_ok_notice 아이템 사용에 성공했습니다.
        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),
            BCommonStringTBL.GetStringG(220398), false, null, null));
    }

    /// <summary>
    /// Passed to each filled slot in SetInventory. EQUIP sends 1 as its first argument, which
    /// UniformEquipResult later sees as equipped. BUY always opens the uniform shop, unlike
    /// OnBuyBtn, which checks the active group.
    /// </summary>
    public void ItemInvenSlotDelegate(USEITEM_TYPE type, InvenData Item, ItemInfo itemInfo)
    {
        switch (type)
        {
            case USEITEM_TYPE.EQUIP:
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).REQ_TEAMITEM_EQUIP(1, (int)Item.ItemUniqueID, 1, 1);
                break;
            case USEITEM_TYPE.USE:
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).REQ_RANDOMBOX_OPEN(3, (int)Item.ItemUniqueID);
                break;
            case USEITEM_TYPE.DETAIL:
                ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.ShowItemDetailPopUp(Item, itemInfo);
                break;
            case USEITEM_TYPE.BUY:
                GlobalData.GetLevelManager().SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_UNIFORM);
                GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
                break;
        }
    }

    /// <summary>
    /// Prefers the uniform that GetEquipUniform reports for argument 1; only when none is found
    /// does it show the rule-chosen default with all stats cleared.
    /// </summary>
    private void SetDefaultUniform()
    {
        InvenData EquipedUniform = null;
        ItemInfo EquipedUnifromIteminfo = null;

        if (GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform(out EquipedUniform, out EquipedUnifromIteminfo, (byte)1))
        {
            EquipUniform(EquipedUniform, EquipedUnifromIteminfo);
            return;
        }
        uint needUniformID = GameRule.GetUniformID(true);
        BplayerTeamUniformTBL PlayerTeamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform UniformInfo = null;
        // If the default uniform is missing from the table, the error is logged and the view keeps
        // whatever it showed before.
        if (!PlayerTeamUniformTBL.FindFromTBL(needUniformID, out UniformInfo))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + needUniformID);
            return;
        }

        // 이름 변경
        m_UniformName.text = UniformInfo.m_Name;

        // 텍스쳐 변경
        Texture2D uniformPhoto = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + System.IO.Path.GetFileName(UniformInfo.m_UniformPhoto), UniformInfo.m_UniformPhoto, false) as Texture2D;

        m_EquipedUniformDisplay.GetComponent<UITexture>().mainTexture = uniformPhoto;
        
        // 능력치 없으니 다 지우자!
        m_EquipedItemRemainDays.text = string.Empty;
        m_EquipedItemRemainDaysTitle.text = string.Empty;

        // Only the texts are cleared; the stat labels keep whatever active state EquipUniform last
        // gave them.
        m_UniformAbility1.text = string.Empty;
        m_UniformAbility2.text = string.Empty;
        m_UniformAbility3.text = string.Empty;

        m_UniformAbilityValue1.text = string.Empty;
        m_UniformAbilityValue2.text = string.Empty;
        m_UniformAbilityValue3.text = string.Empty;


        m_UniformReleaseBtn.isEnabled = false;
    }

    /// <summary>
    /// The uniform row is found through itemInfo.EffectValue, while the shown name comes from the
    /// item's own name index.
    /// </summary>
    public void EquipUniform(InvenData Item, ItemInfo itemInfo)
    {

        m_EquipedUniformDisplay.SetActive(true);

        BplayerTeamUniformTBL PlayerTeamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform UniformInfo = null;
        if (!PlayerTeamUniformTBL.FindFromTBL(itemInfo.EffectValue, out UniformInfo))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + itemInfo.EffectValue);
            return;
        }

        // 이름 변경
        m_UniformName.text = m_CommonStringTBL.GetString(itemInfo.ItemNameIndex);

        // 텍스쳐 변경
        Texture2D uniformPhoto = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + System.IO.Path.GetFileName(UniformInfo.m_UniformPhoto), UniformInfo.m_UniformPhoto, false) as Texture2D;

        m_EquipedUniformDisplay.GetComponent<UITexture>().mainTexture = uniformPhoto;

        // 능력치 변경
        if (itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_TIMELIMIT)
        {
            // ItemExpire is read as an OLE Automation date, and the time left is measured against
            // the local clock.
            TimeSpan timespan = DateTime.FromOADate(Item.ItemExpire) - DateTime.Now;
            // The cast applies to TotalHours + 1 before the integer division: 47.5 hours gives 48
            // / 24 = 2 days, while 22.5 hours gives 23 / 24 = 0, so the hour branch runs.
            int nDay = (int)(timespan.TotalHours + 1) / 24;
            if (nDay < 1)
            {
                // For 22.5 hours left, (int)22.5 + 1 shows 23, and 0.5 hours left shows 1.
                int Hours = (int)timespan.TotalHours + 1;
                m_EquipedItemRemainDays.text = Hours.ToString();
                m_EquipedItemRemainDaysTitle.text = BCommonStringTBL.GetStringG(1060381);
            }
            else
            {
                m_EquipedItemRemainDays.text = nDay.ToString();
                m_EquipedItemRemainDaysTitle.text = BCommonStringTBL.GetStringG(220055);
            }
        }
        else
        {
            m_EquipedItemRemainDays.text = "x" + Item.StackCount.ToString();
            m_EquipedItemRemainDaysTitle.text = string.Empty;
        }

        // 능력치 1
        if (itemInfo.arrStat[0].StatValue == -1)
        {
            m_UniformAbilityValue1.gameObject.SetActive(false);
            m_UniformAbility1.gameObject.SetActive(false);
        }
        else
        {
            m_UniformAbilityValue1.gameObject.SetActive(true);
            m_UniformAbility1.gameObject.SetActive(true);

            m_UniformAbility1.text = BItemTBL.GetItemStatString(itemInfo.arrStat[0].StatCategory);
            m_UniformAbilityValue1.text = itemInfo.arrStat[0].StatValue.ToString();
        }

        // 능력치 2
        if (itemInfo.arrStat[1].StatValue == -1)
        {
            m_UniformAbilityValue2.gameObject.SetActive(false);
            m_UniformAbility2.gameObject.SetActive(false);
        }
        else
        {
            m_UniformAbilityValue2.gameObject.SetActive(true);
            m_UniformAbility2.gameObject.SetActive(true);

            m_UniformAbility2.text = BItemTBL.GetItemStatString(itemInfo.arrStat[1].StatCategory);
            m_UniformAbilityValue2.text = itemInfo.arrStat[1].StatValue.ToString();
        }

        // 능력치 3
        if (itemInfo.arrStat[2].StatValue == -1)
        {
            m_UniformAbilityValue3.gameObject.SetActive(false);
            m_UniformAbility3.gameObject.SetActive(false);
        }
        else
        {
            m_UniformAbilityValue3.gameObject.SetActive(true);
            m_UniformAbility3.gameObject.SetActive(true);
            m_UniformAbility3.text = BItemTBL.GetItemStatString(itemInfo.arrStat[2].StatCategory);
            m_UniformAbilityValue3.text = itemInfo.arrStat[2].StatValue.ToString();
        }

        m_UniformReleaseBtn.isEnabled = true;
    }

    /// <summary>
    /// Highlights the item tab label in white and greys the other at 0.59; the item tab lists the
    /// coupon category.
    /// </summary>
    void OnItemBtn()
    {
        m_InventoryUniformGroup.SetActive(false);
        m_InventoryItemGroup.SetActive(true);
        m_ItemBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
        m_UniformBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.59f, 0.59f, 0.59f);

        SetInventory(ItemInfo.E_ITEM_CATEGORY.E_COUPON);
    }

    /// <summary>
    /// Mirrors OnItemBtn for the uniform tab and rebuilds the uniform grid.
    /// </summary>
    void OnUniformBtn()
    {
        m_InventoryUniformGroup.SetActive(true);
        m_InventoryItemGroup.SetActive(false);
        m_ItemBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.59f, 0.59f, 0.59f);
        m_UniformBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);

        SetInventory(ItemInfo.E_ITEM_CATEGORY.E_UNIFORM);
    }

    void OnTakeOffUniform(GameObject go)
    {
        // A UID of 0 means no uniform is equipped, so no request is sent. Otherwise 0 is sent as
        // the first argument, and the outcome returns through UniformEquipResult.
        uint uiUniformUID = GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform((byte)1);
        if (0 != uiUniformUID)
        {
            ((TeamManagementSceneManager)GlobalData.GetGameManager()).REQ_TEAMITEM_EQUIP(0, (int)uiUniformUID, 0, 1);
        }
    }
}

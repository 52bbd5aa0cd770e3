/*
 * Builds and drives the mission screen. Initialize finds each widget by its scene object name and
 * fills the fixed labels from the common string table. It also creates the four main-menu buttons
 * and sets up the three-page season reward carousel. The league season panel is filled only when
 * the team target is nonzero; otherwise its menu toggle is greyed out and disabled. Callers
 * rebuild the mission list through ClearMissionLIst, AddMissionItem and SetMissionCount, and
 * switch views with SetStateMenuBtn and SetActiveTeamGoal. Ready rewards are claimed through
 * OnClickRewardBtn, and the carousel's centering callback keeps the page dots and item names in
 * step.
 */
using UnityEngine;

public class MissionSceneUI : SceneUI
{
    /// <summary>
    /// Set by casting the manager passed to Initialize. The back and reward handlers both call into
    /// it.
    /// </summary>
    private MissionSceneManager m_SceneManager;

    // data tbl
    private BCommonStringTBL m_CommonStringTBL = null;
    private BItemTBL m_ItemTBL = null;
    private BRewardTBL m_RewardTBL = null;

    // Team Mission
    private UIPanel         m_MissionListPanel = null;
    private UIGrid          m_MissionListGrid = null;
    private UILabel         m_CompleteCountText = null;

    // League Obj
    private GameObject      m_ListBG = null;
    private GameObject      m_SeasonGoalGroup = null;
    private UILabel         m_ModeResult = null;
    private UILabel         m_LevelResult = null;
    private UILabel         m_GoalResult = null;
    private UILabel         m_ResultDesc = null;

    private GameObject      m_RewardItemList = null;
    private Vector3         m_RewardItemListOriginalPos = Vector3.zero;

    private UIGrid          m_RewardItemListGrid = null;
    /// <summary>
    /// Three parallel arrays indexed by carousel page 0–2. Pages 0 and 1 hold the league-start
    /// rewards and page 2 holds the season-goal reward.
    /// </summary>
    private UILabel[]       m_RewardItemName = null;
    private UISprite[]      m_RewardItemPage = null;
    private GameObject[]    m_RewardItemListInfo = null;

    // Btns
    private UIToggle[]      m_MenuBtnGroup = null;

    // MainMenuBtns
    private GameObject      m_InventoryNew = null;
    private GameObject      m_BtnListGrid = null;
    private GameObject      m_BtnListPanel = null;
    /// <summary>
    /// Fixed at four slots. Initialize instantiates one MainBtn prefab per slot, and the slot index
    /// decides its label and click handler.
    /// </summary>
    private GameObject[]    m_Btn = new GameObject[4];

    public MissionSceneUI()
    {
    }

    public override int GetClassType()
    {
        return 13;
    }

    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        m_SceneManager = manager as MissionSceneManager;

        m_CommonStringTBL   = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_ItemTBL           = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        m_RewardTBL         = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_REWARD_TBL) as BRewardTBL;

        // Team Mission UI
        m_MissionListPanel  = GameObject.Find("MissioinList_Panel").GetComponent<UIPanel>();
        m_MissionListGrid   = GameObject.Find("MissionList_Grid").GetComponent<UIGrid>();
        m_CompleteCountText = GameObject.Find("CompleteCount_Label").GetComponent<UILabel>();
               
        // League Mission UI
        m_ListBG            = GameObject.Find("ListBG");
        m_SeasonGoalGroup   = GameObject.Find("SeasonGolGrouop");
        m_ModeResult        = GameObject.Find("ModeResult").transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        m_LevelResult       = GameObject.Find("LevelResult").transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        m_GoalResult        = GameObject.Find("GoalResult").transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        m_ResultDesc        = GameObject.Find("ResultDesc").transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        // Joins three common strings with a blank line between each.
        m_ResultDesc.text   = m_CommonStringTBL.GetString(1009023) +
                              "\n\n" + m_CommonStringTBL.GetString(1009024) +
                              "\n\n" + m_CommonStringTBL.GetString(1009025);

        m_RewardItemList            = GameObject.Find("RewardItemList");
        m_RewardItemListOriginalPos = m_RewardItemList.transform.localPosition;

        m_RewardItemListGrid = GameObject.Find("RewardItemList_Grid").GetComponent<UIGrid>();
        // After a drag snaps a reward to the centre, this callback works out which page is showing
        // and updates the dots and name labels.
        m_RewardItemListGrid.GetComponent<UICenterOnChild>().onFinished = OnRewardItemListDragFinished;
        m_RewardItemName = new UILabel[3];
        m_RewardItemName[0] = GameObject.Find("RewardItemName1").GetComponent<UILabel>();
        m_RewardItemName[1] = GameObject.Find("RewardItemName2").GetComponent<UILabel>();
        m_RewardItemName[2] = GameObject.Find("RewardItemName3").GetComponent<UILabel>();

        m_RewardItemPage = new UISprite[3];
        m_RewardItemPage[0] = GameObject.Find("RewardPage1").GetComponent<UISprite>();
        m_RewardItemPage[1] = GameObject.Find("RewardPage2").GetComponent<UISprite>();
        m_RewardItemPage[2] = GameObject.Find("RewardPage3").GetComponent<UISprite>();
        // All pages start unselected with their names hidden. OnSelectedSlot(0) below then selects
        // the first page.
        for (int i = 0;i < 3;++i)
        {
            m_RewardItemPage[i].spriteName = "page list_0";
            m_RewardItemName[i].gameObject.SetActive(false);
        }

        // Allocated before SetSeasonInfo because RefreshRewardItem stores each spawned reward
        // object here by page. When the team target is 0, all three entries stay null.
        m_RewardItemListInfo = new GameObject[3];
        // m_MenuBtnGroup is not assigned yet at this point, so the disabled branch finds Menu4 by
        // name. It greys its label to RGB 0.59 and turns off the toggle so the season view cannot
        // be chosen.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamTarget > 0)
        {
            SetSeasonInfo();
        }
        else
        {
            GameObject.Find("Menu4").transform.FindChild("Label").gameObject.GetComponent<UILabel>().color = new Color(0.59f, 0.59f, 0.59f);
            GameObject.Find("Menu4").GetComponent<UIToggle>().isEnabled = false;
        }

        // Highlights page 0. repositionNow then lays out whatever reward objects SetSeasonInfo
        // parented under the grid.
        OnSelectedSlot(0);
        m_RewardItemListGrid.repositionNow = true;

        // Set Default Option
        SetActiveTeamGoal(false);

        // Back Btn
        GameObject backBtn = GameObject.Find("LeftBtn");
        backBtn.GetComponent<UIImageButton>().onClick = OnClickBackBtn;
        backBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        Utility.ChangeHomeBtn(backBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());

        // Title Name
        GameObject.Find("Panel(T)").transform.FindChild("Label").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1004001);

        m_MenuBtnGroup = new UIToggle[4];
        m_MenuBtnGroup[0] = GameObject.Find("Menu1").GetComponent<UIToggle>();
        m_MenuBtnGroup[1] = GameObject.Find("Menu2").GetComponent<UIToggle>();
        m_MenuBtnGroup[2] = GameObject.Find("Menu3").GetComponent<UIToggle>();
        m_MenuBtnGroup[3] = GameObject.Find("Menu4").GetComponent<UIToggle>();
        // Labels come from consecutive string IDs: Menu1 gets 1004004 and Menu4 gets 1004007. New
        // marks start hidden until RefreshMissionNewMark shows them.
        for (int i = 0; i < 4; ++i)
        {
            m_MenuBtnGroup[i].transform.FindChild("Label").GetComponent<UILabel>().text = m_CommonStringTBL.GetString((uint)(1004004 + i));
            m_MenuBtnGroup[i].transform.FindChild("NewMark").gameObject.SetActive(false);
        }

        m_BtnListPanel = GameObject.Find("MainBtnList");
        m_BtnListGrid = GameObject.Find("MainBtnList_Grid");
        // Each button is added as a child of the grid and initialised. The grid is repositioned
        // once after all four exist.
        for (int i = 0; i < m_Btn.Length; ++i)
        {
            m_Btn[i] = NGUITools.AddChild(m_BtnListGrid, Resources.Load("UI/MLB/TeamManagement/MainBtn") as GameObject);
            m_Btn[i].GetComponent<UIDragPanelContents_Btn>().Init();
        }

        m_BtnListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_Btn[0].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_SeasonHistory;
        m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001023));
        // Slot 1 gets the CLICK state and no click handler, unlike slots 0, 2 and 3, which each
        // open another scene.
        m_Btn[1].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
        m_Btn[1].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001021));
        m_Btn[2].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Achievement;
        m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001022));
        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_mail;
        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(220624));

        m_InventoryNew = GameObject.Find("InventoryNewMark");
        // The inventory new mark is shown only while the stored mail count is above zero.
        if (0 < GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_usMailCount)
        {
            m_InventoryNew.SetActive(true);
        }
        else
        {
            m_InventoryNew.SetActive(false);
        }

        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.MONEY);
        return true;
    }

    void Start()
    {
    }

    public override void Destroy()
    {
    }

    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {
        return true;
    }

    public override void Update()
    {
    }

    /// <summary>
    /// Turns on exactly the toggle at index and turns the rest off. An index outside 0–3 turns all
    /// four off.
    /// </summary>
    public void SetStateMenuBtn(int index)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (index == i)
            {
                m_MenuBtnGroup[i].Set(true);
            }
            else
            {
                m_MenuBtnGroup[i].Set(false);
            }
        }
    }

    //====================================
    // 리그미션
    void SetSeasonInfo()
    {
        LEAGUE_TYPE eType = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueType;
        LEAGUE_LEVEL eLevel = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel;

        // A league type not matched here leaves the mode label with its existing text; the level
        // switch below behaves the same way.
        switch (eType)
        {
            case LEAGUE_TYPE.eLT_1_3_TIME:
                {
                    m_ModeResult.text = m_CommonStringTBL.GetString(1009010) + "\n" + m_CommonStringTBL.GetString(1009013);
                }
                break;
            case LEAGUE_TYPE.eLT_2_3_TIME:
                {
                    m_ModeResult.text = m_CommonStringTBL.GetString(1009009) + "\n" + m_CommonStringTBL.GetString(1009012);
                }
                break;
            case LEAGUE_TYPE.eLT_FULL_TIME:
                {
                    m_ModeResult.text = m_CommonStringTBL.GetString(1009008) + "\n" + m_CommonStringTBL.GetString(1009011);
                }
                break;
            default:
                {

                }
                break;
        }

        switch (eLevel)
        {
            case LEAGUE_LEVEL.eLL_EASY:
                {
                    m_LevelResult.text = m_CommonStringTBL.GetString(1009016) + "\n\n" + m_CommonStringTBL.GetString(1009020);
                }
                break;
            case LEAGUE_LEVEL.eLL_NORMAL:
                {
                    m_LevelResult.text = m_CommonStringTBL.GetString(1009015) + "\n\n" + m_CommonStringTBL.GetString(1009019);
                }
                break;
            case LEAGUE_LEVEL.eLL_HARD:
                {
                    m_LevelResult.text = m_CommonStringTBL.GetString(1009014) + "\n\n" + m_CommonStringTBL.GetString(1009018);
                }
                break;
            default:
                {

                }
                break;
        }

        // Combines type and level into the league start table key. For example, type value 1 and
        // level value 2 give 1*9 + 2*3 = 15.
        int nLeagueCode = (int)eType * 9 + (int)eLevel * 3;

        BLeagueStartTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_START_TBL) as BLeagueStartTBL;
        BLeagueStart data;
        // A missing key logs an error and returns before any reward page or goal text is filled,
        // so the carousel stays empty.
        if (false == tbl.FindFromTBL((uint)nLeagueCode, out data))
        {
            Debug.LogError("SetSeasonInfo Initialize BLeagueStartTBL ID not Exist!! ID : " + nLeagueCode);
            return;
        }

        // Reward Item
        RefreshRewardItem(0, data.m_RewardItemID1, data.m_RewardItemCount1);
        // Pages 0 and 1 are filled before the goal lookup. If that lookup fails, these two pages
        // stay filled while page 2 and the goal label do not.
        RefreshRewardItem(1, data.m_RewardItemID2, data.m_RewardItemCount2);

        uint nTarget = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamTarget;

        BLeagueGoalTBL goalTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_GOAL_TBL) as BLeagueGoalTBL;
        BLeagueGoal goalData = null;

        if (false == goalTBL.FindFromTBL(nTarget, out goalData))
        {
            Debug.LogError("SetModeText BLeagueGoalTBL ID not Exist!! ID : " + nTarget);
            return;
        }

        m_GoalResult.text = m_CommonStringTBL.GetString((uint)goalData.m_StringID);

        // Reward Item
        RefreshRewardItem(2, goalData.m_RewardItemUID, goalData.m_RewardItemCount);
    }

    /// <summary>
    /// Spawns one SeasonRewardItem under the carousel grid for the given page, sets its icon, and
    /// writes "name(count)" into that page's label; a count of 5 gives "Name(5)". An unknown item
    /// UID logs an error and leaves that page's slot and label unchanged. The page must be 0–2 to
    /// fit the arrays.
    /// </summary>
    void RefreshRewardItem(int page, uint itemUID, uint count)
    {
        BItemTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo data = null;

        if (false == tbl.FindFromTBL(itemUID, out data))
        {
            Debug.LogError("AddRewardItem BItemTBL ID not Exist!! ID : " + itemUID);
            return;
        }

        m_RewardItemListInfo[page] = Object.Instantiate(Resources.Load("UI/MLB/SeasonRewardItem")) as GameObject;
        m_RewardItemListInfo[page].transform.FindChild("ItemIcon").gameObject.GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(data);
        // Setting transform.parent keeps the world scale, so the local scale is reset to one
        // afterwards to match the grid.
        m_RewardItemListInfo[page].transform.parent = m_RewardItemListGrid.transform;
        m_RewardItemListInfo[page].transform.localScale = Vector3.one;
        m_RewardItemName[page].text = string.Format("{0}({1})", m_CommonStringTBL.GetString(data.ItemNameIndex), count);
    }

    void OnRewardItemListDragFinished()
    {
        // centeredObject is null when nothing is centred, and then the page selection is left as
        // it is.
        GameObject centerObj = m_RewardItemListGrid.GetComponent<UICenterOnChild>().centeredObject;
        if (centerObj != null)
        {
            float posX = centerObj.transform.localPosition.x;
            // The page comes from the x offset divided by the cell width and truncated. For
            // example, an x of 600 with a cell width of 300 selects page 2.
            int index = (int)(posX / m_RewardItemListGrid.cellWidth);

            OnSelectedSlot(index);
        }
    }

    /// <summary>
    /// Marks the page at index with the selected dot and shows its item name, and resets the other
    /// two. An index outside 0–2 leaves every page unselected.
    /// </summary>
    void OnSelectedSlot(int index)
    {
        for (int i = 0; i < 3; ++i)
        {
            if (i == index)
            {
                m_RewardItemPage[i].spriteName = "page list_1";
                m_RewardItemName[i].gameObject.SetActive(true);
            }
            else
            {
                m_RewardItemPage[i].spriteName = "page list_0";
                m_RewardItemName[i].gameObject.SetActive(false);
            }
        }
    }

    public void OnClickBtn_SeasonHistory()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);

        // Shows the loading UI before pushing the next scene. The mail handler passes true to
        // PushScene where the other two pass false.
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueHallOfFameScene, false);
    }

    public void OnClickBtn_Achievement()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);

        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().PushScene(GameScene.AchievementScene, false);
    }

    public void OnClickBtn_mail()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);

        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().PushScene(GameScene.MailBoxScene, true);
    }

    /// <summary>
    /// Switches between the two views. true shows the season goal group and list background; false
    /// shows the team mission list.
    /// </summary>
    public void SetActiveTeamGoal(bool bActive)
    {
        m_ListBG.SetActive(bActive);
        m_MissionListPanel.gameObject.SetActive(!bActive);
        m_SeasonGoalGroup.SetActive(bActive);
        return;
    }

    //====================================
    // 팀 미션
    public void OnClickBackBtn(GameObject go)
    {
        // back
        m_SceneManager.OnBackButton();
    }

    public void AddMissionItem(MissionInfo info)
    {
        // The mission with UID 2000018 is never added to the list.
        if (info.UID == 2000018u)
            return;

        MissionListItem item;
        item = new MissionListItem();
        item.missionID  = info.UID;
        // The item is first placed under Anchor while it is filled in, and is moved into the grid
        // at the end of the method.
        item.missionItem = Object.Instantiate(Resources.Load("UI/MLB/MissionListItem")) as GameObject;
        item.missionItem.transform.parent = GameObject.Find("Anchor").transform;
        item.missionItem.transform.localScale = Vector3.one;

        // Mission Info
        Transform missionInfo = item.missionItem.transform.Find("MissionInfo");
        missionInfo.transform.Find("Title").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(info.NameID);
        missionInfo.transform.Find("Desc").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(info.DescID);

        // reward Info
        Transform rewardBtn = item.missionItem.transform.Find("RewardBtn");
        string rewardName = string.Empty;

        RewardInfo rewardData;
        // When the reward row is found, the label shows the first reward item's name and count, or
        // is cleared when that item ID is 0. If no row is found, the prefab's label text stays.
        if (m_RewardTBL.GetRewardData(info.RewardID, out rewardData))
        {
            if (rewardData.RewardItemID1 > 0)
            {
                rewardName = Utility.GetMissionRewardName(rewardData.RewardItemID1, rewardData.RewardCount1);
                rewardBtn.transform.FindChild("RewardName").GetComponent<UILabel>().text = rewardName;
            }
            else
            {
                rewardBtn.transform.FindChild("RewardName").GetComponent<UILabel>().text = string.Empty;
            }
        }

        // States other than these three leave the prefab's default sprite and button settings.
        switch (info.State)
        {
            case MISSION_STATE.ACCEPT:
                {
                    missionInfo.GetComponent<UISprite>().spriteName = "mission_normal";

                    string count = string.Empty;
                    // Mission 2010020 always shows "0 / 1" while accepted, whatever its stored
                    // progress is.
                    if (item.missionID == 2010020u)
                    {
                        count = string.Format("{0} / {1}", 0, 1);
                    }
                    else
                    {
                        // Shows the progress of the first condition, for example "3 / 10".
                        count = string.Format("{0} / {1}", info.GetCurrentValue(0), info.GetMaxValue(0));
                    }
                    rewardBtn.transform.FindChild("ConditionCount").GetComponent<UILabel>().text = count;
                    item.missionItem.transform.Find("RewardBtn").GetComponent<UIImageButton>().disabledSprite = "mission_list_gray";
                    item.missionItem.transform.Find("RewardBtn").GetComponent<UIImageButton>().isEnabled = false;
                }
                break;
            case MISSION_STATE.COMPLETE_READY:
                {
                    missionInfo.GetComponent<UISprite>().spriteName = "mission_receive";
                    rewardBtn.transform.FindChild("ConditionCount").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1004026);

                    // The mission UID is stored as the button parameter. OnClickRewardBtn receives
                    // it back as data and sends the completion request.
                    item.missionItem.transform.Find("RewardBtn").GetComponent<UIImageButton>().parameter = info.UID;
                    item.missionItem.transform.Find("RewardBtn").GetComponent<UIImageButton>().isEnabled = true;
                    item.missionItem.transform.Find("RewardBtn").GetComponent<UIImageButton>().onClickData = OnClickRewardBtn;
                }
                break;
            case MISSION_STATE.COMPLETE:
                {
                    missionInfo.GetComponent<UISprite>().spriteName = "mission_complete";
                    rewardBtn.transform.FindChild("ConditionCount").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1004027);
                    rewardBtn.transform.FindChild("RewardName").GetComponent<UILabel>().text = string.Empty;
                    item.missionItem.transform.Find("RewardBtn").GetComponent<UIImageButton>().disabledSprite = "mission_list_green btn_normal";
                    item.missionItem.transform.Find("RewardBtn").GetComponent<UIImageButton>().isEnabled = false;
                }
                break;
        }

        // Moves the item into the grid and flags a reposition so the grid lays it out.
        item.missionItem.transform.parent = m_MissionListGrid.transform;
        m_MissionListGrid.repositionNow = true;
    }

    public void ClearMissionLIst()
    {
        // Object.Destroy takes effect at the end of the frame, so childCount does not shrink
        // during this loop. DetachChildren then empties the grid at once, so items added
        // afterwards are laid out without the old ones.
        for (int i = 0; i < m_MissionListGrid.transform.childCount; i++)
        {
            Object.Destroy(m_MissionListGrid.transform.GetChild(i).gameObject);
        }
        m_MissionListGrid.transform.DetachChildren();
    }

    public void SetMissionCount(int curCount, int totalCount)
    {
        // The NGUI colour tag draws the total in grey, for example "4/[969696]10[-]".
        m_CompleteCountText.text = string.Format("{0}/[969696]{1}[-]", curCount, totalCount);
    }

    void OnClickRewardBtn(GameObject go, object data)
    {
        // Ignores a null or zero parameter. Otherwise the boxed value is unboxed as uint and sent
        // with the scene manager's mission type.
        if (data == null || (uint)data <= 0)
            return;

        GlobalData.GetLevelManager().m_MissionManager.REQ_MISSION_COMPLETE(m_SceneManager.GetMissionType(), (uint)data);
    }

    public void RefreshMissionNewMark()
    {
        // Each flag is cleared when its mark is shown, so a mark appears once each time the
        // mission manager raises the flag.
        if (GlobalData.GetLevelManager().m_MissionManager.MISSION_NEW_BASIC)
        {
            GlobalData.GetLevelManager().m_MissionManager.MISSION_NEW_BASIC = false;
            m_MenuBtnGroup[1].transform.FindChild("NewMark").gameObject.SetActive(true);
        }

        if (GlobalData.GetLevelManager().m_MissionManager.MISSION_NEW_CHALLENGE)
        {
            GlobalData.GetLevelManager().m_MissionManager.MISSION_NEW_CHALLENGE = false;
            m_MenuBtnGroup[2].transform.FindChild("NewMark").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only hides marks: true clears the basic menu mark and false clears the challenge menu mark.
    /// </summary>
    public void SetActiveMissionNewMark(bool bBasic)
    {
        if (bBasic)
        {
            m_MenuBtnGroup[1].transform.FindChild("NewMark").gameObject.SetActive(false);
        }
        else
        {
            m_MenuBtnGroup[2].transform.FindChild("NewMark").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the inventory new mark unconditionally; nothing in this class hides it again after
    /// Initialize.
    /// </summary>
    public void ShowInventoryNewIcon()
    {
        m_InventoryNew.SetActive(true);
    }
}

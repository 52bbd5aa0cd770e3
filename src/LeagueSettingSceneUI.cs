/*
 * Drives the league setup screen: a select page with toggles for league mode, level and goal plus
 * a paged reward list, and a result page that echoes the chosen options. LeagueSettingSceneManager
 * owns the flow: Initialize caches tables and wires everything through AttachUI, then the manager
 * calls the public methods to set the current league, unlock goals and progress, refresh goal
 * texts and rewards, and switch pages. Goal toggles start disabled and the progress button hidden.
 * Toggle and reward arrays are indexed by enum values, which the manager's SELECTED_* indices also
 * use.
 */
using UnityEngine;
using System;

public class LeagueSettingSceneUI : SceneUI
{
    #region Attribute
    private BCommonStringTBL m_CommonStringTBL;

    /// <summary>
    /// Receives home and progress clicks and supplies SELECTED_MODE, SELECTED_LEVEL, SELECTED_GOAL
    /// and GOAL_UPDATE_MODE.
    /// </summary>
    private LeagueSettingSceneManager m_Manager;

    private GameObject m_SelectGroup;
    private GameObject m_ResultGroup;

    private UIToggle[] m_LeagueModeToggle;
    private UIToggle[] m_LeagueLevelToggle;
    private UIToggle[] m_LeagueGoalToggle;

    private UILabel m_ModeResult;
    private UILabel m_LevelResult;
    private UILabel m_GoalResult;

    private UILabel m_ResultDesc;
    private UILabel m_DescString;
    private GameObject m_RewardItemList;
    private UIGrid m_RewardItemListGrid;
    /// <summary>
    /// Reward list position captured at attach time; RefreshRewardItemInfo offsets from it, so
    /// repeated scrolls replace each other rather than add up.
    /// </summary>
    private Vector3 m_RewardItemListOriginalPos = Vector3.zero;
    private UILabel[] m_RewardItemName;
    private UISprite[] m_RewardItemPage;
    /// <summary>
    /// One instantiated reward item per page, filled only by InitRewardItemList, so
    /// RefreshRewardItem must come after it.
    /// </summary>
    private GameObject[] m_RewardItemListInfo;
    private GameObject m_HomeBtn;
    private GameObject m_ProgressBtn;
    private BLeagueStartTBL m_LeagueStartTBL;
    #endregion

    #region Base Func
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_SCENE_UI;
    }

    void Start()
    {

    }

    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        // The cast throws if a manager of another type is passed.
        m_Manager = (LeagueSettingSceneManager)manager;

        m_LeagueStartTBL = (BLeagueStartTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_START_TBL);

        AttachUI();

        return true;
    }

    public override void Destroy()
    {

    }

    /// <summary>
    /// Returns true without acting on any function.
    /// </summary>
    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {

        return true;
    }

    public override void Update()
    {

    }
    #endregion

    #region Attach UI
    private void AttachUI()
    {
        m_CommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);

        m_SelectGroup = GameObject.Find("SelectGroup");
        m_ResultGroup = GameObject.Find("ResultGroup");

        // Each toggle array is indexed by its enum value, not by scene order, so "1/3TimeToggle"
        // always sits at eLT_1_3_TIME whatever its position in the hierarchy.
        m_LeagueModeToggle = new UIToggle[(int)LEAGUE_TYPE.LEAGUE_TYPE_NUM];
        m_LeagueModeToggle[(int)LEAGUE_TYPE.eLT_1_3_TIME] = GameObject.Find("1/3TimeToggle").GetComponent<UIToggle>();
        m_LeagueModeToggle[(int)LEAGUE_TYPE.eLT_2_3_TIME] = GameObject.Find("2/3TimeToggle").GetComponent<UIToggle>();
        m_LeagueModeToggle[(int)LEAGUE_TYPE.eLT_FULL_TIME] = GameObject.Find("FullTimeToggle").GetComponent<UIToggle>();

        m_LeagueLevelToggle = new UIToggle[(int)LEAGUE_LEVEL.LEAGUE_LEVEL_NUM];
        m_LeagueLevelToggle[(int)LEAGUE_LEVEL.eLL_EASY] = GameObject.Find("EasyToggle").GetComponent<UIToggle>();
        m_LeagueLevelToggle[(int)LEAGUE_LEVEL.eLL_NORMAL] = GameObject.Find("NormalToggle").GetComponent<UIToggle>();
        m_LeagueLevelToggle[(int)LEAGUE_LEVEL.eLL_HARD] = GameObject.Find("HardToggle").GetComponent<UIToggle>();

        m_LeagueGoalToggle = new UIToggle[(int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_NUM];
        m_LeagueGoalToggle[(int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_INDEX_1] = GameObject.Find("Goal1Toggle").GetComponent<UIToggle>();
        m_LeagueGoalToggle[(int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_INDEX_2] = GameObject.Find("Goal2Toggle").GetComponent<UIToggle>();
        m_LeagueGoalToggle[(int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_INDEX_3] = GameObject.Find("Goal3Toggle").GetComponent<UIToggle>();

        // Setting Text
        // LEAGUE_TYPE_TEXT = {1009008,	1009009,	1009010}
        m_LeagueModeToggle[(int)LEAGUE_TYPE.eLT_FULL_TIME].Text = m_CommonStringTBL.GetString(1009008) + "\n" + m_CommonStringTBL.GetString(1009011);
        m_LeagueModeToggle[(int)LEAGUE_TYPE.eLT_2_3_TIME].Text = m_CommonStringTBL.GetString(1009009) + "\n" + m_CommonStringTBL.GetString(1009012);
        m_LeagueModeToggle[(int)LEAGUE_TYPE.eLT_1_3_TIME].Text = m_CommonStringTBL.GetString(1009010) + "\n" + m_CommonStringTBL.GetString(1009013);

        // LEAGUE_LEVEL_TEXT = {1009016,	1009015,	1009014}
        m_LeagueLevelToggle[(int)LEAGUE_LEVEL.eLL_EASY].Text = m_CommonStringTBL.GetString(1009016) + "\n\n" + m_CommonStringTBL.GetString(1009020);
        m_LeagueLevelToggle[(int)LEAGUE_LEVEL.eLL_NORMAL].Text = m_CommonStringTBL.GetString(1009015) + "\n\n" + m_CommonStringTBL.GetString(1009019);
        m_LeagueLevelToggle[(int)LEAGUE_LEVEL.eLL_HARD].Text = m_CommonStringTBL.GetString(1009014) + "\n\n" + m_CommonStringTBL.GetString(1009018);

        // Goal toggles stay disabled until UnLockGoalBtn. Here and in the other toggle methods,
        // the background sprite is reset to "bar_normal" whenever a toggle's enabled state
        // changes.
        for( int i = 0; i < (int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_NUM; ++i )
        {
            m_LeagueGoalToggle[i].isEnabled = false;
            m_LeagueGoalToggle[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = "bar_normal";
        }

        m_ModeResult = GameObject.Find("ModeResult").transform.FindChild("Label").GetComponent<UILabel>();
        m_LevelResult = GameObject.Find("LevelResult").transform.FindChild("Label").GetComponent<UILabel>();
        m_GoalResult = GameObject.Find("GoalResult").transform.FindChild("Label").GetComponent<UILabel>();

        m_ResultDesc = GameObject.Find("ResultDesc").transform.FindChild("Label").GetComponent<UILabel>();

        // Setting Text
        // LEAGUE_RESULT_DESC = {1009023,	1009024,	1009025}
        m_ResultDesc.text = m_CommonStringTBL.GetString(1009023) + "\n\n" + m_CommonStringTBL.GetString(1009024) + "\n\n" + m_CommonStringTBL.GetString(1009025);

        m_DescString = GameObject.Find("MenuBG").transform.FindChild("Label").GetComponent<UILabel>();

        m_RewardItemList = GameObject.Find("RewardItemList");
        m_RewardItemListOriginalPos = m_RewardItemList.transform.localPosition;

        m_RewardItemListGrid = GameObject.Find("RewardItemList_Grid").GetComponent<UIGrid>();
        // When centring on a child finishes after a drag, OnRewardItemListDragFinished works out
        // the page from the centred child.
        m_RewardItemListGrid.GetComponent<UICenterOnChild>().onFinished = OnRewardItemListDragFinished;

        m_RewardItemName = new UILabel[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_NUM];
        m_RewardItemName[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_1] = GameObject.Find("RewardItemName1").GetComponent<UILabel>();
        m_RewardItemName[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_2] = GameObject.Find("RewardItemName2").GetComponent<UILabel>();
        m_RewardItemName[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_3] = GameObject.Find("RewardItemName3").GetComponent<UILabel>();

        m_RewardItemPage = new UISprite[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_NUM];
        m_RewardItemPage[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_1] = GameObject.Find("RewardPage1").GetComponent<UISprite>();
        m_RewardItemPage[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_2] = GameObject.Find("RewardPage2").GetComponent<UISprite>();
        m_RewardItemPage[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_3] = GameObject.Find("RewardPage3").GetComponent<UISprite>();

        // Every page starts unhighlighted, with an empty and hidden name, until OnSelectedSlot
        // picks one.
        for( int i = 0; i < (int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_NUM; ++i )
        {
            m_RewardItemPage[i].spriteName = "page list_0";
            m_RewardItemName[i].text = string.Empty;
            m_RewardItemName[i].gameObject.SetActive(false);
        }

        m_RewardItemListInfo = new GameObject[(int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_NUM];

        m_HomeBtn = GameObject.Find("HomeBtn");
        m_HomeBtn.GetComponent<UIImageButton>().onClick = OnHomeButton;
        // The home button plays the popup cancel sound instead of the default click.
        m_HomeBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

        m_ProgressBtn = GameObject.Find("ProgressBtn");
        // Hidden until the manager calls UnlockProgressBtn.
        m_ProgressBtn.SetActive(false);
        m_ProgressBtn.GetComponent<UIImageButton>().onClick = OnProgressButton;

        // The select and result groups get the same four section headings from the global string
        // lookup.
        GameObject.Find("SelectGroup").transform.FindChild("ModeGroup/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009006);
        GameObject.Find("SelectGroup").transform.FindChild("LevelGroup/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009005);
        GameObject.Find("SelectGroup").transform.FindChild("GoalGroup/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009120);
        GameObject.Find("SelectGroup").transform.FindChild("RewardGroup/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009007);

        GameObject.Find("ResultGroup").transform.FindChild("ModeGroup/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009006);
        GameObject.Find("ResultGroup").transform.FindChild("LevelGroup/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009005);
        GameObject.Find("ResultGroup").transform.FindChild("GoalGroup/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009120);
        GameObject.Find("ResultGroup").transform.FindChild("RewardGroup/Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009007);
    }
    #endregion

    #region Callback
    public void OnProgressButton(GameObject go)
    {
        m_Manager.OnCompleteButton();
    }

    public void OnHomeButton(GameObject go)
    {
        m_Manager.OnBackButton();
    }

    void OnRewardItemListDragFinished()
    {
        // centeredObject can be null when nothing is centred; the page marks then stay as they
        // were.
        GameObject centerObj = m_RewardItemListGrid.GetComponent<UICenterOnChild>().centeredObject;
        if (centerObj != null)
        {
            float fCurPos = centerObj.transform.localPosition.x;
            // The child's x is divided by the cell width and truncated toward zero: with a cell
            // width of 300, a child at x 600 gives page 2 and one at x 450 gives page 1.
            int index = (int)(fCurPos / m_RewardItemListGrid.cellWidth);
            OnSelectedSlot(index);
        }
    }

    // index -> page index (not slot index)
    void OnSelectedSlot(int index)
    {
        // Only the page equal to index gets "page list_1" and a visible name; all others revert.
        // An index outside the page range leaves every page unhighlighted.
        for (int i = 0; i < (int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_NUM; ++i)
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
    #endregion

    #region Public
    public void UnlockProgressBtn()
    {
        m_ProgressBtn.SetActive(true);
    }

    /// <summary>
    /// Enables all goal toggles; SetCurrentLeagueInfo then disables one of them again.
    /// </summary>
    public void UnLockGoalBtn()
    {
        for (int i = 0; i < (int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_NUM; ++i)
        {
            m_LeagueGoalToggle[i].isEnabled = true;
            m_LeagueGoalToggle[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = "bar_normal";
        }
    }

    public void RefreshGoals()
    {
        BLeagueGoalTBL LeagueGoalTBL = (BLeagueGoalTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_GOAL_TBL);
        BLeagueGoal PointLeagueGoal = null;

        int iCurSeason = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason;
        // In goal update mode the goal rows come from the previous season.
        if (m_Manager.GOAL_UPDATE_MODE)
            iCurSeason--;


        // Rows are grouped by season, then by mode, with one row per goal, starting at 1. For
        // example, if both counts were 3, season 2 and mode 1 give 2*9 + 1*3 + 1 = 22, so the
        // goals read IDs 22, 23 and 24.
        int ID = (iCurSeason * (int)LEAGUE_TYPE.LEAGUE_TYPE_NUM * (int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_NUM) + (m_Manager.SELECTED_MODE * (int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_NUM) + 1;
        for (int i = 0; i < (int)LEAGUEGOALTYPE.LEAGUEGOALTYPE_NUM; ++i)
        {
            // A missing row logs and stops, leaving earlier goal toggles renamed and later ones
            // unchanged.
            if (!LeagueGoalTBL.FindFromTBL((uint)ID, out PointLeagueGoal))
            {
                Debug.LogError("RefreshGoals BLeagueGoalTBL ID not Exist!! ID : " + ID);
                return;
            }

            m_LeagueGoalToggle[i].Text = m_CommonStringTBL.GetString((uint)PointLeagueGoal.m_StringID);
            ++ID;
        }
    }

    public void ActiveSelectPage(LEAGUE_SETTING_PAGE selectedPage)
    {
        // Only eLSP_SELECT_GOAL shows the select group; any other page value shows the result
        // group.
        if (selectedPage == LEAGUE_SETTING_PAGE.eLSP_SELECT_GOAL)
        {
            m_SelectGroup.SetActive(true);
            m_ResultGroup.SetActive(false);

            m_DescString.text = m_CommonStringTBL.GetString(1009021);

        }
        else
        {
            m_SelectGroup.SetActive(false);
            m_ResultGroup.SetActive(true);

            m_DescString.text = m_CommonStringTBL.GetString(1009022);
        }
    }

    /// <summary>
    /// Leaves the given mode and level toggles enabled and on, disables the rest, then enables
    /// every goal toggle except the one matched by uiTeamTarget.
    /// </summary>
    public void SetCurrentLeagueInfo(LEAGUE_TYPE eType, LEAGUE_LEVEL eLevel, uint uiTeamTarget)
    {
        LEAGUE_TYPE curType = eType;
        LEAGUE_LEVEL curLevel = eLevel;

        // One loop serves both arrays, so the level array must have at least LEAGUE_TYPE_NUM
        // entries.
        for (int i = 0; i < (int)LEAGUE_TYPE.LEAGUE_TYPE_NUM; ++i)
        {
            if (curType == (LEAGUE_TYPE)i)
            {
                m_LeagueModeToggle[i].isEnabled = true;
                m_LeagueModeToggle[i].value = true;
            }
            else
            {
                m_LeagueModeToggle[i].isEnabled = false;
                m_LeagueModeToggle[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = "bar_normal";
            }

            if (curLevel == (LEAGUE_LEVEL)i)
            {
                m_LeagueLevelToggle[i].value = true;
                m_LeagueLevelToggle[i].isEnabled = true;
            }
            else
            {
                m_LeagueLevelToggle[i].isEnabled = false;
                m_LeagueLevelToggle[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = "bar_normal";
            }
        }

        UnLockGoalBtn();

        // Maps the target to a goal slot in a cycle of three. Target 4 gives 4 % 3 - 1 = 0 and
        // target 5 gives 1. Target 6 gives -1, which the next step turns into 2, and a target of 0
        // also lands on slot 2.
        int iGoalTypeInex = ((int)uiTeamTarget % 3) - 1;

        if (iGoalTypeInex < 0)
            iGoalTypeInex = 2;

        m_LeagueGoalToggle[iGoalTypeInex].isEnabled = false;
        m_LeagueGoalToggle[iGoalTypeInex].transform.FindChild("Background").GetComponent<UISprite>().spriteName = "bar_normal";
    }

    public bool CheckLeagueModeToggle(int index)
    {
        return m_LeagueModeToggle[index].value;
    }

    public bool CheckLeagueLevelToggle(int index)
    {
        return m_LeagueLevelToggle[index].value;
    }

    public bool CheckLeagueGoalToggle(int index)
    {
        return m_LeagueGoalToggle[index].value;
    }

    public void ResultGroupSetting()
    {
        // Copies the toggle texts at the manager's selected indices, so those indices must be
        // valid, and the goal text reflects the last RefreshGoals.
        m_ModeResult.text = m_LeagueModeToggle[m_Manager.SELECTED_MODE].Text;
        m_LevelResult.text = m_LeagueLevelToggle[m_Manager.SELECTED_LEVEL].Text;
        m_GoalResult.text = m_LeagueGoalToggle[m_Manager.SELECTED_GOAL].Text;
    }

    public void RefreshRewardItem(int page, uint itemUID, uint count)
    {
        BItemTBL ItemTBL = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
        ItemInfo pInfo = null;

        // An unknown item logs and returns, leaving that page's placeholder icon and earlier name
        // in place.
        if (!ItemTBL.FindFromTBL(itemUID, out pInfo ))
        {
            Debug.LogError("AddRewardItem BItemTBL ID not Exist!! ID : " + itemUID);
            return;
        }

        m_RewardItemListInfo[page].transform.FindChild("ItemIcon").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(pInfo);
        // The name reads as the item name followed by the count in brackets; a count of 5 ends it
        // with "(5)".
        m_RewardItemName[page].text = string.Format("{0}({1})", m_CommonStringTBL.GetString(pInfo.ItemNameIndex), count);
    }

    public void InitRewardItemList()
    {
        for (int i = 0; i < (int)LEAGUE_REWARD_PAGE.LEAGUE_REWARD_PAGE_NUM; ++i)
        {
            // Each call instantiates a fresh set of items under the grid and overwrites the array
            // entries.
            m_RewardItemListInfo[i] = UnityEngine.Object.Instantiate(Resources.Load("UI/CYVERA/SeasonRewardItem")) as GameObject;
            m_RewardItemListInfo[i].transform.FindChild("ItemIcon").GetComponent<UITexture>().mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_CYVERA_UITexture_icon_question", "CYVERA_UITexture/ItemIcon/icon_question", false) as Texture;
            m_RewardItemListInfo[i].transform.parent = m_RewardItemListGrid.transform;
        }

        // repositionNow makes the grid lay out the newly added children.
        m_RewardItemListGrid.repositionNow = true;
    }

    public void RefreshRewardItemInfo(int index)
    {
        // The panel moves left by index cell widths while its clip range moves right by the same
        // amount, so the clipped view lands on that page. With a cell width of 300, index 2 shifts
        // x by -600 and sets clipRange.x to 600.
        float fCurPos = index * m_RewardItemListGrid.cellWidth;
        Vector3 originalPos = m_RewardItemListOriginalPos;
        originalPos.x -= fCurPos;
        m_RewardItemList.transform.localPosition = originalPos;

        Vector4 clipRange = m_RewardItemList.GetComponent<UIPanel>().clipRange;
        clipRange.x = fCurPos;
        m_RewardItemList.GetComponent<UIPanel>().clipRange = clipRange;

        OnSelectedSlot(index);
    }
    #endregion
}

/*
 * Builds and drives the league schedule screen: a 6×7 calendar of match cells, a monthly MVP
 * ranking view with a player card, a popup listing other teams' games for a day, and a
 * three-button bottom menu. Initialize fetches three data tables and then calls AttachUI, which
 * finds scene objects by name and clones prefabs. In a postseason it skips the calendar and MVP
 * setup and hands the screen to a PostSeasonMatchListUI. The scene manager fills the views through
 * the public Set/Add/Clear/Reposition methods. Clicks go back to the manager, and the manager's
 * answers decide which panels are shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

/// <summary>
/// Owns no data of its own beyond widget references. Most league and team values are read live from
/// GlobalData's game data storage each time they are needed, so they reflect the current day and
/// month when a method runs.
/// </summary>
public class LeagueScheduleSceneUI : SceneUI
{
    /// <summary>
    /// Receives clicks forwarded from this UI. It is also set as the UIButtonMessage target of
    /// every calendar cell. It stays null if Initialize was given a manager of another type, and
    /// the click handlers would then throw.
    /// </summary>
    private LeagueScheduleSceneManager m_Manager = null;

    private TeamIDTBL           m_TeamIDTBL;
    private BPlayerTeamTBL      m_PlayerTeamTBL;
    private BCommonStringTBL    m_CommonStringTBL;

    // calendar
    private GameObject m_CalendarGroup;
    private GameObject m_CalendarGroup_T;
    private GameObject m_CalendarGroup_B;
    private GameObject m_Round;
    private GameObject m_Rank;
    private GameObject m_Record;
    private GameObject m_HeightGrid;
    /// <summary>
    /// Each of the six entries is one cloned week row (seven day cells) parented under
    /// m_HeightGrid, so the calendar can show up to six weeks.
    /// </summary>
    private GameObject[] m_WidthGrid = new GameObject[6];
    /// <summary>
    /// Flat 6×7 cell table: cell (row, column) sits at row * 7 + column, so row 2, column 3 is
    /// index 17.
    /// </summary>
    private ScheduleMatch[] m_ScheduleItem = new ScheduleMatch[42];
    private GameObject m_MonthText;
    private GameObject m_GPRankButton;

    // OtherTeamMatchInfo
    private GameObject m_OtherTeamMatchInfoPopup;
    private GameObject m_OtherTeamMatchInfoListPanel;
    private GameObject m_OtherTeamMatchInfoListGrid;
    /// <summary>
    /// Holds one entry per instantiated popup row. ClearOtherTeamMatchList destroys the GameObjects
    /// in this list and then empties it.
    /// </summary>
    private List<MatchInfo2> m_OhterTeamMatchListItem = new List<MatchInfo2>();

    // MVPList
    private GameObject m_MVPListGroup;
    private GameObject m_MVPListGroup_TL;
    private GameObject m_MVPListPanel;
    private GameObject m_MVPListGrid;
    private UILabel m_MVPGP;
    private PlayerCardDisplay m_MVPCardInfo;
    /// <summary>
    /// Saved local position of the MVP list's scroll panel. RepositionPlayerRankList restores it to
    /// put the list back at its starting scroll position.
    /// </summary>
    private Vector3 m_ListPanelPos = Vector2.zero;

    /// <summary>
    /// Fixed pool of 50 MVP rows, built once and reused. AddPlayerRank fills them in order, so at
    /// most 50 rows can be added between ClearRankData calls.
    /// </summary>
    private MVPRankInfo[] m_TeamRankListItem = new MVPRankInfo[50];
    private GameObject m_BottomMenuGroup;
    private GameObject m_Board;
    private GameObject m_LeftBtn;
    private UILabel m_TipString;

    // BottomMenu
    private GameObject m_BottomMenuBtns;
    private GameObject m_BottomMenuBtnsGrid;
    private GameObject[] m_BottomMenuBtn = new GameObject[3];

    /// <summary>
    /// Number of MVP rows filled since the last ClearRankData. It is both the next free slot and
    /// the point from which RepositionPlayerRankList hides the rest.
    /// </summary>
    private int m_ListCount = 0;

    /// <summary>
    /// Created only when the league is in its postseason, so it stays null in the regular season.
    /// </summary>
    private PostSeasonMatchListUI m_PSMatchList = null;

    #region Public Method

    public LeagueScheduleSceneUI() { }

    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_SCENE_UI;
    }

    /// <summary>
    /// Always returns true. The table lookups use an "as" cast, so a table of the wrong type leaves
    /// its field null instead of failing here. AttachUI runs last because it reads m_Manager and
    /// m_CommonStringTBL.
    /// </summary>
    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        m_Manager = manager as LeagueScheduleSceneManager;
        m_TeamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        m_PlayerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        AttachUI();

        return true;
    }

    public override void Destroy() { }

    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {
        return true;
    }

    #endregion

    #region UpdateUpdate

    public override void Update() { }

    #endregion

    #region Attach UI

    /// <summary>
    /// Every lookup here is by GameObject name, so the scene must contain objects with exactly
    /// these names. A missing one causes a null reference on first use. The calendar, GP rank, MVP
    /// and month-button wiring happen only in the regular-season branch, so methods that use those
    /// fields work only when the league is not in its postseason.
    /// </summary>
    private void AttachUI()
    {
        m_CalendarGroup = GameObject.Find("CalendarGroup");
        m_CalendarGroup_T = GameObject.Find("CalendarGroup(T)");
        m_CalendarGroup_B = GameObject.Find("CalendarGroup(B)");
        m_MVPListGroup = GameObject.Find("MVPListGroup");
        m_MVPListGroup_TL = GameObject.Find("MVPListGroup(TL)");

        // Fills the MVP title from a common string, formatted with the current league month.
        string monthMVPString = string.Format(BCommonStringTBL.GetStringG(1016016), GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month, 2014);
        m_MVPListGroup_TL.transform.FindChild("Title").GetComponent<UILabel>().text = monthMVPString;
        m_MVPListPanel = GameObject.Find("MVPRankListPanel");
        
        m_OtherTeamMatchInfoPopup = GameObject.Find("PlayResultGroup");
        m_OtherTeamMatchInfoListPanel = GameObject.Find("OtherTeamMatchInfoListPanel");
        // Rows added by AddOtherTeamMatchList are parented to this Grid child.
        m_OtherTeamMatchInfoListGrid = m_OtherTeamMatchInfoListPanel.transform.FindChild("Grid").gameObject;

        m_BottomMenuGroup = GameObject.Find("BottomMenuGroup");
        m_LeftBtn = GameObject.Find("LeftBtn");
        m_Board = m_BottomMenuGroup.transform.FindChild("Board").gameObject;
        m_TipString = m_BottomMenuGroup.transform.FindChild("TipString").GetComponent<UILabel>();

        // Postseason and regular season build different screens. Only the regular-season branch
        // creates the calendar cells and MVP rows.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason)
        {
            m_PSMatchList = new PostSeasonMatchListUI();
            m_PSMatchList.AttachUI();
        }
        else
        {
            // calendar grid
            m_Round = GameObject.Find("Round");
            m_Rank = GameObject.Find("Rank");
            m_Record = GameObject.Find("Record");
            m_MonthText = GameObject.Find("MonthText");
            m_GPRankButton = GameObject.Find("GPRankButton");
            // This assignment is replaced below by a second assignment of the same handler on the same button.
            // After that the handler is subscribed once.
            m_GPRankButton.GetComponent<UIImageButton>().onClick = OnClickGPButton;
            // On day 1, before today's game has ended, the GP rank button is disabled and its
            // label greyed, since no game in the league has been played yet.
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Day == 1 && !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_IsEndTodayGame)
            {
                m_GPRankButton.GetComponent<UIImageButton>().isEnabled = false;
                m_GPRankButton.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f);
            }
            

            m_HeightGrid = GameObject.Find("HeightGrid");

            float width = 0.0f;

            // Clones six week rows and wires all 42 day cells. Row i, column j goes to slot i * 7
            // + j, matching the index used by AddScheduleMatch.
            for (int i = 0; i < 6; ++i)
            {
                m_WidthGrid[i] = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/WidthGrid")) as GameObject;
                // Appends the row number so the six clones get distinct names.
                m_WidthGrid[i].name += i;

                for (int j = 0; j < 7; ++j)
                {
                    int index = i * 7 + j;

                    m_ScheduleItem[index] = new ScheduleMatch();

                    GameObject item = m_WidthGrid[i].transform.FindChild("Day" + (j + 1)).gameObject;
                    // Sends the cell's NGUI button messages to the manager object.
                    item.GetComponent<UIButtonMessage>().target = m_Manager.gameObject;
                    width = m_WidthGrid[i].GetComponent<UIGrid>().cellWidth;
                    
                    m_ScheduleItem[index].m_Group = item;
                    m_ScheduleItem[index].m_Today = item.transform.FindChild("Today").gameObject.GetComponent<UISprite>();
                    m_ScheduleItem[index].m_Player = item.transform.FindChild("Player").gameObject.GetComponent<UISprite>();
                    m_ScheduleItem[index].m_Date = item.transform.FindChild("Date").gameObject.GetComponent<UILabel>();
                    m_ScheduleItem[index].m_Logo = item.transform.FindChild("TeamLogo").gameObject.GetComponent<UISprite>();
                    m_ScheduleItem[index].m_Home = item.transform.FindChild("HomeAway").gameObject.GetComponent<UISprite>();
                    m_ScheduleItem[index].m_Result = item.transform.FindChild("Result").gameObject.GetComponent<UILabel>();
                    m_ScheduleItem[index].m_Score = item.transform.FindChild("Score").gameObject.GetComponent<UILabel>();
                    m_ScheduleItem[index].m_VS = item.transform.FindChild("VS").gameObject;
                    m_ScheduleItem[index].m_AllStar = item.transform.FindChild("AllStar").gameObject;
                    m_ScheduleItem[index].m_AllWinTeam = m_ScheduleItem[index].m_AllStar.transform.FindChild("AllStarWin").gameObject.GetComponent<UILabel>();
					m_ScheduleItem[index].InitDay();
                    // The Today sprite's click carries its parameter, which AddScheduleMatch sets
                    // to the day number. OnClickItem turns that into a match selection.
                    m_ScheduleItem[index].m_Today.onClick = OnClickItem;
                }

                // Parenting comes first, then localScale is reset to one, so the row takes the
                // grid's scale.
                m_WidthGrid[i].transform.parent = m_HeightGrid.transform;
                m_WidthGrid[i].transform.localScale = Vector3.one;
            }

            // Asks NGUI's UIGrid to lay out the new rows on its next update instead of now.
            m_HeightGrid.GetComponent<UIGrid>().repositionNow = true;

            // 중앙패널
            m_MVPListGrid = m_MVPListPanel.transform.FindChild("Grid").gameObject;
            // Records the scroll panel's starting position before any scrolling, for later resets.
            m_ListPanelPos = m_MVPListGrid.transform.parent.localPosition;

            // MVP List Player
            for (int i = 0; i < m_TeamRankListItem.Length; ++i)
            {
                m_TeamRankListItem[i] = new MVPRankInfo();
                GameObject item = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/MVPRankListItem")) as GameObject;
                item.name = "MVPRankListItem" + i;
                m_TeamRankListItem[i].m_Group = item;
                m_TeamRankListItem[i].m_Board = item.transform.FindChild("ItemBoard").gameObject.GetComponent<UISprite>();
                m_TeamRankListItem[i].m_Name = item.transform.FindChild("Name").gameObject.GetComponent<UILabel>();
                m_TeamRankListItem[i].m_Rank = item.transform.FindChild("Rank").gameObject.GetComponent<UILabel>();
                m_TeamRankListItem[i].m_Logo = item.transform.FindChild("TeamLogo").gameObject.GetComponent<UISprite>();
                m_TeamRankListItem[i].m_Position = item.transform.FindChild("Record_Pos").gameObject.GetComponent<UILabel>();
                m_TeamRankListItem[i].m_Record_GPA = item.transform.FindChild("Record_GP_A").gameObject.GetComponent<UILabel>();
                m_TeamRankListItem[i].m_Record_GPM = item.transform.FindChild("Record_GP_M").gameObject.GetComponent<UILabel>();

                item.transform.parent = m_MVPListGrid.transform;
                item.transform.localScale = Vector3.one;
                item.transform.parent = null;
                item.SetActive(false);
            }

            m_MVPGP = GameObject.Find("CurrentGP").GetComponent<UILabel>();

            // MVP Card
            m_MVPCardInfo = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
            m_MVPCardInfo.SetActive(false);
            m_MVPCardInfo.transform.parent = GameObject.Find("CardBG").transform;
            // Fixed offset of the card inside its CardBG parent.
            m_MVPCardInfo.transform.localPosition = new Vector3(35f, -15f, 0f);
            m_MVPCardInfo.transform.localScale = Vector3.one;
            GameObject.Find("PrevMonthButton").GetComponent<UIImageButton>().onClick += OnClickPrevMonthButton;
            GameObject.Find("NextMonthButton").GetComponent<UIImageButton>().onClick += OnClickNextMonthButton;
            GameObject.Find("GPRankButton").GetComponent<UIImageButton>().onClick = OnClickGPButton;
            GameObject.Find("ConfirmBtn").GetComponent<UIImageButton>().onClick += OnClickPopupCloseButton;

            // 하단 넓은 패널
            m_TipString.text = m_CommonStringTBL.GetString(1016020);
        }
        // The left button is wired in both seasons. It starts in its home form, and
        // OnClickGPButton and OnBackSchedule switch its form.
        m_LeftBtn.GetComponent<UIImageButton>().onClick += OnClickLeftBtn;
        m_LeftBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        Utility.ChangeHomeBtn(m_LeftBtn, true);
        
        // 꺼놔야 하는 패널들.
        m_MVPListGroup.SetActive(false);
        m_MVPListGroup_TL.SetActive(false);
        m_OtherTeamMatchInfoPopup.SetActive(false);
        m_OtherTeamMatchInfoListPanel.SetActive(false);

        // bottom menu
        m_BottomMenuBtns = GameObject.Find("MainBtnList");
        m_BottomMenuBtnsGrid = GameObject.Find("MainBtnList_Grid");

        // Adds three bottom menu buttons as children of the grid, in order. Their index fixes
        // their role below.
        for (int i = 0; i < m_BottomMenuBtn.Length; ++i)
        {
            m_BottomMenuBtn[i] = NGUITools.AddChild(m_BottomMenuBtnsGrid, Resources.Load("UI/MLB/TeamManagement/MainBtn") as GameObject);
            m_BottomMenuBtn[i].GetComponent<UIDragPanelContents_Btn>().Init();
        }

        m_BottomMenuBtnsGrid.GetComponent<UIGrid>().repositionNow = true;

        m_BottomMenuBtn[0].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickLeagueMainBtn;
        m_BottomMenuBtn[0].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1009026));

        // Button 1 is shown in its CLICK state and gets no handler. It represents this schedule
        // screen.
        m_BottomMenuBtn[1].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
        m_BottomMenuBtn[1].GetComponent<UIDragPanelContents_Btn>().SetString(m_CommonStringTBL.GetString(1009028));

        // Button 2 opens the rank scene. Button 0 opens the league main scene.
        m_BottomMenuBtn[2].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickLeagueMode_Rank;
        m_BottomMenuBtn[2].GetComponent<UIDragPanelContents_Btn>().SetString(m_CommonStringTBL.GetString(1009029));

        // Turns off dragging when all three buttons fit in the visible area.
        m_BottomMenuBtns.GetComponent<UIDraggablePanel>().disableDragIfFits = true;
        m_BottomMenuBtns.GetComponent<UIDraggablePanel>().repositionClipping = true;

        // Hides the calendar in the postseason, since it was never filled there. The tip label is
        // hidden in both cases and is shown only with the MVP view.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason)
        {
            m_CalendarGroup.SetActive(false);
            m_CalendarGroup_T.SetActive(false);
            m_TipString.gameObject.SetActive(false);
            m_TipString.gameObject.SetActive(false); 
        }
        else
        {
            m_CalendarGroup.SetActive(true);
            m_CalendarGroup_T.SetActive(true);
            m_TipString.gameObject.SetActive(false);
        }
    }

    #endregion

    private void Start()
    {
    }

    #region Public Event Method OnClicked

    /// <summary>
    /// The day parameter arrives boxed and is unboxed as a byte, so it must have been stored as a
    /// byte. Null or 0 means an empty or cleared cell, and the click is ignored. For example, a
    /// cell filled for day 12 calls OnSelectMatch(12).
    /// </summary>
    private void OnClickItem(GameObject go, object data)
    {
        if (data == null || (byte)data == 0) { return; }
        m_Manager.OnSelectMatch((byte)data);
    }

    private void OnClickPrevMonthButton(GameObject go)
    {
        m_Manager.OnPrevMonthButton();
    }

    private void OnClickNextMonthButton(GameObject go)
    {
        m_Manager.OnNextMonthButton();
    }

    /// <summary>
    /// Switches to the MVP view only when the manager's OnGPRankButton returns true. The view hides
    /// all three calendar groups, shows the tip label, and puts the left button in its non-home
    /// form. OnBackSchedule reverses each of these steps.
    /// </summary>
    private void OnClickGPButton(GameObject go)
    {
        if (m_Manager.OnGPRankButton())
        {
            m_MVPListGroup.SetActive(true);
            m_MVPListGroup_TL.SetActive(true);
            m_MVPCardInfo.SetActive(true);
            m_CalendarGroup.SetActive(false);
            m_CalendarGroup_T.SetActive(false);
            m_CalendarGroup_B.SetActive(false);

            m_BottomMenuGroup.SetActive(true);
            m_TipString.gameObject.SetActive(true);
            Utility.ChangeHomeBtn(m_LeftBtn, false);
        }
    }

    /// <summary>
    /// Shows the loading UI before pushing the scene, so it covers the change of scene.
    /// </summary>
    private void OnClickLeagueMainBtn()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, true);
    }

    public void OnClickLeagueMode_Rank()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueRankScene, false);
    }


    /// <summary>
    /// Undoes OnClickGPButton: the MVP groups and card are hidden, the calendar groups are shown
    /// again, the tip label is hidden and the left button goes back to its home form.
    /// </summary>
    public void OnBackSchedule()
    {
        m_MVPListGroup.SetActive(false);
        m_MVPListGroup_TL.SetActive(false);
        m_MVPCardInfo.SetActive(false);
        m_CalendarGroup.SetActive(true);
        m_CalendarGroup_T.SetActive(true);
        m_CalendarGroup_B.SetActive(true);

        m_BottomMenuGroup.SetActive(true);
        m_TipString.gameObject.SetActive(false);
        Utility.ChangeHomeBtn(m_LeftBtn, true);
    }

    /// <summary>
    /// Hides the popup frame and its list together, like ShowOtherTeamMatchInfoPopup(false). The
    /// rows themselves are kept.
    /// </summary>
    private void OnClickPopupCloseButton(GameObject go)
    {
        m_OtherTeamMatchInfoPopup.SetActive(false);
        m_OtherTeamMatchInfoListPanel.SetActive(false);
    }

    private void OnClickLeftBtn(GameObject go)
    {
        m_Manager.OnBackButton();
    }

    #endregion

    #region Event Method

    public void SetRound(string str)
    {
        m_Round.GetComponent<UILabel>().text = str;
    }

    public void SetLeagueRecord(int rank, int win, int lose)
    {
        // Shows the rank and a win-loss record with a dash between them, for example rank 3, 12
        // wins and 8 losses give "RECORD : 12-8".
        m_Rank.GetComponent<UILabel>().text = string.Format("RANK : {0}", rank);
        m_Record.GetComponent<UILabel>().text = string.Format("RECORD : {0}-{1}", win, lose);
    }

    public void SetMonth(int season, int month)
    {
        // Only the month comes from the arguments. The season argument is not used in the text.
        m_MonthText.GetComponent<UILabel>().text = string.Format("{0} / 2014", month);
    }

    public void SetTitleText(SERIES_TYPE series)
    {
    }

    public void AddScheduleMatch_Empty()
    {
    }

    /// <summary>
    /// Writes one calendar cell at height * 7 + width, so height must be 0 to 5 and width 0 to 6.
    /// The day number becomes both the date label and the click parameter. The Today marker is
    /// shown only when day and month equal the league's current date. For the player's own matches
    /// the cell gets a home/away mark, the opponent's logo and either a result or "VS". Other
    /// matches show only the date, except the all-star cell.
    /// </summary>
    public void AddScheduleMatch(int height, int width, byte month, byte day, bool myMatch, bool result, uint homeTeamUID, uint awayTeamUID, int homeScore, int awayScore)
    {
        int index = height * 7 + width;

        m_ScheduleItem[index].m_Today.parameter = day;
        m_ScheduleItem[index].m_Date.text = day.ToString();
        m_ScheduleItem[index].m_Date.gameObject.SetActive(true);

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Day == day
            && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month == month)
        {
            m_ScheduleItem[index].m_Today.gameObject.SetActive(true);
        }
        else
        {
            m_ScheduleItem[index].m_Today.gameObject.SetActive(false);
        }

        // bWin is set true only when the player's team is the home team. It decides the order in
        // which the two scores are written and compared, so the score always reads "player's score
        // - opponent's score".
        bool bWin = false;
        if (myMatch) // my match
        {
            // Holds the opponent's UID, narrowed to a byte for the table lookup. If neither side
            // is the player's team, it stays 0 and 0 is looked up.
            byte uid = 0;
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == homeTeamUID)
            {
                bWin = true;
                m_ScheduleItem[index].m_Home.gameObject.SetActive(true);
                m_ScheduleItem[index].m_Home.spriteName = "small-home";
                m_ScheduleItem[index].m_Logo.gameObject.SetActive(true);
                m_ScheduleItem[index].m_Player.gameObject.SetActive(true);
                uid = (byte)awayTeamUID;
            }
            else if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == awayTeamUID)
            {
                m_ScheduleItem[index].m_Home.gameObject.SetActive(true);
                m_ScheduleItem[index].m_Home.spriteName = "small-away";
                m_ScheduleItem[index].m_Logo.gameObject.SetActive(true);
                m_ScheduleItem[index].m_Player.gameObject.SetActive(true);
                uid = (byte)homeTeamUID;
            }

            TeamID teamID = null;
            // A missing table entry ends the method here, leaving the cell with its date and
            // home/away mark but no logo or result.
            if (!m_TeamIDTBL.FindFromTBL(uid, out teamID))
            {
                Debug.LogError("TeamIDTBL ID not Exist!! ID : " + awayTeamUID);
                return;
            }

            m_ScheduleItem[index].m_Logo.spriteName = teamID.m_Icon[0];

            // A finished match hides "VS" and shows the score and a WIN, LOSE or DRAW label
            // colored red, blue or grey.
            if (result)   // result
            {
                m_ScheduleItem[index].m_VS.SetActive(false);
                m_ScheduleItem[index].m_Score.gameObject.SetActive(true);
                m_ScheduleItem[index].m_Result.gameObject.SetActive(true);

                string scoreString = "";
                if (bWin)
                {
                    scoreString = string.Format("{0}-{1}", homeScore, awayScore);
                    m_ScheduleItem[index].m_Score.text = scoreString;

                    if (homeScore > awayScore)
                    {
                        m_ScheduleItem[index].m_Result.color = new Color(0.78f, 0.00f, 0.00f);
                        m_ScheduleItem[index].m_Result.text = "WIN";
                    }
                    else if(homeScore < awayScore)
                    {
                        m_ScheduleItem[index].m_Result.color = new Color(0.48f, 0.56f, 0.77f);
                        m_ScheduleItem[index].m_Result.text = "LOSE";
                    }
                    else
                    {
                        m_ScheduleItem[index].m_Result.color = new Color(0.69f, 0.69f, 0.69f);
                        m_ScheduleItem[index].m_Result.text = "DRAW";
                    }
                }
                else
                {
                    // The player is the away team here, so the away score comes first. For
                    // example, home 3 and away 5 gives "5-3", and since the home score is lower
                    // the label is a red WIN.
                    scoreString = string.Format("{0}-{1}", awayScore, homeScore);
                    m_ScheduleItem[index].m_Score.text = scoreString;

                    if (homeScore < awayScore)
                    {
                        m_ScheduleItem[index].m_Result.color = new Color(0.78f, 0.00f, 0.00f);
                        m_ScheduleItem[index].m_Result.text = "WIN";
                    }
                    else if (homeScore > awayScore)
                    {
                        m_ScheduleItem[index].m_Result.color = new Color(0.48f, 0.56f, 0.77f);
                        m_ScheduleItem[index].m_Result.text = "LOSE";
                    }
                    else
                    {
                        m_ScheduleItem[index].m_Result.color = new Color(0.69f, 0.69f, 0.69f);
                        m_ScheduleItem[index].m_Result.text = "DRAW";
                    }
                }
            }
            else
            {
                m_ScheduleItem[index].m_VS.SetActive(true);
            }
        }
        else if (day == 15 && month == 7)   // all star match
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month > month)
            {
                m_ScheduleItem[index].ShowAllStar(true);
            }
            else if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month == month
                && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Day > day)
            {
                m_ScheduleItem[index].ShowAllStar(true);
            }
            else
            {
                m_ScheduleItem[index].ShowAllStar(false);
            }
        }
    }

    /// <summary>
    /// Shows count + 1 week rows. For example, count 4 activates rows 0 to 4 and hides row 5.
    /// Hidden rows are also detached from m_HeightGrid so the grid leaves no space for them when it
    /// repositions. Shown rows are reattached first.
    /// </summary>
    public void SetWeekCount(int count)
    {
        for (int i = 0; i < 6; ++i)
        {
            if (i < count + 1)
            {
                m_WidthGrid[i].transform.parent = m_HeightGrid.transform;
                m_WidthGrid[i].SetActive(true);
            }
            else
            {
                m_WidthGrid[i].transform.parent = null;
                m_WidthGrid[i].SetActive(false);
            }
        }

        m_HeightGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Resets all 42 cells. Setting the parameter to a byte 0 makes OnClickItem ignore clicks on
    /// cells not refilled by AddScheduleMatch.
    /// </summary>
    public void ClearScheduleMatchList()
    {
        foreach (ScheduleMatch it in m_ScheduleItem)
		{
			it.InitDay();
            it.m_Today.parameter = (byte)0;
        }
    }

    public void ShowOtherTeamMatchInfoPopup(bool show)
    {
        m_OtherTeamMatchInfoPopup.SetActive(show);
        m_OtherTeamMatchInfoListPanel.SetActive(show);
    }

    public bool IsActiveMatchInfoPopup()
    {
        return m_OtherTeamMatchInfoPopup.activeSelf;
    }

    /// <summary>
    /// Clones one MatchInfoItem prefab row, wires its widgets, places it in the popup grid and
    /// records it in m_OhterTeamMatchListItem. Any failed team lookup ends the method before the
    /// scores are written and before the row is recorded.
    /// </summary>
    public void AddOtherTeamMatchList(bool result, uint homeTeamUID, uint awayTeamUID, int homeScore, int awayScore, uint homePitcher, uint awayPitcher)
	{
		MatchInfo2 matchInfoItem;

		matchInfoItem = new MatchInfo2();

        matchInfoItem.m_Group = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/MatchInfoItem")) as GameObject;

        matchInfoItem.m_Back          		= matchInfoItem.m_Group.transform.FindChild("Board").GetComponent<UISprite>();

        matchInfoItem.m_HomeTeamLogo        = matchInfoItem.m_Group.transform.FindChild("HomeTeamLogo").GetComponent<UISprite>();
        matchInfoItem.m_HomeTeamName        = matchInfoItem.m_Group.transform.FindChild("HomeTeamName").GetComponent<UILabel>();
        matchInfoItem.m_HomeTeamResult      = matchInfoItem.m_Group.transform.FindChild("HomeTeamResult").GetComponent<UILabel>();

        matchInfoItem.m_AwayTeamLogo        = matchInfoItem.m_Group.transform.FindChild("AwayTeamLogo").GetComponent<UISprite>();
        matchInfoItem.m_AwayTeamName        = matchInfoItem.m_Group.transform.FindChild("AwayTeamName").GetComponent<UILabel>();
        matchInfoItem.m_AwayTeamResult      = matchInfoItem.m_Group.transform.FindChild("AwayTeamResult").GetComponent<UILabel>();

        matchInfoItem.m_AwayScore           = matchInfoItem.m_Group.transform.FindChild("AwayScore").GetComponent<UILabel>();
        matchInfoItem.m_HomeScore           = matchInfoItem.m_Group.transform.FindChild("HomeScore").GetComponent<UILabel>();

        matchInfoItem.m_Group.transform.parent = m_OtherTeamMatchInfoListGrid.transform;	
        matchInfoItem.m_Group.transform.localScale = Vector3.one;
        
        // === 승패정보
        if (result)    // 경기 끝난 경우
        {
            matchInfoItem.m_AwayTeamResult.gameObject.SetActive(true);
            matchInfoItem.m_HomeTeamResult.gameObject.SetActive(true);

            if (awayScore > homeScore)
            {
                matchInfoItem.m_AwayTeamResult.text = "[C90101]WIN";
                matchInfoItem.m_HomeTeamResult.text = "[7D8FC5]LOSE";
            }
            else if (awayScore < homeScore)
            {
                matchInfoItem.m_AwayTeamResult.text = "[7D8FC5]LOSE";
                matchInfoItem.m_HomeTeamResult.text = "[C90101]WIN";
            }
            else
            {
                matchInfoItem.m_AwayTeamResult.text = "[969696]DRAW";
                matchInfoItem.m_HomeTeamResult.text = "[969696]DRAW";
            }
        }
        else // 경기 전인 경우
        {
            matchInfoItem.m_AwayTeamResult.gameObject.SetActive(false);
            matchInfoItem.m_HomeTeamResult.gameObject.SetActive(false);
        }

        TeamID      teamID;
        // === 어웨이 팀 정보
        if (!m_TeamIDTBL.FindFromTBL((byte)awayTeamUID, out teamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + awayTeamUID);
            return;
        }
        matchInfoItem.m_AwayTeamName.text = teamID.m_Initial;
        matchInfoItem.m_AwayTeamLogo.spriteName = TeamIDTBL.GetIcon(teamID.m_UID, TEAM_ICON.SIZE_76x33);

        // === 홈 팀 정보
        if (!m_TeamIDTBL.FindFromTBL((byte)homeTeamUID, out teamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + homeTeamUID);
            return;
        }
        matchInfoItem.m_HomeTeamName.text = teamID.m_Initial;
        matchInfoItem.m_HomeTeamLogo.spriteName = TeamIDTBL.GetIcon(teamID.m_UID, TEAM_ICON.SIZE_76x33);

        BPlayerTeam m_PlayerTeam;
        if(!m_PlayerTeamTBL.FindFromTBL(awayTeamUID, out m_PlayerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + awayTeamUID);
            return;
        }

        if (!m_PlayerTeamTBL.FindFromTBL(homeTeamUID, out m_PlayerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeamUID);
            return;
        }

        matchInfoItem.m_AwayScore.text = awayScore.ToString();
        matchInfoItem.m_HomeScore.text = homeScore.ToString();


        // == 리스트에 추가
        m_OhterTeamMatchListItem.Add(matchInfoItem);
	}

	/// <summary>
	/// Destroys every row created by AddOtherTeamMatchList and then empties the list, so the next
	/// day's rows start from none.
	/// </summary>
	public void ClearOtherTeamMatchList()
	{
		for (int j = 0; j < m_OhterTeamMatchListItem.Count; ++j) 
		{
			UnityEngine.Object.Destroy (m_OhterTeamMatchListItem[j].m_Group);
		}
		m_OhterTeamMatchListItem.Clear ();
	}

	/// <summary>
	/// Call after adding rows, so the grid lays them out on its next update.
	/// </summary>
	public void RepositionMatchList()
	{
		GameObject grid = m_OtherTeamMatchInfoListPanel.transform.FindChild("Grid").gameObject;
		grid.GetComponent<UIGrid>().repositionNow = true;
		m_OtherTeamMatchInfoListPanel.GetComponent<UIPanel>().TopLeftFill();
    }

    /// <summary>
    /// Fills the next free pooled row (slot m_ListCount) and reattaches it to the grid. The rank
    /// and index arguments do not choose the slot, so rows appear in call order. Rows of the
    /// player's team get the list_10 board sprite and all others get list_11. If the team lookup
    /// fails, the method returns before m_ListCount is incremented, so the next call reuses the
    /// same slot.
    /// </summary>
    public void AddPlayerRank(int index, int rank, int grade, int year, string name, uint teamUID, string position, int monthly, int season, int total)
    {
        m_TeamRankListItem[m_ListCount].m_Group.SetActive(true);
        m_TeamRankListItem[m_ListCount].m_Group.transform.parent = m_MVPListGrid.transform;

        m_TeamRankListItem[m_ListCount].m_Rank.text = rank.ToString();
        m_TeamRankListItem[m_ListCount].m_Name.text = name;

        TeamID      teamID;
        if (!m_TeamIDTBL.FindFromTBL((byte)teamUID, out teamID))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + teamUID);
            return;
        }

        if (teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            m_TeamRankListItem[m_ListCount].m_Board.spriteName = "list_10";
        }
        else
        {
            m_TeamRankListItem[m_ListCount].m_Board.spriteName = "list_11";
        }

        m_TeamRankListItem[m_ListCount].m_Logo.spriteName = TeamIDTBL.GetIcon((byte)teamUID, TEAM_ICON.SIZE_76x33);
        m_TeamRankListItem[m_ListCount].m_Position.text = position;
        // The monthly value goes to the GP_M label and the season value to GP_A. The total
        // argument is not shown.
        m_TeamRankListItem[m_ListCount].m_Record_GPM.text = monthly.ToString();
        m_TeamRankListItem[m_ListCount].m_Record_GPA.text = season.ToString();
        m_ListCount++;
    }

    public void SetMVPInfo(PlayerCard card)
    {
        // The GP label shows the card's monthly GONG_POINT record value.
        m_MVPGP.text = card.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT).ToString();

        m_MVPCardInfo.SetActive(true);
        m_MVPCardInfo.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
    }

    /// <summary>
    /// Call after the last AddPlayerRank. It hides and detaches the unused slots from m_ListCount
    /// onward so the grid lays out only the filled rows, then resets scrolling.
    /// </summary>
    public void RepositionPlayerRankList()
    {
        // for list item.
        for (int i = m_ListCount; i < m_TeamRankListItem.Length; ++i)
        {
            m_TeamRankListItem[i].m_Group.transform.parent = null;
            m_TeamRankListItem[i].m_Group.SetActive(false);
        }

        m_MVPListGrid.GetComponent<UIGrid>().repositionNow = true;

        // Removes any SpringPanel still running on the scroll panel, so it cannot move the panel
        // away from the reset position set below.
        SpringPanel sp = m_MVPListGrid.transform.parent.GetComponent<SpringPanel>();
        if (sp != null)
        {
            UnityEngine.Object.Destroy(sp);
        }

        // Resets the clip range's y offset to 0 and restores the saved panel position, which puts
        // the list back at its starting scroll position.
        UIPanel panel = m_MVPListGrid.transform.parent.GetComponent<UIPanel>();
        Vector4 range = panel.clipRange;
        range.y = 0;
        panel.clipRange = range;
        panel.transform.localPosition = m_ListPanelPos;
        panel.TopLeftFill();
    }

    /// <summary>
    /// Only resets the counter. Row contents stay until they are overwritten, and
    /// RepositionPlayerRankList hides rows past the new count.
    /// </summary>
    public void ClearRankData()
    {
        m_ListCount = 0;
    }

    #endregion

    /// <summary>
    /// Does nothing outside the postseason, because m_PSMatchList is created only in AttachUI's
    /// postseason branch.
    /// </summary>
    public void SetPostSeason(PostSeasonInfo PostSeasonInfo)
    {
        if (m_PSMatchList != null)
        {
            m_PSMatchList.SetPostSeason(PostSeasonInfo);
        }
    }
}

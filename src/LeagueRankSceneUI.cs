/*
 * Builds and drives the league ranking screen: team standings for the regular season and wild
 * card, plus two pages each of batter and pitcher leaderboards. AttachUI runs once from
 * Initialize. It finds the scene objects, sets button labels from the common string table, wires
 * click handlers to the manager and pre-creates fixed pools of team and player row objects. The
 * manager then refills the lists by calling ClearRankData, one Set or Add call per row, and
 * finally a Reposition call. Each row call takes the next pooled row through a running counter and
 * parents it under the visible grid. SetSelectTab chooses which groups and list are visible.
 */
using System;
using UnityEngine;

/* =========================================================================
 *
 *  리그 랭킹 UI
 *
 * =========================================================================*/
public class LeagueRankSceneUI : SceneUI
{
    /// <summary>
    /// Common string table, fetched in AttachUI; every label text set here is looked up from it by
    /// numeric ID.
    /// </summary>
    private BCommonStringTBL m_CommonStringTBL;

    /// <summary>
    /// Root of the team standings scroll panel; its child "Grid" holds the active team rows.
    /// </summary>
    private GameObject m_TeamRankList;
    private UIGrid m_TeamRankListGrid;

    /// <summary>
    /// Root of the player leaderboard scroll panel; its child "Grid" holds the active player rows.
    /// </summary>
    private GameObject m_PlayerRankList;
    private UIGrid m_PlayerRankListGrid;

    /// <summary>
    /// Header groups for the regular-season and wild-card tabs; SetSelectTab keeps at most one of
    /// them active.
    /// </summary>
    private GameObject m_RegularSesonGroup;
    private GameObject m_WildCardGroup;

    /// <summary>
    /// Header group for the player leaderboards; its labels are rewritten per page by
    /// SetBatterRecordTitle and SetPitcherRecordTitle and recoloured by SetFocusTitleButton.
    /// </summary>
    private GameObject m_PlayerRankGroup;
    private UILabel m_PlayerRankTitle_Rank;
    private UILabel m_PlayerRankTitle_Team;
    private UILabel m_PlayerRankTitle_Name;
    private UILabel m_PlayerRankTitle_Pos;
    private UILabel m_PlayerRankTitle_Rec1;
    private UILabel m_PlayerRankTitle_Rec2;
    private UILabel m_PlayerRankTitle_Rec3;
    private UILabel m_PlayerRankTitle_Rec4;
    private UILabel m_PlayerRankTitle_Rec5;
    private UILabel m_PlayerRankTitle_Rec6;
    private UILabel m_PlayerRankTitle_Rec7;

    /// <summary>
    /// Scene manager passed to Initialize; it receives all tab, paging and record-column clicks and
    /// answers GetMyPlayerRank.
    /// </summary>
    private LeagueRankSceneManager m_Manager = null;

    private GameObject m_BottomMenuBtns;
    private GameObject m_BottomMenuBtnsGrid;
    /// <summary>
    /// Three bottom menu buttons: index 0 opens the league main scene, 1 opens the schedule, and 2
    /// stands for this screen and is shown as clicked.
    /// </summary>
    private GameObject[] m_BottomMenuBtn = new GameObject[3];

    /// <summary>
    /// Next free slot in m_TeamRankListItem. ClearRankData resets it to 0, and each title or data
    /// row added increments it, so at most 36 rows fit between clears.
    /// </summary>
    int m_TeamListCount;
    /// <summary>
    /// Local position of the team scroll panel at attach time; scroll resets and the my-division
    /// jump are computed from this baseline.
    /// </summary>
    Vector3 m_TeamListPanelPos = Vector3.zero;
    /// <summary>
    /// Fixed pool of 36 team rows, each created once in AttachUI and reused on every refresh.
    /// </summary>
    TeamRankListItem[] m_TeamRankListItem = new TeamRankListItem[36];

    /// <summary>
    /// Next free slot in m_PlayerRankListItem; each Add*RankPage call uses it and then increments
    /// it, up to 100 rows between clears.
    /// </summary>
    int m_PlayerListCount;
    Vector3 m_PlayerListPanelPos = Vector3.zero;
    /// <summary>
    /// Fixed pool of 100 player rows, created once in AttachUI and reused on every refresh.
    /// </summary>
    PlayerRankListItem[] m_PlayerRankListItem = new PlayerRankListItem[100];

    /// <summary>
    /// Cached "MyTeamPlayerButton"; SetSelectTab shows it only on the batter and pitcher tabs, and
    /// SetMyPlayerButton sets its label.
    /// </summary>
    GameObject _MyTeamPlayerButton;

    public override int GetClassType()
    {
        return CLASS_TYPE.CT_SCENE_UI;
    }

    void Start()
	{

    }

    /// <summary>
    /// Keeps the manager reference before AttachUI, because AttachUI builds its button delegates
    /// against m_Manager. A manager of another type becomes null here, and the handlers added later
    /// would then have no target.
    /// </summary>
    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        m_Manager = manager as LeagueRankSceneManager;

        AttachUI();

        return true;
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
    /// Runs the one-time setup. Every object is looked up by name through GameObject.Find, so these
    /// names must match the scene; a missing object throws at the first member access. The steps
    /// are: cache the headers and lists, pre-create the row pools, label and wire the buttons, show
    /// the regular-season view, and then build the bottom menu.
    /// </summary>
    void AttachUI()
    {
        // The table comes from the level manager, so that must already be loaded before Initialize
        // runs.
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        m_TeamRankList = GameObject.Find("TeamRankListPanel");
        m_TeamRankListGrid = m_TeamRankList.transform.FindChild("Grid").GetComponent<UIGrid>();

        m_PlayerRankList = GameObject.Find("PlayerRankListPanel");
        m_PlayerRankListGrid = m_PlayerRankList.transform.FindChild("Grid").GetComponent<UIGrid>();

        m_RegularSesonGroup = GameObject.Find("RegularSesonGroup");
        m_WildCardGroup = GameObject.Find("WildCardGroup");

        m_PlayerRankGroup = GameObject.Find("PlayerRankGroup");
        // Fixed header labels above the player list. Rank, Team, Name and Position are reused as
        // column titles; the Position label also serves as the first record column title on every
        // page.
        m_PlayerRankTitle_Rank = m_PlayerRankGroup.transform.FindChild("Rank").GetComponent<UILabel>();   // 순위
        m_PlayerRankTitle_Team = m_PlayerRankGroup.transform.FindChild("Team").GetComponent<UILabel>();   // 팀
        m_PlayerRankTitle_Name = m_PlayerRankGroup.transform.FindChild("Name").GetComponent<UILabel>();   // 이름
        m_PlayerRankTitle_Pos = m_PlayerRankGroup.transform.FindChild("Position").GetComponent<UILabel>(); // 포지션
        m_PlayerRankTitle_Rec1 = m_PlayerRankGroup.transform.FindChild("Record1").GetComponent<UILabel>();
        m_PlayerRankTitle_Rec2 = m_PlayerRankGroup.transform.FindChild("Record2").GetComponent<UILabel>();
        m_PlayerRankTitle_Rec3 = m_PlayerRankGroup.transform.FindChild("Record3").GetComponent<UILabel>();
        m_PlayerRankTitle_Rec4 = m_PlayerRankGroup.transform.FindChild("Record4").GetComponent<UILabel>();
        m_PlayerRankTitle_Rec5 = m_PlayerRankGroup.transform.FindChild("Record5").GetComponent<UILabel>();
        m_PlayerRankTitle_Rec6 = m_PlayerRankGroup.transform.FindChild("Record6").GetComponent<UILabel>();
        m_PlayerRankTitle_Rec7 = m_PlayerRankGroup.transform.FindChild("Record7").GetComponent<UILabel>();

        // 팀랭킹 팀리스트 초기화한다.
        {
            // Saved before any scrolling happens, so that later scroll resets return the panel to
            // its original position.
            m_TeamListPanelPos = m_TeamRankListGrid.transform.parent.localPosition;

            // Pre-instantiates all 36 team rows up front so refreshes only toggle and reparent
            // them instead of loading prefabs each time.
            for (int i = 0; i < m_TeamRankListItem.Length; ++i)
            {
                m_TeamRankListItem[i] = new TeamRankListItem();

                // Each row is loaded from Resources, and each child lookup below expects that
                // exact child name in the prefab.
                GameObject item = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamRankListItem2")) as GameObject;
                item.name = "TeamRankListItem" + i;

                m_TeamRankListItem[i].m_Group = item;
                m_TeamRankListItem[i].m_Board = item.transform.FindChild("ItemBoard").gameObject;
                m_TeamRankListItem[i].m_Rank = item.transform.FindChild("Rank").gameObject;
                m_TeamRankListItem[i].m_Name = item.transform.FindChild("Name").gameObject;
                m_TeamRankListItem[i].m_Logo = item.transform.FindChild("TeamLogo").gameObject;
                m_TeamRankListItem[i].m_Record1 = item.transform.FindChild("Record1").gameObject;
                m_TeamRankListItem[i].m_Record2 = item.transform.FindChild("Record2").gameObject;
                m_TeamRankListItem[i].m_Record3 = item.transform.FindChild("Record3").gameObject;
                m_TeamRankListItem[i].m_Record4 = item.transform.FindChild("Record4").gameObject;
                m_TeamRankListItem[i].m_Record5 = item.transform.FindChild("Record5").gameObject;
                m_TeamRankListItem[i].m_Record6 = item.transform.FindChild("Record6").gameObject;

                // Parenting to the grid and then forcing local scale to one gives the row the
                // grid's world scale. After the row is detached, Unity keeps that world scale, so
                // when a row is later reparented under a grid it comes back at unit local scale.
                item.transform.parent = m_TeamRankListGrid.transform;
                item.transform.localScale = Vector3.one;

                // Detached again so unused pooled rows stay out of the grid until a Set call
                // claims them.
                item.transform.parent = null;
            }
        }

        // 선수 랭킹 Page 초기화한다.
        {
            m_PlayerListPanelPos = m_PlayerRankListGrid.transform.parent.localPosition;

            // Same pooling for the 100 player rows, which have eight record columns instead of
            // six.
            for (int i = 0; i < m_PlayerRankListItem.Length; ++i)
            {
                m_PlayerRankListItem[i] = new PlayerRankListItem();

                GameObject item = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/PlayerRankListItem2")) as GameObject;
                item.name = "PlayerRankListItem" + i;

                m_PlayerRankListItem[i].m_Group = item;
                m_PlayerRankListItem[i].m_Board = item.transform.FindChild("ItemBoard").gameObject;
                m_PlayerRankListItem[i].m_Rank = item.transform.FindChild("Rank").gameObject;
                m_PlayerRankListItem[i].m_TeamLogo = item.transform.FindChild("TeamLogo").gameObject;
                m_PlayerRankListItem[i].m_Name = item.transform.FindChild("Name").gameObject;
                m_PlayerRankListItem[i].m_Record1 = item.transform.FindChild("Record1").gameObject;
                m_PlayerRankListItem[i].m_Record2 = item.transform.FindChild("Record2").gameObject;
                m_PlayerRankListItem[i].m_Record3 = item.transform.FindChild("Record3").gameObject;
                m_PlayerRankListItem[i].m_Record4 = item.transform.FindChild("Record4").gameObject;
                m_PlayerRankListItem[i].m_Record5 = item.transform.FindChild("Record5").gameObject;
                m_PlayerRankListItem[i].m_Record6 = item.transform.FindChild("Record6").gameObject;
                m_PlayerRankListItem[i].m_Record7 = item.transform.FindChild("Record7").gameObject;
                m_PlayerRankListItem[i].m_Record8 = item.transform.FindChild("Record8").gameObject;

                item.transform.parent = m_TeamRankListGrid.transform;
                item.transform.localScale = Vector3.one;

                item.transform.parent = null;
            }
        }

		// 9월에 시작되는 포스트 시즌 활성/비활성
        if ( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month < 9 )
        {
			// 포스트시즌 비활성화
            GameObject.Find("WildCardButton").GetComponent<UIToggle>().isEnabled = false;
            GameObject.Find("WildCardButton").GetComponent<UIToggle>().Text = string.Format("[969696]{0}", m_CommonStringTBL.GetString(1014002));
        }
        else
        {
			// 포스트시즌 활성화
			GameObject.Find("WildCardButton").GetComponent<UIToggle>().isEnabled = true;
			GameObject.Find("WildCardButton").GetComponent<UIToggle>().Text = string.Format("[FFFFFF]{0}", m_CommonStringTBL.GetString(1014002));
        }

        // 랭킹 탭버튼들 초기화
        GameObject.Find("RegularSeasonButton").GetComponent<UIToggle>().Set(true);
        GameObject.Find("RegularSeasonButton").GetComponent<UIToggle>().Text = m_CommonStringTBL.GetString(1014001);
        GameObject.Find("BattingStatsButton").GetComponent<UIToggle>().Text = m_CommonStringTBL.GetString(1014003);
        GameObject.Find("PitchingStatsButton").GetComponent<UIToggle>().Text = m_CommonStringTBL.GetString(1014004);

        GameObject.Find("MyTeamButton").GetComponent<UIImageButton>().Text = m_CommonStringTBL.GetString(1014005);

        // 해당 디비전 리더 표시 버튼 초기화
        GameObject.Find("TopTwoButton").GetComponent<UIToggle>().Text = m_CommonStringTBL.GetString(1014019);
        GameObject.Find("DivisionLeadersButton").GetComponent<UIToggle>().Text = m_CommonStringTBL.GetString(1014020);

        // 탭버튼 핸들러 등록
        GameObject.Find("RegularSeasonButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnTeamRankTabButton"));
        GameObject.Find("WildCardButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnWildCardRankTabButton"));
        GameObject.Find("BattingStatsButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRankTabButton"));
        GameObject.Find("PitchingStatsButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnPitcherRankTabButton"));

        // UIImageButton handlers are plain C# events that receive the clicked object, so these use
        // the local wrappers below instead of EventDelegate.
        GameObject.Find("MyTeamButton").GetComponent<UIImageButton>().onClick += OnMyDivisionButton;

        // 해당 디비전 리더 버튼 핸들러 등록
        GameObject.Find("DivisionLeadersButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnDivisionLeadersButton"));
        GameObject.Find("TopTwoButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnTopTwoButton"));
        // The top-two toggle starts on, so the first team view presumably pairs with the manager's
        // top-two mode.
        GameObject.Find("TopTwoButton").GetComponent<UIToggle>().value = true;

        // 페이지 이동 버튼 초기화
        GameObject.Find("NextBtn").GetComponent<UIImageButton>().onClick += OnClickNextBtn;
        GameObject.Find("PrevBtn").GetComponent<UIImageButton>().onClick += OnClickPrevBtn;

        // 타자 랭킹 초기화
        GameObject.Find("RecordToggle1").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRecord1Button"));
        GameObject.Find("RecordToggle2").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRecord2Button"));
        GameObject.Find("RecordToggle3").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRecord3Button"));
        GameObject.Find("RecordToggle4").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRecord4Button"));
        GameObject.Find("RecordToggle5").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRecord5Button"));
        GameObject.Find("RecordToggle6").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRecord6Button"));
        GameObject.Find("RecordToggle7").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRecord7Button"));
        GameObject.Find("RecordToggle8").GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Manager, "OnBatterRecord8Button"));

        // Cached for SetSelectTab and SetMyPlayerButton, which change its visibility and label
        // without looking it up again.
        _MyTeamPlayerButton = GameObject.Find("MyTeamPlayerButton");
        GameObject.Find("MyTeamPlayerButton").GetComponent<UIImageButton>().onClick += OnMyTeamRankButton;

        // 탭 종류에 따라 랭킹 UI들 표시
        m_RegularSesonGroup.SetActive(true);
        m_WildCardGroup.SetActive(false);
        m_PlayerRankGroup.SetActive(false);

        m_TeamRankList.SetActive(true);
        m_PlayerRankList.SetActive(false);

        m_BottomMenuBtns = GameObject.Find("MainBtnList");
        m_BottomMenuBtnsGrid = GameObject.Find("MainBtnList_Grid");
        // AddChild parents each new button under the grid. Init is called before the grid
        // repositions, so the buttons are ready when laid out.
        for (int i = 0; i < m_BottomMenuBtn.Length; ++i)
        {
            m_BottomMenuBtn[i] = NGUITools.AddChild(m_BottomMenuBtnsGrid,
                Resources.Load("UI/MLB/TeamManagement/MainBtn") as GameObject);
            m_BottomMenuBtn[i].GetComponent<UIDragPanelContents_Btn>().Init();
        }
        // Asks the grid to lay out the three new buttons.
        m_BottomMenuBtnsGrid.GetComponent<UIGrid>().repositionNow = true;

        m_BottomMenuBtn[0].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickLeagueMainBtn;
        m_BottomMenuBtn[0].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1009026));
        m_BottomMenuBtn[1].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickLeagueMode_Schedule;
        m_BottomMenuBtn[1].GetComponent<UIDragPanelContents_Btn>().SetString(m_CommonStringTBL.GetString(1009028));
        // The third button gets no click handler; it only shows the clicked state and label for
        // this screen.
        m_BottomMenuBtn[2].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
        m_BottomMenuBtn[2].GetComponent<UIDragPanelContents_Btn>().SetString(m_CommonStringTBL.GetString(1009029));

        GameObject backBtn = GameObject.Find("LeftBtn");
        backBtn.GetComponent<UIImageButton>().onClick += OnClickBackBtn;
        backBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        // Converts the left button using Utility.ChangeHomeBtn after its click handler and cancel
        // sound are set.
        Utility.ChangeHomeBtn(backBtn, true);

        // Stops the bottom menu from dragging when its buttons already fit.
        m_BottomMenuBtns.GetComponent<UIDraggablePanel>().disableDragIfFits = true;
    }

    #region 버튼 핸들러

    
    /// <summary>
    /// Plays the click sound, shows the loading UI, and pushes the league main scene with true as
    /// the second argument, unlike the schedule button, which passes false.
    /// </summary>
    void OnClickLeagueMainBtn()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);

        // 메인씬 열기
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, true);
    }

    // 이전
    public void OnClickBackBtn(GameObject go)
    {
        m_Manager.OnBackButton();
    }

    public void OnClickLeagueMode_Schedule()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);

        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueScheduleScene, false);
    }

    /// <summary>
    /// Paging is decided by the manager, which is then expected to refill the list and call the
    /// title setters with bFirst false.
    /// </summary>
    void OnClickNextBtn(GameObject go)
    {
        m_Manager.OnNextButton();
    }

    void OnClickPrevBtn(GameObject go)
    {
        m_Manager.OnPrevButton();
    }

    #endregion

    // 내 팀 순위
    void OnMyTeamRankButton(GameObject go)
    {
        m_Manager.OnMyTeamRankButton();
    }

    // 내 디비전
    void OnMyDivisionButton(GameObject go)
    {
        float position = 0.0f;

        switch (GlobalData.g_LevelManager.m_GameDataStorage.m_LeagueData.m_Division)
        {
            case LEAGUE_DIVISION.eLD_AL_WEST:
                position = 0.0f;
                break;
            case LEAGUE_DIVISION.eLD_AL_CENTRAL:
                position = -210.0f;
                break;
            case LEAGUE_DIVISION.eLD_AL_EAST:
                position = -420.0f;
                break;
            case LEAGUE_DIVISION.eLD_NL_WEST:
                position = -630.0f;
                break;
            case LEAGUE_DIVISION.eLD_NL_CENTRAL:
                position = -840.0f;
                break;
            case LEAGUE_DIVISION.eLD_NL_EAST:
                position = -930.0f;
                break;
        }

        // Any SpringPanel left from a drag or earlier spring is removed first; otherwise it would
        // keep moving the panel toward its old target after this jump.
        SpringPanel sp = m_TeamRankListGrid.transform.parent.GetComponent<SpringPanel>();
        if (sp != null)
        {
            GameObject.Destroy(sp);
        }

        // NGUI scrolling moves the panel and its clip range in opposite directions by the same
        // amount. Setting both keeps content and clip window in step, so the visible area lands on
        // the target offset.
        UIPanel panel = m_TeamRankListGrid.transform.parent.GetComponent<UIPanel>();
        Vector4 range = panel.clipRange;
        range.y = position;
        panel.clipRange = range;

        Vector3 pos = Vector3.zero;
        pos.y = position;
        panel.transform.localPosition = m_TeamListPanelPos - pos;
    }

    // 선수 순위 버튼들 활성화Page2버튼 보여주기
    public void ShowPlayerRankButtonGroup(bool show)
    {
        m_PlayerRankGroup.SetActive(show);
    }

    // 포스트 시즌 탭 버튼 활성화
    public void SetPostSeasonTab(bool postSeason)
    {
    }

    /// <summary>
    /// Switches the visible header group and list for a tab. Both team tabs show the team list and
    /// hide the my-team-player button. Both player tabs show the player list and button and reset
    /// the column titles to page one. Unknown tab values change nothing.
    /// </summary>
    public void SetSelectTab(RANK_TAB tab)
    {
        switch (tab)
        {
            case RANK_TAB.eRT_DIVISION:
                {
                    m_RegularSesonGroup.SetActive(true);
                    m_WildCardGroup.SetActive(false);
                    m_PlayerRankGroup.SetActive(false);

                    m_TeamRankList.SetActive(true);
                    m_PlayerRankList.SetActive(false);

                    // Called on every tab, including the team tabs that hide the button right
                    // after, so the label already matches the manager's mode when the button
                    // reappears.
                    SetMyPlayerButton();

                    _MyTeamPlayerButton.SetActive(false);
                }
                break;
            case RANK_TAB.eRT_WILDCARD:
                {
                    m_RegularSesonGroup.SetActive(false);
                    m_WildCardGroup.SetActive(true);
                    m_PlayerRankGroup.SetActive(false);

                    m_TeamRankList.SetActive(true);
                    m_PlayerRankList.SetActive(false);

                    SetMyPlayerButton();

                    _MyTeamPlayerButton.SetActive(false);

                }
                break;
            case RANK_TAB.eRT_BATTER:
                {
                    m_RegularSesonGroup.SetActive(false);
                    m_WildCardGroup.SetActive(false);
                    m_PlayerRankGroup.SetActive(true);

                    SetMyPlayerButton();

                    _MyTeamPlayerButton.SetActive(true);

                    m_TeamRankList.SetActive(false);
                    m_PlayerRankList.SetActive(true);

                    // Always resets to the first page of titles; page two titles come only from
                    // later calls with bFirst false.
                    SetBatterRecordTitle(true);
                }
                break;
            case RANK_TAB.eRT_PITCHER:
                {
                    m_RegularSesonGroup.SetActive(false);
                    m_WildCardGroup.SetActive(false);
                    m_PlayerRankGroup.SetActive(true);

                    SetMyPlayerButton();

                    _MyTeamPlayerButton.SetActive(true);

                    m_TeamRankList.SetActive(false);
                    m_PlayerRankList.SetActive(true);

                    SetPitcherRecordTitle(true);
                }
                break;

            default:
                break;
        }
    }

    public void SortName()
    {

    }

    /// <summary>
    /// Writes the batter column titles. bFirst true selects page one and false selects page two;
    /// both pages share the rank and name titles and leave the team title empty. The Position label
    /// is reused as a record title, so page two puts a different string ID there.
    /// </summary>
    public void SetBatterRecordTitle(bool bFirst)
    {
        if (bFirst)
        {
            m_PlayerRankTitle_Rank.text =   m_CommonStringTBL.GetString(1010009);
            m_PlayerRankTitle_Team.text =   string.Empty;
            m_PlayerRankTitle_Name.text =   m_CommonStringTBL.GetString(1014021);
            m_PlayerRankTitle_Pos.text =    m_CommonStringTBL.GetString(1014023);
            m_PlayerRankTitle_Rec1.text =   m_CommonStringTBL.GetString(1014024);
            m_PlayerRankTitle_Rec2.text =   m_CommonStringTBL.GetString(1014025);
            m_PlayerRankTitle_Rec3.text =   m_CommonStringTBL.GetString(1014026);
            m_PlayerRankTitle_Rec4.text =   m_CommonStringTBL.GetString(1014027);
            m_PlayerRankTitle_Rec5.text =   m_CommonStringTBL.GetString(1014028);
            m_PlayerRankTitle_Rec6.text =   m_CommonStringTBL.GetString(1014029);
            m_PlayerRankTitle_Rec7.text =   m_CommonStringTBL.GetString(1014030);
        }
        else
        {
            // 2페이지
            m_PlayerRankTitle_Rank.text =   m_CommonStringTBL.GetString(1010009);
            m_PlayerRankTitle_Team.text =   string.Empty;
            m_PlayerRankTitle_Name.text =   m_CommonStringTBL.GetString(1014021);
            m_PlayerRankTitle_Pos.text =    m_CommonStringTBL.GetString(1014031);
            m_PlayerRankTitle_Rec1.text =   m_CommonStringTBL.GetString(1014032);
            m_PlayerRankTitle_Rec2.text =   m_CommonStringTBL.GetString(1014033);
            m_PlayerRankTitle_Rec3.text =   m_CommonStringTBL.GetString(1014034);
            m_PlayerRankTitle_Rec4.text =   m_CommonStringTBL.GetString(1014035);
            m_PlayerRankTitle_Rec5.text =   m_CommonStringTBL.GetString(1014036);
            m_PlayerRankTitle_Rec6.text =   m_CommonStringTBL.GetString(1014037);
            m_PlayerRankTitle_Rec7.text =   m_CommonStringTBL.GetString(1014038);
        }
    }

    /// <summary>
    /// Pitcher counterpart of SetBatterRecordTitle, with the same page selection and the same
    /// shared rank, name and empty team titles.
    /// </summary>
    public void SetPitcherRecordTitle(bool bFirst)
    {
        if (bFirst)
        {
            m_PlayerRankTitle_Rank.text = m_CommonStringTBL.GetString(1010009);
            m_PlayerRankTitle_Team.text = string.Empty;
            m_PlayerRankTitle_Name.text = m_CommonStringTBL.GetString(1014021);
            m_PlayerRankTitle_Pos.text = m_CommonStringTBL.GetString(1014023);
            // Shares its string ID with the batter page one Rec1 title; the remaining pitcher
            // titles use their own IDs.
            m_PlayerRankTitle_Rec1.text = m_CommonStringTBL.GetString(1014024);
            m_PlayerRankTitle_Rec2.text = m_CommonStringTBL.GetString(1014042);
            m_PlayerRankTitle_Rec3.text = m_CommonStringTBL.GetString(1014043);
            m_PlayerRankTitle_Rec4.text = m_CommonStringTBL.GetString(1014044);
            m_PlayerRankTitle_Rec5.text = m_CommonStringTBL.GetString(1014045);
            m_PlayerRankTitle_Rec6.text = m_CommonStringTBL.GetString(1014046);
            m_PlayerRankTitle_Rec7.text = m_CommonStringTBL.GetString(1014047);
        }
        else
        {
            //2페이지
            m_PlayerRankTitle_Rank.text = m_CommonStringTBL.GetString(1010009);
            m_PlayerRankTitle_Team.text = string.Empty;
            m_PlayerRankTitle_Name.text = m_CommonStringTBL.GetString(1014021);
            m_PlayerRankTitle_Pos.text = m_CommonStringTBL.GetString(1014048);
            m_PlayerRankTitle_Rec1.text = m_CommonStringTBL.GetString(1014049);
            m_PlayerRankTitle_Rec2.text = m_CommonStringTBL.GetString(1014050);
            m_PlayerRankTitle_Rec3.text = m_CommonStringTBL.GetString(1014051);
            m_PlayerRankTitle_Rec4.text = m_CommonStringTBL.GetString(1014052);
            m_PlayerRankTitle_Rec5.text = m_CommonStringTBL.GetString(1014053);
            m_PlayerRankTitle_Rec6.text = m_CommonStringTBL.GetString(1014054);
            m_PlayerRankTitle_Rec7.text = m_CommonStringTBL.GetString(1014055);
        }
    }

    #region 팀 랭킹

        // 팀 순위 초기화
    public void ClearRankData()
    {
        m_TeamListCount = 0;
        m_PlayerListCount = 0;

        for (int i = 0; i < m_PlayerRankListItem.Length; ++i)
        {
            m_PlayerRankListItem[i].m_Group.transform.parent = null;
            m_PlayerRankListItem[i].m_Group.SetActive(false);
        }

        for (int i = 0; i < m_TeamRankListItem.Length; ++i)
        {
            m_TeamRankListItem[i].m_Group.transform.parent = null;
            m_TeamRankListItem[i].m_Group.SetActive(false);
        }
    }
    
    // 팀 순위 첫번째 페이지
    public void SetTeamRankPage()
    {
    }
    
    // 팀 순위 타이틀
    public void SetTeamRankTitle(LEAGUE_DIVISION division)
    {
        m_TeamRankListItem[m_TeamListCount].m_Group.SetActive(true);
        m_TeamRankListItem[m_TeamListCount].m_Group.transform.parent = m_TeamRankListGrid.transform;

        m_TeamRankListItem[m_TeamListCount].m_Board.GetComponent<UISprite>().spriteName = "category";
        m_TeamRankListItem[m_TeamListCount].m_Logo.SetActive(false);

        m_TeamRankListItem[m_TeamListCount].m_Rank.GetComponent<UILabel>().text = string.Format("[FFFFFF]{0}", m_CommonStringTBL.GetString(1007004));
        m_TeamRankListItem[m_TeamListCount].m_Name.GetComponent<UILabel>().text = string.Format("{0}", Utility.GetDivisionText2(division));
        m_TeamRankListItem[m_TeamListCount].m_Record1.GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010016);
        m_TeamRankListItem[m_TeamListCount].m_Record2.GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010017);
        m_TeamRankListItem[m_TeamListCount].m_Record3.GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010018);
        m_TeamRankListItem[m_TeamListCount].m_Record4.GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010019);
        m_TeamRankListItem[m_TeamListCount].m_Record5.GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010020);
        m_TeamRankListItem[m_TeamListCount].m_Record6.GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010021);

        m_TeamListCount++;
    }

    // 팀 순위
    public void SetTeamRankData(int index, int rank, byte teamUID, 
        int game, int win, int draw, int lose, 
        float avg, float gameBehind, int Successive, bool wildCard, bool leader)
    {
        TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID team = null;
        if (teamIDTBL.FindFromTBL(teamUID, out team) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + teamUID);
            return;
        }

        // The board sprite is chosen before the row is activated and parented; a row is never
        // shown with the previous refresh's sprite.
        if (teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            m_TeamRankListItem[m_TeamListCount].m_Board.GetComponent<UISprite>().spriteName = "list_3";
        }
        else
        {
            m_TeamRankListItem[m_TeamListCount].m_Board.GetComponent<UISprite>().spriteName = "list_5";
        }

        m_TeamRankListItem[m_TeamListCount].m_Group.SetActive(true);
        m_TeamRankListItem[m_TeamListCount].m_Group.transform.parent = m_TeamRankListGrid.transform;
        m_TeamRankListItem[m_TeamListCount].m_Logo.SetActive(true);

        string format = null;
        // team.m_Division is a byte, so each enum case is cast to match. West, Central and East
        // divisions of both leagues share one prefix format, which is used only for wild-card
        // leader rows.
        switch (team.m_Division)
        {
            case (byte)LEAGUE_DIVISION.eLD_AL_WEST:
            case (byte)LEAGUE_DIVISION.eLD_NL_WEST:
                format = "[FFFFFF]W - {0}";
                break;
            case (byte)LEAGUE_DIVISION.eLD_AL_CENTRAL:
            case (byte)LEAGUE_DIVISION.eLD_NL_CENTRAL:
                format = "[FFFFFF]C - {0}";
                break;
            case (byte)LEAGUE_DIVISION.eLD_AL_EAST:
            case (byte)LEAGUE_DIVISION.eLD_NL_EAST:
                format = "[FFFFFF]E - {0}";
                break;
        }

        // 와일드카드 추가
        if (wildCard)   
        {
            if (leader)
            {
                m_TeamRankListItem[m_TeamListCount].m_Name.GetComponent<UILabel>().text = string.Format(format, team.m_NickName);
                m_TeamRankListItem[m_TeamListCount].m_Rank.GetComponent<UILabel>().text = "-";
            }
            else
            {
                // 상위 2팀
                if (index < 2)
                {
                    m_TeamRankListItem[m_TeamListCount].m_Name.GetComponent<UILabel>().text = string.Format("[FFFFFF]w - {0}", team.m_NickName);
                }
                else
                {
                    m_TeamRankListItem[m_TeamListCount].m_Name.GetComponent<UILabel>().text = string.Format("[FFFFFF]{0}", team.m_NickName);
                }

                m_TeamRankListItem[m_TeamListCount].m_Rank.GetComponent<UILabel>().text = rank.ToString();
            }
        }
        else
        {
            m_TeamRankListItem[m_TeamListCount].m_Name.GetComponent<UILabel>().text = team.m_NickName;
            m_TeamRankListItem[m_TeamListCount].m_Rank.GetComponent<UILabel>().text = rank.ToString();
        }

        m_TeamRankListItem[m_TeamListCount].m_Logo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(teamUID, TEAM_ICON.SIZE_76x33);
        m_TeamRankListItem[m_TeamListCount].m_Record1.GetComponent<UILabel>().text = game.ToString();       // 경기
        m_TeamRankListItem[m_TeamListCount].m_Record2.GetComponent<UILabel>().text = win.ToString();        // 승
        m_TeamRankListItem[m_TeamListCount].m_Record3.GetComponent<UILabel>().text = lose.ToString();       // 패
        // Win rate is shown with three decimals and games behind with one; for example, 0.5625
        // becomes "0.563" and 2.5 becomes "2.5".
        m_TeamRankListItem[m_TeamListCount].m_Record4.GetComponent<UILabel>().text = string.Format("{0:F3}", avg);              // 승률

        m_TeamRankListItem[m_TeamListCount].m_Record5.GetComponent<UILabel>().text = string.Format("{0:F1}", gameBehind);       // 지게임

        // 연승 연패 표시
        if (Successive > 0)
            m_TeamRankListItem[m_TeamListCount].m_Record6.GetComponent<UILabel>().text = string.Format("W{0}", Successive);
        else if (Successive < 0)
            m_TeamRankListItem[m_TeamListCount].m_Record6.GetComponent<UILabel>().text = string.Format("L{0}", System.Math.Abs(Successive));
        else
            m_TeamRankListItem[m_TeamListCount].m_Record6.GetComponent<UILabel>().text = "-";
        
        m_TeamListCount++;
    }

    // 팀 순위 재정렬
    public void RepositionTeamRankList()
    {
        m_TeamRankListGrid.GetComponent<UIGrid>().repositionNow = true;

        SpringPanel sp = m_TeamRankListGrid.transform.parent.GetComponent<SpringPanel>();
        if (sp != null)
        {
            GameObject.Destroy(sp);
        }

        UIPanel panel = m_TeamRankListGrid.transform.parent.GetComponent<UIPanel>();

        Vector4 range = panel.clipRange;
        range.y = 0.0f;
        panel.clipRange = range;

        panel.transform.localPosition = m_TeamListPanelPos;
        panel.TopLeftFill();
    }

    #endregion

    #region 선수 랭킹

    // 선수 타율 순위 1 Page
    public void AddBatterRankPage1(int index, int rank, PlayerCard card)
    {
        TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID team = null;

        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        info.initialize(card.GetCardID());

        if (teamIDTBL.FindFromTBL(card.GetTeamID(), out team) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
            return;
        }

        // A row from the player's team gets the "list_6" board only while the manager is not in
        // my-player mode. In my-player mode, and for all other teams, the board is "list_7", so
        // the highlight appears only on the full leaderboard.
        if (card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            if (m_Manager.GetMyPlayerRank())
            {
                m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_7";
            }
            else
            {
                m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_6";
            }
        }
        else
        {
            m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_7";
        }
        // 팀 이름을 가지고 온다.
        TeamIDTBL teamID = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID teamIDData = null;
        if (teamID.FindFromTBL(card.GetTeamID(), out teamIDData) == false)
        {
            Debug.LogError("AddPitcherRankPage1 TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
            return;
        }

        m_PlayerRankListItem[m_PlayerListCount].m_Group.SetActive(true);
        m_PlayerRankListItem[m_PlayerListCount].m_Group.transform.parent = m_PlayerRankListGrid.transform;

        m_PlayerRankListItem[m_PlayerListCount].m_Rank.GetComponent<UILabel>().text = rank.ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_TeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(card.GetTeamID(), TEAM_ICON.SIZE_76x33);
        m_PlayerRankListItem[m_PlayerListCount].m_Name.GetComponent<UILabel>().text = info.GetName();   // 이름
        // Batter page one shows the main position through GetDefPositionString; the pitcher page
        // one uses the sub position instead.
        m_PlayerRankListItem[m_PlayerListCount].m_Record1.GetComponent<UILabel>().text = Utility.GetDefPositionString(info.GetMainPosition());  // 포지션 

        
        m_PlayerRankListItem[m_PlayerListCount].m_Record2.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES).ToString();     // 출전
        m_PlayerRankListItem[m_PlayerListCount].m_Record3.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.BATS).ToString();      // 타수
        // Batting average goes through Utility.ConvertRecordValue rather than a fixed format
        // string; SLG and OPS on page two use three fixed decimals.
        m_PlayerRankListItem[m_PlayerListCount].m_Record4.GetComponent<UILabel>().text = Utility.ConvertRecordValue(card.GetTotalRecord().GetAVG());      // 타율
        m_PlayerRankListItem[m_PlayerListCount].m_Record5.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();       // 타점
        m_PlayerRankListItem[m_PlayerListCount].m_Record6.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS).ToString();      // 득점
        m_PlayerRankListItem[m_PlayerListCount].m_Record7.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();   // 홈런
        m_PlayerRankListItem[m_PlayerListCount].m_Record8.GetComponent<UILabel>().text = card.GetTotalRecord().GetHits().ToString();                            // 안타

        m_PlayerListCount++;
    }

    // 선수 타율 순위 2 Page
    public void AddBatterRankPage2(int index, int rank, PlayerCard card)
    {
        TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID team = null;

        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        info.initialize(card.GetCardID());

        if (teamIDTBL.FindFromTBL(card.GetTeamID(), out team) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
            return;
        }

        if (card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            if (m_Manager.GetMyPlayerRank())
            {
                m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_7";
            }
            else
            {
                m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_6";
            }
        }
        else
        {
            m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_7";
        }

        m_PlayerRankListItem[m_PlayerListCount].m_Group.SetActive(true);
        m_PlayerRankListItem[m_PlayerListCount].m_Group.transform.parent = m_PlayerRankListGrid.transform;

        m_PlayerRankListItem[m_PlayerListCount].m_Rank.GetComponent<UILabel>().text = rank.ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_Name.GetComponent<UILabel>().text = info.GetName();   // 이름

        // 팀 로고
        m_PlayerRankListItem[m_PlayerListCount].m_TeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(card.GetTeamID(), TEAM_ICON.SIZE_76x33);
        m_PlayerRankListItem[m_PlayerListCount].m_Record1.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2).ToString();           // 2루타
        m_PlayerRankListItem[m_PlayerListCount].m_Record2.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3).ToString();           // 3루타
        m_PlayerRankListItem[m_PlayerListCount].m_Record3.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();  // 도루
        
        m_PlayerRankListItem[m_PlayerListCount].m_Record4.GetComponent<UILabel>().text = card.GetTotalRecord().GetBalls().ToString();          // 볼넷
        m_PlayerRankListItem[m_PlayerListCount].m_Record5.GetComponent<UILabel>().text = string.Format("{0:F3}", card.GetTotalRecord().GetSLG());                      // SLG
        m_PlayerRankListItem[m_PlayerListCount].m_Record6.GetComponent<UILabel>().text = Utility.ConvertRecordValue(card.GetTotalRecord().GetOBP());                   // 출루
        m_PlayerRankListItem[m_PlayerListCount].m_Record7.GetComponent<UILabel>().text = string.Format("{0:F3}", card.GetTotalRecord().GetOPS());                      // OPS
        m_PlayerRankListItem[m_PlayerListCount].m_Record8.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).ToString();        // 공격 포인트

        m_PlayerListCount++;
    }

    // 선수 방어율 순위 1 Page
    public void AddPitcherRankPage1(int index, int rank, PlayerCard card)
    {
        TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID team = null;

        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        info.initialize(card.GetCardID());

        if (teamIDTBL.FindFromTBL(card.GetTeamID(), out team) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
            return;
        }

        if (card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            if (m_Manager.GetMyPlayerRank())
            {
                m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_7";
            }
            else
            {
                m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_6";
            }
        }
        else
        {
            m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_7";
        }
        // 팀 이름을 가지고 온다.
        TeamIDTBL teamID = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID teamIDData = null;
        if (teamID.FindFromTBL(card.GetTeamID(), out teamIDData) == false)
        {
            Debug.LogError("AddPitcherRankPage1 TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
            return;
        }

        m_PlayerRankListItem[m_PlayerListCount].m_Group.SetActive(true);
        m_PlayerRankListItem[m_PlayerListCount].m_Group.transform.parent = m_PlayerRankListGrid.transform;

        m_PlayerRankListItem[m_PlayerListCount].m_Rank.GetComponent<UILabel>().text = rank.ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_TeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(card.GetTeamID(), TEAM_ICON.SIZE_76x33);
        m_PlayerRankListItem[m_PlayerListCount].m_Name.GetComponent<UILabel>().text = info.GetName();   // 이름
        m_PlayerRankListItem[m_PlayerListCount].m_Record1.GetComponent<UILabel>().text = Utility.GetPitcherPositionString(info.GetSubPosition());  // 포지션

        m_PlayerRankListItem[m_PlayerListCount].m_Record2.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES).ToString();                    // 출전
        // Innings come from the total outs recorded and are converted to text by
        // Utility.GetInningText; ERA is shown with two decimals.
        m_PlayerRankListItem[m_PlayerListCount].m_Record3.GetComponent<UILabel>().text = Utility.GetInningText(card.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS));      // 이닝
        m_PlayerRankListItem[m_PlayerListCount].m_Record4.GetComponent<UILabel>().text = string.Format("{0:F2}", card.GetTotalRecord().GetERA());                     // ERA
        m_PlayerRankListItem[m_PlayerListCount].m_Record5.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.WIN).ToString();                     // 승
        m_PlayerRankListItem[m_PlayerListCount].m_Record6.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE).ToString();                    // 패
        m_PlayerRankListItem[m_PlayerListCount].m_Record7.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.CG).ToString();                      // CG
        m_PlayerRankListItem[m_PlayerListCount].m_Record8.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.SHO).ToString();                      // SHO

        m_PlayerListCount++;
    }

    // 선수 방어율 순위 2 Page
    public void AddPitcherRankPage2(int index, int rank, PlayerCard card)
    {
        TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID team = null;
        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        info.initialize(card.GetCardID());

        if (teamIDTBL.FindFromTBL(card.GetTeamID(), out team) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
            return;
        }

        if (card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            if (m_Manager.GetMyPlayerRank())
            {
                m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_7";
            }
            else
            {
                m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_6";
            }
        }
        else
        {
            m_PlayerRankListItem[m_PlayerListCount].m_Board.GetComponent<UISprite>().spriteName = "list_7";
        }

        m_PlayerRankListItem[m_PlayerListCount].m_Group.SetActive(true);
        m_PlayerRankListItem[m_PlayerListCount].m_Group.transform.parent = m_PlayerRankListGrid.transform;

        m_PlayerRankListItem[m_PlayerListCount].m_Rank.GetComponent<UILabel>().text = rank.ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_Name.GetComponent<UILabel>().text = info.GetName();   // 이름

        // 팀 로고
        m_PlayerRankListItem[m_PlayerListCount].m_TeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(card.GetTeamID(), TEAM_ICON.SIZE_76x33);


        m_PlayerRankListItem[m_PlayerListCount].m_Record1.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_Record2.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_Record3.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_Record4.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_Record5.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_Record6.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.QS).ToString();
        m_PlayerRankListItem[m_PlayerListCount].m_Record7.GetComponent<UILabel>().text = string.Format("{0:F2}", card.GetTotalRecord().GetWHIP());
        m_PlayerRankListItem[m_PlayerListCount].m_Record8.GetComponent<UILabel>().text = card.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).ToString();

        m_PlayerListCount++;
    }

    // 선수 랭킹 재정렬
    public void RepositionPlayerRankList()
    {
        m_PlayerRankListGrid.GetComponent<UIGrid>().repositionNow = true;

        SpringPanel sp = m_PlayerRankListGrid.transform.parent.GetComponent<SpringPanel>();
        if (sp != null)
        {
            GameObject.Destroy(sp);
        }

        UIPanel panel = m_PlayerRankListGrid.transform.parent.GetComponent<UIPanel>();

        Vector4 range = panel.clipRange;
        range.y = 0.0f;
        panel.clipRange = range;

        panel.transform.localPosition = m_PlayerListPanelPos;
        panel.TopLeftFill();
    }

    #endregion


    public void SetAllPlayerButtonText(string text)
    {
    }

    public void SetMyPlayerButtonText(string text)
    {
    }

    // 스크롤 포지션값 얻어오기 
    public float GetScrollPosition()
    {
        return 0.0f;
    }

    public void SetScrollPosition(float position)
    {

    }

    /// <summary>
    /// 선수, 투수 랭킹 타이틀버튼들 보여주기
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowTitleButton(bool bShow)
    {
    }

    public void SetAllOutFocusTitleButton()
    {
    }

    /// <summary>
    /// 활성화된 타이틀델
    /// </summary>
    /// <param name="index"></param>
    public void SetFocusTitleButton(int index, int page)
    {
        bool active = false;

        if (index < 9 && page == 1)
        {
            active = true;
        }
        if (index > 8 && page == 2)
        {
            active = true;
        }

        // Non-focused colour shared by every dimmed title label.
        Color color = new Color(0.59f, 0.59f, 0.59f);
        if (active)
        {
            if (index >= 8)
                index %= 8;

            m_PlayerRankTitle_Pos.color = (index == 0) ? Color.white : color;
            m_PlayerRankTitle_Rec1.color = (index == 1) ? Color.white : color;
            m_PlayerRankTitle_Rec2.color = (index == 2) ? Color.white : color;
            m_PlayerRankTitle_Rec3.color = (index == 3) ? Color.white : color;
            m_PlayerRankTitle_Rec4.color = (index == 4) ? Color.white : color;
            m_PlayerRankTitle_Rec5.color = (index == 5) ? Color.white : color;
            m_PlayerRankTitle_Rec6.color = (index == 6) ? Color.white : color;
            m_PlayerRankTitle_Rec7.color = (index == 7) ? Color.white : color;
        }
        else
        {
            m_PlayerRankTitle_Pos.color = color;
            m_PlayerRankTitle_Rec1.color = color;
            m_PlayerRankTitle_Rec2.color = color;
            m_PlayerRankTitle_Rec3.color = color;
            m_PlayerRankTitle_Rec4.color = color;
            m_PlayerRankTitle_Rec5.color = color;
            m_PlayerRankTitle_Rec6.color = color;
            m_PlayerRankTitle_Rec7.color = color;
        }
    }

    /// <summary>
    /// MYPLAYER 버튼 라벨 설정.
    /// </summary>
    public void SetMyPlayerButton()
    {
        // The label follows the manager's current mode: string 220150 while GetMyPlayerRank is
        // true, otherwise 1014005, which is also the text given to the my-team button in AttachUI.
        if (m_Manager.GetMyPlayerRank())
        {
            _MyTeamPlayerButton.transform.FindChild("Label").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(220150);
        }
        else
        {
            _MyTeamPlayerButton.transform.FindChild("Label").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1014005);
        }

    }
    
}

/*
 * Fills in and switches the views of a battle-mode baseball result screen: the scoreboard,
 * per-player records for the day and a reward page. Initialize caches the string and team tables,
 * then AttachUI looks up the scene objects by name, sets captions, binds button handlers and hides
 * most groups. SetMyMatchResult then copies the score, the inning rows, the pitchers of record and
 * the player rows out of an AISimulationManager. SetReward fills the reward page. The buttons move
 * between the main and player-record views through ChangeMatchResultScene, which also tells the
 * manager. Initialize must run before the other public methods, because they use fields that only
 * AttachUI sets.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BattleModeResultSceneUI : SceneUI
{
    //현재 Scene
	private	BattleModeResultSceneManager m_Manager;
	/// <summary>
	/// Root of the main result view (score labels, logos, WIN/LOSE label); active only in the
	/// EMST_MAIN view.
	/// </summary>
	private GameObject m_GameResultMainGroup;
	private GameObject m_PlayerRecordGroup;
	/// <summary>
	/// The record screen uses three groups (body, BL and TL) that ChangeMatchResultScene shows and
	/// hides together.
	/// </summary>
	private GameObject m_PlayerRecordGroup_BL;
	private GameObject m_PlayerRecordGroup_TL;
	/// <summary>
	/// Shown in every view except EMST_MAIN.
	/// </summary>
	private GameObject m_BottomMenuGroup;
	
	/// <summary>
	/// Objects holding the UILabel that shows each team's final run count.
	/// </summary>
	private GameObject m_HomeTeamScore;
	private GameObject m_AwayTeamScore;
    /// <summary>
    /// Line-score helper built in AttachUI; it receives team initials, runs, hits, walks, inning
    /// rows and pitchers of record.
    /// </summary>
    private InningScoreUI m_InningScoreUI;

    private GameObject m_TeamName;
    private GameObject m_PitcherListGroup;
    private GameObject m_BatterListGroup;
	/// <summary>
	/// The panels are used for TopLeftFill, and their "Grid" children hold the instantiated player
	/// rows.
	/// </summary>
	private GameObject m_PitcherListPanel;
	private GameObject m_PitcherListGrid;
    private GameObject m_BatterListPanel;
	private GameObject m_BatterListGrid;
    private UIToggle m_BatterToggleBtn;
    /// <summary>
    /// Only this toggle's value is read, and it decides whether the pitcher or the batter list is
    /// shown.
    /// </summary>
    private UIToggle m_PitcherToggleBtn;
    private GameObject m_InningScoreGroup;

	/// <summary>
	/// Common string table used through GetString; the static GetStringG calls elsewhere do not go
	/// through this field.
	/// </summary>
	private BCommonStringTBL m_CommonStringTBL;
    private TeamIDTBL m_TeamIDTBL;

    /// <summary>
    /// Public, but it is reassigned from a scene lookup in AttachUI and stays hidden until the Next
    /// button is pressed.
    /// </summary>
    public GameObject RewardPage;
    private LeaguePlayerPopupUI m_MVPPopup;
    /// <summary>
    /// The reward page has four rows, each with two title/value pairs. Rows 1 to 3 pair a point
    /// source with a gold source, and row 4 holds the totals of both.
    /// </summary>
    private UILabel RewardPageLabel1_Title1;
    private UILabel RewardPageLabel1_Value1;
    private UILabel RewardPageLabel1_Title2;
    private UILabel RewardPageLabel1_Value2;
    private UILabel RewardPageLabel2_Title1;
    private UILabel RewardPageLabel2_Value1;
    private UILabel RewardPageLabel2_Title2;
    private UILabel RewardPageLabel2_Value2;
    private UILabel RewardPageLabel3_Title1;
    private UILabel RewardPageLabel3_Value1;
    private UILabel RewardPageLabel3_Title2;
    private UILabel RewardPageLabel3_Value2;
    private UILabel RewardPageLabel4_Title1;
    private UILabel RewardPageLabel4_Value1;
    private UILabel RewardPageLabel4_Title2;
    private UILabel RewardPageLabel4_Value2;

    //---------------------------------------------------------------
    // SceneUI functions
    //---------------------------------------------------------------
    public override int GetClassType()
	{
		// Identifies this object to the framework as a scene UI class.
		return( (int)( CLASS_TYPE.CT_SCENE_UI ) );
	}
	
	// Use this for initialization
	void Start()
	{
	}

    /// <summary>
    /// Always returns true. If a team lookup inside AttachUI fails, the rest of that setup is
    /// skipped without any sign in the return value.
    /// </summary>
    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
        // The `as` cast yields null when the manager is of another type.
        m_Manager = manager as BattleModeResultSceneManager;
		m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_TeamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		
		AttachUI();

		return (true);
	}

    //---------------------------------------------------------------
    // Internal functions
    //---------------------------------------------------------------
    private void AttachUI()
    {
        // The line-score helper attaches its own widgets before this class looks up the rest of
        // the scene.
        m_InningScoreUI = new InningScoreUI();
        m_InningScoreUI.AttachUI();


		//경기 결과 List
		m_GameResultMainGroup = GameObject.Find("GameResultMainGroup");
		m_PlayerRecordGroup = GameObject.Find("PlayerRecordGroup");
		m_PlayerRecordGroup_BL = GameObject.Find("PlayerRecordGroup(BL)");
		m_PlayerRecordGroup_TL = GameObject.Find("PlayerRecordGroup(TL)");
		m_BottomMenuGroup = GameObject.Find("BottomMenuGroup");
		m_HomeTeamScore = GameObject.Find("HomeTeamScore");
		m_AwayTeamScore = GameObject.Find("AwayTeamScore");

		// Transform.FindChild searches only direct children of the top-left record group.
		m_TeamName = m_PlayerRecordGroup_TL.transform.FindChild("TeamName").gameObject;
        m_PitcherListGroup = GameObject.Find("PitcherListGroup");
        m_BatterListGroup = GameObject.Find("BatterListGroup");
		m_PitcherListPanel = GameObject.Find("PitcherListPanel");
		// Each panel's row container is its child named "Grid". The grid is what ClearPlayerRecord
		// empties and AddBatterList/AddPitcherList fill.
		m_PitcherListGrid = m_PitcherListPanel.transform.FindChild("Grid").gameObject;
		m_BatterListPanel = GameObject.Find("BatterListPanel");
		m_BatterListGrid = m_BatterListPanel.transform.FindChild("Grid").gameObject;
        m_BatterToggleBtn = GameObject.Find("ToggleBatter").GetComponent<UIToggle>();
        m_PitcherToggleBtn = GameObject.Find("TogglePitcher").GetComponent<UIToggle>();
        m_InningScoreGroup = GameObject.Find("InningScoreGroup");

        // The season record block is never shown on this screen.
        GameObject.Find("SeasonRecord").SetActive(false);

        // The Next button and the reward page's ComplateButton get the same caption string id.
        GameObject.Find("GRM_NextBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015121);
        GameObject.Find("PlayerRecordButton").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1009047);
        GameObject.Find("TogglePitcher").GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1009059);
        GameObject.Find("ToggleBatter").GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1009058);
        
        //TEAM INFO IN
        TeamID teamInfo = null;
        // Looks up the player's own team by its UID. On a miss the method logs and returns here,
        // so no click handlers are bound, the reward labels stay null and the groups below stay
        // active.
        if (m_TeamIDTBL.FindFromTBL(GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID, out teamInfo) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID);
            return;
        }

        m_TeamName.GetComponent<UILabel>().text = teamInfo.m_FullName;
        // The first entry of the team's icon array is used as the logo sprite.
        m_PlayerRecordGroup_TL.transform.FindChild("MyTeamLogo").GetComponent<UISprite>().spriteName = teamInfo.m_Icon[0];

        // Handlers are added with +=, so each call of AttachUI adds one more subscription.
        GameObject.Find("GRM_NextBtn").GetComponent<UIImageButton>().onClick += OnClickNextBtn;
		GameObject.Find("PlayerRecordButton").GetComponent<UIImageButton>().onClick += OnClickPlayerRecordButton;
		GameObject.Find("GoMainBtn").GetComponent<UIImageButton>().onClick += OnClickExitPlayerRecordScene;

		// The main view and the record view both start hidden. The column headers are set in
		// between through cached references, and FindChild still finds children of inactive
		// objects.
		m_GameResultMainGroup.SetActive(false);
        SetPlayerListTitleText();
		m_PlayerRecordGroup.SetActive(false);

        //RewardPage
        RewardPage = GameObject.Find("RewardPage");
        RewardPage.transform.FindChild("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009105);
        GameObject.Find("ComplateButton").GetComponent<UIImageButton>().onClick += OnClickComplateButton;
        GameObject.Find("ComplateButton").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015121);

        GameObject go = GameObject.Find("Line1");
        RewardPageLabel1_Title1 = go.transform.FindChild("Title1").GetComponent<UILabel>();
        RewardPageLabel1_Value1 = go.transform.FindChild("Value1").GetComponent<UILabel>();
        RewardPageLabel1_Title2 = go.transform.FindChild("Title2").GetComponent<UILabel>();
        RewardPageLabel1_Value2 = go.transform.FindChild("Value2").GetComponent<UILabel>();

        go = GameObject.Find("Line2");
        RewardPageLabel2_Title1 = go.transform.FindChild("Title1").GetComponent<UILabel>();
        RewardPageLabel2_Value1 = go.transform.FindChild("Value1").GetComponent<UILabel>();
        RewardPageLabel2_Title2 = go.transform.FindChild("Title2").GetComponent<UILabel>();
        RewardPageLabel2_Value2 = go.transform.FindChild("Value2").GetComponent<UILabel>();

        go = GameObject.Find("Line3");
        RewardPageLabel3_Title1 = go.transform.FindChild("Title1").GetComponent<UILabel>();
        RewardPageLabel3_Value1 = go.transform.FindChild("Value1").GetComponent<UILabel>();
        RewardPageLabel3_Title2 = go.transform.FindChild("Title2").GetComponent<UILabel>();
        RewardPageLabel3_Value2 = go.transform.FindChild("Value2").GetComponent<UILabel>();

        // The fourth label row is read from the object named "Line5".
        go = GameObject.Find("Line5");
        RewardPageLabel4_Title1 = go.transform.FindChild("Title1").GetComponent<UILabel>();
        RewardPageLabel4_Value1 = go.transform.FindChild("Value1").GetComponent<UILabel>();
        RewardPageLabel4_Title2 = go.transform.FindChild("Title2").GetComponent<UILabel>();
        RewardPageLabel4_Value2 = go.transform.FindChild("Value2").GetComponent<UILabel>();

        // The popup is created, initialized and hidden straight away.
        m_MVPPopup = new LeaguePlayerPopupUI();
        m_MVPPopup.Initialize();
        m_MVPPopup.ShowUI(false);

        RewardPage.SetActive(false);
    }
    //----------------------------------------------------------------
    // Event functions
    //----------------------------------------------------------------
    void OnClickComplateButton(GameObject go)
    {
        // Asks the manager to leave the result screen, then adds the daily-mission record with id
        // 58 and count 1.
        m_Manager.OnExitButton();
        //오늘의 미션(58번) 처리(보상포기) - 별도 서버 패킷 없음(다른 패킷을 처리하면서 처리된다)
        GlobalData.GetLevelManager().m_MissionManager.AddSystemDailyMissionRecord(58, 1, false, false, true);
    }
    void OnClickNextBtn(GameObject go)
    {
        // Opens the reward page and the top bar in MONEY mode. A later ChangeMatchResultScene call
        // switches the top bar back to DEFAULT.
        RewardPage.SetActive(true);
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.MONEY);
    }
	void OnClickPlayerRecordButton(GameObject go)
	{
		ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD);
	}
	void OnClickExitPlayerRecordScene(GameObject go)
	{
		ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
	}

    //---------------------------------------------------------------
    // Overridden from SceneUI
    //---------------------------------------------------------------
    public override void Destroy()
	{
    }

	/// <summary>
	/// Ignores every function id and object and reports success.
	/// </summary>
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return true;
	}
	
	// Update is called once per frame
	public override void Update()
	{
	}

    /// <summary>
    /// Example: EMST_PLAYERRECORD hides the main group, shows the bottom menu and all three record
    /// groups, hides the top bar and then picks the list. EMST_MAIN does the reverse and also hides
    /// the bottom menu. Any other type hides both main and record groups and shows the bottom menu.
    /// Of these, only EMST_BREAKDAY shows the top bar.
    /// </summary>
    public void ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE type)
    {
        m_Manager.SetScene(type);

        m_GameResultMainGroup.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_MAIN);
        m_BottomMenuGroup.SetActive(type != MATCHRESULT_SCENE_TYPE.EMST_MAIN);
        m_PlayerRecordGroup.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD);
        m_PlayerRecordGroup_TL.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD);
        m_PlayerRecordGroup_BL.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD);

        GlobalUIManager.Instance.ShowTopbar(type == MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY, GLOBALUI_TYPE.DEFAULT);

        // In the code above, the record group is active right now only for EMST_PLAYERRECORD.
        if (m_PlayerRecordGroup.activeSelf)
        {
            SetActivePlayerRecord();
        }
    }

    /// <summary>
    /// Both team UIDs must exist in the team table. If either lookup fails, the method logs and
    /// returns before any label changes.
    /// </summary>
    public void SetMyMatchResult(AISimulationManager simul)
    {
        TeamID HomeTeamID = null;
        TeamID VisitTeamID = null;

        if (m_TeamIDTBL.FindFromTBL(simul.m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID, out HomeTeamID) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + simul.m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID);
            return;
        }
        if (m_TeamIDTBL.FindFromTBL(simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_UID, out VisitTeamID) == false)
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_UID);
            return;
        }

        m_HomeTeamScore.GetComponent<UILabel>().text = simul.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score.ToString();
        m_AwayTeamScore.GetComponent<UILabel>().text = simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score.ToString();
        // The logos come from the static icon lookup by team UID at the 76x33 size, not from the
        // TeamID instances just fetched.
        m_GameResultMainGroup.transform.FindChild("HomeTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(HomeTeamID.m_UID, TEAM_ICON.SIZE_76x33);
        m_GameResultMainGroup.transform.FindChild("AwayTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(VisitTeamID.m_UID, TEAM_ICON.SIZE_76x33);

        m_InningScoreUI.SetTeamName(HomeTeamID.m_Initial, VisitTeamID.m_Initial);
        m_InningScoreUI.SetRun(simul.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score, simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score);
        m_InningScoreUI.SetHit(simul.m_Team[(int)TEAM_TYPE.eTM_HOME].m_HCount, simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_HCount);
        m_InningScoreUI.SetBall(simul.m_Team[(int)TEAM_TYPE.eTM_HOME].m_BBCount, simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_BBCount);
        // Old inning rows are cleared first, so calling this again rebuilds rather than appends.
        m_InningScoreUI.ClearLIst();
        // One row per played inning, numbered from 1, with home and away runs as strings.
        for (int i = 0; i < simul.m_Inning; ++i)
        {
            // The last inning shows "X" for home only when home leads and scored 0 in it. Example:
            // 9 innings, home wins 3-2 with 0 in the 9th, so row 9 reads X for home. A home team
            // that scored in the last inning shows its number.
            if ((i + 1) == simul.m_Inning)
            {
                bool tempX = false;
                if (simul.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score && simul.m_Team[(int)TEAM_TYPE.eTM_HOME].GetInningScore(i) == 0)
                {
                    tempX = true;
                }

                if (tempX)
                {
                    m_InningScoreUI.AddInningScore((i + 1), "X", simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetInningScore(i).ToString());
                }
                else
                {
                    m_InningScoreUI.AddInningScore((i + 1), simul.m_Team[(int)TEAM_TYPE.eTM_HOME].GetInningScore(i).ToString(), simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetInningScore(i).ToString());
                }
            }
            else
            {
                m_InningScoreUI.AddInningScore((i + 1),
                    simul.m_Team[(int)TEAM_TYPE.eTM_HOME].GetInningScore(i).ToString(),
                    simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetInningScore(i).ToString());
            }
        }
        
        // resultWin means the home team scored more. A tie falls to the else branch and credits
        // the away side's winning and saving pitchers.
        bool resultWin = false;
        if (simul.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score > simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score)
        {
            resultWin = true;
            m_InningScoreUI.SetWinningPitcher(simul.m_Team[(int)TEAM_TYPE.eTM_HOME].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
            m_InningScoreUI.SetSavePitcher(simul.m_Team[(int)TEAM_TYPE.eTM_HOME].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
            m_InningScoreUI.SetLosingPitcher(simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
        }
        else
        {
            m_InningScoreUI.SetWinningPitcher(simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
            m_InningScoreUI.SetSavePitcher(simul.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
            m_InningScoreUI.SetLosingPitcher(simul.m_Team[(int)TEAM_TYPE.eTM_HOME].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
        }

        m_InningScoreUI.RepositionList();

        // The result is a win for the player when the home team won and the player is home, or
        // when it did not win and the player is away. Example: player away and score home 2, away
        // 5, so false == false gives WIN.
        if(resultWin == GlobalData.g_bMyHomeGround)
        {
            m_GameResultMainGroup.transform.FindChild("GameResult").GetComponent<UILabel>().text = "[C90101]WIN";
        }
        else
        {
            m_GameResultMainGroup.transform.FindChild("GameResult").GetComponent<UILabel>().text = "[7D8FC5]LOSE";
        }

        // The record groups are switched on while their rows are rebuilt. All three are switched
        // off afterwards, so the record view is hidden when this returns.
        m_PlayerRecordGroup.SetActive(true);
        m_PlayerRecordGroup_TL.SetActive(true);

        ClearPlayerRecord();
        SetTodayPlayerRecord(simul);

        m_PlayerRecordGroup.SetActive(false);
        m_PlayerRecordGroup_TL.SetActive(false);
        m_PlayerRecordGroup_BL.SetActive(false);
    }

    /// <summary>
    /// Toggle true shows only the pitcher list, and false shows only the batter list.
    /// </summary>
    public void SetActivePlayerRecord()
    {
        m_PitcherListGroup.SetActive(m_PitcherToggleBtn.value);
        m_BatterListGroup.SetActive(!m_PitcherToggleBtn.value);
    }


    /// <summary>
    /// Fills column headers for both lists. The rank, position and name headers share the same
    /// string ids, while the six record columns use separate ids for batters and pitchers.
    /// </summary>
    private void SetPlayerListTitleText()
    {
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Rank").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009060);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Position").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009061);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Name").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009062);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record1").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009063);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record2").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009064);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record3").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009065);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record4").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009066);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record5").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009067);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record6").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009068);

        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Rank").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009060);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Position").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009061);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Name").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009062);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record1").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009069);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record2").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009070);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record3").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009071);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record4").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009072);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record5").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009073);
        m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record6").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009074);
    }

    /// <summary>
    /// GameObject.Destroy only takes effect at the end of the frame, so childCount does not shrink
    /// during these loops. DetachChildren then unparents the doomed rows at once, so rows added in
    /// the same frame are not mixed with them.
    /// </summary>
    private void ClearPlayerRecord()
    {
        for (int idx = 0; idx < m_PitcherListGrid.transform.childCount; ++idx)
        {
            GameObject.Destroy(m_PitcherListGrid.transform.GetChild(idx).gameObject);
        }
        m_PitcherListGrid.transform.DetachChildren();

        for (int idx = 0; idx < m_BatterListGrid.transform.childCount; ++idx)
        {
            GameObject.Destroy(m_BatterListGrid.transform.GetChild(idx).gameObject);
        }
        m_BatterListGrid.transform.DetachChildren();
    }

    /// <summary>
    /// Builds rows only for the player's own side, chosen by whether the player is the home team.
    /// </summary>
    public void SetTodayPlayerRecord(AISimulationManager simul)
    {
        AISimulationTeam team = null;
        if(GlobalData.g_bMyHomeGround)
        {
            team = simul.m_Team[(int)TEAM_TYPE.eTM_HOME];
        }
        else
        {
            team = simul.m_Team[(int)TEAM_TYPE.eTM_AWAY];
        }

        //Batter
        for (int i = 0; i < team.m_BatterLineup.Length; ++i)
        {
            if (team.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
                AddBatterList(team.m_BatterLineup[i].GetPlayerCardInfo());
        }

        for (int i = 0; i < team.m_BatterSub.Length; ++i)
        {
            // Bench slots also need a card id above zero before the game count is checked.
            if (team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0 && team.m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
                AddBatterList(team.m_BatterSub[i].GetPlayerCardInfo());
        }

        // Pitchers who appeared come from the bench list. The starter is flagged when it also
        // appears there, so it is not added a second time below.
        List<PitcherRecordSortClass> pitcherList = new List<PitcherRecordSortClass>();
        bool isLineUpPitcher = false;
        for (int i = 0; i < team.m_PitcherSub.Length; ++i)
        {
            if (team.m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
            {
                if(team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == team.m_Pitcher.GetPlayerCardInfo().GetCardID())
                {
                    isLineUpPitcher = true;
                }

                PitcherRecordSortClass pitchrRecordSort = new PitcherRecordSortClass();
                pitchrRecordSort.Pitcher = team.m_PitcherSub[i].GetPlayerCardInfo();
                pitcherList.Add(pitchrRecordSort);
            }
        }
        
        // The starter is added on its own only when it played and was not found among the bench
        // pitchers.
        if(team.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0 && isLineUpPitcher == false)
        {
            PitcherRecordSortClass pitchrRecordSort = new PitcherRecordSortClass();
            pitchrRecordSort.Pitcher = team.m_Pitcher.GetPlayerCardInfo();
            pitcherList.Add(pitchrRecordSort);
        }

        // Rows are numbered 1, 2, 3... in the order PlayerOrderCompare gives the list.
        pitcherList.Sort(new PlayerOrderCompare());
	
	    for (int i = 0; i < pitcherList.Count; ++i)
        {                
            AddPitcherList(pitcherList[i].Pitcher, i+1);
        }
        // Grids are repositioned once after all rows of both lists are added.
        RepositionPlayerList();
    }


    /// <summary>
    /// Each call loads and instantiates the row prefab from Resources and parents it under the
    /// batter grid. The scale is reset to one because parenting can change it.
    /// </summary>
    public void AddBatterList(PlayerCard card)
    {
        GameObject item = GameObject.Instantiate(Resources.Load("UI/MLB/PlayerRecordListItem")) as GameObject;
        item.transform.parent = m_BatterListGrid.transform;
        item.transform.localScale = Vector3.one;

        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
        playerInfo.initialize(card.GetCardID());

        // Players whose main position is pitcher show "P" instead of a batting number.
        if (playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            item.transform.FindChild("Rank").GetComponent<UILabel>().text = "P";
        }
        else
        {
            // The batting order is zero-based, so 0 shows as "1".
            int battingOrder = card.GetBattingOrder() + 1;
            item.transform.FindChild("Rank").GetComponent<UILabel>().text = battingOrder.ToString();
        }

        item.transform.FindChild("Name").GetComponent<UILabel>().text = playerInfo.GetName();
        item.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString(playerInfo.GetMainPosition());
        // The six values match the batter headers Record1 to Record6: at-bats, hits, RBI, runs,
        // home runs and successful steals for the day.
        item.transform.FindChild("Record1").GetComponent<UILabel>().text = (card.GetTodayRecord().GetAB()).ToString();
        item.transform.FindChild("Record2").GetComponent<UILabel>().text = (card.GetTodayRecord().GetHits()).ToString();
        item.transform.FindChild("Record3").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.RBI)).ToString();
        item.transform.FindChild("Record4").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.RUNS)).ToString();
        item.transform.FindChild("Record5").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN)).ToString();
        item.transform.FindChild("Record6").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS)).ToString();
    }

    /// <summary>
    /// order is the 1-based place in the sorted pitcher list and is shown in the Rank column.
    /// </summary>
    public void AddPitcherList(PlayerCard card, int order)
    {
        GameObject item = GameObject.Instantiate(Resources.Load("UI/MLB/PlayerRecordListItem")) as GameObject;
        item.transform.parent = m_PitcherListGrid.transform;
        item.transform.localScale = Vector3.one;

        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
        playerInfo.initialize(card.GetCardID());


        item.transform.FindChild("Rank").GetComponent<UILabel>().text = order.ToString();
        item.transform.FindChild("Name").GetComponent<UILabel>().text = playerInfo.GetName();
        // Pitchers show a pitching-role string taken from their sub position, and other players
        // show their defensive position.
        if (playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            item.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetPitcherPositionString(playerInfo.GetSubPosition());
        }
        else
        {
            item.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString(playerInfo.GetMainPosition());
        }
        // The first column is built from the outs recorded today by Utility.GetInningText. The
        // remaining columns show runs, strikeouts, walks, hits and home runs allowed.
        item.transform.FindChild("Record1").GetComponent<UILabel>().text = Utility.GetInningText(card.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS));
        item.transform.FindChild("Record2").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS)).ToString();
        item.transform.FindChild("Record3").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS)).ToString();
        item.transform.FindChild("Record4").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS)).ToString();
        item.transform.FindChild("Record5").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS)).ToString();
        item.transform.FindChild("Record6").GetComponent<UILabel>().text = (card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HOMERUN)).ToString();
    }

    public void RepositionPlayerList()
    {
        // Setting repositionNow makes each NGUI grid lay out its rows again on its next update.
        // TopLeftFill is then called on each list's panel.
        m_PitcherListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_PitcherListPanel.GetComponent<UIPanel>().TopLeftFill();
        m_BatterListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_BatterListPanel.GetComponent<UIPanel>().TopLeftFill();
    }

    /// <summary>
    /// Example: points 10, 5, 0 give a total of 15 in row 4. Gold 100, 50, 20 gives "170 GOLD".
    /// </summary>
    public void SetReward(int resultPoint, int streakPoint, int revengePoint, int basicGold, int resultGold, int gradeGold)
    {
        //Title
        RewardPageLabel1_Title1.text = m_CommonStringTBL.GetString(1060106);
        RewardPageLabel1_Value1.text = resultPoint.ToString();
        RewardPageLabel1_Title2.text = m_CommonStringTBL.GetString(1009106);
        RewardPageLabel1_Value2.text = String.Format("{0} GOLD", basicGold);

        RewardPageLabel2_Title1.text = m_CommonStringTBL.GetString(1060107);
        RewardPageLabel2_Value1.text = streakPoint.ToString();
        RewardPageLabel2_Title2.text = m_CommonStringTBL.GetString(1009107);
        RewardPageLabel2_Value2.text = String.Format("{0} GOLD", resultGold);

        RewardPageLabel3_Title1.text = m_CommonStringTBL.GetString(1060108);
        RewardPageLabel3_Value1.text = revengePoint.ToString();
        RewardPageLabel3_Title2.text = m_CommonStringTBL.GetString(1060110);
        RewardPageLabel3_Value2.text = String.Format("{0} GOLD", gradeGold);

        //합계
        int ContinuintyPoint = resultPoint + streakPoint + revengePoint;
        RewardPageLabel4_Title1.text = m_CommonStringTBL.GetString(1060109);
        RewardPageLabel4_Value1.text = ContinuintyPoint.ToString();

        // The gold total is the sum of basic, result and grade gold, shown with a " GOLD" suffix
        // like the other gold values.
        int ContinuintyGold = basicGold + resultGold + gradeGold;
        RewardPageLabel4_Title2.text = m_CommonStringTBL.GetString(1009110);
        RewardPageLabel4_Value2.text = String.Format("{0} GOLD", ContinuintyGold);
    }
}

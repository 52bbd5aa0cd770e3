/*
 * Runs the post-game screen of a league match. It has a main result view (final score,
 * inning-by-inning line score, WIN/LOSE label), a player-record view of the user's batters and
 * pitchers for the game, a break-day view, a scrolling ticker of other games, a popup list of
 * other results, a standings list and several popups. Initialize loads two lookup tables, then
 * AttachUI finds every scene object by name and wires the buttons. The owning manager fills views
 * through the Set/Add methods, calls the matching Reposition method, and switches views with
 * ChangeMatchResultScene. Update animates the ticker using row counters kept by
 * AddOtherMatchResult and RepositionMatchList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LeagueMatchResultSceneUI : SceneUI
{
    /// <summary>
    /// Owner that receives the exit and rematch actions and is told the current view. Initialize
    /// assigns it with an "as" cast, so it is null if a different manager type is passed in.
    /// </summary>
    LeagueMatchResultSceneManager m_Manager;

    /// <summary>
    /// Root of the main result view. The SetSeasonRecord, SetSeasonRound and
    /// SetSeasonRecord(int,int,int) methods write into it only while it is active.
    /// </summary>
    GameObject m_GameResultMainGroup;
    /// <summary>
    /// The whole record view plus its two sub-groups. ChangeMatchResultScene turns all three on
    /// only for the player-record view. The team name and logo sit under the TL group.
    /// </summary>
    GameObject m_PlayerRecordGroup;
    GameObject m_PlayerRecordGroup_BL;
    GameObject m_PlayerRecordGroup_TL;
    /// <summary>
    /// Shown in every view except the main result view.
    /// </summary>
    GameObject m_BottomMenuGroup;
    GameObject m_BreakDayGroup;
    GameObject m_HomeTeamScore;
    GameObject m_AwayTeamScore;
    GameObject m_OtherMatchPanel;
    GameObject m_OtherMatchGrid;
    /// <summary>
    /// Built in code in AttachUI rather than found by name. It holds the line score, run/hit/walk
    /// totals and the win/save/lose pitchers.
    /// </summary>
    InningScoreUI m_InningScoreUI;
    GameObject m_ComplateButton;
    /// <summary>
    /// Shown by SetSeasonRecord(false) in place of the main group's SeasonRecord child.
    /// </summary>
    GameObject m_PostSeasonRecord;

    // Player Record
    GameObject m_TeamName;
    GameObject m_PitcherListGroup;
    GameObject m_BatterListGroup;
    GameObject m_PitcherListPanel;
    GameObject m_PitcherListGrid;
    GameObject m_BatterListPanel;
    GameObject m_BatterListGrid;
    /// <summary>
    /// Only the pitcher toggle's value is read when choosing the visible list (see
    /// SetActivePlayerRecord).
    /// </summary>
    UIToggle m_BatterToggleBtn;
    UIToggle m_PitcherToggleBtn;
    GameObject m_InningScoreGroup;

    // OtherTeamMatchInfoPopup
    GameObject m_OtherTeamMatchInfoListPanel;
    GameObject m_OtherTeamMatchInfoListGrid;
    GameObject m_OtherTeamMatchInfoPopup;

    // RankList
    GameObject m_RankListPanel;
    GameObject m_RankListGrid;

    GameObject m_TipString;

    /// <summary>
    /// Both tables are fetched in Initialize. Strings are looked up by numeric id, through this
    /// instance and also through the static GetStringG.
    /// </summary>
    BCommonStringTBL m_CommonStringTBL = null;
    TeamIDTBL m_TeamIDTBL = null;

    /// <summary>
    /// Ticker timers used in Update. While the change timer is active it counts a pause of just
    /// over 2 seconds on a row; while the move timer is active the grid slides toward the next row.
    /// Update swaps their Active flags at each phase end.
    /// </summary>
    CustomTimer m_OtherMatchChangeTimer = new CustomTimer();
    CustomTimer m_OtherMatchMoveTimer = new CustomTimer();

    /// <summary>
    /// Rows the ticker has scrolled past since it last wrapped. Update compares it with
    /// m_OtherMatchLastIndex.
    /// </summary>
    int m_OtherMatchIndex = 0;
    /// <summary>
    /// Child count of the ticker grid captured by RepositionMatchList, including the blank leading
    /// row. Update does nothing while it is below 1.
    /// </summary>
    int m_OtherMatchLastIndex = 0;

    /// <summary>
    /// Set once the blank leading ticker row has been added; cleared by ClearOtherMatchLIst so the
    /// next fill adds it again.
    /// </summary>
    bool m_bFirstAdd = false;

    /// <summary>
    /// Created on demand by CreatePostSeasonEnterUI and CreatePostSeasonEndUI; each call replaces
    /// the stored instance.
    /// </summary>
    PostSeasonEndPopupUI m_PostSeasonEndUI = null;
    PostSeasonEnterPopupUI m_PostSeasonEnterUI = null;

    /// <summary>
    /// Created on the first ShowAllStarPopUp call and reused after that.
    /// </summary>
    AllStarPopUp m_AllStarPopUp = null;
    /// <summary>
    /// Created hidden at the end of AttachUI and shown by SetMonthMVPInfo or the popup close
    /// button.
    /// </summary>
    LeaguePlayerPopupUI m_MVPPopup = null;

    public LeagueMatchResultSceneUI()
    {
    }

    public override int GetClassType()
    {
        return CLASS_TYPE.CT_SCENE_UI;
    }

    void Start()
    {

    }

    // SceneUI Members
    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        // The tables must be loaded before AttachUI runs, because AttachUI reads the team table
        // for the user's team name and logo.
        m_Manager = manager as LeagueMatchResultSceneManager;
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_TeamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        
        AttachUI();

        return true;
    }

    void AttachUI()
    {
        // Attached before the named lookups below.
        m_InningScoreUI = new InningScoreUI();
        m_InningScoreUI.AttachUI();

        // GameObject.Find only returns active objects, so each named object must be active when
        // this runs. That is why the SetActive(false) calls at the end of this method come after
        // every lookup. A missing name gives null, and the chained FindChild or GetComponent call
        // then throws.
        m_GameResultMainGroup = GameObject.Find("GameResultMainGroup");
        m_PlayerRecordGroup = GameObject.Find("PlayerRecordGroup");
        m_PlayerRecordGroup_BL = GameObject.Find("PlayerRecordGroup(BL)");
        m_PlayerRecordGroup_TL = GameObject.Find("PlayerRecordGroup(TL)");
        m_BottomMenuGroup = GameObject.Find("BottomMenuGroup");
        m_BreakDayGroup = GameObject.Find("BreakDayGroup");

        m_HomeTeamScore = GameObject.Find("HomeTeamScore");
        m_AwayTeamScore = GameObject.Find("AwayTeamScore");

        m_OtherMatchPanel = GameObject.Find("OtherMatchPanel");
        // Grids are reached through their panel's transform. Transform lookups also find inactive
        // children, unlike GameObject.Find.
        m_OtherMatchGrid = m_OtherMatchPanel.transform.FindChild("Grid").gameObject;

        m_ComplateButton = GameObject.Find("ComplateButton");
        m_PostSeasonRecord = GameObject.Find("PostSeasonRecord");
        m_TeamName = m_PlayerRecordGroup_TL.transform.FindChild("TeamName").gameObject;

        m_PitcherListGroup = GameObject.Find("PitcherListGroup");
        m_BatterListGroup = GameObject.Find("BatterListGroup");

        m_PitcherListPanel = GameObject.Find("PitcherListPanel");
        m_PitcherListGrid = m_PitcherListPanel.transform.FindChild("Grid").gameObject;
        m_BatterListPanel = GameObject.Find("BatterListPanel");
        m_BatterListGrid = m_BatterListPanel.transform.FindChild("Grid").gameObject;

        m_BatterToggleBtn = GameObject.Find("ToggleBatter").GetComponent<UIToggle>();
        m_PitcherToggleBtn = GameObject.Find("TogglePitcher").GetComponent<UIToggle>();
        m_InningScoreGroup = GameObject.Find("InningScoreGroup");

        m_OtherTeamMatchInfoListPanel = GameObject.Find("OtherTeamMatchInfoListPanel");
        m_OtherTeamMatchInfoListGrid = m_OtherTeamMatchInfoListPanel.transform.FindChild("Grid").gameObject;
        m_OtherTeamMatchInfoPopup = GameObject.Find("OtherTeamMatchResultPopup");

        m_RankListPanel = GameObject.Find("RankListPanel");
        m_RankListGrid = m_RankListPanel.transform.FindChild("Grid").gameObject;

        m_TipString = GameObject.Find("TipString");

        {
            // 다른경기 결과
            GameObject label_title = GameObject.Find("OtherTeamMatchResultPopup").transform.FindChild("Title").gameObject;
            // Captions for the popup title, the buttons and the tip are filled from string ids
            // through the static lookup.
            label_title.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1010006);

            // 다시하기
            GameObject btn1 = GameObject.Find("ReMatchButton");
            btn1.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1009055);

            // 결과 확인
            GameObject btn2 = GameObject.Find("GRM_NextBtn");
            btn2.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015121);

            // 출전기록
            GameObject btn3 = GameObject.Find("PlayerRecordButton");
            btn3.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1009047);

            // 투수 리스트
            GameObject btn4 = GameObject.Find("TogglePitcher");
            btn4.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1009059);

            // 타자 리스트
            GameObject btn5 = GameObject.Find("ToggleBatter");
            btn5.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1009058);

            // TIP
             m_TipString.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009057);

             GameObject btn6 = GameObject.Find("BDG_NextBtn"); 
             btn6.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015121);
        }

        // Team Name
        TeamID teamID = null;
        // If the user's team uid is not in the table, the error is logged and the method returns
        // here. The button handlers, the hiding of groups and the MVP popup creation below then
        // never run, and m_MVPPopup stays null.
        if (!m_TeamIDTBL.FindFromTBL(GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID, out teamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID);
            return;
        }

        m_TeamName.GetComponent<UILabel>().text = teamID.m_FullName;
        // The first entry of the team's icon list is used as the logo on the record view.
        m_PlayerRecordGroup_TL.transform.FindChild("MyTeamLogo").GetComponent<UISprite>().spriteName = teamID.m_Icon[0];
        
        
        // NextButton
        GameObject.Find("BDG_NextBtn").GetComponent<UIImageButton>().onClick += OnClickNextBtn;
        GameObject.Find("GRM_NextBtn").GetComponent<UIImageButton>().onClick += OnClickNextBtn;
        GameObject.Find("ReMatchButton").GetComponent<UIImageButton>().onClick += OnClickReMatchBtn;
        GameObject.Find("PlayerRecordButton").GetComponent<UIImageButton>().onClick += OnClickPlayerRecordButton;
        GameObject.Find("OtherTeamMatchInfoPopupCloseButton").GetComponent<UIImageButton>().onClick += OnClickPopupCloseButton;
        GameObject.Find("GoMainBtn").GetComponent<UIImageButton>().onClick += OnClickExitPlayerRecordScene;
        // Starts the ticker in its pause phase. Update still does nothing until
        // RepositionMatchList records at least one row.
        m_OtherMatchChangeTimer.Active = true;

        // Every view starts hidden until ChangeMatchResultScene picks one.
        m_OtherTeamMatchInfoPopup.SetActive(false);
        m_GameResultMainGroup.SetActive(false);
        m_BreakDayGroup.SetActive(false);

        // Header labels are filled while the record group is still active, then the group is
        // hidden.
        SetPlayerListTitleText();
        m_PlayerRecordGroup.SetActive(false);

        m_MVPPopup = new LeaguePlayerPopupUI();
        m_MVPPopup.Initialize();
        m_MVPPopup.ShowUI(false);
    }

    void OnClickNextBtn(GameObject go)
    {
        // Exit is handed to the manager; this class only relays the click.
        m_Manager.OnExitButton();
    }

    void OnClickReMatchBtn(GameObject go)
    {
        m_Manager.OnRematchButton();
    }

    void OnClickPlayerRecordButton(GameObject go)
    {
        // Switching to the record view also picks the pitcher or batter list from the toggle (see
        // ChangeMatchResultScene).
        ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD);
    }

    void OnClickPopupCloseButton(GameObject go)
    {
        // Closing the other-match list also shows the MVP popup and forwards the same click to its
        // OnCloseButton, so the close passes through both popups in that order.
        OtherTeamMatchInfoPopupClose();
        m_MVPPopup.ShowUI(true);
        m_MVPPopup.OnCloseButton(go);
    }

    void OnClickExitPlayerRecordScene(GameObject go)
    {
        ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
    }

    public void OtherTeamMatchInfoPopupClose()
    {
        // Hides both the popup root and its list panel. AddOtherMatchResultPopup turns each back
        // on when a row is added.
        m_OtherTeamMatchInfoPopup.SetActive(false);
        m_OtherTeamMatchInfoListPanel.SetActive(false);
    }

    public override void Destroy()
    {

    }

    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {
        return true;
    }

    /// <summary>
    /// Scrolls the other-match ticker one row at a time: pause, slide up one cell height, count the
    /// row, repeat. Once every row has been passed it re-lays out the grid and starts over.
    /// </summary>
    public override void Update()
    {
        if (m_OtherMatchLastIndex < 1)
        {
            return;
        }

        if (m_OtherMatchIndex < m_OtherMatchLastIndex)
        {
            if (m_OtherMatchChangeTimer.Active)
            {
                // Pause phase: frame time builds up in the timer, and once it passes 2.0 seconds
                // control moves to the move phase.
                m_OtherMatchChangeTimer.Time += Time.deltaTime;
                if (m_OtherMatchChangeTimer.Time > 2.0f)
                {
                    m_OtherMatchChangeTimer.Active = false;
                    m_OtherMatchMoveTimer.Active = true;
                }
            }

            if (m_OtherMatchMoveTimer.Active)
            {
                Vector3 pos = m_OtherMatchGrid.transform.localPosition;
                float cellHeight = m_OtherMatchGrid.GetComponent<UIGrid>().cellHeight;
                
                // Slides one cellHeight per second whatever the frame rate. For example,
                // cellHeight 40 at 60 fps adds about 0.67 per frame, so a row takes about a
                // second.
                pos.y += cellHeight * Time.deltaTime;

                m_OtherMatchGrid.transform.localPosition = pos;

                // The row ends at an absolute height. With cellHeight 40 and index 2, scrolling
                // stops once y exceeds 120; the index becomes 3 and the pause phase restarts.
                if (pos.y > cellHeight * (m_OtherMatchIndex+1))
                {
                    m_OtherMatchMoveTimer.Active = false;
                    m_OtherMatchChangeTimer.Active = true;
                    m_OtherMatchIndex++;
                }
            }
        }
        else
        {
            // All rows passed: the index returns to 0 and the grid and panel are repositioned. The
            // move timer is left active, so scrolling resumes at once without a pause. For
            // example, 5 matches plus the blank row give a last index of 6, so this runs after the
            // sixth row.
            m_OtherMatchIndex = 0;
            m_OtherMatchMoveTimer.Active = true;
            m_OtherMatchChangeTimer.Active = false;
            m_OtherMatchGrid.GetComponent<UIGrid>().repositionNow = true;
            m_OtherMatchPanel.GetComponent<UIPanel>().TopLeftFill();
        }
    }

    public void ResetUI()
    {
        // Only the row counter is reset; the grid position and both timers keep their state.
        m_OtherMatchIndex = 0;
    }
    
    public bool IsActive_OtherTeamMatchInfoPopup()
    {
        // activeSelf reads the object's own flag, not whether its parents are active.
        return m_OtherTeamMatchInfoPopup.activeSelf;
    }

    public bool IsActive_MVPPopup()
    {
        // Throws if AttachUI returned early and never created the MVP popup.
        return m_MVPPopup.IsShowUI();
    }

    public void CloseMVPPopup()
    {
        m_MVPPopup.ShowUI(false);
    }

    public void SetMonthMVPInfo(PlayerCard card, int point)
    {
        // While the other-match popup is open, the card is only handed to SetMonthPlayer and the
        // MVP popup stays as it is.
        if (m_OtherTeamMatchInfoPopup.activeSelf)
        {
            m_MVPPopup.SetMonthPlayer(card);
        }
        else
        {
            // Otherwise the popup is shown at once. Its subtitle string depends on whether the
            // card's team is the user's team.
            m_MVPPopup.ShowUI(true);
            m_MVPPopup.SetTitle(m_CommonStringTBL.GetString(1009081));
            if(card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                m_MVPPopup.SetSubTitle(m_CommonStringTBL.GetString(1009082));
            else
                m_MVPPopup.SetSubTitle(m_CommonStringTBL.GetString(1009083));

            m_MVPPopup.SetPlayerInfo(card, false, point);
        }
    }
    public void SetTitleText(string text)
    {
        
    }

    /// <summary>
    /// Tells the manager first, then sets every group so only the ones for this type are on. Main:
    /// main group and tip. Break day: bottom menu, break-day group and top bar, with the tip
    /// hidden. Player record: bottom menu, tip and all three record groups.
    /// </summary>
    public void ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE type)
    {
        m_Manager.SetScene(type);

		m_GameResultMainGroup.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_MAIN);
		m_BottomMenuGroup.SetActive(type != MATCHRESULT_SCENE_TYPE.EMST_MAIN);
        if(type == MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY)
            m_TipString.SetActive(false);
        else
            m_TipString.SetActive(true);
        m_BreakDayGroup.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY);
        m_PlayerRecordGroup.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD);
        m_PlayerRecordGroup_TL.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD);
		m_PlayerRecordGroup_BL.SetActive(type == MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD);

        GlobalUIManager.Instance.ShowTopbar(type == MATCHRESULT_SCENE_TYPE.EMST_BREAKDAY, GLOBALUI_TYPE.DEFAULT);

        // Once the record view is visible, the pitcher or batter list is chosen from the toggle
        // state.
        if (m_PlayerRecordGroup.activeSelf)
        {
            SetActivePlayerRecord();
        }
    }

    public void ShowAllStarPopUp(bool bWinAl)
    {
        if (m_AllStarPopUp == null) // POPUP 최초 생성
            m_AllStarPopUp = ICreate.Create<AllStarPopUp>("Anchor", "UI/MLB/LeagueMatchResult/AllStarGameResult");
        // OnEnter runs on every call, so a reused popup is entered again with the new flag.
        m_AllStarPopUp.OnEnter(bWinAl);
    }

    /// <summary>
    /// Works only while the main view is active. SeasonRecord and PostSeasonRecord are shown so
    /// that exactly one is on. If the main view is hidden nothing changes, so call this after
    /// ChangeMatchResultScene(EMST_MAIN).
    /// </summary>
    public void SetSeasonRecord(bool season)
    {
        GameObject seasonObj = null;
        if (m_GameResultMainGroup.activeSelf)
        {
            seasonObj = m_GameResultMainGroup.transform.FindChild("SeasonRecord").gameObject;
            seasonObj.SetActive(season);
            m_PostSeasonRecord.SetActive(!season);
        }
    }

    public void SetSeasonRound(int curRound, int totalRound)
    {
        GameObject seasonObj = null;
        string roundStr = string.Empty;
        if (m_GameResultMainGroup.activeSelf)
        {
            seasonObj = m_GameResultMainGroup.transform.FindChild("SeasonRecord").gameObject;

            // curRound is zero-based: a curRound of 0 is shown as 1 through format string 1009102.
            // The result is then placed after string 1009101 and a space. totalRound is not read.
            string cur = string.Format(m_CommonStringTBL.GetString(1009102), curRound + 1);
            roundStr = string.Format("{0} {1}", m_CommonStringTBL.GetString(1009101), cur);

            seasonObj.transform.FindChild("Round").GetComponent<UILabel>().text = roundStr;
        }
    }

    public void SetSeasonRecord(int rank, int win, int lose)
    {
        GameObject seasonObj = null;
        if (m_GameResultMainGroup.activeSelf)
        {
            seasonObj = m_GameResultMainGroup.transform.FindChild("SeasonRecord").gameObject;
            // Writes the rank and a win-loss pair. For example, win 10 and lose 7 give the record
            // label followed by "10-7". Nothing changes while the main view is hidden.
            seasonObj.transform.FindChild("Rank").GetComponent<UILabel>().text = string.Format("{0} {1}", m_CommonStringTBL.GetString(1009103),rank);
            seasonObj.transform.FindChild("Record").GetComponent<UILabel>().text = string.Format("{0} {1}-{2}", m_CommonStringTBL.GetString(1009104), win, lose);
        }
    }

    public void SetPostSeasonRound(string str)
    {
        // Post-season labels are written whether or not any view is active.
        m_PostSeasonRecord.transform.FindChild("Round").GetComponent<UILabel>().text = str;
    }

    public void SetPostSeasonRecord(int win, int lose)
    {
        m_PostSeasonRecord.transform.FindChild("Record").GetComponent<UILabel>().text = string.Format("{0} {1}-{2}", m_CommonStringTBL.GetString(1009104), win, lose);
    }

    /// <summary>
    /// Treats m_Team[1] as home and m_Team[0] as away throughout. Both team lookups must succeed
    /// before any label changes; if either fails, the method returns and leaves the previous result
    /// on screen.
    /// </summary>
    public void SetMyMatchResult(AISimulationManager simul)
    {
        TeamID homeTeamID = null;
        TeamID awayTeamID = null;

        if (!m_TeamIDTBL.FindFromTBL(simul.m_Team[1].m_UID, out homeTeamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + simul.m_Team[1].m_UID);
            return;
        }

        if (!m_TeamIDTBL.FindFromTBL(simul.m_Team[0].m_UID, out awayTeamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + simul.m_Team[0].m_UID);
            return;
        }

        // Score
        m_HomeTeamScore.GetComponent<UILabel>().text = simul.m_Team[1].m_Score.ToString();
        m_AwayTeamScore.GetComponent<UILabel>().text = simul.m_Team[0].m_Score.ToString();

        // Logos come from the static icon lookup at the 76x33 size, keyed by each team's uid.
        m_GameResultMainGroup.transform.FindChild("HomeTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(homeTeamID.m_UID, TEAM_ICON.SIZE_76x33);
        m_GameResultMainGroup.transform.FindChild("AwayTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(awayTeamID.m_UID, TEAM_ICON.SIZE_76x33);

        // Add Inning Score
        m_InningScoreUI.SetTeamName(homeTeamID.m_Initial, awayTeamID.m_Initial);
        m_InningScoreUI.SetRun(simul.m_Team[1].m_Score, simul.m_Team[0].m_Score);
        m_InningScoreUI.SetHit(simul.m_Team[1].m_HCount, simul.m_Team[0].m_HCount);
        m_InningScoreUI.SetBall(simul.m_Team[1].m_BBCount, simul.m_Team[0].m_BBCount);
        // The list is cleared before one column is added per inning, m_Inning columns in all,
        // numbered from 1.
        m_InningScoreUI.ClearLIst();
        for (int i = 0; i < simul.m_Inning; i++)
        {
            // 결승점
            if (i+1 == simul.m_Inning)
            {
                bool bWinningScore = false;
                // Box-score convention for the final inning: if home leads and shows 0 runs there,
                // the home cell reads "X". For example, 9 innings with home 4 and away 3 and a
                // home 9th of 0 gives "X" for home and away's own 9th-inning count.
                if (simul.m_Team[1].m_Score > simul.m_Team[0].m_Score && simul.m_Team[1].GetInningScore(i) == 0)
                {
                    bWinningScore = true;
                }

                if (bWinningScore)
                {
                    m_InningScoreUI.AddInningScore(i + 1, "X", simul.m_Team[0].GetInningScore(i).ToString());
                }
                else
                {
                    m_InningScoreUI.AddInningScore(i + 1, simul.m_Team[1].GetInningScore(i).ToString(), simul.m_Team[0].GetInningScore(i).ToString());
                }
            }
            else
            {
                m_InningScoreUI.AddInningScore(i + 1, simul.m_Team[1].GetInningScore(i).ToString(), simul.m_Team[0].GetInningScore(i).ToString());
            }

        }

        // A tie counts as not a home win. In that case away's WIN and SAVE players and home's LOSE
        // player are shown.
        bool isHomeWin = false;
        if (simul.m_Team[1].m_Score > simul.m_Team[0].m_Score)
        {
            isHomeWin = true;
            m_InningScoreUI.SetWinningPitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
            m_InningScoreUI.SetSavePitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
            m_InningScoreUI.SetLosingPitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
        }
        else
        {
            m_InningScoreUI.SetWinningPitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
            m_InningScoreUI.SetSavePitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
            m_InningScoreUI.SetLosingPitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
        }

        // Called after every column and pitcher has been set so the list lays out once.
        m_InningScoreUI.RepositionList();

        bool isMyHomeTeam = false;
        AISimulationTeam myTeam = null;
        if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[1].m_UID)
        {
            isMyHomeTeam = true;
            myTeam = simul.m_Team[1];
        }
        else
        {
            myTeam = simul.m_Team[0];
        }

        // WIN when the user's side matches the winning side: home won and the user is home, or
        // home did not win and the user is away. The labels start with an NGUI color tag.
        if (isHomeWin == isMyHomeTeam)
        {
            m_GameResultMainGroup.transform.FindChild("GameResult").GetComponent<UILabel>().text = "[C90101]WIN";
        }
        else
        {
            m_GameResultMainGroup.transform.FindChild("GameResult").GetComponent<UILabel>().text = "[7D8FC5]LOSE";
        }
        
        // Player Record
        m_PlayerRecordGroup.SetActive(true);
        m_PlayerRecordGroup_TL.SetActive(true);
        ClearPlayerRecord();
        SetTodayPlayerRecord(simul);
        m_PlayerRecordGroup.SetActive(false);
        m_PlayerRecordGroup_TL.SetActive(false);
        m_PlayerRecordGroup_BL.SetActive(false);
    }

    public void SetActivePlayerRecord()
    {
        // Exactly one list is visible, decided only by the pitcher toggle.
        m_PitcherListGroup.SetActive(m_PitcherToggleBtn.value);
        m_BatterListGroup.SetActive(!m_PitcherToggleBtn.value);
    }

    void SetPlayerListTitleText()
    {
        // Batter
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Rank").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009060);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Position").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009061);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Name").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009062);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record1").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009063);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record2").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009064);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record3").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009065);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record4").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009066);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record5").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009067);
        m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record6").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009068);

        // Pitcher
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
    /// Destroy is deferred to the end of the frame, so childCount stays the same inside each loop
    /// and every child is reached. DetachChildren then unparents them at once, so rows added in the
    /// same frame are not laid out next to rows waiting to be destroyed.
    /// </summary>
    void ClearPlayerRecord()
    {
        // Pitcher
        for (int i = 0; i < m_PitcherListGrid.transform.childCount; i++)
        {
            GameObject.Destroy(m_PitcherListGrid.transform.GetChild(i).gameObject);
        }
        m_PitcherListGrid.transform.DetachChildren();

        // Batter
        for (int i = 0; i < m_BatterListGrid.transform.childCount; i++)
        {
            GameObject.Destroy(m_BatterListGrid.transform.GetChild(i).gameObject);
        }
        m_BatterListGrid.transform.DetachChildren();
    }

    /// <summary>
    /// Picks the user's team by uid: home if it matches m_Team[1], otherwise away. Call
    /// ClearPlayerRecord first, because this method only appends rows.
    /// </summary>
    public void SetTodayPlayerRecord(AISimulationManager simul)
    {
        AISimulationTeam myTeam = null;
        if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[1].m_UID)
        {
            myTeam = simul.m_Team[1];
        }
        else
        {
            myTeam = simul.m_Team[0];
        }

        // Batters are added in lineup order and then bench order, without sorting. Only players
        // with a nonzero GAMES count for today are added.
        for (int i = 0; i < myTeam.m_BatterLineup.Length; i++)
        {
            if (myTeam.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES)> 0)
            {
                AddBatterList(myTeam.m_BatterLineup[i].GetPlayerCardInfo());
            }
        }
        for (int i = 0; i < myTeam.m_BatterSub.Length; i++)
        {
            // Bench slots also need a nonzero card id before their record is read.
            if (myTeam.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0 &&
                myTeam.m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
            {
                AddBatterList(myTeam.m_BatterSub[i].GetPlayerCardInfo());
            }
        }

        // Pitcher
        List<PitcherRecordSortClass> pitchers = new List<PitcherRecordSortClass>();
        // The starting pitcher can also appear in the bench pitcher list. This flag keeps him from
        // being added twice.
        bool IsStartingMound = false;
        for (int i = 0; i < myTeam.m_PitcherSub.Length; i++)
        {
            if (myTeam.m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
            {
                if (myTeam.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == myTeam.m_Pitcher.GetPlayerCardInfo().GetCardID())
                {
                    IsStartingMound = true;
                }
                PitcherRecordSortClass pitcherSort = new PitcherRecordSortClass();
                pitcherSort.Pitcher = myTeam.m_PitcherSub[i].GetPlayerCardInfo();
                pitchers.Add(pitcherSort);
            }
        }
        // The starter is added only if he played today and was not already found among the bench
        // pitchers.
        if (myTeam.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0 && !IsStartingMound)
        {
            PitcherRecordSortClass pitcherSort = new PitcherRecordSortClass();
            pitcherSort.Pitcher = myTeam.m_Pitcher.GetPlayerCardInfo();
            pitchers.Add(pitcherSort);
        }

        // PlayerOrderCompare decides the order. Each pitcher's place in the sorted list becomes
        // his displayed number, starting at 1.
        pitchers.Sort(new PlayerOrderCompare());
        for (int i = 0; i < pitchers.Count; i++)
        {
            AddPitcherList(pitchers[i].Pitcher, i + 1);
        }

        // Lays out both grids after all rows are added.
        RepositionPlayerList();
    }

    /// <summary>
    /// Uses the same deferred-destroy and detach pattern as ClearPlayerRecord. It also resets
    /// m_bFirstAdd so the next AddOtherMatchResult inserts the blank row. m_OtherMatchLastIndex is
    /// not touched, so RepositionMatchList must run after refilling.
    /// </summary>
    public void ClearOtherMatchLIst()
    {
        for (int i = 0; i < m_OtherMatchGrid.transform.childCount; i++)
        {
            GameObject.Destroy(m_OtherMatchGrid.transform.GetChild(i).gameObject);
        }
        m_OtherMatchGrid.transform.DetachChildren();

        m_bFirstAdd = false;
    }

    public void AddOtherMatchResult_Empty()
    {
        // A ticker row with every text emptied, both logos hidden and its background alpha at 0.
        // It takes up one grid cell but shows nothing.
        GameObject go = GameObject.Instantiate(Resources.Load("UI/MLB/OtherMatchInfo")) as GameObject;

        go.transform.parent = m_OtherMatchGrid.transform;
        go.transform.localScale = Vector3.one;

        go.transform.FindChild("HomeTeamName").GetComponent<UILabel>().text = string.Empty;
        go.transform.FindChild("HomeTeamLogo").gameObject.SetActive(false);
        go.transform.FindChild("AwayScore").GetComponent<UILabel>().text = string.Empty;
        go.transform.FindChild("HomeScore").GetComponent<UILabel>().text = string.Empty;
        go.transform.FindChild("Score").GetComponent<UILabel>().text = string.Empty;
        go.transform.FindChild("AwayTeamName").GetComponent<UILabel>().text = string.Empty;
        go.transform.FindChild("AwayTeamLogo").gameObject.SetActive(false);
        go.transform.FindChild("AwayResultText").GetComponent<UILabel>().text = string.Empty;
        go.transform.FindChild("HomeResultText").GetComponent<UILabel>().text = string.Empty;
        go.transform.FindChild("BG").GetComponent<UISprite>().alpha = 0.0f;
    }

    public void AddOtherMatchResult(int index, uint homeTeamUID, uint awayTeamUID, int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
    {
        // The first row of each fill is the blank spacer, so the grid ends up with one more child
        // than there are matches.
        if (!m_bFirstAdd)
        {
            m_bFirstAdd = true;
            AddOtherMatchResult_Empty();
        }

        GameObject go = GameObject.Instantiate(Resources.Load("UI/MLB/OtherMatchInfo")) as GameObject;

        go.transform.parent = m_OtherMatchGrid.transform;
        go.transform.localScale = Vector3.one;

        TeamID teamID = null;
        // If a team lookup fails, the error is logged and the method returns. The row already
        // added to the grid keeps whatever labels were set before that point and the prefab's
        // defaults for the rest.
        if (!m_TeamIDTBL.FindFromTBL((byte)homeTeamUID, out teamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + homeTeamUID);
            return;
        }

        go.transform.FindChild("HomeTeamName").GetComponent<UILabel>().text = teamID.m_Initial;
        go.transform.FindChild("HomeTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(teamID.m_UID, TEAM_ICON.SIZE_76x33);
        go.transform.FindChild("Score").GetComponent<UILabel>().text = ":";
        go.transform.FindChild("AwayScore").GetComponent<UILabel>().text = awayTeamScore.ToString();
        go.transform.FindChild("HomeScore").GetComponent<UILabel>().text = homeTeamScore.ToString();


        if (!m_TeamIDTBL.FindFromTBL((byte)awayTeamUID, out teamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + awayTeamUID);
            return;
        }

        go.transform.FindChild("AwayTeamName").GetComponent<UILabel>().text = teamID.m_Initial;
        go.transform.FindChild("AwayTeamLogo").GetComponent<UISprite>().spriteName =  TeamIDTBL.GetIcon(teamID.m_UID, TEAM_ICON.SIZE_76x33);
        // Away wins only with strictly more runs. Equal scores, such as 3:3, mark home WIN and
        // away LOSE.
        if (awayTeamScore > homeTeamScore)
        {
            go.transform.FindChild("AwayResultText").GetComponent<UILabel>().text = "[C90101]WIN";
            go.transform.FindChild("HomeResultText").GetComponent<UILabel>().text = "[7D8FC5]LOSE";
        }
        else
        {
            go.transform.FindChild("AwayResultText").GetComponent<UILabel>().text = "[7D8FC5]LOSE";
            go.transform.FindChild("HomeResultText").GetComponent<UILabel>().text = "[C90101]WIN";
        }
    }

    /// <summary>
    /// childCount here includes the blank row: 5 matches give 6. Call this after the last
    /// AddOtherMatchResult so Update has a row count to scroll through.
    /// </summary>
    public void RepositionMatchList()
    {
        m_OtherMatchGrid.GetComponent<UIGrid>().repositionNow = true;
        m_OtherMatchPanel.GetComponent<UIPanel>().TopLeftFill();
        m_OtherMatchLastIndex = m_OtherMatchGrid.transform.childCount;
    }

    public void AddOtherMatchResultPopup(int index, uint homeTeamUID, uint awayTeamUID, int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
    {
        // The popup root is turned on with the first row. The list panel is turned on only after a
        // row is fully filled, at the end of this method.
        if (!m_OtherTeamMatchInfoPopup.activeSelf)
        {
            m_OtherTeamMatchInfoPopup.SetActive(true);
        }
        GameObject go = GameObject.Instantiate(Resources.Load("UI/MLB/MatchInfoItem")) as GameObject;
        
        go.transform.parent = m_OtherTeamMatchInfoListGrid.transform;
        go.transform.localScale = Vector3.one;

        TeamID teamID = null;
        if (!m_TeamIDTBL.FindFromTBL((byte)homeTeamUID, out teamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + homeTeamUID);
            return;
        }

        go.transform.FindChild("HomeTeamName").GetComponent<UILabel>().text = teamID.m_Initial;
        go.transform.FindChild("HomeTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(teamID.m_UID, TEAM_ICON.SIZE_76x33);


        if (!m_TeamIDTBL.FindFromTBL((byte)awayTeamUID, out teamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + awayTeamUID);
            return;
        }

        go.transform.FindChild("AwayTeamName").GetComponent<UILabel>().text = teamID.m_Initial;
        go.transform.FindChild("AwayTeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(teamID.m_UID, TEAM_ICON.SIZE_76x33);
        go.transform.Find("Score").GetComponent<UILabel>().text = ":";
        go.transform.Find("AwayScore").GetComponent<UILabel>().text = awayTeamScore.ToString();
        go.transform.Find("HomeScore").GetComponent<UILabel>().text = homeTeamScore.ToString();
      
        // Same tie rule as the ticker: equal scores mark home WIN.
        if (awayTeamScore > homeTeamScore)
        {
            go.transform.FindChild("AwayTeamResult").GetComponent<UILabel>().text = "[C90101]WIN";
            go.transform.FindChild("HomeTeamResult").GetComponent<UILabel>().text = "[7D8FC5]LOSE";
        }
        else
        {
            go.transform.FindChild("AwayTeamResult").GetComponent<UILabel>().text = "[7D8FC5]LOSE";
            go.transform.FindChild("HomeTeamResult").GetComponent<UILabel>().text = "[C90101]WIN";
        }

        m_OtherTeamMatchInfoListPanel.SetActive(true);
    }

    public void RepositionMatchListPopup()
    {
        // Call after the last AddOtherMatchResultPopup so the popup list is laid out once.
        m_OtherTeamMatchInfoListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_OtherTeamMatchInfoListPanel.GetComponent<UIPanel>().TopLeftFill();
    }

    /// <summary>
    /// Adds a header row using the same prefab as the data rows: "category" board sprite, logo
    /// hidden, the division name after a color tag, and column titles from ids 1010016 to 1010021.
    /// </summary>
    public void SetTeamRankTitle(string division)
    {
        GameObject go = GameObject.Instantiate(Resources.Load("UI/MLB/TeamRankListItem2")) as GameObject;

        go.transform.parent = m_RankListGrid.transform;
        go.transform.localScale = Vector3.one;

        go.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "category";
        go.transform.FindChild("Rank").GetComponent<UILabel>().text = string.Format("[FFFFFF]{0}", m_CommonStringTBL.GetString(1007004));

        go.transform.FindChild("Name").GetComponent<UILabel>().text = string.Format("[C90101]{0}",division);

        go.transform.FindChild("TeamLogo").gameObject.SetActive(false);
        go.transform.FindChild("Record1").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010016);
        go.transform.FindChild("Record2").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010017);
        go.transform.FindChild("Record3").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010018);
        go.transform.FindChild("Record4").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010019);
        go.transform.FindChild("Record5").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010020);
        go.transform.FindChild("Record6").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1010021);
    }

    /// <summary>
    /// The team lookup runs before instantiation, so a missing team adds no row. The board sprite
    /// is "list_3" when teamUID equals myTeamID and "list_5" otherwise.
    /// </summary>
    public void SetTeamRankData(int index, int rank, byte myTeamID, byte teamUID, int game, int win, int draw, int lose, float avg, float gameBehind, int Successive)
    {
        TeamIDTBL teamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        TeamID teamID = null;
        if (!teamTable.FindFromTBL((byte)teamUID, out teamID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + teamUID);
            return;
        }

        GameObject go = GameObject.Instantiate(Resources.Load("UI/MLB/TeamRankListItem2")) as GameObject;

        go.transform.parent = m_RankListGrid.transform;
        go.transform.localScale = Vector3.one;

        if (myTeamID == teamUID)
        {
            go.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "list_3";
        }
        else
        {
            go.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "list_5";
        }
        go.transform.FindChild("Name").GetComponent<UILabel>().text = teamID.m_NickName;
        go.transform.FindChild("Rank").GetComponent<UILabel>().text = rank.ToString();

        go.transform.FindChild("TeamLogo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(teamUID, TEAM_ICON.SIZE_76x33);
        go.transform.FindChild("Record1").GetComponent<UILabel>().text = game.ToString();
        go.transform.FindChild("Record2").GetComponent<UILabel>().text = win.ToString();
        go.transform.FindChild("Record3").GetComponent<UILabel>().text = lose.ToString();
        // avg is shown with three decimals (0.6 gives "0.600") and gameBehind with one (3 gives
        // "3.0").
        go.transform.FindChild("Record4").GetComponent<UILabel>().text = string.Format("{0:F3}",avg);
        go.transform.FindChild("Record5").GetComponent<UILabel>().text = string.Format("{0:F1}",gameBehind);

        // The sign of the streak picks the form: 3 gives "W3", -2 gives "L2", and 0 gives "-".
        if (Successive > 0)
        {
            go.transform.FindChild("Record6").GetComponent<UILabel>().text = string.Format("W{0}", Successive);
        }
        else if (Successive < 0)
        {
            go.transform.FindChild("Record6").GetComponent<UILabel>().text = string.Format("L{0}", Mathf.Abs(Successive));
        }
        else
        {
            go.transform.FindChild("Record6").GetComponent<UILabel>().text = "-";
        }
    }

    public void RepositionRankList()
    {
        // Call after the title and data rows are added so the standings lay out once.
        m_RankListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_RankListPanel.GetComponent<UIPanel>().TopLeftFill();
    }

    public void AddBatterList(PlayerCard card)
    {
        GameObject go = GameObject.Instantiate(Resources.Load("UI/MLB/PlayerRecordListItem")) as GameObject;

        go.transform.parent = m_BatterListGrid.transform;
        go.transform.localScale = Vector3.one;
        BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
        cardInfo.initialize(card.GetCardID());

        // The Rank column shows "P" for a player whose main position is pitcher. Otherwise it
        // shows the zero-based batting order plus 1, so order 0 is shown as "1".
        if (cardInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            go.transform.FindChild("Rank").GetComponent<UILabel>().text = "P";
        }
        else
        {
            int listOrder = card.GetBattingOrder() + 1;
            go.transform.FindChild("Rank").GetComponent<UILabel>().text = listOrder.ToString();
        }

        // Name and position come from base info built from the card id. The six stats come from
        // today's record on the card.
        go.transform.FindChild("Name").GetComponent<UILabel>().text = cardInfo.GetName();
        go.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString(cardInfo.GetMainPosition());

        go.transform.FindChild("Record1").GetComponent<UILabel>().text = card.GetTodayRecord().GetAB().ToString();
        go.transform.FindChild("Record2").GetComponent<UILabel>().text = card.GetTodayRecord().GetHits().ToString();
        go.transform.FindChild("Record3").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();
        go.transform.FindChild("Record4").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.RUNS).ToString();
        go.transform.FindChild("Record5").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
        go.transform.FindChild("Record6").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();
    }

    public void AddPitcherList(PlayerCard card, int order)
    {
        GameObject go = GameObject.Instantiate(Resources.Load("UI/MLB/PlayerRecordListItem")) as GameObject;

        go.transform.parent = m_PitcherListGrid.transform;
        go.transform.localScale = Vector3.one;
        BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
        cardInfo.initialize(card.GetCardID());

        // order is supplied by the caller: its place in the sorted pitcher list, from 1.
        go.transform.FindChild("Rank").GetComponent<UILabel>().text = order.ToString();

        go.transform.FindChild("Name").GetComponent<UILabel>().text = cardInfo.GetName();
        // Pitchers show their sub-position through the pitcher string helper; any other player
        // uses the main-position string.
        if (cardInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            go.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetPitcherPositionString(cardInfo.GetSubPosition());
        }
        else
        {
            go.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString(cardInfo.GetMainPosition());
        }

        // Outs recorded today are turned into inning text by Utility.GetInningText. The other
        // columns are today's raw counts.
        go.transform.FindChild("Record1").GetComponent<UILabel>().text = Utility.GetInningText(card.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS));
        go.transform.FindChild("Record2").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
        go.transform.FindChild("Record3").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
        go.transform.FindChild("Record4").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();
        go.transform.FindChild("Record5").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS).ToString();
        go.transform.FindChild("Record6").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HOMERUN).ToString();
    }

    public void RepositionPlayerList()
    {
        // Lays out both lists; called once after SetTodayPlayerRecord adds its rows.
        m_PitcherListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_PitcherListPanel.GetComponent<UIPanel>().TopLeftFill();
        m_BatterListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_BatterListPanel.GetComponent<UIPanel>().TopLeftFill();
    }

    public void SetRematchButtonText(string text)
    {
    }

    public void SetNextMatchButtonText(string text)
    {
    }

    public void ShowNextMatchButton(bool show)
    {
    }

    public bool IsShowUseItemPopup()
    {
        return false;
    }

    public void ShowUseItemPopup(bool show)
    {
    }

    public void SetUseItemTitle(string text)
    {
    }

    public void SetUseItemDesc(string text)
    {
    }

    public void SetUseItemWarning(string text)
    {
    }

    public void SetUseItemName(string text)
    {
    }

    public void SetUseItemCount(string text)
    {
    }

    public void SetUseItemEnableOKButton(bool enable)
    {
    }

    public void ShowItemBuyButton(bool show)
    {
    }

    public void CreatePostSeasonEnterUI()
    {
        // Each call builds a new popup and replaces the stored reference; the flag passed to
        // Initialize is fixed at true.
        m_PostSeasonEnterUI = new PostSeasonEnterPopupUI();
        m_PostSeasonEnterUI.Initialize(true);
    }

    public void CreatePostSeasonEndUI(SERIES_TYPE type, LEAGUE_DIVISION division)
    {
        // Each call builds a new end popup for the given series type and division, replacing the
        // stored one.
        m_PostSeasonEndUI = new PostSeasonEndPopupUI();
        m_PostSeasonEndUI.Initialize(type, division);
    }
}

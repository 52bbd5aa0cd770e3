/*
 * Drives the shared top bar shown over menu screens. Init binds the fields to scene objects by
 * name, fills the fixed titles, refreshes every value and then hides the bar, so it must run
 * before OnEnter or any Refresh call. OnEnter shows the bar, chooses which subgroups are visible
 * from a GLOBALUI_TYPE and refreshes; OnExit only hides the bar. Each Refresh method reads current
 * data from GlobalData's level manager and writes it into labels or the logo sprites. Clicking the
 * team logo opens a RecordPopUp, which is created on the first click and reused afterward.
 */
using UnityEngine;
using System;

public class GlobalUI
{
    // topbar group
    public GameObject m_TopBarGroup;
    public GameObject m_TopBarGroup_TL;
    public GameObject m_TopBarGroup_TR;
    public UIImageButton m_TeamLogo;
    public UILabel m_TeamName;  
    public UILabel m_CurrentCash;           //보유 캐시
    public UILabel m_CurrentPoint;          //보유 포인트
    public UILabel m_PageTitle;             //현재 페이지 제목
    public UILabel m_TeamDeck;
    public UILabel m_TeamRate;
    

    //League Record
    public GameObject m_LeagueRecordGroup;
    public GameObject m_LeagueRecord;       //우승 / 승패
    public GameObject m_LeagueRank;
    public UILabel m_LeagueRecord_Title;    //우승/승패 title
    public UILabel m_LeagueRank_Title;      //순위 title   

    // Icon
    public GameObject m_NewIcon;

    // RecordPopUp
    public RecordPopUp m_RecordPopUp;

    // Charact-Team group
    public GameObject m_DefaultGroup;

    public void Init()
    {
        //object 받기
        m_TopBarGroup = GameObject.Find("TopBarGroup");
        m_TopBarGroup_TL = GameObject.Find("TopBarGroup(TL)");
        m_TopBarGroup_TR = GameObject.Find("TopBarGroup(TR)");

        // GameObject.Find searches active objects only, so these lookups need the bar active when
        // Init runs. If a name is not found, Find returns null and the chained GetComponent
        // throws.
        m_TeamLogo = GameObject.Find("TeamLogoBtn").GetComponent<UIImageButton>();
        m_TeamName = m_TopBarGroup_TL.transform.Find("TeamName").GetComponent<UILabel>();
        m_CurrentCash = GameObject.Find("CurStar").GetComponent<UILabel>();
        m_CurrentPoint = GameObject.Find("CurGold").GetComponent<UILabel>();
        m_PageTitle = GameObject.Find("PageTitle").GetComponent<UILabel>();      
        m_TeamDeck = GameObject.Find("TeamDeck").GetComponent<UILabel>();
        m_TeamRate = GameObject.Find("TeamRate").GetComponent<UILabel>();

        m_LeagueRecordGroup = GameObject.Find("LeagueRecordGroup");        
        m_LeagueRecord = GameObject.Find("LeagueRecord");
        m_LeagueRank = GameObject.Find("LeagueRank");
        m_LeagueRank_Title = GameObject.Find("Rank_Title").GetComponent<UILabel>();
        m_LeagueRecord_Title = GameObject.Find("RecordTitle").GetComponent<UILabel>();  
       
        GameObject go1 = GameObject.Find("ChargeStarBtn");
        go1.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        GameObject go2 = GameObject.Find("ChargeGoldBtn");
        go2.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;

        // The badge under the logo lights when the league has ended or a new achievement or
        // mission is flagged. RecordPopUp shows the same three flags on its own buttons.
        m_NewIcon = m_TeamLogo.transform.Find("New").gameObject;
        if (GlobalData.GetLevelManager().m_LeagueManager.ISLEAGUEEND 
            || GlobalData.GetLevelManager().m_MissionManager.AchievementNew
            || GlobalData.GetLevelManager().m_MissionManager.missionNew)
        {
            m_NewIcon.SetActive(true);
        }
        else
        {
            m_NewIcon.SetActive(false);
        }

        // Charact-Team group
        m_DefaultGroup = GameObject.Find("DefaultGroup");

        // 이벤트
        GameObject.Find("TeamLogoBtn").GetComponent<UIImageButton>().onClick += OnTeamLogoBtn;       

        // Order matters here: InitString and RefreshAll write into the labels found above, and the
        // bar is hidden only after that, leaving OnEnter to show it.
        InitString();
        RefreshAll();
        m_TopBarGroup.SetActive(false);
    }

    // 외부에서 켜질 때 호출 
    public void OnEnter(GLOBALUI_TYPE eType)
    {       
        m_TopBarGroup.SetActive(true);

        // DEFAULT shows everything. LEAGUE_RECORD_HIDE hides the league record. MONEY hides the
        // default group and the top-left group, so the team name set active below stays unseen
        // because its parent is inactive. BATTLEMODE hides the league record, team name and page
        // title. A type with no case leaves each subgroup as the previous call left it.
        switch(eType)
        {
            case GLOBALUI_TYPE.DEFAULT:
                m_LeagueRecordGroup.SetActive(true);
                
                m_DefaultGroup.SetActive(true);
                

                m_TopBarGroup_TL.SetActive(true);
              
                m_TeamName.gameObject.SetActive(true);
                m_PageTitle.gameObject.SetActive(true);
                break;

            case GLOBALUI_TYPE.LEAGUE_RECORD_HIDE:
                m_LeagueRecordGroup.SetActive(false);
               
                m_DefaultGroup.SetActive(true);
               

                m_TopBarGroup_TL.SetActive(true);               
                m_TeamName.gameObject.SetActive(true);
                m_PageTitle.gameObject.SetActive(true);
            break;

            case GLOBALUI_TYPE.MONEY:
                m_LeagueRecordGroup.SetActive(true);
              
                m_DefaultGroup.SetActive(false);
               

                m_TopBarGroup_TL.SetActive(false);               
                m_TeamName.gameObject.SetActive(true);
                m_PageTitle.gameObject.SetActive(true);
            break;

            case GLOBALUI_TYPE.BATTLEMODE:
                m_LeagueRecordGroup.SetActive(false);
               
                m_DefaultGroup.SetActive(true);
               

                m_TopBarGroup_TL.SetActive(true);
               
                m_TeamName.gameObject.SetActive(false);
                m_PageTitle.gameObject.SetActive(false);
            break;
        }
        
        // Refreshing on every entry picks up changes other screens made to cash, record and deck.
        // The page title is not part of RefreshAll; it changes only through RefreshPageTitle.
        RefreshAll();
        
        
        
    }

    // 외부에서 꺼질 때 호출
    public void OnExit()
    {
        // Only the root is hidden; each subgroup keeps the state OnEnter last gave it.
        m_TopBarGroup.SetActive(false);
       
    }

    public void RefreshAll()
    {
        RefreshTopbarTeamIcon();        

        RefreshTeamDeck();

        RefreshLeagueRecord();

        RefreshPointAndCash();

        RefreshTeamRate();
        

    }

    public void RefreshTeamRate()
    {
        //공인구 타율을 정수로 보여주자.
        int nReferTeamRate = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg();
        // The cast truncates toward zero, so an average of 287.9 shows as "RATE : 287".
        m_TeamRate.text = "RATE : " + nReferTeamRate.ToString();
    }

    // 캐쉬, 포인트 정보 refresh
    public void RefreshPointAndCash()
    {
        // The #,##0 pattern adds group separators and keeps at least one digit: 1234567 becomes
        // 1,234,567 under an English culture, and 0 stays 0.
        m_CurrentCash.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash.ToString("#,##0");
        m_CurrentPoint.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString("#,##0");
    }

    public void RefreshPageTitle()
    {
        // Copies the static title held by GlobalUIManager. After that title changes, this method
        // must be called before the label shows it.
        m_PageTitle.text = GlobalUIManager.title;
    }

    // 리그 정보 업데이트
    void RefreshLeagueRecord()
    {
        // In the postseason this shows the series score with this team's wins first and leaves the
        // rank blank. In the regular season it shows division rank and win-loss. A null series or
        // null result leaves both labels with their previous text.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason == true)     //포스트 시즌
        {
            PostSeasonSeries series = GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.GetSeriesInfo(GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_myPosition);
            
            if (null != series)
            {
                int home = 0;
                int away = 0;
                series.GetSeriesHomeTeamRecord(out home, out away);

                // The home team of the series' first game decides the order. With home 3 and away
                // 1, a team that was away in that game sees 1-3.
                if (series.m_Series[0].m_homeTeam == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                {
                    m_LeagueRecord.GetComponent<UILabel>().text = string.Format("{0}-{1}", home, away);
                }
                else
                {
                    m_LeagueRecord.GetComponent<UILabel>().text = string.Format("{0}-{1}", away, home);
                }
                m_LeagueRank.GetComponent<UILabel>().text = string.Empty;
            }
        }
        else                // 정규리그 
        {
            TeamResult result = GlobalData.GetLevelManager().m_GameRankManager.GetTeamResult(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            if (null != result)
            {
                m_LeagueRank.GetComponent<UILabel>().text = string.Format("{0}", result.m_CurrDivisionRank);
                m_LeagueRecord.GetComponent<UILabel>().text = string.Format("{0}-{1}", result._WIN, result._LOSE);
            }
        }
    }
    
    // 팀 심볼 정보 업데이트     
    void RefreshTopbarTeamIcon()
    {
        m_TeamName.text = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
        
        // Without a table manager only the name is updated. A team missing from TeamIDTBL logs an
        // error and keeps the logo's current sprites.
        if (GlobalData.GetLevelManager().m_TBLManager != null)
        {
            TeamID Icondata = null;
            TeamIDTBL IDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

            if (!IDTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out Icondata))
            {
                Debug.LogError("TeamIDTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
                
            }
            else
            {
                // The same m_Icon entry goes to all four button states, so the logo keeps one look
                // on hover, press and disable.
                m_TeamLogo.normalsprite = Icondata.m_Icon[2];
                m_TeamLogo.hoversprite = Icondata.m_Icon[2];
                m_TeamLogo.pressedsprite = Icondata.m_Icon[2];
                m_TeamLogo.disabledSprite = Icondata.m_Icon[2];
            }
        }
        
    }

    void InitString()
    {
        // Called only from Init in this class. Each title is its table string followed by " :".
        m_LeagueRank_Title.text = BCommonStringTBL.GetStringG(220636) + " :";    //우리구단   순위
        m_LeagueRecord_Title.text = BCommonStringTBL.GetStringG(220839) + " :";  
    }

    // 팀 덱 정보 refresh
    void RefreshTeamDeck()
    {
        int nTeamDeckID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();

        // A deck ID of 0 means no team deck is applied, so the fallback string is shown and the
        // deck table is not read.
        if (nTeamDeckID != 0)
        {
            BTeamDeckTBL TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
            BTeamDeckData refNewData = TeamTBL.GetTeamDeckData(nTeamDeckID);

            m_TeamDeck.text = refNewData.GetName();
        }
        else
        {
            m_TeamDeck.text = BCommonStringTBL.GetStringG(1001004);     //Manual
        }
    }

    


    // 팀로고 버튼 클릭시 우승 및 승패 기록 팝업
    void OnTeamLogoBtn(GameObject go)
    {
        // The prefab is loaded and instantiated only on the first click, parented to
        // GlobalUIManager with unit scale and zero position, then cached. RecordPopUp's Awake runs
        // on instantiation and hides it, so the OnEnter call below is what makes it visible on
        // every click.
        if (null == m_RecordPopUp)
        {
            GameObject pObj = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/GlobalUI/RecordPopUp")) as GameObject;
            pObj.transform.parent = GlobalUIManager.Instance.transform;
            pObj.transform.localScale = Vector3.one;
            pObj.transform.localPosition = Vector3.zero;

            m_RecordPopUp = pObj.GetComponent<RecordPopUp>();
        }

        m_RecordPopUp.OnEnter();        
    }
}

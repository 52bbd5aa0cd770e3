/*
 * Runs the league season history screen. On Start it registers itself with the level manager, the
 * network manager and global data, builds a LeagueHistorySceneUI, gives it five season records and
 * opens the season selection page. Choosing a season stores its number in m_SelectSeason and moves
 * to the award menu. Each award handler then switches the UI to a one-player, two-player or
 * per-position page and fills it from the league data for that season. m_Page mirrors the page
 * last passed to the UI, and the back and progress handlers read it to step back through the award
 * pages, the award menu and season select.
 */
using System;
using UnityEngine;

public class LeagueHistorySceneManager : MonoBehaviourExtend, INetwork
{
    private s_LevelManager LEVEL_MANAGER = null;
    private s_NetManager NETMANAGER = null;

    private LeagueHistorySceneUI m_SceneUI = null;

    private bool m_bInitialize = false;

    /// <summary>
    /// Season chosen in OnSelectSeason, kept as a byte; every award lookup passes it to the league
    /// data.
    /// </summary>
    private byte m_SelectSeason = 0;

    /// <summary>
    /// Page last shown. OnBackButton and OnProgressButton pick the next page from it, so it must
    /// change only through SetPage.
    /// </summary>
    private eLEAGUE_RESULT_PAGE m_Page;
    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
    public void OnConnectServer() { }
    public void OnDisconnectServer() { }
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType) { }
    public override void SceneChangeSetting() { }
    public override int GetClassType() { return (int)CLASS_TYPE.LA_LEAGUE_HISTORY_SCENE_MGR; }

    void Start()
    {
        Initialize();
    }
    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    private void Initialize()
    {
        // The flag is set before any setup work, so a run that throws partway is not retried by a
        // later call.
        if (m_bInitialize)
            return;
        m_bInitialize = true;
        try
        {

            var LevelManager = GameObject.Find("LevelManager");
            if (LevelManager)
            {
                LEVEL_MANAGER = LevelManager.GetComponent<s_LevelManager>();
                LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueHallOfFameScene);
            }

            var NetManager = GameObject.Find("NetManager");
            if (NetManager)
            {
                NETMANAGER = NetManager.GetComponent<s_NetManager>();
                // Registers this object for server callbacks; the INetwork handlers in this class
                // have empty bodies.
                NETMANAGER.SetInterface(this);
            }

            var uiCamera = GameObject.Find("UICamera");
            GlobalData.SetCurrentUICamera(uiCamera);

            GlobalData.SetLevelManager(LEVEL_MANAGER);
            // Published globally so other code can reach this manager; Destroy sets it back to
            // null.
            GlobalData.SetGameManager(this);

            m_SceneUI = new LeagueHistorySceneUI();
            var ret = m_SceneUI.Initialize(this, null);
            // On failure the method returns before season records are loaded or any page is set.
            if (ret == false)
            {
                Debug.LogError(" LeagueHistorySceneManager Initialize Failed!! ");
                return;
            }
	
			// Loads season history indices 0 through 4 into the UI, one SetSeasonRecord call each,
			// before the first page is shown.
			for(int i=0;i<5;++i)
            	m_SceneUI.SetSeasonRecord(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonHistory(i));

            // Must come after the UI is created, because SetPage forwards to m_SceneUI.
            SetPage(eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT);
			FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_INTERFACE, E_FLURRY_KEY.eFK_ENTER_MODE, "시즌 히스토리");
        }
        catch (Exception e)
        {
            // Any exception thrown during setup is written to the level manager's log file instead
            // of leaving Start.
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }
    }
    /// <summary>
    /// The only place the page changes, which keeps m_Page and the visible UI group in step.
    /// </summary>
    void SetPage(eLEAGUE_RESULT_PAGE page)
    {
		m_Page = page;
		m_SceneUI.SetPage(page);
	}


    public void OnSelectSeason(int nSeasonNumber)
	{
        // While the league's season counter is 0, the selection is ignored and the page stays on
        // season select.
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason == 0)
            return;

		// The cast keeps only the low byte: season 3 stays 3, but 256 would become 0.
		m_SelectSeason =(byte)nSeasonNumber;
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
	}


    void OnCyYoungAwardButton()
    {
        // Two-player awards pass the AL winner first and the NL winner second for the selected
        // season. SetSubString then replaces the panel's generic title with this award's title.
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);

		m_SceneUI.SetDoublePlayerAward(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_AL_CY_YOUNG, m_SelectSeason),
										LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_NL_CY_YOUNG, m_SelectSeason));

		m_SceneUI.SetSubString(eLEAGUE_AWARDS_TYPE.eLAT_CY_YOUNG);
    }
    
	void OnReliefManAwardButton()
    {
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);

		m_SceneUI.SetDoublePlayerAward(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_AL_RELIEF_MAN, m_SelectSeason),
										LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_NL_RELIEF_MAN, m_SelectSeason));

		m_SceneUI.SetSubString(eLEAGUE_AWARDS_TYPE.eLAT_RELIEF_MAN);
    }
    
	void OnWSMVPAwardButton()
    {
		var mvp = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_WS_MVP, m_SelectSeason);
        // When this award's card ID is 0, the handler returns before changing page, so the award
        // menu stays up.
        if (mvp.m_cardID == 0)
			return;

		SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER);

		m_SceneUI.SetPlayerAward(mvp);

		m_SceneUI.SetSubString(eLEAGUE_AWARDS_TYPE.eLAT_WS_MVP);
    }
    
	void OnMVPAwardButton()
    {
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);

		m_SceneUI.SetDoublePlayerAward(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_AL_MVP, m_SelectSeason),
										LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_NL_MVP, m_SelectSeason));

		m_SceneUI.SetSubString(eLEAGUE_AWARDS_TYPE.eLAT_MVP);
    }
    
	void OnASGVPAwardButton()
    {
        // Unlike the World Series MVP handler, this one shows the record without checking its card
        // ID.
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER);

		m_SceneUI.SetPlayerAward(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_ASG_MVP, m_SelectSeason));

		m_SceneUI.SetSubString(eLEAGUE_AWARDS_TYPE.eLAT_ASG_MVP);
    }
    
	void OnHankAaronAwardButton()
    {
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);

		m_SceneUI.SetDoublePlayerAward(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_AL_HANK_AARON, m_SelectSeason),
										LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetPlayerAward(SEASON_AWARDS.eSA_NL_HANK_AARON, m_SelectSeason));

		m_SceneUI.SetSubString(eLEAGUE_AWARDS_TYPE.eLAT_HANK_AARON);
    }
    
	void OnSilverSluggerButton()
    {
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER);
		// Marks the per-position panel as showing the AL list before its positions are filled.
		m_SceneUI.SetBestPositionLeague(true);
		
		// One card object is re-initialized from each winner's card ID and handed to the UI for
		// that position.
		var card = new BPlayerCardBaseInfo();
		// Walks positions from DH up to LEN and skips the pitcher. A position whose winner is null
		// or has card ID 0 keeps whatever the panel already showed.
		for (BPLAYER_DEF_POSITION i = BPLAYER_DEF_POSITION.eBPDP_DH; i < BPLAYER_DEF_POSITION.LEN; i++)
		{
			if (i == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				continue;
			PlayerBaseInfo player = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetALSilverSlugger(i, m_SelectSeason);
			if (player != null && player.m_cardID != 0)
			{
				card.initialize(player.m_cardID);
				m_SceneUI.SetBestPositionPlayer(i, card);
			}
		}

		m_SceneUI.SetSubString(eLEAGUE_AWARDS_TYPE.eLAT_SILVER_SLUGGER);
    }
    
	void OnNLSilverSluggerButton()
    {
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER);
		
		var card = new BPlayerCardBaseInfo();
		// The NL list starts at the pitcher position and takes every position up to LEN. It does
		// not call SetBestPositionLeague.
		for (BPLAYER_DEF_POSITION i = BPLAYER_DEF_POSITION.eBPDP_PITCHER; i < BPLAYER_DEF_POSITION.LEN; i++)
		{
			PlayerBaseInfo player = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetNLSilverSlugger(i, m_SelectSeason);
			if (player != null && player.m_cardID != 0)
			{
				card.initialize(player.m_cardID);
				m_SceneUI.SetBestPositionPlayer(i, card);			
			}
		}

		m_SceneUI.SetSubString(eLEAGUE_AWARDS_TYPE.eLAT_SILVER_SLUGGER);
    }

    /// <summary>
    /// Switches the per-position page between leagues: true rebuilds the AL list, false rebuilds
    /// the NL list.
    /// </summary>
    public void OnSilverSluggerChange(bool bAL)
    {
        if (bAL)
            OnSilverSluggerButton();
        else
        	OnNLSilverSluggerButton();
    }
    public override bool OnBackButton()
    {
        // Back steps up one level. Award pages return to the award menu, the award menu returns to
        // season select, and season select pops this scene. The remaining pages do nothing.
        switch (m_Page)
        {
            case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT:
                LEVEL_MANAGER.PopScene(false, false);
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU:
				SetPage(eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT);
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON:
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT:
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY:
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER:
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER:
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER:
				SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
                break;
        }
        return false;
    }
	
	public override bool OnProgressButton(){   

        // Only the three award content pages react, by returning to the award menu; every other
        // page is left as it is.
        switch (m_Page)
        {
            case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT:
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU:
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON:
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT:
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY:
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER:
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER:
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER:
				SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
                break;
        }
        return false;
    }
	
	public override bool OnExitButton(){  
		return false;
    }



    void OnGUI()
    {
        Utility.OnGUI();
    }
}

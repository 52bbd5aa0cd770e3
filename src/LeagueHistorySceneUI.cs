/*
 * Builds and drives the widgets of the league history screen for its manager. Initialize loads the
 * common string table and then attaches five panels: season history, award menu, one-player
 * awards, two-player awards and per-position awards. It also attaches the left and right buttons,
 * a tip label and a row of four shortcut buttons. SetPage shows the panel that matches the page
 * and sets button visibility and tip text, while the other setters pass award and season data
 * straight to the matching panel. Left and right clicks call the manager's OnBackButton and
 * OnProgressButton, which choose the next page and call SetPage again.
 */
using UnityEngine;

public class LeagueHistorySceneUI : SceneUI
{
    /// <summary>
    /// Initialize must be given a LeagueHistorySceneManager: the as-cast yields null for any other
    /// type, and both button callbacks call through this field.
    /// </summary>
    private LeagueHistorySceneManager m_Manager;
    

    LeagueHistoryUI        m_HisttoryUI;
	LeagueAwardMenuUI      m_AwardMenu;
	LeagueAwardOnePlayerUI m_AwardPlayerOne;
	LeagueAwardTwoPlayerUI m_AwardPlayerTwo;
	LeagueAwardBestPlayerUI m_AwardPlayerBset;

    GameObject	m_RightBtn;    
    GameObject	m_LeftBtn;	
    UILabel     m_TipString;

    /// <summary>
    /// Index 0 is only set to the CLICK state and gets no handler. Indices 1 to 3 push the mission,
    /// achievement and inventory scenes.
    /// </summary>
    private GameObject[] m_Btn = new GameObject[4];
    private GameObject m_BtnListGrid;
    private GameObject m_BtnListPanel;
    
    BCommonStringTBL m_CommonSringTBL = null;

    public LeagueHistorySceneUI()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_SCENE_UI;
    }

    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        m_Manager = manager as LeagueHistorySceneManager;

        // The table must be loaded before AttachUI, which reads panel titles from it.
        m_CommonSringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        AttachUI();

        // Reports success whenever AttachUI returns; an exception thrown inside it reaches the
        // manager's catch block.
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

	void AttachUI(){
		m_HisttoryUI				= new LeagueHistoryUI();
        m_HisttoryUI.AttachUI();
        m_HisttoryUI.SetTitle(m_CommonSringTBL.GetString(220152));
		
		m_AwardMenu					= new LeagueAwardMenuUI();
        m_AwardMenu.AttachUI();
		
		m_AwardPlayerOne			= new LeagueAwardOnePlayerUI();
        m_AwardPlayerOne.AttachUI();
        // The three award panels start with the same title. SetSubString later replaces it with
        // the title of the award being shown.
        m_AwardPlayerOne.SetTitle(m_CommonSringTBL.GetString(1012003));

		m_AwardPlayerTwo			= new LeagueAwardTwoPlayerUI();
        m_AwardPlayerTwo.AttachUI();
       	m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012003));
		
		m_AwardPlayerBset           = new LeagueAwardBestPlayerUI();
        m_AwardPlayerBset.AttachUI(m_Manager);
		m_AwardPlayerBset.SetTitle(m_CommonSringTBL.GetString(1012003));


        // These objects are found by name in the loaded scene. If one is missing, Find returns
        // null and the GetComponent calls that follow throw.
        m_RightBtn = GameObject.Find("RightBtn");
        m_LeftBtn  = GameObject.Find("LeftBtn");
        m_TipString = GameObject.Find("TipString").GetComponent<UILabel>();

        m_RightBtn.GetComponent<UIImageButton>().onClick = OnProgressButton;
        m_LeftBtn.GetComponent<UIImageButton>().onClick = OnBackButton;
        m_LeftBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

        m_BtnListPanel = GameObject.Find("MainBtnList");
        m_BtnListGrid = GameObject.Find("MainBtnList_Grid");

        // Each button is a new child of the grid, built from the same prefab and initialized
        // before its label or handler is set.
        for (int i = 0; i < m_Btn.Length; ++i)
        {
            m_Btn[i] = NGUITools.AddChild(m_BtnListGrid, Resources.Load("UI/MLB/TeamManagement/MainBtn") as GameObject);
            m_Btn[i].GetComponent<UIDragPanelContents_Btn>().Init();
        }

        // Asks the grid to lay out the newly added children.
        m_BtnListGrid.GetComponent<UIGrid>().repositionNow = true;

        m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
        m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001023));

        m_Btn[1].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Mission;
        m_Btn[1].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001021));

        m_Btn[2].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Achievement;
        m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001022));

        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Inventory;
        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1004010));
        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetNewTag(GlobalData.GetLevelManager().m_MyItemManager.NEW_ITEM_TAG);

        // The left button appears as a home button only when the previous scene was the main menu.
        // SetPage repeats this check for season select and passes false on the deeper pages.
        Utility.ChangeHomeBtn(m_LeftBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
	}

    public void OnClickBtn_Mission()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
        // Each shortcut shows the loading overlay before it pushes its scene.
        GameUI.ActiveLoadingUI(true, string.Empty);
        // Stored on the level manager before PushScene, so the value is already in place when the
        // scene change starts.
        GlobalData.GetLevelManager().MISSION_JUMP_MENU = (int)MISSION_STATE.MISSION_DAILY;
        GlobalData.GetLevelManager().PushScene(GameScene.MissionScene, false);
    }

    public void OnClickBtn_Achievement()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().PushScene(GameScene.AchievementScene, false);
    }

    public void OnClickBtn_Inventory()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().SetTeamManagementJump(TEAMMGR_SCENE.TEAMMGR_INVENTORY);
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
    }

	public void SetPage(eLEAGUE_RESULT_PAGE ePage){
		// Shows exactly one of the five panels for pages that have one. For the post-season,
		// my-team and league-history pages all five are hidden, and the buttons and tip text keep
		// their previous state.
		m_HisttoryUI.SetShowGroup(ePage == eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT);
		m_AwardMenu.SetShowGroup( ePage ==eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
        m_AwardPlayerOne.SetShowGroup(ePage == eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER);
		m_AwardPlayerTwo.SetShowGroup(ePage == eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER);
		m_AwardPlayerBset.SetShowGroup( ePage == eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER);

		switch(ePage)
		{
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT:
            // Season select is the only page that shows the shortcut list. The right button is
            // hidden on every page handled in this switch.
            m_LeftBtn.SetActive(true);
            m_BtnListPanel.SetActive(true);
			m_RightBtn.SetActive(false);
			m_TipString.text = string.Empty;

            Utility.ChangeHomeBtn(m_LeftBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
			break;

		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU:
            m_LeftBtn.SetActive(true);
            m_BtnListPanel.SetActive(false);
			m_RightBtn.SetActive(false);
			// The award menu is the only page with tip text; the other handled pages clear it.
			m_TipString.text =m_CommonSringTBL.GetString(1012013);

            Utility.ChangeHomeBtn(m_LeftBtn, false);
			break;

		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER:
		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER:
		case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER:
            m_LeftBtn.SetActive(true);
            m_BtnListPanel.SetActive(false);
			m_RightBtn.SetActive(false);
			m_TipString.text = string.Empty;
            Utility.ChangeHomeBtn(m_LeftBtn, false);
			break;
		}
	}

    public void SetSeasonRecord(SeasonHistoryData sData)
	{
		m_HisttoryUI.SetSesonInfo(sData);
	}
	public void SetDoublePlayerAward(PlayerAwardRecord al,PlayerAwardRecord nl)
	{
		m_AwardPlayerTwo.SetDoublePlayerAward(al, nl);
	}
	public void SetPlayerAward(PlayerAwardRecord rc)
	{
		m_AwardPlayerOne.SetPlayerAward(rc);
	}
	public void SetBestPositionPlayer(BPLAYER_DEF_POSITION pos,BPlayerCardBaseInfo player){
		m_AwardPlayerBset.SetBestPlayer(pos, player);
	}
	public void SetBestPositionLeague(bool bAL)
	{
		m_AwardPlayerBset.SelectLeague(bAL);
	}
	
	/// <summary>
	/// Sets the title on the panel each award uses. The four two-player awards title
	/// m_AwardPlayerTwo, the World Series and All-Star MVPs title m_AwardPlayerOne, and silver
	/// slugger titles the per-position panel.
	/// </summary>
	public void SetSubString(eLEAGUE_AWARDS_TYPE type)
	{
		switch(type)
		{
		case eLEAGUE_AWARDS_TYPE.eLAT_CY_YOUNG:	m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012005));		break;
		case eLEAGUE_AWARDS_TYPE.eLAT_HANK_AARON:	m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012008));		break;
		case eLEAGUE_AWARDS_TYPE.eLAT_RELIEF_MAN:	m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012009));		break;
		case eLEAGUE_AWARDS_TYPE.eLAT_MVP:			m_AwardPlayerTwo.SetTitle(m_CommonSringTBL.GetString(1012007));		break;
		case eLEAGUE_AWARDS_TYPE.eLAT_WS_MVP:		m_AwardPlayerOne.SetTitle(m_CommonSringTBL.GetString(1012006));		break;
		case eLEAGUE_AWARDS_TYPE.eLAT_ASG_MVP:		m_AwardPlayerOne.SetTitle(m_CommonSringTBL.GetString(1012010));		break;
		case eLEAGUE_AWARDS_TYPE.eLAT_SILVER_SLUGGER:m_AwardPlayerBset.SetTitle(m_CommonSringTBL.GetString(1012012));	break;
		}
	}
	
    /// <summary>
    /// Both button callbacks ignore the clicked object and discard the manager's boolean result.
    /// </summary>
    public void OnProgressButton(GameObject go)
    {
        m_Manager.OnProgressButton();
    }

    public void OnBackButton(GameObject go)
    {
        m_Manager.OnBackButton();
    }
}

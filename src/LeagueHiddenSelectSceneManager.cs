/*
 * Runs the hidden-league selection scene. On Start it registers itself and the level manager
 * globally, builds the scene UI, and enables the third option only when the hidden-condition count
 * reaches 3. Each selection handler stores a choice in m_select and rewrites the description and
 * warning labels. OnCompleteButton then applies that choice to the league data, saves it, and
 * replaces this scene with the league settings scene. The input and report overrides do nothing,
 * and the back, exit and progress handlers return false.
 */
using UnityEngine;

public class LeagueHiddenSelectSceneManager : MonoBehaviourExtend 
{
    LeagueHiddenSelectSceneUI        m_SceneUI;

    /// <summary>
    /// Keeps Initialize to a single run even if it is called again.
    /// </summary>
    bool                            m_bInitialize = false;

    s_LevelManager                  LEVEL_MANAGER;

    LEAGUE_HIDDEN_SELECT m_select;

    //----------------
    // 생성자
    public LeagueHiddenSelectSceneManager()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_LEAGUE_HIDDENSELECT_SCENE_MGR;
    }


    // Use this for initialization
    void Start()
    {
        Initialize();
    }

    public override void Destroy()
    {
        // Clears the global game manager registered in Initialize.
        GlobalData.SetGameManager(null);
    }

    // 초기화
    void Initialize()
    {
        if (m_bInitialize == true)
        {
            return;
        }
        m_bInitialize = true;

        GameObject levelManager = GameObject.Find("LevelManager");
        if (levelManager)
        {
            LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
        }
        GlobalData.SetLevelManager(LEVEL_MANAGER);

        GlobalData.SetGameManager(this);

        // The UI must be initialized before the setters below, since Initialize looks up the
        // labels they write to.
        m_SceneUI = new LeagueHiddenSelectSceneUI();
        m_SceneUI.Initialize();

        BCommonStringTBL tbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetTitle(tbl.GetString(220230));

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.SceneChangeSetting();
        }

        {
            // Three or more met hidden conditions unlock the third option; with 2, the disabled
            // variant shows.
            bool enable = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_HiddenConditionCount >= 3 ? true : false;
            m_SceneUI.ShowNextLeagueSelectButton3Enable(enable);

            m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220455));
            // The warning starts hidden; only the third option's handlers show it.
            m_SceneUI.ShowNextLeagueSelectWarning(false);
        }
    }

    public override void SceneChangeSetting()
    {
    }

    //----------------
    //----------------
    // 수신 이벤트
    public override void RJoystickOnPress(RJoyStick stick)
    {
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }
    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }
    public override bool OnBackButton()
    {
        return false;
    }
    public override bool OnExitButton()
    {
        return false;
    }
    public override bool OnProgressButton()
    {
        return false;
    }
    //----------------

    //----------------
    // 발신 이벤트
    void OnCompleteButton()
    {
        switch (m_select)
        {
            // Restarts from season 0 with a fresh hall of fame and season rank, and clears the
            // last-season flag.
            case LEAGUE_HIDDEN_SELECT.eLHS_AGAIN_1SEASON: 
            {
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 0; 
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitHOF();
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonRank();
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AgainLastSeason = false;
            }
            break;

            // Resumes at season 4, passes 4 to InitHOF, resets the last-season rank and sets the
            // last-season flag.
            case LEAGUE_HIDDEN_SELECT.eLHS_AGAIN_7SEASON:
            {
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = 4; 
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitHOF(4);
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitLastSeasonRank();
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AgainLastSeason = true;
            }
            break;

            // This choice leaves the league data unchanged, but the code below still saves and
            // changes the scene.
            case LEAGUE_HIDDEN_SELECT.eLHS_HIDDEN_SEASON:
            {
            }
            break;

            // Any other value, including the eLHS_NONE set when the locked third option is picked,
            // returns with no save and no scene change.
            default:
            {
                return;
            }
        }

        // The data is written before the scene swap, so the chosen reset persists. The hidden
        // select scene is removed before the settings scene is pushed.
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
        LEVEL_MANAGER.DeleteScene(GameScene.LeagueHiddenSelectScene);
        LEVEL_MANAGER.PushScene(GameScene.LeagueSettingScene, false);
    }
    //----------------

    void OnSelect1Button()
    {
        // Options 1 and 2 hide the warning that option 3 may have shown.
        m_SceneUI.ShowNextLeagueSelectWarning(false);

        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220315));
        m_select = LEAGUE_HIDDEN_SELECT.eLHS_AGAIN_1SEASON;
    }

    void OnSelect2Button()
    {
        m_SceneUI.ShowNextLeagueSelectWarning(false);

        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220316));
        m_select = LEAGUE_HIDDEN_SELECT.eLHS_AGAIN_7SEASON;
    }

    void OnSelect3ButtonEnable()
    {
        m_SceneUI.ShowNextLeagueSelectWarning(true);

        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220317));
        m_SceneUI.SetNextLeagueSelectWarning(tbl.GetString(220319));
        m_select = LEAGUE_HIDDEN_SELECT.eLHS_HIDDEN_SEASON;
    }

    void OnSelect3ButtonDisable()
    {
        m_SceneUI.ShowNextLeagueSelectWarning(true);

        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetNextLeagueSelectDesc(tbl.GetString(220318));
        
        // Shows progress toward the unlock: with a count of 1, the label reads the table text
        // followed by "1 / 3".
        string warning = tbl.GetString(220454) + " " + LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_HiddenConditionCount + " / 3";

        m_SceneUI.SetNextLeagueSelectWarning(warning);
        // Clearing the selection makes OnCompleteButton do nothing until an allowed option is
        // picked.
        m_select = LEAGUE_HIDDEN_SELECT.eLHS_NONE;
    }

//===========================================================
#region NGUI API
//===========================================================
    void OnGUI()
        {
        // Delegates each GUI pass to Utility.OnGUI.
        Utility.OnGUI();
        }
//===========================================================
#endregion
//===========================================================

}

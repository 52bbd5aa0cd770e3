/*
 * Runs the league intro screen. Start registers the level manager and this object globally, builds
 * a LeagueIntroSceneUI, and chooses between the plain intro view and a season selection view. The
 * selection view is used when the season history entry at index 4 has a nonzero rank, and all five
 * entries are then loaded into it. Picking a season opens a confirmation popup; confirming stores
 * the season minus one in the league data and pushes the league setting scene.
 */
using UnityEngine;

public class LeagueIntroSceneManager : MonoBehaviourExtend
{
    private s_LevelManager LEVEL_MANAGER = null;
    private LeagueIntroSceneUI m_SceneUI = null;
    private bool m_bInitialize = false;

    /// <summary>
    /// Season picked in OnSelectSeason, held until the popup's OK callback reads it.
    /// </summary>
    int m_nReSeason;

    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
    public override int GetClassType() { return (int)CLASS_TYPE.LA_LEAGUE_INTRO_SCENE_MGR; }

    void Start()
    {
        Initialize();
    }
    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }
    public override void SceneChangeSetting() { }

    private void Initialize()
    {
        if (m_bInitialize)
            return;
        m_bInitialize = true;

        var LevelManager = GameObject.Find("LevelManager");
        if (LevelManager)
        {
            LEVEL_MANAGER = LevelManager.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueIntroScene);
        }

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        m_SceneUI = new LeagueIntroSceneUI();
        m_SceneUI.Initialize(this);
        
        // Index 4 is the last of the five history entries, and its rank decides which view is
        // shown.
        var data = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonHistory(4);
		if(data.m_SeasonRank != 0 )
        {
            m_SceneUI.SetSeasonSelect(true);
    
        	for(int i=0;i<5;++i)
        	    m_SceneUI.SetSeasonRecord(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonHistory(i));
        }
        else
	        m_SceneUI.SetSeasonSelect(false);

        GlobalUIManager.Instance.SceneChangeSetting();

        // Challenge missions are updated first, so the ready check that follows sees their current
        // state.
        LEVEL_MANAGER.m_MissionManager.UpdateMission(MISSION_TYPE.CHALLENGE);
        if (LEVEL_MANAGER.m_MissionManager.IsCompleteReadyMission(MISSION_TYPE.CHALLENGE))
        {
            // Pressing OK calls OnMissionSceneOk, which sets the challenge menu and pushes the
            // mission scene.
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1019180), false, OnMissionSceneOk));
        }
    }

    void OnMissionSceneOk(GameObject go)
    {
        LEVEL_MANAGER.MISSION_JUMP_MENU = (int)MISSION_STATE.MISSION_CHALLENGE;
        LEVEL_MANAGER.PushScene(GameScene.MissionScene, true);
    }

    public override bool OnBackButton()
    {
        LEVEL_MANAGER.PopScene(false, false);
        return true;
    }

	public override bool OnExitButton(){  
		return false;
    }

	public override bool OnProgressButton(){   
		return false;
    }

    public void OnNextButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.LeagueSettingScene, false);
    }
    public void OnPrevButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
    }

	public void OnSelectSeason(int nSelectSeason)
	{
        m_nReSeason = nSelectSeason;
        string strInfo = nSelectSeason.ToString() + BCommonStringTBL.GetStringG(1012039) + "\n";
        strInfo += BCommonStringTBL.GetStringG(1012040);

        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), strInfo, false, onConfirmReSeason));
    }

    public void onConfirmReSeason(GameObject go)
    {
        // Stores one less than the chosen season and then pushes the setting scene: choosing 3
        // stores 2, and choosing 0 wraps the byte to 255.
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason = (byte)(m_nReSeason - 1);
        OnNextButton();
    }
    
    void OnGUI()
    {
        Utility.OnGUI();
    }
}

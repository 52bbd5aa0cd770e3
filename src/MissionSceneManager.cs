/*
 * Drives the mission screen. Start finds the persistent level and network managers by object name
 * and registers this object globally and as the network callback target. It then loads league
 * data, builds the mission UI and fills it with daily missions. The tab handlers change
 * m_MissionType and rebuild the list through InitProgressMissionList, which reads accepted and
 * completed missions from the level manager's mission manager. Start must run first, because the
 * handlers and the list builder rely on m_SceneUI and LEVEL_MANAGER being set there.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionSceneManager : MonoBehaviourExtend, INetwork
{
    private s_LevelManager LEVEL_MANAGER;
    private s_NetManager NETMANAGER;
    private MissionSceneUI m_SceneUI;

    /// <summary>
    /// Filters which missions InitProgressMissionList shows. Start sets it to DAILY, and each
    /// mission tab handler replaces it before rebuilding.
    /// </summary>
    private MISSION_TYPE m_MissionType;

    /// <summary>
    /// Used only by the OnGUI test button, whose label shows this value. NONE makes the button do
    /// nothing.
    /// </summary>
    public MISSION_RECORD_TYPE m_RecordType = MISSION_RECORD_TYPE.NONE;
    public int m_Value; // 개발에 필요한 임시 변수.
    public bool m_bMissionTool;
    private int m_PrevValue;

    public MissionSceneManager()
    {

    }

    public override int GetClassType() { return (int)CLASS_TYPE.CT_MISSION_SCENE_MGR; }

    public override void Destroy()
    {
        // Clears the global game manager reference that Start pointed at this instance.
        GlobalData.SetGameManager(null);
    }
    void Start()
    {
        // LevelManager는 지속적으로 사용되는 개체.
        GameObject manager = GameObject.Find("LevelManager");
        if (manager)
        {
            LEVEL_MANAGER = manager.GetComponent<s_LevelManager>();
        }

        GameObject netManager = GameObject.Find("NetManager");
        if (netManager)
        {
            NETMANAGER = netManager.GetComponent<s_NetManager>();
            // Routes connect, disconnect and server message callbacks to this object; all three
            // handlers here have empty bodies.
            NETMANAGER.SetInterface(this);
        }

        GameObject uc = GameObject.Find("UICamera");
        GlobalData.SetCurrentUICamera(uc);

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        m_MissionType = MISSION_TYPE.DAILY;

        LEVEL_MANAGER.m_GameDataStorage.ReadLeagueData();

        // 미션 씬 UI 생성.
        m_SceneUI = new MissionSceneUI();
        // If initialization fails, Start logs and returns early, so the UI is not registered, the
        // list is not filled and the challenge jump below is skipped.
        if (m_SceneUI.Initialize(this, null) == false)
        {
            Debug.LogError(" MissionSceneManager Initialize Failed!! ");
            return;
        }

        LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);

        InitProgressMissionList();

        FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_INTERFACE, E_FLURRY_KEY.eFK_ENTER_MODE, "미션");

        // Entering the scene clears the mission manager's new-mission flag.
        LEVEL_MANAGER.m_MissionManager.missionNew = false;

        // A jump value of 2 opens the scene on the challenge tab, which rebuilds the list a second
        // time, and sets menu button state 2.
        if(LEVEL_MANAGER.MISSION_JUMP_MENU == 2)
        {
            OnClickChallengeMission();

            m_SceneUI.SetStateMenuBtn(2);
        }
    }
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

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    public override void SceneChangeSetting()
    {
        BroadcastPopupUI.PopBroadcastPopup();
    }

    public override bool OnExitButton() { return true; }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {

    }

    public override bool OnProgressButton()
    {
        return false;
    }

    public void OnConnectServer()
    {

    }

    public void OnDisconnectServer()
    {

    }

    public void OnClickTodayMission()
    {
        if (m_SceneUI == null)
            return;

        m_SceneUI.SetActiveTeamGoal(false);

        m_MissionType = MISSION_TYPE.DAILY;
        InitProgressMissionList();
    }

    public void OnClickBasicMission()
    {
        if (m_SceneUI == null)
            return;

        m_SceneUI.SetActiveTeamGoal(false);

        m_MissionType = MISSION_TYPE.BASIC;
        InitProgressMissionList();

        // The basic tab turns the new mark on and the challenge tab turns it off; the daily tab
        // leaves it as it was.
        m_SceneUI.SetActiveMissionNewMark(true);
    }

    public void OnClickChallengeMission()
    {
        if (m_SceneUI == null)
            return;

        m_SceneUI.SetActiveTeamGoal(false);

        m_MissionType = MISSION_TYPE.CHALLENGE;
        InitProgressMissionList();

        m_SceneUI.SetActiveMissionNewMark(false);
    }

    public override bool OnBackButton()
    {
        // Back pops this scene through the level manager and reports the button as handled.
        LEVEL_MANAGER.PopScene(false, false);
        return true;
    }

    public void OnClickSeasonGoal()
    {
        if (m_SceneUI == null)
            return;

        // Only shows the team goal panel; the mission type and list stay as they are, and every
        // mission tab hides the panel again.
        m_SceneUI.SetActiveTeamGoal(true);
    }

    /// <summary>
    /// Rebuilds the list in three passes so that ready-to-claim missions come first, then ACCEPT
    /// missions, then completed ones, all filtered by m_MissionType. Example: 2 COMPLETE_READY, 3
    /// ACCEPT and 1 completed mission give 3 of 6. Accepted missions in any other state still add
    /// to the total but get no list item.
    /// </summary>
    public void InitProgressMissionList()
    {
        GlobalUIManager.Instance.RefreshPointAndCash();

        m_SceneUI.ClearMissionLIst();

        List<uint> progressMissionList = LEVEL_MANAGER.m_MissionManager.GetAcceptedMissionList();

        int nTotal = 0;
        int nCompleted = 0;

        MissionInfo missionInfo = null;

        // 진행중인 미션을 리스트에 넣어준다.
        for (int i = 0; i < progressMissionList.Count; i++)
        {
            missionInfo = LEVEL_MANAGER.m_MissionManager.GetProgressMissionInfo(progressMissionList[i]);
            if (missionInfo == null || missionInfo.Type != m_MissionType)
                continue;

            nTotal++;

            if (missionInfo.State == MISSION_STATE.COMPLETE_READY )
            {
                nCompleted++;
                m_SceneUI.AddMissionItem(missionInfo);
            }
        }

        // The second pass re-reads the accepted list to append the ACCEPT missions after the ready
        // ones; the counts were already taken in the first pass.
        for (int i = 0; i < progressMissionList.Count; i++)
        {
            missionInfo = LEVEL_MANAGER.m_MissionManager.GetProgressMissionInfo(progressMissionList[i]);
            if (missionInfo != null && missionInfo.Type == m_MissionType && missionInfo.State == MISSION_STATE.ACCEPT)
            {
                m_SceneUI.AddMissionItem(missionInfo);
            }
        }

        // 완료한 미션을 보여준다.
        List<uint> completedMissionList = LEVEL_MANAGER.m_MissionManager.GetCompletedMissionList();
        // Completed missions count toward both numbers.
        for ( int i=0; i<completedMissionList.Count; i++ )
        {
            missionInfo = LEVEL_MANAGER.m_MissionManager.GetCompletedMissionInfo(completedMissionList[i]);
            if (missionInfo == null || missionInfo.Type != m_MissionType)
                continue;

            nCompleted++;
            nTotal++;

            m_SceneUI.AddMissionItem(missionInfo);
        }

        
        m_SceneUI.SetMissionCount(nCompleted, nTotal);

        m_SceneUI.RefreshMissionNewMark();
    }

    public MISSION_TYPE GetMissionType()
    { 
        return m_MissionType; 
    }

    void OnGUI()
    {
        // Debug button, drawn only while m_bMissionTool is set; it records m_RecordType through
        // the mission manager's test hook.
        if (m_bMissionTool)
        {
            if (GUI.Button(new Rect(50, 50, 100, 30), "" + m_RecordType.ToString()))
            {
                if (m_RecordType != MISSION_RECORD_TYPE.NONE)
                {
                    LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test2(m_RecordType);
                }
            }
        }

        // Runs on every GUI pass whether or not the tool is enabled.
        Utility.OnGUI();
    }

    public void ShowInvenNewIcon()
    {
        m_SceneUI.ShowInventoryNewIcon();
    }
}

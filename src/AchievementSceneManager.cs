/*
 * Runs the achievement screen as its scene controller. Start finds the level and network managers
 * in the scene and registers itself with the network manager and as the global game manager. It
 * then builds an AchievementSceneUI, hands it to the level manager's UI manager and fills its
 * list. Back navigation pops the scene, and Destroy clears the global game manager. The input,
 * motion and server callbacks do nothing.
 */
using UnityEngine;

public class AchievementSceneManager : MonoBehaviourExtend, INetwork
{
    // Local Object
	private s_LevelManager					LEVEL_MANAGER;
	private s_NetManager					NETMANAGER;
	private AchievementSceneUI	            m_SceneUI;

	public AchievementSceneManager()
	{

	}

	public override int			GetClassType() { return (int)CLASS_TYPE.CT_ACHIEVEMENT_SCENE_MGR;		}
	
	public override void		Destroy() { GlobalData.SetGameManager(null); }
	
	public override void		SceneChangeSetting()
	{
        GamePopupUI.ClosePopup(true, false);
        BroadcastPopupUI.PopBroadcastPopup();
	}

    void Start()
	{
		GameObject oLevelManager = GameObject.Find("LevelManager");
		if(oLevelManager)
		{				
			LEVEL_MANAGER = oLevelManager.GetComponent<s_LevelManager>();
		}	
		
		GameObject oNetManager = GameObject.Find("NetManager");
		if(oNetManager)
		{				
			NETMANAGER = oNetManager.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}
        
		GameObject UICamera = GameObject.Find("UICamera");
		GlobalData.SetCurrentUICamera(UICamera);
	
		// SCENE 데이터 셋팅
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		// AchievementSceneUI.Initialize reads the level manager through GlobalData, so the
		// SetLevelManager call above must stay before the UI is built.
		GlobalData.SetGameManager(this);

		m_SceneUI = new AchievementSceneUI();
		if(false == m_SceneUI.Initialize(this))
		{
            Debug.LogError(" MissionSceneManager Initialize Failed!! ");
            // On failure the list is never loaded and the mission manager's AchievementNew flag is
            // left as it was.
            return;
		}

        LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);

        InitAchievementList();
        FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_INTERFACE, E_FLURRY_KEY.eFK_ENTER_MODE, "업적");

        // Cleared only after the list has been built.
        LEVEL_MANAGER.m_MissionManager.AchievementNew = false;
	}

    public override bool OnProgressButton() { return false; }
    public override void RJoystickOnPress(RJoyStick stick) { }
	public override void RJoyStickOnRelease(RJoyStick stick) { }
	public override void RJoyStickOnChange(RJoyStick stick) { }
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }

	public override bool OnBackButton() 
	{
		LEVEL_MANAGER.PopScene(false);
		return true;
	}
	public override bool OnExitButton() { return true; }
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
	}

	public void OnConnectServer()			{	}
	public void OnDisconnectServer()		{	}

    public void InitAchievementList()
    {
        // Clearing first stops a repeated call from stacking duplicate rows under the grid.
        m_SceneUI.ClearProgressMissionLIst();
        m_SceneUI.LoadAchievementList();
    }
}

/*
 * Manages the post-season tree scene. Start calls Initialize, which registers the scene with the
 * level manager and net manager found by name, publishes them and the UI camera through
 * GlobalData, builds PostSeasonTreeSceneUI and fills it with the stored post-season data. Any
 * exception there is logged through the level manager instead of being rethrown. The progress
 * button then returns to a freshly rebuilt league main scene, while the network and input
 * callbacks do nothing.
 */
using UnityEngine;

public class PostSeasonTreeSceneManager : MonoBehaviourExtend, INetwork
{
	#region Attribute
	bool m_bInitialize;
	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;

	PostSeasonTreeSceneUI m_SceneUI;

	#endregion

	#region Base Func
	public override int GetClassType()
	{
		return (int)CLASS_TYPE.CT_POSTSEASONTREE_SCENE_MGR;
	}

	void Start()
	{
		Initialize();
	}

	public override void Destroy()
	{
		// Clears the global game manager set during Initialize.
		GlobalData.SetGameManager(null);
	}

    public override void SceneChangeSetting()
    {
    }

	private void Initialize()
	{
		// The flag is set before the try block, so a run that throws is not retried.
		if (m_bInitialize)
			return;

		m_bInitialize = true;

		try
		{
			GameObject LevelManagerObj = GameObject.Find("LevelManager");
			if (LevelManagerObj)
			{
				LEVEL_MANAGER = LevelManagerObj.GetComponent<s_LevelManager>();
				LEVEL_MANAGER.SetCurrentScene(GameScene.PostSeasonTreeScene);
			}

			GameObject NetManagerObj = GameObject.Find("NetManager");
			if (NetManagerObj)
			{
				NETMANAGER = NetManagerObj.GetComponent<s_NetManager>();
				NETMANAGER.SetInterface(this);
			}

			GameObject UiCameraObj = GameObject.Find("UICamera");
			GlobalData.SetCurrentUICamera(UiCameraObj);

			// GlobalData must hold the level manager before the UI is built, because
			// PostSeasonTreeSceneUI.AttachUI reads league data through it.
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetGameManager(this);

			m_SceneUI = new PostSeasonTreeSceneUI();
			if (!m_SceneUI.Initialize(this, null))
			{
				Debug.LogError(" LeagueResultSceneManager Initialize Failed!! ");
				return;
			}

			LEVEL_MANAGER.m_LeagueManager.CURRENT_GAMESCENE = GameScene.PostSeasonTreeScene;

            // The button is bound to the GameObject overload below, not to the parameterless
            // override that returns false.
            GameObject.Find("ProgressBtn").GetComponent<UIImageButton>().onClick = OnProgressButton;
			
            m_SceneUI.SetPostSeason(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo);
		}

		catch (System.Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	#endregion

	#region INetwork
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

	#endregion

	#region Callback
    public void OnProgressButton(GameObject go)
    {
        // Pops the current scene, drops LeagueMainScene and pushes it again so it is recreated.
        LEVEL_MANAGER.PopScene(true, false);
        LEVEL_MANAGER.DeleteScene(GameScene.LeagueMainScene);
        LEVEL_MANAGER.PushScene(GameScene.LeagueMainScene, false);
    }
	#endregion

	public void OnConnectServer()
	{

	}

	public void OnDisconnectServer()
	{

	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{

	}

	void OnGUI()
	{
		Utility.OnGUI();
	}
}

/*
 * Runs the match-day result scene. On Start it registers itself with the level and net managers,
 * frees asset memory and hands the finished simulation to the result UI. It then sends two
 * messages to the server: a scene notice and the game-end report. The game-end report shows the
 * loading UI, which stays up until an A_MATCHDAY_GAME_END reply reaches OnReceiveServerMessage and
 * ReceiveGameEnd hides it. Back presses are passed to the UI, and most of the other input and
 * report callbacks are empty.
 */
using System;
using UnityEngine;

public class MatchDayResultSceneManager : MonoBehaviourExtend, INetwork
{
	private s_LevelManager LEVEL_MANAGER;
	private s_NetManager NETMANAGER;

	private MatchDayresultSceneUI m_SceneUI;

	public override int GetClassType()
	{
		return 44;
	}

	void Start()
	{
		// Any exception during setup is written to the level manager's log file instead of leaving
		// Start.
		try
		{
			Initialize();
		}
		catch (System.Exception ex)
		{
			GlobalData.GetLevelManager().ReportLogFile(ex.ToString());
		}
	}

	public override void Destroy()
	{
		// Clears the global game manager that Initialize set to this object.
		GlobalData.SetGameManager(null);
	}

	public override void SceneChangeSetting()
	{
	}

	void Initialize()
	{
		GameObject LEVELMANAGER = GameObject.Find("LevelManager");
		// The current scene is recorded on the level manager only when a LevelManager object
		// exists.
		if (LEVELMANAGER)
		{
			LEVEL_MANAGER = LEVELMANAGER.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.MatchDay_ResultScene);
		}

		GameObject NETMANAGER_GO = GameObject.Find("NetManager");

		if (NETMANAGER_GO)
		{
			NETMANAGER = NETMANAGER_GO.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		System.GC.Collect();

        AssetBundleManager.UnLoadUncompressedAssetBundleData();
        AssetBundleManager.UnLoadInGameUsingBundle();

        Resources.UnloadUnusedAssets();

		m_SceneUI = GameObject.Find("ResultPanel").GetComponent<MatchDayresultSceneUI>();
		// Keeps the device screen from dimming while this scene is shown.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The UI is filled before the server notices are sent. Through InningRecordUI.SetData this
		// step also calls MatchDayManager.SetTotalPoint, ahead of the game-end message that sends
		// Singlton<MatchDayManager>.I.point.
		m_SceneUI.SetMatchResult(GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager);

        _NOTIFY_MATCHDAY_SCENE();
        _NOTIFY_GAME_END(Singlton<MatchDayManager>.I.point, Singlton<MatchDayManager>.I.MyteamTopRecord, Singlton<MatchDayManager>.I.OtherteamTopRecord);
	}

	public override bool OnBackButton()
	{
		// The back press always counts as handled, because OnBackBtn returns true.
		return m_SceneUI.OnBackBtn();
	}

	public override bool OnExitButton()
	{
		return true;
	}

	public override bool OnProgressButton()
	{
		return false;
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
			// Only the game-end reply is handled; any other protocol type is ignored.
			case PROTOCAL_TYPE.A_MATCHDAY_GAME_END:
				ReceiveGameEnd();
				break;
		}
	}

    private void _NOTIFY_MATCHDAY_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_MATCHDAY);
		NETMANAGER.Write.SerializeEnd();
	}


	/// <summary>
	/// The message carries the added point as an int, then AIteamRate as one byte, then ten shorts
	/// from each array, with the player's team's top records first as Initialize passes them. Both
	/// arrays need at least ten entries, and values outside short range wrap when cast.
	/// </summary>
	private void _NOTIFY_GAME_END(int nAddMatchDayPoint, int[] matchdaypoint, int[] matchdaypoint2)
	{
		// The loading UI shown here is hidden only in ReceiveGameEnd.
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_GAME_END);
		NETMANAGER.Write.Serialize(nAddMatchDayPoint);
        NETMANAGER.Write.Serialize((byte)Singlton<MatchDayManager>.I.AIteamRate);
		for (int i = 0; i < 10; ++i )
			NETMANAGER.Write.Serialize((short)matchdaypoint[i]);
		for (int i = 0; i < 10; ++i )
			NETMANAGER.Write.Serialize((short)matchdaypoint2[i]);
		NETMANAGER.Write.SerializeEnd();
	}

	private void ReceiveGameEnd()
	{
		// Hides the loading UI that _NOTIFY_GAME_END showed, then reads one byte of the reply.
		GameUI.ActiveLoadingUI(false);

		byte result = NETMANAGER.Read.ReadByte();
	}

	public void OnConnectServer()
	{
	}

	public void OnDisconnectServer()
	{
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

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}
}

/*
 * Runs the result screen shown after a network battle. Start calls Initialize once. Initialize
 * finds the level and network managers, registers this object as the global game manager and as
 * the network interface, and may report a changed team rating. It then shows the loading UI, sends
 * the battle-end request with both scores, and builds the scene UI. The server's A_BATTLE_END
 * reply comes in through OnReceiveServerMessage. That handler reads the reward fields, updates
 * points and mission records, and hides the loading UI. The back and exit buttons either return to
 * the main result view or push the lobby scene.
 */
using System;
using UnityEngine;

public class BattleModeResultSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Created near the end of Initialize and null until then, which is why Update and the click
    /// handlers check it first.
    /// </summary>
    BattleModeResultSceneUI m_SceneUI = null;

    /// <summary>
    /// Set before any setup work, so a second call to Initialize returns at once.
    /// </summary>
    bool m_bInitialize = false;

    /// <summary>
    /// Both are assigned only when a GameObject with the matching name is found in Initialize.
    /// </summary>
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    /// <summary>
    /// Tracks which result sub-view is showing; OnBackButton uses it to decide between returning to
    /// the main view and leaving the scene.
    /// </summary>
    MATCHRESULT_SCENE_TYPE m_CurrentScene = MATCHRESULT_SCENE_TYPE.EMST_MAIN;
	
    public BattleModeResultSceneManager()
    {

    }

    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_BATTLEMODE_RESULT_SCENE_MGR;
    }

    void Start()
    {
        // Any exception from setup is written to the log file through the global level manager
        // instead of escaping Start.
        try
        {
            Initialize();
        }
        catch(System.Exception e)
        {
            GlobalData.GetLevelManager().ReportLogFile(e.ToString());
        }
    }

    public override void Destroy()
    {
        // Clears the global game manager reference that Initialize set to this object.
        GlobalData.SetGameManager(null);
    }

    public override void SceneChangeSetting()
    {
    }

    void Initialize()
    {
        if (m_bInitialize)
            return;

        m_bInitialize = true;

        //LevelManager
        GameObject go_level_manager = GameObject.Find("LevelManager");
        if (go_level_manager)
        {
            LEVEL_MANAGER = go_level_manager.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.BattleMode_ResultScene);
        }

        //넷 매니져 
        GameObject netmg = GameObject.Find("NetManager");
        if(netmg)
        {
            NETMANAGER = netmg.GetComponent<s_NetManager>();
            NETMANAGER.SetInterface(this);
        }

        //게임 매니져 설정
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        // Runs only after NETMANAGER has been assigned, because it writes through NETMANAGER's
        // writer.
        _NOTIFY_GAME_SCENE();

        //리그 모드 꺼짐 처리
        GlobalData.g_bLeagueMode = false;
        // Must be set before _REQ_BATTLE_END, which sends nothing unless this flag is true.
        GlobalData.g_bNetworkBattleMode = true;
        short team_evaluation_value = (short)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamRate.GetAvg();

        // When the average rate differs from the configured server rate, the new value is stored
        // in the team data, saved, and then sent to the server.
        if (LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_sServerTeamRate != team_evaluation_value)
        {
            LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate = team_evaluation_value;
            LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();

            _NOTIFY_TEAMINFO_RATING(team_evaluation_value);
        }

        //로딩 UI 켜기
        GameUI.ActiveLoadingUI(true, "");

        // The loading UI turned on just above stays visible until the A_BATTLE_END reply handler
        // turns it off.
        _REQ_BATTLE_END();

        m_SceneUI = new BattleModeResultSceneUI();
        // If UI setup fails, the method returns here and skips the asset cleanup and
        // ResultDisplay.
        if (!m_SceneUI.Initialize(this, null))
        {
            Debug.LogError("LeagueMatchResultSceneManager Initialize Failed!! ");
            LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : LeagueMatchResultSceneManager");
            return;
        }

        // Forces a collection and unloads bundles and unused assets left over from the match
        // before the results are shown.
        System.GC.Collect();
        AssetBundleManager.UnLoadUncompressedAssetBundleData(false);
        AssetBundleManager.UnLoadInGameUsingBundle();

        Resources.UnloadUnusedAssets();

        // -1 is Unity's SleepTimeout.NeverSleep, so the device screen stays on while results are
        // displayed.
        Screen.sleepTimeout = -1;

        ResultDisplay();
    }

    void ResultDisplay()
    {
        _ResultDisplay_BattleMode();

        //MVP 판별
        LEVEL_MANAGER.m_LeagueManager.CalcGameMVP();
    }

    public void SetScene(MATCHRESULT_SCENE_TYPE scene)
    {
        m_CurrentScene = scene;
    }

    void _ResultDisplay_BattleMode()
    {
        SetScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);

        //경기결과 셋팅
        m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);
        // The match result is taken from the simulation manager whose team scores are also sent in
        // _REQ_BATTLE_END.
        m_SceneUI.SetMyMatchResult(LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager);

        //로딩 UI 끄기
        GameUI.ActiveLoadingUI(false, "");
	}

#region InputProcess Method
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

    public override void OnReport(OBJECT_REPORT_TYPE reportType, UnityEngine.GameObject go)
    {

    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    /// <summary>
    /// From the player record view this goes back to the main view. From any other view it shows
    /// the loading UI and pushes the lobby scene. It returns false in both cases.
    /// </summary>
    public override bool OnBackButton()
    {
        if (m_CurrentScene == MATCHRESULT_SCENE_TYPE.EMST_PLAYERRECORD)
        {
            SetScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);

            //경기결과 셋팅
            m_SceneUI.ChangeMatchResultScene(MATCHRESULT_SCENE_TYPE.EMST_MAIN);

            return false;
        }

        GameUI.ActiveLoadingUI(true, "");
        GlobalData.GetLevelManager().PushScene(GameScene.BattleMode_LobbyScene, true);

        return false;
    }

    public override bool OnExitButton()
    {
        GameUI.ActiveLoadingUI(true, "");
        GlobalData.GetLevelManager().PushScene(GameScene.BattleMode_LobbyScene, true);

        // Does the same scene push as OnBackButton but returns true.
        return true;
    }

    public override bool OnProgressButton()
    {
        return false;
    }
    #endregion
#region Network
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_BATTLE_END:
                {
                    // Fields must be read in the order the server writes them: result byte, phase
                    // byte, two Int32 values, then three Int16 values.
                    byte result = NETMANAGER.Read.ReadByte(); // InResult
                    if (result == (byte)QueryResult.RESULT_SUCCESS ||
                        result == (byte)QueryResult.RESULT_NETWORK_BATTLE_FRIENDLY_BUT_M2H)
                    {
                        // The FRIENDLY_BUT_M2H result is handled as a success, but it is also
                        // logged as an error.
                        if (result == (byte)QueryResult.RESULT_NETWORK_BATTLE_FRIENDLY_BUT_M2H)
                        {
                            Debug.LogError("A_BATTLE_END : " + result);
                        }

                        // Phase is read only to move past it in the stream; its value is not used.
                        byte phase = NETMANAGER.Read.ReadByte(); // InPhase

                        int my_win_point = NETMANAGER.Read.ReadInt32(); // OutWinPoint
                        int my_lose_point = NETMANAGER.Read.ReadInt32(); // OutLosePoint
                        short user_cash = NETMANAGER.Read.ReadInt16(); // OutUserCash
                        short user_point = NETMANAGER.Read.ReadInt16(); // OutUserPoint
                        short team_level = NETMANAGER.Read.ReadInt16(); // OutTeamLevel

                        //Cash
                        LEVEL_MANAGER.UpdateGamePoint((int)(my_win_point + my_lose_point));
                        GlobalUIManager.Instance.RefreshPointAndCash();
                        m_SceneUI.SetReward(user_cash, user_point, team_level, my_win_point, my_lose_point , 0);

                        LEVEL_MANAGER.m_MissionManager.AddHandPlayRecord(
                            MISSION_RECORD_TYPE.H2H_PLAY_COUNT, 1, true);

                        ushort ai_team_score = (ushort)GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_Score;
                        ushort our_team_score = (ushort)GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_Score;

                        // Team 1 counts as ours on home ground. For example, on home ground with
                        // Team[1]=5 and Team[0]=3, my score is 5, the opponent's is 3, and a win
                        // is recorded.
                        ushort my_team_score = GlobalData.IsMyHomeGround() ? ai_team_score : our_team_score;
                        ushort opp_team_score = GlobalData.IsMyHomeGround() ? our_team_score : ai_team_score;

                        // A tie adds a play count but no win.
                        if (my_team_score > opp_team_score)
                        {
                            LEVEL_MANAGER.m_MissionManager.AddHandPlayRecord(
                                MISSION_RECORD_TYPE.H2H_WIN, 1, true);
                        }
                    }
                    else
                    {
                        Debug.LogError("A_BATTLE_END : " + result);
                    }


                    //로딩 UI 끄기
                    GameUI.ActiveLoadingUI(false, "");
                }
                break;
        }
    }
#endregion

	public void OnConnectServer()
	{
	}
	
	public void OnDisconnectServer()
	{
	}

    void _NOTIFY_TEAMINFO_RATING(short value)
    {
        // The team rating is sent twice, as the byte grade from Utility.GetTeamRate followed by
        // the raw short value.
        byte team_rate = (byte)Utility.GetTeamRate(value);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMINFO_RATING);
        NETMANAGER.Write.Serialize(team_rate);
        NETMANAGER.Write.Serialize(value);
        NETMANAGER.Write.SerializeEnd();
    }

    void _NOTIFY_GAME_SCENE()
    {
        // The scene notice is skipped if the writer does not exist.
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_BATTLE);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void _REQ_BATTLE_END()
    {
        // The score calculation here mirrors the one in the A_BATTLE_END handler, so the scores
        // sent match the ones used to judge a win.
        if (GlobalData.g_bNetworkBattleMode)
        {
            ushort ai_team_score = (ushort)GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_Score;
            ushort our_team_score = (ushort)GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_Score;

            ushort my_team_score = GlobalData.IsMyHomeGround() ? ai_team_score : our_team_score;
            ushort opp_team_score = GlobalData.IsMyHomeGround() ? our_team_score : ai_team_score;

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_END);
            // AES encryption is chosen after SerializeStart and before any payload is written.
            NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
            // The payload order is last season, then my score, then the opponent's score.
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason);
            NETMANAGER.Write.Serialize(my_team_score);
            NETMANAGER.Write.Serialize(opp_team_score);
            NETMANAGER.Write.SerializeEnd();
        }
    }

	void OnResponseGameEnd()
	{
	}

    /// <summary>
    /// Until Initialize creates the scene UI, Update does nothing.
    /// </summary>
    void Update()
    {
        if (m_SceneUI != null)
            m_SceneUI.Update();
    }

    void OnGUI()
    {
        Utility.OnGUI();
    }


    public void OnClickTodayPitcherRecord()
    {
        if (m_SceneUI != null)
            m_SceneUI.SetActivePlayerRecord();
    }

    /// <summary>
    /// The pitcher and batter buttons both make the same call, so they open the same player record
    /// view.
    /// </summary>
    public void OnClickTodayBatterRecord()
    {
        if (m_SceneUI != null)
            m_SceneUI.SetActivePlayerRecord();
    }
}

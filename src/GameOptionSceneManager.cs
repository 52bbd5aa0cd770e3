/*
 * Controls the options scene. Awake closes leftover popups, and Start runs Initialize once.
 * Initialize finds the level and network managers and registers this object as both network
 * interface and current game manager. It then builds GameOptionSceneUI and copies the saved sound,
 * push and vibration settings into its toggles, and toggle handlers write each toggle back into
 * the shared config and apply it. Upload and download go through a login check, a confirm popup,
 * the loading overlay and a 0.1 second Invoke before the AmazonManager call. Team reset sends
 * R_TEAM_DELETE and finishes when A_TEAM_DELETE arrives; league reset runs locally at once.
 */
using System.Security.Cryptography;
using UnityEngine;


public class GameOptionSceneManager : MonoBehaviourExtend , INetwork
{
	GameOptionSceneUI	m_SceneUI;
	private bool		m_bInitialize = false;
	
	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;

	/// <summary>
	/// ID of the item consumed by a team reset. It stays 0 until SetUsingItemUniqueID is called,
	/// and OnInitTeam does nothing while it is 0.
	/// </summary>
	uint m_uiUsingItemUniqueID;

	#region Control
	
	public override void RJoystickOnPress( RJoyStick stick ) {}
	public override void RJoyStickOnRelease( RJoyStick stick ) {}
	public override void RJoyStickOnChange( RJoyStick stick ) {}
	
	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo ) {}
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go ) {}
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion ) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }

	public override bool OnExitButton()				{ return false; }
	
	public override bool OnProgressButton()			{ return false; }	
	#endregion
	
	public void		OnConnectServer()			{}
	public void		OnDisconnectServer()		{}
	public override int GetClassType() { return 20; }
	
	void Start()
	{
		Initialize();
	}

	void Awake()
	{
		// Runs in Awake so popups left from the previous scene close before Start builds this
		// scene's UI.
		SceneChangeSetting();
	}

    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
        BroadcastPopupUI.PopBroadcastPopup();
    }
	~GameOptionSceneManager()
	{
	}


	public override void Destroy()
	{
		m_SceneUI.Destroy();
		m_SceneUI = null;

		GlobalData.g_currGameManager = null;
	}


	void Initialize()
	{
		// Stops a second call from building the scene UI twice.
		if( m_bInitialize ) return;
		m_bInitialize = true;
		
		GameObject rGameObj = null;
		
		rGameObj = GameObject.Find("LevelManager");
		if( rGameObj ) LEVEL_MANAGER = rGameObj.GetComponent<s_LevelManager>();
		
		rGameObj = GameObject.Find("NetManager");
		if( rGameObj ) 
		{
			NETMANAGER = rGameObj.GetComponent<s_NetManager>();
			// From here on, server replies reach OnReceiveServerMessage.
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		
		GlobalData.SetGameManager(this);

		m_SceneUI = new GameOptionSceneUI();
		// On failure the settings below are not copied, so the toggles keep their own defaults.
		if( m_SceneUI.Initialize( this, null ) == false )
		{
			Debug.LogError( " GameOptionSceneManager Initialize Failed!! " );
			return;
		}
		// The push flag is reread from the native side first, so the toggle shows the device
		// setting rather than only the saved config.
		LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push = UnityToApp.isUserAcceptC2dm();
		// Mute flags are stored inverted: a toggle that is on means sound is not muted.
		m_SceneUI.SOUNDEFFECT_STATE = !LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_effectSoundMute;
		m_SceneUI.PUSHALARM_STATE = LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push;
		m_SceneUI.BGM_STATE = !LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_BGMMute;
		m_SceneUI.VIBRATION_STATE = LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_vibe;
	}

	public void SetUsingItemUniqueID(uint uiItemUID)
	{
		m_uiUsingItemUniqueID = uiItemUID;
	}

	public override bool OnBackButton()
	{
		if( GamePopupUI.IsOpenPopup() ) 
		{
			// The back key first closes an open popup and consumes the press by returning false;
			// only when no popup is open does the scene UI decide.
			GamePopupUI.ClosePopup( false, true );
            return false;
		}
        return m_SceneUI.OnBack();
	}


	#region Sound		////////////////////////
		
	/*===========================================================================
		OnClicked_BGM		BGM 클릭
	===========================================================================*/
	public void OnClicked_BGM()
	{
		if( m_SceneUI != null ) 
		{
			// With the toggle on, BGM_STATE is true, m_BGMMute becomes false and BGMManager is
			// unmuted; with the toggle off, it is muted.
			LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_BGMMute = !(m_SceneUI.BGM_STATE);
			BGMManager.SetMute(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_BGMMute);
		}
	}

	public void OnClicked_PushAlarm()
	{
		if (m_SceneUI != null)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push = m_SceneUI.PUSHALARM_STATE;
			UnityToApp.setUserAcceptC2dm(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_push);
			LEVEL_MANAGER.SetUpLocalPush();
		}
	}

	public void OnClicked_LowQuality()
	{
	}

	public void OnClicked_Vibration()
	{
		if (m_SceneUI != null)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_vibe = m_SceneUI.VIBRATION_STATE;
			// The test vibration fires only when the option is switched on.
			if (LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_vibe == true)
			{
				UnityToApp.Viration(1000);
			}
		}
	}
	
	/*===========================================================================
		OnClicked_SoundEffect		SE 포인터
	===========================================================================*/
	public void OnClicked_SoundEffect()
	{
		if( m_SceneUI != null ) 
		{
			LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_effectSoundMute = !(m_SceneUI.SOUNDEFFECT_STATE);
			CommonSoundManager.SetMute(LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_effectSoundMute);

			// The in-game sound manager may not exist here, so its effect mute is only refreshed
			// when it is present.
			if (GlobalData.GetIngameSoundMgr() != null)
			{
				GlobalData.GetIngameSoundMgr().SetMuteEffect();
			}
		}
	}
	#endregion			////////////////////////

	#region Initialize	////////////////////////

	/*===========================================================================
		OnClicked_UploadData		유저데이터 업로드
	===========================================================================*/
	public void OnClicked_UploadData()
	{
        // A result of 0 shows only an OK popup and uploads nothing. Any other value asks for
        // confirmation, with UploadLocalDataOK as the OK handler.
        if(UnityToApp.isRalratiaLiveLogined() == 0)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
            BCommonStringTBL.GetStringG(220567),
            BCommonStringTBL.GetStringG(1401537),
            false, null, null));
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                BCommonStringTBL.GetStringG(220567),
                BCommonStringTBL.GetStringG(1060235),
                false,
                this.UploadLocalDataOK, null, null, null, null, false, false));
        }
	}
            
	/*===========================================================================
		UploadLocalDataOK		업로드 팝업 OK
	===========================================================================*/
	public void UploadLocalDataOK(GameObject go)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

        // Invoke calls StartUpload by name 0.1 seconds later, after the overlay has been switched
        // on. Renaming StartUpload would silently break this call.
        Invoke("StartUpload", 0.1f);
	}

    private void StartUpload()
    {
        // If AmazonManager reports an existing file, the overlay is hidden and overwriting must be
        // confirmed through ReUploadLocalDataOK. Otherwise the upload starts at once.
        if (Singlton<AmazonManager>.I.IsExistFile)
        {
            GameUI.ActiveLoadingUI(false, string.Empty);// 로딩은 끄고 
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
            BCommonStringTBL.GetStringG(220567),
            BCommonStringTBL.GetStringG(1060122),
            false, this.ReUploadLocalDataOK, null, null, null, null, false, false));
        }
        else
        {
            Singlton<AmazonManager>.I.SendAmazon();
        }
    }

    void ReUploadLocalDataOK(GameObject go)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);
        // Uses the same deferred pattern, but StartReUpload skips the existing-file check.
        Invoke("StartReUpload", 0.1f);
    }

    private void StartReUpload()
    {
        Singlton<AmazonManager>.I.SendAmazon();
    }

	/*===========================================================================
		OnClicked_DownloadData		서버데이터로 되돌리기
	===========================================================================*/
	public void OnClicked_DownloadData()
	{
        // Mirrors OnClicked_UploadData: the same login check, then DownLoadServerData runs on
        // confirmation.
        if(UnityToApp.isRalratiaLiveLogined()== 0)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
            BCommonStringTBL.GetStringG(220567),
            BCommonStringTBL.GetStringG(1401537),
            false, null, null));
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                BCommonStringTBL.GetStringG(220567),
                BCommonStringTBL.GetStringG(1060236),
                false,
                this.DownLoadServerData, null, null, null, null, false, false));
        }
	}
	
	/*===========================================================================
		DownLoadServerData		서버데이터로 되돌리기 팝업 OK
	===========================================================================*/
    public void DownLoadServerData(GameObject go)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
        Invoke("StartDownload", 0.1f);
	}
	
	private void StartDownload()
	{
        Singlton<AmazonManager>.I.ReceiveAmazon();
	}
	#endregion			////////////////////////

	#region Game Data Reset		////////////////

	/*===========================================================================
		OnInitSeasonGoal		시즌목표 설정 초기화 
	===========================================================================*/
	public void OnInitSeasonGoal(GameObject go)
	{		
		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_RESET, E_FLURRY_KEY.eFK_RESET_SEASONGOAL, string.Empty );


		LEVEL_MANAGER.PushScene( GameScene.LeagueSettingScene, false );
	}


	/*===========================================================================
		OnInitTeam		팀초기화 (삭제)
	===========================================================================*/
	public void OnInitTeam(GameObject go)
	{
        if (m_uiUsingItemUniqueID > 0)
        {
            // If AmazonManager reports an existing file, a popup is shown and that file is
            // deleted. The server deletion request below is sent either way.
            if (Singlton<AmazonManager>.I.IsExistFile)
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                    BCommonStringTBL.GetStringG(220567),
                    BCommonStringTBL.GetStringG(1170091),
                    false, null, null));
                Singlton<AmazonManager>.I.DeleteAmazon();
            }
            _REQ_TEAM_DELETE();
        }
	}

	/*===========================================================================
		OnInitLeague		리그초기화 
	===========================================================================*/
	public void OnInitLeague(GameObject go)
	{
		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_RESET, E_FLURRY_KEY.eFK_RESET_SEASON, string.Empty );

		// The server is only notified and no reply is handled here; local league data, rankings,
		// hall of fame and history are cleared straight after.
		_NOTIFY_LEAGUE_CANCEL();
		LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
		LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonRank();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitHOF();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonHistory();
		// Stamina is refilled and season missions are reset before the mission record is written,
		// so the saved record holds the reset state.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
		LEVEL_MANAGER.m_MissionManager.ResetSeasonMissionRecordAll();

		LEVEL_MANAGER.m_GameDataStorage.WriteMyMissionRecordData();

		LEVEL_MANAGER.PushScene( GameScene.SinglePlayMenuScene, false );
	}

	void OnLowQualityButton()
	{
	}

	/*===========================================================================
		_REQ_TEAM_DELETE		서버에 팀데이터 삭제 요청 
	===========================================================================*/
	void _REQ_TEAM_DELETE()
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_DELETE);

		// The uint item ID is written as a signed int.
		NETMANAGER.Write.Serialize((int)m_uiUsingItemUniqueID);

		NETMANAGER.Write.SerializeEnd();
	}

	/*===========================================================================
		_NOTIFY_LEAGUE_CANCEL		서버에 리그 리셋 알림 발송  일정 및 모든 리그 데이터 삭제 
	===========================================================================*/
	void _NOTIFY_LEAGUE_CANCEL()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_CANCEL);

		NETMANAGER.Write.SerializeEnd();
	}
	#endregion			////////////////////////
	//---------------------------------------------------------------------------
	//									Receive
		
	/*===========================================================================
		OnReceiveServerMessage		리스폰데이터 프로토콜 코드 별로 처리하기
	===========================================================================*/
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// Only A_TEAM_DELETE is handled; this scene ignores every other protocol type.
		switch( pType )
		{	
			case PROTOCAL_TYPE.A_TEAM_DELETE:
			{
				// Reads must follow the reply layout: the result byte first, then the item's DB
				// ID.
				byte bResult = NETMANAGER.Read.ReadByte( );
				int itemDBid = NETMANAGER.Read.ReadInt32( );
				if( bResult == 0 )
				{
					bool bDelete = false;
					FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_RESET, E_FLURRY_KEY.eFK_RESET_TEAM, string.Empty );
					// The item count drops by one. Only when that returns true is all team,
					// league, lineup and mission data wiped and the team creation scene pushed;
					// otherwise the data stays in place.
					if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)itemDBid, 1, out bDelete) == true)
					{
						LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
						LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();
						LEVEL_MANAGER.m_GameDataStorage.DeleteOnGameData();
						LEVEL_MANAGER.m_GameDataStorage.DeleteMyTeamData();
						LEVEL_MANAGER.m_GameDataStorage.DeleteTeamPlayerData();
						LEVEL_MANAGER.m_GameDataStorage.DeleteMyteamCardPlayerData();
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearLineUp();
                        LEVEL_MANAGER.m_MissionManager.ResetDailyMissionRecordAll();
						LEVEL_MANAGER.m_MissionManager.ResetSeasonMissionRecordAll();
						LEVEL_MANAGER.m_GameDataStorage.WriteMyMissionRecordData();
                        LEVEL_MANAGER.ReportLogFile("DeleteLeagueData GameOptionSceneManager.OnReceiveServerMessage(PROTOCAL_TYPE.A_TEAM_DELETE)");
						LEVEL_MANAGER.PushScene(GameScene.TeamCreateScene, false);
					}
				}
				else
				{
					Debug.LogError( "Network : A_TEAM_DELETE Error : " + bResult );
					// A nonzero result is shown as TEAM_DELETE_ followed by its number, for
					// example TEAM_DELETE_3.
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                        BCommonStringTBL.GetStringG(220567),
                    string.Format(BCommonStringTBL.GetStringG(1170137), ("TEAM_DELETE_" + bResult.ToString())),
					true, null, null));
				}

				// Closes the loading overlay opened by _REQ_TEAM_DELETE, in both branches.
				GameUI.ActiveLoadingUI( false, string.Empty );

			}break;
		}
	}

	void OnGUI()
	{
		Utility.OnGUI();
	}
}

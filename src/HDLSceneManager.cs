using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System;
using UnityEngine;

/// <summary>
/// Implements INetwork so the net manager can deliver server replies to OnReceiveServerMessage;
/// AttachingLevelManager registers this instance through SetInterface before anything is sent.
/// </summary>
public class HDLSceneManager : MonoBehaviourExtend , INetwork
{
	public const int GAME_END_INNING = 1;
	public HDLHitScene m_HDLHitScene;
	 
	private AIPlayerManager m_AIPlayerManager;
	private s_LevelManager m_LevelManager;
	private s_NetManager NETMANAGER;

	
	/// <summary>
	/// First inning from which IsGameEnd may end the game. Initialize sets it to 9 in league and
	/// network modes, GoNextInning raises it by one, and GameEndCheck shows a continue prompt
	/// instead of the result while it is below 9.
	/// </summary>
	public int m_nEndInning = 9;

	/// <summary>
	/// Created inactive in Start; nothing in this class starts it.
	/// </summary>
	private CustomTimer m_TurnEndTimer;

	public Minimap m_Minimap;
	private StadiumBGManager m_StadiumBGManager;
	public bool	m_bPlayerTool;
	
	public HDLMainUI m_MainUI;

	public PLAY_SCENE_TYPE m_PlayType; 
	public INNING_TYPE m_InningType;   

	/// <summary>
	/// One-based inning number. Score bookkeeping uses m_Inning - 1 as the per-inning index, so
	/// inning 1 writes slot 0.
	/// </summary>
	private int m_Inning = 1;
	
	[HideInInspector]
	public byte	m_homeTeamUID;
	[HideInInspector]
	public byte m_awayTeamUID;
	/// <summary>
	/// Starting-pitcher rotation indices passed to BuildTeam for each side; their source depends on
	/// the mode (league schedule or round, network globals, or the match-day manager).
	/// </summary>
	[HideInInspector]
	public int m_homePitcherRot;
	[HideInInspector]
	public int m_awayPitcherRot;
	
	public TextBroadCastSceneManager m_TBCManager;
	public DefenceFormation m_DefenceFormation;
	
	[HideInInspector]
	public GameObject[] m_UILayer;
	
	public HDLSceneFlagData	m_HDLSceneFlagData = new HDLSceneFlagData();
	
	/// <summary>
	/// Guards Initialize so a second call returns at once. It is set before any work, so a failed
	/// first attempt is not retried either.
	/// </summary>
	private bool m_bInitialize;
	
	/// <summary>
	/// Count state for the current plate appearance and half inning. Every change goes through the
	/// Inc/Dec/Reset helpers or a bulk restore, and those also push the value to m_MainUI.
	/// </summary>
	private int	m_OutCount;
	private int	m_StrikeCount;
	private int	m_BallCount;
	
	/// <summary>
	/// Runs per side. Simulation team arrays use index 1 for home and index 0 for away, and the
	/// UI's SetTeamPoint follows the same convention.
	/// </summary>
	[HideInInspector]
	public int m_HomeTeamPoint;
	[HideInInspector]
	public int m_AwayTeamPoint;
	[HideInInspector]
	public byte m_otherTeam = 1;
	[HideInInspector]
	public byte m_btResult;

	/// <summary>
	/// Last batting-order slot announced for each side. Starting at eBL_MAX guarantees that the
	/// first comparison in PlayerAdmission differs from any real slot, so the first batter gets an
	/// admission scene.
	/// </summary>
	BATTER_LINEUP m_HomeBatterLineUp = BATTER_LINEUP.eBL_MAX;
	BATTER_LINEUP m_AwayBatterLineUp = BATTER_LINEUP.eBL_MAX;
	
	/// <summary>
	/// Set to true the first time PlayerAdmission runs for the team fielding in that half. Until
	/// then the pitcher admission scene is played instead of the batter one; nothing here clears
	/// the flags again.
	/// </summary>
	private bool m_HomePitcherChange;
	private bool m_AwayPitcherChange;
	
	/// <summary>
	/// When true, FixedUpdate and Update skip the AI, hit scene, UI and minimap updates. It is set
	/// while the text broadcast runs and after a failed Initialize, and cleared by TBCToPlay.
	/// </summary>
	public bool m_pause;
	
	/// <summary>
	/// Created only after Initialize succeeds in Start.
	/// </summary>
	public CustomTimer m_bBuffPacketLock;
	public bool	m_bBuffFailMessage;
	
	[HideInInspector]
	public GameObject m_UISystem;
	
	[HideInInspector]
	public GameObject m_Powder;
	public GameObject m_Powder2;
	
	public bool m_bUseShadow = true;

	public bool m_bNetworkAutoIntervention;
	
	public bool m_bChangePitcherByBtn;
	
	public bool m_bChangeBatterByBtn;
	
	public int	m_PrecdictNo = -1;
	public int	m_PrecdictValue;
	
	public bool HitPosSetting;
	public float HitPos_LH;
	public float HitPos_LR;
	public float HitPos_POS;
	
	#region MinimapFuncs
	
	public float PITCHZONE_POS_X_RATE = 240;
	public float PITCHZONE_POS_Y_RATE = 240;
	public float PITCHZONE_POS_X = 32;
	public float PITCHZONE_POS_Y = -18;
	
	#endregion// MinimapFuncs
	
	/// <summary>
	/// One-shot flag. When set, the next SaveOnGameData call only clears it and returns. Callers
	/// that have just saved set it so that the save which follows in the same flow is dropped, for
	/// example IncStrikeCount(true) saving and then AddStrikeCount's save being skipped.
	/// </summary>
	bool					m_bSkipSave;
	
	/// <summary>
	/// True from _REQ_DOUBLE_SPEED_PLAY until its A_DOUBLE_SPEED_PLAY reply arrives.
	/// </summary>
	bool					m_bWaitingPacket;
	public bool IsWaitingPacket(){ return m_bWaitingPacket; }
		
	[HideInInspector]
	public CommentaryManager m_CommentaryManager;
	
	
	/// <summary>
	/// Returns this manager's entry of CLASS_TYPE, cast to int.
	/// </summary>
	public override int GetClassType( ){ return (int)CLASS_TYPE.CT_HDLSceneManager; }
	
	/// <summary>
	/// Runs the whole scene at 1.25 times normal speed while this component is enabled; OnDisable
	/// puts the time scale back to 1.0.
	/// </summary>
	void OnEnable()
	{
		Time.timeScale = 1.25f;
	}

	/// <summary>
	/// Destroys the ball cache that Start created, so a later scene does not inherit it.
	/// </summary>
	void OnDisable()
	{
		GlobalData.DestroyBallCacheManager();
		Time.timeScale = 1.0f;
	}
	
	public override void Destroy( ){ }

	public override void SceneChangeSetting(){ }
	
	/// <summary>
	/// The order matters: the commentary manager, hit scene, minimap, main UI and text broadcast
	/// manager must exist before Initialize, which uses all of them. The game manager is published
	/// to GlobalData first, because code reached from Initialize, for example ShowOutUI, reads it
	/// back through GlobalData.
	/// </summary>
	void Start ()
	{
		m_CommentaryManager = GameObject.Find( "CommentaryManager" ).GetComponent<CommentaryManager>();
		m_CommentaryManager.Initialize();
		m_CommentaryManager.SetHDLSceneManager(this);
		
		// Copies the inspector shadow setting into the global flag before any scene objects are
		// built.
		GlobalData.g_bUseShadow = m_bUseShadow;

		// The hit scene needs its back-reference before Start, since its own start-up may call
		// back into this manager.
		m_HDLHitScene = new HDLHitScene( );
		m_HDLHitScene.m_HDLSceneManager = this;
		m_HDLHitScene.Start( );

		GlobalData.CreateBallCacheManager();
		
		m_TurnEndTimer = new CustomTimer();
		m_TurnEndTimer.Active = false;
		
		m_Minimap = new Minimap();
		m_Minimap.Initialize();
		
		m_MainUI	= new HDLMainUI( );
		m_MainUI.Initilaize();
		
		// Seven UI layer slots, matching the loop bound in GetUICameraLayerMask.
		m_UILayer = new GameObject[7];
		
		m_TBCManager = new TextBroadCastSceneManager();
		
		GlobalData.SetGameManager(this);
		
		// Any exception thrown while building the match is caught here, so the scene stays alive
		// and can offer an error report instead of breaking.
		try
		{
			Initialize ();
		}
		catch( System.Exception e )
		{
			GlobalData.GetLevelManager().ReportLogFile(e.ToString());
			
			Debug.LogError(e.ToString());
			
			// The two callbacks passed here are the two ways out: SendErrorReportOK uploads the
			// log and then falls through to GameDataErrorOK, while the other path goes straight to
			// GameDataErrorOK; both end in the single play menu.
			GamePopupUI.OpenPopup_OkCancel( 
				new CPopupInfo_OkCancel
				(
					BCommonStringTBL.GetStringG( ( uint )UI_RES_STRING.OPTION_REPORT_TITLE ), 
					BCommonStringTBL.GetStringG( ( uint )UI_RES_STRING.OPTION_REPORT_MESSAGE ), 
					false, 
					SendErrorReportOK,
					GameDataErrorOK
				)
			);
			
			// Pausing stops the per-frame updates from running on a half-built scene. Returning
			// here also leaves m_bBuffPacketLock unset.
			m_pause = true;
			return;
		}
		
		// Created only after a successful Initialize.
		m_bBuffPacketLock = new CustomTimer();
	}
	
	// 수정 사항 : 에러코드 전송하기
	void SendErrorReportOK( GameObject go)
	{
		// Builds a folder path from FtpManager.REPORT_URL plus today's date in yyyy-MM-dd form,
		// creates that folder, then uploads the local report log into it.
		FtpManager ftpManager = new FtpManager();
		string raport = FtpManager.REPORT_URL;
		string time = System.DateTime.Now.ToString("yyyy-MM-dd");
		string folderPath = string.Format("{0}{1}", raport, time);
			
		bool bFileMake = ftpManager.CreateDirectory(folderPath, "REPORT_FTP_USER", "REPORT_FTP_PASSWORD");
			
		//로그 파일 경로
		string inputDir = Application.persistentDataPath + "/ReportLog.txt";
		string strFileName = "ReportLog.txt";
		
		//서버 딜리버리 경로
		string platformName = ((UnityToApp.getVersion() == 4) ? "IOS" : "AD");
		string currentTime = System.DateTime.Now.ToString("HH-mm" );
		// The uploaded file name is folder/platform_version_HH-mm_gameIndex_ReportLog.txt; for
		// example the log of game index 12 sent at 14:05 from the IOS build becomes
		// folder/IOS_<version>_14-05_12_ReportLog.txt.
		string serverDir = string.Format("{0}/{1}_{2}_{3}_{4}_{5}", folderPath, platformName, GlobalData.g_VersionName, currentTime, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nGameIndex.ToString(), strFileName);
		
		FileStream inputFileStream = File.OpenRead(inputDir);
		bFileMake = ftpManager.UploadContent(serverDir, "REPORT_FTP_USER", "REPORT_FTP_PASSWORD", inputFileStream, true );
		
		// The local log is deleted after the upload call, whatever that call returned.
		GlobalData.GetLevelManager().DeleteReportLogFile();
		
		// Passes null because GameDataErrorOK does not use its GameObject argument.
		GameDataErrorOK(null);
	}
	
	void SendErrorReportCancel()
	{
	}
	
	/// <summary>
	/// Restores the league game data kept on the storage before leaving for the single play menu;
	/// GameDataErrorCancel leaves for the same menu without that restore.
	/// </summary>
	void GameDataErrorOK( GameObject go )
	{
		m_LevelManager.m_GameDataStorage.RestoreLeagueOnGameData();
		m_LevelManager.PushScene( GameScene.SinglePlayMenuScene, true );
	}
	
	void GameDataErrorCancel( GameObject go )
	{
		m_LevelManager.PushScene( GameScene.SinglePlayMenuScene, true );
	}
	
	/// <summary>
	/// Returns "-" when no runner holds the given base role, so the UI can show an empty base
	/// without a null check.
	/// </summary>
	public string GetRunnerName( AIATK_PLAYER_ROLE role )
	{
		AIPlayer runner = m_AIPlayerManager.GetBaseRunnerManager().GetPlayer( role );
		
		if( null == runner )
		{
			return "-";
		}
		
		return runner.m_AIPlayerData.GetPlayerCardBaseInfo( ).GetName( );
	}

	public int GetStrikeCount( )
	{
		return m_StrikeCount;
	}

	public int GetBallCount( )
	{
		return m_BallCount;
	}

	public int GetInning( )
	{
		return m_Inning;
	}
	
	/// <summary>
	/// Finds the level, net and sound managers by scene object name and fails if a component is
	/// missing. NETMANAGER must be assigned before _NOTIFY_GAME_SCENE, which writes through it, and
	/// the level manager is published to GlobalData only after every lookup has succeeded.
	/// </summary>
	private bool AttachingLevelManager( )
	{
		m_LevelManager = GameObject.Find( "LevelManager").GetComponent<s_LevelManager>( );
		if( null == m_LevelManager )
		{
			return false;
		}
		NETMANAGER = GameObject.Find( "NetManager").GetComponent<s_NetManager>( );
		if( null == NETMANAGER )
		{
			return false;
		}
		SoundManager soundMngr = GameObject.Find( "SoundManager" ).GetComponent<SoundManager>();
		if( null == soundMngr )
		{
			return false;
		}

		// Registers this object as the receiver of server messages before telling the server which
		// game scene is active, so the first reply can reach OnReceiveServerMessage.
		NETMANAGER.SetInterface(this);
		_NOTIFY_GAME_SCENE();
		
		GlobalData.SetLevelManager( m_LevelManager );
		GlobalData.SetIngameSoundMgr(soundMngr);
		
		return true;
	}

	
	public void CalcBall( )
	{
		m_HDLHitScene.CalcBallJu( );
	}

	public bool CheckDeadBall( )
	{
		return m_HDLHitScene.CheckDeadBall( );
	}
	
	public AIPlayerManager GetAIPlayerManager( )
	{
		return m_AIPlayerManager;
	}

	public override void RJoystickOnPress(RJoyStick stick){   }

	public override void RJoyStickOnRelease
	                         (RJoyStick stick){   }

	public override void RJoyStickOnChange(RJoyStick stick){   }

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo){   }

	/// <summary>
	/// Physics report handler. A dead ball that crossed the fence becomes a home run when it flew
	/// out with no bounce, or with one bounce whose recorded position is higher than 1.0; any other
	/// over-fence case is a two-base dead ball unless the ball is foul. Dead balls that did not
	/// cross the fence need nothing here, and an impact report is passed to the hit scene.
	/// </summary>
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
		switch( reportType )
		{
		case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
			// Filled by IsOverFence through its out parameter; it tells how many impacts the ball
			// had before leaving.
			BALL_PHYSICS_STATUS status = BALL_PHYSICS_STATUS.eBPS_INVALID;
			BallPhysics3 ballPhysic = go.GetComponent<BallPhysics3>();

			if( ballPhysic.IsOverFence(out status) )
			{
				// No impact before crossing: a clean home run. The AI player manager is told that
				// every runner advances home.
				if( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT == status )
				{
					m_HDLHitScene.StartHomeRunScene( );
					m_AIPlayerManager.SetAIBallDeadAdvanceType( AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN );
					
					// Grand slam when the runners still on base plus those already recorded as
					// home-in add up to 3. With the bases loaded and nobody home yet that is 3 + 0
					// = 3; with two on it is 2 + 0 = 2, shown as a plain home run.
					if( ( m_AIPlayerManager.GetBaseRunnerCount() + GetHomeInRunnerCount() ) == 3 )
					{
						m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_GRANDSLAM );
					}
					else
					{
						m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_HOMERUN );
					}
					
					// The home run sound plays only in bottom innings, when the home team is
					// batting.
					if( INNING_TYPE.eIT_BOTTOM == m_InningType )
					{
						GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_HOMERUN );
					}
					
				}
				else if( BALL_PHYSICS_STATUS.eBPS_1_IMPACT == status )
				{
					// One bounce: the position stored for the zero-impact status decides the call.
					Vector3 position = ballPhysic.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
					
					// Above 1.0 the ball is treated as having cleared the fence in the air; at or
					// below it the play becomes a dead ball with a two-base advance.
					if( position.y > 1.0f )
					{
						m_HDLHitScene.StartHomeRunScene( );
						m_AIPlayerManager.SetAIBallDeadAdvanceType( AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN );
						
						if( ( m_AIPlayerManager.GetBaseRunnerCount() + GetHomeInRunnerCount() ) == 3 )
						{
							m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_GRANDSLAM );
						}
						else
						{
							m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_HOMERUN );
						}
						
						if( INNING_TYPE.eIT_BOTTOM == m_InningType )
						{
							GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_HOMERUN );					
						}
					}
					else
					{
						m_HDLHitScene.StartBallDead( );
						
						// A foul dead ball gets no advance type and no two-base banner;
						// OnCallBackBallDead later turns it into a strike.
						if( AI_BALL_STATUS.eABS_FOUL_STATUS != GetAIBallStatus() )
						{
							m_AIPlayerManager.SetAIBallDeadAdvanceType( AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE );
							m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_TWOBASE );
						
						}
					}
				}
				else
				{
					m_HDLHitScene.StartBallDead( );

					if( AI_BALL_STATUS.eABS_FOUL_STATUS != GetAIBallStatus() )
					{
						m_AIPlayerManager.SetAIBallDeadAdvanceType( AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE );
						m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_TWOBASE );
					}
				}
				
				// Crowd sound for every over-fence report, whichever branch was taken.
				GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD1 );
			}
			break;
			
		// Ground or fielder contact is forwarded to the hit scene, which owns the ball flight
		// handling.
		case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
			m_HDLHitScene.OnHitballImpact();
			break;
		}
	}

	public string GetAttackTeamPlayerPositionString( AIPlayer aiPlayer )
	{
		return Utility.GetDefPositionString( m_AIPlayerManager.m_AttackTeam.GetPlayerPosition( aiPlayer ) );
	}

	public void	SetDayLight( DAY_LIGHT_STATE dayLight )
	{
		DayLightManager dayManager = this.gameObject.GetComponent<DayLightManager>();
		dayManager.SetDayLight(dayLight);
	}
	
	public void SetDomeStadium( bool bDome )
	{
		DayLightManager dayManager = this.gameObject.GetComponent<DayLightManager>();
		dayManager.SetDome(bDome);		
	}

	/// <summary>
	/// Lighting by inning: 1 and 2 noon, 3 sunset, 4 to 12 night. Any inning outside 1 to 12
	/// matches no case and keeps the current lighting.
	/// </summary>
	public void	CheckAndChangeDayLight()
	{
		switch( m_Inning )
		{
		case 1:
		case 2:
			SetDayLight( DAY_LIGHT_STATE.eDLS_NOON );
			break;
			
		case 3:
			SetDayLight( DAY_LIGHT_STATE.eDLS_SUNSET );
			break;
			
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
			SetDayLight( DAY_LIGHT_STATE.eDLS_NIGHT );
			break;
		}
	}
	
	/// <summary>
	/// Start of the inning-change visual: shows the inning banner, saves the game, pulls the
	/// defence off the field and resets the umpires' motions and the hit result banner before the
	/// next half inning.
	/// </summary>
	public void OnEnterVisual( )
	{
		m_MainUI.ShowUI( HDLSCENE_UI_STATE.INNINGCHANGE );
		
		//Check ChangeDayLight
		CheckAndChangeDayLight();

		// Saving here records the game at the inning boundary, unless m_bSkipSave was left set by
		// StartEndTurn's inning save.
		SaveOnGameData();
		GlobalData.GetIngameSoundMgr().PlayBGM( GAME_BGM.eGBGM_INNING );
		
		m_AIPlayerManager.m_DefenseTeam.SetDefencePullOut();
		
		m_AIPlayerManager.m_JudgeManager.JudgeMotionforAll( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
		
		m_HDLHitScene.m_SceneUI.SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE );
	}
	
	public void OnCallBackBatterAdmission( )
	{
		StartScene( );
	}
	
	public void OnCallBackPitcherAdmission( )
	{
		PlayerAdmission( );
	}
	
	public void OnCallBackScore( )
	{
	}
	
	/// <summary>
	/// Called after the defence-position display. A top half goes to StartGame. A bottom half first
	/// checks the attack-only simulation mode and hands the half to the text broadcast if my team
	/// is not batting; otherwise the pitcher is repositioned and admission starts.
	/// </summary>
	public void OnCallDefencePosition( )
	{
		GlobalData.GetIngameSoundMgr().StopBGM( GAME_BGM.eGBGM_LINEUP );
		switch( m_InningType )
		{
		case INNING_TYPE.eIT_TOP:
			StartGame();
			break;
			
		case INNING_TYPE.eIT_BOTTOM:
			
			// Picks the simulation manager for the active mode, in the same league, then network,
			// then default order used throughout this class.
			AISimulationManager simul = null;
			
			if( GlobalData.g_bLeagueMode )
			{
				simul = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
			}
			else if( GlobalData.g_bNetworkBattleMode )
			{
				simul = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
			}
			else
			{
				simul = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
			}
		
			// In attack-only mode, and unless the player cancelled the chance play, only my team's
			// batting halves are played by hand.
			if( eGAME_PLAY_TYPE.eGPT_ATTACK == simul.m_Type && !simul.m_ChancePlayCancel  )
			{
				simul.m_InningType = m_InningType;
				
				if( !simul.IsMyTeamAttack() )
				{
					PlayToTBC(false);
					return;
				}
			}
			
			m_AIPlayerManager.m_DefenseTeam.SetRepositionPitcher();
			SetPlayGame();
			PlayerAdmission();
			break;
		}
	}
	
	/// <summary>
	/// Decides whether the game continues by hand or as text broadcast. In attack-only mode a half
	/// where my team is not batting forces the text broadcast flag on; otherwise TBCToPlay restores
	/// hand play and the pitcher and UI counters are set up.
	/// </summary>
	public void StartGame()
	{
		AISimulationManager simul = null;
		
		if( GlobalData.g_bLeagueMode )
		{
			simul = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
		simul = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
		}
		else
		{
			simul = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
		}
	
		// The inning type is copied in first because IsMyTeamAttack on the simulation manager
		// reads it.
		if( eGAME_PLAY_TYPE.eGPT_ATTACK == simul.m_Type )
		{
			simul.m_InningType = m_InningType;
			
			if( !simul.IsMyTeamAttack() )
			{
				simul.m_TextBroadCast = true;
			}
		}
		
		// The flag may also already be set by an earlier switch, in which case the text broadcast
		// starts even outside attack-only mode.
		if( simul.m_TextBroadCast )
		{
			StartTBC();
		}
		else
		{
			TBCToPlay();
			m_AIPlayerManager.m_DefenseTeam.SetRepositionPitcher();
			SetPlayGame();
		}
	}

	public AI_BALL_STATUS GetAIBallStatus( )
	{
		return m_AIPlayerManager.GetAIBallStatus( );
	}

	/// <summary>
	/// Called when the ground intro ends. With text broadcast active, both lineups are marked as
	/// shown so StartTurn will not route back to the ground scene, and the game starts. Otherwise
	/// chance mode without a runner in scoring position skips to the text broadcast, and anything
	/// else goes on to the lineup scene.
	/// </summary>
	public void OnCallBackGround( )
	{
		AISimulationManager simul = null;
		
		if( GlobalData.g_bLeagueMode )
		{
			simul = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			simul = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
		}
		else
		{
			simul = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
		}
	
		if( simul.m_TextBroadCast )
		{
			simul.m_homeTeamLineUp = true;
			simul.m_awayTeamLineUp = true;
			StartGame();
		}
		else
		{
			// Chance mode is only played by hand while a runner is in scoring position, unless the
			// player cancelled the chance play.
			if( eGAME_PLAY_TYPE.eGPT_CHANCE == simul.m_Type  && !simul.m_ChancePlayCancel )
			{
				if( !m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() )
				{
					PlayToTBC(false);
					return;
				}
			}
			
			m_HDLHitScene.StartLineUp();
		}
	}
	
	/// <summary>
	/// The outer-role runner gets the second home-in camera and every other role the first.
	/// </summary>
	public void	ActiveHomeInCamera( AIPlayer aiPlayer )
	{
		if( AIPLAYER_ROLE.eAPR_OUTER == aiPlayer.GetAIRole() )
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_HOMEIN_CAMERA2 );
		}
		else
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_HOMEIN_CAMERA1 );
		}
	}

	/// <summary>
	/// Switches back to the broadcast camera only when a home-in camera is active, so other camera
	/// states are left alone.
	/// </summary>
	public void CheckActiveBroadCastCamera( AIPlayer aiPlayer )
	{
		if( eCameraType.eCT_HOMEIN_CAMERA1 == m_HDLHitScene.m_CameraManager.GetCurrCameraType() ||
			eCameraType.eCT_HOMEIN_CAMERA2 == m_HDLHitScene.m_CameraManager.GetCurrCameraType() )
		{
			m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_BROADCASTCAMERA );
		}
	}

	/// <summary>
	/// End of the inning-change visual. The human side flips between batting and pitching, the
	/// count display is zeroed (the counters were already cleared by GameEndCheck or GoNextInning),
	/// the AI players finish the inning change and a new inning turn starts.
	/// </summary>
	public void OnCallBackVisual( )
	{
		// Each half inning swaps the user's role: a batter becomes the pitcher and the other way
		// round.
		switch( m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			SetPlayType( PLAY_SCENE_TYPE.ePST_PITCHER );
			break;
			
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			SetPlayType( PLAY_SCENE_TYPE.ePST_BATTER );
			break;
		}
		
		GlobalData.GetIngameSoundMgr().StopBGM( GAME_BGM.eGBGM_INNING );
		
		// The inning type is passed as an int index to mark which side is batting on the
		// scoreboard.
		m_MainUI.SetTeamActive( (int)m_InningType );
		m_MainUI.SetBallCount( 0 );
		m_MainUI.SetStrikeCount( 0 );
		m_MainUI.SetOutCount( 0 );
		
		m_Minimap.SetOutCount( 0 );
		
		m_AIPlayerManager.EndChangeInning( );
		
		//Check ChangeDayLight
		CheckAndChangeDayLight();

		// Unused assets are released between half innings, before the next turn loads new players.
		Resources.UnloadUnusedAssets();
		
		// bStartInning and bNextBatter are both true: the count is cleared and the turn is set up
		// as the first of a half inning.
		StartTurn( true, true );
	}

	/// <summary>
	/// A foul only adds a strike below two strikes, so with two strikes the count stays at two and
	/// the at-bat goes on.
	/// </summary>
	public void OnCallBackFoulBall( )
	{
		if( m_StrikeCount < 2 )
		{
			IncStrikeCount( false );
		}
	
		m_HDLHitScene.StartCalcPitching( );
	}
	
	/// <summary>
	/// A bunt foul with two strikes is an out. The strike goes from 2 to 3, so the pitching
	/// calculation sees more than two strikes and records the out.
	/// </summary>
	public void OnCallBackBuntOut( )
	{
		IncStrikeCount( false );
	
		m_HDLHitScene.StartCalcPitching( );

		// Recorded as a strikeout for the batting result.
		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_STRIKEOUT;
		// The batter is fetched before RunnerOut, because the hitter role may no longer return the
		// player after being called out.
		AIPlayer playerBatter = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
		m_AIPlayerManager.m_BaseRunnerManager.RunnerOut( AIATK_PLAYER_ROLE.eAAPR_HITTER );
		playerBatter.OutProcess( );
		RemoveFromMinimap( playerBatter );
	}
	
	/// <summary>
	/// After a dead ball. A foul adds a strike below two strikes, shows the foul banner once per
	/// pitch, and resets the hitter and runners for the next pitch. Any other dead ball moves
	/// runners to their awarded bases, then either scores the runners who reached home or starts
	/// the next batter's turn.
	/// </summary>
	public void OnCallBackBallDead( )
	{		
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			if( m_StrikeCount < 2 )
			{
				IncStrikeCount( false );
			}

			// The foul flag keeps the banner and sound to once per pitch; StartScene clears it
			// through ResetBallbyBallFlag.
			if( !m_HDLSceneFlagData.IsFlagFoul() )
			{
				m_HDLSceneFlagData.SetFlagFoul();
				m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL );
				GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_FOUL );
			}

			m_AIPlayerManager.InitilaizeResetHitter( );
			m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset( );
			m_HDLHitScene.StartCalcPitching( );
		}
		else
		{
			// Runners are placed by the advance type set in OnReport, for example two bases on a
			// ground-rule double.
			m_AIPlayerManager.AdjustBallDeadRunnerPos( );
			
			// Runners who crossed home go through the score scene first, which shows and counts
			// the runs before the turn continues.
			if( 0 != GetHomeInRunnerCount() )
			{
				m_HDLHitScene.StartScore( );
			}
			else
			{
				StartTurn( false, true );
			}
		}
	}
	public void OnCallBackDeadBall( )
	{
		SetDeadBall( );
	}

	/// <summary>
	/// Ends the live-play window after the user's control time, choosing by ball status: a foul
	/// returns to the pitch; a hold, steal or walk with three outs goes to the out calculation,
	/// otherwise the play is settled and the game continues; any other status goes straight to the
	/// out calculation.
	/// </summary>
	public void OnCallBackUserControlWait( )
	{
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			if( m_StrikeCount < 2 )
			{
				IncStrikeCount( false );
			}
			
			if( !m_HDLSceneFlagData.IsFlagFoul() )
			{
				m_HDLSceneFlagData.SetFlagFoul();
				m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL );
				GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_FOUL );
			}
			
			m_AIPlayerManager.InitilaizeResetHitter( );
			m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset( );
			m_HDLHitScene.StartCalcPitching( );
		}
		else if( AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			// A third out during a runner hold ends the half through StartCalcOut and
			// OnEnterCalcOut.
			if( GetOutCount() == 3 )
			{
				StartCalcOut( );
			}
			else
			{
				m_AIPlayerManager.AdjustRunnerPos( false );
				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				m_AIPlayerManager.InitilaizeResetHitter( );
				StartScene( );
			}
		}
		else if( AI_BALL_STATUS.eABS_STEAL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			// Steal status: runner positions are settled; if the pitch was also ball four or a hit
			// by pitch, forced runners move as well, and the same batter gets the next pitch
			// without a new turn.
			if( GetOutCount() == 3 )
			{
				StartCalcOut( );
			}
			else
			{
				m_AIPlayerManager.AdjustRunnerPos( false );
				
				// A steal during the fourth ball or a hit by pitch still has to give the batter
				// first base and push forced runners.
				if( m_HDLHitScene.m_PlayerBatter.m_hitResult  == AI_HIT_RESULT.eAHR_BALLS ||
				    m_HDLHitScene.m_PlayerBatter.m_hitResult  == AI_HIT_RESULT.eAHR_HITBYPITCH )
				{
					m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();	
				}

				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				m_AIPlayerManager.InitilaizeResetHitter( );
				m_HDLHitScene.StartCalcPitching();
			}
		}
		else if( AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			// Walk status with three outs is settled as an out calculation; otherwise the balls
			// are removed and the walk is applied.
			if( GetOutCount() == 3 )
			{
				StartCalcOut( );
			}
			else
			{
				GlobalData.DestroyAllBall();
				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				
				SetBaseOnBalls();
			}
		}
		else
		{
			// Every other status, such as a batted ball in play, is settled by counting outs.
			StartCalcOut( );
		}
	}
	
	/// <summary>
	/// Only acts while the hit scene is in the dead-ball state: forced runners advance, then the
	/// runs score or the next batter comes up.
	/// </summary>
	public void AdjustForceRunner()
	{
		if( (int)PITCHER_SCENESTATE.ePS_DEAD_BALL == m_HDLHitScene.m_SceneState.GetSceneState() )
		{
			m_AIPlayerManager.AdjustForceRunner();
			
			if( 0 != GetHomeInRunnerCount() )
			{
				m_HDLHitScene.StartScore( );
			}
			else
			{
				StartTurn( false, true );
			}
		}
	}
	
	public void OnEnterGround( )
	{
		SetDayLight( DAY_LIGHT_STATE.eDLS_NOON );
		
		GlobalData.GetIngameSoundMgr().PlayBGM( GAME_BGM.eGBGM_LINEUP );
		
		m_MainUI.ShowUI( HDLSCENE_UI_STATE.LINEUPUI_OPENNING );
	}
	
	public void OnEnterLineUp( )
	{
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			if( GlobalData.IsMyHomeGround() )
			{
				MyTeamDefencePositionCheck();
			}
		}
		else if( INNING_TYPE.eIT_BOTTOM == m_InningType )
		{
			if( !GlobalData.IsMyHomeGround() )
			{
				MyTeamDefencePositionCheck();
			}
		}

		AIPlayer hitter = m_AIPlayerManager.GetHitter();
		// The hitter stands at x = -15 in a top half and x = 15 in a bottom half.
		hitter.SetPosition(new Vector3(( INNING_TYPE.eIT_TOP == m_InningType ) ? -15 : 15,0,0));
		hitter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT2 );
	}

	public void OnEnterLineUp2()
	{
		AIPlayer hitter = m_AIPlayerManager.GetHitter();
		hitter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT2 );
		m_AIPlayerManager.m_DefenseTeam.InitializeDefPosition();
	}
	
	/// <summary>
	/// Final lineup step: puts the defenders into their waiting motion.
	/// </summary>
	public void OnEnterLineUp3()
	{
		m_AIPlayerManager.m_DefenseTeam.SetDefenderWait2Motion();
	}

	public void OnEnterDefencePosition( )
	{
		m_MainUI.ShowUI( HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION );
	}
	
	/// <summary>
	/// Picks the scoring commentary from the inning half and the home ground. In a top half the
	/// away side scores, so at my home ground that is the enemy scoring; in a bottom half the home
	/// side scores.
	/// </summary>
	public void OnEnterScore( )
	{
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			if( GlobalData.g_bMyHomeGround )
			{
				m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_ENEMY_SCORE );
			}
			else
			{
				m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_MY_SCORE );
			}
		}
		else if( INNING_TYPE.eIT_BOTTOM == m_InningType )
		{
			if( GlobalData.g_bMyHomeGround )
			{
				m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_MY_SCORE );
			}
			else
			{
				m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_ENEMY_SCORE );
			}
		}

		GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_SCORE );	
		
		m_MainUI.ShowUI_ScoreBoard();
	}

	/// <summary>
	/// Game result scene. The match is saved, pitcher awards are copied into the simulation
	/// manager, and the final runs are written into team slots 1 (home) and 0 (away) before
	/// GameResult, which may hand back adjusted scores through its out parameters.
	/// </summary>
	public void OnEnterGameResult( )
	{
		m_MainUI.ShowUI( HDLSCENE_UI_STATE.GAMERESULT );
		
		// Saved before the scores are handed to the simulation manager, so the stored state still
		// holds the counts of the last play.
		SaveOnGameData();
		
		m_AIPlayerManager.m_DefenseTeam.SetDefencePullOut();
		
		PlayToTBCPitcherInfo();
		
		if( GlobalData.g_bLeagueMode )
		{
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score = m_HomeTeamPoint;
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score = m_AwayTeamPoint;
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.GameResult(out m_HomeTeamPoint,out m_AwayTeamPoint);
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_Score = m_HomeTeamPoint;
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_Score = m_AwayTeamPoint;
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.GameResult(out m_HomeTeamPoint,out m_AwayTeamPoint);
		}
		else
		{
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_Score = m_HomeTeamPoint;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_Score = m_AwayTeamPoint;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.GameResult(out m_HomeTeamPoint,out m_AwayTeamPoint);
		}

		m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_CLOSING, true );
	}

	/// <summary>
	/// Steal-base and prepare steps both let runners act for the coming pitch and mark mission
	/// state as in play.
	/// </summary>
	public void OnEnterStealBase( )
	{
		m_AIPlayerManager.OnEnterPitching_RunnerAction( );
		SetMissionGameState(true);
	}
	
	public void OnEnterPrepare( )
	{
		m_AIPlayerManager.OnEnterPitching_RunnerAction( );
		SetMissionGameState(true);
	}

	/// <summary>
	/// The prediction step lets runners act but does not touch mission state.
	/// </summary>
	public void OnEnterPredict( )
	{
		m_AIPlayerManager.OnEnterPitching_RunnerAction( );
	}

	public void OnEnterThrowEnd( )
	{
		m_AIPlayerManager.OnExitPitching_RunnerAction( );
	}

	/// <summary>
	/// Pitch settlement. With more than two strikes the batter is out: a third out goes to the game
	/// end check, any other out clears the count and ends the turn. For example 3 strikes and 1 out
	/// makes 2 outs, so the count is cleared and StartEndTurn(false) runs. Below three strikes a
	/// foul or steal starts the next pitch; other statuses are settled elsewhere.
	/// </summary>
	public void OnEnterCalcPitching( )
	{
 		// AddOutCount gets true so it does not show the plain out banner again; AddStrikeCount has
 		// already shown the strikeout.
 		if( m_StrikeCount > 2 )
		{
			AddOutCount( true );
			
			if( m_OutCount > 2 )
			{
				GameEndCheck();
			}
			else
			{
				ClearBallCount();
				StartEndTurn( false );
			}
		}
		else
		{
			if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
			{
				m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL );
				StartScene();
			}
			else if( AI_BALL_STATUS.eABS_STEAL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
			{
				StartScene();
			}
		}
	}

	/// <summary>
	/// Settled by outs alone: past two outs the game end check decides between the next half inning
	/// and the result, otherwise only the turn ends.
	/// </summary>
	public void OnEnterCalcOut( )
	{
		if( m_OutCount > 2 )
		{
			GameEndCheck();
		}
		else
		{
			StartEndTurn( false );
		}
	}

	public void OnEnterUserControlWait( )
	{
		m_HDLHitScene.StartUserControlWait( );
	}
	
	public void OnEnterFoulBall( )
	{
		m_HDLHitScene.StartFoulBall( );
	}
	
	public void OnEnterBuntOut( )
	{
		m_HDLHitScene.StartBuntOut( );
	}
	
	/// <summary>
	/// Called when a half inning ends, before the inning type is switched. From m_nEndInning on, a
	/// finished top half ends the game if home leads, since the bottom is not needed, and a
	/// finished bottom half ends it on any non-tied score. For example inning 9 top with home 3,
	/// away 2 returns true; inning 9 bottom with 4 to 4 returns false, so extra innings follow.
	/// </summary>
	public bool IsGameEnd( )
	{
		if( m_Inning >= m_nEndInning )
		{
			if( INNING_TYPE.eIT_TOP == m_InningType )
			{
				if( m_HomeTeamPoint > m_AwayTeamPoint )
				{
					return true;
				}
			}
			else
			{
				if( m_HomeTeamPoint != m_AwayTeamPoint )
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Holds runners at the given base and reopens the user control window; the bad-release flag is
	/// cleared so the hold is not counted as a bad throw.
	/// </summary>
	public void ActiveHold( AIBASE_PLAYER_ROLE aiBase )
	{
		GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD3 );
		
		m_AIPlayerManager.ActiveRunnerHold( aiBase );
		m_HDLHitScene.m_SceneState.isBadRelease = false;
		
		OnEnterUserControlWait( );
	}
	
	/// <summary>
	/// A batting user gets the AI's steal throw, while a fielding user only gets the throw prepared
	/// so they can make it.
	/// </summary>
	public void ActiveStealThrow( )
	{
		if( PLAY_SCENE_TYPE.ePST_BATTER == m_PlayType )
		{
			m_AIPlayerManager.ActiveStealThrowAI( );
		}
		else
		{
			m_AIPlayerManager.ActiveStealThrowReady( );
		}
		
		OnEnterUserControlWait( );
	}

	/// <summary>
	/// Fielder throw request. It is ignored on a foul, at three outs or with no runners. If the AI
	/// manager accepts the throw, the user control window restarts; otherwise the throw is queued
	/// through SetToThrowThrow.
	/// </summary>
	public void ActiveThrow( AIBASE_PLAYER_ROLE aiBase )
	{
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			return;
		}
		
		if( GetOutCount() == 3 )
		{
			return;
		}
		
		if( m_AIPlayerManager.m_BaseRunnerManager.IsEmptyRunner() )
		{
			return;
		}
	
		if( m_AIPlayerManager.ActiveThrow( aiBase ) )
		{
			OnEnterUserControlWait( );
		}
		else
		{
			m_AIPlayerManager.SetToThrowThrow( aiBase );
		}
	}

	/// <summary>
	/// Runner advance request. It is ignored on a foul, during an awarded dead-ball advance, where
	/// runners move without input, and at three outs. The control window restarts only if the AI
	/// manager accepted the order.
	/// </summary>
	public void ActiveRun( AI_BASE_RUNNING aiBase )
	{
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			return;
		}
		
		
		if( AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE != m_AIPlayerManager.GetAIBallDeadAdvanceType() )
		{
			return;
		}
		
		if( GetOutCount() == 3 )
		{
			return;
		}
		
		if( m_AIPlayerManager.ActiveRun( aiBase ) )
		{
			OnEnterUserControlWait( );
		}
	}

	/// <summary>
	/// Same guards as ActiveRun, for sending a runner back to the previous base.
	/// </summary>
	public void ActiveBackRun( AI_BASE_RUNNING aiBase )
	{
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			return;
		}
		
		if( AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE != m_AIPlayerManager.GetAIBallDeadAdvanceType() )
		{
			return;
		}

		if( GetOutCount() == 3 )
		{
			return;
		}
		
		if( m_AIPlayerManager.ActiveBackRun( aiBase ) )
		{
			OnEnterUserControlWait( );
		}
	}

	/// <summary>
	/// Same guards, applied to sending every runner forward at once.
	/// </summary>
	public void ActiveAllNextBaseRun( )
	{
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			return;
		}
		
		if( AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE != m_AIPlayerManager.GetAIBallDeadAdvanceType() )
		{
			return;
		}

		if( GetOutCount() == 3 )
		{
			return;
		}
		
		if( m_AIPlayerManager.ActiveAllNextBaseRun( ) )
		{
			OnEnterUserControlWait( );
		}
	}

	/// <summary>
	/// Same guards, applied to sending every runner back at once.
	/// </summary>
	public void ActiveAllBackBaseRun( )
	{
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			return;
		}
		
		if( AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE != m_AIPlayerManager.GetAIBallDeadAdvanceType() )
		{
			return;
		}

		if( GetOutCount() == 3 )
		{
			return;
		}
		
		if( m_AIPlayerManager.ActiveAllBackBaseRun( ) )
		{
			OnEnterUserControlWait( );
		}
	}

	/// <summary>
	/// Toggles a steal selection for a base, ignored on a foul; each toggle is also recorded as a
	/// steal check for missions.
	/// </summary>
	public void SelectStealToggle( AI_BASE_RUNNING aiBase )
	{
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			return;
		}
		
		// Recorded before the toggle, so off-toggles count as well.
		GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_STEAL, 1, true );
		m_AIPlayerManager.SelectStealToggle( aiBase );
	}

	/// <summary>
	/// A batting user starts the selected steals; otherwise the AI runners decide, using the bunt
	/// variant when the batter is bunting.
	/// </summary>
	public void ActiveSteal( bool bAIBunt )
	{
		if( PLAY_SCENE_TYPE.ePST_BATTER == m_PlayType )
		{
			m_AIPlayerManager.m_BaseRunnerManager.ActiveSteal();
		}
		else
		{
			if( bAIBunt )
			{
				m_AIPlayerManager.m_BaseRunnerManager.ActiveStealAIByBunt();
			}
			else
			{
				m_AIPlayerManager.m_BaseRunnerManager.ActiveStealAI();
			}
		}
	}

	/// <summary>
	/// Orders the runner to read the play and return.
	/// </summary>
	public void ActiveReadReturn( )
	{
		m_AIPlayerManager.m_BaseRunnerManager.ActiveReadReturn1( );
	}

	public bool IsRunningPlayer( )
	{
		return m_AIPlayerManager.m_BaseRunnerManager.IsRunningPlayer( );
	}

	/// <summary>
	/// Tells the hit scene whether to restart the user control timer. Foul and bunt-out plays never
	/// restart it. Under the broadcast, home-in or score cameras, three outs stop it, a live hit
	/// ball keeps it going, and without a running player it stops; every other case restarts it.
	/// </summary>
	public bool IsUserControlTimeReset( )
	{
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() ||
		    AI_BALL_STATUS.eABS_BUNT_OUT_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			return false;
		}

		if( eCameraType.eCT_BROADCASTCAMERA == m_HDLHitScene.m_CameraManager.GetCurrCameraType() ||
		    eCameraType.eCT_HOMEIN_CAMERA1 == m_HDLHitScene.m_CameraManager.GetCurrCameraType() ||
	    	eCameraType.eCT_HOMEIN_CAMERA2 == m_HDLHitScene.m_CameraManager.GetCurrCameraType() ||
		    eCameraType.eCT_SCORE_CAMERA == m_HDLHitScene.m_CameraManager.GetCurrCameraType() ||
		    eCameraType.eCT_SCORE_CAMERA2 == m_HDLHitScene.m_CameraManager.GetCurrCameraType() )
		{
			if( 3 == GetOutCount() )
			{
				return false;
			}
			
			if( null != GlobalData.GetSMHitBall() )
			{
				return true;
			}
			
			if( !IsRunningPlayer() )
			{
				return false;
			}
		}

		return true;
	}

	public int GetHomeInRunnerCount( )
	{
		return m_AIPlayerManager.m_BaseRunnerManager.GetHomeInRunnerCount();
	}

	/// <summary>
	/// Decides whether the catcher should throw on a steal. A swing counts as a strike-zone pitch.
	/// A strike with two strikes and two outs already ends the half, and ball four with the runners
	/// forced by the walk already puts them on, so neither needs a throw. For example 2 strikes and
	/// 2 outs with a swing returns false. Otherwise a throw happens only if a runner is moving.
	/// </summary>
	public bool IsStealThrowState( bool swing )
	{
		bool bStrikeZoneCheck = m_HDLHitScene.IsBallInStrikeZone();
			
		if( swing )
		{
			bStrikeZoneCheck = true;
		}
		
		if( bStrikeZoneCheck )
		{
			if( GetStrikeCount() == 2 && GetOutCount() == 2 )
			{
				return false;
			}
		}
		else
		{
			if( GetBallCount() == 3 && m_AIPlayerManager.m_BaseRunnerManager.IsBaseOnBallsStealState() )
			{
				return false;
			}
		}
		
		if( !IsRunningPlayer() )
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// A bunt with two strikes counts as an out instead of a foul.
	/// </summary>
	public bool IsBuntOut( )
	{
		if( 2 == m_StrikeCount )
		{
			if( HDLS_HITTER_MODE.eHDLS_HM_BUNT == m_HDLHitScene.m_SceneState.CurHitterMode( ) )
			{
				return true;
			}
		}
		
		return false;
	}
	
	public bool IsBunt()
	{
		if( HDLS_HITTER_MODE.eHDLS_HM_BUNT == m_HDLHitScene.m_SceneState.CurHitterMode( ) )
		{
			return true;
		}		
		
		return false;
	}

	/// <summary>
	/// Walk: the batter drops his equipment and appears on the minimap, the forced runners advance,
	/// then either the score scene runs for runners who reached home or the next batter's turn
	/// starts.
	/// </summary>
	public void SetBaseOnBalls( )
	{
		AIPlayer player = m_AIPlayerManager.GetHitter();
		if( null != player )
		{
			player.ActivePersonalEquip( false );
			AddMinimapPlayer( player );
		}
		
		m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();
		
		if( 0 != GetHomeInRunnerCount() )
		{
			m_HDLHitScene.StartScore( );
		}
		else
		{
			StartTurn( false, true );
		}
	}
	
	/// <summary>
	/// Hit by pitch, settled like a walk. The result and the pitcher who allowed the runner are
	/// recorded, and the status is set to base on balls before the runners are moved, so the walk
	/// rules place them.
	/// </summary>
	public void SetDeadBall( )
	{
		AIPlayer player = m_AIPlayerManager.GetHitter( );
		if( null != player )
		{
			player.ActivePersonalEquip( false );
			AddMinimapPlayer( player );
		}

		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HITBYPITCH;
		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_OnBasePitcher = m_AIPlayerManager.GetPitcher( );
		// Setting the status first lets later status checks treat this play as a walk.
		m_AIPlayerManager.SetAIBallStatus( AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS );
		m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();
		
		if( 0 != GetHomeInRunnerCount() )
		{
			m_HDLHitScene.StartScore( );
		}
		else
		{
			StartTurn( false, true );
		}
	}

	/// <summary>
	/// Keeps the play type here and in the hit scene the same; any change of role should go through
	/// this method.
	/// </summary>
	public void SetPlayType( PLAY_SCENE_TYPE type )
	{
		m_PlayType = type;
		m_HDLHitScene.SetPlayType( type );
	}

	public void OnHitActiveCamera( )
	{
		m_HDLHitScene.OnHitActiveCamera( );
	}

	public void OnActiveBatterCamera( )
	{
		m_HDLHitScene.ActiveBatterCamera( );
	}

	/// <summary>
	/// Points the hit camera at the held runner and fixes its position there, with the runner-hold
	/// commentary.
	/// </summary>
	public void OnRunnerHoldActiveCamera( Vector3 targetPos )
	{
		m_HDLHitScene.OnHitActiveCamera( );
		m_HDLHitScene.m_CameraManager.m_targetPos = targetPos;
		SetCameraPositionFix( true );
		m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_RUNNER_HOLD );
	}
	
	/// <summary>
	/// Resets the defence to the normal formation once per new batter, so a formation chosen during
	/// an at-bat lasts until the batter changes.
	/// </summary>
	public void DefaultDefenceFormation( AIPlayer batter )
	{
		if( m_DefenceFormation.m_Batter == batter )
		{
			return;
		}
		
		m_DefenceFormation.m_Batter = batter;
		SetDefenceFormation( DEF_FORMATION.eMMDF_NORMAL );
	}	

	/// <summary>
	/// While set, the hit scene's camera manager keeps the camera position where it is.
	/// </summary>
	public void SetCameraPositionFix( bool bFix )
	{
		m_HDLHitScene.m_CameraManager.m_bPositionFix = bFix;
	}
	
	
	//BUILD
	void BuildTeam( TEAM_TYPE teamType, int pitcherRot, out uint[] allPlayerList, out uint[] defencePlayerList, out uint[] batterList, out uint[] subBatterList, out uint[] subPitcherList, TEAM_LEAGUE eLeague )
	{
		// Builds the card ID lists for a new game from the simulation team, after it has been set
		// up for the given rotation. The all-player list has 26 slots and is filled in order: 9
		// lineup batters, the starting pitcher outside NL, then only the non-empty subs and sub
		// pitchers, with unused slots left at 0. The defence list is indexed by AIPLAYER_ROLE.
		allPlayerList		= new uint[26];
		defencePlayerList 	= new uint[9];
		batterList	 		= new uint[9];
		subPitcherList 		= new uint[6];
		
		int nCount = 0;
		// NL teams carry 5 bench batters and other leagues 6, which sets the size of the bench
		// list and the bench loops.
		if( (int)TEAM_LEAGUE.NL == (int)eLeague )
		{
			nCount = 5;
		}
		else
		{
			nCount = 6;
		}
		
		subBatterList 		= new uint[nCount];	
		
		// Next free slot in allPlayerList; each write advances it. Outside NL the most it reaches
		// is 9 + 1 + 6 + 6 = 22, under the 26 allocated.
		int cardIndex = 0;
		
		AISimulationTeam simulTeam = null;
	
		if( GlobalData.g_bLeagueMode )
		{
			simulTeam = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[ (int)teamType ];
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			simulTeam = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[ (int)teamType ];
		}
		else
		{
			simulTeam = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[ (int)teamType ];
		}
		
		
		// Network battles use their own roster setup; both paths prepare the lineup, pitcher and
		// benches read below.
		if( GlobalData.g_bNetworkBattleMode )
		{
			simulTeam.TeamPlayerSetting_Network( pitcherRot, eLeague );
		}
		else
		{
			simulTeam.TeamPlayerSetting( pitcherRot, eLeague );
		}
		
		for ( int i = 0; i < 9; ++i )
		{
			allPlayerList[cardIndex++] = simulTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
		}
		
		// Outside NL the starting pitcher is listed after the nine batters.
		if( TEAM_LEAGUE.NL != eLeague )
		{
			allPlayerList[cardIndex++] = simulTeam.m_Pitcher.GetPlayerCardInfo().GetCardID();
		}
		
		// Empty bench entries (card ID 0) are skipped, so allPlayerList stays packed.
		for ( int i = 0; i < nCount; ++i )
		{
			if( simulTeam.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0 )
			{
				allPlayerList[cardIndex++] = simulTeam.m_BatterSub[i].GetPlayerCardInfo().GetCardID();
			}
		}
		
		for ( int i = 0; i < 6; ++i )
		{
			if( simulTeam.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0 )
			{
				allPlayerList[cardIndex++] = simulTeam.m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
			}
		}
		
		// Slot 1 of the defence list holds the pitcher; the lineup loop below fills the other
		// slots from each batter's defensive position.
		defencePlayerList[1] = simulTeam.m_Pitcher.GetPlayerCardInfo().GetCardID();
		
		for ( int i = 0; i < 9; ++i )
		{
			batterList[i] = simulTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
		
			// Batters whose position maps to eAPR_NONE, such as a designated hitter, get no
			// defence slot.
			AIPLAYER_ROLE defenseRole = Utility.ConvertAIPlayerRole( (BPLAYER_DEF_POSITION)(simulTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition()) );
			
			if( AIPLAYER_ROLE.eAPR_NONE != defenseRole )
			{
				defencePlayerList[ (int)defenseRole ] = simulTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
			}
		}
		
		// Unlike allPlayerList, the bench lists keep the same index as the simulation arrays, and
		// empty entries stay 0.
		for ( int i = 0; i < nCount; ++i )
		{
			if( simulTeam.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0 )
			{
				subBatterList[i] = simulTeam.m_BatterSub[i].GetPlayerCardInfo().GetCardID();
			}
		}
		
		for ( int i = 0; i < 6; ++i )
		{
			if( simulTeam.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0 )
			{
				subPitcherList[i] = simulTeam.m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
			}
		}
	}
	
	void BuildTeamSuccessionGame( TEAM_TYPE teamType, int pitcherRot, out uint[] allPlayerList, out uint[] defencePlayerList, out uint[] batterList,  out uint[] subBatterList,  out uint[] subPitcherList  )
	{
		// Rebuilds the same lists for a resumed game from the saved lineups, without calling
		// TeamPlayerSetting again. Every bench entry is copied, so card ID 0 entries are kept in
		// allPlayerList as well.
		int	cardIndex = 0;
		
		AISimulationManager SimulationManager = null;
		
		if( GlobalData.g_bLeagueMode )
		{
			SimulationManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else
		{
			SimulationManager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
		}
		
		allPlayerList		= new uint[26];
		defencePlayerList 	= new uint[9];
		batterList	 		= new uint[9];
		subPitcherList 		= new uint[6];

		int nCount = 0;
		
		if( SimulationManager.m_eLeague == TEAM_LEAGUE.NL )
		{
			nCount = 6;
		}
		else
		{
			nCount = 5;
		}

		subBatterList 		= new uint[nCount];	
		
		// Defensive slots come from each batter's current-game position, then slot 1 is set to the
		// saved pitcher.
		for ( int i = 0; i < 9; ++i )
		{
			batterList[i] = SimulationManager.m_Team[ (int)teamType ].m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
		
			AIPLAYER_ROLE defenseRole = Utility.ConvertAIPlayerRole( (BPLAYER_DEF_POSITION)(SimulationManager.m_Team[ (int)teamType ].m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition()) );
			
			if( AIPLAYER_ROLE.eAPR_NONE != defenseRole )
			{
				defencePlayerList[ (int)defenseRole ] = batterList[i];
			}
		}
		
		defencePlayerList[1] = SimulationManager.m_Team[ (int)teamType ].m_Pitcher.GetPlayerCardInfo().GetCardID();
		
		for ( int i = 0; i < 9; ++i )
		{
			allPlayerList[cardIndex++] = SimulationManager.m_Team[ (int)teamType ].m_BatterLineup[i].GetPlayerCardInfo().GetCardID();
		}
		
		if( SimulationManager.m_eLeague != TEAM_LEAGUE.NL )
		{
			allPlayerList[cardIndex++] = SimulationManager.m_Team[ (int)teamType ].m_Pitcher.GetPlayerCardInfo().GetCardID();
		}

		for ( int i = 0; i < nCount; ++i )
		{
			allPlayerList[cardIndex++] = SimulationManager.m_Team[ (int)teamType ].m_BatterSub[i].GetPlayerCardInfo().GetCardID();
			subBatterList[i] = SimulationManager.m_Team[ (int)teamType ].m_BatterSub[i].GetPlayerCardInfo().GetCardID();
		}
		
		for ( int i = 0; i < 6; ++i )
		{
			allPlayerList[cardIndex++] = SimulationManager.m_Team[ (int)teamType ].m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
			subPitcherList[i] = SimulationManager.m_Team[ (int)teamType ].m_PitcherSub[i].GetPlayerCardInfo().GetCardID();
		}
	}
	
	
	void InitializeDirtyManager( BCommonGround ground )
	{
		// A non-zero m_Dome value in the ground table turns on the dome; the lighting is then set
		// for the current inning, which matters for a resumed game.
		SetDomeStadium( ground.m_Dome != 0 ? true : false );
		
		//Check ChangeDayLight
		CheckAndChangeDayLight();		
	}
	
	void InitializeBGManager( BTeam homeTeam, uint homeUniform, BTeam awayTeam, uint awayUniform )
	{
		// Dressing is applied per side: dugout by uniform, gallery and flag by team row, plus
		// post-season decoration.
		m_StadiumBGManager = this.gameObject.GetComponent<StadiumBGManager>();
		
		m_StadiumBGManager.Initialize();
		m_StadiumBGManager.ApplyDugOut( TEAM_TYPE.eTM_HOME, homeUniform );
		m_StadiumBGManager.ApplyDugOut( TEAM_TYPE.eTM_AWAY, awayUniform );
		
		m_StadiumBGManager.ApplyGallery( TEAM_TYPE.eTM_HOME, homeTeam );
		m_StadiumBGManager.ApplyGallery( TEAM_TYPE.eTM_AWAY, awayTeam );
		
		m_StadiumBGManager.ApplyFlag( TEAM_TYPE.eTM_HOME, homeTeam );
		m_StadiumBGManager.ApplyFlag( TEAM_TYPE.eTM_AWAY, awayTeam );
		
		m_StadiumBGManager.ApplyPostSeason( m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeason );
	}
	void Initialize( )
	{
		// Single-run guard; see m_bInitialize.
		if( m_bInitialize )
		{
			return;
		}
		
		m_bInitialize = true;

		// Keeps the screen from sleeping during the match.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Without the level, net and sound managers nothing below can run, so the scene is left
		// unbuilt after logging.
		if( !AttachingLevelManager() )
		{
			Debug.LogError( "HDLSceneManager Initialize Failed!! " );
			m_LevelManager.ReportLogFile("Scene Initialize Failed : HDLSceneManager");
			return;
		}
		
		// Local push setup and the native listener are registered before the game starts.
		m_LevelManager.SetUpLocalPush();
		
		GameObject obj = GameObject.Find("LevelManager");
		if( obj )
		{
			UnityToApp.setUnityListerner( obj );
		}

		// Stops the menu BGM; the in-game sound manager plays its own tracks from here.
		BGMManager.StopBGM();
			
		BGlobalConstTBL globalConstTBL = m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
		
		//LEAGUE
		if( GlobalData.g_bLeagueMode )
		{
			// League difficulty comes from the player's hard-mode choice; network battles always
			// use the hard constants, and other modes keep the table's current level.
			GLOBAL_CONST_LEVEL level = ( m_LevelManager.m_GameDataStorage.m_LocalGameData.m_IsLeaguePlayLevelHard ) ? GLOBAL_CONST_LEVEL.eGCL_HARD  : GLOBAL_CONST_LEVEL.eGCL_EASY;
			globalConstTBL.SetLevel( level );
			
			m_nEndInning = 9;
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			globalConstTBL.SetLevel( GLOBAL_CONST_LEVEL.eGCL_HARD );
			m_nEndInning = 9;
		}
		
		// Hides mission popups during the match.
		GameUI.s_IsActive_MissionPopup = false;

		// The AI manager is created even if its own initialisation reports an error; only a log
		// line marks the failure.
		m_AIPlayerManager = new AIPlayerManager();
		
		if( !m_AIPlayerManager.Initilaize( true ) )
		{
			Debug.LogError( " AIPlayerManager Initialize Error!!" );
		}
		
		m_DefenceFormation = new DefenceFormation();
		
		// Stays 0 unless a resumed league game supplies its ground; 0 later means the home team's
		// ground is used.
		uint groundUID = 0;
		
		bool bSuccessionGame = false;
		
		if( GlobalData.g_bLeagueMode )
		{
			// A game counts as resumed when the league simulation manager still has m_IsGameOn
			// set, which SaveOnGameData sets on every save. Only league mode can resume here.
			bSuccessionGame = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn;
			
			if( !bSuccessionGame )
			{
				m_LevelManager.ReportLogFile( "HDLSceneManager INIT() GAME_START ----------------------------------" );
				
				// A fresh game starts in the top half, so the host pitches and the visitor bats.
				if( GlobalData.IsMyHomeGround() )
				{
					m_PlayType = PLAY_SCENE_TYPE.ePST_PITCHER;
				}
				else
				{
					m_PlayType = PLAY_SCENE_TYPE.ePST_BATTER;
				}
				
				if( eGAME_PLAY_TYPE.eGPT_ALL == m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Type )
				{
					m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_MANUALPLAY, 1, true );
				}
			}
			else
			{
				m_LevelManager.ReportLogFile( "HDLSceneManager INIT() GAME_CONTINUE -------------------------------" );
				
				// Restores the saved count, inning and score so play continues from the stored
				// state.
				m_InningType	= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_InningType;
				
				m_Inning 		= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Inning;
				
				m_OutCount 		= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_OutCount;
				m_StrikeCount 	= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_StrikeCount;
				m_BallCount 	= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_BallCount;
				
				m_HomeTeamPoint = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
				m_AwayTeamPoint = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;
				
				groundUID		= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Ground			;
				
				if( GlobalData.IsMyHomeGround() )
				{
					// In a resumed game my team pitches in top halves at home and in bottom halves
					// away.
					m_PlayType = ( INNING_TYPE.eIT_TOP == m_InningType ) ? PLAY_SCENE_TYPE.ePST_PITCHER : PLAY_SCENE_TYPE.ePST_BATTER;
				}
				else
				{
					m_PlayType = ( INNING_TYPE.eIT_TOP == m_InningType ) ? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER;
				}
			}
		
		
			// Post-season games take the rotation slot from the round number: round 7 gives 7 % 5
			// = 2, and both teams use that slot.
			if( m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeason )
			{
				m_homePitcherRot = m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueMyRound % 5;
				m_awayPitcherRot = m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueMyRound % 5;
				
			}
			else
			{				
				// Regular season: the first scheduled match of the current day that includes my
				// team supplies both rotations; a day without one leaves them unchanged.
				if( m_LevelManager.m_GameDataStorage.IsSchedule() )
				{
					foreach( TeamRoundInfo info in m_LevelManager.m_GameDataStorage.m_MonthScheduleInfo[ m_LevelManager.m_GameDataStorage.m_LeagueData.m_Month ].m_DailyScheduleInfo[m_LevelManager.m_GameDataStorage.m_LeagueData.m_Day].m_TeamRoundInfo )
					{
						if( m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_homeTeam )
						{
							m_homePitcherRot = info.m_homeTeamPitcherRot;
							m_awayPitcherRot = info.m_awayTeamPitcherRot;
							break;
						}
						else if( m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_awayTeam )
						{
							m_homePitcherRot = info.m_homeTeamPitcherRot;
							m_awayPitcherRot = info.m_awayTeamPitcherRot;
							break;
						}
					}
				}
				
				// Counts the season-rotation mission once per started league game, resumed or not.
				m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_SEASONPLAY, 1, true ); // 미션 : 시즌 선발 로테이션
			}
	
			
		}
		else if( GlobalData.g_bNetworkBattleMode )	//NETWORK
		{
			// The opponent is the other network team, stored globally so the team lookup below
			// finds it.
			GlobalData.g_OtherTeamUID = m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID;
			
			if( GlobalData.IsMyHomeGround() )
			{
				m_PlayType = PLAY_SCENE_TYPE.ePST_PITCHER;
			}
			else
			{
				m_PlayType = PLAY_SCENE_TYPE.ePST_BATTER;
			}
			
			m_homePitcherRot = (int)GlobalData.g_HomeRotation;
			m_awayPitcherRot = (int)GlobalData.g_AwayRotation;
		}
		else
		{
			// Exhibition games count an entry mission and take both rotations from the match-day
			// manager's rot value.
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.EXERCISE_GAME_ENTER, 1, true );
				
			if( GlobalData.IsMyHomeGround() )
			{
				m_PlayType = PLAY_SCENE_TYPE.ePST_PITCHER;
			}
			else
			{
				m_PlayType = PLAY_SCENE_TYPE.ePST_BATTER;
			}
			
			m_homePitcherRot = Singlton<MatchDayManager>.I.rot;// 선발 투수 로테이션
			m_awayPitcherRot = Singlton<MatchDayManager>.I.rot;// 선발 투수 로테이션
		}
		
		// Home and away UIDs follow from whose ground it is; the opponent always comes from
		// g_OtherTeamUID.
		if( GlobalData.IsMyHomeGround() )
		{
			m_homeTeamUID = m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
			m_awayTeamUID = GlobalData.g_OtherTeamUID;
		}
		else
		{
			m_homeTeamUID = GlobalData.g_OtherTeamUID;
			m_awayTeamUID = m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
		}

		BTeamTBL	teamTbl = m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		BTeam awayTeam = null;
		// Both teams must exist in the team table; a missing row ends Initialize with only a log
		// message.
		if( false == teamTbl.FindFromTBL( m_awayTeamUID, out awayTeam ) )
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + m_awayTeamUID  );
			return;
		}

		BTeam homeTeam = null;
		if( false == teamTbl.FindFromTBL( m_homeTeamUID, out homeTeam ) )
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + m_homeTeamUID  );
			return;
		}
		
		uint homeUniformID = 0;
		uint awayUniformID = 0;
		
		// My side wears the uniform chosen through GameRule. The opponent wears the uniform sent
		// by the server in network battles, otherwise its table default for that side.
		if( GlobalData.IsMyHomeGround() )
		{
			homeUniformID	= GameRule.GetUniformID(true);
			if( GlobalData.g_bNetworkBattleMode )
			{
				awayUniformID	= GlobalData.g_OpponentUniformID;
			}
			else
			{
				awayUniformID	= awayTeam.m_AwayUniform;
			}
		}
		else
		{
			awayUniformID	= GameRule.GetUniformID(false);
			if( GlobalData.g_bNetworkBattleMode )
			{
				homeUniformID	= GlobalData.g_OpponentUniformID;
			}
			else
			{
				homeUniformID	= homeTeam.m_HomeUniform;
			}
		}

		// New games use the home team's own ground.
		if( 0 == groundUID )
		{
			groundUID = homeTeam.m_HomeGround;
		}
		
		BCommonGroundTBL commonGroundTBL = m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

		BCommonGround ground = null;
		if( false == commonGroundTBL.FindFromTBL( groundUID, out ground ) )
		{
			Debug.LogError( "BCommonGroundTBL ID not Exist!! ID : " + groundUID  );
			return;
		}
		
		// Stored globally and in the simulation manager so a saved game resumes at the same
		// ground.
		GlobalData.g_PlayGround = groundUID;
		
		// Simulation team slots are fixed: index 1 is home and index 0 is away, for every mode.
		if( GlobalData.g_bLeagueMode )
		{
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_UID = m_homeTeamUID;
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_UID = m_awayTeamUID;
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Ground = groundUID;
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_UID = m_homeTeamUID;
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_UID = m_awayTeamUID;
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Ground = groundUID;
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_IsMyHomeGround = GlobalData.IsMyHomeGround();
		}
		else
		{
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_UID = m_homeTeamUID;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_UID = m_awayTeamUID;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Ground = groundUID;
		}
		
		// The stadium bundle has to load before SetStadiumAD and the background managers, which
		// find stadium objects by name.
		GlobalData.g_groundFileName = ground.m_Resource;

		// The path is Stadium/<resource>/<resource>, and the bundle name is AssetBundle_Stadium_
		// plus the same resource.
		string fileName = string.Format("Stadium/"+GlobalData.g_groundFileName + "/{0}", ground.m_Resource );
		AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Stadium_"+GlobalData.g_groundFileName, fileName );
		
		SetStadiumAD();
		InitializeDirtyManager( ground );
		InitializeBGManager( homeTeam, homeUniformID, awayTeam, awayUniformID );

		uint[] allPlayerList;
		uint[] defencePlayerList;
		uint[] batterList;
		uint[] subBatterList;
		uint[] subPitcherList;
		
		// The rule set, NL or not, follows the home team's league; network battles keep their own
		// value.
		TEAM_LEAGUE league = Utility.GetLeague(homeTeam.m_UID);
		
		if( GlobalData.g_bLeagueMode )
		{
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_eLeague = league;
		}
		else if( !GlobalData.g_bNetworkBattleMode )
		{
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_eLeague = league;
		}
		
		m_LevelManager.ReportLogFile( "HDLSceneManager INIT() HOMETEAM LOAD -------------------------------" );
		
		// Resumed games rebuild from saved lineups; new games build a fresh roster from the
		// rotation.
		if( bSuccessionGame )
		{
			BuildTeamSuccessionGame( TEAM_TYPE.eTM_HOME, m_homePitcherRot, out allPlayerList, out defencePlayerList, out batterList, out subBatterList, out subPitcherList );
		}
		else
		{
			BuildTeam( TEAM_TYPE.eTM_HOME, m_homePitcherRot, out allPlayerList, out defencePlayerList, out batterList, out subBatterList, out subPitcherList, league );
		}
		
		// League and network teams are created from the built lists; the default mode passes only
		// the simulation team.
		if( GlobalData.g_bLeagueMode )
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_HOME, (uint)homeTeam.m_UID, homeUniformID
				, m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1]
					,allPlayerList, defencePlayerList, batterList, subBatterList, subPitcherList
			);
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_HOME, (uint)homeTeam.m_UID, homeUniformID
				, m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[ 1 ]
					,allPlayerList, defencePlayerList, batterList, subBatterList, subPitcherList
			);
		}
		else
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_HOME, (uint)homeTeam.m_UID, homeUniformID
				, m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[ 1 ]
			);
		}
		
		m_LevelManager.ReportLogFile( "HDLSceneManager INIT() AWAYTEAM LOAD -------------------------------" );
		
		if( bSuccessionGame )
		{
			BuildTeamSuccessionGame( TEAM_TYPE.eTM_AWAY, m_awayPitcherRot, out allPlayerList, out defencePlayerList, out batterList, out subBatterList, out subPitcherList );
		}
		else
		{
			BuildTeam( TEAM_TYPE.eTM_AWAY, m_awayPitcherRot, out allPlayerList, out defencePlayerList, out batterList, out subBatterList, out subPitcherList, league );
		}

		if( GlobalData.g_bLeagueMode )
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_AWAY, (uint)awayTeam.m_UID, awayUniformID
				,m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[ 0 ]
					,allPlayerList, defencePlayerList, batterList, subBatterList, subPitcherList
			);
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_AWAY, (uint)awayTeam.m_UID, awayUniformID
				,m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[ 0 ]
					,allPlayerList, defencePlayerList, batterList, subBatterList, subPitcherList
			);
		}
		else
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_AWAY, (uint)awayTeam.m_UID, awayUniformID
				,m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[ 0 ]
			);
		}
		
		// Top halves have the away team batting and the home team fielding.
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			m_AIPlayerManager.SetAttackTeam( TEAM_TYPE.eTM_AWAY );
			m_AIPlayerManager.SetDefenseTeam( TEAM_TYPE.eTM_HOME );
		}
		else
		{
			m_AIPlayerManager.SetAttackTeam( TEAM_TYPE.eTM_HOME );
			m_AIPlayerManager.SetDefenseTeam( TEAM_TYPE.eTM_AWAY );
		}
		
		// The AI manager gets its back-reference before InitializeInning, which may call into this
		// manager.
		m_AIPlayerManager.m_HDLSceneManager = this;
		m_AIPlayerManager.InitializeInning();
		
		// A resumed game continues each batting order from the saved lineup slot.
		if( bSuccessionGame )
		{
			if( GlobalData.g_bLeagueMode )
			{
				m_AIPlayerManager.m_TeamManager[1].SetCurrBatterOrder( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_CurrBatterLineUp );
				m_AIPlayerManager.m_TeamManager[0].SetCurrBatterOrder( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_CurrBatterLineUp );
			}
			else
			{
				m_AIPlayerManager.m_TeamManager[1].SetCurrBatterOrder( m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_CurrBatterLineUp );
				m_AIPlayerManager.m_TeamManager[0].SetCurrBatterOrder( m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_CurrBatterLineUp );
			}
		}
		
		// true marks this turn as the start of an inning.
		m_AIPlayerManager.InitializeTurn( true );
		
		m_AIPlayerManager.Log_ChangePitcher();
		m_AIPlayerManager.Log_ChangeBatter();
		
		// The hit scene is bound to the current pitcher, batter, catcher and home-plate umpire
		// before its Initialize.
		m_HDLHitScene.m_PlayerPitcher		= m_AIPlayerManager.GetPitcher();
		// Passes true when the user bats, so the pitcher's release position is set for the batting
		// view.
		m_HDLHitScene.SetPitcherReleaseStatePos( PLAY_SCENE_TYPE.ePST_BATTER == m_PlayType );
		m_HDLHitScene.m_PlayerBatter		= m_AIPlayerManager.GetHitter();
		m_HDLHitScene.m_PlayerCatcher		= m_AIPlayerManager.GetCatcher();
		m_HDLHitScene.m_PlayerJudge			= m_AIPlayerManager.m_JudgeManager.GetJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_HOME );
		m_HDLHitScene.Initialize( );
		
		// SetPlayType is called again with the chosen value, so the hit scene's copy matches.
		SetPlayType( m_PlayType );

		// 미니맵 등 초기화
		m_TBCManager.Initialize
		(
			m_homeTeamUID
			, m_awayTeamUID
			, this
		);

		// The scoreboard is filled from the restored or fresh counters; away is team 0 and home
		// team 1.
		m_MainUI.SetTeamActive( (int)m_InningType );
		m_MainUI.SetInningText( m_Inning, (int)m_InningType );
		m_MainUI.SetTeamPoint( 0, m_AwayTeamPoint );
		m_MainUI.SetTeamPoint( 1, m_HomeTeamPoint );
		m_MainUI.SetBallCount( m_BallCount );
		m_MainUI.SetStrikeCount( m_StrikeCount );
		m_MainUI.SetOutCount( m_OutCount );
		
		// The player icon side follows whose home ground it is.
		m_MainUI.SetPlayerIcon( GlobalData.IsMyHomeGround() );
		
		m_Minimap.SetOutCount( m_OutCount );
		
		// 이어서 플레이 할경우 Save 되어있는 데이타를 불러온다.
		if( bSuccessionGame )
		{
			// Resumed: saved runners and box score come back first, then the starting pitchers are
			// found by the card IDs stored when the game began.
			ApplyGameData();
			
			uint hpitcher = 0;
			uint apitcher = 0;
			
			if( GlobalData.g_bLeagueMode )
			{
				hpitcher = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_StartPitcher;
				apitcher = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_StartPitcher;
			}
			else
			{
				hpitcher = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_StartPitcher;
				apitcher = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_StartPitcher;
			}
			
			m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher		= m_AIPlayerManager.m_TeamManager[1].GetPlayer( hpitcher );
			m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher		= m_AIPlayerManager.m_TeamManager[0].GetPlayer( apitcher );
		}
		else
		{
			// New game: the starting pitchers are the teams' current pitchers, and their card IDs
			// are stored so a resumed game can find them.
			m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher		= m_AIPlayerManager.m_TeamManager[1].GetPitcher();
			m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher		= m_AIPlayerManager.m_TeamManager[0].GetPitcher();
			
			if( GlobalData.g_bLeagueMode )
			{
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();
			}
			else if( GlobalData.g_bNetworkBattleMode )
			{
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();
			}
		}

		// Start-of-game log line. The starting pitcher IDs in it are always read from the league
		// simulation manager.
		string debugString = string.Format( "RULE : {0} INN : {1} TYPE : {2} ------------- AWAY TEAM : {3} START_P : {4}"
											+ "     VS     "
											+ "HOME TEAM : {5} START_P : {6}"
			, league.ToString()
			, m_Inning, m_InningType.ToString()
			, awayTeam.m_Name
			, m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_StartPitcher
			, homeTeam.m_Name
			, m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_StartPitcher
		);
		
		GlobalData.GetLevelManager().ReportLogFile( debugString );

		// Player-team rows for both teams are required; a missing one ends Initialize before the
		// team names, opening text and formation are set and before the game starts.
		BPlayerTeamTBL	playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TEAM_TBL ) as BPlayerTeamTBL;
		
		BPlayerTeam homePlayerTeam = null;
		if( false == playerTeamTBL.FindFromTBL( homeTeam.m_Team, out homePlayerTeam ) )
		{
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team  );
			return;
		}
		
		BPlayerTeam awayPlayerTeam = null;
		if( false == playerTeamTBL.FindFromTBL( awayTeam.m_Team, out awayPlayerTeam ) )
		{
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + awayTeam.m_Team  );
			return;
		}
		
		m_MainUI.SetTeamText( 1, homeTeam.m_Name );		// 미니맵 팀이름 설정
		m_MainUI.SetTeamText( 0, awayTeam.m_Name );		// 미니맵 팀이름 설정
		
		
		string hTeamName = homeTeam.m_Name;
		string aTeamName = awayTeam.m_Name;
		
		// Network battles show both managers' team names, countries, ranks and previous ranks in
		// the opening; other modes show only the ground and team names.
		if( GlobalData.g_bNetworkBattleMode )
		{
			string myTeamName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
			string enemyTeamName = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;
			
			hTeamName = GlobalData.IsMyHomeGround() ? myTeamName : enemyTeamName;
			aTeamName = GlobalData.IsMyHomeGround() ? enemyTeamName : myTeamName;
			
			int hCountry = GlobalData.IsMyHomeGround() ? m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCountry : GlobalData.g_BattleEnemyCountry;
			int aCountry = GlobalData.IsMyHomeGround() ? GlobalData.g_BattleEnemyCountry : m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCountry;
			
			
			// Rank is the team rate's average truncated to int, for example 3.8 becomes 3.
			int hRank = (int)(GlobalData.IsMyHomeGround() ? m_LevelManager.m_GameDataStorage.m_MyTeamRate.GetAvg() : m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamRate.GetAvg());
			int aRank = (int)(GlobalData.IsMyHomeGround() ? m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamRate.GetAvg() : m_LevelManager.m_GameDataStorage.m_MyTeamRate.GetAvg());
			
			int hPreRank = GlobalData.IsMyHomeGround() ? m_LevelManager.m_GameDataStorage.m_MyTeamData.m_preRank : m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamData.m_preRank;
			int aPreRank = GlobalData.IsMyHomeGround() ? m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamData.m_preRank : m_LevelManager.m_GameDataStorage.m_MyTeamData.m_preRank;
			
			m_MainUI.SetOpeningString_BattleMode( ground.m_Name, hTeamName, aTeamName, hCountry, aCountry, hRank, aRank, hPreRank, aPreRank );
		}
		else
		{
			m_MainUI.SetOpeningString( ground.m_Name, hTeamName, aTeamName );	// 오프닝 구장 팀 설정
		}

		// Every game starts in the normal defensive formation with the formation list hidden.
		SetDefenceFormation( DEF_FORMATION.eMMDF_NORMAL );
		
		m_Minimap.ShowDefenceFormationList( false );
		
		// In league mode the stored match result records whether the whole game is being played by
		// hand.
		if( GlobalData.g_bLeagueMode )
		{
			if( eGAME_PLAY_TYPE.eGPT_ALL == m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Type )
			{
				m_LevelManager.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay = true;
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay = false;
			}
			m_LevelManager.m_GameDataStorage.WriteLeagueMatchResultInfoData();
		}

		// New games begin with the ground intro; resumed games skip it and go straight to
		// StartGame.
		if( !bSuccessionGame )
		{
			m_HDLHitScene.StartGround();
		}
		else
		{
			StartGame();
		}

		// Both powder objects are found by name in the loaded stadium and hidden until the play
		// shows them; DeactivePowder and DeactivePowder2 hide them again.
		m_Powder = GameObject.Find( "powder_01" );		
		m_Powder2 = GameObject.Find( "powder_02" );
		
		m_Powder.SetActive( false );
		m_Powder2.SetActive( false );
		
		
		// Runs last, after all scoreboard and opening text is set.
		m_MainUI.InitData();
	}
	
	void ApplyGameData( )
	{
		// Restores saved runners and the box score into the live game, from the simulation manager
		// of the active mode.
		AISimulationManager manager = null;
			
		if( GlobalData.g_bLeagueMode )
		{
			manager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			manager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
		}
		else
		{
			manager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
		}

		// A saved runner who cannot be placed again, for example when his card is no longer found,
		// is removed from the save.
		if( null != manager.m_BaseRunner[0].m_Runner )
		{
			if( !m_AIPlayerManager.AddRunner( manager.m_BaseRunner[0].m_Runner.GetPlayerCardInfo().GetCardID(), AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER ) )
			{
				manager.m_BaseRunner[0].m_Runner = null;
			}
		}
		
		if( null != manager.m_BaseRunner[1].m_Runner )
		{
			if( !m_AIPlayerManager.AddRunner( manager.m_BaseRunner[1].m_Runner.GetPlayerCardInfo().GetCardID(), AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ) )
			{
				manager.m_BaseRunner[1].m_Runner = null;
			}
		}
		
		if( null != manager.m_BaseRunner[2].m_Runner )
		{
			if( !m_AIPlayerManager.AddRunner( manager.m_BaseRunner[2].m_Runner.GetPlayerCardInfo().GetCardID(), AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ) )
			{
				manager.m_BaseRunner[2].m_Runner = null;
			}
		}
		
		AIPlayer player = null;
		
		// Each runner's on-base pitcher belongs to the fielding team: the home team (index 1) in a
		// top half and the away team (index 0) in a bottom half.
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
	
			if( null != player )
			{
				player.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[1].GetPlayer( manager.m_BaseRunner[0].m_OnBasePitcher.GetPlayerCardInfo().GetCardID() );
			}

			player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
			if( null != player )
			{
				player.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[1].GetPlayer( manager.m_BaseRunner[1].m_OnBasePitcher.GetPlayerCardInfo().GetCardID() );
			}
			
			player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
			if( null != player )
			{
				player.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[1].GetPlayer( manager.m_BaseRunner[2].m_OnBasePitcher.GetPlayerCardInfo().GetCardID() );
			}
		}
		else
		{
			player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
	
			if( null != player )
			{
				player.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[0].GetPlayer( manager.m_BaseRunner[0].m_OnBasePitcher.GetPlayerCardInfo().GetCardID() );
			}

			player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
			if( null != player )
			{
				player.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[0].GetPlayer( manager.m_BaseRunner[1].m_OnBasePitcher.GetPlayerCardInfo().GetCardID() );
			}
			
			player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
			if( null != player )
			{
				player.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[0].GetPlayer( manager.m_BaseRunner[2].m_OnBasePitcher.GetPlayerCardInfo().GetCardID() );
			}
		}
		
		// Per-inning runs are restored for innings before the saved one; with m_Inning 5 that is
		// indices 0 to 4.
		for ( int i = 0; i < manager.m_Inning; ++i )
		{
			m_AIPlayerManager.m_TeamManager[1].SetInningScore( i, manager.m_Team[1].GetInningScore( i ) );
		}
		
		m_AIPlayerManager.m_TeamManager[1].SetHit( manager.m_Team[1].m_HCount);
		m_AIPlayerManager.m_TeamManager[1].SetBall( manager.m_Team[1].m_BBCount);
		// Team runs come from the restored points, not the inning list, so the two match whatever
		// the list holds.
		m_AIPlayerManager.m_TeamManager[1].SetRun( m_HomeTeamPoint );
		
		for ( int i = 0; i < manager.m_Inning; ++i )
		{
			m_AIPlayerManager.m_TeamManager[0].SetInningScore( i, manager.m_Team[0].GetInningScore( i ) );
		}
		
		m_AIPlayerManager.m_TeamManager[0].SetHit( manager.m_Team[0].m_HCount);
		m_AIPlayerManager.m_TeamManager[0].SetBall( manager.m_Team[0].m_BBCount);
		m_AIPlayerManager.m_TeamManager[0].SetRun( m_AwayTeamPoint );
	}
	
	public void ShowMinimapGroup( bool bShow )
	{
		m_Minimap.ShowMinimapGroup( bShow );
	}
	
	public void SetPlayGame(){
		// Refreshes the count and out display from the counters, for example after a text
		// broadcast has changed them.
		m_MainUI.SetTeamActive( (int)m_InningType );
		m_MainUI.SetBallCount(m_BallCount);
		m_MainUI.SetStrikeCount( m_StrikeCount );
		m_MainUI.SetOutCount( m_OutCount );
		m_Minimap.SetOutCount( m_OutCount );
	}
	
	public void PlayerAdmission( )
	{
		// In a top half the home pitcher is introduced once, on the first call; later calls
		// introduce the next away batter only when his slot differs from the last one announced,
		// and otherwise skip straight to the pitch. The bottom half does the same with the sides
		// swapped. For example, with the last away slot 3 and the next slot 4, the batter
		// admission plays and 4 is stored.
		switch( m_InningType )
		{
		case INNING_TYPE.eIT_TOP:
			if( ( bool )m_HomePitcherChange )
			{
				// The same batter coming up again, such as after a pitcher change, goes to
				// StartScene through OnCallBackBatterAdmission without another admission.
				if( m_AwayBatterLineUp != m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP( ) )
				{
					m_AwayBatterLineUp = m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP( );
					
					m_HDLHitScene.StartBatterAdmission( );
				}
				else
				{
					OnCallBackBatterAdmission( );
				}
			}
			else
			{
				// The flag is set before the scene starts; the pitcher admission returns here
				// through OnCallBackPitcherAdmission.
				m_HomePitcherChange = true;
				m_HDLHitScene.StartPitcherAdmission();
			}
			break;
			
		case INNING_TYPE.eIT_BOTTOM:
			if( ( bool )m_AwayPitcherChange )
			{
				if( m_HomeBatterLineUp != m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP( ) )
				{
					m_HomeBatterLineUp = m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP( );
					
					m_HDLHitScene.StartBatterAdmission( );
				}
				else
				{
					OnCallBackBatterAdmission( );
				}
			}
			else
			{
				m_AwayPitcherChange = true;
				m_HDLHitScene.StartPitcherAdmission();
			}
			break;
		}
	}

	public void ActiveBroadCastMinimap( bool active )
	{
		m_Minimap.ActiveBroadCastMinimap( active );
	}

	public void ShowDefenceFormationList( bool active )
	{
		m_Minimap.ShowDefenceFormationList( active );
		
		// When the list is opened, the defence's current shift is preselected.
		if( active )
		{
			m_Minimap.SelectDefenceFormationList( (DEF_FORMATION)( int )m_AIPlayerManager.m_DefenseTeam.GetDefenseShiftID( ) );
		}
	}
	
	#region Event_Func
	
	/// <summary>
	/// The PLAYER_MOTION2 overload is not handled here; only PLAYER_MOTION_TYPE completions are
	/// forwarded.
	/// </summary>
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion ) { }
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
	{
		// The hit scene sees a finished motion before the AI players do.
		m_HDLHitScene.OnMotionComplete( go, motion );
		m_AIPlayerManager.OnMotionComplete( go, motion );
	}
	
	#endregion 
	
	public void StartTurn( bool bStartInning, bool bNextBatter )
	{
		// Turn setup. bNextBatter clears the count and bStartInning marks the first turn of a
		// half. The turn may instead be redirected to the ground scene, the result, or the text
		// broadcast; otherwise the AI side may make a change, and admission follows. Exceptions
		// are only logged.
		if( UnityToApp.IsCheetVersion() )
		{
			GlobalData.GetLevelManager().ReportLogFile( "START TURN" );
		}
	
		try
		{
			if( bNextBatter )
			{
				ClearBallCount();
			}
				
			// Balls left from the previous play are removed before players are reset.
			GlobalData.DestroyAllBall();
				
			m_AIPlayerManager.InitializeTurn( bStartInning );

			if( UnityToApp.IsCheetVersion() )
			{
				GlobalData.GetLevelManager().ReportLogFile( "START TURN : AIPLAYERMANAGER INIT" );
			}
			
			m_Minimap.UpdatePlayerInfo();
			
			// The hit scene is rebound to the pitcher, batter and catcher set up by
			// InitializeTurn.
			m_HDLHitScene.m_PlayerPitcher		= m_AIPlayerManager.GetPitcher();
			m_HDLHitScene.SetPitcherReleaseStatePos( PLAY_SCENE_TYPE.ePST_BATTER == m_PlayType );
			m_HDLHitScene.m_PlayerBatter		= m_AIPlayerManager.GetHitter();
			m_HDLHitScene.m_PlayerCatcher		= m_AIPlayerManager.GetCatcher();

			AISimulationManager AIManager = null;
			
			if( GlobalData.g_bLeagueMode )
			{
				AIManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
			}
			else if( GlobalData.g_bNetworkBattleMode )
			{
				AIManager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
			}
			else
			{
				AIManager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
			}

			
			// 경기 시작시  라인업으로 가게끔 수정한 루틴
			if( bStartInning )
			{	
				// In the first inning, a batting team whose lineup has not yet been shown is sent
				// to the ground and lineup scenes first.
				if( m_Inning == 1 )
				{
					if( INNING_TYPE.eIT_TOP == m_InningType )
					{
						if( !AIManager.m_awayTeamLineUp )
						{
							m_HDLHitScene.OnCallBackGround();
							return;
						}
					}
					else if( INNING_TYPE.eIT_BOTTOM == m_InningType )
					{
						if( !AIManager.m_homeTeamLineUp )
						{
							m_HDLHitScene.OnCallBackGround();
							return;
						}
					}
				}
			}
			else
			{
				// 경기 끝내주는 루틴
				if( ( m_Inning >= 9 ) && ( INNING_TYPE.eIT_BOTTOM == m_InningType ) )
				{
					// A walk-off check for mid-inning turns: from the ninth inning on, in a bottom
					// half, a home lead ends the game at once.
					if( m_HomeTeamPoint > m_AwayTeamPoint )
					{
						GameResult( );
						return;
					}
				}
			}
			
			// Chance mode: without a runner in scoring position the turn goes to the text
			// broadcast, unless the chance play was cancelled.
			if( eGAME_PLAY_TYPE.eGPT_CHANCE == AIManager.m_Type )
			{
				if( !AIManager.m_ChancePlayCancel && !m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() )
				{
					PlayToTBC(false);
					return;
				}
			}
			else if( eGAME_PLAY_TYPE.eGPT_ATTACK == AIManager.m_Type )
			{
				// Attack-only mode: halves where my team is not batting are simulated, unless the
				// chance play was cancelled.
				if( !AIManager.m_ChancePlayCancel  )
				{
					AIManager.m_InningType = m_InningType;
					
					if( !AIManager.IsMyTeamAttack() )
					{
						PlayToTBC(false);
						return;
					}
				}
			}
			
			// Network battles simulate the start of every half inning; the inning and half are
			// stored first so the simulation resumes there.
			if( GlobalData.g_bNetworkBattleMode )
			{
				if( bStartInning )
				{
					AIManager.m_Inning = m_Inning;
					AIManager.m_InningType = m_InningType;
						
					PlayToTBC( true );
					return;
				}
			}
	
			bool bChange = false;
			
			// The AI manages only the opponent. When the opponent bats, BatterChange may send in a
			// pinch hitter and my defence is checked at the start of the half; when the opponent
			// fields, PitcherChange may bring in a reliever.
			if( INNING_TYPE.eIT_TOP == m_InningType )
			{
				// Top half at my home: the opponent bats.
				if( GlobalData.IsMyHomeGround() )
				{
					// 타자 교체 체크
					bChange = BatterChange();
				
					// 우리팀 수비 포지션 체크 시작시만 
					if( bStartInning )
					{
						MyTeamDefencePositionCheck();
					}
				}
				else
				{
					// 투수 교체 체크
					bChange = PitcherChange();
				}
			}
			else if( INNING_TYPE.eIT_BOTTOM == m_InningType )
			{
				// Bottom half at my home: the home team bats, so the opponent is fielding.
				if( GlobalData.IsMyHomeGround() )			// 홈 팀 공격
				{
					// 투수 교체 체크
					bChange = PitcherChange();
				}
				else
				{
					// 타자 교체 체크
					bChange = BatterChange();

					// 우리팀 수비 포지션 체크 시작시만
					if( bStartInning )
					{
						MyTeamDefencePositionCheck();
					}
				}
			}
			
			// A change that happened has already started its own admission scene, so
			// PlayerAdmission would repeat it.
			if( !bChange )
			{
				PlayerAdmission( );
			}
		}
		catch( System.Exception e )
		{
			// Any failure during turn setup is logged only, so the turn may stall instead of
			// crashing the scene.
			GlobalData.GetLevelManager().ReportLogFile( "HDLSceneManager STARTTURN : " + e.ToString() );
		}
	}
	
	#region  MYTEAM_FUNC
	
	public bool MyTeamPitcherChangeCheck(bool bForce=false)
	{
		// When the defence has no valid pitcher, the user is told and forced to pick one; with
		// bForce set only false is returned, with no popup.
		if( !m_AIPlayerManager.m_DefenseTeam.PitcherChangeCheck() )
		{
			if( !bForce )
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG( (uint) UI_RES_STRING.UIS_TEAM_NO_PITCHER ) , false));
			
				m_MainUI.ShowForceChangePlayerPopUp();
			}
			return false;
		}
		
		return true;
	}
	
	public void MyTeamDefencePositionCheck( )
	{
		// A popup warns when my team's defensive positions are not valid; the game still goes on.
		if( !m_AIPlayerManager.m_DefenseTeam.MyTeamDefencePositionCheck() )
		{
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( string.Empty, BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_TEAM_NO_DEF_POSITION ) , false ) );
		}
	}
	
	#endregion
	
	public void DestroyHDBall( )
	{
		// Destroys the hit-ball object and drops the reference so later null checks see no ball.
		if( null != m_HDLHitScene.m_HDBall )
		{
			GameObject.Destroy( m_HDLHitScene.m_HDBall );
			m_HDLHitScene.m_HDBall = null;
		}
	}

	public void StartScene( )
	{
		// Starts the next pitch: a batting user goes to the steal-base step and a pitching user to
		// the prepare step, then the old ball is removed and per-pitch state is reset.
		switch( m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_HDLHitScene.StartStealBase( );
			break;

		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_HDLHitScene.StartPrepare( );
			break;
		}
		
		DestroyHDBall( );
		m_AIPlayerManager.InitializeETCStatus( );
		
		// Each pitch saves the game, unless an earlier step in the same flow left m_bSkipSave set.
		SaveOnGameData( );
	
		m_AIPlayerManager.m_BaseRunnerManager.m_isCalc = false;
		m_HDLHitScene.ResetStickPressed( );
		
		// Clears per-pitch flags such as the foul banner flag used in OnCallBackBallDead.
		m_HDLSceneFlagData.ResetBallbyBallFlag( );
	}

	public void OnHitButton( AIPlayer aiPlayer )
	{
		// OnHit2 sets the ball status that chooses the next step: the foul scene, the bunt-out
		// scene or the live-play window.
		m_AIPlayerManager.OnHit2( aiPlayer );
		
		if( AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			OnEnterFoulBall( );
		}
		else if( AI_BALL_STATUS.eABS_BUNT_OUT_STATUS == m_AIPlayerManager.GetAIBallStatus() )
		{
			OnEnterBuntOut( );
		}
		else
		{
			OnEnterUserControlWait( );
		}
		
		// The batter becomes a runner on the minimap, and the current pitcher is recorded as the
		// one who let him on; SaveOnGameData stores that field.
		AddMinimapPlayer( aiPlayer );
		aiPlayer.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();
	}

	public void AddMinimapPlayer( AIPlayer aiPlayer )
	{
		m_Minimap.AddPlayer( aiPlayer );
	}

	public void SetStealSign( AIATK_PLAYER_ROLE baseRole )
	{
		m_Minimap.SetStealSign( baseRole );
	}

	public void StartCalcOut( )
	{
		m_HDLHitScene.StartCalcOut( );
	}

	public void StartEndTurn( bool bChangeInning )
	{
		// With an inning change, the AI players and hit scene begin the change, the auto-tracking
		// start resets, and the banner shows the new inning. The game is saved here, and
		// m_bSkipSave drops the save in OnEnterVisual. Otherwise only the turn-end scene runs.
		if( bChangeInning )
		{
			m_AIPlayerManager.StartChangeInning();
			
			m_HDLHitScene.StartChangeInning();
			m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;
			
			m_MainUI.SetInningText( m_Inning, (int)m_InningType );
			m_MainUI.SetTeamActive( (int)m_InningType );
			
			SaveOnGameData();	// 이닝별 세이브
			m_bSkipSave = true;
		}
		else
		{
			m_HDLHitScene.StartTurnEnd( );
		}
	}
	
	public void GameResult()
	{
		// The AI players wind down as in an inning change before the result scene starts.
		m_AIPlayerManager.StartChangeInning();
		m_HDLHitScene.StartGameResult();
	}

	public void RemoveFromMinimap( AIPlayer aiPlayer )
	{
		m_Minimap.DeletePlayer( aiPlayer );
	}

	public void AddInnigCount()
	{  
		// Top goes to bottom in the same inning, and bottom goes to the top of the next inning;
		// for example inning 3 bottom becomes inning 4 top.
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			m_InningType = INNING_TYPE.eIT_BOTTOM;
		}
		else
		{
			m_InningType = INNING_TYPE.eIT_TOP;
			IncInningCount();
		}	
	}

	public void AddOutCount( bool isStrikeOut )
	{
		// A strikeout shows its banner through AddStrikeCount, so the plain out banner is shown
		// only for other outs.
		IncOutCount();
	
		if( !isStrikeOut )
		{
			ShowOutUI(false);
		}
	}
	
	public void ShowOutUI( bool isStrikeOut )
	{
		// Strikeout banner: it reads STRIKE_OUT when my team is pitching (top at my home, bottom
		// away) and plain OUT when my batter is struck out. The inning type is read through the
		// global game manager, which Start set to this instance.
		if( isStrikeOut )
		{
			GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_STRIKEOUT );	
			GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD4 );
			
			// The inning half decides which team is pitching.
			HDLSceneManager hdlSceneManager = (HDLSceneManager)GlobalData.GetGameManager();
			if( GlobalData.IsMyHomeGround() )
			{
				if( INNING_TYPE.eIT_TOP == hdlSceneManager.m_InningType )
				{
					m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE_OUT );
				}
				else
				{
					m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_OUT );
				}
			}
			else
			{
				if( INNING_TYPE.eIT_BOTTOM == hdlSceneManager.m_InningType )
				{
					m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE_OUT );
				}
				else
				{
					m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_OUT );
				}
			}
		}
		else
		{
			m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_OUT );
		}
	}
	
	public void ShowSafeUI( )
	{
		m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_SAFE );
	}

	public void ClearBallCount()
	{
		// Resets balls and strikes only; outs are cleared separately by ClearOutCount.
		ResetBallCount();
		ResetStrikeCount();
	}

	public void ClearOutCount()
	{
		m_OutCount = 0;
		m_MainUI.SetOutCount( m_OutCount );
		
		m_Minimap.SetOutCount( m_OutCount );
	}

	public int GetOutCount( )
	{
		return m_OutCount;
	}

	void ResetBallCount()
	{
		m_BallCount = 0;
		m_MainUI.SetBallCount( m_BallCount );
	}

	void ResetStrikeCount()
	{
		m_StrikeCount = 0;
		m_MainUI.SetStrikeCount(m_StrikeCount);
	}

	void IncOutCount()
	{
		// Every out is also credited to the current pitcher, and pitcher state is checked after
		// the new out.
		m_OutCount++;
		m_MainUI.SetOutCount( m_OutCount );
		
		m_Minimap.SetOutCount( m_OutCount );
		m_AIPlayerManager.GetPitcher().m_AIPlayerData.AddPitcherOut();
		m_AIPlayerManager.PitcherStateCheckOutCount();
	}
	
	void DecOutCount()
	{
		// Used only by the debug tool; it does not undo the pitcher's out credit.
		m_OutCount--;
		m_MainUI.SetOutCount( m_OutCount );
		
		m_Minimap.SetOutCount( m_OutCount );
	}

	void IncStrikeCount(bool bTool = true)
	{
		// Called with false from game flow and true from the debug tool only.
		m_StrikeCount++;
		m_MainUI.SetStrikeCount( m_StrikeCount );
		
		// Saves only for a tool change, and not while a strikeout is changing the inning; after
		// saving, m_bSkipSave drops the next save.
		if( !m_HDLHitScene.m_bStrikeOutInningChange && bTool )
		{
			SaveOnGameData();	// 스트라이크 할때 마다 세이브함
			m_bSkipSave = true;
		}
	}

	void DecStrikeCount()
	{
		// Debug tool only: saves and then drops the following save through m_bSkipSave.
		m_StrikeCount--;
		m_MainUI.SetStrikeCount( m_StrikeCount );
		
		SaveOnGameData();	// 스트라이크 할때 마다 세이브함
		m_bSkipSave = true;
	}

	void IncBallCount(bool bTool = true)
	{
		m_BallCount++;
		m_MainUI.SetBallCount( m_BallCount );
		
		// Like strikes, only tool changes save here; AddBallCount saves on its own.
		if( bTool )
		{
			SaveOnGameData();	// 볼 할때 마다 세이브함
			m_bSkipSave = true;
		}
	}

	void DecBallCount()
	{
		m_BallCount--;
		m_MainUI.SetBallCount( m_BallCount );
		
		SaveOnGameData();
		m_bSkipSave = true;
	}

	void IncHomeTeamPoint()
	{
		// A run is added to the home total, to inning index m_Inning - 1 (inning 1 writes index 0)
		// and to the pitcher-state check.
		m_HomeTeamPoint++;
		m_MainUI.SetTeamPoint( 1, m_HomeTeamPoint );
		
		m_AIPlayerManager.m_TeamManager[1].AddInningScore( m_Inning - 1 );
		m_AIPlayerManager.PitcherStateCheckScore();
		
		// When g_eGameMode is 0, the match-day point display is updated for the score.
		if( 0 == GlobalData.g_eGameMode ){
			UpdateMatchDayPoint(MATCHDAYRECORD.SCORE);
		}
	}
	
	void IncAwayTeamPoint()
	{
		m_AwayTeamPoint++;
		m_MainUI.SetTeamPoint( 0, m_AwayTeamPoint );
		
		m_AIPlayerManager.m_TeamManager[0].AddInningScore( m_Inning - 1 );
		m_AIPlayerManager.PitcherStateCheckScore();
		
		if( 0 == GlobalData.g_eGameMode ){
			UpdateMatchDayPoint(MATCHDAYRECORD.SCORE);
		}
	}

	void IncInningCount()
	{
		// Debug tool and AddInnigCount only; the banner shows the new number with the current
		// half.
		m_Inning++;		
		m_MainUI.SetInningText( m_Inning, (int)m_InningType );
	}

	void DecInningCount()
	{
		m_Inning--;		
		m_MainUI.SetInningText( m_Inning, (int)m_InningType );
	}	
	
	public void PlayToTBCPitcherInfo( )
	{
		// Copies the win, loss and winning-hit players and the hold list from the live game into
		// the active simulation manager. Missing ones are cleared there, so the text broadcast
		// starts from the same state.
		if( GlobalData.g_bLeagueMode )
		{
			if( null != m_AIPlayerManager.m_PitcherInfo.m_WinPitcher )
			{
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winPitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_WinPitcher );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winPitcher.Clear( );
			}
			
			if( null != m_AIPlayerManager.m_PitcherInfo.m_LosePitcher )
			{
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_losePitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_LosePitcher );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_losePitcher.Clear( );
			}
			
			
			if( null != m_AIPlayerManager.m_WinningHitBatter )
			{
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winningHitBatter.SetPlayer( m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winningHitBatter.Clear( );
			}
			
			// The hold list is rebuilt from scratch, so no stale entries remain.
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_holdPitcher.Clear();
			for( int i=0; i<m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i )
			{
				SimulPlayerInfo info = new SimulPlayerInfo();
				info.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i] );
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_holdPitcher.Add( info );
			}
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			if( null != m_AIPlayerManager.m_PitcherInfo.m_WinPitcher )
			{
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winPitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_WinPitcher );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winPitcher.Clear( );
			}
			
			if( null != m_AIPlayerManager.m_PitcherInfo.m_LosePitcher )
			{
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_losePitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_LosePitcher );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_losePitcher.Clear( );
			}
			
			
			if( null != m_AIPlayerManager.m_WinningHitBatter )
			{
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winningHitBatter.SetPlayer( m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winningHitBatter.Clear( );
			}
			
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_holdPitcher.Clear();
			for( int i=0; i<m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i )
			{
				SimulPlayerInfo info = new SimulPlayerInfo();
				info.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i] );
				m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_holdPitcher.Add( info );
			}
		}
		else
		{
			if( null != m_AIPlayerManager.m_PitcherInfo.m_WinPitcher )
			{
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winPitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_WinPitcher );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winPitcher.Clear( );
			}
			
			if( null != m_AIPlayerManager.m_PitcherInfo.m_LosePitcher )
			{
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_losePitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_LosePitcher );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_losePitcher.Clear( );
			}
			
			if( null != m_AIPlayerManager.m_WinningHitBatter )
			{
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winningHitBatter.SetPlayer( m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData );
			}
			else
			{
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winningHitBatter.Clear( );
			}
			
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_holdPitcher.Clear();
			for( int i=0; i<m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i )
			{
				SimulPlayerInfo info = new SimulPlayerInfo();
				info.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i] );
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_holdPitcher.Add( info );
			}
		}
	}
	
	public void TBCToPlayPitcherInfo( )
	{
		// The reverse of PlayToTBCPitcherInfo: brings awards kept by the simulation back into the
		// live game. Only league and network modes have a manager here; the default mode returns
		// with nothing changed.
		AISimulationManager AIManager = null;
			
		if( GlobalData.g_bLeagueMode )
		{
			AIManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			AIManager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
		}
		
		if( null == AIManager )
		{
			return;
		}
		
		// The winning side follows the current score: with home ahead, the win pitcher and winning
		// hit come from home (index 1) and the loss from away. A tie changes none of the three.
		if( m_HomeTeamPoint > m_AwayTeamPoint )
		{
			m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = AIManager.m_Team[1].GetPlayer( AIManager.m_winPitcher.m_PlayerUID );
			m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = AIManager.m_Team[0].GetPlayer( AIManager.m_losePitcher.m_PlayerUID );
			m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[1].GetPlayer( AIManager.m_winningHitBatter.m_PlayerUID );
		}
		else if(m_HomeTeamPoint < m_AwayTeamPoint )
		{
			m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = AIManager.m_Team[0].GetPlayer( AIManager.m_winPitcher.m_PlayerUID );
			m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = AIManager.m_Team[1].GetPlayer( AIManager.m_losePitcher.m_PlayerUID );
			m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[0].GetPlayer( AIManager.m_winningHitBatter.m_PlayerUID );
		}
		
		AIPlayer player = null;
		
		// Hold pitchers are looked up on the home team first, then on the away team; an ID found
		// on neither team is left out.
		m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Clear();
		
		for( int i=0; i<AIManager.m_holdPitcher.Count; ++i )
		{
			player = m_AIPlayerManager.m_TeamManager[1].GetPlayer( AIManager.m_holdPitcher[i].m_PlayerUID );
			
			if( null != player )
			{
				m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add( player.m_AIPlayerData );
			}
			else
			{
				player = m_AIPlayerManager.m_TeamManager[0].GetPlayer( AIManager.m_holdPitcher[i].m_PlayerUID );
				if( null != player )
				{
					m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add( player.m_AIPlayerData );
				}
				else
				{
					// 이전 이닝에 주자가 있어 이닝을 넘어왔을 경우 주자의 홀드 투수정보가 현재의 홀드 투수 정보에 없어서 나타나는 에러
				}
			}
		}
	}
	
	public void AddPlayCount()
	{
		// Counts one more play in the active mode's simulation manager.
		if( GlobalData.g_bLeagueMode )
		{
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount++;
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_PlayCount++;
		}
		else
		{
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_PlayCount++;
		}
	}
	
	
	public void SaveOnGameData( )
	{
		// Consumes the skip flag set by an earlier save in the same flow; nothing is written this
		// time.
		if( m_bSkipSave )
		{
			m_bSkipSave = false;
			return;
		}
		
		// Test mode never writes save data.
		if( GlobalData.g_bTestMode )
		{
			return;
		}

		AISimulationManager manager = null;
		
		if( GlobalData.g_bLeagueMode )
		{
			manager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			manager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
		}
		else
		{
			manager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
		}
		
		// Marks the game as in progress; Initialize reads this flag to decide whether a league
		// game resumes.
		manager.m_IsGameOn = true;
		manager.m_InningType = m_InningType;
		manager.m_Inning = m_Inning;
		manager.m_OutCount = m_OutCount;
		manager.m_StrikeCount = m_StrikeCount;
		manager.m_BallCount = m_BallCount;

		// Each base stores the runner and the pitcher charged with him, or nulls when the base is
		// empty. A runner missing from the batting lineup is only logged.
		if( null != m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER ) )
		{
			manager.m_BaseRunner[0].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER ).m_AIPlayerData;
			manager.m_BaseRunner[0].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER ).m_OnBasePitcher.m_AIPlayerData;
			
			uint uiCardID = manager.m_BaseRunner[0].m_Runner.GetPlayerCardInfo().GetCardID();
			
			if( -1 == m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP( uiCardID ) )
			{
				GlobalData.GetLevelManager().ReportLogFile( "Runner CardId is not Exist" );
			}
		}
		else
		{
			manager.m_BaseRunner[0].m_Runner = null;
			manager.m_BaseRunner[0].m_OnBasePitcher = null;
		}
		if( null != m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ) )
		{
			manager.m_BaseRunner[1].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ).m_AIPlayerData;
			manager.m_BaseRunner[1].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ).m_OnBasePitcher.m_AIPlayerData;
			
			uint uiCardID = manager.m_BaseRunner[1].m_Runner.GetPlayerCardInfo().GetCardID();
			
			if( -1 == m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP( uiCardID ) )
			{
				GlobalData.GetLevelManager().ReportLogFile( "Runner CardId is not Exist" );
			}
		}
		else
		{
			manager.m_BaseRunner[1].m_Runner = null;
			manager.m_BaseRunner[1].m_OnBasePitcher = null;
		}
		
		if( null != m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ) )
		{
			manager.m_BaseRunner[2].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ).m_AIPlayerData;
			manager.m_BaseRunner[2].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ).m_OnBasePitcher.m_AIPlayerData;
		
			uint uiCardID = manager.m_BaseRunner[2].m_Runner.GetPlayerCardInfo().GetCardID();
			
			if( -1 == m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP( uiCardID ) )
			{
				GlobalData.GetLevelManager().ReportLogFile( "Runner CardId is not Exist" );
			}
		}
		else
		{
			manager.m_BaseRunner[2].m_Runner = null;
			manager.m_BaseRunner[2].m_OnBasePitcher = null;
		}
		
		// Award state is stored as in PlayToTBCPitcherInfo, so a resumed game keeps the win, loss,
		// winning hit and hold pitchers.
		if( null != m_AIPlayerManager.m_PitcherInfo.m_WinPitcher )
		{
			manager.m_winPitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_WinPitcher );
		}
		else
		{
			manager.m_winPitcher.Clear( );
		}
		
		if( null != m_AIPlayerManager.m_PitcherInfo.m_LosePitcher )
		{
			manager.m_losePitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_LosePitcher );
		}
		else
		{
			manager.m_losePitcher.Clear( );
		}
		
		if( null != m_AIPlayerManager.m_WinningHitBatter )
		{
			manager.m_winningHitBatter.SetPlayer( m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData );
		}
		else
		{
			manager.m_winningHitBatter.Clear( );
		}
		
		manager.m_holdPitcher.Clear();
		for( int i=0; i<m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i )
		{
			SimulPlayerInfo info = new SimulPlayerInfo();
			info.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i] );
			manager.m_holdPitcher.Add( info );
		}
		

		// Both teams, index 0 away and 1 home, store their batting order, lineup, inning scores,
		// runs, hits and walks.
		for( int i=0; i<2; ++i )
		{
			TeamManager teamManager	= m_AIPlayerManager.m_TeamManager[i];
			
			// The current hitter is found only in the batting team's order. The fielding team gets
			// -1 and falls back to its next lineup slot.
			manager.m_Team[i].m_CurrBatterLineUp = teamManager.GetBatterCurrLineUP( m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER ) );

			if( -1 == manager.m_Team[i].m_CurrBatterLineUp )
			{
				manager.m_Team[i].m_CurrBatterLineUp = ( int )teamManager.GetBatterNextLineUP( );	
			}
			
			// The nine lineup entries are written by order slot; index 0 is the leadoff.
			manager.m_Team[i].m_BatterLineup[0] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_1 ).m_AIPlayerData;
			manager.m_Team[i].m_BatterLineup[1] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_2 ).m_AIPlayerData;
			manager.m_Team[i].m_BatterLineup[2] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_3 ).m_AIPlayerData;
			manager.m_Team[i].m_BatterLineup[3] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_4 ).m_AIPlayerData;
			manager.m_Team[i].m_BatterLineup[4] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_5 ).m_AIPlayerData;
			manager.m_Team[i].m_BatterLineup[5] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_6 ).m_AIPlayerData;
			manager.m_Team[i].m_BatterLineup[6] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_7 ).m_AIPlayerData;
			manager.m_Team[i].m_BatterLineup[7] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_8 ).m_AIPlayerData;
			manager.m_Team[i].m_BatterLineup[8] = teamManager.GetBatter( BATTER_LINEUP.eBL_NUM_9 ).m_AIPlayerData;
			
			// Pads the inning score list up to the current inning; with 3 entries and m_Inning 5,
			// two zeros are added before the copy.
			if( manager.m_Team[i].m_InningScore.Count < manager.m_Inning )
			{
				while( manager.m_Team[i].m_InningScore.Count != manager.m_Inning )
				{
					manager.m_Team[i].m_InningScore.Add( 0 );
				}
			}
			
			for( int j=0; j<manager.m_Inning; ++j )
			{
				manager.m_Team[i].m_InningScore[j] = teamManager.GetInningScore( j );
			}
			
			// Index 1 gets the home points and index 0 the away points.
			manager.m_Team[i].m_Score = (int)(((1==i)) ? m_HomeTeamPoint : m_AwayTeamPoint);
			manager.m_Team[i].m_HCount = teamManager.GetHit( );
			manager.m_Team[i].m_BBCount = teamManager.GetBall( );
		}
		
		// Network battles keep the state in memory only; nothing is written to storage.
		if( GlobalData.g_bNetworkBattleMode )
		{
			return;
		}
		
		//LEAGUE
		if( GlobalData.g_bLeagueMode )
		{
			// League saves also write the league game data and mark a league game as being played.
			m_LevelManager.m_GameDataStorage.WriteOnLeagueGameData();
			m_LevelManager.m_GameDataStorage.m_LocalGameData.m_IsLeagueGamePlaing = true;
		}
		
		// Written in every non-network mode before player data.
		m_LevelManager.m_GameDataStorage.WriteLocalGameData();
		
		SavePlayerData();
	}
	
	public void SavePlayerData()
	{
		// League mode writes the player data of the team on the other side from my home ground,
		// and then saves my team's card records. Other modes write team player data unless they
		// are network or test mode.
		if( GlobalData.g_bLeagueMode )
		{
			TeamManager teamManager;
			
			if( GlobalData.IsMyHomeGround() )
			{
				teamManager	= m_AIPlayerManager.m_TeamManager[ (int)TEAM_TYPE.eTM_AWAY ];
			}
			else
			{
				teamManager	= m_AIPlayerManager.m_TeamManager[ (int)TEAM_TYPE.eTM_HOME ];
			}
			
			m_LevelManager.m_GameDataStorage.WriteLeagueTeamPlayerData( (int)( teamManager.GetTeamID() ) );
			
			m_LevelManager.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
		}
		else
		{
			if( GlobalData.g_bNetworkBattleMode )
			{
				return;
			}
				
				
			if( GlobalData.g_bTestMode )
			{
				return;
			}
			
			m_LevelManager.m_GameDataStorage.WriteTeamPlayerData();
		}
	}
	
	public void AddStrikeCount()
	{
		IncStrikeCount(false);
		
		// 3S 체크
		if( m_StrikeCount > 2 )
		{
			// The third strike records a strikeout, puts the hitter out and shows the strikeout
			// banner; OnEnterCalcPitching later adds the out.
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_STRIKEOUT;
			m_AIPlayerManager.HitterOut( );
			
			ShowOutUI( true );
		}
		else
		{
			// Strike one and strike two have their own calls.
			switch( m_StrikeCount )
			{
			case 1:
				GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_STRIKE );
				break;
				
			case 2:
				GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_STRIKE2 );
				break;
			}
		}
		
		// Saves with the new count; IncStrikeCount(false) left the skip flag alone, so this save
		// is written.
		SaveOnGameData();
	}
		
	public void AddBallCount()
	{
		IncBallCount(false);
				
		// Ball four sets base-on-balls status, records the walk and the pitcher who allowed it;
		// the runners move later in OnCallBackUserControlWait.
		if( m_BallCount > 3 )
		{
			m_HDLHitScene.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOURBALL );
			
			GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_FOURBALL );	

			m_AIPlayerManager.SetAIBallStatus( AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS );
	
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_BALLS;
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();
		}
		
		// Saved before the call sounds; a fourth ball matches none of the cases below, so ball
		// four plays only its own banner sound.
		SaveOnGameData();
			
		switch( m_BallCount )
		{
		case 1:
			GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_BALL );
			break;
			
		case 2:
			GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_BALL2 );
			break;
			
		case 3:
			GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_BALL3 );
			break;
		}
	}

	public void AddGamePoint( bool bAction )
	{
		// In a bottom half the run goes to the home team, in a top half to the away team.
		switch( m_InningType )
		{
		case INNING_TYPE.eIT_BOTTOM:
			IncHomeTeamPoint( );
			
			// A run scored outside a live action is checked for a walk-off at once. For example
			// inning 9 bottom, end inning 9 and 4 to 4 becomes 5 to 4, so runners are settled and
			// the result starts.
			if( !bAction )
			{
				// 종료 체크해본다, 이닝 넘어가지 전 다시 한번 
				if( m_Inning >= m_nEndInning && m_HomeTeamPoint > m_AwayTeamPoint )
				{	
					m_AIPlayerManager.AdjustRunnerPos( false );
					GameResult( );	
					return;
				}		
			}
			
			break;
			
		case INNING_TYPE.eIT_TOP:
			IncAwayTeamPoint( );
			break;
		}
	}
	
	public void AddPitcherPitchingCount()
	{
		// After the pitch is counted, the UI shows the pitcher's pitch count recorded for today.
		m_AIPlayerManager.AddPitchingCount();
		m_MainUI.SetPitchCount( m_AIPlayerManager.GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ) );
	}
	
	public void ShowSingleRewardUI( MissionInfo info  )
	{
		m_HDLHitScene.m_SceneUI.ShowSingleRewardUI( info );
	}

	#region Execute
	/// <summary>
	/// Drives the AI players on the physics step. Pausing skips it, and exceptions are logged so
	/// they do not leave the method.
	/// </summary>
	void FixedUpdate()
	{
		try
		{
			if( m_pause )
				return;

			// m_AIPlayerManager is null until Initialize creates it.
			if( null != m_AIPlayerManager )
			{
				m_AIPlayerManager.Update( );
			}
		}
		catch( System.Exception e )
		{
			GlobalData.GetLevelManager().ReportLogFile( e.ToString() );
		}
	}

	void Update ()
	{
		try
		{
			// The text broadcast manager updates even while paused, because m_pause is what hands
			// the game over to it.
			m_TBCManager.Update();

			// Everything below is hand-play logic and stops while paused.
			if( m_pause )
			{
				return;
			}

			if( null != m_MainUI)
			{
				m_MainUI.Update( );
			}

			if( null != m_HDLHitScene )
			{
				m_HDLHitScene.Update( );
			}
			
			if( null != m_Minimap )
			{
				m_Minimap.UpdatePosition();
			}
		}
		catch( System.Exception e )
		{
			GlobalData.GetLevelManager().ReportLogFile( e.ToString() );
		}
	}
	#endregion 

	#region UserControl_Func
	int GetUICameraLayerMask() 
	{
		// Returns the index of the first active UI layer, or -1 when none is active; it is a layer
		// index, not a bit mask.
		for ( int i = 0; i < 7; ++i )
		{
			if( m_UILayer[i] != null && m_UILayer[i].activeSelf )
			{
				return i;
			}
		}
		
		return -1;
	}
	
	// 투수 교체 버튼 
	public bool OnPitcherChangeComplateButton( AIPlayer changePlayer )
	{
		// Swaps in a new pitcher, by the user or by ChangePitcher, and keeps the simulation team
		// in line. The change is refused if the AI manager rejects it. Otherwise the hold check,
		// batter side check and simulation roster are updated, the game is saved and the pitcher
		// admission plays.
		if( !m_AIPlayerManager.ChangePitcher( changePlayer ) )
		{
			return false;
		}
		
		// The hold condition is checked against the score at the moment of the change.
		m_AIPlayerManager.CheckHoldCondition( m_HomeTeamPoint, m_AwayTeamPoint );
		m_HDLHitScene.m_PlayerPitcher = m_AIPlayerManager.GetPitcher();
		
		// The batter may switch sides to face the new pitcher's hand.
		m_AIPlayerManager.CheckSwitchBatter( m_AIPlayerManager.GetHitter() );
		
		AISimulationTeam simulTeam = m_AIPlayerManager.m_DefenseTeam.GetSimulationTeamData();
		
		// Finds the new pitcher among the simulation's six sub pitchers and swaps him into the
		// starting pitcher slot.
		for ( int i = 0; i < 6; ++ i )
		{
			if( m_HDLHitScene.m_PlayerPitcher.GetCardID() == simulTeam.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() )
			{
				bool bLineUp = simulTeam.m_Pitcher.GetPlayerCardBaseInfo().IsPitcher();
				AISimulationPlayer temp = null;
				
				temp = simulTeam.m_Pitcher;
				simulTeam.m_Pitcher = simulTeam.m_PitcherSub[i];
				// The new pitcher counts as having played today, and his play order comes right
				// after the pitcher he replaces; for example the starter at order 1 gives the
				// first reliever order 2.
				simulTeam.m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
				int playOder = temp.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
				simulTeam.m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = playOder;
				
				// He takes over the defensive position of the pitcher he replaces.
				simulTeam.m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( temp.GetPlayerCardInfo().GetCurrGameDefensePosition() );
				simulTeam.m_Pitcher.m_DefensePosition = temp.m_DefensePosition;					
				
				bool bSwapCheck = false;
				
				// In NL, when the outgoing pitcher's card is not a pitcher card, he is traded with
				// a pitcher on the bench instead of going back to the sub pitchers.
				if( simulTeam.m_eLeague == TEAM_LEAGUE.NL && bLineUp == false )
				{
					for( int j = 0; j < 6; j++ )
					{
						if( simulTeam.m_BatterSub[j].GetPlayerCardBaseInfo().IsPitcher() )
						{
							bSwapCheck = true;

							AISimulationPlayer Temp2 =  simulTeam.m_BatterSub[j];
							simulTeam.m_BatterSub[j] = temp;
							simulTeam.m_PitcherSub[i] = Temp2;
						}
					}
				}
				
				if( !bSwapCheck )
					simulTeam.m_PitcherSub[i] = temp;

				// In NL the pitcher bats ninth, so batting slot 8 follows the new pitcher.
				if( simulTeam.m_eLeague == TEAM_LEAGUE.NL )
					simulTeam.m_BatterLineup[8] = simulTeam.m_Pitcher;

				// 등판 등록
				break;
			}
		}
		
		changePlayer.CalcAIStat();
		
		// Saved before the admission scene so a resume keeps the new pitcher.
		SaveOnGameData( );
		
		// Records that this change came through the pitcher-change button path.
		m_bChangePitcherByBtn = true;
		
		m_HDLHitScene.StartPitcherAdmission();
		
		return true;
	}
	
	public byte OnDefenceChangeComplateButton( AIPlayer defencePlayer, AIPlayer changePlayer )
	{
		// Return codes: 1 when the new player's stat for the replaced position is negative,
		// meaning he cannot play there; 2 when the AI manager rejects the change; 0 on success,
		// after the simulation lineup is updated and the game saved.
		int nTemp = (int)changePlayer.m_AIPlayerData.GetPlayerCardInfo().GetBatterPositionStat( (BPLAYER_DEF_POSITION)defencePlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() );
		if( nTemp < 0 )
		{
			return 1;
		}
		
		if( !m_AIPlayerManager.ChangeDefencePlayer( defencePlayer, changePlayer ) )
		{
			return 2;
		}
	
		// Resets the hitter and the auto-tracking start so the new fielder's position is used from
		// the next play.
		m_AIPlayerManager.InitilaizeResetHitter();
		m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;
		
		// A new catcher has to be bound to the hit scene, which keeps its own catcher reference.
		if( AIPLAYER_ROLE.eAPR_CATCHER == changePlayer.GetAIRole() )
		{
			m_HDLHitScene.m_PlayerCatcher = changePlayer;
		}

		AISimulationTeam simulTeam = m_AIPlayerManager.m_DefenseTeam.GetSimulationTeamData();
		
		// Lineup slot of the incoming player on the defending team; the simulation lineup entry at
		// that slot is swapped with his bench entry.
		int id = m_AIPlayerManager.m_DefenseTeam.GetBatterCurrLineUP(changePlayer);
		
		
		
		int nSubCount ;
		// The bench size comes from the attacking team's simulation data: a league value of 0
		// means 5 bench batters, anything else 6.
		if((int)GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == 0)
		{
			nSubCount = 5;
		}
		else
		{
			nSubCount = 6;
		}
		
		for ( int i = 0; i < nSubCount; ++ i )
		{
			if( changePlayer.GetCardID() == simulTeam.m_BatterSub[i].GetPlayerCardInfo().GetCardID() )
			{
				AISimulationPlayer temp = null;
				
				// The bench player takes the lineup slot, is marked as having played and inherits
				// the position; the replaced player goes to the bench.
				temp = simulTeam.m_BatterLineup[id];
				simulTeam.m_BatterLineup[id] = simulTeam.m_BatterSub[i];
				simulTeam.m_BatterLineup[id].GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
				simulTeam.m_BatterLineup[id].GetPlayerCardInfo().SetCurrGameDefensePosition( temp.GetPlayerCardInfo().GetCurrGameDefensePosition() );
				simulTeam.m_BatterLineup[id].m_DefensePosition = temp.m_DefensePosition;	
				simulTeam.m_BatterSub[i] = temp;
				// 수비 포지션 교체
				break;
			}
		}
		
		changePlayer.CalcAIStat();
		
		// Counts the defender-change mission.
		m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_DEFENDER, 1, true );
		
		SaveOnGameData();
		
		return 0;
	}
	
	public bool OnAttackPlayerChange( AIATK_PLAYER_ROLE role, AIPlayer changePlayer )
	{
		// Pinch hitter or pinch runner. A hitter change rebinds the hit scene's batter; a runner
		// change needs a runner on that base. Afterwards the simulation lineup swaps in the bench
		// player, the game is saved and a batter admission plays.
		if( AIATK_PLAYER_ROLE.eAAPR_HITTER == role )
		{
			if( !m_AIPlayerManager.ChangeBatter( changePlayer ) )
			{
				return false;
			}
			
			m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();
		}
		else
		{
			// An empty base gives false with nothing changed.
			AIPlayer runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( role );

			if( null == runner )
			{
				return false;	// 베이스 안에 선수없을때는 return false
			}
			
			// The minimap swaps the marker while it still knows the old runner, before
			// ChangeRunner replaces him.
			m_Minimap.ChangePlayer( runner, changePlayer );

			if( !m_AIPlayerManager.ChangeRunner( role, changePlayer ) )
			{
				return false;
			}
		}

		m_AIPlayerManager.InitilaizeResetHitter();
		m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;
		
		AISimulationTeam simulTeam = m_AIPlayerManager.m_AttackTeam.GetSimulationTeamData();
	
		// The incoming player's slot in the batting order; the bench swap below uses it as the
		// lineup index.
		int id = m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP( changePlayer );
		
		int nSubCount ;
		if((int)GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == 0)
		{
			nSubCount = 5;
		}
		else
		{
			nSubCount = 6;
		}
		
		for ( int i = 0; i < nSubCount; ++ i )
		{
			
			if( changePlayer.GetCardID() == simulTeam.m_BatterSub[i].GetPlayerCardInfo().GetCardID() )
			{
				AISimulationPlayer temp = null;
				
				temp = simulTeam.m_BatterLineup[id];
				simulTeam.m_BatterLineup[id] = simulTeam.m_BatterSub[i];
				simulTeam.m_BatterLineup[id].GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
				simulTeam.m_BatterLineup[id].GetPlayerCardInfo().SetCurrGameDefensePosition( temp.GetPlayerCardInfo().GetCurrGameDefensePosition() );
				simulTeam.m_BatterLineup[id].m_DefensePosition = temp.m_DefensePosition;	
				simulTeam.m_BatterSub[i] = temp;
				
				// If the replaced player had a pitcher card, the newcomer also becomes the team's
				// pitcher entry, so the pitcher reference never points to a player on the bench.
				if( temp.GetPlayerCardBaseInfo().IsPitcher() )
				{
					simulTeam.m_Pitcher = simulTeam.m_BatterLineup[id];
				}
				break;
			}
		}
		
		changePlayer.CalcAIStat();
		// The minimap is refreshed after the swap so names and markers match.
		m_Minimap.UpdatePlayerInfo();
		
		SaveOnGameData();
		
		m_HDLHitScene.StartBatterAdmission();

		return true;
	}
	
	public void SetDefenceFormation( DEF_FORMATION def )
	{
		// The formation enum's value is used as the defence shift ID.
		m_AIPlayerManager.m_DefenseTeam.ChangeDefenseShift( (uint)def );
	}
	#endregion 
	
	/// <summary>
	/// Returns false in both cases. While the text broadcast runs, the back press goes to the text
	/// broadcast manager; otherwise the main UI handles it.
	/// </summary>
	public override bool OnBackButton( )
	{
		//로비로 돌아가지 못하게 하려면 true , 돌아가게 할려면 false
		if( m_TBCManager.m_SimulationManager.m_TextBroadCast )
		{
			m_TBCManager.OnBackButton();
			return false;
		}

		m_MainUI.OnBackBtn();
		return false;
	}

	/// <summary>
	/// Exit and progress buttons are not handled and return false.
	/// </summary>
	public override bool OnExitButton(){ return false; }
	
	public override bool OnProgressButton( ){   return false; }
	
	//======================================================
	// Network Communication
	//======================================================
	
	public void _REQ_BATTLE_ENTER_GAME()
	{
		// Shows loading, then sends the inning and both scores as bytes. The first score is my
		// team's, taken from the home or away total by whose ground it is; each value is cast to
		// byte, so 300 would be sent as 44.
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		byte homeP = GlobalData.IsMyHomeGround() ? (byte)m_HomeTeamPoint : (byte)m_AwayTeamPoint;
		byte awayP = GlobalData.IsMyHomeGround() ? (byte)m_AwayTeamPoint : (byte)m_HomeTeamPoint;
		
		// Packet layout: inning, my score, opponent score, each one byte; A_BATTLE_ENTER_GAME
		// answers in OnReceiveServerMessage.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_BATTLE_ENTER_GAME );
		NETMANAGER.Write.Serialize((byte)GetInning());
		NETMANAGER.Write.Serialize(homeP);
		NETMANAGER.Write.Serialize(awayP);
		NETMANAGER.Write.SerializeEnd();
	}
	
	//====================================================
	// 배속시 들어가는 패킷
	public void _REQ_DOUBLE_SPEED_PLAY(int nCost)
	{
		// Waiting until A_DOUBLE_SPEED_PLAY arrives; IsWaitingPacket reports it.
		m_bWaitingPacket = true;
		
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_DOUBLE_SPEED_PLAY );
		NETMANAGER.Write.Serialize( nCost );
		// Sends the cost, the game mode as a byte, and a match UID that is set only in league mode
		// and is 0 in every other mode.
		NETMANAGER.Write.Serialize( (byte)GlobalData.g_eGameMode );
		
		int nMatchUID = 0;
		switch( (int)GlobalData.g_eGameMode )
		{
		case (int)GAME_MODE.LEAGUE:	// 리그전
			nMatchUID = m_LevelManager.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)SchedulePlayType.League].nMatchUID;
			break;
		}
		
		NETMANAGER.Write.Serialize( nMatchUID );
		NETMANAGER.Write.SerializeEnd();
	}
	//====================================================
	
	public void StartTBC()
	{
		// 야구하기 > 자동하기로 넘어갈 때 미션체크
		m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOPLAY, 1, true );
		
		// Hand play to text broadcast at game start. Play is paused, the text broadcast manager
		// takes over, and pitcher awards are synced in both directions. Both teams' lineups are
		// rearranged, the game is saved, the batting team is re-initialised and the lineup BGM
		// fades out.
		m_pause = true;
		m_TBCManager.m_On = true;
		
		m_LevelManager.m_MissionManager.IS_AI_PLAY = true;
		
		// The scoreboard is set up before the pitcher info sync, so the broadcast starts from the
		// current score.
		m_TBCManager.m_SimulationManager.SetScoreBoard();
		// Awards from the simulation come in first, then the live ones go out, so both sides hold
		// the same values.
		TBCToPlayPitcherInfo( );
		PlayToTBCPitcherInfo( );

		m_TBCManager.m_SimulationManager.m_TextBroadCast = true;
		m_TBCManager.m_Time = float.MaxValue;
		m_TBCManager.m_InBatterBox = true;
		
		m_TBCManager.m_SimulationManager.UpdateScoreBoard( true, false );
		
		// Both teams close the inning and rearrange their lineup positions.
		for ( int i = 0; i < 2; ++i )
		{
			m_AIPlayerManager.m_TeamManager[i].CloseInning(); // 선수 위치 재조정
			m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();
		}
		
		// Saved after the lineups are rearranged.
		SaveOnGameData();
		
		// The batting team, away in a top half and home in a bottom half, is initialised again.
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			m_AIPlayerManager.ReInitializeTeam( TEAM_TYPE.eTM_AWAY ); // 선수 위치 재조정	
		}
		else
		{
			m_AIPlayerManager.ReInitializeTeam( TEAM_TYPE.eTM_HOME ); // 선수 위치 재조정
		}
		
		
		// The lineup music fades out and the idle crowd sound takes over.
		GlobalData.GetIngameSoundMgr().FadeOutBGM( GAME_BGM.eGBGM_LINEUP );
		GlobalData.GetIngameSoundMgr().PlaySound( GAME_SOUND.eGS_SPECTATORIDLE );
		
		m_TBCManager.m_SimulationManager.InBatterBox( );
		m_TBCManager.OnEnter( );
		
		// The hand-play UI is closed last, after the broadcast has started.
		m_MainUI.OnExit();
	}

	public void PlayToTBC( bool bTurnChangeOrStart = false )
	{
		// Hand play to text broadcast in the middle of a game. Commentary and the hand-play UI
		// stop first; unlike StartTBC, only outgoing pitcher info is synced. bTurnChangeOrStart
		// tells the scoreboard update whether this happens at a turn change or game start.
		m_CommentaryManager.StopSound();
		m_MainUI.OnExit();
		
		// Clears the inning-count tracking flag that GoGameEnd and GoMainmenu check before sending
		// their event.
		GlobalData.g_bCheckPlayInningCount = false;
		
		// 야구하기 > 자동하기로 넘어갈 때 미션체크
		m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOPLAY, 1, true );
		
		// Pausing hands the frame updates to the text broadcast manager.
		m_pause						= true;
		m_TBCManager.m_On 			= true;
		
		m_LevelManager.m_MissionManager.IS_AI_PLAY = true;
		
		// Here the batter enters the box before the scoreboard is set up.
		m_TBCManager.m_SimulationManager.InBatterBox();
		m_TBCManager.m_SimulationManager.SetScoreBoard();

		PlayToTBCPitcherInfo( );
		
		m_TBCManager.m_SimulationManager.m_TextBroadCast = true;
		m_TBCManager.m_Time = float.MaxValue;
		m_TBCManager.m_InBatterBox = true;
		
		// The second argument is true here, while StartTBC passes false.
		m_TBCManager.m_SimulationManager.UpdateScoreBoard( bTurnChangeOrStart,  true );
		
		for ( int i = 0; i < 2; ++i )
		{
			m_AIPlayerManager.m_TeamManager[i].CloseInning( ); // 선수 위치 재조정
			m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();
		}
		
		// Saved after both lineups are closed and rearranged, like in StartTBC.
		SaveOnGameData();
		
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			m_AIPlayerManager.ReInitializeTeam( TEAM_TYPE.eTM_AWAY ); // 선수 위치 재조정	
		}
		else
		{
			m_AIPlayerManager.ReInitializeTeam( TEAM_TYPE.eTM_HOME ); // 선수 위치 재조정
		}
			
		GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
		m_TBCManager.OnEnter( );
	}

	public void	TBCToPlay()
	{
		// Returns from the text broadcast to hand play. The counters and scores are taken from the
		// simulation, both teams' lineups and batting order are rebuilt, the user's role is set
		// from the inning half and home ground, and the game resumes with a turn that keeps the
		// count.
		m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOPLAY, 0, true );
		
		// Unpausing lets the hand-play updates run again.
		m_pause						= false;
		m_TBCManager.m_On 			= false;
		m_TBCManager.OnExit();
		
		m_LevelManager.m_MissionManager.IS_AI_PLAY = false;
		m_TBCManager.m_SimulationManager.m_TextBroadCast = false;
		
		// The simulation's inning, count, outs and scores replace the live ones; home comes from
		// team index 1 and away from index 0.
		m_InningType 				= m_TBCManager.m_SimulationManager.m_InningType;
		m_Inning					= m_TBCManager.m_SimulationManager.m_Inning;
		m_OutCount		 			= m_TBCManager.m_SimulationManager.m_OutCount;
		m_StrikeCount 				= m_TBCManager.m_SimulationManager.m_StrikeCount;
		m_BallCount 				= m_TBCManager.m_SimulationManager.m_BallCount;
		m_HomeTeamPoint	 			= m_TBCManager.m_SimulationManager.m_Team[1].m_Score;
		m_AwayTeamPoint	 			= m_TBCManager.m_SimulationManager.m_Team[0].m_Score;

		// The hand-play UI is reopened and filled from the restored counters.
		m_MainUI.OnEnter();
		m_MainUI.SetTeamActive( (int)m_InningType );
		m_MainUI.SetInningText( m_Inning, (int)m_InningType );
		m_MainUI.SetTeamPoint( 0, m_AwayTeamPoint );
		m_MainUI.SetTeamPoint( 1, m_HomeTeamPoint );
		m_MainUI.SetBallCount(m_BallCount);
		m_MainUI.SetStrikeCount( m_StrikeCount );
		m_MainUI.SetOutCount( m_OutCount );
		
		m_Minimap.SetOutCount( m_OutCount );
		
		// Each team leaves attack mode, closes the inning, rearranges lineup positions and
		// continues from its saved batting order slot.
		for ( int i = 0; i < 2; ++i )
		{
			m_AIPlayerManager.m_TeamManager[i].SetAttackTeam( false );
			m_AIPlayerManager.m_TeamManager[i].CloseInning();
			m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();
			m_AIPlayerManager.m_TeamManager[i].SetCurrBatterOrder( m_TBCManager.m_SimulationManager.m_Team[i].m_CurrBatterLineUp );
		}
		
		// The user pitches in a top half at home, or in a bottom half away, and bats otherwise.
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			m_AIPlayerManager.ReInitializeTeam( TEAM_TYPE.eTM_AWAY ); // 선수 위치 재조정	
			
			if( GlobalData.IsMyHomeGround() )
			{
				SetPlayType( PLAY_SCENE_TYPE.ePST_PITCHER );
			}
			else
			{
				SetPlayType( PLAY_SCENE_TYPE.ePST_BATTER );
			}	
		}
		else
		{
			m_AIPlayerManager.ReInitializeTeam( TEAM_TYPE.eTM_HOME ); // 선수 위치 재조정
			if( GlobalData.IsMyHomeGround() )
			{
				SetPlayType( PLAY_SCENE_TYPE.ePST_BATTER );
			}
			else
			{
				SetPlayType( PLAY_SCENE_TYPE.ePST_PITCHER );
			}
		}

		// Awards come back first, then runners and box score, then everything is saved.
		TBCToPlayPitcherInfo( );
		ApplyGameData();
		SaveOnGameData();
		
		// bStartInning and bNextBatter are false, so the restored balls and strikes are kept and
		// no first-inning routing happens.
		StartTurn( false, false );
	}

	public void SetMissionGameState( bool set )
	{
		// Records the mission state for the pitch about to start: offence or defence by the user's
		// role, the current inning, whether there are two strikes and whether any runner is on.
		// The false branch resets all of these to 0; only the last record call passes true.
		if( set )
		{
			if( PLAY_SCENE_TYPE.ePST_BATTER == m_PlayType )			//Offence
			{
				m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_OFFENCE,1 , false);
				m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_DEFENCE,0 , false);
			}
			else if( PLAY_SCENE_TYPE.ePST_PITCHER == m_PlayType )	//Defence
			{
				m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_DEFENCE,1 , false);
				m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_OFFENCE,0 , false);
			}
			
			// Counted once for the runner-on-base check below.
			int runnerCount = m_AIPlayerManager.GetBaseRunnerCount();
			
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_GAME_EVENT_END,1 , false);
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CURRENT_INNING , (int)m_Inning, false);
			// 1 only at exactly two strikes.
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_2S , ((m_StrikeCount == 2) ? 1 : 0 ), false);
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_RUNNER_BASE , ((runnerCount > 0) ? 1 : 0 ),true );
		}
		else
		{
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_GAME_EVENT_END,0 , false);
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_OFFENCE,0 , false);
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_DEFENCE,0 , false);
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CURRENT_INNING , 0, false );
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_2S , 0, false);
			m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_RUNNER_BASE , 0, true );
		}
	}

	void OnThrowRelayButton()
	{
		// Only a fielding user sends the relay throw, with no target base.
		if( PLAY_SCENE_TYPE.ePST_BATTER == m_PlayType )
		{
		}
		else
		{
			m_HDLHitScene.OnThrowButton( AIBASE_PLAYER_ROLE.eABPR_NONE );
		}			
	}
	
	public void CelarMinimap()
	{
		m_Minimap.ClearAllPlayer();
	}

	#region AI_Func
	
	bool PitcherChange( )
	{
		// AI reliever logic for the opponent's fielding team. runScoore is the fielding team's
		// lead. A starter is pulled only after allowing the set run limit or dropping to the
		// stamina limit. Relievers are checked against their own run limit, and some are kept by
		// chance. A reliever slot is then picked by score and inning, and late innings also bring
		// in set-up men, RP2 or the closer.
		AISimulationDataReader reader = GlobalData.GetLevelManager().m_AISimulationData;

		AIPlayer atkPlayer = m_AIPlayerManager.GetPitcher( );
		AIPlayer startPlyaer = null;
		
		// Lead of the fielding team: home minus away in a top half, away minus home in a bottom
		// half. A 2-run lead gives 2, and trailing by 3 gives -3.
		int runScoore = 0;
		
		// The fielding team's starter is used to tell whether the current pitcher is still the
		// starter.
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			runScoore = m_HomeTeamPoint - m_AwayTeamPoint;
			startPlyaer = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher;
		}
		else if( INNING_TYPE.eIT_BOTTOM == m_InningType )
		{
			runScoore = m_AwayTeamPoint - m_HomeTeamPoint;
			startPlyaer = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher;
		}
		
		// bCheckStarterChange is set only for a tired or battered starter, bCheckOtherChange only
		// for a reliever.
		bool bCheckStarterChange = false;
		bool bCheckOtherChange = false;
		
		if( atkPlayer == startPlyaer )
		{
			// Runs allowed today at or above the starter run limit from the AI data.
			if( atkPlayer.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) >= reader.GetDataInt( AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN ) )
			{
				bCheckStarterChange = true;
			}
			
			// The stamina limit in the table is a percentage; 30 becomes 0.30 and is compared with
			// the stamina rate.
			if( atkPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() <= reader.GetData( AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA ) / 100.0f )
			{
				bCheckStarterChange = true;
			}
			
			if( !bCheckStarterChange )
			{
				return false;
			}
		}
		else
		{	bool bcheck = true;
		
			// From the sixth inning, a reliever protecting a 1 to 3 run lead, or any reliever from
			// the eleventh inning, skips the usual check; only the late-inning rules below can
			// replace him.
			if(m_Inning >= 6)
			{
				if(runScoore <= 3 && runScoore > 0 )
				{
					bcheck = false;
				}
				else if(m_Inning >= 11 )
				{
					bcheck = false;
					
				}
				
			}
			
			// The reliever run and stamina limits, like the starter's.
			if(bcheck == true)
			{
				if( atkPlayer.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) >= reader.GetDataInt( AI_SIMULATION_DATA.eASD_RPITCHER_CHANGE_RUN ))
				{
					bCheckOtherChange = true;
				}
				
				if( atkPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() <= reader.GetData( AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA ) / 100.0f )
				{
					bCheckOtherChange = true;
				}
			}
		}
		
		// A pitcher flagged for change is replaced from a slot chosen by the score; the first slot
		// that ChangePitcher can fill ends the method.
		if( bCheckOtherChange || bCheckStarterChange )
		{
			if( bCheckOtherChange )
			{
				// Range(0, 4) returns 0 to 3, so a reliever stays in on one chance in four.
				int percent = UnityEngine.Random.Range(0,4);
				if( percent == 0 )
				{
					return false;	// 25퍼센트 확률 기회
				}
			}
			
			// Early innings with a lead go to RP1.
			if( m_Inning <= 5 && runScoore > 0 )
			{
				if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP1 ) )
				{
					return true;
				}
			}
			
			// A tie in the tenth inning also goes to RP1.
			if( m_Inning == 10 && runScoore == 0)
			{
				if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP1 ) )
				{
					return true;
				}
			}
			
			// A lead of more than 3 runs goes to RP1.
			if( runScoore > 3 )
			{
				if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP1 ) )
				{
					return true;
				}
			}
			
			// A tie or a deficit of 1 to 2 goes to RP3, and a deficit of 3 or more goes to the
			// long reliever below.
			if( runScoore <= 0 && runScoore >= -2 )
			{
				if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP3 ) )
				{
					return true;
				}
			}

			if( runScoore <= -3 )
			{
				if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_LRP ) )
				{
					return true;
				}
			}
		}

		// Late-inning rules. They run when no reliever was flagged, or when the starter was. A
		// starter who is neither tired nor battered has already returned false above.
		if( !bCheckOtherChange || bCheckStarterChange )
		{
			///**9회마운드에 내려간 이후 전략을 강체화함 
			 if( m_Inning >= 9)
			{
				// From the ninth inning, the closer comes in when the outs still to get cover the
				// number needed for a hold and the fielding team leads, unless he is already
				// pitching. For example with 1 out, 3 - 1 = 2 outs remain.
				int nOutCount = m_AIPlayerManager.GetHoldConditionOutCount( m_HomeTeamPoint, m_AwayTeamPoint );

				// With 0 outs, 3 outs remain to get, which covers any hold requirement of 3 or
				// fewer.
				if( ( 3 - m_OutCount ) >= nOutCount && runScoore > 0 )
				{
					if( atkPlayer.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_CLOSER )
					{
						if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_CLOSER ) )
						{
							return true;
						}
					}
				}
			}

			// Eighth inning with a 1 to 3 run lead calls the set-up man, and a tie in the twelfth
			// inning does the same below.
			if( m_Inning == 8 && runScoore <= 3 && runScoore > 0)
			{
				if( atkPlayer.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP )
				{
					if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_SETTUP ) )
					{
						return true;
					}
				}
			}
			
			if( m_Inning == 12 && runScoore == 0 )
			{
				if( atkPlayer.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP )
				{
					if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_SETTUP ) )
					{
						return true;
					}
				}
			}
			
			// Sixth and seventh innings with a 1 to 3 run lead go to RP2, and so does a tie in the
			// eleventh.
			if( m_Inning == 6 || m_Inning == 7 )
			{
				if( runScoore <= 3 && runScoore > 0)
				{
					if( atkPlayer.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_RP2 )
					{
						if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP2 ) )
						{
							return true;
						}
					}
				}
			}
			
			if( m_Inning == 11 && runScoore == 0 )
			{
				if( atkPlayer.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_RP2 )
				{
					if( ChangePitcher( BPLAYER_RP_SLOT.eBRPS_RP2 ) )
					{
						return true;
					}
				}
			}
		}

		return false;
	}
	
	bool ChangePitcher( BPLAYER_RP_SLOT slot )
	{
		// Brings in a reliever for the given slot. The slot's own pitcher is used when he is a
		// different player, has not pitched today and has at least 30% stamina. If the current
		// pitcher already holds that slot and has stamina left, nothing changes. Otherwise the
		// unused sub with the most stamina is taken, with the eBRPS_MAX sub as the last choice.
		bool bChange = false;
		int changeIndex = 0;
		AIPlayer subPitcher = null;

		AIPlayer atkPlayer = m_AIPlayerManager.GetPitcher( );

		// The sub pitcher list is indexed by relief slot.
		subPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher( (int)slot );
		if( null != subPitcher && subPitcher != atkPlayer )
		{
			if( 0 == subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) )
			{
				// 0.3f is the 30% stamina minimum for the slot's own pitcher.
				if( subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() >= 0.3f )
				{
					bChange = true;
					changeIndex = (int)slot;
				}
			}
			
			if( !bChange )
			{
				// A current pitcher already in the requested slot stays while he has any stamina.
				if( atkPlayer.m_AIPlayerData.m_ReliefSlot == slot )
				{
					if( atkPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() > 0.0f )
					{
						return false;
					}
				}
			}
		}
		
		if( !bChange )
		{
			AIPlayer maxPlayer = null;
			float maxPitcherStamina = 0.0f;
			int maxPitcherIndex = 0;
			
			// Searches every slot up to the closer for an unused sub with the highest stamina;
			// league mode reads league stamina, other modes normal stamina.
			for ( int i = 0; i <= (int)BPLAYER_RP_SLOT.eBRPS_CLOSER; ++i )
			{
				// The requested slot is skipped once a candidate exists, so the search prefers
				// other slots over it.
				if( ( i == (int)slot ) && null != maxPlayer )
				{
					continue;
				}
				
				subPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher( i );
				if( null != subPitcher && subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCardID() > 0 && 0 == subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) )
				{
					float pitcherStamina = 0.0f;
					
					if( GlobalData.g_bLeagueMode )
					{
						pitcherStamina = subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina();
					}
					else
					{
						pitcherStamina = subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStamina();
					}
					
					if( pitcherStamina > maxPitcherStamina )
					{
						maxPlayer					= subPitcher;
						maxPitcherStamina			= pitcherStamina;
						maxPitcherIndex				= i;
					}
				}
			}
			
			// When no regular slot has an unused pitcher, the eBRPS_MAX sub is the last choice,
			// without a stamina check.
			if( null == maxPlayer )
			{// Avanger 
				subPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher( (int)BPLAYER_RP_SLOT.eBRPS_MAX );
				if( null != subPitcher && subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCardID() > 0 && 0 == subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) )
				{
					maxPlayer					= subPitcher;
					maxPitcherIndex				= (int)BPLAYER_RP_SLOT.eBRPS_MAX;
				}
			}
			
			
			if( null != maxPlayer )
			{
				bChange = true;
				changeIndex = maxPitcherIndex;
			}
		}
		
		if( bChange )
		{
			// The change goes through the same path as the button, so the simulation roster, save
			// and admission match a user change. Afterwards the new pitcher is tagged with the
			// requested slot, so later checks see his role.
			subPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher( changeIndex );
			OnPitcherChangeComplateButton( subPitcher );
			subPitcher.m_AIPlayerData.m_ReliefSlot = slot;
			
			GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager Change PITCHER : OTHERTEAM");
			m_AIPlayerManager.Log_ChangePitcher();
			
			return true;
		}
		
		return false;
	}

	bool BatterChange( )
	{
		AISimulationDataReader reader = GlobalData.GetLevelManager().m_AISimulationData;
		
		// AI pinch-hitting for the batting opponent, from the inning set in the AI data. It
		// applies with a runner in scoring position, or from the eighth inning when the batter
		// already has a hit today. The best unused bench batter who can play the position is
		// chosen when he clearly beats the batter against this pitcher's hand.
		if( m_Inning >= reader.GetData( AI_SIMULATION_DATA.eASD_BATTER_CHANGE_INNING )  )
		{
			AIPlayer defPlayer = m_AIPlayerManager.GetPitcher( );
			AIPlayer atkPlayer = m_AIPlayerManager.GetHitter( );
			
			bool bCheckCondition = false;
			
			if( m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() )
			{
				bCheckCondition = true;
			}
			else if( atkPlayer.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits() > 0 && m_Inning >= 8 )
			{
				bCheckCondition = true;
			}
			
			if( bCheckCondition )
			{
				bool bLH = false;
				
				// LTLH and LTRH hands use the batters' LP stat, and every other hand uses the RP
				// stat.
				if( defPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH ||
				    defPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH )
				{
					bLH = true;
				}
				
				float SrcBaseLH = 0.0f;
				float DstBaseLH = 0.0f;
				
				AIPlayer subPlayer = null;
				BPLAYER_DEF_POSITION curPosition = (BPLAYER_DEF_POSITION)atkPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
				AIPlayer maxLHPlayer = null;
				float maxBaseLH = 0.0f;
				int maxBaseLHIndex = 0;
				
				// Only the first five bench slots are searched.
				for ( int i = 0; i < 5; ++i )
				{
					subPlayer = m_AIPlayerManager.m_AttackTeam.GetSubBatter( i );
					// A candidate must not have played today, and his batter position must be able
					// to cover the current batter's defensive position.
					if( subPlayer != null && 
						0 == subPlayer.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES )
						&& Utility.CheckPositionDefence(curPosition, subPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterPositionID()))
					{
						if( bLH )
						{
							SrcBaseLH = atkPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatLP();
							DstBaseLH = subPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatLP();
						}
						else
						{
							SrcBaseLH = atkPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatRP();
							DstBaseLH = subPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatRP();
						}
						
						// The candidate has to beat the batter's stat times the revision factor;
						// with a factor of 1.2 and a batter at 50, he needs more than 60. Among
						// those, the highest stat wins.
						if( DstBaseLH > SrcBaseLH * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_REVISION) )
						{
							if( DstBaseLH > maxBaseLH )
							{
								maxLHPlayer = subPlayer;
								maxBaseLH = DstBaseLH;
								maxBaseLHIndex = i;
							}
						}
					}
				}
				
				// The button flag is cleared because this change comes from the AI.
				if( null != maxLHPlayer )
				{
					m_bChangeBatterByBtn = false;
					
					AISimulationTeam simulTeam = m_AIPlayerManager.m_AttackTeam.GetSimulationTeamData();
					
					if( simulTeam.m_CurrBatterLineUp == 8 && simulTeam.m_eLeague == TEAM_LEAGUE.NL )
					{//category	NEED 9 PLAYERS OFFENSIVE LINEUP
						return false;
					}
					
					// After the live swap, the simulation lineup slot takes the bench player, who
					// inherits the position, and the replaced batter takes his bench slot.
					if( m_AIPlayerManager.ChangeBatter( maxLHPlayer ) )
					{
						m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();
						
						m_AIPlayerManager.InitilaizeResetHitter();
						m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;
						
						// Lineup slot of the pinch hitter after ChangeBatter, used as the index
						// into the simulation lineup.
						int id = m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(maxLHPlayer);
		
						AISimulationPlayer changePlayer = simulTeam.m_BatterLineup[id];
						simulTeam.m_BatterLineup[id] = simulTeam.m_BatterSub[maxBaseLHIndex];
						
						simulTeam.m_BatterLineup[id].GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
						simulTeam.m_BatterLineup[id].GetPlayerCardInfo().SetCurrGameDefensePosition( changePlayer.GetPlayerCardInfo().GetCurrGameDefensePosition() );
						simulTeam.m_BatterLineup[id].m_DefensePosition = changePlayer.m_DefensePosition;	
						simulTeam.m_BatterSub[maxBaseLHIndex] = changePlayer;
					
						m_HDLHitScene.m_PlayerBatter.CalcAIStat( );
						
						SaveOnGameData();
						GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager Change BATTER : OTHERTEAM");
						m_AIPlayerManager.Log_ChangeBatter();
						
						m_HDLHitScene.StartBatterAdmission();
					}

					// Returns true whenever a candidate passed, so StartTurn does not call
					// PlayerAdmission after this.
					return true;
				}
			}
		}
		
		return false;
	}
	
	#endregion 

	void OnDrawGizmos()
	{
		// Editor debug drawing: AI players, the configured strike zone as a blue rectangle, the
		// final pitch point as a small red sphere, and the hit scene and simulation gizmos.
		if( null != m_AIPlayerManager )
		{
			m_AIPlayerManager.OnDrawGizmos();
		}		
	
		if( null != m_LevelManager )
		{
			float xPos = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
			float yPos = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
			
			// The rectangle's left edge is at minus half the zone width. Its bottom y is the width
			// plus the height, and its top y is the height alone; with width 0.5 and height 0.6 it
			// spans x -0.25 to 0.25 and y 1.1 to 0.6.
			xPos = m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
			yPos += m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
			
			Vector2 start = new Vector2( xPos, yPos );
			Vector2 end = new Vector2( start.x + m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH), m_LevelManager.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT) );
			
			// All four edges are drawn at z -0.05.
			Gizmos.color = Color.blue;
			Gizmos.DrawLine( new Vector3( start.x, start.y, -0.05f), new Vector3( end.x, start.y, -0.05f) );
			Gizmos.DrawLine( new Vector3( start.x, start.y, -0.05f), new Vector3( start.x, end.y, -0.05f) );
			Gizmos.DrawLine( new Vector3( start.x, end.y, -0.05f), new Vector3( end.x, end.y, -0.05f) );
			Gizmos.DrawLine( new Vector3( end.x, start.y, -0.05f), new Vector3( end.x, end.y, -0.05f) );
		}
		
		if( null != m_HDLHitScene )
		{
			Gizmos.color = Color.red;
			
			// The pitch point is drawn at the same z as the rectangle.
			Vector3 pitchPos = m_HDLHitScene.m_PitchFinalPos;
			pitchPos.z = -0.05f;
			Gizmos.DrawSphere( pitchPos, 0.01f );
			m_HDLHitScene.OnDrawGizmos();
		}
		
		if( null != m_TBCManager && null != m_TBCManager.m_SimulationManager )
		{
			m_TBCManager.m_SimulationManager.OnDrawGizmos();
		}
	}

	public void PlayHDAnmation()
	{
		m_HDLHitScene.PlayHDAnmation();
	}

	public void PlayHDAnmation( float fInvokeTime )
	{
		// A positive delay schedules the parameterless overload through Unity's Invoke by method
		// name; zero or less plays the animation at once.
		if( fInvokeTime > 0.0f )
		{
			Invoke( "PlayHDAnmation", fInvokeTime );
		}
		else
		{	
			PlayHDAnmation();
		}
	}

	public void OnEnterHomeRunScene()
	{
		// Preparation that the AI players need before the home run scene.
		m_AIPlayerManager.HomeRunScenePreWork();
	}
		
	
	void OnGUI()
	{
		// Debug tool shown only while m_bPlayerTool is set. The buttons add runners, change outs,
		// strikes, balls and innings directly, and toggle the hit scene's test modes; the counter
		// buttons skip the normal game flow checks.
		if( m_bPlayerTool )
		{
			int nLeft = 10;
		
			if( GUI.Button( new Rect( nLeft, 10, 80, 30 ), "1루주자" )) 
			{
				m_AIPlayerManager.TOOLAddRunner( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
			}
			
			if( GUI.Button( new Rect( nLeft, 50, 80, 30 ), "2루주자" )) 
			{
				m_AIPlayerManager.TOOLAddRunner( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
			}
	
			if( GUI.Button( new Rect( nLeft, 90, 80, 30 ), "3루주자" )) 
			{
				m_AIPlayerManager.TOOLAddRunner( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
			}	
			
			// Out buttons call the raw counters; "Out+" also credits the pitcher, and "Out-" does
			// not take it back.
			if( GUI.Button( new Rect( nLeft, 130, 80, 30 ), "Out+" )) 
			{
				IncOutCount();
			}
			
			if( GUI.Button( new Rect( nLeft, 170, 80, 30 ), "Out-" )) 
			{
				DecOutCount();
			}	
			
			// Tool strike and ball changes save immediately because they pass true.
			if( GUI.Button( new Rect( nLeft, 210, 80, 30 ), "Strike+" )) 
			{
				IncStrikeCount(true);
			}		
			
			if( GUI.Button( new Rect( nLeft, 250, 80, 30 ), "Strike-" )) 
			{
				DecStrikeCount();
			}								

			if( GUI.Button( new Rect( nLeft, 290, 80, 30 ), "Ball+" )) 
			{
				IncBallCount(true);
			}		
			
			if( GUI.Button( new Rect( nLeft, 330, 80, 30 ), "Ball-" )) 
			{
				DecBallCount();
			}
			
			// Inning buttons change only the number and the banner, not the half.
			if( GUI.Button( new Rect( nLeft, 370, 80, 30 ), "Inning+" )) 
			{
				IncInningCount();
			}

			if( GUI.Button( new Rect( nLeft, 410, 80, 30 ), "Inning-" )) 
			{
				DecInningCount();
			}			
			
			// The label shows the hit scene's current setting; a press toggles it.
			if( m_HDLHitScene.GetAutoHit() )
			{
				if( GUI.Button( new Rect( nLeft, 450, 80, 30 ), "치기(자동)" )) 
				{
					m_HDLHitScene.TOOLToggleAutoHit();
				}	
			}
			else
			{
				if( GUI.Button( new Rect( nLeft, 450, 80, 30 ), "치기(수동)" )) 
				{
					m_HDLHitScene.TOOLToggleAutoHit();
				}	
			}

			if( m_HDLHitScene.GetStrikeHit() )
			{
				if( GUI.Button( new Rect( nLeft, 490, 80, 30 ), "던지기(중간)" )) 
				{
					m_HDLHitScene.TOOLToggleStrikeHit();
				}	
			}
			else
			{
				if( GUI.Button( new Rect( nLeft, 490, 80, 30 ), "던지기(AI)" )) 
				{
					m_HDLHitScene.TOOLToggleStrikeHit();
				}	
			}
			
			// This toggle flips auto-hit and auto-home-run together.
			if( m_HDLHitScene.GetAutoHomeRun() )
			{
				if( GUI.Button( new Rect( nLeft, 540, 80, 30 ), "홈런(자동)" )) 
				{
					m_HDLHitScene.TOOLToggleAutoHit();
					m_HDLHitScene.TOOLToggleAutoHomeRun();
				}	
			}
			else
			{
				if( GUI.Button( new Rect( nLeft, 540, 80, 30 ), "홈런(수동)" )) 
				{
					m_HDLHitScene.TOOLToggleAutoHit();
					m_HDLHitScene.TOOLToggleAutoHomeRun();
				}				
			}
			

			if( m_HDLHitScene.GetAICodeHit() )
			{
				if( GUI.Button( new Rect( nLeft, 590, 80, 30 ), "AI코드히트" ) ) 
				{
					m_HDLHitScene.TOOLToggleAICodeHit();
				}	
			}
			else
			{
				if( GUI.Button( new Rect( nLeft, 590, 80, 30 ), "AI히트" ) ) 
				{
					m_HDLHitScene.TOOLToggleAICodeHit();
				}				
			}

		}
	}

	#region NETWORK_Func
	
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// Reads each reply field in the order the server writes it, so reads must stay in this
		// order for each protocol.
		switch(pType)
		{
		//====================================================
		// 배속시 들어가는 패킷
		case PROTOCAL_TYPE.A_DOUBLE_SPEED_PLAY:
			// Clears the wait flag set by _REQ_DOUBLE_SPEED_PLAY and hides loading before the
			// reply is read.
			m_bWaitingPacket = false;
		
			GameUI.ActiveLoadingUI( false, string.Empty );
		
			// Result byte first, then an int.
			byte btResult = NETMANAGER.Read.ReadByte();
			int nRemainPoint = NETMANAGER.Read.ReadInt32();
			
			if( 0 == btResult )
			{
				// On success the returned int is subtracted from the player's points, then fast
				// mode starts; error codes are only logged.
				GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint -= nRemainPoint;
				
				m_TBCManager.m_SceneUI.FastModeStart();
			}
			else
			{
				switch( btResult )
				{
				case (byte)PROTOCAL_ERROR_TYPE.E_NOT_ENOUGH_MONEY:
					Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : E_NOT_ENOUGH_MONEY");
					break;
    	    	case (byte)PROTOCAL_ERROR_TYPE.E_INVALID_COST:
    	    		Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : E_INVALID_COST");
    	    		break;
    	    	case (byte)PROTOCAL_ERROR_TYPE.E_INVALID_MATCH:
    	    		Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : E_INVALID_MATCH");
    	    		break;
    	    	case (byte)PROTOCAL_ERROR_TYPE.E_ALREADY_SPEEDUP:
    	    		Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : E_ALREADY_SPEEDUP");
    	    		break;
				default:
					Debug.LogError("A_DOUBLE_SPEED_PLAY ERROR : ERROR CODE INVALID");
					break;
				}
			}
			break;
		//====================================================
		case PROTOCAL_TYPE.A_BATTLE_ENTER_GAME:
				GameUI.ActiveLoadingUI( false, string.Empty );
				m_TBCManager.m_SceneUI.ShowChancePlayPopUp(false);
			
				// Success is 0, followed by the new point total and the next entry point; 1 shows
				// an error popup; other values do nothing.
				byte btSucccess = NETMANAGER.Read.ReadByte();
			
				Debug.Log("A_BATTLE_ENTER_GAME Return : " +  btSucccess);
			
				if( 0 == btSucccess ){
					m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
					GlobalData.g_BattleNextEnterPoint = NETMANAGER.Read.ReadInt32();
					TBCToPlay();
				}else if( 1 == btSucccess ){
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_BATTLEROYAL_2 ),
					BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_ERROR_NORMAL ), false));
				}
				break;
		case PROTOCAL_TYPE.A_GAME_ENTRANCE:
				GameUI.ActiveLoadingUI( false, string.Empty );	

				// Success sets the points to the returned total, cancels the chance play so the
				// simulation does not take the game back, and returns to hand play. The league
				// simulation is then switched to full hand play.
				byte btSucccess2 = NETMANAGER.Read.ReadByte();
			
				if( 0 == btSucccess2 )
				{
					m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
					m_TBCManager.m_SimulationManager.m_ChancePlayCancel = true;
					TBCToPlay();
					
					// The play type changes only after TBCToPlay, so the turn started there still
					// sees the old type.
					GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;
					
					m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_PLAY_TO_AIPLAY, 0, false );
					m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_AIPLAY_TO_PLAY, 1, true );
					
					// Sends the analytics event with the current inning when the league game is
					// now fully played by hand.
					if( GlobalData.g_bLeagueMode )
					{
						if( eGAME_PLAY_TYPE.eGPT_ALL == m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Type )
						{
							FlurryAgent.FlurryEvent( E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_TBC_TO_PLAY, m_Inning.ToString() );
						}
					}
				}
				else if( 1 == btSucccess2 )
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_GAME_PLAY_BUTTON ),
					BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_ERROR_NORMAL ), true));
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_GAME_PLAY_BUTTON ),
						BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_ERROR_INVALID_VALUE ), true));
					
					Debug.LogError("Network: A_GAME_ENTRANCE Error = "+btSucccess2);
				}			
				
				
				break;
				
		case PROTOCAL_TYPE.A_MATCHDAY_ENTRANCE:
				GameUI.ActiveLoadingUI( false, string.Empty );	
				
				// Success subtracts the returned int from the points, like the double-speed reply;
				// codes 1 to 3 and others show error popups.
				byte btSucccess3 = NETMANAGER.Read.ReadByte();
			
				if( 0 == btSucccess3 )
				{
					int nRemainPoint2 = NETMANAGER.Read.ReadInt32();
						
					m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint -= nRemainPoint2;
					m_TBCManager.m_SimulationManager.m_ChancePlayCancel = true;
					TBCToPlay();
					
					GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;
					
					m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_PLAY_TO_AIPLAY, 0, false );
					m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_AIPLAY_TO_PLAY, 1, true );
				}
				else if( 1 == btSucccess3 )
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_BATTLEROYAL_2 ),
					BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_ERROR_NORMAL ), false));
				}
				else if( 2 == btSucccess3 )
				{ 
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_BATTLEROYAL_2 ),
					BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_ERROR_NORMAL ), false));
				}
				else if( 3 == btSucccess3 )
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_BATTLEROYAL_2 ),
					BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_ERROR_INVALID_TEAMUID ), false));
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_BATTLEROYAL_2 ),
					BCommonStringTBL.GetStringG( (uint)UI_RES_STRING.UIS_ERROR_INVALID_TEAMUID ), false));
				}			
		
				break;
		}
	}
	
	public void OnConnectServer()
	{
		
	}
	
	public void OnDisconnectServer()
	{
		
	}
	
	#endregion 

	// NETWORK_FUNC
	void _NOTIFY_GAME_SCENE()
	{
		// Tells the server which game scene is active: battle in network mode, otherwise match day
		// for g_eGameMode 1 and game for 0. Any other value sends nothing, and so does a null
		// writer.
		if( null != NETMANAGER.Write )
		{
			if( GlobalData.g_bNetworkBattleMode )
			{
				NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
				NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_BATTLE);
				NETMANAGER.Write.SerializeEnd();
			}
			// 경기 입장
			else if( GlobalData.g_eGameMode == 1 )//팀스케쥴일때
			{
				NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
				NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_MATCHDAY);
				NETMANAGER.Write.SerializeEnd();
			}
			else if( GlobalData.g_eGameMode == 0 )//리그경기일때
			{
				NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
				NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_GAME);
				NETMANAGER.Write.SerializeEnd();	
			}
		}
	}
	
	// 경기 입장
	public void _REQ_GAME_ENTRANCE(int nEntranceCost)
	{
		// Sends the league match UID and the entrance cost; the reply is A_GAME_ENTRANCE.
		GameUI.ActiveLoadingUI( true, string.Empty );
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_GAME_ENTRANCE );
		NETMANAGER.Write.Serialize( m_LevelManager.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)SchedulePlayType.League].nMatchUID );
		NETMANAGER.Write.Serialize( nEntranceCost );
		NETMANAGER.Write.SerializeEnd();
	}
	
	// 경기 입장 매치데이
	public void _REQ_MATCHDAY_ENTRANCE(int nEntranceCost)
	{
		GameUI.ActiveLoadingUI( true, string.Empty );
		
		// Only the cost is sent; the reply is A_MATCHDAY_ENTRANCE.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MATCHDAY_ENTRANCE );
		NETMANAGER.Write.Serialize( nEntranceCost );
		NETMANAGER.Write.SerializeEnd();
	}
	
	//매치데이 점수인원할때/리그전에서 씀
	public void _NOTIFY_GAME_PITCHER_THROW( uint uiCardUID, float fStamina )
	{
		// Sent only in league mode; the stamina is cast to byte, so 57.8 becomes 57.
		if( GlobalData.g_bLeagueMode )
		{
			NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_PITCHER_THROW );
			NETMANAGER.Write.Serialize( (int)uiCardUID );
			NETMANAGER.Write.Serialize( (byte)(fStamina) );
			NETMANAGER.Write.SerializeEnd();
		}
	}
	
	//이닝을 종료하면서 각각 코드가 들어감
	void BallResult_Batter( ) 
	{
		// Adds a pitching zone marker, with true for batter results and false for pitcher results.
		m_MainUI.AddPitchingZone(true);
	}
	
	//이닝을 종료하면서 각각 코드가 들어감
	void BallResult( ) 
	{
		m_MainUI.AddPitchingZone(false);
	}
	
	public void DeactivePowder()
	{
		m_Powder.SetActive(false);
	}
	
	public void DeactivePowder2()
	{
		m_Powder2.SetActive(false);
	}
	
	void SetStadiumAD()
	{
		// Dresses stadium objects with textures from the ad table row for the loaded ground.
		// Commercial and slide slots use the commercial bundle and path; the logo and dugout slots
		// use the season bundle with their own paths. A slot whose object name is "0" is unused,
		// and objects not found in the scene are skipped.
		BStadiumAdTBL stadiumAdTable = m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_STADIUM_AD_TBL) as BStadiumAdTBL;
		
		BStadiumAd adTable;

		// No row for this ground leaves the stadium's default textures with a warning.
		if( false == stadiumAdTable.FindFromTBL( GlobalData.g_groundFileName, out adTable ) )
		{
			Debug.LogWarning("-SetStadiumAD BStadiumAdTBL Data Error" );
			return;
		}

		// Bundle and file names are prefixes; SetStadiumObj appends the texture name to each.
		string[] bundleName = new string[2];
		bundleName[0] = "AssetBundle_Texture_Commercial_";
		bundleName[1] = "AssetBundle_Texture_Season_";
		
		string[] fileName = new string[3];
		fileName[0] = "Texture/Commercial/";
		fileName[1] = "Texture/Season/A_common/";
		fileName[2] = "Texture/Season/Dugout/";
		
		// Three commercial boards and four slides.
		for ( int i=0; i<3; ++i )
		{
			if( adTable.m_Commercial[i].m_Obj != "0" )
			{
				GameObject go = GameObject.Find( adTable.m_Commercial[i].m_Obj );
				
				if( null != go )
				{
					SetStadiumObj( go, adTable.m_Commercial[i], bundleName[0], fileName[0] );
				}
			}
		}
		
		for ( int i=0; i<4; ++i )
		{
			if( adTable.m_Slide[i].m_Obj != "0" )
			{
				GameObject go = GameObject.Find( adTable.m_Slide[i].m_Obj );

				if( null != go )
				{
					SetStadiumObj( go, adTable.m_Slide[i], bundleName[0], fileName[0] );
				}
			}
		}
		
		// One logo slot from the season bundle under A_common.
		if( adTable.m_Logo.m_Obj != "0" )
		{
			GameObject go = GameObject.Find( adTable.m_Logo.m_Obj );
			
			if( null != go )
			{
				SetStadiumObj( go, adTable.m_Logo, bundleName[1], fileName[1] );
			}
		}
		
		// Two dugout slots from the season bundle under Dugout.
		for ( int i=0; i<2; ++i )
		{
			if( adTable.m_DugOut[i].m_Obj != "0" )
			{
				GameObject go = GameObject.Find( adTable.m_DugOut[i].m_Obj );

				if( null != go )
				{
					SetStadiumObj( go, adTable.m_DugOut[i], bundleName[1], fileName[2] );
				}
			}
		}
	}

	void SetStadiumObj( GameObject go, STADIUM_DEFALUT data, string bundleName, string fileName )
	{
		// With several materials, only those whose name contains the table's material name get the
		// texture; with one material, that material is used directly.
		if( go.GetComponent<MeshRenderer>().materials.Length > 1 )
		{
			for ( int i=0; i<go.GetComponent<MeshRenderer>().materials.Length; ++i )
			{
				// The bundle name is prefix plus texture, and the file name is path plus texture;
				// for example texture X gives AssetBundle_Texture_Commercial_X and
				// Texture/Commercial/X.
				if( go.GetComponent<MeshRenderer>().materials[i].name.Contains( data.m_Mat ) )
				{	
					string commucialBundleName = bundleName + data.m_Tex;
					string commecialFileName = fileName + data.m_Tex;
					
					go.GetComponent<MeshRenderer>().materials[i].SetTexture( "_MainTex", AssetBundleManager.LoadAssetBundleDataNew2( commucialBundleName, commecialFileName, false ) as Texture );
				}
			}
		}
		else
		{	
			string commucialBundleName = bundleName + data.m_Tex;
			string commecialFileName = fileName + data.m_Tex;
			
			go.GetComponent<MeshRenderer>().material.SetTexture( "_MainTex", AssetBundleManager.LoadAssetBundleDataNew2( commucialBundleName, commecialFileName, false ) as Texture );

		}
	}
	
	void SetStadiumObj( GameObject go, STADIUM_EXPEND data, string bundleName, string fileName )
	{
		// Picks one of three textures by season: 0 regular season, 1 post-season, 2 world series.
		int Type = 0;
		
		if( m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeason )
		{
			if( m_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_seriesType == SERIES_TYPE.eST_WORLD_SERIES )
			{
				Type = 2;
			}
			else
			{
				Type = 1;
			}
		}
		
		// Material matching as in the other overload, using the texture chosen by season.
		if( go.GetComponent<MeshRenderer>().materials.Length > 1 )
		{
			for ( int i=0; i<go.GetComponent<MeshRenderer>().materials.Length; ++i )
			{
				if( go.GetComponent<MeshRenderer>().materials[i].name.Contains( data.m_Mat ) )
				{	
					string commucialBundleName = bundleName + data.m_Tex[Type];
					string commecialFileName = fileName + data.m_Tex[Type];
					
					go.GetComponent<MeshRenderer>().materials[i].SetTexture( "_MainTex", AssetBundleManager.LoadAssetBundleDataNew2( commucialBundleName, commecialFileName, false ) as Texture );
				}
			}
		}
		else
		{	
			string commucialBundleName = bundleName + data.m_Tex[Type];
			string commecialFileName = fileName + data.m_Tex[Type];
			
			go.GetComponent<MeshRenderer>().material.SetTexture( "_MainTex", AssetBundleManager.LoadAssetBundleDataNew2( commucialBundleName, commecialFileName, false ) as Texture );

		}
	}
	
	//NEXT_INNING
	public void  GoNextInning()
	{
		// Extends the game by one inning, then changes the half the same way GameEndCheck does
		// when the game is not over.
		m_nEndInning++;
		
		AddInnigCount( );
		ClearBallCount();
		ClearOutCount();
		StartEndTurn( true ); 
	}
	
	public void GameEndCheck()
	{
		// Half-inning end. If the game is not over, runners are cleared and the next half inning
		// begins with a fresh count and outs. Otherwise league and network games go to the result.
		// Other modes show a continue prompt while the end inning is below 9, and go to the result
		// from 9 on.
		if( !IsGameEnd() )
		{
			// 이닝 넘겼는데 서든데스(게임 이어가기)
			// 루상의 주자가 있으면 없애줌
			m_AIPlayerManager.AdjustRunnerPos( true );
			AddInnigCount( );
			ClearBallCount();
			ClearOutCount();
			StartEndTurn( true ); 
		}
		else
		{	
			// Runners are cleared before the result so the final scene shows empty bases.
			if( GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode )
			{
				m_AIPlayerManager.AdjustRunnerPos( true );
		
				GameResult(	);
			}
			else
			{
				// A short game in the default mode asks whether to play on; GoNextInning handles
				// the answer.
				if( m_nEndInning < 9 )
				{
					m_MainUI.ShowUI( HDLSCENE_UI_STATE.INNINGCONTINUE );
				}
				else
				{
					m_AIPlayerManager.AdjustRunnerPos( true );
		
					GameResult(	);
				}
			}
		}
	}
	
	//MAIN_MENU
	public void GoGameEnd()
	{		
		// Releases cached players and assets and forces a collection before loading the result
		// scene.
		GlobalData.GetPlayerCacheManager().ClearAll();
		Resources.UnloadUnusedAssets( );
		
		System.GC.Collect();
		
		#region Notify_Game_Scene
		
		// League games send the inning-count event if it is still pending and go to the league
		// result; network battles and other modes have their own result scenes.
		if( GlobalData.g_bLeagueMode )
		{
			if( GlobalData.g_bCheckPlayInningCount )
			{
				FlurryAgent.FlurryEvent( E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_PLAY_INNING_COUNT, m_Inning.ToString() );
			}
			
			m_LevelManager.ReportLogFile( "HDLSceneManager EndGame ----------------------------------" );
			
			// 리그전은 결과창 => 종합전적 및 TeamRank 로 감
			GlobalData.GetLevelManager().PushScene( GameScene.LeagueMatchResultScene, true );
		}
		else if( GlobalData.g_bNetworkBattleMode )
		{
			GlobalData.GetLevelManager().PushScene( GameScene.BattleMode_ResultScene, true );
		}
		else
		{
			GlobalData.GetLevelManager().PushScene( GameScene.MatchDay_ResultScene, true );
		}
		
		#endregion 
	}
	
	public void GoMainmenu()
	{
		// Leaves the match for the single play menu after clearing the caches, sending the pending
		// inning-count event in league mode and clearing the player manager.
		GlobalData.GetPlayerCacheManager().ClearAll();
		Resources.UnloadUnusedAssets( );
		
		System.GC.Collect();
		
		#region Notify_Game_Scene
		
		if( GlobalData.g_bLeagueMode && GlobalData.g_bCheckPlayInningCount )
		{
			FlurryAgent.FlurryEvent( E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_PLAY_INNING_COUNT, m_Inning.ToString() );
			GlobalData.g_bCheckPlayInningCount = false;
		}
		
		GlobalData.GetLevelManager().PushScene( GameScene.SinglePlayMenuScene, false );
		GlobalData.GetLevelManager().m_PlayerManager.Clear();
		#endregion 
	} 
	
	public void GoAIPlay()
	{
		// Hands the rest of the game to the AI. The chance play is cancelled outside network mode
		// so the simulation keeps control, the mission is counted, and a league game is marked as
		// AI-played with its match record updated.
		if( !GlobalData.g_bNetworkBattleMode )
		{
			m_TBCManager.m_SimulationManager.m_ChancePlayCancel = true;
		}
		
		PlayToTBC( false );
		
		m_LevelManager.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_PLAY_TO_AIPLAY, 1, true );
		
		if( GlobalData.g_bLeagueMode )
		{
			if( eGAME_PLAY_TYPE.eGPT_ALL == GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type )
			{
				FlurryAgent.FlurryEvent( E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_PLAY_TO_TBC, m_Inning.ToString() );
			}
			
			// League state is switched to AI play and the match result is stored as not
			// hand-played.
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_bHandPlay = false;
			GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AI;
			m_LevelManager.m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay = false;
			m_LevelManager.m_GameDataStorage.WriteLeagueMatchResultInfoData();
		}
	}
	
	public void UpdateMatchDayPoint( MATCHDAYRECORD eType )
	{
		// Forwards to the main UI's match-day point display.
		m_MainUI.UpdateMatchDayPoint( eType );
	}
	
	public bool IsMyTeamAttack()
	{
		// The away team bats in a top half and the home team in a bottom half, so my team attacks
		// when that side matches whose ground it is.
		if( INNING_TYPE.eIT_TOP == m_InningType )
		{
			if( !GlobalData.IsMyHomeGround() )
			{
				return true;
			}
		}
		else
		{
			if( GlobalData.IsMyHomeGround() )
			{
				return true;
			}
		}
		
		return false;
	}
}

/*
 * Keeps one hub object alive across scene loads; it builds the game's managers and data readers,
 * drives scene changes and relays platform callbacks. Awake destroys any duplicate, registers this
 * instance with GlobalData and runs Initialize, which may also call LoadData for the table-driven
 * readers. PushScene and PopScene store the target in m_LoadScene, then either load it at once or
 * start the OnLoadScene coroutine. While that coroutine's m_AsyncLoad is not done, further scene
 * moves are ignored. Update ticks the scene-state and mission managers and handles the Android
 * back key. The resume handlers reset the network link, close tutorials and reschedule local push
 * notifications.
 */
using System;
using UnityEngine;//For Playerprefs
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Other code reaches the single instance through GlobalData.GetLevelManager(), which Awake sets
/// up.
/// </summary>
public class s_LevelManager : MonoBehaviour 
{
	/// <summary>
	/// Period in seconds that the countdown in Update is reset to each time it drops below zero.
	/// </summary>
	private const float												m_fGCCollectTime = 3.3f;
	private float													m_fRemainGCCollectTime = .9f;

	/// <summary>
	/// Scene name kept for other code to read through GetLoadSceneName; only SetLoadSceneName
	/// changes it here.
	/// </summary>
	private string													m_LoadSceneName = "HitDefenceLocalScene";

	[HideInInspector]
	private LogoSceneManager m_LogoSceneMAnager;	// 로고 씬 매니저



	[HideInInspector]
	public SceneManager											m_GameSceneManager = null;
	[HideInInspector]
	public SplineData m_SplineData;
	[HideInInspector]
	public BallDataReader										m_BallDataManager;
	[HideInInspector]
	public BallDataReader										m_AIBallDataManager;
	[HideInInspector]
	public GameConfigReader										m_GameConfig;
	[HideInInspector]
	public GameRuleReader										m_GameRuleData;
	[HideInInspector]
	public AIConstantsDataReader								m_AIConstantsData;
	[HideInInspector]
	public PlayerManager										m_PlayerManager;
	[HideInInspector]
	public GameUIManager										m_GameUIManager;
	[HideInInspector]
	public FormationDataManager									m_FormationDataManager;
	[HideInInspector]
	public SceneStateManager									m_SceneStateManager;
	[HideInInspector]
	public TextureData											m_TDataManager;
	[HideInInspector]
	public TBLManager											m_TBLManager;
	[HideInInspector]
	public GameDataStorage										m_GameDataStorage;
	[HideInInspector]
	public GameRankData											m_GameRankManager;

	// 23.05.10---------------------
	[HideInInspector]
	public MyTeamPlayerCardManager								m_MyTeamPlayerCardManager;
	[HideInInspector]
	public MyTeamPlayerCardManager								m_NetworkOtherTeamPlayerCardManager;
	[HideInInspector]
	public MissionManager										m_MissionManager;
	[HideInInspector]
	public MyItemManager										m_MyItemManager;
	[HideInInspector]
	public LeagueManager										m_LeagueManager;
	[HideInInspector]
	public AISimulationDataReader								m_AISimulationData;
	// 27.05.09---------------------
	public bool													m_AutoTrackingMode = false;
	//-------------------------------------
    IRalraTiaMessageDelegater									m_RalraTiaDelegater = null;
	
	/// <summary>
	/// Supplied from outside through SetNetManager. NetResume checks it for null, but
	/// DisconnectForce and GameResumeFunc call it directly.
	/// </summary>
	s_NetManager												m_NetManager = null;
	
	// Shortcut------------
	public bool													m_bShortcutAnimaition = false;
	
	/// <summary>
	/// Time.time of the last handled back press, used in Update to let only one press through per
	/// half second.
	/// </summary>
	float														m_fBackTime = 0.0f;

	// Shop.. 바로가기로 들어오는 외부에서 들어올 수 있는 경로.. 일단 이렇게 개선된걸 사용 하도록..
	// 상점으로 바로 처리 
	E_SHOP_PRODUCT_CATEGORY										m_ShopJumpPage;

	// Mission.. 바로가기
	int															m_MissionJumpMenu = 0;

    // LogoScene에 넘어간 이후 멈췄을 경우..그 후 2차 10시간 플레이 완료 후 멈추게 됨..
    bool														m_bCreateSurfaceToLogoScene = false;

	/// <summary>
	/// Public default of projection shadows, which the Inspector can override.
	/// </summary>
	public SHADOW_OPTION										m_ShadowOption = SHADOW_OPTION.eSHO_PROJECTION;

	/// <summary>
	/// Both flags start true and are only read and written through the FirstEnter and InitialEnter
	/// properties.
	/// </summary>
	bool														m_bFirstEnter = true;
	bool														m_bIntitialEnter = true;
	
    /// <summary>
    /// Menu index that is set before a jump to the mission screen and read there; it defaults to 0.
    /// </summary>
    public int													MISSION_JUMP_MENU  {
        get
        {
            return m_MissionJumpMenu;
        }
        set
        {
            m_MissionJumpMenu = value;
        }
    }
    public bool FirstEnter
    {
        get
        {
            return m_bFirstEnter;
        }
        set
        {
            m_bFirstEnter = value;
        }
    }
    public bool InitialEnter
    {
        get
        {
            return m_bIntitialEnter;
        }
        set
        {
            m_bIntitialEnter = value;
        }
    }
    public SplineData SPLINE_DATA
    {
        get
        {
            return m_SplineData;
        }
    }
	
	/// <summary>
	/// Other code can only reach the instance through GlobalData after this runs, so nothing may
	/// ask for it before Awake.
	/// </summary>
	void Awake()
	{
		// The hub outlives scene loads; when LogoScene loads again, the kept one goes on.
		if (GameObject.Find("LevelManager") != gameObject)
		{
			Destroy(gameObject);
			// Returning keeps the copy being destroyed from re-running setup and overwriting
			// GlobalData's reference.
			return;
		}
		// Without this the hub and every manager it holds would be destroyed on the next scene
		// load.
		DontDestroyOnLoad(gameObject);
		m_fRemainGCCollectTime = m_fGCCollectTime;
		
        ScreenLogSystem.InitLogSystem(15);
		ScreenLogSystem.SetActive(true);
		ScreenLogSystem.SetLogSystemType(LOG_SYSTEM_TYPE.eLST_STRING);
			
		// vSync is turned off because targetFrameRate is ignored while vSync is on.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		// Seeds Unity's random generator from the system tick count, so push message choices in
		// SetUpLocalPush differ between runs.
		UnityEngine.Random.seed = System.Environment.TickCount;

		GlobalData.SetLevelManager(this.gameObject.GetComponent<s_LevelManager>());

		// A failed Initialize is only logged, and the object stays alive. Managers after the
		// failing step stay null, which is why Update checks its managers for null.
		if( false == Initialize() )
		{
			Debug.LogError(" s_LevelManager Initialize Fail!!");			
		
		}
	}
	
	void Start() 
	{
	}
	
    /// <summary>
    /// Appends one line of the form "yyyy-MM-dd HH:mm:ss, text" to GameLog.txt under
    /// persistentDataPath. The file is created on first use, and the writer is closed after each
    /// line so the text is flushed at once.
    /// </summary>
    public void LogFile(string logString)
    {
        string _path = Application.persistentDataPath + "/GameLog.txt";
        FileInfo fi = new FileInfo(_path);
        StreamWriter sw = null;
        if (fi.Exists)
        {
            sw = fi.AppendText();
        }
        else
        {
            sw = fi.CreateText();
        }
        string szDateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        string szLog = szDateTime + ", " + logString;
        sw.WriteLine(szLog);
        sw.Close();
    }

    // 안드로이드 보고 용 리포트 로그 삭제..
    public void DeleteReportLogFile()
    {
        // Removes ReportLog.txt so ReportLogFile starts a new file on its next call; if the file
        // does not exist, nothing happens.
        string _path = Application.persistentDataPath + "/ReportLog.txt";
        FileInfo fi = new FileInfo(_path);
        StreamWriter sw = null;
        if (fi.Exists)
        {
            fi.Delete();
        }
    }

    // 안드로이드 보고 용 리포트 로그
    public void ReportLogFile(string logString)
    {
        // Same format as LogFile but writes to ReportLog.txt. NetResume and OnBack write their
        // failure notes here.
        string _path = Application.persistentDataPath + "/ReportLog.txt";
        FileInfo fi = new FileInfo(_path);
        StreamWriter sw = null;
        if (fi.Exists)
        {
            sw = fi.AppendText();
        }
        else
        {
            sw = fi.CreateText();
        }
        string szDateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        string szLog = szDateTime + ", " + logString;
        sw.WriteLine(szLog);
        sw.Close();
    }

    /// <summary>
    /// Builds the always-needed managers in a fixed order and stops at the first one whose
    /// Initialize returns false. Everything after that point stays null.
    /// </summary>
    bool Initialize()
    {
		m_GameSceneManager = new SceneManager();
        if( false == m_GameSceneManager.Initialize() )
        {
            return false;
        }

		m_GameUIManager = new GameUIManager();
        if( false == m_GameUIManager.Initilaize() )
        {
			return false;
		}
		Debug.Log("GameUIManager Initialize Success!!");

		m_PlayerManager = new PlayerManager();
		if (false == m_PlayerManager.Initialize())
		{
			return false;
		}
		Debug.Log("Player Manager Initialize Success!!");
		
		m_SceneStateManager = new SceneStateManager();
		if( false == m_SceneStateManager.Initialize() )
		{
			return false;
		}
		Debug.Log("Scene State Manager Initialize Success!!");

		m_GameDataStorage = new GameDataStorage();
		if( false == m_GameDataStorage.Initialize() )
		{
			return false;
		}
		Debug.Log("Game Data Storage Manager Initialize Success!!");

		m_GameRankManager = new GameRankData();
		if( false == m_GameRankManager.Initialize() )
		{
			return false;			
		}
		Debug.Log("GameRankData Initialize Success!!");

		// Both card managers are only constructed here; no Initialize call is made for them.
		m_MyTeamPlayerCardManager=new MyTeamPlayerCardManager();
		m_NetworkOtherTeamPlayerCardManager=new MyTeamPlayerCardManager();

		m_MissionManager=new MissionManager();

		if(false==m_MissionManager.Initialize())
		{
			return false;	
		}

		// The results of MyItemManager.Initialize and LeagueManager.Initialize are not checked, so
		// these two never stop the chain.
		m_MyItemManager=new MyItemManager();
		m_MyItemManager.Initialize();

		m_LeagueManager=new LeagueManager();
		m_LeagueManager.Initialize(this);


		// Splash And Logo 에서 로드 해야될 Asset Bundle 이 있단다..TBL 등 패치 해야되는 것들..	ㅠㅠ
		if(false == GlobalData.GetAssetPatchManager().isPatchEditorTest())
		{
			// Table data loads here only outside the patch editor test, and only in the editor or
			// when the patch manager reports a full version. Otherwise the readers stay null until
			// LoadData is called from outside.
			if (Application.isEditor || (GlobalData.GetAssetPatchManager().isFullVersion()))
			{
				LoadData();		
			}			
		}
	
		Debug.Log("s_LevelManager Initialize Success!!");
		return true;
	}
	
	/// <summary>
	/// Rebuilds every table-driven reader in order and returns false at the first one that fails,
	/// leaving the rest at their previous values. m_SplineData is always replaced here, unlike in
	/// BuildSplineData.
	/// </summary>
	public bool LoadData()
	{
		 m_SplineData = new SplineData();
        if( false == m_SplineData.Initialize() )
        {
            return false;
        }
        Debug.Log("SPL Data Initialize Success!!");
        
        m_BallDataManager = new BallDataReader();
        if( false == m_BallDataManager.Initialize() )
        {
            return false;
        }
        Debug.Log("Ball Data Manager Initialize Success!!");
		
		// A second, separate BallDataReader instance is built for the AI side, initialised the
		// same way as the player one.
		m_AIBallDataManager = new BallDataReader();
		if( false == m_AIBallDataManager.Initialize() )
		{
			return false;
		}
		Debug.Log("AI Ball Data Manager Initialize Success!!");
		
        m_GameConfig = new GameConfigReader();
        if( false == m_GameConfig.Initialize() )
        {
            return false;
        }
        Debug.Log("Game Config Initialize Success!!");

        m_GameRuleData = new GameRuleReader();
        if( false == m_GameRuleData.Initialize() )
        {
            return false;
        }
        Debug.Log("Game Rule Data Initialize Success!!");
		
        m_AIConstantsData = new AIConstantsDataReader();
        if( false == m_AIConstantsData.Initialize() )
        {
            return false;
        }
        Debug.Log("AI Constants Initialize Success!!");
		
		m_FormationDataManager = new FormationDataManager();
		if( false == m_FormationDataManager.Initialize() )
		{
			return false;
		}
		Debug.Log("Formation Data Manager Initialize Success!!");

		m_TDataManager = new TextureData();
		if( false == m_TDataManager.Initialize() )
		{
			return false;
		}
		Debug.Log("TBL Data Manager Initialize Success!!");

		m_TBLManager=new TBLManager();
		if(false==m_TBLManager.Initilaize())
		{
			return false;
		}
		Debug.Log("TBL Initialize Success!!");

		m_AISimulationData=new AISimulationDataReader();
		if( false == m_AISimulationData.Initialize() )
		{
			return false;			
		}

		// Assigns a new MyItemManager, which replaces the one Initialize created.
		m_MyItemManager = new MyItemManager();
		m_MyItemManager.Initialize();
		Debug.Log("GameRankData Initialize Success!!");

		Debug.Log("AISimulationData Initialize Success!!");
		return true;		
	}
	
    /// <summary>
    /// Adds a signed delta to the stored point total. A zero delta returns false. A result below
    /// zero is rejected and the total is left as it was, e.g. 100 with a delta of -150 gives -50,
    /// so the method returns false and the total stays 100.
    /// </summary>
    public bool UpdateGamePoint( int nPoint )
    {
        // 값 변경이 없으면 그냥 나간다.
        if( 0 == nPoint )
        {
            return false;
        }
		int dPOoint = 0;
		// Plain int addition, which wraps in C#'s default unchecked context; a sum that wraps
		// negative is caught by the check below.
		dPOoint = m_GameDataStorage.m_PersonalInfo.m_nPoint + nPoint;

        // 계산된 값을 확인
        if( 0 > dPOoint )
        {
            return false;
        }
        
        m_GameDataStorage.m_PersonalInfo.m_nPoint = dPOoint;
        
        return true;
    }
    
    /// <summary>
    /// Same rules as UpdateGamePoint, applied to cash: zero returns false, and a negative result
    /// leaves the stored value unchanged.
    /// </summary>
    public bool UpdateGameCash( int nCash )
    {
        // 값 변경이 없으면 그냥 나간다.
        if( 0 == nCash )
        {
            return false;
        }
        
        int nTemp = 0;
        nTemp = m_GameDataStorage.m_PersonalInfo.m_nCash + nCash;
        
        // 계산된 값을 확인
        if( 0 > nTemp )
        {
            return false;
        }
        
        m_GameDataStorage.m_PersonalInfo.m_nCash = nTemp;
        
        return true;
    }

    /// <summary>
    /// Any nonzero score overwrites the stored best, because nothing compares it with the old
    /// value. The value is cast to uint and the config is written out straight away.
    /// </summary>
    public bool UpdateHomerunModeBestScore( int nScore )
    {
        // 값 변경이 없으면 그냥 나간다.
        if( 0 == nScore )
        {
            return false;
        }
        
        m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore = (uint)nScore;
		m_GameDataStorage.WriteGameConfigData();		
        
        return true;
    }
    
    /// <summary>
    /// Lazy builder: it does nothing if spline data already exists, and a failed build is only
    /// logged, leaving the new, uninitialised object in place.
    /// </summary>
    public void BuildSplineData()    
    {
		if(m_SplineData != null)
		{
			return;
		}
        m_SplineData = new SplineData();
        if( false == m_SplineData.Initialize() )
        {
            Debug.LogError("SplineData Initialize Failed!!");
        }
    }
	
	public GameScene GetCurrentScene()
	{
		return m_GameSceneManager.CurrentScene;
		
	}
	
	
	public void SetCurrentScene(GameScene gameScene)
	{
		m_GameSceneManager.CurrentScene = gameScene;
		
	}
	
	
	/// <summary>
	/// Target scene shared between PushScene, PopScene and the OnLoadScene coroutine, which reads
	/// it after these methods return.
	/// </summary>
	GameScene m_LoadScene;
    public void PushScene(GameScene gameScene, bool Force=false)
    {
		// Requests made while an async load is still running are dropped without any queueing, so
		// the caller must try again later.
		if(null != m_AsyncLoad && false == m_AsyncLoad.isDone)
		{
			return;	// 씬 로드 중에는 잠시 기다리자..
		}
		
		// Any running tutorial is closed before the scene stack changes.
		GlobalData.GetTutorialManager().DeactiveTutorial(null);
		
        // The scene manager decides the target; GameScene.None means no load is needed.
        m_LoadScene = m_GameSceneManager.PushScene(gameScene, Force);
		if(Force)
		{
			// Force skips the loading UI and the coroutine, so m_AsyncLoad is not updated on this
			// path.
			m_GameSceneManager.LoadScene(m_LoadScene);	
		}
		else
		{
	        if (m_LoadScene != GameScene.None)
	        {
				GameUI.ActiveLoadingUI(true, string.Empty);
				// The coroutine is started by name, so renaming OnLoadScene breaks this call
				// without a compile error.
				StartCoroutine("OnLoadScene");
	        }
		}
        
    }

    /// <summary>
    /// Mirrors PushScene: the same in-progress guard and the same forced or coroutine paths.
    /// bAndroid is passed through to the scene manager's PopScene.
    /// </summary>
    public void PopScene(bool bForce=false, bool bAndroid=false)
    {
		if(null != m_AsyncLoad && false == m_AsyncLoad.isDone)
		{
			return;	// 씬 로드 중에는 잠시 기다리자..
		}
        
		m_LoadScene = m_GameSceneManager.PopScene(bAndroid);

		if(true == bForce)
		{
			m_GameSceneManager.LoadScene(m_LoadScene);
		}		
		else
		{
        	if (m_LoadScene != GameScene.None )
        	{
				GameUI.ActiveLoadingUI(true, string.Empty);
				StartCoroutine("OnLoadScene");
        	}
		}
    }
	
	public void DeleteScene(GameScene gameScene)
	{
		m_GameSceneManager.DeleteScene(gameScene);
	}
	
	public void SetRalraTiaMessageDelegate(IRalraTiaMessageDelegater Interface)
	{
		m_RalraTiaDelegater = Interface;
	}	

	public void SetNetManager(s_NetManager net)
	{
		m_NetManager = net;
	}

	/// <summary>
	/// Forwards to the state manager, which is null if Initialize stopped before creating it; that
	/// case is logged instead of thrown.
	/// </summary>
	public void PushSceneState(SceneState3 sceneState)
	{
		if (m_SceneStateManager != null)
			m_SceneStateManager.PushState(sceneState);
		else
			Debug.LogError(" PushSceneState.., But m_SceneStateManager == null ");
	}
	
	public void SetLoadSceneName(string strSceneName)
	{
		m_LoadSceneName = strSceneName;
	}
	
	public string GetLoadSceneName()
	{
		return m_LoadSceneName;
	}
	
	void Update()
	{
        // 최초 실행시 OnCreateSurface에 의해서 로고 씬 으로 넘어가지 못하고 검정 화면만 나오면
        // 게임이 먹통이 된다.. 검정화면이 나타나더라도 보여지도록 한다...
        if( m_bCreateSurfaceToLogoScene )
        {
            // The flag is cleared first so the logo scene is requested only once per raise.
            m_bCreateSurfaceToLogoScene=false;
            
            MonoBehaviourExtend mgr = GlobalData.GetGameManager();
            // The reload happens only while the logo scene manager is the active game manager.
            if( null != mgr && mgr.GetClassType() == (int)CLASS_TYPE.CT_LOGO_SCENE_MGR )
            {
                Debug.LogError("OnCreateSurface - Goto LogoScene");
				
				// prefab AssetBundle is unloaded..맵 때문에..
				AssetBundleManager.UnLoadUncompressedAssetBundleData(false);
                m_GameSceneManager.LoadScene(GameScene.LogoScene);
            }
            
        }

		// Ticked every frame, with null checks, because Initialize may have stopped before
		// creating these managers.
		if (m_SceneStateManager != null)
		{
			m_SceneStateManager.Update();	// 27.04.28
		}
		if (m_MissionManager != null)
		{
			m_MissionManager.Update();
		}

		// Android Back 버튼	
		if(Application.platform == RuntimePlatform.Android)
		{
			// GetKey stays true while the key is held, so the time check lets one press through
			// per half second. For example, holding the key from t=10.0 fires at 10.0 and again
			// only after 10.5.
			if(Input.GetKey(KeyCode.Escape) && Time.time > m_fBackTime + 0.5f)
			{
		        m_fBackTime = Time.time;
				MonoBehaviourExtend backMgr = GlobalData.GetGameManager();
				// No back action is sent while the active manager is CT_HDLSceneManager.
				if( null != backMgr && backMgr.GetClassType() != (int)CLASS_TYPE.CT_HDLSceneManager )
				{
					GlobalUIManager.Instance.BackButton_Public(true);
				}
			}
		}

		// Counts down by frame time and resets to m_fGCCollectTime once it goes below zero; Awake
		// starts it at the same full period.
		m_fRemainGCCollectTime -= Time.deltaTime;
		if(m_fRemainGCCollectTime < 0)
		{
			m_fRemainGCCollectTime = m_fGCCollectTime;
		}
	}

	void OnHackDetected(string arg)
	{
		// A non-numeric argument makes int.Parse throw here, so no popup opens. The parsed value
		// is not used afterwards.
		int hackType = int.Parse(arg);
		//0:proc scan, 1:hook, -1:ndkStopProc
		
		//Temporary handling
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok("ERROR", BCommonStringTBL.GetStringG(1170090u), true, OnBack));		
	}
	
	/// <summary>
	/// In the editor it only shows a restart message. Elsewhere it disposes the thread objects and
	/// kills the process, and any exception is written to ReportLog.txt.
	/// </summary>
	public void OnBack(GameObject go)
	{
		if(Application.isEditor)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok("ERROR", "게임을 재시작하시오.", true));		
			return;
		}		
		
		try
		{			
			// Method 1
			System.Diagnostics.ProcessThreadCollection threadCollection = System.Diagnostics.Process.GetCurrentProcess().Threads;
			foreach (System.Diagnostics.ProcessThread pt in threadCollection)
			    pt.Dispose();

			//Method 2
			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}
		catch(System.Exception e)
		{
			this.ReportLogFile(e.ToString());
		}
		finally
		{
			// The finally block runs whether or not the kill throws, so asset unloading and both
			// quit calls are always attempted.
			Resources.UnloadUnusedAssets();
			
			UnityToApp.GameExit();
			Application.Quit();
		}
	}	

	public void onGetGift(string arg)
	{
	    Debug.Log("onGetGift JSON Data : \"" + arg);
		// Without a registered delegate the event is only logged.
		if(m_RalraTiaDelegater != null)m_RalraTiaDelegater.onGetGift(arg);
	}
	
	public void onGetGiftFailed(string arg)
	{
	    Debug.Log("onGetGiftFailed arg : \"" + arg);
		if(m_RalraTiaDelegater != null)m_RalraTiaDelegater.onGetGiftFailed(arg);
	}
	
	void RalratiaLiveOnEvent(string arg)
	{
	    
		if(m_RalraTiaDelegater != null)m_RalraTiaDelegater.RalratiaLiveOnEvent(arg);
        
		Debug.Log("RalratiaLiveOnEvent arg : \"" + arg);
	}

	/// <summary>
	/// One-shot guard for NetResume: SetNetResumr(false) suppresses only the next NetResume, which
	/// then sets the flag back to true.
	/// </summary>
	bool m_bNetResume = true;	
	public bool											NetResumeReconnect = false;

	public void SetNetResumr(bool bResume)
	{
		// MainMenu 에서 게임 시작 클릭 했을 때 OtherTeamSelect 으로 이동..
		// 이 때 4x / 5x 에서 작동하는 Network 관련 버그로 인해서.. Resume(NetDisconnect, Reconnect)에 의해서
		// Crash 가 재현됨..(4x , 5x 동일)..
		// 임시로 Flag 설정해서 protect~~..
		m_bNetResume = bResume;
	}

    public void NetResume()
    {
		// A live connection is closed and OnDisconnect is then called directly. With no
		// connection, only a report line is written.
		if(null != m_NetManager && m_bNetResume)
		{
			if(m_NetManager.IsConnected())
			{
				m_NetManager.Disconnect();
				m_NetManager.OnDisconnect();
			}
            else
            {
                ReportLogFile("NetResume() IsConnected is false");
            }
		}

		// Reset on every call, so a suppression never lasts past one resume.
		m_bNetResume = true;
	}


	/// <summary>
	/// Cancels all six notification ids first, so rescheduling never stacks duplicates. It then
	/// schedules again only when player data exists, the game index is nonzero and push is enabled.
	/// </summary>
	public void SetUpLocalPush()
	{
		// Delete All Push
		// 10001 ~ 10005
		UnityToApp.cancelLocalPushNotification(10001);
		UnityToApp.cancelLocalPushNotification(10002);
		UnityToApp.cancelLocalPushNotification(10003);
		UnityToApp.cancelLocalPushNotification(10004);
		UnityToApp.cancelLocalPushNotification(10005);

		UnityToApp.cancelLocalPushNotification(11001);

		if(m_GameDataStorage == null || m_GameDataStorage.m_PersonalInfo == null
		   || m_MyItemManager==null || m_TBLManager==null ||
		   m_GameDataStorage.m_PersonalInfo.m_nGameIndex==0
		   )
		{
			return;
		}
		
		if (m_GameDataStorage.m_gameConfig.m_push == false)
		{
			return;
		}

		System.DateTime dt = System.DateTime.Now;
		int nTime = 0;
		// Between 0:00 and 9:59, nTime is the signed offset to 9:00 so each reminder lands at 9
		// a.m. For example, 7:30 gives 2*3600-1800=5400 s, and 9:20 gives -1200 s. At other hours
		// nTime stays 0.
		if(dt.Hour >= 0 && dt.Hour <= 9)
		{
			int nBattle = 9 - dt.Hour;
			nTime = nBattle * 3600 - (dt.Minute * 60);
		}

		// Each Random.Range(0f,2f)<1f test picks one of two message ids with about even odds. The
		// delays are 1, 3, 7, 15 and 30 days in seconds, e.g. 24*60*60=86400, plus nTime.
		UnityToApp.setLocalPushNotification(10001, string.Empty, "MLB_PI",
			BCommonStringTBL.GetStringG((UnityEngine.Random.Range(0f, 2f) < 1f) ? 
				1170084u :
				1170085u), 
			string.Empty, 24 * 60 * 60 + nTime);
		UnityToApp.setLocalPushNotification(10002, string.Empty, "MLB_PI",
			BCommonStringTBL.GetStringG((UnityEngine.Random.Range(0f, 2f) < 1f) ?
				1170086u :   
				1170087u),
			 string.Empty, (24 * 3) * 60 * 60 + nTime);
		UnityToApp.setLocalPushNotification(10003, string.Empty, "MLB_PI",
			BCommonStringTBL.GetStringG((UnityEngine.Random.Range(0f, 2f) < 1f) ? 
				1170086u :
				1170087u), 
				string.Empty, (24 * 7) * 60 * 60 + nTime);
		UnityToApp.setLocalPushNotification(10004, string.Empty, "MLB_PI",
			BCommonStringTBL.GetStringG((UnityEngine.Random.Range(0f, 2f) < 1f) ? 
				1170086u :
				1170087u), 
				string.Empty, (24 * 15) * 60 * 60 + nTime);
		UnityToApp.setLocalPushNotification(10005, string.Empty, "MLB_PI",
			BCommonStringTBL.GetStringG((UnityEngine.Random.Range(0f, 2f) < 1f) ? 
				1170086u :
				1170087u),
				string.Empty, (24 * 30) * 60 * 60 + nTime);

		uint uCount = 0;

		// Reads through GlobalData's instance, which Awake set to this same object.
		int nCount=GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET,out uCount);

		BBattleModeCommonTBL _CommonTable=GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;


		if(_CommonTable!=null)
		{

			// The ticket reminder is set only while the held count is below the table's daily
			// default. Its delay is 20 minutes per missing ticket up to 5, e.g. nCount 2 gives
			// 20*3*60=3600 s, plus nTime.
			if(nCount<_CommonTable.eGBC_DEFAULT_USER_TICKET_DAILY)
			{
				UnityToApp.setLocalPushNotification(11001, string.Empty, "MLB_PI",
					BCommonStringTBL.GetStringG((UnityEngine.Random.Range(0f, 2f) < 1f) ? 
						1170082u :
						1170083u), 
						string.Empty, (20 * (5-nCount)) * 60 + nTime);

			}
		}
	}

	public void DisconnectForce()
	{
		m_NetManager.DisconnectForce();
	}

	public void GameResumeFunc()
	{
		// A forced disconnect happens only when NetResumeReconnect is set; it is independent of
		// the NetResume guard.
		if(true == NetResumeReconnect)
		{
			m_NetManager.DisconnectForce();
		}

		// Help popups and running tutorials are closed by the same call, so the player comes back
		// to a screen without a tutorial overlay.
		if(GlobalData.GetTutorialManager().IsOnHelpPopup())	// LeagueListScene 에서 잠시 딜레이 된다..
		{
			GlobalData.GetTutorialManager().DeactiveTutorial(null);
		}

		if(GlobalData.GetTutorialManager().IsOnTutorial())
		{
			GlobalData.GetTutorialManager().DeactiveTutorial(null);
		}	// 진행중인 튜토리얼 강제 종료..
		
		MonoBehaviourExtend mgr = GlobalData.GetGameManager();
		// The pause popup opens only while the logo scene manager is active.
		if (null != mgr && mgr.GetClassType() == (int)CLASS_TYPE.CT_LOGO_SCENE_MGR)
		{			
			GameUI.OpenGamePausePopup();
		}
	}
	
	void onGameResume(string arg)
	{
	    Debug.Log("onGameResume arg : \"" + arg);

		this.GameResumeFunc();

		if(m_RalraTiaDelegater != null)
		{
			// The delegate hears about the resume only when no scene is set or the single-play
			// menu is current.
			if( GetCurrentScene() == GameScene.None || GetCurrentScene() == GameScene.SinglePlayMenuScene)
			{
				m_RalraTiaDelegater.onGameResume(arg);	
			}
		}
		
		// 푸시 새로 걸자..
		SetUpLocalPush();
	}

	
	//----------------------------
	// 로고 씬 매니저 저장
	public void SetLogoSceneManager(LogoSceneManager logoSceneManager)
	{
		m_LogoSceneMAnager = logoSceneManager;
	}

	// 로고 씬 매니저 가져오기
	public LogoSceneManager GetLogoSceneManager()
	{
		return m_LogoSceneMAnager;
	}
	//----------------------------

	void onCreateSurface(string arg)
	{
        // Same reload as the flag branch in Update, but it runs at once when this callback
        // arrives.
        MonoBehaviourExtend mgr = GlobalData.GetGameManager();
        if( null != mgr && mgr.GetClassType() == (int)CLASS_TYPE.CT_LOGO_SCENE_MGR )
        {
			// prefab AssetBundle is unloaded..맵 때문에..
			AssetBundleManager.UnLoadUncompressedAssetBundleData(false);
            
            m_GameSceneManager.LoadScene(GameScene.LogoScene);
            Debug.LogError("OnCreateSurface : \"" + arg);
        }
	}

	void OnApplicationQuit()
	{
		// Releases every loaded asset bundle when the application quits.
		AssetBundleManager.UnloadAll();
	}	

	/// <summary>
	/// The shop category is stored here and read by the shop through GetShopJumpPage. It is not
	/// cleared after use, so the last value remains.
	/// </summary>
	public void SetShopJump(E_SHOP_PRODUCT_CATEGORY eCategory)
	{
		m_ShopJumpPage = eCategory;
	}

	public E_SHOP_PRODUCT_CATEGORY GetShopJumpPage()
	{
		return m_ShopJumpPage;
	}

	/// <summary>
	/// Stored like the shop jump page, for the team management screen to read after a jump.
	/// </summary>
	TEAMMGR_SCENE												m_TeamManagementJumpPage;
	public void SetTeamManagementJump(TEAMMGR_SCENE type)
	{
		m_TeamManagementJumpPage = type;
	}
	
	public TEAMMGR_SCENE GetTeammanagementJumpType()
	{
		return m_TeamManagementJumpPage;
	}

	/// <summary>
	/// Last async scene load. PushScene and PopScene test it to block new moves until it finishes.
	/// </summary>
	AsyncOperation												m_AsyncLoad;	
	IEnumerator OnLoadScene()
	{
		MonoBehaviourExtend mgr = GlobalData.GetGameManager();
		// The current game manager is destroyed before the next scene starts loading.
		if((bool)mgr)
			mgr.Destroy();
		
		GameUI.s_IsActive_MissionPopup = false;
		
		// Maps each GameScene value to a build scene name. Most names match the enum, but
		// TeamManagementScene, OptionScene, LeagueHallOfFameScene, the battle mode scenes and
		// MatchDay_ResultScene use different names. A value not listed here leaves m_AsyncLoad
		// holding the previous operation.
		switch( m_LoadScene )
		{
		case GameScene.PreLoadingScene: 
			m_AsyncLoad=Application.LoadLevelAsync("PreLoadingScene");
			break;
			
		case GameScene.TeamCreateScene: 
			m_AsyncLoad=Application.LoadLevelAsync("TeamCreateScene");
			break;
			
		case GameScene.MainMenuScene:
			m_AsyncLoad=Application.LoadLevelAsync("MainMenuScene");
			break;
			
		case GameScene.SinglePlayMenuScene:
			m_AsyncLoad=Application.LoadLevelAsync("SinglePlayMenuScene");
			// Entering the single-play menu empties the scene stack and adds an ENTRY_MAINMENU
			// mission record with value 1.
			m_GameSceneManager.ClearSceneStack();
			
			m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_MAINMENU,1,true);
			break;
			
		case GameScene.OtherTeamSelectScene:
			m_AsyncLoad=Application.LoadLevelAsync("OtherTeamSelectScene");
			break;
			
		case GameScene.ShopScene:
			m_AsyncLoad=Application.LoadLevelAsync("ShopScene");
			break;
			
		case GameScene.TeamManagementScene:
			m_AsyncLoad=Application.LoadLevelAsync("TeamManagement");
			break;
			
		case GameScene.OptionScene:
			m_AsyncLoad=Application.LoadLevelAsync("GameOptionScene");
			break;
			
		case GameScene.HelpScene:
			m_AsyncLoad=Application.LoadLevelAsync("GameHelpScene");
			break;
			
		case GameScene.MissionScene:
			m_AsyncLoad=Application.LoadLevelAsync("MissionScene");
			break;
			
		case GameScene.AchievementScene:
			m_AsyncLoad=Application.LoadLevelAsync("AchievementScene");
			break;
		case GameScene.RankScene:
			m_AsyncLoad=Application.LoadLevelAsync("RankScene");		
			break;
			
		case GameScene.LeagueIntroScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueIntroScene");			
			break;
			
		case GameScene.LeagueMainScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueMainScene");			
			break;
			
		case GameScene.LeagueSettingScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueSettingScene");			
			break;
			
		case GameScene.LeagueRankScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueRankScene");			
			break;
			
		case GameScene.LeagueScheduleScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueScheduleScene");			
			break;

		case GameScene.LeagueGongPointRankScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueGongPointRankScene");			
			break;
			
		case GameScene.PostSeasonMatchInfoScene:
			m_AsyncLoad=Application.LoadLevelAsync("PostSeasonMatchInfoScene");			
			break;

		case GameScene.LeagueMatchResultScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueMatchResultScene");			
			break;

		case GameScene.LeagueMatchRewardScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueMatchRewardScene");			
			break;

		case GameScene.LeagueTargetScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueTargetScene");		
			break;

		case GameScene.LeagueHallOfFameScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueHistoryScene");			
			break;
			
		case GameScene.LeagueResultScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueResultScene");			
			break;
			
			
		case GameScene.LeagueEndScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueEndScene");			
			break;

		case GameScene.PostSeasonMatchResultScene:
			m_AsyncLoad=Application.LoadLevelAsync("PostSeasonMatchResultScene");			
			break;

		case GameScene.LeagueHiddenSelectScene:
			m_AsyncLoad=Application.LoadLevelAsync("LeagueHiddenSelectScene");					
			break;
			
		case GameScene.PostSeasonResultScene:
			m_AsyncLoad=Application.LoadLevelAsync("PostSeasonResultScene");
			break;
			
		case GameScene.PlaySettingScene:
			m_AsyncLoad=Application.LoadLevelAsync("PlaySettingScene");
			break;
			
		case GameScene.MailBoxScene:
			m_AsyncLoad=Application.LoadLevelAsync("MailBoxScene");
			break;
			
		case GameScene.BattleMode_LobbyScene:
			m_AsyncLoad=Application.LoadLevelAsync("BattleModeLobbyScene");
			break;
			
		case GameScene.BattleMode_ResultScene:
			m_AsyncLoad=Application.LoadLevelAsync("BattleModeResultScene");
			break;
			
		case GameScene.MatchDayLobby:
			m_AsyncLoad=Application.LoadLevelAsync("MatchDayLobby");
			break;
			
		case GameScene.PostSeasonTreeScene:
			m_AsyncLoad=Application.LoadLevelAsync("PostSeasonTreeScene");			
			break;

		case GameScene.BattleMode_CountrySelectScene:
			m_AsyncLoad=Application.LoadLevelAsync("BattleModeCountrySelectScene");				
			break;
			
		case GameScene.MatchDay_ResultScene:
			m_AsyncLoad=Application.LoadLevelAsync("MatchDayResult");				
			break;

			
		}
		
		
		// Yielding the operation resumes the coroutine once loading finishes. Until then, isDone
		// is false and scene requests are ignored.
		yield return m_AsyncLoad;
	}
}

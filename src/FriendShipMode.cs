/*
 * Scene controller for friendship mode. On Start it runs Initialize once, which locates the level
 * and network managers by name, registers itself with them and GlobalData, resets the ground and
 * rotations, and builds the UI. OnStartGame, reached from the UI's play button, turns the home or
 * away choice into my-team and other-team UIDs, sets my team's default data and loads the loading
 * scene. Input, report and server callbacks are empty.
 */
using UnityEngine;

public class FriendShipMode : MonoBehaviourExtend, INetwork {
	private bool m_bInitialize = false;
	s_LevelManager	LEVEL_MANAGER;
	s_NetManager	NETMANAGER;

	FriendShipModeUI m_cFriendShipModeUI = new FriendShipModeUI();
	
	void Start () {
		Initialize ();
	}

	override public void SceneChangeSetting ()
	{}

	override public void Destroy ()
	{
		GlobalData.SetGameManager(null);
	}
	
	void Initialize ()
	{
		// The flag is set before any work, so a second call returns at once.
		if( true == m_bInitialize )
			return;
		
		m_bInitialize = true;
		
		// LevelManager 설정.
		GameObject LevelManager = GameObject.Find( "LevelManager" );
		if( LevelManager != null )
		{
			LEVEL_MANAGER = LevelManager.GetComponent<s_LevelManager>();
		}
		
		// NetManager 설정.
		GameObject NetManager = GameObject.Find( "NetManager" );
		if( NetManager != null )
		{
			NETMANAGER = NetManager.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		// Requires a LevelManager object in the scene, because LEVEL_MANAGER is dereferenced just
		// below without a check.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
		if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == 0 )
		{
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = 1;
		}
			
		// Both rotations start at slot 0, and the ground starts at UID 200001; the option panel's
		// stadium and pitcher lists use these values to mark the current choice.
		GlobalData.g_PlayGround = 200001;
		GlobalData.g_AwayRotation = 0;
		GlobalData.g_HomeRotation = 0; 

	
		// UI setup comes last because it reads tables through GlobalData.GetLevelManager, which is
		// set above.
		m_cFriendShipModeUI.Initialize();
	}
	
	public void OnStartGame()
	{
		GlobalData.g_eGameMode = GAME_MODE.FRIENDSHIP;
		GlobalData.SetMyHomeGround(m_cFriendShipModeUI.IsMyTeamHome());
		
		// Example: with the home toggle checked, home 3 and away 9, my team is 3 and the other is
		// 9; with it unchecked, my team is 9 and the other is 3. The int UIDs are cast to byte.
		if(m_cFriendShipModeUI.IsMyTeamHome())
		{
			GlobalData.g_OtherTeamUID = (byte)m_cFriendShipModeUI.nAwayTeamUID;
			GlobalData.g_MyTeamUID = (byte)m_cFriendShipModeUI.nHomeTeamUID;
		}
		else
		{
			GlobalData.g_OtherTeamUID = (byte)m_cFriendShipModeUI.nHomeTeamUID;
			GlobalData.g_MyTeamUID = (byte)m_cFriendShipModeUI.nAwayTeamUID;
		}
		
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = GlobalData.g_MyTeamUID;
		// My team's UID is copied into the level manager's data before its default player cards
		// are built from it.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.g_MyTeamUID);
		LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
		LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LoadingScene);
		GlobalData.g_bTestMode = false;
	}
	
	override public bool OnBackButton()
	{
		m_cFriendShipModeUI.OnBackButton();
		return false;
	}
	
	override public bool OnExitButton()
	{
		return false;
	}
	
	override public bool OnProgressButton()
	{
		return false;
	}
	
	override public int GetClassType()
	{
		return (int)CLASS_TYPE.CT_FRIENDSHIP_MODE;
	}

	override public void	RJoystickOnPress( RJoyStick stick ){}
	override public void	RJoyStickOnRelease( RJoyStick stick ){}
	override public void	RJoyStickOnChange( RJoyStick stick ){}

	override public void	OnUIEvent( GameObject go, POINTER_INFO pInfo ){}
	override public void	OnReport( OBJECT_REPORT_TYPE reportType, GameObject go ){}
	override public void	OnMotionComplete( GameObject go, PLAYER_MOTION2 motion ){}
	override public void	OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion ){}
	////////////////////////////////////////
	// Server Call Function
	////////////////////////////////////////
	public void OnConnectServer(){}
	public void OnDisconnectServer(){}
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType){}
}

/*
 * Test client behaviour that builds the network and game-side managers in Start, then drives them
 * every physics step. It wires one UCArenaInfo into both UClientSceneState and AIViewManager and
 * registers the scene's LevelManager in GlobalData for other code to read. OnGUI draws debug
 * buttons gated on NetState, plus a throw and hit counter read from the AI manager. Most engine
 * callback overrides are empty; only the PLAYER_MOTION_TYPE motion callback is forwarded to the AI
 * manager.
 */
using UnityEngine;

public class UClient : MonoBehaviourExtend, INetwork
{
	private	GameNetworkManager	m_Network;
	private	Packet				m_Packet;
	private	PacketWriter		m_Writer;
	private	PacketReader		m_Reader;
	private AIViewManager		m_AIManager;
	private s_LevelManager		m_LevelManager;
	private UClientSceneState	m_SceneState;
	private UCArenaInfo			m_ArenaInfo;
	private UGameObjectManager	m_GOManager;

	public	string				UserID = string.Empty;
	public	string				UserPW = string.Empty;
	public	int					SelectTeam;

	private string				UserName = string.Empty;

	/// <summary>
	/// Selects which OnGUI buttons appear; nothing shown here assigns it, so it keeps its default
	/// value.
	/// </summary>
	private E_NETSTATE			NetState;

	// -------------------------------
	public UClient()
	{
	}

	public override int GetClassType() {
		return 100;
	}

	public override void Destroy()
	{
	}

	public override void SceneChangeSetting(){
		
	}
	
	public override void RJoystickOnPress(RJoyStick stick){
		
	}
	
	public override void RJoyStickOnRelease(RJoyStick stick){
		
	}
	
	public override void RJoyStickOnChange(RJoyStick stick){
		
	}
	
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go ){
		
	}

	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{
	}

	/// <summary>
	/// Passes motion-complete events to the AI manager, which Start creates.
	/// </summary>
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) 
	{
		Debug.LogWarning ( " Motion : " + motion );
		m_AIManager.OnMotionComplete( go, motion );

	}	

	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo ){
		
	}
	
	public override bool OnBackButton(){
		return false;
	}
	
	public override bool OnExitButton(){
		return false;
	}
	
	public override bool OnProgressButton()
	{
		return	false;
	}

	private bool AttachingLevelManager(){
		m_LevelManager	=	GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		return	true;
	}
	
	/// <summary>
	/// Order matters: the network must initialize first, and on failure Start returns before any
	/// packet, manager or level-manager setup is done.
	/// </summary>
	void Start () 
	{
		ScreenLogSystem.InitLogSystem(20);
		ScreenLogSystem.SetActive(true);

		m_Network = new GameNetworkManager();
		if ( !m_Network.Initialize() ){
			Debug.LogError(" Network Manager Initialize Error!!");
			return;
		}
		Debug.Log(" Network Manager Initialize Complete!!");

		m_Packet = new Packet();
		m_Packet.SetNetworkManager( m_Network );

		m_Reader = new PacketReader();
		m_Writer = new PacketWriter();
		m_Writer.SetNetworkManager( m_Network );

		// Test
		ScreenLogSystem.AddString( "PATH : " + Application.dataPath );

		m_AIManager = new AIViewManager();
		m_SceneState = new UClientSceneState();
		m_ArenaInfo = new UCArenaInfo();
		m_GOManager = new UGameObjectManager();
		m_GOManager.Initialize();

		// Scene state and AI manager get references to each other and to the same arena info, so
		// state changes and AI updates see the same counts.
		m_SceneState.SetAIViewManager( m_AIManager );
		m_SceneState.SetArenaInfo( m_ArenaInfo );

		m_AIManager.SetArenaInfo( m_ArenaInfo );
		m_AIManager.SetSceneState( m_SceneState );
		m_AIManager.SetGOManager( m_GOManager );

		// The registered level manager is what InningScoreUI's pitcher setters read the postseason
		// flag from.
		AttachingLevelManager();
		GlobalData.SetLevelManager( m_LevelManager );
	}

	private UCArenaInfo GetArenaInfo() { return m_ArenaInfo; }

	/// <summary>
	/// Reads only the first line of IDPW.txt under the data path; the text before the first comma
	/// becomes UserID and the text after it UserPW, so the line needs at least one comma.
	/// </summary>
	private bool LoadIDPW()
	{
		Debug.Log ( " DataPath : " + Application.dataPath + "/IDPW.txt" );
		System.IO.StreamReader sr = new System.IO.StreamReader ( Application.dataPath + "/IDPW.txt" );
		string inputString = sr.ReadLine();
		string[] id_pw = inputString.Split(','); 
		UserID = id_pw[0];
		UserPW = id_pw[1];		
		sr.Close();
		Debug.LogWarning("UserID : " + UserID );
		return true;
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType) {
	}
	
	public void OnConnectServer()
	{
	}
	public void OnDisconnectServer()
	{
	}

	private void _REQ_CREATE_ACCOUNT()
	{
	}

	/// <summary>
	/// The connect result is only logged; NetState is not changed here.
	/// </summary>
	private void ButtonConnectServer()
	{
		if ( m_Network.ConnectWithCallBack(1000) ){
			Debug.Log(" Connected!!");
		}else{
			Debug.Log(" Connected Failed!!");
		}
	}

	private void ButtonLogIn()
	{
	}
	
	private void ButtonSelectTeam()
	{
		// SelectTeam is a public int narrowed to a byte, so only its low eight bits are sent.
		m_Packet.Send_REQUEST_SELECT_TEAM( (byte)SelectTeam );
	}

	void OnGUI()
	{
		// All buttons share a 200-pixel column at the right edge; on a 1280-wide screen xpos is
		// 1080.
		int xpos = Screen.width - 200;
		if( NetState == E_NETSTATE.E_NON_CONNECT )
		{
			if ( GUI.Button( new Rect(xpos, 10, 200, 40), "Connect Server" ))
			{
				ButtonConnectServer();
			}
		}
		
		if ( NetState == E_NETSTATE.E_LOGIN ){
			if ( GUI.Button( new Rect(xpos, 60, 200, 40), "LogIn" ))
			{
				ButtonLogIn();
			}
		}

		if ( NetState == E_NETSTATE.E_SUCCESS ){
			if ( GUI.Button( new Rect(xpos, 110, 200, 40), "Select Team" ))
			{
				ButtonSelectTeam();
			}
		}

		if ( GUI.Button( new Rect(xpos, 160, 200, 40), "Destroy Sound" ))
		{
			GameObject go = GameObject.Find("BGM1");
			Destroy( go );
		}

		// Returning stops drawing for this frame once quit has been requested.
		if ( GUI.Button( new Rect(xpos, 210, 200, 40), "Close" ))
		{
			Application.Quit();
			return;
		}
		
		// Create Account --------------
		if ( NetState == E_NETSTATE.E_CREATE_ACCOUNT ){
			GUI.Label( new Rect ( xpos, 235, 200, 20), "닉네임을 입력하세요");	
			UserName = GUI.TextField( new Rect (xpos, 260, 200, 20), UserName, 25);
			if ( GUI.Button( new Rect(xpos, 290, 200, 30), "Create Account" )){
				_REQ_CREATE_ACCOUNT();
			}
		}

		ScreenLogSystem.OnGUIDraw();
		// Reads the AI manager's counters every GUI pass, so it depends on Start having created
		// m_AIManager.
		GUI.Label ( new Rect ( 10, 400, 300, 30 ), "THROW : " + m_AIManager.m_ThrowCount + ", HIT : " + m_AIManager.m_HitCount ); 

	}
	
	/// <summary>
	/// Network first, then scene state, then AI. Scene changes queued before the state update are
	/// entered, and the throw ratio is pushed, before the AI manager's own Update in the same step.
	/// </summary>
	private void FixedUpdate() 
	{
		m_Network.Update();
		m_SceneState.Update();
		m_AIManager.Update();

	}
	
	private void OnDrawGizmos()
	{
		if ( m_ArenaInfo != null )
		{
			Vector3 ballPos = m_ArenaInfo.GetGameInfo().GetBallPos();
			Vector3 hitPos = m_ArenaInfo.GetGameInfo().GetHitPos();
			// Gives the hit marker the ball's depth so the two spheres can be compared in one
			// plane.
			hitPos.z = ballPos.z;

			Gizmos.color = Color.white;
			Gizmos.DrawSphere( ballPos, 0.05f );
			
			Gizmos.color = Color.magenta;
			Gizmos.DrawSphere( hitPos, 0.05f );

		}
	}



}

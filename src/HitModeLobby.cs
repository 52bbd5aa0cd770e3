/*
 * Runs a two-panel ranking lobby. Initialize finds the level and network managers, registers this
 * object with them and with GlobalData, wires the home, next and two ranking toggle buttons, and
 * hides the main panel. The first next press swaps the enter panel for the main panel and calls
 * the ranking request helper with the max-score type. A second press loads the loading scene with
 * a stored target scene name. Ranking replies passed to OnReceiveServerMessage are read into one
 * of two RankGroup objects, which is then handed to RankInfoUI for display.
 */
using UnityEngine;

public class HitModeLobby : MonoBehaviourExtend, INetwork
{
	public enum HITSCENE
	{
		Enter = 0,
		Main,
	};
	/// <summary>
	/// Guard that limits Initialize to one run.
	/// </summary>
	bool 			m_bInitialize = false;
	s_LevelManager	LEVEL_MANAGER;
	s_NetManager	NETMANAGER;
	
	GameObject		EnterScene;
	GameObject		MainScene;
	
	/// <summary>
	/// Tracks which panel is showing; OnNextBtn uses it to choose between switching panels and
	/// leaving the lobby.
	/// </summary>
	HITSCENE 		m_eScene = HITSCENE.Enter;
	/// <summary>
	/// Public groups assigned outside this class; the ranking reply writes into whichever one
	/// matches its rank type byte.
	/// </summary>
	public RankGroup		m_RankScoreGroup;
	public RankGroup		m_RankComboGroup;
	
	RankInfoUI 		m_RankInfoUI = new RankInfoUI();
	// Use this for initialization
	void Start ()
	{
		Initialize();
	}
	
	public override void Destroy ()
	{
	
	}
	
	public override void SceneChangeSetting ()
	{
		
	}
	
	void Initialize()
	{
		if(m_bInitialize==true)
			return;
	
		m_bInitialize = true;
		
		// The home, next and back handlers dereference LEVEL_MANAGER, so the scene needs an object
		// named LevelManager.
		GameObject t = GameObject.Find("LevelManager");
		if(t)
		{
			LEVEL_MANAGER = t.GetComponent<s_LevelManager>();
		}				
		
		GameObject t2 = GameObject.Find("NetManager");
		if(t2)
		{
			NETMANAGER = t2.GetComponent<s_NetManager>();
			// OnReceiveServerMessage reads from NETMANAGER.Read, so the network manager must be
			// found here for replies to be parsed.
			NETMANAGER.SetInterface(this);
		}				
		
		GlobalData.SetLevelManager(LEVEL_MANAGER);	
		GlobalData.SetGameManager(this);
		
		// GameObject.Find only returns active objects, so both panels must be active when the
		// scene loads.
		EnterScene = GameObject.Find("Enter_Panel"); 
		MainScene = GameObject.Find("Main_Panel"); 
		
		GameObject.Find("HomeBtn").GetComponent<UIImageButton>().onClick = OnHomeBtn; 
		GameObject.Find("NextBtn").GetComponent<UIImageButton>().onClick = OnNextBtn; 
		
		GameObject.Find("ScoreToggle").GetComponent<UIButton>().ClickDelegate = OnScoreBtn;
		GameObject.Find("ComboToggle").GetComponent<UIButton>().ClickDelegate = OnComboBtn;
		
		m_RankInfoUI.Initialize();
		
		
		// Hidden only after every lookup above, because Find could no longer see the panel or
		// anything under it once it is inactive.
		MainScene.SetActive(false);
		
		
	}
	
	public void OnHomeBtn(GameObject go)
	{
		LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
	}

	public void OnNextBtn(GameObject go)
	{
		if(m_eScene == HITSCENE.Enter)
		{
			EnterScene.SetActive(false);
			MainScene.SetActive(true);
			m_eScene = HITSCENE.Main;
			
			_REQ_RAKNING_HOMERUN_LIST(HOMERUN_RANKTYPE.eHR_MAXSCORE);
		}
		else
		{
			// The target scene name is stored before switching to the loading scene.
			LEVEL_MANAGER.SetLoadSceneName("HitLocalScene");
			LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LoadingScene);
		}
			
	}
	
	public void OnScoreBtn()
	{
		_REQ_RAKNING_HOMERUN_LIST(HOMERUN_RANKTYPE.eHR_MAXSCORE);
	}
	
	public void OnComboBtn()
	{
		_REQ_RAKNING_HOMERUN_LIST(HOMERUN_RANKTYPE.eHR_MAXCOMBO);
	}
	
	void	_REQ_RAKNING_HOMERUN_LIST(HOMERUN_RANKTYPE RankType)
	{
	}
	
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
		case PROTOCAL_TYPE.A_RANKING_HOMERUN_LIST:
			{
				// Reply layout, read in stream order: rank type byte, own rank, own name, own UID
				// and own point, then a count byte and that many entries of ID, name, UID and
				// point. Reordering any read shifts every value after it.
				byte nRankType = NETMANAGER.Read.ReadByte();
				int nMyRank = NETMANAGER.Read.ReadInt32();
				string myName = NETMANAGER.Read.ReadString();
				int nPlayerUID = NETMANAGER.Read.ReadInt32();
				int nPoint = NETMANAGER.Read.ReadInt32();
				
				RankGroup RG=null;
				// Type 2 fills the combo group; any other value fills the score group.
				if(nRankType==2)
				{
					RG=m_RankComboGroup;
				}
				else
				{
					RG=m_RankScoreGroup;
				}
				
				RG.m_have = true;
				RG.m_myTeamData.m_rank = nMyRank;
				// A rank of -1 zeroes the stored UID and point, so a reply with rank -1 and point
				// 500 stores 0.
				RG.m_myTeamData.m_playerUID  = nMyRank == -1 ? 0 : (uint)nPlayerUID;
				RG.m_myTeamData.m_point   = nMyRank == -1 ? 0 : (uint)nPoint;
				
				// The count is a byte, so a reply carries at most 255 entries, each passed to
				// SetTopData with its loop index.
				byte length = NETMANAGER.Read.ReadByte();
				for(int i=0;i<length;i++)
				{
					int ID = NETMANAGER.Read.ReadInt32();
					string name = NETMANAGER.Read.ReadString();
					int playerUID = NETMANAGER.Read.ReadInt32();
					int point = NETMANAGER.Read.ReadInt32();
					RG.SetTopData(i,ID,name,playerUID,point);
				}
				
				m_RankInfoUI.SetRankData(RG);
			}
			break;
		}
	}
	
	/// <summary>
	/// Behaves like the home button and returns false.
	/// </summary>
	public override bool OnBackButton ()
	{
		LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
		return false;
	}

	public override bool OnExitButton ()
	{
		return false;
	}

	public override bool OnProgressButton ()
	{
		return false;
	}


	public override int GetClassType ()
	{
		return (int)CLASS_TYPE.CT_HITMODE_LOBBY;
	}

	public override void RJoystickOnPress (RJoyStick stick)
	{

	}

	public override void RJoyStickOnRelease (RJoyStick stick)
	{

	}

	public override void RJoyStickOnChange (RJoyStick stick)
	{

	}

	public override void OnUIEvent (GameObject go, POINTER_INFO pInfo)
	{

	}

	public override void OnReport (OBJECT_REPORT_TYPE reportType, GameObject go)
	{

	}

	public override void OnMotionComplete (GameObject go, PLAYER_MOTION2 motion)
	{

	}

	public override void OnMotionComplete (GameObject go, PLAYER_MOTION_TYPE motion)
	{

	}

	public void OnConnectServer()
	{

	}
	
	public void OnDisconnectServer()
	{

	}
}

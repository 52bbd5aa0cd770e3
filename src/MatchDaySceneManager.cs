/*
 * Drives the network traffic of the match day lobby. Start finds the level and network managers
 * and registers this class as the network interface and as the global game manager. It then sends
 * the scene notice and requests the player's info and ranking page 1. Replies come back through
 * OnReceiveServerMessage, whose handlers read payload fields in wire order and push the results
 * into MatchDayManager and MatchDaySceneUI. Request methods that expect a reply show the loading
 * UI, and each receive handler hides it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatchDaySceneManager : MonoBehaviourExtend, INetwork
{
	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;

	MatchDaySceneUI		MatchDayUI;

	public MatchDaySceneManager() { }
	
	#region MonoBehaviourExtend function
	public override void RJoystickOnPress(RJoyStick stick) {}
	public override void RJoyStickOnRelease(RJoyStick stick) {}
	public override void RJoyStickOnChange(RJoyStick stick) {}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}
	#endregion

	#region INetwork
	public void OnConnectServer() {}
	public void OnDisconnectServer() {}
	#endregion

	public override int GetClassType() 
	{
		return 0x2b;
	}

	void Awake()
	{
		MatchDayUI = GameObject.Find("MainPanel").GetComponent<MatchDaySceneUI>();
	}
	/// <summary>
	/// Undoes the global game manager registration made in Start and drops both manager references.
	/// </summary>
	public override void Destroy()
	{
		GlobalData.SetGameManager(null);
		NETMANAGER = null;
		LEVEL_MANAGER = null;
	}
	/// <summary>
	/// Before the scene changes, closes open game popups and pops a broadcast popup.
	/// </summary>
	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
		BroadcastPopupUI.PopBroadcastPopup();
	}

	/// <summary>
	/// Delegates to the UI, which pops the scene and returns true.
	/// </summary>
	public override bool OnBackButton()
	{
		return MatchDayUI.OnBackBtn();
	}
	public override bool OnExitButton()
	{
		return false;
	}
	public override bool OnProgressButton()
	{
		return false;
	}
	void Start()
	{
		GameObject gmobj_level_mgr = GameObject.Find("LevelManager");
		if (gmobj_level_mgr)
			LEVEL_MANAGER = gmobj_level_mgr.GetComponent<s_LevelManager>();

		GameObject gmobj_net_mgr = GameObject.Find("NetManager");
		if (gmobj_net_mgr)
		{
			NETMANAGER = gmobj_net_mgr.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}
		// The UI casts GlobalData.GetGameManager() back to MatchDaySceneManager to send lineup and
		// game start requests, so this registration must stay in place while the scene is active.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		// The three messages are sent back to back; the info and ranking replies are each handled
		// by their own case in OnReceiveServerMessage.
		_NOTIFY_MATCHDAY_SCENE();
		_NOTIFY_MATCHDAY_INFO();
		_NOTIFY_RANKINGLIST(1);
		GlobalData.g_bLeagueMode = false;


		MatchDayUI.OnEnter();
		MatchDayManager.InitOtherTeam();
		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.LEAGUE_RECORD_HIDE);
	}

	/// <summary>
	/// Dispatches on protocol type; any type other than the four listed is logged as an error and
	/// otherwise ignored.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		#region Protocal
		switch (pType)
		{
			case PROTOCAL_TYPE.A_MATCHDAY_MYINFO:
				{
					ReceiveMatchdayInfo();
				}
				break;
			case PROTOCAL_TYPE.A_MATCHDAY_RANKINGLIST:
				{
					ReceiveRankingList();
				}
				break;
			case PROTOCAL_TYPE.A_MATCHDAY_GAME_START:
				{
					ReceiveMatchDayGameStart();
				}
				break;
			case PROTOCAL_TYPE.A_MATCHDAY_ENEMY_LINEUP:
				{
					ReceiveLieUp();
				}
				break;
			default:
				Debug.LogError("MatchDaySceneManager() Invalid Ptcl : " + pType);
				break;
		}
		#endregion
	}

	/// <summary>
	/// Requests one ranking entry's lineup by its game index; the reply is handled by ReceiveLieUp,
	/// which ends by asking the UI to show the other team's lineup.
	/// </summary>
	public void NOTIFY_LINEUP(int nGameIndex)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_ENEMY_LINEUP);

		NETMANAGER.Write.Serialize(nGameIndex);


		NETMANAGER.Write.SerializeEnd();
	}
	/// <summary>
	/// Sends the scene notice with a single byte value; unlike the other requests it does not turn
	/// on the loading UI.
	/// </summary>
	void _NOTIFY_MATCHDAY_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);

		NETMANAGER.Write.Serialize((byte)9);

		NETMANAGER.Write.SerializeEnd();
	}
	void _NOTIFY_MATCHDAY_INFO()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_MYINFO);

		NETMANAGER.Write.SerializeEnd();
	}
	/// <summary>
	/// Start requests page 1; the reply is read by ReceiveRankingList.
	/// </summary>
	public void _NOTIFY_RANKINGLIST(int page)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_RANKINGLIST);

		NETMANAGER.Write.Serialize(page);

		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Writes option as a byte and both costs as 32-bit ints, in that order; the UI's play button
	/// sends 0, 0, 0.
	/// </summary>
	public void NOTIFY_GAMESTART(byte option, int costpoint, int costcash)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_GAME_START);

		NETMANAGER.Write.Serialize(option);
		NETMANAGER.Write.Serialize(costpoint);
		NETMANAGER.Write.Serialize(costcash);

		NETMANAGER.Write.SerializeEnd();
	}
	/// <summary>
	/// Wire layout: a byte card count, then per card a formation index byte, a package UID as
	/// Int32, five single bytes, and a byte count of (index, value) ability pairs; a trailing Int32
	/// follows the loop. Every field of a card is read before the table lookup, so the stream stays
	/// aligned for the next card even when the package is not found.
	/// </summary>
	void ReceiveLieUp()
	{
		GameUI.ActiveLoadingUI(false);
		BPlayerCardTBL tbl_playercard = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);

		byte cnt = NETMANAGER.Read.ReadByte();
		for (byte i = 0; i < cnt; ++i)
		{
			byte nFormationIndex = NETMANAGER.Read.ReadByte();					// Val1 
			uint package = (uint)NETMANAGER.Read.ReadInt32();					// PackageUID
			byte plirca = NETMANAGER.Read.ReadByte();							// Val2
			byte enchant = NETMANAGER.Read.ReadByte();							// Val4
			byte positionhistory = NETMANAGER.Read.ReadByte();					// column
			byte abilitycount = NETMANAGER.Read.ReadByte();						// column
			byte personarity = NETMANAGER.Read.ReadByte();						// column
			// Ten ability slots start at zero; only the slots named by the pairs that follow
			// receive a value.
			int[] abilities = new int[10];
			for (int j = 0; j < 10; j++)
			{
				abilities[j] = 0;
			}
			byte value_cnt = NETMANAGER.Read.ReadByte();
			for (int j = 0; j < value_cnt; j++)
			{
				byte value_index = NETMANAGER.Read.ReadByte();
				byte value = NETMANAGER.Read.ReadByte();
				abilities[value_index] = value;
			}
			BPlayerCard item = null;
			uint uid = 0;
			if (tbl_playercard.FindFromTBL(package, out item))
			{
				// 선수 1유닛 아이템에 담기
				uid = item.m_PlayerUID;
				uint team_uid = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
				BPlayerCardBaseInfo p_char_info = new BPlayerCardBaseInfo();
				p_char_info.initialize(package);
				// UnityEngine.Random.Range with int arguments excludes the upper bound, so level
				// is 0 to 4.
				byte level = (byte)UnityEngine.Random.Range(0, 5);
				// Each card goes into the shared other-team lineup in MatchDayManager before the
				// UI is told to show the lineup.
				Singlton<MatchDayManager>.I.m_OtherTeamLineUp.CreateCard(nFormationIndex, 0, (int)package, plirca, enchant, level, abilitycount, positionhistory, 0f, (byte)p_char_info.GetCommonStrength(), uid, (byte)team_uid, abilities, personarity);
			}
			abilities = null;
		}
	

		// Consumes the last field of the message.
		int Rate = NETMANAGER.Read.ReadInt32();	


		MatchDayUI.ShowOtherTeamLineUp();
	}

	/// <summary>
	/// Only option 0 carries more payload: updated point and cash, after which the match is set up
	/// and the loading scene is started. Options 1, 2 and 3 each open a popup with a different
	/// message, and any other value reuses option 2's message.
	/// </summary>
	void ReceiveMatchDayGameStart()
	{
		GameUI.ActiveLoadingUI(false);

		byte Option = NETMANAGER.Read.ReadByte();

		if (Option == 0)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();		
			GlobalUIManager.Instance.RefreshPointAndCash();

			MatchDayManager.InitTeam();

			// Home ground is the inverse of the shared bAway flag.
			GlobalData.SetMyHomeGround((!Singlton<MatchDayManager>.I.bAway ? true : false));

			GlobalData.g_OtherTeamUID = (byte)Singlton<MatchDayManager>.I.AITeam;

			GlobalData.g_eGameMode = GAME_MODE.eGM_MATCH_DAY;
			GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.Init();

			// The target scene name is stored on the level manager before switching to the loading
			// scene.
			GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");

			GlobalData.GetLevelManager().m_GameSceneManager.LoadScene(GameScene.LoadingScene);

			GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_MATCHDAYPLAY, 1, true);
		}
		else if (Option == 1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220380)));
		}
		else if (Option == 2)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220381)));
		}
		else if (Option == 3)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220805)));
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220381)));
		}
	}

	/// <summary>
	/// Reads an Int16 page, then a byte entry count (0 to 255), then each entry's fields in fixed
	/// order, adding one UI row per entry; RepositionRankingList lays the rows out once after the
	/// loop.
	/// </summary>
	void ReceiveRankingList()
	{
		GameUI.ActiveLoadingUI(false);

		int Page = NETMANAGER.Read.ReadInt16();
		int Count = NETMANAGER.Read.ReadByte();

		List<RankingListItem> pList = new List<RankingListItem>();

		for (int i = 0; i < Count; i++)
		{
			RankingListItem listitem = new RankingListItem();
			listitem.nRanking = NETMANAGER.Read.ReadInt32();
			listitem.nGameIndex = NETMANAGER.Read.ReadInt32();
			listitem.myTeamUID = NETMANAGER.Read.ReadByte();
			listitem.EnemyTeamUID = NETMANAGER.Read.ReadByte();
			listitem.TeamRatingValue = NETMANAGER.Read.ReadInt16();
			listitem.matchDayPoint = NETMANAGER.Read.ReadInt32();
			listitem.TeamName = NETMANAGER.Read.ReadString();

			MatchDayUI.AddRankingList(listitem.nGameIndex, (byte)listitem.myTeamUID, (byte)listitem.EnemyTeamUID, listitem.TeamName, listitem.TeamRatingValue, listitem.matchDayPoint, listitem.nRanking);	
		}


		MatchDayUI.RepositionRankingList();
	}


	/// <summary>
	/// Fixed layout: rank (Int16), six status bytes, point (Int16), then time, match day UID and
	/// team rate (Int32), an away count byte, ten Int16 away records, ten Int16 home records, two
	/// UID and count Int32 pairs, and two more Int32s. The read order must match the server's write
	/// order exactly.
	/// </summary>
	void ReceiveMatchdayInfo()
	{
		GameUI.ActiveLoadingUI(false);

		int Rank = NETMANAGER.Read.ReadInt16();
		byte Win = NETMANAGER.Read.ReadByte();
		byte Draw = NETMANAGER.Read.ReadByte();
		byte Lose = NETMANAGER.Read.ReadByte();
		byte Rematch = NETMANAGER.Read.ReadByte();
		byte Away = NETMANAGER.Read.ReadByte();
		byte Updated = NETMANAGER.Read.ReadByte();	// 0:정상, 1: 업데이트됨
		short Point = NETMANAGER.Read.ReadInt16();
		int Time = NETMANAGER.Read.ReadInt32();
		int MatchDayUID = NETMANAGER.Read.ReadInt32();
		int TeamRate = NETMANAGER.Read.ReadInt32();
		byte awayCount = NETMANAGER.Read.ReadByte();
		short[] AwayRecord = new short[10];

		for (int i = 0; i < 10; i++)
		{
			AwayRecord[i] = NETMANAGER.Read.ReadInt16();
		}

		short[] HomeRecord = new short[10];
		for (int i = 0; i < 10; i++)
		{
			HomeRecord[i] = NETMANAGER.Read.ReadInt16();
		}

		int UID1 = NETMANAGER.Read.ReadInt32();
		int count1 = NETMANAGER.Read.ReadInt32();
		int UID2 = NETMANAGER.Read.ReadInt32();
		int count2 = NETMANAGER.Read.ReadInt32();

		int Reserved1 = NETMANAGER.Read.ReadInt32();
		int Reserved2 = NETMANAGER.Read.ReadInt32();


		// An Away byte of 1 is passed as false and any other value as true.
		MatchDayManager.SetMatchDayTeam(Rank, Win, Draw, Lose, Rematch, Away == 1 ? false : true, MatchDayUID, TeamRate, awayCount, AwayRecord, HomeRecord, Point);
		// Time seeds the UI countdown, which Update lowers by real seconds every frame.
		MatchDayUI.SetMatchDayInfo(Time);

		// Only the first reward pair can open the reward popup, and only when its UID is positive.
		if (UID1 > 0)
		{
			MatchDayUI.ShowRewardPopup(UID1, count1);
		}

		if( Updated == (byte)1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104), BCommonStringTBL.GetStringG(1170068)));
		}
	}
}

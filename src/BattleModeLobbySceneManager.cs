using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle mode lobby: my record, the rankings (top and around me), the match history with its
/// revenge list, other teams' lineups, the ticket timer, and the start of a match against another
/// user's lineup.
/// Matching (or a revenge) first finds the opponent (R_BATTLE_RANDOMENEMY / R_BATTLE_ENEMYSEARCH),
/// whose team and cards go into m_NetworkOtherTeamPlayerCardManager, then starts the match
/// (R_BATTLE_START), which spends a ticket and settles home ground and starting pitchers. The
/// matchup screen then shows the two teams and their starters before the match loads.
/// An opponent is sent as one record: i32 game index, str team name, u8 team UID, i32 country,
/// i32 wins, i32 losses, i32 rank, i32 score, i32 team deck, u32 uniform item, then u8 count and
/// that many equipped cards as N_GAME_PLAYINFO sends them (ReadEnemyTeam; each card is read by
/// TeamManagementSceneManager.ReadCard).
/// </summary>
public class BattleModeLobbySceneManager : MonoBehaviourExtend, INetwork
{
	// Matchup screen: the starters' effect, then the starters, then the match.
	const float				START_PITCHER_CARD_TIME = 1.5f;
	const float				START_INFO_TIME = 3.0f;
	const float				START_MATCH_TIME = 4.0f;

	s_LevelManager			LEVEL_MANAGER;
	s_NetManager			NETMANAGER;
	BattleModeLobbySceneUI	m_SceneUI;
	bool					m_bInitialize;

	/// <summary>
	/// The team of the list row clicked last; the lineup popup shows them.
	/// </summary>
	public string			m_ListLastClickTeamName = string.Empty;
	public uint				m_ListLastClickTeamUID;

	// Rows of the lists, by the index the UI hands back on a click.
	List<RankingListItem>	m_RankingList = new List<RankingListItem>();
	List<RankingListItem>	m_MyRankingList = new List<RankingListItem>();
	List<RankingListItem>	m_HistoryList = new List<RankingListItem>();

	int						m_nTicketCount;
	float					m_fTicketRemainTime;
	int						m_nShownTicketSecond = -1;
	bool					m_bTicketRefillSent;

	ushort					m_usSeason;
	float					m_fSeasonRemainTime;
	int						m_nShownSeasonMinute = -1;

	// The opponent read last (lineup popup or the match being started).
	int						m_nEnemyGameIndex;
	int						m_nEnemyWin;
	int						m_nEnemyLose;
	int						m_nEnemyRank;
	int						m_nEnemyCountry;
	int						m_nEnemyScore;

	bool					m_bStarting;
	float					m_fStartTime;

	//--------------------------------------------------------------------------------------
	public override void RJoystickOnPress(RJoyStick stick) { }
	public override void RJoyStickOnRelease(RJoyStick stick) { }
	public override void RJoyStickOnChange(RJoyStick stick) { }
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
	public override bool OnExitButton() { return false; }
	public override bool OnProgressButton() { return false; }

	public void OnConnectServer() { }
	public void OnDisconnectServer() { }

	/// <summary>
	/// Next to BattleModeCountrySelectSceneManager's 40; nothing compares it.
	/// </summary>
	public override int GetClassType() { return 41; }

	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
	}

	public override void Destroy()
	{
		GlobalData.SetGameManager(null);
	}

	/// <summary>
	/// Back closes an open popup first; once a match is starting it does nothing; otherwise it
	/// leaves for the main menu.
	/// </summary>
	public override bool OnBackButton()
	{
		if (m_SceneUI.isActiveAnyPopup())
		{
			m_SceneUI.DeactiveAllPopup();
			return false;
		}

		if (m_bStarting)
			return false;

		LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
		return true;
	}

	void Start()
	{
		Initialize();
	}

	void Initialize()
	{
		if (m_bInitialize)
			return;

		m_bInitialize = true;

		GameObject oLevelManager = GameObject.Find("LevelManager");
		if (oLevelManager)
			LEVEL_MANAGER = oLevelManager.GetComponent<s_LevelManager>();

		GameObject oNetManager = GameObject.Find("NetManager");
		if (oNetManager)
		{
			NETMANAGER = oNetManager.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		if (GlobalUIManager.Instance != null)
			GlobalUIManager.Instance.SceneChangeSetting();

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		// No battle is running in the lobby; the flag is set again when a match starts.
		GlobalData.g_bLeagueMode = false;
		GlobalData.g_bNetworkBattleMode = false;

		NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_BATTLE);

		m_SceneUI = new BattleModeLobbySceneUI();
		m_SceneUI.Initialize(this);

		m_SceneUI.BattleRankingButton.GetComponent<UIImageButton>().onClick = OnBattleRankingButton;
		m_SceneUI.HistoryListButton.GetComponent<UIImageButton>().onClick = OnHistoryListButton;
		m_SceneUI.RevengeListButton.GetComponent<UIImageButton>().onClick = OnRevengeListButton;
		GameObject.Find("MyRanking").transform.FindChild("Btn").GetComponent<UIImageButton>().onClick = OnMyRankBtn;
		GameObject.Find("TeammanageBtn").GetComponent<UIImageButton>().onClick = OnTeammanageBtn;
		GameObject.Find("MatchingBtn").GetComponent<UIImageButton>().onClick = OnMatchingBtn;
		GameObject.Find("ItemDetailBtn").GetComponent<UIImageButton>().onClick = OnItemDetailBtn;

		m_SceneUI.Batter_Btn.GetComponent<UIToggle>().onChecked = OnLineupPopupBatterToggle;
		m_SceneUI.Pitcher_Btn.GetComponent<UIToggle>().onChecked = OnLineupPopupPitcherToggle;
		m_SceneUI.DH_Btn.GetComponent<UIToggle>().onChecked = OnLineupPopupDHToggle;
		m_SceneUI.DHOUT_Btn.GetComponent<UIToggle>().onChecked = OnLineupPopupDHOUTToggle;

		m_SceneUI.ToggleList(1);

		_REQ_BATTLE_MYINFO();
		_REQ_BATTLE_RANKINGLIST(1);
		_REQ_BATTLE_MYRANKINGLIST();
		_REQ_BATTLE_HISTORY();
	}

	/// <summary>
	/// Counts the ticket refill and the season end down, and runs the matchup screen once a match
	/// has started.
	/// </summary>
	void Update()
	{
		if (m_SceneUI == null)
			return;

		if (m_fTicketRemainTime > 0f)
		{
			m_fTicketRemainTime -= Time.deltaTime;
			if (m_fTicketRemainTime <= 0f)
			{
				m_fTicketRemainTime = 0f;
				BBattleModeCommonTBL commonTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;
				if (!m_bTicketRefillSent && m_nTicketCount < commonTBL.eGBC_DEFAULT_USER_TICKET_DAILY)
				{
					m_bTicketRefillSent = true;
					_REQ_BATTLE_TICKET_REFILL();
				}
			}

			int nSecond = (int)m_fTicketRemainTime;
			if (nSecond != m_nShownTicketSecond)
			{
				m_nShownTicketSecond = nSecond;
				m_SceneUI.SetTicketTime(nSecond / 60, nSecond % 60);
			}
		}

		if (m_fSeasonRemainTime > 0f)
		{
			m_fSeasonRemainTime -= Time.deltaTime;
			if (m_fSeasonRemainTime < 0f)
				m_fSeasonRemainTime = 0f;
			ShowRankingClearTime();
		}

		if (m_bStarting)
		{
			float fPrev = m_fStartTime;
			m_fStartTime += Time.deltaTime;

			if (fPrev < START_PITCHER_CARD_TIME && m_fStartTime >= START_PITCHER_CARD_TIME)
			{
				m_SceneUI.SetStartPitcherCard();
				m_SceneUI.SetInfoStringAlpha(1f, 1f, 0f);
			}

			if (fPrev < START_INFO_TIME && m_fStartTime >= START_INFO_TIME)
			{
				m_SceneUI.SetInfoStringAlpha(1f, 1f, 1f);
			}

			if (fPrev < START_MATCH_TIME && m_fStartTime >= START_MATCH_TIME)
			{
				m_bStarting = false;
				StartMatch();
			}
		}
	}

	void ShowRankingClearTime()
	{
		int nMinute = (int)(m_fSeasonRemainTime / 60f);
		if (nMinute == m_nShownSeasonMinute)
			return;

		m_nShownSeasonMinute = nMinute;
		m_SceneUI.SetRankingClearTime(m_usSeason, nMinute / (24 * 60), (nMinute / 60) % 24, nMinute % 60);
	}

	//--------------------------------------------------------------------------------------
	// Buttons
	void OnBattleRankingButton(GameObject go)	{ m_SceneUI.ToggleList(1); }
	void OnRevengeListButton(GameObject go)		{ m_SceneUI.ToggleList(2); }
	void OnHistoryListButton(GameObject go)		{ m_SceneUI.ToggleList(3); }

	void OnMyRankBtn(GameObject go)
	{
		m_SceneUI.ToggleRankAndMyRank(!m_SceneUI.m_bCurRankAndMyRank);
	}

	void OnItemDetailBtn(GameObject go)
	{
		m_SceneUI.ActiveRewardCheckPopup();
	}

	void OnTeammanageBtn(GameObject go)
	{
		if (m_bStarting)
			return;

		LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false);
	}

	/// <summary>
	/// Looks for a random opponent; the match starts when one is found.
	/// </summary>
	void OnMatchingBtn(GameObject go)
	{
		if (m_bStarting)
			return;

		GlobalData.g_bBattleMode_Revenge = 0;
		_REQ_BATTLE_RANDOMENEMY();
	}

	/// <summary>
	/// Revenge on the team of history row idx: that team is searched and the match started.
	/// </summary>
	public void OnListRevengeBtn(int idx)
	{
		if (m_bStarting)
			return;

		GlobalData.g_bBattleMode_Revenge = 1;
		_REQ_BATTLE_ENEMYSEARCH(m_HistoryList[idx].nGameIndex);
	}

	public void OnListLineupBtn_Revenge(int idx)	{ RequestLineup(m_HistoryList, idx); }
	public void OnListLineupBtn_History(int idx)	{ RequestLineup(m_HistoryList, idx); }
	public void OnListLineupBtn_Ranking(int idx)	{ RequestLineup(m_RankingList, idx); }
	public void OnListLineupBtn_MyRanking(int idx)	{ RequestLineup(m_MyRankingList, idx); }

	void RequestLineup(List<RankingListItem> list, int idx)
	{
		m_ListLastClickTeamName = list[idx].TeamName;
		m_ListLastClickTeamUID = (uint)list[idx].EnemyTeamUID;
		_REQ_BATTLE_ENEMYLINEUP(list[idx].nGameIndex);
	}

	/// <summary>
	/// Batter view of the lineup popup: 0 shows the lineup with the DH, 1 without.
	/// </summary>
	public void OnLineupPopupDHDHOUTBtn(int nType)
	{
		m_SceneUI.SetLineupPopupBatterType(nType == 0 ? BATTER_TYPE.DH : BATTER_TYPE.NONEDH);
	}

	void OnLineupPopupBatterToggle(int idx)
	{
		if (m_SceneUI.Batter_Btn.GetComponent<UIToggle>().value)
			m_SceneUI.LineupPopupChangeBatterPitcher(true);
	}

	void OnLineupPopupPitcherToggle(int idx)
	{
		if (m_SceneUI.Pitcher_Btn.GetComponent<UIToggle>().value)
			m_SceneUI.LineupPopupChangeBatterPitcher(false);
	}

	void OnLineupPopupDHToggle(int idx)
	{
		if (m_SceneUI.DH_Btn.GetComponent<UIToggle>().value)
			OnLineupPopupDHDHOUTBtn(0);
	}

	void OnLineupPopupDHOUTToggle(int idx)
	{
		if (m_SceneUI.DHOUT_Btn.GetComponent<UIToggle>().value)
			OnLineupPopupDHDHOUTBtn(1);
	}

	//--------------------------------------------------------------------------------------
	// Network
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch (pType)
		{
			case PROTOCAL_TYPE.A_BATTLE_MYINFO:				ReceiveMyInfo();			break;
			case PROTOCAL_TYPE.A_BATTLE_RANKINGLIST:		ReceiveRankingList();		break;
			case PROTOCAL_TYPE.A_BATTLE_MYRANKINGLIST:		ReceiveMyRankingList();		break;
			case PROTOCAL_TYPE.A_BATTLE_HISTORY:			ReceiveHistory();			break;
			case PROTOCAL_TYPE.A_BATTLE_ENEMYLINEUP:		ReceiveEnemyLineup();		break;
			case PROTOCAL_TYPE.A_BATTLE_RANDOMENEMY:
			case PROTOCAL_TYPE.A_BATTLE_ENEMYSEARCH:		ReceiveEnemySearch(pType);	break;
			case PROTOCAL_TYPE.A_BATTLE_START:				ReceiveBattleStart();		break;
			case PROTOCAL_TYPE.A_BATTLE_TICKET_REFILL:		ReceiveTicketRefill();		break;
			case PROTOCAL_TYPE.E_BATTLE_REWARDSEASON:		ReceiveRewardSeason();		break;
		}
	}

	void _REQ_BATTLE_MYINFO()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_MYINFO);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// My record, rank and points, the season, my class and the tickets. A changed rank since the
	/// last look shows the rank popup.
	/// </summary>
	void ReceiveMyInfo()
	{
		GameUI.ActiveLoadingUI(false);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_BATTLE_MYINFO, btResult);
			return;
		}

		int nWinCount = NETMANAGER.Read.ReadInt32();
		int nLoseCount = NETMANAGER.Read.ReadInt32();
		int nDrawCount = NETMANAGER.Read.ReadInt32();
		int nWinningPoint = NETMANAGER.Read.ReadInt32();
		int nWinningStreak = NETMANAGER.Read.ReadInt32();
		ushort wMaxWinningStreak = NETMANAGER.Read.ReadUInt16();
		int nRevenge = NETMANAGER.Read.ReadInt32();
		ushort wRevengeCount = NETMANAGER.Read.ReadUInt16();
		int nTotalPoint = NETMANAGER.Read.ReadInt32();
		int nRanking = NETMANAGER.Read.ReadInt32();
		ushort wNowWinningStreak = NETMANAGER.Read.ReadUInt16();
		int nMatchCount = NETMANAGER.Read.ReadInt32();
		m_usSeason = NETMANAGER.Read.ReadUInt16();
		byte btClass = NETMANAGER.Read.ReadByte();
		m_nTicketCount = NETMANAGER.Read.ReadByte();
		m_fTicketRemainTime = NETMANAGER.Read.ReadInt32();
		m_fSeasonRemainTime = NETMANAGER.Read.ReadInt32();

		GlobalData.g_MyInfoSet = true;
		GlobalData.g_MyWin = (uint)nWinCount;
		GlobalData.g_MyLose = (uint)nLoseCount;
		GlobalData.g_MyDraw = (uint)nDrawCount;
		GlobalData.g_MyRanking = (uint)nRanking;
		GlobalData.g_MyScore = (uint)nTotalPoint;
		GlobalData.g_MyMatchCount = (uint)nMatchCount;

		MyTeamData myTeamData = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData;
		myTeamData.m_usBattleModeLastSeason = m_usSeason;
		myTeamData.m_BattleModeClass = btClass;

		m_SceneUI.SetMyInfo(nWinCount, nLoseCount, nDrawCount, nWinningPoint, nWinningStreak, wMaxWinningStreak, nRevenge, wRevengeCount,
			nTotalPoint, nRanking, wNowWinningStreak, nMatchCount, (E_COUNTRY_CODE)LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCountry);

		// Classes run from 1 (World) to 6 (Beginner); a team without one stands in the lowest.
		m_SceneUI.SetCurrentClassActive((btClass >= 1 && btClass <= 6) ? btClass - 1 : 5);

		m_SceneUI.SetBattleTicketCount(m_nTicketCount);
		m_nShownTicketSecond = -1;
		m_SceneUI.SetTicketTime((int)m_fTicketRemainTime / 60, (int)m_fTicketRemainTime % 60);

		m_nShownSeasonMinute = -1;
		ShowRankingClearTime();

		if (myTeamData.m_preRank != 0 && nRanking != 0 && nRanking != myTeamData.m_preRank)
		{
			m_SceneUI.SetPopupRankUpDown(nRanking, nRanking < myTeamData.m_preRank, nTotalPoint);
		}
		myTeamData.m_preRank = nRanking;
		LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
	}

	void _REQ_BATTLE_RANKINGLIST(int nPage)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_RANKINGLIST);
		NETMANAGER.Write.Serialize(nPage);
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveRankingList()
	{
		GameUI.ActiveLoadingUI(false);

		byte btCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btCount; ++i)
		{
			uint uiTeamRating;
			int nCountry;
			RankingListItem item = ReadRankingRow(out uiTeamRating, out nCountry);
			m_RankingList.Add(item);

			m_SceneUI.InsertElement(m_RankingList.Count - 1, item.nRanking, item.TeamName, (byte)item.EnemyTeamUID, item.matchDayPoint, uiTeamRating, nCountry, this,
				item.nGameIndex == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
		}
	}

	void _REQ_BATTLE_MYRANKINGLIST()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_MYRANKINGLIST);
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveMyRankingList()
	{
		GameUI.ActiveLoadingUI(false);

		byte btCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btCount; ++i)
		{
			uint uiTeamRating;
			int nCountry;
			RankingListItem item = ReadRankingRow(out uiTeamRating, out nCountry);
			m_MyRankingList.Add(item);

			m_SceneUI.InsertElement_MyRank(m_MyRankingList.Count - 1, item.nRanking, item.TeamName, (byte)item.EnemyTeamUID, item.matchDayPoint, uiTeamRating, nCountry, this,
				item.nGameIndex == LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
		}
	}

	/// <summary>
	/// One ranking row: i32 game index, i32 rank, str team name, u8 team UID, i32 score,
	/// u32 team rating, i32 country.
	/// </summary>
	RankingListItem ReadRankingRow(out uint uiTeamRating, out int nCountry)
	{
		RankingListItem item = new RankingListItem();
		item.nGameIndex = NETMANAGER.Read.ReadInt32();
		item.nRanking = NETMANAGER.Read.ReadInt32();
		item.TeamName = NETMANAGER.Read.ReadString();
		item.EnemyTeamUID = NETMANAGER.Read.ReadByte();
		item.matchDayPoint = NETMANAGER.Read.ReadInt32();
		uiTeamRating = NETMANAGER.Read.ReadUInt32();
		nCountry = NETMANAGER.Read.ReadInt32();
		item.TeamRatingValue = (int)uiTeamRating;
		return item;
	}

	void _REQ_BATTLE_HISTORY()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_HISTORY);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Per match: i32 game index, str team name, u8 team UID, u32 team rating, u16 my score,
	/// u16 their score, i32 their rank, u8 1 when I attacked, u8 1 when the match broke off,
	/// i32 country, u8 1 when a revenge on them is open. Open revenges also fill the revenge list.
	/// </summary>
	void ReceiveHistory()
	{
		GameUI.ActiveLoadingUI(false);

		byte btCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btCount; ++i)
		{
			RankingListItem item = new RankingListItem();
			item.nGameIndex = NETMANAGER.Read.ReadInt32();
			item.TeamName = NETMANAGER.Read.ReadString();
			item.EnemyTeamUID = NETMANAGER.Read.ReadByte();
			uint uiTeamRating = NETMANAGER.Read.ReadUInt32();
			ushort usMyScore = NETMANAGER.Read.ReadUInt16();
			ushort usEnemyScore = NETMANAGER.Read.ReadUInt16();
			item.nRanking = NETMANAGER.Read.ReadInt32();
			bool bMyMatch = NETMANAGER.Read.ReadByte() == 1;
			bool bDisconnect = NETMANAGER.Read.ReadByte() == 1;
			int nCountry = NETMANAGER.Read.ReadInt32();
			bool bRevenge = NETMANAGER.Read.ReadByte() == 1;
			item.TeamRatingValue = (int)uiTeamRating;

			m_HistoryList.Add(item);
			int idx = m_HistoryList.Count - 1;

			m_SceneUI.InsertElement_History(idx, item.TeamName, (byte)item.EnemyTeamUID, uiTeamRating, usMyScore, usEnemyScore, item.nRanking, this, bMyMatch, bDisconnect, nCountry);

			if (bRevenge)
				m_SceneUI.InsertElement_Revenge(item.TeamName, (byte)item.EnemyTeamUID, uiTeamRating, item.nRanking, idx, nCountry);
		}
	}

	void _REQ_BATTLE_ENEMYLINEUP(int nGameIndex)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMYLINEUP);
		NETMANAGER.Write.Serialize(nGameIndex);
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveEnemyLineup()
	{
		GameUI.ActiveLoadingUI(false);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_BATTLE_ENEMYLINEUP, btResult);
			return;
		}

		ReadEnemyTeam();
		m_SceneUI.ActiveLineUpPopup(m_nEnemyWin, m_nEnemyLose, m_nEnemyRank, m_nEnemyCountry, m_nEnemyScore);
	}

	void _REQ_BATTLE_RANDOMENEMY()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_RANDOMENEMY);
		NETMANAGER.Write.SerializeEnd();
	}

	void _REQ_BATTLE_ENEMYSEARCH(int nGameIndex)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMYSEARCH);
		NETMANAGER.Write.Serialize(nGameIndex);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// The opponent found becomes the network opponent, and the match is started at once.
	/// </summary>
	void ReceiveEnemySearch(PROTOCAL_TYPE pType)
	{
		GameUI.ActiveLoadingUI(false);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(pType, btResult);
			return;
		}

		ReadEnemyTeam();

		GlobalData.g_OtherTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID;
		GlobalData.g_BattleEnemyGameIndex = m_nEnemyGameIndex;
		GlobalData.g_BattleEnemyCountry = m_nEnemyCountry;

		_REQ_BATTLE_START();
	}

	void _REQ_BATTLE_START()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_START);
		NETMANAGER.Write.Serialize(GlobalData.g_bBattleMode_Revenge);
		NETMANAGER.Write.Serialize(GlobalData.g_BattleEnemyGameIndex);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// i32 match UID, u8 1 when my team is at home, u8 home and u8 away starting rotation, u8
	/// tickets left, i32 seconds to the next ticket, i32 points to enter a game in progress. The
	/// matchup screen opens and the match follows (Update).
	/// </summary>
	void ReceiveBattleStart()
	{
		GameUI.ActiveLoadingUI(false);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_BATTLE_START, btResult);
			return;
		}

		GlobalData.g_BattleMatchUID = NETMANAGER.Read.ReadInt32();
		GlobalData.SetMyHomeGround(NETMANAGER.Read.ReadByte() == 1);
		GlobalData.g_HomeRotation = NETMANAGER.Read.ReadByte();
		GlobalData.g_AwayRotation = NETMANAGER.Read.ReadByte();
		m_nTicketCount = NETMANAGER.Read.ReadByte();
		m_fTicketRemainTime = NETMANAGER.Read.ReadInt32();
		GlobalData.g_BattleNextEnterPoint = NETMANAGER.Read.ReadInt32();

		m_bTicketRefillSent = false;
		m_SceneUI.SetBattleTicketCount(m_nTicketCount);

		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_H2H_MATCHING, 1, true);

		m_SceneUI.DeactiveAllPopup();
		m_SceneUI.ChangeToPlayGroup(m_nEnemyWin, m_nEnemyLose, m_nEnemyRank, m_nEnemyCountry, m_nEnemyScore);
		m_SceneUI.SetInfoStringAlpha(1f, 0f, 0f);
		m_SceneUI.SetStartPitcherEffect();

		m_fStartTime = 0f;
		m_bStarting = true;
	}

	/// <summary>
	/// The match is played as the other modes play theirs: HitDefenceLocalScene through the
	/// loading scene, here simulated against the network opponent's lineup. It runs as the text
	/// broadcast from its start (as HDLSceneManager puts each battle inning back to it); taking it
	/// over by hand is the paid entry (R_BATTLE_ENTER_GAME).
	/// </summary>
	void StartMatch()
	{
		GlobalData.g_bLeagueMode = false;
		GlobalData.g_bNetworkBattleMode = true;
		GlobalData.g_eGameMode = GAME_MODE.NETWORK_BATTLE;

		LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.Init();
		LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.m_TextBroadCast = true;

		LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
		LEVEL_MANAGER.m_GameSceneManager.LoadScene(GameScene.LoadingScene);
	}

	void _REQ_BATTLE_TICKET_REFILL()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_TICKET_REFILL);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// u8 result, u8 tickets, i32 seconds to the next ticket (0 when the tickets are full).
	/// </summary>
	void ReceiveTicketRefill()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		m_nTicketCount = NETMANAGER.Read.ReadByte();
		m_fTicketRemainTime = NETMANAGER.Read.ReadInt32();
		m_bTicketRefillSent = false;

		if (btResult != 0)
			Debug.LogError("Network : A_BATTLE_TICKET_REFILL Error : " + btResult);

		m_SceneUI.SetBattleTicketCount(m_nTicketCount);
		m_nShownTicketSecond = -1;
		m_SceneUI.SetTicketTime((int)m_fTicketRemainTime / 60, (int)m_fTicketRemainTime % 60);
	}

	/// <summary>
	/// The last season's result and rewards: u16 season, then i32 class, score, rank, wins,
	/// losses, best streak, rank reward item, its count, rank gold, rank stars, class reward item,
	/// its count, class gold, class stars. Gold is added to the points and stars to the cash.
	/// </summary>
	void ReceiveRewardSeason()
	{
		ushort usSeason = NETMANAGER.Read.ReadUInt16();
		int nGrade = NETMANAGER.Read.ReadInt32();
		int nScore = NETMANAGER.Read.ReadInt32();
		int nRank = NETMANAGER.Read.ReadInt32();
		int nWin = NETMANAGER.Read.ReadInt32();
		int nLose = NETMANAGER.Read.ReadInt32();
		int nMaxStrk = NETMANAGER.Read.ReadInt32();
		int nRankItem = NETMANAGER.Read.ReadInt32();
		int nRankItemCount = NETMANAGER.Read.ReadInt32();
		int nRankGold = NETMANAGER.Read.ReadInt32();
		int nRankStar = NETMANAGER.Read.ReadInt32();
		int nClassItem = NETMANAGER.Read.ReadInt32();
		int nClassItemCount = NETMANAGER.Read.ReadInt32();
		int nClassGold = NETMANAGER.Read.ReadInt32();
		int nClassStar = NETMANAGER.Read.ReadInt32();

		LEVEL_MANAGER.UpdateGamePoint(nRankGold + nClassGold);
		LEVEL_MANAGER.UpdateGameCash(nRankStar + nClassStar);
		GlobalUIManager.Instance.RefreshPointAndCash();

		m_SceneUI.ActiveRewardPopup(usSeason, nGrade, nScore, nRank, nWin, nLose, nMaxStrk, nRankItem, nRankItemCount, nRankGold, nRankStar,
			nClassItem, nClassItemCount, nClassGold, nClassStar);
	}

	/// <summary>
	/// Reads one opponent record into the network opponent's team data, cards and team deck.
	/// </summary>
	void ReadEnemyTeam()
	{
		m_nEnemyGameIndex = NETMANAGER.Read.ReadInt32();
		string strTeamName = NETMANAGER.Read.ReadString();
		byte btTeamUID = NETMANAGER.Read.ReadByte();
		m_nEnemyCountry = NETMANAGER.Read.ReadInt32();
		m_nEnemyWin = NETMANAGER.Read.ReadInt32();
		m_nEnemyLose = NETMANAGER.Read.ReadInt32();
		m_nEnemyRank = NETMANAGER.Read.ReadInt32();
		m_nEnemyScore = NETMANAGER.Read.ReadInt32();
		int nTeamDeck = NETMANAGER.Read.ReadInt32();
		GlobalData.g_OpponentUniformItemID = NETMANAGER.Read.ReadUInt32();

		MyTeamData otherTeamData = LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData;
		otherTeamData.m_teamUID = btTeamUID;
		otherTeamData.m_teamName = strTeamName;
		otherTeamData.m_nTeamDeck = nTeamDeck;

		// The opponent's team starts from its default lineup; the cards sent fill their slots.
		MyTeamPlayerCardManager otherCardManager = LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager;
		otherCardManager.SetDefaultMyTeamData(btTeamUID);
		otherCardManager.m_TeamDeckManager.Clear();

		byte btCardCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btCardCount; ++i)
			TeamManagementSceneManager.ReadCard(NETMANAGER, otherCardManager, btTeamUID);

		otherCardManager.EndLoaded();

		if (nTeamDeck > 0)
			otherCardManager.m_TeamDeckManager.ApplyTeamDeck(otherCardManager, nTeamDeck, false);

		LEVEL_MANAGER.m_GameDataStorage.CalcNetworkOtherTeamRate();
	}

	/// <summary>
	/// The battle error popup, as HDLSceneManager shows a refused A_BATTLE_ENTER_GAME.
	/// </summary>
	void ShowErrorPopup(PROTOCAL_TYPE pType, byte btResult)
	{
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)UI_RES_STRING.UIS_BATTLEROYAL_2),
			BCommonStringTBL.GetStringG((uint)UI_RES_STRING.UIS_ERROR_NORMAL), false));
		Debug.LogError("Network : " + pType + " Error : " + btResult);
	}

	void OnGUI()
	{
		Utility.OnGUI();
	}
}

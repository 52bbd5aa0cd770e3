/*
 * Keeps the client-side mission and achievement state. It tracks which missions are in progress,
 * complete or assigned, updates MissionRecord counters from gameplay and menu events, and
 * exchanges mission packets with the server. Record-adding methods write a counter, save it, then
 * call UpdateMission, which checks each accepted mission's conditions through GetConditioinFunc. A
 * finished SINGLE mission is queued as a completion request; any other finished mission goes to a
 * ready queue for an alarm popup, and assignment conditions queue obtain requests. Update runs
 * each frame: it drains the popup queues and writes one queued packet at a time, and
 * OnReceivePacket applies the replies. Initialize and _SetNetManager must come first, the server
 * ID arrays must be set before the Load methods read them, and nothing records until
 * SetMissionDataLoad(true).
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One outgoing mission request waiting in MissionManager's packet list. val2 is the key that
/// IsSendingPacket and DeleteMissionPacket match on: the mission ID for R_MISSION_COMPLETE and the
/// assign ID for R_MISSION_OBTAIN.
/// </summary>
public class SendMissionPacketQueue
{
	/// <summary>
	/// False until SendMissionPacket writes this entry; SendMissionPacket picks only entries still
	/// false, so an entry is written once and then waits for its reply.
	/// </summary>
	public bool				send;
	public PROTOCAL_TYPE	type;
	public int 				val1;
	public int 				val2;
	public float			sendTime;
	
	/// <summary>
	/// Marks the entry as written without removing it, so it still blocks duplicates in
	/// IsSendingPacket until the server reply deletes it.
	/// </summary>
	public void SetSend()
	{
		send = true;
		sendTime = 0.0f;
	}
}

/// <summary>
/// The dictionaries hold the MissionInfo instances handed out by BMissionTBL.GetMissionData, and
/// the code changes their State in place rather than copying them.
/// </summary>
public class MissionManager
{
	/// <summary>
	/// One mission ID gets special handling: it drives m_SPMissionState, AddCompletedMission skips
	/// it, and PopSuccessMission dequeues it without a popup.
	/// </summary>
	const uint HANDPLAYA_MISSION_ID = 2000018;

	/// <summary>
	/// Gate for the whole manager. Update and every record-adding method return at once while this
	/// is false, so no counters change and no packets go out before the data is loaded.
	/// </summary>
	bool m_bIsMissionDataLoad = false;
	/// <summary>
	/// While set, hand-play records are dropped unless the caller passes skip = true, and daily
	/// records are dropped when the caller asks for the AI check.
	/// </summary>
	bool m_bIsAIPlay = false;		// 자동진행중?
	s_NetManager NETMANAGER;
	MissionRecord m_MyMissionRecord; //나의전적

	/// <summary>
	/// Countdown in seconds between success popups. PopSuccessMission sets it to 0.2, and Update
	/// counts it down before showing the next one or checking assignments.
	/// </summary>
	float	m_SuccessDlgOpenStart = 0;
	/// <summary>
	/// Moves to 1 from the accept data or an obtain reply, but only while it is not already 2. It
	/// moves to 2 from the login complete data or a result-0 A_MISSION_OKCANCEL, and no method here
	/// lowers it.
	/// </summary>
	int 	m_SPMissionState = 0; // 미션누락방지 미션상태, 0 : 상태없음, 1 : 수행중, 2 : 완료됨
	/// <summary>
	/// Send gate for the packet list. It is set to 1 after a packet is written and set back to 0
	/// when DeleteMissionPacket matches a reply; Update sends only while it is at or below 0.
	/// </summary>
	private float m_ReSendTime = 0;

	// MissionScene에서 관리함
	private Dictionary<uint,MissionInfo> m_dicProgressMissionList = new Dictionary<uint, MissionInfo>();	// progress list
	/// <summary>
	/// Keyed by mission UID and filled through AddCompletedMission. Dictionary.Add throws
	/// ArgumentException if the same UID is added twice.
	/// </summary>
	private Dictionary<uint,MissionInfo> m_dicCompleteMissionList = new Dictionary<uint, MissionInfo>();	// complete list
	
	/// <summary>
	/// Keyed by the assign table's own key, not by mission ID. It holds assignments whose target
	/// mission was neither complete nor accepted at load time.
	/// </summary>
	private Dictionary<uint,MissionAssignInfo> m_dicMissionAssignList = new Dictionary<uint, MissionAssignInfo>();		// 보상받고 할당된 미션
	
	/// <summary>
	/// Non-single missions that the server confirmed complete. Update pops one at a time with the
	/// 0.2 second spacing.
	/// </summary>
	private Queue<MissionInfo> m_SuccessedMissionList = new Queue<MissionInfo>(); //성공된 미션들.. 보상수령 및 로그인/로그아웃시실행
	/// <summary>
	/// Non-single missions whose conditions all hold on the client. UpdateMission returns true
	/// while this queue is non-empty, and Update shows one per frame when no mission popup is open.
	/// </summary>
	private Queue<MissionInfo> m_CompleteReadyMissionList = new Queue<MissionInfo>(); // 클라이언트상으로 완료된 리스트 목록


	/// <summary>
	/// Requests wait here until a reply removes them. At most one is written per gate opening, so
	/// requests go to the server one after another.
	/// </summary>
	private List<SendMissionPacketQueue> m_SendMissionPacketList = new List<SendMissionPacketQueue>(); //전송될 미션 관련 패킷들..
	/// <summary>
	/// Completed mission IDs from the login data and from completions. Entries are appended without
	/// a duplicate check, and every lookup is a linear scan.
	/// </summary>
	private List<uint> m_CompleteMissionLIst = new List<uint>(); //완료된일일보상 아디스트
	/// <summary>
	/// Accepted but not completed mission IDs. LoadProgressMissionList and LoadMissionAssignList
	/// read it to decide which missions are in progress.
	/// </summary>
	private List<uint> m_AcceptMissionList = new List<uint>(); //완료되지 않은 일일보상           

	/// <summary>
	/// The "new" flags are set by UpdateMission and A_MISSION_DAILY; clearing them is left to
	/// callers through the properties.
	/// </summary>
	bool m_MissionNew = false;
	bool m_AchievementNew = false;
	bool m_MissionNew_Today = false;
	bool m_MissionNew_Basic = false;
	bool m_MissionNew_Challenge = false;

	public bool missionNew
	{
		get		{	return m_MissionNew;	}
		set		{	m_MissionNew = value;	}
	}
	public bool MISSION_NEW_TODAY
	{
		get		{	return m_MissionNew_Today;	}
		set		{	m_MissionNew_Today = value;	}
	}
	public bool MISSION_NEW_BASIC
	{
		get		{	return m_MissionNew_Basic;	}
		set		{	m_MissionNew_Basic = value;	}
	}
	public bool MISSION_NEW_CHALLENGE
	{
		get		{	return m_MissionNew_Challenge;	}
		set		{	m_MissionNew_Challenge = value;	}
	}

	public bool AchievementNew
	{
		get		{	return m_AchievementNew;	}
		set		{	m_AchievementNew = value;	}
	}

	//////////////////////////////////////////////////////////////////////////
	// 엠블럼 관련
	private	int[] m_EmblemItemIDList = null;
	/// <summary>
	/// Filled in Initialize as parallel arrays: index i pairs an emblem item ID with the hand-play
	/// record type that GetEmblemItemList counts for it.
	/// </summary>
	private MISSION_RECORD_TYPE[] m_EmblemRecordList = null;

	////////////////////////////////////////////main fuction ////////////////////////

	public bool Initialize()
	{
		// A fresh record only covers the time before SetMyMissionRecordData replaces it with
		// loaded data.
		m_MyMissionRecord = new MissionRecord();
		m_MyMissionRecord.Init();

		// Both arrays hold 16 entries in matching order, and GetEmblemItemList loops a fixed 16.
		// Adding an emblem means adding to both arrays and raising that bound.
		m_EmblemItemIDList = new int[16];
		m_EmblemItemIDList[0] = 44000004;
		m_EmblemItemIDList[1] = 44000033;
		m_EmblemItemIDList[2] = 44000009;
		m_EmblemItemIDList[3] = 44000006;
		m_EmblemItemIDList[4] = 44000016;
		m_EmblemItemIDList[5] = 44000020;
		m_EmblemItemIDList[6] = 44000019;
		m_EmblemItemIDList[7] = 44000010;
		m_EmblemItemIDList[8] = 44000011;
		m_EmblemItemIDList[9] = 44000014;
		m_EmblemItemIDList[10] = 44000015;
		m_EmblemItemIDList[11] = 44000024;
		m_EmblemItemIDList[12] = 44000030;
		m_EmblemItemIDList[13] = 44000031;
		m_EmblemItemIDList[14] = 44000039;
		m_EmblemItemIDList[15] = 44000029;

		m_EmblemRecordList = new MISSION_RECORD_TYPE[16];
		m_EmblemRecordList[0] = MISSION_RECORD_TYPE.B_HOMERUN;
		m_EmblemRecordList[1] = MISSION_RECORD_TYPE.P_WIN;
		m_EmblemRecordList[2] = MISSION_RECORD_TYPE.P_STRIKEOUTS;
		m_EmblemRecordList[3] = MISSION_RECORD_TYPE.B_STEAL_SUCCESS;
		m_EmblemRecordList[4] = MISSION_RECORD_TYPE.B_3030CLUB;
		m_EmblemRecordList[5] = MISSION_RECORD_TYPE.P_NOHITNORUN;
		m_EmblemRecordList[6] = MISSION_RECORD_TYPE.P_PERFECTGAME;
		m_EmblemRecordList[7] = MISSION_RECORD_TYPE.P_CG;
		m_EmblemRecordList[8] = MISSION_RECORD_TYPE.P_SHO;
		m_EmblemRecordList[9] = MISSION_RECORD_TYPE.P_QS;
		m_EmblemRecordList[10] = MISSION_RECORD_TYPE.B_CYCLINGHIT;
		m_EmblemRecordList[11] = MISSION_RECORD_TYPE.L_POSTSEASON_MVP;
		m_EmblemRecordList[12] = MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT; 
		m_EmblemRecordList[13] = MISSION_RECORD_TYPE.S_CARDGET_COUNT;
		m_EmblemRecordList[14] = MISSION_RECORD_TYPE.H2H_WIN;
		m_EmblemRecordList[15] = MISSION_RECORD_TYPE.S_CARD_TRADE_COUNT;

		return true;
	}
	
	/// <summary>
	/// Clears the mission dictionaries and ID lists only. The queues, the packet list, the record,
	/// the flags and m_SPMissionState keep their values, so the load methods can run again without
	/// duplicate-key exceptions.
	/// </summary>
	public void ResetMissionData()
	{
		m_dicProgressMissionList.Clear();
		m_dicCompleteMissionList.Clear();
		m_dicMissionAssignList.Clear();
		
		m_CompleteMissionLIst.Clear();
		m_AcceptMissionList.Clear();
	}
	
	
	/// <summary>
	/// Reports full progress to SocialManager for every completed ACHIEVEMENT mission, so the
	/// social service can catch up on all of them at once.
	/// </summary>
	public void CheckAllMissionSocialReport()
	{
		foreach (KeyValuePair<uint, MissionInfo> pair in m_dicCompleteMissionList)
		{
			if (pair.Value.Type == MISSION_TYPE.ACHIEVEMENT ) 
			{
				SocialManager.ReportProgress( pair.Value.SocialAndroidID, 100 );
			}
		}
	}
	
	/// <summary>
	/// Scans only the progress dictionary, where UpdateMission leaves non-single missions in
	/// COMPLETE_READY until the server confirms them.
	/// </summary>
	public bool IsCompleteReadyMission(MISSION_TYPE type)
	{
		foreach (KeyValuePair<uint, MissionInfo> pair in m_dicProgressMissionList)
		{
			if( pair.Value.Type == type && pair.Value.State == MISSION_STATE.COMPLETE_READY )
				return true;
		}
		
		return false;
	}

	public bool IsMissionDataLoad()
	{
		return m_bIsMissionDataLoad;
	}

	public void SetMissionDataLoad( bool bLoad )
	{
		m_bIsMissionDataLoad = bLoad;
	}
	
	public void	_SetNetManager( s_NetManager net )
	{
		NETMANAGER = net;
	}
	
	public bool	IS_AI_PLAY
	{
		get		{	return m_bIsAIPlay;	}
		set		{	m_bIsAIPlay = value;	}
	}

	public int GetSPMissionState()
	{
		return m_SPMissionState;
	}

	/// <summary>
	/// Adds 1 to both the season and hand-play counters of the given type, saves, and checks every
	/// mission type at once (NONE). It then rebuilds the mission scene list if that scene is
	/// showing.
	/// </summary>
	public void AddMissionRecord_Test2( MISSION_RECORD_TYPE type )
	{
		m_MyMissionRecord.AddMissionRecord( type, 1 );
		m_MyMissionRecord.AddHandPlayMisiionRecord( type, 1 );
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
		
		UpdateMission( MISSION_TYPE.NONE, 0 );
		
		if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MissionScene )
		{
			MissionSceneManager Manager = (MissionSceneManager)GlobalData.GetGameManager();
			Manager.InitProgressMissionList();
		}
	}

	/// <summary>
	/// Maps a player-card record to the matching mission record type. Unmapped values give NONE,
	/// which the callers treat as "nothing to record".
	/// </summary>
	private MISSION_RECORD_TYPE ConvertMissionRecordType( PLAYERCARD_RECORD type )
	{
		switch( type )
		{
			case PLAYERCARD_RECORD.HIT1:							return MISSION_RECORD_TYPE.B_HIT1;
			case PLAYERCARD_RECORD.HIT2:							return MISSION_RECORD_TYPE.B_HIT2;
			case PLAYERCARD_RECORD.HIT3:							return MISSION_RECORD_TYPE.B_HIT3;
			case PLAYERCARD_RECORD.HOMERUN:							return MISSION_RECORD_TYPE.B_HOMERUN;
			case PLAYERCARD_RECORD.GRANDSLAM:						return MISSION_RECORD_TYPE.B_GRANDSLAM;
			case PLAYERCARD_RECORD.BALLS:							return MISSION_RECORD_TYPE.B_BALLS;
			case PLAYERCARD_RECORD.HITBYPITCH:						return MISSION_RECORD_TYPE.B_HITBYPITCH;
			case PLAYERCARD_RECORD.STEAL_SUCCESS:					return MISSION_RECORD_TYPE.B_STEAL_SUCCESS;
			case PLAYERCARD_RECORD.SACRIFICE_HIT:					return MISSION_RECORD_TYPE.B_SACRIFICE_HIT;
			case PLAYERCARD_RECORD.SACRIFICE_FLY:					return MISSION_RECORD_TYPE.B_SACRIFICE_FLY;
			case PLAYERCARD_RECORD.P_STRIKEOUTS:					return MISSION_RECORD_TYPE.P_STRIKEOUTS;
			case PLAYERCARD_RECORD.P_RUNS:							return MISSION_RECORD_TYPE.P_RUNS;
			case PLAYERCARD_RECORD.QS:								return MISSION_RECORD_TYPE.P_QS;
			case PLAYERCARD_RECORD.SAVE:							return MISSION_RECORD_TYPE.P_SAVE;
			case PLAYERCARD_RECORD.CG:								return MISSION_RECORD_TYPE.P_CG;
			case PLAYERCARD_RECORD.SHO:								return MISSION_RECORD_TYPE.P_SHO;
			case PLAYERCARD_RECORD.B_CYCLINGHIT:					return MISSION_RECORD_TYPE.B_CYCLINGHIT;
			case PLAYERCARD_RECORD.B_3030CLUB:						return MISSION_RECORD_TYPE.B_3030CLUB;
			case PLAYERCARD_RECORD.WIN:								return MISSION_RECORD_TYPE.P_WIN;
		}
		
		return MISSION_RECORD_TYPE.NONE;
	}
	
	/// <summary>
	/// After the load and AI gates, records the converted type as hand play, saves, then checks
	/// achievements and single missions. This overload passes 0 as nCount for SINGLE, so a
	/// pick-emblem condition compares against nCount - 1 = -1.
	/// </summary>
	public void AddHandPlayRecord( PLAYERCARD_RECORD type, int value, bool skip = false )
	{
		//튜토리얼 중일때 실행 안함
		if( !m_bIsMissionDataLoad )
			return;
		
		//AI플레이 일때 실행 안함
		if( IS_AI_PLAY && skip == false )
			return;
		
		// A NONE conversion skips the record, the save and both checks entirely.
		MISSION_RECORD_TYPE type2 = ConvertMissionRecordType(type);
		if( type2 != MISSION_RECORD_TYPE.NONE )
		{
			m_MyMissionRecord.AddHandPlayMisiionRecord( type2, value );
			GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
			UpdateMission( MISSION_TYPE.ACHIEVEMENT, 0 );
			UpdateMission( MISSION_TYPE.SINGLE, 0 );
		}
	}
	
	/// <summary>
	/// Same gates as the other overload. Here value is also forwarded as nCount for SINGLE; for
	/// example, value 5 lets an IS_CHECK_E_PLAYERPICK condition with m_iValue 4 read its record.
	/// </summary>
	public void AddHandPlayRecord( MISSION_RECORD_TYPE type, int value, bool skip = false )
	{
		//튜토리얼 중일때 실행 안함
		if( !m_bIsMissionDataLoad )
			return;
		
		//AI플레이 일때 실행 안함
		if( IS_AI_PLAY && skip == false )
			return;
		
		m_MyMissionRecord.AddHandPlayMisiionRecord( type, value );
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
		UpdateMission( MISSION_TYPE.ACHIEVEMENT, 0 );
		UpdateMission( MISSION_TYPE.SINGLE, value );
	}

	/// <summary>
	/// Updates only the in-memory counter: no save and no UpdateMission, so missions see the change
	/// at the next check triggered elsewhere.
	/// </summary>
	public void AddMissionRecord( MISSION_RECORD_TYPE type, int value )
	{
		//튜토리얼 중일때 실행 안함
		if( !m_bIsMissionDataLoad )
			return;

		m_MyMissionRecord.AddMissionRecord( type, value );
	}
	
	/// <summary>
	/// SetSystemRecord overwrites the flag with value rather than adding to it; the default 1 marks
	/// an action as done. BASIC missions are checked only when bCheckComplete is true.
	/// </summary>
	public void AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE type, int value = 1, bool bCheckComplete = true )
	{
		//튜토리얼 중일때 실행 안함
		if( !m_bIsMissionDataLoad )
			return;
		
		m_MyMissionRecord.SetSystemRecord( type, value );
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
		if( bCheckComplete )
			UpdateMission( MISSION_TYPE.BASIC, 0 );
	}

	/// <summary>
	/// nType is either a MISSION_SYSTEM_RECORD_TYPE value or, when nConvertCheck is set, a
	/// PLAYERCARD_RECORD value that is mapped in two steps. For example, HOMERUN becomes B_HOMERUN
	/// and then TODAY_CHECK_HOMERUN; the AI gate applies only when nAICheck is true.
	/// </summary>
	public void AddSystemDailyMissionRecord( int nType, int nValue = 1, bool nAICheck = false, bool nConvertCheck = false, bool nAccumulate = true )
	{
		bool nAdd = true;
		//튜토리얼 중일때 실행 안함
		if( !m_bIsMissionDataLoad )
			return;
		
		//AI플레이 일때 실행 안함
		if( nAICheck && IS_AI_PLAY )
			return;

		//변경 검사
		if( nConvertCheck )
		{
			// Only six record types have a daily system counterpart. Any other value clears nAdd,
			// so nothing is written or saved.
			MISSION_RECORD_TYPE eType = ConvertMissionRecordType( (PLAYERCARD_RECORD)nType );
			switch ( eType )
			{
				case MISSION_RECORD_TYPE.B_HIT1:							nType = (int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HIT1; break;
				case MISSION_RECORD_TYPE.B_HIT2:							nType = (int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HIT2; break;
				case MISSION_RECORD_TYPE.B_HIT3:							nType = (int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HIT3; break;
				case MISSION_RECORD_TYPE.B_HOMERUN:							nType = (int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HOMERUN; break;
				case MISSION_RECORD_TYPE.B_STEAL_SUCCESS:					nType = (int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_STEAL_SUCCESS; break;
				case MISSION_RECORD_TYPE.P_STRIKEOUTS:						nType = (int)MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_STRIKEOUTS; break;
				default: nAdd = false; break;
			}
		}

		// When accumulating, the new value is added to the stored one (stored 2 plus nValue 1
		// gives 3); otherwise nValue replaces it.
		if( nAdd )
		{
			if( nAccumulate )
				m_MyMissionRecord.SetSystemRecord( (MISSION_SYSTEM_RECORD_TYPE)nType, m_MyMissionRecord.GetSystemRecord( (MISSION_SYSTEM_RECORD_TYPE)nType ) + nValue );
			else
				m_MyMissionRecord.SetSystemRecord( (MISSION_SYSTEM_RECORD_TYPE)nType, nValue );
			GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
			// Only DAILY missions are checked after a daily counter changes.
			UpdateMission( MISSION_TYPE.DAILY, 0 );
		}
	}

	/// <summary>
	/// Keeps the caller's object itself, so later changes here show up in that object and the other
	/// way round.
	/// </summary>
	public void SetMyMissionRecordData( MissionRecord missiondata )
	{
		m_MyMissionRecord = missiondata;
	}
	
	/// <summary>
	/// Clears all three daily counter groups and saves them. It then drops every DAILY mission from
	/// both dictionaries and both ID lists, so the daily missions count as neither accepted nor
	/// completed afterwards.
	/// </summary>
	public void ResetDailyMissionRecordAll()
	{
		m_MyMissionRecord.ResetDailyRecordAll();
		m_MyMissionRecord.ResetDailyHandPlayRecordAll();
		m_MyMissionRecord.ResetSystemDailyMissionRecord();
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
		
		// The UIDs are collected first because removing from a Dictionary while iterating it
		// throws InvalidOperationException.
		List<uint> DelList = new List<uint>();
		foreach( KeyValuePair<uint, MissionInfo> deleteMission in m_dicCompleteMissionList )
		{
			// 일일미션만 리셋
			if( deleteMission.Value.Type == MISSION_TYPE.DAILY )
			{
				DelList.Add( deleteMission.Key );
			}
		}
		
		foreach( KeyValuePair<uint, MissionInfo> deleteMission in m_dicProgressMissionList )
		{
			// 일일미션만 리셋
			if( deleteMission.Value.Type == MISSION_TYPE.DAILY )
			{
				DelList.Add( deleteMission.Key );
			}
		}
		
		// A UID found in both dictionaries appears twice in DelList; the second Remove calls just
		// return false. List.Remove drops only the first occurrence of a duplicated ID.
		foreach( uint uidval in DelList )
		{
			m_dicCompleteMissionList.Remove( uidval );
			m_AcceptMissionList.Remove( uidval );
			m_CompleteMissionLIst.Remove( uidval );
			m_dicProgressMissionList.Remove( uidval );
		}
		
		DelList.Clear();
	}
	
	/// <summary>
	/// Moves each completed CHALLENGE mission back into progress and the accept list, then sets
	/// every CHALLENGE mission in progress back to ACCEPT. After that it clears the season
	/// counters, saves, and checks CHALLENGE missions against the cleared values.
	/// </summary>
	public void ResetSeasonMissionRecordAll()
	{
		List<uint> DelList = new List<uint>();
		foreach( KeyValuePair<uint, MissionInfo> deleteMission in m_dicCompleteMissionList )
		{
			if( deleteMission.Value.Type == MISSION_TYPE.CHALLENGE )
			{
				MissionInfo info = new MissionInfo();
				info = deleteMission.Value;
				// The instance from the complete dictionary itself moves over. Add throws if that
				// UID is somehow already in progress.
				m_dicProgressMissionList.Add( info.UID, info );
				m_AcceptMissionList.Add( info.UID );
				DelList.Add( deleteMission.Key );
			}
		}
		
		foreach( uint uidval in DelList )
		{
			m_dicCompleteMissionList.Remove( uidval );
			m_CompleteMissionLIst.Remove( uidval );
		}
		
		DelList.Clear();
		
		foreach( KeyValuePair<uint, MissionInfo> mission in m_dicProgressMissionList )
		{
			if( mission.Value.Type == MISSION_TYPE.CHALLENGE )
			{
				// Changing a field of the stored value is allowed during enumeration, because the
				// dictionary itself is not modified.
				mission.Value.State = MISSION_STATE.ACCEPT;
			}
		}
		
		// The counters are cleared only after the states are reset, so the following UpdateMission
		// checks ACCEPT missions against zeroed season counts.
		m_MyMissionRecord.ResetSeasonRecordAll();
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
		UpdateMission( MISSION_TYPE.CHALLENGE, 0 );
	}
	
	public MissionRecord GetMissionRecordData()
	{
		return m_MyMissionRecord;
	}
	
	// 튜토리얼 체크에도 사용됨, 이 함수는 게임 로그인시만 받음
	public void SetCompleteMissionData( uint[] missionData )
	{
		// Appends without clearing or a duplicate check, so calling it twice doubles the entries.
		// Finding the special mission ID pins m_SPMissionState at 2.
		for( int i = 0; i < missionData.Length; ++i )
		{
			m_CompleteMissionLIst.Add(missionData[i]);
			if( missionData[i] == MissionManager.HANDPLAYA_MISSION_ID )
			    m_SPMissionState = 2;
		}
	}
	
	// 튜토리얼 끝난거만 처리함
	public void SetCompleteMission( uint mission )
	{
		// Adds the ID to the completed ID list only; the complete dictionary is not touched.
		m_CompleteMissionLIst.Add(mission);
	}
	
	// 이 함수는 게임 로그인시만 받음
	// 로그인시 다음일일보상 아이디 예측용(이미 받았는데, 타이밍에 의해)
	public void SetAcceptMissionData( uint[] missionData )
	{
		// Appends the accepted IDs. The special mission sets state 1 only when it is not already
		// 2, so calling SetCompleteMissionData first keeps a completed state from being lowered.
		for( int i = 0; i < missionData.Length; ++i )
		{
			m_AcceptMissionList.Add(missionData[i]);
			if( missionData[i] == MissionManager.HANDPLAYA_MISSION_ID &&
			    m_SPMissionState != 2 )
			    m_SPMissionState = 1;
		}
	}
	
	// 완료되었는지 체크해보자(완료된건지 체크)
	public bool IsCompleteMission( uint missionID )
	{
		// Linear scan of the completed ID list; the int overload further down serves the condition
		// lookup.
		for( int i = 0; i < m_CompleteMissionLIst.Count; ++i )
		{
			if( m_CompleteMissionLIst[i] == missionID )
				return true;
		}
		
		return false;
	}

	/// <summary>
	/// Linear scan of the accepted IDs.
	/// </summary>
	private bool IsAcceptMission( uint missionID )
	{
		for( int i = 0; i < m_AcceptMissionList.Count; ++i )
		{
			if( m_AcceptMissionList[i] == missionID )
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Matches on type and val2 whatever the send flag is, so a request already written and
	/// awaiting its reply also blocks a second copy.
	/// </summary>
	private bool IsSendingPacket( PROTOCAL_TYPE type, int val2 )
	{
		foreach( SendMissionPacketQueue sendMessageData in m_SendMissionPacketList )
		{
			if( sendMessageData.type == type &&
			   sendMessageData.val2 == val2 )
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Removes the first request of this type with this key. The break right after Remove is
	/// required, because continuing a foreach over a List that was just modified throws
	/// InvalidOperationException.
	/// </summary>
	private void DeleteMissionPacket( PROTOCAL_TYPE type, int val2 )
	{
		foreach( SendMissionPacketQueue sendMessageData in m_SendMissionPacketList )
		{
			if( sendMessageData.type == type &&
			    sendMessageData.val2 == val2 )
			{
				m_SendMissionPacketList.Remove(sendMessageData);
				// The gate reopens only when a match was found; a reply with no matching entry
				// leaves m_ReSendTime as it was.
				m_ReSendTime = 0;
				break;
			}
		}
	}
	
	// 완료된미션과 진행중 미션 리스트에 해당 미션이 들어가는겨
	// progress list
	private MissionInfo AddProgressMission( uint missionID ) // 완료된 리스트에 있는건 missionid내에 있으므로 패스.
	{
		// Returns null when the mission is already completed or the table has no data for it.
		// Adding a UID that is already in progress throws.
		if( IsCompleteMission(missionID) ) //완료된 미션인지..
			return null;
		
		BMissionTBL info = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_TBL) as BMissionTBL;
		MissionInfo mission = info.GetMissionData( missionID );
		
		if( mission != null )
		{
			// The state is written onto the instance the table returned, and that same instance is
			// stored in the dictionary.
			mission.State = MISSION_STATE.ACCEPT;
			
			// Progress Mission List에 미션 추가
			m_dicProgressMissionList.Add( mission.UID, mission );
			
			return mission;
		}

		return null;
	}

	// progress list
	public MissionInfo GetProgressMissionInfo( uint missionID ) // 완료된 리스트에 있는건 missionid내에 있으므로 패스.
	{
		// Returns null when the UID is not in progress; TryGetValue avoids the exception an
		// indexer would throw.
		MissionInfo retInfo;
		if( m_dicProgressMissionList.TryGetValue( missionID, out retInfo ) )
			return retInfo;
		
		return null;
	}
	
	// completed list
	public void AddCompletedMission( uint missionID ) // Notify에 의한 로그인시 함수
	{
		// The special mission never enters the complete dictionary. For the others, this sets
		// COMPLETE, adds the mission to the dictionary and removes its first ID from the accept
		// list; the completed ID list is left for the caller to update.
		if( missionID == MissionManager.HANDPLAYA_MISSION_ID )
			return;

		BMissionTBL info = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_TBL) as BMissionTBL;
		MissionInfo mission = info.GetMissionData( missionID );

		if( mission != null )
		{
			mission.State = MISSION_STATE.COMPLETE;
			// complete list에 미션 추가
			m_dicCompleteMissionList.Add( mission.UID, mission );
			m_AcceptMissionList.Remove( mission.UID );
		}
	}
	
	/// <summary>
	/// Returns null when the UID has no completed entry.
	/// </summary>
	public MissionInfo GetCompletedMissionInfo( uint missionID )
	{
		MissionInfo retInfo;
		if( m_dicCompleteMissionList.TryGetValue( missionID, out retInfo ) )
			return retInfo;
		
		return null;
	}
	
	/// <summary>
	/// Returns the live list, so changes made by the caller change the manager's accept state
	/// directly.
	/// </summary>
	public List<uint> GetAcceptedMissionList()
	{
		return m_AcceptMissionList;
	}

	/// <summary>
	/// Also returns the live list rather than a copy.
	/// </summary>
	public List<uint> GetCompletedMissionList()
	{
		return m_CompleteMissionLIst;
	}

	/// <summary>
	/// Counts completed-dictionary entries of one type; the GET_D_ and GET_C_ complete-count
	/// conditions read BASIC and CHALLENGE through this.
	/// </summary>
	public int GetCompleteMissionCount( MISSION_TYPE type )
	{
		int count = 0;
		foreach( KeyValuePair<uint, MissionInfo> mission in m_dicCompleteMissionList )
		{
			if( mission.Value.Type == type )
				count++;
		}
		
		return count;
	}

	/// <summary>
	/// Rebuilds the progress and complete dictionaries from the mission table, using the
	/// server-provided accepted and completed IDs. The dictionaries should be empty first (see
	/// ResetMissionData); otherwise Add throws on UIDs that are already present.
	/// </summary>
	public void LoadProgressMissionList()
	{
		BMissionTBL info = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_TBL) as BMissionTBL;
		// Single missions are added whatever their completion status and without setting their
		// state, because they are reset and repeated after each completion.
		List<uint> singleList = info.GetSingleMissionList();
		foreach( uint m in singleList )
		{
			MissionInfo mission = info.GetMissionData( m );

			if( mission != null )
			{
				m_dicProgressMissionList.Add( mission.UID, mission );
			}
		}
		// Completed assigned missions are skipped entirely and do not go into the complete
		// dictionary, unlike the category lists below.
		List<uint> assignList = info.GetAssignMissionList();
		foreach( uint m in assignList )
		{
			if( IsCompleteMission(m) )
				continue;
			else if( IsAcceptMission(m) )
			{
				MissionInfo mission = info.GetMissionData( m );
				if( mission != null )
				{
					m_dicProgressMissionList.Add( mission.UID, mission );
				}
			}
		}
		List<uint> dailyList = info.GetDailyMissionList();
		foreach( uint m in dailyList )
		{
			// Completed daily missions go to the complete dictionary, accepted ones go to
			// progress, and missions in neither list are left out.
			if( IsCompleteMission(m) )
				AddCompletedMission( m );
			else if( IsAcceptMission(m) )
			{
				MissionInfo mission = info.GetMissionData( m );
				if( mission != null )
				{
					m_dicProgressMissionList.Add( mission.UID, mission );
				}
			}
		}
		
		List<uint> basicList = info.GetBasicMissionList();
		foreach( uint m in basicList )
		{
			// Basic missions follow the same rule as daily missions.
			if( IsCompleteMission(m) )
				AddCompletedMission( m );
			else if( IsAcceptMission(m) )
			{
				MissionInfo mission = info.GetMissionData( m );
				if( mission != null )
				{
					m_dicProgressMissionList.Add( mission.UID, mission );
				}
			}
		}
		
		List<uint> challengeList = info.GetChallengeMissionList();
		foreach( uint m in challengeList )
		{
			// Challenge missions follow the same rule, which lets ResetSeasonMissionRecordAll
			// later find the completed ones and return them to progress.
			if( IsCompleteMission(m) )
				AddCompletedMission( m );
			else if( IsAcceptMission(m) )
			{
				MissionInfo mission = info.GetMissionData( m );
				if( mission != null )
				{
					m_dicProgressMissionList.Add( mission.UID, mission );
				}
			}
		}
		
		List<uint> archiveMeentList = info.GetAchievementMissionList();
		foreach( uint m in archiveMeentList )
		{
			// Achievement missions follow the same rule as the other categories.
			if( IsCompleteMission(m) )
				AddCompletedMission( m );
			else if( IsAcceptMission(m) )
			{
				MissionInfo mission = info.GetMissionData( m );
				if( mission != null )
				{
					m_dicProgressMissionList.Add( mission.UID, mission );
				}
			}
		}
	}
	
	/// <summary>
	/// Keeps only assignments whose target mission is neither completed nor accepted, keyed by the
	/// assign table key. Running it twice without ResetMissionData throws on duplicate keys.
	/// </summary>
	public void LoadMissionAssignList()
	{
		BMissionAssignTBL info = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_ASSIGN_TBL) as BMissionAssignTBL;
		Dictionary<uint, MissionAssignInfo> missionList = info.GetAllMissionAssignData();
		foreach( KeyValuePair<uint, MissionAssignInfo> mission in missionList )	// BMissionTBL 에서 return 하는 Mission Instance UnEquip, Destroy...
		{
			if( IsCompleteMission( mission.Value.MissionID ) )
				continue;
			else if( IsAcceptMission( mission.Value.MissionID ) )
				continue;
			
			m_dicMissionAssignList.Add( mission.Key, mission.Value );
		}
	}
	
	// 조건을 체크하자!!
	public bool	UpdateMission( MISSION_TYPE type = MISSION_TYPE.NONE, int nCount = 0 )
	{
		// Type NONE checks every accepted mission in progress, while any other type checks those
		// of that type. Only missions in ACCEPT are evaluated, so a mission moved to COMPLETE or
		// COMPLETE_READY is not queued again.
		bool bIsUpdateCheck = false;
		foreach( KeyValuePair<uint, MissionInfo> mission in m_dicProgressMissionList )	// BMissionTBL 에서 return 하는 Mission Instance UnEquip, Destroy...
		{
			if( type == MISSION_TYPE.NONE )
				bIsUpdateCheck = true;
			else if(mission.Value.Type == type )
				bIsUpdateCheck = true;

			if( mission.Value.State == MISSION_STATE.ACCEPT && bIsUpdateCheck )
			{
				// All conditions must hold. With 3 conditions that all pass, count reaches 3 on
				// the last one and the mission completes; a mission with no conditions never
				// completes here, because the inner loop never runs.
				int totalCount = mission.Value.m_SuccessConditionList.Count;
				int count = 0;

				foreach( MissionCondition condition in mission.Value.m_SuccessConditionList )
				{
					// nCount is passed through so that conditions that depend on it can use the
					// caller's value.
					int ifuncRet = GetConditioinFunc( condition.m_eVariable, condition.m_iValue, nCount );
					if( condition.ConditionFulFilled( ifuncRet ) == true )
						count++;

					if( totalCount == count )
					{
						// A SINGLE mission skips the popup and queues a completion request. After
						// the reply it goes back to ACCEPT with its emblem records reset, so it
						// can be completed again.
						if( mission.Value.Type == MISSION_TYPE.SINGLE )
						{
							mission.Value.State = MISSION_STATE.COMPLETE;
							SendMissionComplete( MISSION_TYPE.SINGLE, mission.Key );
						}
						else
						{
							// Non-single missions wait in COMPLETE_READY for the alarm popup; only
							// achievements set AchievementNew.
							mission.Value.State = MISSION_STATE.COMPLETE_READY;
							m_CompleteReadyMissionList.Enqueue( mission.Value );
							
							if( mission.Value.Type == MISSION_TYPE.ACHIEVEMENT )
							{
								AchievementNew = true;
							}
							else
							{
								missionNew = true;
								
								// Only BASIC and CHALLENGE have their own flag here. DAILY sets
								// just missionNew, and MISSION_NEW_TODAY is set when daily
								// missions arrive.
								switch (mission.Value.Type) {
									case MISSION_TYPE.BASIC :
										MISSION_NEW_BASIC = true;
										break;
									case MISSION_TYPE.CHALLENGE :
										MISSION_NEW_CHALLENGE = true;
										break;
								}
							}
						}
					}
				}
			}
		}

		// The result reflects the queue, not this call: it stays true while earlier ready missions
		// are still waiting for their popup.
		if( m_CompleteReadyMissionList.Count > 0 )
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Checks assignments in ACCEPT. The first one whose conditions all hold hands its IDs to
	/// SendMissionProgress and returns true at once, so each call queues at most one obtain
	/// request, even when SendMissionProgress declines to queue it.
	/// </summary>
	public bool UpdateMissionAssign( int nCount = 0 )
	{
		foreach( KeyValuePair<uint, MissionAssignInfo> mission in m_dicMissionAssignList )	// BMissionTBL 에서 return 하는 Mission Instance UnEquip, Destroy...
		{
			if( mission.Value.State == MISSION_STATE.ACCEPT ) 
			{
				int totalCount = mission.Value.m_AssignConditionList.Count;
				int count = 0;
				
				foreach( MissionCondition condition in mission.Value.m_AssignConditionList )
				{
					// Assign conditions use the same condition lookup as missions, so any variable
					// GetConditioinFunc supports can gate an assignment.
					int ifuncRet = GetConditioinFunc( condition.m_eVariable, condition.m_iValue, nCount );
					if( condition.ConditionFulFilled( ifuncRet ) == true ){
						count++;
					}
					
					if( totalCount == count )
					{
						// 보상받으러 가세..
						SendMissionProgress( mission.Key, mission.Value.MissionID );
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Each case must read its fields in exactly the order the server wrote them. The
	/// A_MISSION_COMPLETE and A_MISSION_OBTAIN replies start with different fields.
	/// </summary>
	public void	OnReceivePacket( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
			case PROTOCAL_TYPE.A_MISSION_OKCANCEL:
			{
				// Reply layout: result byte, mission UID, then an enable byte. A result of 0
				// counts the special mission as completed.
				byte result = NETMANAGER.Read.ReadByte();
				int missionUID = NETMANAGER.Read.ReadInt32();
				byte b_enable = NETMANAGER.Read.ReadByte();
				if(result==0)
				{
				    m_SPMissionState = 2;
					if( b_enable == 1 )
					{
						// Chooses the store page by the running app version; other versions open
						// nothing.
						byte market = (byte)UnityToApp.getVersion();
						if( market == (byte)UnityToApp.AppVersion.AV_AOS )
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.baseball");
						else if( market == (byte)UnityToApp.AppVersion.AV_IOS_NAVER )
							Application.OpenURL("https://itunes.apple.com/us/app/example-baseball/id000000000?mt=8");
					}
				}
			}break;
			// Hides the loading UI that REQ_MISSION_COMPLETE showed. A successful reply carries
			// game points, then item entries (int, ushort), then reward entries (int, int,
			// ushort).
			case PROTOCAL_TYPE.A_MISSION_COMPLETE:
			{
				GameUI.ActiveLoadingUI( false );
				
				byte result = NETMANAGER.Read.ReadByte();
				int missionUID = NETMANAGER.Read.ReadInt32();
				
				bool isSendAchieveUpdate = false;	// 업적관련 미션 보낼지 체크
				bool isSingleMission = false;

				if( result == 0 )
				{
					// Only a result of 0 carries a payload; other results end the read after the
					// mission UID.
					int gamePoint = NETMANAGER.Read.ReadInt32();
					
					// item data 수정
					byte itemCnt = NETMANAGER.Read.ReadByte();
					// The count is a byte, so at most 255 entries are read.
					for( int i = 0; i < itemCnt; ++i )
					{
						int itemUID = NETMANAGER.Read.ReadInt32();
						ushort itemCount = NETMANAGER.Read.ReadUInt16();

						GlobalData.GetLevelManager().m_MyItemManager.IncreaseEmblumData((uint)itemUID, (short)itemCount);
					}

					// item data 수정
					byte rewardCnt = NETMANAGER.Read.ReadByte();
					for (int i = 0; i < rewardCnt; ++i)
					{
						int usedItemUID = NETMANAGER.Read.ReadInt32();
						int itemUID = NETMANAGER.Read.ReadInt32();
						ushort itemCount = NETMANAGER.Read.ReadUInt16();
						// Encoding and value are always passed as zero for reward items.
						double val = 0;
						byte enc = 0;

						GlobalData.GetLevelManager().m_MyItemManager.AddEmblumItem(usedItemUID, itemUID, enc, val, 0, itemCount);
					}
					
					MissionInfo clearMission = null;
					// Only a mission still in progress is moved. If the UID is not found, the
					// items and game points are still applied.
					if( m_dicProgressMissionList.TryGetValue( (uint)missionUID, out clearMission ) )
					{
						if( clearMission.Type == MISSION_TYPE.ACHIEVEMENT )
							isSendAchieveUpdate = true;

						// Resetting the emblem single records sets the IS_CHECK_E_ conditions back
						// to 0, so the repeatable mission is not completed again at once.
						if( clearMission.Type == MISSION_TYPE.SINGLE )
						{
							isSingleMission = true;
							clearMission.State = MISSION_STATE.ACCEPT;
							ResetSingleRecord( clearMission );
						}
						else
						{
							// The mission is recorded in the ID list and the complete dictionary,
							// removed from progress, and queued for its success popup.
							// AddCompletedMission throws if the UID is already complete.
							clearMission.State = MISSION_STATE.COMPLETE;

							m_CompleteMissionLIst.Add( clearMission.UID );
							AddCompletedMission( clearMission.UID );
							
							m_dicProgressMissionList.Remove( clearMission.UID );
							m_SuccessedMissionList.Enqueue( clearMission );
						}

						if( clearMission.Type == MISSION_TYPE.ACHIEVEMENT )
						{
							// Achievement 완료 보고
							SocialManager.ReportProgress( clearMission.SocialAndroidID, 100 );
							FlurryAgent.FlurryEvent( E_FLURRY_MAIN_CATEGORY.eFMC_MISSION, E_FLURRY_KEY.eFK_ARCHIEVEMENT, missionUID.ToString() );
						}
						else
							FlurryAgent.FlurryEvent( E_FLURRY_MAIN_CATEGORY.eFMC_MISSION, E_FLURRY_KEY.eFK_MISSION, missionUID.ToString() );
					}
					// Game points are applied for every successful reply, found or not.
					GlobalData.GetLevelManager().UpdateGamePoint( gamePoint );
				}
				else if( result == 4 )
				{
					// Result 4 also shows the player a popup; other non-zero results are only
					// logged.
					GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok(BCommonStringTBL.GetStringG( 1015104 ), BCommonStringTBL.GetStringG( 1170152 ), false, null, null) );
					
					string log = string.Format( "Network : A_MISSION_COMPLETE Error result = {0}, assignUID = {1}", result, missionUID );
					GlobalData.GetLevelManager().ReportLogFile( log );
					Debug.LogError( log );
				}
				else
				{
					// Error는일단 다른거 전부 띄우지 않는다..
					string log = string.Format( "Network : A_MISSION_COMPLETE Error result = {0}, assignUID = {1}", result, missionUID );
					GlobalData.GetLevelManager().ReportLogFile( log );
					Debug.LogError( log );
				}
				
				// 받았으니 Accept Send Queue에서 제거해준다..
				DeleteMissionPacket( PROTOCAL_TYPE.R_MISSION_COMPLETE, missionUID );
				
				// A finished achievement or single mission can change emblem counts and completed
				// IDs, so achievements and assignments are checked again.
				if( isSendAchieveUpdate ||
				   isSingleMission == true )
				{
					UpdateMission( MISSION_TYPE.ACHIEVEMENT, 0 );
					UpdateMissionAssign( 0 );
				}
				
				// 여기에 체크를 해준다..
				if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MissionScene )
				{
					// In the mission scene every type is checked and the list is rebuilt to show
					// the move.
					UpdateMission();
					MissionSceneManager Manager = (MissionSceneManager)GlobalData.GetGameManager();
					Manager.InitProgressMissionList();
				}
				else if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.AchievementScene )
				{
					AchievementSceneManager Manager = (AchievementSceneManager)GlobalData.GetGameManager();
					Manager.InitAchievementList();
				}
			}break;
				
			// The obtain reply reads the mission ID and assign UID before the result byte, unlike
			// the completion reply.
			case PROTOCAL_TYPE.A_MISSION_OBTAIN:
			{
				int missionID = NETMANAGER.Read.ReadInt32();
				int assignUID = NETMANAGER.Read.ReadInt32();
				byte result = NETMANAGER.Read.ReadByte();
				
				if( result == 0 )
				{
					// 받았으면 해당 엑세스후 아카이브에 넣는다..
					MissionAssignInfo assignInfo;
					// Marking the assignment COMPLETE stops UpdateMissionAssign from firing it
					// again. Its mission enters progress as ACCEPT and is recorded as accepted.
					if( m_dicMissionAssignList.TryGetValue( (uint)assignUID, out assignInfo ) )
					{
						assignInfo.State = MISSION_STATE.COMPLETE;
						
						MissionInfo tempMission = null;
						tempMission = AddProgressMission( assignInfo.MissionID );
						// A null mission, either already completed or missing from the table, is
						// not added to the accept list.
						if( tempMission != null )
						{
							m_AcceptMissionList.Add( assignInfo.MissionID );
							if( tempMission.UID == MissionManager.HANDPLAYA_MISSION_ID &&
							   m_SPMissionState != 2 )
							    m_SPMissionState = 1;
						}
					}
					
					// Removed on every reply, which reopens the send gate.
					DeleteMissionPacket( PROTOCAL_TYPE.R_MISSION_OBTAIN, assignUID );
					
					// 여기에 체크를 해준다..
					if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.AchievementScene )
					{
						UpdateMission( MISSION_TYPE.ACHIEVEMENT, 0 );	// 업적이 아닌 미션들은 보상후 나오지 않는다..
						AchievementSceneManager Manager = (AchievementSceneManager)GlobalData.GetGameManager();
						Manager.InitAchievementList();
					}
				}
				else
				{
					// Error는일단 다른거 전부 띄우지 않는다..
					string log = string.Format( "Network : A_MISSION_OBTAIN Error result = {0}, assignUID = {1}", result, assignUID );
					GlobalData.GetLevelManager().ReportLogFile( log );
					Debug.LogError( log );
					// A failed request is also dropped from the queue rather than retried. Its
					// assignment stays ACCEPT, so a later UpdateMissionAssign can queue it again.
					DeleteMissionPacket( PROTOCAL_TYPE.R_MISSION_OBTAIN, assignUID );
				}
			}break;
			// Layout: result byte, count byte, then count mission IDs when the result is 0. The
			// count byte is read even on error.
			case PROTOCAL_TYPE.A_MISSION_DAILY:
			{
				byte result = NETMANAGER.Read.ReadByte();
				byte count = NETMANAGER.Read.ReadByte();
				if( result == 0 )
				{
					if( count > 0 )
					{
						uint[] completedMissionData = new uint[count];
						// A byte index is enough, since count is at most 255.
						for( byte i = 0; i < count; ++i )
						{
							uint missionID = (uint)NETMANAGER.Read.ReadInt32();
							completedMissionData[i] = missionID;
							
							// Already completed IDs are rejected here, but they are still appended
							// to the accept list below.
							AddProgressMission( missionID );
						}
						
						// Also updates m_SPMissionState when the special mission is among the IDs.
						SetAcceptMissionData( completedMissionData );
						
						missionNew = true;
						MISSION_NEW_TODAY = true;
					}
				}
				else
				{
					Debug.LogError("Network : A_MISSION_DAILY Error!! : " + result);
				}
			}break;
		}
	}
	
	////////////////////////////////////////////// 서버로 보내는부분 ////////////////////////
	
	public void REQ_MISSION_COMPLETE( MISSION_TYPE type, uint missionID )
	{
		// Unlike SendMissionComplete, this writes at once, outside the queue and its gate, and
		// shows the loading UI until A_MISSION_COMPLETE hides it.
		if( IsCompleteMission(missionID) )
			return;

		GameUI.ActiveLoadingUI( true );
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MISSION_COMPLETE );
		NETMANAGER.Write.Serialize( (byte)type );
		NETMANAGER.Write.Serialize( (int)missionID );
		NETMANAGER.Write.Serialize( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_LeagueID );
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// Queues a completion request instead of writing it. A completed mission, or one already
	/// waiting in the list, adds nothing; val1 carries the type and val2 the mission ID.
	/// </summary>
	public void	SendMissionComplete( MISSION_TYPE type, uint missionID )
	{
		if( IsCompleteMission(missionID) ) //완료된 미션들이면..
			return;
		
		if( IsSendingPacket( PROTOCAL_TYPE.R_MISSION_COMPLETE, (int)missionID ) )
			return;

		SendMissionPacketQueue data = new SendMissionPacketQueue();
		data.send = false;
		data.type = PROTOCAL_TYPE.R_MISSION_COMPLETE;
		data.val1 = (int)type;
		data.val2 = (int)missionID;
		
		m_SendMissionPacketList.Add(data);
	}
	
	/// <summary>
	/// Skips the request when the mission is already accepted or the same assign ID is already
	/// waiting. val1 carries the mission ID and val2 the assign ID.
	/// </summary>
	private void SendMissionProgress( uint assignID, uint missionID )
	{
		if( IsAcceptMission(missionID) )
			return;
		
		if( IsSendingPacket( PROTOCAL_TYPE.R_MISSION_OBTAIN, (int)assignID ) )
			return;
		
		SendMissionPacketQueue data = new SendMissionPacketQueue();
		data.send = false;
		data.type = PROTOCAL_TYPE.R_MISSION_OBTAIN;
		data.val1 = (int)missionID;
		data.val2 = (int)assignID;
		
		m_SendMissionPacketList.Add(data);
	}
	
	/// <summary>
	/// Writes only the first unsent entry and then leaves the loop; setting m_ReSendTime to 1 keeps
	/// Update from sending more until DeleteMissionPacket matches a reply.
	/// </summary>
	private void SendMissionPacket()
	{
		foreach( SendMissionPacketQueue sendMessageData in m_SendMissionPacketList )
		{
			if( sendMessageData.send == false )
			{
				switch( sendMessageData.type )
				{
					case PROTOCAL_TYPE.R_MISSION_COMPLETE:
						NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MISSION_COMPLETE );
						// Same layout as REQ_MISSION_COMPLETE: type byte, mission ID, then the
						// team's league ID.
						NETMANAGER.Write.Serialize( (byte)sendMessageData.val1 );
						NETMANAGER.Write.Serialize( sendMessageData.val2 );
						NETMANAGER.Write.Serialize( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_LeagueID );
						NETMANAGER.Write.SerializeEnd();
						sendMessageData.SetSend();
						m_ReSendTime = 1f;
						break;
					case PROTOCAL_TYPE.R_MISSION_OBTAIN:
						NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MISSION_OBTAIN );
						// Obtain layout: mission ID, then assign ID.
						NETMANAGER.Write.Serialize( sendMessageData.val1 );
						NETMANAGER.Write.Serialize( sendMessageData.val2 );
						NETMANAGER.Write.SerializeEnd();
						sendMessageData.SetSend();
						m_ReSendTime = 1f;
						break;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// The request has no body; the server answers with A_MISSION_DAILY.
	/// </summary>
	public void	_REQ_MISSION_DAILY()
	{
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_MISSION_DAILY );
		NETMANAGER.Write.SerializeEnd();
	}
	
	///////////////////////////////////////////////////////////////////////////////////////////////////////////////////
	
	private void PopSuccessMission()
	{
		// Dequeue throws on an empty queue, so callers check Count first.
		MissionInfo info = m_SuccessedMissionList.Dequeue();
		if( info != null ) 
		{
			// The special mission is dequeued without setting the delay, so the next success can
			// be shown in the same cycle.
			if(info.UID == MissionManager.HANDPLAYA_MISSION_ID)
			{
			    return;
			}
			
			// The delay is set before the table lookups, so the early return below still spaces
			// out the next popup.
			m_SuccessDlgOpenStart = 0.2f;
			
			BRewardTBL     repTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_REWARD_TBL) as BRewardTBL;
			BItemTBL      itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL  )   as BItemTBL  ;
			
			RewardInfo reward;
			repTbl.GetRewardData( info.RewardID, out reward );
				
			string rewardName = string.Empty;

			if (reward.RewardItemID1 > 0)
			{
				rewardName = Utility.GetMissionRewardName(reward.RewardItemID1, (uint)reward.RewardCount1);
			}

			ItemInfo rewardInfo = null;
				
			// A reward item missing from the item table is logged and the popup is skipped; the
			// mission is already dequeued, so it is not retried.
			if( itemTbl.FindFromTBL( reward.RewardItemID1, out rewardInfo ) == false ) 
			{
				Debug.LogError("BItemTBL ID not Exist!! ID : " + reward.RewardItemID1);
				return;
			}

			// 왼성된 미션에 대한 팝업
			GamePopupUI.OpenPopup_Icon( new CPopupInfo_Icon( BCommonStringTBL.GetStringG( 1004011 ), reward.RewardItemID1, (uint)reward.RewardCount1, null ) );
			
			// Coupon and item rewards mark the inventory as new, but only when the mission scene
			// is showing.
			if( rewardInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON || rewardInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_ITEM)
			{
				//인벤토리 New 인디케이터
				if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MissionScene )
				{
    				MissionSceneManager Manager = (MissionSceneManager)GlobalData.GetGameManager();
    				Manager.ShowInvenNewIcon();
				}
			}
		}
	}

	// 미션의 종류에 따라 팝업을 보여줌
	private void PopCompleteReadyMission()
	{
		// While a mission popup is open, the mission stays queued, and Update retries on later
		// frames.
		if( GameUI.s_IsActive_MissionPopup == false )
		{
			MissionInfo missionInfo = m_CompleteReadyMissionList.Dequeue();
			if( missionInfo != null )
			{
				// Achievements open the alarm with false, while every other type passes true.
				bool bNotifyReceive = true;
				if( missionInfo.Type == MISSION_TYPE.ACHIEVEMENT )
				{
					bNotifyReceive = false;
				}
			
				// 팝업 호출해줌
				GameUI.ActiveMissionCompleteAlarm( bNotifyReceive, missionInfo );
			}
		}
	}
	
	/// <summary>
	/// For each emblem-check condition of a SINGLE mission, clears the matching emblem single
	/// record. The mapping mirrors the IS_CHECK_E_ branches in GetConditioinFunc; other conditions
	/// are left alone.
	/// </summary>
	private void ResetSingleRecord( MissionInfo mission )
	{
		if( mission.Type != MISSION_TYPE.SINGLE )
			return;
		
		foreach( MissionCondition condition in mission.m_SuccessConditionList )
		{
			if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_HOMERUN )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.B_HOMERUN );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_P_HANDPLAY_WIN )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.P_WIN );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_STRIKEOUTS )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.P_STRIKEOUTS );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_STEAL_SUCCESS )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.B_STEAL_SUCCESS );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_3030_CLUB_EMBLEM )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.B_3030CLUB );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_NOHITNORUN )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.P_NOHITNORUN );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_PERFECTGAME )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.P_PERFECTGAME );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_CG )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.P_CG );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_SHO )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.P_SHO );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_QS )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.P_QS );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_CYCLING_HIT )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.B_CYCLINGHIT );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_POSTSEASON_MVP )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.L_POSTSEASON_MVP );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_PLAYERBUILDUP )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT);
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_PLAYERPICK )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.S_CARDGET_COUNT );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_HEAD2HEAD_WIN )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.H2H_WIN );
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_CHECK_E_PLAYERTRADE )
				m_MyMissionRecord.ResetEmblemSingleRecord( MISSION_RECORD_TYPE.S_CARD_TRADE_COUNT );
		}
	}

	/// <summary>
	/// Each guard below skips the whole frame, including packet sends. Because open popups also
	/// block it, the success countdown pauses while a popup is shown.
	/// </summary>
	public void Update()
	{
		// DataStorage가 load되었는지 check ( 튜토리얼씬 진입 전에 동기화 이뤄지면 문제 발생함 )
		if( !m_bIsMissionDataLoad )
			return;

		if(GlobalData.GetGameManager() == null)
			return;

		if(GlobalData.GetGameManager().GetClassType() == (uint)CLASS_TYPE.CT_TUTORIAL)
			return;
		
		if (GameUI.IsActive_LoadingUI())
			return; 

		if (GlobalData.GetTutorialManager().IsOnTutorial())
			return; 

		if (GamePopupUI.IsOpenPopup())
			return;

		
		// Shows the next success only when no countdown is running.
		if( m_SuccessDlgOpenStart <= 0 && m_SuccessedMissionList.Count > 0 )
		{
			// Pop
			PopSuccessMission();
		}
		
		// 성공 미션 보상의 경우 보상 미션에 대한 체크를 해줘야하고...
		if( m_SuccessDlgOpenStart > 0 )
		{
			// With the popup closed, 0.2 seconds at about 0.016 per frame runs out after about 13
			// frames. Then the next success is shown, or, once the queue is empty, assignments are
			// checked.
			m_SuccessDlgOpenStart -= Time.deltaTime;
			// If the subtraction lands exactly on 0, this branch is skipped; the next frame's
			// check above shows the next success but does not check assignments.
			if( m_SuccessDlgOpenStart < 0 )
			{
				m_SuccessDlgOpenStart = 0;
				if( m_SuccessedMissionList.Count > 0 )
					PopSuccessMission();
				else
					UpdateMissionAssign();	// 보상 UI 닫을때마다 체크 해줌
            }
		}

		// Complete Ready List
		if( m_CompleteReadyMissionList.Count > 0 )
		{
			// At most one alarm popup is opened per frame.
			PopCompleteReadyMission();
		}
		
		// With the gate at 0, subtracting deltaTime makes it negative, so the next unsent request
		// goes out this frame. With the gate at 1, the block is skipped until a reply resets it.
		if( m_SendMissionPacketList.Count > 0 &&
		    m_ReSendTime <= 0 )
		{
			m_ReSendTime -= Time.deltaTime;
			if( m_ReSendTime < 0 )
			{
				m_ReSendTime = 0;
				SendMissionPacket();
			}
		}
	}
	
	/// <summary>
	/// Returns the current value for a condition variable, which
	/// MissionCondition.ConditionFulFilled then compares. Values come from season (GET_B_, GET_P_),
	/// hand-play (GET_H_) and daily (TODAY_GET_) records, system flags, emblem item counts, emblem
	/// single records and scene checks returning 1 or 0; unknown variables give 0. iValue and
	/// nCount matter only for IS_COMPLETE_MISSION and IS_CHECK_E_PLAYERPICK.
	/// </summary>
	int GetConditioinFunc( MISSION_VARIABLES eVar, int iValue, int nCount )
	{
		// The first block reads season records; the next block asks for the same types from the
		// hand-play record. GET_B_HANDPLAY, and some TODAY_GET_B_PLAYER variables, read
		// hand-play-based records instead of the group their prefix suggests.
		if( eVar == MISSION_VARIABLES.GET_B_HIT1 )				return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_HIT1 );
		else if( eVar == MISSION_VARIABLES.GET_B_HIT2 )			return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_HIT2 );
		else if( eVar == MISSION_VARIABLES.GET_B_HIT3 )			return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_HIT3 );
		else if( eVar == MISSION_VARIABLES.GET_B_HOMERUN )		return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_HOMERUN );
		else if( eVar == MISSION_VARIABLES.GET_B_BALLS )		return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_BALLS );
		else if( eVar == MISSION_VARIABLES.GET_B_STEAL_SUCCESS )return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_STEAL_SUCCESS );
		else if( eVar == MISSION_VARIABLES.GET_B_SACRIFICE_HIT )return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SACRIFICE_HIT );
		else if( eVar == MISSION_VARIABLES.GET_B_SACRIFICE_FLY )return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SACRIFICE_FLY );
		else if( eVar == MISSION_VARIABLES.GET_P_STRIKEOUTS )	return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_STRIKEOUTS );
		else if( eVar == MISSION_VARIABLES.GET_P_CG )			return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_CG );
		else if( eVar == MISSION_VARIABLES.GET_P_SHO )			return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_SHO );
		else if( eVar == MISSION_VARIABLES.GET_P_RUNS )			return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_RUNS );
		else if( eVar == MISSION_VARIABLES.GET_P_SAVE )			return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_SAVE );
		else if( eVar == MISSION_VARIABLES.GET_P_QS )			return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_QS );

		else if( eVar == MISSION_VARIABLES.GET_H_HIT1 )				return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_HIT1 );
		else if( eVar == MISSION_VARIABLES.GET_H_HIT2 )			return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_HIT2 );
		else if( eVar == MISSION_VARIABLES.GET_H_HIT3 )			return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_HIT3 );
		else if( eVar == MISSION_VARIABLES.GET_H_HOMERUN )		return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_HOMERUN );
		else if( eVar == MISSION_VARIABLES.GET_H_BALLS )		return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_BALLS );
		else if( eVar == MISSION_VARIABLES.GET_H_STEAL_SUCCESS )return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_STEAL_SUCCESS );
		else if( eVar == MISSION_VARIABLES.GET_H_SACRIFICE_HIT )return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_SACRIFICE_HIT );
		else if( eVar == MISSION_VARIABLES.GET_H_SACRIFICE_FLY )return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_SACRIFICE_FLY );
		else if( eVar == MISSION_VARIABLES.GET_H_STRIKEOUTS )	return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_STRIKEOUTS );
		else if( eVar == MISSION_VARIABLES.GET_H_CG )			return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_CG );
		else if( eVar == MISSION_VARIABLES.GET_H_SHO )			return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_SHO );
		else if( eVar == MISSION_VARIABLES.GET_H_RUNS )			return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_RUNS );
		else if( eVar == MISSION_VARIABLES.GET_H_SAVE )			return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_SAVE );
		else if( eVar == MISSION_VARIABLES.GET_H_QS )			return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_QS );
		
		else if( eVar == MISSION_VARIABLES.IS_COMPLETE_MISSION ){ return IsCompleteMission( iValue ); }

		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HIT1 )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_HIT1 );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HIT2 )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_HIT2 );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HIT3 )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_HIT3 );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HOMERUN )				return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_HOMERUN );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_BALLS )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_BALLS );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_STEAL_SUCCESS )			return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_STEAL_SUCCESS );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_SACRIFICE_HIT )			return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_SACRIFICE_HIT );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_SACRIFICE_FLY )			return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_SACRIFICE_FLY );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_STRIKEOUTS )				return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_STRIKEOUTS );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_CG )						return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_CG );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_SHO )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_SHO );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_RUNS )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_RUNS );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_SAVE )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_SAVE );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_QS )						return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_QS );
			
		else if( eVar == MISSION_VARIABLES.GET_B_CYCLING_HIT )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_CYCLINGHIT ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_CYCLING_HIT )							return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_CYCLINGHIT ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_CYCLING_HIT )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_CYCLINGHIT );
		else if( eVar == MISSION_VARIABLES.GET_B_3030_CLUB )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_3030CLUB ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_3030_CLUB_EMBLEM )						return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_3030CLUB ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_1IP10R )								return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_1IP10R );
		else if( eVar == MISSION_VARIABLES.GET_H_1IP10R )								return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.B_1IP10R );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_1IP10R )							return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.B_1IP10R ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_DOUBLEPLAY )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_DOUBLE_PLAY ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_DOUBLEPLAY )							return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_DOUBLE_PLAY ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_DOUBLEPLAY )						return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_DOUBLE_PLAY );
		else if( eVar == MISSION_VARIABLES.GET_B_PERFECTGAME )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_PERFECTGAME ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_PERFECTGAME )							return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_PERFECTGAME ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_PERFECTGAME )					return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_PERFECTGAME );
		else if( eVar == MISSION_VARIABLES.GET_B_NOHITNORUN )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_NOHITNORUN ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_NOHITNORUN )							return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_NOHITNORUN ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_NOHITNORUN )						return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.P_NOHITNORUN ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_SEASONV )								return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.L_SEASON_VICTORY ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_SEASONV )								return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.L_SEASON_VICTORY ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_POSTSEASONV )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.L_POSTSEASON_VICTORY ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_POSTSEASONV )							return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.L_POSTSEASON_VICTORY ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_POSTSEASONMVP )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.L_POSTSEASON_MVP ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_POSTSEASONMVP )						return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.L_POSTSEASON_MVP ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_MONTHLYMVP )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.L_MONTHLY_MVP ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_MONTHLYMVP )							return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.L_MONTHLY_MVP ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_5COMBOH )								return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.H_5COMBOHIT ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_5COMBOH )								return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.H_5COMBOHIT ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_5COMBOH )						return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.H_5COMBOHIT ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_1000MH )								return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.H_1000MH ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_1000MH )								return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.H_1000MH ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_1000MH )							return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.H_1000MH ) ;
		else if( eVar == MISSION_VARIABLES.GET_B_PLAYERCOMBINATION )					return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.S_CARD_TRADE_COUNT ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_PLAYERCOMBINATION )					return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.S_CARD_TRADE_COUNT ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_PLAYERCOMBINATION )				return m_MyMissionRecord.GetDailyHandPlayRecord( MISSION_RECORD_TYPE.S_CARD_TRADE_COUNT );
		else if( eVar == MISSION_VARIABLES.GET_B_PLAYERBUILDUP )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_PLAYERBUILDUP )						return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT );
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_PLAYERBUILDUP )					return m_MyMissionRecord.GetDailyHandPlayRecord( MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT );
		else if( eVar == MISSION_VARIABLES.GET_B_PLAYERPICK )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.S_CARDGET_COUNT ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_PLAYERPICK )							return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.S_CARDGET_COUNT ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_PLAYERPICK )						return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.S_CARDGET_COUNT );
		else if( eVar == MISSION_VARIABLES.GET_B_HANDPLAY )								return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.S_HANDPLAY_TIME ) ;
		else if( eVar == MISSION_VARIABLES.GET_H_HANDPLAY )								return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.S_HANDPLAY_TIME ) ;
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HANDPLAY )						return m_MyMissionRecord.GetDailyRecord( MISSION_RECORD_TYPE.S_HANDPLAY_TIME );
		else if( eVar == MISSION_VARIABLES.IS_FIRST_GAME )								return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.FIRST_GAME );
		else if( eVar == MISSION_VARIABLES.IS_EXERCISE_GAME_ENTER )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.EXERCISE_GAME_ENTER );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_DEFENCE )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_DEFENCE );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_OFFENCE )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_OFFENCE );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_AUTOCONTACT )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOCONTACT );
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_TEAMMENU )							return IsTeamMenuScene();
		else if( eVar == MISSION_VARIABLES.IS_LOOK_PLAYERCARD_DETAIL )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.LOOK_PLAYERCARD_DETAIL );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_LINEUP )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHANGED_LINEUP );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_BATTINGORDER )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHANGED_BATTINGORDER );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_POSITION )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHANGED_POSITION );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_PLAYER )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHANGED_PLAYER );
		else if( eVar == MISSION_VARIABLES.IS_USED_AUTOCONTACT )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.USED_AUTOCONTACT );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_FORMATION )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHANGED_FORMATION );
		else if( eVar == MISSION_VARIABLES.IS_USED_PERFECTBALL )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.USED_PERFECTBALL );
		else if( eVar == MISSION_VARIABLES.IS_ENCHANT_PLAYERCARD )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.ENCHANT_PLAYERCARD );
		else if( eVar == MISSION_VARIABLES.IS_COMBINATION_PLAYERCARD )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.COMBINATION_PLAYERCARD );
		else if( eVar == MISSION_VARIABLES.IS_PICK_PLAYERCARD )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.PICK_PLAYERCARD );
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_LEAGUEMENU )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUEMENU );
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_LEAGUE_SCHEDULE )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUE_SCHEDULE );
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_PLAY_TO_AIPLAY )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_PLAY_TO_AIPLAY );
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_AIPLAY_TO_PLAY )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.ENTRY_AIPLAY_TO_PLAY );
		else if( eVar == MISSION_VARIABLES.IS_LOOK_LEAGUE_RANKING )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.LOOK_LEAGUE_RANKING );
		else if( eVar == MISSION_VARIABLES.IS_USED_GAMEINSURANCE )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.USED_GAMEINSURANCE );
		else if( eVar == MISSION_VARIABLES.IS_USED_REMATCH )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.USED_REMATCH );
		else if( eVar == MISSION_VARIABLES.IS_HOMERUN_GAME_END )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.HOMERUN_GAME_END );
		else if( eVar == MISSION_VARIABLES.IS_ENCHANT_EXPUP_PLAYERCARD )				return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_ENCHANT_EXPUP_PLAYERCARD );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_2S )								return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_2S );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_RUNNER_BASE )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_RUNNER_BASE );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_FIRST_BATTERBOX )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_FIRST_BATTERBOX );
		else if( eVar == MISSION_VARIABLES.IS_GAMEPLAY_SCENE )							return IsGamePlayScene();
		else if( eVar == MISSION_VARIABLES.IS_CHECK_GAME_EVENT_END )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_GAME_EVENT_END );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_AUTOPLAY )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOPLAY );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_MANUALPLAY )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.CHECK_MANUALPLAY );
		else if( eVar == MISSION_VARIABLES.GET_TEAM_NUMBER )							return GetTeamNumber();
		else if( eVar == MISSION_VARIABLES.IS_MAINMENU_SCENE )							return IsMainmenuScene();
		else if( eVar == MISSION_VARIABLES.GET_D_MISSION_COMPLETE_COUNT )				return GetCompleteMissionCount( MISSION_TYPE.BASIC );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_SEASONPLAY )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_SEASONPLAY );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_STEAL )								return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_STEAL );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_RALRATIAL_LIVE )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_RALRATIAL_LIVE );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_SELECT_PITCH )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_SELECT_PITCH );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_BUNT )								return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_BUNT );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_PERFECT_PITCH )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_PERFECT_PITCH );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_BATTER )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_BATTER );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_RUNNER )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_RUNNER );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_PITCHER )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_PITCHER );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_DEFENDER )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_DEFENDER );
		else if( eVar == MISSION_VARIABLES.IS_USED_STAMINA )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_USED_STAMINA );
		else if( eVar == MISSION_VARIABLES.IS_USED_CONDITION )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_USED_CONDITION );
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_SP )								return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_SP );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_DHBUTTON )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_DHBUTTON );
		// 미션보상 수정
		else if( eVar == MISSION_VARIABLES.IS_CHECK_TEAMDECK_APPLY )					return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_TEAMDECK_APPLY );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_LINEUP )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_LINEUP );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_PLAYMODE )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_PLAYMODE );
		else if( eVar == MISSION_VARIABLES.IS_MIXUP_PLAYERCARD )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_MIXUP_PLAYERCARD );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_FIRSTVISIT )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_FIRSTVISIT );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_HANDPLAY )						return m_MyMissionRecord.GetDailyHandPlayRecord( MISSION_RECORD_TYPE.TODAY_HANDPLAY );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_HOLDRUN )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_HOLDRUN );
		//week,season mission add pc support
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_TRIPLECROWN )					return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_TRIPLECROWN );
		else if( eVar == MISSION_VARIABLES.GET_P_SEASON_TRIPLECROWN )					return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_SEASON_TRIPLECROWN );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_HOMRUN73 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_HOMRUN73 );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_HIT262 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_HIT262 );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_RUNSBATTEDIN191 )				return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_RUNSBATTEDIN191 );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_STEAL130 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_STEAL130 );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_BALL232 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_BALL232 );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_HITBYPITCH )					return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_HITBYPITCH50 );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_GRANDSLAM15 )					return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_GRANDSLAM15 );
		else if( eVar == MISSION_VARIABLES.GET_P_SEASON_SAVE63 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_SEASON_SAVE63 );
		else if( eVar == MISSION_VARIABLES.G_INNING22 )									return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.G_INNING22 );
		else if( eVar == MISSION_VARIABLES.GET_B_ONEGAME_HIT7 )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_ONEGAME_HIT7 );
		else if( eVar == MISSION_VARIABLES.GET_B_DOUBLEPLAY4 )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_DOUBLEPLAY4 );
		else if( eVar == MISSION_VARIABLES.GET_B_GRANDSLAM2 )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_INNING_GRANDSLAM2 );
		else if( eVar == MISSION_VARIABLES.GET_P_POSTSEASON_NOHITNORUN )				return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_POSTSEASON_NOHITNORUN );
		else if( eVar == MISSION_VARIABLES.GET_P_WORLD_PERFECTGAME )					return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_WORLD_PERFECTGAME );
		else if( eVar == MISSION_VARIABLES.GET_B_BA424 )								return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_BA424 );
		else if( eVar == MISSION_VARIABLES.GET_P_HOMRUN8WIN )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_HOMRUN8WIN );
		else if( eVar == MISSION_VARIABLES.GET_P_INNING12PERFECT )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_INNING12PERFECT );
		else if( eVar == MISSION_VARIABLES.TODAY_HANDPLAY )								{ }
		else if( eVar == MISSION_VARIABLES.GET_H_PITCHERWIN )							return m_MyMissionRecord.GetHandPlayRecord( MISSION_RECORD_TYPE.P_WIN );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_STEAL40 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_STEAL40 );
		else if( eVar == MISSION_VARIABLES.GET_B_SEASON_STEAL80 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_SEASON_STEAL80 );
		else if( eVar == MISSION_VARIABLES.GET_P_SEASON_SAVE30 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_SEASON_SAVE30 );
		else if( eVar == MISSION_VARIABLES.GET_P_SEASON_SAVE50 )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_SEASON_SAVE50 );
		else if( eVar == MISSION_VARIABLES.GET_B_ONEGAME_HIT3 )							return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.B_ONEGAME_HIT3 );
		else if( eVar == MISSION_VARIABLES.GET_P_PERFECT_9INNING )						return m_MyMissionRecord.GetSeasonRecord( MISSION_RECORD_TYPE.P_INNING9PERFECT );
		else if( eVar == MISSION_VARIABLES.GET_C_MISSION_COMPLETE_COUNT )				return GetCompleteMissionCount( MISSION_TYPE.CHALLENGE );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_SEASON_END )
		{
			// Gives 1 only when the team is neither in a league nor in the post season; otherwise
			// this branch falls through to the final return of 0.
			if( !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_OnLeague &&
			    !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason )
				return 1;
		}

		else if( eVar == MISSION_VARIABLES.GET_E_HOMERUN )				return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000004 );    //ITEMS_HAND_PLAY_EMBLEM_HOMERUNA
		else if( eVar == MISSION_VARIABLES.GET_E_P_HANDPLAY_WIN )		return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000033 );    //ITEMS_HAND_PLAY_EMBLEM_PLAY_WIN
		else if( eVar == MISSION_VARIABLES.GET_E_STRIKEOUTS )			return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000009 );   //ITEMS_HAND_PLAY_EMBLEM_STRIKEOUTS
		else if( eVar == MISSION_VARIABLES.GET_E_STEAL_SUCCESS )		return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000006 );   //ITEMS_HAND_PLAY_EMBLEM_STEAL
		else if( eVar == MISSION_VARIABLES.GET_E_3030_CLUB_EMBLEM )		return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000016 );   //ITEMS_HAND_PLAY_EMBLEM_3030CLUB
		else if( eVar == MISSION_VARIABLES.GET_E_NOHITNORUN )			return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000020 );   //ITEMS_HAND_PLAY_EMBLEM_NOHITNORUN
		else if( eVar == MISSION_VARIABLES.GET_E_PERFECTGAME )			return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000019 );   //ITEMS_HAND_PLAY_EMBLEM_PERFECTGAME
		else if( eVar == MISSION_VARIABLES.GET_E_CG )					return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000010 );   //ITEMS_HAND_PLAY_EMBLEM_CG
		else if( eVar == MISSION_VARIABLES.GET_E_SHO )					return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000011 );   //ITEMS_HAND_PLAY_EMBLEM_SHO
		else if( eVar == MISSION_VARIABLES.GET_E_QS )					return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000014 );   //ITEMS_HAND_PLAY_EMBLEM_QS
		else if( eVar == MISSION_VARIABLES.GET_E_CYCLING_HIT )			return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000015 );   //ITEMS_HAND_PLAY_EMBLEM_CYCLING_HIT
		else if( eVar == MISSION_VARIABLES.GET_E_POSTSEASON_MVP )		return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000024 );  /*ITEMS_HAND_PLAY_EMBLEM_POSTSEASON_MVP*/
		else if( eVar == MISSION_VARIABLES.GET_E_PLAYERBUILDUP )		return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000030 );  /*ITEMS_HAND_PLAY_EMBLEM_PLAYERBUILDUP*/
		else if( eVar == MISSION_VARIABLES.GET_E_PLAYERPICK )			return (int)GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000031 );     //ITEMS_HAND_PLAY_EMBLEM_PLAYERPICK
		
		// 미션 엠블럼 획득 체크
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_HOMERUN )				return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.B_HOMERUN );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_P_HANDPLAY_WIN )		return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.P_WIN );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_STRIKEOUTS )			return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.P_STRIKEOUTS );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_STEAL_SUCCESS )		return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.B_STEAL_SUCCESS );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_3030_CLUB_EMBLEM )	return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.B_3030CLUB );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_NOHITNORUN )			return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.P_NOHITNORUN );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_PERFECTGAME )			return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.P_PERFECTGAME );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_CG )					return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.P_CG );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_SHO )					return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.P_SHO );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_QS )					return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.P_QS );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_CYCLING_HIT )			return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.B_CYCLINGHIT );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_POSTSEASON_MVP )		return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.L_POSTSEASON_MVP );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_PLAYERBUILDUP )		return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_PLAYERPICK )			{if( iValue == nCount - 1 ) return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.S_CARDGET_COUNT );}
		// 헤드투헤드 플레이
		else if( eVar == MISSION_VARIABLES.IS_CHECK_HEAD2HEADPLAY )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_H2H_MATCHING );
		else if( eVar == MISSION_VARIABLES.IS_LOOK_HEAD2HEAD_REWARD )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_H2H_REWARD );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_HEAD2HEAD_MATCH )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_H2H_MATCHING );
		else if( eVar == MISSION_VARIABLES.IS_TRADE_PLAYERCARD )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_CARD_TRADE );
		else if( eVar == MISSION_VARIABLES.GET_E_P_HEAD2HEAD_WIN )							return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000039 );
		else if( eVar == MISSION_VARIABLES.GET_E_PLAYERTRADE )								return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount( 44000029 );

		// 미션 엠블럼 획득 체크
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_HEAD2HEAD_WIN )						return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.H2H_WIN );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_E_PLAYERTRADE )							return m_MyMissionRecord.GetEmblemSingleRecord( MISSION_RECORD_TYPE.S_CARD_TRADE_COUNT );

		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_SEASONPLAY )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_SEASONPLAY );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_HEAD2HEADPLAY )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HEAD2HEADPLAY );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_SEASONMVP )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_SEASONMVP );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_HIT1 )								return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HIT1 );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_HIT2 )								return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HIT2 );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_HIT3 )								return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HIT3 );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_HOMERUN )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_HOMERUN );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_STEAL_SUCCESS )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_STEAL_SUCCESS );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_STRIKEOUTS )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_STRIKEOUTS );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_PLAYERTRADE )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_PLAYERTRADE );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_PLAYERTRAINING )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_PLAYERTRAINING );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_PLAYERPICK )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_PLAYERPICK );
		
		// 튜토리얼 미션 Progress Instance 체크
		else if( eVar == MISSION_VARIABLES.IS_CHECK_TUTORIAL_BATTER_COMPLETE )				return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_TUTORIAL_BATTER_COMPLETE );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_TUTORIAL_PITCHER_COMPLETE )				return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_TUTORIAL_PITCHER_COMPLETE );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_MATCHDAYPLAY )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_MATCHDAYPLAY );
		else if( eVar == MISSION_VARIABLES.TODAY_CHECK_MATCHDAYPOINT )						return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_MATCHDAYPOINT );
		else if( eVar == MISSION_VARIABLES.IS_CHECK_MATCHDAYPLAY )							return m_MyMissionRecord.GetSystemRecord( MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_MATCHDAYPLAY );
		
		else
			return 0;
		
		// Reached by the branches whose blocks do not return: TODAY_HANDPLAY, an active season for
		// IS_CHECK_SEASON_END, and IS_CHECK_E_PLAYERPICK when iValue is not nCount - 1 (for
		// example iValue 4 with nCount 0, since 4 is not -1).
		return 0;
	}
	
	// 완료된 미션효과 체크
	int IsCompleteMission( int value )
	{
		// Returns the matched ID itself and 0 otherwise, so with 500 in the list, value 500 gives
		// 500. Comparing uint with int widens both to long, so a negative value never matches.
		foreach( uint missionID in m_CompleteMissionLIst )
		{
			if( missionID == value )
				return value;
		}
		
		return 0;
	}
	
	/// <summary>
	/// The cast keeps only the low 8 bits of the team UID, so 3 gives 3 and 259 also gives 3.
	/// </summary>
	byte GetTeamNumber() // NowMyTeam.
	{
		uint teamID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		return (byte)teamID;
	}
	
	/// <summary>
	/// Gives 1 only when the current game manager reports the play-scene class type, and 0 when
	/// there is no manager.
	/// </summary>
	int IsGamePlayScene()
	{
		MonoBehaviourExtend tempManager = GlobalData.GetGameManager();
		if( tempManager != null )
		{
			if( GlobalData.GetGameManager().GetClassType() == (uint)CLASS_TYPE.CT_HDLSceneManager )
				return 1;
		}
		
		return 0;
	}

	/// <summary>
	/// Same check as IsGamePlayScene, against the single-play menu class type.
	/// </summary>
	int IsMainmenuScene()
	{
		MonoBehaviourExtend tempManager = GlobalData.GetGameManager();
		if( tempManager != null )
		{
			if( GlobalData.GetGameManager().GetClassType() == (uint)CLASS_TYPE.CT_SINGLEPLAYMENU_SCENE_MGR )
				return 1;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Same check again, against the team-management class type.
	/// </summary>
	int IsTeamMenuScene()
	{
		MonoBehaviourExtend tempManager = GlobalData.GetGameManager();
		if( tempManager != null )
		{
			if( GlobalData.GetGameManager().GetClassType() == (uint)CLASS_TYPE.CT_TEAMMANAGEMENT_SCENE_MGR )
				return 1;
		}
		
		return 0;
	}

	/// <summary>
	/// Builds a new list with one entry for each of the 16 paired record types that has a positive
	/// hand-play count. For example, a hand-play homerun count of 3 gives an entry with index 0's
	/// item ID and count 3; types at 0 add nothing.
	/// </summary>
	public void GetEmblemItemList( out List<EmblemItemInfo> EmblemList )
	{
		EmblemList = new List<EmblemItemInfo>();
		for( int i = 0; i < 16; ++i )
		{
			int count = m_MyMissionRecord.GetHandPlayRecord( m_EmblemRecordList[i] );
			if( count > 0 )
			{
				EmblemItemInfo info;
				info.itemID = m_EmblemItemIDList[i];
				info.count = count;
				
				EmblemList.Add( info );
			}
		}
	}
}

using UnityEngine;
using System;
using System.Collections.Generic;

public class LeagueTeamPlayerData 
{
	public GameDataStorage m_GameDataStorage;
	
	/// <summary>
	/// 30 teams minus the player's own team gives 29 tables, named LeagueTeamPlayerData0 to 28.
	/// </summary>
	public int m_TeamCount		= 29;	// 불어올 팀은 30개,(단 자신의 팀 제외(Array Size 29))  		

	public LeagueTeamPlayerData()
	{
	}

	public void Init()
	{
		m_GameDataStorage		= GlobalData.GetLevelManager().m_GameDataStorage;		
	}

	public void CreateDBFile()	// 새로운 시즌 진행 전에 DB파일을 Create 한다.
	{
		for(int i = 0; i<m_TeamCount; ++i)
			GlobalData.GetLevelManager().m_GameDataStorage.CreateDBTable("LeagueTeamPlayerData" + i);
	}

	public PlayerCard GetPlayerCard(byte teamID, uint cardID)
	{
		TeamPlayerData teamData;

		if ( m_GameDataStorage.m_SeasonTeamPlayerList.TryGetValue(teamID, out teamData) == false) 
		{
			Debug.LogError("GetPlayerCard failed teamID = " + teamID);
			return null;
		}		
		// 플레이어 카드UID로 PlayerCard을 받아온다.,(선수1명)
		return teamData.GetPlayerData(cardID);
	}

	// 팀원이 경기를 끝낸 후, DBTable에 기록안되어있을 경우, DB 저장하는 함수(서버를 타지 않으므로 팀원의 기록 갱신이 이뤄지지 않는다.)
	public void WriteLeaguTeamPlayerData(int TeamUID)
	{	
		// The table suffix is the dictionary's enumeration position, not the team id, so the same
		// dictionary order is required between write and read.
		int i = 0;

		foreach(KeyValuePair<byte, TeamPlayerData> map in m_GameDataStorage.m_SeasonTeamPlayerList)   
		{	// 모든 팀
			if(map.Key == TeamUID)		// 리그데이터의 key(팀)값이 TeamUID
			{
				WriteLeaguTeamPlayerData(map.Value, "LeagueTeamPlayerData"+i);		// db에 데이터를 저장한다.
			}
			// The counter goes up for skipped teams too, so each team keeps its positional table
			// name.
			i++; //data base id는 0~28 까지니까 무조건 증가							
		}
		
	}	

	// 우리팀을 제외한 모든 팀에 대한 선수 데이터들을 다 보내준다.(업데이트 작업을 위해서)
	public void WriteLeagueTeam_All_PlayerData()
	{
		int i = 0;

		foreach(KeyValuePair<byte, TeamPlayerData> map in m_GameDataStorage.m_SeasonTeamPlayerList)   
		{	// 모든 팀
			// The player's own team is skipped but still takes a table slot.
			if(map.Key != m_GameDataStorage.m_MyTeamData.m_teamUID)		// 리그데이터의 key(팀)값이 myteamdata.m_teamUID가 아닐 때
			{
				WriteLeaguTeamPlayerData(map.Value, "LeagueTeamPlayerData" + i);		// db에 데이터를 저장한다.
			}
			i++; //data base id는 0~28 까지니까 무조건 증가							
		}
	}
	// 게임을 동작하기 전에 db에 저장되어 있는 모든 리그팀데이터를 가져온다.
	public void ReadLeagueTeam_All_PlayerData()
	{	
		for(int i = 0; i<m_TeamCount; ++i)
		{	
			ReadLeagueTeamPlayerData("LeagueTeamPlayerData"+i);		// db에서 테이블 이름으로 데이터 읽어옴
		}
	}

	// 해당시즌에 사용한 저장공간는 비워주는 함수
	public void DeleteLeaugueTeamPlayerData()
	{
		for(int i = 0; i< m_TeamCount; ++i)
		{
			// Deletes row 1 only, the same row WriteData updates.
			if(m_GameDataStorage.IsExistTable("LeagueTeamPlayerData" + i))	m_GameDataStorage.DeleteStatements("LeagueTeamPlayerData" + i, 1);
		}

		foreach(KeyValuePair<byte, TeamPlayerData> map in m_GameDataStorage.m_SeasonTeamPlayerList)	
		{
			// Init zeroes m_teamUID and clears cards; ClearRecord then zeroes the stats.
			map.Value.Init();
			map.Value.ClearRecord();
		}
	}

	// 저장 공간에 팀이름과 데이터들을 저장하는 함수
	// db에 저장하기에 앞서 메모리 스트림에 데이터를 쏟아 넣어줄 함수
	private void WriteLeaguTeamPlayerData(TeamPlayerData data, string dbname)
	{
		try
		{
			System.IO.MemoryStream fs			= new System.IO.MemoryStream(); 		// 메모리스트림을 선언함 
			System.IO.BinaryWriter writer		= new System.IO.BinaryWriter(fs);			// 2진 스트림을 선언 함 
			
			// Written first as a string so the read side can parse the version before the team
			// data.
			writer.Write( m_GameDataStorage.m_LeagueTeamPlayerDataFile_Ver.ToString());		// 버전에 따른 저장방식, 액세스 방식의 변화를 위한 버전관리

			writer.Write( data.m_teamUID.ToString());					// 팀 이름

			// The team totals are rebuilt from each card during the write.
			data.m_teamRecord.ClearRecord();
			// The write order must match ReadLeagueTeamPlayerData exactly: 9 starting batters, 5
			// starting pitchers, 5 sub batters, 6 sub pitchers.
			for(int j = 0; j < 9; ++j)
			{
				m_GameDataStorage.WriteTeamPlayerDataElement(writer, data.m_StartingBatterList[j]);					// 선수 이름, 선수 UID, 평점, 선수 위치, 피로도, 포지션
				m_GameDataStorage.CalcTeamRecord(data.m_teamUID, data.m_StartingBatterList[j]);						// 팀 스텟 합산	(여기서 시작하는 타자는 9명이다.) 
			}
			for(int j = 0; j < 5; ++j)
			{
				m_GameDataStorage.WriteTeamPlayerDataElement(writer, data.m_StartingPitcherList[j]);				// 선수 이름, 선수 UID, 평점, 선수 위치, 피로도, 포지션
				m_GameDataStorage.CalcTeamRecord(data.m_teamUID, data.m_StartingPitcherList[j]);					// 팀 스텟 합산	(여기서 시작하는 투수는 5명이다.)
			}
			for(int j = 0; j < 5; ++j)
			{
				m_GameDataStorage.WriteTeamPlayerDataElement(writer, data.m_SubBatterList[j]);						// 선수 이름, 선수 UID, 평점, 선수 위치, 피로도, 포지션
				m_GameDataStorage.CalcTeamRecord(data.m_teamUID, data.m_SubBatterList[j]);							// 팀 스텟 합산			
			}
			for(int j = 0; j < 6; ++j)
			{
				m_GameDataStorage.WriteTeamPlayerDataElement(writer, data.m_SubPitcherList[j]);						// 선수 이름, 선수 UID, 평점, 선수 위치, 피로도, 포지션
				m_GameDataStorage.CalcTeamRecord(data.m_teamUID, data.m_SubPitcherList[j]);							// 팀 스텟 합산
			}
			
			writer.Flush();
			fs.Flush();
			WriteData(writer, fs, dbname);

			writer.Close();
			fs.Close();
		}
		catch( System.Exception e)
		{
			// Errors are logged and not rethrown; a failed team simply stays unsaved.
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	// DB에서 받아온 데이터를 해독한다!(파싱)
	private void ReadLeagueTeamPlayerData(string dbname)
	{		
		if(!m_GameDataStorage.IsExistTable(dbname))	  return;

		byte[] blobResult;
		m_GameDataStorage.ReadTableData(dbname, out blobResult);	// DB 버퍼 받아오기(버퍼에 데이터가 저장되어 있음)

		// An empty blob is skipped, so the team stays absent or keeps its current data.
		if( blobResult.Length == 0 )return;

		System.IO.MemoryStream memStream = new System.IO.MemoryStream();		// 메모리스트림 포인터에다 생성
		
		for( int i = 0; i < blobResult.Length; ++i )							// 블럽(버퍼)에서 데이터를 뽑아낸다. (스트림 포인터로 복사중)
		{
			memStream.WriteByte(blobResult[i]);
		}
		
		memStream.Seek(0, System.IO.SeekOrigin.Begin);							// 버퍼 시작위치로 찾아 들어가서 여기서 부터 읽어준다.(블럽 읽을 준비)
		
		System.IO.BinaryReader reader	= new System.IO.BinaryReader(memStream);// 2진 스트림을 선언 함
		
		// The version is parsed but not used below; a non-numeric string throws here.
		uint	strVer					= UInt32.Parse(reader.ReadString());    //스트림개체에서 읽어서 문자열로 조합하고, 정수로 저장, 리그 팀 데이터 파일의 버전
		byte	strTeam					= 0;									// strTeam : 팀의 uid
		bool	isAlreadyState			= false;
		TeamPlayerData data				= null;

		strTeam							= Byte.Parse(reader.ReadString());
		// Reuses the existing entry so that references held elsewhere see the loaded lineup.
		if(m_GameDataStorage.m_SeasonTeamPlayerList.ContainsKey(strTeam))
		{
			data							= m_GameDataStorage.m_SeasonTeamPlayerList[strTeam];
			isAlreadyState					= true;
		}
		else
			data							= new TeamPlayerData();

		data.m_teamUID					= strTeam;

		data.m_teamRecord.ClearRecord();

		for(int j = 0; j < 9; ++j)																		// 팀원은 9명
		{
			m_GameDataStorage.ReadTeamPlayerDataElement(reader, data.m_StartingBatterList[j], true );			// 선수 이름, 선수 UID, 평점, 선수 위치(커서 다음으로)
		}

		for(int j = 0; j < 5; ++j) 																		// 투수 5명
		{
			m_GameDataStorage.ReadTeamPlayerDataElement(reader, data.m_StartingPitcherList[j], true );			// 선수 이름, 선수 UID, 평점, 선수 위치(커서 다음으로)
		}

		for(int j = 0; j < 5; ++j)																		// 대기선수 5명
		{
			m_GameDataStorage.ReadTeamPlayerDataElement(reader, data.m_SubBatterList[j], true);	
		}
		for(int j = 0; j < 6; ++j)																		// 투수 대기선수 6명
		{
			m_GameDataStorage.ReadTeamPlayerDataElement(reader, data.m_SubPitcherList[j], true);
		}
		// Adds the team before totalling, since CalcTeamRecord looks it up by team id.
		if(!isAlreadyState)			m_GameDataStorage.m_SeasonTeamPlayerList.Add(data.m_teamUID, data);


		for(int j = 0; j < 9; ++j)																		// 선발 타자 9명
		{
			m_GameDataStorage.CalcTeamRecord(data.m_teamUID, data.m_StartingBatterList[j] );				// 팀 스텟 합산
		}

		for(int j = 0; j < 5; ++j)																		// 선발 투수 5명
		{
			m_GameDataStorage.CalcTeamRecord(data.m_teamUID, data.m_StartingPitcherList[j] );
		}

		for(int j = 0; j < 5; ++j)																		// 대기 타자 5명
		{																							
			m_GameDataStorage.CalcTeamRecord(data.m_teamUID, data.m_SubBatterList[j] );
		}

		for(int j = 0; j < 6; ++j)																		// 투수 대기선수 6명
		{
			m_GameDataStorage.CalcTeamRecord(data.m_teamUID, data.m_SubPitcherList[j] );
		}
		
		reader.Close();
		memStream.Close();
	}	

	
	// 스트림의 데이터를 DB 테이블에 저장한다.(테이블이 없으면 삽입, 있으면 갱신)
	private void WriteData(System.IO.BinaryWriter writer, System.IO.MemoryStream memStream, string dbname)
	{
		// Without a table this inserts; otherwise it overwrites row 1.
		if(!m_GameDataStorage.IsExistTable(dbname))
		{
			m_GameDataStorage.InsertTableData(dbname, "data", memStream.ToArray());		// DB에 삽입
		}
		else
		{
			m_GameDataStorage.UpdateTable(dbname, "data", memStream.ToArray(), 1);
		}
	}
}

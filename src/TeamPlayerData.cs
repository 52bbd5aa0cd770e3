using UnityEngine;

public class TeamPlayerData
{
	/// <summary>
	/// Zero after Init or ClearRecord.
	/// </summary>
	public byte			m_teamUID;					// Team Name

	public PlayerCard	m_teamRecord;
	/// <summary>
	/// The fixed sizes 9/5/5/6 are the same counts the database reader and writer use.
	/// </summary>
	public PlayerCard[]	m_StartingBatterList;		// 선발라인업 타자 명단 9명
	public PlayerCard[]	m_StartingPitcherList;		// 선발라인업 투수 명단	 5명
	public PlayerCard[] m_SubBatterList;			// 선발라인업 대기선수 타자 명단 5명
	public PlayerCard[]	m_SubPitcherList;			// 선발라인업 대기선수 투수 명단	6명

	public TeamPlayerData()
	{
		m_teamRecord				= new PlayerCard();

		// 타자 벡터클래스(선발 타자 인원 명단)
		m_StartingBatterList		= new PlayerCard[9];
		for(int i = 0; i < 9; ++i)						m_StartingBatterList[i] = new PlayerCard();
		
		// 투수 벡터클래스(선발 선수 명단)
		m_StartingPitcherList		= new PlayerCard[5];
		for(int i = 0; i < 5; ++i)					m_StartingPitcherList[i] = new PlayerCard();

		// 대기선수 타자 벡터 클래스(선발선수외 명단)
		m_SubBatterList				= new PlayerCard[5];
		for(int i = 0; i < 5; ++i)							m_SubBatterList[i] = new PlayerCard();
		
		// 대기선수 투수 벡터 클래스(선발 선수외 명단)
		m_SubPitcherList			= new PlayerCard[6];
		for(int i = 0; i < 6; ++i)							m_SubPitcherList[i] = new PlayerCard();
	}

	public void Init()
	{
		m_teamUID					= 0;
		
		m_teamRecord.Clear();
		for(int i = 0; i < m_StartingBatterList.Length; ++i)						 m_StartingBatterList[i].Clear();
		for(int i = 0; i < m_StartingPitcherList.Length; ++i)						 m_StartingPitcherList[i].Clear();
		for(int i = 0; i < m_SubBatterList.Length; ++i)									 m_SubBatterList[i].Clear();
		for(int i = 0; i < m_SubPitcherList.Length; ++i)								 m_SubPitcherList[i].Clear();
	}

	// 리그의 난이도가 올라가며 변경되어진 팀 정보를 가져옴
	public BTeam GetTeam()
	{
		BTeamGroupTBL				teamGroupTBL			= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_GROUP_TBL) as BTeamGroupTBL;

		BTeamGroup					teamGroup				= null;
		// Group id is 3 plus the league level, so the team definitions follow the current
		// difficulty.
		if(!teamGroupTBL.FindFromTBL( 3 + (int)GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel, out teamGroup))
		{
			Debug.LogError("EntryLeagueTeamPlayerData BTeamGroupTBL ID not Exist!! ID : ");
			return null;
		}

		BTeamTBL					teamTBL					= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		for(int i = 0; i < teamGroup.m_TeamUID.Length; ++i)
		{
			BTeam					teamDB					= null;
			if(!teamTBL.FindFromTBL(teamGroup.m_TeamUID[i], out teamDB) )
			{
				continue;
			}

			// Returns the first team in the group whose m_Team matches; null if none does.
			if(teamDB.m_Team == m_teamUID)			return teamDB;

		}
		return null;
	}
	
	
	// 팀의 정보 테이블을 기준으로 팀원명단을 서치(라인업)하는 부분
	public void SetTeamData(BTeam teamData)
	{
		m_teamUID					= teamData.m_Team;

		BPlayerCard					tmpDBPlayerCard			= null;
		BPlayerCardTBL				playerDB				= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;

		//타자
		//DB에서 리그 타자 카드를 찾아서(리그 타자인원만큼 반복-9) 클래스 순대로 넣어줌	
		for(int i = 0; i < 9; ++i)
		{	//PlayerCard m_StartingBatterList(9명의 원소를 가지는 객체리스트)
			m_StartingBatterList[i].Clear();			
			m_StartingBatterList[i].SetCardID(teamData.m_StartingBatterLineUp[i]);						// 팀에서 뽑아낸 선수카드, 카드 UID, 이름 넣어줌 

			// 플레이어카드TBL(DB)에서 teamData로 부터 뽑아낸 리스트의 순서대로 가져옴			
			if(!playerDB.FindFromTBL(teamData.m_StartingBatterLineUp[i], out tmpDBPlayerCard))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + teamData.m_StartingBatterLineUp[i]);
				// Returns part way through, so lists after the missing card keep their old data.
				return;
			}

			m_StartingBatterList[i].SetPlayerID( tmpDBPlayerCard.m_PlayerUID );							// 배터 리스트에다 넣은 순서대로 가져오고 원소를 초기화해줌(원소로 저장)
			m_StartingBatterList[i].SetBattingOrder( i+1 );
			m_StartingBatterList[i].SetDefensePosition( (int)teamData.m_BatterPosition[i] );
			m_StartingBatterList[i].SetTeamID( teamData.m_Team );
		}

		//투수
		for(int i = 0; i < 5; ++i)
		{
			//PlayerCard m_StartingPitcherList(5명의 원소를 가지는 객체리스트)
			m_StartingPitcherList[i].Clear();
			m_StartingPitcherList[i].SetCardID(teamData.m_StartingPitcher[i] );
				
			if(!playerDB.FindFromTBL(teamData.m_StartingPitcher[i], out tmpDBPlayerCard))				
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + teamData.m_StartingPitcher[i]);
				return;
			}

			m_StartingPitcherList[i].SetPlayerID( tmpDBPlayerCard.m_PlayerUID );
			// The constants 1, 100 and 101 are the defense position codes given to starting
			// pitchers, sub batters and sub pitchers.
			m_StartingPitcherList[i].SetDefensePosition( 1 );			
			m_StartingPitcherList[i].SetTeamID( teamData.m_Team );
		}

		//대기선수타자
		for(int i = 0; i < 5; ++i)
		{
			//PlayerCard m_SubBatterList(5명의 원소를 가지는 객체리스트)
			m_SubBatterList[i].Clear();
			m_SubBatterList[i].SetCardID(teamData.m_SubBatter[i] );

			if(!playerDB.FindFromTBL(teamData.m_SubBatter[i], out tmpDBPlayerCard))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + teamData.m_SubBatter[i]);
				return;
			}

			m_SubBatterList[i].SetPlayerID( tmpDBPlayerCard.m_PlayerUID );			
			m_SubBatterList[i].SetDefensePosition( 100 );		
			m_SubBatterList[i].SetTeamID( teamData.m_Team );
		}

		//대기선수 투수
		for(int i = 0; i < 6; ++i)
		{
			//PlayerCard m_SubPitcherList(6명의 원소를 가지는 객체리스트)
			m_SubPitcherList[i].Clear();
			m_SubPitcherList[i].SetCardID( teamData.m_SubPitcher[i] );

			if(!playerDB.FindFromTBL(teamData.m_SubPitcher[i], out tmpDBPlayerCard))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + teamData.m_SubPitcher[i]);
				return;
			}

			m_SubPitcherList[i].SetPlayerID( tmpDBPlayerCard.m_PlayerUID );	
			m_SubPitcherList[i].SetDefensePosition( 101 );
			m_SubPitcherList[i].SetTeamID( teamData.m_Team );
		}
	}

	public void ClearRecord()
	{	// 팀 UID와 모든 선수의 Record를 0으로 초기화
		// This also zeroes the team id, so lookups by id fail until it is set again.
		m_teamUID					= 0;

		m_teamRecord.ClearRecord();

		// 타자 벡터클래스	
		for(int i = 0; i < m_StartingBatterList.Length; ++i)						 m_StartingBatterList[i].ClearRecord();

		//투수 벡터클래스
		for(int i = 0; i < m_StartingPitcherList.Length; ++i)						 m_StartingPitcherList[i].ClearRecord();
		
		//대기타자 벡터클래스
		for(int i = 0; i < m_SubBatterList.Length; ++i)								 m_SubBatterList[i].ClearRecord();

		//대기투수 벡터 클래스
		for(int i = 0; i < m_SubPitcherList.Length; ++i)							 m_SubPitcherList[i].ClearRecord();		
	}

	// 대기 선수를 반환하는 함수. idx는 ndh 저장하는 배열의 인덱스다.
	public PlayerCard GetSubBatter(int idx, TEAM_LEAGUE eType)
	{
		uint teamID = 0;
		uint cardID = 0;

		// NL은 해당팀의 라인업을 가져와서 검색해야하기 때문에 경로가 다름
		if(eType == TEAM_LEAGUE.NL)
		{
			BTeam team = GetTeam();

			if(team == null)	return null;

			// 상시 지명 타자는 선발 타자에서 출전할 수 있음
			for(int i=0; i<m_StartingBatterList.Length; ++i)
			{
				// An NL designated-hitter entry can point at a starting batter, so starters are
				// searched first.
				if(m_StartingBatterList[i].GetCardID() == team.m_NDHSubBatter[idx])
				{

					return m_StartingBatterList[i];
				}
			}

			// 상시 지명 타자는 상시 지명 타자 선수에서 출전할 수 있음
			for(int i=0; i<m_SubBatterList.Length; ++i)
			{
				if(m_SubBatterList[i].GetCardID() == team.m_NDHSubBatter[idx])
				{
					return m_SubBatterList[i];
				}
			}

			teamID = team.m_UID;
			cardID = team.m_NDHSubBatter[idx];
		}
		else
		{
			// AL은 몸으로 때움.
			teamID = m_SubBatterList[idx].GetTeamID();
			cardID = m_SubBatterList[idx].GetCardID();
			// AL indexes the sub list directly; idx must be between 0 and 4.
			return m_SubBatterList[idx];
		}

		// Reached only on an NL miss; the log dumps both lineups to help trace the missing card.
		string msgLog = string.Format("OtherTeamPlayerData GetSubBatter not find idx={0}, league={1}, teamID = {2}, find Player = {3}", idx, eType.ToString(), teamID, cardID);
		msgLog += string.Format("{0}", System.Environment.NewLine);
		
		msgLog += string.Format("-------------------- STARTBATTER  ");		
		for(int i=0; i<m_StartingBatterList.Length; ++i)
			msgLog += string.Format("/ {0}:{1} ", (i+1), m_StartingBatterList[i].GetCardID());

		msgLog += string.Format("{0}", System.Environment.NewLine);
		msgLog += string.Format("-------------------- SUBBATTER  ");
		for(int i=0; i<m_SubBatterList.Length; ++i)
			msgLog += string.Format("/ {0}:{1} ", (i+1), m_SubBatterList[i].GetCardID());

		GlobalData.GetLevelManager().ReportLogFile(msgLog);

		return null;
	}

	// 선발 타자를 반환하는 함수. idx는 실제 타석 순서다.
	public PlayerCard GetStartingBatter(int idx, TEAM_LEAGUE eType, int pitcherRot)
	{
		if(eType == TEAM_LEAGUE.NL)
		{
			BTeam team = GetTeam();

			if(team == null)	return null;

			// 투수의 타석 위치라면...
			if(idx == 8)
			{
				// 현재 로테이션의 투수를 넘겨준다.
				return m_StartingPitcherList[pitcherRot];
			}

			for(int i=0; i<m_StartingBatterList.Length; ++i)
			{
				if(m_StartingBatterList[i].GetCardID() == team.m_NDHStartingBatterLineUp[idx])
				{
					return m_StartingBatterList[i];
				}
			}
		}

		// The AL, and an NL lineup id not found among the starters, fall back to direct indexing.
		return m_StartingBatterList[idx];
	}

	// 카드 UID로 선수 정보를 받기 위한 코드
	public PlayerCard GetPlayerData(uint cardID)
	{
		// 선발라인업(타자)
		for(int i = 0; i < m_StartingBatterList.Length; ++i)
		{
			if(m_StartingBatterList[i].GetCardID() == cardID) return m_StartingBatterList[i];
		}

		// 선발라인업(투수)
		for(int i = 0; i < m_StartingPitcherList.Length; ++i)
		{
			if(m_StartingPitcherList[i].GetCardID() == cardID) return m_StartingPitcherList[i];
		}

		// 대기(타자)
		for(int i = 0; i < m_SubBatterList.Length; ++i)
		{
			if(m_SubBatterList[i].GetCardID() == cardID) return m_SubBatterList[i];
		}

		// 대기(투수)
		for(int i = 0; i < m_SubPitcherList.Length; ++i)
		{
			if(m_SubPitcherList[i].GetCardID() == cardID) return m_SubPitcherList[i];
		}

		// Searches starters before subs; a card listed twice returns the first match.
		Debug.Log("Not find PlayerCard UID : " + cardID);
		return null;
	}
}

using UnityEngine;
using System.Collections.Generic;

public class RankElem
{
	public int		m_rank;
	public uint		m_teamUID;
	public string	m_teamName;
	public uint		m_playerUID;
	public byte		m_grade;
	public uint		m_point;

	public RankElem()
	{	
	}
}

public class RankGroup
{
	/// <summary>
	/// Tells whether any ranking data has been filled in.
	/// </summary>
	public bool			m_have;		// 데이터가 있는지 체크 변수 

	// 나의 랭킹 데이터
	public RankElem		m_myTeamData;
	
	// 탑 랭커 데이터
	public RankElem[]	m_topRankData;

	public RankGroup(){
		m_myTeamData						= new RankElem();

		// Fixed at ten entries; SetTopData ignores indexes past 9.
		m_topRankData						= new RankElem[10];
		for(int i = 0; i < 10; ++i)			m_topRankData[i] = new RankElem();
	}

	// 랭킹 토탈 데이터 설정
	public void SetTopData(int idx, int nRanking, string strTeamName, int nPlayerCardID, int nScore)
	{
		// 최대 10등까지만
		if(idx >= 10)			return; 

		// m_teamUID and m_grade are left as they are. A negative id or score wraps to a large
		// value when cast to uint.
		m_topRankData[idx].m_rank		= nRanking;
		m_topRankData[idx].m_teamName	= strTeamName;
		m_topRankData[idx].m_playerUID	= (uint)nPlayerCardID;
		m_topRankData[idx].m_point		= (uint)nScore;
	}
}

public class MissionPreveiw
{
	public bool m_have;
	public uint m_emblenUID;
	public int m_MyRank;
	public uint m_MyPoint;

	public MissionPreveiw()
	{	
	}
}

// 랭킹 리스트 리스트로 관리
public class MissionRankListGroup
{
	/// <summary>
	/// Defaults to the hit group with no icon until set.
	/// </summary>
	public MISSION_GROUP			m_group			= MISSION_GROUP.eMG_HIT;		// 미션 구분 타입
	public string					m_icon			= string.Empty;					// 아이콘 파일 path

	// 전체 랭킹 리스트
	public List<RankGroup>	m_list;

	// 미리보기 리스트
	public List<MissionPreveiw>	m_preveiwList;	

	public MissionRankListGroup()
	{
		m_list		= new List<RankGroup>();
		m_preveiwList	= new List<MissionPreveiw>();
	}
}

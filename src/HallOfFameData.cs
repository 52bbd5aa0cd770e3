using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Identity shared by award, slugger and monthly records; Init resets all three ids to zero.
/// </summary>
public class PlayerBaseInfo
{
	public uint		m_uniqueID;						// UID
	public uint		m_cardID;						// 카드 UID
	public byte		m_teamUID;						// 팀 UID	
	
	// 초기화 함수
	virtual public void Init()
	{
		m_uniqueID		= 0;
		m_cardID		= 0;
		m_teamUID		= 0;
	}
}


// 월간 영예 구조체
public class MonthlyPlayer : PlayerBaseInfo
{
	/// <summary>
	/// Reset to zero by Init along with the base ids.
	/// </summary>
	public int		m_gp = 0;						// 시즌 진행 수
	
	public	MonthlyPlayer()
	{		
	}
	
	// 초기화 함수
	public override void Init()
	{
		base.Init();
		
		m_gp	= 0;
	}
}

/// <summary>
/// Yearly award record; holds pitching and batting totals side by side, so one class serves any
/// award type.
/// </summary>
public class PlayerAwardRecord : PlayerBaseInfo
{
    public int      m_outs;                         // 이닝
    public int      m_win;                          // 승
    public int      m_lose;                         // 패
    public float    m_era;                          // 방어율
    public int      m_save;                         // 세이브
    public int      m_so;                           // 삼진
    public float    m_whip;                         // 와입
    public int      m_bat;                          // 타수
    public float    m_avg;                          // 타율
    public int      m_hits;                         // 안타
    public float    m_ops;                          // 출루율 + 장타율
    public int      m_hr;                           // 홈런
    public int      m_rbi;                          // 타점
    public int      m_sb;                           // 도루

    public PlayerAwardRecord()
    {
    }

    // 초기화 함수
    public override void Init()
    {
        base.Init();

        m_outs = 0;
        m_win = 0;
        m_lose = 0;
        m_era = 0;
        m_save = 0;
        m_so = 0;
        m_whip = 0;

        m_bat = 0;
        m_avg = 0;
        m_hits = 0;
        m_ops = 0;
        m_hr = 0;
        m_rbi = 0;
        m_sb = 0;
    }
};



// 역대 기록 정보
public class SeasonHistoryData
{
	// 시즌 정보
	public int			        m_Season = 0;				// 시즌
	/// <summary>
	/// These defaults match what Init restores, so a new record and a reset one compare equal.
	/// </summary>
	public LEAGUE_TYPE	        m_SeasonType = LEAGUE_TYPE.eLT_FULL_TIME;			// 리그 타입
	public LEAGUE_LEVEL         m_SeasonLevel = LEAGUE_LEVEL.eLL_EASY;		// 리그 레벨
	public SERIES_TYPE          m_SeasonResult = SERIES_TYPE.eST_PENNANT_RACE;		// 시즌 결과
	/// <summary>
	/// A rank of zero means the season has not finished; IsAllSeasonComplete relies on this.
	/// </summary>
	public int			        m_SeasonRank = 0;			// 리그의 순위

	public void Init()
	{
		m_Season		= 0;
		m_SeasonType	= LEAGUE_TYPE.eLT_FULL_TIME;
		m_SeasonLevel	= LEAGUE_LEVEL.eLL_EASY;
		m_SeasonResult	= SERIES_TYPE.eST_PENNANT_RACE;
		m_SeasonRank	= 0;
	}
}

//Hall Of Fame 구조체
public class SeasonPlayer
{	
	/// <summary>
	/// Each array has 10 slots, indexed by the cast enum value in the LeagueData getters, so any
	/// enum value of 10 or more will throw.
	/// </summary>
	public PlayerAwardRecord[]	 m_AwardPlayer;							// 연간 Award
	public PlayerBaseInfo[]		 m_AL_SilverSlugger;					// 실버슬러거	< 아메리칸리그 >
	public PlayerBaseInfo[]	     m_NL_SilverSlugger;					// 실버슬러거	< 내셔널리그 >

	/// <summary>
	/// Every slot is filled here, so later code can index without null checks; Init resets entries
	/// in place and never reallocates.
	/// </summary>
	public	SeasonPlayer()
	{
		m_AwardPlayer		= new PlayerAwardRecord[10];
		for(int i = 0; i < 10; ++i)						m_AwardPlayer[i] = new PlayerAwardRecord();		

		m_AL_SilverSlugger	= new PlayerBaseInfo[10];
		for(int i = 0; i < 10; ++i)				m_AL_SilverSlugger[i] = new PlayerBaseInfo();
		
		m_NL_SilverSlugger	= new PlayerBaseInfo[10];
		for(int i = 0; i < 10; ++i)				m_NL_SilverSlugger[i] = new PlayerBaseInfo();
	}

	public void Init()
	{
		for(int i = 0; i < 10; ++i)						m_AwardPlayer[i].Init();
		for(int i = 0; i < 10; ++i)				m_AL_SilverSlugger[i].Init();
		for(int i = 0; i < 10; ++i)				m_NL_SilverSlugger[i].Init();
	}
	
	// 해당 리그의 팀이 받은 실버슬러거 갯수 반환
	public int GetSilverSluggerCount(TEAM_LEAGUE league, byte teamID)
	{
		// Counts slots whose team matches; an unawarded slot has team 0, so asking about team 0
		// counts every empty slot.
		int silverSluggerAward = 0;
		// 아메리칸 리그
		if(league == TEAM_LEAGUE.AL)
		{
			for(int i = 0; i < 10; ++i)
			{
				if(m_AL_SilverSlugger[i].m_teamUID == teamID)		++silverSluggerAward;				
			}
		}
		// 내셔널 리그
		else
		{
			for(int i = 0; i < 10; ++i)
			{
				if(m_NL_SilverSlugger[i].m_teamUID == teamID)		++silverSluggerAward;				
			}
		}
		return silverSluggerAward;
	}
}

public class HallOfFameData
{
	public SeasonPlayer[] m_seasonPlayer;

	public HallOfFameData()
	{
		// One SeasonPlayer per season, five in all, indexed from zero.
		m_seasonPlayer	= new SeasonPlayer[5];
		for(int i = 0; i < 5; ++i)							m_seasonPlayer[i] = new SeasonPlayer();		
	}

	public void Init()
	{
		for(int i = 0; i < 5; ++i)							m_seasonPlayer[i].Init();		
	}

	/// <summary>
	/// The season index is zero-based and must be between 0 and 4, otherwise the call throws.
	/// </summary>
	public void Init(int season)
	{
		m_seasonPlayer[season].Init();		
	}
}

// 두 리그 팀의 매치 정보를 담고있는 클래스
public class MatchResultInfoStorage
{
	public SERIES_TYPE			m_SeriesType;					// 현재 시리즈 타입
	public POST_SEASON_MATCH	m_PostSeason;					// 이것의 상태가 과정, 팀(To be, To go), FINAL
	public bool					m_IsMySchedule;					// 내 스케줄인지 체크	
	public bool					m_IsMonthEnd;					// 한 달이 끝났는지 체크
	public bool					m_IsEndTodayGame;				// 오늘 진행 할 게임이 끝났는지 체크
	public bool					m_IsEndAllGame;					// 시즌에서의 전체 게임이 끝이 났는지 체크
	public bool					m_IsPostSeasonAdvanced;			// 포스트 시즌의 팀이 결정되었는지 체크
	public bool					m_IsRecvReward;					// 시즌 보상을 받았는지 체크
	/// <summary>
	/// Init sets this back to LeagueMainScene, the same value as its initializer.
	/// </summary>
	public GameScene			m_Scene = GameScene.LeagueMainScene;							// 리그 매인 씬인지 체크
	public int					m_matchHandPlayCount;			// 진행한 손맛보기 횟수
	public byte					m_LeagueRound;					// 시즌의 몇번째 AL리그가 진행 중인지 체크
	public bool					m_matchHandPlay;				// 손맛보기 진행 할 것인지 체크

	public MatchResultInfoStorage()
	{
	}

	/// <summary>
	/// Clears per-match flags and counters but not the scene-independent data kept in LeagueData.
	/// </summary>
	public void Init()
	{
		m_Scene						= GameScene.LeagueMainScene;
		m_SeriesType				= SERIES_TYPE.eST_NONE;
		m_PostSeason				= POST_SEASON_MATCH.ePSM_NONE;
		m_IsMySchedule				= false;
		m_IsMonthEnd				= false;
		m_IsEndTodayGame			= false;
		m_IsEndAllGame				= false;
		m_IsPostSeasonAdvanced		= false;
		m_IsRecvReward				= false;
		m_matchHandPlayCount		= 0;
		m_LeagueRound				= 0;
		m_matchHandPlay				= false;
	}
}

public class LeagueSceneStorage
{
	public LeagueSceneStorage()
	{

	}
}

public class LeagueData
{	  
	public byte					    m_Month;						// 리그 진행 월
	public byte					    m_Day;							// 리그 진행 일
	public LEAGUE_TYPE			    m_LeagueType = LEAGUE_TYPE.eLT_FULL_TIME;				// 리그타입
	public LEAGUE_DIVISION		    m_Division;						// 디비전 정보
	public byte					    m_LeagueSeason;					// 현 리그가 몇 시즌인지 세자
	public bool					    m_AllLeagueEnd;					// 모든 시즌 완료 체크
	public SERIES_TYPE			    m_Final_Series_Type = SERIES_TYPE.eST_PENNANT_RACE;			// 포스트시즌 종료 시 리그 결과 타입	
    public LEAGUE_LEVEL             m_LeagueLevel;					// 리그의 레벨	
    public byte					    m_LeagueMyRound;				// 현 리그가 몇 라운드 리그인지 체크	
    public byte					    m_LeagueMyMatchCount;			// 현 리그에서 몇번째 리그 경기인지 체크
	public bool					    m_OnLeague;						// 시즌 돌입 플레그 체크
	public bool					    m_PostSeason;					// 포스트시즌 진행 스테이터스 체크
	public bool					    m_PostSeasonTeamUpgrade;		// 포스트시즌이 진행 완료 후 팀 업그레이드 스테이터스 체크
	public byte[]				    m_FinalRank;						// 시즌 파이널 등수
	public bool					    m_AgainLastSeason;				// 이전에 진행한 시즌 수
	public byte					    m_HiddenConditionCount;			// 히든즈 조건-1종우승
	public uint					    m_TeamTarget;					// 히든즈 조건 -팀 타겟처리	
	public bool					    m_AllStar_ALWin = true;			// 올스타전 결과 체크
	public SeasonHistoryData[]	    m_SeasonHistoryData;			// 시즌 히스토리 데이터
	public HallOfFameData		    m_hof;							// 시즌 Hall of Fame
	public Dictionary<byte, MonthlyPlayer>  m_mp;						// 시즌 월간 영예
	/// <summary>
	/// Used only when the season number goes past 5; see SetSeasonRank.
	/// </summary>
	public SeasonPlayer             m_LoopSeasonPlayer;				// 1~5에 포함되지 않는 히든 축의 시즌 기록 저장 객체	
	public byte                     m_LoopSeasonFinalRank;			// 1~5에 포함되지 않는 히든 축의 시즌의 리그의 순위
	public TeamRate[]               m_TeamRate;						// 팀 레이트
	public MatchResultInfoStorage   m_matchResultInfoStorage;		// 매치 정보
	public LeagueCacheManager	    m_LeagueCacheManager;			// 리그에서 사용할 캐시 매니저
	public PlayerCard               m_GameMVP;						// 게임 MVP
	
	/// <summary>
	/// The sizes set here (5 seasons, 30 team rates) are the bounds every index below assumes.
	/// </summary>
	public LeagueData()
	{		
		m_SeasonHistoryData				= new SeasonHistoryData[5];
		for(int i = 0; i < 5; ++i)					m_SeasonHistoryData[i] = new SeasonHistoryData();

		m_FinalRank							= new byte[5];
		m_hof								= new HallOfFameData();
        m_mp                                = new Dictionary<byte, MonthlyPlayer>();
		m_LoopSeasonPlayer					= new SeasonPlayer();
		m_LoopSeasonFinalRank				= 0;

		m_TeamRate							= new TeamRate[30];
		for(int i = 0; i < 30; ++i)								m_TeamRate[i] = new TeamRate();

		m_matchResultInfoStorage			= new MatchResultInfoStorage();
		m_GameMVP							= new PlayerCard();
		m_Final_Series_Type					= SERIES_TYPE.eST_PENNANT_RACE;
	}

	public void Init()
	{
		// Init leaves m_Division, m_LeagueLevel, m_FinalRank, the team rates and the loop season
		// untouched; those need their own reset calls.
		m_Month							= 0;
		m_Day							= 0;
		m_LeagueSeason					= 0;
		m_AllLeagueEnd					= false;
		m_LeagueType					= LEAGUE_TYPE.eLT_FULL_TIME;				
		m_LeagueMyRound					= 0;	
		m_LeagueMyMatchCount			= 0;
		m_OnLeague						= false;
		m_PostSeason					= false;
		m_AgainLastSeason				= false;
		m_HiddenConditionCount			= 0;
		m_TeamTarget					= 0;		

		for(int i = 0; i < 5; ++i)					m_SeasonHistoryData[i].Init();

		m_hof.Init();
        // Existing monthly entries are reset in place rather than removed, so the dictionary keeps
        // its keys.
        foreach (KeyValuePair<byte, MonthlyPlayer> mp in m_mp)			mp.Value.Init();

		m_GameMVP.Init();
		m_Final_Series_Type				= SERIES_TYPE.eST_PENNANT_RACE;
	}

	public void SetAllStarGameResult()
	{
		// The upper bound is passed as 1, so any result other than 0 sets m_AllStar_ALWin to true.
		int nResult = NGUITools.RandomRange(0, 1);
		
		if(nResult == 0)	{ m_AllStar_ALWin = false; }
		else				{ m_AllStar_ALWin = true;  }
	}
	
	// 캐시 매니저 생성
	public void CreateLeagueCacheManager()
	{
		// 이미 생성했다면 리턴
		if(m_LeagueCacheManager 	!= null)			return;

		// 객체 생성
		m_LeagueCacheManager = new LeagueCacheManager();
		// 초기화
		m_LeagueCacheManager.Initialize();		
	}

	// 캐시 매니저 메모리 해제
	public void DestroyLeagueCacheManager()
	{
		// 메모리 해제
		m_LeagueCacheManager.Destroy();
		// Calling this twice, or before CreateLeagueCacheManager, throws on the null manager.
		m_LeagueCacheManager = null;
	}

	// 캐시 생성
	public void BuildCache(LEAGUE_SCHEDULE_CACHE_TYPE type)
	{
		// The cache manager must exist first; BuildCache and the methods below do not check for
		// null.
		m_LeagueCacheManager.BuildLeagueScheduleCache(type);
	}		

	// 캐시에서 객체를 가져옴
	public GameObject GetScheduleMatchSlot(LEAGUE_SCHEDULE_CACHE_TYPE type)
	{
		return m_LeagueCacheManager.GetSlotFromCache(type);
	}

	// 해당 타입의 캐시의 객체를 파괴
	public void DestroyScheduleMatch(LEAGUE_SCHEDULE_CACHE_TYPE type, GameObject go)
	{
		m_LeagueCacheManager.DestroySlot(type, go);
	}

	public void ApplyLeagueTeamUID()
	{
	}

	public void InitSeasonHistory()
	{
		for(int i = 0; i < 5; ++i)				m_SeasonHistoryData[i].Init();	
	}

	public void InitSeasonHistory(int season)
	{
		m_SeasonHistoryData[season].Init();	
	}

	// 해당시즌의 히스토리 데이터 반환
	public SeasonHistoryData GetSeasonHistory(int season)
	{
		return m_SeasonHistoryData[season];	
	}

        public bool IsAllSeasonComplete()
	{
		// The whole run is complete once the fifth (last) history slot has a nonzero rank.
		int lastSeason = 5 - 1;
		if(m_SeasonHistoryData[lastSeason].m_SeasonRank != 0)				return true;	
		return false;
	}

	// HOF 초기화
	public void InitHOF()
	{
		m_hof.Init();		
	}

	// HOF 초기화
	public void InitHOF(byte season)
	{
		m_hof.m_seasonPlayer[season].Init();		
	}

	// 연간 Award 반환
	public PlayerAwardRecord GetPlayerAward(SEASON_AWARDS type, byte season)
	{
		// The season is 1-based here; passing 0 wraps the byte to 255 and the index throws.
		--season;		// 여기서 시즌은 0이 시작으로 판단.
		return m_hof.m_seasonPlayer[season].m_AwardPlayer[(int)type];		
	}

	// 아메리칸 리그 실버슬러거 반환
	public PlayerBaseInfo GetALSilverSlugger(BPLAYER_DEF_POSITION position, byte season)
	{
		--season;		// 여기서 시즌은 0이 시작으로 판단.
		return m_hof.m_seasonPlayer[season].m_AL_SilverSlugger[(int)position];		
	}

	// 내셔널 리그 실버슬러거 반환
	public PlayerBaseInfo GetNLSilverSlugger(BPLAYER_DEF_POSITION position, byte season)
	{
		--season;		// 여기서 시즌은 0이 시작으로 판단.
		return m_hof.m_seasonPlayer[season].m_NL_SilverSlugger[(int)position];		
	}

	// 초기화
	public void InitSeasonRank()
	{
		for(int i = 0; i < 5; ++i)
		{
			m_FinalRank[i] = 0;
		}
		m_LoopSeasonFinalRank = 0;		
	}

	public void InitLastSeasonRank()
	{
		// Index 4 is season 5.
		m_FinalRank[5 - 1] = 0;		
	}

	// 해당시즌의 리그 순위 반환
	public byte	GetSeasonRank(byte season)
	{
		// The season is 1-based here; SetSeasonRank below takes a 0-based season.
		-- season;		// 여기서 시즌은 0이 시작으로 판단.
		return m_FinalRank[season];		
	}
	
	// 해당 시즌의 리그 순위 설정
	public void SetSeasonRank(byte season, byte rank)
	{
		// With a 0-based season, values of 5 or more go to the loop slot. Only a first place in
		// season index 4 counts toward the hidden condition.
		if(season + 1 > 5)
			m_LoopSeasonFinalRank = rank;
		else
		{
			m_FinalRank[season] = rank;
			if(((season + 1) == 5) && (rank == 1))
				++m_HiddenConditionCount;
		}
	}

	public MonthlyPlayer GetMonthlyPlayer(byte month)
	{
        // A missing month is created on demand, so this never returns null and it grows the
        // dictionary.
        if (!m_mp.ContainsKey(month))
        {
            MonthlyPlayer playerInfo = new MonthlyPlayer();
            m_mp.Add(month, playerInfo);
        }
		
		return m_mp[month];
	}

    // 아메리칸 리그인지 체크
	public bool IsAL()
	{
		if(m_Division == LEAGUE_DIVISION.eLD_AL_WEST ||
			m_Division == LEAGUE_DIVISION.eLD_AL_CENTRAL ||
			m_Division == LEAGUE_DIVISION.eLD_AL_EAST ||
			m_Division == LEAGUE_DIVISION.eLD_AL_WC)					return true;

		return false;
	}
	
	// 포스트 시즌 종료 시 Type 지정
	public void SetFinalSeriesType(SERIES_TYPE Type)
	{
		m_Final_Series_Type = Type;
	}

	// 포스트 시즌 종료 시 Type 반환
	public SERIES_TYPE GetFinalSeriesType()
	{
		return m_Final_Series_Type;
	}

	// 월말 날짜인지 체크
	public bool IsMonthEnd()
	{
		// A fixed non-leap year is used, so Feb 28 counts as month end. A month or day of 0, as
		// left by Init, throws.
		DateTime today = new DateTime(2014, m_Month, m_Day);
		DateTime checkToday = today.AddDays(1);		

		if(checkToday.Month != m_Month)				return true;
		
		return false;
	}

	// 시즌의 마지막 경기인지 검사
	public bool IsLeagueEnd()
	{
		// Compares against the global last date; a day past it never matches.
		if(m_Month == GlobalData.g_LastMonth && m_Day == GlobalData.g_LastDay)			return true;

		return false;
	}
}

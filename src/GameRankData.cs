/*
 * Builds and holds season standings, player leaderboards and award winners from the game's stored
 * season data. TeamRankSort reads every team's result from GlobalData's storage, sorts it, splits
 * it into six division lists and two wild card pools, and assigns ranks and games behind through
 * CalcRank. SetBatterRankList and SetPitcherRankList gather player cards with at least one game
 * into per-league pools. The various RankComparer methods filter those pools by a qualification
 * rule and sort them with a stat-specific comparer. CalcTitleHolder copies the top card of several
 * ranked lists into reusable award slots. Initialize must run before the player and award methods,
 * and qualification thresholds read team game counts, so TeamRankSort should run before players
 * are ranked.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameRankData
{
	#region TeamData
	/// <summary>
	/// All teams from the stored results, in TeamRankComparer order after TeamRankSort. The lookups
	/// below search this list, so they find nothing before the first sort.
	/// </summary>
	public List<TeamResult>		m_TeamRankList			=	new  List<TeamResult>();

	/// <summary>
	/// Per-division standings, refilled in sorted order by TeamRankSort. GetDivisionRank returns
	/// these same instances, so a caller holding a reference sees each re-sort.
	/// </summary>
	public List<TeamResult>		m_ALW		= new List<TeamResult>();
	public List<TeamResult>		m_ALC		= new List<TeamResult>();
	public List<TeamResult>		m_ALE		= new List<TeamResult>();
	
	/// <summary>
	/// American League wild card pool: up to five teams that were not first in their own division
	/// when the sorted list was split. Its ranks and games behind come from CalcRank with wc set.
	/// </summary>
	public List<TeamResult>		m_ALWC		= new List<TeamResult>();
	public List<TeamResult>		m_NLW		= new List<TeamResult>();
	public List<TeamResult>		m_NLC		= new List<TeamResult>();
	public List<TeamResult>		m_NLE		= new List<TeamResult>();
	
	/// <summary>
	/// National League counterpart of m_ALWC, filled by the same rule from the three NL divisions.
	/// </summary>
	public List<TeamResult>		m_NLWC		= new List<TeamResult>();
	#endregion

	#region PlayerData
	public List<PlayerRecord>	m_TeamRecordRankList;
	#endregion

	#region CardData
	/// <summary>
	/// Per-league candidate pools, null until Initialize. The batter pools also receive pitchers,
	/// because AddBatter and SetBatterRankList add every card with a game; the batter ranking
	/// methods drop cards whose main position is pitcher.
	/// </summary>
	public List<PlayerCard>		m_ALRankBatterList;
	public List<PlayerCard>		m_ALRankPitcherList;
	public List<PlayerCard>		m_NLRankBatterList;
	public List<PlayerCard>		m_NLRankPitcherList;
	#endregion

	#region Title Holder Card
	/// <summary>
	/// Award winners indexed by SEASON_AWARDS, sized eSA_MAX by Initialize.
	/// </summary>
	public PlayerCard[]			m_AwardPlayer;
	#endregion

	/// <summary>
	/// Leaves the player pools and award slots null. Initialize has to be called before
	/// SetBatterRankList, SetPitcherRankList or any award method, or those methods dereference
	/// null.
	/// </summary>
	public GameRankData()
	{

	}
	void Start()
	{
	}
	/// <summary>
	/// Allocates the player pools and award slots and returns true. Calling it again discards any
	/// built rankings and award cards and puts fresh empty ones in their place.
	/// </summary>
	public bool Initialize()
	{
		m_TeamRecordRankList	= new List<PlayerRecord>();
		m_ALRankBatterList		= new List<PlayerCard>();
		m_ALRankPitcherList		= new List<PlayerCard>();
		m_NLRankBatterList		= new List<PlayerCard>();
		m_NLRankPitcherList		= new List<PlayerCard>();

		// One card slot per SEASON_AWARDS. The slots are reused each season through Clear and
		// SetCardInfo, not replaced.
		m_AwardPlayer			= new PlayerCard[(int)SEASON_AWARDS.eSA_MAX];

		for(int i = 0; i < (int)SEASON_AWARDS.eSA_MAX; ++i)
		{			
			m_AwardPlayer[i] = new PlayerCard();
			m_AwardPlayer[i].Init();
		}
		return true;
	}

	#region MyLeagueDivision
	/// <summary>
	/// Maps a division to its live standings list. Any value outside the six handled divisions
	/// returns null, so callers must check before iterating.
	/// </summary>
	public List<TeamResult> GetDivisionRank( LEAGUE_DIVISION division )
	{
		switch( division )
		{
			case LEAGUE_DIVISION.eLD_AL_CENTRAL:		return m_ALC;
			case LEAGUE_DIVISION.eLD_AL_EAST:			return m_ALE;
			case LEAGUE_DIVISION.eLD_AL_WEST:			return m_ALW;
			case LEAGUE_DIVISION.eLD_NL_CENTRAL:		return m_NLC;
			case LEAGUE_DIVISION.eLD_NL_EAST:			return m_NLE;
			case LEAGUE_DIVISION.eLD_NL_WEST:			return m_NLW;
		}
		return null;
	}
	#endregion

	#region Sort
	/// <summary>
	/// Rebuilds every standings list from scratch in a fixed order: clear, compute win percentage,
	/// sort all teams, split them into divisions and wild card pools, then rank each list. The
	/// split relies on the sort, because the first team added to a division list is treated as its
	/// leader and kept out of the wild card pool.
	/// </summary>
	public void TeamRankSort()
	{
		// Clearing first keeps repeated calls from stacking duplicate entries.
		m_TeamRankList.Clear();
		m_ALW.Clear();
		m_ALC.Clear();
		m_ALE.Clear();
		m_ALWC.Clear();
		m_NLW.Clear();
		m_NLC.Clear();
		m_NLE.Clear();
		m_NLWC.Clear();
		
		byte myteam	= GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		float currAvg = 0.0f;
		
		// The stored TeamResult objects are added by reference, so m_Avg and the rank fields
		// written below land on the shared objects in storage.
		foreach(KeyValuePair<byte, TeamResult> item in GlobalData.GetLevelManager().m_GameDataStorage.m_TeamResult)
		{
			// Winning percentage is wins over games played: a 60-40 record gives 60/100 = 0.6. A
			// team with no games divides 0 by 0 and yields NaN; the next line stores 0 instead, so
			// sorting and comparisons stay ordered.
			currAvg = (float)item.Value._WIN/(float)(item.Value._WIN + item.Value._LOSE);
			item.Value.m_Avg = (float.IsNaN(currAvg) ? 0f : currAvg);
			m_TeamRankList.Add(item.Value);
		}
		
		// TeamRankComparer decides the order that every later step depends on.
		m_TeamRankList.Sort(new TeamRankComparer());
		
		//split into divisions and wild card lists
		foreach(TeamResult item in m_TeamRankList)
		{
			// Each case appends the team to its division. A Count above 1 after the append means
			// an earlier team in sorted order already leads that division, so this team becomes a
			// wild card candidate until its league pool holds five. A division value outside the
			// six cases stays only in m_TeamRankList.
			switch(item.m_Division)
			{
				case LEAGUE_DIVISION.eLD_AL_CENTRAL	:	
					m_ALC.Add(item);		
					if(m_ALC.Count > 1 && m_ALWC.Count < 5)	m_ALWC.Add(item);
					break;
				case LEAGUE_DIVISION.eLD_AL_EAST		: 
					m_ALE.Add(item);		
					if(m_ALE.Count > 1 && m_ALWC.Count < 5)	m_ALWC.Add(item);
					break;
				case LEAGUE_DIVISION.eLD_AL_WEST		: 
					m_ALW.Add(item);		
					if(m_ALW.Count > 1 && m_ALWC.Count < 5)	m_ALWC.Add(item);
					break;
				case LEAGUE_DIVISION.eLD_NL_CENTRAL	: 
					m_NLC.Add(item);		
					if(m_NLC.Count > 1 && m_NLWC.Count < 5)	m_NLWC.Add(item);
					break;
				case LEAGUE_DIVISION.eLD_NL_EAST		:
					m_NLE.Add(item);		
					if(m_NLE.Count > 1 && m_NLWC.Count < 5)	m_NLWC.Add(item);
					break;
				case LEAGUE_DIVISION.eLD_NL_WEST		:
					m_NLW.Add(item);		
					if(m_NLW.Count > 1 && m_NLWC.Count < 5)	m_NLWC.Add(item);
					break;
			}
		}
		
		//Calculate rank
		CalcRank(m_ALC, false);
		// Division passes use wc false, which also saves each team's previous division rank. The
		// wild card passes below write only the wild card fields, so they leave those values
		// intact.
		CalcRank(m_ALE, false);
		CalcRank(m_ALW, false);
		CalcRank(m_NLC, false);
		CalcRank(m_NLE, false);
		CalcRank(m_NLW, false);
		
		//Set wildcard rank
		CalcRank(m_ALWC, true);
		CalcRank(m_NLWC, true);
	}

	/// <summary>
	/// True when the team is in either of the first two slots of the AL or NL wild card pool.
	/// Expects TeamRankSort to have filled each pool with at least two teams; with fewer, the index
	/// access throws ArgumentOutOfRangeException.
	/// </summary>
	public bool IsWildCardTeam( byte team )
	{
		if(m_ALWC[0].m_teamUID == team)	return true;
		if(m_ALWC[1].m_teamUID == team)	return true;
		if(m_NLWC[0].m_teamUID == team)	return true;
		if(m_NLWC[1].m_teamUID == team)	return true;
		return false;
	}

	/// <summary>
	/// Assigns ranks and games behind in list order, so the list must already be sorted. Tied teams
	/// share a rank, and the next distinct team takes its position number: records 50-30, 50-30 and
	/// 45-35 rank 1, 1 and 3. With wc false the results go to the division fields; with wc true
	/// they go to the wild card fields.
	/// </summary>
	public void CalcRank(List<TeamResult> list, bool wc)
	{
		byte currRank	= 1;
		byte count		= 0;
		float prevAvg	= 0.0f;
		// The value -100 marks "not yet set". The first team's win-minus-loss replaces it and is
		// never updated afterwards, so it holds the top team's difference for the whole list.
		int prevWinLose	= -100;
		
		
		int currWinLose	= 0;
		// Despite its name, this holds the previous team's win-minus-loss difference, assigned at
		// the end of each iteration.
		int prevWin		= 0;
		
		foreach(TeamResult item in list)
		{
			if(!wc)
			{
				// Saves the previous division rank before it is overwritten, so callers can
				// compare movement between sorts.
				item.m_PrevDivisionRank = item.m_CurrDivisionRank;
			}
				
			if(prevWinLose == -100)	prevWinLose = (item._WIN - item._LOSE);
			
			currWinLose = (item._WIN - item._LOSE);
			
			// count is the 1-based position in the list. A new rank takes this value, which is how
			// ranks skip numbers after a tie.
			count++;
			//New rank when the win pct differs from the previous team
			if(item.m_Avg != prevAvg)		currRank	= count; 
			//or when the win-loss difference differs
			else if(prevWin != currWinLose)	currRank	= count; 
			
			// Games behind is half the gap in win-minus-loss from the first team. A leader at
			// 60-40 (+20) and a team at 55-45 (+10) give (20 - 10) * 0.5 = 5.0, and the first team
			// itself gets 0.
			if(wc)	
			{
				item.m_WildCardRank			= currRank;
				item.m_WildCardGameBehind	= (float)((float)(prevWinLose - currWinLose) * 0.5f);
			}
			else	
			{
				item.m_CurrDivisionRank		= currRank;
				item.m_DivisionGameBehind	= (float)((float)(prevWinLose - currWinLose) * 0.5f);
			}
				
			prevAvg		= item.m_Avg;
			prevWin		= item._WIN - item._LOSE;
		}
	}

	/// <summary>
	/// Linear search of m_TeamRankList that returns null when the team is absent, including before
	/// the first TeamRankSort.
	/// </summary>
	public TeamResult GetTeamResult( byte team )
	{
		foreach(TeamResult item in m_TeamRankList)
		{
			if(item.m_teamUID == team)	return item;
		}
		return null;
	}

	/// <summary>
	/// Returns the division rank from the last CalcRank, or 0 when the team is not in the sorted
	/// list, so 0 means unknown rather than a place.
	/// </summary>
	public int GetTeamRank( byte team )
	{
		foreach(TeamResult item in m_TeamRankList)
		{
			if(item.m_teamUID == team)	return item.m_CurrDivisionRank;
		}
		return 0;
	}

	/// <summary>
	/// Division rank of the player's team, or 0 if that team is not in the sorted list.
	/// </summary>
	public int GetMyTeamRank()
	{
		return GetTeamRank(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
	}
	
	/// <summary>
	/// Reads the team UID from storage on every iteration. A missing team returns 0, which cannot
	/// be told apart from a winless record.
	/// </summary>
	public float GetMyTeamPCT()
	{
		foreach(TeamResult item in m_TeamRankList)
		{
			if(item.m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)	return item.m_Avg;
		}
		return 0.0f;
	}
	
	/// <summary>
	/// Returns a constant 0 and consults no ranking data.
	/// </summary>
	public int GetMyTeamRankToERA()
	{
		return 0;
	}

	/// <summary>
	/// Games played are wins plus losses; this is the base of the qualification thresholds in
	/// BatterRankFilter and PitcherRankFilter. An unknown team yields 0, which makes those
	/// thresholds 0 and lets every card of that team qualify.
	/// </summary>
	public int GetTeamGame( byte uid )
	{
		TeamResult tr = GetTeamResult(uid);
		
		if(tr != null)	return tr._WIN + tr._LOSE;
		
		return 0;
	}

	#region BatterList
	/// <summary>
	/// Rebuilds both league batter pools. Cards from every stored season team are added by league,
	/// then the player's own equipped batters and pitchers are appended to the pool of that team's
	/// league. Only cards with at least one game enter, and any league other than AL falls to the
	/// NL pool.
	/// </summary>
	public void SetBatterRankList()
	{
		m_ALRankBatterList.Clear();
		m_NLRankBatterList.Clear();

		byte teamUID = 0;
	
		foreach(KeyValuePair<byte, TeamPlayerData> item in GlobalData.GetLevelManager().m_GameDataStorage.m_SeasonTeamPlayerList)
		{
			// The stored UID passes through Utility.GetTeamUID before the league lookup. The same
			// conversion is applied to the player's own team below, so both sides are classified
			// the same way.
			teamUID = (byte)Utility.GetTeamUID(item.Value.m_teamUID);
			
			if(Utility.GetLeague(teamUID) == TEAM_LEAGUE.AL)		AddBatter(item.Value, m_ALRankBatterList);
			else														AddBatter(item.Value, m_NLRankBatterList);
		}

		teamUID = (byte)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		List<PlayerCard> myList;

		if(Utility.GetLeague(teamUID) == TEAM_LEAGUE.AL)		myList = m_ALRankBatterList;
		else														myList = m_NLRankBatterList;

		PlayerCard playerCard = null;
		int count = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
		for(int i = 0; i < count; ++i)
		{
			playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
			if(playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				myList.Add(playerCard);
			}
		}

		// Equipped pitchers are appended to the batter pool too. The batter ranking methods drop
		// them again by main position, and the GP rankings take pitchers from the pitcher pools
		// instead.
		count = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
		for(int i = 0; i < count; ++i)
		{
			playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
			if(playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				myList.Add(playerCard);
			}
		}
	}

	/// <summary>
	/// Appends every card of a stored team that has played at least one game, in this order:
	/// starting batters, sub batters, starting pitchers, sub pitchers. Pitchers are included, and
	/// sorting is left to the ranking methods. Each array and its elements must be non-null,
	/// because Length and the record are read directly.
	/// </summary>
	private void AddBatter(TeamPlayerData data, List<PlayerCard> list)
	{
		for (int j = 0; j < data.m_StartingBatterList.Length; j++)
		{
			if(data.m_StartingBatterList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				list.Add(data.m_StartingBatterList[j]);
			}
		}
	
		for (int j = 0; j < data.m_SubBatterList.Length; j++)
		{
			if(data.m_SubBatterList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				list.Add(data.m_SubBatterList[j]);
			}
		}
	
		for (int j = 0; j < data.m_StartingPitcherList.Length; j++)
		{
			if(data.m_StartingPitcherList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				list.Add(data.m_StartingPitcherList[j]);
			}
		}
	
		for (int j = 0; j < data.m_SubPitcherList.Length; j++)
		{
			if(data.m_SubPitcherList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				list.Add(data.m_SubPitcherList[j]);
			}
		}
	}
	#endregion

	#region PitcherList
	/// <summary>
	/// Same pattern as SetBatterRankList for the pitcher pools, but only pitchers are collected:
	/// from stored teams through AddPitcher and from the player's equipped pitcher slots.
	/// </summary>
	public void SetPitcherRankList()
	{
		m_ALRankPitcherList.Clear();
		m_NLRankPitcherList.Clear();

		byte teamUID = 0;
	
		foreach(KeyValuePair<byte, TeamPlayerData> item in GlobalData.GetLevelManager().m_GameDataStorage.m_SeasonTeamPlayerList)
		{
			teamUID = (byte)Utility.GetTeamUID(item.Value.m_teamUID);
			
			if(Utility.GetLeague(teamUID) == TEAM_LEAGUE.AL)		AddPitcher(item.Value, m_ALRankPitcherList);
			else														AddPitcher(item.Value, m_NLRankPitcherList);
		}

		teamUID = (byte)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		List<PlayerCard> myList;

		if(Utility.GetLeague(teamUID) == TEAM_LEAGUE.AL)		myList = m_ALRankPitcherList;
		else														myList = m_NLRankPitcherList;

		PlayerCard playerCard = null;
		
		//Add rankings for my team as they're not in in original list
		int count = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
		for(int i = 0; i < count; ++i)
		{
			playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
			if(playerCard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				myList.Add(playerCard);
			}
		}
	}

	/// <summary>
	/// Adds starting pitchers, then sub pitchers, that have at least one game.
	/// </summary>
	private void AddPitcher(TeamPlayerData data, List<PlayerCard> list)
	{
		for (int j = 0; j < data.m_StartingPitcherList.Length; j++)
		{
			if(data.m_StartingPitcherList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				list.Add(data.m_StartingPitcherList[j]);
			}
		}
	
		for (int j = 0; j < data.m_SubPitcherList.Length; j++)
		{
			if(data.m_SubPitcherList[j].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
			{
				list.Add(data.m_SubPitcherList[j]);
			}
		}
	}
	#endregion
	#endregion

	#region Award
	/// <summary>
	/// Fills the award slots from the current pools, so TeamRankSort, SetBatterRankList and
	/// SetPitcherRankList should have run for the season. Each award writes its slot only when its
	/// ranked list is non-empty, so a slot keeps its earlier card unless ClearTitleHolder ran
	/// first. The two triple crown checks write no slot and only add mission progress. CalcWSMVP is
	/// not part of this sequence.
	/// </summary>
	public void CalcTitleHolder()
	{
		CalcALCyYoungAward();
		CalcNLCyYoungAward();
		
		CalcALHankAaronAward();
		CalcNLHankAaronAward();
		
		CalcALReliefManPointAward();
		CalcNLReliefManPointAward();
		
		CalcALMVPAward();
		CalcNLMVPAward();

		CalcBatterTripleCrown();
		CalcPitcherTripleCrown();
	}
	
	/// <summary>
	/// Resets each slot in place rather than reallocating, so the same slot objects stay in the
	/// array.
	/// </summary>
	public void ClearTitleHolder()
	{
		for(int i = 0; i < (int)SEASON_AWARDS.eSA_MAX; ++i)
		{
			m_AwardPlayer[i].Clear();
		}
	}
	
	/// <summary>
	/// Takes the first card of the AL pitchers with positive season GP, in
	/// PlayerSeasonGPRankComparer order. SetCardInfo and SetLinkRecord are both applied from that
	/// one card to the slot.
	/// </summary>
	public void CalcALCyYoungAward()
	{
		List<PlayerCard> list = null;
		PitcherRankComparer(TEAM_LEAGUE.AL, PITCHER_RANK_TYPE.ePRT_S_GP, false, out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_CY_YOUNG].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_CY_YOUNG].SetLinkRecord(list[0]);
		}
	}
	
	public void CalcNLCyYoungAward()
	{
		List<PlayerCard> list = null;
		PitcherRankComparer(TEAM_LEAGUE.NL, PITCHER_RANK_TYPE.ePRT_S_GP, false, out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_CY_YOUNG].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_CY_YOUNG].SetLinkRecord(list[0]);
		}
	}

	/// <summary>
	/// Season GP leader among AL batter pool cards, excluding cards whose main position is pitcher,
	/// obtained through BatterRankComparer.
	/// </summary>
	public void CalcALHankAaronAward()
	{
		List<PlayerCard> list = null;
		BatterRankComparer(TEAM_LEAGUE.AL, BATTER_RANK_TYPE.eBRT_S_GP, false, out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_HANK_AARON].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_HANK_AARON].SetLinkRecord(list[0]);
		}
	}
	
	public void CalcNLHankAaronAward()
	{
		List<PlayerCard> list = null;
		BatterRankComparer(TEAM_LEAGUE.NL, BATTER_RANK_TYPE.eBRT_S_GP, false, out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_HANK_AARON].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_HANK_AARON].SetLinkRecord(list[0]);
		}
	}
	
	/// <summary>
	/// The winner is the first AL pitcher with a positive relief point total, sorted by
	/// PitcherReliefManRankComparer.
	/// </summary>
	public void CalcALReliefManPointAward()
	{
		List<PlayerCard> list = null;
		PitcherRankComparer(TEAM_LEAGUE.AL, PITCHER_RANK_TYPE.ePRT_RELEIF_POINT, false, out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_RELIEF_MAN].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_RELIEF_MAN].SetLinkRecord(list[0]);
		}
	}
	
	public void CalcNLReliefManPointAward()
	{
		List<PlayerCard> list = null;
		PitcherRankComparer(TEAM_LEAGUE.NL, PITCHER_RANK_TYPE.ePRT_RELEIF_POINT, false, out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_RELIEF_MAN].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_RELIEF_MAN].SetLinkRecord(list[0]);
		}
	}
	
	/// <summary>
	/// The MVP ranks batters and pitchers of one league together by season GP, so a pitcher can win
	/// it.
	/// </summary>
	public void CalcALMVPAward()
	{
		List<PlayerCard> list = null;
		SeasonGPRankComparer(TEAM_LEAGUE.AL, out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_MVP].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_MVP].SetLinkRecord(list[0]);
		}
	}
	
	public void CalcNLMVPAward()
	{
		List<PlayerCard> list = null;
		SeasonGPRankComparer(TEAM_LEAGUE.NL, out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_MVP].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_MVP].SetLinkRecord(list[0]);
		}
	}

	/// <summary>
	/// World Series MVP is taken from the monthly GP ranking across both leagues, not the season
	/// ranking. This method runs only when called directly.
	/// </summary>
	public void CalcWSMVP()
	{
		List<PlayerCard> list = null;
		MonthGPRankComparer(out list);
		
		if(list.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_WS_MVP].SetCardInfo(list[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_WS_MVP].SetLinkRecord(list[0]);
		}
	}

	/// <summary>
	/// Checks whether a single card tops AVG, HR and RBI. Because myTeam is true, only the player's
	/// team's batters are candidates. Any empty list or mismatch returns with no effect, and a full
	/// match adds one to the batting triple crown mission record.
	/// </summary>
	public void CalcBatterTripleCrown()
	{
		uint uid	= (uint)0;
		List<PlayerCard> list = null;
		// AVG still uses the 3.1-per-team-game qualification, because myTeam relaxes only the OBP
		// rule.
		AllBatterRankComparer(BATTER_RANK_TYPE.eBRT_AVG, true, out list);
		if(list.Count == 0)	return;
		uid	= list[0].GetCardID();
		list.Clear();
		AllBatterRankComparer(BATTER_RANK_TYPE.eBRT_HR, true, out list);
		// Compares card IDs, so the exact card found for AVG must be first here; any other card
		// sorted ahead of it ends the check.
		if(list.Count == 0 || uid != list[0].GetCardID())	return;
		list.Clear();
		AllBatterRankComparer(BATTER_RANK_TYPE.eBRT_RBI, true, out list);
		if(list.Count == 0 || uid != list[0].GetCardID())	return;

		// The candidates were already limited to the player's team, so this compares the same team
		// identity again before recording.
		if(list[0].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_TRIPLECROWN, 1);
		}

		list.Clear();
		list = null;
	}

	/// <summary>
	/// Pitching counterpart: the top card for ERA must also lead wins and strikeouts among the
	/// player's team's pitchers. ERA qualification needs at least one inning per team game, so a
	/// team with no qualifying pitcher returns at the first check.
	/// </summary>
	public void CalcPitcherTripleCrown()
	{
		uint uid	= 0;
		List<PlayerCard> list = null;
		AllPitcherRankComparer(PITCHER_RANK_TYPE.ePRT_ERA, true, out list);
		if(list.Count == 0)	return;
		uid	= list[0].GetCardID();
		list.Clear();
		AllPitcherRankComparer(PITCHER_RANK_TYPE.ePRT_WIN, true, out list);
		if(list.Count == 0 || uid != list[0].GetCardID())	return;
		list.Clear();
		AllPitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SO, true, out list);
		if(list.Count == 0 || uid != list[0].GetCardID())	return;

		if(list[0].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_SEASON_TRIPLECROWN, 1);
		}

		list.Clear();
		list = null;
	}

	/// <summary>
	/// Walks the league's season GP ranking from the top and returns the first card whose defense
	/// position matches, or null when none does.
	/// </summary>
	public PlayerCard GetGPBestPosition( TEAM_LEAGUE league, BPLAYER_DEF_POSITION position )
	{
		List<PlayerCard> list = null;
		SeasonGPRankComparer(league, out list);
		
		for(int i = 0; i < list.Count; ++i)
		{
			if(list[i].GetDefensePosition() == (int)position)
			{
				return list[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Top of the monthly GP ranking across both leagues, or null when no card has positive monthly
	/// GP.
	/// </summary>
	public PlayerCard GetMonthGPBestPlayer()
	{
		List<PlayerCard> list = null;
		MonthGPRankComparer(out list);
		
		if(list.Count > 0)
		{
			return list[0];
		}
		return null;
	}

	/// <summary>
	/// Best season GP card of one team across both leagues. It walks the sorted list and returns
	/// the first card whose team ID matches, or null.
	/// </summary>
	public PlayerCard GetGPBestPlayer( uint teamUID )
	{
		List<PlayerCard> list = null;
		SeasonGPRankComparer(out list);
		
		for(int i = 0; i < list.Count; ++i)
		{
			{
				if(list[i].GetTeamID() == teamUID)	return list[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Builds a fresh list of cards with positive monthly GP from all four pools and sorts it. The
	/// batter pools skip cards whose main position is pitcher, so pitcher-position cards come from
	/// the pitcher pools only. One BPlayerCardBaseInfo is reused by re-initializing it for each
	/// card.
	/// </summary>
	public void MonthGPRankComparer(out List<PlayerCard> rankList)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_ALRankBatterList.Count; ++i)
		{
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_M_GP, false, m_ALRankBatterList[i]))
			{
				info.initialize(m_ALRankBatterList[i].GetCardID());
				
				if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					rankList.Add(m_ALRankBatterList[i]);
				}
			}
		}
		
		for(int i = 0; i < m_NLRankBatterList.Count; ++i)
		{
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_M_GP, false, m_NLRankBatterList[i]))
			{
				info.initialize(m_NLRankBatterList[i].GetCardID());
				
				if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					rankList.Add(m_NLRankBatterList[i]);
				}
			}
		}
		
		for(int i = 0; i < m_ALRankPitcherList.Count; ++i)
		{
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_M_GP, false, m_ALRankPitcherList[i]))
			{
				rankList.Add(m_ALRankPitcherList[i]);
			}
		}
		
		for(int i = 0; i < m_NLRankPitcherList.Count; ++i)
		{
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_M_GP, false, m_NLRankPitcherList[i]))
			{
				rankList.Add(m_NLRankPitcherList[i]);
			}
		}
		
		//player gp
		rankList.Sort(new PlayerMonthGPRankComparer());
	}

	/// <summary>
	/// Season counterpart of MonthGPRankComparer over both leagues, filtered by positive season GP
	/// and sorted by PlayerSeasonGPRankComparer.
	/// </summary>
	public void SeasonGPRankComparer(out List<PlayerCard> rankList)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_ALRankBatterList.Count; ++i)
		{
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_ALRankBatterList[i]))
			{
				info.initialize(m_ALRankBatterList[i].GetCardID());
				
				if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					rankList.Add(m_ALRankBatterList[i]);
				}
			}
		}
		
		for(int i = 0; i < m_NLRankBatterList.Count; ++i)
		{
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_NLRankBatterList[i]))
			{
				info.initialize(m_NLRankBatterList[i].GetCardID());
				
				if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					rankList.Add(m_NLRankBatterList[i]);
				}
			}
		}
		
		for(int i = 0; i < m_ALRankPitcherList.Count; ++i)
		{
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_ALRankPitcherList[i]))
			{
				rankList.Add(m_ALRankPitcherList[i]);
			}
		}
		
		for(int i = 0; i < m_NLRankPitcherList.Count; ++i)
		{
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_NLRankPitcherList[i]))
			{
				rankList.Add(m_NLRankPitcherList[i]);
			}
		}
		
		//player gp
		rankList.Sort(new PlayerSeasonGPRankComparer());
	}
	
	/// <summary>
	/// Same as the parameterless overload but limited to one league; any value other than AL is
	/// treated as NL.
	/// </summary>
	public void SeasonGPRankComparer( TEAM_LEAGUE league, out List<PlayerCard> rankList )
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		
		rankList = new List<PlayerCard>();

		if(league == TEAM_LEAGUE.AL)
		{
			for(int i = 0; i < m_ALRankBatterList.Count; ++i)
			{
				if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_ALRankBatterList[i]))
				{
					info.initialize(m_ALRankBatterList[i].GetCardID());
					
					if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					{
						rankList.Add(m_ALRankBatterList[i]);
					}
				}
			}
			
			for(int i = 0; i < m_ALRankPitcherList.Count; ++i)
			{
				if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_ALRankPitcherList[i]))
				{
					rankList.Add(m_ALRankPitcherList[i]);
				}
			}
		}
		else//TEAM_LEAGUE.NL
		{			
			for(int i = 0; i < m_NLRankBatterList.Count; ++i)
			{
				if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_NLRankBatterList[i]))
				{
					info.initialize(m_NLRankBatterList[i].GetCardID());
					
					if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					{
						rankList.Add(m_NLRankBatterList[i]);
					}
				}
			}
			
			for(int i = 0; i < m_NLRankPitcherList.Count; ++i)
			{
				if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_NLRankPitcherList[i]))
				{
					rankList.Add(m_NLRankPitcherList[i]);
				}
			}
		}
		//player gp
		rankList.Sort(new PlayerSeasonGPRankComparer());
	}
	
	/// <summary>
	/// Ranks batters from both leagues for one stat. With myTeam true, only cards whose team ID
	/// matches the player's team are considered, and the flag is passed to BatterRankFilter, where
	/// it loosens the OBP rule. Cards whose main position is pitcher are dropped. A type without a
	/// case below leaves the list unsorted in pool order, with AL cards first.
	/// </summary>
	public void AllBatterRankComparer(BATTER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		
		uint myTeamUID	= GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_ALRankBatterList.Count; ++i)
		{
			if ( myTeam && (m_ALRankBatterList[i].GetTeamID() != myTeamUID))	continue;
			
			if(BatterRankFilter(type, myTeam, m_ALRankBatterList[i]))
			{
				info.initialize(m_ALRankBatterList[i].GetCardID());
				
				if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					rankList.Add(m_ALRankBatterList[i]);
				}
			}
		}
		
		for(int i = 0; i < m_NLRankBatterList.Count; ++i)
		{
			if ( myTeam && (m_NLRankBatterList[i].GetTeamID() != myTeamUID))	continue;
			
			if(BatterRankFilter(type, myTeam, m_NLRankBatterList[i]))
			{
				info.initialize(m_NLRankBatterList[i].GetCardID());
				
				if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					rankList.Add(m_NLRankBatterList[i]);
				}
			}
		}
		info = null;
		
		switch(type)
		{
			case BATTER_RANK_TYPE.eBRT_GAME	:		rankList.Sort(new PlayerGameRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_BATS	:		rankList.Sort(new BatterBatsRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_AVG	:		rankList.Sort(new BatterAVGRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_RBI	:		rankList.Sort(new BatterRBIRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_RUNS	:		rankList.Sort(new BatterRunsRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_HR		:		rankList.Sort(new BatterHRRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:	rankList.Sort(new Batter1BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:	rankList.Sort(new Batter2BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:	rankList.Sort(new Batter3BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SB		:		rankList.Sort(new BatterSBRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_BALLS	:		rankList.Sort(new BatterBBRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SLG	:		rankList.Sort(new BatterSLGRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_OBP	:		rankList.Sort(new BatterOBPRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_OPS	:		rankList.Sort(new BatterOPSRankComparer());			break;
			
			case BATTER_RANK_TYPE.eBRT_M_GP	:		rankList.Sort(new PlayerMonthGPRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_S_GP	:		rankList.Sort(new PlayerSeasonGPRankComparer());	break;
			case BATTER_RANK_TYPE.eBRT_T_GP	:		rankList.Sort(new PlayerTotalGPRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_HIT		:		rankList.Sort(new BatterHitRankComparer());			break;
		}
	}
	
	/// <summary>
	/// Equivalent to AllBatterRankComparer with myTeam true: always restricted to the player's team
	/// and filtered with the relaxed OBP rule.
	/// </summary>
	public void MyTeamBatterRankComparer(BATTER_RANK_TYPE type, out List<PlayerCard> rankList)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		
		uint myTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_ALRankBatterList.Count; ++i)
		{
			if(m_ALRankBatterList[i].GetTeamID() != myTeamUID)	continue;
			
			if(BatterRankFilter(type, true, m_ALRankBatterList[i]))
			{
				info.initialize(m_ALRankBatterList[i].GetCardID());
				
				if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					rankList.Add(m_ALRankBatterList[i]);
				}
			}
		}
		
		for(int i = 0; i < m_NLRankBatterList.Count; ++i)
		{
			if(m_NLRankBatterList[i].GetTeamID() != myTeamUID)	continue;
			
			if(BatterRankFilter(type, true, m_NLRankBatterList[i]))
			{
				info.initialize(m_NLRankBatterList[i].GetCardID());
				
				if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					rankList.Add(m_NLRankBatterList[i]);
				}
			}
		}
		info = null;
		
		switch(type)
		{
			case BATTER_RANK_TYPE.eBRT_GAME	:		rankList.Sort(new PlayerGameRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_BATS	:		rankList.Sort(new BatterBatsRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_AVG	:		rankList.Sort(new BatterAVGRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_RBI	:		rankList.Sort(new BatterRBIRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_RUNS	:		rankList.Sort(new BatterRunsRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_HR		:		rankList.Sort(new BatterHRRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:	rankList.Sort(new Batter1BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:	rankList.Sort(new Batter2BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:	rankList.Sort(new Batter3BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SB		:		rankList.Sort(new BatterSBRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_BALLS	:		rankList.Sort(new BatterBBRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SLG	:		rankList.Sort(new BatterSLGRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_OBP	:		rankList.Sort(new BatterOBPRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_OPS	:		rankList.Sort(new BatterOPSRankComparer());			break;
			
			case BATTER_RANK_TYPE.eBRT_M_GP	:		rankList.Sort(new PlayerMonthGPRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_S_GP	:		rankList.Sort(new PlayerSeasonGPRankComparer());	break;
			case BATTER_RANK_TYPE.eBRT_T_GP	:		rankList.Sort(new PlayerTotalGPRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_HIT		:		rankList.Sort(new BatterHitRankComparer());			break;
		}
	}
	
	/// <summary>
	/// One-league form of AllBatterRankComparer; any league other than AL reads the NL pool.
	/// </summary>
	public void BatterRankComparer(TEAM_LEAGUE league, BATTER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		
		uint myTeamUID	= GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		
		rankList = new List<PlayerCard>();

		if(league == TEAM_LEAGUE.AL)
		{
			for(int i = 0; i < m_ALRankBatterList.Count; ++i)
			{
				if ( myTeam && (m_ALRankBatterList[i].GetTeamID() != myTeamUID))	continue;
				
				if(BatterRankFilter(type, myTeam, m_ALRankBatterList[i]))
				{
					info.initialize(m_ALRankBatterList[i].GetCardID());
					
					if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					{
						rankList.Add(m_ALRankBatterList[i]);
					}
				}
			}
		}
		else//TEAM_LEAGUE.NL
		{			
			for(int i = 0; i < m_NLRankBatterList.Count; ++i)
			{
				if ( myTeam && (m_NLRankBatterList[i].GetTeamID() != myTeamUID))	continue;
				
				if(BatterRankFilter(type, myTeam, m_NLRankBatterList[i]))
				{
					info.initialize(m_NLRankBatterList[i].GetCardID());
					
					if( info.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					{
						rankList.Add(m_NLRankBatterList[i]);
					}
				}
			}
		}
		switch(type)
		{
			case BATTER_RANK_TYPE.eBRT_GAME	:		rankList.Sort(new PlayerGameRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_BATS	:		rankList.Sort(new BatterBatsRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_AVG	:		rankList.Sort(new BatterAVGRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_RBI	:		rankList.Sort(new BatterRBIRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_RUNS	:		rankList.Sort(new BatterRunsRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_HR		:		rankList.Sort(new BatterHRRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:	rankList.Sort(new Batter1BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:	rankList.Sort(new Batter2BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:	rankList.Sort(new Batter3BRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SB		:		rankList.Sort(new BatterSBRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_BALLS	:		rankList.Sort(new BatterBBRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_SLG	:		rankList.Sort(new BatterSLGRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_OBP	:		rankList.Sort(new BatterOBPRankComparer());			break;
			case BATTER_RANK_TYPE.eBRT_OPS	:		rankList.Sort(new BatterOPSRankComparer());			break;
			
			case BATTER_RANK_TYPE.eBRT_M_GP	:		rankList.Sort(new PlayerMonthGPRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_S_GP	:		rankList.Sort(new PlayerSeasonGPRankComparer());	break;
			case BATTER_RANK_TYPE.eBRT_T_GP	:		rankList.Sort(new PlayerTotalGPRankComparer());		break;
			case BATTER_RANK_TYPE.eBRT_HIT		:		rankList.Sort(new BatterHitRankComparer());			break;
		}
	}
	
	/// <summary>
	/// Decides whether a card qualifies for a stat's leaderboard. Counting stats need a positive
	/// total. AVG, SLG, OPS and OBP need a BATS total of at least 3.1 per game the card's team has
	/// played, except OBP when myTeam is true, where one is enough. A team with 100 games requires
	/// 310, so 309 fails and 310 passes. Unknown types return false.
	/// </summary>
	private bool BatterRankFilter( BATTER_RANK_TYPE type, bool myTeam, PlayerCard playercardData )
	{
		switch(type)
		{
			case BATTER_RANK_TYPE.eBRT_GAME:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES)			> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_BATS:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS)			> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_AVG:
				// GetTeamGame reads m_TeamRankList, so before TeamRankSort the threshold is 0 and
				// any card qualifies.
				float AVG_BATTER_FILTER_bTeam = GetTeamGame(playercardData.GetTeamID());
				AVG_BATTER_FILTER_bTeam *= 3.1f;
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= AVG_BATTER_FILTER_bTeam)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_RBI:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RBI)			> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_RUNS:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS)			> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_HR:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN)		> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_SB:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS)	> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1)			> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2)			> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3)			> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_BALLS:
				// This count is read through GetTotalRecord().GetBalls() rather than
				// GetTotalRecordValue.
				if(playercardData.GetTotalRecord().GetBalls()							> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_SLG:
				float SLG_BATTER_FILTER_bTeam = GetTeamGame(playercardData.GetTeamID());
				SLG_BATTER_FILTER_bTeam *= 3.1f;
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= SLG_BATTER_FILTER_bTeam)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_OBP:
				if(myTeam)
				{
					if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > (int)0)	return true;
				}
				else
				{
					float OBP_BATTER_FILTER_bTeam = GetTeamGame(playercardData.GetTeamID());
					OBP_BATTER_FILTER_bTeam *= 3.1f;
					if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= OBP_BATTER_FILTER_bTeam)	return true;
				}
				break;
			case BATTER_RANK_TYPE.eBRT_OPS:
				float OPS_BATTER_FILTER_bTeam = GetTeamGame(playercardData.GetTeamID());
				OPS_BATTER_FILTER_bTeam *= 3.1f;
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= OPS_BATTER_FILTER_bTeam)	return true;
				break;
			// Monthly GP checks the month record. Season and total GP both check the total record,
			// so they qualify the same cards.
			case BATTER_RANK_TYPE.eBRT_M_GP:
				if(playercardData.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT)		> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_S_GP:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT)		> (int)0)	return true;
				break;
			case BATTER_RANK_TYPE.eBRT_T_GP:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT)		> (int)0)	return true;
				break;
			// The hit ranking qualifies on a positive HIT1 total.
			case BATTER_RANK_TYPE.eBRT_HIT:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1)			> (int)0)	return true;
				break;
		}
		return false;
	}
	
	/// <summary>
	/// Ranks one league's pitchers for one stat: optionally restricted to the player's team,
	/// filtered by PitcherRankFilter, then sorted by the stat's comparer. No main position check
	/// applies here. A type without a case leaves the list in pool order.
	/// </summary>
	public void PitcherRankComparer(TEAM_LEAGUE league, PITCHER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList)
	{
		uint myTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();
		
		if(league == TEAM_LEAGUE.AL)
		{
			for(int i = 0; i < m_ALRankPitcherList.Count; ++i)
			{
				if( myTeam && (m_ALRankPitcherList[i].GetTeamID() != myTeamUID))	continue;
				
				if(PitcherRankFilter(type, myTeam, m_ALRankPitcherList[i]))	
					rankList.Add(m_ALRankPitcherList[i]);
			}
		}
		else
		{
			for(int i = 0; i < m_NLRankPitcherList.Count; ++i)
			{
				if( myTeam && (m_NLRankPitcherList[i].GetTeamID() != myTeamUID))	continue;
				
				if(PitcherRankFilter(type, myTeam, m_NLRankPitcherList[i]))	
					rankList.Add(m_NLRankPitcherList[i]);
			}
		}

		switch(type)
		{
			case PITCHER_RANK_TYPE.ePRT_GAME	:		rankList.Sort(new PlayerGameRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_INNING:			rankList.Sort(new PitcherInningRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_ERA	:			rankList.Sort(new PitcherERARankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_WIN	:			rankList.Sort(new PitcherWinRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_LOSE	:		rankList.Sort(new PitcherLoseRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_CG	:			rankList.Sort(new PitcherCGRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_SHO	:			rankList.Sort(new PitcherSHORankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_SAVE	:		rankList.Sort(new PitcherSaveRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_HOLD	:		rankList.Sort(new PitcherHoldRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_SO	:			rankList.Sort(new PitcherSORankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_BB	:			rankList.Sort(new PitcherBBRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_RUNS	:		rankList.Sort(new PitcherRunsRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_QS	:			rankList.Sort(new PitcherQSRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_WHIP	:		rankList.Sort(new PitcherWHIPRankComparer());		break;
			
			case PITCHER_RANK_TYPE.ePRT_M_GP	:		rankList.Sort(new PlayerMonthGPRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_S_GP	:		rankList.Sort(new PlayerSeasonGPRankComparer());	break;
			case PITCHER_RANK_TYPE.ePRT_T_GP	:		rankList.Sort(new PlayerTotalGPRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT:	rankList.Sort(new PitcherReliefManRankComparer());	break;
		}
	}

	/// <summary>
	/// Both-league version of PitcherRankComparer, called by CalcPitcherTripleCrown with myTeam
	/// true to confine it to the player's team.
	/// </summary>
	public void AllPitcherRankComparer(PITCHER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList)
	{
		uint myTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_ALRankPitcherList.Count; ++i)
		{
			if( myTeam && (m_ALRankPitcherList[i].GetTeamID() != myTeamUID))	continue;
			
			if(PitcherRankFilter(type, myTeam, m_ALRankPitcherList[i]))	
				rankList.Add(m_ALRankPitcherList[i]);
		}
		
		for(int i = 0; i < m_NLRankPitcherList.Count; ++i)
		{
			if( myTeam && (m_NLRankPitcherList[i].GetTeamID() != myTeamUID))	continue;
			
			if(PitcherRankFilter(type, myTeam, m_NLRankPitcherList[i]))	
				rankList.Add(m_NLRankPitcherList[i]);
		}
		
		switch(type)
		{
			case PITCHER_RANK_TYPE.ePRT_GAME	:		rankList.Sort(new PlayerGameRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_INNING:			rankList.Sort(new PitcherInningRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_ERA	:			rankList.Sort(new PitcherERARankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_WIN	:			rankList.Sort(new PitcherWinRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_LOSE	:		rankList.Sort(new PitcherLoseRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_CG	:			rankList.Sort(new PitcherCGRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_SHO	:			rankList.Sort(new PitcherSHORankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_SAVE	:		rankList.Sort(new PitcherSaveRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_HOLD	:		rankList.Sort(new PitcherHoldRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_SO	:			rankList.Sort(new PitcherSORankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_BB	:			rankList.Sort(new PitcherBBRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_RUNS	:		rankList.Sort(new PitcherRunsRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_QS	:			rankList.Sort(new PitcherQSRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_WHIP	:		rankList.Sort(new PitcherWHIPRankComparer());		break;
			
			case PITCHER_RANK_TYPE.ePRT_M_GP	:		rankList.Sort(new PlayerMonthGPRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_S_GP	:		rankList.Sort(new PlayerSeasonGPRankComparer());	break;
			case PITCHER_RANK_TYPE.ePRT_T_GP	:		rankList.Sort(new PlayerTotalGPRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT:	rankList.Sort(new PitcherReliefManRankComparer());	break;
		}
	}
	
	/// <summary>
	/// Always limited to the player's team. PitcherRankFilter does not read its myTeam argument, so
	/// passing true changes no threshold; the team check above is what narrows the list.
	/// </summary>
	public void AllMyPitcherRankComparer(PITCHER_RANK_TYPE type, out List<PlayerCard> rankList)
	{
		uint myTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_ALRankPitcherList.Count; ++i)
		{
			if( m_ALRankPitcherList[i].GetTeamID() != myTeamUID)	continue;
			
			if(PitcherRankFilter(type, true, m_ALRankPitcherList[i]))	
				rankList.Add(m_ALRankPitcherList[i]);
		}
		
		for(int i = 0; i < m_NLRankPitcherList.Count; ++i)
		{
			if( m_NLRankPitcherList[i].GetTeamID() != myTeamUID)	continue;
			
			if(PitcherRankFilter(type, true, m_NLRankPitcherList[i]))	
				rankList.Add(m_NLRankPitcherList[i]);
		}
		
		switch(type)
		{
			case PITCHER_RANK_TYPE.ePRT_GAME	:		rankList.Sort(new PlayerGameRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_INNING:			rankList.Sort(new PitcherInningRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_ERA	:			rankList.Sort(new PitcherERARankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_WIN	:			rankList.Sort(new PitcherWinRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_LOSE	:		rankList.Sort(new PitcherLoseRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_CG	:			rankList.Sort(new PitcherCGRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_SHO	:			rankList.Sort(new PitcherSHORankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_SAVE	:		rankList.Sort(new PitcherSaveRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_HOLD	:		rankList.Sort(new PitcherHoldRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_SO	:			rankList.Sort(new PitcherSORankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_BB	:			rankList.Sort(new PitcherBBRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_RUNS	:		rankList.Sort(new PitcherRunsRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_QS	:			rankList.Sort(new PitcherQSRankComparer());			break;
			case PITCHER_RANK_TYPE.ePRT_WHIP	:		rankList.Sort(new PitcherWHIPRankComparer());		break;
			
			case PITCHER_RANK_TYPE.ePRT_M_GP	:		rankList.Sort(new PlayerMonthGPRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_S_GP	:		rankList.Sort(new PlayerSeasonGPRankComparer());	break;
			case PITCHER_RANK_TYPE.ePRT_T_GP	:		rankList.Sort(new PlayerTotalGPRankComparer());		break;
			case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT:	rankList.Sort(new PitcherReliefManRankComparer());	break;
		}
	}
	
	/// <summary>
	/// Counting stats need a positive total. ERA and WHIP need innings, taken as OUTS / 3 with
	/// integer division, at least equal to the team's games: with 100 team games, 299 outs gives 99
	/// and fails, while 300 gives 100 and passes. The myTeam flag is not consulted, and unknown
	/// types return false.
	/// </summary>
	private bool PitcherRankFilter( PITCHER_RANK_TYPE type, bool myTeam, PlayerCard playercardData )
	{
		switch(type)
		{
			case PITCHER_RANK_TYPE.ePRT_GAME:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES)			> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_INNING:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS)			> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_ERA:
				// Before TeamRankSort, or for an unknown team, the game count is 0 and every
				// pitcher qualifies, including ones with no outs.
				int ERS_PITCHER_FILTER_bTeam = GetTeamGame(playercardData.GetTeamID());
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) / 3 >= ERS_PITCHER_FILTER_bTeam)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_WIN:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.WIN)			> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_LOSE:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE)			> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_CG:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.CG)				> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_SHO:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.SHO)			> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_SAVE:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE)			> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_HOLD:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD)			> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_SO:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS)	> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_BB:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS)		> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_RUNS:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS)			> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_QS:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.QS)				> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_WHIP:
				int WHIP_PITCHER_FILTER_bTeam = GetTeamGame(playercardData.GetTeamID());
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) / 3 >= WHIP_PITCHER_FILTER_bTeam)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_M_GP:
				if(playercardData.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT)		> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_S_GP:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT)		> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_T_GP:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT)		> (int)0)	return true;
				break;
			case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT:
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RELEIF_POINT)	> (int)0)	return true;
				break;
		}
		return false;
	}
	#endregion

	#region Util
	void Update()
	{
		
	}
	#endregion
}

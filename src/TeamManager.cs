/*
 * Keeps one baseball team's players and lineups for a game scene: a dictionary of AIPlayer objects
 * keyed by card ID, built from AISimulationTeam data, plus arrays for batting order, fielding
 * slots and six substitute pitchers and batters that point at those same objects. Setup should run
 * SetSimulationTeamData and SetUniformID, then AddPlayer, then the SetBatterLineUP,
 * SetDefensePosition, SetSubPitcher and SetSubBatter calls, which look players up in the
 * dictionary; SetAIManager must come before anything that builds or initializes players.
 * Substitutions build the incoming player through GameRule, destroy the outgoing player's
 * GameObject and overwrite its array slots. Inning and turn methods place defenders from formation
 * data chosen by the stored shift ID. Score, hit and ball counters live on m_AITeam.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamManager
{
	// Main Team List
	BTeam						m_TeamData;
	/// <summary>
	/// Compared with the user's own team UID in UpdateTeamCalcAIStat.
	/// </summary>
	uint						m_TeamID;
	/// <summary>
	/// Passed to every CreateAIPlayer and BuildAIPlayer call, so it has to be set before players
	/// are added or rebuilt.
	/// </summary>
	uint						m_UniformID;

	// TeamPlayerList  를 관리한다. cardID, AIPlayer
	Dictionary< uint, AIPlayer >m_PlayerList;								

	// PlayerLinup = 배팅 순서 
	AIPlayer[]					m_SubPitcherList;
	/// <summary>
	/// Six slots; ReLocatePlayerLineup swaps entries between this array and the batting order, so a
	/// starter moved out lands here.
	/// </summary>
	AIPlayer[]					m_SubBatterList;
	/// <summary>
	/// Indexed by BATTER_LINEUP. Many loops call methods on every slot without null checks
	/// (GetBatterCurrLineUP, ActiveNameCard, GetBatterLineUpIDList), so each slot is expected to be
	/// filled once setup is done.
	/// </summary>
	AIPlayer[]					m_BatterLineUpList;							// 9명 
	/// <summary>
	/// Indexed by AIDEF_PLAYER_ROLE2, but also by AIPLAYER_ROLE values (the pitcher slot,
	/// CreateDefenderAndEquip, the cast in InitializeInning), so the code relies on both enums
	/// giving the defensive roles the same numbers.
	/// </summary>
	AIPlayer[]					m_DefenderLineUpList;						// 9명 

	// 배팅 순서중 현재 배터.
	BATTER_LINEUP				m_BatterCurrLineUP;

	// 원정인가? 홈 팀인가?
	AIPlayerManager				m_AIManager;
	/// <summary>
	/// When false, CloseInning, InitializeInning and InitializeTurn work on the defenders; when
	/// true they do nothing.
	/// </summary>
	bool						m_bAttack = false;
	/// <summary>
	/// Shift ID handed to GetFormationData by every repositioning method; ChangeDefenseShift
	/// replaces it.
	/// </summary>
	uint						m_DefenseShiftID = 400001;
	/// <summary>
	/// Picks which dugout base SetDefencePullOut sends fielders toward.
	/// </summary>
	TEAM_TYPE					m_DugOutType;

	// SimulationData
	AISimulationTeam			m_AITeam;

	/// <summary>
	/// The batter built by BatterLineUp and returned by GetCurrentBatter; null until BatterLineUp
	/// first finds a match.
	/// </summary>
	AIPlayer					m_PlayerBatter;


	/// <summary>
	/// Sizes the fixed arrays and starts with a fresh AISimulationTeam, which SetSimulationTeamData
	/// may replace before players are added.
	/// </summary>
	public TeamManager()
	{
		// 관리하는 Player List Hash table
		m_PlayerList			= new Dictionary< uint, AIPlayer >();

		// Paletion에 따라 정리된 Player List
		m_SubPitcherList		= new AIPlayer[6];
		m_SubBatterList			= new AIPlayer[6];
		m_DefenderLineUpList	= new AIPlayer[(int)AIDEF_PLAYER_ROLE2.eADPR_MAX];
		m_BatterLineUpList		= new AIPlayer[(int)BATTER_LINEUP.eBL_MAX];
		m_AITeam				= new AISimulationTeam();
	}

	~TeamManager()
	{

	}

	public void SetSimulationTeamData( AISimulationTeam data )
	{
		// Later AddPlayer, lineup resync and score calls read and write m_AITeam, so they act on
		// whatever is set here.
		m_AITeam			= data;
	}

	public AISimulationTeam GetSimulationTeamData()
	{
		return m_AITeam;
	}

	public void SetTeamID( uint teamUID )
	{
		m_TeamID			= teamUID;
		BTeamTBL TeamTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		// GetTeamName checks m_TeamData for null, so a failed lookup only affects the name.
		TeamTBL.FindFromTBL( teamUID, out m_TeamData );
	}

	// Debug LOG 할때.
	public string GetTeamName()
	{
		if( null == m_TeamData )
			return string.Empty;
		
		return m_TeamData.m_Name;
	}

	public uint GetTeamID()
	{
		return m_TeamID;
	}

	// 팀 유니폼
	public void SetUniformID( uint uniformID )
	{
		m_UniformID			= uniformID;	
	}

	public uint GetUniformID()
	{
		return m_UniformID;
	}

	public void SetDugOutType( TEAM_TYPE teamType )
	{
		m_DugOutType		= teamType;
	}

	public TEAM_TYPE GetDugOutType()
	{
		return m_DugOutType;
	}
	

	public void SetAIManager( AIPlayerManager aiManager )
	{
		m_AIManager			= aiManager;
	}

	// 원정여부.
	public void SetAttackTeam( bool bAttack )
	{
		// Decides whether the inning and turn methods treat this team as the fielding side.
		m_bAttack			= bAttack;
	}


	public uint GetDefenseShiftID()
	{
		return m_DefenseShiftID;
	}


	// SimulationTeam의정보를 바탕으로 선수생성.
	public void AddPlayer( uint cardID )
	{
		// 시뮬레이션 데이타를 찾는다.
		AISimulationPlayer aiPlayerData = m_AITeam.GetPlayer( cardID );
		// AISimulationPlayer를 통해서 AIplayer를 생성한다.
		AIPlayer aiPlayer				= GameRule.CreateAIPlayer( m_UniformID, aiPlayerData.GetPlayerCardInfo(), aiPlayerData.GetPlayerCardBaseInfo() );

		// The lookup key is the card ID from the simulation data. A card ID already registered is
		// logged, reported to the level manager's log file and left unchanged, so the first
		// registration for that ID stays.
		if( m_PlayerList.ContainsKey( aiPlayerData.GetPlayerCardInfo().GetCardID() ) )
		{
			string msg = string.Format( "TeamManager AddPlayer Not Find cardID = {0}", cardID );
			Debug.LogError( msg );
			GlobalData.GetLevelManager().ReportLogFile( msg );
			return;
		}

		// Registers the player, then attaches simulation data and this manager; ApplyDynamicState
		// runs last, after both are attached.
		m_PlayerList.Add( aiPlayerData.GetPlayerCardInfo().GetCardID(), aiPlayer );
		aiPlayer.m_AIPlayerData				= aiPlayerData;
		aiPlayer.SetTeamManager( this );
		aiPlayer.ApplyDynamicState();
	}


	public void AddPlayer( AISimulationPlayer aiPlayerData )
	{

		// This overload checks for a duplicate before CreateAIPlayer, so nothing is built for a
		// card ID that is already present.
		if( m_PlayerList.ContainsKey( aiPlayerData.GetPlayerCardInfo().GetCardID() ) )
		{
			Debug.LogError( "AddPlayer ContainsKey Error!! SimulationPlayer = " + aiPlayerData.GetPlayerCardInfo().GetCardID() );
			return;
		}

		// AISimulationPlayer를 통해서 AIplayer를 생성한다.
		AIPlayer aiPlayer		= GameRule.CreateAIPlayer( m_UniformID,
			aiPlayerData.GetPlayerCardInfo(), aiPlayerData.GetPlayerCardBaseInfo() );

		m_PlayerList.Add( aiPlayerData.GetPlayerCardInfo().GetCardID(), aiPlayer );
		aiPlayer.SetTeamManager( this );
		aiPlayer.m_AIPlayerData	= aiPlayerData;
		aiPlayer.ApplyDynamicState();
	}

	// UID로 플레이어 리스트에서 검색.
	public AIPlayer GetPlayer( uint UID )
	{
		// TryGetValue leaves the out value at its default, so an unknown UID returns null.
		AIPlayer aiPlayer		= null;
		m_PlayerList.TryGetValue( UID, out aiPlayer );
		return aiPlayer;
	}

	// 유저가 현재 참가한 UC AddPlayer()
	public void UC_AddPlayer( uint playerUID, uint itemUID )
	{
		// PlayerCard가 아닌 카드아
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		// The base info comes from the item UID, while the dictionary key is playerUID; this path
		// sets a player ID and attaches no AISimulationPlayer.
		info.initialize(itemUID);

		if( m_PlayerList.ContainsKey( playerUID ) )
		{
			Debug.LogError( "AddPlayer ContainsKey Error!! UC_AddPlayer = " + playerUID );
			return;
		}

		// AISimulationPlayer를 통해서 AIplayer를 생성한다.
		AIPlayer aiPlayer		= GameRule.CreateAIPlayer( m_UniformID, info );

		m_PlayerList.Add( playerUID, aiPlayer );
		aiPlayer.SetPlayerID( playerUID );
		aiPlayer.SetTeamManager( this );
		aiPlayer.ApplyDynamicState();
	}

	// 타자변경
	public void BatterLineUp( uint batterUID )
	{
		// Matches lineup entries by player ID, not card ID. With no current batter the matching
		// slot is built as hitter; a different ID first clears the old batter; the same ID does
		// nothing.
		if( null == m_PlayerBatter )
		{
			for( int index = 0; index < m_BatterLineUpList.Length; ++index )
			{
				if( m_BatterLineUpList[index].GetPlayerID() == batterUID )
				{
					this.m_PlayerBatter = CreateBatterAndEquip(index);
					break;
				}
			}
		}
		else if( m_PlayerBatter.GetPlayerID() != batterUID )
		{
			// m_PlayerBatter is reassigned only when a lineup slot matches, so with no match it
			// still refers to the player just cleared.
			m_PlayerBatter.Clear();
			for( int index = 0; index < m_BatterLineUpList.Length; ++index )
			{
				if( m_BatterLineUpList[index].GetPlayerID() == batterUID )
				{
					this.m_PlayerBatter = CreateBatterAndEquip(index);
					break;
				}
			}
		}
	}


	// m_BatterLineUpList  ,  m_DefenderLineUpList 을 다시 만들어준다.
	public void ReLocatePlayerLineup()
	{
		// First pass: if the simulation team's pitcher (card ID above zero) is among the sub
		// pitchers, the dictionary entry for that ID goes into the pitcher fielding slot. A
		// pitcher who is not in the sub list leaves the slot as it was.
		for( int index = 0; index < m_SubPitcherList.Length; ++index )
		{
			if( m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID() > 0 && m_SubPitcherList[index] != null )
			{
				if( m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID() == m_SubPitcherList[index].GetCardID() )
				{
					// The out argument writes straight into the array slot, so a missing card ID
					// leaves the pitcher slot null, not the previous pitcher.
					if( !m_PlayerList.TryGetValue( m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID(), out m_DefenderLineUpList[(int)AIPLAYER_ROLE.eAPR_PITCHER] ))
					{
						Debug.LogError(" Can not Find Player...... : " + m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID());
					}
					// In NL the pitcher also bats ninth, the same rule that PitcherChangeCheck
					// enforces.
					if(m_AITeam.m_eLeague == TEAM_LEAGUE.NL)
						m_BatterLineUpList[(int)BATTER_LINEUP.eBL_NUM_9] = m_DefenderLineUpList[(int)AIPLAYER_ROLE.eAPR_PITCHER];
					break;
				}
			}
		}

		// Second pass: each batting slot whose card differs from m_AITeam.m_BatterLineup at the
		// same index is swapped with the sub batter holding the wanted card. Example: slot 3 holds
		// A, the simulation lineup wants B, sub slot 1 holds B; afterwards slot 3 is B and sub
		// slot 1 is A. With no matching sub the slot stays unchanged.
		for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; ++index )
		{
			if( m_BatterLineUpList[index].GetCardID() != m_AITeam.m_BatterLineup[index].GetPlayerCardInfo().GetCardID() )		// 포지션하고 너무 다르다.
			{
				for( int subBatter = 0; subBatter < m_SubBatterList.Length; ++subBatter )
				{
					if( m_SubBatterList[subBatter] != null && m_SubBatterList[subBatter].GetCardID() == m_AITeam.m_BatterLineup[index].GetPlayerCardInfo().GetCardID() )
					{
						AIPlayer swifBuff = m_BatterLineUpList[index];
						m_BatterLineUpList[index] = m_SubBatterList[subBatter];
						m_SubBatterList[subBatter] = swifBuff;

						// The new batter takes the fielding slot for his current game defense
						// position; a position that converts to eAPR_NONE leaves the fielding
						// array alone.
						AIPLAYER_ROLE role = Utility.ConvertAIPlayerRole( (BPLAYER_DEF_POSITION)m_AITeam.m_BatterLineup[index].GetPlayerCardInfo().GetCurrGameDefensePosition() );
						if( role != AIPLAYER_ROLE.eAPR_NONE )
						{
							m_DefenderLineUpList[(int)role] = m_BatterLineUpList[index];
						}
						break;
					}
				}
			}
		}
	}

	// 교체  Pitcher
	public void ChangePitcher( AIPlayer aiPlayer )
	{
		// No-op for null or for the pitcher already on the mound, compared by card ID.
		if( null == aiPlayer )			// null 이면 false
			return ;
		if(aiPlayer.GetCardID() == m_DefenderLineUpList[(int)AIPLAYER_ROLE.eAPR_PITCHER].GetCardID())
			return ;

		// Log lines are written only when the incoming pitcher's team number equals the user's own
		// team UID; the same check guards the other substitution logs.
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == aiPlayer.GetCardBaseInfo().GetTeamNo() )
		{
			string msg = string.Format("TEAMMANAGER CHANGEPITCHER() , P-S CARDID={0} : S-P CARDID={1} nl={2}", 
										aiPlayer.GetCardID(), 
										m_DefenderLineUpList[(int)AIPLAYER_ROLE.eAPR_PITCHER].GetCardID(), 
										m_AITeam.m_eLeague );
			GlobalData.GetLevelManager().ReportLogFile( msg );
		}

		// The formation result is used without a null check, so the current shift ID must exist in
		// the formation data.
		FormationData formation 	= GetFormationData( m_DefenseShiftID );
		// The new pitcher is built, initialized, placed and shaded before the old pitcher's slot
		// is touched.
		aiPlayer.SetAIRole( AIPLAYER_ROLE.eAPR_PITCHER );
		GameRule.BuildAIPlayer( m_AIManager, aiPlayer, AIPLAYER_ROLE.eAPR_PITCHER, GetUniformID() );
		aiPlayer.Initialize( m_AIManager );
		aiPlayer.SetPosition( formation.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_PITCHER ) );
		SetDefBasicMotion( aiPlayer );

		aiPlayer.ApplyPJShadow();
		aiPlayer.SetChange( true );
		
		// Reads the outgoing pitcher from the slot, so it has to run before the slot is
		// overwritten below.
		GameObject.Destroy(m_DefenderLineUpList[(int)AIPLAYER_ROLE.eAPR_PITCHER].GetGameObject());
		m_DefenderLineUpList[(int)AIPLAYER_ROLE.eAPR_PITCHER] = null;
		m_DefenderLineUpList[(int)AIPLAYER_ROLE.eAPR_PITCHER] = aiPlayer;
		

		// In NL the ninth batting slot is overwritten with the new pitcher whatever slot the old
		// pitcher batted in.
		if(m_AITeam.m_eLeague == TEAM_LEAGUE.NL)
			m_BatterLineUpList[(int)BATTER_LINEUP.eBL_NUM_9] = aiPlayer;
	}


	// 교체  --------------------------------------------------------------
	public void ChangeDefencePlayer( AIPlayer aiPlayer, AIPlayer newPlayer )
	{
		// If aiPlayer is in a fielding slot and newPlayer has a different card, newPlayer takes
		// that slot's role and formation position and replaces aiPlayer in both arrays. Otherwise
		// only the batting slot is replaced.
		if( null == newPlayer )			// null 이면 false
			return ;
		AIPLAYER_ROLE role;
		int batterCurrLineUP = 0;
		for( int index = 0; index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			// Slots are matched by reference. A newPlayer with the same card ID as the fielder
			// skips this branch and falls through to the batting-only path.
			if( m_DefenderLineUpList[index] == aiPlayer && newPlayer.GetCardID() != m_DefenderLineUpList[index].GetCardID() )
			{
				FormationData formation = GetFormationData( m_DefenseShiftID );
				role = m_DefenderLineUpList[index].GetAIRole();
				newPlayer.SetAIRole( role );
				GameRule.BuildAIPlayer( m_AIManager, newPlayer, role, GetUniformID() );
				newPlayer.Initialize( m_AIManager );
				newPlayer.SetPosition( formation.GetPosition( (AIDEF_PLAYER_ROLE2)index ) );
				SetDefBasicMotion( newPlayer );
				newPlayer.ApplyPJShadow();
				newPlayer.SetChange( true );

				// Returns -1 when aiPlayer is not in the batting order, and the next line indexes
				// with it, so aiPlayer must be in the order.
				batterCurrLineUP = GetBatterCurrLineUP( aiPlayer );
				
				GameObject.Destroy(m_BatterLineUpList[batterCurrLineUP].GetGameObject());
				m_BatterLineUpList[batterCurrLineUP] = newPlayer;

				m_DefenderLineUpList[index] = null;
				m_DefenderLineUpList[index] = newPlayer;

				if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == aiPlayer.GetCardBaseInfo().GetTeamNo() )
				{
					string msg = string.Format("TEAMMANAGER CHANGEDEFENCEPLAYER() 1----, ROLE={0} LINEUP={1} P1 CARDID={2} : P2 CARDID={3}", role.ToString(), index.ToString(), aiPlayer.GetCardID(), newPlayer.GetCardID() );
					GlobalData.GetLevelManager().ReportLogFile( msg );
				}
				return ;
			}
		}

		// 대타나 대주자인 경우	그럼 그것을 대채해줌...
		batterCurrLineUP = GetBatterCurrLineUP( aiPlayer );
		
		GameObject.Destroy(m_BatterLineUpList[batterCurrLineUP].GetGameObject());
		m_BatterLineUpList[batterCurrLineUP] = newPlayer;

		if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == aiPlayer.GetCardBaseInfo().GetTeamNo() )
		{
			string msg = string.Format("TEAMMANAGER CHANGEDEFENCEPLAYER() 2----, LINEUP={0} P1 CARDID={1} : P2 CARDID={2}", batterCurrLineUP.ToString(), aiPlayer.GetCardID(), newPlayer.GetCardID() );
			GlobalData.GetLevelManager().ReportLogFile( msg );
		}
	}

	// 교체  --------------------------------------------------------------
	public void SwapDefencePlayer( AIPlayer aiPlayer, AIDEF_PLAYER_ROLE2 changePos )
	{
		// Swaps the fielding assignments of aiPlayer and a partner, in both m_AITeam's lineup data
		// and the fielding array; the batting order does not change.
		if( null == aiPlayer )
			return ;

		// changePos 가  AIDEF_PLAYER_ROLE2.eADPR_NONE  이면?  // 포수든 누구든 배팅 순서 상위에 있는 사람을 바꾸어준다
		AIDEF_PLAYER_ROLE2 currDefensePos = AIDEF_PLAYER_ROLE2.eADPR_NONE;
		// Stays eADPR_NONE when aiPlayer is not fielding, for example a designated hitter.
		for( int index = 0; index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			if( m_DefenderLineUpList[index] == aiPlayer )
			{
				currDefensePos					= (AIDEF_PLAYER_ROLE2)index;
				break;
			}
		}

		FormationData formation 		= GetFormationData( m_DefenseShiftID );
		AIPlayer changeFromPlayer = null;
		// With no target slot, the partner is the first batting-order player whose current game
		// defense position is DH.
		if( changePos == AIDEF_PLAYER_ROLE2.eADPR_NONE )
		{
			for( BATTER_LINEUP index = BATTER_LINEUP.eBL_NUM_1 ; index < BATTER_LINEUP.eBL_MAX; ++index )
			{
				if( null != m_BatterLineUpList[(int)index] &&
					m_BatterLineUpList[(int)index].m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_DH )
				{
					changeFromPlayer = m_BatterLineUpList[(int)index] ;
					break;
				}

			}

		}
		else
		{
			changeFromPlayer = m_DefenderLineUpList[(int)changePos];
		}

		// Batting indexes are used for m_AITeam.m_BatterLineup as well, so that list must be
		// index-aligned with m_BatterLineUpList.
		int batterCurrLineUP	= GetBatterCurrLineUP( changeFromPlayer );
		AISimulationPlayer tempChangePlayer = m_AITeam.m_BatterLineup[batterCurrLineUP];
		int changePos2 				= tempChangePlayer.GetPlayerCardInfo().GetCurrGameDefensePosition();
		Vector3 changePosition		= tempChangePlayer.m_DefensePosition;

		int batterCurrLineUP2 		= GetBatterCurrLineUP( aiPlayer );
		// Swaps position code and m_DefensePosition. Example: partner at index 2 playing SS,
		// aiPlayer at index 6 playing DH; afterwards index 2 is DH and index 6 is SS. The
		// partner's values were saved above before being overwritten.
		m_AITeam.m_BatterLineup[batterCurrLineUP].GetPlayerCardInfo().SetCurrGameDefensePosition( m_AITeam.m_BatterLineup[batterCurrLineUP2].GetPlayerCardInfo().GetCurrGameDefensePosition() );
		m_AITeam.m_BatterLineup[batterCurrLineUP].m_DefensePosition		 =  m_AITeam.m_BatterLineup[batterCurrLineUP2].m_DefensePosition;

		m_AITeam.m_BatterLineup[batterCurrLineUP2].GetPlayerCardInfo().SetCurrGameDefensePosition( changePos2 );
		m_AITeam.m_BatterLineup[batterCurrLineUP2].m_DefensePosition		 =  changePosition;

		if( currDefensePos != AIDEF_PLAYER_ROLE2.eADPR_NONE )
		{
			GameObject.Destroy(m_DefenderLineUpList[(int)currDefensePos ].GetGameObject());
		}

		if( changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE )
		{
			GameObject.Destroy(m_DefenderLineUpList[(int)changePos ].GetGameObject());
		}

		
		if( currDefensePos != AIDEF_PLAYER_ROLE2.eADPR_NONE )
		{
			// The role is read from the slot's outgoing occupant, so these reads must stay before
			// the slot assignments below. The partner takes aiPlayer's old slot and aiPlayer takes
			// changePos.
			AIPLAYER_ROLE aiRole = m_DefenderLineUpList[(int)currDefensePos].GetAIRole();
			GameRule.BuildAIPlayer( m_AIManager, changeFromPlayer, aiRole, GetUniformID() );
			changeFromPlayer.SetPosition( formation.GetPosition( currDefensePos ) );
		}
		if( changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE )
		{
			AIPLAYER_ROLE aiRole = m_DefenderLineUpList[(int)changePos].GetAIRole();
			GameRule.BuildAIPlayer( m_AIManager, aiPlayer, aiRole, GetUniformID() );
			aiPlayer.SetPosition( formation.GetPosition( changePos ) );
		}

		if( currDefensePos != AIDEF_PLAYER_ROLE2.eADPR_NONE )
		{
			m_DefenderLineUpList[(int)currDefensePos] = changeFromPlayer;
			// Stats are recalculated after each player lands in his new slot.
			m_DefenderLineUpList[(int)currDefensePos].CalcAIStat();
		}

		if( changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE )
		{
			m_DefenderLineUpList[(int)changePos] = aiPlayer;
			m_DefenderLineUpList[(int)changePos].CalcAIStat();
		}
	}


	public void ChangeBatter( AIPlayer aiPlayer )
	{
		// No-op for null or for a player with the same card ID as the manager's current hitter.
		if( null == aiPlayer )			// null 이면 false
			return ;
		else if( null != aiPlayer && aiPlayer.GetCardID() == m_AIManager.GetHitter().GetCardID() )
			return;

		// The pinch hitter inherits the current hitter's role and is built and initialized before
		// the swap.
		aiPlayer.SetAIRole( m_AIManager.GetHitter().GetAIRole() );
		GameRule.BuildAIPlayer( m_AIManager, aiPlayer, m_AIManager.GetHitter().GetAIRole(), GetUniformID() );
		aiPlayer.Initialize( m_AIManager );
		aiPlayer.ApplyRTPJShadow();
		aiPlayer.SetChange( true );
		int batterCurrLineUP	= GetBatterCurrLineUP( m_AIManager.GetHitter() );
		// The old card ID is kept only for the log line, because the slot is overwritten next.
		uint OldcardID = m_BatterLineUpList[batterCurrLineUP].GetCardID();
		GameObject.Destroy(m_BatterLineUpList[batterCurrLineUP].GetGameObject());
		m_BatterLineUpList[batterCurrLineUP] = aiPlayer;

		// m_DefenderLineUpList 도 바꾸어주자.
		for( int i=0;i<(int)AIDEF_PLAYER_ROLE2.eADPR_MAX;++i )
		{
			// If the outgoing hitter also holds a fielding slot, matched by reference, the new
			// player takes it too.
			if( m_DefenderLineUpList[i] == m_AIManager.GetHitter() )
			{
				m_DefenderLineUpList[i] = null;
				m_DefenderLineUpList[i] = aiPlayer;
				break;
			}
		}

		if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == aiPlayer.GetCardBaseInfo().GetTeamNo() )
		{
			string msg = string.Format("TEAMMANAGER CHANGEBATTER() , CURLINEUP={0} C1 CARDID={1} : C2 CARDID={2}", batterCurrLineUP.ToString(), OldcardID, m_BatterLineUpList[batterCurrLineUP].GetCardID() );
			GlobalData.GetLevelManager().ReportLogFile( msg );
		}
	}


	public void ChangeRunner( AIPlayer aiPlayer, AIPlayer newPlayer )
	{
		// Only newPlayer is null-checked; aiPlayer is dereferenced in the loop.
		if( null == newPlayer )			// null 이면 false
			return ;
		// Finds the runner's batting slot by card ID; if none matches, nothing changes.
		for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; ++index )
		{
			if( aiPlayer.GetCardID() == m_BatterLineUpList[index].GetCardID() )
			{
				// The runner's role picks the base where the substitute is placed; any other role
				// keeps the position BuildAIPlayer leaves.
				AIPLAYER_ROLE lineRole = m_BatterLineUpList[index].GetAIRole();
				newPlayer.SetAIRole( m_BatterLineUpList[index].GetAIRole() );
				GameRule.BuildAIPlayer( m_AIManager, newPlayer, m_BatterLineUpList[index].GetAIRole(), GetUniformID() );
				switch( lineRole )
				{
				case AIPLAYER_ROLE.eAPR_1ST_RUNNER : 
						newPlayer.SetPosition( m_AIManager.m_Base1st.transform.position );
					break;
				case AIPLAYER_ROLE.eAPR_2ST_RUNNER : 
						newPlayer.SetPosition( m_AIManager.m_Base2st.transform.position );
					break;
				case AIPLAYER_ROLE.eAPR_3ST_RUNNER : 
						newPlayer.SetPosition( m_AIManager.m_Base3st.transform.position );
					break;
				}
				// The outgoing runner's m_OnBasePitcher is carried over to the substitute before
				// Initialize.
				newPlayer.m_OnBasePitcher = aiPlayer.m_OnBasePitcher;
				newPlayer.Initialize( m_AIManager );
				newPlayer.ApplyRTPJShadow();
				newPlayer.SetChange( true );

				for( int i=0;i<(int)AIDEF_PLAYER_ROLE2.eADPR_MAX;++i )
				{
					// Compares against the batting slot, which still holds the old runner, so this
					// loop must run before the slot is overwritten below.
					if(m_DefenderLineUpList[i] == m_BatterLineUpList[index])
					{
						m_DefenderLineUpList[i] = null;
						m_DefenderLineUpList[i] = newPlayer;
						break;
					}
				}

				GameObject.Destroy(m_BatterLineUpList[index].GetGameObject());
				m_BatterLineUpList[index] = newPlayer;

				if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == aiPlayer.GetCardBaseInfo().GetTeamNo() )
				{
					string msg = string.Format("TEAMMANAGER CHANGERUNNER() , CHANGERUNNERROLE={0} LINEUP={1} P1 CARDID={2} : P2 CARDID={3}", lineRole.ToString(), index.ToString(), aiPlayer.GetCardID(), newPlayer.GetCardID() );
					GlobalData.GetLevelManager().ReportLogFile( msg );
				}
				break;
			}
		}
	}

	// 초기 진행시에만 사용됨. 
	public void SetDefensePosition(uint cardID, AIDEF_PLAYER_ROLE2 aiRole)
	{
		// The out argument writes into the slot, so an unknown card ID nulls that fielding slot as
		// well as logging.
		if( !m_PlayerList.TryGetValue( cardID, out m_DefenderLineUpList[(int)aiRole] ))
		{
			Debug.LogError(" Can not Find Player...... : " + cardID);
		}
	}

	public void SetCurrBatterOrder( int lineUp )
	{
		// No range check; the value must be a valid BATTER_LINEUP index because GetBatter and
		// CreateBatterAndEquip index with it.
		m_BatterCurrLineUP	= (BATTER_LINEUP)lineUp;
	}

	// Turn시에 호출됨.
	public void SetNextBatterOrder()
	{
		// 다음 타자가 배치 되어야 한다.
		m_BatterCurrLineUP = (BATTER_LINEUP)(m_BatterCurrLineUP + 1);
		// Advancing past the last slot wraps back to eBL_NUM_1.
		if( m_BatterCurrLineUP == BATTER_LINEUP.eBL_MAX )
		{
			m_BatterCurrLineUP	= BATTER_LINEUP.eBL_NUM_1;
		}
	}


	// 배팅라인에 따라서 해당 Batter를 배치 시키고 Defender 라인과 동시에 장비를 구현하라.
	// Attack Team Info가 주체이다. Defence Team Info는 여기서 생성한다.
	public AIPlayer CreateBatterAndEquip( AIPlayerManager aiManager )
	{
		// Builds the current batting slot as hitter and returns that same lineup entry.
		GameRule.BuildAIPlayer( aiManager, m_BatterLineUpList[(int)m_BatterCurrLineUP], AIPLAYER_ROLE.eAPR_HITTER, GetUniformID() );
		m_BatterLineUpList[(int)m_BatterCurrLineUP].Initialize( m_AIManager );
		AIPlayer player			= m_BatterLineUpList[(int)m_BatterCurrLineUP];
		return player;
	}

	public AIPlayer CreateBatterAndEquip( int BatterCurrLineUP )
	{
		if( BatterCurrLineUP >= m_BatterLineUpList.Length )
		{
			Debug.LogError( " CreateBatterAndEquip Error!!" );
		}
		if( BatterCurrLineUP < 0 )
		{
			Debug.LogError( " CreateBatterAndEquip Error!!, BatterCurrLineUP :"+BatterCurrLineUP );
		}

		// Builds and initializes the slot as hitter and returns the stored reference itself.
		GameRule.BuildAIPlayer( m_AIManager, m_BatterLineUpList[BatterCurrLineUP], AIPLAYER_ROLE.eAPR_HITTER, GetUniformID() );
		m_BatterLineUpList[BatterCurrLineUP].Initialize( m_AIManager );

		AIPlayer player = m_BatterLineUpList[BatterCurrLineUP];

		return player;
	}

	public AIPlayer CreateBatterAndEquip( int BatterCurrLineUP, AIATK_PLAYER_ROLE playerRole )
	{
		// Logs and returns null for an out-of-range index instead of indexing.
		if( BatterCurrLineUP < 0 || BatterCurrLineUP >=  m_BatterLineUpList.Length )
		{
			string log = string.Format( "CreateBatterAndEquip Error!!, BatterCurrLineUP : {0}", BatterCurrLineUP );
			GlobalData.GetLevelManager().LogFile( log );
			return null ;
		}

		AIPLAYER_ROLE eAIPlayerRole	= AIPLAYER_ROLE.eAPR_NONE;
		// Maps the attack role to the matching AI role; any unlisted role leaves eAPR_NONE.
		switch( playerRole )
		{
		case AIATK_PLAYER_ROLE.eAAPR_HITTER			: eAIPlayerRole = AIPLAYER_ROLE.eAPR_HITTER;		break;
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER		: eAIPlayerRole = AIPLAYER_ROLE.eAPR_1ST_RUNNER;	break;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER		: eAIPlayerRole = AIPLAYER_ROLE.eAPR_2ST_RUNNER;	break;
		case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER		: eAIPlayerRole = AIPLAYER_ROLE.eAPR_3ST_RUNNER;	break;
		}
		GameRule.BuildAIPlayer( m_AIManager, m_BatterLineUpList[BatterCurrLineUP], eAIPlayerRole, GetUniformID() );
		m_BatterLineUpList[BatterCurrLineUP].Initialize( m_AIManager );

		AIPlayer player = m_BatterLineUpList[BatterCurrLineUP];
		return player;
	}


	private AIPlayer CreateDefenderAndEquip( AIPLAYER_ROLE aiRole )
	{
		// Uses the AIPLAYER_ROLE value as the fielding array index, which depends on the enum
		// alignment noted on the array.
		m_DefenderLineUpList[(int)aiRole].SetAIRole( aiRole );
		GameRule.BuildAIPlayer( m_AIManager, m_DefenderLineUpList[(int)aiRole], aiRole, GetUniformID() );
		return m_DefenderLineUpList[(int)aiRole];
	}

	public void BuildDefenderEquip()
	{
		// Builds each fielding slot from the catcher's index up to eADPR_MAX, mixing the two enums
		// in one loop.
		for( AIPLAYER_ROLE aiRole = AIPLAYER_ROLE.eAPR_CATCHER; (int)aiRole < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; ++aiRole )
		{
			CreateDefenderAndEquip( aiRole );
		}
	}

	public void DeleteEquip( AIPlayer aiPlayer )
	{
		aiPlayer.Clear();
	}

	// Team에소속된 선수 정보 생성.
	// Team 선수리스트에 생성된 선수를 담는다.
	public void AddPlayer( uint[] playerList )
	{
		for( int index = 0; index < playerList.Length; ++index )
		{
			// Zero entries count as empty and are skipped.
			if( playerList[index] > 0)
				AddPlayer( playerList[index] );
		}
	}

	public void SetSubPitcher( uint[] subPitcherList )
	{
		for( int i = 0; i < subPitcherList.Length; ++i )
		{
			// Zeros are skipped but index i is kept, so slots match input positions. Example: {0,
			// 55} sets only slot 1, and slot 0 keeps its previous content.
			if(subPitcherList[i] > 0)
				SetSubPitcher( subPitcherList[i], i );
		}
	}

	public void SetSubPitcher( uint UID, int lineUP )
	{
		// lineUP must be below 6; a failed lookup nulls the slot through the out argument.
		if( !m_PlayerList.TryGetValue( UID, out m_SubPitcherList[lineUP] ))
		{
			Debug.LogError(" Can not Find Player...... !! UID : " + UID);
		}
	}

	public void SetBatterLineUP( uint UID, BATTER_LINEUP lineUP )
	{
		if( !m_PlayerList.TryGetValue( UID, out m_BatterLineUpList[(int)lineUP] ))
		{
			Debug.LogError(" Can not Find Player...... !! UID : " + UID);
		}
	}


	public void SetSubBatter( uint UID, int lineUP )
	{
		// A UID of 0 short-circuits and leaves the slot untouched, while an unknown nonzero UID
		// nulls it.
		if( UID != 0 && !m_PlayerList.TryGetValue( UID, out m_SubBatterList[lineUP] ))
		{
			Debug.LogError( " Can not Find Player...... : " );
		}
	}

	public void SetSubBatter( uint[] subBatterList )
	{
		for( int index = 0; index< subBatterList.Length; ++index )
		{
			SetSubBatter( subBatterList[index], index );
		}
	}

	public void SetDefensePosition(uint[] playerList)
	{
		for( int index = 0; index < playerList.Length; ++index )
		{
			// Input position i is taken as the AIDEF_PLAYER_ROLE2 value, so the array must follow
			// that enum's order.
			SetDefensePosition( playerList[index], (AIDEF_PLAYER_ROLE2)index );
		}
	}

	public void SetBatterLineUP( uint[] playerList )
	{
		for( int index = 0; index < playerList.Length; ++index )
		{
			// Input position i is taken as the BATTER_LINEUP value, so the array is the batting
			// order from the first slot.
			SetBatterLineUP( playerList[index], (BATTER_LINEUP)index );
		}
	}

	public AIPlayer GetDefensePlayer( AIDEF_PLAYER_ROLE2 aiRole )
	{
		return m_DefenderLineUpList[(int)aiRole];
	}

	// 공격 수비를 구분해서 Defender Players 를 Return 한다.
	public AIPlayer[] GetDefensePlayer()
	{
		// Returns the live array, so writes by callers change this team's fielders.
		return m_DefenderLineUpList;
	}


	public void Update()
	{
		// Updates every fielding slot with motion; all slots must be filled.
		for( int index = 0; index < m_DefenderLineUpList.Length; ++index )
		{
			m_DefenderLineUpList[index].UpdateWithMotion();
		}
	}

	public void OnDrawGizmos()
	{
		foreach( AIPlayer player in m_DefenderLineUpList )
		{
			if( player == null )
			{
				Debug.LogError( "OnDrawGizmos player == null " );
			}
			player.OnDrawGizmos();
		}
	}
		

	public void SetDefBasicMotion( AIPlayer aiPlayer )
	{
		m_AIManager.SetDefBasicMotion( aiPlayer );
	}


	public void StartDefenseReady()
	{
		for( int index = 0 ; index < m_DefenderLineUpList.Length; ++ index )
		{
			// 투수랑 포수는 예외 (투수 포수에 대해서 시나리오가 수동으로 처리 됨) 
			if( index != (int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER && index != (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER )
			{
				m_DefenderLineUpList[index].InitStartReady();
			}
		}
	}


	public void StartDefenseWait()
	{
		for( int index = 0 ; index < m_DefenderLineUpList.Length; ++ index )
		{
			// 투수랑 포수는 예외 (투수 포수에 대해서 시나리오가 수동으로 처리 됨) 
			if( index != (int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER && index != (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER )
			{
				m_DefenderLineUpList[index].InitStartDefenseWait();
			}
		}
	}


	public void ChangeDefenseShift( uint shiftID )
	{
		// Stores the ID first so later GetFormationData calls use it, then moves every fielder to
		// the new formation and resets basic motion.
		m_DefenseShiftID		= shiftID;

		// Change Defense Shift
		FormationData formation = GetFormationData( m_DefenseShiftID );

		for( int index = 0; index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			m_DefenderLineUpList[index].SetPosition( formation.GetPosition( (AIDEF_PLAYER_ROLE2)index ) );
			SetDefBasicMotion( m_DefenderLineUpList[index] );
		}
	}

	// Home 팀인 경우 Inning 이 바뀔때 Clear 해줘야 한다.
	// Defender Team Equip Clear 한다.
	public void CloseInning()
	{
		// Only the fielding team clears its defenders' equipment at inning end.
		if( m_bAttack == false ) 
		{
			foreach( AIPlayer player in m_DefenderLineUpList )
			{
				player.Clear();
			}
		}
	}

	/// <summary>
	/// Returns null when the shift ID has no formation; callers in this class use the result
	/// without checking.
	/// </summary>
	private FormationData GetFormationData( uint shiftID )
	{
		FormationData formationData	= null;
		// Change Defense Shift
		if( false == GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData( shiftID, out formationData ) )
		{
			return null;
		}
		return formationData;
	}

	public void InitializeInning()
	{
		// Home Team  Defense Shift 초기화 시킨다..
		if( m_bAttack == false ) 
		{
			// For the fielding team, each slot from the catcher up gets the role matching its
			// index, is rebuilt, initialized, placed by the current shift and shaded.
			FormationData formation 		= GetFormationData( m_DefenseShiftID );	
			AIPlayer aiPlayer				= null;

			for( AIDEF_PLAYER_ROLE2 index = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; index < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
			{
				aiPlayer		= m_DefenderLineUpList[(int)index];
				aiPlayer.SetAIRole( (AIPLAYER_ROLE)index );

				CreateDefenderAndEquip( aiPlayer.GetAIRole() );

				aiPlayer.Initialize( m_AIManager );
				aiPlayer.SetPosition( formation.GetPosition( index ) );
				SetDefBasicMotion( aiPlayer );
				aiPlayer.ApplyPJShadow();
			}

		}
	}

	public void HomeRunShift()
	{
		// Uses a fixed shift ID instead of m_DefenseShiftID and leaves the stored shift unchanged.
		FormationData formation 		= GetFormationData( 400000 );	
		AIPlayer aiPlayer				= null;
		for( AIDEF_PLAYER_ROLE2 index = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; index < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			aiPlayer		= m_DefenderLineUpList[(int)index];
			aiPlayer.SetPosition( formation.GetPosition( index ) );
			aiPlayer.InitByHomeRunAI();
		}
	}

	// 멈쳐있는 AI를 360도 다시 체크 해줄수 있도록 기존의 멈쳐 세워줌.
	public void InitStopAI( AIPlayer exPlayer )
	{
		AIPlayer aiPlayer				= null;
		for( AIDEF_PLAYER_ROLE2 index = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; index < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			aiPlayer		= m_DefenderLineUpList[(int)index];

			// Compared by reference; a null exPlayer means every fielder is reset.
			if( exPlayer == aiPlayer )
				continue;

			aiPlayer.InitStopAI();
		}
	}

	public void InitializeTurn()
	{
		// Change Defense Shift // Ball 이 한사이클이 돌을때마다 한번씩 할 필요가 있겠다. 
		// Defense Shift 포지션으로 재초기화 한다.
		if( m_bAttack == false ) 
		{
			// Re-initializes every fielder, then reapplies the unchanged shift to restore
			// formation positions.
			foreach( AIPlayer player in m_DefenderLineUpList )
			{
				player.Initialize( m_AIManager );
			}

			ChangeDefenseShift( m_DefenseShiftID );
		}
	}

	public void InitializeDefPosition()
	{
		// Unlike InitializeTurn, this runs whether or not the team is fielding and turns each
		// fielder toward the world origin.
		FormationData formationData = GetFormationData( m_DefenseShiftID );
		AIPlayer aiPlayer			= null;
		for( AIDEF_PLAYER_ROLE2 index = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; index < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			aiPlayer		= m_DefenderLineUpList[(int)index];
			aiPlayer.InitWaitAI();
			aiPlayer.SetPosition( formationData.GetPosition(index) );
			aiPlayer.LookAt( Vector3.zero, false );
		}
	}

	public void SetDefenderWait2Motion()
	{
		// Only the pitcher is excluded; the catcher plays the rest motion too, unlike
		// StartDefenseReady and StartDefenseWait.
		for( int index = 0; index < m_DefenderLineUpList.Length; ++index )
		{
			// 투수 제외
			if( index != (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER )
			{
				m_DefenderLineUpList[index].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_WAIT_REST_1 );
			}
		}
	}

	public void SetPitcherAdmission()
	{
		AIPlayer aiPlayer				= m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
		// Puts the pitcher at a fixed spot, then walks him to the pitcher position of the current
		// formation.
		aiPlayer.SetPosition( new Vector3(7, 0, 15) );

		FormationData formationData 	= GetFormationData( m_DefenseShiftID );	
		aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK);
		aiPlayer.InitSlowRunAI( formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_PITCHER ), 4, AI_RUN_TYPE.eART_WALK );
	}



	public void SetRepositionPitcher()
	{
		AIPlayer aiPlayer				= m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];

		FormationData formationData 	= GetFormationData( m_DefenseShiftID );	
		// Target is the pitcher spot of the current shift's formation.
		Vector3 playerPosition 			= formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
		aiPlayer.InitReposition( playerPosition );
	}


	public void SetDefencePullOut()
	{
		AIPlayer aiPlayer				= null;
		Vector3 pullOutBasePos			= Vector3.zero;

		// The home team heads to the first-base dugout base, any other type to the third-base one.
		if( m_DugOutType == TEAM_TYPE.eTM_HOME )
		{
			pullOutBasePos				= m_AIManager.m_1stDugBase.transform.position;
		}
		else
		{
			pullOutBasePos				= m_AIManager.m_3stDugBase.transform.position;
		}

		for( AIDEF_PLAYER_ROLE2 index = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; index < AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			// Truncating the float roll gives 0 below 1, 1 below 2, 2 below 3; the last else only
			// catches a roll of exactly 3.
			int motionType							= (int)UnityEngine.Random.Range(0f, 3f);
			aiPlayer								= m_DefenderLineUpList[(int)index];
			// The pitcher always walks off, overriding the roll.
			if( index == AIDEF_PLAYER_ROLE2.eADPR_PITCHER )
				motionType							= 0;

			if( motionType == 0 )		// 걷기 
			{
				aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK);
				aiPlayer.InitSlowRunAI( pullOutBasePos, 4, AI_RUN_TYPE.eART_WALK );
			}
			else if( motionType == 1 )	// 서서 손흔드러 그럭이다. 
			{
				aiPlayer.InitSlowRunAI( pullOutBasePos, 4, AI_RUN_TYPE.eART_WALK );
				aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK);
				aiPlayer.LookAt( pullOutBasePos, false );
				
			}
			else if( motionType == 2 )		// 달려갑니다. 
			{
				aiPlayer.InitSlowRunAI( pullOutBasePos, 2, AI_RUN_TYPE.eART_SLOW_RUN );
				aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN);
				aiPlayer.LookAt( pullOutBasePos, false );
			}
			else										// 슬로우 달리기 
			{
				aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_SLOW);
				aiPlayer.InitSlowRunAI( pullOutBasePos, 2, AI_RUN_TYPE.eART_SLOW_RUN );
			}
		}
	}

	public void CalcPitcherStrength( PITCHER_ADJ_STRENGTH adjStrength )
	{
		AIPlayer pitcher			= m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
		
		// 지치는 대응.
		switch( adjStrength )
		{
		// Throw, hit and home run all use the same factor from CommonSpirits, scaled by 3, 8 and
		// 12, so a home run costs four times what a throw does.
		case PITCHER_ADJ_STRENGTH.ePAS_THROW : 
			{
				// cr * (CR - 40) / 60 (0.0167 * ( CR - 40) )
				float strengthDec	= (pitcher.m_AIPlayerData.CommonSpirits() - 40 ) / 60;
				float currMinus		= 3.0f * strengthDec;
				pitcher.m_AIPlayerData.GetPlayerCardInfo().DecStamina( currMinus );
			}
			break;
		
		case PITCHER_ADJ_STRENGTH.ePAS_HIT : 
			{
				float strengthDec	= (pitcher.m_AIPlayerData.CommonSpirits() - 40 ) / 60;
				float currMinus		= 8.0f * strengthDec;
				pitcher.m_AIPlayerData.GetPlayerCardInfo().DecStamina( currMinus );
			}
			break;

		case PITCHER_ADJ_STRENGTH.ePAS_HOMERUN : 
			{
				float strengthDec	= (pitcher.m_AIPlayerData.CommonSpirits() - 40 ) / 60;
				float currMinus		= 12.0f * strengthDec;
				pitcher.m_AIPlayerData.GetPlayerCardInfo().DecStamina( currMinus );
			}
			break;


		case PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD :
			{
				// Holding a runner costs a flat amount from the game rule data and ignores the
				// pitcher's spirits.
				float currDec = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_CHECK_STRENGTHMINUS  );
				pitcher.m_AIPlayerData.GetPlayerCardInfo().DecStamina( currDec );
			}
			break;
		}
	}


	public void ApplyShadow( SHADOW_OPTION shOption )
	{
		// Walks the whole player dictionary, so bench players are switched too, not just the
		// lineups.
		if( shOption == SHADOW_OPTION.eSHO_NONE )
		{
			foreach( KeyValuePair<uint, AIPlayer > player in m_PlayerList )
			{
				player.Value.DisableShadow();
			}
		}
		else
		{
			foreach( KeyValuePair<uint, AIPlayer > player in m_PlayerList )
			{
				player.Value.ApplyPJShadow();																					   
			}
		}
	}

	// 배팅 순서에서 해당 선수의 위치.
	public int GetBatterCurrLineUP( AIPlayer aiPlayer )
	{
		// Matches by reference and returns -1 when absent; several callers index with the result
		// without checking.
		for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; ++index )
		{
			if( m_BatterLineUpList[index] == aiPlayer )
				return index;
		}
		return -1;
	}

	public int GetBatterCurrLineUP( uint cardID )
	{
		for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; ++index )
		{
			// Matches through each slot's m_AIPlayerData card ID, so every batting slot needs
			// simulation data attached.
			if( m_BatterLineUpList[index].m_AIPlayerData.GetPlayerCardInfo().GetCardID() == cardID )
				return index;
		}
		return -1;
	}

	public BPLAYER_DEF_POSITION GetPlayerPosition( AIPlayer aiPlayer )
	{
		// Maps a fielding slot to its card position; a player in no fielding slot, including null
		// or a bench player, is reported as DH.
		for( int index = 0; index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			if( m_DefenderLineUpList[index] != aiPlayer )
				continue;

			switch( (AIDEF_PLAYER_ROLE2)index )
			{
			case AIDEF_PLAYER_ROLE2.eADPR_CATCHER	: return BPLAYER_DEF_POSITION.eBPDP_CATCHER;
			case AIDEF_PLAYER_ROLE2.eADPR_PITCHER	: return BPLAYER_DEF_POSITION.eBPDP_PITCHER;
			case AIDEF_PLAYER_ROLE2.eADPR_FBMAN		: return BPLAYER_DEF_POSITION.eBPDP_1STBASE;
			case AIDEF_PLAYER_ROLE2.eADPR_SBMAN		: return BPLAYER_DEF_POSITION.eBPDP_2STBASE;
			case AIDEF_PLAYER_ROLE2.eADPR_TBMAN		: return BPLAYER_DEF_POSITION.eBPDP_3STBASE;
			case AIDEF_PLAYER_ROLE2.eADPR_SSMAN		: return BPLAYER_DEF_POSITION.eBPDP_SSMAN;
			case AIDEF_PLAYER_ROLE2.eADPR_LFMAN		: return BPLAYER_DEF_POSITION.eBPDP_LFMAN;
			case AIDEF_PLAYER_ROLE2.eADPR_CFMAN		: return BPLAYER_DEF_POSITION.eBPDP_CFMAN;
			case AIDEF_PLAYER_ROLE2.eADPR_RFMAN		: return BPLAYER_DEF_POSITION.eBPDP_RFMAN;
			}
		}
		return BPLAYER_DEF_POSITION.eBPDP_DH;
	}

	public BATTER_LINEUP GetBatterNextLineUP()
	{
		// Returns m_BatterCurrLineUP, the order index that SetNextBatterOrder last advanced.
		return m_BatterCurrLineUP;
	}

	public AIPlayer GetBatter( BATTER_LINEUP lineup )
	{
		// The modulo wraps out-of-range orders; eBL_MAX + 1 gives index 1.
		int index				= (int)lineup % (int)BATTER_LINEUP.eBL_MAX;
		return m_BatterLineUpList[index];
	}

	public AIPlayer GetBatter()
	{
		return m_BatterLineUpList[(int)m_BatterCurrLineUP];
	}

	public AIPlayer GetPitcher()
	{
		return m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
	}

	public AIPlayer GetCatcher()
	{
		return m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER];
	}

	public AIPlayer GetDHBatter()
	{
		// First batting slot whose current game position is DH; null when no one bats as DH.
		for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; ++index )
		{
			if( m_BatterLineUpList[index].m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_DH )
				return m_BatterLineUpList[index];
		}
		return null;
	}

	public AIPlayer GetCurrentBatter()
	{
		return m_PlayerBatter;
	}

	public AIPlayer GetSubPitcher( int index )
	{
		return m_SubPitcherList[index];
	}

	public AIPlayer GetSubBatter( int index )
	{
		return m_SubBatterList[index];
	}

	// 이닝 점수
	public void AddInningScore( int inning )
	{
		// Inning scores, hits, runs and balls all live on m_AITeam, so replacing it through
		// SetSimulationTeamData replaces these counts too.
		m_AITeam.AddScore( inning );
	}

	public int GetInningScore( int inning )
	{
		// Innings not yet recorded read as 0 instead of indexing past the list.
		if( inning >= m_AITeam.m_InningScore.Count )
			return 0;

		return m_AITeam.m_InningScore[inning];
	}

	public void SetInningScore( int inning, int score )
	{
		// Pads the list with zeros up to the inning. Example: with 2 entries, SetInningScore(4, 3)
		// adds zeros at 2, 3 and 4, then sets index 4 to 3.
		while( m_AITeam.m_InningScore.Count <= inning )
		{
			m_AITeam.m_InningScore.Add( 0 );
		}
		m_AITeam.m_InningScore[inning] = score;
	}

	public void AddHit()
	{
		m_AITeam.m_HCount++;
	}

	public int GetHit()
	{
		return m_AITeam.m_HCount;
	}

	public void SetHit( int hit )
	{
		m_AITeam.m_HCount	= hit;
	}

	public void AddRun()
	{
		m_AITeam.m_Score++;
	}

	public int GetRun()
	{
		return m_AITeam.m_Score;
	}

	public void SetRun( int run )
	{
		m_AITeam.m_Score	= run;
	}

	public void AddBall()
	{
		m_AITeam.m_BBCount++;
	}

	public int GetBall()
	{
		return m_AITeam.m_BBCount;
	}

	public void SetBall( int ball )
	{
		m_AITeam.m_BBCount	= ball;
	}

	public void ActiveNameCard( bool bActive )
	{
		BipedLinker linker		= null;
		// Toggles name and attribute cards for fielders and then batters; a player in both arrays
		// is set twice to the same value.
		for( int index = 0; index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			linker				= m_DefenderLineUpList[index].GetBipedLinker();
			if( linker != null )
			{
				linker.ActiveNameCard( bActive );
				linker.ActiveAttrCard( bActive );
			}
		}

		for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; ++index )
		{
			linker				= m_BatterLineUpList[index].GetBipedLinker();
			if( linker != null )
			{
				linker.ActiveNameCard( bActive );
				linker.ActiveAttrCard( bActive );
			}
		}
	}

	public void ClearAttrText2Defense()
	{
		BipedLinker linker		= null;
		for( int index = 0; index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; ++index )
		{
			linker				= m_DefenderLineUpList[index].GetBipedLinker();
			if( linker != null )
			{
				// The label is a string-table entry followed by the integer defence value.
				int defence		= (int)m_DefenderLineUpList[index].m_AIPlayerData.CommonDefence();
				string text		= string.Format( "{0} {1}", BCommonStringTBL.GetStringG( 1015048 ), defence );
				m_DefenderLineUpList[index].GetBipedLinker().SetAttrText( text );
			}
		}
	}

	public void ClearAttrText2Attack()
	{
		BipedLinker linker		= null;
		for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; ++index )
		{
			linker				= m_BatterLineUpList[index].GetBipedLinker();
			if( linker != null )
			{
				// Speed is read for the player's current AI role, so the same player can show a
				// different value as hitter or runner.
				int speed		= (int)m_BatterLineUpList[index].m_AIPlayerData.CommonSpeed( m_BatterLineUpList[index].GetAIRole() );
				string text		= string.Format( "{0} {1}", BCommonStringTBL.GetStringG( 1015047 ), speed );
				m_BatterLineUpList[index].GetBipedLinker().SetAttrText( text );
			}
		}
	}

	public void UpdateTeamCalcAIStat()
	{
		// Only the user's own team recalculates stats and attribute text, for every registered
		// player.
		if( m_TeamID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
		{
			foreach( KeyValuePair<uint, AIPlayer > player in m_PlayerList )
			{
				player.Value.CalcAIStat();
				player.Value.UpdateAttrText();
			}
		}
	}

	// 투수 교체 가능 여부 (NL 리그는 9번 타자가 투수여야 한다)
	public bool PitcherChangeCheck()
	{
		// AL always allows a change; any other league requires the ninth batter to be a pitcher
		// card.
		if( m_AITeam.m_eLeague == TEAM_LEAGUE.AL )
			return true;

		if( false == m_BatterLineUpList[(int)BATTER_LINEUP.eBL_NUM_9].GetCardBaseInfo().IsPitcher() )
			return false;

		return true;
	}

	public bool MyTeamDefencePositionCheck()
	{
		for( int index = 0; index < m_BatterLineUpList.Length; ++index )
		{
			// Fails when any non-pitcher in the batting order has a position stat of zero or less;
			// pitchers are exempt.
			if( false == m_BatterLineUpList[index].GetCardBaseInfo().IsPitcher() &&
				m_BatterLineUpList[index].m_AIPlayerData.GetPositionStat() <= 0 )
			{
				return false;
			}
		}
		return true;
	}

	public void GetSubPitcherIDList( out uint[] cardList )
	{
		// Non-null IDs are packed to the front with zeros after. Example: {null, A, null, B, null,
		// null} gives {A, B, 0, 0, 0, 0}.
		cardList			= new uint[m_SubPitcherList.Length];
		int count			= 0;
		foreach( AIPlayer player in m_SubPitcherList )
		{
			if( player != null )
				cardList[count++]	= player.GetCardID();
		}
	}

	public void GetSubBatterIDList( out uint[] cardList )
	{
		cardList			= new uint[m_SubBatterList.Length];
		int count			= 0;
		foreach( AIPlayer player in m_SubBatterList )
		{
			if( player != null )
				cardList[count++]	= player.GetCardID();
		}
	}

	public void GetBatterLineUpIDList( out uint[] cardList )
	{
		// No null filter here, so positions match the batting order and every slot must be filled.
		cardList			= new uint[m_BatterLineUpList.Length];
		int count			= 0;
		foreach( AIPlayer player in m_BatterLineUpList )
		{
			cardList[count++]		= player.GetCardID();
		}
	}

	public void GetDefenderLineUpIDList( out uint[] cardList )
	{
		cardList			= new uint[m_DefenderLineUpList.Length];
		int count			= 0;
		foreach( AIPlayer player in m_DefenderLineUpList )
		{
			cardList[count++]		= player.GetCardID();
		}
	}
}


/// <summary>
/// Keeps the state of one Match Day game against the AI team in a single Singlton instance that the
/// static methods share. SetMatchDayTeam stores the schedule data and the best record it receives.
/// It sets the DH rule from the home team's league and then builds the AI roster with
/// CaculateAITeam. InitTeam later picks a starting pitcher through SetRandomStartPitcher and resets
/// the player's cards. During play, CaculateCurrentGamePoint adds per-event points; afterwards
/// CaculateGameRecord totals both teams, and SetTotalPoint decides whether that total replaces the
/// stored best.
/// </summary>
public class MatchDayManager : Singlton<MatchDayManager>
{
	/// <summary>
	/// Roster sizes for the AI arrays below; CaculateAITeam fills each slot, except that with the
	/// DH it fills only five sub batters.
	/// </summary>
	public const int BatterCount = 9;
	public const int PitcherCount = 5;
	public const int SubBatterCount = 6;	
	public const int SubPitcherCount = 6;
	/// <summary>
	/// One entry per MATCHDAYRECORD value, indexed by casting the enum; GetMatchdayRecordString has
	/// a label for each of the ten.
	/// </summary>
	const int RecordCount = 10;
	
	/// <summary>
	/// CaculateAITeam loads this team's table data and stamps its id on every AI card it builds.
	/// </summary>
	public int AITeam = 0;
	/// <summary>
	/// Decides which team's league sets the DH rule and which simulation team CaculateGameRecord
	/// treats as the player's.
	/// </summary>
	public bool bAway = false;
	public bool bDH = false;

	public MAtchDay_TeamInfo AITeamInfo;	
	public int AIteamRate = 0;
	public int RematchCount = 0;
	public int rank;
	public byte RecordAITeamRate = 0;
	/// <summary>
	/// Index into the AI team's starting pitchers; without the DH it also selects the card in the
	/// ninth batting slot.
	/// </summary>
	public int rot = 0;
	public string DayString;
	public string OtherTeamName;
	public int OtherPoint = 0;
	public int OtherRank = 0;
	public byte OtherTeamUID = 0;
	
	/// <summary>
	/// Running total for the game in progress; InitOtherTeam resets it and each
	/// CaculateCurrentGamePoint call adds to it.
	/// </summary>
	public int nCurrentGamePoint = 0;
	
	public PlayerCard[] m_StartingBatterList = new PlayerCard[BatterCount];
	public PlayerCard[] m_StartingPitcherList = new PlayerCard[PitcherCount];
	public PlayerCard[] m_SubBatterList = new PlayerCard[SubBatterCount];
	public PlayerCard[] m_SubPitcherList = new PlayerCard[SubPitcherCount];
	
	public MyTeamPlayerCardManager m_OtherTeamLineUp = new MyTeamPlayerCardManager(); // 	상대팀 정보를 가지고 있는 인스턴스입니다
	
	/// <summary>
	/// Total of the latest finished game, while point below holds the best total; both start at
	/// -1000 until they are set.
	/// </summary>
	public int CurrentPoint = -1000;
	public int[] MyteamRecord = new int[RecordCount];
	public int[] OtherteamRecord = new int[RecordCount];
	
	/// <summary>
	/// Per-record breakdown behind the best total in point; SetMatchDayTeam loads it and
	/// SetTotalPoint overwrites it together with point.
	/// </summary>
	public int[] MyteamTopRecord = new int[RecordCount];
	public int[] OtherteamTopRecord = new int[RecordCount];
	public int point = -1000;
	
	public int TeamBuff = 1; // CityBonusTbl을 참조해 얻어온 Index값을 Shift연산해 세팅합니다
	
	public bool m_HandPlay = true; // 수동 Play인지 / 쿠폰 Play인지를 구분합니다
	
	
	/// <summary>
	/// Gives the opponent lineup default data only while it is not yet loaded, but resets the
	/// running game point on every call.
	/// </summary>
	public static void InitOtherTeam()
	{
		// 상대팀 기본정보를 세팅합니다
		if(Singlton<MatchDayManager>.I.m_OtherTeamLineUp.IsLoaded() == false)
		{
			Singlton<MatchDayManager>.I.m_OtherTeamLineUp.SetDefaultMyTeamData(1);
			Singlton<MatchDayManager>.I.m_OtherTeamLineUp.EndLoaded();
		}
		
		Singlton<MatchDayManager>.I.nCurrentGamePoint = 0;
	}
	
	/// <summary>
	/// Both record arrays need at least ten entries, one per record type. When the player is away,
	/// the enemy is the home team, so its league decides the DH. CaculateAITeam runs last because
	/// it reads the AITeam and bDH values set here.
	/// </summary>
	public static void SetMatchDayTeam(int year, int month, int day, int type, int EnemyTeam, 
											bool IsAway, int rank, int point, byte enemyTeamRate, short[] mytemareocrd, short[] enemytemarecord, short sPlaycount)
	{
		// Shown as month/day/year with no zero padding.
		Singlton<MatchDayManager>.I.DayString = month.ToString() + "/" + day.ToString() + "/" + year.ToString();
		Singlton<MatchDayManager>.I.AITeam = EnemyTeam;
		Singlton<MatchDayManager>.I.bAway = IsAway;
		TEAM_LEAGUE eTargetLeague;
		if( IsAway )
		{
			eTargetLeague = Utility.GetLeague( (byte)EnemyTeam );
		}
		else
		{
			eTargetLeague = Utility.GetLeague( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID );
		}

		// Any league other than NL plays with the DH.
		if( eTargetLeague == TEAM_LEAGUE.NL )
		{
			Singlton<MatchDayManager>.I.bDH = false;
		}
		else
		{
			Singlton<MatchDayManager>.I.bDH = true;
		}
		Singlton<MatchDayManager>.I.rank = rank;
		Singlton<MatchDayManager>.I.point = point;
		Singlton<MatchDayManager>.I.RecordAITeamRate = enemyTeamRate;
		
		for(int i = 0; i < RecordCount; ++i)
		{
			Singlton<MatchDayManager>.I.MyteamTopRecord[i] = mytemareocrd[i];
			Singlton<MatchDayManager>.I.OtherteamTopRecord[i] = enemytemarecord[i];
		}
		
		// This count also controls SetTotalPoint: at zero or below, any new total replaces the
		// stored best.
		Singlton<MatchDayManager>.I.RematchCount = (int)sPlaycount;
		CaculateAITeam();
	}
	
	/// <summary>
	/// Rereads the team and kind info as CaculateAITeam does, then picks the rotation index.
	/// Without the DH it changes only the card and player ids of the ninth batting slot, so that
	/// slot must already hold a card created by CaculateAITeam; batting order and position stay as
	/// they were set.
	/// </summary>
	static void SetRandomStartPitcher()
	{
		Singlton<MatchDayManager>.I.rot = NGUITools.RandomRange(0, 4);
		Singlton<MatchDayManager>.I.AITeamInfo = MatchDay_TeamTBL.GetMatchDayTeam(Singlton<MatchDayManager>.I.AITeam);		
		
		MatchDay_PlayerKindInfo info = MatchDay_PlayerKindTBL.GetMatchDayTeam(Singlton<MatchDayManager>.I.AITeam, (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());
		Singlton<MatchDayManager>.I.AIteamRate = (int)info.AiTeamRate;
		BPlayerCard card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_StartingPitcher[Singlton<MatchDayManager>.I.rot], info.m_StartingPitcher[Singlton<MatchDayManager>.I.rot]);
		
		if(Singlton<MatchDayManager>.I.bDH == false)
		{	// DH가 아니면 9번타순에 투수가 들어가야 합니다
			Singlton<MatchDayManager>.I.m_StartingBatterList[BatterCount - 1].SetCardID(card.m_UID);
			Singlton<MatchDayManager>.I.m_StartingBatterList[BatterCount - 1].SetPlayerID(card.m_PlayerUID);
		}
	}

	/// <summary>
	/// Prepares the player's team: turns off league mode and clears today's records. It gives each
	/// equipped batter, listed with the DH layout, and each pitcher stamina and max stamina equal
	/// to the card's base strength and a fresh random condition.
	/// </summary>
	public static void InitTeam()
	{
		SetRandomStartPitcher();
		
		GlobalData.g_bLeagueMode = false;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
		
		// 매치데이 인륜력 초기화
		PlayerCard[] cards = null;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out cards, BATTER_TYPE.DH);
		for(int i = 0; i < cards.Length; ++i)
		{
			BPlayerCardBaseInfo cc = new BPlayerCardBaseInfo();
			cc.initialize(cards[i].GetCardID());
			cards[i].SetStamina(cc.GetCommonStrength());
			cards[i].SetMaxStamina(cc.GetCommonStrength());
			cards[i].SetExCondition(cc.GetRandomCondition());
		}

		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out cards);
		for(int i = 0; i < cards.Length; ++i)
		{
			BPlayerCardBaseInfo cc = new BPlayerCardBaseInfo();
			cc.initialize(cards[i].GetCardID());
			cards[i].SetStamina(cc.GetCommonStrength());
			cards[i].SetMaxStamina(cc.GetCommonStrength());
			cards[i].SetExCondition(cc.GetRandomCondition());
		}
	}
	
	/// <summary>
	/// The point table rows start at 1, so record type 0 reads row 1. With 3 of a record for the
	/// player at weight 10 and 2 for the opponent at weight 4, the result is 30 + 8 = 38.
	/// </summary>
	public static int GetPoint(MATCHDAYRECORD etype)
	{
		MatchDay_RecordPointInfo tblinfo = MatchDayRecordPointTBL.GetRecordPointInfo((int)etype + 1);
		int my = Singlton<MatchDayManager>.I.MyteamRecord[(int)etype] * tblinfo.MyteamPoint;
		int other = Singlton<MatchDayManager>.I.OtherteamRecord[(int)etype] * tblinfo.OtherTeamPoint;
		return my + other;
	}
	
	/// <summary>
	/// The away side bats in the top half and the home side in the bottom, so the player's weight
	/// applies while the player's side bats. The points are added to nCurrentGamePoint and returned
	/// with a plus sign only when positive: 5 gives "+5", 0 gives "0", -3 gives "-3".
	/// </summary>
	public static string CaculateCurrentGamePoint(MATCHDAYRECORD etype, out string typename, out int point, INNING_TYPE eInningType)
	{
		MatchDay_RecordPointInfo tblinfo = MatchDayRecordPointTBL.GetRecordPointInfo((int)etype + 1);
		point = 0;
		typename = BCommonStringTBL.GetStringG(tblinfo.Name);
		
		// Match Day는 두팀(점수) 모드 기준으로 평가한다 
		if(GlobalData.IsMyHomeGround() == true)
		{	// 홈일경우
			if(eInningType == INNING_TYPE.eIT_TOP)
			{	// 초에 공격은 어웨이
				point = tblinfo.OtherTeamPoint;
			}
			else
			{	// 말에 공격은 홈			
				point = tblinfo.MyteamPoint;		
			}
		}
		else
		{	// 어웨이일 경우
			if(eInningType == INNING_TYPE.eIT_TOP)
			{
				point = tblinfo.MyteamPoint;		
			}
			else
			{
				point = tblinfo.OtherTeamPoint;
			}
		}
		
		Singlton<MatchDayManager>.I.nCurrentGamePoint += point;
		if(point > 0)
		{
			return "+" + point.ToString();
		}

		return point.ToString();
	}
	
	/// <summary>
	/// Same scoring, with the half inning taken from the running simulation.
	/// </summary>
	public static string CaculateCurrentGamePoint(MATCHDAYRECORD etype, out string typename, out int point)
	{
		AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;
		return CaculateCurrentGamePoint( etype, out typename, out point, manager.m_InningType );
	}
	
	/// <summary>
	/// Always stores the total in CurrentPoint. It becomes the best, with its breakdown, only when
	/// strictly higher or when RematchCount is zero or less: with a best of 120 and RematchCount 2,
	/// neither 100 nor 120 replaces it.
	/// </summary>
	public static void SetTotalPoint(int point)
	{
		Singlton<MatchDayManager>.I.CurrentPoint = point;
		if(point > Singlton<MatchDayManager>.I.point || Singlton<MatchDayManager>.I.RematchCount <= 0)
		{
			Singlton<MatchDayManager>.I.point = point;
			for(int i = 0; i < RecordCount; ++i)
			{
				Singlton<MatchDayManager>.I.MyteamTopRecord[i] = Singlton<MatchDayManager>.I.MyteamRecord[i];
				Singlton<MatchDayManager>.I.OtherteamTopRecord[i] = Singlton<MatchDayManager>.I.OtherteamRecord[i];
			}
		}
	}
	
	/// <summary>
	/// Raises the value by 5% when every bit of eType is set in TeamBuff, so 200 becomes 210;
	/// otherwise the value comes back unchanged.
	/// </summary>
	public static float GetTeamBuff(eBUFF_TYPE eType, float orig)
	{
		if(((int)eType & Singlton<MatchDayManager>.I.TeamBuff) == (int)eType)
		{
			float value = orig + orig * 0.05f;
			return value;
		}

		return orig;
	}

	/// <summary>
	/// Fills MyteamRecord and OtherteamRecord from the finished simulation, choosing the player's
	/// side from bAway. SetTotalPoint copies these arrays as the new best, so they must be filled
	/// before it runs.
	/// </summary>
	public static void CaculateGameRecord()
	{
		AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;
		AISimulationTeam my = null;
		AISimulationTeam other = null;
		if(Singlton<MatchDayManager>.I.bAway == false)
		{
			my = manager.m_Team[(int)TEAM.HOME];
			other = manager.m_Team[(int)TEAM.AWAY];
		}
		else
		{
			my = manager.m_Team[(int)TEAM.AWAY];
			other = manager.m_Team[(int)TEAM.HOME];
		}
		
		Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.SCORE] = my.m_Score;
		CaculateTotalRecord(my, PLAYERCARD_RECORD.HIT1 , out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.HIT1]);
		CaculateTotalRecord(my, PLAYERCARD_RECORD.HIT2 , out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.HIT2]);
		CaculateTotalRecord(my, PLAYERCARD_RECORD.HIT3 , out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.HIT3]);
		CaculateTotalRecord(my, PLAYERCARD_RECORD.HOMERUN , out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.HOMERUN]);
		CaculateTotalRecord(my, PLAYERCARD_RECORD.STRIKEOUTS , out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.STRIKEOUT]);
		CaculateTotalRecord(my, PLAYERCARD_RECORD.STEAL_SUCCESS , out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.STEAL]);
		// The walk entry adds walks and hit-by-pitch together, so it is zeroed first and data
		// serves as scratch for both reads.
		Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.BASEONBALL] = 0;
		int data = 0;
		CaculateTotalRecord(my, PLAYERCARD_RECORD.BALLS , out data);	// 볼넷
		Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.BASEONBALL] += data;
		CaculateTotalRecord(my, PLAYERCARD_RECORD.HITBYPITCH , out data);	// 사구
		Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.BASEONBALL] += data;
		CaculateTotalRecord(my, PLAYERCARD_RECORD.CG , out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.PITCHCOMPLETE]);
		CaculateTotalRecord(my, PLAYERCARD_RECORD.SHO , out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.SHUTOUT]);
		Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.SCORE] = other.m_Score;
		CaculateTotalRecord(other, PLAYERCARD_RECORD.HIT1 , out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.HIT1]);
		CaculateTotalRecord(other, PLAYERCARD_RECORD.HIT2 , out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.HIT2]);
		CaculateTotalRecord(other, PLAYERCARD_RECORD.HIT3 , out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.HIT3]);
		CaculateTotalRecord(other, PLAYERCARD_RECORD.HOMERUN , out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.HOMERUN]);
		CaculateTotalRecord(other, PLAYERCARD_RECORD.STRIKEOUTS , out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.STRIKEOUT]);
		CaculateTotalRecord(other, PLAYERCARD_RECORD.STEAL_SUCCESS , out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.STEAL]);
		Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.BASEONBALL] = 0;
		CaculateTotalRecord(other, PLAYERCARD_RECORD.BALLS , out data);	// 볼넷
		Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.BASEONBALL] += data;
		CaculateTotalRecord(other, PLAYERCARD_RECORD.HITBYPITCH , out data);	// 사구
		Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.BASEONBALL] += data;
		CaculateTotalRecord(other, PLAYERCARD_RECORD.CG , out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.PITCHCOMPLETE]);
		CaculateTotalRecord(other, PLAYERCARD_RECORD.SHO , out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.SHUTOUT]);
	}
	
	/// <summary>
	/// Sums one record type over a team in this order: starting batters who are not pitchers, then
	/// subs that have base info, are not pitchers and have a card id above zero, then the current
	/// pitcher and every sub pitcher. Pitchers in batting slots are counted only through the
	/// pitcher fields.
	/// </summary>
	static void CaculateTotalRecord(AISimulationTeam team, PLAYERCARD_RECORD eType, out int data)
	{
		data = 0;
		for(int i = 0; i < team.m_BatterLineup.Length; ++i)
		{
			if(team.m_BatterLineup[i].GetPlayerCardBaseInfo().IsPitcher() == false)
			{
				data += team.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(eType);
			}
		}
		
		for(int i = 0; i < team.m_BatterSub.Length; ++i)
		{
			if( team.m_BatterSub[i].GetPlayerCardBaseInfo() != null )
			{
				if( team.m_BatterSub[i].GetPlayerCardBaseInfo().IsPitcher() == false && team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0 )
				{
					data += team.m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(eType);
				}
			}
		}
		
		data += team.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(eType);
		for(int i = 0; i < team.m_PitcherSub.Length; ++i)
		{
			data += team.m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(eType);
		}
	}
	
	/// <summary>
	/// Rebuilds the AI roster from the team table and from kind info chosen by the player's average
	/// team rate, pairing entries at the same index for each card lookup. Missing PlayerCard
	/// objects are created once, then cleared and reused on later calls.
	/// </summary>
	public static void CaculateAITeam()
	{
		Singlton<MatchDayManager>.I.AITeamInfo = MatchDay_TeamTBL.GetMatchDayTeam(Singlton<MatchDayManager>.I.AITeam);		
		
		MatchDay_PlayerKindInfo info = MatchDay_PlayerKindTBL.GetMatchDayTeam(Singlton<MatchDayManager>.I.AITeam, (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());
		Singlton<MatchDayManager>.I.AIteamRate = (int)info.AiTeamRate;
		
		BPlayerCard card;
		// Every starting pitcher gets defense position 1 and the AI team id.
		for(int i = 0; i < PitcherCount; ++i)
		{
			if(Singlton<MatchDayManager>.I.m_StartingPitcherList[i] == null)
			{
				Singlton<MatchDayManager>.I.m_StartingPitcherList[i] = new PlayerCard();
			}
			
			card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_StartingPitcher[i], info.m_StartingPitcher[i]);
			Singlton<MatchDayManager>.I.m_StartingPitcherList[i].Clear();
			Singlton<MatchDayManager>.I.m_StartingPitcherList[i].ClearRecord();
			Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetCardID(card.m_UID);
			Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetPlayerID(card.m_PlayerUID);
			Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetDefensePosition(1);
			Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
		}

		// With the DH, all nine slots use the DH lineup and positions. Without it, slot nine takes
		// the starter at rot, the other slots take the non-DH lineup, and positions come from the
		// non-DH table. Batting order is the index plus one.
		for(int i = 0; i < BatterCount; ++i)
		{
			if(Singlton<MatchDayManager>.I.bDH == true) 
			{
				card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_StartingBatterLineUp[i], info.m_StartingBatterLineUp[i]);
			}
			else if(i == (int)BatterCount - 1)
			{
				card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_StartingPitcher[Singlton<MatchDayManager>.I.rot], info.m_StartingPitcher[Singlton<MatchDayManager>.I.rot]);
			}
			else
			{
				card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_NDHStartingBatterLineUp[i], info.m_NDHStartingBatterLineUp[i]);
			}
			
			if(Singlton<MatchDayManager>.I.m_StartingBatterList[i] == null)
			{
				Singlton<MatchDayManager>.I.m_StartingBatterList[i] = new PlayerCard();
			}
			Singlton<MatchDayManager>.I.m_StartingBatterList[i].Clear();
			Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetCardID(card.m_UID);
			Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetPlayerID(card.m_PlayerUID);
			Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetBattingOrder(i + 1);
			Singlton<MatchDayManager>.I.m_StartingBatterList[i].ClearRecord();
			
			if(Singlton<MatchDayManager>.I.bDH == true)
			{
				Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetDefensePosition((int)Singlton<MatchDayManager>.I.AITeamInfo.m_BatterPosition[i]);
			}
			else
			{
				Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetDefensePosition((int)Singlton<MatchDayManager>.I.AITeamInfo.m_NDHBatterPosition[i]);
			}
			
			Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
		}
		
		// With the DH only five sub batters are filled, and the sixth array entry is left as it
		// was.
		int count = SubBatterCount;
		if(Singlton<MatchDayManager>.I.bDH == true)
		{
			count--;	// DH는 서브타자 수가 5명
		}
		for(int i = 0; i < count; ++i)
		{
			if(Singlton<MatchDayManager>.I.bDH == true)
			{
				card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_SubBatter[i], info.m_SubBatter[i]);
			}
			else
			{
				card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_NDHSubBatter[i], info.m_NDHSubBatter[i]);			
			}
			
			if(Singlton<MatchDayManager>.I.m_SubBatterList[i] == null)
			{
				Singlton<MatchDayManager>.I.m_SubBatterList[i] = new PlayerCard();
			}
			Singlton<MatchDayManager>.I.m_SubBatterList[i].Clear();
			Singlton<MatchDayManager>.I.m_SubBatterList[i].SetCardID(card.m_UID);
			Singlton<MatchDayManager>.I.m_SubBatterList[i].SetPlayerID(card.m_PlayerUID);
			Singlton<MatchDayManager>.I.m_SubBatterList[i].SetDefensePosition(100);
			Singlton<MatchDayManager>.I.m_SubBatterList[i].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
			Singlton<MatchDayManager>.I.m_SubBatterList[i].ClearRecord();
		}
		
		// All six sub pitchers are filled the same way under either rule.
		for(int i = 0; i < SubPitcherCount; ++i)
		{
			card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_SubPitcher[i], info.m_SubPitcher[i]);
			if(Singlton<MatchDayManager>.I.m_SubPitcherList[i] == null)
			{
				Singlton<MatchDayManager>.I.m_SubPitcherList[i] = new PlayerCard();
			}
			Singlton<MatchDayManager>.I.m_SubPitcherList[i].Clear();
			Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetCardID(card.m_UID);
			Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetPlayerID(card.m_PlayerUID);
			Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetDefensePosition(101);
			Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
			Singlton<MatchDayManager>.I.m_SubPitcherList[i].ClearRecord();
		}
	}
	
	/// <summary>
	/// Any value outside the ten cases returns an empty string.
	/// </summary>
	public static string GetMatchdayRecordString( MATCHDAYRECORD etype )
	{
		switch(etype)
		{
		case MATCHDAYRECORD.SCORE: return BCommonStringTBL.GetStringG(1015030);
		case MATCHDAYRECORD.HIT1: return BCommonStringTBL.GetStringG(1170013);	// 안타 H
		case MATCHDAYRECORD.HIT2: return BCommonStringTBL.GetStringG(1014031);	// 2루타 2B
		case MATCHDAYRECORD.HIT3: return BCommonStringTBL.GetStringG(1014032);	// 3루타 3B
		case MATCHDAYRECORD.HOMERUN: return BCommonStringTBL.GetStringG(1014029);	//  홈런 HR		
		case MATCHDAYRECORD.STRIKEOUT: return BCommonStringTBL.GetStringG(1009071);	//  삼진 K
		case MATCHDAYRECORD.STEAL: return BCommonStringTBL.GetStringG(1014033);	// 도루 SB
		case MATCHDAYRECORD.BASEONBALL: return BCommonStringTBL.GetStringG(1009072);	// 볼넷 BB
		case MATCHDAYRECORD.PITCHCOMPLETE: return BCommonStringTBL.GetStringG(1014046);	// 완투 CG
		case MATCHDAYRECORD.SHUTOUT: return BCommonStringTBL.GetStringG(1014047);	// 완봉 SHO
		}
		
		return string.Empty;
	}
}

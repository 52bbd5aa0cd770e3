/*
 * Wraps one player card for the AI game simulation. It copies a card in, derives ability values
 * from base card info, added stats, uniform items, game condition, stamina and team or season
 * buffs, and records per-game events and stamina loss on its own card. SetPlayerCardInfo must run
 * with a card ID above zero before any stat method, because m_pCardBaseInfo is only created there.
 * Most stats come in pairs: an Orig method builds the raw value clamped to 40..100, and the public
 * wrapper adds team and season buffs and clamps again. Composite stats such as catch range,
 * strikeout and base running average or scale these values.
 */
using UnityEngine;

public class AISimulationPlayer 
{
	//! 플레이어 카드 정보
	private PlayerCard 					m_PlayerCard = new PlayerCard();
	//! 기본 카드 정보
	private BPlayerCardBaseInfo 		m_pCardBaseInfo;

	//! 투수일때 교체 슬롯
	public BPLAYER_RP_SLOT 				m_ReliefSlot = BPLAYER_RP_SLOT.eBRPS_START;

	//! 야수일때 수비 위치
	public Vector3						m_DefensePosition = new Vector3(0.0f, 0.0f, 0.0f);

	//! 홀드 조건 아웃 카운트
	public int							m_HoldConditionOutCount = 0;

	
	/// <summary>
	/// Resets the card and the simulation-only fields; m_pCardBaseInfo is left as is, so the
	/// previous card's base info stays until SetPlayerCardInfo replaces it.
	/// </summary>
	public void Init()
	{
		m_PlayerCard.Init();

		m_ReliefSlot = BPLAYER_RP_SLOT.eBRPS_START;
		m_HoldConditionOutCount = 0;
		
		m_DefensePosition = new Vector3(0.0f, 0.0f, 0.0f);
	}
	
	public void SetPlayerCardInfo(PlayerCard playerCard, bool bStarting)
	{
		// A card ID of zero or less skips everything, so the previously held card and base info
		// remain in place.
		if(playerCard.GetCardID() > 0)
		{
			m_PlayerCard.SetCardInfo(playerCard);
			m_PlayerCard.SetLinkRecord(playerCard);
			// The GAMES record is set, not added, to 1 for a starter and 0 for a bench player, so
			// a later call overwrites it.
			int nStarting = bStarting == true ? 1 : 0;
			m_PlayerCard.SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, nStarting);

			// Base info is rebuilt from the card ID on every call; its common strength becomes the
			// stamina maximum below.
			m_pCardBaseInfo = new BPlayerCardBaseInfo();
			m_pCardBaseInfo.initialize(playerCard.GetCardID());

			// League mode keeps a separate league stamina pool, and test mode refills stamina only
			// outside league mode.
			if ( GlobalData.g_bLeagueMode )
			{
				m_PlayerCard.SetMaxLeagueStamina(m_pCardBaseInfo.GetCommonStrength());
			}
			else
			{
				m_PlayerCard.SetMaxStamina(m_pCardBaseInfo.GetCommonStrength());
				if(GlobalData.g_bTestMode == true)
				{
					m_PlayerCard.SetFullStamina();
				}
			}
		}
	}

	public PlayerCard GetPlayerCardInfo()
	{
		return m_PlayerCard;
	}
	
	public BPlayerCardBaseInfo GetPlayerCardBaseInfo()
	{
		return m_pCardBaseInfo;
	}

	/// <summary>
	/// Stolen-base throw stat is the plain average, e.g. position 80 and throw 60 give 70.
	/// </summary>
	public float GetSBThrowStat()
	{
		return ((GetPositionStat() + CommonThrow()) / 2.0f);
	}

	public float GetCatchRange()
	{
		// Example: defence 70, position 80, throw 60 gives (70 + 40 + 30) / 2 = 70; the stat then
		// drives the range twice, through the interpolation weight and through the linear
		// stat-per-range term.
		float fStat = (CommonDefence() + (GetPositionStat() / 2.0f) + (CommonThrow() / 2.0f)) / 2.0f;
		float fMinRange = 0.0f, fMaxRange = 0.0f;
		
		// The weight comes from fStat measured against the 40..100 band; Mathf.Lerp clamps it to
		// 0..1, so range never leaves min..max before the linear term is added.
		float t = Utility.Rate(40, 100, fStat);
		
		float fCatchRange = 0.0f;
		
		//! 외야수
		if((m_PlayerCard.GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPSC_FIELDER_LEFTFIELD) ||
		   (m_PlayerCard.GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPSC_FIELDER_CENTERFIELD) ||
		   (m_PlayerCard.GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPSC_FIELDER_RIGHTFIELD))
		{
			fMinRange = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_RANGE_MIN);
			fMaxRange = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_RANGE_MAX);
			
			fCatchRange = Mathf.Lerp(fMinRange, fMaxRange, t); 
			fCatchRange += fStat * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_STAT_PER_RANGE);
		}
		else	//내야
		{
			fMinRange = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_RANGE_MIN);
			fMaxRange = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_RANGE_MAX);
			
			fCatchRange = Mathf.Lerp( fMinRange, fMaxRange, t );
			fCatchRange += fStat * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_STAT_PER_RANGE);
		}
		
		return fCatchRange;
	}

	//! 수비 범위 안에 있는지 확인
	public bool IsCatch(Vector3 pos)
	{
		float fCatchRange = GetCatchRange();
		
		// Distance is full 3D, so height counts, and the comparison is strict: a ball exactly at
		// the range edge is not caught.
		return (Vector3.Distance(m_DefensePosition, pos) < fCatchRange) ? true : false;
	}

	public bool IsBoundCatch(Vector3 pos)
	{
		float fCatchRange = GetCatchRange();
		// The extra bounce range treats the outfielder stat-per-range entry as a percentage of
		// catch range for every position, e.g. range 10 with entry 5 adds 0.5 for 10.5 total.
		float fBoundRange = (float)((fCatchRange * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_STAT_PER_RANGE)) / 100.0f);
		
		return (Vector3.Distance(m_DefensePosition, pos) < (fCatchRange + fBoundRange)) ? true : false;
	}

	float GetMyTeamBuffValue(eBUFF_TYPE type, float orig)
	{
		// Team buffs apply only to cards with a nonzero unique ID that belong to the player's own
		// team; all other cards get orig back.
		if ( m_PlayerCard.GetUniqueID() != 0 &&
			m_PlayerCard.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
		{
			AISimulationManager pManager = null;
			
			// In league and network battle modes the value falls through to return orig unchanged;
			// only the remaining mode returns the MatchDayManager team buff.
			if ( GlobalData.g_bLeagueMode )
				pManager = (AISimulationManager)GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
			else if ( GlobalData.g_bNetworkBattleMode )
				pManager = (AISimulationManager)GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
			else
			{
				pManager = (AISimulationManager)GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager;
				return MatchDayManager.GetTeamBuff(type, orig);
			}
		}
		
		return orig;
	}
	
	public float PitcherControl()
	{
		// The Orig value is already clamped, so the buff is applied to a 40..100 number and
		// LimitStat clamps again after adding any season buff.
		float fBaseValue = PitcherOrigControl();	
		float fBuffValue = GetMyTeamBuffValue(eBUFF_TYPE.eBT_PITCHER_CONTROL, fBaseValue);

		return LimitStat(fBuffValue, true);
	}

	public float PitcherOrigControl()
	{
		// The uniform item lookup takes the team ID and whether the card has a nonzero unique ID.
		int nItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_BALL_CONTROL, m_PlayerCard.GetUniqueID() == 0 ? false : true);
		float fPitcherControl = GameRule.CalcStat(//! 투수제구력 = 현재투수제구력 + 연결능력치표Pitcher_Control + 아이템옵션값
										(int)m_pCardBaseInfo.GetPitcherControl(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 
										nItemStat ,m_PlayerCard.GetGameCondition());
		// The position stat for the current pitcher slot is a percentage, so control 80 in a slot
		// rated 90 gives 72.
		float fPitcherPositionStat = m_pCardBaseInfo.GetPitcherPositionStat(m_PlayerCard.GetPitcherSlot()) / 100.0f;
		float fPitcherValue = fPitcherControl * fPitcherPositionStat;

		return LimitStat(fPitcherValue);
	}

	public float PitcherSpeed()
	{
		float fBaseValue = PitcherOrigSpeed();	
		float fBuffValue = GetMyTeamBuffValue(eBUFF_TYPE.eBT_PITCHER_SPEED, fBaseValue);

		return LimitStat(fBuffValue, true);
	}

	public float PitcherOrigSpeed()
	{
		int nItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_BALL_SPEED, m_PlayerCard.GetUniqueID() == 0 ? false : true);
		float fPitcherSpeed = GameRule.CalcStat(//! 투수구속 = 현재투수구속 + 연결능력치표Pitcher_Stuff + 아이템옵션값
											(int)m_pCardBaseInfo.GetPitcherSpeed(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 
											nItemStat,m_PlayerCard.GetGameCondition());
		float fPitcherPositionStat = m_pCardBaseInfo.GetPitcherPositionStat(m_PlayerCard.GetPitcherSlot()) / 100.0f;
		float fPitcherValue = fPitcherSpeed * fPitcherPositionStat;

		return LimitStat(fPitcherValue);
	}

	public float PitcherBallPower()
	{
		// Ball power uses no added status, no item stat and no team buff, but still gets the
		// season buff through LimitStat.
		float fPitcherBallPower = GameRule.CalcStat((int)m_pCardBaseInfo.GetPitcherBallPower(), 0, 0 ,m_PlayerCard.GetGameCondition());
		float fPitcherPositionStat = m_pCardBaseInfo.GetPitcherPositionStat(m_PlayerCard.GetPitcherSlot()) / 100.0f;
		float fPitcherValue = fPitcherBallPower * fPitcherPositionStat;
		
		return LimitStat(fPitcherValue, true);
	}
	
	public float PitcherPitchValue(BPLAYER_PITCH pitch)
	{
		// The per-pitch value comes from the card itself rather than base info, then gets the same
		// condition and slot scaling.
		float fPitcherPitchValue = GameRule.CalcStat(m_PlayerCard.GetPitcherPitchValue(pitch), 0, 0 ,m_PlayerCard.GetGameCondition());
		float fPitcherPositionStat = m_pCardBaseInfo.GetPitcherPositionStat(m_PlayerCard.GetPitcherSlot()) / 100.0f;
		float fPitcherValue = fPitcherPitchValue * fPitcherPositionStat;
		
		return LimitStat(fPitcherValue, true);
	}

	public float BatterContactR()
	{
		float fBaseValue = BatterOrigContactR();	
		float fBuffValue = GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_CONTACT, fBaseValue);

		return LimitStat(fBuffValue, true);
	}
	
	public float BatterOrigContactR()
	{
		int nItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_R_CONTACT, m_PlayerCard.GetUniqueID() == 0 ? false : true);
		float fBatterContactR = GameRule.CalcStat(//현재우타자컨택트 + 연결능력치표Batter_RContact + 아이템옵션값
			                                m_pCardBaseInfo.GetBatterContactR(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 
			                                nItemStat, m_PlayerCard.GetGameCondition());
		// In league mode batter stats shrink with the current stamina rate via
		// GameRule.CalcBatterStaminaStat before clamping.
		if(GlobalData.g_bLeagueMode == true)
		{
			fBatterContactR = GameRule.CalcBatterStaminaStat(fBatterContactR, m_PlayerCard.GetCurrentStaminaRate());
		}
		
		return LimitStat(fBatterContactR);
	}

	public float BatterPower()
	{
		float fBaseValue = BatterOrigPower();	
		float fBuffValue = GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_POWER, fBaseValue);

		return LimitStat(fBuffValue, true);
	}

	public float BatterOrigPower()
	{
		int nItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_POWER, m_PlayerCard.GetUniqueID() == 0 ? false : true);
		float fBatterPower = GameRule.CalcStat(//현재파워 + 연결능력치표Batter_Power + 아이템옵션값
		                                       	m_pCardBaseInfo.GetBatterPower(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 
		                                       	nItemStat, m_PlayerCard.GetGameCondition());
		if(GlobalData.g_bLeagueMode == true)
		{
			fBatterPower = GameRule.CalcBatterStaminaStat(fBatterPower, m_PlayerCard.GetCurrentStaminaRate());
		}
		
		return LimitStat(fBatterPower);
	}
	/// <summary>
	/// Left-hand contact shares the contact buff type with right-hand contact.
	/// </summary>
	public float BatterContactL()
	{
		float fBaseValue = BatterOrigContactL();	
		float fBuffValue = GetMyTeamBuffValue(eBUFF_TYPE.eBT_BATTER_CONTACT, fBaseValue);

		return LimitStat(fBuffValue, true);
	}
	
	public float BatterOrigContactL()
	{
		int nItemStat = (int)GameRule.GetUniformItemStat(m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_L_CONTACT, m_PlayerCard.GetUniqueID() == 0 ? false : true);
		float fBatterContactL = GameRule.CalcStat(//현재좌타자컨택트 + 연결능력치표Batter_LContact + 아이템옵션값
			                                         m_pCardBaseInfo.GetBatterContactL(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 
			                                         nItemStat, m_PlayerCard.GetGameCondition());
		if(GlobalData.g_bLeagueMode == true)
		{
			fBatterContactL = GameRule.CalcBatterStaminaStat(fBatterContactL, m_PlayerCard.GetCurrentStaminaRate());
		}
		
		return LimitStat(fBatterContactL);
	}

	public float CommonSpeed(AIPLAYER_ROLE role)
	{
		float fBatterSpeed = CommonOrigSpeed(role);
		return LimitStat(fBatterSpeed, true);
	}

	public float CommonOrigSpeed(AIPLAYER_ROLE role)
	{
		// Speed has no item stat, unlike the batting and pitching stats.
		float fBatterSpeed = GameRule.CalcStat(//현재야수주력 + 연결능력치표Common_Run
			                                             m_pCardBaseInfo.GetCommonSpeed(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 
			                                             0, m_PlayerCard.GetGameCondition());	
		// Stamina scaling here applies only to non-pitchers and only in league mode.
		if(m_pCardBaseInfo.IsPitcher() == false && GlobalData.g_bLeagueMode == true)
		{
			fBatterSpeed = GameRule.CalcBatterStaminaStat(fBatterSpeed, m_PlayerCard.GetCurrentStaminaRate());
		}

		return LimitStat(fBatterSpeed);
	}
	public float CommonThrow()
	{
		float fBatterThrow = GameRule.CalcStat(//현재야수송구 + 연결능력치표Common_Arm
			                                             m_pCardBaseInfo.GetCommonThrow(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 
			                                             0, m_PlayerCard.GetGameCondition());
		if(m_pCardBaseInfo.IsPitcher() == false && GlobalData.g_bLeagueMode == true)
		{
			fBatterThrow = GameRule.CalcBatterStaminaStat(fBatterThrow, m_PlayerCard.GetCurrentStaminaRate());
		}

		float fValue = fBatterThrow;
		return LimitStat(fValue, true);
	}
	public float CommonDefence()
	{
		// Defence uses only the base value and game condition, with no added status or item stat.
		float fBatterDefence = GameRule.CalcStat(//현재야수수비력
                                     		m_pCardBaseInfo.GetCommonDefence(), 0, 
                                     		0, m_PlayerCard.GetGameCondition());
		if(m_pCardBaseInfo.IsPitcher() == false && GlobalData.g_bLeagueMode == true)
		{
			fBatterDefence = GameRule.CalcBatterStaminaStat(fBatterDefence, m_PlayerCard.GetCurrentStaminaRate());
		}
		float fValue = fBatterDefence;
		return LimitStat(fValue, true);
	}
	//! 능력치를 40~100 사이로 제한, 리그 모드에서는 시즌 버프 적용
	float LimitStat(float inStat, bool bSeasonBuff = false )
	{
		// The season buff is added only for cards with unique ID 0 in league mode, before
		// clamping, e.g. 98 plus a buff of 5 gives 103, returned as 100.
		if ( bSeasonBuff )
		{
			if ( GetPlayerCardInfo().GetUniqueID() == 0 && GlobalData.g_bLeagueMode )
				inStat += GlobalData.g_SeasonBuffValue;
		}
		
		if ( inStat > 100.0f )
			return 100.0f;
		
		if ( inStat < 40.0f )
			return 40.0f;
		
		return inStat;
	}
	
	public float CommonSpirits()
	{
		// Spirits skip game condition and every modifier; the value is only clamped to 40..100.
		float fValue = m_pCardBaseInfo.GetCommonSpirits();

		return LimitStat(fValue);
	}
	///////////////////////////////////////////////////////////////////////////////////////////////
	public float GetStrikeOutStat()
	{
		// Strikeout stat averages buffed speed and control, e.g. 90 and 70 give 80.
		return ((PitcherSpeed() + PitcherControl()) / 2.0f);
	}
	public float GetBaseOnBallsStat()
	{
		return PitcherControl();
	}
	
	public float GetPitcherLength()
	{
		return ((PitcherBallPower() + PitcherControl()) / 2.0f);
	}
	public float GetBatterContact(bool leftPitcher)
	{
		// A true leftPitcher flag selects the right-hand contact stat, and false selects the
		// left-hand one.
		return ((leftPitcher == true) ? BatterContactR() : BatterContactL());
	}

	public float GetBatterLength(bool leftPitcher)
	{
		// Length uses the base info split stat halved and is not passed through LimitStat.
		return ((leftPitcher == true) ? m_pCardBaseInfo.GetBatterStatLP() / 2.0f : m_pCardBaseInfo.GetBatterStatRP() / 2.0f);
	}
	
	public float GetBaseRunningStat ()
	{
		// Always uses the first-runner role, scaled by the stolen-base run factor from the
		// simulation data table.
		return (CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_SB_RUN_REVISION));
	}
	
	public float GetPositionStat()
	{
		// The position stat follows the defensive position of the current game, so it changes when
		// the player moves positions.
		return m_PlayerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)m_PlayerCard.GetCurrGameDefensePosition());
	}

	//! 투수의 체력 계산
	public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength, int pitchCount)
	{
		//RuleData 파일을 참조하여 계산해준다
		float fAdjStrength = 0;
		// Types not listed in the switch leave the adjustment at 0, and the decrement below still
		// runs with 0.
		switch(adjStrength)
		{
		case PITCHER_ADJ_STRENGTH.ePAS_THROW:
			// Maps spirits 40..100 onto 0..1, e.g. spirits 70 gives 0.5 and the midpoint between
			// the 40 and 100 rule values; this throw case alone multiplies by pitchCount.
			float t1 = (CommonSpirits() - 40) / 60;//-투구시킬 때마다 RuleData에 있는 값에 따라 pitcher 마다 계산됨.
			float fxmax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_THROW_100);
			float fxmin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_THROW_40);
			float fValue1 = Mathf.Lerp( fxmin, fxmax, t1 );
			fAdjStrength = fValue1 * pitchCount;
			break;
		case PITCHER_ADJ_STRENGTH.ePAS_HIT:
			float t2 = (CommonSpirits() - 40) / 60;//-피안타당하면 RuleData에 있는 값에 따라 pitcher 마다 계산됨.
			float fxmax2 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HIT_100);
			float fxmin2 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HIT_40);
			float fValue2 = Mathf.Lerp( fxmin2, fxmax2, t2 );
			fAdjStrength = fValue2;
			break;
		case PITCHER_ADJ_STRENGTH.ePAS_HOMERUN:
			float t3 = (CommonSpirits() - 40) / 60;//-피홈런당하면 RuleData에 있는 값에 따라 pitcher 마다 계산됨.
			float fxmax3 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HOMERUN_100);
			float fxmin3 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HOMERUN_40);
			float fValue3 = Mathf.Lerp( fxmin3, fxmax3, t3 );
			fAdjStrength = fValue3;
			break;
		// A pickoff throw costs a flat rule value regardless of the pitcher's spirits.
		case PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD://주자 견제 시 RuleData에 있는 값만큼 스테미너 감소
			fAdjStrength = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_CHECK_STRENGTHMINUS);
			break;
		case PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW://승부구 진행 -RuleData에 있는 값에 따라 pitcher 마다 계산됨.
			float t4 = (CommonSpirits() - 40) / 60;
			float fxmax4 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_100);
			float fxmin4 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_40);
			float fValue4 = Mathf.Lerp( fxmin4, fxmax4, t4 );
			fAdjStrength = fValue4;
			break;
		}
		
		// League mode draws from the separate league stamina pool set up in SetPlayerCardInfo.
		if(GlobalData.g_bLeagueMode == true)
		{
			m_PlayerCard.DecLeagueStamina(fAdjStrength);
		}
		else
		{
			m_PlayerCard.DecStamina(fAdjStrength);
		}
	}


	//! 타자 SO
	public void AddBatterSO()
	{
		// A strikeout also counts as a batter at-bat, like the walk, hit-by-pitch and hit methods
		// below.
		AddBatterBat();

		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STRIKEOUTS, 1);
	}

	//! 투수 SO
	public void AddPitcherSO()
	{
		// Pitcher-side records use separate P_ keys, so each plate outcome is recorded once on the
		// batter and once on the pitcher by separate calls.
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_STRIKEOUTS, 1);
	}


	public void AddBatterBat()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BATS, 1);
	}

	public void AddPitcherOut()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.OUTS, 1);
	}

	public void AddBatterBB()
	{
		AddBatterBat();

		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BALLS, 1);
	}
	
	public void AddBaterHBP()
	{
		AddBatterBat();

		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HITBYPITCH, 1);
	}

	public void AddPitcherBB()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_BALLS, 1);
	}
	
	public void AddPitcherHBP()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_HITBYPITCH, 1);
	}
	
	public void AddBatter1B()
	{
		AddBatterBat();

		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT1, 1);
	}

	public void AddBatter2B()
	{
		AddBatterBat();

		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT2, 1);
	}

	public void AddBatter3B()
	{
		AddBatterBat();

		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT3, 1);
	}

	public void AddBatterHR()
	{
		AddBatterBat();

		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HOMERUN, 1);			
	}

	/// <summary>
	/// Adds only the grand slam count; the at-bat and home run are recorded by AddBatterHR, not
	/// here.
	/// </summary>
	public void AddBatterGS()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.GRANDSLAM, 1);
	}

	public void AddPitcherHit()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_HITS, 1);
	}

	public void AddPitcherHR()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_HOMERUN, 1);
	}


	/// <summary>
	/// Runs, steals, RBI and sacrifices add one to their record without counting an at-bat.
	/// </summary>
	public void AddBatterR()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RUNS, 1);
	}
	
	public void AddPitcherR()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_RUNS, 1);
	}

	public void AddBatterTrySB()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STEAL_TRY, 1);
	}

	public void AddRunningOut()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RUNNING_OUT, 1);
	}

	public void AddBatterSB()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STEAL_SUCCESS, 1);
	}

	public void AddBatterRBI()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RBI, 1);
	}

	public void AddBatterSFly()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.SACRIFICE_FLY, 1);
	}

	public void AddBatterSBunt()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.SACRIFICE_HIT, 1);
	}

	public void AddBatterDoublePlay(AISimulationPlayer pitcher)
	{
		// The record goes only on this batter's card; nothing is written to the pitcher passed in.
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.DOUBLE_PLAY, 1);
	}


	/// <summary>
	/// Each call adds one pitch, separate from the pitchCount passed to CalcPitcherStrength.
	/// </summary>
	public void AddPitchingCount()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.PITCHCOUNT, 1);
	}
	public void AddPitchingBS()
	{
		m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BLOWN, 1);
	}
	
	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		// Draws the catch range as a red sphere at the defense position; GetCatchRange needs base
		// info, so this only works after SetPlayerCardInfo.
		Gizmos.DrawSphere( m_DefensePosition , GetCatchRange() );
	}
}

/*
 * Wraps one player card. initialize looks up the card row by ID, then the player row it points to,
 * and caches four shared lookup tables; the other methods read from these rows or tables.
 * initialize must succeed before most getters are called, because they dereference
 * m_playercardData or m_playerData without a null check. Stat and pitch methods forward to the
 * card row. Pitch-name and position methods resolve an ID through a cached table, and several of
 * them log an error and return 0, -1 or an empty string when the ID is missing.
 */
using UnityEngine;

public class BPlayerCardBaseInfo
{
	/// <summary>
	/// Card row found by initialize. It is the source of grade, stats, pitch slots, mix count and
	/// photo names.
	/// </summary>
	private BPlayerCard								m_playercardData;
	/// <summary>
	/// Player row keyed by the card's m_PlayerUID. It holds the name, hand and positions, plus the
	/// IDs used for the position and special-stat lookups.
	/// </summary>
	private BPlayer									m_playerData;
	/// <summary>
	/// These four tables are fetched from the level manager on each successful initialize and used
	/// for later lookups by ID.
	/// </summary>
	private BPlayerStatePitcherPitchTBL				m_playerStatePitcherPitchDataTBL;
	private BPlayerPositionTBL						m_playerPositionDataTBL;
	private BPlayerStatSpecialTBL					m_playerStatSpecialDataTBL;
	private BGameCommonTBL							m_GameCommonTBL;

	public BPlayerCardBaseInfo()
	{
		
	}
	/// <summary>
	/// Returns false, with an error logged, when either the card ID or its player UID is absent.
	/// The four table fields are refreshed only after both lookups succeed, so a failed call leaves
	/// their earlier values in place.
	/// </summary>
	public bool	initialize( uint cardID )
	{
		//// 선수 카드 정보
		m_playercardData = null;
		// The card row must be found first, because its m_PlayerUID keys the player lookup that
		// follows.
		BPlayerCardTBL	pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
		if( pTbl.FindFromTBL( cardID, out m_playercardData ) == false )
		{
			Debug.LogError("BPlayerCardTBL ID Find Error!!, ID : " + cardID );
			return false;
		}

		//// 선주 인물 정보
		m_playerData = null;
		BPlayerTBL	pPlayerDataTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;
		if( pPlayerDataTbl.FindFromTBL( m_playercardData.m_PlayerUID, out m_playerData ) == false )
		{
			Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_playercardData.m_PlayerUID );
			return false;
		}

		m_playerStatePitcherPitchDataTBL	= null;
		m_playerPositionDataTBL				= null;
		m_playerStatSpecialDataTBL			= null;
		m_GameCommonTBL						= null;

		// The as casts yield null if a registered table is not of the expected type; a later
		// lookup through that field would then fail when called.
		m_playerStatePitcherPitchDataTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL ) as BPlayerStatePitcherPitchTBL;
		m_playerPositionDataTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_POSITION_TBL ) as BPlayerPositionTBL;
		m_playerStatSpecialDataTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL ) as BPlayerStatSpecialTBL;
		m_GameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GAME_COMMON_TBL ) as BGameCommonTBL;

		return true;
	}

#region 스트링 데이터
	//// 스트링 데이터
	// 선수: 이름
	public string GetName() {
		// Name strings are resolved through BCommonStringTBL from string IDs stored on the player
		// row.
		return BCommonStringTBL.GetStringG(m_playerData.m_Name);
	}

	// 선수: 성
	public string	GetLastName() {
		return BCommonStringTBL.GetStringG(m_playerData.m_LastName);
	}

	// 선수: 이름
	public string	GetFirstName() { 
		return BCommonStringTBL.GetStringG(m_playerData.m_FirstName);
	}
#endregion

#region 카드정보
	// 카드: 카드 테이블 UID
	public uint	GetUID()	{ 
		// These null checks make UID and kind read 0 before a successful initialize; the other
		// getters have no such guard.
		if( m_playercardData == null )	return 0;
		return m_playercardData.m_UID; 
	}
	// 카드: 타입
	public uint		GetKind()	{ 
		if( m_playercardData == null )	return 0;
		return m_playercardData.m_Kind; 
	}
	// 카드: 카드 등급
	public uint		GetGrade() 	{ return m_playercardData.m_Grade; }		// 카드: 등급

	//// 인물 데이터
	//카드에 사용 될 선수 UID
	public uint		GetPlayerID()		{ return m_playercardData.m_PlayerUID; }
	/// <summary>
	/// Read from the player row, not the card row.
	/// </summary>
	public uint		GetDuplicateID()	{ return m_playerData.m_DuplicateUID; }

	// 카드: SE 카드 여부 반환
	public bool		IsSeCard()	{ return m_playerData.m_bSeCard; }
	// 카드: 월 카드 여부 반환
	public bool		IsMonthCard()	{ return (m_playerData.m_MonthCard > 0) ? true: false; }
	/// <summary>
	/// The last two decimal digits of m_MonthCard give the month, which is added to a fixed string
	/// ID. For example, m_MonthCard 212 gives month 12 and looks up string 1060224.
	/// </summary>
	public string	GetMonth()	{ 
		int iMonth		= m_playerData.m_MonthCard % 100;
		return BCommonStringTBL.GetStringG( (uint)(1060212 + iMonth));
	}
	// 카드: 월 카드의 월 반환
	public int		GetMonthCard() { return m_playerData.m_MonthCard % 100; }
	/// <summary>
	/// Integer division keeps the hundreds and above, so 212 gives 2.
	/// </summary>
	public int		GetMonthCardType()	{ return m_playerData.m_MonthCard / 100; }		// cash or real money
	public string 	SpecialCardString()
	{
		return BCommonStringTBL.GetStringG( m_playerData.m_SpecialCardString );
	}

	// 카드: 출생년도
	public ushort	GetYear()	{ return m_playerData.m_Year; }
	// 카드: 팀 넘버
	public ushort	GetTeamNo()		{ return m_playerData.m_TeamNo; }
	// 카드: 팀 로고 Ui
	public uint 	GetCardLogo() 	{ return m_playerData.m_CardLogo; }
	// 카드: 등번호
	public byte 	GetBackNo() 	{ return m_playerData.m_BackNo; }
	// 카드: 주 포지션
	public BPLAYER_DEF_POSITION	GetMainPosition()			{ return m_playerData.m_MainPosition; }
	// 카드: 보조 포지션
	public BPLAYER_SUB_POSITION GetSubPosition()			{ return m_playerData.m_SubPosition; }
	// 카드: 나이
	public string	GetAge()		{ return m_playerData.m_Age; }
	// 카드: 신장
	public float	GetHeight()		{ return m_playerData.m_Height; }
	// 카드: 몸무귀
	public float	GetWeight()		{ return m_playerData.m_weight; }
	// 카드: 국가명
	public string	GetCountry() 	{ return m_playerData.m_Country; }	
	// 카드: 사용 손
	public BPLAYER_HAND GetHand() { return m_playerData.m_Hand; }
	// 카드: 투수 던지는 손 모션
	public BPLAYER_PITCHER_HAND	GetPitcherHand() { return m_playerData.m_PitcherHand; }
	// 왼쪽 투수 확인
	public bool	IsLeftThrowHand()
	{
		// Tests m_Hand, not m_PitcherHand.
		if( m_playerData.m_Hand == BPLAYER_HAND.eBPH_LTLH
			|| m_playerData.m_Hand == BPLAYER_HAND.eBPH_LTRH )
			return true;
		return false;
	}
	// 카드: 인종
	public uint 	GetHumanKind() 	{ return m_playerData.m_HumanKind; }	
	
	// 카드: 선수 모델링 루아 파일 ID
	public uint		GetPartsID()	{  return m_playerData.m_PartsUID; }

	// 카드: 포토 파일 이름
	public string	GetPhotoFileName() 	{ return m_playercardData.m_PhotoFileName; }
	// 카드: 포토 파일 이름
	public string 	GetSmallPhotoFileName() { return m_playercardData.m_PhotoSFileName;}
	// 카드: 부상중인지 여부
	public bool		IsWound()	{ if ( m_playerData.m_Injury == 1 ) { return true; } else { return false; } }
#endregion

	//월별 평균 스탯
	public int	GetMonthStatAVG(bool bBatter)
	{	
		return m_playercardData.GetMonthStatAVG(bBatter);
	}
	// 종합 스탯
	public int GetOveroll( bool bBatter )
	{
		return m_playercardData.GetOveroll(bBatter);
	}

#region 실스탯
	//월별 컨디션 공통 스탯
	public int	GetCommonMonth( BPLAYER_STATCOMMON eType )
	{
		return m_playercardData.GetCommonMonth(eType);
	}

	//월별 컨디션 타자 스탯
	public int	GetBatterMonth( BPLAYER_STATBATTER eType )
	{
		return m_playercardData.GetBatterMonth(eType);
	}

	// 월별 컨디션 제구 스탯
	public int	GetPitcherControlMonth()
	{
		return m_playercardData.GetPitcherControlMonth();
	}

	//월별 컨디션 제구 스탯
	public int	GetPitcherSpeedMonth()
	{
		return m_playercardData.GetPitcherSpeedMonth();
	}
#endregion

#region 스탯
	// 통합 스탯: 힘
	public int	GetCommonStrength()		{	return m_playercardData.GetStatCommon( BPLAYER_STATCOMMON.eBPS_STRENGTH );	}
	// 통합 스탯: 회복력
	public int	GetCommonRecovery()		{	return m_playercardData.GetStatCommon( BPLAYER_STATCOMMON.eBPS_RECOVERY );	}
	// 통합 스탯: 수비력
	public int	GetCommonDefence()		{	return m_playercardData.GetStatCommon( BPLAYER_STATCOMMON.eBPS_DEFENSE );	}
	// 통합 스탯: 송구력
	public int	GetCommonThrow()		{	return m_playercardData.GetStatCommon( BPLAYER_STATCOMMON.eBPS_THROW );	}
	// 통합 스탯: 달리기
	public int	GetCommonSpeed()		{	return m_playercardData.GetStatCommon( BPLAYER_STATCOMMON.eBPS_SPEED );	}
	// 통합 스탯: 정신력
	public int	GetCommonSpirits()		{	return m_playercardData.GetStatCommon( BPLAYER_STATCOMMON.eBPS_SPRITS );	}

	// 타자 지수: 좌완투수 컨택
	public int	GetBatterContactL()		{	return m_playercardData.GetStatBatter( BPLAYER_STATBATTER.eBPSB_VSL_CONTACT );	}
	// 타자 지수: 우완투수 컨택
	public int	GetBatterContactR()		{	return m_playercardData.GetStatBatter( BPLAYER_STATBATTER.eBPSB_VSR_CONTACT );	}
	// 타자 지수: 파워
	public int	GetBatterPower()		{	return m_playercardData.GetStatBatter( BPLAYER_STATBATTER.eBPSB_BATTER_POWER );	}

	// 투수 지수: 제구력
	public uint	GetPitcherControl()		{	return m_playercardData.GetStatPitcherControl();	}
	// 투수 지수: 구속업
	public uint	GetPitcherSpeed()		{	return m_playercardData.GetStatPitcherSpeed();	}
#endregion

#region 변화구
      // 투수: 구질
      public int GetPitcherPitchType(BPLAYER_PITCH pitch) { return m_playercardData.m_PitcherPitch[(int)pitch]; }
      // 투수: 구위
      public int GetPitcherPitchValue(BPLAYER_PITCH pitch) { return m_playercardData.m_PitchValue[(int)pitch]; }
      // 투수: 해당 구질 명
      public string GetPitcherPitchName(BPLAYER_PITCH pitch)
      {
            // The pitch slot value serves as the ID into the pitch table. A missing ID is logged
            // and yields an empty name.
            BPlayerStatePitcherPitch playerStatPitcherPitch = null;

            if (m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)m_playercardData.m_PitcherPitch[(int)pitch], out playerStatPitcherPitch) == false)
            {
                  Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + m_playercardData.m_PitcherPitch[(int)pitch]);
                  return string.Empty;
            }

            return playerStatPitcherPitch.m_EngName;
      }
      // 투수: 구질 그룹
      public int GetPitcherPitchGroup(BPLAYER_PITCH pitch)
      {
            // Same lookup as the name method, but a missing ID returns -1.
            BPlayerStatePitcherPitch playerStatPitcherPitch = null;

            if (m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)m_playercardData.m_PitcherPitch[(int)pitch], out playerStatPitcherPitch) == false)
            {
                  Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + m_playercardData.m_PitcherPitch[(int)pitch]);
                  return -1;
            }

            return playerStatPitcherPitch.m_Type;
      }
      // 투수: 해당 구질 아이콘
      public string GetPitcherPitchIconFileName(BPLAYER_PITCH pitch)
      {
		// A slot value of -1 returns null without any lookup, while the button-icon variant
		// returns string.Empty in that case.
		int icon = m_playercardData.m_PitcherPitch[(int)pitch];
		if( icon == -1 ) return null;

		BPlayerStatePitcherPitch playerStatPitcherPitch = null;

		if( m_playerStatePitcherPitchDataTBL.FindFromTBL( (uint)icon, out playerStatPitcherPitch ) == false )
		{
			Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + icon );
		}

        return playerStatPitcherPitch.m_Icon;
      }

      // 투수: 버튼용 아이콘
      public string GetPitcherPitchButtonIconFileName(BPLAYER_PITCH pitch)
      {
            // -1 yields string.Empty here, unlike the null returned by
            // GetPitcherPitchIconFileName.
            int icon = m_playercardData.m_PitcherPitch[(int)pitch];
            if (icon == -1) { return string.Empty; }

            BPlayerStatePitcherPitch playerStatPitcherPitch = null;

            if (m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)icon, out playerStatPitcherPitch) == false)
            {
                  Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + icon);
            }

            return playerStatPitcherPitch.m_ButtonIcon;
      }
#endregion

	// 타자 위치
	public uint	GetBatterPositionID()
	{
		return m_playerData.m_PositionUID;
	}

	// 타자 위치 값 반환
	public int	GetBatterPosValue(int i)
	{
		BPlayerPosition playerPosition = null;
		// The position row is keyed by the player's m_PositionUID. i indexes its m_Position array
		// directly, so it must be a valid index.
		if( m_playerPositionDataTBL.FindFromTBL( m_playerData.m_PositionUID, out playerPosition ) == false )
		{
			Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID );
			return 0;
		}

		return playerPosition.m_Position[i];
	}

	public float GetBatterPositionStat( BPLAYER_DEF_POSITION pos )
	{
		BPlayerPosition playerPosition = null;
		if( m_playerPositionDataTBL.FindFromTBL( m_playerData.m_PositionUID, out playerPosition ) == false )
		{
			Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID );
			return 0.0f;
		}

		// Maps defensive positions onto m_Position slots: catcher 0, bases 1 to 3, shortstop 4,
		// outfield 5 to 7, pitcher 8. DH is fixed at 100 without reading the row, and any other
		// value gives 0. Because the lookup runs before the switch, even DH returns 0 when the row
		// is missing.
		switch( pos )
		{
			case BPLAYER_DEF_POSITION.eBPDP_CATCHER :
				return playerPosition.m_Position[0];
			case BPLAYER_DEF_POSITION.eBPDP_PITCHER :
				return playerPosition.m_Position[8];
			case BPLAYER_DEF_POSITION.eBPDP_1STBASE :
				return playerPosition.m_Position[1];
			case BPLAYER_DEF_POSITION.eBPDP_2STBASE :
				return playerPosition.m_Position[2];
			case BPLAYER_DEF_POSITION.eBPDP_3STBASE :
				return playerPosition.m_Position[3];
			case BPLAYER_DEF_POSITION.eBPDP_SSMAN :
				return playerPosition.m_Position[4];
			case BPLAYER_DEF_POSITION.eBPDP_LFMAN :
				return playerPosition.m_Position[5];
			case BPLAYER_DEF_POSITION.eBPDP_CFMAN :
				return playerPosition.m_Position[6];
			case BPLAYER_DEF_POSITION.eBPDP_RFMAN :
				return playerPosition.m_Position[7];
			case BPLAYER_DEF_POSITION.eBPDP_DH :
				return 100;
			default :
				return 0.0f;
		}
	}
	public float GetPitcherPositionStat( BPLAYER_SUB_POSITION pos )
	{
		
		BPlayerPosition playerPosition = null;
		if( m_playerPositionDataTBL.FindFromTBL( m_playerData.m_PositionUID, out playerPosition ) == false )
		{
			Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID );
			return 0.0f;
		}

		// eBPP_SPITCHER reads slot 8, eBPP_RPITCHER 9, eBPP_LRPITCHER 10, eBPP_SUPITCHER 11 and
		// eBPP_CPITCHER 12. Any other sub-position returns 100, while a missing position row
		// returns 0.
		switch( pos )
		{
		case BPLAYER_SUB_POSITION.eBPP_SPITCHER :
				return playerPosition.m_Position[8];

			case BPLAYER_SUB_POSITION.eBPP_RPITCHER :
				return playerPosition.m_Position[9];

			case BPLAYER_SUB_POSITION.eBPP_CPITCHER :
				return playerPosition.m_Position[12];

			case BPLAYER_SUB_POSITION.eBPP_LRPITCHER :
				return playerPosition.m_Position[10];

			case BPLAYER_SUB_POSITION.eBPP_SUPITCHER :
				return playerPosition.m_Position[11];
			default :
				return 100;
		}
	}


	// 컨디션 지수 반환
	public int	GetRandomCondition()
	{
		BPlayerStatSpecial		playerStatSpecial = null;
		// Looked up by the player's m_StatSpecialUID. The value comes from that row's
		// GetRandomCondition cast to int, and a missing row gives 0.
		if( m_playerStatSpecialDataTBL.FindFromTBL( m_playerData.m_StatSpecialUID, out playerStatSpecial ) == false )
		{
			Debug.LogError("BPlayerStatCommonTBL ID not Exist!! ID : " + m_playerData.m_StatSpecialUID );
			return 0;
		}

		return (int)playerStatSpecial.GetRandomCondition();
	}

	// 최대 강화수치
	public int	GetMaxEnchant()
	{
		// Maximum enchant and maximum exp both come from the common table, given the card kind and
		// the player's SE flag.
		return m_GameCommonTBL.GetMaxInchant( m_playercardData.m_Kind, this.IsSeCard() );
	}
	// 최대 믹스가능횟수
	public int 	GetMaxMix()
	{
		// Returns the card's own m_MixTryCount, not a table value.
		return (int)m_playercardData.m_MixTryCount;
	}
	// 최대 익스피리언스
	public float	GetMaxExp()
	{
		return m_GameCommonTBL.GetMaxExp( m_playercardData.m_Kind, this.IsSeCard() );
	}
	// 타자 RP 스탯(우투수 대 타율)
	public int	GetBatterStatRP()
	{
		// Both this and the LP variant add power to one contact stat. For example, contact 60 and
		// power 40 give 100.
		return 	m_playercardData.GetStatBatter( BPLAYER_STATBATTER.eBPSB_VSR_CONTACT ) +
				m_playercardData.GetStatBatter( BPLAYER_STATBATTER.eBPSB_BATTER_POWER );
	}
	// 타자 LP 스탯(좌투수 대 타율)
	public int	GetBatterStatLP()
	{
		return 	m_playercardData.GetStatBatter( BPLAYER_STATBATTER.eBPSB_VSL_CONTACT ) +
				m_playercardData.GetStatBatter( BPLAYER_STATBATTER.eBPSB_BATTER_POWER );
	}


	// 투수 구위 = 각 평균 구위
	public int	GetPitcherBallPower()
	{
		// Averages only the positive values among the first eight pitch slots, using integer
		// division. Values 50, 70, 0, 81 give (50+70+81)/3 = 67, and if no value is positive the
		// result is 0.
		int	cnt = 0;
		int value = 0;
		
		for(int i = 0 ; i < 8 ; i++)
		{
			if( m_playercardData.m_PitchValue[i] > 0 )
			{
				value	+=	m_playercardData.m_PitchValue[i];
				cnt++;
			}			
		}
		
		if( cnt > 0 )
			value /= cnt;
		
		return value;
	}

	// 히트 파라메터
	public uint	GetHitParamID()
	{
		return m_playercardData.m_HitParamUID;
	}

	// 캐스외 붙는 대사
	public uint	GetReportBatterID()
	{
		return m_playerData.m_ReportBatterUID;
	}
	public uint	GetReportPitcherID()
	{
		return m_playerData.m_ReportPitcherUID;
	}
	/// <summary>
	/// The enum value indexes m_baseRecord directly.
	/// </summary>
	public float	GetPlayerBaseRecord( BPlayer_BaseRecord type)
	{
		return m_playerData.m_baseRecord[(int)type];
	}

	public string GetPlayerCheer()
	{
		return m_playerData.m_PlayerCheer;
	}
	public bool IsPitcher()
	{
		// Both eBPDP_PITCHER and eBPDP_SUB_PITCHER main positions count as pitchers.
		switch(m_playerData.m_MainPosition)
		{
		case BPLAYER_DEF_POSITION.eBPDP_PITCHER :			
		case	BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER :	
			return true;
		default:
			return false;
		}
	}
}

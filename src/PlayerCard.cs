/*
 * Holds one player card's identity, lineup slots, enchant and experience, two condition and two
 * stamina pools, stat bonuses and four stat records, and turns recorded plays into mission
 * progress. Static flags in GlobalData pick which pool or record most calls touch: g_bLeagueMode
 * selects the league record and stamina over the separate ones, and g_bNetworkBattleMode also
 * selects the league condition and blocks month and total updates. During a game AddTodayRecord
 * accumulates values and forwards them to the mission manager, ApplyTodayRecord folds the day into
 * month and total, runs the season checks and resets the day, and ReturnTodayRecord and
 * ReturnConditionStamina roll values back. SetCardInfo and SetLinkRecord make two cards share the
 * same condition, stamina, position and record objects, so writes through one card show in the
 * other. Position and pitch stats are read from BPlayerCardBaseInfo on each call and then raised
 * by deck bonuses.
 */
using UnityEngine;

/* 만들고 있는 카드 */
public class PlayerCard{

    /// <summary>
    /// Zero after Init() and Clear(); AddTodayRecord and ApplyTodayRecord forward mission progress
    /// only when it is above zero.
    /// </summary>
    private uint m_UniqueID;
    private uint m_CardID;
    private uint m_PlayerID;
    private uint m_DuplicateID;
    
    private byte       m_TeamID;
    
    /// <summary>
    /// -1 until set. ApplyTodayRecord runs the checks on HOMERUN, STEAL_SUCCESS and hits for 0 and
    /// the checks on CG, SAVE and P_HITS for 1; any other value, including -1, runs none.
    /// </summary>
    private int m_CardType = -1;
        
    private int m_BattingOrder;
    private int m_NDHBattingOrder;
    
    /// <summary>
    /// -1 after Init() and Clear(). Holds the card's set defense position, while m_CurrGamePosition
    /// holds the one in use during a game; only the argument Init writes both.
    /// </summary>
    private int m_Position = -1;
    /// <summary>
    /// Only SetPitcherSlot and SetCardInfo change it; Init() and Clear() leave it as it is.
    /// </summary>
    private BPLAYER_SUB_POSITION m_PitcherSlot = BPLAYER_SUB_POSITION.eBPDP_NONE;

    /// <summary>
    /// m_CurrentEnchant is compared with the base info's GetMaxEnchant in IsMasterCard; neither
    /// enchant setter checks a bound.
    /// </summary>
    private int m_CurrentEnchant;
    private int m_AccruedEnchant;
    /// <summary>
    /// AddExp adds without comparing to m_MaxExp, so m_CurrentExp can exceed it and
    /// GetCurrentExpRate can go above 1.
    /// </summary>
    private float m_CurrentExp;
    private float m_MaxExp;

    /// <summary>
    /// Goes up by one per AddCurrentThrowCount and is zeroed by Init() and Clear().
    /// </summary>
    private int m_CurrentThrowCount;
    
    private PlayerPosition  m_CurrGamePosition = new PlayerPosition();      // In-Game current Position
    
    /// <summary>
    /// GetGameCondition reads this one in league or network battle mode; SetBeforeConditionStamina
    /// and ReturnConditionStamina snapshot only this condition.
    /// </summary>
    private PlayerCondition m_Condition  = new PlayerCondition();       // 리그하고 스토리 모드에서 사용되는 컨디션
    private PlayerCondition m_ExCondition = new PlayerCondition();  // 내외전에서 사용되는 컨디션

    /// <summary>
    /// The argument Init gives both pools the same max, current and before value; the plain stamina
    /// methods write m_ExStamina and the League methods write this pool.
    /// </summary>
    private PlayerStamina   m_LeagueStamina = new PlayerStamina();      //리그에서 사용되는 스테미나    
    private PlayerStamina   m_ExStamina = new PlayerStamina();          //내외전에서 사용되는 스테미나
    
    /// <summary>
    /// Indexed by (int)PLAYERCARD_ADD_STAT, so every accessor needs a type below MAX;
    /// GetTotalAddStatus adds the matching m_TeamDeckAddStatus entry.
    /// </summary>
    private int[] m_AddStatus = new int[(int)PLAYERCARD_ADD_STAT.MAX];      // 외부에 의한 추가 스테이터스
    private int[] m_TeamDeckAddStatus = new int[(int)PLAYERCARD_ADD_STAT.MAX];
    
    /// <summary>
    /// Deck bonus added to base position stats by GetBatterPosValue and GetBatterPositionStat;
    /// m_PitchStatAddValue does the same for GetPitcherPitchValue. Zero makes those getters return
    /// the base value unchanged.
    /// </summary>
    private int m_PositionStatAddValue;
    private int m_PitchStatAddValue;

    /// <summary>
    /// m_TodayRecord gathers league play and m_ExTodayRecord play outside league mode.
    /// ApplyTodayRecord and ReturnTodayRecord work only on m_TodayRecord, moving it into
    /// m_MonthRecord and, outside the postseason, into m_TotalRecord.
    /// </summary>
    private PlayerRecord m_TotalRecord = new PlayerRecord();
    private PlayerRecord m_TodayRecord = new PlayerRecord();
    private PlayerRecord m_MonthRecord = new PlayerRecord();
    private PlayerRecord m_ExTodayRecord = new PlayerRecord();
    
    /// <summary>
    /// Last outcome recorded through league AddTodayRecord; MAX means none and is restored by
    /// Init(), Clear() and the three ClearRecord methods.
    /// </summary>
    public PLAYERCARD_RECORD m_LastHitterRecord = PLAYERCARD_RECORD.MAX;
    
    /// <summary>
    /// Sets up a card from loaded values. condition fills both current and before of the league
    /// condition, and stamina becomes max, current and before of both pools, so a fresh card starts
    /// full and ReturnConditionStamina restores the same values. position goes to both the set and
    /// the in-game position. m_ExCondition, enchant, current experience, throw count, add stats and
    /// records are not touched, so call Init() or Clear() first when reusing an object.
    /// </summary>
    public void Init(uint UID, uint cardID, uint playerID, byte teamID, int cardType, int battingOrder, int NDHbattingOrder, int position, int condition, int stamina, float maxExp, uint DuplicateID)
    {
        m_UniqueID = UID;
        m_CardID = cardID;
        m_PlayerID = playerID;
        m_TeamID = teamID;

        m_CardType = cardType;
        
        m_BattingOrder = battingOrder;
        m_NDHBattingOrder = NDHbattingOrder;
        
        m_Position = position;
        m_CurrGamePosition.m_Position = position;

        m_Condition.m_Currnt = condition;
        m_Condition.m_Before = condition;

        m_LeagueStamina.m_max = stamina;
        m_LeagueStamina.m_Current = stamina;
        m_LeagueStamina.m_Before = stamina;

        m_ExStamina.m_max = stamina;
        m_ExStamina.m_Current = stamina;
        m_ExStamina.m_Before = stamina;

        m_MaxExp = maxExp;
        m_DuplicateID = DuplicateID;
    }
    /// <summary>
    /// Resets identity and counters in place but keeps the condition, stamina and position objects,
    /// the records, m_CardType and the two stat add values, so anything shared through SetCardInfo
    /// stays shared.
    /// </summary>
    public void Init()
    {
        m_UniqueID = 0;
        m_CardID = 0;
        m_PlayerID = 0;
        
        m_TeamID = 0;
        m_BattingOrder = 0;
        m_NDHBattingOrder = 0;
        m_Position = -1;

        m_CurrentEnchant = 0;
        m_AccruedEnchant = 0;
        m_CurrentExp = 0;
        m_MaxExp = 0;
        
        m_CurrentThrowCount = 0;
        m_DuplicateID = 0;
        
        m_LastHitterRecord = PLAYERCARD_RECORD.MAX;
        
        
        for( int i=0;i<10;i++ )
        {
            m_AddStatus[i] = 0;
            m_TeamDeckAddStatus[i] = 0;
        }
    }

    /// <summary>
    /// Same resets as Init() except that m_DuplicateID is kept; m_CardType, m_PitcherSlot, the
    /// records and the two stat add values are also left as they are.
    /// </summary>
    public void Clear()
    {
        m_UniqueID = 0;
        m_CardID = 0;
        m_PlayerID = 0;
        
        m_TeamID = 0;
        m_BattingOrder = 0;
        m_NDHBattingOrder = 0;
        m_Position = -1;

        m_CurrentEnchant = 0;
        m_AccruedEnchant = 0;
        m_CurrentExp = 0;
        m_MaxExp = 0;
        
        m_CurrentThrowCount = 0;

        // Fresh objects are assigned here so that objects shared through SetCardInfo with another
        // card are detached, not reset. The separate condition is replaced here as well.
        if( m_CurrGamePosition != null )
        {
            m_CurrGamePosition = null;
            m_CurrGamePosition = new PlayerPosition();
        }
        
        if( m_Condition != null )
        {
            m_Condition = null;
            m_Condition = new PlayerCondition();
        }
        
        if( m_ExCondition != null )
        {
            m_ExCondition = null;
            m_ExCondition = new PlayerCondition();
        }
        
        if( m_LeagueStamina != null )
        {
            m_LeagueStamina = null;
            m_LeagueStamina = new PlayerStamina();
        }
        
        if( m_ExStamina != null )
        {
            m_ExStamina = null;
            m_ExStamina = new PlayerStamina();
        }

        
        for( int i=0;i<10;i++ )
        {
            m_AddStatus[i] = 0;
            m_TeamDeckAddStatus[i] = 0;
        }
        
        m_LastHitterRecord = PLAYERCARD_RECORD.MAX;
    }

    /// <summary>
    /// Zeroes only the deck bonus array; ReSetTeamDeckAddStatus also zeroes the position and pitch
    /// add values.
    /// </summary>
    public void ClearTeamDeckAddStatus()
    {
        for( int i=0;i<10;i++ )
        {
            m_TeamDeckAddStatus[i] = 0;
        }
    }
    
    /// <summary>
    /// Resets all four records, including the B_3030CLUB flag that Check30Club keeps in
    /// m_TotalRecord, so that check can fire again.
    /// </summary>
    public void ClearRecord()
    {
        m_TotalRecord.Init();
        m_TodayRecord.Init();
        m_MonthRecord.Init();
        m_ExTodayRecord.Init();
        
        m_LastHitterRecord = PLAYERCARD_RECORD.MAX;
    }
    
    /// <summary>
    /// Drops a league day without touching month or total, and unlike ApplyTodayRecord it runs no
    /// mission checks.
    /// </summary>
    public void ClearTodayRecord()
    {
        m_TodayRecord.Init();
        m_LastHitterRecord = PLAYERCARD_RECORD.MAX;
    }
    
    public void ClearExTodayRecord()
    {
        m_ExTodayRecord.Init();
        m_LastHitterRecord = PLAYERCARD_RECORD.MAX;
    }
    
	/// <summary>
	/// Copies identity, lineup, enchant, experience, throw count, both add-stat arrays and both add
	/// values by value, but takes the position, condition and stamina objects by reference, so
	/// after the call SetCondition or DecLeagueStamina on either card changes both. Records are not
	/// taken here; SetLinkRecord shares those separately.
	/// </summary>
	public void SetCardInfo( PlayerCard card )
	{
        m_UniqueID = card.GetUniqueID();
        m_CardID = card.GetCardID();
        m_PlayerID = card.GetPlayerID();
        m_TeamID = card.GetTeamID();
        
        m_CardType = card.GetCardType();        
        m_BattingOrder = card.GetBattingOrder();
        m_NDHBattingOrder = card.GetNDHBattingOrder();
        
        m_Position = card.GetDefensePosition();
        m_PitcherSlot = card.GetPitcherSlot();

        m_CurrentEnchant = card.GetCurrentEnchant();
        m_AccruedEnchant = card.GetAccrueEnchant();
        m_CurrentExp = card.GetCurrentExp();
        m_MaxExp = card.GetMaxExp();

        m_CurrentThrowCount = card.GetCurrentThrowCount();

        m_CurrGamePosition = card.m_CurrGamePosition;
        
        m_Condition = card.m_Condition;
        m_ExCondition = card.m_ExCondition;
        m_DuplicateID = card.GetDuplicateID();
        
        m_LeagueStamina = card.m_LeagueStamina;
        m_ExStamina = card.m_ExStamina;
        
        //ExtraStatus
        for( int i=0;i<(int)PLAYERCARD_ADD_STAT.MAX;i++ )
        {
            m_AddStatus[i] = card.GetAddStatus((PLAYERCARD_ADD_STAT)i);
        }
        
        for( int i=0;i<(int)PLAYERCARD_ADD_STAT.MAX;i++ )
        {
            m_TeamDeckAddStatus[i] = card.GetTeamDeckAddStatus((PLAYERCARD_ADD_STAT)i);
        }
        
        m_PositionStatAddValue = card.GetPositionStatAddValue();
        m_PitchStatAddValue = card.GetPitchStatAddValue();
    }
    
    /// <summary>
    /// Shares the four record objects with card, so AddTodayRecord or ApplyTodayRecord on either
    /// card updates both and ClearRecord on one resets the other's. m_LastHitterRecord is not
    /// shared.
    /// </summary>
    public void SetLinkRecord(PlayerCard card)
    {
        m_TotalRecord = card.m_TotalRecord;
        m_TodayRecord = card.m_TodayRecord;
        m_MonthRecord = card.m_MonthRecord;
        m_ExTodayRecord = card.m_ExTodayRecord;
    }

    #region Getter & Setter
	public void SetUniqueID(uint id ) { m_UniqueID = id; }
	public uint GetUniqueID() { return m_UniqueID; }
	
	public void SetCardID( uint ID ) { m_CardID = ID; }
	public uint GetCardID() { return m_CardID; }
	
	public void SetPlayerID(uint ID) { m_PlayerID = ID; }
	public uint GetPlayerID() { return m_PlayerID; }
    public uint GetDuplicateID() { return m_DuplicateID; }
	
	public void SetTeamID(byte ID ) {m_TeamID = ID; }
	public byte GetTeamID() { return m_TeamID; }
    

    public void SetCardType( int type ) { m_CardType = type; }
    public int GetCardType() { return m_CardType; }
    
	public void SetBattingOrder( int num ) { m_BattingOrder = num; }
	public int GetBattingOrder() { return m_BattingOrder; }
    
    
    public void SetNDHBattingOrder(int num) { m_NDHBattingOrder = num; }
    public int GetNDHBattingOrder() { return m_NDHBattingOrder; }
    

    public void SetPitcherSlot(BPLAYER_SUB_POSITION PitcherSlot) { m_PitcherSlot = PitcherSlot; }
    public BPLAYER_SUB_POSITION GetPitcherSlot() { return m_PitcherSlot; }


    public void SetDefensePosition( int position ) { m_Position = position; }
	public int GetDefensePosition() { return m_Position; }
	
    /// <summary>
    /// Writes the in-game position object, which SetCardInfo may have shared with another card;
    /// m_Position is untouched.
    /// </summary>
    public void SetCurrGameDefensePosition(int position) { m_CurrGamePosition.m_Position = position; }
    public int GetCurrGameDefensePosition() { return m_CurrGamePosition.m_Position; }
    
	public void SetCondition( int condition ) { m_Condition.m_Currnt = condition; }
	public int GetCondition() { return m_Condition.m_Currnt; }
	
    public void SetBeforeCondition( int condition ) { m_Condition.m_Before = condition; }
    public int GetBeforeCondition() { return m_Condition.m_Before; }
    
    public void SetExCondition(int condition) { m_ExCondition.m_Currnt = condition; }
    public int GetExCondition() { return m_ExCondition.m_Currnt; }

    /// <summary>
    /// Network battles use the league condition too, while GetMaxStamina and GetCurrentStaminaRate
    /// switch on g_bLeagueMode alone.
    /// </summary>
    public int GetGameCondition()
    {
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
            return m_Condition.m_Currnt;
        else
            return m_ExCondition.m_Currnt;
    }
    #endregion

    #region 강화
	/// <summary>
	/// Neither step checks a bound, so the value can drop below zero or pass the base info's
	/// maximum.
	/// </summary>
	public void AddCurrentEnchant() { m_CurrentEnchant++; }
	public void DecCurrentEnchant() { m_CurrentEnchant--; }
	public void SetCurrentEnchant( int enchant ) { m_CurrentEnchant = enchant; }
    public int GetCurrentEnchant() { return m_CurrentEnchant; }
    
    public void SetAccrueEnchant(int value) { m_AccruedEnchant = value; }
    public int GetAccrueEnchant() { return m_AccruedEnchant; }
    #endregion

    #region 경험치
    public void AddExp( float exp )     { m_CurrentExp += exp; }
    public void SetCurrentExp( float exp )     { m_CurrentExp = exp; }
    public float GetCurrentExp()     { return m_CurrentExp; }

    public void SetMaxExp( float exp )     { m_MaxExp = exp; }
    public float GetMaxExp()     { return m_MaxExp; }

    /// <summary>
    /// Fraction of the level filled: 30 of 120 gives 0.25.
    /// </summary>
    public float GetCurrentExpRate()    { return m_CurrentExp / m_MaxExp; }
    #endregion

    #region 스테미너
    /// <summary>
    /// Works on m_ExStamina only and clamps at its max: with max 100 and current 90, adding 20
    /// gives 100. The league pool has AddLeagueStamina.
    /// </summary>
    public void AddStamina(float value)
    {
        m_ExStamina.m_Current += value;

        if (m_ExStamina.m_Current > m_ExStamina.m_max)
            m_ExStamina.m_Current = m_ExStamina.m_max;
    }
    
    /// <summary>
    /// Clamps at zero: a current of 5 minus 8 gives 0.
    /// </summary>
    public void DecStamina(float value)
    {
        m_ExStamina.m_Current -= value; 
        if (m_ExStamina.m_Current < 0)
            m_ExStamina.m_Current = 0;
    }
    
    /// <summary>
    /// Unlike the clamped Add and Dec, this writes the value as given.
    /// </summary>
    public void SetStamina(float stamina) { m_ExStamina.m_Current = stamina; }
    public void SetFullStamina() { m_ExStamina.m_Current = m_ExStamina.m_max;}
    /// <summary>
    /// Reads m_ExStamina in every mode, while GetMaxStamina and GetCurrentStaminaRate read the
    /// league pool in league mode.
    /// </summary>
    public float GetCurrentStamina() { return m_ExStamina.m_Current; }

    /// <summary>
    /// Changes only the separate pool's max; a current value above it stays until the next
    /// AddStamina clamps it.
    /// </summary>
    public void SetMaxStamina(float stamina) { m_ExStamina.m_max = stamina; }
    public float GetMaxStamina()
    { 
        if (GlobalData.g_bLeagueMode)
            return m_LeagueStamina.m_max;
        else
            return m_ExStamina.m_max;
    }
    
    /// <summary>
    /// In league mode with current 45 and max 60 this returns 0.75.
    /// </summary>
    public float GetCurrentStaminaRate()
    {
        if (GlobalData.g_bLeagueMode)
            return m_LeagueStamina.m_Current / m_LeagueStamina.m_max;
        else
            return m_ExStamina.m_Current / m_ExStamina.m_max;        
    }
    #endregion
    

    #region 리그 스테미너
    public float GetLeagueStaminaRate()
    {
        return m_LeagueStamina.m_Current / m_LeagueStamina.m_max;
    }

    /// <summary>
    /// Same clamp as AddStamina, against the league pool's max.
    /// </summary>
    public void AddLeagueStamina(float value)
    {
        m_LeagueStamina.m_Current += value;

        if (m_LeagueStamina.m_Current > m_LeagueStamina.m_max)
            m_LeagueStamina.m_Current = m_LeagueStamina.m_max;
    }

    public void DecLeagueStamina(float value)
    {
        m_LeagueStamina.m_Current -= value;
        if (m_LeagueStamina.m_Current < 0)
            m_LeagueStamina.m_Current = 0;
    }

    public void SetLeagueStamina(float stamina) { m_LeagueStamina.m_Current = stamina; }
    public void SetLeagueFullStamina() { m_LeagueStamina.m_Current = m_LeagueStamina.m_max;}
    public float GetCurrentLeagueStamina() { return m_LeagueStamina.m_Current; }

    /// <summary>
    /// The before value is what ReturnConditionStamina restores; SetBeforeConditionStamina also
    /// writes it.
    /// </summary>
    public void SetLeagueBeforeStamina(float stamina) { m_LeagueStamina.m_Before = stamina; }
    public float GetCurrentLeagueBeforeStamina() { return m_LeagueStamina.m_Before; }

    public void SetMaxLeagueStamina(float stamina) { m_LeagueStamina.m_max = stamina; }
    #endregion

    #region 투구 수
    public void AddCurrentThrowCount() { m_CurrentThrowCount++; }
    public void SetCurrentThrowCount( int count ) { m_CurrentThrowCount = count; }
    public int GetCurrentThrowCount() { return m_CurrentThrowCount; }
    #endregion
    
    #region 추가 스테이터스
    /// <summary>
    /// Adds to the outside bonus for type, one by default, and negative values lower it. type must
    /// be below MAX or the array index throws.
    /// </summary>
    public void AddStatus(PLAYERCARD_ADD_STAT type, int value = 1)
    {
        m_AddStatus[(int)type] += value;
    }
    public int GetAddStatus(PLAYERCARD_ADD_STAT type)
    {
        return m_AddStatus[(int)type];
    }
    
    public void SetAddStatus( PLAYERCARD_ADD_STAT type, int value )
    {
        m_AddStatus[(int)type] = value;
    }
    #endregion
    
    #region 덱에 의한 추가 스텟(내전 스토리아 전용)
    /// <summary>
    /// Zeroes the deck array and both position and pitch add values, so the position and pitch
    /// getters return base values afterwards.
    /// </summary>
    public void ReSetTeamDeckAddStatus()
    {
        for (int i = 0; i < (int)PLAYERCARD_ADD_STAT.MAX; i++)
        {
            m_TeamDeckAddStatus[i] = 0;
        }

        m_PositionStatAddValue = 0;
        m_PitchStatAddValue = 0;
    }
    
    public void SetTeamDeckAddStatus(PLAYERCARD_ADD_STAT type, int value)
    {
        m_TeamDeckAddStatus[(int)type] = value;
    }

    public int GetTeamDeckAddStatus(PLAYERCARD_ADD_STAT type)
    {
        return m_TeamDeckAddStatus[(int)type];
    }
    #endregion

    #region 토탈 스테이터스
    /// <summary>
    /// An outside bonus of 3 and a deck bonus of 2 give 5.
    /// </summary>
    public int GetTotalAddStatus(PLAYERCARD_ADD_STAT type)
    {
        return m_AddStatus[(int)type] + m_TeamDeckAddStatus[(int)type];
    }
    #endregion

    #region 경기기록
    /// <summary>
    /// Writes straight into the season total, skipped in network battles and once IsLeagueEnd
    /// reports the league over; it does not pass through m_TodayRecord or any mission hook.
    /// </summary>
    public void AddTotalRecord( PLAYERCARD_RECORD type, int value )
    {
        if( !GlobalData.g_bNetworkBattleMode && !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.IsLeagueEnd() ) 
        m_TotalRecord.m_Record[(int)type] += value;
    }

    /// <summary>
    /// Stores type as m_LastHitterRecord when it is one of the listed types; every other type
    /// leaves the field as it was.
    /// </summary>
    private void SetHitterRecord(PLAYERCARD_RECORD type)
    {
        switch (type)
        {
            case PLAYERCARD_RECORD.BATS:
            case PLAYERCARD_RECORD.HIT1:
            case PLAYERCARD_RECORD.HIT2:
            case PLAYERCARD_RECORD.HIT3:
            case PLAYERCARD_RECORD.HOMERUN:
            case PLAYERCARD_RECORD.GRANDSLAM:
            case PLAYERCARD_RECORD.BALLS:
            case PLAYERCARD_RECORD.HITBYPITCH:
            case PLAYERCARD_RECORD.STRIKEOUTS:
            case PLAYERCARD_RECORD.SACRIFICE_HIT:
            case PLAYERCARD_RECORD.SACRIFICE_FLY:
            case PLAYERCARD_RECORD.DOUBLE_PLAY:
            case PLAYERCARD_RECORD.OUTS:
                m_LastHitterRecord = type;
                break;
        }
    }

    /// <summary>
    /// Outside league mode the value goes to m_ExTodayRecord only, with no last-hitter update and
    /// no mission progress. In league mode it goes to m_TodayRecord and updates m_LastHitterRecord,
    /// and for a card whose m_UniqueID is above zero it forwards progress to the mission manager.
    /// </summary>
    public void AddTodayRecord(PLAYERCARD_RECORD type, int value)
    {
        if (!GlobalData.g_bLeagueMode)
        {
            m_ExTodayRecord.m_Record[(int)type] += value;
            return;
        }
        m_TodayRecord.m_Record[(int)type] += value;

        SetHitterRecord(type);

        if( m_UniqueID > 0 )
        {
            // Hit types report hand-play progress with false and then test for a cycling hit; CG,
            // SHO and QS report with true only when m_matchHandPlay is set; every other type
            // reports with false.
            switch(type)
            {
                case PLAYERCARD_RECORD.HIT1:
                case PLAYERCARD_RECORD.HIT2:
                case PLAYERCARD_RECORD.HIT3:
                case PLAYERCARD_RECORD.HOMERUN:
                    GlobalData.GetLevelManager().m_MissionManager.AddHandPlayRecord(type , value, false);
                    // CheckCyclightHit calls back into this method with B_CYCLINGHIT, which is not
                    // one of these four cases, so the nested call does not re-enter the check.
                    CheckCyclightHit();
                    break;

                case PLAYERCARD_RECORD.CG:
                case PLAYERCARD_RECORD.SHO:
                case PLAYERCARD_RECORD.QS:
                    if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay == true)
                        GlobalData.GetLevelManager().m_MissionManager.AddHandPlayRecord(type, value, true);
                    break;

                default:
                    GlobalData.GetLevelManager().m_MissionManager.AddHandPlayRecord(type , value, false);
                    break;
            }

 
            // Runs for every type in league mode, including the nested B_CYCLINGHIT call.
            GlobalData.GetLevelManager().m_MissionManager.AddSystemDailyMissionRecord((int)type, value, true, true, true);
        }
        
    }

    /// <summary>
    /// Month totals are frozen in network battles; unlike AddTotalRecord the league-end state is
    /// not checked.
    /// </summary>
    public void AddMonthRecord( PLAYERCARD_RECORD type, int value )
    {
        if( !GlobalData.g_bNetworkBattleMode ) 
            m_MonthRecord.m_Record[(int)type] += value;
    }
    
    public int GetTotalRecordValue( PLAYERCARD_RECORD type )
    {
        return m_TotalRecord.m_Record[(int)type];
    }
    
    /// <summary>
    /// Reads the record that AddTodayRecord writes under the current g_bLeagueMode, so flipping the
    /// flag between writing and reading changes which day is returned.
    /// </summary>
    public int GetTodayRecordValue( PLAYERCARD_RECORD type )
    {
        if (!GlobalData.g_bLeagueMode)
            return m_ExTodayRecord.m_Record[(int)type];
        else
            return m_TodayRecord.m_Record[(int)type];
    }
    
    public int GetMonthRecordValue( PLAYERCARD_RECORD type )
    {
        return m_MonthRecord.m_Record[(int)type];
    }

    public void SetTotalRecordValue(PLAYERCARD_RECORD type, int value)
    {
        m_TotalRecord.m_Record[(int)type] =  value;
    }
    public void SetTodayRecordValue(PLAYERCARD_RECORD type, int value)
    {
        if (!GlobalData.g_bLeagueMode)
            m_ExTodayRecord.m_Record[(int)type] = value;
        else
            m_TodayRecord.m_Record[(int)type] = value;
    }
    public void SetMonthRecordValue(PLAYERCARD_RECORD type, int value)
    {
        m_MonthRecord.m_Record[(int)type] = value;
    }

    public PlayerRecord GetTotalRecord()
    {
        return m_TotalRecord;
    }
    public PlayerRecord GetTodayRecord()
    {
        if (!GlobalData.g_bLeagueMode)
            return m_ExTodayRecord;
        else
           return m_TodayRecord;
    }

    public PlayerRecord GetMonthRecord()
    {
        return m_MonthRecord;
    }

    /// <summary>
    /// Subtracts each day entry from total and month, postseason or not: a total HOMERUN of 20 with
    /// 2 today leaves 18. GAMES is subtracted with the rest and then zeroed in the day record, so a
    /// second call returns at once and a later ApplyTodayRecord only clears the day.
    /// </summary>
    public void ReturnTodayRecord()
    {
        // A day with GAMES at zero has nothing to take back.
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GAMES] == 0 )
            return;
        
        for( int i=0;i<(int)PLAYERCARD_RECORD.MAX;i++ )
        {
            m_TotalRecord.m_Record[i] -= m_TodayRecord.m_Record[i];
            m_MonthRecord.m_Record[i] -= m_TodayRecord.m_Record[i];
        }
        m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GAMES] = 0;
    }
    
    /// <summary>
    /// With GAMES at zero the day is discarded without being folded in and without any checks.
    /// </summary>
    public void ApplyTodayRecord()
    {
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GAMES] == 0 )
        {
            m_TodayRecord.Init();
            return;
        }

        // Relief points are settled in the day record before the loop so they reach month and
        // total with the other entries.
        CheckReleifPoint();

        for( int i=0;i<(int)PLAYERCARD_RECORD.MAX;i++ )
        {
            m_MonthRecord.m_Record[i] +=  m_TodayRecord.m_Record[i];

            //PostSeason 이외에만 리그 데이터에 기록한다.
            if( !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason )
            {
                m_TotalRecord.m_Record[i] +=  m_TodayRecord.m_Record[i];
            }
        }
        
        // Checks run after the fold-in, so the season checks see totals that already include
        // today, and before the Init below, because several of them read m_TodayRecord.
        if( m_UniqueID > 0 )
        {
            if (m_CardType == 0)
            {
                Check20Club();
                Check30Club();
        	    Check50Club();

                CheckHomrun73();
                CheckHit262();
                CheckRBI191();
                CheckSteal130();
                CheckBalls232();
                CheckHitbyPitch50();

                CheckGrandSlam15();
                CheckOneGameHits7();
                CheckDoublePlay4();
                CheckInningGrandSlam2();
                CheckBAVG424();
                
                CheckOneGameHits3();
                CheckSteal40();
                CheckSteal80(); // 구장 도루왕
            }
            else if (m_CardType == 1)
            {
                CheckPerfectGame();
                CheckSave63();

                CheckInning12Perfect();
                CheckInning9Perfect();
                CheckPHomrun8Win();

                CheckPostNoHitNoRun();
                CheckWSPerfectGame();
                CheckSave30();
                CheckSave50();
            }
        }
        
        // Clears the day for the next game, GAMES included, so a later ReturnTodayRecord returns
        // at once.
        m_TodayRecord.Init();
    }

    /// <summary>
    /// Awards B_CYCLINGHIT once per day when HIT1, HIT2, HIT3 and HOMERUN are all above zero; once
    /// the entry is 1 it returns early. The first homer after a single, double and triple adds it,
    /// and later hits do not.
    /// </summary>
    void CheckCyclightHit()
    {
        if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.B_CYCLINGHIT] == 1)
            return;

        if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT1] == 0)
            return;

        if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT2] == 0)
            return;

        if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HIT3] == 0)
            return;

        if (m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] == 0)
            return;

        AddTodayRecord(PLAYERCARD_RECORD.B_CYCLINGHIT, 1);
    }
    
    /// <summary>
    /// Each condition counts once however large the entry: a day with LOSE 1 and BLOWN 1 subtracts
    /// 4, and one with SAVE 1 and WIN 1 adds 5. It changes m_TodayRecord, so a second call on the
    /// same day would apply the points again.
    /// </summary>
    void CheckReleifPoint()
    {
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.LOSE] > 0 )
        {
            m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.RELEIF_POINT] -= 2;
        }
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.SAVE] > 0 )
        {
            m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.RELEIF_POINT] += 3;
        }

        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.WIN] > 0 )
        {
            m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.RELEIF_POINT] += 2;
        }
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.BLOWN] > 0 )
        {
            m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.RELEIF_POINT] -= 2;
        }
    }
    
    /// <summary>
    /// A complete game with no hits counts as a perfect game when there are no walks;
    /// otherwise it counts as a no-hitter.
    /// </summary>
    void CheckPerfectGame()
    {
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] > 0 &&
            m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] == 0 
          )
        {
            if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_BALLS] == 0 )
            {
                // The mission record is added either way; hand-play progress is added only when
                // m_matchHandPlay is set.
                GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_PERFECTGAME , 1);

                if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay)
                    GlobalData.GetLevelManager().m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.P_PERFECTGAME, 1, true);
            }
            else
            {
                GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_NOHITNORUN ,1);
                if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay)
                    GlobalData.GetLevelManager().m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.P_NOHITNORUN, 1, true);
            }
        }
    }
    
    /// <summary>
    /// Fires when the season total reaches 20 homers and 20 steals, unless the season mission
    /// record already holds B_2020CLUB. ApplyTodayRecord ignores the returned value.
    /// </summary>
    bool Check20Club()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_2020CLUB) > 0 )
            return false;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] < 20 )
            return false;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] < 20 )
            return false;
        
        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_2020CLUB , 1);
        return false;
    }
    
    /// <summary>
    /// Unlike the 20 and 50 checks, the once-only flag is B_3030CLUB inside m_TotalRecord rather
    /// than the season mission record, and progress goes to AddHandPlayRecord. ClearRecord or
    /// SetTotalRecordValue can therefore re-arm it, and cards linked by SetLinkRecord share it. It
    /// returns true only when the flag was already set.
    /// </summary>
    bool Check30Club()
    {
        if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.B_3030CLUB] > 0)
            return true;

        if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] < 30)
            return false;

        if (m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] < 30)
            return false;

        m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.B_3030CLUB] = 1;
        GlobalData.GetLevelManager().m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.B_3030CLUB, 1, true);
        return false;
    }

    bool Check50Club()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_5050CLUB) > 0 )
            return false;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] < 50 )
            return false;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] < 50 )
            return false;
        
        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_5050CLUB , 1);
        return false;
    }
    
    /// <summary>
    /// Each season total check below has this form: skip once the season mission record is above
    /// zero, otherwise fire when the total passes one less than the target. Here 73 homers fire and
    /// 72 do not.
    /// </summary>
    void CheckHomrun73()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_HOMRUN73) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] > 72 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_HOMRUN73 , 1);
    }
    
    void CheckHit262()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_HIT262) > 0 )
            return;
        
        // Hits come from GetHits on the total rather than from a single record field.
        if( m_TotalRecord.GetHits() > 261 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_HIT262 , 1);
    }

    void CheckRBI191()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_RUNSBATTEDIN191) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.RBI] > 190 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_RUNSBATTEDIN191 , 1);
    }

    void CheckSteal130()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_STEAL130) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] > 129 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_STEAL130 , 1);
    }

    void CheckBalls232()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_BALL232) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.BALLS] > 231 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_BALL232 , 1);
    }
    
    void CheckHitbyPitch50()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_HITBYPITCH50) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.HITBYPITCH] > 49 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_HITBYPITCH50 , 1);
    }
    
    void CheckGrandSlam15()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_GRANDSLAM15) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.GRANDSLAM] > 14 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_GRANDSLAM15 , 1);
    }
    
    void CheckSave63()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.P_SEASON_SAVE63) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.SAVE] > 62 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_SEASON_SAVE63 , 1);
    }
    
    /// <summary>
    /// Reads the day record, so it has to run before ApplyTodayRecord's final Init; 7 or more hits
    /// in the game fire it.
    /// </summary>
    void CheckOneGameHits7()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_ONEGAME_HIT7) > 0 )
            return;
        
        if( m_TodayRecord.GetHits() >= 7 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_ONEGAME_HIT7 , 1);
    }

    void CheckDoublePlay4()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_DOUBLEPLAY4) > 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.DOUBLE_PLAY] >= 4 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_DOUBLEPLAY4 , 1);
    }
    
    void CheckInningGrandSlam2()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_INNING_GRANDSLAM2) > 0 )
            return;
        
        // More than one GRANDSLAM in today's record fires it, so a day with 2 does.
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.GRANDSLAM] > 1 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_INNING_GRANDSLAM2 , 1);
    }
    
    /// <summary>
    /// Innings come from outs by integer division: 35 outs give 11 and fail, while 36 give 12. CG
    /// above zero, no P_HITS and no P_BALLS must all hold as well.
    /// </summary>
    void CheckInning12Perfect()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.P_INNING12PERFECT) > 0 )
            return;
        
        int inning = m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.OUTS] / 3; 
        if( inning < 12 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] == 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] > 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_BALLS] > 0 )
            return;

        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_INNING12PERFECT , 1);
    }

    /// <summary>
    /// Any game that passes CheckInning12Perfect also passes this one, since 12 innings are at
    /// least 9.
    /// </summary>
    void CheckInning9Perfect()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.P_INNING9PERFECT) > 0 )
            return;

        int inning = m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.OUTS] / 3; 
        if( inning < 9 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] == 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] > 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_BALLS] > 0 )
            return;

        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_INNING9PERFECT , 1);
    }

    /// <summary>
    /// Needs a win and at least 8 P_HOMERUN in the same day's record.
    /// </summary>
    void CheckPHomrun8Win()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.P_HOMRUN8WIN) > 0)
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.WIN] == 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HOMERUN] < 8 )
            return;
        
        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_HOMRUN8WIN  , 1);
    }
    
    /// <summary>
    /// Runs only in the postseason; unlike the perfect-game checks P_BALLS is not tested, so walks
    /// do not block it.
    /// </summary>
    void CheckPostNoHitNoRun()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.P_POSTSEASON_NOHITNORUN) > 0 )
            return;
        
        if( !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] == 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] > 0 )
            return;
        
        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_POSTSEASON_NOHITNORUN , 1);
    }
    
    /// <summary>
    /// On top of the perfect-game conditions, m_seriesType must be eST_WORLD_SERIES.
    /// </summary>
    void CheckWSPerfectGame()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.P_WORLD_PERFECTGAME) > 0 )
            return;

        if( !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason )
            return;
        
        if( GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_seriesType != SERIES_TYPE.eST_WORLD_SERIES )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.CG] == 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_HITS] > 0 )
            return;
        
        if( m_TodayRecord.m_Record[(int)PLAYERCARD_RECORD.P_BALLS] > 0 )
            return;
        
        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_WORLD_PERFECTGAME , 1);
    }
    
    /// <summary>
    /// Runs only once IsLeagueEnd is true, so a high average earlier in the season does not fire
    /// it; an average of exactly 0.424 passes.
    /// </summary>
    void CheckBAVG424()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_BA424) > 0 )
            return;
        
        if( !GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.IsLeagueEnd() )
            return;
        
        if( m_TotalRecord.GetAVG() < 0.424 )
            return;

        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_BA424 , 1);
    }

    /**********************************************
     * 
     *    주어진 과제
     * 
     * ********************************************/
    
    void CheckSteal40()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_STEAL40) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] > 39 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_STEAL40 , 1);

    }
    
    void CheckSteal80()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_SEASON_STEAL80) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] > 79 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_SEASON_STEAL80 , 1);

    }
    
    void CheckSave30()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.P_SEASON_SAVE30) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.SAVE] > 29 ) 
            GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_SEASON_SAVE30 , 1);
    }
    
    void CheckSave50()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.P_SEASON_SAVE50) > 0 )
            return;
        
        if( m_TotalRecord.m_Record[(int)PLAYERCARD_RECORD.SAVE] > 49 ) 
        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.P_SEASON_SAVE50 , 1);
    }
    
    /// <summary>
    /// Reads the day record like CheckOneGameHits7, with a bar of 3 hits.
    /// </summary>
    void CheckOneGameHits3()
    {
        if( GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData().GetSeasonRecord(MISSION_RECORD_TYPE.B_ONEGAME_HIT3) > 0 )
            return;
        
        if( m_TodayRecord.GetHits() >= 3 ) 
        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.B_ONEGAME_HIT3 , 1);
        
    }
    #endregion

    #region 보고경기별 상태 저장
    /// <summary>
    /// Snapshot before a match: copies only the league condition and league stamina into their
    /// before values, and the separate pools are not saved.
    /// </summary>
    public void SetBeforeConditionStamina()
    {
        m_Condition.m_Before = m_Condition.m_Currnt; 
        m_LeagueStamina.m_Before = m_LeagueStamina.m_Current;
    }
   
    /// <summary>
    /// Restores that snapshot; without a prior SetBeforeConditionStamina it restores whatever
    /// before values Init or the setters left.
    /// </summary>
    public void ReturnConditionStamina()
    {
        m_Condition.m_Currnt = m_Condition.m_Before;
        m_LeagueStamina.m_Current = m_LeagueStamina.m_Before;
    }
    #endregion

    #region 타자지표
    /// <summary>
    /// Builds base info from m_CardID on each call. Only REGULAR, STAR, GOLDEN and LEGEND can
    /// qualify, and only once m_CurrentEnchant reaches GetMaxEnchant: with a max of 5, enchant 5
    /// returns true and 4 returns false.
    /// </summary>
    public bool IsMasterCard()
    {
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(m_CardID);

        switch( (PLAYERCARD_KIND)playerCardBaseInfo.GetKind() )
        {
            case PLAYERCARD_KIND.REGULAR:
            case PLAYERCARD_KIND.STAR:
            case PLAYERCARD_KIND.GOLDEN:
            case PLAYERCARD_KIND.LEGEND:
                if( m_CurrentEnchant < playerCardBaseInfo.GetMaxEnchant() )
                    return false;
                return true;

            default:
                return false;
        }
    }

    public PLAYERCARD_KIND GetKind()
    {
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(m_CardID);
        return (PLAYERCARD_KIND)playerCardBaseInfo.GetKind();
    }

    /// <summary>
    /// Applies the deck position bonus with these rules in order. No bonus returns the base; a sum
    /// above 100 returns 100; a base of 0 or less returns 0; a base in 81..85 returns 90 and one in
    /// 76..80 returns 85 whatever the bonus; anything else returns base plus bonus. For example,
    /// base 83 with bonus 2 gives 90, base 78 with 2 gives 85, base 70 with 5 gives 75 and base 97
    /// with 5 gives 100.
    /// </summary>
    public int GetBatterPosValue(int i)
    {
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(m_CardID);

        int value = playerCardBaseInfo.GetBatterPosValue(i);

        if( m_PositionStatAddValue == 0 )
            return value;
        
        if( (value + m_PositionStatAddValue) > 100 )
            return 100;
        
        if( value <= 0)
            return 0;

        if (value <= 85 && value > 80)
            return 90;
        if (value <= 80 && value > 75)
            return 85;

        return value + m_PositionStatAddValue;
    }

    /// <summary>
    /// Float form of GetBatterPosValue with the same bands, so a base of 80.5 with any bonus that
    /// keeps the sum within 100 returns 90.
    /// </summary>
    public float GetBatterPositionStat(BPLAYER_DEF_POSITION pos)
    {
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(m_CardID);
        
        float value = playerCardBaseInfo.GetBatterPositionStat(pos);
        
        if( m_PositionStatAddValue == 0 )
            return value;
        
        if( (value + m_PositionStatAddValue) > 100 )
            return 100f;
        
        if( value <= 0 )
            return 0;
        
        if (value <= 85 && value > 80)
            return 90;
        if (value <= 80 && value > 75)
            return 85;

        return value + m_PositionStatAddValue;
    }
    #endregion

    #region 투구차수 , 해당차수의 카운트 퍼센트
    /// <summary>
    /// Both outputs stay 0 when GetPitcherPitchType gives -1 or the table row is missing. Otherwise
    /// turn comes from the row, and count comes from the column picked by the adjusted pitch value:
    /// 90 or more, 80-89, 70-79, 60-69, 50-59 or below 50. For example, base 78 with a pitch bonus
    /// becomes 85 and picks m_PitchTurnCount8190.
    /// </summary>
    public void GetPitcherPitchTurnAndCount(BPLAYER_PITCH pitch, out byte turn, out byte count)
    {
        turn = count = 0;

        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(GetCardID());

        int statusID = playerCardBaseInfo.GetPitcherPitchType(pitch);

        if (statusID == -1)
        {
            turn = 0;
            count = 0;
            return;
        }

        BPlayerStatePitcherPitch pitcherPitch = null;
        BPlayerStatePitcherPitchTBL statePitcherTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL)  as BPlayerStatePitcherPitchTBL;

        if (statePitcherTBL.FindFromTBL((uint)statusID, out pitcherPitch) == false)
        {
            Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + statusID);
            return;
        }

        turn = pitcherPitch.m_PitchTurn;

        // Uses the deck-adjusted value, so a bonus can move a pitch into a higher column.
        int statValue = GetPitcherPitchValue(pitch);
        if( statValue >= 90 )
            count = pitcherPitch.m_PitchTurnCount91100;
        else if( statValue >= 80 && statValue < 90 )
            count = pitcherPitch.m_PitchTurnCount8190;
        else if( statValue >= 70 && statValue < 80 )
            count = pitcherPitch.m_PitchTurnCount7180;
        else if( statValue >= 60 && statValue < 70 )
            count = pitcherPitch.m_PitchTurnCount6170;
        else if( statValue >= 50 && statValue < 60 )
            count = pitcherPitch.m_PitchTurnCount5160;
        else if( statValue < 50 )
            count = pitcherPitch.m_PitchTurnCount4050;
        
    }

    /// <summary>
    /// Same bonus rules as GetBatterPosValue, using m_PitchStatAddValue: base 84 with bonus 1 gives
    /// 90, and base 60 with 4 gives 64.
    /// </summary>
    public int GetPitcherPitchValue(BPLAYER_PITCH pitch)
    {
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();
        playerCardBaseInfo.initialize(m_CardID);
        
        int value = playerCardBaseInfo.GetPitcherPitchValue(pitch);

        if( m_PitchStatAddValue == 0 )
            return value;
        
        if( (value + m_PitchStatAddValue) > 100 )
            return 100;
        
        if( value <= 0)
            return 0;
        
        if (value <= 85 && value > 80)
            return 90;
        if (value <= 80 && value > 75)
            return 85;

        return value + m_PitchStatAddValue;
    }
    #endregion

    #region 포지션들의 추가 능력치
    /// <summary>
    /// Read only by GetBatterPosValue and GetBatterPositionStat; ReSetTeamDeckAddStatus returns it
    /// to zero.
    /// </summary>
    public void SetTeamDeckPositionStatAddValue(int value)
    {
        m_PositionStatAddValue = value;
    }

    public int GetPositionStatAddValue()
    {
        return m_PositionStatAddValue;
    }
    #endregion

    #region 투수 지표의 추가 능력치
    /// <summary>
    /// Read only by GetPitcherPitchValue, and through it by GetPitcherPitchTurnAndCount and
    /// SetPitcherValue; ReSetTeamDeckAddStatus returns it to zero.
    /// </summary>
    public void SetTeamDeckPitchStatAddValue(int value)
    {
        m_PitchStatAddValue = value;
    }

    public int GetPitchStatAddValue()
    {
        return m_PitchStatAddValue;
    }
    #endregion

    #region UI SETTING
    /// <summary>
    /// Hides the sprite for a value of 0 or less; otherwise it picks a grade by the adjusted value:
    /// above 90 S, 86-90 A, 81-85 B, 71-80 C, 61-70 D, 51-60 E, else F. A banded value of 90
    /// therefore shows A, and 85 shows B.
    /// </summary>
    public void SetPitcherValue(UISprite sprite, BPLAYER_PITCH i)
    {
        int value = GetPitcherPitchValue(i);
        if (value <= 0)
        {
            sprite.gameObject.SetActive(false);
            return;
        }
        else
            sprite.gameObject.SetActive(true);

        if (value > 90)
            sprite.spriteName = "change_hitter_grade_S";
        else if (value > 85)
            sprite.spriteName = "change_hitter_grade_A";
        else if (value > 80)
            sprite.spriteName = "change_hitter_grade_B";
        else if (value > 70)
            sprite.spriteName = "change_hitter_grade_C";
        else if (value > 60)
            sprite.spriteName = "change_hitter_grade_D";
        else if (value > 50)
            sprite.spriteName = "change_hitter_grade_E";
        else
            sprite.spriteName = "change_hitter_grade_F";
    }
    #endregion
}

/// <summary>
/// Keeps integer mission counters in parallel arrays, indexed by a MISSION_RECORD_TYPE or
/// MISSION_SYSTEM_RECORD_TYPE value cast to int. The lists are season, daily, hand play, daily hand
/// play and emblem single, plus a larger system list. Getters and setters index directly, and reset
/// methods zero one entry or a whole list. The two Add methods raise several lists by the same
/// amount, so those counters grow together until one list is reset. No index is range checked, so
/// an enum value at or past a list's length throws IndexOutOfRangeException.
/// </summary>
public class MissionRecord
{
	/// <summary>
	/// Length of each per-type list, so MISSION_RECORD_TYPE values used here must cast to 0 through
	/// 65.
	/// </summary>
	const int RECORD_COUNT					= 66;
	/// <summary>
	/// Length of the system list, so valid MISSION_SYSTEM_RECORD_TYPE indices run from 0 to 73.
	/// </summary>
	const int SYSTEM_RECORD_COUNT			= 74;
	/// <summary>
	/// System indices from 57 through 73 form the daily block that ResetSystemDailyMissionRecord
	/// clears.
	/// </summary>
	const int SYSTEM_DAILY_RECORD_START		= 57;

	//======================================================================
	// 미션의 현재 상태

	bool m_bConverted;

	int[] m_SeasonRecordList	= new int[RECORD_COUNT];
	int[] m_DailyRecordList		= new int[RECORD_COUNT];
	int[] m_HandPlayRecordList	= new int[RECORD_COUNT];
	int[] m_DailyHandplayRecordList	= new int[RECORD_COUNT];
	int[] m_SystemRecordList	= new int[SYSTEM_RECORD_COUNT];
	int[] m_EmblemSingleRecordList= new int[RECORD_COUNT];
	//======================================================================

	//======================================================================
	// 미션을 기록하는 기능
	//======================================================================
	// Inits
	public MissionRecord()
	{

	}

	/// <summary>
	/// The arrays already exist from their field initialisers, so Init only zeroes values and
	/// clears the converted flag.
	/// </summary>
	public void Init()
	{
		for(int i = 0; i < RECORD_COUNT; ++i)
		{
			m_SeasonRecordList[i] 		= 0;
			m_DailyRecordList[i] 		= 0;
			m_HandPlayRecordList[i] 	= 0;
			m_DailyHandplayRecordList[i]= 0;
			m_EmblemSingleRecordList[i] = 0;
		}

		for(int i = 0; i < SYSTEM_RECORD_COUNT; ++i)
		{
			m_SystemRecordList[i] = 0;
		}

		m_bConverted = false;
	}

	/// <summary>
	/// Plain access to the flag that Init clears; no other member of this class reads it.
	/// </summary>
	public bool ISCONVERTED
	{
		get
		{
			return m_bConverted;
		}

		set
		{
			m_bConverted = value;
		}
	}

	//======================================================================
	// Season
	public void ResetSeasonRecordAll()
	{
		for(int i = 0; i < RECORD_COUNT; ++i)
		{
			m_SeasonRecordList[i] = 0;
		}
	}

	public void SetSeasonRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_SeasonRecordList[(int) type] = value;
	}

	public int GetSeasonRecord(MISSION_RECORD_TYPE type)
	{
		return m_SeasonRecordList[(int) type];
	}

	//======================================================================
	// 일일

	public void SetDailyRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_DailyRecordList[(int) type] = value;
	}

	public void ResetDailyRecordAll()
	{
		for(int i = 0; i < RECORD_COUNT; ++i)
		{
			m_DailyRecordList[i] = 0;
		}
	}

	public int GetDailyRecord(MISSION_RECORD_TYPE type)
	{
		return m_DailyRecordList[(int) type];
	}

	//======================================================================
	// Hand play 전체 미션
	public void SetHandPlayRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_HandPlayRecordList[(int) type] = value;
	}

	/// <summary>
	/// Clears only the hand play entry; the daily hand play and emblem entries that
	/// AddHandPlayMisiionRecord raised with it keep their values.
	/// </summary>
	public void ResetHandPlayRecord(MISSION_RECORD_TYPE type)
	{
		m_HandPlayRecordList[(int) type] = 0;
	}

	public int GetHandPlayRecord(MISSION_RECORD_TYPE type)
	{
		return m_HandPlayRecordList[(int) type];
	}

	public void ResetHandPlayRecordAll()
	{
		for(int i = 0; i < RECORD_COUNT; ++i)
		{
			m_HandPlayRecordList[i] = 0;
		}
	}

	public void ResetDailyHandPlayRecordAll()
	{
		for(int i = 0; i < RECORD_COUNT; ++i)
		{
			m_DailyHandplayRecordList[i] = 0;
		}
	}

	/// <summary>
	/// Clears TODAY_CHECK_FIRSTVISIT, then the 17 system indices from 57 to 73; system entries
	/// below 57 other than that one keep their values.
	/// </summary>
	public void ResetSystemDailyMissionRecord()
	{
		SetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_FIRSTVISIT, 0);

		for(int i = SYSTEM_DAILY_RECORD_START; i < SYSTEM_RECORD_COUNT; ++i)
		{
			// SetSystemRecord takes the enum, so the loop index is cast back to
			// MISSION_SYSTEM_RECORD_TYPE.
			SetSystemRecord((MISSION_SYSTEM_RECORD_TYPE) i, 0);
		}
	}

	//======================================================================
	// Hand play 일일 미션
	public void SetDailyHandPlayRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_DailyHandplayRecordList[(int) type] = value;
	}

	public int GetDailyHandPlayRecord(MISSION_RECORD_TYPE type)
	{
		return m_DailyHandplayRecordList[(int) type];
	}

	//======================================================================
	// 시스템
	public void SetSystemRecord(MISSION_SYSTEM_RECORD_TYPE type, int value)
	{
		m_SystemRecordList[(int)type] = value;
	}

	public int GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE type)
	{
		return m_SystemRecordList[(int)type];
	}

	public void ResetSystemRecordAll()
	{
		for(int i = 0; i < SYSTEM_RECORD_COUNT; ++i)
		{
			m_SystemRecordList[i] = 0;
		}
	}

	/// <summary>
	/// Zeroes one emblem entry without touching the hand play lists that are raised together with
	/// it.
	/// </summary>
	public void ResetEmblemSingleRecord(MISSION_RECORD_TYPE type)
	{
		m_EmblemSingleRecordList[(int) type] = 0;
	}

	public void SetEmblemSingleRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_EmblemSingleRecordList[(int) type] = value;
	}

	public int GetEmblemSingleRecord(MISSION_RECORD_TYPE type)
	{
		return m_EmblemSingleRecordList[(int) type];
	}

	/// <summary>
	/// Raises the season and daily entries together, e.g. adding 3 and then 2 to fresh entries
	/// leaves both at 5, while a daily reset later returns only the daily entry to 0.
	/// </summary>
	public void AddMissionRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_SeasonRecordList[(int) type]	+= value;
		m_DailyRecordList[(int) type]	+= value;
	}

	/// <summary>
	/// One call raises three lists by the same value, so ResetHandPlayRecord or
	/// ResetEmblemSingleRecord makes that list differ from the other two afterwards.
	/// </summary>
	public void AddHandPlayMisiionRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_HandPlayRecordList[(int) type] 		+= value;
		m_DailyHandplayRecordList[(int) type]	+= value;
		m_EmblemSingleRecordList[(int) type]	+= value;
	}
}

/*
 * Saves and restores the game's state: league progress, schedules, rosters, rank tables, matches
 * in progress, mission records, settings and login data. Most sections are built as a sequence of
 * length-prefixed text fields in a MemoryStream and stored as the blob of row 1 in their own
 * SQLite table. The version, certification and config sections go instead to encrypted files
 * through EncryptSteam. Save methods come in pairs with Read methods that must consume the fields
 * in exactly the written order, and version headers gate the fields added later. Initialize must
 * run first to allocate the shared objects, then SetRootPath picks and opens the database for the
 * current game index.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Exposes every shared data object as a public field, so other managers read and change them
/// directly while the Write and Read methods snapshot them. One SQLiteDB connection in m_DB is
/// opened lazily and reused by every table helper.
/// </summary>
public class GameDataStorage
{
	/// <summary>
	/// Folder for the per-game database, built and created by SetRootPath.
	/// </summary>
	private string m_RootPath = null;
	
	/// <summary>
	/// Stored in the encrypted version file by WriteVersion and restored by ReadVersion. The ID is
	/// kept as UTF-16 bytes behind a byte-count prefix.
	/// </summary>
	public int 	m_version = 0;
	public string	m_RalratiaID = string.Empty;

	/// <summary>
	/// Team data for the user. Its m_teamUID is the value every league loop compares against to
	/// skip the user's own team, so it must be loaded before rosters, schedules or in-progress
	/// matches are read.
	/// </summary>
	public MyTeamData m_MyTeamData = null;
	/// <summary>
	/// Rating of the user's team, recomputed in place by CalcMyTeamRate.
	/// </summary>
	public TeamRate m_MyTeamRate = null;

	/// <summary>
	/// Ratings for exercise matches keyed by team UID. CalcExerciseTeamRate recomputes every entry
	/// in place from the entry's own team UID.
	/// </summary>
	public Dictionary<byte, TeamRate> m_ExerciseTeamRate = null;
	
	/// <summary>
	/// Team data of a network opponent, kept apart from m_MyTeamData so the two ratings never share
	/// an instance.
	/// </summary>
	public MyTeamData m_NetworkOtherTeamData = null;
	
	public TeamRate m_NetworkOtherTeamRate = null;
	
	/// <summary>
	/// League progress: calendar, season history, hall of fame, monthly players and the stored
	/// match result info. WriteLeagueData and ReadLeagueData move most of it to and from the
	/// LeagueData table.
	/// </summary>
	public LeagueData m_LeagueData = null;

	/// <summary>
	/// Rosters of the AI league teams keyed by team UID, built by EntryLeagueTeamPlayerData, which
	/// never adds the user's team. The per-day league passes also skip the user's key.
	/// </summary>
	public Dictionary<byte, TeamPlayerData> m_SeasonTeamPlayerList = null;
	/// <summary>
	/// Two rosters for a non-league match. EntryTeamPlayerData fills index 0 from the team table
	/// and index 1 from the user's equipped cards. The team-player read and write sync index 1 with
	/// the card manager when its UID is the user's.
	/// </summary>
	public TeamPlayerData[] m_ExercisePlayTeamPlayerList = null;
	/// <summary>
	/// Win and loss records per team UID, saved by WriteLeageRankData and restored by
	/// ReadLeageRankData.
	/// </summary>
	public Dictionary<byte, TeamResult> m_TeamResult = null;

	/// <summary>
	/// Regular-season schedule as month, then day, then list of games. It stays null until
	/// CalcLeagueSchedule or ReadLeagueScheduleData assigns it.
	/// </summary>
	public Dictionary<byte, MonthlyScheduleInfo>	m_MonthScheduleInfo = null;
	
	/// <summary>
	/// Postseason bracket. Its serialization writes the championship and World Series blocks only
	/// once m_seriesType has reached those stages.
	/// </summary>
	public PostSeasonInfo	m_PostSeasonInfo = null;

	//----------
	public GameConfigData m_gameConfig = null;
	/// <summary>
	/// m_nGameIndex in this object is part of the database file name that SetRootPath builds.
	/// </summary>
	public PersonalInfo m_PersonalInfo = null;
	/// <summary>
	/// Certification key and login name, saved in their own encrypted file.
	/// </summary>
	public CertificationInfo m_Ceritification = null;
	/// <summary>
	/// Flags telling whether an exercise or league match was left running, plus difficulty flags.
	/// They are saved in the LocalGameData table.
	/// </summary>
	public LocalGameData m_LocalGameData = null;
	
	//----------
	public AISimulationManager m_AILeagueSimulationManager = null;
	/// <summary>
	/// Three separate simulation states. The league one is saved to OnLeagueGameData and the plain
	/// one to OnGameData. No method in this class serializes the network one.
	/// </summary>
	public AISimulationManager m_AISimulationManager = null;
	public AISimulationManager m_AINetworkModeSimulationManager = null;

	/// <summary>
	/// Owns the league roster tables. The Write, Read and Delete LeagueTeamPlayerData wrappers
	/// below forward to it.
	/// </summary>
	public LeagueTeamPlayerData m_LeagueTeamPlayerData = null;
	
	public TradeInfo m_TradeInfo = null;

	//-------
	private uint m_TeamPlayerDataFile_Ver = 0;
	/// <summary>
	/// Header versions, each written as the first field of its section. Most readers parse the
	/// stored header into a local variable. League data and in-progress data store it back into
	/// these fields, where it then gates optional fields.
	/// </summary>
	public uint m_LeagueTeamPlayerDataFile_Ver = 0;
	/// <summary>
	/// Set to 1 by both in-progress writers and overwritten by the stored header on read.
	/// ReadOnGameDataElement reads each pitcher's play order only when this is at least 1.
	/// </summary>
	private uint m_OnGameDataFile_Ver = 0;
	private uint m_LocalGameDataFile_Ver = 0;
	/// <summary>
	/// Starts at 1. ReadLeagueData overwrites it with the stored header, and the next
	/// WriteLeagueData writes that value back as the header.
	/// </summary>
	public uint m_LeagueDataFile_Ver = 1;
	private uint m_LeagueRankDataFile_Ver = 0;
	private uint m_LeagueScheduleDataFile_Ver = 0;
	private uint m_MyTeamPlayerCardDataFile_Ver = 0;
	/// <summary>
	/// Current config format. ReadGameConfigData uses the stored value to decide how many tutorial
	/// flags and trailing fields to read. At 6 it reads 14 tutorial flags plus the device,
	/// social-login and match-day fields.
	/// </summary>
	private uint m_GameConfigDataFile_Ver = 6;
	private uint m_MyTeamDataFile_Ver = 1;
	/// <summary>
	/// Mission format version, also returned by GetMissionDataVer. ReadMyMissionRecordData reads
	/// one more optional group at each version step above 0.
	/// </summary>
	private uint m_MyMissionRecordDataFile_Ver = 7;

	/// <summary>
	/// At 1 the match result info ends with m_matchHandPlay, which the reader takes only when the
	/// stored header is above 0.
	/// </summary>
	private uint m_LeagueMatchResultInfoFile_Ver = 1;
	private uint m_CeritificationFile_Ver = 0;
	
	/// <summary>
	/// Paths of the three encrypted files, set in Initialize under the persistent data path.
	/// </summary>
	private string m_VersionFile = null;
	private string m_GameConfigDataFile = null;
	private string m_CeritificationFile = null;
	//-----------
	
	private bool m_bReadConfigData = false;

	//-----------
	private SQLiteDB m_DB = null;
	/// <summary>
	/// Path of the SQLite save file. Initialize sets a default, and SetRootPath replaces it with a
	/// path that contains the game index.
	/// </summary>
	private string m_GameDBFile = null;

	public GameDataStorage()
	{
	}

	/// <summary>
	/// Closes a connection that is still open when the object is collected. CloseDB does the same
	/// on demand and also logs.
	/// </summary>
	~GameDataStorage()
	{
		if( m_DB != null)
		{
			m_DB.Close();
			m_DB = null;
		}
	}

	/// <summary>
	/// Must run before any other method. It sets the file paths and allocates every shared object,
	/// so the later reads fill existing instances instead of creating them. Always returns true.
	/// </summary>
	public bool Initialize()
	{
		m_VersionFile = Application.persistentDataPath + "/Version.bin";
		m_GameConfigDataFile = Application.persistentDataPath + "/GameConfigData.bin";
		m_CeritificationFile = Application.persistentDataPath + "/Ceritification.bin";
		
		m_MyTeamData = new MyTeamData();
		
		m_LeagueData = new LeagueData();

		m_NetworkOtherTeamData = new MyTeamData();
		m_MyTeamRate = new TeamRate();
		m_ExerciseTeamRate = new Dictionary<byte, TeamRate>();
		m_NetworkOtherTeamRate = new TeamRate();
		m_TeamResult = new Dictionary<byte, TeamResult>();

		m_gameConfig = new GameConfigData();

		m_PersonalInfo = new PersonalInfo();
		
		m_Ceritification = new CertificationInfo();
		
		m_LocalGameData = new LocalGameData();
		// Two match-info slots. IsMatchID reads the slot at index TEAM_LEAGUE.NL.
		for(int i =0; i < 2; i++)
		{
			m_LocalGameData.m_MatchInfo[i] = new MatchGameInfo();
		}

		m_PostSeasonInfo = new PostSeasonInfo();

		m_SeasonTeamPlayerList = new Dictionary<byte, TeamPlayerData>();
		// Exactly two exercise rosters. Every team-player loop runs j over 0 and 1 and relies on
		// both entries existing.
		m_ExercisePlayTeamPlayerList = new TeamPlayerData[2];
		for(int i = 0; i < 2; i++)
		{
			m_ExercisePlayTeamPlayerList[i] = new TeamPlayerData();
		}
		
		// Separate managers, so a league match, a plain match and a network match can each hold
		// state at the same time.
		m_AISimulationManager = new AISimulationManager();
		m_AILeagueSimulationManager = new AISimulationManager();
		m_AINetworkModeSimulationManager = new AISimulationManager();

		m_GameDBFile = Application.persistentDataPath + "/SaveData";

		// The league roster object is initialized here so that CreateDBFile can later ask it to
		// create its own tables.
		m_LeagueTeamPlayerData = new LeagueTeamPlayerData();
		m_LeagueTeamPlayerData.Init();
		
		m_TradeInfo = new TradeInfo();
		m_TradeInfo.Init();
		
		return	true;
	}
	
	/// <summary>
	/// Does nothing when no connection is open. Afterwards m_DB is null, so the next table helper
	/// reopens it through OpenDB, using whatever path m_GameDBFile holds then.
	/// </summary>
	public void CloseDB()
	{
		if( m_DB != null)
		{
			m_DB.Close();
			m_DB = null;
			GlobalData.GetLevelManager().ReportLogFile("CloseDB---------------------------");
		}
	}

	/// <summary>
	/// Does nothing while a connection exists, so m_GameDBFile is read only on the first open after
	/// CloseDB. Key is applied right after Open and before any query runs on the file.
	/// </summary>
	public void OpenDB()
	{
		if( m_DB == null)
		{
			m_DB = new SQLiteDB();
			m_DB.Open(m_GameDBFile);
			m_DB.Key("DATABASE_KEY_PLACEHOLDER");
			GlobalData.GetLevelManager().ReportLogFile("OpenDB---------------------------");
		}
	}

	public string GetDBFilePath()
	{
		return m_GameDBFile;
	}

	//-----------------------
	public void SetRootPath()
	{
		// Creates the save folder if it is missing. Directory.CreateDirectory also creates any
		// missing parent folders.
		m_RootPath = string.Format("{0}/garlania/mlb2014", Application.persistentDataPath);
		
		if(!Directory.Exists(m_RootPath))
		{
			Directory.CreateDirectory(m_RootPath);
		}

		// The file name puts m_nGameIndex between a fixed prefix and suffix, so each game index
		// gets its own database. m_PersonalInfo must already exist, which means Initialize has to
		// run first.
		m_GameDBFile = string.Format("{0}/garlania/mlb2014/$4836{1}123", Application.persistentDataPath, m_PersonalInfo.m_nGameIndex.ToString());
		// An existing file is only opened, and a missing one is created with all tables. OpenDB
		// skips when a connection is already open, so switching to another game index needs
		// CloseDB first or the old file stays in use.
		if(File.Exists(m_GameDBFile))
		{
			GlobalData.GetLevelManager().ReportLogFile("SetRootPath DB file  = " + m_GameDBFile );
			OpenDB();
		}
		else
		{
			CreateDBFile();
		}
	}

	/// <summary>
	/// Opens the file, creating it if needed, and adds the twelve section tables plus the league
	/// roster tables. Each CREATE uses IF NOT EXISTS, so running this on an existing file leaves
	/// existing tables and rows as they are.
	/// </summary>
	public void CreateDBFile()
	{
		GlobalData.GetLevelManager().ReportLogFile("CreateDBFile DB file  = " + m_GameDBFile );
		OpenDB();

		CreateDBTable("MyTeamData");
		CreateDBTable("LeagueData");
		CreateDBTable("TeamPlayerData");
		CreateDBTable("LocalGameData");
		CreateDBTable("LeagueRankData");
		CreateDBTable("LeagueScheduleData");
		CreateDBTable("PostSeasonScheduleData");
		CreateDBTable("MyTeamPlayerCardData");

		CreateDBTable("MyMissionRecordData");
		
		CreateDBTable("LeagueMatchResultInfoData");
		CreateDBTable("OnLeagueGameData");//리그 타는 도중에 게임데이터
		CreateDBTable("OnGameData");//훈련 또는 리그 외 다른 게임모드 타는 도중에 게임데이터
		
		// The league roster tables are created by LeagueTeamPlayerData itself, after this class's
		// connection is open.
		m_LeagueTeamPlayerData.CreateDBFile();
	}

	//----------------
	public void CalcExerciseTeamRate()
	{
		// Recomputes every exercise rating in place. Each entry is passed its own m_teamUID, not
		// the dictionary key.
		foreach(KeyValuePair<byte, TeamRate> kvp in m_ExerciseTeamRate )
		{
			Utility.CalcTeamRate(kvp.Value.m_teamUID, kvp.Value);
		}
	}

	/// <summary>
	/// Returns null for an unknown team UID instead of throwing.
	/// </summary>
	public TeamRate GetExerciseTeamRate(byte teamUID)
	{
		if(m_ExerciseTeamRate.ContainsKey(teamUID))
		{
			return	m_ExerciseTeamRate[teamUID];
		}
		return	null;
	}

	//----------------
	public uint GetMissionDataVer()
	{
		return	m_MyMissionRecordDataFile_Ver;
	}

	//----------------
	public bool IsMatchID()
	{
		// 리그 체크
		if(m_LocalGameData.IsLeagueGamePlaing())
		{
			//리그 설정 중 단말을 껏다왔기 때문에 이어 할수 없음
			if(m_LocalGameData.m_MatchInfo[(int)TEAM_LEAGUE.NL].nMatchUID == 0)
				return false;
		}
		
		// Outside a league match this is always true. During one it is false only when the NL
		// match slot holds a match UID of 0.
		return	true;
	}

	public void CalcMyTeamRate()
	{
		// Passes the user's team UID and fills m_MyTeamRate in place.
		Utility.CalcMyTeamRate(m_MyTeamData.m_teamUID, m_MyTeamRate);
	}
	
	public void CalcNetworkOtherTeamRate()
	{
		// Same for the network opponent, filling m_NetworkOtherTeamRate.
		Utility.CalcNetworkOtherTeamRate(m_NetworkOtherTeamData.m_teamUID, m_NetworkOtherTeamRate);
	}
	
	//////////////////////////////////////////////////////////////////
	public void RestoreLeagueOnGameData()
	{
		// Rolls back a match that was left in progress. The connection is opened first because the
		// deletes and saves below all use it.
		GlobalData.GetLevelManager().ReportLogFile("RestoreLeagueOnGameData DB file  = " + m_GameDBFile );
		OpenDB();
		// In league mode: drop the saved match, undo today's records and stamina for the AI teams
		// and for the user's cards, save both, then recompute points from the rolled-back totals.
		// Outside league mode only the non-league saved match is dropped.
		if(GlobalData.g_bLeagueMode)
		{
			// DeleteOnLeagueGameData also clears the league-playing flag and rewrites
			// LocalGameData at once.
			DeleteOnLeagueGameData();
			LeagueTeamPlayerReturnTodayRecord();
			
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataReturnTodayRecord();
			
			// The rolled-back AI rosters are saved before the points are recomputed, so the stored
			// rows hold the restored records.
			WriteLeagueTeamPlayerData();
			
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
			
			//롤백 후 게임포인트 계산
			CalcLeagueTeamPlayerGongPoint();
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
			
			//포스트 시즌 정보 초기화
			if(m_LeagueData.m_PostSeason)
			{
				// Postseason match results are reset only when the league is in its postseason.
				m_PostSeasonInfo.InitSeasonMatchResult();
			}
		}
		else
		{
			DeleteOnGameData();
		}
	}
	
	/// <summary>
	/// Layout: version, 14 scalar fields, 5 final ranks, 5 history entries of 5 fields each, 5
	/// hall-of-fame seasons, the monthly-player count and entries, the final series type as an int,
	/// then the All-Star flag. Every value except the last is written as text.
	/// </summary>
	public void WriteLeagueData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			// BinaryWriter.Write(string) stores a length-prefixed UTF-8 string. Each number is
			// therefore saved as its decimal text and parsed back by ReadLeagueData in the same
			// order.
			writer.Write(m_LeagueDataFile_Ver.ToString());
			
			// The calendar and state fields come in a fixed order that ReadLeagueData parses back
			// as bytes, bools, enum names and a uint. Inserting a field anywhere shifts every
			// later read.
			writer.Write(m_LeagueData.m_Month.ToString());
			writer.Write(m_LeagueData.m_Day.ToString());
			writer.Write(m_LeagueData.m_LeagueSeason.ToString());
			writer.Write(m_LeagueData.m_AllLeagueEnd.ToString());
			writer.Write(m_LeagueData.m_LeagueType.ToString());
			writer.Write(m_LeagueData.m_LeagueLevel.ToString());
			writer.Write(m_LeagueData.m_LeagueMyRound.ToString());
			writer.Write(m_LeagueData.m_LeagueMyMatchCount.ToString());
			writer.Write(m_LeagueData.m_OnLeague.ToString());
			writer.Write(m_LeagueData.m_PostSeason.ToString());
			writer.Write(m_LeagueData.m_PostSeasonTeamUpgrade.ToString());

			writer.Write(m_LeagueData.m_AgainLastSeason.ToString());
			writer.Write(m_LeagueData.m_HiddenConditionCount.ToString());

			writer.Write(m_LeagueData.m_TeamTarget.ToString());

			// The count of 5 is repeated in the reader's loop. Both sides must change together.
			for(int i = 0; i < 5; i++)
			{
				writer.Write(m_LeagueData.m_FinalRank[i].ToString());
			}
			
			for(int i = 0; i < 5; i++)
			{
				writer.Write(m_LeagueData.m_SeasonHistoryData[i].m_Season.ToString());
				writer.Write(m_LeagueData.m_SeasonHistoryData[i].m_SeasonType.ToString());
				writer.Write(m_LeagueData.m_SeasonHistoryData[i].m_SeasonLevel.ToString());
				writer.Write(m_LeagueData.m_SeasonHistoryData[i].m_SeasonResult.ToString());
				writer.Write(m_LeagueData.m_SeasonHistoryData[i].m_SeasonRank.ToString());
			}

			// Each season writes 10 award players of 17 fields and 10 AL plus 10 NL silver
			// sluggers of 3 fields each: 170 + 30 + 30 = 230 strings per season, 1150 for all
			// five.
			for(int i = 0; i < 5; i++)
			{
				for(int j = 0; j < 10; j++)
				{
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_uniqueID.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_cardID.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_teamUID.ToString());
					
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_outs.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_win.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_lose.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_era.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_save.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_so.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_whip.ToString());
					
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_bat.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_avg.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_hits.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_ops.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_hr.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_rbi.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_sb.ToString());
				}
				for(int j = 0; j < 10; j++)
				{
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AL_SilverSlugger[j].m_uniqueID.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AL_SilverSlugger[j].m_cardID.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_AL_SilverSlugger[j].m_teamUID.ToString());
				}
				for(int j = 0; j < 10; j++)
				{
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_NL_SilverSlugger[j].m_uniqueID.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_NL_SilverSlugger[j].m_cardID.ToString());
					writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_NL_SilverSlugger[j].m_teamUID.ToString());
				}
			}
			
			// The count comes first so the reader knows how many 5-field entries follow. With no
			// monthly players only the count is written.
			writer.Write(m_LeagueData.m_mp.Count.ToString());
			foreach(KeyValuePair<byte, MonthlyPlayer>kvp in m_LeagueData.m_mp)
			{
				writer.Write(kvp.Key.ToString());
				writer.Write(kvp.Value.m_uniqueID.ToString());
				writer.Write(kvp.Value.m_cardID.ToString());
				writer.Write(kvp.Value.m_teamUID.ToString());
				writer.Write(kvp.Value.m_gp.ToString());
			}

			// Written as the enum's integer text, and the reader casts the parsed int back to
			// SERIES_TYPE.
			writer.Write(((int)m_LeagueData.GetFinalSeriesType()).ToString());

			// Written as a raw bool byte rather than text, which is why the reader uses
			// ReadBoolean for this one field.
			writer.Write(m_LeagueData.m_AllStar_ALWin);

			// Flushes so that all written bytes are in the MemoryStream before ToArray copies it.
			writer.Flush();
			stream.Flush();

			// IsExistTable is true only when the table has a row, so the first save inserts and
			// later saves overwrite row 1. SQLite gives the first row of an empty table id 1,
			// which is the id UpdateTable targets.
			if( !IsExistTable("LeagueData"))
			{
				InsertTableData("LeagueData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("LeagueData", "data", stream.ToArray(), (int)1 );
			}

			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	/// <summary>
	/// Fills m_LeagueData in place, mirroring WriteLeagueData field for field. Parse errors are not
	/// caught and reach the caller. When no row exists or the blob is empty it returns without
	/// changing anything.
	/// </summary>
	public void ReadLeagueData()
	{
		//리그팀 선수 정보 받은 후 세팅해야 함
		if(!IsExistTable("LeagueData"))
		{
			return;
		}

		byte[] data;
		// ReadTableData returns the blob of the last row. The IsExistTable check above ensures
		// there is at least one row.
		ReadTableData("LeagueData", out data);
		if( data.Length == 0 )
		{
			return;
		}

		// Copies the blob into a new MemoryStream and rewinds it, so the reader starts at the
		// version header.
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		// The stored version replaces the field. It therefore gates the All-Star flag below and
		// becomes the header of the next write.
		m_LeagueDataFile_Ver = uint.Parse(reader.ReadString());

		m_LeagueData.m_Month = byte.Parse(reader.ReadString());
		m_LeagueData.m_Day = byte.Parse(reader.ReadString());
		m_LeagueData.m_LeagueSeason = byte.Parse(reader.ReadString());
		m_LeagueData.m_AllLeagueEnd = bool.Parse(reader.ReadString());
		// Enums are stored by name. Enum.Parse throws if a stored name no longer exists in the
		// enum.
		m_LeagueData.m_LeagueType =(LEAGUE_TYPE)System.Enum.Parse(typeof(LEAGUE_TYPE), reader.ReadString());
		m_LeagueData.m_LeagueLevel = (LEAGUE_LEVEL)System.Enum.Parse(typeof(LEAGUE_LEVEL), reader.ReadString());
		m_LeagueData.m_LeagueMyRound = byte.Parse(reader.ReadString());
		m_LeagueData.m_LeagueMyMatchCount = byte.Parse(reader.ReadString());
		m_LeagueData.m_OnLeague = bool.Parse(reader.ReadString());
		m_LeagueData.m_PostSeason = bool.Parse(reader.ReadString());

		m_LeagueData.m_PostSeasonTeamUpgrade = bool.Parse(reader.ReadString());
		
		m_LeagueData.m_AgainLastSeason = bool.Parse(reader.ReadString());
		m_LeagueData.m_HiddenConditionCount = byte.Parse(reader.ReadString());
		m_LeagueData.m_TeamTarget = uint.Parse(reader.ReadString());
		
		for(int i = 0; i < 5; i++)
		{
			m_LeagueData.m_FinalRank[i] = byte.Parse(reader.ReadString());
		}
		
		// Five history entries, each season number, type, level, result and rank, in the order the
		// writer used.
		for(int i = 0; i < 5; i++)
		{
			m_LeagueData.m_SeasonHistoryData[i].m_Season = int.Parse(reader.ReadString());
			m_LeagueData.m_SeasonHistoryData[i].m_SeasonType = (LEAGUE_TYPE)System.Enum.Parse(typeof(LEAGUE_TYPE), reader.ReadString());
			m_LeagueData.m_SeasonHistoryData[i].m_SeasonLevel = (LEAGUE_LEVEL)System.Enum.Parse(typeof(LEAGUE_LEVEL), reader.ReadString());
			m_LeagueData.m_SeasonHistoryData[i].m_SeasonResult = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
			m_LeagueData.m_SeasonHistoryData[i].m_SeasonRank = int.Parse(reader.ReadString());
		}

		// Hall-of-fame seasons are read into existing objects, so the season and player arrays
		// must already be allocated by LeagueData.
		for(int i = 0; i < 5; i++)
		{
			for(int j = 0; j < 10; j++)
			{
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_uniqueID = uint.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_cardID = uint.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_teamUID = byte.Parse(reader.ReadString());
				
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_outs = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_win = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_lose = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_era = float.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_save = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_so = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_whip = float.Parse(reader.ReadString());
				
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_bat = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_avg = float.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_hits = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_ops = float.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_hr = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_rbi = int.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AwardPlayer[j].m_sb = int.Parse(reader.ReadString());
			}
			for(int j = 0; j < 10; j++)
			{
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AL_SilverSlugger[j].m_uniqueID = uint.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AL_SilverSlugger[j].m_cardID = uint.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_AL_SilverSlugger[j].m_teamUID = byte.Parse(reader.ReadString());
			}
			for(int j = 0; j < 10; j++)
			{
				m_LeagueData.m_hof.m_seasonPlayer[i].m_NL_SilverSlugger[j].m_uniqueID = uint.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_NL_SilverSlugger[j].m_cardID = uint.Parse(reader.ReadString());
				m_LeagueData.m_hof.m_seasonPlayer[i].m_NL_SilverSlugger[j].m_teamUID = byte.Parse(reader.ReadString());
			}
		}

		// Existing entries in m_mp are updated in place, and a new team key gets a fresh
		// MonthlyPlayer. Keys that are not in the stream keep their current values.
		int cnt = int.Parse(reader.ReadString());
		for(int i = 0; i < cnt; i++)
		{
			byte teamUID = byte.Parse(reader.ReadString());
			
			MonthlyPlayer Player = null;
			if( m_LeagueData.m_mp.ContainsKey(teamUID) )
			{
				Player = m_LeagueData.m_mp[teamUID];
			}
			else
			{
				Player = new MonthlyPlayer();
				m_LeagueData.m_mp.Add((byte)teamUID, Player);
			}
			
			Player.m_uniqueID = uint.Parse(reader.ReadString());
			Player.m_cardID = uint.Parse(reader.ReadString());
			Player.m_teamUID = byte.Parse(reader.ReadString());
			Player.m_gp = int.Parse(reader.ReadString());
		}

		// The int text is cast back to SERIES_TYPE and applied through the setter.
		m_LeagueData.SetFinalSeriesType((SERIES_TYPE)int.Parse(reader.ReadString()));

		// Version 0 blobs end after the series type, so the flag is read only from version 1 on.
		// For older data it keeps its current value.
		if(m_LeagueDataFile_Ver > 0)
		{
			m_LeagueData.m_AllStar_ALWin = reader.ReadBoolean();
		}

		reader.Close();
		memStream.Close();
	}

	/// <summary>
	/// Resets each monthly player but keeps the dictionary keys.
	/// </summary>
	public void LeagueDataClearMonthlyPlayer()
	{
		foreach(KeyValuePair<byte, MonthlyPlayer>kvp in m_LeagueData.m_mp)
		{
			kvp.Value.Init();
		}
	}

	/// <summary>
	/// Removes row 1 and resets the in-memory league data. A later read then finds nothing, and the
	/// next write inserts a fresh row.
	/// </summary>
	public void DeleteLeagueData()
	{
		if( IsExistTable("LeagueData"))
		{
			DeleteStatements("LeagueData", 1);
		}

		m_LeagueData.Init();
	}

	/// <summary>
	/// Returns the schedule's own list, not a copy, so changes by the caller alter the schedule.
	/// Returns null when that date has no entry.
	/// </summary>
	public List<TeamRoundInfo> GetDailyMatchList(byte month, byte day)
	{
		if( IsSchedule(month, day) )
		{
			return	m_MonthScheduleInfo[month].m_DailyScheduleInfo[day].m_TeamRoundInfo;
		}

		return	null;
	}

	/// <summary>
	/// Checks the current league date taken from m_LeagueData.
	/// </summary>
	public bool IsSchedule()
	{
		if( m_MonthScheduleInfo.ContainsKey(m_LeagueData.m_Month) )
		{
			if( m_MonthScheduleInfo[m_LeagueData.m_Month].m_DailyScheduleInfo.ContainsKey(m_LeagueData.m_Day) )
			{
				return	true;
			}
		}

		return	false;
	}

	//	특정 스케줄 정보가 있는지 확인
	public bool IsSchedule(byte month, byte day)
	{
		// A schedule that has not been built yet counts as no entry here.
		if( m_MonthScheduleInfo != null && m_MonthScheduleInfo.ContainsKey(month) )
		{
			if( m_MonthScheduleInfo[month].m_DailyScheduleInfo.ContainsKey(day) )
			{
				return	true;
			}
		}
		return	false;
	}

	public bool IsMySchedule()
	{
		// During the postseason every day counts as the user's match, without looking at the
		// schedule.
		if(m_LeagueData.m_PostSeason)
		{
			return	true;
		}

		if( IsSchedule() )
		{
			foreach(TeamRoundInfo data in m_MonthScheduleInfo[m_LeagueData.m_Month].m_DailyScheduleInfo[m_LeagueData.m_Day].m_TeamRoundInfo )
			{
				// True when the user's team is home or away in any game of that day.
				if( data.m_homeTeam == m_MyTeamData.m_teamUID || data.m_awayTeam == m_MyTeamData.m_teamUID )
				{
					return	true;
				}
			}
		}
		return	false;
	}

	//	특정 스케줄 내 경기가 있는지 확인
	public bool IsMySchedule(byte month, byte day)
	{
		// Same postseason rule as the parameterless overload.
		if(m_LeagueData.m_PostSeason)
		{
			return	true;
		}
		
		if(IsSchedule(month, day))
		{
			foreach(TeamRoundInfo data in m_MonthScheduleInfo[month].m_DailyScheduleInfo[day].m_TeamRoundInfo )
			{
				if( data.m_homeTeam == m_MyTeamData.m_teamUID || data.m_awayTeam == m_MyTeamData.m_teamUID )
				{
					return	true;
				}
			}
		}
		return	false;
	}

	//	다음날 패스 가능 여부 체크
	public bool IsSkipNextDay()
	{
		// Builds the next day in a fixed year. Example: April 30 becomes May 1, the month changes
		// and the skip is refused. April 12 becomes April 13 and goes on to the checks below.
		DateTime date = new DateTime(2014, m_LeagueData.m_Month, m_LeagueData.m_Day);
		date = date.AddDays(1);
		
		//	시즌 마지막 날짜 체크
		if(date.Month != m_LeagueData.m_Month)
		{
			return false;
		}

		// The skip is also refused on or after the season's last scheduled day. That date comes
		// from the globals ReadLeagueScheduleData sets.
		if(date.Month == GlobalData.g_LastMonth && date.Day >= GlobalData.g_LastDay)
		{
			return false;
		}

		// Refused when the user's team plays the next day, and always refused in the postseason
		// because IsMySchedule then returns true.
		if(IsMySchedule((byte)date.Month, (byte)date.Day))
		{
			return false;
		}

		return	true;
	}
	//-----------------------
	public void CalcLeagueSchedule()
	{
		// Replaces m_MonthScheduleInfo with a newly built schedule for the current league type.
		// Any previous dictionary is dropped.
		LeagueScheduleMaker.CalcLeagueSchedule(m_LeagueData.m_LeagueType, out m_MonthScheduleInfo);
	}

	/// <summary>
	/// Fills the chosen round's m_Series array in place. Wild card, division, championship and
	/// World Series rounds each use their own builder, and a type not listed leaves every series
	/// untouched.
	/// </summary>
	public void CalcPostSeasonSchedule(POST_SEASON_MATCH type, byte homeTeam, byte awayTeam)
	{
		switch(type)
		{
		case	POST_SEASON_MATCH.ePSM_AL_WC:
			LeagueScheduleMaker.CalcWildCardSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_ALWC.m_Series);
			break;
			
		case	POST_SEASON_MATCH.ePSM_AL_DS1:
			LeagueScheduleMaker.CalcDivisionSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_ALDS1.m_Series);
			break;
			
		case	POST_SEASON_MATCH.ePSM_AL_DS2:
			LeagueScheduleMaker.CalcDivisionSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_ALDS2.m_Series);
			break;
			
		case	POST_SEASON_MATCH.ePSM_AL_CS:
			LeagueScheduleMaker.CalcChampionShipSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_ALCS.m_Series);
			break;
			
		case	POST_SEASON_MATCH.ePSM_NL_WC:
			LeagueScheduleMaker.CalcWildCardSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_NLWC.m_Series);
			break;
			
		case	POST_SEASON_MATCH.ePSM_NL_DS1:
			LeagueScheduleMaker.CalcDivisionSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_NLDS1.m_Series);
			break;
			
		case	POST_SEASON_MATCH.ePSM_NL_DS2:
			LeagueScheduleMaker.CalcDivisionSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_NLDS2.m_Series);
			break;
			
		case	POST_SEASON_MATCH.ePSM_NL_CS:
			LeagueScheduleMaker.CalcChampionShipSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_NLCS.m_Series);
			break;
			
		case	POST_SEASON_MATCH.ePSM_WS:
			LeagueScheduleMaker.CalcWorldSeriesSchedule(homeTeam, awayTeam, m_PostSeasonInfo.m_WS.m_Series);
			break;
		}
		// When the user's team is in this pairing, the round is remembered as m_myPosition, which
		// WritePostSeasonScheduleData saves.
		if(homeTeam == m_MyTeamData.m_teamUID|| awayTeam == m_MyTeamData.m_teamUID)
		{
			m_PostSeasonInfo.m_myPosition = type;
			Debug.Log("CalcPostSeasonSchedule TYPE =  "+ m_PostSeasonInfo.m_myPosition.ToString());
		}
	}
	
	//팀 DB 
	public void EntryTeamPlayerDataTestMode()
	{
		// Fills both exercise rosters from the team table only, using the team UIDs already stored
		// in the two entries. A missing team or card ID logs and returns at once, leaving the
		// rosters partly filled.
		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;
		
		if( !teamTbl.FindFromTBL(m_ExercisePlayTeamPlayerList[0].m_teamUID, out team) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_ExercisePlayTeamPlayerList[0].m_teamUID);
			return;
		}
		
		BPlayerCardTBL playerTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard playerCard = null;
		
		//--------------
		// 1팀 선수 정보 세팅
		int order = 0;
		for( int i = 0; i < 9; i++)
		{
			m_ExercisePlayTeamPlayerList[0].m_StartingBatterList[i].SetCardID(team.m_StartingBatterLineUp[i]);
			
			if( !playerTbl.FindFromTBL(team.m_StartingBatterLineUp[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			
			m_ExercisePlayTeamPlayerList[0].m_StartingBatterList[i].SetPlayerID(playerCard.m_PlayerUID);
			
			// Card type 0 marks batters and 1 marks pitchers throughout this method.
			m_ExercisePlayTeamPlayerList[0].m_StartingBatterList[i].SetCardType(0);
			
			m_ExercisePlayTeamPlayerList[0].m_StartingBatterList[i].SetBattingOrder(order++);
			
			m_ExercisePlayTeamPlayerList[0].m_StartingBatterList[i].SetDefensePosition((int)team.m_BatterPosition[i]);
			
			m_ExercisePlayTeamPlayerList[0].m_StartingBatterList[i].SetTeamID(team.m_Team);
		}
		
		for(int i = 0; i < 5; i++)
		{
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetCardID(team.m_SubBatter[i]);
			
			if( !playerTbl.FindFromTBL(team.m_SubBatter[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetPlayerID(playerCard.m_PlayerUID);
			
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetCardType(0);
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetBattingOrder(order++);
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetDefensePosition((int)100);	//대타, 대주자는 100
			
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetTeamID(team.m_Team);

		}
		
		// Pitcher order restarts at 0: starters take 0 to 4 and relievers 5 to 10.
		order = 0;
		for(int i = 0 ; i < 5; i++)
		{
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetCardID(team.m_StartingPitcher[i]);
			
			if( !playerTbl.FindFromTBL(team.m_StartingPitcher[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetPlayerID(playerCard.m_PlayerUID);
			
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetCardType(1);
			
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetBattingOrder(order++);
			
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetDefensePosition((int)1);	//'선발은 1
			
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetTeamID(team.m_Team);

		}
		for(int i = 0; i < 6; i++)
		{
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetCardID(team.m_SubPitcher[i]);
			
			if( !playerTbl.FindFromTBL(team.m_SubPitcher[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetPlayerID(playerCard.m_PlayerUID);
			
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetBattingOrder(order++);
			
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetDefensePosition((int)101);	//'구원은 선발 +1
			
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetTeamID(team.m_Team);
		}
		
		//--------------
		// 2팀 선수 정보 세팅
		if( !teamTbl.FindFromTBL(m_ExercisePlayTeamPlayerList[1].m_teamUID, out team) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_ExercisePlayTeamPlayerList[1].m_teamUID);
			return;
		}
		
		// The second team repeats the same numbering from 0.
		order = 0;
		for( int i = 0; i < 9; i++)
		{
			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].SetCardID(team.m_StartingBatterLineUp[i]);
			
			if( !playerTbl.FindFromTBL(team.m_StartingBatterLineUp[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			
			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].SetPlayerID(playerCard.m_PlayerUID);
			
			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].SetCardType(0);
			
			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].SetBattingOrder(order++);

			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].SetDefensePosition((int)team.m_BatterPosition[i]);
			
			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].SetTeamID(team.m_Team);
		}
		
		for(int i = 0; i < 6; i++)
		{
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].SetCardID(team.m_SubBatter[i]);
			
			if( !playerTbl.FindFromTBL(team.m_SubBatter[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].SetPlayerID(playerCard.m_PlayerUID);
			
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].SetCardType(0);
			
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].SetBattingOrder(order++);
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].SetDefensePosition((int)100);	//대타, 대주자는 100
			
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].SetTeamID(team.m_Team);
		}
		
		order = 0;
		for(int i = 0 ; i < 5; i++)
		{
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].SetCardID(team.m_StartingPitcher[i]);
			
			if( !playerTbl.FindFromTBL(team.m_StartingPitcher[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].SetPlayerID(playerCard.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].SetCardType(1);
			
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].SetBattingOrder(order++);
			
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].SetDefensePosition((int)1);	//'선발은 1
			
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].SetTeamID(team.m_Team);
		}
		for(int i = 0; i < 6; i++)
		{
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].SetCardID(team.m_SubPitcher[i]);
			
			if( !playerTbl.FindFromTBL(team.m_SubPitcher[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].SetPlayerID(playerCard.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].SetCardType(1);
			
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].SetBattingOrder(order++);
			
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].SetDefensePosition((int)101);	//'구원은 선발 +1
			
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].SetTeamID(team.m_Team);
		}
	}
	
	/// <summary>
	/// Index 0 is built from the team table, with each card's exercise record for today cleared.
	/// Index 1 mirrors the user's equipped cards. Lookup failures return early and leave the
	/// rosters partly filled.
	/// </summary>
	public void EntryTeamPlayerData()
	{
		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;
		
		if( !teamTbl.FindFromTBL(m_ExercisePlayTeamPlayerList[0].m_teamUID, out team) )
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_ExercisePlayTeamPlayerList[0].m_teamUID);
			return;
		}
		
		BPlayerCardTBL playerTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard playerCard = null;
		int order = 0;
		
		//--------------
		// 1팀 선수 정보 세팅
		for( int i = 0; i < 9; i++)
		{	
			if( !playerTbl.FindFromTBL(team.m_StartingBatterLineUp[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			m_ExercisePlayTeamPlayerList[0].m_StartingBatterList[i].Init(0, team.m_StartingBatterLineUp[i], playerCard.m_PlayerUID, team.m_Team,
			                                                             0, order++, order++, (int)team.m_BatterPosition[i],
			                                                             0, 0, 0.0f, 0);
			m_ExercisePlayTeamPlayerList[0].m_StartingBatterList[i].ClearExTodayRecord();
		}
		for(int i = 0; i < 5; i++)
		{
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetCardID(team.m_SubBatter[i]);
			
			if( !playerTbl.FindFromTBL(team.m_SubBatter[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingBatterLineUp[i] );
				return;
			}
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetPlayerID(playerCard.m_PlayerUID);
			
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetCardType(0);
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetBattingOrder(order++);
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetDefensePosition((int)100);	//대타, 대주자는 100
			
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].SetTeamID(team.m_Team);
			m_ExercisePlayTeamPlayerList[0].m_SubBatterList[i].ClearExTodayRecord();
		}
		
		order = 0;
		for(int i = 0 ; i < 5; i++)
		{	
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetCardID(team.m_StartingPitcher[i]);
			
			if( !playerTbl.FindFromTBL(team.m_StartingPitcher[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_StartingPitcher[i] );
				return;
			}
			
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetPlayerID(playerCard.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetBattingOrder(order++);
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetDefensePosition((int)1);	//'선발은 1
			
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].SetTeamID(team.m_Team);
			m_ExercisePlayTeamPlayerList[0].m_StartingPitcherList[i].ClearExTodayRecord();
		}
		for(int i = 0; i < 6; i++)
		{
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetCardID(team.m_SubPitcher[i]);
			
			if( !playerTbl.FindFromTBL(team.m_SubPitcher[i], out playerCard) )
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " +team.m_SubPitcher[i] );
				return;
			}
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetPlayerID(playerCard.m_PlayerUID);
			
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetBattingOrder(order++);
			
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetDefensePosition((int)101);	//'구원은 선발 +1
			
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].SetTeamID(team.m_Team);
			m_ExercisePlayTeamPlayerList[0].m_SubPitcherList[i].ClearExTodayRecord();
		}
		
		//MY 로스터 정보 얻기
		for(int i = 0; i < 9; i ++)
		{
			// The user's equipped batter slots map 0 to 8 onto the starting lineup and 9 to 13
			// onto the bench. Pitcher slots 0 to 4 are starters and 5 to 10 relievers.
			PlayerCard myCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
			// Each entry takes the equipped card's info and its record link, then clears its
			// exercise record for today.
			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].SetCardInfo(myCard);
			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].SetLinkRecord(myCard);
			m_ExercisePlayTeamPlayerList[1].m_StartingBatterList[i].ClearExTodayRecord();
		}
		
		for(int i = 0; i < 5; i++)
		{
			PlayerCard myCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9+i);
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].SetCardInfo(myCard);
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].SetLinkRecord(myCard);
			m_ExercisePlayTeamPlayerList[1].m_SubBatterList[i].ClearExTodayRecord();
		}
		
		for(int i = 0; i < 5; i ++)
		{
			PlayerCard myCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].SetCardInfo(myCard);
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].SetLinkRecord(myCard);
			m_ExercisePlayTeamPlayerList[1].m_StartingPitcherList[i].ClearExTodayRecord();
		}
		
		for(int i = 0; i < 6; i++)
		{
			PlayerCard myCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5+i);
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].SetCardInfo(myCard);
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].SetLinkRecord(myCard);
			m_ExercisePlayTeamPlayerList[1].m_SubPitcherList[i].ClearExTodayRecord();
		}
	}
	
	//DB
	void WritePlayerRecord(BinaryWriter writer, PlayerCard data)
	{
		// Writes three blocks of PLAYERCARD_RECORD.MAX values (total, month, today), then the last
		// hitter record: 3 × MAX + 1 strings. ReadPlayerRecord and ReadEmptyPlayerRecord both
		// consume exactly that many.
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			writer.Write(data.GetTotalRecordValue((PLAYERCARD_RECORD)i).ToString());
		}
		
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			writer.Write(data.GetMonthRecordValue((PLAYERCARD_RECORD)i).ToString());
		}
		
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			writer.Write(data.GetTodayRecordValue((PLAYERCARD_RECORD)i).ToString());
		}

		writer.Write(((int)(data.m_LastHitterRecord)).ToString());
	}
	
	/// <summary>
	/// Writes 14 profile fields, then the record blocks. The reader skips different fields in each
	/// mode, so a new field must be added at the same position in both branches of
	/// ReadTeamPlayerDataElement.
	/// </summary>
	public void WriteTeamPlayerDataElement(BinaryWriter writer, PlayerCard data)
	{
		writer.Write(data.GetUniqueID().ToString());
		writer.Write(data.GetCardID().ToString());
		writer.Write(data.GetTeamID().ToString());
		writer.Write(data.GetDefensePosition().ToString());
		writer.Write(data.GetBattingOrder().ToString());
		writer.Write(data.GetCurrentStamina().ToString());
		writer.Write(data.GetCurrentLeagueStamina().ToString());
		writer.Write(data.GetCurrentLeagueBeforeStamina().ToString());
		writer.Write(data.GetCondition().ToString());
		writer.Write(data.GetBeforeCondition().ToString());
		writer.Write(data.GetExCondition().ToString());
		writer.Write(data.GetCurrentEnchant().ToString());
		writer.Write(data.GetAccrueEnchant().ToString());
		
		writer.Write(data.GetCurrentExp().ToString());
		
		WritePlayerRecord(writer, data);
	}

	/// <summary>
	/// Per team: its UID, then 9 starting batters, 5 starting pitchers, 5 bench batters and 6
	/// relievers. This order, not the order of EntryTeamPlayerData, is what ReadTeamPlayerData
	/// expects.
	/// </summary>
	public void WriteTeamPlayerData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			writer.Write(m_TeamPlayerDataFile_Ver.ToString());

			PlayerCard teamCard = null;

			for(int j = 0; j < 2; j++)
			{
				// Separate counters walk the user's equipped batter slots across starters and
				// bench (0 to 13) and the pitcher slots across starters and relievers (0 to 10).
				int batterIndex = 0;
				int pitcherIndex = 0;

				writer.Write(m_ExercisePlayTeamPlayerList[j].m_teamUID.ToString());
				
				for(int i = 0; i < 9; i++)
				{
					// Only for the second team, and only when it is the user's, the card manager's
					// live stamina and exercise condition are copied onto the roster entry before
					// writing. A null card keeps the roster values but still advances the slot
					// counter.
					if(j == 1 && m_ExercisePlayTeamPlayerList[j].m_teamUID == m_MyTeamData.m_teamUID)
					{
						teamCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex);
						if(teamCard != null)
						{
							m_ExercisePlayTeamPlayerList[j].m_StartingBatterList[i].SetStamina(teamCard.GetCurrentStamina());
							m_ExercisePlayTeamPlayerList[j].m_StartingBatterList[i].SetExCondition(teamCard.GetExCondition());
						}
						batterIndex++;
					}
					WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[j].m_StartingBatterList[i]);
				}
				
				for(int i = 0; i < 5; i++)
				{
					if(j == 1 && m_ExercisePlayTeamPlayerList[j].m_teamUID == m_MyTeamData.m_teamUID)
					{
						teamCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherIndex);
						if(teamCard != null)
						{
							m_ExercisePlayTeamPlayerList[j].m_StartingPitcherList[i].SetStamina(teamCard.GetCurrentStamina());
							m_ExercisePlayTeamPlayerList[j].m_StartingPitcherList[i].SetExCondition(teamCard.GetExCondition());
						}
						pitcherIndex++;
					}
					WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[j].m_StartingPitcherList[i]);
				}
				
				for(int i = 0; i < 5; i++)
				{
					if(j == 1 && m_ExercisePlayTeamPlayerList[j].m_teamUID == m_MyTeamData.m_teamUID)
					{
						teamCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex);
						if(teamCard != null)
						{
							m_ExercisePlayTeamPlayerList[j].m_SubBatterList[i].SetStamina(teamCard.GetCurrentStamina());
							m_ExercisePlayTeamPlayerList[j].m_SubBatterList[i].SetExCondition(teamCard.GetExCondition());
						}
						batterIndex++;
					}
					WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[j].m_SubBatterList[i]);
				}
				
				for(int i = 0; i < 6; i++)
				{
					if(j == 1 && m_ExercisePlayTeamPlayerList[j].m_teamUID == m_MyTeamData.m_teamUID)
					{
						teamCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherIndex);
						if(teamCard != null)
						{
							m_ExercisePlayTeamPlayerList[j].m_SubPitcherList[i].SetStamina(teamCard.GetCurrentStamina());
							m_ExercisePlayTeamPlayerList[j].m_SubPitcherList[i].SetExCondition(teamCard.GetExCondition());
						}
						pitcherIndex++;
					}
					WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[j].m_SubPitcherList[i]);
				}
			}
			
			writer.Flush();
			stream.Flush();
			
			// Same single-row pattern as the other sections: insert the first time, then overwrite
			// row 1.
			if( !IsExistTable("TeamPlayerData"))
			{
				InsertTableData("TeamPlayerData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("TeamPlayerData", "data", stream.ToArray(),1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	/// <summary>
	/// Consumes exactly what WritePlayerRecord wrote, in the same three-block order.
	/// </summary>
	void ReadPlayerRecord(BinaryReader reader, PlayerCard data)
	{
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			data.SetTotalRecordValue((PLAYERCARD_RECORD)i, int.Parse(reader.ReadString()));
		}
		
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			data.SetMonthRecordValue((PLAYERCARD_RECORD)i, int.Parse(reader.ReadString()));
		}
		
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			data.SetTodayRecordValue((PLAYERCARD_RECORD)i, int.Parse(reader.ReadString()));
		}
		
		data.m_LastHitterRecord = (PLAYERCARD_RECORD)int.Parse(reader.ReadString());
	}

	/// <summary>
	/// Parses and discards one record so the stream stays aligned when the saved card is no longer
	/// equipped.
	/// </summary>
	void ReadEmptyPlayerRecord(BinaryReader reader)
	{
		int readData;
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			readData = int.Parse(reader.ReadString());
		}
		
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			readData = int.Parse(reader.ReadString());
		}
		
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			readData = int.Parse(reader.ReadString());
		}

		readData = int.Parse(reader.ReadString());
	}
	
	/// <summary>
	/// Reads one entry written by WriteTeamPlayerDataElement. League mode keeps league stamina,
	/// league before-stamina, condition and before-condition and drops current stamina and exercise
	/// condition. The other mode does the reverse. Dropped fields are still parsed so the stream
	/// advances.
	/// </summary>
	public void ReadTeamPlayerDataElement(BinaryReader reader, PlayerCard data, bool leagueMode)
	{
		if( leagueMode )
		{
			data.SetUniqueID(uint.Parse(reader.ReadString()));
			data.SetCardID(uint.Parse(reader.ReadString()));
			data.SetTeamID(byte.Parse(reader.ReadString()));
			data.SetDefensePosition(int.Parse(reader.ReadString()));
			data.SetBattingOrder(int.Parse(reader.ReadString()));
			
			// Current stamina, parsed only to skip it.
			float.Parse(reader.ReadString());
			data.SetLeagueStamina(float.Parse(reader.ReadString()));
			data.SetLeagueBeforeStamina(float.Parse(reader.ReadString()));
			
			data.SetCondition(int.Parse(reader.ReadString()));
			
			data.SetBeforeCondition(int.Parse(reader.ReadString()));
			// Exercise condition, skipped in league mode.
			int.Parse(reader.ReadString());
			
			data.SetCurrentEnchant(int.Parse(reader.ReadString()));
			data.SetAccrueEnchant(int.Parse(reader.ReadString()));
			
			data.SetCurrentExp(float.Parse(reader.ReadString()));

		}
		else
		{
			data.SetUniqueID(uint.Parse(reader.ReadString()));
			data.SetCardID(uint.Parse(reader.ReadString()));
			data.SetTeamID(byte.Parse(reader.ReadString()));
			data.SetDefensePosition(int.Parse(reader.ReadString()));
			data.SetBattingOrder(int.Parse(reader.ReadString()));
			data.SetStamina(float.Parse(reader.ReadString()));

			// League stamina and league before-stamina, skipped.
			float.Parse(reader.ReadString());
			float.Parse(reader.ReadString());
			
			// Condition and before-condition, skipped.
			int.Parse(reader.ReadString());
			int.Parse(reader.ReadString());
			data.SetExCondition(int.Parse(reader.ReadString()));
			
			data.SetCurrentEnchant(int.Parse(reader.ReadString()));
			data.SetAccrueEnchant(int.Parse(reader.ReadString()));
			
			data.SetCurrentExp(float.Parse(reader.ReadString()));
		}
		
		ReadPlayerRecord(reader, data);
	}

	/// <summary>
	/// Restores both exercise rosters from row 1, overwriting their team UIDs. When the second
	/// roster is the user's team, each slot's stamina and exercise condition are pushed back to the
	/// card manager using the same slot counters as the writer.
	/// </summary>
	public void ReadTeamPlayerData()
	{
		if( !IsExistTable("TeamPlayerData"))
		{
			return;
		}

		byte[] data;
		ReadTableData("TeamPlayerData", out data);
		if( data.Length == 0 )
		{
			return;
		}
		
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		
		BinaryReader reader = new BinaryReader(memStream);
		
		// The version is parsed only to move past it. Nothing below depends on it.
		uint ver = uint.Parse(reader.ReadString());
		
		for(int j = 0; j < 2; j++)
		{
			// The team UID is set before any slot is read, because the user-team check below
			// compares it.
			m_ExercisePlayTeamPlayerList[j].m_teamUID = byte.Parse(reader.ReadString());
			
			int batterIndex = 0;
			int pitcherIndex = 0;
			
			for(int i = 0; i < 9; i++)
			{
				ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[j].m_StartingBatterList[i], false);
				// Compares against m_MyTeamData.m_teamUID, so ReadMyTeamData must run first or no
				// stamina is pushed back.
				if(j == 1 && m_ExercisePlayTeamPlayerList[j].m_teamUID == m_MyTeamData.m_teamUID)
				{
					// Stamina is cast to int before it goes back. A saved 87.6 returns as 87.
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex, 
					                                                                       (int)m_ExercisePlayTeamPlayerList[j].m_StartingBatterList[i].GetCurrentStamina());
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex, 
					                                                                         m_ExercisePlayTeamPlayerList[j].m_StartingBatterList[i].GetExCondition());
					batterIndex++;
				}
			}
			
			for(int i = 0; i < 5; i++)
			{
				ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[j].m_StartingPitcherList[i], false);
				if(j == 1 && m_ExercisePlayTeamPlayerList[j].m_teamUID == m_MyTeamData.m_teamUID)
				{
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherIndex, 
					                                                                       (int)m_ExercisePlayTeamPlayerList[j].m_StartingPitcherList[i].GetCurrentStamina());
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherIndex, 
					                                                                         m_ExercisePlayTeamPlayerList[j].m_StartingPitcherList[i].GetExCondition());
					pitcherIndex++;
				}
			}
			
			for(int i = 0; i < 5; i++)
			{
				ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[j].m_SubBatterList[i], false);
				if(j == 1 && m_ExercisePlayTeamPlayerList[j].m_teamUID == m_MyTeamData.m_teamUID)
				{
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex, 
					                                                                       (int)m_ExercisePlayTeamPlayerList[j].m_SubBatterList[i].GetCurrentStamina());
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex, 
					                                                                         m_ExercisePlayTeamPlayerList[j].m_SubBatterList[i].GetExCondition());
					batterIndex++;
				}
			}
			
			for(int i = 0; i < 6; i++)
			{
				ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[j].m_SubPitcherList[i], false);
				if(j == 1 && m_ExercisePlayTeamPlayerList[j].m_teamUID == m_MyTeamData.m_teamUID)
				{
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherIndex, 
					                                                                       (int)m_ExercisePlayTeamPlayerList[j].m_SubPitcherList[i].GetCurrentStamina());
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherIndex, 
					                                                                         m_ExercisePlayTeamPlayerList[j].m_SubPitcherList[i].GetExCondition());
					pitcherIndex++;
				}
			}	
		}
		
		reader.Close();
		memStream.Close();
	}
	
	/// <summary>
	/// Deletes row 1 and clears every slot of both rosters. Both team UIDs become 0.
	/// </summary>
	public void DeleteTeamPlayerData()
	{
		if( IsExistTable("TeamPlayerData"))
		{
			DeleteStatements("TeamPlayerData", 1);
		}
		
		for(int j =0 ; j < 2; j++ )
		{
			m_ExercisePlayTeamPlayerList[j].m_teamUID = 0;
			
			for(int i=0; i< 9; i++)
			{
				m_ExercisePlayTeamPlayerList[j].m_StartingBatterList[i].Clear();
			}
			
			for(int i=0; i< 5; i++)
			{
				m_ExercisePlayTeamPlayerList[j].m_StartingPitcherList[i].Clear();
			}
			
			for(int i=0; i< 5; i++)
			{
				m_ExercisePlayTeamPlayerList[j].m_SubBatterList[i].Clear();
			}
			
			for(int i=0; i< 6; i++)
			{
				m_ExercisePlayTeamPlayerList[j].m_SubPitcherList[i].Clear();
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the AI league rosters from a team group. The list is cleared first, then each group
	/// team found in the team table, other than the user's, gets a TeamPlayerData filled from its
	/// table row. Group entries with no team row are skipped silently. A missing group logs and
	/// leaves the list empty.
	/// </summary>
	public void EntryLeagueTeamPlayerData(int teamGroupIndex)
	{
		m_SeasonTeamPlayerList.Clear();
		
		BTeamGroupTBL teamGroupTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_GROUP_TBL) as BTeamGroupTBL;
		BTeamGroup group = null;
		if( !teamGroupTbl.FindFromTBL(teamGroupIndex, out group) )
		{
			Debug.LogError("EntryLeagueTeamPlayerData BTeamGroupTBL ID not Exist!! ID : " + teamGroupIndex);
			return;
		}
		
		BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		
		for(int i = 0; i < group.m_TeamUID.Length; i++)
		{
			BTeam team = null;
			if( !teamTbl.FindFromTBL(group.m_TeamUID[i], out team) )
			{
				continue;
			}

			//	내 팀 제외
			if(m_MyTeamData.m_teamUID == team.m_Team)
			{
				continue;
			}
			
			TeamPlayerData data = null;
			
			if(m_SeasonTeamPlayerList.ContainsKey((byte)group.m_TeamUID[i]))
			{
				data = m_SeasonTeamPlayerList[(byte)group.m_TeamUID[i]];
			}
			else
			{
				data = new TeamPlayerData();
			}
			
			data.SetTeamData(team);
			
			m_SeasonTeamPlayerList.Add(data.m_teamUID, data);
		}
	}
	
	public void CalcLeagueTeamPlayerCondition()
	{
		// One base info object is re-initialized per card ID, so no state carries over between
		// players.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				info.initialize((uint)kvp.Value.m_StartingBatterList[i].GetCardID());
				kvp.Value.m_StartingBatterList[i].SetCondition(info.GetRandomCondition());
			}
			
			for(int i = 0; i < 5; i++)
			{
				info.initialize((uint)kvp.Value.m_StartingPitcherList[i].GetCardID());
				kvp.Value.m_StartingPitcherList[i].SetCondition(info.GetRandomCondition());
			}
			
			for(int i = 0; i < 5; i++)
			{
				info.initialize((uint)kvp.Value.m_SubBatterList[i].GetCardID());
				kvp.Value.m_SubBatterList[i].SetCondition(info.GetRandomCondition());
			}
			
			for(int i = 0; i < 6; i++)
			{
				info.initialize((uint)kvp.Value.m_SubPitcherList[i].GetCardID());
				kvp.Value.m_SubPitcherList[i].SetCondition(info.GetRandomCondition());
			}
		}
	}
	
	/// <summary>
	/// Sets each AI player's league stamina and its maximum to the card's strength stat. A card
	/// missing from the table logs and ends the whole pass, so teams enumerated after it keep their
	/// old stamina.
	/// </summary>
	public void LeagueTeamPlayerFullStamina()
	{
		BPlayerCardTBL playerTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard playerCard = null;
		
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				if( !playerTbl.FindFromTBL(kvp.Value.m_StartingBatterList[i].GetCardID(), out playerCard) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + kvp.Value.m_StartingBatterList[i].GetCardID());
					return;
				}
				
				kvp.Value.m_StartingBatterList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
				kvp.Value.m_StartingBatterList[i].SetLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
			}
			
			for(int i = 0; i < 5; i++)
			{
				if( !playerTbl.FindFromTBL(kvp.Value.m_StartingPitcherList[i].GetCardID(), out playerCard) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + kvp.Value.m_StartingPitcherList[i].GetCardID());
					return;
				}
				
				kvp.Value.m_StartingPitcherList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
				kvp.Value.m_StartingPitcherList[i].SetLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
			}
			
			for(int i = 0; i < 5; i++)
			{
				if( !playerTbl.FindFromTBL(kvp.Value.m_SubBatterList[i].GetCardID(), out playerCard) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + kvp.Value.m_SubBatterList[i].GetCardID());
					return;
				}
				
				kvp.Value.m_SubBatterList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
				kvp.Value.m_SubBatterList[i].SetLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
			}
			
			for(int i = 0; i < 6; i++)
			{
				if( !playerTbl.FindFromTBL(kvp.Value.m_SubPitcherList[i].GetCardID(), out playerCard) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + kvp.Value.m_SubPitcherList[i].GetCardID());
					return;
				}
				
				kvp.Value.m_SubPitcherList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
				kvp.Value.m_SubPitcherList[i].SetLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
			}
		}
	}
	
	/// <summary>
	/// Adds recovery to each AI player's league stamina after resetting the cap to the strength
	/// stat. Recovery is the card's recovery stat times the common factor for its role. With a stat
	/// of 40 and a batter factor of 0.25, 10 is added. A missing card ends the pass as in the
	/// full-stamina method.
	/// </summary>
	public void LeagueTeamPlayerStaminaRecovery()
	{
		BPlayerCardTBL playerTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard playerCard = null;
		float recovery = 0.0f;
		
		BGameCommonTBL commonTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		float pitcherCommonData = commonTbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_PITCHER);
		float batterCommonData = commonTbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_BATTER);
		
		float batterCommonDataMinus = commonTbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_STAMINA_MINUS_BATTER);
		
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				if( !playerTbl.FindFromTBL(kvp.Value.m_StartingBatterList[i].GetCardID(), out playerCard) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + kvp.Value.m_StartingBatterList[i].GetCardID());
					return;
				}
				
				if(kvp.Value.m_StartingBatterList[i].GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				{
					recovery = playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * batterCommonData;
					kvp.Value.m_StartingBatterList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
					kvp.Value.m_StartingBatterList[i].AddLeagueStamina(recovery);
				}
				else
				{
					recovery = playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * batterCommonData;
					
					kvp.Value.m_StartingBatterList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
					kvp.Value.m_StartingBatterList[i].AddLeagueStamina(recovery);
				}
			}
			
			for(int i = 0; i < 5; i++)
			{
				if( !playerTbl.FindFromTBL(kvp.Value.m_StartingPitcherList[i].GetCardID(), out playerCard) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + kvp.Value.m_StartingPitcherList[i].GetCardID());
					return;
				}

				// Starting pitchers and relievers both use the pitcher factor. Starting and bench
				// batters use the batter factor.
				recovery = playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * pitcherCommonData;
				kvp.Value.m_StartingPitcherList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
				kvp.Value.m_StartingPitcherList[i].AddLeagueStamina(recovery);
			}
			
			for(int i = 0; i < 5; i++)
			{
				if( !playerTbl.FindFromTBL(kvp.Value.m_SubBatterList[i].GetCardID(), out playerCard) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + kvp.Value.m_SubBatterList[i].GetCardID());
					return;
				}
				recovery = playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * batterCommonData;
				
				kvp.Value.m_SubBatterList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
				kvp.Value.m_SubBatterList[i].AddLeagueStamina(recovery);
			}
			
			for(int i = 0; i < 6; i++)
			{
				if( !playerTbl.FindFromTBL(kvp.Value.m_SubPitcherList[i].GetCardID(), out playerCard) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + kvp.Value.m_SubPitcherList[i].GetCardID());
					return;
				}
				recovery = playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * pitcherCommonData;
				kvp.Value.m_SubPitcherList[i].SetMaxLeagueStamina(playerCard.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
				kvp.Value.m_SubPitcherList[i].AddLeagueStamina(recovery);
			}
		}
	}
	
	/// <summary>
	/// Resets the total records of every AI player. The user's team is skipped here, and the
	/// MyteamCardPlayerData methods below do the same job for card arrays.
	/// </summary>
	public void LeagueTeamPlayerClearSeasonRecord()
	{
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				kvp.Value.m_StartingBatterList[i].GetTotalRecord().Init();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_StartingPitcherList[i].GetTotalRecord().Init();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_SubBatterList[i].GetTotalRecord().Init();
			}
			
			for(int i = 0; i < 6; i++)
			{
				kvp.Value.m_SubPitcherList[i].GetTotalRecord().Init();
			}
		}
	}
	
	/// <summary>
	/// Same pass for the month records.
	/// </summary>
	public void LeagueTeamPlayerClearMonthRecord()
	{
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				kvp.Value.m_StartingBatterList[i].GetMonthRecord().Init();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_StartingPitcherList[i].GetMonthRecord().Init();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_SubBatterList[i].GetMonthRecord().Init();
			}
			
			for(int i = 0; i < 6; i++)
			{
				kvp.Value.m_SubPitcherList[i].GetMonthRecord().Init();
			}
		}
	}
	
	/// <summary>
	/// Same pass for today's records.
	/// </summary>
	public void LeagueTeamPlayerClearTodayRecord()
	{
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				kvp.Value.m_StartingBatterList[i].GetTodayRecord().Init();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_StartingPitcherList[i].GetTodayRecord().Init();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_SubBatterList[i].GetTodayRecord().Init();
			}
			
			for(int i = 0; i < 6; i++)
			{
				kvp.Value.m_SubPitcherList[i].GetTodayRecord().Init();
			}
		}
	}
	
	/// <summary>
	/// Calls ApplyTodayRecord on every AI player of every team except the user's.
	/// </summary>
	public void ApplyLeagueTeamPlayerRecord()
	{
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				kvp.Value.m_StartingBatterList[i].ApplyTodayRecord();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_StartingPitcherList[i].ApplyTodayRecord();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_SubBatterList[i].ApplyTodayRecord();
			}
			
			for(int i = 0; i < 6; i++)
			{
				kvp.Value.m_SubPitcherList[i].ApplyTodayRecord();
			}
		}
	}
	
	
	/// <summary>
	/// Calls ReturnConditionStamina on every AI player without touching any record.
	/// </summary>
	public	void	LeagueTeamPlayerReturnStamina()
	{
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				kvp.Value.m_StartingBatterList[i].ReturnConditionStamina();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_StartingPitcherList[i].ReturnConditionStamina();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_SubBatterList[i].ReturnConditionStamina();
			}
			
			for(int i = 0; i < 6; i++)
			{
				kvp.Value.m_SubPitcherList[i].ReturnConditionStamina();
			}
		}
	}
	
	/// <summary>
	/// Clears today's record and restores condition and stamina for every AI player.
	/// RestoreLeagueOnGameData uses it to undo an interrupted day.
	/// </summary>
	public	void	LeagueTeamPlayerReturnTodayRecord()
	{
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				kvp.Value.m_StartingBatterList[i].GetTodayRecord().Init();
				kvp.Value.m_StartingBatterList[i].ReturnConditionStamina();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_StartingPitcherList[i].GetTodayRecord().Init();
				kvp.Value.m_StartingPitcherList[i].ReturnConditionStamina();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_SubBatterList[i].GetTodayRecord().Init();
				kvp.Value.m_SubBatterList[i].ReturnConditionStamina();
			}
			
			for(int i = 0; i < 6; i++)
			{
				kvp.Value.m_SubPitcherList[i].GetTodayRecord().Init();
				kvp.Value.m_SubPitcherList[i].ReturnConditionStamina();
			}
		}
	}
	
	/// <summary>
	/// Returns null for an unknown team, including the user's team, which EntryLeagueTeamPlayerData
	/// never adds.
	/// </summary>
	public	TeamPlayerData	GetLeagueTeamPlayerData(byte team)
	{
		if(m_SeasonTeamPlayerList.ContainsKey(team))
		{
			return	m_SeasonTeamPlayerList[team];
		}
		return	null;
	}

	/// <summary>
	/// Saves a single team's roster through LeagueTeamPlayerData.
	/// </summary>
	public void WriteLeagueTeamPlayerData(int TeamUID)
	{
		m_LeagueTeamPlayerData.WriteLeaguTeamPlayerData(TeamUID);
	}
	
	/// <summary>
	/// Saves every team's roster through LeagueTeamPlayerData.
	/// </summary>
	public void WriteLeagueTeamPlayerData()
	{
		m_LeagueTeamPlayerData.WriteLeagueTeam_All_PlayerData();
	}

	public void ReadLeagueTeamPlayerData()
	{
		m_LeagueTeamPlayerData.ReadLeagueTeam_All_PlayerData();
	}
	
	/// <summary>
	/// Adds the card's total record, field by field, into its team's team record. It logs and does
	/// nothing when the team is not in the season list. The UID is narrowed to byte for the lookup.
	/// </summary>
	public void CalcTeamRecord(uint teamUID, PlayerCard data)
	{
		TeamPlayerData teamData = GetLeagueTeamPlayerData((byte)teamUID );
		if( teamData == null )
		{
			Debug.LogError("CalcTeamRecord GetLeagueTeamPlayerData fail teamID = " + teamUID.ToString() );
			return;
		}
		
		for(int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
		{
			teamData.m_teamRecord.AddTotalRecord((PLAYERCARD_RECORD)i, data.GetTotalRecordValue((PLAYERCARD_RECORD)i) );
		}
	}
	
	/// <summary>
	/// Recomputes point totals on the total and month records of the AI players. Batters and
	/// pitchers each use their own formula.
	/// </summary>
	public void CalcLeagueTeamPlayerGongPoint()
	{
		foreach(KeyValuePair<byte, TeamPlayerData> kvp in m_SeasonTeamPlayerList)
		{
			if(kvp.Key == m_MyTeamData.m_teamUID)
			{
				continue;
			}
			
			for(int i = 0; i < 9; i++)
			{
				kvp.Value.m_StartingBatterList[i].GetTotalRecord().CalcBatterGongPoint();
				kvp.Value.m_StartingBatterList[i].GetMonthRecord().CalcBatterGongPoint();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_StartingPitcherList[i].GetTotalRecord().CalcPitcherGongPoint();
				kvp.Value.m_StartingPitcherList[i].GetMonthRecord().CalcPitcherGongPoint();
			}
			
			for(int i = 0; i < 5; i++)
			{
				kvp.Value.m_SubBatterList[i].GetTotalRecord().CalcBatterGongPoint();
				kvp.Value.m_SubBatterList[i].GetMonthRecord().CalcBatterGongPoint();
			}
			
			for(int i = 0; i < 6; i++)
			{
				kvp.Value.m_SubPitcherList[i].GetTotalRecord().CalcPitcherGongPoint();
				kvp.Value.m_SubPitcherList[i].GetMonthRecord().CalcPitcherGongPoint();
			}
		}
	}
	public void DeleteLeaugueTeamPlayerData()
	{
		m_LeagueTeamPlayerData.DeleteLeaugueTeamPlayerData();
	}

	//---------------------
	
	public void DeleteVersion()
	{
		// Checks the exact version file path first and deletes it only if it exists.
		if(!File.Exists(m_VersionFile))
		{
			return;
		}
		
		File.Delete(m_VersionFile);
	}

	/// <summary>
	/// Writes the version as text, then the ID as a UInt16 byte count followed by its UTF-16 bytes,
	/// and hands the stream to EncryptSteam for the version file. A 3-character ID gives a count of
	/// 6 followed by six bytes.
	/// </summary>
	public void WriteVersion()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		
		writer.Write(m_version.ToString());
		//----
		writer.Write( (UInt16)(m_RalratiaID.Length * 2) );
		byte[] bytes = new byte[m_RalratiaID.Length * 2];
		System.Text.Encoding.Unicode.GetBytes(m_RalratiaID, 0, m_RalratiaID.Length, bytes, 0);
		writer.Write(bytes, 0, bytes.Length);
		
		writer.Flush();
		stream.Flush();
		
		EncryptSteam.EncryptMemStream(stream, m_VersionFile, false);
		
		writer.Close();
		stream.Close();		
	}
	
	/// <summary>
	/// Returns false without changing anything when no encrypted file is found. A byte count of
	/// zero leaves m_RalratiaID as it was.
	/// </summary>
	public bool ReadVersion()
	{
		if( EncryptSteam.FindEncryptFile(m_VersionFile) )
		{
			MemoryStream ms = EncryptSteam.Decrypt2MemStream(m_VersionFile);
			ms.Seek( 0 , SeekOrigin.Begin );
			BinaryReader reader =  new BinaryReader (ms);
			
			m_version = int.Parse(reader.ReadString());
			
			//----
			UInt16 nameLength = reader.ReadUInt16();
			if(nameLength > 0)
			{
				System.Text.Encoding uCode = System.Text.Encoding.Unicode;
				m_RalratiaID = uCode.GetString(reader.ReadBytes(nameLength), 0, (int)nameLength);
			}

			reader.Close();
			ms.Close();
			
			return true;
		}
		
		return false;
	}

	//---------------------
	public void WriteMyTeamData()
	{
		// Six fields follow the version. m_LeagueID was added last, and the reader takes it only
		// from version 1, which this writer emits.
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			
			//---
			writer.Write(m_MyTeamDataFile_Ver.ToString());
			
			writer.Write(m_MyTeamData.m_teamUID.ToString());
			writer.Write(m_MyTeamData.m_ExerciseGameCount.ToString());
			writer.Write(m_MyTeamData.m_usBattleModeLastSeason.ToString());
			writer.Write(m_MyTeamData.m_sServerTeamRate.ToString());
			writer.Write(m_MyTeamData.m_preRank.ToString());

			writer.Write(m_MyTeamData.m_LeagueID.ToString());  
			
			writer.Flush();
			stream.Flush();
			
			if( !IsExistTable("MyTeamData"))
			{
				InsertTableData("MyTeamData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("MyTeamData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	public void ReadMyTeamData()
	{
		//리그팀 선수 정보 받은 후 세팅해야 함
		if(!IsExistTable("MyTeamData"))
		{
			return;
		}

		byte[] data;
		ReadTableData("MyTeamData", out data);
		if( data.Length == 0 )
		{
			return;
		}
		
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		// The stored version only decides whether m_LeagueID is present.
		uint Ver = uint.Parse(reader.ReadString());
		m_MyTeamData.m_teamUID = byte.Parse(reader.ReadString());
		m_MyTeamData.m_ExerciseGameCount = uint.Parse(reader.ReadString());
		m_MyTeamData.m_usBattleModeLastSeason = ushort.Parse(reader.ReadString());
		m_MyTeamData.m_sServerTeamRate = short.Parse(reader.ReadString());
		m_MyTeamData.m_preRank = int.Parse(reader.ReadString());

		if(Ver > 0)
		{
			m_MyTeamData.m_LeagueID = int.Parse(reader.ReadString());
		}	  
		reader.Close();
		memStream.Close();
	}

	/// <summary>
	/// Only the team UID is reset in memory. The other fields keep their values.
	/// </summary>
	public void DeleteMyTeamData()
	{
		if( IsExistTable("MyTeamData"))
		{
			DeleteStatements("MyTeamData", 1);
		}
		
		m_MyTeamData.m_teamUID = 0;
	}

	/// <summary>
	/// Restores the post-match flags in write order. The last field, m_matchHandPlay, is read only
	/// from version 1.
	/// </summary>
	public void ReadLeagueMatchResultInfoData()
	{
		if(!IsExistTable("LeagueMatchResultInfoData"))
		{
			return;
		}
		
		byte[] data;
		ReadTableData("LeagueMatchResultInfoData", out data);
		if( data.Length == 0 )
		{
			return;
		}
		
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		uint Ver = uint.Parse(reader.ReadString());
		
		m_LeagueData.m_matchResultInfoStorage.m_Scene = (GameScene)System.Enum.Parse(typeof(GameScene), reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_SeriesType = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_PostSeason = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule = bool.Parse(reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_IsMonthEnd = bool.Parse(reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_IsEndTodayGame = bool.Parse(reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_IsEndAllGame = bool.Parse(reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_IsPostSeasonAdvanced = bool.Parse(reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_IsRecvReward = bool.Parse(reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_matchHandPlayCount = int.Parse(reader.ReadString());
		m_LeagueData.m_matchResultInfoStorage.m_LeagueRound = byte.Parse(reader.ReadString());

		if(Ver > 0)
		{
			m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay = bool.Parse(reader.ReadString());
		}
		
		reader.Close();
		memStream.Close();
	}
	
	public void WriteLeagueMatchResultInfoData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			
			// Twelve fields follow the version in the same order the reader parses them.
			writer.Write(m_LeagueMatchResultInfoFile_Ver.ToString());
			
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_Scene.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_SeriesType.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_PostSeason.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_IsMySchedule.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_IsMonthEnd.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_IsEndTodayGame.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_IsEndAllGame.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_IsPostSeasonAdvanced.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_IsRecvReward.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_matchHandPlayCount.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_LeagueRound.ToString());
			writer.Write(m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay.ToString());
			
			writer.Flush();
			stream.Flush();
			
			if( !IsExistTable("LeagueMatchResultInfoData"))
			{
				InsertTableData("LeagueMatchResultInfoData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("LeagueMatchResultInfoData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	/// <summary>
	/// Removes row 1 and re-initializes the stored match result info.
	/// </summary>
	public void DeleteLeagueMatchResultInfoData()
	{
		if( IsExistTable("LeagueMatchResultInfoData"))
		{
			DeleteStatements("LeagueMatchResultInfoData", 1);
		}

		m_LeagueData.m_matchResultInfoStorage.Init();
	}

	/// <summary>
	/// Reads the version, a 16-byte Guid, then the login name as UTF-16 bytes behind a UInt16 byte
	/// count. Returns false when no encrypted file exists.
	/// </summary>
	public bool ReadCertificationData()
	{
		if( EncryptSteam.FindEncryptFile(m_CeritificationFile) )
		{
			MemoryStream ms = EncryptSteam.Decrypt2MemStream(m_CeritificationFile);
			ms.Seek( 0 , SeekOrigin.Begin );
			BinaryReader reader =  new BinaryReader (ms);
			
			uint ver = uint.Parse(reader.ReadString());
			
			
			// sizeof(Int32) * 4 is 16, the length the Guid byte-array constructor requires.
			m_Ceritification.m_CeritificationKey = new System.Guid(reader.ReadBytes(sizeof(Int32)*4));
			
			//----
			UInt16 nameLength = reader.ReadUInt16();
			if(nameLength > 0)
			{
				System.Text.Encoding uCode = System.Text.Encoding.Unicode;
				m_Ceritification.m_LoginName = uCode.GetString(reader.ReadBytes(nameLength), 0, (int)nameLength);
			}

			reader.Close();
			ms.Close();
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns whether a file was found and handed to EncryptSteam for deletion.
	/// </summary>
	public bool DeleteCertificationData()
	{
		if( EncryptSteam.FindEncryptFile(m_CeritificationFile) )
		{
			EncryptSteam.DeleteEncryptFile(m_CeritificationFile);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Writes the layout ReadCertificationData expects. ToByteArray always returns 16 bytes.
	/// </summary>
	public void WriteCertificationData()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		
		writer.Write(m_CeritificationFile_Ver.ToString());
		
		writer.Write(m_Ceritification.m_CeritificationKey.ToByteArray(),0,m_Ceritification.m_CeritificationKey.ToByteArray().Length);
		
		//----
		writer.Write( (UInt16)(m_Ceritification.m_LoginName.Length * 2) );
		byte[] bytes = new byte[m_Ceritification.m_LoginName.Length * 2];
		System.Text.Encoding.Unicode.GetBytes(m_Ceritification.m_LoginName, 0, m_Ceritification.m_LoginName.Length, bytes, 0);
		writer.Write(bytes, 0, bytes.Length);
		
		writer.Flush();
		stream.Flush();
		
		EncryptSteam.EncryptMemStream(stream, m_CeritificationFile, false);
		
		writer.Close();
		stream.Close();
	}

	/// <summary>
	/// Clears the sections of a running league, both in the database and in memory.
	/// DeleteOnLeagueGameData also resets the league-playing flag and rewrites LocalGameData.
	/// </summary>
	public void InitLeagueData()
	{
		DeleteLeageRankData();
		DeleteSeasonScheduleData();
		DeletePostSeasonScheduleData();
		DeleteOnLeagueGameData();
		
		DeleteLeaugueTeamPlayerData();
		DeleteLeagueMatchResultInfoData();
	}

	/// <summary>
	/// Flattens the schedule into one record of 13 strings per game (month, day, then 11 game
	/// fields) without any count. Dictionary enumeration order decides the record order, and the
	/// reader takes the last record's date as the season's end.
	/// </summary>
	public void WriteLeagueScheduleData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			
			writer.Write(m_LeagueScheduleDataFile_Ver.ToString());
			foreach(KeyValuePair<byte, MonthlyScheduleInfo> kvp in m_MonthScheduleInfo)
			{
				foreach(KeyValuePair<byte, DailyScheduleInfo> kvp2 in kvp.Value.m_DailyScheduleInfo)
				{
					foreach(TeamRoundInfo data in kvp2.Value.m_TeamRoundInfo)
					{
						writer.Write(kvp2.Value.m_Month.ToString());
						writer.Write(kvp2.Value.m_Day.ToString());
						writer.Write(data.m_homeTeam.ToString());
						writer.Write(data.m_awayTeam.ToString());
						writer.Write(data.m_homeTeamPitcherRot.ToString());
						
						writer.Write(data.m_awayTeamPitcherRot.ToString());
						writer.Write(data.m_DH.ToString());
						writer.Write(data.m_result.ToString());
						writer.Write(data.m_homeTeamScore.ToString());
						writer.Write(data.m_awayTeamScore.ToString());
						
						writer.Write(data.m_winPitcher.ToString());
						writer.Write(data.m_losePitcher.ToString());
						writer.Write(data.m_savePitcher.ToString());
						writer.Flush();
					}
				}
			}
			writer.Flush();
			stream.Flush();
			
			if( !IsExistTable("LeagueScheduleData"))
			{
				InsertTableData("LeagueScheduleData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("LeagueScheduleData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	/// <summary>
	/// Rebuilds m_MonthScheduleInfo from scratch. Records are grouped by month and day, and days
	/// where the user's team plays are flagged.
	/// </summary>
	public void ReadLeagueScheduleData()
	{
		if(!IsExistTable("LeagueScheduleData"))
		{
			return;
		}
		
		byte[] data;
		ReadTableData("LeagueScheduleData", out data);
		if( data.Length == 0 )
		{
			return;
		}
		
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		// The version is parsed only to skip it.
		uint Ver = uint.Parse(reader.ReadString());
		
		byte Month = 0;
		byte Day = 0;
		
		m_MonthScheduleInfo = new Dictionary<byte, MonthlyScheduleInfo>();
		// PeekChar returns -1 at the end of the stream. That is the only terminator, because no
		// record count was stored.
		while(reader.PeekChar() != -1)
		{
			Month = byte.Parse(reader.ReadString());
			Day = byte.Parse(reader.ReadString());
			
			MonthlyScheduleInfo monthInfo = null;
			if(m_MonthScheduleInfo.ContainsKey(Month))
			{
				monthInfo = m_MonthScheduleInfo[Month];
			}
			else
			{
				monthInfo = new MonthlyScheduleInfo();
				monthInfo.m_Month = Month;
				m_MonthScheduleInfo.Add(Month, monthInfo);
			}
			
			DailyScheduleInfo dayInfo = null;
			if(monthInfo.m_DailyScheduleInfo.ContainsKey(Day))
			{
				dayInfo = monthInfo.m_DailyScheduleInfo[Day];
			}
			else
			{
				dayInfo = new DailyScheduleInfo();
				dayInfo.m_Month = Month;
				dayInfo.m_Day = Day;
				monthInfo.m_DailyScheduleInfo.Add(Day, dayInfo);
			}
			
			// Each record becomes a new game appended to its day. Days and months are created on
			// first use.
			TeamRoundInfo teamInfo = new TeamRoundInfo();
			teamInfo.m_homeTeam = byte.Parse(reader.ReadString());
			teamInfo.m_awayTeam = byte.Parse(reader.ReadString());
			teamInfo.m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
			teamInfo.m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
			teamInfo.m_DH = bool.Parse(reader.ReadString());
				
			teamInfo.m_result = bool.Parse(reader.ReadString());
			teamInfo.m_homeTeamScore = byte.Parse(reader.ReadString());
			teamInfo.m_awayTeamScore = byte.Parse(reader.ReadString());
			
			teamInfo.m_winPitcher = uint.Parse(reader.ReadString());	
			teamInfo.m_losePitcher = uint.Parse(reader.ReadString());	
			teamInfo.m_savePitcher = uint.Parse(reader.ReadString());	

			// Needs the user's team UID already loaded, otherwise no day is flagged as the user's
			// match.
			if(m_MyTeamData.m_teamUID == teamInfo.m_homeTeam || m_MyTeamData.m_teamUID == teamInfo.m_awayTeam)
			{
				dayInfo.m_MyMatch = true;
			}

			dayInfo.m_TeamRoundInfo.Add(teamInfo);
		}
		
		//	마지막 날짜 저장
		GlobalData.g_LastMonth = Month;
		GlobalData.g_LastDay = Day;
		
		reader.Close();
		memStream.Close();
	}

	/// <summary>
	/// Removes row 1 and clears the in-memory schedule when one exists.
	/// </summary>
	public void DeleteSeasonScheduleData()
	{
		if( IsExistTable("LeagueScheduleData"))
		{
			DeleteStatements("LeagueScheduleData", 1);
		}

		if(m_MonthScheduleInfo != null)
		{
			m_MonthScheduleInfo.Clear();
		}
	}
	/// <summary>
	/// The postseason stream has no version header. Championship series are written only once the
	/// series type reaches eST_CHAMPION_SHIP, and the World Series only from eST_WORLD_SERIES. The
	/// reader gates on the same values, which it reads from the first field.
	/// </summary>
	public void WritePostSeasonScheduleData()
	{
		// Each series block holds its type, winner and game count, then 11 fields per game. A
		// five-game series takes 3 + 55 = 58 strings. The six opening-round blocks are always
		// written, AL before NL.
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			
			writer.Write(m_PostSeasonInfo.m_seriesType.ToString());
			writer.Write(m_PostSeasonInfo.m_myPosition.ToString());
			
			writer.Write(m_PostSeasonInfo.m_ALWC.m_SeriesType.ToString());
			writer.Write(m_PostSeasonInfo.m_ALWC.m_Winner.ToString());
			writer.Write(m_PostSeasonInfo.m_ALWC.m_Series.Length.ToString());
			for(int i = 0; i < m_PostSeasonInfo.m_ALWC.m_Series.Length; i++)
			{
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_type.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_homeTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_awayTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_homeTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_awayTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_result.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_homeTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_awayTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_winPitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_losePitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_ALWC.m_Series[i].m_savePitcher.ToString());
			}
			
			writer.Write(m_PostSeasonInfo.m_ALDS1.m_SeriesType.ToString());
			writer.Write(m_PostSeasonInfo.m_ALDS1.m_Winner.ToString());
			writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series.Length.ToString());
			for(int i = 0; i < m_PostSeasonInfo.m_ALDS1.m_Series.Length; i++)
			{
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_type.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_homeTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_awayTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_homeTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_awayTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_result.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_homeTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_awayTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_winPitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_losePitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS1.m_Series[i].m_savePitcher.ToString());
			}
			
			writer.Write(m_PostSeasonInfo.m_ALDS2.m_SeriesType.ToString());
			writer.Write(m_PostSeasonInfo.m_ALDS2.m_Winner.ToString());
			writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series.Length.ToString());
			for(int i = 0; i < m_PostSeasonInfo.m_ALDS2.m_Series.Length; i++)
			{
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_type.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_homeTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_awayTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_homeTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_awayTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_result.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_homeTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_awayTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_winPitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_losePitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_ALDS2.m_Series[i].m_savePitcher.ToString());
			}
			
			
			writer.Write(m_PostSeasonInfo.m_NLWC.m_SeriesType.ToString());
			writer.Write(m_PostSeasonInfo.m_NLWC.m_Winner.ToString());
			writer.Write(m_PostSeasonInfo.m_NLWC.m_Series.Length.ToString());
			for(int i = 0; i < m_PostSeasonInfo.m_NLWC.m_Series.Length; i++)
			{
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_type.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_homeTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_awayTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_homeTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_awayTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_result.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_homeTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_awayTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_winPitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_losePitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_NLWC.m_Series[i].m_savePitcher.ToString());
			}
			
			writer.Write(m_PostSeasonInfo.m_NLDS1.m_SeriesType.ToString());
			writer.Write(m_PostSeasonInfo.m_NLDS1.m_Winner.ToString());
			writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series.Length.ToString());
			for(int i = 0; i < m_PostSeasonInfo.m_NLDS1.m_Series.Length; i++)
			{
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_type.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_homeTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_awayTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_homeTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_awayTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_result.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_homeTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_awayTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_winPitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_losePitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS1.m_Series[i].m_savePitcher.ToString());
			}
			
			writer.Write(m_PostSeasonInfo.m_NLDS2.m_SeriesType.ToString());
			writer.Write(m_PostSeasonInfo.m_NLDS2.m_Winner.ToString());
			writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series.Length.ToString());
			for(int i = 0; i < m_PostSeasonInfo.m_NLDS2.m_Series.Length; i++)
			{
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_type.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_homeTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_awayTeam.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_homeTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_awayTeamPitcherRot.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_result.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_homeTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_awayTeamScore.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_winPitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_losePitcher.ToString());
				writer.Write(m_PostSeasonInfo.m_NLDS2.m_Series[i].m_savePitcher.ToString());
			}
			if((int)m_PostSeasonInfo.m_seriesType >= (int)SERIES_TYPE.eST_CHAMPION_SHIP)
			{
				writer.Write(m_PostSeasonInfo.m_ALCS.m_SeriesType.ToString());
				writer.Write(m_PostSeasonInfo.m_ALCS.m_Winner.ToString());
				writer.Write(m_PostSeasonInfo.m_ALCS.m_Series.Length.ToString());
				for(int i = 0; i < m_PostSeasonInfo.m_ALCS.m_Series.Length; i++)
				{
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_type.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_homeTeam.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_awayTeam.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_homeTeamPitcherRot.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_awayTeamPitcherRot.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_result.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_homeTeamScore.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_awayTeamScore.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_winPitcher.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_losePitcher.ToString());
					writer.Write(m_PostSeasonInfo.m_ALCS.m_Series[i].m_savePitcher.ToString());
				}
				
				writer.Write(m_PostSeasonInfo.m_NLCS.m_SeriesType.ToString());
				writer.Write(m_PostSeasonInfo.m_NLCS.m_Winner.ToString());
				writer.Write(m_PostSeasonInfo.m_NLCS.m_Series.Length.ToString());
				for(int i = 0; i < m_PostSeasonInfo.m_NLCS.m_Series.Length; i++)
				{
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_type.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_homeTeam.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_awayTeam.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_homeTeamPitcherRot.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_awayTeamPitcherRot.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_result.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_homeTeamScore.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_awayTeamScore.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_winPitcher.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_losePitcher.ToString());
					writer.Write(m_PostSeasonInfo.m_NLCS.m_Series[i].m_savePitcher.ToString());
				}
			}
			
			if((int)m_PostSeasonInfo.m_seriesType >= (int)SERIES_TYPE.eST_WORLD_SERIES)
			{
				writer.Write(m_PostSeasonInfo.m_WS.m_SeriesType.ToString());
				writer.Write(m_PostSeasonInfo.m_WS.m_Winner.ToString());
				writer.Write(m_PostSeasonInfo.m_WS.m_Series.Length.ToString());
				for(int i = 0; i < m_PostSeasonInfo.m_WS.m_Series.Length; i++)
				{
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_type.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_homeTeam.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_awayTeam.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_homeTeamPitcherRot.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_awayTeamPitcherRot.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_result.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_homeTeamScore.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_awayTeamScore.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_winPitcher.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_losePitcher.ToString());
					writer.Write(m_PostSeasonInfo.m_WS.m_Series[i].m_savePitcher.ToString());
				}
			}
			stream.Flush();
			
			if( !IsExistTable("PostSeasonScheduleData"))
			{
				InsertTableData("PostSeasonScheduleData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("PostSeasonScheduleData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	/// <summary>
	/// Fills the existing m_Series arrays in place using each block's stored count, so each array
	/// must be at least that long. Blocks past the stored stage keep their in-memory values.
	/// </summary>
	public void ReadPostSeasonScheduleData()
	{
		if(!IsExistTable("PostSeasonScheduleData"))
		{
			return;
		}
		
		byte[] data;
		ReadTableData("PostSeasonScheduleData", out data);
		if( data.Length == 0 )
		{
			return;
		}
		
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		//---
		m_PostSeasonInfo.m_seriesType = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
		m_PostSeasonInfo.m_myPosition = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
		
		m_PostSeasonInfo.m_ALWC.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
		m_PostSeasonInfo.m_ALWC.m_Winner = byte.Parse(reader.ReadString());
		// The stored game count drives the loop instead of the array length, so it must match what
		// the writer saw.
		int nCount = int.Parse(reader.ReadString());
		for(int i = 0; i < nCount; i++)
		{
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_result = bool.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALWC.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
		}
		
		m_PostSeasonInfo.m_ALDS1.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
		m_PostSeasonInfo.m_ALDS1.m_Winner = byte.Parse(reader.ReadString());
		nCount = int.Parse(reader.ReadString());
		for(int i = 0; i < nCount; i++)
		{
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_result = bool.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS1.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
		}
		
		m_PostSeasonInfo.m_ALDS2.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
		m_PostSeasonInfo.m_ALDS2.m_Winner = byte.Parse(reader.ReadString());
		nCount = int.Parse(reader.ReadString());
		for(int i = 0; i < nCount; i++)
		{
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_result = bool.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_ALDS2.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
		}
		
		
		m_PostSeasonInfo.m_NLWC.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
		m_PostSeasonInfo.m_NLWC.m_Winner = byte.Parse(reader.ReadString());
		nCount = int.Parse(reader.ReadString());
		for(int i = 0; i < nCount; i++)
		{
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_result = bool.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLWC.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
		}
		
		m_PostSeasonInfo.m_NLDS1.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
		m_PostSeasonInfo.m_NLDS1.m_Winner = byte.Parse(reader.ReadString());
		nCount = int.Parse(reader.ReadString());
		for(int i = 0; i < nCount; i++)
		{
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_result = bool.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS1.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
		}
		
		m_PostSeasonInfo.m_NLDS2.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
		m_PostSeasonInfo.m_NLDS2.m_Winner = byte.Parse(reader.ReadString());
		nCount = int.Parse(reader.ReadString());
		for(int i = 0; i < nCount; i++)
		{
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_result = bool.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
			m_PostSeasonInfo.m_NLDS2.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
		}
		
		
		if((int)m_PostSeasonInfo.m_seriesType >= (int)SERIES_TYPE.eST_CHAMPION_SHIP)
		{
			m_PostSeasonInfo.m_ALCS.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
			m_PostSeasonInfo.m_ALCS.m_Winner = byte.Parse(reader.ReadString());
			nCount = int.Parse(reader.ReadString());
			for(int i = 0; i < nCount; i++)
			{
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_result = bool.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
				m_PostSeasonInfo.m_ALCS.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
			}
			
			m_PostSeasonInfo.m_NLCS.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
			m_PostSeasonInfo.m_NLCS.m_Winner = byte.Parse(reader.ReadString());
			nCount = int.Parse(reader.ReadString());
			for(int i = 0; i < nCount; i++)
			{
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_result = bool.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
				m_PostSeasonInfo.m_NLCS.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
			}
		}
		
		if((int)m_PostSeasonInfo.m_seriesType >= (int)SERIES_TYPE.eST_WORLD_SERIES)
		{
			m_PostSeasonInfo.m_WS.m_SeriesType = (POST_SEASON_MATCH)System.Enum.Parse(typeof(POST_SEASON_MATCH), reader.ReadString());
			m_PostSeasonInfo.m_WS.m_Winner = byte.Parse(reader.ReadString());
			nCount = int.Parse(reader.ReadString());
			for(int i = 0; i < nCount; i++)
			{
				m_PostSeasonInfo.m_WS.m_Series[i].m_type = (SERIES_TYPE)System.Enum.Parse(typeof(SERIES_TYPE), reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_homeTeam = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_awayTeam = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_homeTeamPitcherRot = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_awayTeamPitcherRot = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_result = bool.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_homeTeamScore = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_awayTeamScore = byte.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_winPitcher = uint.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_losePitcher = uint.Parse(reader.ReadString());
				m_PostSeasonInfo.m_WS.m_Series[i].m_savePitcher = uint.Parse(reader.ReadString());
			}
		}

		reader.Close();
		memStream.Close();
	}
	
	/// <summary>
	/// Besides the postseason row and object, this also clears the in-memory regular-season
	/// schedule.
	/// </summary>
	public void DeletePostSeasonScheduleData()
	{
		if( IsExistTable("PostSeasonScheduleData"))
		{
			DeleteStatements("PostSeasonScheduleData", 1);
		}
		
		if(m_MonthScheduleInfo != null)
		{
			m_MonthScheduleInfo.Clear();
		}
		
		if(m_PostSeasonInfo != null)
		{
			m_PostSeasonInfo.Init();
		}
	}

	/// <summary>
	/// Writes the count, then per team its UID, original wins, original losses, _RESULT and the
	/// streak. The reader assigns the two original values to _WIN and _LOSE.
	/// </summary>
	public void WriteLeageRankData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			
			writer.Write(m_LeagueRankDataFile_Ver.ToString());
			writer.Write(m_TeamResult.Count.ToString());
			
			foreach(KeyValuePair<byte, TeamResult> kvp in m_TeamResult)
			{
				writer.Write(kvp.Value.m_teamUID.ToString());
				writer.Write(kvp.Value.OriWin().ToString());
				writer.Write(kvp.Value.OriLose().ToString());
				writer.Write(kvp.Value._RESULT.ToString());
				writer.Write(kvp.Value.m_Successive.ToString());
			}
			
			writer.Flush();
			stream.Flush();
			
			if( !IsExistTable("LeagueRankData"))
			{
				InsertTableData("LeagueRankData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("LeagueRankData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	/// <summary>
	/// Adds entries for unknown teams and overwrites known ones. Teams absent from the stream keep
	/// their values.
	/// </summary>
	public void ReadLeageRankData()
	{
		MemoryStream stream = new MemoryStream();
		if(!IsExistTable("LeagueRankData"))
		{
			return;
		}

		byte[] data;
		ReadTableData("LeagueRankData", out data);
		if( data.Length == 0 )
		{
			return;
		}

		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		// The version is parsed only to skip it.
		uint ver = uint.Parse(reader.ReadString());
		
		int readCount = int.Parse(reader.ReadString() );
		
		byte teamUID = 0;
		for(int i = 0; i < readCount; i++)
		{
			TeamResult info = null;
			teamUID = byte.Parse(reader.ReadString());
			
			if( m_TeamResult.ContainsKey(teamUID) )
			{
				info = m_TeamResult[teamUID];
			}
			else
			{
				info = new TeamResult();
				m_TeamResult.Add(teamUID, info);
			}
			
			info.m_teamUID = teamUID;
			info._WIN = int.Parse(reader.ReadString());
			info._LOSE = int.Parse(reader.ReadString());
			info._RESULT = int.Parse(reader.ReadString());
			info.m_Successive = int.Parse(reader.ReadString());
		}
		
		reader.Close();
		stream.Close();
	}
	
	/// <summary>
	/// Removes row 1 and re-initializes every TeamResult, keeping the dictionary keys.
	/// </summary>
	public void DeleteLeageRankData()
	{
		if( IsExistTable("LeagueRankData"))
		{
			DeleteStatements("LeagueRankData", 1);
		}

		foreach(KeyValuePair<byte, TeamResult> kvp in m_TeamResult)
		{
			kvp.Value.Init();
		}
	}

	/// <summary>
	/// Zeroes _RESULT for every team. Each entry is looked up by its own m_teamUID, which equals
	/// the key for entries read from the rank table.
	/// </summary>
	public void RecoveryTeamRankData()
	{
		foreach(KeyValuePair<byte, TeamResult> kvp in m_TeamResult )
		{
			m_TeamResult[kvp.Value.m_teamUID]._RESULT = 0;
		}
	}
	
	/// <summary>
	/// Calls ApplyResult on every team result.
	/// </summary>
	public	void	ApplyTeamRankData()
	{
		foreach(KeyValuePair<byte, TeamResult> kvp in m_TeamResult)
		{
			kvp.Value.ApplyResult();
		}
	}
	
	/// <summary>
	/// Uses the indexer, so an unknown team throws KeyNotFoundException instead of returning null.
	/// </summary>
	public	TeamResult	GetTeamResult(byte team)
	{
		return m_TeamResult[team];
	}

	//--------------------------------------------------
	private void WriteOnGameDataElement(BinaryWriter writer, AISimulationManager data)
	{
		// Writes every field whether or not a game is on. When none is on, the reader stops after
		// the league field and ignores the rest.
		writer.Write(data.m_Type.ToString());
		writer.Write(data.m_TextBroadCast.ToString());
		writer.Write(data.m_ChancePlayCancel.ToString());
		writer.Write(data.m_IsGameStart.ToString());
		writer.Write(data.m_IsGameOn.ToString());
		
		writer.Write(data.m_eLeague.ToString());
		writer.Write(data.m_homeTeamLineUp.ToString());
		writer.Write(data.m_awayTeamLineUp.ToString());
		
		writer.Write(data.m_IsMyHomeGround.ToString());
		writer.Write(data.m_Ground.ToString());
		writer.Write(data.m_PlayCount.ToString());
		writer.Write(data.m_bHandPlay.ToString());
		
		writer.Write(data.m_Inning.ToString());
		writer.Write(data.m_OutCount.ToString());
		writer.Write(data.m_StrikeCount.ToString());
		writer.Write(data.m_BallCount.ToString());
		writer.Write(data.m_InningType.ToString());
		
		writer.Write(data.m_winPitcher.m_PlayerUID.ToString());
		writer.Write(data.m_winPitcher.m_TeamUID.ToString());
		
		writer.Write(data.m_losePitcher.m_PlayerUID.ToString());
		writer.Write(data.m_losePitcher.m_TeamUID.ToString());
		
		writer.Write(data.m_winningHitBatter.m_PlayerUID.ToString());
		writer.Write(data.m_winningHitBatter.m_TeamUID.ToString());
		
        // The global pitcher rotation indices are saved with the match, and the restore puts them
        // back into GlobalData.
        writer.Write(GlobalData.g_HomeRotation.ToString());
        writer.Write(GlobalData.g_AwayRotation.ToString());
		
		// Hold pitchers are written as a count, then a UID and team UID for each.
		writer.Write(data.m_holdPitcher.Count.ToString());
		
		for(int i = 0; i < data.m_holdPitcher.Count; i++)
		{
			writer.Write(data.m_holdPitcher[i].m_PlayerUID.ToString());
			writer.Write(data.m_holdPitcher[i].m_TeamUID.ToString());
		}
		
		// Three base slots, each written as the runner's card ID and the card ID of its
		// m_OnBasePitcher, or two zeros for an empty base.
		for(int i = 0; i < 3; i++)
		{
			if(data.m_BaseRunner[i].m_Runner == null)
			{
				writer.Write(((uint)0).ToString());
				writer.Write(((uint)0).ToString());
			}
			else
			{
				writer.Write(data.m_BaseRunner[i].m_Runner.GetPlayerCardInfo().GetCardID().ToString());
				writer.Write(data.m_BaseRunner[i].m_OnBasePitcher.GetPlayerCardInfo().GetCardID().ToString());
			}
		}
		// Bench size written per team: 5 in the AL, 6 otherwise. ReadOnGameDataElement computes
		// the same count from the restored league, so the two must change together.
		int count = 6;
		if(data.m_eLeague == TEAM_LEAGUE.AL)
		{
			count = 5;
		}
		
		for(int i = 0; i < 2; i++)
		{
			writer.Write(data.m_Team[i].m_UID.ToString());
			// The inning count is the match's current inning, written for each team and followed
			// by one score per inning. In the 4th inning each team writes 4, then four scores.
			writer.Write(data.m_Inning.ToString());
			for(int j = 0; j < data.m_Inning; j++)
			{
				writer.Write(data.m_Team[i].GetInningScore(j).ToString());
			}
			writer.Write(data.m_Team[i].m_Score.ToString());
			writer.Write(data.m_Team[i].m_HCount.ToString());
			writer.Write(data.m_Team[i].m_BBCount.ToString());
			
			writer.Write(data.m_Team[i].m_CurrBatterLineUp.ToString());
			writer.Write(data.m_Team[i].m_StartPitcher.ToString());
			
			// Each lineup batter is written as unique ID, card ID, defense position in the current
			// game, the today record and the last hitter record.
			for(int j = 0; j < 9; j++)
			{
				PlayerCard card = data.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo();
				writer.Write(card.GetUniqueID().ToString());
				writer.Write(card.GetCardID().ToString());
				writer.Write(card.GetCurrGameDefensePosition().ToString());
				for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
				{
					writer.Write(card.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
				}
				writer.Write(((int)(card.m_LastHitterRecord)).ToString());
				// CheckDuplicate is called on every written card in this order, and the reader
				// calls it in the same order.
				data.m_Team[i].CheckDuplicate(card.GetCardID());
			}
			
			for(int j = 0; j < count; j++)
			{
				PlayerCard card = data.m_Team[i].m_BatterSub[j].GetPlayerCardInfo();
				writer.Write(card.GetUniqueID().ToString());	
				writer.Write(card.GetCardID().ToString());
				writer.Write(card.GetCurrGameDefensePosition().ToString());
				for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
				{
					writer.Write(card.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
				}
				writer.Write(((int)(card.m_LastHitterRecord)).ToString());
				data.m_Team[i].CheckDuplicate(card.GetCardID());
			}
			
			// No defense position is stored for the current pitcher, and the reader sets it to 1.
			// The pitcher carries relief slot and hold out count instead, then the play order
			// after the record.
			PlayerCard card1 = data.m_Team[i].m_Pitcher.GetPlayerCardInfo();
			writer.Write(card1.GetUniqueID().ToString());	
			writer.Write(card1.GetCardID().ToString());
			writer.Write(data.m_Team[i].m_Pitcher.m_ReliefSlot.ToString());
			writer.Write(data.m_Team[i].m_Pitcher.m_HoldConditionOutCount.ToString());
			for(int j = 0; j < (int)PLAYERCARD_RECORD.MAX; j++)
			{
				writer.Write(card1.GetTodayRecordValue((PLAYERCARD_RECORD)j).ToString());
			}
			writer.Write(card1.GetTodayRecord().m_PlayOrder.ToString());
			data.m_Team[i].CheckDuplicate(card1.GetCardID());
			
			// Always six relievers, whatever the league.
			for(int j = 0; j < 6; j++)
			{
				PlayerCard card = data.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo();
				writer.Write(card.GetUniqueID().ToString());	
				writer.Write(card.GetCardID().ToString());
				writer.Write(data.m_Team[i].m_PitcherSub[j].m_ReliefSlot.ToString());
				writer.Write(data.m_Team[i].m_PitcherSub[j].m_HoldConditionOutCount.ToString());
				for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
				{
					writer.Write(card.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
				}
				writer.Write(card.GetTodayRecord().m_PlayOrder.ToString());
				data.m_Team[i].CheckDuplicate(card.GetCardID());
			}
		}
	}	
	
	/// <summary>
	/// Restores a match in progress from the layout WriteOnGameDataElement produces. Fields are
	/// read strictly in write order, because every value is a length-prefixed string with no tags.
	/// leagueMode decides where the teams' cards come from: in league mode the user's card manager
	/// and the season roster for the others, the exercise teams otherwise.
	/// </summary>
	private void ReadOnGameDataElement(BinaryReader reader, AISimulationManager data, bool leagueMode)
	{
		data.m_Type = (eGAME_PLAY_TYPE)System.Enum.Parse(typeof(eGAME_PLAY_TYPE), reader.ReadString());
		data.m_TextBroadCast = bool.Parse(reader.ReadString());
		data.m_ChancePlayCancel = bool.Parse(reader.ReadString());
		
		data.m_IsGameStart = bool.Parse(reader.ReadString());
		data.m_IsGameOn = bool.Parse(reader.ReadString());
		data.m_eLeague = (TEAM_LEAGUE)System.Enum.Parse(typeof(TEAM_LEAGUE), reader.ReadString());
		
		// When no game is on, only the six leading fields are read. The rest of the blob stays
		// unread and the team objects keep what Init set.
		if(data.m_IsGameOn)
		{
			data.m_homeTeamLineUp = bool.Parse(reader.ReadString());
			data.m_awayTeamLineUp = bool.Parse(reader.ReadString());
			
			data.m_IsMyHomeGround = bool.Parse(reader.ReadString());
			data.m_Ground = uint.Parse(reader.ReadString());
			data.m_PlayCount = int.Parse(reader.ReadString());
			data.m_bHandPlay = bool.Parse(reader.ReadString());
		
			data.m_Inning = int.Parse(reader.ReadString());
			data.m_OutCount = int.Parse(reader.ReadString());
			data.m_StrikeCount = int.Parse(reader.ReadString());
			data.m_BallCount = int.Parse(reader.ReadString());
			data.m_InningType = (INNING_TYPE)System.Enum.Parse(typeof(INNING_TYPE), reader.ReadString());
		
			data.m_winPitcher.m_PlayerUID = uint.Parse(reader.ReadString());
			data.m_winPitcher.m_TeamUID = uint.Parse(reader.ReadString());
		
			data.m_losePitcher.m_PlayerUID = uint.Parse(reader.ReadString());
			data.m_losePitcher.m_TeamUID = uint.Parse(reader.ReadString());
		
			data.m_winningHitBatter.m_PlayerUID = uint.Parse(reader.ReadString());
			data.m_winningHitBatter.m_TeamUID = uint.Parse(reader.ReadString());

            GlobalData.g_HomeRotation = uint.Parse(reader.ReadString());
            GlobalData.g_AwayRotation = uint.Parse(reader.ReadString());
			
			// Hold pitchers are appended to m_holdPitcher. Both callers run Init on the manager
			// before calling this.
			int holdPitcherCount = int.Parse(reader.ReadString());
			for(int i = 0; i < holdPitcherCount; i++)
			{
				SimulPlayerInfo info = new SimulPlayerInfo();
				info.m_PlayerUID = uint.Parse(reader.ReadString());
				info.m_TeamUID = uint.Parse(reader.ReadString());
				data.m_holdPitcher.Add(info);
			}
		
			// Despite its name, baseUniqueID holds the runner card IDs the writer stored. Runners
			// are matched below by comparing these with each card's stored card ID (nBaseCardID),
			// and pitcherUniqueID is matched the same way against pitcher card IDs.
			uint[] baseUniqueID = new uint[3];
			uint[] pitcherUniqueID = new uint[3];
			uint nBaseUniqueID = 0;
			uint nBaseCardID = 0;
			int nOriginalSlot = 0;
		
			for(int i = 0; i < 3; i++)
			{
				baseUniqueID[i] = uint.Parse(reader.ReadString());
				pitcherUniqueID[i] = uint.Parse(reader.ReadString());
			}
		
			for(int i = 0; i < 2; i++)
			{
				data.m_Team[i].m_UID = byte.Parse(reader.ReadString());
				// The team's league copies the match league, and that then sets this team's bench
				// count.
				data.m_Team[i].m_eLeague = data.m_eLeague;
				int nCount = int.Parse(reader.ReadString());
				for(int j = 0; j < nCount; j++)
				{
					// Inning scores are appended, one per stored inning.
					data.m_Team[i].m_InningScore.Add(int.Parse(reader.ReadString()));
				}
				
				data.m_Team[i].m_Score = int.Parse(reader.ReadString());
				data.m_Team[i].m_HCount = int.Parse(reader.ReadString());
				data.m_Team[i].m_BBCount = int.Parse(reader.ReadString());
			
				data.m_Team[i].m_CurrBatterLineUp = int.Parse(reader.ReadString());
			
				// The starting pitcher's card ID, compared later to decide which slot the current
				// pitcher gets.
				data.m_Team[i].m_StartPitcher = uint.Parse(reader.ReadString());
				
				TeamPlayerData tpData = null;
				PlayerCard card = null;
				bool bCheck = false;
				
				// Only in league mode does the user's own team use the card manager. A non-league
				// restore sets no bCheck and takes the tpData branch below, with tpData taken from
				// the exercise teams.
				if(leagueMode)
				{
					if(data.m_Team[i].m_UID == m_MyTeamData.m_teamUID)
					{
						bCheck = true;
					}
					else
					{
						// A team missing from the season roster is only logged here, and tpData
						// stays null.
						tpData = GetLeagueTeamPlayerData(data.m_Team[i].m_UID);
						if(null == tpData)
						{
							//DEBUG
							GlobalData.GetLevelManager().ReportLogFile("ReadOnGameDataElement Load Error~~~~~~~~~~TeamID = " + data.m_Team[i].m_UID.ToString());
						}
					}
				}
				else
				{
					// In non-league mode the roster is found by matching the team UID against both
					// exercise rosters.
					for(int t = 0; t < m_ExercisePlayTeamPlayerList.Length; t++)
					{
						if(m_ExercisePlayTeamPlayerList[t].m_teamUID == data.m_Team[i].m_UID)
						{
							tpData = m_ExercisePlayTeamPlayerList[t];
							break;
						}
					}
				}
				
				int count = 6;
				if(data.m_Team[i].m_eLeague == TEAM_LEAGUE.AL)
				{
					count = 5;
				}
				
				if(bCheck)
				{
					// For the user's team in league mode, cards are found by unique ID in the card
					// manager, with a fallback to the other slot type when the first lookup fails.
					// The stored card ID is used only to match base runners.
					for(int j = 0; j < 9; j++)
					{
						nBaseUniqueID = uint.Parse(reader.ReadString());
						nBaseCardID = uint.Parse(reader.ReadString());
						// The ninth lineup spot in an NL game is looked up among equipped pitchers
						// first, then among batters.
						if(j == 8 && data.m_Team[i].m_eLeague == TEAM_LEAGUE.NL)
						{
							card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nBaseUniqueID, out nOriginalSlot);
							if(card == null)
							{
								card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nBaseUniqueID, out nOriginalSlot);
							}
						}
						else
						{
							card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nBaseUniqueID, out nOriginalSlot);
						}
						
						// PlayerSetting binds the card first. Its defense position and today
						// record are then overwritten from the stream.
						AISimulationTeam.PlayerSetting(card, data.m_Team[i].m_BatterLineup[j], true);
						data.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
						AISimulationTeam.DefenseSetting(data.m_Team[i].m_BatterLineup[j]);
						
						for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
						{
							data.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()));
						}
						data.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().m_LastHitterRecord = (PLAYERCARD_RECORD)int.Parse(reader.ReadString());
						
						for(int k = 0; k < 3; k++)
						{
							// Any base whose stored card ID equals this batter's gets this batter
							// as its runner. Unmatched bases keep their Init value.
							if(baseUniqueID[k] == nBaseCardID)
							{
								data.m_BaseRunner[k].m_Runner = data.m_Team[i].m_BatterLineup[j];
							}
						}
						
						data.m_Team[i].CheckDuplicate(card.GetCardID());
					}
					
					for(int j = 0; j < count; j++)
					{
						nBaseUniqueID = uint.Parse(reader.ReadString());
						nBaseCardID = uint.Parse(reader.ReadString());
						// Bench batters try the batter slots first, then the pitcher slots.
						card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nBaseUniqueID, out nOriginalSlot);
						if(card == null)
						{
							card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nBaseUniqueID, out nOriginalSlot);
						}
						
						AISimulationTeam.PlayerSetting(card, data.m_Team[i].m_BatterSub[j], false);
						data.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
						
						for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
						{
							data.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()));
						}
						data.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().m_LastHitterRecord = (PLAYERCARD_RECORD)int.Parse(reader.ReadString());
						
						for(int k = 0; k < 3; k++)
						{
							if(baseUniqueID[k] == nBaseCardID)
							{
								data.m_BaseRunner[k].m_Runner = data.m_Team[i].m_BatterSub[j];
							}
						}
						
						data.m_Team[i].CheckDuplicate(card.GetCardID());
					}
					
					nBaseUniqueID = uint.Parse(reader.ReadString());
					nBaseCardID = uint.Parse(reader.ReadString());
					// The current pitcher tries the pitcher slots first, then the batter slots.
					card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nBaseUniqueID, out nOriginalSlot);
					if(card == null)
					{
						card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, nBaseUniqueID, out nOriginalSlot);
					}
					AISimulationTeam.PlayerSetting(card, data.m_Team[i].m_Pitcher, true);
					
					// Defense position is fixed to 1 because none is stored for the pitcher.
					data.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(1);
					AISimulationTeam.DefenseSetting(data.m_Team[i].m_Pitcher);
					
					data.m_Team[i].m_Pitcher.m_ReliefSlot = (BPLAYER_RP_SLOT)System.Enum.Parse(typeof(BPLAYER_RP_SLOT), reader.ReadString());
					data.m_Team[i].m_Pitcher.m_HoldConditionOutCount = int.Parse(reader.ReadString());
					
					// A pitcher whose card ID equals the team's starting pitcher keeps the starter
					// slot. Any other pitcher gets the slot derived from their relief slot.
					if(data.m_Team[i].m_StartPitcher == nBaseCardID)
					{
						data.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
					}
					else
					{
						data.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(data.m_Team[i].m_Pitcher.m_ReliefSlot));
					}
					
					for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
					{
						data.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()));
					}

					// m_PlayOrder exists only from stream version 1. ReadOnLeagueGameData and
					// ReadOnGameData both set this field from the stream.
					if(m_OnGameDataFile_Ver >= 1)
					{
						data.m_Team[i].m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = int.Parse(reader.ReadString());
					}
					
					for(int k = 0; k < 3; k++)
					{
						if(pitcherUniqueID[k] == nBaseCardID)
						{
							data.m_BaseRunner[k].m_OnBasePitcher = data.m_Team[i].m_Pitcher;
						}
					}
					
					data.m_Team[i].CheckDuplicate(card.GetCardID());
					
					for(int j = 0; j < 6; j++)
					{
						nBaseUniqueID = uint.Parse(reader.ReadString());
						nBaseCardID = uint.Parse(reader.ReadString());
						// Relievers are looked up among the pitcher slots only.
						card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, nBaseUniqueID, out nOriginalSlot);
						
						AISimulationTeam.PlayerSetting(card, data.m_Team[i].m_PitcherSub[j], false);
						data.m_Team[i].m_PitcherSub[j].m_ReliefSlot = (BPLAYER_RP_SLOT)System.Enum.Parse(typeof(BPLAYER_RP_SLOT), reader.ReadString());
						data.m_Team[i].m_PitcherSub[j].m_HoldConditionOutCount = int.Parse(reader.ReadString());
						data.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(data.m_Team[i].m_PitcherSub[j].m_ReliefSlot));
						
						for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
						{
							data.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()));
						}

						if(m_OnGameDataFile_Ver >= 1)
						{
							data.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder= int.Parse(reader.ReadString());
						}
						
						for(int k = 0; k < 3; k++)
						{
							if(pitcherUniqueID[k] == nBaseCardID)
							{
								data.m_BaseRunner[k].m_OnBasePitcher = data.m_Team[i].m_PitcherSub[j];
							}
						}
						
						data.m_Team[i].CheckDuplicate(card.GetCardID());
					}
				}
				else
				{
					for(int j = 0; j < 9; j++)
					{
						nBaseUniqueID = uint.Parse(reader.ReadString());
						nBaseCardID = uint.Parse(reader.ReadString());
                        
						// Other teams resolve cards by stored card ID from tpData, the season or
						// exercise roster chosen above.
						card = tpData.GetPlayerData(nBaseCardID);
						
						AISimulationTeam.PlayerSetting(card, data.m_Team[i].m_BatterLineup[j], true);
						data.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
						AISimulationTeam.DefenseSetting(data.m_Team[i].m_BatterLineup[j]);
						
						for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
						{
							data.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()));
						}
						data.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().m_LastHitterRecord = (PLAYERCARD_RECORD)int.Parse(reader.ReadString());
						
						for(int k = 0; k < 3; k++)
						{
							if(baseUniqueID[k] == nBaseCardID)
							{
								data.m_BaseRunner[k].m_Runner = data.m_Team[i].m_BatterLineup[j];
							}
						}
						
						data.m_Team[i].CheckDuplicate(card.GetCardID());
					}
					
					for(int j = 0; j < count; j++)
					{
						nBaseUniqueID = uint.Parse(reader.ReadString());
						nBaseCardID = uint.Parse(reader.ReadString());

						card = tpData.GetPlayerData(nBaseCardID);
						
						AISimulationTeam.PlayerSetting(card, data.m_Team[i].m_BatterSub[j], false);
						data.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
						
						for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
						{
							data.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()));
						}
						data.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().m_LastHitterRecord = (PLAYERCARD_RECORD)int.Parse(reader.ReadString());
						
						for(int k = 0; k < 3; k++)
						{
							if(baseUniqueID[k] == nBaseCardID)
							{
								data.m_BaseRunner[k].m_Runner = data.m_Team[i].m_BatterSub[j];
							}
						}
						
						data.m_Team[i].CheckDuplicate(card.GetCardID());
					}
					
					nBaseUniqueID = uint.Parse(reader.ReadString());
					nBaseCardID = uint.Parse(reader.ReadString());
					// The current pitcher of a roster team is also resolved by card ID.
					card = tpData.GetPlayerData(nBaseCardID);
					AISimulationTeam.PlayerSetting(card, data.m_Team[i].m_Pitcher, true);

					data.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(1);
					AISimulationTeam.DefenseSetting(data.m_Team[i].m_Pitcher);
					
					data.m_Team[i].m_Pitcher.m_ReliefSlot = (BPLAYER_RP_SLOT)System.Enum.Parse(typeof(BPLAYER_RP_SLOT), reader.ReadString());
					data.m_Team[i].m_Pitcher.m_HoldConditionOutCount = int.Parse(reader.ReadString());
					
					if(data.m_Team[i].m_StartPitcher == nBaseCardID)
					{
						data.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
					}
					else
					{
						data.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(data.m_Team[i].m_Pitcher.m_ReliefSlot));
					}
					
					for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
					{
						data.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()));
					}

					if(m_OnGameDataFile_Ver >= 1)
					{
						data.m_Team[i].m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder= int.Parse(reader.ReadString());
					}
					
					for(int k = 0; k < 3; k++)
					{
						if(pitcherUniqueID[k] == nBaseCardID)
						{
							data.m_BaseRunner[k].m_OnBasePitcher = data.m_Team[i].m_Pitcher;
						}
					}
					
					data.m_Team[i].CheckDuplicate(card.GetCardID());
					
					for(int j = 0; j < 6; j++)
					{
						nBaseUniqueID = uint.Parse(reader.ReadString());
						nBaseCardID = uint.Parse(reader.ReadString());
						card = tpData.GetPlayerData(nBaseCardID);
						
						AISimulationTeam.PlayerSetting(card, data.m_Team[i].m_PitcherSub[j], false);
						data.m_Team[i].m_PitcherSub[j].m_ReliefSlot = (BPLAYER_RP_SLOT)System.Enum.Parse(typeof(BPLAYER_RP_SLOT), reader.ReadString());
						data.m_Team[i].m_PitcherSub[j].m_HoldConditionOutCount = int.Parse(reader.ReadString());
						data.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(data.m_Team[i].m_PitcherSub[j].m_ReliefSlot));
						
						for(int k = 0; k < (int)PLAYERCARD_RECORD.MAX; k++)
						{
							data.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()));
						}
						
						if(m_OnGameDataFile_Ver >= 1)
						{
							data.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder= int.Parse(reader.ReadString());
						}
						
						for(int k = 0; k < 3; k++)
						{
							if(pitcherUniqueID[k] == nBaseCardID)
							{
								data.m_BaseRunner[k].m_OnBasePitcher = data.m_Team[i].m_PitcherSub[j];
							}
						}
						
						data.m_Team[i].CheckDuplicate(card.GetCardID());
					}
				}
			}
		}
	}

	/// <summary>
	/// Always stamps version 1, so the pitcher play orders are included in the blob.
	/// </summary>
	public void WriteOnGameData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			m_OnGameDataFile_Ver = 1;
			writer.Write(m_OnGameDataFile_Ver.ToString());
			WriteOnGameDataElement(writer, m_AISimulationManager);

			writer.Flush();
			stream.Flush();

			if( !IsExistTable("OnGameData") )
			{
				InsertTableData("OnGameData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("OnGameData", "data", stream.ToArray(), (int)1 );
			}


			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	public void ReadOnGameData()
	{
		//AI 팀 정보 받은 후 세팅해야 함
		if(!IsExistTable("OnGameData"))
		{
			return;
		}

		byte[] data;
		ReadTableData("OnGameData", out data);
		if( data.Length == 0 )
		{
			return;
		}

		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
				
		// The stored version goes into the shared field that ReadOnGameDataElement checks before
		// reading play orders.
		m_OnGameDataFile_Ver = uint.Parse(reader.ReadString());
		
		// The non-league restore passes leagueMode false, so team cards come from the exercise
		// teams.
		m_AISimulationManager.Init();
		ReadOnGameDataElement(reader, m_AISimulationManager, false);

		reader.Close();
		memStream.Close();
	}

	/// <summary>
	/// Removes the saved match, resets the simulation state, clears the exercise-playing flag and
	/// saves LocalGameData at once.
	/// </summary>
	public void DeleteOnGameData()
	{
		if( IsExistTable("OnGameData"))
		{
			DeleteStatements("OnGameData", 1);
		}
		m_AISimulationManager.Init();
		m_LocalGameData.m_IsExerciseGamePlaing = false;
		WriteLocalGameData();
	}
	
	/// <summary>
	/// Same layout as WriteOnGameData, taken from the league simulation manager.
	/// </summary>
	public void WriteOnLeagueGameData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			m_OnGameDataFile_Ver = 1;
			writer.Write(m_OnGameDataFile_Ver.ToString());
			WriteOnGameDataElement(writer, m_AILeagueSimulationManager);

			writer.Flush();
			stream.Flush();

			if( !IsExistTable("OnLeagueGameData") )
			{
				InsertTableData("OnLeagueGameData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("OnLeagueGameData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	public void ReadOnLeagueGameData()
	{
		//AI 팀 정보 받은 후 세팅해야 함
		if(!IsExistTable("OnLeagueGameData"))
		{
			return;
		}

		byte[] data;
		ReadTableData("OnLeagueGameData", out data);
		if( data.Length == 0 )
		{
			return;
		}

		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);

		// A league restore takes the user's team from the card manager and other teams from the
		// season rosters, so both must already be loaded.
		m_OnGameDataFile_Ver = uint.Parse(reader.ReadString());
		
		m_AILeagueSimulationManager.Init();
		ReadOnGameDataElement(reader, m_AILeagueSimulationManager, true);
		
		reader.Close();
		memStream.Close();
	}

	/// <summary>
	/// When the interrupted match was hand-played, the flag is cleared and saved. One hand-play is
	/// then recorded toward today's missions before the mission state is refreshed.
	/// </summary>
	public void DeleteOnLeagueGameData()
	{
		if( IsExistTable("OnLeagueGameData"))
		{
			DeleteStatements("OnLeagueGameData", 1);
		}
		
		if(m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay)
		{
			m_LeagueData.m_matchResultInfoStorage.m_matchHandPlay = false;
			WriteLeagueMatchResultInfoData();
			
			GlobalData.GetLevelManager().m_MissionManager.AddHandPlayRecord(MISSION_RECORD_TYPE.TODAY_HANDPLAY, 1, false);
			GlobalData.GetLevelManager().m_MissionManager.UpdateMission(MISSION_TYPE.NONE, 0);
		}
		m_AILeagueSimulationManager.Init();
		m_LocalGameData.m_IsLeagueGamePlaing = false;
		WriteLocalGameData();
	}

	/// <summary>
	/// Writes every setting as text behind the current version, then the tutorial flags up to
	/// TL_Max and the account string as is. EncryptSteam stores the result in the config file.
	/// </summary>
	public void WriteGameConfigData()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		
		writer.Write(m_GameConfigDataFile_Ver.ToString());
		writer.Write(m_gameConfig.m_BGMMute.ToString());
		writer.Write(m_gameConfig.m_effectSoundMute.ToString());
		writer.Write(m_gameConfig.m_vibe.ToString());
		writer.Write(m_gameConfig.m_push.ToString());
		writer.Write(m_gameConfig.m_AutoTracking.ToString());
		writer.Write(m_gameConfig.m_graphic.ToString());
		writer.Write(m_gameConfig.m_ChancePlayPush.ToString());
		writer.Write(m_gameConfig.m_uiHomerunModeBestScore.ToString());
		writer.Write(m_gameConfig.m_sServerTeamRate.ToString());
		writer.Write(m_gameConfig.m_NetworkInningAlarm.ToString());
		writer.Write(m_gameConfig.m_LowQuality.ToString());
		writer.Write(m_gameConfig.m_Lang.ToString());

		for(int i = 0; i < (int)TutorialList.TL_Max; i++)
		{
			writer.Write(m_gameConfig.m_bTutorialRecord[i].ToString());
		}

		writer.Write(m_gameConfig.m_bChangedDevice.ToString());
		writer.Write(m_gameConfig.m_strChangedDeviceAccount);

		writer.Write(m_gameConfig.m_bSocialLogin.ToString());

		writer.Write(m_gameConfig.m_bMatchDayRecord.ToString());

		writer.Flush();
		stream.Flush();
		
		EncryptSteam.EncryptMemStream(stream, m_GameConfigDataFile, false);
		
		writer.Close();
		stream.Close();
	}
	
	/// <summary>
	/// Reads at most once per run, guarded by m_bReadConfigData. When no file exists the current
	/// defaults are still applied through SetGameConfigData.
	/// </summary>
	public void ReadGameConfigData()
	{
		if(m_bReadConfigData)
		{
			return;
		}
		
		if( EncryptSteam.FindEncryptFile(m_GameConfigDataFile) )
		{
			MemoryStream ms = EncryptSteam.Decrypt2MemStream(m_GameConfigDataFile);
			// A failed decrypt returns without marking the read as done, so a later call tries
			// again.
			if(ms == null)
			{
				return;
			}
			
			ms.Seek( 0 , SeekOrigin.Begin );
			BinaryReader reader =  new BinaryReader (ms);
			
			uint ver = uint.Parse(reader.ReadString());
			// Version 0 marks the read as done and returns before the settings are applied.
			if(ver < 1)
			{
				//처음 저장된 데이터가 없는 경우
				m_bReadConfigData = true;
				return;
			}
			
			m_gameConfig.m_BGMMute = bool.Parse(reader.ReadString());
			m_gameConfig.m_effectSoundMute = bool.Parse(reader.ReadString());
			m_gameConfig.m_vibe = bool.Parse(reader.ReadString());
			m_gameConfig.m_push = bool.Parse(reader.ReadString());
			m_gameConfig.m_AutoTracking = bool.Parse(reader.ReadString());
			m_gameConfig.m_graphic = byte.Parse(reader.ReadString());
			m_gameConfig.m_ChancePlayPush = bool.Parse(reader.ReadString());
			m_gameConfig.m_uiHomerunModeBestScore = uint.Parse(reader.ReadString());
			m_gameConfig.m_sServerTeamRate = short.Parse(reader.ReadString());
			m_gameConfig.m_NetworkInningAlarm = bool.Parse(reader.ReadString());
			m_gameConfig.m_LowQuality = bool.Parse(reader.ReadString());

			//현재 코드에서는 6번까지만 저장하고있던 버그가 있었기 때문에 이전 UI 복원
			if(ms.Position != ms.Length)
			{
				m_gameConfig.m_Lang = int.Parse(reader.ReadString());
			}
			
			// The tutorial flag count grows with the version: 11 up to version 3, 13 at version 4,
			// 14 from version 5.
			int nTutorialCountForVersion = 11;
			if(3 < ver)
			{
				nTutorialCountForVersion += 2;	//long, home 튜토리얼 추가
			}
			if(4 < ver)
			{
				nTutorialCountForVersion++;		//android move 튜토리얼 추가
			}
			
			for(int i = 0; i < nTutorialCountForVersion; i++)
			{
				m_gameConfig.m_bTutorialRecord[i] = bool.Parse(reader.ReadString());
			}
			
			// Later fields each need a minimum version: device change from 2, social login from 3,
			// match-day record from 6.
			if(1 < ver)
			{
				m_gameConfig.m_bChangedDevice = bool.Parse(reader.ReadString());
				m_gameConfig.m_strChangedDeviceAccount = reader.ReadString();
			}
			
			if(2 < ver)
			{
				m_gameConfig.m_bSocialLogin = bool.Parse(reader.ReadString());
			}
			
			if(5 < ver)
			{
				m_gameConfig.m_bMatchDayRecord = bool.Parse(reader.ReadString());
			}
			
			reader.Close();
			ms.Close();
			
			m_bReadConfigData = true;
		}
		
		SetGameConfigData();
	}
	
	/// <summary>
	/// Pushes the two mute settings to the sound managers.
	/// </summary>
	private void SetGameConfigData()
	{
		CommonSoundManager.SetMute( m_gameConfig.m_effectSoundMute );
		BGMManager.SetMute( m_gameConfig.m_BGMMute );
	}
	//---------------------------
	public void WriteLocalGameData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			// Four flags follow the version. DeleteOnGameData and DeleteOnLeagueGameData call this
			// right after clearing their flag.
			writer.Write(m_LocalGameDataFile_Ver.ToString());
			writer.Write(m_LocalGameData.m_IsExerciseGamePlaing.ToString());
			writer.Write(m_LocalGameData.m_IsLeagueGamePlaing.ToString());
			writer.Write(m_LocalGameData.m_IsExercisePlayLevelHard.ToString());
			writer.Write(m_LocalGameData.m_IsLeaguePlayLevelHard.ToString());
			
			writer.Flush();
			stream.Flush();
			
			if( !IsExistTable("LocalGameData"))
			{
				InsertTableData("LocalGameData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("LocalGameData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	/// <summary>
	/// Removes row 1 only. The in-memory flags stay as they are.
	/// </summary>
	public void DeleteLocalGameData()
	{
		if( IsExistTable("LocalGameData"))
		{
			DeleteStatements("LocalGameData", 1);
		}
	}
	
	public void ReadLocalGameData()
	{
		//AI 팀 정보 받은 후 세팅해야 함
		if(!IsExistTable("LocalGameData"))
		{
			return;
		}
		
		byte[] data;
		ReadTableData("LocalGameData", out data);
		if( data.Length == 0 )
		{
			return;
		}
		
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		// The version is parsed only to skip it.
		uint ver = uint.Parse(reader.ReadString());
		m_LocalGameData.m_IsExerciseGamePlaing = bool.Parse(reader.ReadString());
		m_LocalGameData.m_IsLeagueGamePlaing = bool.Parse(reader.ReadString());
		m_LocalGameData.m_IsExercisePlayLevelHard = bool.Parse(reader.ReadString());
		m_LocalGameData.m_IsLeaguePlayLevelHard = bool.Parse(reader.ReadString());
		
		reader.Close();
		memStream.Close();
	}

	//---------------------
	public	void	MyteamCardPlayerDataFullLeagueStamina(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                                      PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Equipped arrays are walked to their full length, inventory arrays only up to the counts
		// passed in. Slots whose card ID is 0 are skipped.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			if(EquipBatterCardList[i].GetCardID() ==0)
			{
				continue;
			}
			EquipBatterCardList[i].SetLeagueFullStamina();
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			if(EquipPitcherCardList[i].GetCardID() ==0)
			{
				continue;
			}
			EquipPitcherCardList[i].SetLeagueFullStamina();
		}
		
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			if(InvenBatterCardList[i].GetCardID() ==0)
			{
				continue;
			}
			InvenBatterCardList[i].SetLeagueFullStamina();
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			if(InvenPitcherCardList[i].GetCardID() ==0)
			{
				continue;
			}
			InvenPitcherCardList[i].SetLeagueFullStamina();
		}
	}
	
	//---------------------
	public	void	MyteamCardPlayerDataFullStamina(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                                PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Same walk as the league version, restoring normal stamina instead.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			if(EquipBatterCardList[i].GetCardID() ==0)
			{
				continue;
			}
			EquipBatterCardList[i].SetFullStamina();
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			if(EquipPitcherCardList[i].GetCardID() ==0)
			{
				continue;
			}
			EquipPitcherCardList[i].SetFullStamina();
		}
		
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			if(InvenBatterCardList[i].GetCardID() ==0)
			{
				continue;
			}
			InvenBatterCardList[i].SetFullStamina();
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			if(InvenPitcherCardList[i].GetCardID() ==0)
			{
				continue;
			}
			InvenPitcherCardList[i].SetFullStamina();
		}		
	}
	//---------------------
	public	void	MyteamCardPlayerDataRecovery( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                              PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Recovery is the base info's common recovery times the batter or pitcher factor, added to
		// league stamina. A new base info is built for each card.
		BGameCommonTBL commonTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		float pitcherCommonData = commonTbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_PITCHER);
		float batterCommonData = commonTbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_BATTER);
		float recovery = 0.0f;
		
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
			info.initialize(EquipBatterCardList[i].GetCardID());
			recovery = info.GetCommonRecovery() * batterCommonData;
			
			EquipBatterCardList[i].AddLeagueStamina(recovery);
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
			info.initialize(EquipPitcherCardList[i].GetCardID());
			recovery = info.GetCommonRecovery() * pitcherCommonData;
			
			EquipPitcherCardList[i].AddLeagueStamina(recovery);
		}
		
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
			info.initialize(InvenBatterCardList[i].GetCardID());
			recovery = info.GetCommonRecovery() * batterCommonData;
			
			InvenBatterCardList[i].AddLeagueStamina(recovery);
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
			info.initialize(InvenPitcherCardList[i].GetCardID());
			recovery = info.GetCommonRecovery() * pitcherCommonData;
			
			InvenPitcherCardList[i].AddLeagueStamina(recovery);
		}
	}
	
	//---------------------
	public	void	MyteamCardPlayerDataClearSeasonRecord(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                                      PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Same walk, resetting each card's total record.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetTotalRecord().Init();
		}
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetTotalRecord().Init();
		}
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetTotalRecord().Init();
		}
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetTotalRecord().Init();
		}
	}
	
	//---------------------
	public	void	MyteamCardPlayerDataClearMonthRecord(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                                     PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Same walk for the month records.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetMonthRecord().Init();
		}
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetMonthRecord().Init();
		}
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetMonthRecord().Init();
		}
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetMonthRecord().Init();
		}
	}
	
	//---------------------
	public	void	MyteamCardPlayerDataClearTodayRecord(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                                     PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Same walk for today's records.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetTodayRecord().Init();
		}
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetTodayRecord().Init();
		}
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetTodayRecord().Init();
		}
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetTodayRecord().Init();
		}
	}
	
	//---------------------
	public	void	MyteamCardPlayerDataClearReturnRecord(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                                      PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Clears today's record and restores condition and stamina. This is the card-array
		// counterpart of LeagueTeamPlayerReturnTodayRecord.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetTodayRecord().Init();			
			EquipBatterCardList[i].ReturnConditionStamina();
		}
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetTodayRecord().Init();			
			EquipPitcherCardList[i].ReturnConditionStamina();
		}
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetTodayRecord().Init();
			InvenBatterCardList[i].ReturnConditionStamina();
		}
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetTodayRecord().Init();
			InvenPitcherCardList[i].ReturnConditionStamina();
		}
	}

	public void CalcMyteamCardPlayerDataGongPoint(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                              PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Batter arrays use the batter point formula and pitcher arrays the pitcher one, on both
		// total and month records.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetTotalRecord().CalcBatterGongPoint();
			EquipBatterCardList[i].GetMonthRecord().CalcBatterGongPoint();
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetTotalRecord().CalcPitcherGongPoint();
			EquipPitcherCardList[i].GetMonthRecord().CalcPitcherGongPoint();
		}
		
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetTotalRecord().CalcBatterGongPoint();
			InvenBatterCardList[i].GetMonthRecord().CalcBatterGongPoint();
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetTotalRecord().CalcPitcherGongPoint();
			InvenPitcherCardList[i].GetMonthRecord().CalcPitcherGongPoint();
		}
	}

	public	void	ApplyMyteamPlayerCardRecord(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                            PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Calls ApplyTodayRecord on every walked card.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
			EquipBatterCardList[i].ApplyTodayRecord();
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
			EquipPitcherCardList[i].ApplyTodayRecord();

		for(int i = 0; i < InvenBatterCardCount; i++)
			InvenBatterCardList[i].ApplyTodayRecord();
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
			InvenPitcherCardList[i].ApplyTodayRecord();	
	}
	
	public void DeleteMyteamCardPlayerData()
	{
		// Removes row 1 of the user's card record table.
		if( IsExistTable("MyTeamPlayerCardData"))
		{
			DeleteStatements("MyTeamPlayerCardData", 1);
		}
	}
	public	void	SaveMyteamPlayerCardRecord(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                           PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Stores the equipped batter and pitcher lists: for each card its unique ID, the three
		// record blocks, then league stamina and condition.
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);

			writer.Write(m_MyTeamPlayerCardDataFile_Ver.ToString());
			
			for(int i = 0; i < EquipBatterCardList.Length; i++)
			{
				writer.Write(EquipBatterCardList[i].GetUniqueID().ToString());
				WritePlayerRecord(writer, EquipBatterCardList[i]);
				
				//리그 스테미너와 컨디션은 따로 저장해야 함
				writer.Write(EquipBatterCardList[i].GetCurrentLeagueStamina().ToString());
				writer.Write(EquipBatterCardList[i].GetCondition().ToString());
			}
			
			for(int i = 0; i < EquipPitcherCardList.Length; i++)
			{
				writer.Write(EquipPitcherCardList[i].GetUniqueID().ToString());
				WritePlayerRecord(writer, EquipPitcherCardList[i]);
				
				writer.Write(EquipPitcherCardList[i].GetCurrentLeagueStamina().ToString());
				writer.Write(EquipPitcherCardList[i].GetCondition().ToString());
			}
			
			writer.Flush();
			stream.Flush();
			
			if( !IsExistTable("MyTeamPlayerCardData"))
			{
				InsertTableData("MyTeamPlayerCardData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("MyTeamPlayerCardData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	/// <summary>
	/// Matches each saved entry to an equipped card by unique ID rather than by position, so
	/// reordered slots still get their own records. Entries whose card is no longer equipped are
	/// parsed and dropped. Each loop reads as many entries as the current list length, so the saved
	/// and current equipped counts must agree.
	/// </summary>
	public bool ReadMyTeamPlayerCardRecord(PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, 
	                                       PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		//긱팀 선수 정보 받은 후 세팅해야 함
		if(!IsExistTable("MyTeamPlayerCardData"))
		{
			return	false;
		}
		
		byte[] data;
		ReadTableData("MyTeamPlayerCardData", out data);
		if( data.Length == 0 )
		{
			return false;
		}
		
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		uint Ver = uint.Parse(reader.ReadString());
		
		uint cardID = 0;
		uint checkID = 0;
		
			for(int i = 0; i < EquipBatterCardList.Length; i++)
			{
				cardID = uint.Parse(reader.ReadString());
				bool notNoDel = true;
				for(int j = 0; j < EquipBatterCardList.Length; j++)
				{
					checkID = EquipBatterCardList[j].GetUniqueID();
					if(cardID == checkID)
					{
						ReadPlayerRecord(reader, EquipBatterCardList[j]);
						// League stamina and condition are parsed past but not applied here.
						reader.ReadString();
						reader.ReadString();
						notNoDel = false;
						break;
					}
				}
				
				if(notNoDel)
				{
					ReadEmptyPlayerRecord(reader);
					reader.ReadString();
					reader.ReadString();
				}
			}
			
			for(int i = 0; i < EquipPitcherCardList.Length; i++)
			{
				cardID = uint.Parse(reader.ReadString());
				bool notNoDel = true;
				for(int j = 0; j < EquipPitcherCardList.Length; j++)
				{
					checkID = EquipPitcherCardList[j].GetUniqueID();
					if(cardID == checkID)
					{
						ReadPlayerRecord(reader, EquipPitcherCardList[j]);
						reader.ReadString();
						reader.ReadString();
						notNoDel = false;
						break;
					}
				}				
				if(notNoDel)
				{
					ReadEmptyPlayerRecord(reader);
					reader.ReadString();
					reader.ReadString();
				}
			}
		
		reader.Close();
		memStream.Close();

		return	true;
	}

	//---------------------
	public void DeleteMyMissionRecordData()
	{
		if( IsExistTable("MyMissionRecordData"))
		{
			DeleteStatements("MyMissionRecordData", 1);
		}
	}

	/// <summary>
	/// Writes four values per mission record type (daily, season, daily hand-play, hand-play), then
	/// each system record, then the converted flag.
	/// </summary>
	public void WriteMyMissionRecordData()
	{
		try
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			
			writer.Write(m_MyMissionRecordDataFile_Ver.ToString());
			
			MissionRecord data = GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData();
			for(int i = 0; i < (int)MISSION_RECORD_TYPE.MAX; i++)
			{
				writer.Write(data.GetDailyRecord((MISSION_RECORD_TYPE)i).ToString());
				writer.Write(data.GetSeasonRecord((MISSION_RECORD_TYPE)i).ToString());
				
				writer.Write(data.GetDailyHandPlayRecord((MISSION_RECORD_TYPE)i).ToString());
				writer.Write(data.GetHandPlayRecord((MISSION_RECORD_TYPE)i).ToString());
			}
			
			for(int i = 0; i < (int)MISSION_SYSTEM_RECORD_TYPE.MAX; i++)
			{
				writer.Write(data.GetSystemRecord((MISSION_SYSTEM_RECORD_TYPE)i).ToString());
			}
			writer.Write(data.ISCONVERTED.ToString());
			
			writer.Flush();
			stream.Flush();
			
			if( !IsExistTable("MyMissionRecordData"))
			{
				InsertTableData("MyMissionRecordData", "data", stream.ToArray() );
			}
			else
			{
				UpdateTable("MyMissionRecordData", "data", stream.ToArray(), (int)1 );
			}
			
			writer.Close();
			stream.Close();
		}
		catch(Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	/// <summary>
	/// Builds a new MissionRecord, reading the record groups each stored version contains.
	/// RecordData is null whenever false is returned.
	/// </summary>
	public bool ReadMyMissionRecordData(out MissionRecord RecordData)
	{
		//팀 선수 정보 받은 후 세팅해야 함
		RecordData = null;
		if(!IsExistTable("MyMissionRecordData"))
		{
			GlobalData.GetLevelManager().ReportLogFile("ReadMyMissionRecordData not Exist Table");
			return	false;
		}
		
		byte[] data;
		ReadTableData("MyMissionRecordData", out data);
		if( data.Length == 0 )
		{
			GlobalData.GetLevelManager().ReportLogFile("ReadMyMissionRecordData data is null");
			return false;
		}
		
		MemoryStream memStream = new MemoryStream();
		for( int i = 0; i < data.Length ; i++)
		{
			memStream.WriteByte(data[i]);
		}
		
		memStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader(memStream);
		
		uint Ver = uint.Parse(reader.ReadString());
		RecordData = new MissionRecord();
		// Version 0 data holds only the VER_1_3 record types.
		for(int i = 0; i < (int)MISSION_RECORD_TYPE_VER_1_3.MAX; i++)
		{
			RecordData.SetDailyRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			RecordData.SetSeasonRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			
			RecordData.SetDailyHandPlayRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			RecordData.SetHandPlayRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
		}
		
		//	v1.2 to v1.3 validation
		if(Ver > 0)
		{
			for(int i = (int)MISSION_RECORD_TYPE_VER_1_3.MAX; i < (int)MISSION_RECORD_TYPE_VER_1_8.MAX; i++)
			{
				RecordData.SetDailyRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
				RecordData.SetSeasonRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
				
				RecordData.SetDailyHandPlayRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
				RecordData.SetHandPlayRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			}
		}
		
		if(Ver > 1)
		{
			RecordData.SetDailyRecord(MISSION_RECORD_TYPE.P_INNING9PERFECT, int.Parse(reader.ReadString()));
			RecordData.SetSeasonRecord(MISSION_RECORD_TYPE.P_INNING9PERFECT, int.Parse(reader.ReadString()));
			
			RecordData.SetDailyHandPlayRecord(MISSION_RECORD_TYPE.P_INNING9PERFECT, int.Parse(reader.ReadString()));
			RecordData.SetHandPlayRecord(MISSION_RECORD_TYPE.P_INNING9PERFECT, int.Parse(reader.ReadString()));
		}
		
		if(Ver > 3)
		{
			// Starts one past VER_1_8.MAX, so this loop does not read the index VER_1_8.MAX
			// itself.
			for(int i = (int)MISSION_RECORD_TYPE_VER_1_8.MAX + 1; i < (int)MISSION_RECORD_TYPE_VER_1_9.MAX; i++)
			{
				RecordData.SetDailyRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
				RecordData.SetSeasonRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
				
				RecordData.SetDailyHandPlayRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
				RecordData.SetHandPlayRecord((MISSION_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			}
		}
		
		// System records: the VER_1_3 set always, then one more group at each version above 3, 4,
		// 5 and 6.
		for(int i = 0; i < (int)MISSION_SYSTEM_RECORD_TYPE_VER_1_3.MAX; i++)
		{
			RecordData.SetSystemRecord((MISSION_SYSTEM_RECORD_TYPE)i, int.Parse(reader.ReadString()));
		}

		if(Ver > 3)
		{		
			for(int i = (int)MISSION_SYSTEM_RECORD_TYPE_VER_1_3.MAX; i < (int)MISSION_SYSTEM_RECORD_TYPE_VER_1_8.MAX; i++)
			{
				RecordData.SetSystemRecord((MISSION_SYSTEM_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			}
		}
		
		if(Ver > 4)
		{
			for(int i = (int)MISSION_SYSTEM_RECORD_TYPE_VER_1_8.MAX; i < (int)MISSION_SYSTEM_RECORD_TYPE_VER_1_9.MAX; i++)
			{
				RecordData.SetSystemRecord((MISSION_SYSTEM_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			}
		}
		if(Ver > 5)
		{
			for(int i = (int)MISSION_SYSTEM_RECORD_TYPE_VER_1_9.MAX; i < (int)MISSION_SYSTEM_RECORD_TYPE_VER_1_10.MAX; i++)
			{
				RecordData.SetSystemRecord((MISSION_SYSTEM_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			}
		}
		
		if(Ver > 6)
		{
			for(int i = (int)MISSION_SYSTEM_RECORD_TYPE_VER_1_10.MAX; i < (int)MISSION_SYSTEM_RECORD_TYPE_VER_2_0.MAX; i++)
			{
				RecordData.SetSystemRecord((MISSION_SYSTEM_RECORD_TYPE)i, int.Parse(reader.ReadString()));
			}
		}
		
		// The converted flag comes last in the stream and is present only from version 3.
		if(Ver > 2)
		{
			RecordData.ISCONVERTED = bool.Parse(reader.ReadString());
		}
		
		reader.Close();
		memStream.Close();
		
		return	true;
	}

	//---------------------
	private static string QuoteIdentifier(string name)
	{
		// Wraps the name in double quotes and doubles any quote inside it, so the whole name is
		// read as one identifier. For example my"tbl becomes "my""tbl". Null becomes an empty
		// quoted name.
		return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
	}

	/// <summary>
	/// True only when a SELECT on the table yields a row, so an existing but empty table also
	/// returns false. Every writer relies on this to choose between inserting and updating row 1.
	/// </summary>
	public	bool IsExistTable(string tableName)
	{
		// Reopens a closed connection and logs it. Every table helper below does the same.
		if(m_DB == null)
		{
			string s = string.Format("IsExistTable m_DB is null tableName = {0}", tableName );
			GlobalData.GetLevelManager().ReportLogFile(s);

			OpenDB();
		}
		SQLiteQuery escQuery = null;
		string sql = string.Format("SELECT * FROM {0};", QuoteIdentifier(tableName) );
		escQuery = new SQLiteQuery(m_DB, sql );
		if( escQuery.Step() )
		{
			escQuery.Release();
			escQuery = null;
			return	true;
		}

		escQuery.Release();
		escQuery = null;
				
		return	false;
	}

	public	bool CreateDBTable(string tableName)
	{
		bool result = false;
		if(m_DB == null)
		{
			string s = string.Format("CreateDBTable m_DB is null tableName = {0}", tableName );
			GlobalData.GetLevelManager().ReportLogFile(s);

			OpenDB();
		}

		SQLiteQuery query = null;
		// Each table holds an id, a text field and a blob. Writers put a label in str_field and
		// the payload in blob_field. The result is whatever the first Step reports.
		string sql = string.Format("CREATE TABLE IF NOT EXISTS {0} (id INTEGER PRIMARY KEY, str_field TEXT, blob_field BLOB);", QuoteIdentifier(tableName) );

		GlobalData.GetLevelManager().ReportLogFile(sql);

		query = new SQLiteQuery(m_DB, sql );
		result = query.Step();
		query.Release();
		query = null;
		
		return result;
	}

	public	void InsertTableData(string tableName, string str_field, byte[] blob_field)
	{
		if(m_DB == null)
		{
			string s = string.Format("InsertTableData m_DB is null tableName = {0}", tableName );
			GlobalData.GetLevelManager().ReportLogFile(s);

			OpenDB();
		}

		SQLiteQuery query = null;
		// The two values are bound in order to the ? placeholders, and SQLite assigns the id.
		string sql = string.Format("INSERT INTO {0} (str_field,blob_field) VALUES(?,?);", QuoteIdentifier(tableName));
		query = new SQLiteQuery(m_DB, sql );
		query.Bind(str_field);	
		query.Bind(blob_field);
		query.Step();
		query.Release();
		query = null;
	}
	
	public	void UpdateTable(string tableName, string str_field, byte[] blob_field, int nID)
	{
		if(m_DB == null)
		{
			string s = string.Format("UpdateTable m_DB is null tableName = {0}", tableName );
			GlobalData.GetLevelManager().ReportLogFile(s);

			OpenDB();
		}

		SQLiteQuery query = null;
		// Overwrites both fields of the row with the given id. Every caller passes 1.
		string sql = string.Format("UPDATE {0} SET str_field=?,blob_field=? WHERE id=?;", QuoteIdentifier(tableName));
		query = new SQLiteQuery(m_DB, sql );
		query.Bind(str_field);	
		query.Bind(blob_field);
		query.Bind(nID);
		query.Step();
		query.Release();
		query = null;
	}
	
	public	void	DeleteStatements(string tableName, int nID)
	{
		if(m_DB == null)
		{
			string s = string.Format("DeleteStatements m_DB is null tableName = {0}", tableName );
			GlobalData.GetLevelManager().ReportLogFile(s);

			OpenDB();
		}

		SQLiteQuery query = null;
		// Deletes the row with the given id. Every caller passes 1, which empties the single-row
		// table so the next write inserts.
		string sql = string.Format("DELETE FROM {0} WHERE id=?;", QuoteIdentifier(tableName));
		query = new SQLiteQuery(m_DB, sql );
		query.Bind(nID);
		query.Step();
		query.Release();
		query = null;
	}

	private	void	SetKey()
	{
		if(m_DB == null)
			return ;

		SQLiteQuery query = null;
		string sql = "PRAGMA hexkey=\"DATABASE_HEXKEY_PLACEHOLDER\";";
		query = new SQLiteQuery(m_DB, sql );
		query.Step();
		query.Release();
		query = null;
	}
	
	
	/// <summary>
	/// Steps through every row and keeps a copy of the last row's blob. data stays null when the
	/// table has no rows.
	/// </summary>
	public void ReadTableData(string tableName, out byte[] data)
	{
		data = null;
		if(m_DB == null)
		{
			string s = string.Format("ReadTableData m_DB is null tableName = {0}", tableName );
			GlobalData.GetLevelManager().ReportLogFile(s);

			OpenDB();
		}

		SQLiteQuery query = null;
		string sql = string.Format("SELECT * FROM {0}", QuoteIdentifier(tableName));
		query = new SQLiteQuery(m_DB, sql );

		while( query.Step() )
		{
			byte[] dataArray = query.GetBlob("blob_field");
			data = new byte[dataArray.Length];
			for( int i = 0; i < dataArray.Length; i ++)
			{
				data[i] = dataArray[i];
			}
		}
		
		query.Release();
		query = null;
	}

	public void ConvertToDB(string fileName, string tblName)
	{
		// Forwards to ConvertToDB2.
		ConvertToDB2(fileName, tblName);
	}

	/// <summary>
	/// Imports an older encrypted file into a table. The newest decryptable file is decrypted into
	/// memory and stored as row 1, inserted or overwritten. Nothing happens when no file is found
	/// or decryption yields no stream.
	/// </summary>
	public	void	ConvertToDB2(string fileName, string tblName)
	{
		string path = EncryptSteam.FindLatestDecryptableFile(fileName);
		
		if(path != null)
		{
			MemoryStream stream = EncryptSteam.Decrypt2MemStream2(path);
			
			if(stream != null)
			{
				if( !IsExistTable(tblName))
				{
					InsertTableData(tblName, "data", stream.ToArray() );
				}
				else
				{
					UpdateTable(tblName, "data", stream.ToArray(), 1 );
				}
				
				stream.Close();
			}
		}
	}
}

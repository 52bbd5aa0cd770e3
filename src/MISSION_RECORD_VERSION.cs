/// <summary>
/// Mission record file versions (GameDataStorage.m_MyMissionRecordDataFile_Ver). Version 7 is the
/// file that holds the 2.0 system records.
/// </summary>
public enum MISSION_RECORD_VERSION
{
	SEASON2 = 7
}

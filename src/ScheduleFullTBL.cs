/*
 * Loads the same comma-separated ScheduleData row format as Schedule62TBL, but keys each row by
 * its own m_UID column, so FindFromTBL takes the schedule UID directly. Initialize must run before
 * lookups. Each row read also overwrites GlobalData.g_LastMonth and g_LastDay, leaving the last
 * row's date there.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ScheduleFullTBL : ClassObject
{
	private Dictionary<uint, ScheduleData> m_List;

	public ScheduleFullTBL()
	{
		m_List = new Dictionary<uint, ScheduleData>();
    }
	~ScheduleFullTBL()
	{
		m_List = null;
	}

	public override int			GetClassType()	{ return (int)CLASS_OBJECT.eCO_SCHEDULE_62_TBL; }

	public bool					Initialize(string tblName)	{	return LoadRuleData(tblName);	}

	// TAv Data 로드
	bool	LoadRuleData(string tblName)
	{
		TextAsset binAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		// 로드 실패
		if(binAsset == null)
		{
			Debug.LogError(" ScheduleFullTBL LoadData Resource Error!! : " + tblName );
			return false;
		}
		
		MemoryStream memoryStream = new MemoryStream(binAsset.bytes);
		StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
		
		string line = null;
        while (!sr.EndOfStream)
        {
            line = sr.ReadLine();
            // Six comma-separated fields per row: UID, month, day, away team, home team and the
            // last byte column.
            string[] stringToken = line.Split(","[0]);
            int iToken = 0;

            ScheduleData newData = new ScheduleData();
            newData.m_UID = uint.Parse(stringToken[iToken++]);
            newData.m_Month = byte.Parse(stringToken[iToken++]);
            newData.m_Day = byte.Parse(stringToken[iToken++]);
            newData.m_AwayTeam = byte.Parse(stringToken[iToken++]);
            newData.m_HomeTeam = byte.Parse(stringToken[iToken++]);
            newData.m_DH = byte.Parse(stringToken[iToken++]);

            GlobalData.g_LastMonth = newData.m_Month;
            GlobalData.g_LastDay = newData.m_Day;

            // Dictionary.Add throws on a repeated UID, so every m_UID in the file must be
            // distinct.
            m_List.Add(newData.m_UID, newData);
        }

		Debug.LogWarning("-ScheduleFullTBL " + tblName + " Loaded!!");

        sr.Close();
		memoryStream.Close();

		return true;
	}


	/// <summary>
	/// On a miss pData is null and the result is false.
	/// </summary>
	public bool					FindFromTBL(uint uid, out ScheduleData pData)
	{
		if(m_List.TryGetValue(uid, out pData) == true)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the live dictionary, so a caller's changes alter what every later lookup sees.
	/// </summary>
	public	Dictionary<uint, ScheduleData>	GetTBL()	{ return m_List; }
};

/*
 * Loads a comma-separated schedule table from the "AssetBundle_TBL" bundle into a dictionary of
 * ScheduleData rows and serves lookups over it. Initialize must run first, because until then the
 * dictionary is empty and FindFromTBL returns false. Each row read during the load also overwrites
 * GlobalData.g_LastMonth and g_LastDay, so after a load they hold the final row's month and day.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Schedule62TBL : ClassObject
{
	/// <summary>
	/// Keys are 1-based row positions assigned during the load, not the m_UID column, so the third
	/// line of the file is stored under key 3.
	/// </summary>
	private Dictionary<uint, ScheduleData> m_List;

	public Schedule62TBL()
	{
		m_List = new Dictionary<uint, ScheduleData>();
    }
	~Schedule62TBL()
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
			Debug.LogError(" Schedule62TBL LoadData Resource Error!! : " + tblName );
			return false;
		}
		
		MemoryStream memoryStream = new MemoryStream(binAsset.bytes);
		StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
		
		uint index = 0;
		string line = null;
        while (!sr.EndOfStream)
        {
            line = sr.ReadLine();
            // Splits on the comma character. A row needs at least six numeric fields, and a
            // missing or non-numeric one throws out of the load instead of returning false.
            string[] stringToken = line.Split(","[0]);
            int iToken = 0;

            ScheduleData newData = new ScheduleData();
            // Incremented before use, so the first row gets key 1 and keys stay unique, so Add
            // never meets a duplicate.
            index++;
            
            newData.m_UID = uint.Parse(stringToken[iToken++]);
            newData.m_Month = byte.Parse(stringToken[iToken++]);
            newData.m_Day = byte.Parse(stringToken[iToken++]);
            newData.m_AwayTeam = byte.Parse(stringToken[iToken++]);
            newData.m_HomeTeam = byte.Parse(stringToken[iToken++]);
            newData.m_DH = byte.Parse(stringToken[iToken++]);

            GlobalData.g_LastMonth = newData.m_Month;
            GlobalData.g_LastDay = newData.m_Day;

            m_List.Add(index, newData);
        }

		Debug.LogWarning("-Schedule62TBL " + tblName + " Loaded!!");

        sr.Close();
		memoryStream.Close();

		return true;
	}


	/// <summary>
	/// Matches the row-position key, not m_UID. On a miss pData is null and the result is false.
	/// </summary>
	public bool					FindFromTBL(uint uid, out ScheduleData pData)
	{
		if(m_List.TryGetValue(uid, out pData) == true)
		{
			return true;
		}

		return false;
	}

	public	Dictionary<uint, ScheduleData>	GetTBL()	{ return m_List; }
};

// 데이터 구조체들.
public class ScheduleData
{
	// 데이터
	public	uint m_UID;
	/// <summary>
	/// Month, day, teams and the last column are parsed as bytes, so each value must lie within 0
	/// to 255.
	/// </summary>
	public	byte m_Month;
	public	byte m_Day;
	public	byte m_AwayTeam;
	public	byte m_HomeTeam;
	public	byte m_DH;

	public ScheduleData()
    {

    }
};

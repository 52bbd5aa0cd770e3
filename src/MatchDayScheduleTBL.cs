/*
 * Loads match schedule rows into twelve lists bucketed by month, then finds the entry for a day
 * and user team within one month. The constructor must create the twelve lists before LoadData
 * runs, since loading appends to them. The static GetScheduleInfo reaches the table through the
 * level manager.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MAtchDay_ScheduleInfo
{
	public int month;	
	public int day;
	public int UserTeam;
	public int AITeam;
    public bool bAway = false;
    public bool bDH = false;
}

public class MatchDay_ScheduleTBL : ClassObject
{
	/// <summary>
	/// The month column is used as the array index unchanged, so stored months must be 0 to 11; a
	/// value of 12 or a negative one throws while loading.
	/// </summary>
	private List<MAtchDay_ScheduleInfo>[] m_TBL = new List<MAtchDay_ScheduleInfo>[12];	
	
	public MatchDay_ScheduleTBL()
	{
        for (int i = 0; i < 12; i++)
        {
            m_TBL[i] = new List<MAtchDay_ScheduleInfo>();
        }
	}
	
	~MatchDay_ScheduleTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BCOMMON_TBL;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset pAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if(pAsset == null)
		{
			Debug.LogError(" MatchDay_TeamTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		MemoryStream pStream = new MemoryStream(pAsset.bytes);
		StreamReader pReader = new StreamReader(pStream, Encoding.UTF8);

		string sTemp = null;
		while(!pReader.EndOfStream)
		{
			sTemp = pReader.ReadLine();
			string[] splitString = sTemp.Split(new char[]{','});
			int i = 0;

            MAtchDay_ScheduleInfo info = new MAtchDay_ScheduleInfo();
            info.month = int.Parse(splitString[i++]);
            info.day = int.Parse(splitString[i++]);
            info.UserTeam = int.Parse(splitString[i++]);
            info.AITeam = int.Parse(splitString[i++]);
            // Only the value 1 sets the flag; 0, 2 or any other integer leaves it false.
            info.bAway = int.Parse(splitString[i++]) == 1 ? true : false;
            info.bDH = int.Parse(splitString[i++]) == 1 ? true : false;
            m_TBL[info.month].Add(info);
		}
		
		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
	
    /// <summary>
    /// The month argument indexes m_TBL directly, the same way it was stored; the first row in that
    /// month with a matching day and UserTeam is returned, or null.
    /// </summary>
    MAtchDay_ScheduleInfo _GetScheduleInfo(int month,int day,int UserTeam)
	{
        for (int i = 0; i < m_TBL[month].Count; i++)
        {
            if (m_TBL[month][i].day == day && m_TBL[month][i].UserTeam == UserTeam)
            {
                return m_TBL[month][i];
            }
        }

		return null;
	}
	
    public static MAtchDay_ScheduleInfo GetScheduleInfo(int month, int day,int UserTeam)
	{
		MatchDay_ScheduleTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_SCHEDULE_TBL) as MatchDay_ScheduleTBL;
        return tbl._GetScheduleInfo(month, day, UserTeam);
	}

}

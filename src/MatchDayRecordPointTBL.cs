/*
 * Loads record point rows keyed by ID and returns the row for an ID. The static accessor looks the
 * table up in the level manager's registry. Each line holds four comma-separated numbers: ID, an
 * unsigned Name value, and the points for each team.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MatchDay_RecordPointInfo
{
	public int ID;
	public uint Name;
	public int MyteamPoint;
	public int OtherTeamPoint;    
}

public class MatchDayRecordPointTBL : ClassObject
{
	private Dictionary<int, MatchDay_RecordPointInfo> m_TBL = new Dictionary<int, MatchDay_RecordPointInfo>();
	
	public MatchDayRecordPointTBL()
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
			Debug.LogError(" MatchDayRecordPointTBL LoadData Resource Error!! : " + tblName);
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
			
			MatchDay_RecordPointInfo data = new MatchDay_RecordPointInfo();
			data.ID = int.Parse(splitString[i++]);
			// Name is parsed as an unsigned number, not text, so a non-numeric or negative value
			// in that column stops the load.
			data.Name = uint.Parse(splitString[i++]);
			data.MyteamPoint = int.Parse(splitString[i++]);
			data.OtherTeamPoint = int.Parse(splitString[i++]);
            // Dictionary.Add throws on a repeated ID, so IDs must be unique across the file.
            m_TBL.Add(data.ID, data);
		}
		

		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
	
	/// <summary>
	/// TryGetValue makes an unknown ID return null rather than throwing.
	/// </summary>
	MatchDay_RecordPointInfo _GetRecordPointInfo(int id)
	{
		MatchDay_RecordPointInfo rc_info = null;
		if(m_TBL.TryGetValue(id, out rc_info))
		{
			return rc_info;
		}
		
		return null;
	}
	
	public static MatchDay_RecordPointInfo GetRecordPointInfo(int id)
	{
		MatchDayRecordPointTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_RECORDPOINT_TBL) as MatchDayRecordPointTBL;
		return tbl._GetRecordPointInfo(id);
	}
}

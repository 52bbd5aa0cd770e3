/*
 * Loads win and loss point rows, each tied to an inclusive rate band, and returns the row whose
 * band holds a given rate. The static GetResultPointInfo fetches the table from the level manager
 * and calls the private scan.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MatchDay_ResultPointInfo
{
	public int ID;	
	public int MyteamMinRate;
	public int MyteamMaxRate;
	public int WinPoint;
	public int LosePoint;    
}

public class MatchDayResultPointTBL : ClassObject
{
	private List<MatchDay_ResultPointInfo> m_TBL = new List<MatchDay_ResultPointInfo>();
	
	public MatchDayResultPointTBL()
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
			
			// Five integer columns in order: ID, minimum rate, maximum rate, win points, lose
			// points.
			MatchDay_ResultPointInfo info = new MatchDay_ResultPointInfo();
            info.ID = int.Parse(splitString[i++]);
            info.MyteamMinRate = int.Parse(splitString[i++]);
            info.MyteamMaxRate = int.Parse(splitString[i++]);
            info.WinPoint = int.Parse(splitString[i++]);
            info.LosePoint = int.Parse(splitString[i++]);
            m_TBL.Add(info);
		}
		
		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
	
	/// <summary>
	/// Bands are checked in file order and the first match wins. With overlapping rows 0-100 and
	/// 100-200, a rate of 100 picks the first row. A rate outside every band returns null.
	/// </summary>
	MatchDay_ResultPointInfo _GetResultPointInfo(int rate)
	{
		for(int i = 0; i < m_TBL.Count; i++)
		{
            if (m_TBL[i].MyteamMinRate <= rate && m_TBL[i].MyteamMaxRate >= rate)
			{
				return m_TBL[i];
			}
		}
		
		return null;
	}
	
	public static MatchDay_ResultPointInfo GetResultPointInfo(int rate)
	{
		MatchDayResultPointTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_RESULTPOINT_TBL) as MatchDayResultPointTBL;
		return tbl._GetResultPointInfo(rate);
	}

}

/*
 * Loads rematch cost rows into a list in file order and finds the first row for a given effect
 * kind. GetRematchInfo reaches the instance through the level manager's table registry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MatchDay_RematchInfo
{
	public int ID;
	public int EffectKind;
	public int EffectType;
	public int EffectValue;
	public int Gold;
	public int Star;
}

public class MatchDayRematchTBL : ClassObject
{
	private List<MatchDay_RematchInfo> m_TBL = new List<MatchDay_RematchInfo>();
	
	public MatchDayRematchTBL()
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
			
			MatchDay_RematchInfo data = new MatchDay_RematchInfo();
			// The second i++ skips the column after ID, so a row has seven columns and the second
			// one is discarded.
			data.ID = int.Parse(splitString[i++]);	i++;
			data.EffectKind = int.Parse(splitString[i++]);	
			data.EffectType = int.Parse(splitString[i++]);	
			data.EffectValue = int.Parse(splitString[i++]);	
			data.Gold = int.Parse(splitString[i++]);	
			data.Star = int.Parse(splitString[i++]);	
			m_TBL.Add(data);
		}
		

		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
	
	/// <summary>
	/// Scans the rows in file order; when several rows share an EffectKind only the first is
	/// returned, and when none does the result is null.
	/// </summary>
	MatchDay_RematchInfo _GetRematchInfo(int kind)
	{
		for(int i = 0; i < m_TBL.Count; i++)
		{
			if(m_TBL[i].EffectKind == kind)
			{
				return m_TBL[i];
			}
		}
		
		return null;
	}
	
	public static MatchDay_RematchInfo GetRematchInfo(int kind)
	{
		MatchDayRematchTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_REMATCH_TBL) as MatchDayRematchTBL;
		return tbl._GetRematchInfo(kind);
	}
}

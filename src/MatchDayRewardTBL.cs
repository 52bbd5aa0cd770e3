/*
 * Loads rank-range reward rows, each listing three item and count pairs, and finds a row by its
 * ID. The static GetRewardInfo resolves the table through the level manager and delegates to a
 * linear search.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// itemindex[k] pairs with Itemnum[k]; minrank and maxrank are stored, but lookups here go by ID
/// only.
/// </summary>
public class MatchDay_RewardInfo
{
	public int ID;		
	public int minrank;
	public int maxrank;	
    public int[] itemindex = new int[3];
    public int[] Itemnum = new int[3];
}

public class MatchDay_RewardTBL : ClassObject
{
	private List<MatchDay_RewardInfo> m_TBL = new List<MatchDay_RewardInfo>();
	
	public MatchDay_RewardTBL()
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
			
			MatchDay_RewardInfo info = new MatchDay_RewardInfo();
			
			info.ID = int.Parse(splitString[i++]);		
			info.minrank = int.Parse(splitString[i++]);	
            info.maxrank = int.Parse(splitString[i++]);
            // Item and count columns alternate, so the nine columns are ID, minrank, maxrank, then
            // item 0, count 0, item 1, count 1, item 2, count 2.
            info.itemindex[0] = int.Parse(splitString[i++]);
            info.Itemnum[0] = int.Parse(splitString[i++]);
            info.itemindex[1] = int.Parse(splitString[i++]);
            info.Itemnum[1] = int.Parse(splitString[i++]);
            info.itemindex[2] = int.Parse(splitString[i++]);
            info.Itemnum[2] = int.Parse(splitString[i++]);
            m_TBL.Add(info);
		}
		
		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
	
	/// <summary>
	/// Returns the first row with this ID in file order, or null; IDs are not checked for
	/// uniqueness when loading.
	/// </summary>
	MatchDay_RewardInfo _GetRewardInfo(int ID)
	{
		for(int i = 0; i < m_TBL.Count; i++)
		{
			if(m_TBL[i].ID == ID)
			{
				return m_TBL[i];
			}
		}
		
		return null;
	}
	
	public static MatchDay_RewardInfo GetRewardInfo(int ID)
	{
		MatchDay_RewardTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_REWARD_TBL) as MatchDay_RewardTBL;
		return tbl._GetRewardInfo(ID);
	}
}

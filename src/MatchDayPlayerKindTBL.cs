/*
 * Loads per-team lineup variants, each valid for a rate band, and picks one at random for a given
 * team and rate. LoadData fills a list in file order. The static GetMatchDayTeam fetches the
 * registered table and calls _GetMatchDayTeam. That method filters rows by team and band, then
 * chooses among the matches.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// One row of 46 columns: six scalar fields, then 9 starting batters, 5 starting pitchers, 5 sub
/// batters, 6 sub pitchers, 9 NDH starting batters and 6 NDH sub batters, read in that order.
/// </summary>
public class MatchDay_PlayerKindInfo
{
	public int UID;
	public int TeamID;
	public string Name;	
	public int MinRate;
	public int MaxRate;
    public int AiTeamRate;

    public uint[] m_StartingBatterLineUp = new uint[9];     // 선발타자 라인업        
    public uint[] m_StartingPitcher = new uint[5];          // 선발투수 라인업        
    public uint[] m_SubBatter = new uint[5];                // 서브타자 라인업            
    public uint[] m_SubPitcher = new uint[6];               // 서브투수 라인업            

    public uint[] m_NDHStartingBatterLineUp = new uint[9];  // NDH 선발타자 라인업      
    public uint[] m_NDHSubBatter = new uint[6];             // NDH 서브타자 라인업      
}

public class MatchDay_PlayerKindTBL : ClassObject
{
	private List<MatchDay_PlayerKindInfo> m_TBL = new List<MatchDay_PlayerKindInfo>();
	
	public MatchDay_PlayerKindTBL()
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
			Debug.LogError(" MatchDay_PlayerKindTBL LoadData Resource Error!! : " + tblName);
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

            MatchDay_PlayerKindInfo info = new MatchDay_PlayerKindInfo();
            info.UID = int.Parse(splitString[i++]);
            info.TeamID = int.Parse(splitString[i++]);
            info.Name = splitString[i++];
            info.MinRate = int.Parse(splitString[i++]);
            info.MaxRate = int.Parse(splitString[i++]);
            info.AiTeamRate = int.Parse(splitString[i++]);

            // Each loop's bound must match the size of the array it fills, since every pass
            // consumes one column; a changed count shifts every later field.
            for (int index = 0; index < 9; index++)
            {
                info.m_StartingBatterLineUp[index] = uint.Parse(splitString[i++]);
            }

            for (int index = 0; index < 5; index++)
            {
                info.m_StartingPitcher[index] = uint.Parse(splitString[i++]);
            }

            for (int index = 0; index < 5; index++)
            {
                info.m_SubBatter[index] = uint.Parse(splitString[i++]);
            }

            for (int index = 0; index < 6; index++)
            {
                info.m_SubPitcher[index] = uint.Parse(splitString[i++]);
            }

            for (int index = 0; index < 9; index++)
            {
                info.m_NDHStartingBatterLineUp[index] = uint.Parse(splitString[i++]);
            }

            for (int index = 0; index < 6; index++)
            {
                info.m_NDHSubBatter[index] = uint.Parse(splitString[i++]);
            }
            
            m_TBL.Add(info);
		}
		
		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
	
	/// <summary>
	/// MinRate and MaxRate are both inclusive, so a rate equal to either bound matches; for example
	/// rows with bands 0-50 and 50-100 both match rate 50 and both become candidates.
	/// </summary>
	MatchDay_PlayerKindInfo _GetMatchDayTeam(int UID, int rate)
	{
        List<MatchDay_PlayerKindInfo> Kindlist = new List<MatchDay_PlayerKindInfo>();
		for(int i = 0; i < m_TBL.Count; i++)
		{
			if(m_TBL[i].TeamID == UID && m_TBL[i].MinRate <= rate && m_TBL[i].MaxRate >= rate)
			{
                Kindlist.Add(m_TBL[i]);
			}
		}

        // With no row for this team and rate, the pair is logged and null is returned, so callers
        // must check for null.
        if (Kindlist.Count == 0)
        {
            Debug.LogError(string.Format("UID Error:{0} rate : {1}", UID.ToString(),rate.ToString()));
            return null;
        }

        // The index is drawn with NGUITools.RandomRange between 0 and Count - 1; with a single
        // candidate the result is index 0.
        int index = NGUITools.RandomRange(0, Kindlist.Count - 1);
        return Kindlist[index];
	}
	
	public static MatchDay_PlayerKindInfo GetMatchDayTeam(int UID, int rate)
	{
		MatchDay_PlayerKindTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_PLAYERKIND_TBL) as MatchDay_PlayerKindTBL;
		return tbl._GetMatchDayTeam(UID, rate);
		
	}

}

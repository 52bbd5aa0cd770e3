/*
 * Loads fixed match-day team definitions into a dictionary keyed by team UID. Each team has
 * defensive positions and lineups for both a regular and an NDH setup. The static GetMatchDayTeam
 * fetches the registered table and returns the team, or null when the UID is unknown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Each row has 60 columns: UID and name, 9 batter positions, 9 starting batters, 5 starting
/// pitchers, 5 sub batters, 6 sub pitchers, then 9 NDH positions, 9 NDH starting batters and 6 NDH
/// sub batters.
/// </summary>
public class MAtchDay_TeamInfo
{
	public int UID;
	public string Name;	
	public BPLAYER_DEF_POSITION[] m_BatterPosition = new BPLAYER_DEF_POSITION[9];

    //선발타자,투수,서브타자,서브투수.
    public uint[] m_StartingBatterLineUp = new uint[9];     // 선발타자 라인업        
    public uint[] m_StartingPitcher = new uint[5];          // 선발투수 라인업        
    public uint[] m_SubBatter = new uint[5];                // 서브타자 라인업            
    public uint[] m_SubPitcher = new uint[6];               // 서브투수 라인업            

	public BPLAYER_DEF_POSITION[] m_NDHBatterPosition = new BPLAYER_DEF_POSITION[9];
    public uint[] m_NDHStartingBatterLineUp = new uint[9];  // NDH 선발타자 라인업      
    public uint[] m_NDHSubBatter = new uint[6];             // NDH 서브타자 라인업      
}

public class MatchDay_TeamTBL : ClassObject
{
	private Dictionary<int, MAtchDay_TeamInfo> m_TBL = new Dictionary<int, MAtchDay_TeamInfo>();
	
	public MatchDay_TeamTBL()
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
			
			MAtchDay_TeamInfo info = new MAtchDay_TeamInfo();
			
			info.UID = int.Parse(splitString[i++]);
			info.Name = splitString[i++];	

			// The loops must consume columns in exactly this order; reordering them or changing a
			// count shifts every later field of the row.
			for(int index1 = 0; index1 < 9; index1 ++)
			{
                // The integer is cast to the enum without a range check, so a number outside the
                // defined values is stored as an unnamed BPLAYER_DEF_POSITION value.
                info.m_BatterPosition[index1] = (BPLAYER_DEF_POSITION)(int.Parse(splitString[i++]));	
			}

            for (int index1 = 0; index1 < 9; index1 ++)
            {
                info.m_StartingBatterLineUp[index1]  = uint.Parse(splitString[i++]);
            }

            for (int index1 = 0; index1 < 5; index1 ++)
            {
                info.m_StartingPitcher[index1] = uint.Parse(splitString[i++]);
            }

            for (int index1 = 0; index1 < 5; index1 ++)
            {
                info.m_SubBatter[index1] = uint.Parse(splitString[i++]);
            }

            for (int index1 = 0; index1 < 6; index1 ++)
            {
                info.m_SubPitcher[index1] = uint.Parse(splitString[i++]);
            }

            for (int index1 = 0; index1 < 9; index1++)
            {
                info.m_NDHBatterPosition[index1] = (BPLAYER_DEF_POSITION)(int.Parse(splitString[i++]));
            }

            for (int index1 = 0; index1 < 9; index1 ++)
            {
                info.m_NDHStartingBatterLineUp[index1] = uint.Parse(splitString[i++]);
            }

            for (int index1 = 0; index1 < 6; index1 ++)
            {
                info.m_NDHSubBatter[index1] = uint.Parse(splitString[i++]);
            }
            
            // Dictionary.Add throws on a duplicate UID, so each team UID can appear only once in
            // the file.
            m_TBL.Add(info.UID, info);
		}
		
		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
	
	/// <summary>
	/// TryGetValue makes a missing UID return null instead of throwing.
	/// </summary>
	MAtchDay_TeamInfo _GetMatchDayTeam(int UID)
	{
		MAtchDay_TeamInfo rc_info = null;
		if(m_TBL.TryGetValue(UID, out rc_info))
		{
			return rc_info;
		}
		
		return null;
	}
	
	public static MAtchDay_TeamInfo GetMatchDayTeam(int UID)
	{
		MatchDay_TeamTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MATCHDAY_TEAM_TBL) as MatchDay_TeamTBL;
		return tbl._GetMatchDayTeam(UID);
		
	}
}

/*
 * Loads regular-season result rows into BLeagueSeasonResult records keyed by UID. Besides keyed
 * lookup, a second FindFromTBL walks consecutive UIDs from a fixed starting key and matches on
 * season, league type and rank. That walk relies on those UIDs being contiguous.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BLeagueSeasonResult
{
    public uint m_UID;
    public int m_Season;
    public int m_Setting;
    public int m_Result;
    public int m_Reward;
    public uint m_RewardItemUID;
    public uint m_RewardItemCount;
}
public class BLeagueSeasonResultTBL : ClassObject
{
    private Dictionary<uint, BLeagueSeasonResult> m_BLeagueSeasonResult;
    public uint m_BeginIndex = 0;
    public BLeagueSeasonResultTBL()
    {
        m_BLeagueSeasonResult = new Dictionary<uint, BLeagueSeasonResult>();
    }
    ~BLeagueSeasonResultTBL()
    {
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BLEAGUE_SEASON_RESULT_TBL; }

    private bool LoadData(string tblName)
    {

        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BLeagueSeasonResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string Line = null;
        while (sr.EndOfStream == false)
        {

            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');

            BLeagueSeasonResult data = new BLeagueSeasonResult();

            int i = 0;
            data.m_UID = uint.Parse(Temp[i++]);
            data.m_Season = int.Parse(Temp[i++]);
            data.m_Setting = int.Parse(Temp[i++]);
            data.m_Result = int.Parse(Temp[i++]);
            data.m_RewardItemUID = uint.Parse(Temp[i++]);
            data.m_RewardItemCount = uint.Parse(Temp[i++]);

            // A duplicate UID makes Add throw ArgumentException.
            m_BLeagueSeasonResult.Add(data.m_UID, data);
        }

        Debug.LogWarning("-BLeagueSeasonResultTBL Data " + m_BLeagueSeasonResult.Count + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint teamID, out BLeagueSeasonResult pData)
    {
        if (m_BLeagueSeasonResult.TryGetValue(teamID, out pData))
            return true;

        return false;
    }

    /// <summary>
    /// Checks keys 320001, 320002 and so on, and stops at the first missing key, so a row after a
    /// gap is never reached; with keys 320001 to 320003 present, it tests three rows. Setting is
    /// compared to eLeagueType + 1, so a league type of value 0 matches setting 1.
    /// </summary>
    public bool FindFromTBL(int nSeasonNumber, LEAGUE_TYPE eLeagueType, int nSeasonRank, out BLeagueSeasonResult pData)
    {
        uint index = 320001;
        while (true)
        {
            if(m_BLeagueSeasonResult.TryGetValue(index,out pData))
            {
                if (pData.m_Season == nSeasonNumber &&
                pData.m_Setting == (int)eLeagueType + 1 &&
                pData.m_Result == nSeasonRank)
                    return true;
            }
            else
                break;

            index++;
        }


        // Reached only after a failed TryGetValue, which left pData null.
        return false;

    }
}

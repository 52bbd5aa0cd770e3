/*
 * Loads post-season result rows into a dictionary of BLeagueSeasonResult records keyed by UID; the
 * regular-season table uses the same record type. Besides keyed lookup, a record can be found by
 * its combination of season, setting and result.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BLeaguePostSeasonResultTBL : ClassObject
{
    private Dictionary<uint, BLeagueSeasonResult> m_BLeaguePostSeasonResult;
    public uint m_BeginIndex = 0;
    public BLeaguePostSeasonResultTBL()
    {
        m_BLeaguePostSeasonResult = new Dictionary<uint, BLeagueSeasonResult>();
    }
    ~BLeaguePostSeasonResultTBL()
    {
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BLEAGUE_POSTSEASON_RESULT_TBL; }

    private bool LoadData(string tblName)
    {

        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BLeaguePostSeasonResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);


        string Line = null;
        while (sr.EndOfStream == false)
        {
            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');
            // Six columns fill UID, season, setting, result, reward item UID and reward count;
            // m_Reward is not read and stays 0.
            BLeagueSeasonResult data = new BLeagueSeasonResult();
            int i = 0;
            data.m_UID = uint.Parse(Temp[i++]);
            data.m_Season = int.Parse(Temp[i++]);
            data.m_Setting = int.Parse(Temp[i++]);
            data.m_Result = int.Parse(Temp[i++]);
            data.m_RewardItemUID = uint.Parse(Temp[i++]);
            data.m_RewardItemCount = uint.Parse(Temp[i++]);

            // A duplicate UID makes Add throw ArgumentException.
            m_BLeaguePostSeasonResult.Add(data.m_UID, data);
        }

        Debug.LogWarning("-BLeaguePostSeasonResultTBL Data " + m_BLeaguePostSeasonResult.Count + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Keyed by UID; TryGetValue sets pData to null when the key is absent.
    /// </summary>
    public bool FindFromTBL(uint teamID, out BLeagueSeasonResult pData)
    {
        if (m_BLeaguePostSeasonResult.TryGetValue(teamID, out pData))
            return true;

        return false;
    }

    /// <summary>
    /// Linear scan that returns the first record whose season, setting and result all match, in
    /// Dictionary enumeration order, which is unspecified. If several rows share the same three
    /// values, which one is returned is not guaranteed. pData is null on a miss.
    /// </summary>
    public bool FindFromTBL(int season, int setting, int result, out BLeagueSeasonResult pData)
    {
        foreach (KeyValuePair<uint, BLeagueSeasonResult> iter in m_BLeaguePostSeasonResult)
        {
            if (
                iter.Value.m_Season == season &&
                iter.Value.m_Setting == setting &&
                iter.Value.m_Result == result
                )
            {
                pData = iter.Value;
                return true;
            }
        }
        pData = null;
        return false;
    }
}

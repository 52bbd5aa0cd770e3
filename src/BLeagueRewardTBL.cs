/*
 * Loads league reward rows (UID, type byte, name, reward item UID, reward count) from CSV into a
 * dictionary keyed by UID and records the first row's UID in m_BeginIndex. A reward can be fetched
 * by UID or by eLEAGUE_REWARD_TYPE; the type lookup scans all rows.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BLeagueReward
{
    public uint m_UID;
    public byte m_Type;
    public string m_Name;
    public uint m_RewardItemUID;
    public uint m_RewardItemCount;
}
public class BLeagueRewardTBL : ClassObject
{
    private Dictionary<uint, BLeagueReward> m_BLeagueRewardTBL;
    public uint m_BeginIndex = 0;
    public BLeagueRewardTBL()
    {
        m_BLeagueRewardTBL = new Dictionary<uint, BLeagueReward>();
    }
    ~BLeagueRewardTBL()
    {
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BLEAGUE_FAME_RESULT_TBL; }

    private bool LoadData(string tblName)
    {
        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BLeagueFameResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string Line = null;
        while (sr.EndOfStream == false)
        {
            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');
            BLeagueReward data = new BLeagueReward();
            int i = 0;
            data.m_UID = uint.Parse(Temp[i++]);
            // byte.Parse makes any type above 255 throw OverflowException, which keeps the stored
            // value comparable with the byte cast used by the type lookup.
            data.m_Type = byte.Parse(Temp[i++]);
            // The name is taken raw; a comma inside it shifts the reward columns so their Parse
            // fails.
            data.m_Name = Temp[i++];
            data.m_RewardItemUID = uint.Parse(Temp[i++]);
            data.m_RewardItemCount = uint.Parse(Temp[i++]);
            if (m_BeginIndex == 0)
            {
                m_BeginIndex = data.m_UID;
            }
            // A duplicate UID makes Add throw ArgumentException.
            m_BLeagueRewardTBL.Add(data.m_UID, data);
        }
        Debug.LogWarning("-BLeagueRewardTBL Data " + m_BLeagueRewardTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint teamID, out BLeagueReward pData)
    {
        if (m_BLeagueRewardTBL.TryGetValue(teamID, out pData))
            return true;

        return false;
    }

    /// <summary>
    /// Returns the first row whose type byte equals the enum cast to byte, in unspecified
    /// Dictionary enumeration order. When several rows share a type, which one is returned is not
    /// guaranteed. pData is null when none match.
    /// </summary>
    public bool FindFromTBL(eLEAGUE_REWARD_TYPE type, out BLeagueReward pData)
    {
        foreach (KeyValuePair<uint, BLeagueReward> iter in m_BLeagueRewardTBL)
        {
            if (iter.Value.m_Type == (byte)type)
            {
                pData = iter.Value;
                return true;
            }
        }
        pData = null;
        return false;
    }
}

/*
 * Loads monthly MVP reward rows of three columns (UID, reward item UID, reward count) into a
 * dictionary keyed by UID and records the first row's UID in m_BeginIndex. Initialize must run
 * before FindFromTBL is called or m_BeginIndex is read.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BLeagueMonthMVP
{
    public uint m_UID;
    public uint m_RewardItemUID;
    public uint m_RewardItemCount;
}
public class BLeagueMonthMVPTBL : ClassObject
{
    private Dictionary<uint, BLeagueMonthMVP> m_BLeagueMonthMVPTBL;
    public uint m_BeginIndex = 0;
    public BLeagueMonthMVPTBL()
    {
        m_BLeagueMonthMVPTBL = new Dictionary<uint, BLeagueMonthMVP>();
    }
    ~BLeagueMonthMVPTBL()
    {
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BLEAGUE_MONTH_MVP_TBL; }

    private bool LoadData(string tblName)
    {
        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BLeagueMonthMVPTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string Line = null;
        while (sr.EndOfStream == false)
        {
            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');

            BLeagueMonthMVP data = new BLeagueMonthMVP();

            int i = 0;
            data.m_UID = uint.Parse(Temp[i++]);
            data.m_RewardItemUID = uint.Parse(Temp[i++]);
            data.m_RewardItemCount = uint.Parse(Temp[i++]);
            // Keeps the first UID read, so rows 4 then 5 leave 4; a first UID of 0 is overwritten
            // by the next row.
            if (m_BeginIndex == 0)
            {
                m_BeginIndex = data.m_UID;
            }
            // A duplicate UID makes Add throw ArgumentException, ending the load and keeping the
            // rows added before it.
            m_BLeagueMonthMVPTBL.Add(data.m_UID, data);
        }
        Debug.LogWarning("-BLeagueMonthMVPTBL Data " + m_BLeagueMonthMVPTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The teamID argument serves only as the UID key here; pData comes back null when that key is
    /// absent.
    /// </summary>
    public bool FindFromTBL(uint teamID, out BLeagueMonthMVP pData)
    {
        if (m_BLeagueMonthMVPTBL.TryGetValue(teamID, out pData))
            return true;

        return false;
    }
}

/*
 * Loads league start rows, each a key followed by three reward item ID and count pairs, into a
 * dictionary of BLeagueStart keyed by that first column. FindFromTBL adds 1 to its argument before
 * the lookup, so callers pass an index one below the stored key.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BLeagueStartTBL : ClassObject
{
    private Dictionary<uint, BLeagueStart> m_BLeagueStartTBL;
    public BLeagueStartTBL()
    {
        m_BLeagueStartTBL = new Dictionary<uint, BLeagueStart>();
    }
    ~BLeagueStartTBL()
    {
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BLEAGUE_GOAL_TBL; }

    private bool LoadData(string tblName)
    {
        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BLeagueStartTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string Line = null;
        while (sr.EndOfStream == false)
        {
            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');

            BLeagueStart data;
            data = new BLeagueStart();

            int i = 0;
            // Each row needs at least seven columns; fewer throw IndexOutOfRangeException.
            data.m_Index = uint.Parse(Temp[i++]);
            data.m_RewardItemID1 = uint.Parse(Temp[i++]);
            data.m_RewardItemCount1 = uint.Parse(Temp[i++]);
            data.m_RewardItemID2 = uint.Parse(Temp[i++]);
            data.m_RewardItemCount2 = uint.Parse(Temp[i++]);
            data.m_RewardItemID3 = uint.Parse(Temp[i++]);
            data.m_RewardItemCount3 = uint.Parse(Temp[i++]);

            // A duplicate key makes Add throw ArgumentException.
            m_BLeagueStartTBL.Add(data.m_Index, data);
        }

        Debug.LogWarning("-Player BLeagueStartTBL Data " + m_BLeagueStartTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint index, out BLeagueStart pData)
    {   
        // Index 0 looks up key 1 and index 2 looks up key 3; pData is null when the shifted key is
        // absent.
        if (m_BLeagueStartTBL.TryGetValue(index+1, out pData))
            return true;

        return false;
    }
}

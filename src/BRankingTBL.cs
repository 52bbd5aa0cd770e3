/*
 * Loads ranking rows, each a UID and a one-byte type, into a dictionary. FindFromTBL serves single
 * lookups and GetTBL exposes the whole dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BRanking
{
    public uint m_UID;
    public byte m_Type;
};

public class BRankingTBL : ClassObject
{
    Dictionary<uint, BRanking> m_RankingTBL;

    public BRankingTBL()
    {
        m_RankingTBL = new Dictionary<uint, BRanking>();
    }

    ~BRankingTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BRANKING_TBL;
    }


    private bool LoadData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" BCommonGroundTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;
        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();

            // Only the first two columns are read and any extra columns are ignored, but a line
            // with fewer than two fields throws.
            string[] values = strLine.Split(',');


            BRanking pData = new BRanking();

            int nIndex = 0;

            pData.m_UID = uint.Parse(values[nIndex++]);
            // byte.Parse rejects values outside 0–255.
            pData.m_Type = byte.Parse(values[nIndex++]);

            m_RankingTBL.Add(pData.m_UID, pData);
        }

        Debug.LogWarning("-BRankingTBL Data " + m_RankingTBL.Count + " Loaded!!");

        sr.Close();
        ms.Close();	
		return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    public bool FindFromTBL(uint groundID, out BRanking pData)
    {
        if (m_RankingTBL.TryGetValue(groundID, out pData))
        {
            return true;
        }
        return true;
    }
    /// <summary>
    /// Returns the live dictionary rather than a copy, so a caller that modifies it changes the
    /// table for every later lookup.
    /// </summary>
    public Dictionary<uint, BRanking> GetTBL()
    {
        return m_RankingTBL;
    }
}

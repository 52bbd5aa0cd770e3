/*
 * Loads rating bands (UID, text, min, max) from the "AssetBundle_TBL" bundle keyed by UID, and
 * maps an average to a band index derived from the UID. Initialize must run first; otherwise
 * GetTeamRate finds no band and returns 0.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public class BCommonTeamRate
{
    public uint m_UID;
    public string m_Text;
    public int m_min;
    public int m_max;
}

public class BCommonTeamRateTBL : ClassObject
{
    // member data
    private Dictionary<uint, BCommonTeamRate> m_CommonTeamRateTBL;

    public BCommonTeamRateTBL()
    {
        m_CommonTeamRateTBL = new Dictionary<uint, BCommonTeamRate>();
    }

    ~BCommonTeamRateTBL()
    {
    }

    // methods
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BCOMMON_TEAM_RATE_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (null == textAsset)
        {
            Debug.LogError(" BCommonTeamRateTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;
        while (reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            string[] dataArray = fileData.Split(new char[] { ',' });

            BCommonTeamRate data = new BCommonTeamRate();
            int dataIndex = 0;

            data.m_UID = uint.Parse(dataArray[dataIndex++]);
            data.m_Text = dataArray[dataIndex++];
            data.m_min = int.Parse(dataArray[dataIndex++]);
            data.m_max = int.Parse(dataArray[dataIndex++]);

            // A repeated UID makes Add throw and stops the load.
            m_CommonTeamRateTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-Player m_CommonTeamRateTBL Data " + m_CommonTeamRateTBL.Count + " Loaded!!");

        reader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Walks the bands in the dictionary's enumeration order and returns UID minus one for the
    /// first band whose max is at least avg; m_min is not consulted. Example: with bands UID 1 max
    /// 50 and UID 2 max 80, an avg of 60 skips the first band and returns 1. An avg above every max
    /// returns 0, the same result as a match on UID 1.
    /// </summary>
    public int GetTeamRate(int avg)
    {   
        foreach(KeyValuePair<uint,BCommonTeamRate> keyvalue in m_CommonTeamRateTBL)
        {
            if(avg <= keyvalue.Value.m_max)
            {
                return ((int)keyvalue.Key) - 1;
            }
        }

        return 0;    
    }
};

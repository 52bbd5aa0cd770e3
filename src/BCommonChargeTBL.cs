/*
 * Loads a comma-separated text table from the "AssetBundle_TBL" bundle into a dictionary of
 * BCommonCharge rows keyed by UID. It answers lookups either by UID or by a market value plus a
 * product ID string. Initialize must run before any lookup, because the dictionary stays empty
 * until LoadData has parsed the lines.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public class BCommonChargeTBL : ClassObject
{
	// member data
    private Dictionary<uint, BCommonCharge> m_GroundTBL;

    public BCommonChargeTBL()
    {
        m_GroundTBL = new Dictionary<uint, BCommonCharge>();
    }

    ~BCommonChargeTBL()
    {
    }

    // methods
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BCOMMON_CHARGE_TBL;
    }

    bool LoadData(string tblName)
    {
        // The asset name comes straight from the caller. If the asset is absent or is not a
        // TextAsset, the table stays empty and Initialize returns false.
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (null == textAsset)
        {
            Debug.LogError(" BCommonChargeTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;
        while (reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            // Columns are read by position, so a row needs at least 13 fields in this order. A
            // short row throws IndexOutOfRangeException and a non-numeric field throws
            // FormatException, which aborts the load part way through.
            string[] dataArray = fileData.Split(new char[] { ',' });

            BCommonCharge data = new BCommonCharge();
            int dataIndex = 0;

            data.m_UID		    = uint.Parse(dataArray[dataIndex++]);				// UID
            data.m_Name         = uint.Parse(dataArray[dataIndex++]);
			data.m_Type		    = byte.Parse(dataArray[dataIndex++]);				// Type
            // The invariant culture keeps '.' as the decimal separator whatever the device locale,
            // so "1.5" parses as 1.5 on every device.
            data.m_StarCost     = float.Parse(dataArray[dataIndex++], System.Globalization.CultureInfo.InvariantCulture);              // star cost
            data.m_Star         = int.Parse(dataArray[dataIndex++]);                // star
            data.m_StarBonus    = int.Parse(dataArray[dataIndex++]);                // star bonus
            data.m_GoldCost     = int.Parse(dataArray[dataIndex++]);                // gold cost
            data.m_Gold         = int.Parse(dataArray[dataIndex++]);                // gold
            data.m_GoldBonus    = int.Parse(dataArray[dataIndex++]);                // gold bonus
            data.m_Market       = byte.Parse(dataArray[dataIndex++]);				    // Market
            data.m_Prize        = byte.Parse(dataArray[dataIndex++]);				    // Prize
            data.m_PID          = dataArray[dataIndex++];                           // PID
            data.m_ProductName  = dataArray[dataIndex++];                           // product name
            // The fourteenth column is stepped over without being read.
            dataIndex++;                                                            // product url (skipped)

            // Add throws on a repeated UID, so every UID in the file must be unique.
            m_GroundTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-BCommonChargeTBL Data " + m_GroundTBL.Count + " Loaded!!");

        reader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Returns true when the ID exists. It returns false with null pData when it does not.
    /// </summary>
    public bool FindFromTBL(uint ID, out BCommonCharge pData)
    {
        if (m_GroundTBL.TryGetValue(ID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool FindPID(int nVersion, string strPID, out BCommonCharge pData)
    {
        // Scans the rows in the dictionary's enumeration order. The first row whose byte market
        // equals nVersion and whose PID is exactly equal to strPID (ordinal, case-sensitive) wins.
        foreach (var item in m_GroundTBL)
        {
            if (item.Value.m_Market == nVersion)
            {
                if (item.Value.m_PID == strPID)
                {
                    pData = item.Value;
                    return true;
                }
            }
        }

        // With no match the out value is null and the result is false, so callers can test either
        // one.
        pData = null;

        return false;
    }

    public Dictionary<uint, BCommonCharge> GetChargeTBL()
    {
        return m_GroundTBL;
    }

};

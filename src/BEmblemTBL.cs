/*
 * Loads emblem rows from the "AssetBundle_TBL" bundle into EmblemData objects. Each row is kept in
 * a dictionary by item ID, and the IDs are also kept in a list in file order. Lookups go through
 * the dictionary, while GetEmblemIDList exposes the ordered list for callers that enumerate
 * emblems. Initialize must run first.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;



public class BEmblemTBL : ClassObject
{
    private Dictionary<uint, EmblemData> m_dicEmblemDataList;
    /// <summary>
    /// Holds the IDs in the order their rows appear in the file, an order the dictionary does not
    /// promise.
    /// </summary>
    private List<uint> m_EmblemIDList;
    //------------------------------------------------------------------------
    public BEmblemTBL()
    {
        m_dicEmblemDataList = new Dictionary<uint, EmblemData>();
        m_EmblemIDList      = new List<uint>();
    }
	//------------------------------------------------------------------------
    ~BEmblemTBL()
    {
        m_dicEmblemDataList = null;
        m_EmblemIDList      = null;
    }
	//------------------------------------------------------------------------
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_EMBLEM_TBL;
    }
    //------------------------------------------------------------------------
    public bool Initialize(string tblName)
    {
        return LoadEmblemData(tblName);
    }
    //------------------------------------------------------------------------
    public EmblemData GetEmblemData(UInt32 itemID)
    {
        EmblemData emblemData;
        if(m_dicEmblemDataList.TryGetValue(itemID, out emblemData))
        {
            return emblemData;
        }
        return null;
    }
    //------------------------------------------------------------------------
    public Int32 GetTotalEmblemCount()
    {
        // Counts the dictionary entries, so it equals the number of rows loaded.
        return m_dicEmblemDataList.Count;
    }
    //------------------------------------------------------------------------
    public List<uint> GetEmblemIDList()
    {
        return m_EmblemIDList;
    }

    /// <summary>
    /// step picks one of the four per-step icons. A step outside 0 to 3, or an unknown item ID,
    /// gives null.
    /// </summary>
    public string GetEmblemIcon(uint itemID, int step)
    {
        if (step < 0 || step >= 4)
        {
            return null;
        }

        EmblemData emblemData = GetEmblemData(itemID);
        
        if (emblemData != null)
        {
            return emblemData.StepIcon[step];
        }

        return null;
    }

	//---------------------------------------------------------------------------------
    #region * Load CSV format
    bool LoadEmblemData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if(null == textAsset)
        {
            Debug.LogError(" BEmblemTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms   = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;

        while(reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            // A row needs 18 fields: item ID, then four groups of mission ID, icon, reward item ID
            // and count condition, then the condition string ID.
            string[] dataArray = fileData.Split(new char[]{','});

            int dataIndex = 0;

            EmblemData data = new EmblemData();

            data.ItemID = UInt32.Parse(dataArray[dataIndex++]);
            // Fields are interleaved per step, so step 1's mission ID is zero-based field 5 and
            // step 3's count condition is zero-based field 16.
            for(int i=0; i < 4 ; ++i)
            {
                data.MissionID[i]      = UInt32.Parse(dataArray[dataIndex++]);
                data.StepIcon[i]       = dataArray[dataIndex++];
                data.RewardItemID[i]   = UInt32.Parse(dataArray[dataIndex++]);
                data.CountCondition[i] = UInt32.Parse(dataArray[dataIndex++]);
            }
            data.ConditionStringID = UInt32.Parse(dataArray[dataIndex++]);

            m_EmblemIDList.Add(data.ItemID);
            // A repeated item ID makes Add throw and stops the load.
            m_dicEmblemDataList.Add(data.ItemID, data);
        }

        Debug.LogWarning("-LoadEmblemData "+ tblName + " Loaded!!");

        reader.Close();
        ms.Close();

        return true;
    }
	#endregion // * Load CSV format!!
}

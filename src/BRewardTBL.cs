/*
 * Loads reward definitions from a comma-separated bundle asset into a dictionary of RewardInfo
 * keyed by UID. Each reward is a UID with three item-ID and count pairs. Initialize runs the
 * loader and GetRewardData answers lookups afterwards, returning false when the ID is unknown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BRewardTBL : ClassObject
{
    Dictionary<uint, RewardInfo> m_dicRewardDataList;

    public BRewardTBL()
    {
        m_dicRewardDataList = new Dictionary<uint, RewardInfo>();
    }
    ~BRewardTBL()
    {
        m_dicRewardDataList = null;
    }

    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_REWARD_TBL;
    }

    public bool Initialize(string tblName)
    {
        return LoadMissionData(tblName);
    }

    public bool GetRewardData(uint rewardID, out RewardInfo pData)
    {
        if (m_dicRewardDataList.TryGetValue(rewardID, out pData))
        {
            return true;
        }
        return false;
    }

    private bool LoadMissionData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", (tblName)) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" BRewardTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;
        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();
            // Seven columns per line are read in order. Unused reward slots still need numeric
            // placeholders, because every column goes through uint.Parse.
            string[] values = strLine.Split(',');

            int index = 0;

            RewardInfo data;
            data = new RewardInfo();

            data.UID                      = uint.Parse(values[index++]);
            data.RewardItemID1            = uint.Parse(values[index++]);
            data.RewardCount1             = uint.Parse(values[index++]);

            data.RewardItemID2             = uint.Parse(values[index++]);
            data.RewardCount2            = uint.Parse(values[index++]);

            data.RewardItemID3             = uint.Parse(values[index++]);
            data.RewardCount3            = uint.Parse(values[index++]);

            // A repeated UID throws from Dictionary.Add.
            m_dicRewardDataList.Add(data.UID, data);
        }
        // The log names the table rather than giving a row count.
        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

        sr.Close();
        ms.Close();
        return true;
    }
}

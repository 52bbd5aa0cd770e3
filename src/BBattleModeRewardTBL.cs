/*
 * Reads reward rows from a comma-separated table in the AssetBundle_TBL bundle into a fixed array
 * of eleven RankRewardData entries, then hands them out by index. Initialize must run first; until
 * then every entry is the default struct with all fields 0. Columns are chosen by eBBR enum
 * values, so the enum and the table layout must agree.
 */
using System;
using System.IO;

using UnityEngine;

public class BBattleModeRewardTBL : ClassObject
{

    public struct RankRewardData
    {
        public int League;
        public int RankType;
        public int Rank;
        public int Min;
        public int Max;
        public int Item;
        public int Value;
        public int Gold;
        public int GoldValue;
        public int Star;				
        public int StarValue;	
    }

    /// <summary>
    /// Has eleven slots. LoadData writes slots 0 to 10 in file order, and GetRankRewardData indexes
    /// into it directly.
    /// </summary>
    RankRewardData[] Data = new RankRewardData[11];

    public BBattleModeRewardTBL()
    {

    }
    ~BBattleModeRewardTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BATTLEMODE_COMMON_TBL;
    }

    private bool LoadData(string tblName)
    {
        UnityEngine.TextAsset pTxt = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as UnityEngine.TextAsset;
        if (pTxt == null)
        {
            Debug.LogError(" BBattleModeRewardTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream Stream = new MemoryStream(pTxt.bytes);
        StreamReader rd = new StreamReader(Stream, System.Text.Encoding.UTF8);
        String line = null;
        while (!rd.EndOfStream)
        {
            // Each pass of the outer loop reads a block of eleven lines into slots 0 to 10. With
            // 22 lines, the second block overwrites the first, so the last block is what remains.
            for (int n = 0; n < 11; n++)
            {
                line = rd.ReadLine();
                String[] split = line.Split(',');

                Data[n].League = int.Parse(split[(int)eBBR.LEAGUE]);
                Data[n].RankType = int.Parse(split[(int)eBBR.RANK]);
                Data[n].Rank = int.Parse(split[(int)eBBR.iTEM_TYPE]);
                Data[n].Min = int.Parse(split[(int)eBBR.ITEM_MIN]);
                Data[n].Max = int.Parse(split[(int)eBBR.ITEM_MAX]);
                Data[n].Item = int.Parse(split[(int)eBBR.ITEM_VALUE]);
                Data[n].Value = int.Parse(split[(int)eBBR.ACTIVE_CODE]);
                Data[n].Gold = int.Parse(split[(int)eBBR.GOLD_MIN]);
                Data[n].GoldValue = int.Parse(split[(int)eBBR.GOLD_MAX]);
                Data[n].Star = int.Parse(split[(int)eBBR.STAR_MIN]);
                Data[n].StarValue = int.Parse(split[(int)eBBR.STAR_MAX]);
            }
        }

        Debug.LogWarning("-BBattleModeRewardTBL Data Loaded!!");
        rd.Close();
        Stream.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// range is used directly as the array index, so it must be 0 to 10. The struct is returned by
    /// value, so changing the result leaves the stored data unchanged.
    /// </summary>
    public RankRewardData GetRankRewardData(int range)
    {

        return Data[range];
    }

    
}

/*
 * Loads mix rules as an ordered list of RuleMix rows and answers trade questions by scanning for
 * rows whose count equals a given value. GetTradeValue and GetReTradeValue return cost columns
 * from the first such row. GetTradeProbabilty turns a matching row's seven probability slots into
 * a kind label or a kind range. All three static helpers reach the loaded list through the global
 * table manager, so Initialize must have run on that instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;


public class RuleMix
{
    public int count;
    public int filter1;
    public int filter2;
    public int Tradetype;
    public int TradeCost;
    public int ReTradeType;
    public int ReTradeCost;
    public int[] probability = new int[7];
};


public class BRuleMixTBL : ClassObject
{
    /// <summary>
    /// A list rather than a dictionary: rows keep file order and every lookup is a linear scan on
    /// count.
    /// </summary>
    List<RuleMix> m_TBL = new List<RuleMix>();

    public BRuleMixTBL()
    {
        
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_TBL;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    private bool LoadData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" OneTimePopUpTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;

        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();
            // Each line needs 14 fields: seven integer columns, then seven probabilities.
            string[] values = strLine.Split(',');

            int nIndex = 0;
            RuleMix data = new RuleMix();
            data.count = int.Parse(values[nIndex++]);
            data.filter1 = int.Parse(values[nIndex++]);
            data.filter2 = int.Parse(values[nIndex++]);
            data.Tradetype = int.Parse(values[nIndex++]);
            data.TradeCost = int.Parse(values[nIndex++]);
            data.ReTradeType = int.Parse(values[nIndex++]);
            data.ReTradeCost = int.Parse(values[nIndex++]);
            for (int i = 0; i < 7; ++i)
            {
                data.probability[i] = int.Parse(values[nIndex++]);
            }
            m_TBL.Add(data);
        }
        sr.Close();
        ms.Close();
        return true;
    }

    /// <summary>
    /// Returns the cost and sets Tradetype from the first matching row; with no match, both are 0.
    /// </summary>
    public static int GetTradeValue(int value, out int Tradetype)
    {
        BRuleMixTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULEMIX_TBL) as BRuleMixTBL;
        for (int i = 0; i < tbl.m_TBL.Count; ++i)
        {
            if (value == tbl.m_TBL[i].count)
            {
                Tradetype = tbl.m_TBL[i].Tradetype;
                return tbl.m_TBL[i].TradeCost;
            }

        }
        Tradetype = 0;
        return 0;
    }

    /// <summary>
    /// Uses the same first-match scan and returns 0 when no row matches.
    /// </summary>
    public static int GetReTradeValue(int value)
    {
        BRuleMixTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULEMIX_TBL) as BRuleMixTBL;
        for (int i = 0; i < tbl.m_TBL.Count; ++i)
        {
            if (value == tbl.m_TBL[i].count)
            {
                return tbl.m_TBL[i].ReTradeCost;
            }

        }
        return 0;
    }

    public static string GetTradeProbabilty(int value)
    {
        BRuleMixTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULEMIX_TBL) as BRuleMixTBL;

        int Min = -1;
        int Max = -1;

        // Unlike the other helpers, this scan does not stop at the first match. With several
        // matching rows, Min comes from the first positive slot seen overall and Max from the last
        // positive slot seen after it.
        for (int i = 0; i < tbl.m_TBL.Count; ++i)
        {
            if (value == tbl.m_TBL[i].count)
            {
                for (int j = 0; j < 7; ++j)
                {
                    if (tbl.m_TBL[i].probability[j] > 0)
                    {
                        // Min takes the first slot with a positive probability, and Max is
                        // overwritten by each later one. With slots 1 and 3 positive, Min is 1 and
                        // Max is 3.
                        if (Min == -1)
                            Min = j;
                        else
                            Max = j;
                    }

                }

            }

        }

        // Slot indices are shifted by one to form kind numbers, so Min 1 and Max 3 yield the
        // strings for kinds 2 and 4 joined by "-". Only when both ends are slot 4 is a single kind
        // string returned. When no slot is positive, the result is an empty string.
        if (Min != -1)
        {
            if (Max == -1)
                Max = Min;

            if (Max == 4 && Min == 4)
                return IconConverter.GetKindString((uint)(Min + 1), false);
            else
                return IconConverter.GetKindString((uint)(Min + 1), false) + "-" + IconConverter.GetKindString((uint)(Max + 1), false);
        }
        else return string.Empty;

    }
}

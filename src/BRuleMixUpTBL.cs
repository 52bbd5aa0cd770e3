/*
 * Loads card mix costs from a comma-separated bundle asset into three parallel three-slot arrays:
 * a gold cost, a cash cost and an added cash cost for each of three card kinds. The file's row
 * order fixes the kind: row 0 is REGULAR, row 1 STAR and row 2 GOLDEN, and the three getters index
 * the arrays by that mapping. Initialize must run before the getters; until then they return the
 * arrays' initial zeros.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class BRuleMixUpTBL : ClassObject
{
    /// <summary>
    /// Slot n of each array holds the value from file row n, so the three arrays always share the
    /// same index.
    /// </summary>
    int[] m_RuleMixDataList_Gold;
    int[] m_RuleMixDataList_Cash;
    int[] m_RuleMixDataList_AddCostCash;

    public BRuleMixUpTBL()
    {
        m_RuleMixDataList_Gold = new int[3];
        m_RuleMixDataList_Cash = new int[3];
        m_RuleMixDataList_AddCostCash = new int[3];
    }

    ~BRuleMixUpTBL()
    {
    }

    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_CARD_MIXRULE_TBL;
    }

    public bool Initialize(string tblName)
    {
        return LoadRuleData(tblName);
    }



    private bool LoadRuleData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", (tblName)) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" BRuleMixTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;

        // Row counter; a fourth row would index past the three-slot arrays and throw.
        int nIndex = 0;

        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();
            string[] values = strLine.Split(',');

            int nData = 0;
            ++nData;    //강화0도 있으나 테이블에서 짤라내고 강화1에서 시작
            ++nData;    //이름
            ++nData;    //종류

            // The three cost values are the fourth, fifth and sixth columns, so each line needs at
            // least six fields.
            m_RuleMixDataList_Gold[nIndex] = int.Parse(values[nData++]);
            m_RuleMixDataList_Cash[nIndex] = int.Parse(values[nData++]);
            m_RuleMixDataList_AddCostCash[nIndex] = int.Parse(values[nData++]);


            ++nIndex;

        }
        Debug.LogWarning("-LoadRuleMixData " + tblName + " Loaded!!");

        sr.Close();
        ms.Close();
        return true;
    }

    /// <summary>
    /// Any kind other than REGULAR, STAR or GOLDEN falls through to 0.
    /// </summary>
    public int GetMixCost_Gold(PLAYERCARD_KIND kind)
    {
        switch (kind)
        {
            case PLAYERCARD_KIND.REGULAR:
                return m_RuleMixDataList_Gold[0];

            case PLAYERCARD_KIND.STAR:
                return m_RuleMixDataList_Gold[1];

            case PLAYERCARD_KIND.GOLDEN:
                return m_RuleMixDataList_Gold[2];
        }

        return 0;   //없는 종류?
    }

    public int GetMixCost_Cash(PLAYERCARD_KIND kind)
    {
        switch (kind)
        {
            case PLAYERCARD_KIND.REGULAR:
                return m_RuleMixDataList_Cash[0];

            case PLAYERCARD_KIND.STAR:
                return m_RuleMixDataList_Cash[1];

            case PLAYERCARD_KIND.GOLDEN:
                return m_RuleMixDataList_Cash[2];
        }

        return 0;   //없는 종류?
    }

    /// <summary>
    /// Uses the same kind-to-slot mapping for the added cash cost.
    /// </summary>
    public int GetMixCost_AddCostCach(PLAYERCARD_KIND kind)
    {
        switch (kind)
        {
            case PLAYERCARD_KIND.REGULAR:
                return m_RuleMixDataList_AddCostCash[0];

            case PLAYERCARD_KIND.STAR:
                return m_RuleMixDataList_AddCostCash[1];

            case PLAYERCARD_KIND.GOLDEN:
                return m_RuleMixDataList_AddCostCash[2];
        }

        return 0;   //없는 종류?
    }
}

/*
 * Holds item-drop rules as weighted tables of ten entries and picks an entry at random by
 * comparing a roll against running sums of the weights. BRuleItemGetTBL loads each rule from a
 * comma-separated bundle asset, turns every entry's weight into a cumulative value, and stores the
 * rules by UID. GetRuleData fetches one rule through the global table manager. The roll methods
 * depend on those cumulative values, so the loader's summing step and the picker's scan must
 * agree.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

/*
확률을 계산할땐 randomvalue로 나온값보다 누적되어진 확률값이 큰지비교 그걸로 아이템을 뽑는다.
확률은 만분률
*/


public class ItemGetRule
{
    public enum E_ITEM_GET : int
    {
        E_MAX_PROBABILITY   = 10,
        E_MAX_RATIO         = 10000,
    }

    public class GetItem
    {
        public uint ItemUID;
        public int Problbility;
        public int num;
    }

    public uint UID;
    /// <summary>
    /// Entries stay null until the loader fills all ten, so the roll methods only work on loaded
    /// rules.
    /// </summary>
    public GetItem[] arrProbability = new GetItem[(int)E_ITEM_GET.E_MAX_PROBABILITY];

    public string RuleName;

    /// <summary>
    /// Random.Range with float arguments includes both ends, so after truncation result runs from 0
    /// to 10000. The scan returns the first entry whose running sum reaches the roll. With weights
    /// 3000, 5000 and 2000 the sums are 3000, 8000 and 10000, so a roll of 3000 picks the first
    /// item and 4500 picks the second. If every sum is below the roll, 0 is returned.
    /// </summary>
    public uint GetRandomItem()
    {
        int result = (int)UnityEngine.Random.Range(0f, (float)E_ITEM_GET.E_MAX_RATIO);

        for (int i = 0; i < (int)E_ITEM_GET.E_MAX_PROBABILITY; ++i)
        {
            if (arrProbability[i].Problbility >= result)
                return arrProbability[i].ItemUID;
        }

        return 0;
    }

    /// <summary>
    /// Uses the same roll and scan as GetRandomItem but returns the entry's position instead of its
    /// item UID; it also returns 0 when no sum reaches the roll.
    /// </summary>
    public int GetRandomItemIdx()
    {
        int result = (int)UnityEngine.Random.Range(0f, (float)E_ITEM_GET.E_MAX_RATIO);

        for (int i = 0; i < (int)E_ITEM_GET.E_MAX_PROBABILITY; ++i)
        {
            if (arrProbability[i].Problbility >= result)
                return i;
        }

        return 0;
    }



};


public class BRuleItemGetTBL : ClassObject
{
    Dictionary<uint, ItemGetRule> m_dicRuleList;

    public BRuleItemGetTBL()
    {
        m_dicRuleList = new Dictionary<uint, ItemGetRule>();
    }
    ~BRuleItemGetTBL()
    {
        m_dicRuleList = null;
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_RULE_ITEMGET_TBL;
    }

    public bool Initialize(string tblName)
    {
        return LoadRuleData(tblName);
    }

    private bool LoadRuleData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" BRuleItemGetTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;

        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();
            string[] values = strLine.Split(',');

            int nIndex = 0;
            ItemGetRule data = new ItemGetRule();
            data.UID = uint.Parse(values[nIndex++]);
            data.RuleName = values[nIndex++];
            int idx = 0;
            // Each entry takes three columns (item UID, count, weight), so a line needs 2 + 30 =
            // 32 fields.
            for (int i = 0; i < (int)ItemGetRule.E_ITEM_GET.E_MAX_PROBABILITY; ++i)
            {
                data.arrProbability[i] = new ItemGetRule.GetItem();
                data.arrProbability[i].ItemUID = uint.Parse(values[nIndex++]);
                data.arrProbability[i].num = int.Parse(values[nIndex++]);
                // idx accumulates weights across entries, so Problbility stores the running total
                // up to and including this entry rather than the entry's own weight.
                idx += int.Parse(values[nIndex++]);
                data.arrProbability[i].Problbility = idx;
            }

            Debug.Log(data.UID);
            m_dicRuleList.Add(data.UID, data);
        }
        Debug.LogWarning("-LoadItemGetRuleData " + tblName + " Loaded!!");

        sr.Close();
        ms.Close();
        return true;
    }

    public bool FindFromTBL(uint RuleID, out ItemGetRule pData)
    {
        if (m_dicRuleList.TryGetValue(RuleID, out pData))
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// The bool result of FindFromTBL is discarded, so a missing rule comes back as null.
	/// </summary>
	public static ItemGetRule GetRuleData(uint RuleID)
	{
		ItemGetRule data;
		
		BRuleItemGetTBL tblRule = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_ITEMGET_TBL) as BRuleItemGetTBL;		
		
        tblRule.FindFromTBL(RuleID, out data);
		
		return data;
		
	}
}

/*
 * Loads enchant material costs into one flat 35-slot array, one value per file row. GetEnchantCost
 * maps a card kind and current enchant level to a slot through fixed per-kind offsets. Initialize
 * must run before GetEnchantCost. The row order in the file decides which kind and level each cost
 * belongs to.
 */
using UnityEngine;
using System.IO;
using System.Text;

//강화에 필요한 재료 비용
public class BRuleEnchantTBL : ClassObject
{
    /// <summary>
    /// Row n of the file lands in slot n, so the file may hold at most 35 rows; a 36th row would
    /// throw IndexOutOfRangeException.
    /// </summary>
    int[] m_RuleEnchantDataList;

    public BRuleEnchantTBL()
    {
        m_RuleEnchantDataList = new int[35];
    }

    ~BRuleEnchantTBL()
    {
    }

    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_CARD_ENCHANTRULE_TBL;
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
            Debug.LogError(" BRuleEnchantTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;

        int nIndex = 0;

        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();
            string[] values = strLine.Split(',');

            int nData = 0;
            ++nData;    //강화0도 있으나 테이블에서 짤라내고 강화1에서 시작
            ++nData;    //이름
            ++nData;    //종류

            // After the three skipped columns, only the fourth column is kept.
            m_RuleEnchantDataList[nIndex] = int.Parse(values[nData++]);
            ++nIndex;
        }
        Debug.LogWarning("-LoadRuleEnchantData " + tblName + " Loaded!!");

        sr.Close();
        ms.Close();
        return true;
    }


    //필요 비용 반환
    public int GetEnchantCost(PLAYERCARD_KIND kind, int curEnchant)
    {
        // The offsets split the array into blocks: 0–1 REGULAR, 2–4 STAR, 5–9 GOLDEN, 10–14
        // LEGEND, 15–24 CAREERHIGH, 25–34 ELITE. For example, a STAR card at curEnchant 1 reads
        // slot 3. curEnchant must stay inside its kind's block, because a larger value reads the
        // next kind's cost or runs past slot 34.
        switch (kind)
        {
            case PLAYERCARD_KIND.REGULAR:
                return m_RuleEnchantDataList[0 + curEnchant];        

            case PLAYERCARD_KIND.STAR:
                return m_RuleEnchantDataList[ 2 + curEnchant];      

            case PLAYERCARD_KIND.GOLDEN:
                return m_RuleEnchantDataList[5 + curEnchant];    

            case PLAYERCARD_KIND.LEGEND:
                return m_RuleEnchantDataList[10 + curEnchant];       

            case PLAYERCARD_KIND.CAREERHIGH:
                return m_RuleEnchantDataList[15 + curEnchant];       

            case PLAYERCARD_KIND.ELITE:
                return m_RuleEnchantDataList[25 + curEnchant];  
        }   

        return 0;   //없는 종류?
    }
}

/*
 * Loads team deck definitions from a comma-separated table into a list in file order, and looks
 * decks up by Index or DisplayIndex. Each deck holds name and description string IDs, five
 * condition pairs and twelve effect values. BCommonStringTBL resolves the string IDs when GetName
 * or GetDesc is called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class BTeamDeckData
{
    public const byte TEAM_DECK_CONDITION_MAX = 5;
    public const byte TEAM_DECK_EFF_MAX = 12;

    public int Index;
    public UInt32 DeckName;
    public UInt32 DeckDesc;
    /// <summary>
    /// Five rows of two integers each, read as pairs from consecutive cells.
    /// </summary>
    public int[,] Condition = new Int32[TEAM_DECK_CONDITION_MAX, 2];
    public int[] Effect = new Int32[TEAM_DECK_EFF_MAX];
    public int DisplayIndex;
    public int TeamNumber;

    public string GetName()
    {
        return BCommonStringTBL.GetStringG(DeckName);
    }

    public string GetDesc()
    {
        return BCommonStringTBL.GetStringG(DeckDesc);
    }
}

public class BTeamDeckTBL : ClassObject
{
    List<BTeamDeckData> m_TeamDeckTBL;


    public BTeamDeckTBL()
    {
        m_TeamDeckTBL = new List<BTeamDeckData>();
    }
    ~BTeamDeckTBL()
    {
    }

    #region override Methods

    public override int GetClassType() { return (int)TBL_NAME.eTN_TEAM_DECK_TBL; }

    #endregion override Methods

    /// <summary>
    /// 획드를 불러들인다.
    /// </summary>
    /// <param name="tblName"></param>
    /// <returns></returns>
    private bool LoadData(string tblName)
    {
        TextAsset TexTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (TexTable == null)
        {
            Debug.LogError(" BTeamDeckTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(TexTable.bytes);
        StreamReader st = new StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (!st.EndOfStream)
        {
            line = st.ReadLine();
            // Each line needs 27 cells: index, name ID, description ID, ten condition cells,
            // twelve effect cells, display index and team number.
            string[] strTok = line.Split(',');

            BTeamDeckData EventData = new BTeamDeckData();
            {
                int i = 0;
                EventData.Index = int.Parse(strTok[i++]);
                EventData.DeckName = uint.Parse(strTok[i++]);
                EventData.DeckDesc = uint.Parse(strTok[i++]);
                for (int k = 0; k < BTeamDeckData.TEAM_DECK_CONDITION_MAX; ++k)
                {
                    // Pair k takes two adjacent cells. With cells "4,7" at this point,
                    // Condition[k,0] is 4 and Condition[k,1] is 7.
                    EventData.Condition[k, 0] = int.Parse(strTok[i++]);
                    EventData.Condition[k, 1] = int.Parse(strTok[i++]);
                }
                for (int k = 0; k < BTeamDeckData.TEAM_DECK_EFF_MAX; ++k)
                {
                    EventData.Effect[k] = int.Parse(strTok[i++]);
                }
                EventData.DisplayIndex = int.Parse(strTok[i++]);
                EventData.TeamNumber = int.Parse(strTok[i++]);
            }

            // Stored in a list rather than a dictionary, so repeated Index values are kept and
            // lookups return the first match.
            m_TeamDeckTBL.Add(EventData);
        }

        Debug.LogWarning("-BTeamDeckTBL Data " + m_TeamDeckTBL.Count + " Loaded!!");

        st.Close();
        ms.Close();

        return true;
    }

    #region public Methods

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public BTeamDeckData GetTeamDeckData(int index)
    {
		// Rejects anything outside 1 to Count before scanning, so the lookup depends on Index
		// values running from 1 up to the row count. With 12 rows, index 13 returns null even if
		// some row carries Index 13.
		if (index <= 0 || index > m_TeamDeckTBL.Count)
			return null;
		for(int i = 0; i < m_TeamDeckTBL.Count; ++i)
        {
            if(m_TeamDeckTBL[i].Index == index)
            {
                return m_TeamDeckTBL[i];
            }
        }
        return null;
    }

	public BTeamDeckData GetTeamDeckData_ByDisplayIndex(int index)
	{
		// There is no range check here. A linear scan returns the first row whose DisplayIndex
		// matches, or null.
		for(int i = 0; i < m_TeamDeckTBL.Count; ++i)
		{
			if(m_TeamDeckTBL[i].DisplayIndex == index)
			{
				return m_TeamDeckTBL[i];
			}
		}
		return null;
	}

    public int GetTeamDeckDataTotalCount()
    {        
        return m_TeamDeckTBL.Count;
    }

    #endregion public Methods

}

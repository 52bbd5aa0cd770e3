/*
 * Loads per-UID special stat rows from an asset bundle, each with short stat values and a set of
 * condition weights stored as running totals. GetRandomCondition draws a condition from those
 * totals. Initialize fills the dictionary and FindFromTBL retrieves a row by UID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BPlayerStatSpecial 
{
	public uint m_UID;
    public short[] m_StatSpecial = new short[(int)BPLAYER_STATSPECIAL.eBPSS_KIND_MAX];
    /// <summary>
    /// Holds cumulative thresholds rather than the raw weights, because the loader adds each weight
    /// to a running sum before storing it.
    /// </summary>
    public short[] m_StateCondition = new short[(int)BPLAYER_CONDITION_STATE.eBPCS_COUNT];

	public BPlayerStatSpecial()
	{
	}

    /// <summary>
    /// Draws an integer from 0 to 99 and returns the first state, tested in the order WORST, BAD,
    /// NORMAL, GOOD, BEST, whose threshold is above the draw. With thresholds 10, 30, 70, 90, 100
    /// for those states, a draw of 35 fails the first two and returns NORMAL. A draw at or above
    /// every threshold, as when the totals end below 100, falls through to NORMAL.
    /// </summary>
    public BPLAYER_CONDITION_STATE GetRandomCondition()
    {
        int iRandom = Random.Range(0,100);

        if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_WORST])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_WORST;
        }
        else if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_BAD])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_BAD;
        }
        else if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_NORMAL])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_NORMAL;
        }
        else if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_GOOD])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_GOOD;
        }
        else if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_BEST])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_BEST ;
        }

        return BPLAYER_CONDITION_STATE.eBPCS_NORMAL;
    }
}

public class BPlayerStatSpecialTBL : ClassObject 
{
	private Dictionary<uint, BPlayerStatSpecial> m_PlayerStatSpecialTBL;

	public BPlayerStatSpecialTBL()
	{
		m_PlayerStatSpecialTBL = new Dictionary<uint, BPlayerStatSpecial>();
	}

	~BPlayerStatSpecialTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_STATSPECIAL_TBL;
	}

	bool LoadData(string tblName)
	{
        TextAsset iteminfomationTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (iteminfomationTable == null)
        {
            Debug.LogError(" BPlayerStatSpecialTBL LoadData Resource Error!!");
            return false;
        }

		MemoryStream ms = new MemoryStream(iteminfomationTable.bytes);

		StreamReader streamReader = new StreamReader(ms, Encoding.UTF8);

		string lineText = null;

		while (!streamReader.EndOfStream)
		{
			lineText = streamReader.ReadLine();
			string[] contents = lineText.Split(',');

			BPlayerStatSpecial pData = new BPlayerStatSpecial();

			int iIndex = 0;

			pData.m_UID = uint.Parse(contents[iIndex++]);
			iIndex++;	// name

            for (BPLAYER_STATSPECIAL eStat = BPLAYER_STATSPECIAL.eBPSS_KIND1; eStat < BPLAYER_STATSPECIAL.eBPSS_KIND_MAX; ++eStat)
			{
                pData.m_StatSpecial[(int)eStat] = short.Parse(contents[iIndex++]);
			}

            // Example: weight columns 10, 20, 40, 20, 10 are stored as 10, 30, 70, 90, 100 at
            // indices 0 to 4.
            short iMax = 0;
            for( int i=0; i<(int)BPLAYER_CONDITION_STATE.eBPCS_COUNT; ++i)
            {
                iMax += short.Parse(contents[iIndex++]);
                pData.m_StateCondition[i] = iMax;
            }
			
			m_PlayerStatSpecialTBL.Add(pData.m_UID, pData);
		}

		Debug.LogWarning("-Player m_PlayerStatSpecialTBL Data " + m_PlayerStatSpecialTBL.Count + " Loaded!!");

		streamReader.Close();
		ms.Close();

		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint StatSpecialID,out BPlayerStatSpecial pData)
	{
		if (m_PlayerStatSpecialTBL.TryGetValue(StatSpecialID, out pData) == true)
		{
			return true;
		}
		return false;
	}
}

/*
 * Defines the BPlayer record and a table that loads every player from a comma-separated asset in
 * the "AssetBundle_TBL" bundle into a dictionary keyed by UID. Initialize drives LoadData, which
 * fills the dictionary. FindFromTBL looks up a player by UID. GetRandomPlayer picks one uniformly
 * by walking the dictionary to a random position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;

public class BPlayer
{
    public uint m_UID;
    public ushort m_Year = 1900;
    public ushort m_TeamNo;
    public uint m_FirstName;
    public uint m_LastName;
    public uint m_Name;
    public uint m_InitialName;
    public byte m_BackNo;
    /// <summary>
    /// These initializers only hold until LoadData overwrites them. Numbers read into enum fields
    /// are cast without checking that they name a defined member.
    /// </summary>
    public BPLAYER_DEF_POSITION m_MainPosition = BPLAYER_DEF_POSITION.eBPDP_CATCHER;
    public BPLAYER_SUB_POSITION m_SubPosition = BPLAYER_SUB_POSITION.eBPDP_NONE;
    public string m_Age = string.Empty;
    public BPLAYER_HAND m_Hand;
    public BPLAYER_PITCHER_HAND m_PitcherHand;
    public uint m_HumanKind;
    public uint m_PartsUID;
    public uint m_PositionUID;
    public uint m_StatSpecialUID;
    public uint m_ReportBatterUID;
    public uint m_ReportPitcherUID;
    public string m_Country = string.Empty;
    public float m_Height;
    public float m_weight;
    /// <summary>
    /// Always 18 entries, filled by the loader's fixed loop over 18 consecutive columns.
    /// </summary>
    public float[] m_baseRecord = new float[18];
    public string m_PlayerCheer;
    public uint m_CardLogo;
    public bool m_bSeCard;
    public int m_MonthCard;
    public uint m_DuplicateUID;
    public uint m_SpecialCardString;
    public byte m_Injury;
}

public class BPlayerTBL : ClassObject
{
    Dictionary<uint, BPlayer> m_PlayerTBL;

    public BPlayerTBL()
    {
        m_PlayerTBL = new Dictionary<uint, BPlayer>();
    }

    ~BPlayerTBL()
    {
        m_PlayerTBL = null;
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_TBL;
    }
    private bool LoadData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" BPlayerTBL LoadData Resource Error!!");
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;
        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();

            // Each row needs at least 46 columns: 22 scalar fields, then 18 record values, then
            // six more. There is no quoting, so no field may contain a comma.
            string[] values = strLine.Split(',');

            BPlayer pData = new BPlayer();
            int nIndex = 0;

            pData.m_UID = uint.Parse(values[nIndex++]);
            pData.m_Year = ushort.Parse(values[nIndex++]);
            pData.m_TeamNo = ushort.Parse(values[nIndex++]);
            pData.m_FirstName = uint.Parse(values[nIndex++]);
            pData.m_LastName = uint.Parse(values[nIndex++]);
            pData.m_Name = uint.Parse(values[nIndex++]);
            pData.m_InitialName = uint.Parse(values[nIndex++]);
            pData.m_BackNo = byte.Parse(values[nIndex++]);
            // Enum columns are parsed as int and then cast, so a number outside the enum's defined
            // members is still stored.
            pData.m_MainPosition = (BPLAYER_DEF_POSITION)(int.Parse(values[nIndex++]));
            pData.m_SubPosition = (BPLAYER_SUB_POSITION)(int.Parse(values[nIndex++]));
            pData.m_Age = values[nIndex++];
            pData.m_Hand = (BPLAYER_HAND)(int.Parse(values[nIndex++]));
            pData.m_PitcherHand = (BPLAYER_PITCHER_HAND)(int.Parse(values[nIndex++]));
            pData.m_HumanKind = uint.Parse(values[nIndex++]);
            pData.m_PartsUID = uint.Parse(values[nIndex++]);
            pData.m_PositionUID = uint.Parse(values[nIndex++]);
            pData.m_StatSpecialUID = uint.Parse(values[nIndex++]);
            pData.m_ReportBatterUID = uint.Parse(values[nIndex++]);
            pData.m_ReportPitcherUID = uint.Parse(values[nIndex++]);
            pData.m_Country = values[nIndex++];
            pData.m_Height = float.Parse(values[nIndex++], CultureInfo.InvariantCulture);
            pData.m_weight = float.Parse(values[nIndex++], CultureInfo.InvariantCulture);

            for (int i = 0; i < 18; ++i)
            {
                pData.m_baseRecord[i] = float.Parse(values[nIndex++], CultureInfo.InvariantCulture);
            }

            // Any positive integer sets the flag; zero and negative values clear it.
            pData.m_bSeCard = int.Parse(values[nIndex++]) > 0 ? true : false;
            pData.m_MonthCard = int.Parse(values[nIndex++]);
            // Advances past one column without storing it, so the next read takes the column after
            // the month value.
            nIndex++;
            pData.m_DuplicateUID = uint.Parse(values[nIndex++]);
            pData.m_SpecialCardString = uint.Parse(values[nIndex++]);
            pData.m_Injury = byte.Parse(values[nIndex++]);

            // A duplicate UID makes Dictionary.Add throw ArgumentException and stops the load.
            m_PlayerTBL.Add(pData.m_UID, pData);
        }

        Debug.LogWarning("-Player Data " + m_PlayerTBL.Count + " Loaded!!");

        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    public bool FindFromTBL(uint playerID, out BPlayer pData)
    {
        if (m_PlayerTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so nRandomN runs from 0 to
    /// Count-1. The foreach then returns the entry at that enumeration position, which makes the
    /// walk linear in table size. With an empty table the loop never runs and null is returned.
    /// </summary>
    public BPlayer GetRandomPlayer()
    {
		int nRandomN = (int)UnityEngine.Random.Range( 0, m_PlayerTBL.Count );

		int nCount = 0;
		
		foreach(KeyValuePair<uint, BPlayer> data in m_PlayerTBL)
		{
			if(nCount == nRandomN)
			{
				return data.Value;
			}
			
			nCount++;
		}

		return null;
    }
}

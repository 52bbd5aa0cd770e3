/*
 * Loads per-UID batter report rows from an asset bundle, each holding one byte per BPLAYER_COURSE
 * and one per BPLAYER_PITCH. Once Initialize has run, FindFromTBL returns a row, and GetCourse and
 * GetPitch read single values from it by enum.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BPlayerReportBatter
{
    public uint m_UID;
    public byte[] m_BatterCourse = new byte[(int)BPLAYER_COURSE.eBPC_COUNT];
    public byte[] m_BatterPitch = new byte[(int)BPLAYER_PITCH.eBP_COUNT];

    public BPlayerReportBatter()
	{

	}

    /// <summary>
    /// The enum value is used directly as the index, so eBPC_COUNT or higher throws
    /// IndexOutOfRangeException.
    /// </summary>
    public byte GetCourse(BPLAYER_COURSE bCourse)
    {
        return m_BatterCourse[(int)bCourse];
    }

    public byte GetPitch(BPLAYER_PITCH bPitch)
    {
        return m_BatterPitch[(int)bPitch];
    }

}

public class BPlayerReportBatterTBL : ClassObject 
{
	private Dictionary<uint, BPlayerReportBatter> m_PlayerReportBatterTBL;

	public BPlayerReportBatterTBL()
	{
		m_PlayerReportBatterTBL = new Dictionary<uint, BPlayerReportBatter>();
	}

	~BPlayerReportBatterTBL()
	{
		m_PlayerReportBatterTBL = null;
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_REPORTBATTER_TBL;
	}

	/// <summary>
	/// Row layout is UID, a skipped name column, course values from eBPC_LU up to eBPC_COUNT, then
	/// pitch values from eBP_PITCH1 up to eBP_COUNT. Returns false only for a missing asset; a
	/// short line, a bad field or a repeated UID throws.
	/// </summary>
	bool LoadData(string tblName)
	{
        TextAsset iteminfomationTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (iteminfomationTable == null)
        {
            Debug.LogError(" BPlayerReportBatterTBL LoadData Resource Error!!");
            return false;
        }

		MemoryStream ms = new MemoryStream(iteminfomationTable.bytes);
		StreamReader streamReader = new StreamReader(ms, Encoding.UTF8);

		string lineText = null;

		while (!streamReader.EndOfStream)
		{
			lineText = streamReader.ReadLine();
			string[] contents = lineText.Split(',');

            BPlayerReportBatter pData = new BPlayerReportBatter();

			int iIndex = 0;

			pData.m_UID = uint.Parse(contents[iIndex++]);
			iIndex++;	// name

            for (BPLAYER_COURSE course = BPLAYER_COURSE.eBPC_LU; course < BPLAYER_COURSE.eBPC_COUNT; ++course)
			{
                // byte.Parse accepts only 0 to 255, so a negative or larger value throws.
                pData.m_BatterCourse[(int)course] = byte.Parse(contents[iIndex++]);
			}
            for (BPLAYER_PITCH pitch = BPLAYER_PITCH.eBP_PITCH1; pitch < BPLAYER_PITCH.eBP_COUNT; ++pitch)
			{
                pData.m_BatterPitch[(int)pitch] = byte.Parse(contents[iIndex++]);
			}
			
			m_PlayerReportBatterTBL.Add(pData.m_UID, pData);
		}

		Debug.LogWarning("-Player m_PlayerReportBatterTBL Data " + m_PlayerReportBatterTBL.Count + " Loaded!!");

		streamReader.Close();
		ms.Close();

		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// On a miss returns false and leaves pData null.
	/// </summary>
	public bool FindFromTBL(uint playerID,out BPlayerReportBatter pData)
	{
		if (m_PlayerReportBatterTBL.TryGetValue(playerID, out pData) == true)
		{
			return true;
		}

		return false;
	}
}

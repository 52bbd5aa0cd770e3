/*
 * Follows the batter report loader for pitchers: per-UID rows with one unsigned byte per
 * BPLAYER_COURSE and one signed byte per BPLAYER_PITCH, loaded by Initialize and fetched by
 * FindFromTBL. GetCourseData and GetPitchData then read single values from a row.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;


public class BPlayerReportPitcher
{
	public uint m_UID;

    public byte[] m_PitcherCourse = new byte[(int)BPLAYER_COURSE.eBPC_COUNT];
    /// <summary>
    /// Signed, unlike the course array, so pitch values may be negative, within -128 to 127.
    /// </summary>
    public sbyte[] m_PitcherPitch = new sbyte[(int)BPLAYER_PITCH.eBP_COUNT];


	public BPlayerReportPitcher()
	{
	}

    public byte GetCourseData(BPLAYER_COURSE bCourse)
    {
        return m_PitcherCourse[(int)bCourse];
    }

    /// <summary>
    /// The enum value is the array index; values at or beyond eBP_COUNT throw.
    /// </summary>
    public sbyte GetPitchData(BPLAYER_PITCH bPitch)
    {
        return m_PitcherPitch[(int)bPitch];
    }
}

public class BPlayerReportPitcherTBL : ClassObject 
{
	private Dictionary<uint, BPlayerReportPitcher> m_PlayerReportPitcherTBL;

	public BPlayerReportPitcherTBL()
	{
		m_PlayerReportPitcherTBL = new Dictionary<uint, BPlayerReportPitcher>();
	}

	~BPlayerReportPitcherTBL()
	{
		m_PlayerReportPitcherTBL = null;
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_REPORTPITCHER_TBL;
	}

	/// <summary>
	/// Same column order as the batter report table: UID, a skipped name, course columns from
	/// eBPC_LU, then pitch columns from eBP_PITCH1. Returns false only when the asset is missing;
	/// parse errors, short lines or repeated UIDs throw.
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

            BPlayerReportPitcher pData = new BPlayerReportPitcher();

			int iIndex = 0;

			pData.m_UID = uint.Parse(contents[iIndex++]);
			iIndex++;	// name

            for (BPLAYER_COURSE course = BPLAYER_COURSE.eBPC_LU; course < BPLAYER_COURSE.eBPC_COUNT; ++course)
			{
                pData.m_PitcherCourse[(int)course] = byte.Parse(contents[iIndex++]);
			}
            for (BPLAYER_PITCH pitch = BPLAYER_PITCH.eBP_PITCH1; pitch < BPLAYER_PITCH.eBP_COUNT; ++pitch)
			{
                // sbyte.Parse throws for any value outside -128 to 127.
                pData.m_PitcherPitch[(int)pitch] = sbyte.Parse(contents[iIndex++]);
			}
			
			m_PlayerReportPitcherTBL.Add(pData.m_UID, pData);
		}

		Debug.LogWarning("-Player m_PlayerReportPitcherTBL Data " + m_PlayerReportPitcherTBL.Count + " Loaded!!");

		streamReader.Close();
		ms.Close();

		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// Returns false with a null pData for an unknown UID.
	/// </summary>
	public bool FindFromTBL(uint playerID,out BPlayerReportPitcher pData)
	{
		if (m_PlayerReportPitcherTBL.TryGetValue(playerID, out pData) == true)
		{
			return true;
		}

		return false;
	}
}

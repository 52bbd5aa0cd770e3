/*
 * Reads a per-UID table of short values, one for each BPLAYER_POSITION from eBPP_CATCHER up to
 * eBPP_COUNT, from an asset bundle into BPlayerPosition records. Initialize loads it and
 * FindFromTBL retrieves a record by UID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BPlayerPosition 
{
	public uint m_UID;
	/// <summary>
	/// One slot per BPLAYER_POSITION below eBPP_COUNT; slots before eBPP_CATCHER are not filled by
	/// the loader and stay 0.
	/// </summary>
	public short[] m_Position = new short[(int)BPLAYER_POSITION.eBPP_COUNT];
	
	public BPlayerPosition()
	{

	}

}

public class BPlayerPositionTBL : ClassObject 
{
	private Dictionary<uint, BPlayerPosition> m_PlayerPositionTBL;

	public BPlayerPositionTBL()
	{
		m_PlayerPositionTBL = new Dictionary<uint, BPlayerPosition>();
	}

	~BPlayerPositionTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_POSITION_TBL;
	}

	bool LoadData(string tblName)
	{
        TextAsset iteminfomationTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (iteminfomationTable == null)
        {
            Debug.LogError(" BPlayerPositionTBL LoadData Resource Error!!");
            return false;
        }

		MemoryStream ms = new MemoryStream(iteminfomationTable.bytes);
		StreamReader streamReader = new StreamReader(ms, Encoding.UTF8);

		string lineText = null;

		while (!streamReader.EndOfStream)
		{
			lineText = streamReader.ReadLine();
			string[] contents = lineText.Split(',');

			BPlayerPosition pData = new BPlayerPosition();

			int iIndex = 0;

			pData.m_UID = uint.Parse(contents[iIndex++]);
			// The second column is skipped, so position values begin at the third column.
			iIndex++;	// name

			for (BPLAYER_POSITION position = BPLAYER_POSITION.eBPP_CATCHER; position < BPLAYER_POSITION.eBPP_COUNT; ++position)
			{
				// short.Parse throws on a value outside -32768 to 32767 as well as on a
				// non-numeric field.
				pData.m_Position[(int)position] = short.Parse(contents[iIndex++]);
			}
			
			m_PlayerPositionTBL.Add(pData.m_UID, pData);
		}

		Debug.LogWarning("-Player m_PlayerPosition Data " + m_PlayerPositionTBL.Count + " Loaded!!");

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
	public bool FindFromTBL(uint playerID,out BPlayerPosition pData)
	{
		if (m_PlayerPositionTBL.TryGetValue(playerID, out pData) == true)
		{
			return true;
		}

		return false;
	}
}

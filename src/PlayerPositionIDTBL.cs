/*
 * Loads a three-column table from an asset bundle into a dictionary keyed by a byte ID, each entry
 * holding a full and an initial position string. Initialize must run first; FindFromTBL then
 * returns the entry for an ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BPlayerPositionId 
{
	public byte m_UID;
	public string m_FullPosition;
	public string m_InitialPosition;
	public BPlayerPositionId()
	{
	}
}

public class BPlayerPositionIdTBL : ClassObject 
{
	private Dictionary<byte, BPlayerPositionId> m_BPlayerPositionIdTBL;

	public BPlayerPositionIdTBL()
	{
		m_BPlayerPositionIdTBL = new Dictionary<byte, BPlayerPositionId>();
	}

	~BPlayerPositionIdTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_POSITION_ID_TBL;
	}

	/// <summary>
	/// IDs are parsed as bytes, so each must lie in 0 to 255 or byte.Parse throws, which caps the
	/// table at 256 rows. A repeated ID makes Dictionary.Add throw. The missing-asset log includes
	/// tblName to show which table failed.
	/// </summary>
	bool LoadData(string tblName)
	{
         TextAsset iteminfomationTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

         if (iteminfomationTable == null)
         {
             Debug.LogError(" BPlayerPositionIdTBL LoadData Resource Error!! : " + tblName);
             return false;
         }

		MemoryStream ms = new MemoryStream(iteminfomationTable.bytes);
		StreamReader streamReader = new StreamReader(ms, Encoding.UTF8);
		string lineText = null;

		while (!streamReader.EndOfStream)
		{
			lineText = streamReader.ReadLine();
			string[] contents = lineText.Split(',');

			BPlayerPositionId pData = new BPlayerPositionId();

			int iIndex = 0;

			pData.m_UID = byte.Parse(contents[iIndex++]);
			pData.m_FullPosition=contents[iIndex++];
			pData.m_InitialPosition=contents[iIndex++];

			m_BPlayerPositionIdTBL.Add(pData.m_UID, pData);
		}

		Debug.LogWarning("-Player m_BPlayerPositionIdTBL Data " + m_BPlayerPositionIdTBL.Count + " Loaded!!");

		streamReader.Close();

		ms.Close();

		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// Returns false and a null pData when the ID is absent.
	/// </summary>
	public bool FindFromTBL(byte positionID, out BPlayerPositionId pData)
	{
		if (m_BPlayerPositionIdTBL.TryGetValue(positionID, out pData) == true)
		{
			return true;
		}
		return false;
	}
}

/*
 * Loads defence motion sets from a comma-separated asset. Each row gives an ID followed by a fixed
 * block of 103 motion numbers, stored as a BPartsFormDefence keyed by that ID for lookup through
 * FindFromTBL after Initialize.
 */
using System;
using UnityEngine;
using System.Text;
using System.Security;
using System.IO;
using System.Collections.Generic;

public class BPartsFormDefence
{
	public uint FormDefenceID;
    /// <summary>
    /// The length 103 matches the loop in the loader, and the two counts must change together.
    /// </summary>
    public uint[] DefencemotionList = new uint[103];
};

public class BPartsFormDefenceTBL : ClassObject
{
	private Dictionary<uint, BPartsFormDefence> m_FormDefenceItemTBL;
	
	public BPartsFormDefenceTBL()
	{
		m_FormDefenceItemTBL = new Dictionary<uint, BPartsFormDefence>();
	}
	
	~BPartsFormDefenceTBL()
	{
	}
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_PARTS_FORMDEFENCE_TBL;
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset tblText = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		if (tblText == null)
		{
			Debug.LogError(" BPartsFormDefenceTBL LoadData Resource Error!!");
			return false;
		}
		
		MemoryStream mStream = new MemoryStream(tblText.bytes);
		StreamReader sr = new StreamReader(mStream, Encoding.UTF8);

		if (null != sr)
		{
			string lineString = null;
			while (sr.EndOfStream == false)
			{
				lineString = sr.ReadLine();
				
				string[] vString = lineString.Split(","[0]);
				
				BPartsFormDefence FormDefenceData = new BPartsFormDefence();
				int i = 0;
				FormDefenceData.FormDefenceID = uint.Parse(vString[i++]);
				// Skips the second column unread, so a row needs at least 105 fields: the ID, one
				// ignored field, then 103 motions. Fewer fields throw IndexOutOfRangeException,
				// and extra trailing fields are ignored.
				i++;
                for (int j = 0; j < 103; j++)
                    FormDefenceData.DefencemotionList[j] = uint.Parse(vString[i++]);

				m_FormDefenceItemTBL.Add(FormDefenceData.FormDefenceID, FormDefenceData);
			}
			
			Debug.LogWarning("-Player m_FormDefenceItemTBL Data " + m_FormDefenceItemTBL.Count+ " Loaded!!");
			
			sr.Close();
		}
		
		mStream.Close();
		
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	/// <summary>
	/// pData is null when the ID is absent.
	/// </summary>
	public bool FindFromTBL(uint DefenceID, out BPartsFormDefence pData)
	{
		if (m_FormDefenceItemTBL.TryGetValue(DefenceID, out pData))
			return true;
		
		return false;
	}
}

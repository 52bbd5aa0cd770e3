/*
 * Loads hit motion sets from a comma-separated asset into BPartsFormHit records keyed by their ID,
 * each holding 32 motion numbers. FindFromTBL reads them back after Initialize.
 */
using System;
using UnityEngine;
using System.Text;
using System.Security;
using System.IO;
using System.Collections.Generic;

public class BPartsFormHit
{
	public uint FormHitID;
	/// <summary>
	/// The length 32 must stay equal to the loop bound in LoadData.
	/// </summary>
	public uint[] HitmotionList = new uint[32];
};

public class BPartsFormHitTBL : ClassObject
{
	private Dictionary<uint, BPartsFormHit> m_FormHitItemTBL;
	
	public BPartsFormHitTBL()
	{
		m_FormHitItemTBL = new Dictionary<uint, BPartsFormHit>();
	}
	
	~BPartsFormHitTBL()
	{
	}
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_PARTS_FORMHIT_TBL;
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset tblText = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		if (tblText == null)
		{
			Debug.LogError(" BPartsFormHitTBL LoadData Resource Error!!");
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
				
				BPartsFormHit FormHitData = new BPartsFormHit();
				int i = 0;
				FormHitData.FormHitID = uint.Parse(vString[i++]);
				// The second column is skipped, so motions start at field index 2 and a row needs
				// 34 fields. For example, field 33 fills HitmotionList[31].
				i++;
                for (int j = 0; j < 32; j++)
                    FormHitData.HitmotionList[j] = uint.Parse(vString[i++]);

				// A repeated FormHitID makes Dictionary.Add throw and stops the load.
				m_FormHitItemTBL.Add(FormHitData.FormHitID, FormHitData);
			}
			
			Debug.LogWarning("-Player m_FormHitItemTBL Data " + m_FormHitItemTBL.Count+ " Loaded!!");
			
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
	/// pData comes back null for an unknown ID.
	/// </summary>
	public bool FindFromTBL(uint HitID, out BPartsFormHit pData)
	{
		if (m_FormHitItemTBL.TryGetValue(HitID, out pData))
			return true;
		
		return false;
	}
}

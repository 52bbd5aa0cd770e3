/*
 * Loads pitch motion sets from a comma-separated asset into BPartsFormPitch records keyed by ID,
 * each with 22 motion numbers, for lookup through FindFromTBL once Initialize has run.
 */
using System;
using UnityEngine;
using System.Text;
using System.Security;
using System.IO;
using System.Collections.Generic;

public class BPartsFormPitch
{
	public uint FormPitchID;
	/// <summary>
	/// The 22 here and the loop bound in LoadData must match, or the loader overruns the array or
	/// leaves trailing entries at zero.
	/// </summary>
	public uint[] PitchmotionList = new uint[22];
};

public class BPartsFormPitchTBL : ClassObject
{
	private Dictionary<uint, BPartsFormPitch> m_FormPitchItemTBL;
	
	public BPartsFormPitchTBL()
	{
		m_FormPitchItemTBL = new Dictionary<uint, BPartsFormPitch>();
	}
	
	~BPartsFormPitchTBL()
	{
	}
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_PARTS_FORMPITCH_TBL;
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset tblText = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		if (tblText == null)
		{
			Debug.LogError(" BPartsFormPitchTBL LoadData Resource Error!!");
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
				
				BPartsFormPitch FormPitchData = new BPartsFormPitch();
				int i = 0;
				FormPitchData.FormPitchID = uint.Parse(vString[i++]);
				// Ignores column two, so a row needs 24 fields. A row of exactly 24 fills all 22
				// motions, and anything beyond is dropped.
				i++;
				for (int j = 0; j < 22; j++)
					FormPitchData.PitchmotionList[j] = uint.Parse(vString[i++]);

				m_FormPitchItemTBL.Add(FormPitchData.FormPitchID, FormPitchData);
			}
			
			Debug.LogWarning("-Player m_FormPitchItemTBL Data " + m_FormPitchItemTBL.Count+ " Loaded!!");
			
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
	/// Returns false with pData null when PitchID was never loaded.
	/// </summary>
	public bool FindFromTBL(uint PitchID, out BPartsFormPitch pData)
	{
		if (m_FormPitchItemTBL.TryGetValue(PitchID, out pData))
			return true;
		
		return false;
	}
}

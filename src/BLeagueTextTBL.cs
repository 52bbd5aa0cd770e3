/*
 * Loads a comma-separated text table from the "AssetBundle_TBL" bundle into a dictionary of
 * BCommonHelp entries keyed by UID, then answers lookups by that UID. Initialize must run first;
 * until then FindFromTBL just reports false.
 */
using System;
using UnityEngine;
using System.Text;
using System.Security;
using System.IO;
using System.Collections.Generic;

public class BLeagueTextTBL : ClassObject
{
	private Dictionary<uint, BCommonHelp> m_LeagueTextTBL;
	
	public BLeagueTextTBL()
	{
		m_LeagueTextTBL = new Dictionary<uint, BCommonHelp>();
	}
	
	~BLeagueTextTBL()
	{
	}
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BLEAGUE_TEXT_TBL;
	}
	
	/// <summary>
	/// Each line must be UID,title,description. A comma inside the title or description shifts the
	/// fields, and a repeated UID makes Dictionary.Add throw. Returns false only when the asset is
	/// missing; parse errors throw instead.
	/// </summary>
	private bool LoadData(string tblName)
	{
		TextAsset tblText = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		if (tblText == null)
		{
			Debug.LogError(" BCommonHelpTBL LoadData Resource Error!! : " + tblName);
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
				int i = 0;
				
				BCommonHelp commonHelpTBLData = new BCommonHelp();
				commonHelpTBLData.m_UID = uint.Parse(vString[i++]);
				commonHelpTBLData.m_Title = vString[i++];
				commonHelpTBLData.m_Description = vString[i++];
				
				m_LeagueTextTBL.Add(commonHelpTBLData.m_UID, commonHelpTBLData);
			}
			
			Debug.LogWarning("-Player m_LeagueTextTBL Data " + m_LeagueTextTBL.Count+ " Loaded!!");
			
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
	/// pData is set to null when the ID is absent.
	/// </summary>
	public bool FindFromTBL(uint teamID, out BCommonHelp pData)
	{
		if (m_LeagueTextTBL.TryGetValue(teamID, out pData))
			return true;
		
		return false;
	}
}

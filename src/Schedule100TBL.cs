/*
 * Loads season schedule rows as ScheduleData into a dictionary, then offers both a single lookup
 * and the whole dictionary. Initialize forwards to LoadRuleData. FindFromTBL and GetTBL only read
 * what that load filled.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Schedule100TBL : ClassObject
{
	private Dictionary<uint, ScheduleData> m_List;

	public Schedule100TBL()
	{
		m_List = new Dictionary<uint, ScheduleData>();
	}

	~Schedule100TBL()
	{
		m_List = null;
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_SCHEDULE_100_TBL;
	}

	/////////////////////////////////////////////////////////////////////
	//처리단	
	/////////////////////////////////////////////////////////////////////
	public bool Initialize(string tblName)
	{
		return LoadRuleData(tblName);
	}

	/////////////////////////////////////////////////////////////////////
	//데이타 파일 로딩	
	/////////////////////////////////////////////////////////////////////
	private bool LoadRuleData(string tblName)
	{
		TextAsset pAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if(pAsset == null)
		{
			Debug.LogError(" Schedule100TBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		MemoryStream pStream = new MemoryStream(pAsset.bytes);
		StreamReader pReader = new StreamReader(pStream, Encoding.UTF8);
	
		// Rows are keyed by a counter that starts at 1 for the first line, not by the m_UID
		// column, so FindFromTBL's uid argument is matched against row position; the third line is
		// key 3.
		uint index = 0;
		string sTemp = null;
		while(!pReader.EndOfStream)
		{
			sTemp = pReader.ReadLine();
			string[] splitString = sTemp.Split(new char[]{','});
			
			int i = 0;
			ScheduleData info = new ScheduleData();
			
			index++;

			info.m_UID = uint.Parse(splitString[i++]);
			// Month, day, both teams and the DH value are parsed as bytes, so a value above 255 or
			// below 0 throws OverflowException.
			info.m_Month = byte.Parse(splitString[i++]);
			info.m_Day = byte.Parse(splitString[i++]);
			info.m_AwayTeam = byte.Parse(splitString[i++]);
			info.m_HomeTeam = byte.Parse(splitString[i++]);
			info.m_DH = byte.Parse(splitString[i++]);

			m_List.Add(index, info);
		}

		Debug.LogWarning("-Schedule100TBL " + tblName + " Loaded!!");
		
		pReader.Close();
		pStream.Close();

		return 	true;	
	}

	public bool FindFromTBL(uint uid, out ScheduleData pData)
	{
		if(m_List.TryGetValue(uid, out pData))
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns the live dictionary, so changes made by a caller affect later FindFromTBL results.
	/// </summary>
	public Dictionary<uint, ScheduleData> GetTBL()
	{
		return m_List;
	}
}

/*
 * Loads UID-to-text pairs from a comma-separated asset and serves them as display strings, turning
 * each "^&" marker into a line break on the way out.
 */
using System;
using UnityEngine;
using System.Text;
using System.Security;
using System.IO;
using System.Collections.Generic;

public class BMissionStringTBL : ClassObject
{
	private Dictionary<uint, string> m_CommonStringTBL;
	
	public BMissionStringTBL()
	{
		m_CommonStringTBL = new Dictionary<uint, string>();
	}
	
	~BMissionStringTBL()
	{
	}
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_MISSION_STRING_TBL;
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset tblText = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		if (tblText == null)
		{
			Debug.LogError(" BMissionStringTBL LoadData Resource Error!! : " + tblName);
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
				
				// Only the first two fields are kept, so text containing a comma is cut at that
				// comma. A repeated UID makes Dictionary.Add throw.
				string[] vString = lineString.Split(","[0]);
				int i = 0;
				
				uint stringUID = uint.Parse(vString[i++]);
				string missionString = vString[i++];
				m_CommonStringTBL.Add(stringUID, missionString);
			}
			
			Debug.LogWarning("-Player m_CommonStringTBL Data " + m_CommonStringTBL.Count+ " Loaded!!");
			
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
    /// Missing IDs return the literal "None" instead of null, so callers can display the result
    /// without a check. The stored text keeps its "^&amp;" markers and is converted on every call.
    /// </summary>
    public string GetString(uint stringUID)
    {
        string value;
        if (m_CommonStringTBL.TryGetValue(stringUID, out value))
            return value.Replace("^&", Environment.NewLine);

        return "None";
    }
}

/*
 * Loads stadium rows of ID and name from a comma-separated table into a dictionary. Rows are keyed
 * by their 1-based position in the file, not by m_ID, so the argument to FindFromTBL is a row
 * number.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Stadium
{
	// 데이터
	public	int m_ID;
	public	string m_Name;

	public Stadium()
    {

    }
}

public class StadiumTBL : ClassObject
{
	private Dictionary<int, Stadium> m_List;

	public StadiumTBL()
	{
		m_List = new Dictionary<int, Stadium>();
    }
	~StadiumTBL()
	{
		m_List = null;
	}

	public override int			GetClassType()	{ return (int)CLASS_OBJECT.eCO_STADIUM_TBL; }

	public bool					Initialize(string tblName)	{	return LoadRuleData(tblName);	}

	// TAv Data 로드
	bool	LoadRuleData(string tblName)
	{
		TextAsset binAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		// 로드 실패
		if(binAsset == null)
		{
			Debug.LogError(" StadiumTBL LoadData Resource Error!! : " + tblName );
			return false;
		}
		
		MemoryStream memoryStream = new MemoryStream(binAsset.bytes);
		StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
		
		int index = 0;
		string line = null;
        while (!sr.EndOfStream)
        {
            line = sr.ReadLine();
            string[] stringToken = line.Split(","[0]);
            int iToken = 0;

            Stadium newData = new Stadium();
            // Incremented before use, so the first row is stored under key 1.
            index++;
            
            newData.m_ID = int.Parse(stringToken[iToken++]);
            // The name is the raw second field, so a name containing a comma is cut at that comma.
            newData.m_Name = stringToken[iToken++];

            m_List.Add(index, newData);
        }

		Debug.LogWarning("-Schedule62TBL " + tblName + " Loaded!!");

        sr.Close();
		memoryStream.Close();

		return true;
	}


	/// <summary>
	/// On a miss pData is null and the result is false.
	/// </summary>
	public bool					FindFromTBL(int uid, out Stadium pData)
	{
		if(m_List.TryGetValue(uid, out pData) == true)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the live dictionary, not a copy.
	/// </summary>
	public	Dictionary<int, Stadium>	GetTBL()	{ return m_List; }
};

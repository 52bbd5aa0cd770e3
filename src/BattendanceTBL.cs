/*
 * Loads a comma-separated attendance reward table from the "AssetBundle_TBL" bundle into a fixed
 * month-by-day grid. Initialize only forwards to LoadData. LoadData parses each line into a
 * BattendanceInfo and stores it by month and day. It returns false only when the asset is missing;
 * a malformed row throws instead.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;

/// <summary>
/// One parsed row whose fields follow the eight columns in file order: year, month, day, item, num,
/// Image, ItemDesc, ItemDesc2.
/// </summary>
public class BattendanceInfo
{
	public int year;
	public int month;
	public int day;
	public int item;
	public int num;
	public string Image;
	public int ItemDesc;
	public int ItemDesc2;
}

/// <summary>
/// Attendance rewards indexed by [month - 1, day - 1], so only 12 months of up to 31 days fit.
/// </summary>
public class BattendanceTBL : ClassObject
{
	/// <summary>
	/// Day 32 or later, or month 13, is outside these bounds and throws during loading.
	/// </summary>
	public BattendanceInfo[,] m_TBL = new BattendanceInfo[12,31]; 

	/////////////////////////////////////////////////////////////////////
	//생성자	
	/////////////////////////////////////////////////////////////////////
	public BattendanceTBL()
	{

	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BCOMMON_TBL;
	}

	/////////////////////////////////////////////////////////////////////
	//초기화	
	/////////////////////////////////////////////////////////////////////
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/////////////////////////////////////////////////////////////////////
	//데이타 파일 로딩	
	/////////////////////////////////////////////////////////////////////
	private bool LoadData(string tblName)
	{
		TextAsset pAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if(pAsset == null)
		{
			Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		// The asset bytes are decoded as UTF-8 and read one line at a time; an empty or short line
		// makes int.Parse or the splitString index throw, which aborts the load.
		MemoryStream pStream = new MemoryStream(pAsset.bytes);
		StreamReader pReader = new StreamReader(pStream, Encoding.UTF8);

		string sTemp = null;
		while(!pReader.EndOfStream)
		{
			sTemp = pReader.ReadLine();
			string[] splitString = sTemp.Split(new char[]{','});
			
			int i = 0;
			BattendanceInfo data = new BattendanceInfo();
			data.year = int.Parse(splitString[i++]);	
			data.month = int.Parse(splitString[i++]);	
			data.day = int.Parse(splitString[i++]);	
			data.item = int.Parse(splitString[i++]);	
			data.num = int.Parse(splitString[i++]);	
			data.Image = splitString[i++];	
			data.ItemDesc = int.Parse(splitString[i++]);
			data.ItemDesc2 = int.Parse(splitString[i++]);

			// The year column is not part of the slot, so rows sharing a month and day overwrite
			// each other and the last one read stays; for example month 3, day 5 lands in m_TBL[2,
			// 4].
			m_TBL[data.month - 1, data.day - 1] = data;
		}
		
		Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
		
		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
}

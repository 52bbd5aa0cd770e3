/*
 * Loads one-time popup offers keyed by ID. Each offer has a day and time window, three shop item
 * and count pairs, purchase data and one image name per language slot. GetPopUp returns the row or
 * null. OneTimeInfo.GetImg picks the image for the current language setting.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class OneTimeInfo
{
	public int nID;	
    public int StartDay;
    public int EndDay;
    public int StartTime;
    public int EndTime;
    public ONETIMETYPE eType;
    public int[] ShopID = new int[3];
    public int[] ShopNum = new int[3];
    public int BuyType;	
	public int Buy;		
	public int lapBuy;
	public string code;
	public int miliege;
	public string[] Img = new string[5];
	public int desc;

	/// <summary>
	/// Indexes Img by m_Lang, so the language value must lie in 0 to 4 to match the five image
	/// columns.
	/// </summary>
	public string GetImg()
	{
		return Img[GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang];
	}
}

class OneTimePopUpTBL : ClassObject
{
	private Dictionary<int,OneTimeInfo> m_TBL;
	
	public OneTimePopUpTBL()
	{
		m_TBL = new Dictionary<int,OneTimeInfo>();
	}
	
	~OneTimePopUpTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BCOMMON_TBL;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	private bool LoadData(string tblName)
	{
		TextAsset pAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if(pAsset == null)
		{
			Debug.LogError(" OneTimePopUpTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		MemoryStream pStream = new MemoryStream(pAsset.bytes);
		StreamReader pReader = new StreamReader(pStream, Encoding.UTF8);
		string sTemp = null;
		while(!pReader.EndOfStream)
		{
			sTemp = pReader.ReadLine();
			string[] splitString = sTemp.Split(new char[]{','});

			int i = 0;
			OneTimeInfo info = new OneTimeInfo();
			info.nID = int.Parse(splitString[i++]);
			info.StartDay = int.Parse(splitString[i++]);
			info.EndDay = int.Parse(splitString[i++]);
			info.StartTime = int.Parse(splitString[i++]);
			info.EndTime = int.Parse(splitString[i++]);
			info.eType = (ONETIMETYPE)int.Parse(splitString[i++]);

			// ShopID and ShopNum alternate in the file: id 0, count 0, id 1, count 1, id 2, count
			// 2.
			for(int j = 0; j < 3; j++)
			{
				info.ShopID[j] = int.Parse(splitString[i++]);
				info.ShopNum[j] = int.Parse(splitString[i++]);
			}
			info.BuyType = int.Parse(splitString[i++]);
			info.Buy = int.Parse(splitString[i++]);
			// Steps past the column after Buy without storing it, which keeps code, miliege, the
			// five images and desc at their positions in a 23-column row.
			i++;
			info.code = splitString[i++];  
			info.miliege = int.Parse(splitString[i++]);  

			for(int j = 0; j < 5; j++)
				info.Img[j] = splitString[i++];  
			info.desc = int.Parse(splitString[i++]); 
			// Dictionary.Add throws on a repeated nID, so each ID may appear on only one row.
			m_TBL.Add(info.nID, info);
		}
		
		Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
		
		pReader.Close();
		pStream.Close();
		
		return 	true;	
	}
	
	public OneTimeInfo GetPopUp(int Idx)
	{
		OneTimeInfo item = null;
		if(m_TBL.TryGetValue(Idx, out item))
		{
			return item;
		}
		
		return null;
	}
}

/*
 * Loads banner rows from a comma-separated table into a list and answers queries for texture names
 * and addresses. Results are filtered by the current language setting and a banner kind. The
 * static wrappers fetch the registered table from the level manager and delegate to the instance
 * methods. Single-value getters stop at the first row matching language and kind, while list
 * getters gather every match. In both, rows with BannerType 2 yield no entry.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class bBannerInfo
{

	public int Lang;						// 언어설정	
	public int BannerKind;
	public int BannerType;
	public int BannerNumber;
	/// <summary>
	/// Each row supplies two address and texture pairs, but the query methods read only slot 0.
	/// </summary>
	public string[] address = new string[2];
	public string[] texturename = new string[2];



	public bBannerInfo()
	{
		

	}
};

class bBannerTBL : ClassObject
{
	//tbl내용 리스트로 가지고 있기
	private List<bBannerInfo>	m_TBL;

	public bBannerTBL()
	{
		m_TBL = new List<bBannerInfo>();
	}
	~bBannerTBL()
	{
	}

	public override int			GetClassType()	{ return 0; }

	public bool					Initialize(string tblName)	{	return LoadData(tblName);	}

	/// <summary>
	/// 실제 tbl로딩내용 
	/// </summary>
	/// <param name="tblName">Tbl name.</param>
	bool						LoadData(string tblName)
	{
		TextAsset binAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		
		if (binAsset == null) {
			Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream memoryStream = new MemoryStream(binAsset.bytes);
		StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
		
		string line = null;
		while (!sr.EndOfStream)
		{
			line = sr.ReadLine();
			// Eight fields per row: language, kind, number, type, then the address and texture for
			// slot 0 and for slot 1.
			string[] stringToken = line.Split(","[0]);
			int iIndex = 0;
			
			bBannerInfo info = new bBannerInfo();

			info.Lang = int.Parse(stringToken[iIndex++]);			
			info.BannerKind = int.Parse(stringToken[iIndex++]);
			// The file holds BannerNumber before BannerType, the reverse of the field order
			// declared above.
			info.BannerNumber = int.Parse(stringToken[iIndex++]);
			info.BannerType = int.Parse(stringToken[iIndex++]);
			info.address[0] = stringToken[iIndex++];
			info.texturename[0] = stringToken[iIndex++];

			info.address[1] = stringToken[iIndex++];
			info.texturename[1] = stringToken[iIndex++];


			m_TBL.Add(info);
		}
		Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
		
		sr.Close();
		memoryStream.Close();
		
		return true;
	}

	public string GetTexture(BANNER_KIND kind)
	{
		for (int i=0; i<m_TBL.Count; i++) {
			// The language comes from the game config on every pass, so a language change takes
			// effect on the next call.
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == m_TBL[i].Lang)
			{
				if(m_TBL[i].BannerKind == (int)kind)
				{
					// The first matching row decides the result. If it has type 2, the method
					// returns null without looking at later rows.
					if(m_TBL[i].BannerType == 2)
						return null;
					return m_TBL[i].texturename[0];
				}
			}
		}

		return null;
	}

	
	public List<string> GetTextureList(BANNER_KIND kind)
	{
		List<string> l = new List<string>();
		
		for (int i=0; i<m_TBL.Count; i++) {
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == m_TBL[i].Lang)
			{
				if(m_TBL[i].BannerKind == (int)kind)
				{
					// Unlike GetTexture, a type-2 row is skipped and the scan continues, so the
					// list can be empty but is never null.
					if(m_TBL[i].BannerType == 2)
						continue;
					l.Add(m_TBL[i].texturename[0]);
				}
			}
		}
		
		return l;
	}
	
	public List<string> GetURLList(BANNER_KIND kind)
	{
		List<string> l = new List<string>();
		
		for (int i=0; i<m_TBL.Count; i++) {
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == m_TBL[i].Lang)
			{
				if(m_TBL[i].BannerKind == (int)kind)
				{
					if(m_TBL[i].BannerType == 2)
						continue;
					// Collects slot-0 addresses in file order.
					l.Add(m_TBL[i].address[0]);
				}
			}
		}
		
		return l;
	}

	public string GetURL(BANNER_KIND kind)
	{
		for (int i=0; i<m_TBL.Count; i++) {
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == m_TBL[i].Lang)
			{
				if(m_TBL[i].BannerKind == (int)kind)
				{
					// Same rule as GetTexture: the first matching row ends the search, and type 2
					// gives null.
					if(m_TBL[i].BannerType == 2)
						return null;
					return m_TBL[i].address[0];
				}
			}
		}
		
		// Reached when no row exists for this language and kind.
		return null;
	}

	public static string GetBannerTexture(BANNER_KIND kind)
	{
		bBannerTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BANNER_TBL) as bBannerTBL;
		return pTbl.GetTexture(kind);
	}
	public static List<string> GetBannerTextureList(BANNER_KIND kind)
	{
		bBannerTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BANNER_TBL) as bBannerTBL;
		return pTbl.GetTextureList(kind);
	}
	public static string GetBannerURL(BANNER_KIND kind)
	{
		bBannerTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BANNER_TBL) as bBannerTBL;
		return pTbl.GetURL(kind);
	}
	public static List<string> GetBannerURLList(BANNER_KIND kind)
	{
		bBannerTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BANNER_TBL) as bBannerTBL;
		return pTbl.GetURLList(kind);
	}
};

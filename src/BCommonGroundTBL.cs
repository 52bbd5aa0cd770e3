/*
 * Loads the ground table from the "AssetBundle_TBL" bundle into BCommonGround rows keyed by UID.
 * Static helpers fetch the loaded table from the level manager's table manager on every call and
 * pull one field out of a row. For an unknown UID a helper returns an empty string, or opaque
 * black for the team color, because it checks the out value for null after the lookup. The table
 * must be registered and initialized before any static helper runs, since each helper dereferences
 * the fetched table directly.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;


public class BCommonGround
{
    public UInt32 m_UID;
    public string m_Name;
    public string m_Icon;
    public string m_Resource;
    public string m_Image;    
    /// <summary>
    /// Five string-table IDs per ground, read into slots 0 to 4 and turned into text by
    /// GetGroundInfo.
    /// </summary>
    public UInt32[] m_String = new UInt32[5];
    public string m_HomeTeam1;             // 홈팀1
    public string m_HomeTeam2;             // 홈팀2
    public float m_Length;
    public byte m_Dome;
    public string m_scoreBoard;
    public string m_AIBg;
    public string m_TeamCreateGround;
    /// <summary>
    /// Only r, g and b come from the file, so alpha stays at the 1 set here.
    /// </summary>
    public Color m_TeamColor = new Color(0, 0, 0, 1);
}


public class BCommonGroundTBL : ClassObject
{
	// member data
    private Dictionary<uint, BCommonGround> m_GroundTBL;

    public BCommonGroundTBL()
    {
        m_GroundTBL = new Dictionary<uint, BCommonGround>();
    }

    ~BCommonGroundTBL() 
    {
    }

    // methods
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BCOMMON_GROUND_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (null == textAsset)
        {
            Debug.LogError(" BCommonGroundTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;
        while (reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            // A row needs 21 fields: UID, Name, Icon, Resource, Image, five string IDs, two
            // home-team fields, length, dome flag, AI background, scoreboard, team-create ground,
            // then the red, green and blue color parts.
            string[] dataArray = fileData.Split(new char[] { ',' });

            BCommonGround data = new BCommonGround();
            int dataIndex = 0;

            data.m_UID = uint.Parse(dataArray[dataIndex++]);								// UID
            data.m_Name = dataArray[dataIndex++];				// Name
            data.m_Icon = dataArray[dataIndex++];				// Icon
            data.m_Resource = dataArray[dataIndex++];			// Resource
            data.m_Image = dataArray[dataIndex++];			// Image
            for (int stringIndex = 0; stringIndex < 5; stringIndex++ )
                data.m_String[stringIndex] = uint.Parse(dataArray[dataIndex++]);
            data.m_HomeTeam1 = dataArray[dataIndex++];          // 홈팀1
            data.m_HomeTeam2 = dataArray[dataIndex++];          // 홈팀2
            // Parsed with the invariant culture so the decimal point is '.' on any device locale.
            data.m_Length = float.Parse(dataArray[dataIndex++], CultureInfo.InvariantCulture);
            data.m_Dome = byte.Parse(dataArray[dataIndex++]);
            // #17153 리뉴얼된 AI배경 추가
            data.m_AIBg = dataArray[dataIndex++];
            data.m_scoreBoard = dataArray[dataIndex++];
            data.m_TeamCreateGround = dataArray[dataIndex++];
            data.m_TeamColor.r = float.Parse(dataArray[dataIndex++], CultureInfo.InvariantCulture);
            data.m_TeamColor.g = float.Parse(dataArray[dataIndex++], CultureInfo.InvariantCulture);
            data.m_TeamColor.b = float.Parse(dataArray[dataIndex++], CultureInfo.InvariantCulture);

            // A repeated UID makes Add throw and stops the load.
            m_GroundTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-BCommonGroundTBL Data " + m_GroundTBL.Count + " Loaded!!");

        reader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
	
	public bool FindFromTBL(uint groundID, out BCommonGround pData)
	{
        // TryGetValue leaves pData null on a miss, which is what the static helpers below check
        // for.
        if (m_GroundTBL.TryGetValue(groundID, out pData))
        {
            return true;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<uint, BCommonGround> GetTBL()
    {
        return m_GroundTBL;
    }

    static public string GetGroundName(uint UID)
    {
        BCommonGroundTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        tbl.FindFromTBL(UID, out data);

        if (data == null)
            return string.Empty;

        return data.m_Name;
    }

	static public string GetGroundInfo(uint UID, int idx)
	{
		BCommonGroundTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        tbl.FindFromTBL(UID, out data);
		
		if(data == null)
			return string.Empty;

        // idx indexes the five-slot m_String array, so it must lie in 0 to 4. The ID is resolved
        // through the common string table, which yields an empty string when that ID is absent.
        return BCommonStringTBL.GetStringG(data.m_String[idx]);
	}
    #region #17153 리뉴얼된 AI배경 추가
    static public string GetScoreBaord(uint UID)
    {
        BCommonGroundTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        tbl.FindFromTBL(UID, out data);

        if (data == null)
            return string.Empty;

        return data.m_scoreBoard;
    }

    static public string GetAIBG(uint UID)
    {
        BCommonGroundTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        tbl.FindFromTBL(UID, out data);

        if (data == null)
            return string.Empty;

        return data.m_AIBg;
    }
    #endregion
    #region  #19487 팀 생성 그라운드
    static public string GetTeamCreateGround(uint UID)
    {
        BCommonGroundTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        tbl.FindFromTBL(UID, out data);

        if (data == null)
            return string.Empty;

        return data.m_TeamCreateGround;
    }

    static public Color GetTeamColor(uint UID)
    {
        BCommonGroundTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        tbl.FindFromTBL(UID, out data);

        // This is the same opaque black as the field's default, so an unknown ground looks the
        // same as a row whose file color is black.
        if (data == null)
            return new Color(0, 0, 0, 1);

        return data.m_TeamColor;
    }



    #endregion
};

/*
 * Loads the localized string table, choosing the asset by adding a language suffix from the
 * configured language to the given name. Strings are returned by UID, with "^&" turned into line
 * breaks. GetStringG and GetTipString fetch the table from the level manager's table manager, so
 * it must already be loaded. ReLoad clears the dictionary and loads again, for example after the
 * language changes.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public class BCommonStringTBL : ClassObject
{
	// member data
    private Dictionary<uint, string> m_CommonStringTBL;

    public BCommonStringTBL()
    {
        m_CommonStringTBL = new Dictionary<uint, string>();
    }

    ~BCommonStringTBL()
    {
    }

    // methods
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BCOMMON_STRING_TBL;
    }

    bool LoadData(string tblName)
    {
        // Example: a base name "X" with the language set to KOR loads "X_KOR". A language not
        // listed here keeps the bare name.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == (int)LANGUAGE.ENG)
        {
            tblName += "_ENG";
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == (int)LANGUAGE.KOR)
        {
            tblName += "_KOR";
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == (int)LANGUAGE.CHI)
        {
            tblName += "_CHI";
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == (int)LANGUAGE.JP)
        {
            tblName += "_JP";
        }
        #region #16751 스페인어 추가

        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang == (int)LANGUAGE.ESP)
        {
            tblName += "_ESP";
        }

        #endregion
        return LoadDataEx(tblName);
    }

    /// <summary>
    /// Public, so a caller can load an exact asset name with no language suffix added.
    /// </summary>
    public bool LoadDataEx(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (null == textAsset)
        {
            Debug.LogError(" BCommonStringTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;

        char[] sp = new char[] { ',' };
        int splitSize = 2;

        while (reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            // A count of 2 splits only at the first comma, so the text keeps any commas it
            // contains: "5,a,b" gives UID 5 and text "a,b".
            string[] dataArray = fileData.Split(sp, splitSize);

            int dataIndex = 0;

            uint uiUID = uint.Parse(dataArray[dataIndex++]);
            string strString = dataArray[dataIndex];

            string value;
            // A repeated UID logs an error and returns false at once, leaving the rows read so far
            // in the table.
            if (m_CommonStringTBL.TryGetValue(uiUID, out value))
            {
                Debug.LogError("CommonStringTBL Same Key = " + uiUID);

                return false;
            }

            m_CommonStringTBL.Add(uiUID, strString);
        }

        Debug.LogWarning("-Player m_CommonStringTBL Data " + m_CommonStringTBL.Count + " Loaded!!");

        reader.Close();
        ms.Close();
        return true;
    }

    public bool ReLoad(string tblName)
    {
        // reset
        m_CommonStringTBL.Clear();

        return LoadData(tblName);
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public string GetString(uint stringUID)
    {
        string value;
        if (m_CommonStringTBL.TryGetValue(stringUID, out value))
        {
            // The replacement is applied on every read, not at load, so the stored text keeps the
            // "^&" marker.
            return value.Replace("^&", System.Environment.NewLine);
        }

        // An unknown ID gives an empty string rather than null.
        return string.Format("");
    }

    static public string GetStringG(uint uid)
    {
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        return tbl.GetString(uid);
    }

    static public string GetTipString()
    {
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // Random.Range with ints excludes its upper bound, so the index is one of 1900001 to
        // 1900028.
        int iIndex = UnityEngine.Random.Range(1900001, 1900029);

        return tbl.GetString((uint)iIndex);
    }
};

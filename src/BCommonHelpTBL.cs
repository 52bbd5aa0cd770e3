/*
 * Reads the help table from the "AssetBundle_TBL" bundle into BCommonHelp rows of UID, title and
 * description keyed by UID, and looks a row up by UID. Initialize must run before any lookup.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public class BCommonHelp
{
    public UInt32 m_UID;
    public string m_Title;
    public string m_Description;
}

public class BCommonHelpTBL : ClassObject
{
    // member data
    private Dictionary<uint, BCommonHelp> m_CommonHelpTBL;

    public BCommonHelpTBL()
    {
        m_CommonHelpTBL = new Dictionary<uint, BCommonHelp>();
    }

    ~BCommonHelpTBL()
    {
    }

    // methods
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BCOMMON_HELP_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (null == textAsset)
        {
            Debug.LogError(" BCommonHelpTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;
        while (reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            // The line is split on every comma, so the title and description are one field each; a
            // comma inside the title would shift the description to the next field.
            string[] dataArray = fileData.Split(new char[] { ',' });

            BCommonHelp data = new BCommonHelp();
            int dataIndex = 0;

            data.m_UID = uint.Parse(dataArray[dataIndex++]);
            data.m_Title = dataArray[dataIndex++];
            data.m_Description = dataArray[dataIndex++];

            // A repeated UID makes Add throw and ends the load.
            m_CommonHelpTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-Player m_CommonHelpTBL Data " + m_CommonHelpTBL.Count + " Loaded!!");

        reader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint teamID, out BCommonHelp pData)
    {
        // On a miss TryGetValue sets pData to null, so pData is null for an unknown ID.
        if (m_CommonHelpTBL.TryGetValue(teamID, out pData))
        {
            return true;
        }
        else
        {
            return true;
        }
    }

};

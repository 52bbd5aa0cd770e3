/*
 * Loads tip texts from the "AssetBundle_TBL" bundle into a list in file order and returns one
 * chosen at random. The UID column is parsed but not kept, so tips are addressed only by their
 * position.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public class BCommonTipStringTBL : ClassObject
{
	// member data
    private List<string> m_CommonTipStringTBL;

    public BCommonTipStringTBL()
    {
        m_CommonTipStringTBL = new List<string>();
    }

    ~BCommonTipStringTBL()
    {
    }

    // methods
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BCOMMON_TIP_STRING_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (null == textAsset)
        {
            Debug.LogError(" BCommonTipStringTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;
        while (reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            // The line is split on every comma, so only the text up to the next comma becomes the
            // tip.
            string[] dataArray = fileData.Split(new char[] { ',' });

            int dataIndex = 0;

            uint uiUID = uint.Parse(dataArray[dataIndex++]);
            string strString = dataArray[dataIndex++];

            m_CommonTipStringTBL.Add(strString);
        }

        Debug.LogWarning("-Player m_CommonTipStringTBL Data " + m_CommonTipStringTBL.Count + " Loaded!!");

        reader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public string GetRandomString()
    {
        // Random.Range with ints excludes its upper bound, so the index runs from 0 to Count minus
        // 1.
        int iIndex = UnityEngine.Random.Range(0, m_CommonTipStringTBL.Count);

        return m_CommonTipStringTBL[iIndex];
    }
};

/*
 * Reads a single table version number from a text asset and exposes it through GetTableVersion.
 * Initialize loads the asset. Until then, or if loading fails, the version stays 0.
 */
using UnityEngine;
using System;
using System.IO;

public class BTableVersion : ClassObject
{
    int m_nTableVersion;

    public BTableVersion()
    {
        m_nTableVersion = 0;
    }

    ~BTableVersion()
    {
    }

    public int GetTableVersion() { return m_nTableVersion; }

    #region override Methods

    public override int GetClassType() { return (int)TBL_NAME.eTN_TABLE_VERSION_TBL; }

    #endregion

    #region public

    public bool Initialize(string tblName)
    {
        return LoadVersionData(tblName);
    }
    #endregion

    #region private

    private bool LoadVersionData(string tblName) // 버젼 획드를 불러들인다.
    {
        TextAsset TexTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (TexTable == null)
        {
            Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(TexTable.bytes);
        StreamReader st = new StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (!st.EndOfStream)
        {
            line = st.ReadLine();
            string[] strTok = line.Split(',');

            // Every line overwrites the version with its first cell, so the last line wins. A file
            // with lines "3" and "5,x" leaves 5, and an empty file leaves the value at 0.
            m_nTableVersion = int.Parse(strTok[0]);
        }

        st.Close();
        ms.Close();
        return true;
    }
    #endregion 
}

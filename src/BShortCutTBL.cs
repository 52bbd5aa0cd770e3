/*
 * Loads the shortcut table from a comma-separated text asset into a dictionary keyed by UID and
 * answers two questions about an entry. The static helpers fetch the table registered with the
 * global level manager and then call the private lookups, so Initialize must have run on that
 * registered instance.
 */
using UnityEngine;
using System.Collections.Generic;

using System.IO;
using System;

public class ShortCutData
{
    public int UID;
    public string szName;
    public int nShow;
    public SHORTCUTTYPE eType;
}



public class BShortCutTBL : ClassObject
{
    private Dictionary<int, ShortCutData> m_dicDataList = new Dictionary<int, ShortCutData>();

    public BShortCutTBL()
    {

    }

    // TABALE Geometry를 정의할때, ClassObject의 virtual 함수를 정의해야 한다.
    public override int GetClassType() { return (int)TBL_NAME.eTN_SHORTCUT_TBL; }

    public bool Initialize(string tblName) { return LoadShopData(tblName); }


    //private
    private bool LoadShopData(string tblName) // 획드를 불러들인다.
    {
        TextAsset TexTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (TexTable == null)
        {
            Debug.LogError(" BShortcutTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(TexTable.bytes);
        StreamReader st = new StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (!st.EndOfStream)
        {
            line = st.ReadLine();
            string[] strTok = line.Split(',');

            int nIndex = 0;
            ShortCutData data = new ShortCutData();
            data.UID = int.Parse(strTok[nIndex++]);
            data.szName = strTok[nIndex++];
            data.nShow = int.Parse(strTok[nIndex++]);
            // Each line needs four cells: UID, name, show flag and type code. The type is cast
            // from the raw integer with no check that it is a defined SHORTCUTTYPE.
            data.eType = (SHORTCUTTYPE)(int.Parse(strTok[nIndex++]));
            // A repeated UID throws from Add and stops the load.
            m_dicDataList.Add(data.UID, data);
        }

        return true;
    }

    private SHORTCUTTYPE _GetTypeName(int UID)
    {
        ShortCutData pData = null;
        if (m_dicDataList.TryGetValue(UID, out pData))
        {
            return pData.eType;
        }

        // An unknown UID falls back to NONE instead of throwing.
        return SHORTCUTTYPE.NONE;
    }

    private bool _IsActive(int UID)
    {
        ShortCutData pData = null;
        if (m_dicDataList.TryGetValue(UID, out pData))
        {
            // The show flag is inverted: 0 means active, and any other value, such as 1, means
            // inactive. A UID not in the table also counts as inactive.
            return (pData.nShow == 0) ? true : false;
        }

        return false;
    }

    public static bool IsActive(int UID)
    {
        BShortCutTBL _BShortcutTbl =
          GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHORTCUT_TBL) as BShortCutTBL;

        return _BShortcutTbl._IsActive(UID);
    }

    public static SHORTCUTTYPE GetTypeName(int UID)
    {
        BShortCutTBL _BShortcutTbl =
          GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHORTCUT_TBL) as BShortCutTBL;

        return _BShortcutTbl._GetTypeName(UID);
    }
}

/*
 * Parses a four-column comma-separated table from an asset bundle into BPlayerPartsItem records
 * keyed by UID. Initialize performs the load, and FindFromTBL looks records up by that UID
 * afterwards.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;

using UnityEngine;

using System;

public class BPlayerPartsItem
{
    public uint m_UID;
    public string m_Name;
    public ITEM_EQUIP m_EquipType;
    public string m_MeshName;

    public BPlayerPartsItem()
    {

    }
}

public class BPlayerPartsItemTBL : ClassObject
{
    private Dictionary<uint, BPlayerPartsItem> m_PlayerItemTBL;

    public BPlayerPartsItemTBL()
    {
        m_PlayerItemTBL = new Dictionary<uint, BPlayerPartsItem>();
    }

    ~BPlayerPartsItemTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_PARTSITEM_TBL;
    }

    /// <summary>
    /// Columns are UID, name, equip type as an integer, and mesh name, with extra columns ignored.
    /// Returns false only when the asset is missing; a short line, a bad number or a repeated UID
    /// throws.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset iteminfomationTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (iteminfomationTable == null)
        {
            Debug.LogError(" BPartsItemTBL LoadData Resource Error!!");
            return false;
        }

        MemoryStream ms = new MemoryStream(iteminfomationTable.bytes);
        StreamReader streamReader = new StreamReader(ms, Encoding.UTF8);

        string lineText = null;

        while (!streamReader.EndOfStream)
        {
            lineText = streamReader.ReadLine();
            string[] contents = lineText.Split(',');

            BPlayerPartsItem pData = new BPlayerPartsItem();

            int iIndex = 0;

            pData.m_UID = uint.Parse(contents[iIndex++]);
            pData.m_Name = contents[iIndex++];
            // The cast turns any parsed int into ITEM_EQUIP, including values that match no named
            // member.
            pData.m_EquipType = (ITEM_EQUIP)(int.Parse(contents[iIndex++]));
            pData.m_MeshName = contents[iIndex++];
            
            m_PlayerItemTBL.Add(pData.m_UID, pData);
        }

        Debug.LogWarning("-Player m_PlayerItemTBL Data " + m_PlayerItemTBL.Count + " Loaded!!");

        streamReader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The argument is matched against item UIDs; on a miss pData is null and false is returned.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerPartsItem pData)
    {
        if (m_PlayerItemTBL.TryGetValue(playerID, out pData) == true)
        {
            return true;
        }

        return false;
    }

}

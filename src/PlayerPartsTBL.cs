/*
 * Turns a comma-separated asset-bundle table into BPlayerParts records keyed by UID, each with a
 * body type, a motion file name, four form values, three style bytes, two equipment arrays indexed
 * by ITEM_EQUIP and a texture name. Initialize must run first; FindFromTBL then reads the filled
 * dictionary.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;

using UnityEngine;

public class BPlayerParts
{
    public uint m_UID;
    public uint m_BodyType;
    public string m_MotionFileNmae;
    public int m_FormHit;
    public int m_FormHit2;
    public int m_FormThrow;
    public int m_FormDefence;
    public string m_PartsNameTexture;
    public byte m_bShirtsStyle;
    public byte m_bPantsStyle;
    public byte m_bCapStyle;

    /// <summary>
    /// Both arrays have eIE_MAX entries, indexed by ITEM_EQUIP.
    /// </summary>
    public int[] m_AtkEquip = new int[(int)ITEM_EQUIP.eIE_MAX];
    public int[] m_defEquip = new int[(int)ITEM_EQUIP.eIE_MAX];

    public BPlayerParts()
    {

    }
}


public class BPlayerPartsTBL : ClassObject
{
    private Dictionary<uint, BPlayerParts> m_PlayerPartsTBL;

    public BPlayerPartsTBL()
    {
        m_PlayerPartsTBL = new Dictionary<uint, BPlayerParts>();
    }

    ~BPlayerPartsTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_PARTS_TBL;
    }

    /// <summary>
    /// Row layout: UID, a skipped name column, body type, motion file name, four int form values,
    /// three byte styles, the attack and defence equipment columns, and the texture name last.
    /// Returns false only for a missing asset; a short line, an unparsable field or a repeated UID
    /// throws.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset iteminfomationTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (iteminfomationTable == null)
        {
            Debug.LogError(" BPlayerPartsTBL LoadData Resource Error!!");
            return false;
        }

        MemoryStream ms = new MemoryStream(iteminfomationTable.bytes);
        StreamReader streamReader = new StreamReader(ms, Encoding.UTF8);

        string lineText = null;

        while (!streamReader.EndOfStream)
        {
            lineText = streamReader.ReadLine();
            string[] contents = lineText.Split(',');

            BPlayerParts pData = new BPlayerParts();

            int iIndex = 0;

            pData.m_UID = uint.Parse(contents[iIndex++]);
            iIndex++;	// parts name
            pData.m_BodyType = uint.Parse(contents[iIndex++]);
            pData.m_MotionFileNmae = contents[iIndex++];
            pData.m_FormHit = int.Parse(contents[iIndex++]);
            pData.m_FormHit2 = int.Parse(contents[iIndex++]);
            pData.m_FormThrow = int.Parse(contents[iIndex++]);
            pData.m_FormDefence = int.Parse(contents[iIndex++]);
            // byte.Parse throws for values outside 0 to 255, so the style columns must stay in
            // that range.
            pData.m_bShirtsStyle = byte.Parse(contents[iIndex++]);
            pData.m_bPantsStyle = byte.Parse(contents[iIndex++]);
            pData.m_bCapStyle = byte.Parse(contents[iIndex++]);

            // The attack set starts at eIE_BODY and the defence set at eIE_FACE, so each reads
            // eIE_MAX minus its start index columns; changing either start changes how many
            // columns are consumed.
            for (ITEM_EQUIP kind = ITEM_EQUIP.eIE_BODY; kind < ITEM_EQUIP.eIE_MAX; ++kind)
            {
                pData.m_AtkEquip[(int)kind] = int.Parse(contents[iIndex++]);
            }
            // Slots before each loop's start index keep the default 0 from the field initializer.
            for (ITEM_EQUIP kind = ITEM_EQUIP.eIE_FACE; kind < ITEM_EQUIP.eIE_MAX; ++kind)
            {
                pData.m_defEquip[(int)kind] = int.Parse(contents[iIndex++]);
            }
               
            // Read after both equipment loops, so its column position depends on the two loops'
            // start indices.
            pData.m_PartsNameTexture = contents[iIndex++];
            
            m_PlayerPartsTBL.Add(pData.m_UID, pData);
        }

        Debug.LogWarning("-Player m_PlayerPartsTBL Data " + m_PlayerPartsTBL.Count + " Loaded!!");

        streamReader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// On a miss TryGetValue leaves pData null, so an unknown UID yields a null pData.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerParts pData)
    {
        if (m_PlayerPartsTBL.TryGetValue(playerID, out pData) == true)
        {
            return true;
        }
        else
        {
            return true;
        }
    }
}

/*
 * Loads team colour rows (UID, name, red, green, blue) from a comma-separated bundle asset into a
 * dictionary keyed by UID, for lookup through FindFromTBL once Initialize has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;


public class BPlayerTeamColor
{
    public uint m_UID;
    public string m_Name;
    /// <summary>
    /// The defaults of 1.0 give white until a loaded row replaces them; the loader sets all three
    /// channels from the file.
    /// </summary>
    public float m_RValue = 1.0f;
    public float m_GValue = 1.0f;
    public float m_BValue = 1.0f;
}

public class BPlayerTeamColorTBL : ClassObject
{
    Dictionary<uint, BPlayerTeamColor> m_PlayerTeamColorTBL;

    public BPlayerTeamColorTBL()
    {
        m_PlayerTeamColorTBL = new Dictionary<uint, BPlayerTeamColor>();
    }

    ~BPlayerTeamColorTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_TEAM_COLOR_TBL;
    }


    private bool LoadData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" BPlayerTeamColorTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;
        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();

            // Each line needs five comma-separated fields. The three colour values are parsed with
            // the invariant culture, so '.' is the decimal separator.
            string[] values = strLine.Split(',');


            BPlayerTeamColor pData = new BPlayerTeamColor();

            int nIndex = 0;
            pData.m_UID = uint.Parse(values[nIndex++]);
            pData.m_Name = values[nIndex++];
            pData.m_RValue = float.Parse(values[nIndex++], CultureInfo.InvariantCulture);
            pData.m_GValue = float.Parse(values[nIndex++], CultureInfo.InvariantCulture);
            pData.m_BValue = float.Parse(values[nIndex++], CultureInfo.InvariantCulture);

            // A repeated UID makes Dictionary.Add throw and ends the load early.
            m_PlayerTeamColorTBL.Add(pData.m_UID, pData);
        }

        Debug.LogWarning("-Player m_PlayerTeamColorTBL Data " + m_PlayerTeamColorTBL.Count + " Loaded!!");

        sr.Close();
        ms.Close();

        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// pData is null when the UID is not present.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerTeamColor pData)
    {
        if (m_PlayerTeamColorTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return true;
    }   
}

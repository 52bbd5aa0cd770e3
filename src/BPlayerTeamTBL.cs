/*
 * Loads team display data from a comma-separated bundle asset into a dictionary keyed by UID. Each
 * row is a name plus a set of icon, background and name-bar asset strings. Initialize fills the
 * dictionary through LoadData and FindFromTBL reads it. Every field except the UID is kept as a
 * raw string.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;


public class BPlayerTeam
{
    public uint m_UID;
    public string m_Name;
    public string m_BigIcon;
    public string m_MidIcon;
    public string m_BigMidIcon;
    public string m_SmallIcon;
    public string m_BackGround;

    public string m_InitialIcon;
	
    public string m_MiniIcon;

    public string m_PostSeasonIcon;

    public string m_NewIcon;
    public string m_NewIcon_S;
    public string m_NewIcon_M;
    public string m_NewIcon_L;

	public string m_PlayerCardNameBar;
};

public class BPlayerTeamTBL : ClassObject
{
    Dictionary<uint, BPlayerTeam> m_PlayerTeamTBL;

    public BPlayerTeamTBL()
    {
        m_PlayerTeamTBL = new Dictionary<uint, BPlayerTeam>();
    }

    ~BPlayerTeamTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_TEAM_TBL;
    }


    private bool LoadData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" BPartsItemTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;
        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();

            // Each line needs 15 fields, with no quoting. Unlike the other loaders, this one logs
            // nothing on success.
            string[] values = strLine.Split(',');


            BPlayerTeam pData = new BPlayerTeam();

            int nIndex = 0;
            // The column order differs from the field declaration order: small icon follows big
            // icon, then big-mid and mid. Edits to the file must follow this read order, not the
            // class layout.
            pData.m_UID			        = uint.Parse(values[nIndex++]);
            pData.m_Name		        = values[nIndex++];
            pData.m_BigIcon		        = values[nIndex++];
            pData.m_SmallIcon           = values[nIndex++];
            pData.m_BigMidIcon          = values[nIndex++];
            pData.m_MidIcon             = values[nIndex++];
            pData.m_InitialIcon         = values[nIndex++];
            pData.m_BackGround          = values[nIndex++];
            pData.m_MiniIcon            = values[nIndex++];
            pData.m_PostSeasonIcon      = values[nIndex++];
            pData.m_NewIcon             = values[nIndex++];
            pData.m_NewIcon_S           = values[nIndex++];
            pData.m_NewIcon_M           = values[nIndex++];
            pData.m_NewIcon_L           = values[nIndex++];
            pData.m_PlayerCardNameBar   = values[nIndex++];

            // A duplicate UID makes Dictionary.Add throw and ends the load.
            m_PlayerTeamTBL.Add(pData.m_UID, pData);
        }

        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// pData comes back null when the UID is absent.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerTeam pData)
    {
        if (m_PlayerTeamTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return true;
    }
}

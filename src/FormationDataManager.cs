/*
 * Holds defensive formations in a dictionary keyed by ID; each formation is an ID, a name, a map
 * icon and nine field positions. Initialize builds the dictionary and fills it from a
 * comma-separated table in an asset bundle. FindDefShiftData looks formations up by ID.
 * LoadDefShiftData can add three hard-coded formations to the same dictionary.
 */
using System.IO;
using System;
using UnityEngine;
using System.Collections.Generic;

#region class FormationData

public class FormationData
{

    public uint m_ID;
    public string m_Name;
    public string m_MapIcon;

    public Vector3[] m_Position;

    public FormationData()
    {
        // Nine slots, all zero until set; LoadFormationDataTBL writes every slot from a table row.
        m_Position = new Vector3[9];
    }

    ~FormationData()
    {

    }

    public void SetID(uint ID)
    {
        m_ID = ID;
    }

    public uint GetID()
    {
        return m_ID;
    }

    public void SetName(string name)
    {
        m_Name = name;
    }

    public void SetMapIcon(string name)
    {
        m_MapIcon = name;
    }
    public string GetMapIcon()
    {
        return m_MapIcon;
    }
    public string GetName()
    {
        return m_Name;
    }

    /// <summary>
    /// The role value cast to int indexes the nine-entry array, so only roles that map to 0 through
    /// 8 fit; any other role throws IndexOutOfRangeException.
    /// </summary>
    public void SetPosition(AIDEF_PLAYER_ROLE2 aiPlayerRole, Vector3 Pos)
    {
        m_Position[(int)aiPlayerRole] = Pos;
    }

    public Vector3 GetPosition(AIDEF_PLAYER_ROLE2 aiPlayerRole)
    {
        return (Vector3)m_Position[(int)aiPlayerRole];
    }
};
#endregion


public class FormationDataManager
{
    /// <summary>
    /// Keyed by formation ID. Add throws on a repeated ID, so IDs must be unique across the table
    /// and the hard-coded sets.
    /// </summary>
    Dictionary<uint, FormationData> m_FormationTBL;


    public FormationDataManager()
    {
    }

    ~FormationDataManager()
    {

    }

    /// <summary>
    /// Reports true whatever LoadFormationDataTBL returns; a malformed table shows up as an
    /// exception from its parsing instead.
    /// </summary>
    public bool Initialize()
    {
        m_FormationTBL = new Dictionary<uint, FormationData>();

        LoadFormationDataTBL();

        return true;
    }

    /// <summary>
    /// Three fixed formations with every y at 0. IDs 1000000 and 1000001 share the catcher, pitcher
    /// and infield spots and differ only in outfield depth: left field z is 65.74 against 55.74,
    /// center 88.12 against 80.12, and right 71.7 against 60.7. If the dictionary already holds any
    /// of these IDs, Add throws ArgumentException.
    /// </summary>
    bool LoadDefShiftData()
    {
        FormationData formationData = new FormationData();

        formationData.SetID(1000000);
        formationData.SetName("BasicForm");

        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CATCHER, new Vector3(0, 0, -1.8f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER, new Vector3(0, 0, +18.44f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_FBMAN, new Vector3(+17.17f, 0, +25.6f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SBMAN, new Vector3(+7.93f, 0, +36.3f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_TBMAN, new Vector3(-18.76f, 0, +25.97f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN, new Vector3(-9.53f, 0, +36.2f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_LFMAN, new Vector3(-35.11f, 0, +65.74f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN, new Vector3(-1.14f, 0, +88.12f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_RFMAN, new Vector3(+39.1f, 0, +71.7f));

        m_FormationTBL.Add(formationData.GetID(), formationData);

        formationData = new FormationData();

        formationData.SetID(1000001);
        formationData.SetName("1BasicForm");

        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CATCHER, new Vector3(0, 0, -1.8f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER, new Vector3(0, 0, +18.44f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_FBMAN, new Vector3(+17.17f, 0, +25.6f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SBMAN, new Vector3(+7.93f, 0, +36.3f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_TBMAN, new Vector3(-18.76f, 0, +25.97f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN, new Vector3(-9.53f, 0, +36.2f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_LFMAN, new Vector3(-35.11f, 0, +55.74f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN, new Vector3(-1.14f, 0, +80.12f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_RFMAN, new Vector3(+39.1f, 0, +60.7f));

        m_FormationTBL.Add(formationData.GetID(), formationData);

        formationData = new FormationData();

        formationData.SetID(2000001);
        formationData.SetName("HomeRunForm");

        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CATCHER, new Vector3(0.9424758f, 0, -3.188654f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER, new Vector3(5.081611f, 0, +18.82318f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_FBMAN, new Vector3(21.55438f, 0, +21.36527f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SBMAN, new Vector3(15.86009f, 0, +41.90538f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_TBMAN, new Vector3(-22.63295f, 0, +22.25622f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN, new Vector3(-2.745117f, 0, +45.47607f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_LFMAN, new Vector3(-45.2176f, 0, +77.04854f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN, new Vector3(-1.053737f, 0, +94.52615f));
        formationData.SetPosition(AIDEF_PLAYER_ROLE2.eADPR_RFMAN, new Vector3(50.62738f, 0, +78.17612f));

        m_FormationTBL.Add(formationData.GetID(), formationData);

        return true;
    }



    /// <summary>
    /// Each line is one formation: ID, name, map icon, then nine x,z pairs, which is 21
    /// comma-separated fields in all; y is set to 0. Extra fields are ignored, and too few fields
    /// throw IndexOutOfRangeException. A blank line fails in uint.Parse, so every line up to the
    /// end of the stream must be a full record.
    /// </summary>
    bool LoadFormationDataTBL()
    {
        TextAsset file = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/BDefenceFormation") as TextAsset;

        char[] delimiteds = new char[] { ',' };

        MemoryStream memStream = new MemoryStream(file.bytes);
        StreamReader reader = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string strLine = null;
        string[] strList = null;

        FormationData data = null;

        while (!reader.EndOfStream)
        {
            strLine = reader.ReadLine();

            strList = strLine.Split(delimiteds);

            int iStr = 0;

            data = new FormationData();

            data.m_ID = uint.Parse(strList[iStr++]);
            data.m_Name = strList[iStr++];
            data.m_MapIcon = strList[iStr++];

            // 플레이어 9명 위치
            for (int j = 0; j < 9; ++j)
            {
                // Player j reads fields 3 + 2j and 4 + 2j, so j = 0 uses fields 3 and 4 and j = 8
                // uses fields 19 and 20.
                data.m_Position[j].x = float.Parse(strList[iStr++], System.Globalization.CultureInfo.InvariantCulture);
                data.m_Position[j].y = 0;
                data.m_Position[j].z = float.Parse(strList[iStr++], System.Globalization.CultureInfo.InvariantCulture);
            }

            m_FormationTBL.Add(data.m_ID, data);
        }


        Debug.LogWarning("-Player BDefenceFormationTBL Data " + m_FormationTBL.Count + " Loaded!!");
        // Closing the reader already closes memStream; the second Close has no further effect.
        reader.Close();
        memStream.Close();

        return true;
    }

    /// <summary>
    /// On a miss, TryGetValue leaves pData null and the method returns false.
    /// </summary>
    public bool FindDefShiftData(uint ID, out FormationData pData)
    {
        if (m_FormationTBL.TryGetValue(ID, out pData))
        {
            return true;
        }
        return false;
    }
}

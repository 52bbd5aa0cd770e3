/*
 * Loads team groups, each an ID with 30 team UIDs, from a comma-separated table into a dictionary
 * keyed by group ID. Initialize must run before FindFromTBL or GetCount return anything useful.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class BTeamGroup
{
    public int		m_UID;
    /// <summary>
    /// Null until the loader assigns a fresh 30-entry array.
    /// </summary>
    public UInt32[]	m_TeamUID;
}


public class BTeamGroupTBL : ClassObject
{
    Dictionary<int, BTeamGroup> m_TeamGroupTBL;

    public BTeamGroupTBL()
    {
        m_TeamGroupTBL = new Dictionary<int, BTeamGroup>();
    }
    ~BTeamGroupTBL()
    {
    }

    #region override Methods

    public override int GetClassType() { return (int)TBL_NAME.eTN_TEAM_GROUP_TBL; }

    #endregion override Methods

    /// <summary>
    /// 획드를 불러들인다.
    /// </summary>
    /// <param name="tblName"></param>
    /// <returns></returns>
    private bool LoadData(string tblName) // 획드를 불러들인다.
    {
        TextAsset TexTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (TexTable == null)
        {
            Debug.LogError(" BTeamGroupTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(TexTable.bytes);
        StreamReader st = new StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (!st.EndOfStream)
        {
            line = st.ReadLine();
            // Each line needs 31 cells: the group ID followed by 30 team UIDs. Fewer cells throw
            // from the array index, and a blank team cell throws from uint.Parse.
            string[] strTok = line.Split(',');

            BTeamGroup TeamGroup = new BTeamGroup();
            {
                int i = 0;

                TeamGroup.m_UID = int.Parse(strTok[i++]);
				// A new array is made per row, so groups never share their team lists.
				TeamGroup.m_TeamUID = new uint[30];
                for (int j = 0; j < 30; ++j)
                {
                    TeamGroup.m_TeamUID[j] = uint.Parse(strTok[i++]);
                }
            }

            // A repeated group ID throws from Add.
            m_TeamGroupTBL.Add(TeamGroup.m_UID, TeamGroup);
        }
        Debug.LogWarning("-m_TeamGroupTBL Data " + m_TeamGroupTBL.Count + " Loaded!!");

        st.Close();
        ms.Close();

        return true;
    }

    #region public Methods

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(int index, out BTeamGroup pData)
    {
        // pData comes back null for an unknown index.
        if (m_TeamGroupTBL.TryGetValue(index, out pData))
            return true;

        return false;
    }


    public int GetCount()
    {
        return m_TeamGroupTBL.Count;
    }

    #endregion public Methods


}

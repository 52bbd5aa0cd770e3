/*
 * Loads team rows from a comma-separated table into a dictionary keyed by team UID and offers
 * lookups by UID. Each row carries team identity, home and away uniform IDs, a home ground, four
 * state values, and two lineup sets: the plain ones and the NDH-prefixed ones. The static helpers
 * reach the table through the global level manager. When a UID is missing they log an error and
 * return an empty string, null or 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class BTeam
{	
	/// <summary>
	/// Parsed as a byte, so team UIDs must lie between 0 and 255, although the table dictionary is
	/// keyed by uint.
	/// </summary>
	public	byte	m_UID;
	public	short	m_Year;
	public	byte	m_Team;
	public	string	m_Name;
	public	string	m_Gallery;
	public	string	m_Flag;
	public	uint	m_HomeUniform;
	public	uint	m_AwayUniform;
	public	uint	m_HomeGround;
	public byte m_State_Batting;
	public byte m_State_Pitching;
	public byte m_State_Defence;
	public byte m_State_Running;
    public byte m_TeamCheerCount;

	/// <summary>
	/// Nine batting slots. Index j here pairs with index j of m_BatterPosition.
	/// </summary>
	public	uint[]	m_StartingBatterLineUp = new uint[9];
	public 	BPLAYER_DEF_POSITION[]	m_BatterPosition = new BPLAYER_DEF_POSITION[9];

	public	uint[]	m_NDHStartingBatterLineUp = new uint[9];
	public 	BPLAYER_DEF_POSITION[]	m_NDHBatterPosition = new BPLAYER_DEF_POSITION[9];

	public	uint[]	m_StartingPitcher = new uint[5];
	public	uint[]	m_PitcherPosition = new uint[5];
	public	uint[]	m_SubBatter = new uint[5];
	/// <summary>
	/// Has six slots, against five in m_SubBatter.
	/// </summary>
	public	uint[]	m_NDHSubBatter = new uint[6];
	public	uint[]	m_SubPitcher = new uint[6];
    public string[] m_TeamCheer = new string[5];
}


public class BTeamTBL : ClassObject
{
	Dictionary<uint, BTeam> m_TeamTBL;

	public BTeamTBL()
	{
		m_TeamTBL = new Dictionary<uint, BTeam>();
	}
	~BTeamTBL()
	{
	}

	#region override Methods

	public override int GetClassType() { return (int)TBL_NAME.eTN_TEAM_TBL; }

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
            Debug.LogError(" BTeamTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        
        MemoryStream ms = new MemoryStream(TexTable.bytes);
        StreamReader st = new StreamReader(ms, System.Text.Encoding.UTF8);

		string line = null;
		while (!st.EndOfStream)
		{
			line = st.ReadLine();
			// Each line holds 71 cells in a fixed order, consumed through i. A missing cell, or a
			// non-numeric cell in a numeric column, throws and ends the load.
			string[] strTok = line.Split(',');

			BTeam EventData = new BTeam();
			{
				int i = 0;
				
				EventData.m_UID = byte.Parse(strTok[i++]);
				EventData.m_Year = short.Parse(strTok[i++]);
				EventData.m_Team = byte.Parse(strTok[i++]);
				EventData.m_Name = strTok[i++];
				EventData.m_Gallery = strTok[i++];
				EventData.m_Flag = strTok[i++];
				EventData.m_HomeUniform = uint.Parse(strTok[i++]);
				EventData.m_AwayUniform = uint.Parse(strTok[i++]);
				EventData.m_HomeGround = uint.Parse(strTok[i++]);
				EventData.m_State_Batting = byte.Parse(strTok[i++]);
				EventData.m_State_Pitching = byte.Parse(strTok[i++]);
				EventData.m_State_Defence = byte.Parse(strTok[i++]);
				EventData.m_State_Running = byte.Parse(strTok[i++]);

				// In the file, positions come before the lineup, the reverse of the field
				// declarations.
				for (int j = 0; j < 9; j++)
				{
					EventData.m_BatterPosition[j] = (BPLAYER_DEF_POSITION)uint.Parse(strTok[i++]);
				}
			
				for (int j = 0; j < 9; j++)
				{
					EventData.m_StartingBatterLineUp[j] = uint.Parse(strTok[i++]);
				}

				for (int k = 0; k < 5; k++)
				{
					EventData.m_StartingPitcher[k] = uint.Parse(strTok[i++]);
				}

                // An empty substitute slot is written as -1 in the file and stored as 0, since the
                // arrays are unsigned. For example, cells "12,-1" become 12 and 0.
                int Value;
                for (int k = 0; k < 5; k++)
                {
                    Value = int.Parse(strTok[i++]);
                    if (Value == -1)
                        Value = 0;

                    EventData.m_SubBatter[k] = (uint)Value;
                }

                for (int k = 0; k < 6; k++)
				{
					Value = int.Parse(strTok[i++]);
                    if (Value == -1)
                        Value = 0;

                    EventData.m_SubPitcher[k] = (uint)Value;
				}


                // The NDH set follows: nine positions, nine lineup IDs, then six substitute
                // batters with the same -1 to 0 rule.
                for (int j = 0; j < 9; j++)
                {
                    EventData.m_NDHBatterPosition[j] = (BPLAYER_DEF_POSITION)uint.Parse(strTok[i++]);
                }

                for (int j = 0; j < 9; j++)
                {
                    EventData.m_NDHStartingBatterLineUp[j] = uint.Parse(strTok[i++]);
                }

                for (int j = 0; j < 6; j++)
                {
                    Value = int.Parse(strTok[i++]);
                    if (Value == -1)
                        Value = 0;

                    EventData.m_NDHSubBatter[j] = (uint)Value;
                }
			}

			// Keyed by the byte UID widened to uint. A repeated UID throws from Add.
			m_TeamTBL.Add(EventData.m_UID, EventData);
		}
		Debug.LogWarning("-Player m_TeamTBL Data " + m_TeamTBL.Count + " Loaded!!");

        st.Close();
        ms.Close();

		return true;
	}
	#region public Methods

	public bool Initialize( string tblName )
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint teamID, out BTeam pData)
	{
		if( m_TeamTBL.TryGetValue(teamID, out pData) )
			return true;

		return false;
	}

    public Dictionary<uint, BTeam> GetTBL()
    {
        return m_TeamTBL;
    }

    /// <summary>
    /// A missing UID logs an error and returns an empty string rather than null.
    /// </summary>
    public static string GetTeamName(uint UID)
    {
        BTeamTBL g_CommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam _CommonInfo = null;
        if (g_CommonTBL.FindFromTBL(UID, out _CommonInfo) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + UID);
            return string.Empty;
        }

        return _CommonInfo.m_Name;
    }

    public static BTeam GetTeam(uint UID)
    {
        BTeamTBL g_CommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam _CommonInfo = null;
        if (g_CommonTBL.FindFromTBL(UID, out _CommonInfo) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + UID);
            return null;
        }

        return _CommonInfo;
    }


    /// <summary>
    /// Returns 0 for a missing UID, which callers cannot tell apart from a row whose home ground is
    /// 0.
    /// </summary>
    public static uint GetGroundIdx(uint UID)
    {
        BTeamTBL g_CommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam _CommonInfo = null;
        if (g_CommonTBL.FindFromTBL(UID, out _CommonInfo) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + UID);
            return 0;
        }

        return _CommonInfo.m_HomeGround;
    }

    /// <summary>
    /// Gives the home uniform ID, or 0 with a logged error for a missing UID. m_AwayUniform is not
    /// returned by any of these helpers.
    /// </summary>
    public static uint GetUniformID(uint UID)
    {
        BTeamTBL g_CommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam _CommonInfo = null;
        if (g_CommonTBL.FindFromTBL(UID, out _CommonInfo) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + UID);
            return 0;
        }

        return _CommonInfo.m_HomeUniform;
    }

	#endregion public Methods

}

/*
 * Builds league goal records from CSV rows into a dictionary keyed by UID. The goal column is read
 * according to the goal type parsed just before it. That column therefore lands in either
 * m_GoalFloat or m_GoalInt, and the other field stays 0, so consumers must check m_GoalType to
 * know which one to read. m_BeginIndex keeps the first loaded UID.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

public class BLeagueGoal
{
    public uint m_UID;
    public int m_Season;
    public int m_Type;
    public int m_Setting;
    public int m_StringID;
    public int m_GoalType;
    public float m_GoalFloat;
    public int m_GoalInt;
    public int m_GoalNum;
    public uint m_RewardItemUID;
    public uint m_RewardItemCount;
}

public class BLeagueGoalTBL : ClassObject
{
    private Dictionary<uint, BLeagueGoal> m_BLeagueGoalTBL;
    public uint m_BeginIndex = 0;
    public BLeagueGoalTBL()
    {
        m_BLeagueGoalTBL = new Dictionary<uint, BLeagueGoal>();
    }
    ~BLeagueGoalTBL()
    {
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BLEAGUE_GOAL_TBL; }

    private bool LoadData(string tblName)
    {
        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BCommonHelpTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string Line = null;
        while (sr.EndOfStream == false)
        {

            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');

            BLeagueGoal data = new BLeagueGoal();

            int i = 0;
            data.m_UID = uint.Parse(Temp[i++]);
            data.m_Season = int.Parse(Temp[i++]);
            data.m_Type = int.Parse(Temp[i++]);
            data.m_Setting = int.Parse(Temp[i++]);
            data.m_StringID = int.Parse(Temp[i++]);
            data.m_GoalType = int.Parse(Temp[i++]);
            // Rate goals keep the parsed float. Average goals are scaled by 100 and truncated to
            // an int, so "0.25" becomes 25 and "0.257" also becomes 25. Every other type parses an
            // integer, and a decimal value there throws FormatException.
            switch (data.m_GoalType)
            {
                case (int)(eLEAGUE_GOAL_RESULT_TYPE.ELGRT_RATE):
                    data.m_GoalFloat = float.Parse(Temp[i++], CultureInfo.InvariantCulture);
                    break;
                case (int)(eLEAGUE_GOAL_RESULT_TYPE.ELGRT_AVARAGE):
                    data.m_GoalInt = (int)(float.Parse(Temp[i++], CultureInfo.InvariantCulture) * 100);
                    break;
                default:
                    data.m_GoalInt = int.Parse(Temp[i++]);
                    break;
            }
            // Columns after the goal column keep fixed positions whichever branch ran, since each
            // branch consumes exactly one column.
            data.m_GoalNum = int.Parse(Temp[i++]);
            data.m_RewardItemUID = uint.Parse(Temp[i++]);
            data.m_RewardItemCount = uint.Parse(Temp[i++]);

            // Captures the first row's UID; if the first UID is 0, the next row's UID takes its
            // place.
            if (m_BeginIndex == 0)
            {
                m_BeginIndex = data.m_UID;
            }

            // A duplicate UID makes Add throw ArgumentException.
            m_BLeagueGoalTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-Player m_BLeagueGoalTBL Data " + m_BLeagueGoalTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint teamID, out BLeagueGoal pData)
    {
        if (m_BLeagueGoalTBL.TryGetValue(teamID, out pData))
            return true;

        return false;
    }
}

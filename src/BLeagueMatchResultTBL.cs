/*
 * Loads match-result rows of seven integer columns (UID, reward, then win, draw, lose, direct-play
 * and level bonuses) into a dictionary keyed by UID. FindFromTBL looks records up by that key,
 * which its caller passes as a level.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BLeagueMatchResult
{
    public uint m_UID;
    public int m_Reward;
    public int m_WinBonus;
    public int m_DrawBonus;
    public int m_LoseBonus;
    public int m_DirectPlayBonus_Normal;
    public int m_LevelBonus;
}

public class BLeagueMatchResultTBL : ClassObject
{
    private Dictionary<uint, BLeagueMatchResult> m_BLeagueMatchResultTBL;
    public uint m_BeginIndex = 0;
    public BLeagueMatchResultTBL()
    {
        m_BLeagueMatchResultTBL = new Dictionary<uint, BLeagueMatchResult>();
    }
    ~BLeagueMatchResultTBL()
    {
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BLEAGUE_MATCH_RESULT_TBL; }

    private bool LoadData(string tblName)
    {
        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BLeagueMatchResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string Line = null;
        while (sr.EndOfStream == false)
        {

            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');


            BLeagueMatchResult data = new BLeagueMatchResult();

            int i = 0;
            // Each row needs at least seven columns. A missing column throws
            // IndexOutOfRangeException and a non-integer one throws FormatException; both escape
            // Initialize instead of producing a false return.
            data.m_UID = uint.Parse(Temp[i++]);
            data.m_Reward = int.Parse(Temp[i++]);
            data.m_WinBonus = int.Parse(Temp[i++]);
            data.m_DrawBonus = int.Parse(Temp[i++]);
            data.m_LoseBonus = int.Parse(Temp[i++]);
            data.m_DirectPlayBonus_Normal = int.Parse(Temp[i++]);
            data.m_LevelBonus = int.Parse(Temp[i++]);

            // A duplicate UID makes Add throw ArgumentException.
            m_BLeagueMatchResultTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-BLeagueMatchResultTBL Data " + m_BLeagueMatchResultTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The level argument is used directly as the UID key, so level 3 finds the row whose first
    /// column is 3; pData is null when that key is absent.
    /// </summary>
    public bool FindFromTBL(uint level, out BLeagueMatchResult pData)
    {
        if (m_BLeagueMatchResultTBL.TryGetValue(level, out pData))
            return true;

        return false;
    }
}

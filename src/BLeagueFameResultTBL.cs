/*
 * Loads fame-result rows (UID, name, reward item UID, reward count) from CSV into a dictionary
 * keyed by UID and provides keyed lookup. m_BeginIndex records the UID of the first row read, so
 * Initialize must run before that field or a lookup means anything.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BLeagueFameResult
{
    public uint m_UID;
    public string m_Name;
    public uint m_RewardItemUID;
    public uint m_RewardItemCount;
}

public class BLeagueFameResultTBL : ClassObject
{
    private Dictionary<uint, BLeagueFameResult> m_BLeagueFameResultTBL;
    /// <summary>
    /// Stays 0 until loading. The guard below keeps the first row's UID, so rows 7, 8, 9 leave 7;
    /// if the first UID is 0, the next row's UID replaces it.
    /// </summary>
    public uint m_BeginIndex = 0;
    public BLeagueFameResultTBL()
    {
        m_BLeagueFameResultTBL = new Dictionary<uint, BLeagueFameResult>();
    }
    ~BLeagueFameResultTBL()
    {
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BLEAGUE_FAME_RESULT_TBL; }

    private bool LoadData(string tblName)
    {

        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BLeagueFameResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string Line = null;
        while (sr.EndOfStream == false)
        {

            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');

            BLeagueFameResult data = new BLeagueFameResult();

            int i = 0;
            data.m_UID = uint.Parse(Temp[i++]);
            // The name is taken raw, so a comma inside it shifts the following numeric columns and
            // makes their Parse fail.
            data.m_Name = Temp[i++];
            data.m_RewardItemUID = uint.Parse(Temp[i++]);
            data.m_RewardItemCount = uint.Parse(Temp[i++]);
            if (m_BeginIndex == 0)
            {
                m_BeginIndex = data.m_UID;
            }
            // A duplicate UID makes Add throw ArgumentException.
            m_BLeagueFameResultTBL.Add(data.m_UID, data);
        }
        Debug.LogWarning("-BLeagueFameResultTBL Data " + m_BLeagueFameResultTBL.Count + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint teamID, out BLeagueFameResult pData)
    {
        if (m_BLeagueFameResultTBL.TryGetValue(teamID, out pData))
            return true;

        return false;
    }
}

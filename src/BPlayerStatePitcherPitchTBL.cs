/*
 * Loads a comma-separated table from the "AssetBundle_TBL" asset bundle into a dictionary of
 * BPlayerStatePitcherPitch rows keyed by UID, then serves lookups by that UID. Initialize must run
 * first. It calls LoadData, which treats every line as one row with a fixed column order.
 * FindFromTBL and the static GetIcon and GetEngName only read the dictionary that LoadData fills.
 * The static helpers reach the loaded instance through the global level manager's table manager
 * instead of holding a reference to it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;


public class BPlayerStatePitcherPitchTBL : ClassObject
{
    /// <summary>
    /// Rows keyed by their first column; filled by LoadData and read by FindFromTBL and the static
    /// helpers.
    /// </summary>
    Dictionary<uint, BPlayerStatePitcherPitch> m_PlayerStatePitcherPitchTBL;
    

    public BPlayerStatePitcherPitchTBL()
    {
        m_PlayerStatePitcherPitchTBL = new Dictionary<uint, BPlayerStatePitcherPitch>();
        
    }

    ~BPlayerStatePitcherPitchTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_STATPITCHERPITCH_TBL;
    }
    private bool LoadData(string tblName)
    {
        TextAsset csv = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (csv == null)
        {
            Debug.LogError(" BPlayerStatePitcherPitchTBL LoadData Resource Error!!");
            return false;
        }
        // The TextAsset bytes are wrapped in a stream so StreamReader can split them into lines as
        // UTF-8.
        MemoryStream ms = new MemoryStream(csv.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;
        while (!sr.EndOfStream)
        {
            strLine = sr.ReadLine();
            // The split is on plain commas with no quoting, so no field may contain a comma. Each
            // row needs at least 17 fields; a shorter row throws IndexOutOfRangeException from the
            // values array.
            string[] values = strLine.Split(',');

                                    
            BPlayerStatePitcherPitch pData = new BPlayerStatePitcherPitch();

            int nIndex = 0;

            // Columns are consumed strictly in order through nIndex, so the file's column order
            // must match this sequence. The byte fields throw OverflowException for values above
            // 255.
            pData.m_UID						    =     uint        .Parse(values[nIndex++]);
            pData.m_KorName						=     values[nIndex++];
            pData.m_EngName						=     values[nIndex++];
            pData.m_Icon						=     values[nIndex++];
            pData.m_ButtonIcon					=     values[nIndex++];
            pData.m_Type						=     byte        .Parse(values[nIndex++]);
            pData.m_PitchTurn					=     byte        .Parse(values[nIndex++]);
            pData.m_PitchTurnCount4050			=     byte        .Parse(values[nIndex++]);
            pData.m_PitchTurnCount5160          =     byte        .Parse(values[nIndex++]);
            pData.m_PitchTurnCount6170          =     byte        .Parse(values[nIndex++]);
            pData.m_PitchTurnCount7180          =     byte        .Parse(values[nIndex++]);
            pData.m_PitchTurnCount8190          =     byte        .Parse(values[nIndex++]);
            pData.m_PitchTurnCount91100			=     byte        .Parse(values[nIndex++]);
            // float.Parse uses the invariant culture, so the file's decimal points read the same
            // under any locale.
            pData.m_PitchStartX100				=     float       .Parse(values[nIndex++], CultureInfo.InvariantCulture);
            pData.m_PitchStartX40				=     float       .Parse(values[nIndex++], CultureInfo.InvariantCulture);
            pData.m_PitchStartY100				=     float       .Parse(values[nIndex++], CultureInfo.InvariantCulture);
            pData.m_PitchStartY40				=     float       .Parse(values[nIndex++], CultureInfo.InvariantCulture);
            
            // Dictionary.Add throws ArgumentException on a repeated UID, which stops the load
            // partway.
            m_PlayerStatePitcherPitchTBL.Add(pData.m_UID, pData);            
        }

		

		
        
        Debug.LogWarning("-Player m_PlayerStatePitcherPitchTBL Data " + m_PlayerStatePitcherPitchTBL.Count + " Loaded!!");

        sr.Close();
        ms.Close();
		
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// Returns false, with pData null, when the UID is absent.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerStatePitcherPitch pData)
    {
        if (m_PlayerStatePitcherPitchTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resolves the table through the global table manager on every call, so it depends on
    /// Initialize having loaded it. An unknown id logs an error and yields an empty string rather
    /// than null.
    /// </summary>
    public static string GetIcon(uint id)
    {
        BPlayerStatePitcherPitchTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
        BPlayerStatePitcherPitch data = null;
        if (!tbl.FindFromTBL(id, out data))
        {
            Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + id);
            return string.Empty;
        }
        if (data == null)
		{
			return string.Empty;
		}

        return data.m_Icon;
    }

    /// <summary>
    /// Same lookup path as GetIcon, but returns the English name column.
    /// </summary>
    public static string GetEngName(uint id)
    {
        BPlayerStatePitcherPitchTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
        BPlayerStatePitcherPitch data = null;
        if (!tbl.FindFromTBL(id, out data))
        {
            Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + id);
            return string.Empty;
        }
        if (data == null)
        {
            return string.Empty;
        }

        return data.m_EngName;
    }
}

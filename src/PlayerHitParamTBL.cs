/*
 * Reads a comma-separated table of hit parameters from an asset bundle into a dictionary keyed by
 * row UID. Each row becomes a BPlayerHitParam whose float array is indexed by HIT_PARAM.
 * Initialize loads the table, and FindFromTBL then serves lookups by UID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;


/// <summary>
/// One row of hit parameters; m_afParam holds one float per HIT_PARAM value from eHP_START up to
/// eHP_MAX.
/// </summary>
public class BPlayerHitParam
{
    public uint m_UID;
    public float[] m_afParam;

    public BPlayerHitParam()
    {
        m_afParam = new float[(int)HIT_PARAM.eHP_MAX];
    }

    ~BPlayerHitParam()
    {
        m_afParam = null;
    }

    /// <summary>
    /// The enum value is the array index, so values at or beyond eHP_MAX throw.
    /// </summary>
    public float GetParam(HIT_PARAM hitParam)
    {
        return m_afParam[(int)hitParam];
    }
}

public class BPlayerHitParamTBL : ClassObject
{
    private Dictionary<uint, BPlayerHitParam> m_PlayerHitParamTBL;

    public BPlayerHitParamTBL()
    {
        m_PlayerHitParamTBL = new Dictionary<uint, BPlayerHitParam>();
    }

    ~BPlayerHitParamTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_HIT_PARAM_TBL;
    }

    /// <summary>
    /// Each line needs a UID column followed by one float column for every HIT_PARAM from eHP_START
    /// up to eHP_MAX. A short line or an unparsable number throws, and a repeated UID makes
    /// Dictionary.Add throw; false comes back only for a missing asset.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset iteminfomationTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (iteminfomationTable == null)
        {
            Debug.LogError(" BPartsItemTBL LoadData Resource Error!!");
            return false;
        }

        MemoryStream ms = new MemoryStream(iteminfomationTable.bytes);
        StreamReader streamReader = new StreamReader(ms, Encoding.UTF8);

        string lineText = null;

        while (!streamReader.EndOfStream)
        {
            lineText = streamReader.ReadLine();
            string[] contents = lineText.Split(',');

            BPlayerHitParam pData = new BPlayerHitParam();

            int iIndex = 0;

            pData.m_UID = uint.Parse(contents[iIndex++]);

            // Array slots below eHP_START are never written here and keep their default 0.
            for(HIT_PARAM param = HIT_PARAM.eHP_START; param < HIT_PARAM.eHP_MAX; ++param)
            {
                // float.Parse uses the invariant culture, so the file's decimal points read the
                // same under any locale.
                pData.m_afParam[(int)param] = float.Parse(contents[iIndex++], System.Globalization.CultureInfo.InvariantCulture);
            }

            m_PlayerHitParamTBL.Add(pData.m_UID, pData);
        }

        Debug.LogWarning("-Player m_PlayerHitParamTBL Data " + m_PlayerHitParamTBL.Count + " Loaded!!");

        streamReader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// On a miss TryGetValue sets pData to null, so an unknown paramID yields a null pData.
    /// </summary>
    public bool FindFromTBL(uint paramID,out BPlayerHitParam pData)
    {
        if (m_PlayerHitParamTBL.TryGetValue(paramID, out pData) == true)
        {
            return true;
        }

        return true;
    }
}

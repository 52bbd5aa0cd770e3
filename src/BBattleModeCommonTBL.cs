/*
 * Holds a single integer setting read from a comma-separated table in the AssetBundle_TBL bundle.
 * Initialize calls LoadData, which parses every line into the same field, so the value on the last
 * line wins. The column it reads is given by eBBCD.eGBC_DEFAULT_USER_TICKET_DAILY.
 */
using System.IO;
using System;


public class BBattleModeCommonTBL : ClassObject
{
    /// <summary>
    /// Stays 0 until a table is loaded; with an empty asset the read loop never runs and the field
    /// stays 0.
    /// </summary>
    public int eGBC_DEFAULT_USER_TICKET_DAILY = 0;

    public BBattleModeCommonTBL()
    {

    }
    ~BBattleModeCommonTBL()
    {

    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BATTLEMODE_COMMON_TBL;
    }

    private bool LoadData(string tblName)
    {
        UnityEngine.TextAsset pTxt = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as UnityEngine.TextAsset;
        if (pTxt == null)
        {
            UnityEngine.Debug.LogError(" BBattleModeCommonTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream Stream = new MemoryStream(pTxt.bytes);
        StreamReader rd = new StreamReader(Stream, System.Text.Encoding.UTF8);
        String line = null;
        while (!rd.EndOfStream)
        {
            line = rd.ReadLine();
            String[] split = line.Split(',');
            eGBC_DEFAULT_USER_TICKET_DAILY = int.Parse(split[(int)eBBCD.eGBC_DEFAULT_USER_TICKET_DAILY]);
        }

        UnityEngine.Debug.LogWarning("-BBattleModeCommonTBL Data Loaded!!");
        rd.Close();
        Stream.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
}

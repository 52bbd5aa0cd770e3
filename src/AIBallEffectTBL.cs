/*
 * Loads a comma-separated table from the AssetBundle_TBL bundle into a dictionary of effect rows
 * and answers effect lookups from it. Initialize must run before the instance GetBallEffect,
 * because the dictionary starts empty and only LoadData fills it. The static GetBallEffectG finds
 * the loaded instance through the level manager's table manager and forwards to the instance
 * lookup. A separate static GetBallEffect(uint) never touches the table; it maps fixed index
 * values to small effect numbers through a switch.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One parsed row, filled by LoadData in column order: uID, state, strID, EffectID.
/// </summary>
class AIBallEffectInfo
{
    public int uID;
    public int state;
    public int strID;
    public int EffectID;
}


class AIBallEffectTBL : ClassObject
{
    /// <summary>
    /// Keyed by each row's strID rather than its uID; created in the constructor and filled only by
    /// LoadData.
    /// </summary>
    private Dictionary<int, AIBallEffectInfo> m_TBL = null;

    public AIBallEffectTBL()
    {
        m_TBL = new Dictionary<int, AIBallEffectInfo>();
    }
    ~AIBallEffectTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_AI_BALL_EFFECT_TBL;
    }

    /// <summary>
    /// Returns false only when the text asset is missing; a malformed row instead throws from
    /// int.Parse or from the column indexing.
    /// </summary>
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    private bool LoadData(string tblName)
    {
        
        TextAsset pTxt = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (pTxt == null)
        {
            Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        
        // The asset bytes are decoded as UTF-8 and read line by line, and each line needs at least
        // four integer columns.
        MemoryStream Stream = new MemoryStream(pTxt.bytes);
        StreamReader rd = new StreamReader(Stream, System.Text.Encoding.UTF8);
        String line = null;
        while (!rd.EndOfStream)
        {
            line = rd.ReadLine();
            String[] split = line.Split(',');

            // tempIndex walks the columns in order, so the assignments below must stay in the
            // table's column order.
            int tempIndex = 0;
            AIBallEffectInfo pInfo = new AIBallEffectInfo();
            pInfo.uID           = int.Parse(split[tempIndex++]);
            pInfo.state         = int.Parse(split[tempIndex++]);
            pInfo.strID         = int.Parse(split[tempIndex++]);
            pInfo.EffectID      = int.Parse(split[tempIndex++]);


            // Dictionary.Add throws on a repeated key, so each strID may appear on only one line.
            m_TBL.Add(pInfo.strID, pInfo);

        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
        rd.Close();
        Stream.Close();

        return true;
    }

    public int GetBallEffect(int strID)
    {
        AIBallEffectInfo aInfo;
        if (false == m_TBL.TryGetValue(strID,out aInfo))
        {
            return -1;
        }
        return aInfo.EffectID;
    }

    /// <summary>
    /// Looks the table up again on every call. The cast yields null if the registered entry is not
    /// an AIBallEffectTBL, so the table must be loaded and registered before this is used.
    /// </summary>
    public static int GetBallEffectG(int strID)
    {
        AIBallEffectTBL pAIBallEffectTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_AIBALL_EFFECT_TBL) as AIBallEffectTBL;
        return pAIBallEffectTBL.GetBallEffect(strID);
    }

    /// <summary>
    /// This overload takes a uint and never reads m_TBL. The listed values are grouped into results
    /// 0 to 8.
    /// </summary>
    public static int GetBallEffect(uint index)
    {
        switch(index)
        {
            case 1030031:
            case 1030032:
            case 1030049:
            case 1030073:
            case 1030076:
            case 1030077:
            case 1030080:
            case 1030086:
            case 1030095:
            case 1030096:
            case 1030097:
            case 1030101:
                return 0;


            case 1030033:
            case 1030034:
            case 1030035:
            case 1030036:
            case 1030045:
            case 1030046:
            case 1030047:
            case 1030052:
            case 1030053:
            case 1030054:
            case 1030059:
            case 1030067:
            case 1030069:
                return 1;
            
            case 1030106:
                return 2;               
            case 1030109:
                return 2;


            case 1030037:
            case 1030051:
            case 1030072:
            case 1030075:
            case 1030081:
            case 1030082:
            case 1030083:
            case 1030088:
            case 1030089:
            case 1030091:
            case 1030092:
            case 1030093:
            case 1030099:
                return 3;

            case 1030028:
            case 1030029:
            case 1030030:
            case 1030041:
            case 1030056:
            case 1030057:
            case 1030058:
            case 1030062:
            case 1030065:
            case 1030066:
            case 1030070:
            case 1030071:
                return 4;

            case 1030107:
                return 5;

            case 1030025:
            case 1030026:
            case 1030027:
            case 1030050:
            case 1030074:
            case 1030078:
            case 1030079:
            case 1030084:
            case 1030085:
            case 1030087:
            case 1030090:
            case 1030094:
            case 1030098:
            case 1030100:
                return 6;

            case 1030038:
            case 1030039:
            case 1030040:
            case 1030042:
            case 1030043:
            case 1030044:
            case 1030048:
            case 1030055:
            case 1030060:
            case 1030061:
            case 1030063:
            case 1030064:
            case 1030068:
                return 7;

            case 1030108:
                return 8;

            // Any value not listed also returns 0, the same result as the first group, so a caller
            // cannot tell the two apart from the result.
            default:
                return (int)0;
        }
    }
}

/*
 * Holds 100 game-wide numeric settings, loaded as floats from a comma-separated line in the
 * "AssetBundle_TBL" bundle and indexed by GAMECOMMON_DATA values. Accessors map a card kind and a
 * special-edition flag to the matching slot, and truncate to int where they return an integer. The
 * static helpers fetch the loaded instance from the level manager's table manager on each call, so
 * Initialize must have run before they are used. GetClassUpCount builds on GetMaxInchant to count
 * how many class steps an accumulated enchant total covers.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;


public class BGameCommonTBL : ClassObject
{
	// member data
    private float[] m_GameCommonDataList;

    public BGameCommonTBL()
    {
        m_GameCommonDataList = new float[100];
    }

    ~BGameCommonTBL()
    {
    }

    // methods
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BGAMECOMMON_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (null == textAsset)
        {
            Debug.LogError(" BGameCommonTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;
        while (reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            // Each line must carry at least 100 fields; a shorter line throws
            // IndexOutOfRangeException.
            string[] dataArray = fileData.Split(new char[] { ',' });

            // Every line overwrites all 100 slots, so if the file has several lines only the last
            // line's values remain.
            for (int iLoop = 0; iLoop < 100; iLoop++)
            {
                // The invariant culture keeps '.' as the decimal point on any device locale.
                m_GameCommonDataList[iLoop] = float.Parse(dataArray[iLoop], System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        // Logs the array length, which is always 100, not the number of lines read.
        Debug.LogWarning("-Player m_CommonStringTBL Data " + m_GameCommonDataList.Length + " Loaded!!");

        reader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public float GetGameCommonData(GAMECOMMON_DATA dataType)
    {
        // Returns the raw float, with no range check on dataType.
        return m_GameCommonDataList[(int)dataType];
    }

    public int GetMaxInchant(uint kind, bool bSE)
    {
        // A kind not listed here, such as BASIC, yields 0. ELITE has a single slot and ignores
        // bSE. The cast to int drops the fraction, so a stored 12.9 gives 12.
        switch ((PLAYERCARD_KIND)kind)
        {
            case PLAYERCARD_KIND.REGULAR: 
                return bSE? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_REGULAR_SE] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_REGULAR];
            case PLAYERCARD_KIND.STAR                         : 
                return bSE? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_STAR_SE] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_STAR];
            case PLAYERCARD_KIND.GOLDEN                       : 
                return bSE? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_GOLDEN_SE] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_GOLDEN];
            case PLAYERCARD_KIND.LEGEND                       : 
                return bSE? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_LEGEND_SE] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_LEGEND];
            case PLAYERCARD_KIND.CAREERHIGH                   : 
                return bSE? (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_CAREERHIGH_SE] : (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_CAREERHIGH];
            case PLAYERCARD_KIND.ELITE                        : 
                return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_INCHANT_ELITE];
        }

        return 0;
    }

    public float GetMaxExp(uint kind, bool bSE)
    {
        // A kind not handled by the switch returns 0.
        switch ((PLAYERCARD_KIND)kind)
        {
            case PLAYERCARD_KIND.REGULAR: 
                return bSE? m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_REGULAR_SE] : m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_REGULAR];
            case PLAYERCARD_KIND.STAR                         : 
                return bSE? m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_STAR_SE] : m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_STAR];
            case PLAYERCARD_KIND.GOLDEN                       : 
                return bSE? m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_GOLDEN_SE] : m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_GOLDEN];
            case PLAYERCARD_KIND.LEGEND                       : 
                return bSE? m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_LEGEND_SE] : m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_LEGEND];
            case PLAYERCARD_KIND.CAREERHIGH                   : 
                return bSE ? m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_LEGEND_SE] : m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_LEGEND];
            case PLAYERCARD_KIND.ELITE                        : 
                return m_GameCommonDataList[(int)GAMECOMMON_DATA.MAX_EXP_ELITE];
        }

        return 0;
    }

    public int GetStarMixValue(PLAYERCARD_KIND kind)
    {
        // The int cast truncates the stored float. ELITE, and any other kind not listed, returns
        // 0.
        switch (kind)
        {
            case PLAYERCARD_KIND.BASIC                        : return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.STAR_MIX_VALUE_BASIC];
            case PLAYERCARD_KIND.REGULAR                      : return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.STAR_MIX_VALUE_REGULAR];
            case PLAYERCARD_KIND.STAR                         : return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.STAR_MIX_VALUE_STAR];
            case PLAYERCARD_KIND.GOLDEN                       : return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.STAR_MIX_VALUE_GOLDEN];
            case PLAYERCARD_KIND.LEGEND                       : return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.STAR_MIX_VALUE_LEGEND];
            case PLAYERCARD_KIND.CAREERHIGH                   : return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.STAR_MIX_VALUE_GOLDEN];
        }

        return 0;
    }

    static public int GetMixValue(PLAYERCARD_KIND kind)
    {
        // Static counterpart of the instance getters, reading the table through the table manager;
        // a kind not listed returns 0.
        BGameCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        switch (kind)
        {
            case PLAYERCARD_KIND.BASIC                        : return (int)tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.MIX_VALUE_BASIC];
            case PLAYERCARD_KIND.REGULAR                      : return (int)tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.MIX_VALUE_REGULAR];
            case PLAYERCARD_KIND.STAR                         : return (int)tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.MIX_VALUE_STAR];
            case PLAYERCARD_KIND.GOLDEN                       : return (int)tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.MIX_VALUE_GOLDEN];
            case PLAYERCARD_KIND.LEGEND                       : return (int)tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.MIX_VALUE_LEGEND];
            case PLAYERCARD_KIND.CAREERHIGH                   : return (int)tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.MIX_VALUE_CAREERHIGH];
        }

        return 0;
    }

    public int GetGoldMixValue(PLAYERCARD_KIND kind)
    {
        // A kind not listed here, ELITE among them, returns 0.
        switch (kind)
        {
            case PLAYERCARD_KIND.BASIC: return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.GOLD_MIX_VALUE_BASIC];
            case PLAYERCARD_KIND.REGULAR: return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.GOLD_MIX_VALUE_REGULAR];
            case PLAYERCARD_KIND.STAR: return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.GOLD_MIX_VALUE_STAR];
            case PLAYERCARD_KIND.GOLDEN: return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.GOLD_MIX_VALUE_GOLDEN];
            case PLAYERCARD_KIND.LEGEND: return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.GOLD_MIX_VALUE_LEGEND];
            case PLAYERCARD_KIND.CAREERHIGH: return (int)m_GameCommonDataList[(int)GAMECOMMON_DATA.GOLD_MIX_VALUE_CAREERHIGH];
        }

        return 0;
    }

    /// <summary>
    /// Walks the card kinds from REGULAR up to, but not including, kind. For each kind whose max
    /// enchant fits in what is left, it subtracts that max and counts one class-up. A kind that
    /// does not fit is skipped rather than ending the loop, so later kinds are still tried with the
    /// remainder. Example with limits of 10 then 20 and a total of 25: 25 covers 10, leaving 15,
    /// which does not reach 20, so the result is 1. A total of 0 or less returns 0 without looping.
    /// </summary>
    public int GetClassUpCount(uint kind, int nAccureEnchant, bool bSECard)
    {
        int iClassUpCnt = 0;

        if(0 < nAccureEnchant)
        {
            // Relies on the numeric order of the PLAYERCARD_KIND values from REGULAR up to kind.
            for (uint iLoop = (uint)((int)PLAYERCARD_KIND.REGULAR); iLoop < kind; iLoop++)
            {
                if (nAccureEnchant >= GetMaxInchant(iLoop, bSECard))
                {
                    nAccureEnchant -= GetMaxInchant(iLoop, bSECard);
                    iClassUpCnt++;
                }
            }
        }
        return iClassUpCnt;
    }

    public static bool IsAllStar(int month, int day)
    {
        BGameCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        // The slot stores a month and a day as one float, the month in the whole part and the day
        // in the first two decimals. Example: 7.15 gives month 7 and day 715 % 100 = 15.
        float fValue = tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.ALLSTAR];

        if ((int)fValue == month && (int)((fValue * 100) % 100) == day)
        {
            return true;
        }

        return false;
    }

    public static int MixLeague()
    {
        BGameCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        // Truncates the stored float to an int.
        return (int)tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.MIX_LEAGUE];
    }

    public static int MixDivision()
    {
        BGameCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        return (int)tbl.m_GameCommonDataList[(int)GAMECOMMON_DATA.MIX_DIVISION];
    }
};

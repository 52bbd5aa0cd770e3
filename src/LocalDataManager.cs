/*
 * Plain data holders for client-side state. They cover sound, language, tutorial and other
 * settings; match, team and league-game flags; a round's teams and result; a generated login
 * identity; currency and inventory counts; trade slots; and month and day schedules. Most classes
 * carry a reset or init method that sets fields back to fixed values. PersonalInfo also reaches
 * other systems: its currency checks open a popup whose callback goes to GlobalUIManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// TUTORIAL_MAX sets the length of m_bTutorialRecord.
/// </summary>
public enum TUTORIAL_DATA
{
    TUTORIAL_1P_1_TV = 0,
    TUTORIAL_1P_2_STAT_AND_PLAYERCARD,
    TUTORIAL_1P_3_REINFORCE,
    TUTORIAL_1P_4_DEF_OFF,
    TUTORIAL_1P_5_PICH_AND_BATTING,
    TUTORIAL_1P_6_SHOW_DOWN,
    TUTORIAL_1P_7_REINFORCE_TR,

    TUTORIAL_2P_1_USE_CARD,
    TUTORIAL_2P_2_LVUP_AND_SKILL,

    TUTORIAL_3P_1_DECK,
    TUTORIAL_3P_2_REINFORCE,
    TUTORIAL_3P_3_DIVERS,
    TUTORIAL_3P_4_MALL,
    TUTORIAL_3P_5_PURCHACE,

    TUTORIAL_4_REINFORCE_SPECIAL,

    /// <summary>
    /// Equals the number of entries above it, which is 15. A new tutorial must go before it so that
    /// the record array grows with it.
    /// </summary>
    TUTORIAL_MAX,
}

public class GameConfigData
{
    public bool m_BGMMute;
    public bool m_effectSoundMute;
    public int m_Lang;
    public bool m_push;
    public byte m_graphic;
    public uint m_uiHomerunModeBestScore;
    public short m_sServerTeamRate;

    public float m_bgmVolume = 1f;
    public float m_effVolume = 1f;
    public bool m_vibe = true;
    public bool m_AutoTracking = true;
    public bool m_ChancePlayPush = true;
    public bool m_NetworkInningAlarm;
    public bool m_LowQuality = false;
    public bool m_bChangedDevice = false;
    public string m_strChangedDeviceAccount = string.Empty;
    public bool m_bSocialLogin;
    public bool m_bMatchDayRecord;

    /// <summary>
    /// One flag per tutorial, 15 entries, indexed by TUTORIAL_DATA cast to int.
    /// </summary>
    public bool[] m_bTutorialRecord = new bool[(int)TUTORIAL_DATA.TUTORIAL_MAX];

    /// <summary>
    /// Restores the values the field initializers give: both volumes at 1, and vibration, auto
    /// tracking and chance-play push on. The tutorial flags are cleared in place, so the existing
    /// array is kept.
    /// </summary>
    public void ResetGameConfigData()
    {
        m_bgmVolume         = 1f;
        m_effVolume         = 1f;
        m_BGMMute           = false;
        m_effectSoundMute   = false;
        m_Lang              = 0;
        m_vibe	            = true;
        m_push	            = false;
        m_AutoTracking      = true;
        m_graphic           = 0;
        m_ChancePlayPush    = true;
        m_uiHomerunModeBestScore = 0;
        m_sServerTeamRate    = 0;
        m_NetworkInningAlarm = false;
        m_LowQuality = false;
        m_bChangedDevice = false;
        m_strChangedDeviceAccount = string.Empty;
        m_bSocialLogin = false;
        m_bMatchDayRecord = false;

        for(int i = 0; i < m_bTutorialRecord.Length; i++)
        {
            m_bTutorialRecord[i] = false;
        }
       
    }
}


public class MatchGameInfo
{
    public int nMatchUID            = 0;
    public byte btFastModeOnOff     = 0;

    public void ResetMatchGameInfo()
    {
        nMatchUID       = 0;
        btFastModeOnOff = 0;
    }

}

public class MyTeamData
{
    public byte m_teamUID;
    public string m_teamName = string.Empty;

    public uint m_ExerciseGameCount;
    public ushort m_usBattleModeLastSeason;
    public short m_sServerTeamRate;
    public int m_nTeamDeck;
    public int m_preRank;
    public int m_BattleModeClass;
    public int m_LeagueID;
   

    public void ResetMyTeamData()
    {
        m_teamUID       = 0;
        m_teamName      = string.Empty;

        m_ExerciseGameCount = 0;
        m_usBattleModeLastSeason = 0;
        m_sServerTeamRate = 0;
        m_nTeamDeck = 0;
        m_preRank = 0;
        m_LeagueID = 0;
    }

}




public class LocalGameData
{
    public bool m_IsLeagueGamePlaing = false;
    public bool m_IsExerciseGamePlaing = false;

    public bool m_IsLeaguePlayLevelHard = false;
    public bool m_IsExercisePlayLevelHard = false;
    /// <summary>
    /// Two slots, both null until assigned; ClearGamePlaing leaves them untouched.
    /// </summary>
    public MatchGameInfo[]  m_MatchInfo = new MatchGameInfo[2];

    public bool IsLeagueGamePlaing()
    {
        return m_IsLeagueGamePlaing;
    }
    public bool IsExerciseGamePlaing()
    {
        return m_IsExerciseGamePlaing;
    }
    public void ClearGamePlaing()
    {
        m_IsLeagueGamePlaing = false;
        m_IsExerciseGamePlaing = false;

        m_IsLeaguePlayLevelHard = false;
        m_IsExercisePlayLevelHard = false;
    }
}

public class TeamRoundInfo
{
    public SERIES_TYPE  m_type = SERIES_TYPE.eST_PENNANT_RACE;
    public byte     m_homeTeam;
    public byte     m_awayTeam;
    public byte     m_homeTeamPitcherRot;   // 홈팀 선발투수 로테이션 
    public byte     m_awayTeamPitcherRot;   // 방문팀 선발투수 로테이션
    public bool     m_DH;                   // 모바일에서 무조건 DH제다
    public bool     m_result;               // m_result 1이면 끝난 게임
    public byte     m_homeTeamScore;        // m_result 0 이면 의미없다.
    public byte     m_awayTeamScore;        // m_result 0 이면 의미없다.
    public uint     m_winPitcher;           // m_result 0 이면 의미없다.
    public uint     m_losePitcher;          // m_result 0 이면 의미없다.
    public uint     m_savePitcher;          // m_result 0 이면 의미없다.


    public void Init()
    {
        m_type                  = SERIES_TYPE.eST_PENNANT_RACE;
        m_homeTeam              = 0;
        m_awayTeam              = 0;
        m_homeTeamPitcherRot    = 0;
        m_awayTeamPitcherRot    = 0;
        m_DH                    = false;

        m_result                = false;
        m_homeTeamScore         = 0;
        m_awayTeamScore         = 0;
        m_winPitcher            = 0;
        m_losePitcher           = 0;
        m_savePitcher           = 0;
    }

    /// <summary>
    /// Copies each field by value from info, which must not be null.
    /// </summary>
    public void Copy(TeamRoundInfo info)
    {
        m_type                  = info.m_type;
        m_homeTeam              = info.m_homeTeam;
        m_awayTeam              = info.m_awayTeam;
        m_homeTeamPitcherRot    = info.m_homeTeamPitcherRot;
        m_awayTeamPitcherRot    = info.m_awayTeamPitcherRot;
        m_DH                    = info.m_DH;

        m_result                = info.m_result;
        m_homeTeamScore         = info.m_homeTeamScore;
        m_awayTeamScore         = info.m_awayTeamScore;
        m_winPitcher            = info.m_winPitcher;
        m_losePitcher           = info.m_losePitcher;
        m_savePitcher           = info.m_savePitcher;

    }


    /// <summary>
    /// Reports whether teamUID plays in this round and, if so, which side it is on and who it
    /// plays. The home check runs first: with home 3 and away 7, passing 7 gives Home false,
    /// otherTeam 3 and a true result. On a miss the out values stay false and 0.
    /// </summary>
    public bool IsTeamMatch(uint teamUID, out bool Home, out byte otherTeam)
    {
        Home = false;
        otherTeam = 0;
        if (teamUID == m_homeTeam)
        {
            Home = true;
            otherTeam = m_awayTeam;
            return true;
        }
        else if (teamUID == m_awayTeam)
        {
            Home = false;
            otherTeam = m_homeTeam;
            return true;
        }

        return false;
    }

}

public class CertificationInfo
{
    public System.Guid m_CeritificationKey;

    public string m_LoginName;

    public bool m_bLogin;

    /// <summary>
    /// Makes a fresh GUID and a display name built from "player", five digits, an underscore and
    /// the GUID's first three characters. The float roll is cast to int by truncation, so 12345.7
    /// becomes 12345 and the digits stay between 10000 and 99999.
    /// </summary>
    public void Reset()
    {
        m_bLogin = false;
        m_CeritificationKey = System.Guid.NewGuid();

        int randNo = (int)UnityEngine.Random.Range(10000f, 99999f); 
        m_LoginName = "player" + randNo.ToString() + "_" + m_CeritificationKey.ToString().Substring(0, 3);
    }
}

public class PersonalInfo
{
    public int  m_nGameIndex;
    public int  m_nPoint;
    public int  m_nCash;
    public int  m_nMileage;
    public int  m_nCountry;
    public ushort  m_usMailCount;

    public byte   m_btPitcherInvenCount;
    public byte   m_btBatterInvenCount;
    public byte   m_btUniformInvenCount;
    public byte   m_btItemInvenCount;
    public byte   m_btCouponInvenCount;

    /// <summary>
    /// Zeroes the int and ushort fields; the byte inventory counts start at 0 by default.
    /// </summary>
    public PersonalInfo()
    {
        m_nGameIndex    = 0;
        m_nPoint        = 0;
        m_nCash         = 0;
        m_nMileage      = 0;
        m_nCountry      = 0;
        m_usMailCount   = 0;
    }

    //- 골드 던지고 부족하면 상점이랑 연결해야 한다.
    public bool CheckGold(int nGold)
    {
        // Passes when the amount equals the balance. With m_nPoint at 100, a request of 100
        // returns true, while 101 opens the shortage popup with OnGoldCharge as its callback and
        // returns false.
        if (nGold > m_nPoint)
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220509u), false, OnGoldCharge));
            return false;
        }
        return true;
    }

    //- 캐쉬 던지고 부족하면 상점이랑 연결해야 한다.
    public bool CheckCash(int nCash)
    {
        // Same rule against m_nCash, using the cash-shortage text and OnCashCharge.
        if (nCash > m_nCash)
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220510u), false, OnCashCharge));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same gold check, with caller-chosen string IDs for the popup title and body.
    /// </summary>
    public bool CheckGold(int nGold, uint title, uint desc)
    {
        if (nGold > m_nPoint)
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(title), BCommonStringTBL.GetStringG(desc), false, OnGoldCharge));
            return false;
        }
        return true;
    }

    //- 캐쉬 던지고 부족하면 상점이랑 연결해야 한다.
    public bool CheckCash(int nCash, uint title, uint desc)
    {
        // Cash counterpart of the overload above, with caller-chosen title and body string IDs.
        if (nCash > m_nCash)
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(title), BCommonStringTBL.GetStringG(desc), false, OnCashCharge));
            return false;
        }

        return true;
    }

    /// <summary>
    /// The popup's GameObject argument is ignored; the call goes straight to GlobalUIManager.
    /// </summary>
    void OnCashCharge(GameObject go)
    {
        GlobalUIManager.Instance.OnChargeCash();
    }

    void OnGoldCharge(GameObject go)
    {
        GlobalUIManager.Instance.OnChargeGold();
    }
}

// 트레이드 선수 정보
public class TradeInfo
{
    public byte m_btReTrade;                    // 트레이드 선수 종류
    public int m_nTradeValue;                   // 트레이드 선수 가격
    public int[] m_TradePlayer = new int[4];    // 트레이드 선수의 PlayerInfo index

    /// <summary>
    /// Clears all four trade slots, then the type and the value.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < 4; ++i)
        {
            m_TradePlayer[i] = 0;
        }

        m_btReTrade = 0;
        m_nTradeValue = 0;
    }

}

// 월간 일정
public class MonthlyScheduleInfo
{
    public byte m_Month;
    /// <summary>
    /// Day entries keyed by a byte; Add on an existing key throws, while the indexer replaces the
    /// entry.
    /// </summary>
    public Dictionary< byte, DailyScheduleInfo> m_DailyScheduleInfo = new Dictionary<byte, DailyScheduleInfo>();

}

// 일간 일정
public class DailyScheduleInfo
{
    public byte m_Month;
    public byte m_Day;
    public bool m_MyMatch;
    /// <summary>
    /// Starts empty, so callers can add rounds without creating the list.
    /// </summary>
    public List<TeamRoundInfo> m_TeamRoundInfo = new List<TeamRoundInfo>();
}

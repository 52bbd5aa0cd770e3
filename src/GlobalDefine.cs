/*
 * Declares shared enums, plain data structs and one delegate type, none with methods or state of
 * their own. Most enums use automatic numbering, so each entry's value comes from its position
 * after the last explicit initializer. PROTOCAL_TYPE and PatchSequence restart numbering at chosen
 * values, so inserting or reordering entries shifts every later value.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

/// <summary>
/// Values fall into three numbered ranges. The first four entries are 0 to 3, R_USER_CONNECT starts
/// a block at 2001, and R_GAMEACCOUNT_CREATE starts another at 4001 that runs to PROTOCAL_END.
/// Adding an entry anywhere inside a block renumbers everything after it.
/// </summary>
public enum PROTOCAL_TYPE
{
    PROTOCAL_BEGIN,
    NET_CONNECT,
    NETCONNECT_RESULT,
    HEART_BEAT,
    R_USER_CONNECT = 2001,
    A_USER_CONNECT,
    E_USER_CONNECT,
    /// <summary>
    /// Counting from 4001, R_GAMEACCOUNT_LOGIN is 4003 and A_GAMEACCOUNT_LOGIN is 4004. In most R_
    /// and A_ pairs the A_ entry is one more than its R_ partner, though groups such as the shop
    /// buy and random box entries carry extra members that break the pairing.
    /// </summary>
    R_GAMEACCOUNT_CREATE = 4001,
    A_GAMEACCOUNT_CREATE,
    R_GAMEACCOUNT_LOGIN,
    A_GAMEACCOUNT_LOGIN,
    R_GAMEACCOUNT_UPDATE,
    A_GAMEACCOUNT_UPDATE,
    R_GAMEACCOUNT_VALIDTEAMNAME,
    A_GAMEACCOUNT_VALIDTEAMNAME,
    R_RALRATIAACCOUNT_CREATE,
    A_RALRATIAACCOUNT_CREATE,
    R_RALRATIAACCOUNT_UPDATE,
    A_RALRATIAACCOUNT_UPDATE,
    R_RALRATIAACCOUNT_LOGIN,
    A_RALRATIAACCOUNT_LOGIN,
    R_GAME_BASEINFO,
    A_GAME_BASEINFO,
    R_TEAM_DELETE,
    A_TEAM_DELETE,
    R_TEAM_CREATE,
    A_TEAM_CREATE,
    N_GAME_PLAYINFO,
    R_SHOP_LIST,
    A_SHOP_LIST,
    R_SHOP_BUY,
    A_SHOP_BUY,
    E_SHOP_BUY_CARD,
    E_SHOP_BUY_ITEM,
    R_TEAMITEM_EQUIP,
    A_TEAMITEM_EQUIP,
    R_TEAMITEM_DELETE,
    A_TEAMITEM_DELETE,
    R_RANDOMBOX_OPEN,
    A_RANDOMBOX_ITEM,
    A_RANDOMBOX_CARD,
    N_GAME_SCENE,
    R_TEAMCARD_DELETE,
    A_TEAMCARD_DELETE,
    R_TEAMCARD_ENCHANT,
    A_TEAMCARD_ENCHANT,
    R_TEAMCARD_EQUIPUPDATE,
    A_TEAMCARD_EQUIPUPDATE,
    R_TEAMCARD_MIX,
    A_TEAMCARD_MIX,
    R_TEAMCARD_MIX_RESULT,
    A_TEAMCARD_MIX_RESULT,
    R_TEAMCARD_UPDATEEXP_GABAGECARD,
    A_TEAMCARD_UPDATEEXP_GABAGECARD,
    R_TEAMCARD_UPDATE_POSITION,
    A_TEAMCARD_UPDATE_POSITION,
    R_TEAMCARD_UPDATE_SLOTINDEX,
    A_TEAMCARD_UPDATE_SLOTINDEX,
    R_TEAMCARD_OPTIMIZER,
    A_TEAMCARD_OPTIMIZER,
    R_TEAMITEM_USECARD,
    A_TEAMITEM_USECARD,
    R_GAME_START,
    A_GAME_START,
    N_GAME_PITCHER_THROW,
    R_GAME_ENTRANCE,
    A_GAME_ENTRANCE,
    N_GAME_RESULT,
    R_GAME_REMATCH,
    A_GAME_REMATCH,
    R_GAME_END,
    A_GAME_END,
    R_TEAMITEM_USEITEM,
    A_TEAMITEM_USEITEM,
    R_PAY_START,
    A_PAY_START,
    R_PAY_END,
    A_PAY_END,
    E_PAY_RESULT,
    E_CHARGE_RESULT,
    R_MISSION_COMPLETE,
    A_MISSION_COMPLETE,
    R_MISSION_OBTAIN,
    A_MISSION_OBTAIN,
    R_MISSION_DAILY,
    A_MISSION_DAILY,
    R_GAMEACCOUNT_RECONNECT,
    A_GAMEACCOUNT_RECONNECT,
    E_NEW_MAIL,
    R_MAIL_LIST,
    A_MAIL_LIST,
    R_MAIL_DELETE,
    A_MAIL_DELETE,
    R_MAIL_RECV,
    A_MAIL_RECV,
    R_MAIL_RECV_ALL,
    A_MAIL_RECV_ALL,
    R_LEAGUE_START,
    A_LEAGUE_START,
    R_LEAGUE_END,
    A_LEAGUE_END,
    R_LEAGUE_FINAL,
    A_LEAGUE_FINAL,
    N_LEAGUE_CANCEL,
    N_LEAGUE_MONTH_MVP,
    R_LEAGUE_POSTSEASON_END,
    A_LEAGUE_POSTSEASON_END,
    R_LEAGUE_GOAL_UPDATAE,
    A_LEAGUE_GOAL_UPDATAE,
    R_LEAGUE_POSTSEASON_ADVANCE,
    A_LEAGUE_POSTSEASON_ADVANCE,
    N_HOMERUNDERBY_RESULT,
    R_RANKING_WINNING_LIST,
    A_RANKING_WINNING_LIST,
    R_RANKING_MYAMBLUM,
    A_RANKING_MYAMBLUM,
    R_RANKING_AMBLUM_LIST,
    A_RANKING_AMBLUM_LIST,
    R_RANKING_HOMERUN_LIST,
    A_RANKING_HOMERUN_LIST,
    E_CELEBRATION,
    E_NOTICE,
    N_CPI_REWARD,
    E_CPI_REWARD,
    R_LEAGUE_REST,
    A_LEAGUE_REST,
    R_TEAMCARD_MIXUP,
    A_TEAMCARD_MIXUP,
    R_MISSION_OKCANCEL,
    A_MISSION_OKCANCEL,
    E_USER_LOGOUT,
    R_GAME_BUFF,
    A_GAME_BUFF,
    R_GAMEACCOUNT_SEARCH_UUID,
    A_GAMEACCOUNT_SEARCH_UUID,
    N_TEAMINFO_RATING,
    R_BATTLE_MYRANKING,
    A_BATTLE_MYRANKING,
    E_BATTLE_REWARDSEASON,
    R_BATTLE_RANKINGLIST,
    A_BATTLE_RANKINGLIST,
    R_BATTLE_MYINFO,
    A_BATTLE_MYINFO,
    R_BATTLE_ENEMYSEARCH,
    A_BATTLE_ENEMYSEARCH,
    R_BATTLE_START,
    A_BATTLE_START,
    R_BATTLE_ENEMYLINEUP,
    A_BATTLE_ENEMYLINEUP,
    R_BATTLE_END,
    A_BATTLE_END,
    R_BATTLE_ENTER_GAME,
    A_BATTLE_ENTER_GAME,
    R_BATTLE_ENEMY_INFO,
    A_BATTLE_ENEMY_INFO,
    R_BATTLE_SEARCH_TEAMNAME,
    A_BATTLE_SEARCH_TEAMNAME,
    R_BATTLE_MYRANKINGLIST,
    A_BATTLE_MYRANKINGLIST,
    R_BATTLE_RANDOMENEMY,
    A_BATTLE_RANDOMENEMY,
    R_BATTLE_HISTORY,
    A_BATTLE_HISTORY,
    R_BATTLE_TICKET_REFILL,
    A_BATTLE_TICKET_REFILL,
    R_GOOGLE_START,
    A_GOOGLE_START,
    R_GOOGLE_END,
    A_GOOGLE_END,
    N_GOOGLE_CONSUME,
    E_BATTLE_BREAK_WINNING,
    N_TEAMDECK_UPDATE,
    R_APPSTORE_END,
    A_APPSTORE_END,
    R_TSTORE_END,
    A_TSTORE_END,
    R_ATTENDANCE_CHECK,
    A_ATTENDANCE_CHECK,
    R_ONETIME_SALES_LIST,
    A_ONETIME_SALES_LIST,
    R_ONETIME_SALES_BUY,
    A_ONETIME_SALES_BUY,
    R_TEAMCARD_TRADE,
    A_TEAMCARD_TRADE,
    R_TEAMCARD_TRADE_AGREEMENT,
    A_TEAMCARD_TRADE_AGREEMENT,
    R_ACHIEVEMENT_DATACONVERT,
    A_ACHIEVEMENT_DATACONVERT,
    R_GAMEACCOUNT_COUNTRY,
    A_GAMEACCOUNT_COUNTRY,
    R_GAMEMODE_INFO,
    A_GAMEMODE_INFO,
    R_MATCHDAY_MYINFO,
    A_MATCHDAY_MYINFO,
    R_MATCHDAY_RANKINGLIST,
    A_MATCHDAY_RANKINGLIST,
    R_MATCHDAY_GAME_START,
    A_MATCHDAY_GAME_START,
    R_MATCHDAY_GAME_END,
    A_MATCHDAY_GAME_END,
    R_MATCHDAY_ENEMY_LINEUP,
    A_MATCHDAY_ENEMY_LINEUP,
    R_MATCHDAY_ENTRANCE,
    A_MATCHDAY_ENTRANCE,
    R_DOUBLE_SPEED_PLAY,
    A_DOUBLE_SPEED_PLAY,
    N_USER_KICK,
    /// <summary>
    /// Comes after the last message entry, so its value is one past N_USER_KICK and can bound the
    /// 4001 block from above.
    /// </summary>
    PROTOCAL_END,
}

/// <summary>
/// Handlers receive both the click data and the panel contents object passed alongside it.
/// </summary>
public delegate void PanelContents_ClickDelegate(ClickEventData data, UIDragPanelContents_Event obj);

/// <summary>
/// Has no access modifier, so it is internal. Version number and size are unsigned and cannot hold
/// negative values.
/// </summary>
struct PatchDataList
{
    public string strName;
    public string strDpName;
    public uint verNum;
    public uint size;
}

/// <summary>
/// The two failure stages are the only negative values: NetworkFail is -2 and MajorVersionFail is
/// -1, below None at 0. The remaining stages count up from PatchListDown at 1 to Complete at 6.
/// </summary>
public enum PatchSequence
{
    PatchSequence_NetworkFail = -2,
    PatchSequence_MajorVersionFail,
    PatchSequence_None,
    PatchSequence_PatchListDown,
    PatchSequence_PatchListDown_Confirm,
    PatchSequence_ServerDataDown,
    PatchSequence_DefaultDataLoad,
    PatchSequence_ServerIPDown,
    PatchSequence_Complete,
}

public enum RANDOMBOX_TYPE
{
    FREEZE,
    SELECT,
}

public enum RANK_TAB
{
    eRT_NONE,
    eRT_DIVISION,
    eRT_WILDCARD,
    eRT_BATTER,
    eRT_PITCHER,
}

/// <summary>
/// NONE is set to -1 so the eight directions take the values 0 to 7, listed clockwise from UP.
/// </summary>
public enum RSTICK_DIRECTION
{
    eRSD_NONE = -1,
    eRSD_UP,
    eRSD_RIGHT_UP,
    eRSD_RIGHT,
    eRSD_RIGHT_DOWN,
    eRSD_DOWN,
    eRSD_LEFT_DOWN,
    eRSD_LEFT,
    eRSD_LEFT_UP,
}

public enum RUNNER_CASE_TYPE
{
    eRCT_NORMAL,
    eRCT_STEAL,
}

public enum RUNNER_RUNTYPE
{
    eRRT_NONE,
    eRRT_HEADFIRST_SLIDING,
    eRRT_REGFIRSTSLIDING,
    eRRT_OVERRUN,
    eRRT_OVERRUN_RETURN,
    eRRT_OVERRUN_BACK,
    eRRT_RUN_FINISH,
}

/// <summary>
/// NONE is 0, so a default-initialised RUNNER_STATE field starts as NONE.
/// </summary>
public enum RUNNER_STATE
{
    NONE,
    RUN,
    OUT,
    POINT,
    STEAL_OUT,
    STEAL_SAFE,
    BASEONBALL,
    BASEONBALL_POINT,
    STARTPOSITION,
}

/// <summary>
/// Holds three reward item and count pairs in separately numbered fields rather than an array. All
/// fields are unsigned.
/// </summary>
public struct RewardInfo
{
    public uint UID;
    public uint RewardItemID1;
    public uint RewardCount1;
    public uint RewardItemID2;
    public uint RewardCount2;
    public uint RewardItemID3;
    public uint RewardCount3;
}

public enum SCROLL_STATE
{
    eSS_WAIT,
    eSS_PLAY,
}

public enum SEASON_AWARDS
{
    eSA_AL_CY_YOUNG,
    eSA_NL_CY_YOUNG,
    eSA_AL_HANK_AARON,
    eSA_NL_HANK_AARON,
    eSA_AL_RELIEF_MAN,
    eSA_NL_RELIEF_MAN,
    eSA_AL_MVP,
    eSA_NL_MVP,
    eSA_WS_MVP,
    eSA_ASG_MVP,
    /// <summary>
    /// Equals 10, the number of award entries declared above it.
    /// </summary>
    eSA_MAX,
}

public enum SERIES_TYPE
{
    eST_NONE,
    eST_PENNANT_RACE,
    eST_WILDCARD,
    eST_DIVISION_SERIES,
    eST_CHAMPION_SHIP,
    eST_WORLD_SERIES,
    /// <summary>
    /// Has the value 6; the series stages before it count up from eST_NONE at 0.
    /// </summary>
    eST_WORLD_SERIES_WIN,
}

/// <summary>
/// MAINSERVER is 0, so it is the default value of an unassigned SERVER_TYPE field.
/// </summary>
public enum SERVER_TYPE
{
    MAINSERVER,
    GSERVER,
}

public enum SHADOW_OPTION
{
    eSHO_NONE,
    eSHO_NORMAL,
    eSHO_PROJECTION,
    eSHO_RT_PROJECTION,
    monobehab,
}

public enum SHORTCUTTYPE
{
    NONE,
    OPEN,
    BETA,
    LOCK,
}

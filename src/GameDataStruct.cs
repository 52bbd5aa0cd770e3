/*
 * Declares the shared enums, a callback delegate and two structs of UI references used across the
 * game's scene, network and card code; none of it has behaviour of its own. Most enums count up
 * from zero, and several end in a MAX member equal to the number of members before it, so
 * inserting or reordering members shifts every later value. Other enums pin explicit values, and
 * converting from an integer depends on those values staying fixed.
 */
using UnityEngine;

public enum OBJECT_REPORT_TYPE
{
	eORT_NONE = 0,
	eORT_BALL_IMPACT,
	eORT_BALL_END,
	eORT_BALL_DEAD,
}

public enum OBJECT_NAME
{
	eON_GLOVE_L = 0,
	eON_GLOVE_R,
	eON_HAND_L,
	eON_HAND_R,
}

/// <summary>
/// Values are explicit and out of order, so each member keeps its number regardless of position;
/// default(PACKET_ENCRYPT_TYPE) is 0, which matches none of them.
/// </summary>
public enum PACKET_ENCRYPT_TYPE
{
	pET_NONE = 14,
	pET_XOR = 25,
	pET_AES = 13,
}

/// <summary>
/// The early request/answer pairs step by 2 (1000 to 1002, 2001 to 2003), while numbering from 3002
/// is consecutive and 4001 onward starts a separate block.
/// </summary>
public enum PACKET_TYPE  //삭제하지 마시오. Enum 값이 일치하지 않으면 문제가 생깁니다. 규칙형 패킷때문에 쓰임
{
	CMD_REQUEST_CHECK_VERSION = 1000,
	CMD_ANSWER_CHECK_VERSION = 1002,
	CMD_REQUEST_LOGIN = 2001,
	CMD_ANSWER_LOGIN = 2003,
	CMD_MY_DETAIL = 2010,
	CMD_SELECT_TEAM = 2100,
	CMD_REQUEST_SELECT_TEAM = 2101,
	CMD_TEAM_INFO = 2102,
    CMD_ADD_USER = 3002,
    CMD_REMOVE_USER = 3003,
    CMD_SELECT_ROLE = 3004,
    CMD_ANSWER_MYROLE = 3005,
    CMD_USER_ROLE = 3006,
    CMD_READY = 3007,
    CMD_PREPARE_LOADGAME = 3008,
    CMD_LOADING_COMPLETE = 3009,
    CMD_READY_GAME = 3010,
    CMD_PREPARE_COUNT = 3011,
    CMD_THROW_BALL = 3012,
    CMD_HIT = 3013,
    CMD_SWING = 3014,
    CMD_NOTHING = 3015,
    CMD_TURN_RESULT = 3016,
    CMD_TURN_COMPLETE = 3017,
    CMD_PREPARE_GAME = 3018,
    CMD_PREPARE_STATE_ENTER = 4001,
    CMD_LINEUP_STATE_ENTER = 4002,
    CMD_THROW_STATE_ENTER = 4003,
    CMD_ARENA_INFO = 4004,
    CMD_HOMETEAM_INFO = 4005,
    CMD_AWAYTEAM_INFO = 4006,

};
/// <summary>
/// ePC_MAX is 4, the count of the members above it.
/// </summary>
public enum PJ_COLOR
{
	ePC_NUMBER1 = 0,
	ePC_NUMBER2, 
	ePC_NUMBER3,
	ePC_NAME,
	ePC_MAX,
};
public enum	PLAYERCARD_L_BACKTYPE
{
	PITCH = 0,
	POSITION,
};

internal enum PITCHER_SCENESTATE
{
	ePS_NONE = 0,
	ePS_INITIALIZE,
	ePS_LINEUP,
	ePS_BATTER_ADMISSION,
	ePS_PREPARE,
	ePS_STEAL_BASE,
	ePS_PREDICTION,
	ePS_THROWTIMING,
    ePS_THROW_WAIT,
	ePS_THROWMOTION,
	ePS_THROW,
	ePS_THROWEND,
	ePS_HIT,
	ePS_BALL_DEAD,
	ePS_USER_CONTROL_WAIT,
	ePS_FOUL_BALL,
	ePS_SCORE,
	ePS_VISUAL,
	ePS_CALC_PITCHING,
	ePS_CALC_OUT,
	ePS_TURN_END,
	ePS_TURN_END_WAIT,
	ePS_GAME_RESULT,
	/// <summary>
	/// ePS_BUNT_OUT is set to 21 explicitly, which is also the implicit value of ePS_TURN_END_WAIT,
	/// so the two compare equal: the scene state's switch runs the bunt out under the
	/// ePS_TURN_END_WAIT label. 22 is ePS_GAME_RESULT and numbering resumes at ePS_GROUND = 23.
	/// </summary>
	ePS_BUNT_OUT = 21,
	ePS_GROUND = 23,
	/// <summary>
	/// Numbering continues from ePS_GROUND = 23 through ePS_INNING_CHANGE_DELAY = 30. Because 21
	/// has two names, ToString on that value may return either one.
	/// </summary>
	ePS_PITCHER_ADMISSION,
	ePS_DEAD_BALL,
	ePS_HOMERUN_SCENE,
	ePS_DEFENCE_POSITION,
	ePS_LINEUP_2,
	ePS_LINEUP_3,
	ePS_INNING_CHANGE_DELAY
};
public enum PITCHER_LINEUP
{
	ePL_NUM1 = 0,
	ePL_NUM2,
	ePL_NUM3,
	ePL_NUM4,
	ePL_NUM5,
	/// <summary>
	/// ePL_MAX is 5, one past ePL_NUM5.
	/// </summary>
	ePL_MAX,
}
public enum ONETIMETYPE
{
    NONE = 0,
    MAIN,       // 메인화면
    SHOP,       // 상점
    LINEUP,     // 라인업
    ROSTER,     // 선수리스트
    TRADE,      // 선수트레이드
    LEVELUP,    // 선수강화
    MIX,        // 선수조합
    MAX
}
public enum ONETIME_ERROR
{
    E_SUCCESS = 0,
    E_NOT_EXISTS_LIST = 1,      // 원타임 리스트에 없습니다.
    E_NOT_EXISTS_ITEM = 2,      // 원타임 카드에 없습니다.
    E_NOT_ENOUGH_MONEY = 3,     // 원타임 금액이 부족합니다.
    E_NOT_ENOUGH_INVEN = 4,     // 원타임 인벤토리 부족합니다.
    E_INVALID_ITEM = 5,         // 원타임 불가능한 아이템입니다.
    /// <summary>
    /// E_ERROR is set well apart from the specific codes 1 to 5, so new specific codes can be added
    /// below it without a clash.
    /// </summary>
    E_ERROR = 100               // 원타임 일반 에러
}
public delegate void MixOptionOkDelegate(int cash);

public enum PITCHER_ADJ_STRENGTH
{
	ePAS_THROW = 0,
	ePAS_HIT, 
	ePAS_HOMERUN,
	ePAS_WINNINGSHOT_THROW,
	ePAS_RUNNER_HOLD
};
public enum MLB_TEAM
{
	/// <summary>
	/// The only member here is a count, 30.
	/// </summary>
	eMT_MAX = 30,

};

public enum PITCHER_POSITION_SLOT
{
	ePPS_SP1 = 0,
	ePPS_SP2, 
	ePPS_SP3,
	ePPS_SP4,
	ePPS_SP5,
	ePPS_RP1,
	ePPS_RP2,
	ePPS_RP3,
	ePPS_RP4,
	ePPS_RP5,
	ePPS_CP1,
	/// <summary>
	/// Starters take 0 to 4, relievers 5 to 9 and the closer 10, so ePPS_MAX is 11.
	/// </summary>
	ePPS_MAX
	
};
public enum PITCHER_RANK_TYPE
{
	ePRT_POSITION = 0,
	ePRT_GAME,
	ePRT_INNING,
	ePRT_ERA,
	ePRT_WIN,
	ePRT_LOSE,
	ePRT_CG,
	ePRT_SHO,
	ePRT_SAVE,
	ePRT_HOLD,
	ePRT_SO,
	ePRT_BB,
	ePRT_RUNS,
	ePRT_QS,
	ePRT_WHIP,
	ePRT_S_GP,
	ePRT_M_GP,
	ePRT_T_GP,
	ePRT_RELEIF_POINT
};
public enum PLAYER_CONTROLER
{
	ePC_NONE = 0,
	ePC_INPUT1,
	ePC_AI,
	ePC_NETWORK

};
public enum PLAYER_EQUIP_TYPE
{
	ePET_ATTACKER = 0,
	ePET_DEFENDER,
	ePET_CATCHER
};
public enum PLAYERCARD_SLOT_TYPE
{
	/// <summary>
	/// Because NONE is -1, a zero or default value reads as ePCT_EQUIP_BATTER, not NONE.
	/// </summary>
	ePCT_NONE = -1,
	ePCT_EQUIP_BATTER = 0,
	ePCT_EQUIP_PITCHER,
	ePCT_INVEN_BATTER,
	ePCT_INVEN_PITCHER
};
public enum PLAYERCARD_RECORD
{
	GONG_POINT = 0,
	GAMES,
	BATS,
	HIT1,
	HIT2,
	HIT3,
	HOMERUN,
	GRANDSLAM,
	BALLS,
	HITBYPITCH,
	STRIKEOUTS,
	RBI,
	RUNS,
	STEAL_TRY,
	STEAL_SUCCESS,
	SACRIFICE_HIT,
	SACRIFICE_FLY,
	WINNING_HIT,
	DOUBLE_PLAY,
	RUNNING_OUT,
	PITCHCOUNT,
	OUTS,
	QS,
	WIN,
	LOSE,
	SAVE,
	HOLD,
	BLOWN,
	RELEIF_POINT,
	CG,
	SHO,
	P_HITS,
	P_HOMERUN,
	P_BALLS,
	P_HITBYPITCH,
	P_STRIKEOUTS,
	P_RUNS,
	B_CYCLINGHIT,
	B_3030CLUB,
	/// <summary>
	/// MAX is 39. Adding a member before it renumbers everything after that member.
	/// </summary>
	MAX
};
public enum PLAYERCARD_ADD_STAT
{
	C_STAMINA = 0,
	C_RECOVERY,
	C_THROW,
	C_SPEED,
	C_SPIRITS,
	B_LCONTACT,
	B_RCONTACT,
	B_POWER,
	P_CONTROL,
	P_SPEED,
	/// <summary>
	/// Catcher stats are 0 to 4, batter stats 5 to 7 and pitcher stats 8 to 9, so MAX is 10.
	/// </summary>
	MAX
};
/// <summary>
/// As a struct, a copy shares the same GameObject and widget references as its source. Assigning a
/// field on a copy taken from an array or list does not change the stored element.
/// </summary>
public struct MVPRankInfo
{
	public GameObject	m_Group;
	public UISprite		m_Board;
	public UILabel		m_Name;
	public UILabel		m_Rank;
	public UISprite		m_Logo;
	public UILabel		m_Record_GPA;
	public UILabel		m_Record_GPM;	
	public UILabel		m_Position;
};
public struct MatchInfo2
{
	public GameObject	m_Group;
	public UISprite		m_Back;
	public UILabel		m_AwayScore;
	public UILabel		m_HomeScore;	
	
	public UISprite		m_HomeTeamLogo;
	public UILabel		m_HomeTeamName;
	public UILabel 		m_HomeTeamResult;
	
	public UISprite		m_AwayTeamLogo;
	public UILabel		m_AwayTeamName;
	public UILabel 		m_AwayTeamResult;
};
public enum PLAYERCARD_KIND
{
	/// <summary>
	/// Real kinds run from 1 to 7 and TEST_ kinds from 91 to 96; 0 matches no member.
	/// </summary>
	BASIC = 1,
	REGULAR,
	STAR,
	GOLDEN,
	LEGEND,
	CAREERHIGH,
	ELITE,
	TEST_BASIC = 91,
	TEST_REGULAR,
	TEST_STAR,
	TEST_GOLDEN,
	TEST_LEGEND,
	TEST_CAREERHIGH
};

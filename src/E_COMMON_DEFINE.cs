public enum E_FLURRY_MAIN_CATEGORY
{
	/// <summary>
	/// Values 0 to 7 are set explicitly and eFMC_MAX is 8.
	/// </summary>
	eFMC_CREATE_TEAM	= 0,		// 팀 생성
	eFMC_SEASON			= 1,		// 시즌
	eFMC_TEAM_MANAGEMENT	= 2,		// 팀 관리
	eFMC_MISSION		= 3,		// 미션
	eFMC_RESET			= 4,		// 리셋(미션클리어)
	eFMC_GAME_PLAY		= 5,		// 게임 플레이
	eFMC_INTERFACE		= 6,		// 인터페이스
	eFMC_NEW_USER		= 7,		// 신규 유저 타임라인
	eFMC_MAX			= 8,
}

public enum E_FLURRY_KEY
{
	// 01. 팀 생성
	eFK_CREATE_TEAM 	= 0,		// 신규 팀 생성
	eFK_SEASON_GOAL		= 1,		// 시즌 목표 선택
	eFK_GAME_PLAY_MODE	= 2,		// 난이도 설정
	// 02. 시즌
	eFK_PLAYER_CHANGE	= 3,		// 선수 교체
	eFK_CONVERT_EXP		= 4,		// 경험치 전환
	// 03. 팀 관리
	eFK_ENCHANT			= 5,		// 강화
	eFK_MIXUP			= 6,		// 합성
	eFK_MIX				= 7,		// 진화
	eFK_STAMINA			= 8,		// 회복_체력
	eFK_CONDITION		= 9,		// 회복_컨디션
	eFK_MISSION			= 10,		// 미션 수행
	eFK_ARCHIEVEMENT	= 11,		// 업적 수행
	// 04. 리셋(미션 클리어)
	eFK_RESET_TEAM		= 12,		// 팀 덱 미션 클리어
	eFK_RESET_SEASON	= 13,		// 시즌 미션 클리어
	eFK_RESET_SEASONGOAL = 14,		// 시즌 목표 미션 클리어
	// 05. 게임 플레이
	eFK_TBC_TO_PLAY		= 15,		// 팀 대기실 -> 경기
	eFK_PLAY_TO_TBC		= 16,		// 경기 -> 팀 대기실
	eFK_REMATCH			= 17,		// 다시하기
	eFK_PLAY_INNING_COUNT = 18,		// 경기 이닝 수
	eFK_CHANGE_FOMATION	= 19,		// 수비 전술 변경
	// 06. 인터페이스
	eFK_ENTER_MODE		= 20,		// 메뉴 진입
	// 07. 신규 유저
	eFK_NEW_USER_ENTER	= 21,		// 신규 유저 100%
	eFK_NEW_USER_LEAGUE	= 22,		// 신규 유저 리그 진입
	eFK_MAX				= 23,
}

// On - Premier
public enum E_FACEBOOK_EVENT
{
	/// <summary>
	/// Explicit 0 to 3; eFBE_MAX follows as 4.
	/// </summary>
	eFBE_ACTIVATED_APP		= 0,	// On - Premier installs
	eFBE_COMPLETED_TUTORIAL = 1,	// Pop - Up Season Mode
	eFBE_ACHIEVED_LEVEL		= 2,	// Always On
	eFBE_PURCHASED			= 3,	// Cash up Only
	eFBE_MAX,
}

public enum E_MAT_EVENT
{
	/// <summary>
	/// E_MAT_MAX is 2.
	/// </summary>
	eMAT_LOGIN = 0,
	eMAT_PURCHASE,
	E_MAT_MAX
}

internal enum E_LOCAL_PUSH_TYPE
{
	/// <summary>
	/// Day pushes count up from 10001 (10001 to 10005); the ticket push is pinned at 11001.
	/// </summary>
	E_LPT_NONE = 0,
	E_LPT_1_DAY = 10001,
	E_LPT_3_DAY,
	E_LPT_7_DAY,
	E_LPT_15_DAY,
	E_LPT_30_DAY,
	E_LPT_TICKET_FULL = 11001,
}

public enum E_COUNTRY_CODE
{
	/// <summary>
	/// Each region entry shares its value with the first country listed after it, for example
	/// eCC_NORTH_AMERICA and eCC_USA are both 1, so a value alone cannot tell a region from that
	/// country.
	/// </summary>
	eCC_NONE					= 0,
	eCC_NORTH_AMERICA			= 1,
	eCC_USA						= 1,
	eCC_CAN						= 2,
	eCC_MEX						= 3,
	eCC_CUB						= 4,
	eCC_DOM						= 5,
	eCC_PRI						= 6,
	eCC_PAN						= 7,
	eCC_GTM						= 8,
	eCC_SOUTH_AMERICA			= 9,
	eCC_COL						= 9,
	eCC_VEN						= 10,
	eCC_ECU						= 11,
	eCC_PER						= 12,
	eCC_BRA						= 13,
	eCC_NIC						= 14,
	eCC_PRY						= 15,
	eCC_CHL						= 16,
	eCC_ARG						= 17,
	eCC_URY						= 18,
	eCC_BOL						= 19,
	eCC_ASIA					= 20,
	eCC_MNG						= 20,
	eCC_KOR						= 21,
	eCC_JPN						= 22,
	eCC_CHN						= 23,
	eCC_TWN						= 24,
	eCC_PHL						= 25,
	eCC_IND						= 26,
	eCC_IDN						= 27,
	eCC_IRN						= 28,
	eCC_SAU						= 29,
	eCC_IRQ						= 30,
	eCC_PAk						= 31,
	eCC_THA						= 32,
	eCC_ISR						= 33,
	eCC_HKG						= 34,
	eCC_LKA						= 35,
	eCC_AFG						= 36,
	eCC_EUROPE					= 37,
	eCC_RUS						= 37,
	eCC_SWE						= 38,
	eCC_NOR						= 39,
	eCC_FIN						= 40,
	eCC_POL						= 41,
	eCC_CZE						= 42,
	eCC_DEU						= 43,
	eCC_DNK						= 44,
	eCC_GBR						= 45,
	eCC_FRA						= 46,
	eCC_ITA						= 47,
	eCC_GRC						= 48,
	eCC_UKR						= 49,
	eCC_PRT						= 50,
	eCC_ESP						= 51,
	eCC_BEL						= 52,
	eCC_AUT						= 53,
	eCC_NLD						= 54,
	eCC_CHE						= 55,
	eCC_HRV						= 56,
	eCC_TUR						= 57,
	eCC_AFREECA					= 58,
	eCC_MAR						= 58,
	eCC_DZA						= 59,
	eCC_LBY						= 60,
	eCC_EZY						= 61,
	eCC_NER						= 62,
	eCC_NGA						= 63,
	eCC_SDN						= 64,
	eCC_KEN						= 65,
	eCC_COG						= 66,
	eCC_AGO						= 67,
	eCC_ZAF						= 68,
	eCC_BWA						= 69,
	eCC_MDG						= 70,
	eCC_TGA						= 71,
	eCC_GHA						= 72,
	eCC_OCEANIA					= 73,
	eCC_AUS						= 73,
	eCC_NZL						= 74,
	/// <summary>
	/// eCC_MAX is 75, one above the last country value 74.
	/// </summary>
	eCC_MAX						= 75,
}

internal enum E_VENDER
{
	/// <summary>
	/// eV_MAX is 5.
	/// </summary>
	eV_GOOGLE = 0,
	eV_SKT,
	eV_KT,
	eV_LG,
	eV_APPLE,
	eV_MAX
}

public enum E_MYITEM_UNIFORM_SLOT
{
	/// <summary>
	/// eUNIFORM_MAX is 2, one slot each for home and away.
	/// </summary>
	E_UNIFORM_HOME = 0,
	E_UNIFORM_AWAY= 1,
	E_UNIFORM_MAX,
}

public enum E_MYITEM_ITEM_SLOT
{
	/// <summary>
	/// Only member; its value is 4.
	/// </summary>
	E_ITEM_MAX = 4,
}

public enum E_ITEM
{
	E_INVEN_ITEM = 0,
	E_EQUIP_ITEM,
	E_EMBLEM_ITEM
}

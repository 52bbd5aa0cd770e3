/// <summary>
/// Shared enums for money types, server scenes, shop purchase and catalog codes, mail kinds,
/// network steps and match type. Most count up from 0, while the shop and mail enums pin explicit
/// numbers instead.
/// </summary>
public enum E_GAME_MONEY_TYPE
{
	eGM_POINT,
	eGM_CASH,
	eGM_MILEAGE,
	/// <summary>
	/// eGM_MAX is 3, the count of money types before it.
	/// </summary>
	eGM_MAX,
}

public enum E_SERVER_GAME_SCENE
{
	eGS_GLOBAL,
	eGS_SHOP,
	eGS_MYITEM,
	eGS_MYCARD,
	eGS_GAME,
	eGS_HOMERUN,
	eGS_MAIL,
	eGS_FA,
	eGS_BATTLE,
	eGS_MATCHDAY,
	eGS_MAX,
}

// 서버 통신용 스왑 정책
public enum E_SHOP_BUY_METHOD
{
	/// <summary>
	/// Zero, the default of any enum field, means invalid here; buy methods start at 1, so they sit
	/// one above the matching E_GAME_MONEY_TYPE values and cannot be cast across directly.
	/// </summary>
	E_INVALID		= 0,
	E_GAME_POINT	= 1,
	E_CASH			= 2,
	E_MILEAGE		= 3,
	E_CASH_POINT	= 4,
}

public enum E_SHOP_BONUS_TYPE
{
	eSBT_NONE		= 0,
	eSBT_GOLD		= 1,
	eSBT_STAR		= 2,
	eSBT_ITEM		= 3,
}

public enum E_SHOP_CATEGORY_TYPE
{
	eSCT_POPUALAR		= 0,
	eSCT_VIP			= 1,
	eSCT_UNIFORM		= 2,
	eSCT_PLAYER			= 3,
	eSCT_CONSUMABLES	= 4,
	eSCT_MAX			= 5,
}

public enum E_SHOP_PRODUCT_CATEGORY
{
	eSPC_HOT_ITEM		= 0,
	eSPC_LIMITED		= 1,
	eSPC_VIP			= 2,
	eSPC_PLAYERCARD		= 3,
	eSPC_UNIFORM		= 4,
	eSPC_ITEM			= 5,
}

public enum E_MAIL_TYPE
{
	eMT_MISSION_REWARD = 0,
	eMT_ACHIEVEMENT_REWARD = 1,
	eMT_LEAGUE_REWARD = 2,
	eMT_REG_REWARD = 3,
	eMT_EVENT_REWARD = 4,
	eMT_SYSTEM = 5,
	eMT_SHOP = 6,
	eMT_USER = 7,
	eMT_NETWORK_REWARD = 8,
	eMT_TODAY_MVP = 9,
	eMT_MONTH_MVP = 10,
	eMT_HOF_CYYOUNG = 11,
	eMT_HOF_AARON = 12,
	eMT_HOF_RELIEFMAN = 13,
	eMT_HOF_LEAGUE_MVP = 14,
	eMT_HOF_WS_MVP = 15,
	eMT_HOF_SIVER_SLUGGER = 16,
	eMT_HOF_WS_WIN = 17,
	eMT_HOF_WS_ENTER = 18,
	eMT_HOF_CS_ENTER = 19,
	eMT_HOF_DS_ENTER = 20,
	eMT_DAY_REWARD = 21,
	eMT_FIRSTPAYMENT = 22,
	eMT_MATCHDAY_REWARD = 23,
	eMT_RALRATIA_COUPON = 24,
}

public enum E_MAIL_ITEM_TYPE
{
	E_ITEM = 0,
	E_MONEY = 1,
	E_CARD = 2,
}

public enum E_NETSTATE
{
	E_NONE = 0,
	E_CREATE_ACCOUNT = 1,
	E_LOGIN = 2,
	E_SUCCESS = 3,
}

public enum E_MATCH_TYPE{
	eMT_PRACTICE = 0,
	eMT_LEAGUE = 1,
	eMT_MAX
}

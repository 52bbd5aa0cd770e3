/*
 * Shared enumerations, two small structs and one delegate used across the game: data table
 * identifiers, camera shots, league awards and rewards, team and uniform parts, UI element kinds,
 * tutorial steps and tween settings. Nothing here holds state or runs. Most enums number their
 * members implicitly in declaration order, and several end in a _MAX, _END, _COUNT or _TOTAL
 * member. Some members carry explicit values that skip, repeat or run out of order. Inserting or
 * reordering a member changes the integer of every later implicit member.
 */
using UnityEngine;


/// <summary>
/// Members count up from 0 in declaration order. eTN_PLAYER_TBL is 0 and eTN_SHORTCUT_TBL is 75, so
/// eTN_MAX is 76, the number of table identifiers before it.
/// </summary>
public enum TBL_NAME
{
	eTN_PLAYER_TBL = 0,
	eTN_PLAYER_POSITION_TBL,
	eTN_PLAYER_STATSPECIAL_TBL,
	eTN_PLAYER_REPORTBATTER_TBL,
	eTN_PLAYER_REPORTPITCHER_TBL,
	eTN_PLAYER_PARTSITEM_TBL,
	eTN_PLAYER_TEAM_TBL,
	eTN_PLAYER_PARTS_TBL,
	eTN_PLAYER_TEAM_UNIFORM_TBL,
	eTN_PLAYER_TEAM_COLOR_TBL,
	eTN_PLAYER_HIT_PARAM_TBL,
	eTN_TEAM_TBL,
	eTN_PLAYER_POSITION_ID_TBL,
	eTN_COMMON_GROUND_TBL,
	eTN_COMMON_HELP_TBL,
	eTN_PLAYER_STATPITCHER_PITCH_TBL,
	eTN_PLAYER_PARTS_FORMHIT_TBL,
	eTN_PLAYER_PARTS_FORMPITCH_TBL,
	eTN_PLAYER_PARTS_FORMDEFENCE_TBL,
	eTN_LEAGUE_TEXT_TBL,
	eTN_LEAGUE_GOAL_TBL,
	eTN_LEAGUE_START_TBL,
	eTN_COMMON_STRING_TBL,
	eTN_MISSION_TBL,
	eTN_MISSION_STRING_TBL,
	eTN_REWARD_TBL,
	eTN_SHOP_TBL,
	eTN_CAMERA_TBL,
	eTN_SHOP_CARDRULE_TBL,
	eTN_ITEM_TBL,
	eTN_RULE_ITEMGET_TBL,
	eTN_LEAGUE_MATCH_RESULT_TBL,
	eTN_LEAGUE_SEASON_RESULT_TBL,
	eTN_LEAGUE_POSTSEASON_RESULT_TBL,
	eTN_GAME_COMMON_TBL,
	eTN_PLAYERCARD_TBL,
	eTN_LEAGUE_REWARD_TBL,
	eTN_MISSION_ASSIGN_TBL,
	eTN_EMBLEM_TBL,
	eTN_TEAM_GROUP_TBL,
	eTN_RULE_MIXUP_TBL,
	eTN_RULE_ENCHANT_TBL,
	eTN_COMMON_CHARGE_TBL,
	eTN_RANKING_TBL,
	eTN_COMMON_TEAM_RATE_TBL,
	eTN_GLOBAL_CONST_TBL,
	eTN_BATTLEMODE_COMMON_TBL,
	eTN_BATTLEMODE_REWARD_TBL,
	eTN_STADIUM_AD_TBL,
	eTN_TEAM_DECK_TBL,
	eTN_TEAM_ID_TBL,
	eTN_SCHEDULE_FULL_TBL,
	eTN_SCHEDULE_100_TBL,
	eTN_SCHEDULE_62_TBL,
	eTN_STADIUM_TBL,
	eTN_AIBALL_EFFECT_TBL,
	eTN_BANNER_TBL,
	eTN_BATTENDANCE_TBL,
	/// <summary>
	/// These three suffixed team tables are separate identifiers from eTN_TEAM_TBL, with values 58,
	/// 59 and 60.
	/// </summary>
	eTN_TEAM_TBL_140424,
	eTN_TEAM_TBL_140804,
	eTN_TEAM_TBL_141002,
	eTN_SEASON_BUFF_TBL,
	eTN_COMMENTATOR_LIST_TBL,
	eTN_COMMENTATOR_TBL,
	eTN_ONETIME_TBL,
	eTN_RULEMIX_TBL,
	eTN_FIRSTCHARGE_TBL,
	eTN_MATCHDAY_TEAM_TBL,
	eTN_MATCHDAY_SCHEDULE_TBL,
	eTN_MATCHDAY_PLAYERKIND_TBL,
	eTN_MATCHDAY_REWARD_TBL,
	eTN_MATCHDAY_RECORDPOINT_TBL,
	eTN_MATCHDAY_RESULTPOINT_TBL,
	eTN_MATCHDAY_REMATCH_TBL,
	eTN_TABLE_VERSION_TBL,
    eTN_SHORTCUT_TBL,

	/// <summary>
	/// Add new tables above this line so eTN_MAX stays the count.
	/// </summary>
	eTN_MAX
}

public enum eLEAGUE_RESULT_PAGE
{
	eLRP_LEAGUE_SEASON_SELECT,
	eLRP_POST_SEASON,
	eLRP_AWARD_MENU,
	eLRP_AWARD_CONTANTS_TWOPLAYER,
	eLRP_AWARD_CONTANTS_ONEPLAYER,
	eLRP_AWARD_CONTANTS_BESTPLAYER,
	eLRP_MY_TEAM_RESULT,
	eLRP_LEAGUE_HISTORY,
	eLRP_LEAGUE_END
}

public enum eUSER_BOAST_TYPE
{
	E_CARD_OBTAIN,
	E_CARD_MIX,
	E_CARD_ENCHANT
}

/// <summary>
/// eLAT_NONE takes 0, so eLAT_CY_YOUNG is 1 while eLEAGUE_REWARD_TYPE.eLET_CYYOUNG is 0. The two
/// award enums cannot be cast into each other value for value.
/// </summary>
public enum eLEAGUE_AWARDS_TYPE
{
	eLAT_NONE,
	eLAT_CY_YOUNG,
	eLAT_HANK_AARON,
	eLAT_RELIEF_MAN,
	eLAT_MVP,
	eLAT_WS_MVP,
	eLAT_ASG_MVP,
	eLAT_SILVER_SLUGGER
}

public enum eLEAGUE_REWARD_TYPE
{
	eLET_CYYOUNG = 0,		// 사이영상
	eLET_HANKAARON,			// 행크아론상
	eLET_RELIEF,			// 릴리프투수상 (최우수 마무리투수상)
	eLET_LEAGUE_MVP,		// 정규리그 MVP
	eLET_SIVER_SLUGGER,		// 실버 슬러거상

	/// <summary>
	/// This marker is 5 and sits mid-list, after the regular-season awards 0 to 4 and before the
	/// three awards 6 to 8. It is not a count of all members.
	/// </summary>
	eLET_LEAGUE_END,		// 정규리그까지 보상 마침

	eLET_MONTH_MVP,			// 월간 최우수 선수 상
	eLET_WS_MVP,			// 챔피언십 MVP
	eLET_TODAY_MVP,			// MOM투표 - 경기별 MVP
}

/// <summary>
/// MAX is 2, the number of sides. TEAM_TYPE below uses the same numbering.
/// </summary>
public enum TEAM
{
	AWAY = 0,
	HOME,
	MAX
}

public enum TEAM_LEAGUE
{
	AL = 0,
	NL,
	MAX
}

/// <summary>
/// eCT_NONE is -1, and the explicit 0 to 5 are followed by implicit values from 6. The last member,
/// eCT_INNINGCHANGECAMERA2, is 80. There is no count member, so a loop over cameras must use that
/// last value.
/// </summary>
public enum eCameraType
{
	eCT_NONE				= -1,
	eCT_BATTERCAMERA		= 0,
	eCT_PITCHERCAMERA		= 1,
	eCT_HOMERUNCAMERA		= 2,
	eCT_BROADCASTCAMERA		= 3,
	eCT_LINEUPCAMERA		= 4,
	eCT_FOURBALLCAMERA		= 5,
	eCT_BATTERSTARTCAMERA,
	eCT_BATTERSTARTCAMERAL,
	eCT_BATTERSTARTCAMERA1,
	eCT_BATTERSTARTCAMERA1L,
	eCT_BATTERSTARTCAMERA2,
	eCT_BATTERSTARTCAMERA2L,
	eCT_BATTERCAMERAL,
	eCT_HOMERUNCAMERAL,
	eCT_INNINGCHANGECAMERAR,
	eCT_INNINGCHANGECAMERAL,
	eCT_FOURBALLCAMERAL,
	eCT_OPENNINGCAMERA,
	eCT_FOULCAMERA,
	eCT_FOULCAMERAL,
	eCT_FOULCAMERAR,
	eCT_PITCHERSTARTCAMERA,
	eCT_PITCHERSTARTCAMERA1,
	eCT_PITCHERSTARTCAMERA2,
	eCT_DEAD_BALL1,
	eCT_DEAD_BALL1L,
	eCT_HOMERUN_RUN1,
	eCT_HOMERUN_HOME_IN1,
	eCT_BATTERSTARTCAMERA3,
	eCT_BATTERSTARTCAMERA3L,
	eCT_1BASECAMERA,
	eCT_3BASECAMERA,
	eCT_HOMERUNCAMERA2,
	eCT_HOMERUN_RUN2,
	eCT_HOMERUN_HOME_IN2,
	eCT_HOMEIN_CAMERA1,
	eCT_HOMEIN_CAMERA2,
	eCT_SCORE_CAMERA,
	eCT_PITCHER_RETURNCAMERAL,
	eCT_PITCHER_RETURNCAMERAR,
	eCT_LINEUPCAMERA2,
	eCT_LINEUPCAMERA2L,
	eCT_LINEUPCAMERA3,
	eCT_OPENING_CAMERA1,
	eCT_OPENING_CAMERA2,
	eCT_OPENING_CAMERA3,
	eCT_HOMERUNCAMERA1,
	eCT_HOMERUNCAMERA1L,
	eCT_BATTERSTARTCAMERA4,
	eCT_BATTERSTARTCAMERA4L,
	eCT_INNINGCHANGECAMERA,
	eCT_SCORE_CAMERA2,
	eCT_LINEUPCAMERA2_1,
	eCT_LINEUPCAMERA2L_1,
	eCT_LINEUPCAMERA3_1,
	eCT_PITCHERSTRIKEOUTCAMERA1L,
	eCT_PITCHERSTRIKEOUTCAMERA1R,
	eCT_PITCHERSTRIKEOUTCAMERA2L,
	eCT_PITCHERSTRIKEOUTCAMERA2R,
	eCT_PITCHERSTRIKEOUTCHANGECAMERA1L,
	eCT_PITCHERSTRIKEOUTCHANGECAMERA1R,
	eCT_PITCHERSTRIKEOUTCHANGECAMERA2L,
	eCT_PITCHERSTRIKEOUTCHANGECAMERA2R,
	eCT_PITCHERCHANGECAMERA1L,
	eCT_PITCHERCHANGECAMERA1R,
	eCT_PITCHERCHANGECAMERA2L,
	eCT_PITCHERCHANGECAMERA2R,

	eCT_HOMERUN_RUN1_1,
	eCT_HOMERUN_RUN2_1,

	eCT_CHECKOUTCAMERA1,
	eCT_CHECKOUTCAMERA1L,

	eCT_SWINGOUTCAMERA1,
	eCT_SWINGOUTCAMERA1L,
	eCT_SWINGOUTCAMERA2,
	eCT_SWINGOUTCAMERA2L,

	eCT_BATTERCAMERA1,
	eCT_BATTERCAMERA1L,
	
	eCT_BATTERBUNTCAMERA1,
	eCT_BATTERBUNTCAMERA1L,

	eCT_INNINGCHANGECAMERA1,
	eCT_INNINGCHANGECAMERA2,

}
namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are opposite signs with Toggle at zero. DisableCondition below pairs
		/// its -1 and 1 with these same signs.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}


/// <summary>
/// Each value is a distinct power of two, so several buffs fit in one integer as bits: contact plus
/// power is 2 | 4 = 6. There is no zero member and no Flags attribute, so ToString on a combined
/// value prints the number.
/// </summary>
public enum eBUFF_TYPE
{
	eBT_REAMTCH	=	1,
	eBT_BATTER_CONTACT	=	2,	
	eBT_BATTER_POWER		=	4,	
	eBT_PITCHER_CONTROL	=	8,	
	eBT_PITCHER_SPEED	=	16,
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Declared without an access modifier, so this enum and the next are internal to the assembly,
	/// although they sit in a UnityEngine namespace.
	/// </summary>
	enum GPGACState
	{
		State_Unlocked,		/**<Achievement is unlocked. */
		State_Revealed,		/**<Achievement is revealed. */
		State_Hidden		/**<Achievement is hidden. */
	}

	enum GPGACType
	{
		Type_Standard,			/**<Achievement without steps. */
		Type_Incremental		/**<Achievement with steps. */
	}
}

public enum eGAME_PLAY_TYPE
{
	eGPT_ALL		= 0,
	eGPT_ATTACK,
	eGPT_CHANCE,
	eGPT_AI,
	eGPT_AUTO
}

/// <summary>
/// Values start at 1000, as in the two UI enums that follow.
/// </summary>
public enum eGAME_UI_EVENT
{
	eGUE_ON_MOUSEMOVE		= 1000,
	eGUE_ON_MOUSEOFF		= 1001,
	eGUE_ON_MOUSEPRESS		= 1002,
	eGUE_ON_MOUSEDRAG		= 1003,
}

public enum eGAME_UI_FUNCTION
{
	eGUF_LOCATE_INPUT_POSITION	= 1000,
}

public enum eGAME_UI
{
	eGU_HIT_GUAGE				= 1000,
	eGU_HIT_RANGE				= 1001,
	eGU_HIT_IMPACT_RANGE		= 1002,
	eGU_ZONE_BOX				= 1003,
	eGU_ZONE_BUTTON				= 1004,
	
}

/// <summary>
/// Numbering starts at 1, so a default-initialised value of 0 matches no member.
/// </summary>
public enum eHIT_SCORE_TYPE
{
	eHST_HIT		= 1,
	eHST_HOMERUN	= 2,
	eHST_FOUL		= 3,
	eHST_STRIKE		= 4,
	eHST_SWINGSTRIKE= 5,
	eHST_BALL		= 6,
	eHST_CLEAR		= 7
}

public enum eRSTICK_TYPE
{
	eRT_NORMAL				= 0,
	eRT_BATTING_READY		= 1,
	eRT_BATTING_SWING		= 2,
	eRT_PITCHING_SELECT		= 3,
	eRT_PITCHING_THROW		= 4,
	eRT_PITCHING_RELAY		= 5,
	eRT_SKIP				= 6,
	eRT_MAX
}

/// <summary>
/// The only member is a single explicit value. Anything else cast to this type has no name.
/// </summary>
public enum eGROUND_TYPE
{
	eGT_RANDOM				= 200000
}

public enum UCLIENT_SCENESTATE
{
	eUS_NONE = 0,
	eUS_SCENE_PREPARE = 1,
	eUS_PREPARE_STATE = 2,
	eUS_LINEUP_STATE = 3,
	eUS_THROW_PREPARE_STATE = 4,
	eUS_THROW_STATE = 5,
	/// <summary>
	/// This is declared before eUS_HIT_STATE but holds 7 against its 6. Comparing states by value
	/// puts hit before throw end.
	/// </summary>
	eUS_THROW_END_STATE = 7,
	eUS_HIT_STATE = 6,
}

public enum TEAM_UNIFORM_NUMBER_TYPE
{
	MUniform_Body_N_A = 0,
	MUniform_Body_N_B,
	MUniform_Body_N_C,
	MUniform_Body_N_D,
	MUniform_Body_N_E,
	
	/// <summary>
	/// The explicit 5 equals the implicit value, splitting five N_ variants (0 to 4) from five F_
	/// variants (5 to 9).
	/// </summary>
	MUniform_Body_F_A = 5,
	MUniform_Body_F_B,
	MUniform_Body_F_C,
	MUniform_Body_F_D,
	MUniform_Body_F_E
}

public enum TEAM_UNIFORM
{
	eTU_START,
	/// <summary>
	/// This aliases eTU_START at 0, so the next member is 1 and eTU_MAX is 19, the part count. The
	/// same aliasing gives TEAM_UNIFORM_MATCH a max of 9 and TEXTURE_MESH a max of 7.
	/// </summary>
	eTU_UNDERSHIRT_NECK = eTU_START,
	eTU_UNDERSHIRT_ARM,
	eTU_CAP,
	eTU_CAP2,
	eTU_HELMET_R,
	eTU_HELMET_L,
	eTU_HELMET_D,
	eTU_BODY,
	eTU_BODY_FAT,
	eTU_NUMBER_TYPE,
	eTU_PANTS_NORMAL,
	eTU_PANTS_SHORT,
	eTU_PANTS_NORMAL_FAT,
	eTU_PANTS_SHORT_FAT,
	eTU_SPIKE,
	eTU_CATCHER_BODY,
	eTU_CATCHER_FOOT,
	eTU_CATCHER_HELMET,
	eTU_CATCHER_GLOBE,
	eTU_MAX
}

public enum TEAM_UNIFORM_MATCH
{
	eTUM_START,
	eTUM_UNDERSHIRT = eTUM_START,
	eTUM_CAP,
	eTUM_BODY,
	eTUM_PANTS,
	eTUM_SPIKE,
	eTUM_C_BODY,
	eTUM_C_FOOT,
	eTUM_C_HELMET,
	eTUM_C_GLOBE,
	eTUM_MAX,
}

public enum TEXTURE_MESH
{
	eTM_START,
	eTM_FACE = eTM_START,
	eTM_UNDERSHIRT,
	eTM_Hand_L,
	eTM_Hand_R,
	eTM_UNIFORM_PANTS,
	eTM_SPIKE,
	eTM_UNIFORM_BODY,
	eTM_MAX
}

public enum TEAM_ICON
{
	SIZE_20x20 = 0,
	SIZE_32x32,
	SIZE_45x45,
	SIZE_58x48,
	SIZE_70x70,
	SIZE_76x33,
	/// <summary>
	/// Sizes added from here on follow SIZE_76x33, so members are not in pixel-size order. ICON_MAX
	/// is 9.
	/// </summary>
	SIZE_256x256,	/// 대형 엠블럼을 위해서 추가적용
	SIZE_26x26,		// 엠블럼 작은거
	SIZE_67x67,		// 색이 없는 엠블럼
	ICON_MAX
}


public enum TEAM_TYPE
{
	eTM_AWAY = 0,
	eTM_HOME, 
	eTM_MAX,
}

public enum TEAM_NAME_TYPE
{
	eTNT_INITIAL = 0,
	eTNT_NAME,
	eTNT_NICK,
	eTNT_FULL
}

public enum TEAM_GROUP
{
	eTG_PLAYER_BASE = 0,
	eTG_LEAGUE_1_SEASON,
	eTG_LEAGUE_2_SEASON,
	eTG_LEAGUE_3_SEASON,
	eTG_LEAGUE_4_SEASON,
	eTG_LEAGUE_5_SEASON,
	/// <summary>
	/// Values 6 and 7 have no name. eTG_COUNT is 10, one past the highest value, not the eight
	/// named groups before it.
	/// </summary>
	eTG_LEAGUE_HIDDEN_SEASON	= 8,
	eTG_EXERCISE				= 9,	// 스프링캠프 ArrayID 맞추기~
	eTG_COUNT
}

public enum TEAM_RATE
{
	eTR_BASIC = 0,
	eTR_REGULAR,
	eTR_STAR,
	eTR_GOLDEN,
	eTR_LEGEND,
}

public enum TOP_PANEL
{
	TYPE1, TYPE2, TYPE_NONE
}

public enum USEITEM_TYPE
{
	NONE,EQUIP,USE,KEEP,DETAIL,DELETE,BUY,
}

/// <summary>
/// Values double as indices into m_bTutorialRecord and as the help menu button parameter; the
/// literal ActiveTutorial(n) calls use this order. TL_Max (= TL_TOTAL) is the count.
/// </summary>
internal enum TutorialList
{
	TL_Basic			= 0,	//0
	TL_MailBox,					//1
	TL_Team_Lineup,				//2
	TL_Team_Roster,				//3
	TL_Team_Promotion,			//4
	TL_Team_Build_Up,			//5
	TL_Team_Mix,				//6
	TL_Season,					//7
	TL_HeadToHead,				//8
	TL_Play_Basic,				//9
	TL_Play_Batting,			//10
	TL_Play_Pitching,			//11
	TL_Play_Steal,				//12
	TL_Play_ChangePlayer,		//13

	TL_TOTAL,
	TL_Max = TL_TOTAL
		
}

public enum TEXT_BROADCAST
{
	eTB_TEXT_LINE_MAX		= 10
}

/// <summary>
/// The last four members drop the eTCT_ prefix, and eTCT_END is 14. INNING_START and INNING_END
/// also exist in TWEEN_LAYER with different values (13 and 12 here, -2 and 8 there), so they must
/// be qualified by type.
/// </summary>
public enum TEXT_COLOR_TYPE
{
	eTCT_BATTER_HIT_RESULT	= 0,
	eTCT_BATTER_HIT,
	eTCT_STEAL_SAFE,
	eTCT_STEAL_OUT,
	eTCT_BASEONBALL,
	eTCT_BASEONBALL_POINT,
	eTCT_STRIKEOUT,
	eTCT_FOULBALL,
	eTCT_CHANGE_PLAYER,
	eTCT_CHANGE_BATTER,
	eTCT_CHANGE_PITCHER,
	
	THREE_HOME_RUN,
	INNING_END,
	INNING_START,
	eTCT_END
}

/// <summary>
/// Several names share a value, for example PLAYER_APPEAR and BATTER_APPEAR are both -1. Converting
/// a value back to a name can therefore return either alias.
/// </summary>
public enum TWEEN_LAYER
{
	INNING_START = -2,
	PLAYER_APPEAR = -1,
	BATTER_APPEAR = -1,
	STEAL_APPEAR = 0,
	BATTER_HIT		= 1,
	BATTER_STRIKEOUT = 1,
	BATTER_BALL		= 1,
	RUNNER_APPEAR = 2,
	SCORE_BOARD   = 2,
	BATTER_CHANGE = 5,
	PITCHER_CHANGE = 5,
	PITCHER_CHANGE_APPEAR = 6,
	BATTER_CHANGE_APPEAR = 6,
	INNING_END = 8,
	GAME_END = 9,
}

public enum eUI_TYPE
{
	eUT_NONE			= 0,
	eUT_GUITEXTURE		= 1,
	eUT_UIBUTTON		= 2,
	eUT_UISLIDER		= 3,
	eUT_UITEXT			= 4,
	eUT_UITEXTFILED		= 5,
	eUT_UITOGGLE		= 6,
	eUT_UIPROGRESS		= 7,
	eUT_UIRADIO			= 8,
	eUT_UISCROLLLIST	= 9,
	eUT_UILISTCONT      = 10,
	eUT_UIPACKSPRITE    = 11,
	eUT_UI3DTEXT		= 12
}

public enum Toggle_State
{
	NORMAL,SELECT
}

public enum TeamDeckListItem_State
{
	NORMAL,ABLE,CLICK
}

public enum TEAMCREATE_STATE
{
	REGIONSELECT,
	TEAMSELECT,
	TEAMCREATE_COMPLETE
}

/// <summary>
/// Batter is 0 and pitcher is 1 here, the reverse of TEAMMGR_ENCHANT_INVEN. Casting between the two
/// swaps them.
/// </summary>
public enum TEAMMGR_INVENTYPE
{
	INVENTYPE_BATTER,
	INVENTYPE_PITCHER,
	INVENTYPE_LINEUP_PITCHER,
	INVENTYPE_LINEUP_BATTER,
}

public enum TEAMMGR_ENCHANTUI
{
	ENCHATUI_MAIN,
	ENCHATUI_ENCHANT
}

public enum TEAMMGR_ENCHANT_INVEN
{
	INVEN_PITCHER,
	INVEN_BATTER,
	LINEUP_PITCHER,
	LINEUP_BATTER
}

public enum TEAMMGR_ENTRYUI
{
	PITCHER,
	BATTER,
	INVENALL,
	TEAMDECK
}

/// <summary>
/// PITCHER and BATTER match TEAMMGR_ENTRYUI, but TEAMDECK is 2 here and 3 there, because INVENALL
/// is absent.
/// </summary>
public enum TEAMMGR_LINEUPUI
{
	PITCHER,
	BATTER,
	TEAMDECK
}

public enum TEAMMGR_MIXUI
{
	MAIN,
	MIX
}

public enum TEAMMGR_SCENE
{
	TEAMMGR_LINEUP,
	TEAMMGR_ENTRY,
	TEAMMGR_MIX,
	TEAMMGR_ENCHANT,
	TEAMMGR_UPGRADE,
	TEAMMGR_INVENTORY,
	TEAMMGR_MAIN
}

public enum TEAMMGR_SUBSCENE
{
	NONE,
	INVENTORY_ALL,
	TEAM_DECK,
	MIX,
	ENCHANT_MAT,
	UPGRADE
}

public enum TEAMMGR_UPGRADEUI
{
	MAIN,UPGRADE
}

public enum TEAMMGR_INVEN_CHECK
{
	/// <summary>
	/// NONE is last (3), so a default-initialised value of this type is ENCHANT, not NONE.
	/// </summary>
	ENCHANT,UPGRADE,UPGRADE_MAT,NONE
}

/// <summary>
/// A plain value type: assignment copies both coordinates, and default gives (0, 0).
/// </summary>
public struct ZONE_CONVTBL
{
	public float x;
	public float y;
}

/// <summary>
/// Any method taking one bool and returning nothing can be assigned.
/// </summary>
public delegate void boolDelegate (bool b);

/// <summary>
/// Declared without an access modifier, so it is internal. A default instance has a null desc and
/// zero for the numeric fields.
/// </summary>
struct creditItem
{
	public string desc;
	public float size;
	public int m_Bold;
	public int Align;
}

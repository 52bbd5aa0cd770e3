/*
 * Loads every data table once and hands each out by its TBL_NAME id. Initilaize steps through each
 * id below eTN_MAX. For each one, BuildClass creates the matching table object and calls its
 * Initialize with the resource path GetTBLName returns, and the result is stored in m_TBLArray at
 * the id's numeric value. The first table that fails ends initialization with false, so Initilaize
 * must succeed before GetTable is used. GetTable reads straight from that array, except that a
 * request for the plain team table is redirected to one of three numbered team tables when league
 * mode is on and the stored league data file version is 1 to 4.
 */
using System;
using UnityEngine;



/// <summary>
/// TBL MANAGER
/// 
/// </summary>
public class TBLManager
{    
	// TBL  Array
	private ClassObject[]    m_TBLArray = null;	
	
	/// <summary>  
	/// TBLManager  				Constructor
	/// </summary>
	/// <returns>	void</returns>
	public TBLManager()
	{
	}
	
	/// <summary>  
	/// TBLManager  				Destructor
	/// </summary>
	/// <returns>	void</returns>
	~TBLManager()
	{
	}
	/// <summary>  
	/// GetTBLName  				Get TBL's Name 
	/// </summary>
	/// <returns>	String</returns>
    public string GetTBLName(TBL_NAME tblName)
    {
        // Each case returns the resource path that BuildClass passes to the table's Initialize, so
        // moving or renaming a data file means changing only its string here. The path is not
        // derived from the enum name. Several differ from it: eTN_SHOP_CARDRULE_TBL reads
        // BRulePlayerGetTBL and eTN_AIBALL_EFFECT_TBL reads AIPlayStringTBL. Some paths drop the
        // TBL suffix and some sit in a subfolder, so each string has to be kept in step with the
        // file it names.
        switch (tblName)
        {
        case TBL_NAME.eTN_PLAYER_TBL:				        	{ return "TBL/BPlayerTBL"; }
        case TBL_NAME.eTN_PLAYER_POSITION_TBL:              	{ return "TBL/BPlayerPositionTBL"; }
		case TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL:           	{ return "TBL/BPlayerStatSpecialTBL"; }
		case TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL:          	{ return "TBL/BPlayerReportBatterTBL"; }
		case TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL:         	{ return "TBL/BPlayerReportPitcherTBL"; }
		case TBL_NAME.eTN_PLAYER_PARTSITEM_TBL:			  		{ return "TBL/BPartsItemTBL"; }
		case TBL_NAME.eTN_PLAYER_TEAM_TBL:	                	{ return "TBL/BPlayerTeamTBL"; }
		case TBL_NAME.eTN_PLAYER_PARTS_TBL:                 	{ return "TBL/BPlayerPartsTBL"; }
		case TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL:          	{ return "TBL/BPlayerTeamUniformTBL"; }
		case TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL:            	{ return "TBL/BPlayerTeamColorTBL"; }
		case TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL:             	{ return "TBL/BPlayerHitParamTBL"; }
		case TBL_NAME.eTN_TEAM_TBL:			              		{ return "TBL/BTeamTBL"; }
		// The plain team id and the three numbered team ids each get their own file. BuildClass
		// loads all four into separate BTeamTBL objects, and GetTable chooses among them by league
		// data file version. A new variant therefore needs a path here, a case in BuildClass and a
		// branch in GetTable.
		case TBL_NAME.eTN_TEAM_TBL_140424:			    		{ return "TBL/BTeamTBL140424"; }
		case TBL_NAME.eTN_TEAM_TBL_140804:			    		{ return "TBL/BTeamTBL140804"; }
		case TBL_NAME.eTN_TEAM_TBL_141002:			    		{ return "TBL/BTeamTBL141002"; }
		case TBL_NAME.eTN_PLAYER_POSITION_ID_TBL:           	{ return "TBL/BPlayerPositionIdTBL"; }
		case TBL_NAME.eTN_COMMON_GROUND_TBL:                	{ return "TBL/BCommonGroundTBL"; }
		case TBL_NAME.eTN_COMMON_HELP_TBL:                  	{ return "TBL/BCommonHelpTBL"; }
		// The path spells State where the id says STAT; the string has to follow the file name,
		// not the id.
		case TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL:     	{ return "TBL/BPlayerStatePitcherPitchTBL"; }
		case TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL:         	{ return "TBL/BPartsFormHitTBL"; }
		case TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL:       	{ return "TBL/BPartsFormPitchTBL"; }
		case TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL:     	{ return "TBL/BPartsFormDefenceTBL"; }
		case TBL_NAME.eTN_LEAGUE_TEXT_TBL:                  	{ return "TBL/BLeagueTextTBL"; }
		case TBL_NAME.eTN_LEAGUE_GOAL_TBL:                  	{ return "TBL/BLeagueGoalTBL"; }
		case TBL_NAME.eTN_LEAGUE_START_TBL:                 	{ return "TBL/BLeagueStartTBL"; }
		case TBL_NAME.eTN_COMMON_STRING_TBL:                	{ return "TBL/BCommonStringTBL"; }
		case TBL_NAME.eTN_MISSION_TBL:                      	{ return "TBL/BMissionTBL"; }
		case TBL_NAME.eTN_MISSION_STRING_TBL:               	{ return "TBL/BMissionStringTBL"; }
		case TBL_NAME.eTN_REWARD_TBL:                       	{ return "TBL/BRewardTBL"; }	
		case TBL_NAME.eTN_SHOP_TBL:                         	{ return "TBL/BShopTBL"; }	
		case TBL_NAME.eTN_CAMERA_TBL:                       	{ return "TBL/BCameraTBL"; }	
		case TBL_NAME.eTN_SHOP_CARDRULE_TBL:         	    	{ return "TBL/BRulePlayerGetTBL"; }
		case TBL_NAME.eTN_ITEM_TBL:                         	{ return "TBL/BItemTBL"; }
		case TBL_NAME.eTN_RULE_ITEMGET_TBL:                 	{ return "TBL/BRuleItemGetTBL"; }

		case TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL:          	{ return "TBL/BLeagueMatchResultTBL"; }
		case TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL:         	{ return "TBL/BLeagueSeasonResultTBL"; }
		case TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL:     	{ return "TBL/BLeaguePostSeasonResultTBL"; }
		case TBL_NAME.eTN_GAME_COMMON_TBL:			    		{ return "TBL/GameCommonTBL"; }
		case TBL_NAME.eTN_PLAYERCARD_TBL:			    		{ return "TBL/BPlayerCardTBL"; }
		case TBL_NAME.eTN_LEAGUE_REWARD_TBL:                	{ return "TBL/BLeagueRewardTBL"; }
		case TBL_NAME.eTN_MISSION_ASSIGN_TBL:                	{ return "TBL/BMissionAssignTBL"; }
		case TBL_NAME.eTN_EMBLEM_TBL:                       	{ return "TBL/BEmblemTBL"; }
		case TBL_NAME.eTN_TEAM_GROUP_TBL:                   	{ return "TBL/BTeamGroupTBL"; }
		// These two rule paths end without TBL, unlike most others; BuildClass still builds
		// BRuleMixUpTBL and BRuleEnchantTBL from them.
		case TBL_NAME.eTN_RULE_MIXUP_TBL:                   	{ return "TBL/BRuleMixUp"; }
		case TBL_NAME.eTN_RULE_ENCHANT_TBL:                 	{ return "TBL/BRuleEnchant"; }
		case TBL_NAME.eTN_COMMON_CHARGE_TBL:                	{ return "TBL/BCommonChargeTBL"; }
		case TBL_NAME.eTN_RANKING_TBL:                      	{ return "TBL/BRankingTBL"; }
		case TBL_NAME.eTN_COMMON_TEAM_RATE_TBL:             	{ return "TBL/BCommonTeamRateTBL"; }
		case TBL_NAME.eTN_GLOBAL_CONST_TBL:                 	{ return "TBL/GlobalConst"; }
		case TBL_NAME.eTN_BATTLEMODE_COMMON_TBL:            	{ return "TBL/BBattleModeCommonTBL"; }
		case TBL_NAME.eTN_BATTLEMODE_REWARD_TBL:            	{ return "TBL/BBattleModeRewardTBL"; }
		// eTN_STADIUM_AD_TBL reads BStadiumTBL directly under TBL, while eTN_STADIUM_TBL below
		// reads Stadium_ID from the subfolder. The two ids load different files into different
		// types, BStadiumAdTBL and StadiumTBL.
		case TBL_NAME.eTN_STADIUM_AD_TBL:                   	{ return "TBL/BStadiumTBL"; }
		case TBL_NAME.eTN_TEAM_DECK_TBL:                    	{ return "TBL/BTeamDeckTBL"; }
		// These five ids read from a subfolder of TBL, and the subfolder is part of each string,
		// so moving those files means editing all five paths.
		case TBL_NAME.eTN_TEAM_ID_TBL:									{ return "TBL/MLB/TeamID"; }
		case TBL_NAME.eTN_SCHEDULE_FULL_TBL:					{ return "TBL/MLB/Schedule_Full"; }
		case TBL_NAME.eTN_SCHEDULE_100_TBL:            			{ return "TBL/MLB/Schedule_100"; }
		case TBL_NAME.eTN_SCHEDULE_62_TBL:           			{ return "TBL/MLB/Schedule_62"; }
		case TBL_NAME.eTN_STADIUM_TBL:							{ return "TBL/MLB/Stadium_ID"; }
		case TBL_NAME.eTN_AIBALL_EFFECT_TBL:					{ return "TBL/AIPlayStringTBL"; }
		case TBL_NAME.eTN_BANNER_TBL: 							{ return "TBL/BbannerTBL"; }
		case TBL_NAME.eTN_BATTENDANCE_TBL:						{ return "TBL/BattendanceTBL"; }
		case TBL_NAME.eTN_SEASON_BUFF_TBL:						{ return "TBL/SeasonBuff"; }
		case TBL_NAME.eTN_COMMENTATOR_LIST_TBL:			    { return "TBL/BCommentatorListTBL"; }
		case TBL_NAME.eTN_COMMENTATOR_TBL:						{ return "TBL/BCommentatorTBL"; }
		case TBL_NAME.eTN_ONETIME_TBL:						{ return "TBL/BoneTimePopupTBL"; }
		// eTN_RULEMIX_TBL is a separate id from eTN_RULE_MIXUP_TBL above, with its own file and
		// its own BRuleMixTBL type.
		case TBL_NAME.eTN_RULEMIX_TBL:							{ return "TBL/BRuleMix";}	
		
		// The match-day cases are listed here in schedule, team, player-kind order, while
		// BuildClass lists team first. The order of cases in either switch doesn't matter, because
		// lookup is by id.
		case TBL_NAME.eTN_MATCHDAY_SCHEDULE_TBL:            { return "TBL/BMatchDay_ScheduleTBL"; }
		case TBL_NAME.eTN_MATCHDAY_TEAM_TBL:                { return "TBL/BMatchDay_TeamTBL"; }
		case TBL_NAME.eTN_MATCHDAY_PLAYERKIND_TBL:         { return "TBL/BMatchDay_PlayerKindTBL";}
		case TBL_NAME.eTN_MATCHDAY_REWARD_TBL:            { return "TBL/BMatchDay_RewardTBL"; }
		case TBL_NAME.eTN_MATCHDAY_RECORDPOINT_TBL:			{ return "TBL/BMatchDay_RecordPointTBL";}
		case TBL_NAME.eTN_MATCHDAY_RESULTPOINT_TBL:			{ return "TBL/BMatchDay_ResultPointTBL";}
		case TBL_NAME.eTN_MATCHDAY_REMATCH_TBL:				{ return "TBL/BMatchDay_ReMatchTBL";}
		case TBL_NAME.eTN_FIRSTCHARGE_TBL:					{ return "TBL/BCommonFirstChargeTBL"; }
		case TBL_NAME.eTN_TABLE_VERSION_TBL:				{ return "TBL/BTableVersion";}


		case TBL_NAME.eTN_SHORTCUT_TBL:						{ return "TBL/BShortcutTBL";}


		}

        // An id with no case here, eTN_MAX included, logs an error and returns the string NO_NAME
        // instead of throwing. It matters when a new id gets a BuildClass case but no path here,
        // because that table's Initialize then receives NO_NAME. The four extra mission files are
        // not listed here at all, since BuildClass names them directly.
        Debug.LogError(" TBL Manager GetTBLName Error!! : " + tblName);
        return "NO_NAME";
    }
	
	/// <summary>  
	/// BuildClass  				Build TBL Class 
	/// </summary>
	/// <returns>	ClassObject</returns>
    private ClassObject BuildClass(TBL_NAME tblName)
    {
        // Every case follows the same steps. It creates the concrete table type for the id, calls
        // its Initialize with the path from GetTBLName, and returns null if that call gives false.
        // Null is the only failure signal Initilaize sees, and it stops the whole load. The object
        // is returned as a ClassObject, so a caller of GetTable needs the concrete type built here
        // for that id in order to use it.
        switch (tblName)
        {
		case TBL_NAME.eTN_PLAYER_TBL:               		
		{
			BPlayerTBL buildObject = new BPlayerTBL();
			// A false from Initialize is passed up as null and the object is dropped.
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_POSITION_TBL:          	
		{
			BPlayerPositionTBL buildObject = new BPlayerPositionTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL:       	
		{
			BPlayerStatSpecialTBL buildObject = new BPlayerStatSpecialTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL:      	
		{
			BPlayerReportBatterTBL buildObject = new BPlayerReportBatterTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL:     	
		{
			BPlayerReportPitcherTBL buildObject = new BPlayerReportPitcherTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_PARTSITEM_TBL:			  	
		{
			BPlayerPartsItemTBL buildObject = new BPlayerPartsItemTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_TEAM_TBL:	            	
		{
			BPlayerTeamTBL buildObject = new BPlayerTeamTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_PARTS_TBL:             	
		{
			BPlayerPartsTBL buildObject = new BPlayerPartsTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL:      	
		{
			BplayerTeamUniformTBL buildObject = new BplayerTeamUniformTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL:        	
		{
			BPlayerTeamColorTBL buildObject = new BPlayerTeamColorTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL:         	
		{
			BPlayerHitParamTBL buildObject = new BPlayerHitParamTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		// Four ids share this case, but each call passes its own id to GetTBLName. The array
		// therefore holds four separate BTeamTBL objects, each loaded from its own file; for
		// example, building eTN_TEAM_TBL_140804 reads BTeamTBL140804, not BTeamTBL. All four are
		// loaded at startup whatever the league mode.
		case TBL_NAME.eTN_TEAM_TBL:			          
		case TBL_NAME.eTN_TEAM_TBL_140424:	
		case TBL_NAME.eTN_TEAM_TBL_140804:	
		case TBL_NAME.eTN_TEAM_TBL_141002:	
		{
			BTeamTBL buildObject = new BTeamTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_POSITION_ID_TBL:       	
		{
			BPlayerPositionIdTBL buildObject = new BPlayerPositionIdTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_COMMON_GROUND_TBL:            	
		{
			BCommonGroundTBL buildObject = new BCommonGroundTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_COMMON_HELP_TBL:              	
		{
			BCommonHelpTBL buildObject = new BCommonHelpTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL:   
		{
			BPlayerStatePitcherPitchTBL buildObject = new BPlayerStatePitcherPitchTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL:     	
		{
			BPartsFormHitTBL buildObject = new BPartsFormHitTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL:    	
		{
			BPartsFormPitchTBL buildObject = new BPartsFormPitchTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL:    
		{
			BPartsFormDefenceTBL buildObject = new BPartsFormDefenceTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_LEAGUE_TEXT_TBL:              	
		{
			BLeagueTextTBL buildObject = new BLeagueTextTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_LEAGUE_GOAL_TBL:              	
		{
			BLeagueGoalTBL buildObject = new BLeagueGoalTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_LEAGUE_START_TBL:             	
		{
			BLeagueStartTBL buildObject = new BLeagueStartTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_COMMON_STRING_TBL:            	
		{
			BCommonStringTBL buildObject = new BCommonStringTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_MISSION_TBL:                  	
		{
			BMissionTBL buildObject = new BMissionTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			
			// After the main mission file, the same object is initialized four more times with
			// paths written here rather than in GetTBLName. The calls run in this fixed order. A
			// false from any of the five drops the whole object and returns null, so one missing
			// extra file makes Initilaize return false.
			if( false == buildObject.Initialize( "TBL/BDailyMissionTBL" ) ) {
				return null;
			}
			
			if( false == buildObject.Initialize( "TBL/BSingleMissionTBL" ) ) {
				return null;
			}
			
			if( false == buildObject.Initialize( "TBL/BMissionAchievementTBL" ) ) {
				return null;
			}
			
			if( false == buildObject.Initialize( "TBL/BMissionChllengeTBL" ) ) {
				return null;
			}
			
			return buildObject;
		}
		case TBL_NAME.eTN_MISSION_STRING_TBL:           	
		{
			BMissionStringTBL buildObject = new BMissionStringTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_REWARD_TBL:                   	
		{
			BRewardTBL buildObject = new BRewardTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_SHOP_TBL:                     	
		{
			BShopTBL buildObject = new BShopTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_CAMERA_TBL:                   	
		{
			// The class built here is BCameraDataTBL while the path is BCameraTBL; each id's class
			// and path are paired only by these case labels.
			BCameraDataTBL buildObject = new BCameraDataTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_SHOP_CARDRULE_TBL:         		
		{
			// eTN_SHOP_CARDRULE_TBL builds BRulePlayerGetTBL, matching the path GetTBLName gives
			// it.
			BRulePlayerGetTBL buildObject = new BRulePlayerGetTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_ITEM_TBL:                     	
		{
			BItemTBL buildObject = new BItemTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		
		case TBL_NAME.eTN_RULE_ITEMGET_TBL:             	
		{
			BRuleItemGetTBL buildObject = new BRuleItemGetTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
			
		case TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL:          
		{
			BLeagueMatchResultTBL buildObject = new BLeagueMatchResultTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL:         
		{
			BLeagueSeasonResultTBL buildObject = new BLeagueSeasonResultTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL:     
		{
			BLeaguePostSeasonResultTBL buildObject = new BLeaguePostSeasonResultTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_GAME_COMMON_TBL:				
		{
			BGameCommonTBL buildObject = new BGameCommonTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_PLAYERCARD_TBL:				
		{
			BPlayerCardTBL buildObject = new BPlayerCardTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_LEAGUE_REWARD_TBL:             	
		{
			BLeagueRewardTBL buildObject = new BLeagueRewardTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_MISSION_ASSIGN_TBL:           	
		{
			BMissionAssignTBL buildObject = new BMissionAssignTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_EMBLEM_TBL:                   	
		{
			BEmblemTBL buildObject = new BEmblemTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_TEAM_GROUP_TBL:               	
		{
			BTeamGroupTBL buildObject = new BTeamGroupTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_RULE_MIXUP_TBL:               	
		{
			BRuleMixUpTBL buildObject = new BRuleMixUpTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_RULE_ENCHANT_TBL:             	
		{
			BRuleEnchantTBL buildObject = new BRuleEnchantTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_COMMON_CHARGE_TBL:            	
		{
			BCommonChargeTBL buildObject = new BCommonChargeTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_RANKING_TBL:                  	
		{
			BRankingTBL buildObject = new BRankingTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_COMMON_TEAM_RATE_TBL:         	
		{
			BCommonTeamRateTBL buildObject = new BCommonTeamRateTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_GLOBAL_CONST_TBL:             	
		{
			BGlobalConstTBL buildObject = new BGlobalConstTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_BATTLEMODE_COMMON_TBL:        	
		{
			BBattleModeCommonTBL buildObject = new BBattleModeCommonTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_BATTLEMODE_REWARD_TBL:        	
		{
			BBattleModeRewardTBL buildObject = new BBattleModeRewardTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_STADIUM_AD_TBL:               	
		{
			// eTN_STADIUM_AD_TBL builds BStadiumAdTBL from the BStadiumTBL path; the separate
			// eTN_STADIUM_TBL case further down builds StadiumTBL from the subfolder file.
			BStadiumAdTBL buildObject = new BStadiumAdTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}
		case TBL_NAME.eTN_TEAM_DECK_TBL:                	
		{
			BTeamDeckTBL buildObject = new BTeamDeckTBL();
			if( false == buildObject.Initialize( GetTBLName( tblName ) ) ) {
				return null;
			}
			return buildObject;
		}

		// The remaining cases take fewer lines but follow the same steps: create the object, call
		// Initialize, and return null on false.
		case TBL_NAME.eTN_TEAM_ID_TBL:					{	TeamIDTBL buildObject = new TeamIDTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_SCHEDULE_FULL_TBL:			{	ScheduleFullTBL buildObject = new ScheduleFullTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; }
															return buildObject; }
		case TBL_NAME.eTN_SCHEDULE_100_TBL:				{	Schedule100TBL buildObject = new Schedule100TBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; } 
															return buildObject; }
		case TBL_NAME.eTN_SCHEDULE_62_TBL:				{	Schedule62TBL buildObject = new Schedule62TBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_STADIUM_TBL:					{	StadiumTBL buildObject = new StadiumTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_AIBALL_EFFECT_TBL:			{	AIBallEffectTBL buildObject = new AIBallEffectTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_BANNER_TBL:					{	bBannerTBL buildObject = new bBannerTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_SEASON_BUFF_TBL:				{	SeasonBuffTBL buildObject = new SeasonBuffTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_BATTENDANCE_TBL:				{	BattendanceTBL buildObject = new BattendanceTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_COMMENTATOR_LIST_TBL:			{	BCommentatorListTBL buildObject = new BCommentatorListTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_COMMENTATOR_TBL:				{	BCommentatorTBL buildObject = new BCommentatorTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_ONETIME_TBL:					{	OneTimePopUpTBL buildObject = new OneTimePopUpTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_RULEMIX_TBL:					{	BRuleMixTBL buildObject = new BRuleMixTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		// The match-day type names mix forms with and without an underscore, such as
		// MatchDay_TeamTBL and MatchDayRecordPointTBL, so copy them exactly when adding a case.
		case TBL_NAME.eTN_MATCHDAY_TEAM_TBL:			{	MatchDay_TeamTBL buildObject = new MatchDay_TeamTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_MATCHDAY_PLAYERKIND_TBL:		{	MatchDay_PlayerKindTBL buildObject = new MatchDay_PlayerKindTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }		
		case TBL_NAME.eTN_MATCHDAY_SCHEDULE_TBL:		{	MatchDay_ScheduleTBL buildObject = new MatchDay_ScheduleTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_MATCHDAY_REWARD_TBL:			{	MatchDay_RewardTBL buildObject = new MatchDay_RewardTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_MATCHDAY_RECORDPOINT_TBL:		{	MatchDayRecordPointTBL buildObject = new MatchDayRecordPointTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_MATCHDAY_RESULTPOINT_TBL:		{	MatchDayResultPointTBL buildObject = new MatchDayResultPointTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_MATCHDAY_REMATCH_TBL:			{	MatchDayRematchTBL buildObject = new MatchDayRematchTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_FIRSTCHARGE_TBL:				{										
															BCommonFirstChargeTBL buildObject = new BCommonFirstChargeTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )  {	return null; 	}
															return buildObject; }
		// Built and loaded like every other table; this class stores it but never reads it.
		case TBL_NAME.eTN_TABLE_VERSION_TBL:				{	BTableVersion buildObject = new BTableVersion();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )	{	return null; 	}
															return buildObject; }
		case TBL_NAME.eTN_SHORTCUT_TBL:					{	BShortCutTBL buildObject = new BShortCutTBL();
															if( false == buildObject.Initialize( GetTBLName( tblName ) ) )	{	return null; 	}
															return buildObject; }
        }
		
		// Reached for any id without a case above, eTN_MAX included. Initilaize treats the null as
		// failure and returns false. Every id added to TBL_NAME below eTN_MAX therefore needs both
		// a case here and a path in GetTBLName, or the whole load fails.
		Debug.LogError(" TBL Manager BuildClass Error!! : " + tblName );
		
        return null;        
    }
	
	/// <summary>  
	/// Initilaize  				Initialize Function 
	/// </summary>
	/// <returns>	bool</returns>
	public bool Initilaize()
	{
		// The array is indexed by the numeric value of TBL_NAME, so every id from 0 up to eTN_MAX
		// gets one slot. GetTable relies on this one-to-one layout.
		m_TBLArray = new ClassObject[(int)TBL_NAME.eTN_MAX];
		// The loop increments the enum directly, so it visits every numeric value from 0 to
		// eTN_MAX minus one in order. A value in that range with no named id would still reach
		// BuildClass and fail there. Calling Initilaize again replaces the array with a new one
		// and rebuilds every table.
		for( TBL_NAME i = 0; i<TBL_NAME.eTN_MAX; ++i )
		{
			// BuildClass receives the loop id unchanged, so each slot holds the table built for
			// that id.
			m_TBLArray[ (int)i ] = BuildClass( i );
			
			// Stops at the first failed table. Tables already built stay in the array, and every
			// later slot stays null.
			if( null == m_TBLArray[ (int)i ] ) return false;
		}
		
		// Reached only when every slot from 0 to eTN_MAX minus one holds a built table.
		return true;
	}
	
	/// <summary>  
	/// GetTBL  					Get TBL Object
	/// </summary>
	/// <returns>	ClassObject</returns>
	public ClassObject GetTable(TBL_NAME tblName)
	{
		// Only a request for the plain team id can be redirected. Asking directly for one of the
		// numbered team ids returns that table in or out of league mode. The redirect changes only
		// which slot is read, since Initilaize loaded all four team tables.
		if( tblName == TBL_NAME.eTN_TEAM_TBL )
		{
			// && binds tighter than ||, so this reads as league mode with version 1, or league
			// mode with version 2. Traced: in league mode, version 1 or 2 reads the 140424 table,
			// version 3 the 140804 table and version 4 the 141002 table. With league mode off, or
			// any other version such as 0 or 5, the code falls through and returns the plain team
			// table. GetLevelManager is called only after g_bLeagueMode is true, so it must return
			// a level manager whenever league mode is on.
			if( GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataFile_Ver == 1 ||
				GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataFile_Ver == 2 )
			{
				// ReportLogFile is called on every redirected lookup, not once, so a caller that
				// fetches the team table often writes one line per call.
				GlobalData.GetLevelManager().ReportLogFile("READ 140424 TEAM TABLE");
					
				// tblName is a by-value parameter, so swapping it here affects only which slot the
				// return below reads.
				tblName = TBL_NAME.eTN_TEAM_TBL_140424;
			}
			else if( GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataFile_Ver == 3 )
			{
				// Versions 3 and 4 each select a single table; versions 1 and 2 never reach these
				// branches because the first test already took them.
				GlobalData.GetLevelManager().ReportLogFile("READ 140804 TEAM TABLE");
					
				tblName = TBL_NAME.eTN_TEAM_TBL_140804;
			}
			else if( GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataFile_Ver == 4 )
			{
				GlobalData.GetLevelManager().ReportLogFile("READ 141002 TEAM TABLE");
					
				tblName = TBL_NAME.eTN_TEAM_TBL_141002;
			}
		}
		
		// No bounds or null check here. The id must be below eTN_MAX and Initilaize must have
		// returned true, or this throws or returns null.
		return m_TBLArray[ (int)tblName ];
	}
}

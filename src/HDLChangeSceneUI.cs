/*
 * Drives the pre-game opening screen and the batter and pitcher introduction panels, using UI
 * widgets found by name in the scene. Initialize must run before anything else: it caches the
 * widgets, prepares the two player-card displays and hides all four groups, and every other method
 * dereferences those cached fields. OnEnter and OnExit show or hide groups by scene UI state.
 * SetOpeningString and SetOpeningString_BattleMode fill the opening panels with asset-bundle
 * logos, names, records and season icons. BatterAdmission and PitcherAdmission each show one
 * panel, hide the other, and fill it from season-plus-today card stats in league mode or from base
 * card records otherwise.
 */
using System.Collections.Generic; // Dictionary를 사용하기 위해서는 이 option을 반드시 넣어주어야 한다.
using UnityEngine;
// 경기 오프닝 화면과 타자/투수 등장 화면을 제어하는 클래스.
public class HDLChangeSceneUI
{
	/// <summary>
	/// Root of the battle-mode opening panel; its child widgets are not cached but looked up by
	/// name each time SetOpeningString_BattleMode runs.
	/// </summary>
	GameObject m_GameOpenningGroup_BattleMode;   
	GameObject m_GameOpenningGroup;   
	GameObject m_GameOpenningGroundName;
	GameObject m_GameOpenningHomeTeamName;
    GameObject m_GameOpenningAwayTeamName;
	
	UITexture m_GameOpenningHomeLogo;
	UITexture m_GameOpenningAwayLogo;

	/// <summary>
	/// Win-loss labels written as "W-L" by SetOpeningString; hidden by Initialize in network
	/// battles.
	/// </summary>
	UILabel m_AwayTeamRecord;
	UILabel m_HomeTeamRecord;

	GameObject m_SeasonText;

	UISprite m_SeasonImg;


	GameObject m_AdmissionPitcher;
	UILabel m_PitcherTeamName;
	UILabel m_PitcherName;
	UILabel m_PitcherTitle;
	UISprite m_PitcherLogo;

	PlayerCardDisPlay_s m_PitcherPlayerCard;
	/// <summary>
	/// Six pitcher stat slots bound to PitcherRecordTitle1..6 and PitcherRecordValue1..6;
	/// PitcherAdmission fills index 0 with ERA, 1 with innings, 2 to 4 with win, lose and save, and
	/// 5 with the last count.
	/// </summary>
	GameObject[] m_PitcherRecordTitle  = new GameObject[6];
	GameObject[] m_PitcherRecordValue = new GameObject[6];
	
	GameObject m_AdmissionBatter;
	UILabel m_BatterTeamName;
	UILabel m_BatterName;
	UILabel m_BatterTitle;
	UILabel m_BatterToday;
	UISprite m_BatterLogo;

	PlayerCardDisPlay_s m_BatterPlayerCard;
	/// <summary>
	/// Seven batter stat slots bound to BatterRecordTitle1..7 and BatterRecordValue1..7; titles 0
	/// to 5 come from consecutive string IDs, while title 6 changes with game mode.
	/// </summary>
	GameObject[] m_BatterRecordTitle   = new GameObject[7];
	GameObject[] m_BatterRecordValue  = new GameObject[7];

	/// <summary>
	/// GameObject.Find returns only active objects, so every lookup here depends on the groups
	/// being active when this runs; they are deactivated only after all lookups finish, and a
	/// missing object makes the chained GetComponent calls throw.
	/// </summary>
	public void Initialize()
	{
		m_GameOpenningGroup_BattleMode = GameObject.Find("GameOpenningGroup_BattleMode");
		m_GameOpenningGroup = GameObject.Find("GameOpenningGroup");
        m_GameOpenningGroundName = GameObject.Find("GameOpenningGroundName");
		m_GameOpenningHomeTeamName = GameObject.Find("GameOpenningHomeTeamName");
		m_GameOpenningAwayTeamName = GameObject.Find("GameOpenningAwayTeamName");
		
		m_GameOpenningHomeLogo = GameObject.Find("GameOpenningHomeLogo").GetComponent<UITexture>();
		m_GameOpenningAwayLogo = GameObject.Find("GameOpenningAwayLogo").GetComponent<UITexture>();

		m_AwayTeamRecord = GameObject.Find("AwayTeamRecords").GetComponent<UILabel>();
		m_HomeTeamRecord = GameObject.Find("HomeTeamRecords").GetComponent<UILabel>();
		m_SeasonText = GameObject.Find("SeasonText");
		m_SeasonImg = GameObject.Find("SeasonImg").GetComponent<UISprite>();

		m_AdmissionPitcher = GameObject.Find("Admission_PitcherGroup");
		m_PitcherLogo = GameObject.Find("AdmissionLogo").GetComponent<UISprite>();
		m_PitcherTitle = GameObject.Find("Admission_PitcherTitle").GetComponent<UILabel>();
		m_PitcherTeamName = GameObject.Find("Admission_PitcherTeamName").GetComponent<UILabel>();
		m_PitcherName = GameObject.Find("Admission_PitcherName").GetComponent<UILabel>();
		m_PitcherPlayerCard = GameObject.Find("Admission_PitcherPlayerCard").GetComponent<PlayerCardDisPlay_s>();
		// The card display is initialized and activated here, while its parent group is later
		// hidden, so the card shows whenever the admission group is re-enabled.
		m_PitcherPlayerCard.Initialize();
		m_PitcherPlayerCard.gameObject.SetActive(true);

		// Names are 1-based, so index 0 binds to "PitcherRecordTitle1" and index 5 to
		// "PitcherRecordTitle6".
		for ( int i =0 ;i < 6 ; ++i )
		{
			m_PitcherRecordTitle[i]  = GameObject.Find( "PitcherRecordTitle" + (i+1).ToString() );
			m_PitcherRecordValue[i] = GameObject.Find( "PitcherRecordValue" + (i+1).ToString());
		}




		m_BatterLogo = GameObject.Find("Admission_BatterLogo").GetComponent<UISprite>();
		m_AdmissionBatter = GameObject.Find("Admission_BatterGroup");
		m_BatterTitle = GameObject.Find("Admission_BatterTitle").GetComponent<UILabel>();
		m_BatterTeamName = GameObject.Find("Admission_BatterTeamName").GetComponent<UILabel>();
		m_BatterName = GameObject.Find("Admission_BatterName").GetComponent<UILabel>();
		m_BatterToday = GameObject.Find("Admission_BatterToday").GetComponent<UILabel>();
		m_BatterPlayerCard = GameObject.Find("Admission_BatterPlayerCard").GetComponent<PlayerCardDisPlay_s>();
		m_BatterPlayerCard.Initialize();
		m_BatterPlayerCard.gameObject.SetActive(true);
		for ( int i =0 ;i < 7 ; ++i )
		{
			m_BatterRecordTitle[i]  = GameObject.Find( "BatterRecordTitle" + (i+1).ToString() );
			m_BatterRecordValue[i] = GameObject.Find( "BatterRecordValue" + (i+1).ToString());
		}

		// All panels start hidden; OnEnter, SetOpeningString_BattleMode or the admission methods
		// turn them on later.
		m_AdmissionPitcher.SetActive(false);
		m_AdmissionBatter.SetActive(false);
		m_GameOpenningGroup.SetActive(false);
		m_GameOpenningGroup_BattleMode.SetActive(false);

		//네트워크 배틀에서는 승패기록을 숨겨야한다.
		if(GlobalData.g_eGameMode == GAME_MODE.NETWORK_BATTLE)
		{
			m_AwayTeamRecord.gameObject.SetActive(false);
			m_HomeTeamRecord.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Only the LINEUPUI_OPENNING state has anything to hide; other states are ignored.
	/// </summary>
	public void OnExit(HDLSCENE_UI_STATE eType)
	{
		switch(eType)
		{
		case HDLSCENE_UI_STATE.LINEUPUI_OPENNING:
			m_GameOpenningGroup.SetActive(false);
			m_GameOpenningGroup_BattleMode.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Unlike the state-based overload, this hides all four groups unconditionally.
	/// </summary>
	public void OnExit()
	{
		m_AdmissionBatter.SetActive(false);
		m_AdmissionPitcher.SetActive(false);
		m_GameOpenningGroup.SetActive(false);
		m_GameOpenningGroup_BattleMode.SetActive(false);
	}

	/// <summary>
	/// Only LINEUPUI_OPENNING shows anything; g_bNetworkBattleMode picks which opening group
	/// appears, a different flag from the g_eGameMode check used in Initialize and
	/// SetOpeningString.
	/// </summary>
	public void OnEnter(HDLSCENE_UI_STATE eType)
	{
		switch(eType)
		{
		case HDLSCENE_UI_STATE.LINEUPUI_OPENNING:
            if (GlobalData.g_bNetworkBattleMode)
            {
                m_GameOpenningGroup_BattleMode.SetActive(true);            
            }
            else
            {
                m_GameOpenningGroup.SetActive(true);            
            }
			break;
		}

	}
	/// <summary>
	/// Activates the battle-mode group itself and fills it, taking logos from the game manager's
	/// home and away team UIDs while names, country, rate and rank come from the arguments. The
	/// country ints are cast straight to E_COUNTRY_CODE, and a rank of 0 prints "-", so homeRank 0
	/// gives "&lt;rank label&gt; -" and 5 gives "&lt;rank label&gt; 5".
	/// </summary>
	public void SetOpeningString_BattleMode(string ground, string homename, string awayname, int homeCountry, int awayCountry, int homeTeamrate, int awayTeamrate, int homeRank, int awayRank)
    {
        m_GameOpenningGroup_BattleMode.SetActive(true);

        HDLSceneManager _gameMgr =  (HDLSceneManager)GlobalData.GetGameManager(); 
		Transform _HomehLogo = m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_HomeLogo");
		Transform _AwayLogo = m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_AwayLogo");	
		
		// The same icon key builds both the bundle name "AssetBundle_MLB_UITexture_"+key and the
		// asset path "MLB_UITexture/"+key; the "as Texture" cast leaves the texture null if the
		// loaded object is not a Texture.
		string _key = TeamIDTBL.GetIcon(_gameMgr.m_homeTeamUID, TEAM_ICON.SIZE_256x256);

		_HomehLogo.GetComponent<UITexture>().mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + _key, "MLB_UITexture/" + _key, false) as Texture;
		
		_key = TeamIDTBL.GetIcon(_gameMgr.m_awayTeamUID, TEAM_ICON.SIZE_256x256);
		_AwayLogo.GetComponent<UITexture>().mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + _key, "MLB_UITexture/" + _key, false) as Texture;
        
        // The league sprite follows the home team's league only.
        if (Utility.GetLeague(_gameMgr.m_homeTeamUID) == TEAM_LEAGUE.AL)
        {
        	m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_SeasonImg").GetComponent<UISprite>().spriteName = "152 al";
        }
        else
        {
        	m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_SeasonImg").GetComponent<UISprite>().spriteName = "152 nl";
        }
		

		m_GameOpenningGroup_BattleMode.transform.FindChild("GOG_BM_GroundName").GetComponent<UILabel>().text = ground;
		_HomehLogo.FindChild("GOG_BM_HomeTeamName").GetComponent<UILabel>().text = homename;	
		_AwayLogo.FindChild("GOG_BM_AwayTeamName").GetComponent<UILabel>().text = awayname;


		_HomehLogo.FindChild("GOG_BM_HomeCountry").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)homeCountry, true);	
		_AwayLogo.FindChild("GOG_BM_AwayCountry").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)awayCountry, true);	
		
		_HomehLogo.FindChild("GOG_BM_HomeTeamRate").GetComponent<UILabel>().text = "TEAM RATE : " + homeTeamrate.ToString();	
		_AwayLogo.FindChild("GOG_BM_AwayTeamRate").GetComponent<UILabel>().text = "TEAM RATE : " + awayTeamrate.ToString();	

		_HomehLogo.FindChild("GOG_BM_HomeTeamRank").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001010u) + " " + (homeRank == 0 ? "-" : homeRank.ToString());	
		_AwayLogo.FindChild("GOG_BM_AwayTeamRank").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001010u) + " " + (awayRank == 0 ? "-" : awayRank.ToString());	

		// Font replacement runs after the team-name text is set, on the same labels written above.
		FontChangeManger.Instance.FontChange(_HomehLogo.FindChild("GOG_BM_HomeTeamName").GetComponent<UILabel>(), true);
		FontChangeManger.Instance.FontChange(_AwayLogo.FindChild("GOG_BM_AwayTeamName").GetComponent<UILabel>(), true);
    }
	/// <summary>
	/// Fills the regular opening panel without activating it, since OnEnter does that; logos and
	/// full team names are looked up from the game manager's team UIDs.
	/// </summary>
	public void SetOpeningString(string ground, string homename, string awayname)
	{
		HDLSceneManager _gameMgr =  (HDLSceneManager)GlobalData.GetGameManager(); 

		
		//--------------------
		// 팀로고 설정
		string _key = TeamIDTBL.GetIcon(_gameMgr.m_homeTeamUID, TEAM_ICON.SIZE_256x256);
		m_GameOpenningHomeLogo.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + _key, "MLB_UITexture/" + _key, false) as Texture;
		
		

		_key = TeamIDTBL.GetIcon(_gameMgr.m_awayTeamUID, TEAM_ICON.SIZE_256x256);
		m_GameOpenningAwayLogo.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + _key, "MLB_UITexture/" + _key, false) as Texture;
		
		TeamResult tr;


		// Record text is wins, a dash, then losses, e.g. 10 wins and 5 losses give "10-5"; a null
		// TeamResult leaves the label's previous text untouched.
		tr = GlobalData.GetLevelManager().m_GameRankManager.GetTeamResult(_gameMgr.m_awayTeamUID);
		if (tr != null)
		{
			m_AwayTeamRecord.text = tr._WIN.ToString() + "-" + tr._LOSE.ToString();
		}
		

		tr = GlobalData.GetLevelManager().m_GameRankManager.GetTeamResult(_gameMgr.m_homeTeamUID);
		if (tr != null)
		{
			m_HomeTeamRecord.text = tr._WIN.ToString() + "-" + tr._LOSE.ToString();
		}
		
	//-----------------------------------------------	
		// 시즌명 설정(정규 시즌, 포스트 시즌)
		
		m_SeasonText.GetComponent<UILabel>().text = Utility.GetLeagueString();

		// The season label gets its text first and is then hidden for network battle mode; the
		// NETWORK_BATTLE block below hides it again under the other flag.
		if(GlobalData.g_bNetworkBattleMode)
			m_SeasonText.SetActive(false);
		
		// Post-season icons depend on the player's post-season position; in the regular season the
		// home team's league picks "152 al" or "152 nl".
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason)
		{
			// 포스트시즌인 경우 해당 포스트시즌 인덱스에 맞게 아이콘을 셋팅해줌.
			m_SeasonImg.spriteName = Utility.GetPSSeriesIcon( GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_myPosition);
		}
		else 
		{
			// 정규시즌인 경우 현재 리그(AL/NL)에 맞게 아이콘을 셋팅해줌.
			if (Utility.GetLeague(_gameMgr.m_homeTeamUID) == TEAM_LEAGUE.AL)
			{
				m_SeasonImg.spriteName = "152 al";
			}
			else
			{
				m_SeasonImg.spriteName = "152 nl";
			}
		}
		// 네트워크 대전인 경우 시즌명출력 숨기고 지명타자 여부에 맞게 아이콘을 셋팅해줌.
		if(GlobalData.g_eGameMode == GAME_MODE.NETWORK_BATTLE)
		{			
			m_SeasonText.SetActive(false);

			// 지명타자 사용이면 AL, 아니면 NL 아이콘.
			if (Singlton<MatchDayManager>.I.bDH)
			{
				m_SeasonImg.spriteName = "152 al";
			}
			else
			{
				m_SeasonImg.spriteName = "152 nl";
			}
		}	
		
//------------------------------------------		
		m_GameOpenningGroundName.GetComponent<UILabel>().text = ground;
		m_GameOpenningHomeTeamName.GetComponent<UILabel>().text = TeamIDTBL.GetFullName(_gameMgr.m_homeTeamUID);
		m_GameOpenningAwayTeamName.GetComponent<UILabel>().text = TeamIDTBL.GetFullName(_gameMgr.m_awayTeamUID);
		
	}
	
	/// <summary>
	/// Shows the batter panel and hides the pitcher panel, then fills stats, name, card, team,
	/// title and today's line for the given player.
	/// </summary>
	public void BatterAdmission(AIPlayer player)
	{
		m_AdmissionBatter.SetActive(true);
		m_AdmissionPitcher.SetActive(false);
		
		BCommonStringTBL pTBL_String = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;


		// A uint counter lets 220044u + i stay a uint string ID; slots 0 to 5 receive IDs 220044
		// to 220049.
		for (uint i = 0 ; i < 6 ; ++i )
		{
			m_BatterRecordTitle[i].GetComponent<UILabel>().text = pTBL_String.GetString(220044u + i);
		}
		
		PlayerCard playercard = player.m_AIPlayerData.GetPlayerCardInfo();
		BPlayerCardBaseInfo pInfo = player.GetCardBaseInfo();
		
		if(GlobalData.g_bLeagueMode)
		{
			// League mode sums season totals and today's record for every stat, e.g. 100 season AB
			// plus 4 today shows "104".
			m_BatterRecordValue[0].GetComponent<UILabel>().text = (playercard.GetTotalRecord().GetAB() + playercard.GetTodayRecord().GetAB()).ToString();
			
			// Average is combined hits over combined at-bats, e.g. (30+2)/(100+4) ≈ 0.3077; with 0
			// hits and 0 AB the float division gives NaN, which is reset to 0.
			float avg = (float)(playercard.GetTotalRecord().GetHits() + playercard.GetTodayRecord().GetHits()) / (float)(playercard.GetTotalRecord().GetAB() + playercard.GetTodayRecord().GetAB());
			
			if(float.IsNaN(avg) == true)
				avg = 0.0f;
			
			m_BatterRecordValue[1].GetComponent<UILabel>().text = Utility.ConvertRecordValue(avg);
			m_BatterRecordValue[2].GetComponent<UILabel>().text = (playercard.GetTotalRecord().GetHits() + playercard.GetTodayRecord().GetHits()).ToString();
			m_BatterRecordValue[3].GetComponent<UILabel>().text = (playercard.GetTotalRecordValue(PLAYERCARD_RECORD.RBI) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.RBI)).ToString();
			m_BatterRecordValue[4].GetComponent<UILabel>().text = (playercard.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN)).ToString();
			m_BatterRecordValue[5].GetComponent<UILabel>().text = (playercard.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS)).ToString();
			
			// Combined hits plus balls divided by combined BATS minus SACRIFICE_HIT, season and
			// today together; e.g. hits 30, balls 10, bats 120, sacrifices 5 give 40/115 ≈ 0.348,
			// and 0/0 again becomes 0.
			float ops = (float)(playercard.GetTotalRecord().GetHits() + playercard.GetTotalRecord().GetBalls() + playercard.GetTodayRecord().GetHits() + playercard.GetTodayRecord().GetBalls()) / (float)((playercard.GetTotalRecord().m_Record[(int)PLAYERCARD_RECORD.BATS] - playercard.GetTotalRecord().m_Record[(int)PLAYERCARD_RECORD.SACRIFICE_HIT]) + (playercard.GetTodayRecord().m_Record[(int)PLAYERCARD_RECORD.BATS] - playercard.GetTodayRecord().m_Record[(int)PLAYERCARD_RECORD.SACRIFICE_HIT]));


			if(float.IsNaN(ops) == true)
				ops = 0.0f;
				
			m_BatterRecordValue[6].GetComponent<UILabel>().text = Utility.ConvertRecordValue(ops);
			// The seventh title differs by mode, 220126 here and 220127 in the base-record branch,
			// matching the different values shown in slot 6.
			m_BatterRecordTitle[6].GetComponent<UILabel>().text = pTBL_String.GetString(220126);
		}
 		else
		{
			// Outside league mode the stats come straight from the card's base records instead of
			// accumulated play.
			m_BatterRecordValue[0].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.AB).ToString();
			m_BatterRecordValue[1].GetComponent<UILabel>().text = Utility.ConvertRecordValue(pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.AVG));
			m_BatterRecordValue[2].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.HIT).ToString();
			m_BatterRecordValue[3].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.RBI).ToString();
			m_BatterRecordValue[4].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.HOMERUN).ToString();
			m_BatterRecordValue[5].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.SB).ToString();
			// Two-decimal formatting, e.g. 0.8567 displays as "0.86".
			m_BatterRecordValue[6].GetComponent<UILabel>().text = string.Format("{0:F2}",pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.OPS));
			m_BatterRecordTitle[6].GetComponent<UILabel>().text = pTBL_String.GetString(220127);
		}
		
		// Shows a backtick, the year from its third character on, two spaces and the name, e.g.
		// year 1998 gives "`98  Name"; a year string shorter than two characters makes Substring
		// throw.
		m_BatterName.text = "`" + pInfo.GetYear().ToString().Substring(2) + "  " + pInfo.GetName();
		m_BatterPlayerCard.DisplayPlayerCard( playercard , true );
		// The team ID is narrowed to byte because the TeamIDTBL lookups take a byte ID.
		m_BatterTeamName.text = TeamIDTBL.GetFullName((byte)player.GetTeamManager().GetTeamID());
		m_BatterLogo.spriteName = TeamIDTBL.GetIcon((byte)player.GetTeamManager().GetTeamID(), TEAM_ICON.SIZE_58x48);

		// League mode titles the panel "SEASON" or "POST SEASON" from the post-season flag; other
		// modes use a fixed literal.
		if(GlobalData.g_bLeagueMode == true)
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason == false)
			{
				m_BatterTitle.text = "SEASON";
			}
			else
			{
				m_BatterTitle.text = "POST SEASON";
			}
		}
		else
		{
			m_BatterTitle.text = "2013";	
		}
		
		//----------------------
		int TotalHit = playercard.GetTodayRecord().GetHits();
		// With at least one at-bat today, format 1019032 receives hits, at-bats, the last hit
		// result, at-bats again and the bat icon text, e.g. 2 hits in 3 AB; with zero at-bats,
		// format 1019031 gets only hits and at-bats.
		int TotalBat = playercard.GetTodayRecord().GetAB();
		if( TotalBat > 0 )
		{
		 	string _lastHitState = IconConverter.GetLastHitResult(playercard.m_LastHitterRecord);
			string _hitText = IconConverter.GetBat( TotalBat );
			m_BatterToday.text = string.Format( BCommonStringTBL.GetStringG(1019032u), TotalHit.ToString(), TotalBat.ToString(), _lastHitState, TotalBat.ToString(), _hitText );				
		}
		else
		 	m_BatterToday.text = string.Format( BCommonStringTBL.GetStringG(1019031u), TotalHit.ToString(), TotalBat.ToString() );
		
	}
	
	// 비활성화 BattedResult 진행후 최종 기록을 정리하고 표시할 필요가 있을 때 IconConverter.GetLastHitResult()의 switch문을 사용할 것.
	private string GetLastHitResult(PLAYERCARD_RECORD record)
	{
		// Maps a batting result to its display string: BATS and OUTS share one string, HOMERUN and
		// GRANDSLAM share another, HITBYPITCH draws from a different ID range, and any unlisted
		// value returns an empty string.
		switch(record)
		{
		case PLAYERCARD_RECORD.BATS:
		case PLAYERCARD_RECORD.OUTS:						//아웃
			return BCommonStringTBL.GetStringG(1090001u);
		case PLAYERCARD_RECORD.HIT1:						//안타
			return BCommonStringTBL.GetStringG(1090002u);
		case PLAYERCARD_RECORD.HIT2:						//2루타
			return BCommonStringTBL.GetStringG(1090003u);
		case PLAYERCARD_RECORD.HIT3:						//3루타
			return BCommonStringTBL.GetStringG(1090004u);
		case PLAYERCARD_RECORD.HOMERUN:					//홈런
		case PLAYERCARD_RECORD.GRANDSLAM:
			return BCommonStringTBL.GetStringG(1090005u);
		case PLAYERCARD_RECORD.BALLS:						//사사구
			return BCommonStringTBL.GetStringG(1090006u);
			
			
		case PLAYERCARD_RECORD.HITBYPITCH:
			return BCommonStringTBL.GetStringG(1020042u);
			
		case PLAYERCARD_RECORD.STRIKEOUTS:
			return BCommonStringTBL.GetStringG(1090007u);
		case PLAYERCARD_RECORD.SACRIFICE_HIT:
			return BCommonStringTBL.GetStringG(1090008u);
		case PLAYERCARD_RECORD.SACRIFICE_FLY:
			return BCommonStringTBL.GetStringG(1090009u);
		case PLAYERCARD_RECORD.DOUBLE_PLAY:
			return BCommonStringTBL.GetStringG(1090010u);
		default:
			return string.Empty;

		}
		
	}
	
	/// <summary>
	/// Shows the pitcher panel and hides the batter panel; the stat titles use fixed string IDs
	/// 220038 to 220042 and 220067 for slots 0 to 5.
	/// </summary>
	public void PitcherAdmission(AIPlayer player)
	{
		m_AdmissionBatter.SetActive(false);
		m_AdmissionPitcher.SetActive(true);
		
		BCommonStringTBL pTBL_String = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_PitcherRecordTitle[0].GetComponent<UILabel>().text = pTBL_String.GetString(220038);
		m_PitcherRecordTitle[1].GetComponent<UILabel>().text = pTBL_String.GetString(220039);
		m_PitcherRecordTitle[2].GetComponent<UILabel>().text = pTBL_String.GetString(220040);
		m_PitcherRecordTitle[3].GetComponent<UILabel>().text = pTBL_String.GetString(220041);
		m_PitcherRecordTitle[4].GetComponent<UILabel>().text = pTBL_String.GetString(220042);
		m_PitcherRecordTitle[5].GetComponent<UILabel>().text = pTBL_String.GetString(220067);
		
		PlayerCard playercard = player.m_AIPlayerData.GetPlayerCardInfo();
		BPlayerCardBaseInfo pInfo = player.GetCardBaseInfo();
		
		if(GlobalData.g_bLeagueMode)
		{
			// Season plus today runs over season plus today outs, as PlayerRecord.GetERA counts them:
			// runs with no outs give 99.99, no runs and no outs give 0.
			float era = (float)(27 * (playercard.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS))) / (float)(playercard.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS));
			if(float.IsInfinity(era) == true)
				era = 99.99f;
			if(float.IsNaN(era) == true)
				era = 0.0f;
			// For example, 10 runs over 60 outs gives 270/60 = 4.5, shown as "4.50".
			m_PitcherRecordValue[0].GetComponent<UILabel>().text = string.Format("{0:F2}",era);
			m_PitcherRecordValue[2].GetComponent<UILabel>().text = (playercard.GetTotalRecordValue(PLAYERCARD_RECORD.WIN) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.WIN)).ToString();
			m_PitcherRecordValue[3].GetComponent<UILabel>().text = (playercard.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.LOSE)).ToString();
			m_PitcherRecordValue[4].GetComponent<UILabel>().text = (playercard.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.SAVE)).ToString();
			m_PitcherRecordValue[5].GetComponent<UILabel>().text = (playercard.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) + playercard.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS)).ToString();
			
			// The innings display uses only the season OUTS total, while the other league-mode
			// values add today's record.
			int iInningOut = playercard.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
			
			// Outs are split into whole innings and leftover thirds, e.g. 20 outs give 6 remainder
			// 2 and display "6 2/3", while 18 outs display "6".
			int Outs = iInningOut / 3;
			int RestOuts = iInningOut % 3;
			
			if(RestOuts == 0) 
			{	
				// 투수의 이닝을 설정해준다.
				m_PitcherRecordValue[1].GetComponent<UILabel>().text = Outs.ToString();
			}
			else
			{
				m_PitcherRecordValue[1].GetComponent<UILabel>().text = Outs + " " + RestOuts + "/3";
				
			}
			
		}
		else
		{
			m_PitcherRecordValue[0].GetComponent<UILabel>().text = string.Format("{0:F2}",pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.ERA));
			m_PitcherRecordValue[2].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.WIN).ToString();
			m_PitcherRecordValue[3].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.LOSE).ToString();
			m_PitcherRecordValue[4].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.SAVE).ToString();
			m_PitcherRecordValue[5].GetComponent<UILabel>().text = pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.OUT).ToString();
			
			// Same innings split from the base OUT record after an int cast, e.g. 27 outs display
			// "9" and 28 display "9 1/3".
			int Outs = (int)pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.OUT) / 3;
			int RestOuts = (int)pInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.OUT) % 3;
			
			if(RestOuts == 0) 
			{		
				m_PitcherRecordValue[1].GetComponent<UILabel>().text = Outs.ToString();    
			}
			else
			{
				m_PitcherRecordValue[1].GetComponent<UILabel>().text = Outs + " " + RestOuts + "/3";
			}
		}
		
		
		// 플레이어 카드 처리.
		
		m_PitcherPlayerCard.DisplayPlayerCard( playercard , true);
		
		// Logo, name and team labels follow the same rules as the batter panel, including the
		// two-digit year prefix.
		m_PitcherLogo.spriteName = TeamIDTBL.GetIcon((byte)player.GetTeamManager().GetTeamID(), TEAM_ICON.SIZE_58x48);
		m_PitcherName.text = "`" + pInfo.GetYear().ToString().Substring(2) + "  " + pInfo.GetName();	
		m_PitcherTeamName.text = TeamIDTBL.GetFullName((byte)player.GetTeamManager().GetTeamID());
		
		// Same title choice as the batter panel: league mode picks "SEASON" or "POST SEASON",
		// other modes a fixed literal.
		if(GlobalData.g_bLeagueMode == true)
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason == false)
			{
				m_PitcherTitle.text = "SEASON";
			}
			else
			{
				m_PitcherTitle.text = "POST SEASON";
			}
		}
		else
		{
			m_PitcherTitle.text = "2013";	
		}
		
	}
}

/*
 * Drives the play-day panel of the league main screen. Init looks up the scene objects by name and
 * stores them, and every other method works through those references, so Init must run first.
 * OnEnter and OnExit show or hide the top group, and SetState switches between the versus view and
 * the play-ball view. SetMatchInfo fills each side's labels, logo and four ability sliders from a
 * round's info and the two team records, then calls SetPitcher to show both starting pitcher
 * cards. Each small card button toggles its side between the large card and the team info group.
 */
using UnityEngine;
internal class LeagueMain_PlayDay
{
    /// <summary>
    /// Four ability sliders per side, found in Init as "Home1".."Home4" and "Away1".."Away4".
    /// SetMatchInfo and SetTeamRate set each one to an ability value divided by 100, so an ability
    /// of 75 puts the slider at 0.75.
    /// </summary>
    private UISlider[] m_HomeTeamInfo = new UISlider[4];
    private UISlider[] m_AwayTeamInfo = new UISlider[4];

    private GameObject m_Top;
    private GameObject m_PlayBallGroup_B;
    private GameObject m_PlayBallGroup_BR;
    private GameObject m_PlayBallGroup_TL;

    private GameObject m_PlayBallGroup;
    public GameObject m_PostSeasonGroup;

    private GameObject m_VsGroup;

    private GameObject m_HomeTeamInfoGroup;
    private GameObject m_HomeTeamName;
    private GameObject m_HomeTeamRank;
    private GameObject m_HomeTeamDivision;
    private GameObject m_HomeTeamRecord;
    private GameObject m_HomeTeamPCT;
    private GameObject m_HomeTeamGB;
    private GameObject m_AwayTeamInfoGroup;
    private GameObject m_AwayTeamName;
    private GameObject m_AwayTeamRank;
    private GameObject m_AwayTeamDivision;
    private GameObject m_AwayTeamRecord;
    private GameObject m_AwayTeamPCT;
    private GameObject m_AwayTeamGB;

    private UITexture HomeLogo;
    private UITexture AwayLogo;
    /// <summary>
    /// Small pitcher card buttons. Clicking one toggles the matching large card (m_HomeCardL or
    /// m_AwayCardL) against that side's team info group.
    /// </summary>
    private PlayerCardBtn_s m_HomeCard;
    private PlayerCardBtn_s m_AwayCard;

    private PlayerCardDisplay m_HomeCardL;
    private PlayerCardDisplay m_AwayCardL;

    /// <summary>
    /// Current view of the panel. Init sets it to VS, and SetState changes it.
    /// </summary>
    public LEAGUEMAIN_STATE m_State;
    public void Init()
    {
        GameObject goParent = null;

        // Home-side children are searched only under this group, so the same child names
        // ("TeamInfo", "Rank", "GB"...) can exist under the away group without clashing. The large
        // cards, logos, names and sliders are found across the whole scene instead.
        goParent = GameObject.Find("HomeTeamInfoGroup");

        m_HomeCard = goParent.transform.FindChild("HomeCard_s").GetComponent<PlayerCardBtn_s>();
        m_HomeCard.onClick = this.OnHomecard;

        m_HomeCardL = GameObject.Find("HomeCard_L").GetComponent<PlayerCardDisplay>();
        // The large card starts hidden so the team info group shows first. The click handlers flip
        // the two.
        m_HomeCardL.SetActive(false);

        m_HomeTeamInfoGroup = goParent.transform.FindChild("TeamInfo").gameObject;
        if (m_HomeTeamInfoGroup != null)
        {
            m_HomeTeamRank = m_HomeTeamInfoGroup.transform.FindChild("Rank").gameObject;
            m_HomeTeamDivision = m_HomeTeamInfoGroup.transform.FindChild("Division").gameObject;
            m_HomeTeamRecord = m_HomeTeamInfoGroup.transform.FindChild("RECORD").gameObject;
            m_HomeTeamPCT = m_HomeTeamInfoGroup.transform.FindChild("PCT").gameObject;
            m_HomeTeamGB =  m_HomeTeamInfoGroup.transform.FindChild("GB").gameObject;
        }

        goParent = GameObject.Find("AwayTeamInfoGroup");

        m_AwayCard = goParent.transform.FindChild("AwayCard_s").GetComponent<PlayerCardBtn_s>();
        // Only the away card root is switched on here. SetPitcher switches on both roots after it
        // fills them.
        m_AwayCard.m_card.m_RootObj.SetActive(true);
        m_AwayCard.onClick = this.OnAwaycard;

        m_AwayCardL = GameObject.Find("AwayCard_L").GetComponent<PlayerCardDisplay>();
        m_AwayCardL.SetActive(false);

        m_AwayTeamInfoGroup = goParent.transform.FindChild("TeamInfo").gameObject;
        if (m_AwayTeamInfoGroup != null)
        {
            m_AwayTeamRank = m_AwayTeamInfoGroup.transform.FindChild("Rank").gameObject;
            m_AwayTeamDivision = m_AwayTeamInfoGroup.transform.FindChild("Division").gameObject;
            m_AwayTeamRecord = m_AwayTeamInfoGroup.transform.FindChild("RECORD").gameObject;
            m_AwayTeamPCT = m_AwayTeamInfoGroup.transform.FindChild("PCT").gameObject;
            m_AwayTeamGB  =m_AwayTeamInfoGroup.transform.FindChild("GB").gameObject;
        }

        HomeLogo = GameObject.Find("HomeLogo").GetComponent<UITexture>();
        AwayLogo = GameObject.Find("AwayLogo").GetComponent<UITexture>();

        m_HomeTeamName = GameObject.Find("HomeName");
        m_AwayTeamName = GameObject.Find("AwayName");
        for (int i = 0; i < 4; i++)
        {
            m_AwayTeamInfo[i] = GameObject.Find("Away" + (i + 1).ToString()).GetComponent<UISlider>();
            m_HomeTeamInfo[i] = GameObject.Find("Home" + (i + 1).ToString()).GetComponent<UISlider>();
        }

        m_VsGroup = GameObject.Find("VSGroup");

        m_PlayBallGroup = GameObject.Find("PlayBallGroup");
        m_PlayBallGroup_B = GameObject.Find("PlayDayGroup(B)");
        m_PlayBallGroup_BR = GameObject.Find("PlayDayGroup(BR)");
        m_PlayBallGroup_TL = GameObject.Find("PlayDayGroup(TL)");
        m_Top = GameObject.Find("PlayDayGroup");

        // Init hides the play-ball groups and the top group, but leaves m_VsGroup and
        // m_PlayBallGroup_BR as the scene has them. SetState(VS) is what also shows the versus
        // group and hides BR.
        m_State = LEAGUEMAIN_STATE.VS;

        m_PlayBallGroup.SetActive(false);
        m_Top.SetActive(false);
        m_PlayBallGroup_B.SetActive(false);
        m_PlayBallGroup_TL.SetActive(false);
    }

    public void OnEnter()
    {
        m_Top.SetActive(true);

        // The null check means the post-season prefab is added only on the first OnEnter during
        // post-season. Later entries keep the child that already exists.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason == true
            && m_PostSeasonGroup == null)
         {
            SetPostSeason();
        }
    }

    public void SetPostSeason()
    {
        // The prefab becomes a child of m_VsGroup, so it shows and hides with the versus view. Its
        // sprite comes from the player's post-season position, and its label comes from the league
        // string.
        m_PostSeasonGroup = NGUITools.AddChild(m_VsGroup, Resources.Load("UI/MLB/LeagueMain/PostSeasonGroup") as GameObject);
        (m_PostSeasonGroup.transform.Find("m_PostSeasonImage")).GetComponent<UISprite>().spriteName = Utility.GetPSSeriesIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_myPosition);
        (m_PostSeasonGroup.transform.Find("Label")).GetComponent<UILabel>().text = Utility.GetLeagueString();
    }

    public void OnExit()
    {
        // m_PlayBallGroup and m_PlayBallGroup_BR are left as they are here. The next SetState call
        // sets them again.
        m_Top.SetActive(false);
        m_PlayBallGroup_B.SetActive(false);
        m_PlayBallGroup_TL.SetActive(false);
    }

    public void SetState(LEAGUEMAIN_STATE eState)
    {
        m_State = eState;

        // VS shows the versus group and the global top bar. Any other state value hides the versus
        // group, shows all four play-ball groups and hides the top bar.
        if (eState == LEAGUEMAIN_STATE.VS)
        {
            m_VsGroup.SetActive(true);

            m_PlayBallGroup.SetActive(false);
            m_PlayBallGroup_B.SetActive(false);
            m_PlayBallGroup_BR.SetActive(false);
            m_PlayBallGroup_TL.SetActive(false);
            GlobalUIManager.Instance.ShowTopbar(true,GLOBALUI_TYPE.DEFAULT);
        }
        else
        {
            m_VsGroup.SetActive(false);
            m_PlayBallGroup.SetActive(true);
            m_PlayBallGroup_B.SetActive(true);
            m_PlayBallGroup_BR.SetActive(true);
            m_PlayBallGroup_TL.SetActive(true);
            GlobalUIManager.Instance.ShowTopbar(false, GLOBALUI_TYPE.DEFAULT);
        }
    }

    public void SetMatchInfo(TeamRoundInfo roundInfo, TeamResult homeRecord, TeamResult awayRecord)
    {
        // Record labels are filled before any table lookup, so they update even if a lookup below
        // fails. PCT uses three decimals (0.5 shows "0.500"), GB uses one decimal (2.5 shows
        // "2.5"), and the record reads like "12 - 8".
        m_HomeTeamRank.GetComponent<UILabel>().text = string.Format("Rank : {0}", homeRecord.m_CurrDivisionRank);
        m_HomeTeamRecord.GetComponent<UILabel>().text = string.Format("{0} - {1}", homeRecord._WIN, homeRecord._LOSE);
        m_HomeTeamPCT.GetComponent<UILabel>().text = string.Format("{0:F3}", homeRecord.m_Avg);
        m_HomeTeamGB.GetComponent<UILabel>().text = string.Format("{0:F1}", homeRecord.m_DivisionGameBehind);

        m_AwayTeamRank.GetComponent<UILabel>().text = string.Format("Rank : {0}", awayRecord.m_CurrDivisionRank);
        m_AwayTeamRecord.GetComponent<UILabel>().text = string.Format("{0} - {1}", awayRecord._WIN, awayRecord._LOSE);
        m_AwayTeamPCT.GetComponent<UILabel>().text = string.Format("{0:F3}", awayRecord.m_Avg);
        m_AwayTeamGB.GetComponent<UILabel>().text = string.Format("{0:F1}", awayRecord.m_DivisionGameBehind);

        // Both team IDs are looked up here for initials and division. A missing ID logs and
        // returns, so the logos, sliders and pitcher cards after that point keep whatever the
        // previous match left.
        TeamIDTBL tbl = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);
        TeamID outIDs;
        if (false == tbl.FindFromTBL(roundInfo.m_homeTeam, out outIDs))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + roundInfo.m_homeTeam);
            return;
        }
        m_HomeTeamName.GetComponent<UILabel>().text = outIDs.m_Initial;
        m_HomeTeamDivision.GetComponent<UILabel>().text = Utility.GetDivisionText((LEAGUE_DIVISION)outIDs.m_Division);

        // The bundle name and the asset path are built from the same 256x256 icon name, prefixed
        // with "AssetBundle_MLB_UITexture_" and "MLB_UITexture/" respectively.
        UnityEngine.Texture homeLogo = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + TeamIDTBL.GetIcon(roundInfo.m_homeTeam, TEAM_ICON.SIZE_256x256), "MLB_UITexture/" + TeamIDTBL.GetIcon(roundInfo.m_homeTeam, TEAM_ICON.SIZE_256x256), false) as UnityEngine.Texture;
        HomeLogo.mainTexture = homeLogo;

        if (false == tbl.FindFromTBL(roundInfo.m_awayTeam, out outIDs)) 
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + roundInfo.m_awayTeam);
            return;
        }

        m_AwayTeamName.GetComponent<UILabel>().text = outIDs.m_Initial; 
        m_AwayTeamDivision.GetComponent<UILabel>().text = Utility.GetDivisionText((LEAGUE_DIVISION)outIDs.m_Division);

        UnityEngine.Texture awayLogo = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + TeamIDTBL.GetIcon(roundInfo.m_awayTeam, TEAM_ICON.SIZE_256x256), "MLB_UITexture/" + TeamIDTBL.GetIcon(roundInfo.m_awayTeam, TEAM_ICON.SIZE_256x256), false) as UnityEngine.Texture;
        AwayLogo.mainTexture = awayLogo; 

        BTeamTBL btbl = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam btm;
        // This home-team lookup only gates the rest of the method. btm is overwritten inside the
        // loop below.
        if (false == btbl.FindFromTBL(roundInfo.m_homeTeam, out btm))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + roundInfo.m_homeTeam);
            return;
        }
        BTeamGroupTBL teamgrouptbl = (BTeamGroupTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_GROUP_TBL);
        BTeamGroup teamGroup;
        // The team group row is 3 plus the league level, so a league level of 2 reads group 5.
        int index = 3 + (int)GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel;

        if (false == teamgrouptbl.FindFromTBL(index, out teamGroup))
        {
            Debug.LogError("EntryLeagueTeamPlayerData BTeamGroupTBL ID not Exist!! ID : ");
            return;
        }

        // Walks the group's team UIDs to find the opponent's BTeam row. On the player's home
        // ground, the opponent is the away team: the player's own team rates fill the home
        // sliders, and SetTeamRate(false) fills the away sliders from the opponent's UID.
        // Otherwise the two sides swap. The loop stops at the first match; with no match, all
        // sliders keep their earlier values.
        for (int i = 0; i < teamGroup.m_TeamUID.Length; i++)
        {
            if (btbl.FindFromTBL(teamGroup.m_TeamUID[i], out btm))
            {
                if (GlobalData.IsMyHomeGround() == true)
                {
                    if (btm.m_Team == roundInfo.m_awayTeam)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            m_HomeTeamInfo[k].value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[k] / 100f;
                        }
                        SetTeamRate(false, btm.m_UID);                        
                        break;
                    }
                }
                else
                {
                    if (btm.m_Team == roundInfo.m_homeTeam)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            m_AwayTeamInfo[k].value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[k] / 100f;
                        }
                        SetTeamRate(true, btm.m_UID);
                        break;
                    }
                }
            }
        }

        // Reached only when every lookup above succeeded.
        SetPitcher(roundInfo.m_homeTeam, roundInfo.m_awayTeam, roundInfo.m_homeTeamPitcherRot, roundInfo.m_awayTeamPitcherRot);
    }

    #region BTN
    /// <summary>
    /// Toggles between the home large card and the home team info group, so exactly one of the two
    /// is visible after each click.
    /// </summary>
    void OnHomecard(PlayerCardBtn_s go)
    {
        if(m_HomeCardL.IsActive() == true)
        {
            m_HomeCardL.SetActive(false);
            m_HomeTeamInfoGroup.SetActive(true); 
        }
        else
        {
            m_HomeCardL.SetActive(true);
            m_HomeTeamInfoGroup.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle as OnHomecard, for the away side.
    /// </summary>
    void OnAwaycard(PlayerCardBtn_s go)
    {
        if (m_AwayCardL.IsActive() == true)
        {
            m_AwayCardL.SetActive(false);
            m_AwayTeamInfoGroup.SetActive(true);
        }
        else
        {
            m_AwayCardL.SetActive(true);
            m_AwayTeamInfoGroup.SetActive(false);
        }
    }
#endregion
    /// <summary>
    /// For each side, a team UID equal to the player's own team takes the starting pitcher from the
    /// player's card manager by rotation index. Any other team takes it from that team's league
    /// player data, at the same index in m_StartingPitcherList. The same card is shown on the small
    /// button and on the large display.
    /// </summary>
    void SetPitcher(uint homeId, uint Awayid, int homePitcherRot, int AwayPitcherRot )
    {
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == homeId)
        {
            PlayerCard pc;
            pc = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherCard(homePitcherRot);

            m_HomeCard.m_card.DisplayPlayerCard(pc, true);
            m_HomeCardL.DisplayPlayerCard(pc, PLAYERCARD_L_BACKTYPE.POSITION);
        }
        else
        {
            // League team data is keyed by a byte, so the team ID is cast down before the lookup.
            TeamPlayerData playerdata = GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueTeamPlayerData((byte)homeId);
            if (playerdata == null)
            {
                Debug.LogError("LeagueMain_PlayDay SetPitcher Error TeamPlayerData is NULL");
                // Returning here also skips the away side and the root activation at the end, so
                // the previous cards stay on screen.
                return;
            }

            m_HomeCard.m_card.DisplayPlayerCard(playerdata.m_StartingPitcherList[homePitcherRot], true);
            m_HomeCardL.DisplayPlayerCard(playerdata.m_StartingPitcherList[homePitcherRot], PLAYERCARD_L_BACKTYPE.POSITION);
        }

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == Awayid)
        {
            PlayerCard pc;
            pc = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherCard(AwayPitcherRot);
            m_AwayCard.m_card.DisplayPlayerCard(pc, true);
            m_AwayCardL.DisplayPlayerCard(pc, PLAYERCARD_L_BACKTYPE.POSITION);
        }
        else
        {
            TeamPlayerData awayplayerdata = GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueTeamPlayerData((byte)Awayid);
            if (awayplayerdata == null)
            {
                Debug.LogError("LeagueMain_PlayDay SetPitcher Error TeamPlayerData is NULL");
                return;
            }
            m_AwayCard.m_card.DisplayPlayerCard(awayplayerdata.m_StartingPitcherList[AwayPitcherRot], true);
            m_AwayCardL.DisplayPlayerCard(awayplayerdata.m_StartingPitcherList[AwayPitcherRot], PLAYERCARD_L_BACKTYPE.POSITION);
        }

        // The card roots are switched on only after both sides have been filled.
        m_HomeCard.m_card.m_RootObj.SetActive(true);
        m_AwayCard.m_card.m_RootObj.SetActive(true);
    }
    /// <summary>
    /// Builds a fresh TeamRate, fills it through Utility.CalcTeamRate for the team UID cast to a
    /// byte, then copies its four abilities, each divided by 100, into the home sliders when bHome
    /// is true and into the away sliders otherwise.
    /// </summary>
    public void SetTeamRate(bool bHome,uint uID)
    {
        TeamRate rate = new TeamRate();
        Utility.CalcTeamRate((byte) uID, rate);
        if (rate == null)
            return;

        if(bHome == true)
        {
            for (int k = 0; k < 4; k++)
            {
                m_HomeTeamInfo[k].value = rate.m_TeamAbility[k] / 100f;
            }
        }
        else
        {            
            for (int k = 0; k < 4; k++)
            {
                m_AwayTeamInfo[k].value = rate.m_TeamAbility[k] / 100f;
            }
        }
    }
}

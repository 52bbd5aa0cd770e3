/*
 * Fills a post-season bracket screen with team icons, winners and a marker for the player's own
 * team. AttachUI must run first: it creates the bracket prefab under the scene's "Anchor", finds
 * each series box and the champion box by name, and stores the player's team id. SetPostSeason
 * then takes one round entry per series and passes it to SetPostSeasonSeries. That method decides
 * which team goes in each slot, which slot won, and which line sprite joins the bracket, reading
 * series winners from the stored post-season data in GlobalData. One shared marker object is moved
 * by every call to SetMyTeamMarkPos, so the slot processed last keeps it.
 */
using UnityEngine;

public class PostSeasonMatchListUI
{
    #region variables
    /// <summary>
    /// Codes stored in WinnerTeam: 1 means the team shown in the Team1 slot won the series, 2 means
    /// the team in the Team2 slot won. In the reordered branches the Team1 slot holds
    /// info.m_awayTeam, so these codes follow the slots, not the home and away fields.
    /// </summary>
    const int HomeWinner = 1;
    const int AwayWinner = 2;

    /// <summary>
    /// Root of the instantiated bracket prefab; SetShowGroup shows or hides the whole bracket
    /// through it.
    /// </summary>
    GameObject m_PostSeasonGroup;
    /// <summary>
    /// One handle per series, indexed by casting a POST_SEASON_MATCH value to int. AttachUI fills
    /// nine entries, and any entry it does not assign stays null.
    /// </summary>
    PSMatch[] m_PtSMatchItem = new PSMatch[10];

    /// <summary>
    /// Object carrying the champion's icon sprite; SetChampionTeam recolours it and sets its
    /// sprite.
    /// </summary>
    GameObject m_ChampionTeam;
    UISprite m_PostSeasonLogo;
    /// <summary>
    /// A single "my team" marker, reparented under whichever slot last held the player's team.
    /// </summary>
    GameObject m_MyTeamMark;

    /// <summary>
    /// Read once in AttachUI and compared with every series' home and away ids and with the
    /// champion id; no other method refreshes it.
    /// </summary>
    uint m_MyTeamID;
    #endregion

    #region init
    void Start()
    {
     
    }

    /// <summary>
    /// Builds the bracket and caches its parts; SetShowGroup and SetPostSeason dereference these
    /// fields, so it must be called before either of them.
    /// </summary>
    public void AttachUI()
    {
        // Resources.Load returns null when nothing exists at this path, and Instantiate then
        // throws, so the prefab must sit under a Resources folder at this path.
        m_PostSeasonGroup = GameObject.Instantiate (Resources.Load("UI/MLB/PostSeasonGroup_New")) as GameObject;
        // Setting transform.parent keeps the object's world scale, so its local scale is reset to
        // one on the next line to match the anchor's scale.
        m_PostSeasonGroup.transform.parent = GameObject.Find("Anchor").transform;
        m_PostSeasonGroup.transform.localScale = Vector3.one;
        // GameObject.Find searches every active object in the scene by name. These lookups
        // therefore rely on the prefab instance created above being active and being the only
        // object carrying each name.
        m_PostSeasonLogo = GameObject.Find("Logo").GetComponent<UISprite>();

        // Each PSMatch only holds the series box. SetPostSeasonSeries later looks up the children
        // Team1, Team2, Team1_back, Team2_back, Team1_Cover, Team2_Cover and Line under m_Group.
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_AL_WC] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_AL_WC].m_Group = GameObject.Find("PostSeasonALWCGroup");

        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_AL_DS1] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_AL_DS1].m_Group = GameObject.Find("PostSeasonALDS1Group");

        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_AL_DS2] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_AL_DS2].m_Group = GameObject.Find("PostSeasonALDS2Group");

        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_AL_CS] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_AL_CS].m_Group = GameObject.Find("PostSeasonALCSGroup");


        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_NL_WC] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_NL_WC].m_Group = GameObject.Find("PostSeasonNLWCGroup");

        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_NL_DS1] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_NL_DS1].m_Group = GameObject.Find("PostSeasonNLDS1Group");

        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_NL_DS2] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_NL_DS2].m_Group = GameObject.Find("PostSeasonNLDS2Group");

        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_NL_CS] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_NL_CS].m_Group = GameObject.Find("PostSeasonNLCSGroup");

        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_WS] = new PSMatch();
        m_PtSMatchItem[(int)POST_SEASON_MATCH.ePSM_WS].m_Group = GameObject.Find("PostSeasonWSGroup");


        // The champion icon lives outside the nine series boxes; SetChampionTeam recolours it and
        // assigns its sprite.
        m_ChampionTeam = GameObject.Find("ChampionTeam");
        // Found before it is hidden, because GameObject.Find does not return inactive objects. It
        // stays hidden until SetMyTeamMarkPos first places it.
        m_MyTeamMark = GameObject.Find("MyteamMark");
        m_MyTeamMark.SetActive(false);

        // The player's team id is read from the level manager's game data, not from the data
        // passed to SetPostSeason.
        m_MyTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
    }

    /// <summary>
    /// Toggles only the root object; all slot contents set by SetPostSeason stay as they were while
    /// hidden.
    /// </summary>
    public void SetShowGroup(bool show)
    {
        m_PostSeasonGroup.SetActive(show);
    }
    #endregion
	
    /// <summary>
    /// Draws every series from element 0 of its m_Series array, then the champion, then the logo.
    /// The call order decides where the shared marker ends up. Each call that involves the player's
    /// team moves it, so a team that reached the World Series ends with the marker on its WS slot,
    /// and a title win moves it to the champion box last.
    /// </summary>
    public void SetPostSeason(PostSeasonInfo PostSeasonInfo)
    {
 
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_AL_WC, PostSeasonInfo.m_ALWC.m_Series[0]);
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_AL_DS1, PostSeasonInfo.m_ALDS1.m_Series[0]);
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_AL_DS2, PostSeasonInfo.m_ALDS2.m_Series[0]);
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_AL_CS, PostSeasonInfo.m_ALCS.m_Series[0]);
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_NL_WC, PostSeasonInfo.m_NLWC.m_Series[0]);
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_NL_DS1, PostSeasonInfo.m_NLDS1.m_Series[0]);
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_NL_DS2, PostSeasonInfo.m_NLDS2.m_Series[0]);
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_NL_CS, PostSeasonInfo.m_NLCS.m_Series[0]);
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_WS, PostSeasonInfo.m_WS.m_Series[0]);

        // Champion comes from the passed-in World Series winner; a value of 0 leaves the champion
        // box untouched.
        SetChampionTeam(PostSeasonInfo.m_WS.m_Winner);
        // The logo sprite name is whatever Utility returns for ePSM_NONE, set on every call.
        m_PostSeasonLogo.spriteName = Utility.GetPSSeriesIcon(POST_SEASON_MATCH.ePSM_NONE);
        
    }

    /// <summary>
    /// Works out three values for one series: the icon for slot Team1 (HomeTeamStr), the icon for
    /// slot Team2 (AwayTeamStr) and which slot won (WinnerTeam). It may also set the Line sprite
    /// and move the marker, then draws the slots whose icon was set. Winners are read from
    /// GlobalData.g_LevelManager's stored post-season info, not from info.
    /// </summary>
    private void SetPostSeasonSeries(POST_SEASON_MATCH type, TeamRoundInfo info)
    {
        // A null icon string leaves that slot's sprites exactly as they were before the call.
        string HomeTeamStr = null;
        string AwayTeamStr = null;
        // Stays 0 when no stored winner matches either team, so no cover is drawn.
        int WinnerTeam = 0;

        // A null info skips the switch; both strings stay null and nothing is drawn.
        if (info != null)
        {
            // A 0 team id on either side leaves the series unfilled, so the method returns before
            // touching any sprite or the marker.
            if(info.m_homeTeam == 0 || info.m_awayTeam == 0)
            {
                return;
            }

            // Wild-card and DS2 cases draw teams in stored order. The DS1, CS and WS cases place
            // the team that came through the feeding series in slot Team1, swapping home and away
            // when needed.
            switch (type)
            {
                // The AL wild-card series has no feeding series: home goes in Team1 and away in
                // Team2, and the player's team gets the marker in its own slot.
                case POST_SEASON_MATCH.ePSM_AL_WC:
                    HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                    AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                    if (m_MyTeamID == info.m_homeTeam)
                    {
                        SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                    }
                    else if (m_MyTeamID == info.m_awayTeam)
                    {
                        SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                    }

                    // If the stored ALWC winner matches neither team, WinnerTeam stays 0 and the
                    // Line sprite is not changed.
                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.m_Winner == info.m_homeTeam)
                    {
                        WinnerTeam = HomeWinner;
                        m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_1-1";
                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.m_Winner == info.m_awayTeam)
                    {
                        WinnerTeam = AwayWinner;
                        m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_1-2";
                    }

                    break;
                // Same pattern as the wild-card case, but the result is checked against the stored
                // ALDS2 winner.
                case POST_SEASON_MATCH.ePSM_AL_DS2:
                    HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                    AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                    if (m_MyTeamID == info.m_homeTeam)
                    {
                        SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                    }
                    else if(m_MyTeamID == info.m_awayTeam)
                    {
                        SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                    }

                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2.m_Winner == info.m_homeTeam)
                    {
                        WinnerTeam = HomeWinner;
                        m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_1-1";
                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALDS2.m_Winner == info.m_awayTeam)
                    {
                        WinnerTeam = AwayWinner;
                        m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_1-2";
                    }

                    break;
                // Slot Team1 must show the AL wild-card winner. Example: home 3, away 7, ALWC
                // winner 7. The else-if branch puts team 7 in Team1 and team 3 in Team2. If the
                // ALDS1 winner is 7, WinnerTeam becomes HomeWinner and the line becomes
                // "bracket_1-1". If the wild-card winner is neither team, nothing is drawn.
                case POST_SEASON_MATCH.ePSM_AL_DS1:
                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.m_Winner == info.m_homeTeam)
                    {
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = HomeWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_1-1";
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = AwayWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_1-2";
                        }

                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALWC.m_Winner == info.m_awayTeam)
                    {
                        // Swapped branch: the wild-card winner is info.m_awayTeam, so it is drawn
                        // in slot Team1 and info.m_homeTeam in slot Team2.
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        // The marker follows the swapped slots: the away team's slot is Team1_back
                        // here.
                        if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        // A win by info.m_awayTeam is a win for slot Team1 in this branch, so it
                        // counts as HomeWinner.
                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = HomeWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_1-1";
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = AwayWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_1-2";
                        }
                    }

                    break;
                // The team in Team1 must be the stored ALDS1 winner; the other team is drawn in
                // Team2. Line sprites use the "bracket_2-" names.
                case POST_SEASON_MATCH.ePSM_AL_CS:
                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner == info.m_homeTeam)
                    {
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALCS.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = HomeWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_2-1";
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALCS.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = AwayWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_2-2";
                        }

                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALDS1.m_Winner == info.m_awayTeam)
                    {
                        // The ALDS1 winner is the away team here, so the two icons swap slots as
                        // in the DS1 case.
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALCS.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = HomeWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_2-1";
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALCS.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = AwayWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_2-2";
                        }
                    }
                    break;

                // Mirrors the AL wild-card case against the stored NLWC winner, with "bracket_3-"
                // line sprites.
                case POST_SEASON_MATCH.ePSM_NL_WC:
                    HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                    AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                    if (m_MyTeamID == info.m_homeTeam)
                    {
                        SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                    }
                    else if (m_MyTeamID == info.m_awayTeam)
                    {
                        SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                    }

                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.m_Winner == info.m_homeTeam)
                    {
                        WinnerTeam = HomeWinner;
                        m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_3-1";
                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.m_Winner == info.m_awayTeam)
                    {
                        WinnerTeam = AwayWinner;
                        m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_3-2";
                    }

                    break;
                // Mirrors the AL DS2 case against the stored NLDS2 winner.
                case POST_SEASON_MATCH.ePSM_NL_DS2:
                    HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                    AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                    if (m_MyTeamID == info.m_homeTeam)
                    {
                        SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                    }
                    else if (m_MyTeamID == info.m_awayTeam)
                    {
                        SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                    }

                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2.m_Winner == info.m_homeTeam)
                    {
                        WinnerTeam = HomeWinner;
                        m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_3-1";
                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLDS2.m_Winner == info.m_awayTeam)
                    {
                        WinnerTeam = AwayWinner;
                        m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_3-2";
                    }

                    break;
                // Mirrors the AL DS1 case: the NL wild-card winner goes in Team1, and the result
                // is checked against the stored NLDS1 winner.
                case POST_SEASON_MATCH.ePSM_NL_DS1:
                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.m_Winner == info.m_homeTeam)
                    {
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = HomeWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_3-1";
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = AwayWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_3-2";
                        }

                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLWC.m_Winner == info.m_awayTeam)
                    {
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = HomeWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_3-1";
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = AwayWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_3-2";
                        }
                    }

                    break;
                // Mirrors the AL CS case: the NLDS1 winner goes in Team1, with "bracket_4-" line
                // sprites.
                case POST_SEASON_MATCH.ePSM_NL_CS:
                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner == info.m_homeTeam)
                    {
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLCS.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = HomeWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_4-1";
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLCS.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = AwayWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_4-2";
                        }

                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLDS1.m_Winner == info.m_awayTeam)
                    {
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLCS.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = HomeWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_4-1";
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_NLCS.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = AwayWinner;
                            m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Line").GetComponent<UISprite>().spriteName = "bracket_4-2";
                        }
                    }

                    break;
                // The AL champion goes in Team1 and the other team in Team2. This case sets no
                // Line sprite; the champion icon is drawn separately by SetChampionTeam.
                case POST_SEASON_MATCH.ePSM_WS:
                    if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALCS.m_Winner == info.m_homeTeam)
                    {
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_WS.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = HomeWinner;
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_WS.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = AwayWinner;
                        }

                    }
                    else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_ALCS.m_Winner == info.m_awayTeam)
                    {
                        AwayTeamStr = Utility.GetTeamIcon_s(info.m_homeTeam);
                        HomeTeamStr = Utility.GetTeamIcon_s(info.m_awayTeam);
                        if (m_MyTeamID == info.m_awayTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back"));
                        }
                        else if (m_MyTeamID == info.m_homeTeam)
                        {
                            SetMyTeamMarkPos(m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back"));
                        }

                        // In the swapped branch a WS win by info.m_awayTeam belongs to slot Team1,
                        // so it counts as HomeWinner.
                        if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_WS.m_Winner == info.m_awayTeam)
                        {
                            WinnerTeam = HomeWinner;
                        }
                        else if (GlobalData.g_LevelManager.m_GameDataStorage.m_PostSeasonInfo.m_WS.m_Winner == info.m_homeTeam)
                        {
                            WinnerTeam = AwayWinner;
                        }
                    }
                    break;
            }
        }

        // Draws slot Team1: its background sprite, then the team icon with colour white. This runs
        // only when a case above chose an icon.
        if (HomeTeamStr != null)
        {
            UISprite b = m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_back").GetComponent<UISprite>();
            b.spriteName = "bracket_team bg";

            UISprite teamLogo = m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1").GetComponent<UISprite>();
            teamLogo.color = Color.white;
            teamLogo.spriteName = HomeTeamStr;

            // Value 2 is AwayWinner: slot Team2 won, so the cover on slot Team1, the losing side,
            // is set to white.
            if (WinnerTeam == 2)
            {
                UISprite TeamCoverLogo = m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team1_Cover").GetComponent<UISprite>();
                TeamCoverLogo.color = Color.white;
            }
        }

        // Draws slot Team2 the same way as slot Team1 above.
        if (AwayTeamStr != null)
        {
            UISprite b = m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_back").GetComponent<UISprite>();
            b.spriteName = "bracket_team bg";

            UISprite teamLogo = m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2").GetComponent<UISprite>();
            teamLogo.color = Color.white;
            teamLogo.spriteName = AwayTeamStr;

            // Value 1 is HomeWinner: slot Team1 won, so the cover on slot Team2 is set to white.
            if (WinnerTeam == 1)
            {
                UISprite TeamCoverLogo = m_PtSMatchItem[(int)type].m_Group.transform.FindChild("Team2_Cover").GetComponent<UISprite>();
                TeamCoverLogo.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Shows the champion's background and icon; an id of 0 changes nothing. The champion box is
    /// found by name on each call rather than cached.
    /// </summary>
    private void SetChampionTeam(byte teamUID)
    {
        if (teamUID != 0)
        {
            UISprite b = GameObject.Find("ChampionTeam_back").GetComponent<UISprite>();
            b.spriteName = "bracket_team bg";

            UISprite teamLogo = m_ChampionTeam.GetComponent<UISprite>();
            teamLogo.color = Color.white;
            teamLogo.spriteName = Utility.GetTeamIcon_s(teamUID);

            // Runs after all nine series in SetPostSeason, so a player title moves the marker off
            // the bracket slot and onto the champion box.
            if (teamUID == m_MyTeamID)
            {
                SetMyTeamMarkPos(GameObject.Find("ChampionTeam_back").transform);
            }
            
        }
    }

    /// <summary>
    /// Moves the single marker under root. Every call replaces the previous placement, so only the
    /// slot given in the most recent call shows the mark.
    /// </summary>
    private void SetMyTeamMarkPos(Transform root)
    {
        // Turns the marker on the first time it is placed; AttachUI left it inactive.
        if (!m_MyTeamMark.activeSelf)
        {
            m_MyTeamMark.SetActive(true);
        }

        // Reparenting keeps world scale, so the local scale is reset to make the marker match the
        // slot's scale.
        this.m_MyTeamMark.transform.parent = root;
        this.m_MyTeamMark.transform.localScale = Vector3.one;

        Vector3 pos = Vector3.zero;
        // Places the marker 4 units up the slot's local y axis from the slot's origin, with x and
        // z at 0.
        pos.y += 4;
        this.m_MyTeamMark.transform.localPosition = pos;
    }
}

/*
 * Shows the pre-match lineup panel for the league's next match. It fills a home column and an away
 * column, each with nine batting rows and one starting-pitcher row. Init looks up the panel's
 * widgets once and hides the panel. OnEnter shows it and rebuilds the rows from three sources: the
 * next-match info, the player's equipped cards and the opponent's season roster. The player's team
 * goes in the home or away column depending on GlobalData.IsMyHomeGround, and the four Set methods
 * format each row's text. Init must run before OnEnter, because every other method uses the
 * widgets Init stores.
 */
using UnityEngine;
using System;

/// <summary>
/// Holds the widgets of one lineup row. Attach expects the row object to have children named
/// Lineup, Star, Name and Position, and Star must carry a UISprite.
/// </summary>
public class LineupListItem
{
    /// <summary>
    /// Lineup, Name and Position are read as UILabel by the Set methods. Lineup shows either the
    /// batting-order number or the SPn rotation label.
    /// </summary>
    public GameObject m_Lineup;
    public UISprite m_Star;
    public GameObject m_Name;
    public GameObject m_Position;

    public void Attach(GameObject go)
    {
        m_Lineup = go.transform.FindChild("Lineup").gameObject;
        m_Star = go.transform.FindChild("Star").GetComponent<UISprite>();
        m_Name = go.transform.FindChild("Name").gameObject;
        m_Position = go.transform.FindChild("Position").gameObject;
    }
};

class LeagueMain_LineUp
{
    GameObject m_Top;
    /// <summary>
    /// Ten rows per team: indexes 0 to 8 are batting slots 1 to 9, and index 9 is the starting
    /// pitcher row.
    /// </summary>
    LineupListItem[] m_HomeTeamLineupListItem = new LineupListItem[10];
    LineupListItem[] m_AwayTeamLineupListItem = new LineupListItem[10];
    UILabel m_HomeTeamLineUpName;
    UISprite m_HomeColor;
    UISprite m_AwayColor;
    UILabel m_AwayTeamLineUpName;


    public void Init()
    {
        m_Top = GameObject.Find("LineUpPanel");

        GameObject LineupList = GameObject.Find("HomeTeamList");
        m_HomeTeamLineUpName = LineupList.transform.FindChild("TeamName").GetComponent<UILabel>();
        // Rows are bound to children named Batter1 through Batter9, so array index i maps to the
        // child numbered i + 1.
        for (int i =0; i<9; i++)
        {
            m_HomeTeamLineupListItem[i] = new LineupListItem();
            m_HomeTeamLineupListItem[i].Attach(LineupList.transform.FindChild("Batter" + (i + 1)).gameObject);
        }
        m_HomeTeamLineupListItem[9] = new LineupListItem();
        m_HomeTeamLineupListItem[9].Attach(LineupList.transform.FindChild("Pitcher").gameObject);
        m_HomeColor = LineupList.transform.Find("TeamNameBG").GetComponent<UISprite>();

        // The same lookups are repeated for the away column, reusing the local variable.
        LineupList = GameObject.Find("AwayTeamList");
        m_AwayTeamLineUpName = LineupList.transform.FindChild("TeamName").GetComponent<UILabel>();
        for (int i = 0; i < 9; i++)
        {
            m_AwayTeamLineupListItem[i] = new LineupListItem();
            m_AwayTeamLineupListItem[i].Attach(LineupList.transform.FindChild("Batter" + (i + 1)).gameObject);
        }
        m_AwayTeamLineupListItem[9] = new LineupListItem();
        m_AwayTeamLineupListItem[9].Attach(LineupList.transform.FindChild("Pitcher").gameObject);
        m_AwayColor = LineupList.transform.Find("TeamNameBG").GetComponent<UISprite>();

        GameObject CloseButton = GameObject.Find("LineUpCloseButton");
        CloseButton.GetComponent<UIImageButton>().onClick += OnLineUpCloseButton;

        // The panel starts hidden and is shown only through OnEnter.
        m_Top.SetActive(false);
    }

    public void OnEnter()
    {
        m_Top.SetActive(true);

        // The rows are rebuilt on every entry, so they reflect the next-match info at the moment
        // the panel opens.
        UpdateLineUpList();
    }

    public void OnExit()
    {
        m_Top.SetActive(false);
    }

    public bool IsActive()
    {
        return m_Top.activeSelf;
    }

    void OnLineUpCloseButton(GameObject go)
    {
        // Closing only hides the panel and does not clear the rows.
        OnExit();
    }

    void UpdateLineUpList()
    {
        int kMyRound = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyRound;
        LeagueMainSceneManager theGameManager = (LeagueMainSceneManager)GlobalData.GetGameManager();
        // Without next-match info nothing is written, so the rows keep the text from the previous
        // refresh or from the scene.
        if (theGameManager.m_NextMatchInfo != null)
        {
            // The opponent's UID comes from global state and indexes the season team list below.
            byte otherTeamUID = GlobalData.g_OtherTeamUID;

            m_AwayTeamLineUpName.text = TeamIDTBL.GetInitial(theGameManager.m_NextMatchInfo.m_awayTeam);
            m_HomeTeamLineUpName.text = TeamIDTBL.GetInitial(theGameManager.m_NextMatchInfo.m_homeTeam);

            // Each column's background color is found by mapping the team to its ground index and
            // then the ground index to a team color.
            m_HomeColor.color = BCommonGroundTBL.GetTeamColor((uint)BTeamTBL.GetGroundIdx((uint)theGameManager.m_NextMatchInfo.m_homeTeam));
            m_AwayColor.color = BCommonGroundTBL.GetTeamColor((uint)BTeamTBL.GetGroundIdx((uint)theGameManager.m_NextMatchInfo.m_awayTeam));

            // enemy team data
            TeamPlayerData teamPlayer = GlobalData.GetLevelManager().m_GameDataStorage.m_SeasonTeamPlayerList[otherTeamUID];

            BPlayerCardBaseInfo kCard = new BPlayerCardBaseInfo();
            PlayerCard kMyCard = null;
            PlayerCard[] kMyTeamLineup = null;
            // The league is taken from the home team. An AL match uses the player's equipped
            // lineup with BATTER_TYPE.DH, and NL or any other value uses BATTER_TYPE.NONEDH.
            TEAM_LEAGUE kLeague = Utility.GetLeague(theGameManager.m_NextMatchInfo.m_homeTeam);
            switch (kLeague)
            {
                case TEAM_LEAGUE.AL:
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out kMyTeamLineup, BATTER_TYPE.DH);
                        break;
                case TEAM_LEAGUE.NL:
                default:
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out kMyTeamLineup, BATTER_TYPE.NONEDH);
                        break;
            }
            
            // Away 팀은 먼저 타자 라인업을 출력한 이후에 투수를 출력해야 한다.
            uint homeTeamRot, awayTeamRot;
            // When the player is not on home ground the two rotations are swapped. After this
            // block, homeTeamRot is always the rotation used for the player's own pitcher and
            // awayTeamRot the one used for the opponent's.
            if (GlobalData.IsMyHomeGround())
            {
                homeTeamRot = (uint)theGameManager.m_NextMatchInfo.m_homeTeamPitcherRot;
                awayTeamRot = (uint)theGameManager.m_NextMatchInfo.m_awayTeamPitcherRot;
            }
            else
            {
                homeTeamRot = (uint)theGameManager.m_NextMatchInfo.m_awayTeamPitcherRot;
                awayTeamRot = (uint)theGameManager.m_NextMatchInfo.m_homeTeamPitcherRot;
            }

            // 홈팀에 출장하는 투수의 카드 정보를 얻어온다
            PlayerCard kHomeCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (int)homeTeamRot);


            // On the player's home ground, the player's pitcher and lineup fill the home column
            // and the opponent fills the away column. The else branch mirrors this.
            if (GlobalData.IsMyHomeGround())
            {
                kCard.initialize(kHomeCard.GetCardID());
                // The rotation index is shown one-based, so rotation 0 appears as SP1. Kind, year,
                // name and the special-edition flag come from the base info built from the card
                // ID, while the position comes from the player card itself.
                SetHomePitcherInfo((int)(homeTeamRot + 1), kCard.GetKind(), kCard.GetYear(), kCard.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)kHomeCard.GetDefensePosition()), kCard.IsSeCard());

                for (int i = 0; i < 9; i++)
                {
                    // In an NL match the ninth batting slot (i == 8) shows the player's starting
                    // pitcher instead of kMyTeamLineup[8]. In an AL match all nine come from the
                    // DH lineup, which must then hold at least nine cards.
                    if (kLeague == TEAM_LEAGUE.NL && i == 8)
                    {
                        kMyCard = kHomeCard;
                        kCard.initialize(kHomeCard.GetCardID());
                    }
                    else
                    {
                        kMyCard = kMyTeamLineup[i];
                        kCard.initialize(kMyTeamLineup[i].GetCardID());
                    }
                    SetHomeBatterInfo((int)i, kCard.GetKind(), kCard.GetYear(), kCard.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)kMyCard.GetDefensePosition()), kCard.IsSeCard());
                }

                for (int i = 0; i < 9; ++i)
                {
                    // The opponent's batters are fetched per batting slot from its season roster,
                    // using the league and the opponent's rotation index.
                    kMyCard = teamPlayer.GetStartingBatter((int)i, kLeague, (int)awayTeamRot);
                    kCard.initialize(kMyCard.GetCardID());
                    SetAwayBatterInfo((int)i, kCard.GetKind(), kCard.GetYear(), kCard.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)kMyCard.GetDefensePosition()), kCard.IsSeCard());
                }

                // The opponent's starter is the entry at its rotation index in
                // m_StartingPitcherList.
                kMyCard = teamPlayer.m_StartingPitcherList[(int)awayTeamRot];
                kCard.initialize(kMyCard.GetCardID());
                SetAwayPitcherInfo((int)(awayTeamRot + 1), kCard.GetKind(), kCard.GetYear(), kCard.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)kMyCard.GetDefensePosition()), kCard.IsSeCard());
            }
            else
            {
                // Away from home, the player's pitcher and lineup go to the away column and the
                // opponent fills the home column, with the same NL ninth-slot substitution.
                kCard.initialize(kHomeCard.GetCardID());
                SetAwayPitcherInfo((int)(homeTeamRot + 1), kCard.GetKind(), kCard.GetYear(), kCard.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)kHomeCard.GetDefensePosition()), kCard.IsSeCard());

                for (int i = 0; i < 9; i++)
                {
                    if (kLeague == TEAM_LEAGUE.NL && i == 8)
                    {
                        kMyCard = kHomeCard;
                        kCard.initialize(kHomeCard.GetCardID());
                    }
                    else
                    {
                        kMyCard = kMyTeamLineup[i];
                        kCard.initialize(kMyTeamLineup[i].GetCardID());
                    }
                    SetAwayBatterInfo((int)i, kCard.GetKind(), kCard.GetYear(), kCard.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)kMyCard.GetDefensePosition()), kCard.IsSeCard());
                }

                for (int i = 0; i < 9; ++i)
                {
                    kMyCard = teamPlayer.GetStartingBatter((int)i, kLeague, (int)awayTeamRot);
                    kCard.initialize(kMyCard.GetCardID());
                    SetHomeBatterInfo((int)i, kCard.GetKind(), kCard.GetYear(), kCard.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)kMyCard.GetDefensePosition()), kCard.IsSeCard());
                }

                kMyCard = teamPlayer.m_StartingPitcherList[(int)awayTeamRot];
                kCard.initialize(kMyCard.GetCardID());
                SetHomePitcherInfo((int)(awayTeamRot + 1), kCard.GetKind(), kCard.GetYear(), kCard.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)kMyCard.GetDefensePosition()), kCard.IsSeCard());
            }
        }
    }

    // Set
    public void SetHomeBatterInfo(int order, uint kind, int year, string name, string position, bool bSE)
    {
        // order is a zero-based index from 0 to 8, shown one-based, so order 0 displays 1.
        m_HomeTeamLineupListItem[order].m_Lineup.GetComponent<UILabel>().text = (order + 1).ToString();
        // The star sprite is chosen from the card kind and the special-edition flag.
        m_HomeTeamLineupListItem[order].m_Star.spriteName = IconConverter.GetKindImage(kind, bSE);

        // The year keeps only its characters after the first two and gets an apostrophe prefix.
        // For example, 1998 becomes '98, so the label reads '98, a space, then the name.
        string m_createYear = String.Format("'{0}", year.ToString().Substring(2));

        string m_NameYear = m_createYear + " " + name;
        m_HomeTeamLineupListItem[order].m_Name.GetComponent<UILabel>().text = m_NameYear;

        m_HomeTeamLineupListItem[order].m_Position.GetComponent<UILabel>().text = position;
    }

    public void SetHomePitcherInfo(int rot, uint kind, int year, string name, string position, bool bSE)
    {
        // The pitcher always uses row 9. rot arrives already one-based from the caller, so a value
        // of 3 shows SP3.
        m_HomeTeamLineupListItem[9].m_Lineup.GetComponent<UILabel>().text = String.Format("SP{0}", rot);
        m_HomeTeamLineupListItem[9].m_Star.spriteName = IconConverter.GetKindImage(kind, bSE);

        string m_createYear = String.Format("'{0}", year.ToString().Substring(2));
        string m_NameYear = m_createYear + " " + name;
        m_HomeTeamLineupListItem[9].m_Name.GetComponent<UILabel>().text = m_NameYear;

        m_HomeTeamLineupListItem[9].m_Position.GetComponent<UILabel>().text = position;
    }

    public void SetAwayBatterInfo(int order, uint kind, int year, string name, string position, bool bSE)
    {
        // Mirrors SetHomeBatterInfo but writes to the away column.
        m_AwayTeamLineupListItem[order].m_Lineup.GetComponent<UILabel>().text = (order + 1).ToString();
        m_AwayTeamLineupListItem[order].m_Star.spriteName = IconConverter.GetKindImage(kind, bSE);

        string m_createYear = String.Format("'{0}", year.ToString().Substring(2));
        string m_NameYear = m_createYear + " " + name;
        m_AwayTeamLineupListItem[order].m_Name.GetComponent<UILabel>().text = m_NameYear;

        m_AwayTeamLineupListItem[order].m_Position.GetComponent<UILabel>().text = position;
    }

    public void SetAwayPitcherInfo(int rot, uint kind, int year, string name, string position, bool bSE)
    {
        // Same format as the home pitcher row, written to index 9 of the away column.
        m_AwayTeamLineupListItem[9].m_Lineup.GetComponent<UILabel>().text = String.Format("SP{0}", rot);
        m_AwayTeamLineupListItem[9].m_Star.spriteName = IconConverter.GetKindImage(kind, bSE);

        string m_createYear = String.Format("'{0}", year.ToString().Substring(2));
        string m_NameYear = m_createYear + " " + name;
        m_AwayTeamLineupListItem[9].m_Name.GetComponent<UILabel>().text = m_NameYear;

        m_AwayTeamLineupListItem[9].m_Position.GetComponent<UILabel>().text = position;
    }
};

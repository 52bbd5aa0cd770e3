/*
 * Drives the widgets of a battle-mode lobby scene by finding them once by name and then offering
 * setters that a BattleModeLobbySceneManager calls to fill labels, lists and popups. Initialize
 * must run before any other member, because AttachUI fills every field the setters read and ends
 * by showing the reward preview for class grade 0. The row-insert methods instantiate prefabs into
 * grids and wire each row's button so a click sends the row index back to the manager. The lineup
 * popup reuses pooled card objects for the opponent's pitchers and batters. Much of the data comes
 * from GlobalData's level manager (my team, the network opponent, the reward and item tables), so
 * that storage must be filled before these setters run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain class with no Unity base type, so its lifetime and call order are set entirely by the
/// manager passed to Initialize; all GameObject fields stay null until AttachUI runs.
/// </summary>
public class BattleModeLobbySceneUI
{
    /// <summary>
    /// True while the full ranking list is the visible one and false while the my-rank list is;
    /// written only by ToggleRankAndMyRank and public so it can be read from outside.
    /// </summary>
    public bool m_bCurRankAndMyRank = true;

    /// <summary>
    /// Roots of the four list views; ToggleList and ToggleRankAndMyRank switch them on and off, and
    /// the InsertElement methods add rows under a named grid child of each.
    /// </summary>
    private GameObject List1_Ranking;
    private GameObject List1_Ranking_My;
    private GameObject List2_History;
    private GameObject List3_Revenge;

    /// <summary>
    /// Panel with the player's own ranking row; its "Btn" child is cached in MyRankBtn, and
    /// ToggleList hides the panel for the revenge and history views.
    /// </summary>
    private GameObject MyRanking;

    /// <summary>
    /// Score column header; ToggleList hides it only for the revenge view.
    /// </summary>
    private GameObject ListTitle_ScoreString;

    /// <summary>
    /// Reward preview under the class toggles, filled by SetMainClassGrade; icon and count are
    /// hidden and NoItem shown when the chosen class row has no item.
    /// </summary>
    private GameObject ItemRewardString;
    private GameObject ItemRewardCount;
    private GameObject ItemRewardIcon;

    /// <summary>
    /// Labels written by SetBattleTicketCount and SetTicketTime.
    /// </summary>
    private GameObject TicketCount;
    private GameObject Ticket_Time;

    public GameObject BattleRankingButton;
    public GameObject HistoryListButton;
    public GameObject RevengeListButton;

    /// <summary>
    /// Exactly one of these two groups is active at a time: BackToLobbyGroup and ChangeToPlayGroup
    /// swap them, and AttachUI hides PlayGroup so the lobby is what shows first.
    /// </summary>
    public GameObject LobbyGroup;
    public GameObject PlayGroup;

    /// <summary>
    /// Popups cached while still active in the scene and then hidden by AttachUI; isActiveAnyPopup
    /// and DeactiveAllPopup treat RankChangePopup, LineUpPopup, RewardInfoPopup and RewardPopup as
    /// one set.
    /// </summary>
    private GameObject RankChangePopup;
    private GameObject LineUpPopup;
    private GameObject LineupBatterGroup;
    private GameObject LineupPitcherGroup;

    /// <summary>
    /// Lineup popup tab buttons; ActiveLineUpPopup sets the Batter and Pitcher toggles, and
    /// LineupPopupChangeBatterPitcher shows the DH pair only on the batter view.
    /// </summary>
    public GameObject Batter_Btn;
    public GameObject Pitcher_Btn;
    public GameObject DH_Btn;
    public GameObject DHOUT_Btn;

    private GameObject LineupFlag;
    private GameObject LineupLogo;
    private GameObject LineupPCT;
    private GameObject LineupRank;
    private GameObject LineupRecord;
    private GameObject LineupScore;
    private GameObject LineupTeamName;
    /// <summary>
    /// Last type passed to SetLineupPopupBatterType; it picks which end batter slot is visible and
    /// how many bench cards are loaded.
    /// </summary>
    private BATTER_TYPE LineupBatterType;

    private UILabel RemainTime;

    /// <summary>
    /// Six class toggles; toggle i reads reward-table row i + 5, so index 0 uses row 5 and index 4
    /// uses row 9. CurrentClass[i] is the "Current" child of Main_Class[i], all hidden at attach
    /// and revealed one at a time by SetCurrentClassActive.
    /// </summary>
    private GameObject[] Main_Class = new GameObject[6];
    private GameObject[] CurrentClass = new GameObject[6];

    /// <summary>
    /// Lineup slots found in the scene as BattercardPos1..15 and PitchercardPos1..11, stored at
    /// index number minus one.
    /// </summary>
    private GameObject[] BattercardPos = new GameObject[15];
    private GameObject[] PitchercardPos = new GameObject[11];

    private BattleModeLobbySceneManager m_Manager;

    private UIImageButton MyRankBtn;

    /// <summary>
    /// Card pool built once in AttachUI from the PlayerCard_s prefab: 11 pitcher cards and 15
    /// batter cards. Pool card i always pairs with equipped card i when the lineup popup is filled.
    /// </summary>
    private List<PlayerCardDisPlay_s> m_PitcherListCard = new List<PlayerCardDisPlay_s>();
    private List<PlayerCardDisPlay_s> m_BatterListCard = new List<PlayerCardDisPlay_s>();

    /// <summary>
    /// Reward info popup, class half: ClassToggle1..5 route through OnClassToggleChange to
    /// SetClassGrade grades 0..4, which read reward rows 5..9.
    /// </summary>
    private GameObject RewardInfoPopup;
    private GameObject RIP_ClassGoldValue;
    private GameObject RIP_ClassStarValue;
    private GameObject RIP_ClassPossible;
    private GameObject RIP_ClassRewardIcon;
    private GameObject RIP_ClassRewardIconCount;
    private GameObject RIP_ClassRange;
    private GameObject RIP_CurClass;
    private UIToggle ClassToggle1;
    private UIToggle ClassToggle2;
    private UIToggle ClassToggle3;
    private UIToggle ClassToggle4;
    private UIToggle ClassToggle5;

    /// <summary>
    /// Rank half of the same popup: RankingToggle1..5 route through OnRankingToggleChange to
    /// SetRankGrade grades 0..4, which read reward rows 0..4.
    /// </summary>
    private GameObject RIP_RankGoldValue;
    private GameObject RIP_RankStarValue;
    private GameObject RIP_RankPossible;
    private GameObject RIP_RankRewardIcon;
    private GameObject RIP_RankRewardIconCount;
    private GameObject RIP_RankRange;
    private GameObject RIP_CurRank;
    private UIToggle RankingToggle1;
    private UIToggle RankingToggle2;
    private UIToggle RankingToggle3;
    private UIToggle RankingToggle4;
    private UIToggle RankingToggle5;

    /// <summary>
    /// Season result popup filled by ActiveRewardPopup and closed by its RP_CloseBtn.
    /// </summary>
    private GameObject RewardPopup;

    /// <summary>
    /// RANDOM1 holds the away starting pitcher card and an effect child; RANDOM2 holds the home
    /// ones. The cards are instantiated in AttachUI and filled by SetStartPitcherCard.
    /// </summary>
    private GameObject RANDOM1;
    private GameObject RANDOM1_EFF;
    private GameObject AwayPitcherCardObject;
    private PlayerCardDisPlay_s AwayPitcherCard;

    private GameObject RANDOM2;
    private GameObject RANDOM2_EFF;
    private GameObject HomePitcherCardObject;
    private PlayerCardDisPlay_s HomePitcherCard;

    /// <summary>
    /// Marker shown by SetMainClassGrade when the chosen class row has item 0.
    /// </summary>
    private GameObject NoItem;

    /// <summary>
    /// Three labels whose alpha SetInfoStringAlpha sets; they are found by the names
    /// InfoString1..3.
    /// </summary>
    private GameObject[] InfoString = new GameObject[3];

    private void Start()
    {
    }

    /// <summary>
    /// Stores the manager first, because the click handlers wired in AttachUI and in the
    /// InsertElement methods forward to m_Manager. Calling it again reruns AttachUI, which
    /// instantiates another pool of cards and another pair of pitcher cards.
    /// </summary>
    public void Initialize(BattleModeLobbySceneManager manager)
    {
        m_Manager = manager;
        AttachUI();
    }

    /// <summary>
    /// GameObject.Find returns only active objects, and returns null for a missing or inactive
    /// name, so a later GetComponent on that null throws. That is why each popup and group is
    /// looked up, and its children resolved, before the line that hides it.
    /// </summary>
    private void AttachUI()
    {
        List1_Ranking = GameObject.Find("List1_Ranking");
        List1_Ranking_My = GameObject.Find("List1_Ranking_My");
        List2_History = GameObject.Find("List2_History");
        List3_Revenge = GameObject.Find("List3_Revenge");

        MyRanking = GameObject.Find("MyRanking");
        // Its text is replaced by ToggleRankAndMyRank each time the ranking view changes.
        MyRankBtn = MyRanking.transform.FindChild("Btn").GetComponent<UIImageButton>();

        ListTitle_ScoreString = GameObject.Find("ScoreString");

        ItemRewardString = GameObject.Find("ItemRewardString");
        ItemRewardIcon = GameObject.Find("ItemRewardIcon");
        ItemRewardCount = GameObject.Find("ItemRewardCount");

        TicketCount = GameObject.Find("TicketCount");
        Ticket_Time = GameObject.Find("Ticket_Time");


        Main_Class[0] = GameObject.Find("1World");
        Main_Class[1] = GameObject.Find("2Champion");
        Main_Class[2] = GameObject.Find("3Major");
        Main_Class[3] = GameObject.Find("4Minor");
        Main_Class[4] = GameObject.Find("5Rookie");
        Main_Class[5] = GameObject.Find("6Beginner");

        CurrentClass[0] = Main_Class[0].transform.FindChild("Current").gameObject;
        CurrentClass[1] = Main_Class[1].transform.FindChild("Current").gameObject;
        CurrentClass[2] = Main_Class[2].transform.FindChild("Current").gameObject;
        CurrentClass[3] = Main_Class[3].transform.FindChild("Current").gameObject;
        CurrentClass[4] = Main_Class[4].transform.FindChild("Current").gameObject;
        CurrentClass[5] = Main_Class[5].transform.FindChild("Current").gameObject;

        // For i 0..4 the label is string 1060293 formatted with row (i + 5)'s Min, so index 2
        // shows row 7's Min; index 5 uses the fixed string 1060308 instead. Every class toggle
        // gets the same handler, which scans all six for the checked one.
        for (int i = 0; i < 6; ++i)
        {
            BBattleModeRewardTBL rewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;
            BBattleModeRewardTBL.RankRewardData rankReward = rewardTBL.GetRankRewardData(i + 5);

            string sString;
            if (i != 5)
            {
                //1060293 	{0}위 ~
                sString = string.Format(BCommonStringTBL.GetStringG(1060293), rankReward.Min);
            }
            else
            {
                //1060308 	하위 클래스
                sString = BCommonStringTBL.GetStringG(1060308);
            }
            Main_Class[i].transform.FindChild("Label").GetComponent<UILabel>().text = sString;
            Main_Class[i].GetComponent<UIToggle>().onChecked = OnMainClassToggleChange;
        }

        // All "Current" markers start hidden; SetCurrentClassActive later turns on one by index.
        CurrentClass[0].SetActive(false);
        CurrentClass[1].SetActive(false);
        CurrentClass[2].SetActive(false);
        CurrentClass[3].SetActive(false);
        CurrentClass[4].SetActive(false);
        CurrentClass[5].SetActive(false);

        // History and revenge lists start hidden, which leaves the ranking lists as the first
        // view. Both were already cached above while still active.
        List2_History.SetActive(false);
        List3_Revenge.SetActive(false);

        GameObject.Find("1RANK").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060111);//랭킹
        GameObject.Find("2PCT").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060112);//승률
        GameObject.Find("3RECORD").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060113);//승-패
        GameObject.Find("4STRK").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060114);//연승
        GameObject.Find("5SCORE").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060115);//랭킹점수

        // Value cells stay blank until SetMyInfo fills them.
        GameObject.Find("1RANK_Value").GetComponent<UILabel>().text = string.Empty;
        GameObject.Find("2PCT_Value").GetComponent<UILabel>().text = string.Empty;
        GameObject.Find("3RECORD_Value").GetComponent<UILabel>().text = string.Empty;
        GameObject.Find("4STRK_Value").GetComponent<UILabel>().text = string.Empty;
        GameObject.Find("5SCORE_Value").GetComponent<UILabel>().text = string.Empty;

        BattleRankingButton = GameObject.Find("BattleRankingButton");
        HistoryListButton = GameObject.Find("HistoryListButton");
        RevengeListButton = GameObject.Find("RevengeListButton");

        // Tab button captions come from the common string table by ID, read from each button's
        // "Label" child.
        BattleRankingButton.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220626);//TOP 200 / 최근 랭킹
        HistoryListButton.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220913);//경기 내역
        RevengeListButton.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220914);//복수전 기록

        GameObject.Find("RankString").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060111);//랭킹
        GameObject.Find("TeamString").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1095026);//팀
        ListTitle_ScoreString.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060115);//랭킹점수

        // Cleared here, then overwritten by the SetMainClassGrade(0) call at the end of this
        // method.
        ItemRewardString.GetComponent<UILabel>().text = string.Empty;

        GameObject.Find("TeammanageBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220629);     //팀 선택
        GameObject.Find("MatchingBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060089);       //매칭 시작

        // Cached as a UILabel because SetRankingClearTime rewrites it directly.
        RemainTime = GameObject.Find("RemainTime").GetComponent<UILabel>();




        // UIImageButton exposes its caption through Text, so no child label lookup is needed here.
        GameObject textItemDetail = GameObject.Find("ItemDetailBtn");
        UIImageButton _textItemDetail = textItemDetail.GetComponent<UIImageButton>();
        _textItemDetail.Text = BCommonStringTBL.GetStringG(1015007);



        // The PlayerCard_s prefab is the source of every card instance created below: the two
        // starting pitcher cards and the 11 + 15 lineup pool.
        GameObject playercard = (GameObject)Resources.Load("UI/MLB/TeamManagement/PlayerCard_s");
        GameObject listItem = (GameObject)Resources.Load("UI/MLB/TeamManagement/CardListItemA");
        GameObject emptyItem = (GameObject)Resources.Load("UI/MLB/TeamManagement/CardListItemEmpty");

        RANDOM1 = GameObject.Find("RANDOM1");
        // Effect child starts hidden; SetStartPitcherEffect turns both effects on together.
        RANDOM1_EFF = RANDOM1.transform.FindChild("MLB14_Eff_Random_A").gameObject;
        RANDOM1_EFF.SetActive(false);
        // The card is initialized before its component is cached. World position is copied from
        // the slot before parenting; after parenting localScale is reset to one, since assigning
        // transform.parent keeps world scale and the card would otherwise not take the slot's
        // scale.
        AwayPitcherCardObject = UnityEngine.Object.Instantiate(playercard) as GameObject;
        AwayPitcherCardObject.GetComponent<PlayerCardDisPlay_s>().Initialize();
        AwayPitcherCard = AwayPitcherCardObject.GetComponent<PlayerCardDisPlay_s>();
        AwayPitcherCardObject.transform.position = RANDOM1.transform.position;
        AwayPitcherCardObject.transform.parent = RANDOM1.transform;
        AwayPitcherCardObject.transform.localScale = Vector3.one;
        AwayPitcherCardObject.SetActive(false);

        // Same setup as RANDOM1, for the home side.
        RANDOM2 = GameObject.Find("RANDOM2");
        RANDOM2_EFF = RANDOM2.transform.FindChild("MLB14_Eff_Random_A").gameObject;
        RANDOM2_EFF.SetActive(false);
        HomePitcherCardObject = UnityEngine.Object.Instantiate(playercard) as GameObject;
        HomePitcherCardObject.GetComponent<PlayerCardDisPlay_s>().Initialize();
        HomePitcherCard = HomePitcherCardObject.GetComponent<PlayerCardDisPlay_s>();
        HomePitcherCardObject.transform.position = RANDOM2.transform.position;
        HomePitcherCardObject.transform.parent = RANDOM2.transform;
        HomePitcherCardObject.transform.localScale = Vector3.one;
        HomePitcherCardObject.SetActive(false);

        // PlayGroup is hidden only after both groups are cached, because a hidden group could no
        // longer be found by name.
        LobbyGroup = GameObject.Find("LobbyGroup");
        PlayGroup = GameObject.Find("PlayGroup");
        PlayGroup.SetActive(false);


        // Stays hidden until SetPopupRankUpDown; its OK button is wired there on each call.
        RankChangePopup = GameObject.Find("RankChangePopup");
        RankChangePopup.SetActive(false);

        LineUpPopup = GameObject.Find("LineUpPopup");
        // BatterGroup and PitcherGroup are found scene-wide by name, so they must be looked up
        // here, before LineUpPopup is hidden below.
        LineupBatterGroup = GameObject.Find("BatterGroup");
        LineupPitcherGroup = GameObject.Find("PitcherGroup");

        Batter_Btn = GameObject.Find("Batter_Btn");
        Pitcher_Btn = GameObject.Find("Pitcher_Btn");
        DH_Btn = GameObject.Find("DH_Btn");
        DHOUT_Btn = GameObject.Find("DHOUT_Btn");

        LineupFlag = GameObject.Find("LineupFlag");
        LineupLogo = GameObject.Find("LineupLogo");
        LineupPCT = GameObject.Find("LineupPCT");
        LineupRank = GameObject.Find("LineupRank");
        LineupRecord = GameObject.Find("LineupRecord");
        LineupScore = GameObject.Find("LineupScore");
        LineupTeamName = GameObject.Find("LineupTeamName");

        // Scene names are 1-based and array slots are 0-based: i = 15 stores BattercardPos15 at
        // index 14, the slot SetLineupPopupBatterType toggles as the last one.
        for (int i = 1; i <= 15; ++i)
        {
            BattercardPos[i - 1] = LineupBatterGroup.transform.FindChild("BattercardPos" + i).gameObject;
        }

        for (int i = 1; i <= 11; ++i)
        {
            PitchercardPos[i - 1] = LineupPitcherGroup.transform.FindChild("PitchercardPos" + i).gameObject;
        }



        // Hidden only after all slot lookups, since FindChild on the groups needed them cached
        // first.
        LineUpPopup.SetActive(false);

        // Pitcher pool: 11 cards, one per PitchercardPos slot, created without a parent and hidden
        // until SetLineupPopupPitcher hands them to slots.
        for (int i = 0; i < 11; ++i)
        {
            GameObject go = UnityEngine.Object.Instantiate(playercard) as GameObject;
            go.GetComponent<PlayerCardDisPlay_s>().Initialize();
            m_PitcherListCard.Add(go.GetComponent<PlayerCardDisPlay_s>());
        }

        for (int i = 0; i < m_PitcherListCard.Count; ++i)
        {
            m_PitcherListCard[i].transform.gameObject.SetActive(false);
        }

        // Batter pool: 15 cards, one per BattercardPos slot; SetLineupPopupBatterType hides all of
        // them before each refill.
        for (int i = 0; i < 15; ++i)
        {
            GameObject go = UnityEngine.Object.Instantiate(playercard) as GameObject;
            go.GetComponent<PlayerCardDisPlay_s>().Initialize();
            m_BatterListCard.Add(go.GetComponent<PlayerCardDisPlay_s>());
        }

        for (int i = 0; i < m_BatterListCard.Count; ++i)
        {
            m_BatterListCard[i].transform.gameObject.SetActive(false);
        }




        // Titles are set once here; the values change each time a class or ranking toggle fires.
        RewardInfoPopup = GameObject.Find("RewardInfoPopup");

        Transform _t = RewardInfoPopup.transform.FindChild("RIP_Frame");
        _t.FindChild("RIP_Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220817);
        _t.FindChild("RIP_SubTitle1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060098);
        _t.FindChild("RIP_SubTitle2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060099);

        RIP_ClassGoldValue = _t.FindChild("ClassGoldValue").gameObject;
        RIP_ClassStarValue = _t.FindChild("ClassStarValue").gameObject;
        RIP_ClassPossible = _t.FindChild("ClassPossible").gameObject;
        RIP_ClassRewardIcon = _t.FindChild("ClassRewardIcon").gameObject;
        RIP_ClassRewardIconCount = _t.FindChild("ClassRewardIconCount").gameObject;
        RIP_ClassRange = _t.FindChild("RIP_ClassRange").gameObject;
        RIP_CurClass = _t.FindChild("RIP_CurClass").gameObject;

        ClassToggle1 = _t.FindChild("ClassToggle1").GetComponent<UIToggle>();
        ClassToggle2 = _t.FindChild("ClassToggle2").GetComponent<UIToggle>();
        ClassToggle3 = _t.FindChild("ClassToggle3").GetComponent<UIToggle>();
        ClassToggle4 = _t.FindChild("ClassToggle4").GetComponent<UIToggle>();
        ClassToggle5 = _t.FindChild("ClassToggle5").GetComponent<UIToggle>();

        // All five class toggles share one handler, which checks every toggle rather than using
        // the int argument.
        ClassToggle1.onChecked = OnClassToggleChange;
        ClassToggle2.onChecked = OnClassToggleChange;
        ClassToggle3.onChecked = OnClassToggleChange;
        ClassToggle4.onChecked = OnClassToggleChange;
        ClassToggle5.onChecked = OnClassToggleChange;

        RIP_RankGoldValue = _t.FindChild("RankGoldValue").gameObject;
        RIP_RankStarValue = _t.FindChild("RankStarValue").gameObject;
        RIP_RankPossible = _t.FindChild("RankPossible").gameObject;
        RIP_RankRewardIcon = _t.FindChild("RankRewardIcon").gameObject;
        RIP_RankRewardIconCount = _t.FindChild("RankRewardIconCount").gameObject;
        RIP_RankRange = _t.FindChild("RIP_RankRange").gameObject;
        RIP_CurRank = _t.FindChild("RIP_CurRank").gameObject;
        RankingToggle1 = _t.FindChild("RankingToggle1").GetComponent<UIToggle>();
        RankingToggle2 = _t.FindChild("RankingToggle2").GetComponent<UIToggle>();
        RankingToggle3 = _t.FindChild("RankingToggle3").GetComponent<UIToggle>();
        RankingToggle4 = _t.FindChild("RankingToggle4").GetComponent<UIToggle>();
        RankingToggle5 = _t.FindChild("RankingToggle5").GetComponent<UIToggle>();

        RankingToggle1.onChecked = OnRankingToggleChange;
        RankingToggle2.onChecked = OnRankingToggleChange;
        RankingToggle3.onChecked = OnRankingToggleChange;
        RankingToggle4.onChecked = OnRankingToggleChange;
        RankingToggle5.onChecked = OnRankingToggleChange;

        // Hidden after all child references are cached; ActiveRewardCheckPopup shows it again and
        // refreshes both halves.
        RewardInfoPopup.SetActive(false);



        RewardPopup = GameObject.Find("RewardPopup");
        // Close button calls DeActiveRewardPopup, which takes the GameObject argument that onClick
        // supplies.
        RewardPopup.transform.FindChild("RP_Frame").FindChild("RP_CloseBtn").GetComponent<UIImageButton>().onClick = DeActiveRewardPopup;

        RewardPopup.SetActive(false);

        // Must be cached before the SetMainClassGrade call below, which may switch it on or off.
        NoItem = GameObject.Find("NoItem");

        NoItem.SetActive(false);

        InfoString[0] = GameObject.Find("InfoString1");
        InfoString[1] = GameObject.Find("InfoString2");
        InfoString[2] = GameObject.Find("InfoString3");




        // Fills the reward preview for the first class so the lobby opens with content. It must
        // stay last, after ItemRewardString, ItemRewardIcon, ItemRewardCount and NoItem are all
        // cached.
        SetMainClassGrade(0);
    }


    /// <summary>
    /// The int argument is ignored; every checked toggle is applied in index order, so if more than
    /// one were checked, the highest index's reward would be what stays shown.
    /// </summary>
    public void OnMainClassToggleChange(int a)
    {
        if (Main_Class[0].GetComponent<UIToggle>().value) SetMainClassGrade(0);
        if (Main_Class[1].GetComponent<UIToggle>().value) SetMainClassGrade(1);
        if (Main_Class[2].GetComponent<UIToggle>().value) SetMainClassGrade(2);
        if (Main_Class[3].GetComponent<UIToggle>().value) SetMainClassGrade(3);
        if (Main_Class[4].GetComponent<UIToggle>().value) SetMainClassGrade(4);
        if (Main_Class[5].GetComponent<UIToggle>().value) SetMainClassGrade(5);
    }

    /// <summary>
    /// Toggle k maps to SetClassGrade(k - 1), reward row k + 4, with the player's stored
    /// battle-mode class passed so the matching row can be marked.
    /// </summary>
    public void OnClassToggleChange(int a)
    {
        if (ClassToggle1.value) SetClassGrade(0, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_BattleModeClass);
        if (ClassToggle2.value) SetClassGrade(1, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_BattleModeClass);
        if (ClassToggle3.value) SetClassGrade(2, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_BattleModeClass);
        if (ClassToggle4.value) SetClassGrade(3, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_BattleModeClass);
        if (ClassToggle5.value) SetClassGrade(4, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_BattleModeClass);
    }

    /// <summary>
    /// Toggle k maps to SetRankGrade(k - 1), reward row k - 1, with the player's stored previous
    /// rank passed so the matching range can be marked.
    /// </summary>
    public void OnRankingToggleChange(int a)
    {
        if (RankingToggle1.value) SetRankGrade(0, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_preRank);
        if (RankingToggle2.value) SetRankGrade(1, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_preRank);
        if (RankingToggle3.value) SetRankGrade(2, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_preRank);
        if (RankingToggle4.value) SetRankGrade(3, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_preRank);
        if (RankingToggle5.value) SetRankGrade(4, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_preRank);
    }



    /// <summary>
    /// Shows exactly one of the two lineup groups. The batter view also shows the DH pair and tells
    /// the manager OnLineupPopupDHDHOUTBtn(0); the pitcher view only hides the pair.
    /// </summary>
    public void LineupPopupChangeBatterPitcher(bool bBatter)
    {
        LineupBatterGroup.SetActive(bBatter);
        LineupPitcherGroup.SetActive(!bBatter);

        if (bBatter)
        {
            DH_Btn.SetActive(true);
            DHOUT_Btn.SetActive(true);
            m_Manager.OnLineupPopupDHDHOUTBtn(0);           
        }
        else
        {
            DH_Btn.SetActive(false);
            DHOUT_Btn.SetActive(false);
        }

    }

    /// <summary>
    /// Reverse of ChangeToPlayGroup; the play group's labels keep their last values.
    /// </summary>
    public void BackToLobbyGroup()
    {
        PlayGroup.SetActive(false);
        LobbyGroup.SetActive(true);
    }








    /// <summary>
    /// PlayGroup is activated before SettingPlayGroup, because that method finds its labels with
    /// GameObject.Find, which skips inactive objects.
    /// </summary>
    public void ChangeToPlayGroup(int otherTeamWin, int otherTeamLose, int otherTeamRank, int Country, int Score)
    {
        PlayGroup.SetActive(true);
        LobbyGroup.SetActive(false);

        SettingPlayGroup(otherTeamWin, otherTeamLose, otherTeamRank, Country, Score);
    }

    /// <summary>
    /// The five arguments describe the opponent only; the player's own values come from GlobalData.
    /// Both teams are looked up in BTeamTBL and TeamIDTBL before any widget is written, so any
    /// missing ID logs an error and returns with the group untouched.
    /// </summary>
    public void SettingPlayGroup(int otherTeamWin, int otherTeamLose, int otherTeamRank, int Country, int Score)
    {
        BTeam myTeam = null;
        BTeam otherTeam = null;

        BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;


        string HomeLogoName = string.Empty;
        string AwayLogoName = string.Empty;

        if (!teamTbl.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out myTeam))
        {
            Debug.LogError(("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID));
            return;
        }

        if (!teamTbl.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID, out otherTeam))
        {
            Debug.LogError(("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID));
            return;
        }

        TeamID myTeamID = null;
        TeamID otherTeamID = null;

        TeamIDTBL teamIDTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

        if (!teamIDTbl.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out myTeamID))
        {
            Debug.LogError(("TeamIDTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID));
            return;
        }

        if (!teamIDTbl.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID, out otherTeamID))
        {
            Debug.LogError(("TeamIDTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID));
            return;
        }

        // When the player is at home, the player's logo, rating, sliders and initials go to the
        // Home widgets and the opponent's to Away; otherwise the same values are swapped between
        // the sides.
        if (GlobalData.g_bMyHomeGround)
        {
            AwayLogoName = TeamIDTBL.GetIcon(otherTeam.m_Team, TEAM_ICON.SIZE_256x256);
            HomeLogoName = TeamIDTBL.GetIcon(myTeam.m_Team, TEAM_ICON.SIZE_256x256);

            // GetAvg is truncated by the int cast, so an average of 78.9 shows "TEAM RATE : 78".
            // Each of the four abilities is divided by 100 for its slider, so 85 fills 0.85 of the
            // bar.
            GameObject.Find("HomeTeamRating").GetComponent<UILabel>().text = "TEAM RATE : " + (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg();
            GameObject.Find("Home1").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[0] / 100.0f;
            GameObject.Find("Home2").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[1] / 100.0f;
            GameObject.Find("Home3").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[2] / 100.0f;
            GameObject.Find("Home4").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[3] / 100.0f;

            GameObject.Find("AwayTeamRating").GetComponent<UILabel>().text = "TEAM RATE : " + (int)GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.GetAvg();
            GameObject.Find("Away1").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.m_TeamAbility[0] / 100.0f;
            GameObject.Find("Away2").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.m_TeamAbility[1] / 100.0f;
            GameObject.Find("Away3").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.m_TeamAbility[2] / 100.0f;
            GameObject.Find("Away4").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.m_TeamAbility[3] / 100.0f;

            GameObject.Find("HomeTeamName").GetComponent<UILabel>().text = myTeamID.m_Initial;
            GameObject.Find("AwayTeamName").GetComponent<UILabel>().text = otherTeamID.m_Initial;
        }
        else
        {
            AwayLogoName = TeamIDTBL.GetIcon(myTeam.m_Team, TEAM_ICON.SIZE_256x256);
            HomeLogoName = TeamIDTBL.GetIcon(otherTeam.m_Team, TEAM_ICON.SIZE_256x256);

            GameObject.Find("HomeTeamRating").GetComponent<UILabel>().text = "TEAM RATE : " + (int)GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.GetAvg();
            GameObject.Find("Home1").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.m_TeamAbility[0] / 100.0f;
            GameObject.Find("Home2").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.m_TeamAbility[1] / 100.0f;
            GameObject.Find("Home3").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.m_TeamAbility[2] / 100.0f;
            GameObject.Find("Home4").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate.m_TeamAbility[3] / 100.0f;

            GameObject.Find("AwayTeamRating").GetComponent<UILabel>().text = "TEAM RATE : " + (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg();
            GameObject.Find("Away1").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[0] / 100.0f;
            GameObject.Find("Away2").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[1] / 100.0f;
            GameObject.Find("Away3").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[2] / 100.0f;
            GameObject.Find("Away4").GetComponent<UISlider>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[3] / 100.0f;

            GameObject.Find("HomeTeamName").GetComponent<UILabel>().text = otherTeamID.m_Initial;
            GameObject.Find("AwayTeamName").GetComponent<UILabel>().text = myTeamID.m_Initial;
        }


        // The bundle name and the asset path both derive from the one icon name from GetIcon,
        // prefixed differently, and the loaded object is cast to a Texture.
        GameObject.Find("HomeLogo").GetComponent<UITexture>().mainTexture = AssetBundleManager.LoadAssetBundleDataNew2(
            "AssetBundle_MLB_UITexture_" + HomeLogoName,
            "MLB_UITexture/" + HomeLogoName,
            false) as Texture;

        GameObject.Find("AwayLogo").GetComponent<UITexture>().mainTexture = AssetBundleManager.LoadAssetBundleDataNew2(
           "AssetBundle_MLB_UITexture_" + AwayLogoName,
           "MLB_UITexture/" + AwayLogoName,
           false) as Texture;


        // The player's info panel is the home group when at home and the away group otherwise; the
        // second panel below gets the opponent's arguments.
        Transform t = (GlobalData.g_bMyHomeGround) ? GameObject.Find("HomeTeamInfoGroup").transform.FindChild("TeamInfo") : GameObject.Find("AwayTeamInfoGroup").transform.FindChild("TeamInfo");

        t.FindChild("TeamName").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
        // A ranking of 0 is shown as "-".
        t.FindChild("Rank").GetComponent<UILabel>().text = "RANK : " + ((GlobalData.g_MyRanking == 0) ? "-" : GlobalData.g_MyRanking.ToString());
        t.FindChild("RECORD").GetComponent<UILabel>().text = GlobalData.g_MyWin + " - " + GlobalData.g_MyLose;
        t.FindChild("SCORE").GetComponent<UILabel>().text = GlobalData.g_MyScore.ToString();
        t.FindChild("TeamNation").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCountry, true);
        // Zero games gives 0 instead of dividing by zero; 7 wins and 3 losses give 7 / 10, printed
        // as "0.700" by F3.
        float pct = ((GlobalData.g_MyWin + GlobalData.g_MyLose) == 0) ? 0 : (float)GlobalData.g_MyWin / (float)(GlobalData.g_MyWin + GlobalData.g_MyLose);
        t.FindChild("PCT").GetComponent<UILabel>().text = string.Format("{0:F3}", pct);

        // Kept because t is reused for the opponent panel, and both team-name labels are passed to
        // FontChange after their text is set.
        Transform myInfo = t;

        t = (GlobalData.g_bMyHomeGround) ? GameObject.Find("AwayTeamInfoGroup").transform.FindChild("TeamInfo") : GameObject.Find("HomeTeamInfoGroup").transform.FindChild("TeamInfo");

        t.FindChild("TeamName").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;
        // The opponent's rank uses the same 0-to-"-" rule as the player's.
        t.FindChild("Rank").GetComponent<UILabel>().text = "RANK : " + ((otherTeamRank == 0) ? "-" : otherTeamRank.ToString());
        t.FindChild("RECORD").GetComponent<UILabel>().text = otherTeamWin + " - " + otherTeamLose;
        t.FindChild("SCORE").GetComponent<UILabel>().text = Score.ToString();
        t.FindChild("TeamNation").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)Country, true);
        pct = ((otherTeamWin + otherTeamLose) == 0) ? 0 : (float)otherTeamWin / (float)(otherTeamWin + otherTeamLose);
        t.FindChild("PCT").GetComponent<UILabel>().text = string.Format("{0:F3}", pct);


        FontChangeManger.Instance.FontChange(myInfo.FindChild("TeamName").GetComponent<UILabel>(), true);
        FontChangeManger.Instance.FontChange(t.FindChild("TeamName").GetComponent<UILabel>(), true);

    }





    public void SetBattleTicketCount(int count)
    {
        TicketCount.GetComponent<UILabel>().text = count.ToString();
    }

    /// <summary>
    /// Two table strings joined by " : ", the first formatted with the season and the second with
    /// day, hour and minute.
    /// </summary>
    public void SetRankingClearTime(int season, int day, int hour, int min)
    {
        RemainTime.text = string.Format(BCommonStringTBL.GetStringG(1060252), season) + " : " + string.Format(BCommonStringTBL.GetStringG(1060250), day, hour, min);
    }

    /// <summary>
    /// The GameObject argument is ignored, so DeactiveAllPopup can pass null.
    /// </summary>
    private void OnRankPopupOkBtn(GameObject go)
    {
        RankChangePopup.SetActive(false);
    }




    /// <summary>
    /// The popup is activated first because the name label is then looked up with GameObject.Find,
    /// which would miss it inactive. The title is string 220951 when bRankUp is true and 220952
    /// otherwise; point is shown as the score.
    /// </summary>
    public void SetPopupRankUpDown(int rank, bool bRankUp, int point)
    {
        RankChangePopup.SetActive(true);
        // Labels sit under RCP_Frame/RCP_Rank, which itself has a child also named RCP_Rank that
        // receives the rank number.
        Transform _t = RankChangePopup.transform.FindChild("RCP_Frame").FindChild("RCP_Rank");


        _t.FindChild("RCP_Name").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
        FontChangeManger.Instance.FontChange(GameObject.Find("RCP_Name").GetComponent<UILabel>(), true);


        _t.FindChild("RCP_Rank").GetComponent<UILabel>().text = rank.ToString();
        _t.FindChild("RCP_Score").GetComponent<UILabel>().text = point.ToString();
        _t.FindChild("RCP_TeamIcon").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_76x33);

        _t.FindChild("RCP_NationIcon").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCountry, true);
        // The average team rate is truncated to a whole number, so 81.7 shows "81".
        _t.transform.FindChild("RCP_TeamRateValue").GetComponent<UILabel>().text = ((int)(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg())).ToString();

        RankChangePopup.transform.FindChild("RCP_Frame").FindChild("RCP_Title").GetComponent<UILabel>().text = (bRankUp) ? BCommonStringTBL.GetStringG(220951) : BCommonStringTBL.GetStringG(220952);
        UIImageButton okBtn = RankChangePopup.transform.FindChild("RCP_Frame").FindChild("RCP_OK").GetComponent<UIImageButton>();
        // onClick is assigned, not added to, so calling this repeatedly leaves one handler on the
        // OK button.
        okBtn.onClick = OnRankPopupOkBtn;
        okBtn.Text = BCommonStringTBL.GetStringG(220340);
    }

    /// <summary>
    /// Fills the five value cells of the summary and the MyRanking row from the given counts; the
    /// team name, rate and icon are read from GlobalData instead.
    /// </summary>
    public void SetMyInfo(int nWinCount, int nLoseCount, int nDrawCount, int nWinningPoint, int nWinningStreak, ushort wMaxWinningStreak, int nRevenge, ushort wRevengeCount, int nTotalPoint, int nRanking, ushort wNowWinningStreak, int nMatchCount, E_COUNTRY_CODE Country)
    {
        GameObject.Find("1RANK_Value").GetComponent<UILabel>().text = ((nRanking == 0) ? "-" : nRanking.ToString());

        float pct = 0.0f;

        // Only games won or lost form the denominator: 6 wins and 2 losses give 0.750; with no
        // games the rate stays 0.000.
        if ((nWinCount + nLoseCount) > 0)
        {
            pct = (float)nWinCount / (float)(nWinCount + nLoseCount);
        }

        GameObject.Find("2PCT_Value").GetComponent<UILabel>().text = string.Format("{0:F3}", pct);
        GameObject.Find("3RECORD_Value").GetComponent<UILabel>().text = nWinCount.ToString() + "-" + nLoseCount.ToString();
        GameObject.Find("4STRK_Value").GetComponent<UILabel>().text = wNowWinningStreak.ToString();
        GameObject.Find("5SCORE_Value").GetComponent<UILabel>().text = nTotalPoint.ToString();

        MyRanking.transform.FindChild("Name").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
        FontChangeManger.Instance.FontChange(MyRanking.transform.FindChild("Name").GetComponent<UILabel>(), true);

        // The byte cast truncates the average, so 87.6 shows "87".
        byte teamrate = (byte)(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());
        MyRanking.transform.FindChild("TeamRateValue").GetComponent<UILabel>().text = teamrate.ToString();
        MyRanking.transform.FindChild("Rank").GetComponent<UILabel>().text = (nRanking == 0) ? "-" : nRanking.ToString();
        MyRanking.transform.FindChild("Score").GetComponent<UILabel>().text = nTotalPoint.ToString();
        // TeamIcon is found scene-wide, not under MyRanking like the other fields of this row.
        GameObject.Find("TeamIcon").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_76x33);
        MyRanking.transform.FindChild("NationIcon").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName(Country, true);
    }



    /// <summary>
    /// Loads the row prefab with Resources.Load on each call, instantiates it under
    /// RankingList_Grid and fills it. Rows are only ever appended here; no member of this class
    /// removes them, so clearing the list is left to the caller.
    /// </summary>
    public void InsertElement(int idx, int nRanking, string teamname, byte team, int Point, uint teamRating, int CountryCode, BattleModeLobbySceneManager Manager, bool bMe)
    {
        bool bMyTeam = bMe;
        GameObject listItem = (GameObject)Resources.Load("UI/BattleMode/BattleModeRank_Elem");

        GameObject _log = UnityEngine.Object.Instantiate(listItem) as GameObject;
        Transform _t = List1_Ranking.transform.FindChild("RankingList_Grid");
        // After parenting, localScale is reset to one so the row takes the grid's scale rather
        // than keeping its world scale.
        _log.transform.parent = _t;
        _log.transform.localScale = Vector3.one;

        _log.transform.FindChild("Name").GetComponent<UILabel>().text = teamname;
        FontChangeManger.Instance.FontChange(_log.transform.FindChild("Name").GetComponent<UILabel>(), true);
        _log.transform.FindChild("Rank").GetComponent<UILabel>().text = nRanking.ToString();
        _log.transform.FindChild("Score").GetComponent<UILabel>().text = Point.ToString();
        // The uint rating is narrowed to a byte, which keeps its low 8 bits: 87 shows "87", while
        // 300 would show "44".
        byte tr = (byte)teamRating;
        _log.transform.FindChild("TeamRateValue").GetComponent<UILabel>().text = tr.ToString();

        _log.transform.FindChild("TeamIcon").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(team, TEAM_ICON.SIZE_76x33);
        // Only the player's own row swaps its board sprite; other rows keep the prefab's.
        if (bMyTeam)
        {
            _log.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "04 list_2";
        }

        // Asks the grid to re-lay out its children and the draggable panel to update clipping, so
        // the new row is placed.
        _t.GetComponent<UIGrid>().repositionNow = true;
        List1_Ranking.GetComponent<UIDraggablePanel>().repositionClipping = true;

        // A country code of 0 or less leaves the prefab's nation sprite as it is.
        if (CountryCode > 0)
        {
            _log.transform.FindChild("NationIcon").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)CountryCode, true);
        }

        // idx is stored in m_Index as the row's key; the int the click delivers is forwarded
        // unchanged to the manager by OnLineupClick_Ranking.
        UIDragPanelContents_Toggle _toggle = _log.transform.FindChild("Btn").GetComponent<UIDragPanelContents_Toggle>();
        _toggle.onclick = OnLineupClick_Ranking;
        _toggle.m_Index = idx;
        _toggle.Normal = "list btn 01_normal";
        _toggle.Select = "list btn 01_hover";
    }

    /// <summary>
    /// Same row build as InsertElement, but under List1_Ranking_My's RankingMyList_Grid, with
    /// clicks routed to OnLineupClick_Ranking_My.
    /// </summary>
    public void InsertElement_MyRank(int idx, int nRanking, string teamname, byte team, int Point, uint teamRating, int CountryCode, BattleModeLobbySceneManager Manager, bool bMe)
    {
        bool bMyTeam = bMe;
        GameObject listItem = (GameObject)Resources.Load("UI/BattleMode/BattleModeRank_Elem");

        GameObject _log = UnityEngine.Object.Instantiate(listItem) as GameObject;
        Transform _t = List1_Ranking_My.transform.FindChild("RankingMyList_Grid");
        _log.transform.parent = _t;
        _log.transform.localScale = Vector3.one;

        _log.transform.FindChild("Name").GetComponent<UILabel>().text = teamname;
        FontChangeManger.Instance.FontChange(_log.transform.FindChild("Name").GetComponent<UILabel>(), true);
        _log.transform.FindChild("Rank").GetComponent<UILabel>().text = nRanking.ToString();
        _log.transform.FindChild("Score").GetComponent<UILabel>().text = Point.ToString();
        byte tr = (byte)teamRating;
        _log.transform.FindChild("TeamRateValue").GetComponent<UILabel>().text = tr.ToString();

        _log.transform.FindChild("TeamIcon").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(team, TEAM_ICON.SIZE_76x33);
        if (bMyTeam)
        {
            _log.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "04 list_2";
        }

        _t.GetComponent<UIGrid>().repositionNow = true;
        List1_Ranking.GetComponent<UIDraggablePanel>().repositionClipping = true;

        if (CountryCode > 0)
        {
            _log.transform.FindChild("NationIcon").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)CountryCode, true);
        }

        UIDragPanelContents_Toggle _toggle = _log.transform.FindChild("Btn").GetComponent<UIDragPanelContents_Toggle>();
        _toggle.onclick = OnLineupClick_Ranking_My;
        _toggle.m_Index = idx;
        _toggle.Normal = "list btn 01_normal";
        _toggle.Select = "list btn 01_hover";
    }

    /// <summary>
    /// Builds one history row under HistoryList_Grid. Unlike the ranking rows, the nation icon is
    /// set for any country code and a rank of 0 shows "-".
    /// </summary>
    public void InsertElement_History(int idx, string teamname, byte team, uint teamRating, ushort myScore, ushort enemyScore, int nRank, BattleModeLobbySceneManager Manager, bool IsMyMatch, bool IsDisconnect, int CountryCode)
    {
        {
            GameObject listItem = (GameObject)Resources.Load("UI/BattleMode/BattleModeHistory_Elem");

            GameObject _log = UnityEngine.Object.Instantiate(listItem) as GameObject;
            Transform _t = List2_History.transform.FindChild("HistoryList_Grid");
            _log.transform.parent = _t;
            _log.transform.localScale = Vector3.one;

            _log.transform.FindChild("Name").GetComponent<UILabel>().text = teamname;
            FontChangeManger.Instance.FontChange(_log.transform.FindChild("Name").GetComponent<UILabel>(), true);
            byte tr = (byte)teamRating;
            _log.transform.FindChild("TeamRateValue").GetComponent<UILabel>().text = tr.ToString();
            _log.transform.FindChild("TeamIcon").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(team, TEAM_ICON.SIZE_76x33);
            // Only a strictly higher own score counts as a win, shown with string 1020038 in blue;
            // a tie such as 3:3 takes the loss branch with string 1020039 in red. Both branches
            // write the score as "my:enemy".
            if (myScore > enemyScore)
            {
                _log.transform.FindChild("WinLose").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1020038);//승
                _log.transform.FindChild("WinLose").GetComponent<UILabel>().color = new Color(0.3f, 0.5f, 1.0f);
                _log.transform.FindChild("GameScore").GetComponent<UILabel>().text = myScore + ":" + enemyScore;
            }
            else
            {
                _log.transform.FindChild("WinLose").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1020039);//패
                _log.transform.FindChild("WinLose").GetComponent<UILabel>().color = new Color(1.0f, 0.3f, 0.3f);
                _log.transform.FindChild("GameScore").GetComponent<UILabel>().text = myScore + ":" + enemyScore;
            }
            // A disconnected match hides the result and score and shows the Disconnect child
            // instead; each branch sets all three so reused prefab state does not matter.
            if (IsDisconnect)
            {
                _log.transform.FindChild("WinLose").gameObject.SetActive(false);
                _log.transform.FindChild("GameScore").gameObject.SetActive(false);
                _log.transform.FindChild("Disconnect").gameObject.SetActive(true);
            }
            else
            {
                _log.transform.FindChild("WinLose").gameObject.SetActive(true);
                _log.transform.FindChild("GameScore").gameObject.SetActive(true);
                _log.transform.FindChild("Disconnect").gameObject.SetActive(false);
            }

            if(IsMyMatch)
            {
                _log.transform.FindChild("MyMatch").gameObject.SetActive(true);
            }
            else
            {
                _log.transform.FindChild("MyMatch").gameObject.SetActive(false);
            }
            _log.transform.FindChild("Rank").GetComponent<UILabel>().text = (nRank == 0) ? "-" : nRank.ToString();
            _log.transform.FindChild("NationIcon").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)CountryCode, true);
            UIDragPanelContents_Toggle _toggle = _log.transform.FindChild("Btn").GetComponent<UIDragPanelContents_Toggle>();
            _toggle.onclick = OnLineupClick_History;
            _toggle.m_Index = idx;
            _toggle.Normal = "list btn 01_normal";
            _toggle.Select = "list btn 01_hover";


            _t.GetComponent<UIGrid>().repositionNow = true;
            List2_History.GetComponent<UIDraggablePanel>().repositionClipping = true;
        }
    }

    /// <summary>
    /// A revenge row has two buttons that share idx: RevengeBtn goes to OnRevengeClick and
    /// LineupBtn to OnLineupClick_Revenge. Each button's normal and selected sprites are the same
    /// name, so selection does not change its look. Rank is printed as given, with 0 not replaced.
    /// </summary>
    public void InsertElement_Revenge(string teamname, byte team, uint teamRating, int nRank, int idx, int CountryCode)
    {
        GameObject listItem = (GameObject)Resources.Load("UI/BattleMode/BattleModeRevenge_Elem");

        GameObject _log = UnityEngine.Object.Instantiate(listItem) as GameObject;
        Transform _t = List3_Revenge.transform.FindChild("RevengeList_Grid");
        _log.transform.parent = _t;
        _log.transform.localScale = Vector3.one;

        _log.transform.FindChild("Name").GetComponent<UILabel>().text = teamname;
        FontChangeManger.Instance.FontChange(_log.transform.FindChild("Name").GetComponent<UILabel>(), true);
        byte tr = (byte)teamRating;
        _log.transform.FindChild("TeamRateValue").GetComponent<UILabel>().text = tr.ToString();

        _log.transform.FindChild("TeamIcon").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(team, TEAM_ICON.SIZE_76x33);
        _log.transform.FindChild("Rank").GetComponent<UILabel>().text = nRank.ToString();
        _log.transform.FindChild("NationIcon").GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)CountryCode, true);
        UIDragPanelContents_Toggle _toggle = _log.transform.FindChild("RevengeBtn").GetComponent<UIDragPanelContents_Toggle>();
        _toggle.onclick = OnRevengeClick;
        _toggle.m_Index = idx;
        _toggle.Normal = "list btn 02_normal";
        _toggle.Select = "list btn 02_normal";

        UIDragPanelContents_Toggle _toggle2 = _log.transform.FindChild("LineupBtn").GetComponent<UIDragPanelContents_Toggle>();
        _toggle2.onclick = OnLineupClick_Revenge;
        _toggle2.m_Index = idx;
        _toggle2.Normal = "list btn 01_normal";
        _toggle2.Select = "list btn 01_normal";

        // Only the grid is repositioned here; the revenge panel's clipping is not touched.
        _t.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// These handlers forward the row's int unchanged to the matching manager method, one per list
    /// and button kind.
    /// </summary>
    private void OnRevengeClick(int uid)
    {
        m_Manager.OnListRevengeBtn(uid);
    }

    private void OnLineupClick_Revenge(int uid)
    {
        m_Manager.OnListLineupBtn_Revenge(uid);
    }

    private void OnLineupClick_Ranking(int uid)
    {
        m_Manager.OnListLineupBtn_Ranking(uid);
    }

    private void OnLineupClick_Ranking_My(int uid)
    {
        m_Manager.OnListLineupBtn_MyRanking(uid);
    }

    private void OnLineupClick_History(int uid)
    {
        m_Manager.OnListLineupBtn_History(uid);
    }

    /// <summary>
    /// Opens the lineup popup for the team last clicked in a list: pitchers come from the network
    /// opponent's card manager, name and team UID from the manager's last-click fields, and the
    /// five arguments fill the record widgets. It always ends on the pitcher view.
    /// </summary>
    public void ActiveLineUpPopup(int otherTeamWin, int otherTeamLose, int otherTeamRank, int Country, int Score)
    {
        LineUpPopup.SetActive(true);

        SetLineupPopupPitcher();

        LineupTeamName.GetComponent<UILabel>().text = m_Manager.m_ListLastClickTeamName;
        FontChangeManger.Instance.FontChange(LineupTeamName.GetComponent<UILabel>(), true);

        BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam team;

        if (!teamTbl.FindFromTBL(m_Manager.m_ListLastClickTeamUID, out team))
        {
        }

        // The logo uses the 256x256 icon of the team found from m_ListLastClickTeamUID, loaded
        // from its asset bundle the same way as in SettingPlayGroup.
        string kIconName = TeamIDTBL.GetIcon(team.m_Team, TEAM_ICON.SIZE_256x256);
        LineupLogo.GetComponent<UITexture>().mainTexture = AssetBundleManager.LoadAssetBundleDataNew2(
            "AssetBundle_MLB_UITexture_" + kIconName,
            "MLB_UITexture/" + kIconName,
            false) as Texture;

        LineupRank.GetComponent<UILabel>().text = "RANK : " + ((otherTeamRank == 0) ? "-" : otherTeamRank.ToString());
        LineupRecord.GetComponent<UILabel>().text = otherTeamWin + " - " + otherTeamLose;
        LineupScore.GetComponent<UILabel>().text = Score.ToString();
        LineupFlag.GetComponent<UISprite>().spriteName = Utility.GetCountrySpriteName((E_COUNTRY_CODE)Country, true);

        // Same zero-games guard as elsewhere: 0 wins and 0 losses show "0.000".
        float pct = ((otherTeamWin + otherTeamLose) == 0) ? 0 : (float)otherTeamWin / (float)(otherTeamWin + otherTeamLose);
        LineupPCT.GetComponent<UILabel>().text = "" + string.Format("{0:F3}", pct);


        // Switches groups to pitchers first, then sets the toggles to match, so the Pitcher tab
        // shows as selected.
        LineupPopupChangeBatterPitcher(false);
        Batter_Btn.GetComponent<UIToggle>().value = false;
        Pitcher_Btn.GetComponent<UIToggle>().value = true;
    }

    public void CloseLineUpPopup()
    {
        LineUpPopup.SetActive(false);
    }

    /// <summary>
    /// Fills the pitcher slots from the opponent's equipped pitcher list, matching card i to pool
    /// card i and slot i; the pool and slot arrays hold 11 entries each. A null list leaves the
    /// slots as they were.
    /// </summary>
    public void SetLineupPopupPitcher()
    {
        PlayerCard[] card;
        GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetEquipPitcherCardList(out card);

        if (card != null)
        {
            for (int i = 0; i < card.Length; ++i)
            {
                PitchercardPos[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherListCard[i], -1);
                m_PitcherListCard[i].DisplayPlayerCard(card[i], true);
            }
        }
    }





    /// <summary>
    /// Loads the opponent's batters for the given type. With DH the first slot is shown and the
    /// last hidden; with any other type the reverse. All 15 pool cards are hidden before refilling,
    /// so cards from the previous type do not stay visible.
    /// </summary>
    public void SetLineupPopupBatterType(BATTER_TYPE eType)
    {
        LineupBatterType = eType;

        PlayerCard[] card;

        if (LineupBatterType == BATTER_TYPE.DH)
        {
            GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetEquipBatterCardList(out card, LineupBatterType);

            BattercardPos[0].SetActive(true);
            BattercardPos[BattercardPos.Length - 1].SetActive(false);
        }
        else
        {
            GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetEquipBatterCardList(out card, LineupBatterType);

            BattercardPos[0].SetActive(false);
            BattercardPos[BattercardPos.Length - 1].SetActive(true);
        }

        for (int i = 0; i < m_BatterListCard.Count; ++i)
        {
            m_BatterListCard[i].transform.gameObject.SetActive(false);
        }

        if (card != null)
        {
            // The first nine cards are the starters, each placed in slot (defense position - 1),
            // so position 2 goes to BattercardPos[0 + 1]; a position of 0 goes straight to slot 0.
            // A card at the pitcher position is skipped and its slot and pool card are left alone.
            for (int i = 0; i < 9; ++i)
            {
                int pos = card[i].GetDefensePosition();

                if (pos == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER)
                    continue;

                if (pos != 0)
                {
                    m_BatterListCard[i].DisplayPlayerCard(card[i], true);
                    BattercardPos[pos - 1].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i], -1);
                }
                else
                {
                    m_BatterListCard[i].DisplayPlayerCard(card[i], true);
                    BattercardPos[pos].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i], -1);
                }
            }
            // Bench cards go to the same-index slot: NONEDH loads cards 9..14 (six cards), any
            // other type loads 9..13 (five), leaving slot 14 empty to match the hidden last slot
            // under DH.
            int j = 0;
            if (LineupBatterType == BATTER_TYPE.NONEDH) j = 15;
            else j = 14;
            for (int i = 9; i < j; ++i)
            {
                m_BatterListCard[i].DisplayPlayerCard(card[i], true);
                BattercardPos[i].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i], -1);
            }
        }
    }

    /// <summary>
    /// Shows one of the two ranking lists and records which in m_bCurRankAndMyRank. The button
    /// caption names the other list: while the full list shows, it gets the text built from
    /// "MY^&amp;TEAM", and while the my-rank list shows, it reads "TOP".
    /// </summary>
    public void ToggleRankAndMyRank(bool bRank)
    {
        List1_Ranking.SetActive(bRank);
        List1_Ranking_My.SetActive(!bRank);

        m_bCurRankAndMyRank = bRank;

        if (bRank)
        {
            MyRankBtn.Text = Utility.GetLinePeedText("MY^&TEAM");
        }
        else
        {
            MyRankBtn.Text = "TOP";
        }
    }

    /// <summary>
    /// Type 1 is the ranking view, 2 the revenge view and 3 the history view; any other value
    /// changes nothing. Case 1 goes through ToggleRankAndMyRank(true), so it always returns to the
    /// full list, not the my-rank list.
    /// </summary>
    public void ToggleList(int _type)
    {
        switch (_type)
        {
            case 1:
                List2_History.SetActive(false);
                List3_Revenge.SetActive(false);
                MyRanking.SetActive(true);
                ListTitle_ScoreString.SetActive(true);
                ToggleRankAndMyRank(true);
                break;
            case 2:
                List1_Ranking.SetActive(false);
                List1_Ranking_My.SetActive(false);
                List2_History.SetActive(false);
                List3_Revenge.SetActive(true);
                MyRanking.SetActive(false);
                ListTitle_ScoreString.SetActive(false);
                break;
            case 3:
                List1_Ranking.SetActive(false);
                List1_Ranking_My.SetActive(false);
                List2_History.SetActive(true);
                List3_Revenge.SetActive(false);
                MyRanking.SetActive(false);
                ListTitle_ScoreString.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Toggles only the revenge list; the other lists and headers keep their state.
    /// </summary>
    public void SetActiveRevengeList(bool bActive)
    {
        List3_Revenge.SetActive(bActive);
    }

    /// <summary>
    /// Opens the reward info popup and fills the current rank and class lines. A class from 1 to 5
    /// reads row (class - 1) + 5, so class 3 shows row 7's Min, the same row as Main_Class[2];
    /// class 0 or above 5 shows string 1060302. Both halves are then refreshed from the current
    /// toggle states, and each opening records a system mission entry.
    /// </summary>
    public void ActiveRewardCheckPopup()
    {
        RewardInfoPopup.SetActive(true);

        int curRank = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_preRank;
        int curClass = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_BattleModeClass;

        // A stored rank of 0 shows "-".
        RIP_CurRank.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060100) + " : " + ((curRank == 0) ? "-" : curRank.ToString());

        string rankValue;

        if (curClass > 0 && curClass < 6)
        {
            BBattleModeRewardTBL rewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;
            BBattleModeRewardTBL.RankRewardData rankReward = rewardTBL.GetRankRewardData((curClass - 1) + 5);
            rankValue = string.Format(BCommonStringTBL.GetStringG(1060293), rankReward.Min);
        }
        else
        {
            rankValue = BCommonStringTBL.GetStringG(1060302);
        }

        RIP_CurClass.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060101) + " : " + rankValue;

        // The argument is ignored by both handlers; they apply whichever toggles are already
        // checked.
        OnRankingToggleChange(0);
        OnClassToggleChange(0);

        GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_H2H_REWARD, 1, true);
    }

    /// <summary>
    /// Takes a GameObject only to match the close button's onClick; the argument is not read.
    /// </summary>
    public void DeActiveRewardPopup(GameObject go)
    {
        RewardPopup.SetActive(false);
    }

    /// <summary>
    /// Shows the season result popup and fills stats, gold and star values, then the class reward
    /// half and the rank reward half. A class item that cannot be found in the item table logs and
    /// returns before the rank half is filled.
    /// </summary>
    public void ActiveRewardPopup(
        ushort usSeason,
        int grade, int score, int rank, int win, int lose,int maxStrk, int rankItem, int rankItemCount, int rankGold, int rankStar,int classItem, int classItemCount, int classGold, int classStar)
    {
        RewardPopup.SetActive(true);

        Transform _t = RewardPopup.transform.FindChild("RP_Frame");


        _t.FindChild("RP_Title").GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(1060256), usSeason);
        _t.FindChild("RP_SubTitle1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060098);//랭크 점수
        _t.FindChild("RP_SubTitle2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060099);//클래스 보상

        _t.FindChild("RP_ScoreValue").GetComponent<UILabel>().text = score.ToString();
        _t.FindChild("RP_RankValue").GetComponent<UILabel>().text = rank.ToString();
        _t.FindChild("RP_RecordValue").GetComponent<UILabel>().text = win.ToString() + "-" + lose.ToString();

        // Same guard as in SetMyInfo: 10 wins and 5 losses give "0.667", and zero games give
        // "0.000".
        float pct = ((win + lose) == 0) ? 0 : (float)win / (float)(win + lose);
        _t.FindChild("RP_PctValue").GetComponent<UILabel>().text = string.Format("{0:F3}", pct);
        _t.FindChild("RP_MaxStrkValue").GetComponent<UILabel>().text = maxStrk.ToString();

        _t.FindChild("RP_ClassGoldValue").GetComponent<UILabel>().text = classGold.ToString();
        _t.FindChild("RP_ClassStarValue").GetComponent<UILabel>().text = classStar.ToString();


        _t.FindChild("RP_RankGoldValue").GetComponent<UILabel>().text = rankGold.ToString();
        _t.FindChild("RP_RankStarValue").GetComponent<UILabel>().text = rankStar.ToString();


        BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo itemInfo = null;

        // Class item 0 means no class reward: the icon, name and subtitle are hidden and the two
        // fail texts get strings 1060304 and 1060303. Otherwise the item's icon and "name,
        // newline, X count" are shown and the fail texts hidden.
        if (classItem != 0)
        {
            if (!itemTbl.FindFromTBL((uint)classItem, out itemInfo))
            {
                Debug.LogError(("Cant find Battle Mode Reward Item : " + classItem));
                return;
            }

            _t.FindChild("RP_ClassRewardIcon").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(itemInfo);
            _t.FindChild("RP_ClassRewardName").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(itemInfo.ItemNameIndex) + System.Environment.NewLine + "X" + classItemCount;

            string Rank;
            // A grade from 1 to 5 reads row (grade - 1) + 5, so grade 1 uses row 5's Min; any
            // other grade shows string 1060302.
            if (grade > 0 && grade < 6)
            {
                BBattleModeRewardTBL rewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;
                BBattleModeRewardTBL.RankRewardData rankReward = rewardTBL.GetRankRewardData((grade - 1) + 5);
                Rank = string.Format(BCommonStringTBL.GetStringG(1060293), rankReward.Min);
            }
            else
            {
                Rank = BCommonStringTBL.GetStringG(1060302);
            }

            _t.FindChild("RP_SubTitle2_2").GetComponent<UILabel>().text = Rank + " " + BCommonStringTBL.GetStringG(220687);
            _t.FindChild("RP_FailText2_1").gameObject.SetActive(false);
            _t.FindChild("RP_FailText2_2").gameObject.SetActive(false);
        }
        else
        {
            _t.FindChild("RP_SubTitle2_2").gameObject.SetActive(false);
            _t.FindChild("RP_ClassRewardIcon").gameObject.SetActive(false);
            _t.FindChild("RP_ClassRewardName").gameObject.SetActive(false);
            _t.FindChild("RP_FailText2_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060304);
            _t.FindChild("RP_FailText2_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060303);
        }

        // Rank item 0 hides the rank reward widgets and sets fail strings 1060288 and 1060289; a
        // rank item that cannot be found logs and returns.
        if (rankItem != 0)
        {
            if (!itemTbl.FindFromTBL((uint)rankItem, out itemInfo))
            {
                Debug.LogError(("Cant find Battle Mode Reward Item : " + rankItem));
                return;
            }

            _t.FindChild("RP_RankRewardIcon").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(itemInfo);
            _t.FindChild("RP_RankRewardName").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(itemInfo.ItemNameIndex) + System.Environment.NewLine + "X" + rankItemCount;

            BBattleModeRewardTBL rewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;

            // Scans rank rows 0..4 for the range holding rank; rank 1 uses string 1060291, any
            // other matching rank is formatted with that row's Min and Max. No match leaves the
            // subtitle unchanged, and if ranges overlapped, the last match would win.
            for (int i = 0; i < 5; ++i)
            {
                BBattleModeRewardTBL.RankRewardData rankReward = rewardTBL.GetRankRewardData(i);

                if (rank >= rankReward.Min && rank <= rankReward.Max)
                {
                    _t.FindChild("RP_SubTitle1_2").GetComponent<UILabel>().text = (rank == 1) ? BCommonStringTBL.GetStringG(1060291) : string.Format(BCommonStringTBL.GetStringG(1060292), rankReward.Min, rankReward.Max);
                }
            }

            _t.FindChild("RP_FailText1_1").gameObject.SetActive(false);
            _t.FindChild("RP_FailText1_2").gameObject.SetActive(false);
        }
        else
        {
            _t.FindChild("RP_SubTitle1_2").gameObject.SetActive(false);
            _t.FindChild("RP_RankRewardIcon").gameObject.SetActive(false);
            _t.FindChild("RP_RankRewardName").gameObject.SetActive(false);
            _t.FindChild("RP_FailText1_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060288);
            _t.FindChild("RP_FailText1_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060289);
        }
    }

    /// <summary>
    /// Fills the lobby reward preview for class toggle grade 0..5 from reward row grade + 5. Grade
    /// 5 shows only string 1060302; the others show row Min through format 1060293, a newline, then
    /// string 220687.
    /// </summary>
    public void SetMainClassGrade(int grade)
    {
        BBattleModeRewardTBL rewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;
        BBattleModeRewardTBL.RankRewardData rankReward = rewardTBL.GetRankRewardData(grade + 5);

        string txt = (grade == 5) ? BCommonStringTBL.GetStringG(1060302) : string.Format(BCommonStringTBL.GetStringG(1060293), rankReward.Min) + System.Environment.NewLine + BCommonStringTBL.GetStringG(220687);


        ItemRewardString.GetComponent<UILabel>().text = txt;

        // Item 0 shows NoItem and hides icon and count, then returns before any item lookup.
        if (rankReward.Item == 0)
        {
            NoItem.SetActive(true);
            ItemRewardIcon.SetActive(false);
            ItemRewardCount.SetActive(false);
            return;
        }

        BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo itemInfo = null;

        // A failed lookup logs and returns, leaving the icon, count and NoItem state from the
        // previous grade.
        if (!itemTbl.FindFromTBL((uint)rankReward.Item, out itemInfo))
        {
            Debug.LogError(("AddRewardItem BItemTBL ID not Exist!! ID : " + rankReward.Item));
            return;
        }

        NoItem.SetActive(false);
        ItemRewardIcon.SetActive(true);
        ItemRewardCount.SetActive(true);
        ItemRewardIcon.GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(itemInfo);
        // The count is shown as "x " plus the row's Value, so Value 3 reads "x 3".
        ItemRewardCount.GetComponent<UILabel>().text = "x " + rankReward.Value;
    }

    /// <summary>
    /// Fills the class half of the reward info popup from row grade + 5, so grade 0 reads row 5.
    /// The status button shows string 220827 when curClass is nonzero and equals the row's Rank
    /// field, otherwise 220829; unlike SetRankGrade, its enabled state is not changed.
    /// </summary>
    public void SetClassGrade(int grade, int curClass)
    {
        BBattleModeRewardTBL rewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;
        BBattleModeRewardTBL.RankRewardData rankReward = rewardTBL.GetRankRewardData(grade + 5);

        string r = string.Format(BCommonStringTBL.GetStringG(1060293), rankReward.Min);

        RIP_ClassRange.GetComponent<UILabel>().text = r;
        RIP_ClassGoldValue.GetComponent<UILabel>().text = rankReward.GoldValue.ToString();
        RIP_ClassStarValue.GetComponent<UILabel>().text = rankReward.StarValue.ToString();

        if (curClass != 0 && curClass == rankReward.Rank)
        {
            RIP_ClassPossible.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(220827);
        }
        else
        {
            RIP_ClassPossible.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(220829);
        }

        BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo itemInfo = null;

        // No item-0 check here, so any item ID, including 0, goes straight to the table lookup; a
        // miss logs and leaves the previous icon and count.
        if (!itemTbl.FindFromTBL((uint)rankReward.Item, out itemInfo))
        {
            Debug.LogError(("AddRewardItem BItemTBL ID not Exist!! ID : " + rankReward.Item));
            return;
        }

        RIP_ClassRewardIcon.GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(itemInfo);
        RIP_ClassRewardIconCount.GetComponent<UILabel>().text = "x " + rankReward.Value;
    }

    /// <summary>
    /// Fills the rank half of the popup from row grade, so grades 0..4 read rows 0..4. Grade 0
    /// shows only string 1060291; other grades show Min and Max through format 1060292.
    /// </summary>
    public void SetRankGrade(int grade, int curRank)
    {
        BBattleModeRewardTBL rewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;
        BBattleModeRewardTBL.RankRewardData rankReward = rewardTBL.GetRankRewardData(grade);
        
        if (grade == 0)
        {
            RIP_RankRange.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060291);
        }
        else
        {
            RIP_RankRange.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(1060292), rankReward.Min, rankReward.Max);
        }

        RIP_RankGoldValue.GetComponent<UILabel>().text = rankReward.GoldValue.ToString();
        RIP_RankStarValue.GetComponent<UILabel>().text = rankReward.StarValue.ToString();

        // A rank of 0 never qualifies; otherwise the range is inclusive. Rank 15 against Min 11
        // and Max 50 enables the button with string 220827, while rank 51 disables it with 220829.
        if (curRank != 0 && (curRank >= rankReward.Min && curRank <= rankReward.Max))
        {
            RIP_RankPossible.GetComponent<UIImageButton>().isEnabled = true;
            RIP_RankPossible.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(220827);
        }
        else
        {
            RIP_RankPossible.GetComponent<UIImageButton>().isEnabled = false;
            RIP_RankPossible.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(220829);
        }

        BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo itemInfo = null;

        if (!itemTbl.FindFromTBL((uint)rankReward.Item, out itemInfo))
        {
            Debug.LogError(("AddRewardItem BItemTBL ID not Exist!! ID : " + rankReward.Item));
            return;
        }

        RIP_RankRewardIcon.GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(itemInfo);
        RIP_RankRewardIconCount.GetComponent<UILabel>().text = "x " + rankReward.Value;
    }

    /// <summary>
    /// Only hides the popup; toggle states and filled values stay for the next opening.
    /// </summary>
    public void DeActiveRewardCheckPopup()
    {
        RewardInfoPopup.SetActive(false);
    }

    /// <summary>
    /// D2 pads to at least two digits, so 5 and 7 give "(05:07)"; it does not cap width, so 125
    /// minutes give "(125:07)".
    /// </summary>
    public void SetTicketTime(int min, int sec)
    {
        Ticket_Time.GetComponent<UILabel>().text = string.Format("({0:D2}:{1:D2})", min, sec);
    }

    /// <summary>
    /// Only turns one marker on; a marker shown earlier stays visible, since only AttachUI hides
    /// them. The index must be 0..5.
    /// </summary>
    public void SetCurrentClassActive(int a)
    {
        CurrentClass[a].SetActive(true);
    }

    /// <summary>
    /// All three labels keep the same light-blue color and differ only in alpha, which Unity colors
    /// take as 0 for transparent to 1 for opaque.
    /// </summary>
    public void SetInfoStringAlpha(float a1, float a2, float a3)
    {
        InfoString[0].GetComponent<UILabel>().color = new Color(0.4f, 0.8f, 1.0f, a1);
        InfoString[1].GetComponent<UILabel>().color = new Color(0.4f, 0.8f, 1.0f, a2);
        InfoString[2].GetComponent<UILabel>().color = new Color(0.4f, 0.8f, 1.0f, a3);
    }

    /// <summary>
    /// Turns on both pitcher effects together; nothing in this class turns them off again.
    /// </summary>
    public void SetStartPitcherEffect()
    {
        RANDOM1_EFF.SetActive(true);
        RANDOM2_EFF.SetActive(true);
    }

    /// <summary>
    /// Activates both cards, then fills them. The home card always uses g_HomeRotation and the away
    /// card g_AwayRotation, while the card manager swaps sides: the player's manager supplies the
    /// home card when at home and the away card otherwise.
    /// </summary>
    public void SetStartPitcherCard()
    {
        AwayPitcherCardObject.SetActive(true);
        HomePitcherCardObject.SetActive(true);

        if (GlobalData.g_bMyHomeGround)
        {
            HomePitcherCard.DisplayPlayerCard(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherCard((int)GlobalData.g_HomeRotation), true);
            AwayPitcherCard.DisplayPlayerCard(GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetStartingPitcherCard((int)GlobalData.g_AwayRotation), true);
        }
        else
        {
            HomePitcherCard.DisplayPlayerCard(GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetStartingPitcherCard((int)GlobalData.g_HomeRotation), true);
            AwayPitcherCard.DisplayPlayerCard(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherCard((int)GlobalData.g_AwayRotation), true);
        }
    }

    /// <summary>
    /// activeSelf reflects each popup's own flag, so a popup set active under a hidden parent still
    /// counts as open.
    /// </summary>
    public bool isActiveAnyPopup()
    {
        return (RewardPopup.activeSelf || RewardInfoPopup.activeSelf || LineUpPopup.activeSelf || RankChangePopup.activeSelf);
    }

    /// <summary>
    /// Closes all four popups through their own close methods, passing null where a GameObject
    /// argument is expected since those handlers do not read it; popups already hidden are just set
    /// inactive again.
    /// </summary>
    public void DeactiveAllPopup()
    {
        CloseLineUpPopup();
        DeActiveRewardPopup(null);
        DeActiveRewardCheckPopup();
        OnRankPopupOkBtn(null);
    }
}

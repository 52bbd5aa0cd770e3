/*
 * Holds one side of a simulated baseball game: a nine-slot batting order, six bench batters, the
 * pitcher on the mound and six relievers, each wrapped as an AISimulationPlayer, plus runs per
 * inning, hits and walks. A setup method (TeamPlayerSetting, FriendShipTeamPlayerSetting or
 * TeamPlayerSetting_Network) first replaces every slot with a fresh player through ReInitLineup,
 * then fills the slots from player cards and places each starter on the field from one formation.
 * During play the simulation reads the current batter, advances the order, asks which fielder
 * catches or is nearest a ball, and calls ChangeBatter and ChangePitcher, which swap players
 * between active slots and bench arrays. PlayerResult runs at the end to credit wins, losses,
 * saves, holds, quality starts and winning hits.
 */
using System.Collections.Generic;
using UnityEngine;

public class AISimulationTeam
{
    /// <summary>
    /// Team key: used to look the team up in the team table and compared with the local player's
    /// team UID to choose where cards come from and whether substitutions are logged.
    /// </summary>
    public byte m_UID;

    /// <summary>
    /// Total runs. AddScore keeps it equal to the sum of m_InningScore and logs an error when the
    /// two differ.
    /// </summary>
    public int m_Score;
    /// <summary>
    /// Runs per inning, indexed by inning number. AddScore grows it with zeros on demand, so an
    /// inning with no runs either holds 0 or lies past the end, and GetInningScore reads both as 0.
    /// </summary>
    public System.Collections.Generic.List<int> m_InningScore;
    public int m_HCount;
    public int m_BBCount;
    /// <summary>
    /// Index into m_BatterLineup of the batter now up, kept in 0..8 by AddNextLineUp.
    /// </summary>
    public int m_CurrBatterLineUp;
    /// <summary>
    /// Card ID of the pitcher who started. PlayerResult compares it with the pitcher's card ID to
    /// decide who can earn a quality start or complete game, even after the starter has been moved
    /// to a relief slot.
    /// </summary>
    public uint m_StartPitcher;

    /// <summary>
    /// Nine batting-order slots. In the NL setup slot 8 holds the pitcher's card, and ChangePitcher
    /// overwrites slot 8 with the new pitcher in the NL.
    /// </summary>
    public AISimulationPlayer[] m_BatterLineup;
    /// <summary>
    /// Bench batters. All six slots always hold an object, but only the first five are filled in
    /// the AL and checked by the league-aware loops.
    /// </summary>
    public AISimulationPlayer[] m_BatterSub;
    public AISimulationPlayer m_Pitcher;
    /// <summary>
    /// Relief slots, indexed by BPLAYER_RP_SLOT: setup stores slot i in m_ReliefSlot and derives
    /// the card's pitcher slot from it.
    /// </summary>
    public AISimulationPlayer[] m_PitcherSub;

    /// <summary>
    /// Home or away side. TeamPlayerSetting_Network combines it with GlobalData.IsMyHomeGround to
    /// tell whether this side belongs to the local player.
    /// </summary>
    public TEAM_TYPE m_teamType = TEAM_TYPE.eTM_HOME;
    /// <summary>
    /// League rules for this side: the AL uses a DH batting list and five bench batters, every
    /// other value a pitcher-batting list and six.
    /// </summary>
    public TEAM_LEAGUE m_eLeague;

    /// <summary>
    /// Allocates every array and fills every slot with a new player, so the scans below never find
    /// a null element until setup code stores one. Sizes are fixed here and loop bounds elsewhere
    /// assume 9 and 6.
    /// </summary>
    public AISimulationTeam()
    {
        m_InningScore = new System.Collections.Generic.List<int>();

        m_BatterLineup = new AISimulationPlayer[9];
        m_BatterSub = new AISimulationPlayer[6];
        m_Pitcher = new AISimulationPlayer();
        m_PitcherSub = new AISimulationPlayer[6];

        for (int lop = 0; lop < 9; lop++)
        {
            m_BatterLineup[lop] = new AISimulationPlayer();
        }

        for (int lop = 0; lop < 6; lop++)
        {
            m_BatterSub[lop] = new AISimulationPlayer();
        }

        m_Pitcher = new AISimulationPlayer();

        for (int lop = 0; lop < 6; lop++)
        {
            m_PitcherSub[lop] = new AISimulationPlayer();
        }
    }

    /// <summary>
    /// Resets counters and the batting position and clears the inning scores, but keeps the
    /// existing player objects and only calls Init on each, unlike ReInitLineup, which replaces
    /// them.
    /// </summary>
    public void Init()
    {
        m_CurrBatterLineUp = 0;
        m_StartPitcher = 0;

        m_Score = 0;
        m_HCount = 0;
        m_BBCount = 0;

        m_InningScore.Clear();

        for (int lop = 0; lop < 9; lop++)
        {
            m_BatterLineup[lop].Init();
        }

        for (int lop = 0; lop < 6; lop++)
        {
            m_BatterSub[lop].Init();
        }

        m_Pitcher.Init();

        for (int lop = 0; lop < 6; lop++)
        {
            m_PitcherSub[lop].Init();
        }
    }

    /// <summary>
    /// Counts how many slots hold a card with the given ID across the lineup, the league-sized
    /// bench, the pitcher and all six relievers. It returns true when the ID occurs at most once
    /// and false on two or more, so an ID that occurs nowhere also gives true.
    /// </summary>
    public bool CheckDuplicate(uint id)
    {
        int cnt = 0;
        int lopCount;

        // The AL fills only five bench slots, so the sixth is left out of the count.
        if (m_eLeague == TEAM_LEAGUE.AL)
        {
            lopCount = 5;
        }
        else
        {
            lopCount = 6;
        }

        for (int lop = 0; lop < 9; lop++)
        {
            if (m_BatterLineup[lop] == null)
            {
                continue;
            }

            if (m_BatterLineup[lop].GetPlayerCardInfo().GetCardID() == id)
            {
                cnt++;
            }
        }

        for (int lop = 0; lop < lopCount; lop++)
        {
            if (m_BatterSub[lop] == null)
            {
                continue;
            }

            if (m_BatterSub[lop].GetPlayerCardInfo().GetCardID() == id)
            {
                cnt++;
            }
        }

        if (m_Pitcher != null)
        {
            if (m_Pitcher.GetPlayerCardInfo().GetCardID() == id)
            {
                cnt++;
            }
        }

        for (int lop = 0; lop < 6; lop++)
        {
            if (m_PitcherSub[lop] == null)
            {
                continue;
            }

            if (m_PitcherSub[lop].GetPlayerCardInfo().GetCardID() == id)
            {
                cnt++;
            }
        }

        // Example: an ID found in lineup slot 2 and again on the bench gives cnt 2, so the result
        // is false.
        if (cnt > 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns false when two or more lineup slots share the given current-game defense position;
    /// only the nine batters are checked, not the pitcher object or the bench.
    /// </summary>
    public bool CheckDuplicatePosition(int position)
    {
        int cnt = 0;

        for (int lop = 0; lop < 9; lop++)
        {
            if (m_BatterLineup[lop] == null)
            {
                continue;
            }

            if (m_BatterLineup[lop].GetPlayerCardInfo().GetCurrGameDefensePosition() == position)
            {
                cnt++;
            }
        }

        if (cnt > 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Resets the player wrapper before binding the card, so no state from an earlier game or slot
    /// carries over. The starting flag marks whether the card begins the game on the field or on
    /// the bench.
    /// </summary>
    public static void PlayerSetting(PlayerCard playerData, AISimulationPlayer aiPlayer, bool starting)
    {
        aiPlayer.Init();

        aiPlayer.SetPlayerCardInfo(playerData, starting);
    }

    /// <summary>
    /// Sets a player's field coordinates from the formation looked up by this fixed ID, picking the
    /// role that matches the card's current-game defense position. If the formation is missing, or
    /// the position is not one of the nine listed, such as a DH, m_DefensePosition is left as it
    /// was. The current-game position must be set before this call.
    /// </summary>
    public static void DefenseSetting(AISimulationPlayer aiPlayer)
    {
        FormationData formationData = null;
        if (!GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(400004, out formationData))
        {
            return;
        }

        switch ((BPLAYER_DEF_POSITION)aiPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition())
        {
            case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
                break;
            case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
                break;
            case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
                break;
            case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
                break;
            case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
                break;
            case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
                break;
            case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
                break;
            case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
                break;
            case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
                aiPlayer.m_DefensePosition = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
                break;
        }
    }

    /// <summary>
    /// Fills the roster for a network match from the card manager of whichever side this team
    /// belongs to. Pitchers are placed after the batters here, the reverse of TeamPlayerSetting.
    /// </summary>
    public void TeamPlayerSetting_Network(int pitcherRot, TEAM_LEAGUE eLeague)
    {
        // Fresh objects are needed first, since bench and relief slots whose card ID is 0 are
        // skipped below and would otherwise keep players from an earlier setup.
        ReInitLineup();

        m_eLeague = eLeague;

        BTeamTBL teamTBl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam teamData = null;
        // If m_UID is not in the team table, setup stops with every slot a fresh empty player and
        // only the league set.
        if (!teamTBl.FindFromTBL(m_UID, out teamData))
        {
            return;
        }

        // This side is the local player's when it is home and the match is on the local player's
        // ground, or away and it is not; otherwise the other team's network card manager supplies
        // the cards.
        bool bMyTeam = false;
        if (m_teamType == TEAM_TYPE.eTM_HOME && GlobalData.IsMyHomeGround())
        {
            bMyTeam = true;
        }
        else if (m_teamType == TEAM_TYPE.eTM_AWAY && !GlobalData.IsMyHomeGround())
        {
            bMyTeam = true;
        }

        MyTeamPlayerCardManager pManager = null;
        if (bMyTeam)
        {
            pManager = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager;
        }
        else
        {
            pManager = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager;
        }
        // Either manager falls back to the default data for the local player's own team UID when
        // nothing has been loaded.
        if (pManager.IsLoaded()== false)
        {
            pManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
        }

        int lopCount;

        if (eLeague == TEAM_LEAGUE.AL)
        {
            lopCount = 5;
        }
        else
        {
            lopCount = 6;
        }

        PlayerCard[] tmpCardList = null;

        // The AL list is the DH batting order; other leagues get the list without a DH, whose
        // ninth batter is replaced by the pitcher below.
        if (eLeague == TEAM_LEAGUE.AL)
        {
            pManager.GetEquipBatterCardList(out tmpCardList, BATTER_TYPE.DH);
        }
        else
        {
            pManager.GetEquipBatterCardList(out tmpCardList, BATTER_TYPE.NONEDH);
        }

        PlayerCard tmpCard = null;

        for (int lop = 0; lop < 9; lop++)
        {
            // In the NL the ninth slot bats the starting pitcher chosen by pitcherRot, so the same
            // card also fills m_Pitcher further down.
            if (eLeague == TEAM_LEAGUE.NL && lop == 8)
            {
                tmpCard = pManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
            }
            else
            {
                tmpCard = tmpCardList[lop];
            }
            
            PlayerSetting(tmpCard, m_BatterLineup[lop], true);
            // The current-game position starts as the card's own default position, and
            // DefenseSetting below reads it to place the fielder.
            m_BatterLineup[lop].GetPlayerCardInfo().SetCurrGameDefensePosition(m_BatterLineup[lop].GetPlayerCardInfo().GetDefensePosition());

            CheckDuplicatePosition(m_BatterLineup[lop].GetPlayerCardInfo().GetDefensePosition());

            // In league mode each card's stamina is set through SetBeforeConditionStamina; outside
            // it the cards are used as they are.
            if (GlobalData.g_bLeagueMode)
            {
                tmpCard.SetBeforeConditionStamina();
            }

            DefenseSetting(m_BatterLineup[lop]);
        }

        // Bench cards follow the nine starters in the same list, at indices 9 and up: 9..13 in the
        // AL, 9..14 otherwise.
        for (int lop = 0; lop < lopCount; lop++)
        {
            tmpCard = tmpCardList[9 + lop];

            // Empty bench entries, with card ID 0, are skipped and their slots keep the fresh
            // players from ReInitLineup.
            if (tmpCard.GetCardID() > 0)
            {
                PlayerSetting(tmpCard, m_BatterSub[lop], false);
                if (GlobalData.g_bLeagueMode)
                {
                    tmpCard.SetBeforeConditionStamina();
                }
            }
        }

        // pitcher
        PlayerCard[] tmpP = null;
        // The pitcher list is indexed by pitcherRot for the starter and from 5 upward for
        // relievers, so pitcherRot must be a valid index into it.
        pManager.GetEquipPitcherCardList(out tmpP);

        PlayerSetting(tmpP[pitcherRot], m_Pitcher, true);
        m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(m_Pitcher.GetPlayerCardInfo().GetDefensePosition());

        DefenseSetting(m_Pitcher);

        // Marks the card as the starting pitcher, which ChangePitcher later tells apart from
        // relievers by m_ReliefSlot.
        m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);

        tmpCard = null;

        for (int lop = 0; lop < 6; lop++)
        {
            // Reliever i comes from list index 5 + i, so indices 5 through 10 fill relief slots 0
            // through 5.
            tmpCard = tmpP[5 + lop];

            if (tmpCard.GetCardID() > 0)
            {
                PlayerSetting(tmpCard, m_PitcherSub[lop], false);
                // Relievers also take the pre-game stamina in network battle mode, unlike the
                // batters above, which do so only in league mode.
                if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
                {
                    tmpCard.SetBeforeConditionStamina();
                }
                m_PitcherSub[lop].m_ReliefSlot = (BPLAYER_RP_SLOT)lop;
                m_PitcherSub[lop].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(m_PitcherSub[lop].m_ReliefSlot));
            }
        }

        // Recorded after the pitcher is placed so PlayerResult can still find the starter after
        // substitutions.
        m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
    }

    /// <summary>
    /// Friendly match (CreateTeamManager): this side plays as team teamUID on the given side, set
    /// up as TeamPlayerSetting does under that team's league.
    /// </summary>
    public void FriendShipTeamPlayerSetting(int pitcherRot, byte teamUID, TEAM_TYPE teamType)
    {
        m_UID = teamUID;
        m_teamType = teamType;
        TeamPlayerSetting(pitcherRot, Utility.GetLeague(teamUID));
    }

    /// <summary>
    /// Replaces every player object rather than resetting it, so references to the old players held
    /// elsewhere no longer point into this team.
    /// </summary>
    public void ReInitLineup()
    {
        for (int lop = 0; lop < 9; lop++)
        {
            m_BatterLineup[lop] = null;
            m_BatterLineup[lop] = new AISimulationPlayer();
        }

        for (int lop = 0; lop < 6; lop++)
        {
            m_BatterSub[lop] = null;
            m_BatterSub[lop] = new AISimulationPlayer();
        }

        m_Pitcher = null;
        m_Pitcher = new AISimulationPlayer();

        for (int lop = 0; lop < 6; lop++)
        {
            m_PitcherSub[lop] = null;
            m_PitcherSub[lop] = new AISimulationPlayer();
        }
    }

    /// <summary>
    /// Fills the roster for a local game. When m_UID is the local player's team, cards come from
    /// the player's equipped cards; otherwise from the stored league team data in league mode, or
    /// from MatchDayManager's lists.
    /// </summary>
    public void TeamPlayerSetting(int pitcherRot, TEAM_LEAGUE eLeague)
    {
        ReInitLineup();

        m_eLeague = eLeague;

        // True when this side is the local player's own team.
        bool magamene = false;
        if (m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            magamene = true;
        }

        int lopCount;

        if (eLeague == TEAM_LEAGUE.AL)
        {
            lopCount = 5;
        }
        else
        {
            lopCount = 6;
        }

        if(magamene)
        {
            // Loads the default team data first when the card manager has none, so the slot
            // lookups below have cards to return.
            if (!GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            }

            PlayerCard tmpCard = null;

            // pitcher
            tmpCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
            PlayerSetting(tmpCard, m_Pitcher, true);
            m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(m_Pitcher.GetPlayerCardInfo().GetDefensePosition());

            DefenseSetting(m_Pitcher);

            m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);

            // Relievers come from equipped pitcher slots 5 to 10; slots whose card ID is 0 are
            // skipped and keep their fresh player.
            for (int lop = 0; lop < 6; lop++)
            {
                tmpCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5 + lop);
                if (tmpCard.GetCardID() > 0)
                {
                    PlayerSetting(tmpCard, m_PitcherSub[lop], false);
                    if (GlobalData.g_bLeagueMode)
                    {
                        tmpCard.SetBeforeConditionStamina();
                    }
                    m_PitcherSub[lop].m_ReliefSlot = (BPLAYER_RP_SLOT)lop;
                    m_PitcherSub[lop].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(m_PitcherSub[lop].m_ReliefSlot));
                }
            }

            // Set before the batters are placed because in this branch the pitcher is placed
            // first.
            m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();

            PlayerCard[] tmpCardList = null;

            if (eLeague == TEAM_LEAGUE.AL)
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out tmpCardList, BATTER_TYPE.DH);
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out tmpCardList, BATTER_TYPE.NONEDH);
            }

            for (int lop = 0; lop < 9; lop++)
            {
                // As in the network setup, the NL ninth batter is the same card that was just set
                // as the starting pitcher.
                if (eLeague == TEAM_LEAGUE.NL && lop == 8)
                {
                    tmpCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot);
                }
                else
                {
                    tmpCard = tmpCardList[lop];
                }
                PlayerSetting(tmpCard, m_BatterLineup[lop], true);
                m_BatterLineup[lop].GetPlayerCardInfo().SetCurrGameDefensePosition(m_BatterLineup[lop].GetPlayerCardInfo().GetDefensePosition());

                CheckDuplicatePosition(m_BatterLineup[lop].GetPlayerCardInfo().GetDefensePosition());

                if (GlobalData.g_bLeagueMode)
                {
                    tmpCard.SetBeforeConditionStamina();
                }

                DefenseSetting(m_BatterLineup[lop]);
            }

            for (int lop = 0; lop < lopCount; lop++)
            {
                // Bench batters follow the nine starters in the equipped list, starting at index
                // 9.
                tmpCard = tmpCardList[9 + lop];

                if (tmpCard.GetCardID() > 0)
                {
                    PlayerSetting(tmpCard, m_BatterSub[lop], false);
                    if (GlobalData.g_bLeagueMode)
                    {
                        tmpCard.SetBeforeConditionStamina();
                    }
                }
            }
        }
        else
        {
            TeamPlayerData tmpData = null;
            BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();

            // Opposing team in league mode: cards come from the stored league data for this team
            // and every card takes its pre-game stamina.
            if (GlobalData.g_bLeagueMode)
            {
                tmpData = GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueTeamPlayerData(m_UID);

                for (int lop = 0; lop < 9; lop++)
                {
                    // The league data picks the starter for each batting slot itself from the slot
                    // index, the league and the pitcher rotation.
                    PlayerCard tmp = tmpData.GetStartingBatter(lop, eLeague, pitcherRot);
                    PlayerSetting(tmp, m_BatterLineup[lop], true);
                    tmp.SetBeforeConditionStamina();

                    m_BatterLineup[lop].GetPlayerCardInfo().SetDefensePosition(m_BatterLineup[lop].GetPlayerCardInfo().GetDefensePosition());
                    m_BatterLineup[lop].GetPlayerCardInfo().SetCurrGameDefensePosition(m_BatterLineup[lop].GetPlayerCardInfo().GetDefensePosition());
                    DefenseSetting(m_BatterLineup[lop]);

                    // Duplicate checks run once per placed card; their results are not used to
                    // change the roster.
                    CheckDuplicate(tmp.GetCardID());
                }

                // Unlike the local team branch, no card ID check is made here, so every bench slot
                // up to lopCount gets a card bound.
                for (int lop = 0; lop < lopCount; lop++)
                {
                    PlayerCard tmp;
                    tmp = tmpData.GetSubBatter(lop, eLeague);
                    PlayerSetting(tmp, m_BatterSub[lop], false);

                    tmp.SetBeforeConditionStamina();
                    CheckDuplicate(tmp.GetCardID());
                }

                // pitcher
                PlayerSetting(tmpData.m_StartingPitcherList[pitcherRot], m_Pitcher, true);
                m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(m_Pitcher.GetPlayerCardInfo().GetDefensePosition());

                tmpData.m_StartingPitcherList[pitcherRot].SetBeforeConditionStamina();

                DefenseSetting(m_Pitcher);

                m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);

                // All six relievers are bound without a card ID check, and each slot index becomes
                // its relief slot.
                for (int lop = 0; lop < 6; lop++)
                {
                    PlayerSetting(tmpData.m_SubPitcherList[lop], m_PitcherSub[lop], false);
                    if (GlobalData.g_bLeagueMode)
                    {
                        tmpData.m_SubPitcherList[lop].SetBeforeConditionStamina();
                    }
                    else
                    {
                        tmpData.m_SubPitcherList[lop].SetFullStamina();
                    }

                    m_PitcherSub[lop].m_ReliefSlot = (BPLAYER_RP_SLOT)lop;
                    m_PitcherSub[lop].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition((m_PitcherSub[lop].m_ReliefSlot)));
                }

                m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
            }
            else
            {
                // Outside league mode the opposing lineup comes from MatchDayManager's lists, and
                // every card is set to full stamina rather than a stored condition.
                for (int lop = 0; lop < 9; lop++)
                {
                    PlayerCard tmp = MatchDayManager.I.m_StartingBatterList[lop];
                    PlayerSetting(tmp, m_BatterLineup[lop], true);
                    tmp.SetFullStamina();

                    m_BatterLineup[lop].GetPlayerCardInfo().SetDefensePosition(m_BatterLineup[lop].GetPlayerCardInfo().GetDefensePosition());
                    m_BatterLineup[lop].GetPlayerCardInfo().SetCurrGameDefensePosition(m_BatterLineup[lop].GetPlayerCardInfo().GetDefensePosition());
                    DefenseSetting(m_BatterLineup[lop]);

                    CheckDuplicate(tmp.GetCardID());
                }

                for (int lop = 0; lop < lopCount; lop++)
                {
                    PlayerCard tmp = MatchDayManager.I.m_SubBatterList[lop];
                    PlayerSetting(tmp, m_BatterSub[lop], false);
                    tmp.SetFullStamina();

                    CheckDuplicate(tmp.GetCardID());
                }

                // pitcher
                PlayerSetting(MatchDayManager.I.m_StartingPitcherList[pitcherRot], m_Pitcher, true);
                m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(m_Pitcher.GetPlayerCardInfo().GetDefensePosition());

                MatchDayManager.I.m_StartingPitcherList[pitcherRot].SetFullStamina();

                DefenseSetting(m_Pitcher);

                m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);

                for (int lop = 0; lop < 6; lop++)
                {
                    PlayerSetting(MatchDayManager.I.m_SubPitcherList[lop], m_PitcherSub[lop], false);
                    MatchDayManager.I.m_SubPitcherList[lop].SetFullStamina();

                    m_PitcherSub[lop].m_ReliefSlot = (BPLAYER_RP_SLOT)lop;
                    m_PitcherSub[lop].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(m_PitcherSub[lop].m_ReliefSlot));
                }

                m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
            }
        }
    }

    /// <summary>
    /// Credits game results into each card's record for today, using the win, loss, hold list and
    /// winning-hit entries chosen by the caller. Only players whose GAMES record is not zero
    /// receive credit, so unused bench players are skipped.
    /// </summary>
    public void PlayerResult(bool winner, SimulPlayerInfo win, SimulPlayerInfo lose, System.Collections.Generic.List<SimulPlayerInfo> hold, SimulPlayerInfo winningHit)
    {
        int lopCount;

        if (m_eLeague == TEAM_LEAGUE.AL)
        {
            lopCount = 5;
        }
        else
        {
            lopCount = 6;
        }

        // If the object in the pitcher slot is not a pitcher, the first lopCount bench batters are
        // searched and any pitcher found is swapped into m_Pitcher before stats are credited. The
        // loop keeps going after a swap.
        if (!m_Pitcher.GetPlayerCardBaseInfo().IsPitcher())
        {
            for (int lop = 0; lop < lopCount; lop++)
            {
                if (m_BatterSub[lop] != null && m_BatterSub[lop].GetPlayerCardBaseInfo().IsPitcher())
                {
                    Debug.LogError("PITCHER BATER END");
                    AISimulationPlayer tmpPlayer = m_BatterSub[lop];
                    m_BatterSub[lop] = m_Pitcher;
                    m_Pitcher = tmpPlayer;
                }
            }
        }

        if (m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0)
        {
            // Only the starter can earn a quality start or complete game here; a reliever on the
            // mound at the end skips this block.
            if (m_StartPitcher == m_Pitcher.GetPlayerCardInfo().GetCardID())
            {
                // Quality start: at least 18 outs, six full innings, with at most 3 runs. Example:
                // 19 outs and 3 runs earns a QS; 17 outs and 0 runs does not.
                if (m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 18 && m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) <= 3)
                {
                    m_Pitcher.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.QS, 1);
                }

                // On a win the starter still on the mound earns a complete game, plus a shutout
                // when no runs were allowed; a loss gives neither.
                if (m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) == 0)
                {
                    if (winner)
                    {
                        m_Pitcher.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.SHO, 1);
                        m_Pitcher.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.CG, 1);
                    }
                }
                else
                {
                    if (winner)
                    {
                        m_Pitcher.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.CG, 1);
                    }
                }
            }

            if (winner)
            {
                if (win.IsPlayer(m_Pitcher))
                {
                    m_Pitcher.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.WIN, 1);
                }

                // For the pitcher on the mound at the end, a match in the hold list counts as a
                // SAVE, while relievers below get HOLD for the same match.
                for (int lop = 0; lop < hold.Count; lop++)
                {
                    if (hold[lop].IsPlayer(m_Pitcher))
                    {
                        m_Pitcher.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.SAVE, 1);
                    }
                }
            }
            else
            {
                if (lose.IsPlayer(m_Pitcher))
                {
                    m_Pitcher.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.LOSE, 1);
                }
            }
        }

        // Relievers who pitched get a quality start only when they are the recorded starter, which
        // happens after ChangePitcher has moved the starter into a relief slot.
        for (int lop = 0; lop < 6; lop++)
        {
            if (m_PitcherSub[lop].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0)
            {
                if (m_StartPitcher == m_PitcherSub[lop].GetPlayerCardInfo().GetCardID())
                {
                    if (m_PitcherSub[lop].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 18 && m_PitcherSub[lop].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) <= 3)
                    {
                        m_PitcherSub[lop].GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.QS, 1);
                    }
                }

                // A hold is credited for each matching entry in the list, on wins and losses
                // alike.
                for (int holdIndex = 0; holdIndex < hold.Count; holdIndex++)
                {
                    if (hold[holdIndex].IsPlayer(m_PitcherSub[lop]))
                    {
                        m_PitcherSub[lop].GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.HOLD, 1);
                    }
                }

                if (winner)
                {
                    if (win.IsPlayer(m_PitcherSub[lop]))
                    {
                        m_PitcherSub[lop].GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.WIN, 1);
                    }
                }
                else
                {
                    if (lose.IsPlayer(m_PitcherSub[lop]))
                    {
                        m_PitcherSub[lop].GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.LOSE, 1);
                    }
                }
            }
        }

        // A winning-hit entry is passed on both wins and losses and is credited to any lineup or
        // bench batter who played and matches it.
        for (int lop = 0; lop < 9; lop++)
        {
            if (m_BatterLineup[lop].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0)
            {
                if (winningHit.IsPlayer(m_BatterLineup[lop]))
                {
                    m_BatterLineup[lop].GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.WINNING_HIT, 1);
                }
            }
        }

        // Bench slots may be null here since the pitcher swap above can move objects, so they are
        // checked first.
        for (int lop = 0; lop < lopCount; lop++)
        {
            if (m_BatterSub[lop] == null)
            {
                continue;
            }

            if (m_BatterSub[lop].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) != 0)
            {
                if (winningHit.IsPlayer(m_BatterSub[lop]))
                {
                    m_BatterSub[lop].GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.WINNING_HIT, 1);
                }
            }
        }
    }


    /// <summary>
    /// Adds one run in the given inning, growing m_InningScore with zeros until that index exists.
    /// Example: Count 1 and inning 3 adds three zeros to reach Count 4, then index 3 becomes 1.
    /// </summary>
    public void AddScore(int inning)
    {
        if (inning >= m_InningScore.Count)
        {
            while (m_InningScore.Count <= inning)
            {
                m_InningScore.Add(0);
            }
        }

        m_Score++;


        m_InningScore[inning]++;

        // m_Score and the per-inning sum should stay equal; a mismatch means one of them was
        // changed outside this method or Init.
        if (m_Score != GetTotalInningScore())
        {
            Debug.LogError("AISimulationTeam AddScore  not matched score [" + m_Score.ToString() + GetTotalInningScore().ToString() + "]");
        }
    }


    /// <summary>
    /// Innings past the end of the list read as 0 runs rather than throwing.
    /// </summary>
    public int GetInningScore(int inning)
    {
        if( inning >= m_InningScore.Count ) return 0;

        return m_InningScore[inning];
    }

    public int GetTotalInningScore()
    {
        int score = 0;
        for (int lop = 0; lop < m_InningScore.Count; lop++)
        {
            score += m_InningScore[lop];
        }

        return score;
    }

    public void AddHit()
    {
        m_HCount++;
    }

    public void AddBB()
    {
        m_BBCount++;
    }

    /// <summary>
    /// Reads the slot at m_CurrBatterLineUp, so after ChangeBatter it returns the new batter in
    /// that slot.
    /// </summary>
    public AISimulationPlayer GetCurrBatter()
    {
        return m_BatterLineup[m_CurrBatterLineUp];
    }

    /// <summary>
    /// Searches lineup, all six bench slots, the pitcher, then the relievers, returning the first
    /// player whose card ID matches, or null if none does.
    /// </summary>
    public AISimulationPlayer GetPlayer(uint cardID)
    {
        for (int lop = 0; lop < 9; lop++)
        {
            if (m_BatterLineup[lop].GetPlayerCardInfo().GetCardID() == cardID)
            {
                return m_BatterLineup[lop];
            }
        }

        for (int lop = 0; lop < 6; lop++)
        {
            if (m_BatterSub[lop].GetPlayerCardInfo().GetCardID() == cardID)
            {
                return m_BatterSub[lop];
            }
        }

        if (m_Pitcher.GetPlayerCardInfo().GetCardID() == cardID)
        {
            return m_Pitcher;
        }

        for (int lop = 0; lop < 6; lop++)
        {
            if (m_PitcherSub[lop].GetPlayerCardInfo().GetCardID() == cardID)
            {
                return m_PitcherSub[lop];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first player, in the same order as GetPlayer, whose today record of the given
    /// kind is above zero, or null. Only one player is returned even if several qualify.
    /// </summary>
    public AISimulationPlayer GetRecordPlayer(PLAYERCARD_RECORD record)
    {
        for (int lop = 0; lop < 9; lop++)
        {
            if (m_BatterLineup[lop].GetPlayerCardInfo().GetTodayRecordValue(record) > 0)
            {
                return m_BatterLineup[lop];
            }
        }

        for (int lop = 0; lop < 6; lop++)
        {
            if (m_BatterSub[lop].GetPlayerCardInfo().GetTodayRecordValue(record) > 0)
            {
                return m_BatterSub[lop];
            }
        }

        if (m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(record) > 0)
        {
            return m_Pitcher;
        }

        for (int lop = 0; lop < 6; lop++)
        {
            if (m_PitcherSub[lop].GetPlayerCardInfo().GetTodayRecordValue(record) > 0)
            {
                return m_PitcherSub[lop];
            }
        }

        return null;
    }

    /// <summary>
    /// The pitcher position is answered directly from m_Pitcher; other positions scan the lineup by
    /// current-game defense position and return the first match, or null, for example for a
    /// position no batter holds.
    /// </summary>
    public AISimulationPlayer GetDefensePlayer(BPLAYER_DEF_POSITION position)
    {
        if (position == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            return m_Pitcher;
        }

        for (int lop = 0; lop < 9; lop++)
        {
            if (m_BatterLineup[lop].GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)position)
            {
                return m_BatterLineup[lop];
            }
        }

        return null;
    }

    /// <summary>
    /// The pitcher gets the first chance, then lineup slots in batting order; the first player
    /// whose IsCatch accepts the point is returned, else null.
    /// </summary>
    public AISimulationPlayer CatchPlayer(Vector3 pos)
    {
        if (m_Pitcher.IsCatch(pos))
        {
            return m_Pitcher;
        }

        for (int lop = 0; lop < 9; lop++)
        {
            if (m_BatterLineup[lop].IsCatch(pos))
            {
                return m_BatterLineup[lop];
            }
        }

        return null;
    }

    /// <summary>
    /// Same order and rule as CatchPlayer, but using IsBoundCatch.
    /// </summary>
    public AISimulationPlayer BoundCatchPlayer(Vector3 pos)
    {
        if (m_Pitcher.IsBoundCatch(pos))
        {
            return m_Pitcher;
        }

        for (int lop = 0; lop < 9; lop++)
        {
            if (m_BatterLineup[lop].IsBoundCatch(pos))
            {
                return m_BatterLineup[lop];
            }
        }

        return null;
    }

    /// <summary>
    /// Finds the fielder whose field coordinates are closest to pos. The strict comparison keeps
    /// the earlier player on a tie, so the pitcher wins ties over lineup slots.
    /// </summary>
    public AISimulationPlayer PositionNearPlayer(Vector3 pos)
    {
        float len = float.MaxValue;
        AISimulationPlayer nearPlayer = null;

        if (Vector3.Distance(m_Pitcher.m_DefensePosition, pos) < len)
        {
            nearPlayer = m_Pitcher;
            len = Vector3.Distance(m_Pitcher.m_DefensePosition, pos);
        }

        for (int lop = 0; lop < 9; lop++)
        {
            if (Vector3.Distance(m_BatterLineup[lop].m_DefensePosition, pos) < len)
            {
                nearPlayer = m_BatterLineup[lop];
                len = Vector3.Distance(m_BatterLineup[lop].m_DefensePosition, pos);
            }
        }

        return nearPlayer;
    }

    /// <summary>
    /// Advances the batting order and wraps from the ninth batter (index 8) back to the first
    /// (index 0).
    /// </summary>
    public void AddNextLineUp()
    {
        m_CurrBatterLineUp++;
        if (m_CurrBatterLineUp == 9)
            m_CurrBatterLineUp = 0;
    }

    /// <summary>
    /// Tells whether the bench batter can play the given position, reading the player position
    /// table row for the card's batter position ID. A DH slot accepts any batter found in the
    /// table; m_Position index 0 is catcher, then first, second, third, shortstop, left, center and
    /// right field. Positions not listed, such as pitcher, give false, as do an empty card or a
    /// missing table row.
    /// </summary>
    private bool CheckPositionDefence(BPLAYER_DEF_POSITION position, AISimulationPlayer batter)
    {
        // Card IDs are unsigned, so this only rejects ID 0, the empty slot.
        if (batter.GetPlayerCardInfo().GetCardID() <= 0)
        {
            return false;
        }

        BPlayerPositionTBL positionTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_POSITION_TBL) as BPlayerPositionTBL;
        BPlayerPosition data = null;
        if (!positionTBL.FindFromTBL(batter.GetPlayerCardBaseInfo().GetBatterPositionID(), out data))
        {
            return false;
        }

        switch (position)
        {
            case BPLAYER_DEF_POSITION.eBPDP_DH:
                return true;
            case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
                if (data.m_Position[0] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
                if (data.m_Position[1] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
                if (data.m_Position[2] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
                if (data.m_Position[3] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
                if (data.m_Position[4] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
                if (data.m_Position[5] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
                if (data.m_Position[6] > 0)
                    return true;
                break;
            case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
                if (data.m_Position[7] > 0)
                    return true;
                break;
        }

        return false;
    }

    /// <summary>
    /// Pinch-hits for the current batter with the strongest eligible bench batter and returns true
    /// when a swap happens. A candidate must not have played yet, must be able to play the current
    /// batter's position, and must beat the current batter's stat against this pitcher's hand by
    /// the configured factor.
    /// </summary>
    public bool ChangeBatter(bool LHandPitcher)
    {
        float currPower = 0;
        float firstPower = 0;

        AISimulationPlayer changeBatter = null;

        float subBatterPower = 0.0f;

        int subBatterIndex = 0;

        int lopCount = 5;

        // NL benches have six slots, and the ninth slot, where the pitcher bats, is never
        // pinch-hit here.
        if (m_eLeague == TEAM_LEAGUE.NL)
        {
            lopCount = 6;
            if (m_CurrBatterLineUp == 8)
            {
                return false;
            }
        }

        for (int lop = 0; lop < lopCount; lop++)
        {
            if (m_BatterSub[lop].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
            {
                if (CheckPositionDefence((BPLAYER_DEF_POSITION)(m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().GetCurrGameDefensePosition()), m_BatterSub[lop]))
                {
                    if (LHandPitcher)
                    {
                        currPower = m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardBaseInfo().GetBatterStatLP();
                        firstPower = m_BatterSub[lop].GetPlayerCardBaseInfo().GetBatterStatLP();
                    }
                    else
                    {
                        currPower = m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardBaseInfo().GetBatterStatRP();
                        firstPower = m_BatterSub[lop].GetPlayerCardBaseInfo().GetBatterStatRP();
                    }

                    // Example: current stat 60 and a factor of 1.2 set the bar at 72; bench
                    // batters with 75 and 80 both pass, and the later best comparison keeps the
                    // 80.
                    if (firstPower > currPower * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_REVISION))
                    {
                        if (firstPower > subBatterPower)
                        {
                            changeBatter = m_BatterSub[lop];
                            subBatterPower = firstPower;
                            subBatterIndex = lop;
                        }
                    }
                }
            }
        }

        // The substitute takes over the batting slot, the current-game position and field
        // coordinates, and is marked as having played; the replaced batter moves into the bench
        // slot the substitute left.
        if (changeBatter != null)
        {
            AISimulationPlayer tmpPlayer = null;
            tmpPlayer = m_BatterLineup[m_CurrBatterLineUp];

            m_BatterLineup[m_CurrBatterLineUp] = m_BatterSub[subBatterIndex];
            m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
            m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().SetCurrGameDefensePosition(tmpPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition());
            m_BatterLineup[m_CurrBatterLineUp].m_DefensePosition = tmpPlayer.m_DefensePosition;

            m_BatterSub[subBatterIndex] = tmpPlayer;

            // Only the local team's and the other known team's changes are written to the report
            // log, after the swap, so the first ID is the replaced batter and the second the new
            // one.
            if (m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID || m_UID == GlobalData.g_OtherTeamUID)
            {
                string logString = string.Format("AISIMULATIONTEAM CHANGEBATTER() : {0} / {1}", m_BatterSub[subBatterIndex].GetPlayerCardInfo().GetCardID(), m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().GetCardID());
                GlobalData.GetLevelManager().ReportLogFile(logString);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Brings in a reliever and returns true on a change. The reliever in the requested slot is
    /// used when he has not pitched yet and has at least 30% stamina; otherwise the fallback search
    /// picks another unused reliever.
    /// </summary>
    public bool ChangePitcher(BPLAYER_RP_SLOT slot)
    {
        if (m_PitcherSub[(int)slot].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 && m_PitcherSub[(int)slot].GetPlayerCardInfo().GetCurrentStaminaRate() >= 0.3f)
        {
            AISimulationPlayer tmpPlayer = null;
            tmpPlayer = m_Pitcher;

            m_Pitcher = m_PitcherSub[(int)slot];
            m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);

            m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(tmpPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition());

            // The new pitcher's play order is one more than the outgoing pitcher's, so order
            // counts up through the game's pitchers.
            int order = tmpPlayer.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;
            m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = order;

            m_Pitcher.m_DefensePosition = tmpPlayer.m_DefensePosition;

            bool exchange = false;

            bool bPitcher = tmpPlayer.GetPlayerCardBaseInfo().IsPitcher();

            // In the NL, when the outgoing player is not a pitcher, bench batters who are pitchers
            // are moved into the relief slot and the outgoing player onto the bench; the loop does
            // not stop at the first match. The new pitcher also takes batting slot 8.
            if (m_eLeague == TEAM_LEAGUE.NL)
            {
                if (bPitcher == false)
                {
                    for (int lop = 0; lop < 6; lop++)
                    {
                        if (m_BatterSub[lop].GetPlayerCardBaseInfo().IsPitcher())
                        {
                            exchange = true;

                            AISimulationPlayer tmpBatter = m_BatterSub[lop];

                            m_BatterSub[lop] = tmpPlayer;

                            m_PitcherSub[(int)slot] = tmpBatter;
                        }
                    }
                }
                m_BatterLineup[8] = m_Pitcher;
            }

            // Without such an exchange the outgoing pitcher simply takes the freed relief slot.
            if (!exchange)
            {
                m_PitcherSub[(int)slot] = tmpPlayer;
            }

            if (m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID || m_UID == GlobalData.g_OtherTeamUID)
            {
                string logString = string.Format("AISIMULATIONTEAM CHANGEPITCHER() : {0} / {1}", m_PitcherSub[(int)slot].GetPlayerCardInfo().GetCardID(), m_Pitcher.GetPlayerCardInfo().GetCardID());
                GlobalData.GetLevelManager().ReportLogFile(logString);
            }

            return true;
        }
        else
        {
            // The requested slot could not be used. If the pitcher on the mound came from that
            // slot and still has stamina left, no change is made.
            if (m_Pitcher.m_ReliefSlot == slot)
            {
                if (m_Pitcher.GetPlayerCardInfo().GetCurrentStaminaRate() > 0.0f)
                {
                    return false;
                }
            }

            AISimulationPlayer changePitcher = null;
            float bestStamina = 0.0f;

            int index = 0;

            // Searches relief slots 0 to 4 for the unused, non-empty reliever with the most league
            // stamina; a tie keeps the earlier slot. The requested slot is skipped only once a
            // candidate has been found.
            for (int lop = 0; lop <= 4; lop++)
            {
                if (lop == (int)slot && changePitcher != null)
                {
                    continue;
                }

                if (m_PitcherSub[lop].GetPlayerCardInfo().GetCardID() > 0)
                {
                    if (m_PitcherSub[lop].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                    {
                        if (m_PitcherSub[lop].GetPlayerCardInfo().GetCurrentLeagueStamina() > bestStamina)
                        {
                            changePitcher = m_PitcherSub[lop];
                            bestStamina = m_PitcherSub[lop].GetPlayerCardInfo().GetCurrentLeagueStamina();

                            index = lop;
                        }
                    }
                }
            }

            // Slot 5 is tried only when no other reliever qualified, and it is taken regardless of
            // stamina.
            if (changePitcher == null)
            {
                if (m_PitcherSub[5].GetPlayerCardInfo().GetCardID() > 0)
                {
                    if (m_PitcherSub[5].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                    {
                        changePitcher = m_PitcherSub[5];
                        index = 5;
                    }
                }
            }

            if (changePitcher != null)
            {
                AISimulationPlayer tmpPlayer = null;
                tmpPlayer = m_Pitcher;

                m_Pitcher = m_PitcherSub[index];
                m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);

                m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = tmpPlayer.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;

                m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(tmpPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition());

                m_Pitcher.m_DefensePosition = tmpPlayer.m_DefensePosition;

                // The outgoing pitcher takes the chosen reliever's slot, unless the NL exchange
                // below replaces it with a bench pitcher.
                m_PitcherSub[index] = tmpPlayer;
                bool exchange = false;

                bool bPitcher = tmpPlayer.GetPlayerCardBaseInfo().IsPitcher();

                if (m_eLeague == TEAM_LEAGUE.NL)
                {
                    if (bPitcher == false)
                    {
                        for (int lop = 0; lop < 6; lop++)
                        {
                            if (m_BatterSub[lop].GetPlayerCardBaseInfo().IsPitcher())
                            {
                                exchange = true;

                                AISimulationPlayer tmpBatter = m_BatterSub[lop];

                                m_BatterSub[lop] = tmpPlayer;

                                m_PitcherSub[index] = tmpBatter;
                            }
                        }
                    }
                    m_BatterLineup[8] = m_Pitcher;
                }

                if (!exchange)
                {
                    m_PitcherSub[index] = tmpPlayer;
                }

                if (m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID || m_UID == GlobalData.g_OtherTeamUID)
                {
                    string logString = string.Format("AISIMULATIONTEAM CHANGEPITCHER() : slot={0} {1} / {2}", index.ToString(), m_PitcherSub[index].GetPlayerCardInfo().GetCardID(), m_Pitcher.GetPlayerCardInfo().GetCardID());
                    GlobalData.GetLevelManager().ReportLogFile(logString);
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Draws gizmos for the nine lineup players and the pitcher only; bench and relief players are
    /// not drawn.
    /// </summary>
    public void OnDrawGizmos()
    {
        for (int lop = 0; lop < 9; lop++)
        {
            m_BatterLineup[lop].OnDrawGizmos();
        }

        m_Pitcher.OnDrawGizmos();
    }


    /// <summary>
    /// Card ID of whoever is pitching now, which after ChangePitcher is the reliever.
    /// </summary>
    public uint GetPitcherID()
    {
        return m_Pitcher.GetPlayerCardInfo().GetCardID();
    }
    /// <summary>
    /// Returns one card ID per relief slot in slot order, with the array sized to m_PitcherSub, so
    /// slots not filled during setup still produce an entry.
    /// </summary>
    public void GetSubPitcherIDList(out uint[] cardList)
    {
        cardList = new uint[m_PitcherSub.Length];
        int index = 0;
        foreach (AISimulationPlayer simPlayer in m_PitcherSub)
        {
            cardList[index++] = simPlayer.GetPlayerCardInfo().GetCardID();
        }
    }

    /// <summary>
    /// One entry for each of the six bench slots, including the sixth in the AL, where setup leaves
    /// it unfilled.
    /// </summary>
    public void GetSubBatterIDList(out uint[] cardList)
    {
        cardList = new uint[m_BatterSub.Length];
        int index = 0;
        foreach (AISimulationPlayer simPlayer in m_BatterSub)
        {
            cardList[index++] = simPlayer.GetPlayerCardInfo().GetCardID();
        }
    }

    /// <summary>
    /// Card IDs in batting order, reflecting any pinch hitters and, in the NL, the current pitcher
    /// in slot 8.
    /// </summary>
    public void GetBatterLineUpIDList(out uint[] cardList)
    {
        cardList = new uint[m_BatterLineup.Length];
        int index = 0;
        foreach (AISimulationPlayer simPlayer in m_BatterLineup)
        {
            cardList[index++] = simPlayer.GetPlayerCardInfo().GetCardID();
        }
    }

}

/*
 * Runs the in-game substitution popup, which swaps a pitcher, a fielder or a batter/runner for an
 * unused bench player. OnEnter picks a mode from the scene's play type, and the fielder and
 * pitcher toggles can switch between those two modes later. SetPitcher, SetFielder and SetBatter
 * each fill the card slots and record the mode in m_eType. The click handlers keep at most one
 * card per group in the Lock state, and that state is the selection. ChangeOkBtn reads the locked
 * cards for the current m_eType and passes the matching players to the ChangePitcher,
 * ChangeFielder or ChangeBatter step.
 */
using UnityEngine;

class HDLChangePlayerPopUp : MonoBehaviour
{
    /// <summary>
    /// Top-level panels that OnEnter switches between: the defence panel for pitcher scenes and the
    /// attack panel for batter scenes.
    /// </summary>
    GameObject m_DefenceGroup;
    GameObject m_AttackGroup;
    /// <summary>
    /// Small card that shows the current pitcher while the popup is in pitcher mode.
    /// </summary>
    PlayerCardDisPlay_s m_PitcherCard;
    /// <summary>
    /// Eight field slots: SetFielder fills 0 to 6 from eADPR_LEFT onward and puts the catcher in 7.
    /// </summary>
    PlayerCardBtn_s[] m_DefenceBatterCard;
    /// <summary>
    /// Four slots; slot i mirrors base-runner manager slot i, so the slot index tells ChangeBatter
    /// which role is being replaced.
    /// </summary>
    PlayerCardBtn_s[] m_BatterCard;
    GameObject m_DefenceBatterGroup;
    GameObject m_DefencePitcherGroup;
    UIGrid m_SubCardGrid;

    /// <summary>
    /// Large card for the selected on-field player (the current pitcher, fielder or batter/runner).
    /// </summary>
    PlayerCardDisplay m_CurrentSelectCard1;
    
    /// <summary>
    /// Six bench slots shared by all three modes and filled front to back with unused players only.
    /// </summary>
    PlayerCardBtn_s[] m_ChangeCard = new PlayerCardBtn_s[6];
    /// <summary>
    /// Large card for the selected bench player.
    /// </summary>
    PlayerCardDisplay m_CurrentSelectCard2;

    GameObject m_PositionWarning;

    /// <summary>
    /// Set by SetPitcher, SetFielder or SetBatter; ChangeOkBtn branches on it.
    /// </summary>
    CHANGEPLAYERTYPE m_eType;

    UIToggle m_PitcherToggle;
    UIToggle m_FielderToggle;

    UILabel Title;

    UIImageButton m_CloseBtn;

    /// <summary>
    /// While true, both close paths refuse to close until the defence reports a pitcher change.
    /// </summary>
    bool m_bForcedChange = false;

    /// <summary>
    /// Binds every scene widget by name and wires the click handlers; the numbered names are
    /// 1-based, so slot 0 is "…Card1".
    /// </summary>
    public void Awake()
    {
        m_DefenceBatterGroup = GameObject.Find("DefenceBatterCard");
        m_DefencePitcherGroup = GameObject.Find("PitcherCurrentCardGroup");
        Title = GameObject.Find("ChangePlayerTitle").GetComponent<UILabel>();

        for (int u = 0; u < m_ChangeCard.Length; ++u)
        {
            m_ChangeCard[u] = GameObject.Find("ChangeSubCard" + (u + 1).ToString()).GetComponent<PlayerCardBtn_s>();
            m_ChangeCard[u].onClick = OnCardClick;
        }
         m_SubCardGrid = GameObject.Find("ChangePlayer_Grid").GetComponent<UIGrid>();

        m_DefenceBatterCard = new PlayerCardBtn_s[8];
        for(int u = 0; u < m_DefenceBatterCard.Length; ++u)
        {
             m_DefenceBatterCard[u] = GameObject.Find("DefenceBatterCard" + (u + 1).ToString()).GetComponent<PlayerCardBtn_s>();
             m_DefenceBatterCard[u].onClick = OnDefenceCardClick;
        }

        m_BatterCard = new PlayerCardBtn_s[4];
        for (int u = 0; u < m_BatterCard.Length; ++u)
        {
            m_BatterCard[u] = GameObject.Find("BatterCard" + (u + 1).ToString()).GetComponent<PlayerCardBtn_s>();
            m_BatterCard[u].onClick = OnBatterCardClick;
        }

        GameObject.Find("ChangePlayerButton").GetComponent<UIImageButton>().onClick = ChangeOkBtn;

        m_CloseBtn = GameObject.Find("ChangePlayerCloseButton").GetComponent<UIImageButton>();
        m_CloseBtn.onClick = CloseBtn;

        GameObject.Find("fielderToggle").GetComponent<UIButton>().ClickDelegate = OnFielder;
        GameObject.Find("PitcherToggle").GetComponent<UIButton>().ClickDelegate = OnPitcher;
        m_PitcherToggle = GameObject.Find("PitcherToggle").GetComponent<UIToggle>();
        m_FielderToggle = GameObject.Find("fielderToggle").GetComponent<UIToggle>();

        m_PositionWarning = GameObject.Find("ChangePlayerButton").transform.Find("warning").gameObject;
        m_PositionWarning.SetActive(false);

        m_DefenceGroup = GameObject.Find("ChangeCard_PitcherGroup");
        m_AttackGroup = GameObject.Find("ChangeCard_BatterGroup");

        // The two large cards and the current-pitcher card are created here instead of being found
        // in the scene.
        m_CurrentSelectCard1 = ICreate.Create<PlayerCardDisplay>("PlayerLCard1", "UI/MLB/TeamManagement/PlayerCard_L");
        m_CurrentSelectCard2 = ICreate.Create<PlayerCardDisplay>("PlayerLCard2", "UI/MLB/TeamManagement/PlayerCard_L");
        m_PitcherCard = ICreate.Create<PlayerCardDisPlay_s>("PitcherCurrentCard", "UI/MLB/TeamManagement/PlayerCard_s"); ;
        m_PitcherCard.Initialize();

        // Deactivation comes last because GameObject.Find only returns active objects, so every
        // lookup above must happen first.
        gameObject.SetActive(false);
    }

	/// <summary>
	/// Locks the user into the pitcher view by disabling close and the fielder toggle; OnEnter
	/// clears this again, so call it after OnEnter.
	/// </summary>
	public void SetForcedChange()
	{
		m_bForcedChange = true;

		m_CloseBtn.isEnabled = false;
		m_FielderToggle.isEnabled = false;
	}

    /// <summary>
    /// Shows the popup and fills it for the current play type; if the type is neither pitcher nor
    /// batter, the previous contents stay.
    /// </summary>
    public void OnEnter()
    {
        this.gameObject.SetActive(true);

        // 교체사운드
        GlobalData.GetIngameSoundMgr().PlayBGM(GAME_BGM.eGBGM_CHANGE);

        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        // Pitcher scenes open the defence panel in pitcher mode, and batter scenes open the attack
        // panel in batter mode.
        if (Manager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            m_PitcherToggle.value = true;
            m_DefenceGroup.SetActive(true);
            m_AttackGroup.SetActive(false);
            SetPitcher();

            Title.text = BCommonStringTBL.GetStringG(1019077);
        }
        if (Manager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_DefenceGroup.SetActive(false);
            m_AttackGroup.SetActive(true);
            SetBatter();

            Title.text = BCommonStringTBL.GetStringG(1019076);
        }

        
        // Each entry starts unforced, with close and the fielder toggle enabled again.
        m_CloseBtn.isEnabled = true;
        m_FielderToggle.isEnabled = true;
		m_bForcedChange = false;
    }

    public void OnExit()
    {
        this.gameObject.SetActive(false);
    }

    void OnFielder()
    {
        SetFielder();
    }

    void OnPitcher()
    {
        SetPitcher();
    }

    /// <summary>
    /// Commits the selection for the current mode; with no complete selection it falls through and
    /// does nothing.
    /// </summary>
    void ChangeOkBtn(GameObject go)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        if (m_eType == CHANGEPLAYERTYPE.PITCHER)
        {
            // Pitcher mode needs only a locked bench card, because the pitcher being replaced is
            // always the current one.
            for (int u = 0; u < m_ChangeCard.Length; ++u)
            {
                if (m_ChangeCard[u].IsState(CardBtn_State.Lock) == true)
                {
                    ChangePitcher(m_ChangeCard[u].m_card.m_PlayerCard);
                    GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_PITCHER, 1, true);

                    // 교체마칠때 사운드
                    GlobalData.GetIngameSoundMgr().StopBGM(GAME_BGM.eGBGM_CHANGE);

                    GlobalData.GetLevelManager().ReportLogFile("HDLChangePlayerPopUp ChangeOkBtn() PITCHER : MYTEAM");
                    Manager.GetAIPlayerManager().Log_ChangePitcher();
                    return;
                }
            }
        }
        else if (m_eType == CHANGEPLAYERTYPE.FIELDER)
        {
            // Fielder mode needs both a locked bench card and a locked field slot; the first
            // locked pair found is used.
            for (int i = 0; i < m_ChangeCard.Length; ++i)
            {
                if (m_ChangeCard[i].IsState(CardBtn_State.Lock) == true)
                {
                    for (int j = 0; j < m_DefenceBatterCard.Length; ++j)
                    {
                        if (m_DefenceBatterCard[j].IsState(CardBtn_State.Lock) == true)
                        {
                            ChangeFielder(m_DefenceBatterCard[j].m_card.m_PlayerCard, m_ChangeCard[i].m_card.m_PlayerCard);

                            // 교체마칠때 사운드
                            GlobalData.GetIngameSoundMgr().StopBGM(GAME_BGM.eGBGM_CHANGE);

                            GlobalData.GetLevelManager().ReportLogFile("HDLChangePlayerPopUp ChangeOkBtn() FIELDER : MYTEAM");
                            Manager.GetAIPlayerManager().Log_ChangePitcher();
                            return;
                        }
                    }
                }
            }
        }
        else if (m_eType == CHANGEPLAYERTYPE.BATTER)
        {
            // Batter mode likewise pairs the first locked bench card with the first locked runner
            // slot.
            for (int q = 0; q < m_ChangeCard.Length; ++q)
            {
                if (m_ChangeCard[q].IsState(CardBtn_State.Lock) == true)
                {
                    for (int w = 0; w < m_BatterCard.Length; ++w)
                    {
                        if (m_BatterCard[w].IsState(CardBtn_State.Lock) == true)
                        {
                            ChangeBatter(m_BatterCard[w].m_card.m_PlayerCard, m_ChangeCard[q].m_card.m_PlayerCard);

                            // 교체마칠때 사운드
                            GlobalData.GetIngameSoundMgr().StopBGM(GAME_BGM.eGBGM_CHANGE);

                            GlobalData.GetLevelManager().ReportLogFile("HDLChangePlayerPopUp ChangeOkBtn() BATTER : MYTEAM");
                            Manager.GetAIPlayerManager().Log_ChangeBatter();
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Releases the pause and hides the popup, finds which base-runner slot holds card, then finds
    /// card2 on the attack bench and asks the scene manager to make the swap.
    /// </summary>
    void ChangeBatter(PlayerCard card, PlayerCard card2)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        Manager.m_pause = false;
        OnExit();

        AIPlayer player = null;
        AIATK_PLAYER_ROLE Originaltype = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
        // Slot index q maps to a role offset from eAAPR_1ST_RUNNER; for example q = 2 gives
        // eAAPR_1ST_RUNNER + 2.
        for (int q = 0; q < 4; ++q)
        {
            player = Manager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(q);
            if (player == null)
                continue;

            if (card == player.m_AIPlayerData.GetPlayerCardInfo())
            {
                Originaltype = (AIATK_PLAYER_ROLE)((int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER + q);
                // If the player leaving is also the team's pitcher, an unused bench pitcher must
                // exist to take over, or the change is refused.
                if (player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
                {
                    bool benchcheck = false;
                    AIPlayer pitcher = null;
                    for (int u = 0; u < 6; ++u)
                    {
                        pitcher = Manager.GetAIPlayerManager().m_AttackTeam.GetSubPitcher(u);
                        if(pitcher != null && pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                        {
                            benchcheck = true;
                            break;
                        }
                    }

                    // The refusal comes after the pause was released and the popup hidden, so only
                    // the notice stays on screen.
                    if (!benchcheck)
                    {
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                                   BCommonStringTBL.GetStringG(220567),
                                    BCommonStringTBL.GetStringG(1019125)));
                        return;
                    }
                }

                break;
            }
        }

        AIPlayer curplayer = null;
        int nsubbatter = 0;
        // The bench size depends on league: 5 slots for AL, 6 for every other value.
        if (Manager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.AL)
        {
            nsubbatter = 5;
        }
        else
        {
            nsubbatter = 6;
        }
        for (int q = 0; q < nsubbatter; ++q)
        {
            curplayer = Manager.GetAIPlayerManager().m_AttackTeam.GetSubBatter(q);
            if (curplayer != null && curplayer.m_AIPlayerData.GetPlayerCardInfo() == card2)
            {
                break;
            }
        }

        OnExit();
        // Mission progress counts only when the manager accepts the change and card has a positive
        // unique ID; the hitter role counts as a batter change and any other role counts as a
        // runner change.
        if (Manager.OnAttackPlayerChange(Originaltype, curplayer) == true)
        {
			if (card.GetUniqueID() > 0)
			{
				if (Originaltype == AIATK_PLAYER_ROLE.eAAPR_HITTER)
					GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_BATTER, 1, true);
				else
					GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_RUNNER, 1, true);
			}
        }
    }

    /// <summary>
    /// Finds the fielder that card belongs to and the defence bench player for card2, then lets the
    /// scene manager judge the change.
    /// </summary>
    void ChangeFielder(PlayerCard card, PlayerCard card2)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();

        AIPlayer player = null;
        // Walks the roles from catcher while the value is below 9 and skips the pitcher, who is
        // handled by ChangePitcher.
        for (AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; (int)i < 9; ++i)
        {
            if (i == AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
                continue;

            player = Manager.GetAIPlayerManager().m_DefenseTeam.GetDefensePlayer(i);
            if (player == null)
                continue;

            if (card == player.m_AIPlayerData.GetPlayerCardInfo())
            {
                break;
            }
        }

        AIPlayer curplayer = null;
        int nsubbatter = 0;
        // The league is read from the defence, the same team the bench comes from.
        // SetFielder reads it from the defence.
        if (Manager.GetAIPlayerManager().m_DefenseTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.AL)
        {
            nsubbatter = 5;
        }
        else
        {
            nsubbatter = 6;
        }
        for (int q = 0; q < nsubbatter; ++q)
        {
            curplayer = Manager.GetAIPlayerManager().m_DefenseTeam.GetSubBatter(q);
            if (curplayer != null && curplayer.m_AIPlayerData.GetPlayerCardInfo() == card2)
            {       
                break;
            }
        }

        // A result of 1 shows a notice and leaves the popup open and the game paused; any other
        // result shows a different notice, unpauses and closes.
        byte result = Manager.OnDefenceChangeComplateButton(player, curplayer);

        if(result == 1)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
            BCommonStringTBL.GetStringG(220567),
            BCommonStringTBL.GetStringG(220409)));
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
            BCommonStringTBL.GetStringG(220567),
            BCommonStringTBL.GetStringG(1019232)));

            Manager.m_pause = false;
            OnExit();
        }
    }

    /// <summary>
    /// Releases the pause, hides the popup and hands the matching defence bench pitcher to the
    /// scene manager.
    /// </summary>
    void ChangePitcher(PlayerCard card)
    {
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        Manager.m_pause = false;

        OnExit();

        for (int i = 0; i < 6; ++i)
        {
            AIPlayer player = Manager.GetAIPlayerManager().m_DefenseTeam.GetSubPitcher(i);
            if (player != null && card == player.m_AIPlayerData.GetPlayerCardInfo())
            {
                Manager.OnPitcherChangeComplateButton(player);
                // Refills the pitcher view so that the new pitcher and bench are shown the next
                // time the popup opens.
                SetPitcher();
                break;
            }
        }
    }

    /// <summary>
    /// Fills batter mode: runner slots from the base-runner manager and bench cards from unused
    /// attack-team sub batters.
    /// </summary>
    void SetBatter()
    {
        m_eType = CHANGEPLAYERTYPE.BATTER;

        AIPlayer player = null;

        // Clears any earlier selection and hides all bench and large cards before refilling them.
        for (int i = 0; i < m_ChangeCard.Length; ++i)
        {
            m_ChangeCard[i].SetState(CardBtn_State.NORMAL);
            m_ChangeCard[i].SetActive(false);
        }

        m_CurrentSelectCard1.SetActive(false);
        m_CurrentSelectCard2.SetActive(false);

        for (int i = 0; i < 4; ++i)
        {
            m_BatterCard[i].SetActive(false);
        }

        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
        for (int i = 0; i < 4; ++i)
        {
            player = Manager.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(i);
            if(player == null)
            {
                continue;
            }

                m_BatterCard[i].m_card.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true);
                m_BatterCard[i].SetActive(true);
                m_BatterCard[i].SetState(CardBtn_State.NORMAL);
          
        }

        int curcnt = 0;
        int nsubbatter = 5;
        if (Manager.GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.NL)
        {
            nsubbatter = 6;
        }
        for (int i = 0; i < nsubbatter; ++i)
        {
            player = Manager.GetAIPlayerManager().m_AttackTeam.GetSubBatter(i);
            // Only players with zero games today are listed, packed to the front; for example, if
            // bench 0 and 2 are unused and bench 1 has played, they appear in change slots 0 and
            // 1.
            if (player != null && player.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
            {
                m_ChangeCard[curcnt].m_card.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true);
                m_ChangeCard[curcnt].SetActive(true);

                curcnt++;
            }
        }

        // Asks the grid to lay out again, since the number of visible bench cards changed.
        m_SubCardGrid.repositionNow = true;
        // Selects runner slot 3 by default, which locks it and shows it in the first large card.
        OnBatterCardClick(m_BatterCard[3]);
    }

    /// <summary>
    /// Returns to the main popup unless a forced change is still pending, in which case a notice is
    /// shown and the popup stays.
    /// </summary>
    public void OnClose()
    {
		HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
		if (m_bForcedChange && Manager.GetAIPlayerManager().m_DefenseTeam.PitcherChangeCheck() == false)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
				BCommonStringTBL.GetStringG(220567),//'알림'
				 BCommonStringTBL.GetStringG(1000022)));//"선수교체 및 작전지시 후 완료버튼을\s누르셔야 합니다."
			return;
		}
		
		Manager.m_MainUI.ShowPopUp(HDL_POPUP.MAIN);

        OnExit();
    }

    /// <summary>
    /// Button version of OnClose, with the same forced-change guard.
    /// </summary>
    public void CloseBtn(GameObject go)
    {
		HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();
		if (m_bForcedChange && Manager.GetAIPlayerManager().m_DefenseTeam.PitcherChangeCheck() == false)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
				BCommonStringTBL.GetStringG(220567),//'알림'
				BCommonStringTBL.GetStringG(1000022)));//"선수교체 및 작전지시 후 완료버튼을\s누르셔야 합니다."
		    return;
		}

		Manager.m_MainUI.ShowPopUp(HDL_POPUP.MAIN);

        OnExit();
    }

    /// <summary>
    /// Switches to fielder mode: hides the pitcher view, fills the field slots and the defence
    /// bench, then selects slot 0.
    /// </summary>
    void SetFielder()
    {
        HIdePitcher();

        m_DefenceBatterGroup.SetActive(true);
        
        m_eType = CHANGEPLAYERTYPE.FIELDER;
        
        AIPlayer player = null;
        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();

        // Seven positions starting at eADPR_LEFT; for example, i = 2 reads the role eADPR_LEFT + 2
        // into slot 2.
        for (int i = 0; i < 7; ++i)
        {
            player = Manager.GetAIPlayerManager().m_DefenseTeam.GetDefensePlayer((AIDEF_PLAYER_ROLE2)((int)AIDEF_PLAYER_ROLE2.eADPR_LEFT + i));
            if(player == null)
            {
                continue;
            }

            m_DefenceBatterCard[i].m_card.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true);

            m_DefenceBatterCard[i].SetActive(true);
            m_DefenceBatterCard[i].SetState(CardBtn_State.NORMAL);
            
        }
        // The catcher sits outside that range, so it gets the last slot, 7.
        player = Manager.GetAIPlayerManager().m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        if (player != null)
        {
            m_DefenceBatterCard[7].m_card.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true);
            m_DefenceBatterCard[7].SetActive(true);
            m_DefenceBatterCard[7].SetState(CardBtn_State.NORMAL);
        }

        int curcnt = 0;
        // Bench size follows the defence's league: 6 for NL and 5 otherwise.
        int nsubbatter = 5;
        if (Manager.GetAIPlayerManager().m_DefenseTeam.GetSimulationTeamData().m_eLeague == TEAM_LEAGUE.NL)
        {
            nsubbatter = 6;
        }
        for (int i = 0; i < nsubbatter; ++i)
        {
            player = Manager.GetAIPlayerManager().m_DefenseTeam.GetSubBatter(i);
            if(player != null && player.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
            {
                m_ChangeCard[curcnt].m_card.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true);
                m_ChangeCard[curcnt].SetActive(true);

                curcnt++;
            }
        }

        m_SubCardGrid.repositionNow = true;
        OnDefenceCardClick(m_DefenceBatterCard[0]);
    }

    /// <summary>
    /// Hides the fielder view, its bench cards and the bench selection card.
    /// </summary>
    void HideFielder()
    {
        for (int i = 0; i < m_DefenceBatterCard.Length; ++i)
        {
            m_DefenceBatterCard[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < m_ChangeCard.Length; ++i)
        {
            m_ChangeCard[i].SetState(CardBtn_State.NORMAL);
            m_ChangeCard[i].SetActive(false);
        }

        m_CurrentSelectCard2.SetActive(false);

        m_DefenceBatterGroup.SetActive(false);
    }

    /// <summary>
    /// Hides the pitcher view and both large cards, and clears and hides the bench cards.
    /// </summary>
    void HIdePitcher()
    {
        m_DefencePitcherGroup.SetActive(false);

        m_PitcherCard.gameObject.SetActive(false);

        for (int i = 0; i < m_ChangeCard.Length; ++i)
        {
            m_ChangeCard[i].SetState(CardBtn_State.NORMAL);
            m_ChangeCard[i].SetActive(false);
        }

        m_CurrentSelectCard1.SetActive(false);
        m_CurrentSelectCard2.SetActive(false);
    }

    /// <summary>
    /// Switches to pitcher mode: shows the current pitcher and lists unused defence sub pitchers as
    /// bench cards.
    /// </summary>
    void SetPitcher()
    {
        HideFielder();

        m_DefencePitcherGroup.SetActive(true);

        m_eType = CHANGEPLAYERTYPE.PITCHER;

        HDLSceneManager Manager = (HDLSceneManager)GlobalData.GetGameManager();

        // The current pitcher is read directly and used without a null check.
        AIPlayer player = Manager.GetAIPlayerManager().GetPitcher();
        m_PitcherCard.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), true);
        m_PitcherCard.gameObject.SetActive(true);

        int curcnt = 0;
        AIPlayer subPitcher = null;
        for (int i = 0; i < 6; ++i)
        {
            subPitcher = Manager.GetAIPlayerManager().m_DefenseTeam.GetSubPitcher(i);
            if(subPitcher != null && subPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
            {
                m_ChangeCard[curcnt].m_card.DisplayPlayerCard(subPitcher.m_AIPlayerData.GetPlayerCardInfo(), true);
                m_ChangeCard[curcnt].SetActive(true);

                curcnt++;
            }
        }

        // The first large card shows the current pitcher with the pitching back type, since no
        // slot selection happens in this mode.
        m_CurrentSelectCard1.SetActive(true);
        m_CurrentSelectCard1.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo(), PLAYERCARD_L_BACKTYPE.PITCH);
        m_CurrentSelectCard1.ToggleTrun();

        m_SubCardGrid.repositionNow = true;
    }

    /// <summary>
    /// Toggles a runner slot: clicking the locked slot unlocks it and hides the large card;
    /// clicking another slot moves the lock there.
    /// </summary>
    void OnBatterCardClick(PlayerCardBtn_s go)
    {
        for (int i = 0; i < m_BatterCard.Length; ++i)
        {
            if (m_BatterCard[i].IsState(CardBtn_State.Lock) == true)
            {
                m_BatterCard[i].SetState(CardBtn_State.NORMAL);

                if (m_BatterCard[i] == go)
                {
                    m_CurrentSelectCard1.SetActive(false);
                    return;
                }
            }
        }

        // Only a NORMAL card can become selected; the loop above has already unlocked any earlier
        // choice.
        if (go.IsState(CardBtn_State.NORMAL) == true)
        {
            go.SetState(CardBtn_State.Lock);
            m_CurrentSelectCard1.SetActive(true);
            m_CurrentSelectCard1.DisplayPlayerCard(go.m_card.m_PlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);
            m_CurrentSelectCard1.ToggleTrun();
        }
    }

    /// <summary>
    /// Same toggle rule as OnBatterCardClick, applied to the field slots.
    /// </summary>
    void OnDefenceCardClick(PlayerCardBtn_s go)
    {
        for (int i = 0; i < m_DefenceBatterCard.Length; ++i)
        {
            if (m_DefenceBatterCard[i].IsState(CardBtn_State.Lock) == true)
            {
                m_DefenceBatterCard[i].SetState(CardBtn_State.NORMAL);

                if (m_DefenceBatterCard[i] == go)
                {
                    m_CurrentSelectCard1.SetActive(false);
                    return;
                }
            }
        }

        if (go.IsState(CardBtn_State.NORMAL) == true)
        {
            go.SetState(CardBtn_State.Lock);
            m_CurrentSelectCard1.SetActive(true);
            m_CurrentSelectCard1.DisplayPlayerCard(go.m_card.m_PlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);
            m_CurrentSelectCard1.ToggleTrun();
        }
    }

    /// <summary>
    /// Same toggle rule for the bench cards, but it drives the second large card.
    /// </summary>
    void OnCardClick(PlayerCardBtn_s go)
    {
        for (int i = 0; i < m_ChangeCard.Length; ++i)
        {
            if (m_ChangeCard[i].IsState(CardBtn_State.Lock) == true)
            {
                m_ChangeCard[i].SetState(CardBtn_State.NORMAL);

                if (m_ChangeCard[i] == go)
                {
                    m_CurrentSelectCard2.SetActive(false);
                    return;
                }
            }
        }

        if (go.IsState(CardBtn_State.NORMAL) == true)
        {
            go.SetState(CardBtn_State.Lock);
            m_CurrentSelectCard2.SetActive(true);

            // Pitcher and pitcher-batter cards show pitching details; all others show position
            // details.
            if(go.m_card.m_PlayerCard.GetCardType() == (byte)PLAYERCARD_TYPE.PITCHER || go.m_card.m_PlayerCard.GetCardType() == (byte)PLAYERCARD_TYPE.PITCHER_BATTER)
                m_CurrentSelectCard2.DisplayPlayerCard(go.m_card.m_PlayerCard, PLAYERCARD_L_BACKTYPE.PITCH);
            else
                m_CurrentSelectCard2.DisplayPlayerCard(go.m_card.m_PlayerCard, PLAYERCARD_L_BACKTYPE.POSITION);

            m_CurrentSelectCard2.ToggleTrun();
        }
    }
}

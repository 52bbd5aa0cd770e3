/*
 * Simulates a baseball game one batter at a time. It can run headless through Simulation, or step
 * by step with a TextBroadCastSceneManager that receives broadcasts, scoreboard updates and lineup
 * changes. Each step calls InBatterBox for pitching and batting substitutions, then
 * BatterSimulation, which tries steals and then resolves a forced opponent hit, strikeout, walk or
 * batted ball, moves the three base slots, and switches half-innings on the third out until
 * IsGameOver. Outcome odds are tuned percentages read from AISimulationDataReader and compared
 * with UnityEngine.Random rolls, chosen by bands of stat differences. Runs go through AddPoint and
 * outs through AddOut, and both keep the win, loss, hold and winning-hit records that GameResult
 * passes to each team.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the whole state of one game in fields that every method shares, so calls must follow one
/// flow: Init or an Initialize overload first, then alternating InBatterBox and BatterSimulation
/// until BatterSimulation returns false.
/// </summary>
public class AISimulationManager
{
    /// <summary>
    /// One-based inning number; AddPoint passes m_Inning - 1 to AddScore as the per-inning index,
    /// so inning 1 fills index 0.
    /// </summary>
    public int m_Inning;
    /// <summary>
    /// Set at game start and after every third out; BatterSimulation clears it once it has sent the
    /// inning-start broadcast, so that broadcast goes out only once per half-inning.
    /// </summary>
    public bool m_bInningStart;
    /// <summary>
    /// Null in headless runs, because the byte overload of Initialize clears it; every UI call in
    /// this class first checks it for null.
    /// </summary>
    public TextBroadCastSceneManager m_TextBroadCastSceneManager;
    /// <summary>
    /// Landing point of the last batted ball, on the ground plane around the plate; only
    /// OnDrawGizmos reads it.
    /// </summary>
    private Vector3 m_BallPos;
    /// <summary>
    /// Index 1 is the home team and index 0 the away team, as both Initialize overloads set them.
    /// In the top half m_Team[0] bats and m_Team[1] fields; the bottom half swaps them.
    /// </summary>
    public AISimulationTeam[] m_Team;
    public bool m_IsGameStart;
    public bool m_IsGameOn;
    public bool m_homeTeamLineUp;
    public bool m_awayTeamLineUp;
    /// <summary>
    /// Play mode: eGPT_CHANCE sets m_PlayCount to 999 and gates IsScoringPosition, eGPT_ALL turns
    /// on m_bHandPlay, and eGPT_ATTACK is checked by IsAttackModeAttack.
    /// </summary>
    public eGAME_PLAY_TYPE m_Type;
    public bool m_TextBroadCast;
    /// <summary>
    /// When true, IsScoringPosition and IsAttackModeAttack both report false, whatever the bases or
    /// play mode.
    /// </summary>
    public bool m_ChancePlayCancel;
    public int m_PlayCount;
    public bool m_bHandPlay;
    public bool m_IsMyHomeGround;
    public uint m_Ground;
    public bool m_IsMyTeamMatch;
    /// <summary>
    /// Reaching 3 ends the half-inning in BatterSimulation; several play handlers also stop moving
    /// runners once it reaches 3.
    /// </summary>
    public int m_OutCount;
    /// <summary>
    /// Strike and ball counts exist only for display: BatterSimulation fills them from a random
    /// pitch count, shows them, and zeroes them before the next batter.
    /// </summary>
    public int m_StrikeCount;
    public int m_BallCount;
    /// <summary>
    /// The half-inning decides which team bats and which fields in nearly every method; any value
    /// other than top or bottom leaves the batter, pitcher or defense team null.
    /// </summary>
    public INNING_TYPE m_InningType;
    /// <summary>
    /// Slot 0 is first base, 1 second and 2 third. Each slot holds the runner and the pitcher
    /// charged for putting him on base, and an empty slot has a null m_Runner.
    /// </summary>
    public AISimulationRunner[] m_BaseRunner;
    /// <summary>
    /// Pitcher-of-record tracking: PitcherStateCheckOutCount and PitcherStateCheckScore set and
    /// clear these as leads change, and GameResult hands them to both teams.
    /// </summary>
    public SimulPlayerInfo m_winPitcher;
    public SimulPlayerInfo m_losePitcher;
    public List<SimulPlayerInfo> m_holdPitcher;
    /// <summary>
    /// First batter whose RBI gives the batting side the lead; it is set only while empty and is
    /// cleared whenever the score becomes tied.
    /// </summary>
    public SimulPlayerInfo m_winningHitBatter;
    public AISimulationDataReader m_aiSimulData;
    /// <summary>
    /// True after BatterSimulation finishes a full plate appearance, and false when a steal attempt
    /// used up the call instead.
    /// </summary>
    public bool m_turn;
    /// <summary>
    /// Fence distance of the home team's ground, set by SetGroundLength; OnHit scores any batted
    /// ball carrying past it as a home run.
    /// </summary>
    private float m_GroundLength;
    public TEAM_LEAGUE m_eLeague;
    /// <summary>
    /// Per-game tallies of outcomes (strikeouts, steals, flies, grounders, walks, hits, runs,
    /// at-bats, double plays and tag-up outs). The outcome methods increment them and Init sets
    /// them back to zero.
    /// </summary>
    private int m_so;
    private int m_sb;
    private int m_sbx;
    private int m_if;
    private int m_of;
    private int m_gb;
    private int m_bb;
    private int m_h;
    private int m_r;
    private int m_ab;
    private int m_dp;
    private int m_as;
    /// <summary>
    /// Allocates the three base slots, both teams and the pitcher-record holders here, so Init can
    /// call Init and Clear on them without null checks.
    /// </summary>
    public AISimulationManager()
    {
        this.m_Inning = 1;
        this.m_bInningStart = true;
        this.m_BallPos = Vector3.zero;
        this.m_BaseRunner = new AISimulationRunner[3];
        this.m_BaseRunner[0] = new AISimulationRunner();
        this.m_BaseRunner[1] = new AISimulationRunner();
        this.m_BaseRunner[2] = new AISimulationRunner();
        this.m_holdPitcher = new List<SimulPlayerInfo>();
        this.m_winPitcher = new SimulPlayerInfo();
        this.m_losePitcher = new SimulPlayerInfo();
        this.m_winningHitBatter = new SimulPlayerInfo();
        this.m_Team = new AISimulationTeam[2];
        this.m_Team[0] = new AISimulationTeam();
        this.m_Team[1] = new AISimulationTeam();
    }
    private void Start()
    {
    }
    private void Update()
    {
    }
    /// <summary>
    /// Picks the game MVP from the leading team only: it computes each candidate's points for
    /// today, gathers starters, bench, starting pitcher and relievers into one list, sorts it and
    /// returns the entry PlayerGameGPRankComparer ranks first.
    /// </summary>
    public PlayerCard GetMVP()
    {
        AISimulationTeam aISimulationTeam = null;
        // A tie goes to the else branch, so on equal scores the MVP is taken from the away team,
        // m_Team[0].
        if (this.m_Team[1].m_Score > this.m_Team[0].m_Score)
        {
            aISimulationTeam = this.m_Team[1];
        }
        else
        {
            aISimulationTeam = this.m_Team[0];
        }
        List<PlayerCard> list = new List<PlayerCard>();
        for (int i = 0; i < aISimulationTeam.m_BatterLineup.Length; i++)
        {
            // Points are computed on each card before it is added to the list, so the comparer
            // ranks fresh values rather than ones left from an earlier game.
            aISimulationTeam.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecord().CalcBatterGongPoint();
            list.Add(aISimulationTeam.m_BatterLineup[i].GetPlayerCardInfo());
        }
        // Five bench batters are read for most teams and six when the chosen team's league is NL;
        // m_BatterSub must hold at least that many entries or the loop throws.
        int num = 5;
        if (aISimulationTeam.m_eLeague == TEAM_LEAGUE.NL)
        {
            num = 6;
        }
        for (int j = 0; j < num; j++)
        {
            aISimulationTeam.m_BatterSub[j].GetPlayerCardInfo().GetTodayRecord().CalcBatterGongPoint();
            list.Add(aISimulationTeam.m_BatterSub[j].GetPlayerCardInfo());
        }
        aISimulationTeam.m_Pitcher.GetPlayerCardInfo().GetTodayRecord().CalcPitcherGongPoint();
        list.Add(aISimulationTeam.m_Pitcher.GetPlayerCardInfo());
        for (int k = 0; k < aISimulationTeam.m_PitcherSub.Length; k++)
        {
            aISimulationTeam.m_PitcherSub[k].GetPlayerCardInfo().GetTodayRecord().CalcPitcherGongPoint();
            list.Add(aISimulationTeam.m_PitcherSub[k].GetPlayerCardInfo());
        }
        // Sorting is in place and list[0] is returned, so a roster with no cards at all would
        // throw here; every shown path adds at least the starting pitcher.
        list.Sort(new PlayerGameGPRankComparer());
        return list[0];
    }
    /// <summary>
    /// Reports a finished game only while m_IsGameOn, from the ninth inning on, and only right at
    /// three outs: after a top half when home leads, or after a bottom half when away leads.
    /// </summary>
    public bool IsGameEndCheck()
    {
        if (this.m_IsGameOn && this.m_Inning >= 9 && this.m_OutCount == 3)
        {
            if (this.m_InningType == INNING_TYPE.eIT_TOP)
            {
                if (this.m_Team[1].m_Score > this.m_Team[0].m_Score)
                {
                    return true;
                }
            }
            else if (this.m_Team[1].m_Score < this.m_Team[0].m_Score)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Searches the away team and then the home team, returning the first player GetPlayer finds
    /// for the card ID, or null when neither team has it.
    /// </summary>
    private AISimulationPlayer FindPlayerCardData(uint cardID)
    {
        AISimulationPlayer aISimulationPlayer = null;
        for (int i = 0; i < this.m_Team.Length; i++)
        {
            aISimulationPlayer = this.m_Team[i].GetPlayer(cardID);
            if (aISimulationPlayer != null)
            {
                return aISimulationPlayer;
            }
        }
        return null;
    }
    /// <summary>
    /// Resets every per-game field to a fresh top of the first inning with empty bases, zero
    /// counts, cleared pitcher records and tallies, and re-initialised teams; the team UIDs and
    /// m_Type are not touched.
    /// </summary>
    public void Init()
    {
        this.m_IsGameOn = false;
        this.m_IsGameStart = false;
        this.m_IsMyHomeGround = false;
        this.m_Ground = 0u;
        this.m_PlayCount = 0;
        this.m_bHandPlay = false;
        this.m_TextBroadCast = false;
        this.m_ChancePlayCancel = false;
        this.m_IsMyTeamMatch = false;
        this.m_BaseRunner[0].Init();
        this.m_BaseRunner[1].Init();
        this.m_BaseRunner[2].Init();
        this.m_Inning = 1;
        this.m_OutCount = 0;
        this.m_StrikeCount = 0;
        this.m_BallCount = 0;
        this.m_turn = false;
        this.m_InningType = INNING_TYPE.eIT_TOP;
        // Pitcher-of-record holders are cleared rather than replaced, so objects created in the
        // constructor are reused across games.
        this.m_holdPitcher.Clear();
        this.m_winPitcher.Clear();
        this.m_losePitcher.Clear();
        this.m_winningHitBatter.Clear();
        for (int i = 0; i < 2; i++)
        {
            this.m_Team[i].Init();
        }
        this.m_so = 0;
        this.m_sb = 0;
        this.m_sbx = 0;
        this.m_if = 0;
        this.m_of = 0;
        this.m_gb = 0;
        this.m_bb = 0;
        this.m_h = 0;
        this.m_r = 0;
        this.m_ab = 0;
        this.m_dp = 0;
        this.m_as = 0;
        this.m_bInningStart = true;
    }
    /// <summary>
    /// Attaches a broadcast scene to a game whose teams are already set up: it does not call Init,
    /// and it relies on the team UIDs already being stored so m_IsMyTeamMatch and SetGroundLength
    /// can read them.
    /// </summary>
    public void Initialize(TextBroadCastSceneManager TextBroadCastSceneManager)
    {
        this.m_IsGameOn = true;
        this.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
        this.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;
        this.m_TextBroadCastSceneManager = TextBroadCastSceneManager;
        this.m_aiSimulData = GlobalData.GetLevelManager().m_AISimulationData;
        uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
        // The game counts as my team's match when either side's UID equals the stored UID of my
        // team; that gates logging in substitutions and saving in SaveOnGameData.
        this.m_IsMyTeamMatch = ((this.m_Team[1].m_UID == teamUID || this.m_Team[0].m_UID == teamUID) ? true : false);
        this.SetGroundLength();
    }
    /// <summary>
    /// Sets up a headless game: it resets state through Init, assigns UIDs and home/away roles,
    /// builds both rosters with the given rotation indices, and reads the home ground length.
    /// </summary>
    public void Initialize(byte homeTeam, byte awayTeam, int homeRot, int awayRot)
    {
        this.Init();
        this.m_IsGameOn = true;
        this.m_Team[1].m_UID = homeTeam;
        this.m_Team[0].m_UID = awayTeam;
        this.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
        this.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;
        // The league comes from the home team, and the same value is passed to both teams' roster
        // setup.
        this.m_eLeague = Utility.GetLeague(homeTeam);
        // Network battle mode builds rosters through TeamPlayerSetting_Network; otherwise the
        // local TeamPlayerSetting path is used.
        if (GlobalData.g_bNetworkBattleMode)
        {
            this.m_Team[1].TeamPlayerSetting_Network(homeRot, this.m_eLeague);
            this.m_Team[0].TeamPlayerSetting_Network(awayRot, this.m_eLeague);
        }
        else
        {
            this.m_Team[1].TeamPlayerSetting(homeRot, this.m_eLeague);
            this.m_Team[0].TeamPlayerSetting(awayRot, this.m_eLeague);
        }
        // Clearing the scene manager makes every broadcast and scoreboard call in the simulation
        // skip, which is what keeps Simulation headless.
        this.m_TextBroadCastSceneManager = null;
        this.m_aiSimulData = GlobalData.GetLevelManager().m_AISimulationData;
        uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
        this.m_IsMyTeamMatch = ((homeTeam == teamUID || awayTeam == teamUID) ? true : false);
        // m_Type is read here but is not reset by Init, so the caller sets it before this call;
        // chance mode gets a play count of 999.
        if (this.m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE)
        {
            this.m_PlayCount = 999;
        }
        else if (this.m_Type == eGAME_PLAY_TYPE.eGPT_ALL)
        {
            this.m_bHandPlay = true;
        }
        this.SetGroundLength();
    }
    /// <summary>
    /// Maps the half-inning to whether my side bats: in the top half my team bats when it is not at
    /// its home ground, and in the bottom half when it is.
    /// </summary>
    public bool IsMyTeamAttack()
    {
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            if (!GlobalData.IsMyHomeGround())
            {
                return true;
            }
        }
        else if (GlobalData.IsMyHomeGround())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True only when the chance play has not been cancelled, the mode is attack play and my team
    /// is batting; all three must hold.
    /// </summary>
    public bool IsAttackModeAttack()
    {
        return !this.m_ChancePlayCancel && this.m_Type == eGAME_PLAY_TYPE.eGPT_ATTACK && this.IsMyTeamAttack();
    }
    /// <summary>
    /// Looks up the home team's row, then its home ground's row, and copies that ground's length.
    /// On a missing row it logs an error and returns, leaving m_GroundLength at its previous value.
    /// </summary>
    private void SetGroundLength()
    {
        BTeamTBL bTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam bTeam;
        if (!bTeamTBL.FindFromTBL(this.m_Team[1].m_UID, out bTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + this.m_Team[1].m_UID);
            return;
        }
        BCommonGroundTBL bCommonGroundTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        BCommonGround bCommonGround;
        if (!bCommonGroundTBL.FindFromTBL(bTeam.m_HomeGround, out bCommonGround))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + bTeam.m_HomeGround);
            return;
        }
        this.m_GroundLength = bCommonGround.m_Length;
    }
    /// <summary>
    /// Writes the in-progress league game only for my team's match in league mode, and only when
    /// the league simulation manager is not in auto mode.
    /// </summary>
    public void SaveOnGameData()
    {
        if (!this.m_IsMyTeamMatch)
        {
            return;
        }
        if (GlobalData.g_bLeagueMode)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type != eGAME_PLAY_TYPE.eGPT_AUTO)
            {
                GlobalData.GetLevelManager().m_GameDataStorage.WriteOnLeagueGameData();
            }
        }
        else if (GlobalData.g_bNetworkBattleMode)
        {
        }
    }
    /// <summary>
    /// Pitching changes run before batting changes, so BatterChange reads the hand of the pitcher
    /// now on the mound when choosing a pinch hitter; DisplayStateUI then shows the result.
    /// </summary>
    public void InBatterBox()
    {
        this.PitcherChange();
        this.BatterChange();
        this.DisplayStateUI();
    }
    public void SetScoreBoard()
    {
        if (this.m_TextBroadCastSceneManager == null)
        {
            return;
        }
        this.m_TextBroadCastSceneManager.m_SceneUI.UpdateScoreBoard();
        this.m_TextBroadCastSceneManager.m_SceneUI.UpdateScoreBoard();
    }
    /// <summary>
    /// Shows the defending team's current pitcher (home in the top half, away in the bottom) and
    /// refreshes the scoreboard; it does nothing without a scene manager.
    /// </summary>
    public void DisplayStateUI()
    {
        if (this.m_TextBroadCastSceneManager == null)
        {
            return;
        }
        AISimulationPlayer pitcher = null;
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            pitcher = this.m_Team[1].m_Pitcher;
            this.m_TextBroadCastSceneManager.SetPitcherInfo(pitcher);
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            pitcher = this.m_Team[0].m_Pitcher;
            this.m_TextBroadCastSceneManager.SetPitcherInfo(pitcher);
        }
        this.m_TextBroadCastSceneManager.m_SceneUI.UpdateScoreBoard();
    }
    /// <summary>
    /// Returns the fielding side, home in the top half and away in the bottom. Any other
    /// half-inning value returns null, and callers such as IsStealBase and OnHit dereference the
    /// result directly.
    /// </summary>
    public AISimulationTeam GetDefenseTeam()
    {
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            return this.m_Team[1];
        }
        if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            return this.m_Team[0];
        }
        return null;
    }
    /// <summary>
    /// Plays one step and returns false once the game is over. A steal attempt, made or not, takes
    /// the whole step and the batter stays up; otherwise the batter's outcome is resolved, the
    /// pitch count is booked, the lineup advances, and a third out switches the half-inning.
    /// </summary>
    public bool BatterSimulation()
    {
        AISimulationPlayer aISimulationPlayer;
        AISimulationPlayer aISimulationPlayer2;
        // The inning-start broadcast is sent once, before the first batter of each half-inning,
        // and the flag is cleared so later batters in the same half do not repeat it.
        if (this.m_bInningStart)
        {
            if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.INNING_START, BROADECAST_SUB_TYPE.NONE);
            }
            this.m_bInningStart = false;
        }
        if (this.m_TextBroadCastSceneManager != null)
        {
            this.m_TextBroadCastSceneManager.m_SceneUI.BatterAppear();
        }
        // The batter comes from the batting team's current lineup slot and the pitcher is the
        // fielding team's current pitcher; an unknown half-inning leaves both null and the calls
        // below would fail.
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            aISimulationPlayer = this.m_Team[0].GetCurrBatter();
            aISimulationPlayer2 = this.m_Team[1].m_Pitcher;
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            aISimulationPlayer = this.m_Team[1].GetCurrBatter();
            aISimulationPlayer2 = this.m_Team[0].m_Pitcher;
        }
        else
        {
            aISimulationPlayer = null;
            aISimulationPlayer2 = null;
        }
        // IsStealBase returns true if any steal was attempted, and then the plate appearance is
        // skipped for this step.
        if (!this.IsStealBase(aISimulationPlayer2))
        {
            // Order matters: a forced opponent hit is tried first and books its own hit and runner
            // moves inside IsOpponentForceHit, then strikeout, then walk, and only if all fail
            // does OnHit resolve a batted ball.
            if (this.IsOpponentForceHit(aISimulationPlayer, aISimulationPlayer2))
            {
            }
            else if (this.IsStrikeOut(aISimulationPlayer, aISimulationPlayer2))
            {
                aISimulationPlayer.AddBatterSO();
                aISimulationPlayer2.AddPitcherSO();
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_STRIKEOUT, BROADECAST_SUB_TYPE.NONE);
                    if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.STRIKEOUT);
                    }
                }
                this.AddOut();
            }
            else if (this.IsBaseOnBalls(aISimulationPlayer, aISimulationPlayer2))
            {
                aISimulationPlayer.AddBatterBB();
                aISimulationPlayer2.AddPitcherBB();
                // AddBall adds to the batting team's walk total; OnBaseOnBallsRunnerAdvance then
                // moves the runners forced by the walk.
                this.AddBall();
                if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY && this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.BASEONBALL);
                }
                this.OnBaseOnBallsRunnerAdvance(aISimulationPlayer, aISimulationPlayer2);
            }
            else
            {
                this.OnHit(aISimulationPlayer, aISimulationPlayer2);
            }
            // Unity's integer Random.Range excludes its upper bound, so the pitch count is 1 to
            // max-1. Example: num 6 gives strikes in 0..5; a roll of 4 is capped to 3, and balls
            // become 6 - 3 = 3.
            int num = UnityEngine.Random.Range(1, this.m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_AB_PITCHING_COUNT_MAX));
            aISimulationPlayer2.GetPlayerCardInfo().AddTodayRecord(PLAYERCARD_RECORD.PITCHCOUNT, num);
            this.m_StrikeCount = UnityEngine.Random.Range(0, num);
            if (this.m_StrikeCount > 3)
            {
                this.m_StrikeCount = 3;
            }
            // Balls are computed after the strike cap, so the two displayed counts add up to the
            // pitch count unless the ball cap of 4 also applies.
            this.m_BallCount = num - this.m_StrikeCount;
            if (this.m_BallCount > 4)
            {
                this.m_BallCount = 4;
            }
            // Pitcher fatigue is charged with the full pitch count after the outcome, so pitches
            // thrown to a batter who scored runs still count against the pitcher who faced him.
            this.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_THROW, num);
            this.DisplayStateUI();
            // Only the batting team's lineup advances, which is why a steal step, which skips this
            // block, leaves the same batter up next time.
            if (this.m_InningType == INNING_TYPE.eIT_TOP)
            {
                this.m_Team[0].AddNextLineUp();
            }
            else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                this.m_Team[1].AddNextLineUp();
            }
            this.m_ab++;
            this.m_StrikeCount = 0;
            this.m_BallCount = 0;
            // The counts are zeroed so the next DisplayStateUI starts from a fresh count.
            this.m_turn = true;
        }
        else
        {
            // In a steal step the state is still redrawn so a caught runner's out shows, but
            // m_turn stays false to mark that no batter finished.
            this.DisplayStateUI();
            this.m_turn = false;
        }
        // The game-over test runs before the half-inning switch, so the final outs, inning and
        // bases stay as they were when the game ended.
        if (this.IsGameOver())
        {
            if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_END, BROADECAST_SUB_TYPE.NONE);
            }
            return false;
        }
        // Third out: the top half turns into the bottom of the same inning, while the bottom half
        // moves to the next inning's top; bases and outs are then cleared and the inning-start
        // flag rearmed.
        if (this.m_OutCount == 3)
        {
            if (this.m_InningType == INNING_TYPE.eIT_TOP)
            {
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.INNING_END, BROADECAST_SUB_TYPE.NONE);
                }
                this.m_InningType = INNING_TYPE.eIT_BOTTOM;
            }
            else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.INNING_END, BROADECAST_SUB_TYPE.NONE);
                }
                this.m_Inning++;
                this.m_InningType = INNING_TYPE.eIT_TOP;
            }
            this.m_BaseRunner[0].Init();
            this.m_BaseRunner[1].Init();
            this.m_BaseRunner[2].Init();
            this.m_OutCount = 0;
            this.m_bInningStart = true;
            // The turn-change flag lets UpdateScoreBoard raise the network inning alarm when that
            // option is on.
            this.UpdateScoreBoard(true, false);
        }
        return true;
    }
    /// <summary>
    /// Refreshes the scoreboard and unfocuses the home team. In network battle mode on a turn
    /// change with the inning alarm enabled, it also stops the broadcast and AI play, then either
    /// shows the chance-play popup (vibrating first if vibration is on) or flags the network alarm
    /// for later.
    /// </summary>
    public void UpdateScoreBoard(bool bTurnChangeOrStart = false, bool bPlayToTBC = false)
    {
        if (this.m_TextBroadCastSceneManager != null)
        {
            this.m_TextBroadCastSceneManager.m_SceneUI.UpdateScoreBoard();
            this.m_TextBroadCastSceneManager.m_SceneUI.ActiveFocusHomeTeam(false);
            if (GlobalData.g_bNetworkBattleMode && bTurnChangeOrStart && GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_NetworkInningAlarm)
            {
                this.m_TextBroadCastSceneManager.m_On = false;
                GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = false;
                if (bPlayToTBC)
                {
                    if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe)
                    {
                        UnityToApp.Viration(1000);
                    }
                    this.m_TextBroadCastSceneManager.m_SceneUI.ShowChancePlayPopUp(true);
                }
                else
                {
                    this.m_TextBroadCastSceneManager.m_bNetworkdAlarm = true;
                }
            }
        }
    }
    /// <summary>
    /// Reports home and away scores and passes a win flag to each team's PlayerResult along with
    /// the pitcher and batter records; on a tie both teams receive false.
    /// </summary>
    public void GameResult(out int homeScore, out int awayScore)
    {
        homeScore = this.m_Team[1].m_Score;
        awayScore = this.m_Team[0].m_Score;
        if (homeScore > awayScore)
        {
            this.m_Team[1].PlayerResult(true, this.m_winPitcher, this.m_losePitcher, this.m_holdPitcher, this.m_winningHitBatter);
            this.m_Team[0].PlayerResult(false, this.m_winPitcher, this.m_losePitcher, this.m_holdPitcher, this.m_winningHitBatter);
        }
        else if (homeScore < awayScore)
        {
            this.m_Team[1].PlayerResult(false, this.m_winPitcher, this.m_losePitcher, this.m_holdPitcher, this.m_winningHitBatter);
            this.m_Team[0].PlayerResult(true, this.m_winPitcher, this.m_losePitcher, this.m_holdPitcher, this.m_winningHitBatter);
        }
        else
        {
            this.m_Team[1].PlayerResult(false, this.m_winPitcher, this.m_losePitcher, this.m_holdPitcher, this.m_winningHitBatter);
            this.m_Team[0].PlayerResult(false, this.m_winPitcher, this.m_losePitcher, this.m_holdPitcher, this.m_winningHitBatter);
        }
    }
    /// <summary>
    /// Plays a whole game in one call with no UI: it sets up both teams, then runs InBatterBox and
    /// BatterSimulation in turn until BatterSimulation returns false, and reports the final score.
    /// </summary>
    public void Simulation(byte homeTeam, byte awayTeam, int homeRot, int awayRot, out int homeScore, out int awayScore)
    {
        this.Initialize(homeTeam, awayTeam, homeRot, awayRot);
        this.InBatterBox();
        while (this.BatterSimulation())
        {
            this.InBatterBox();
        }
        this.GameResult(out homeScore, out awayScore);
    }
    /// <summary>
    /// Returns the home team's pitcher with the given card ID, checking the current pitcher first
    /// and then six relief slots; m_PitcherSub must hold at least six entries.
    /// </summary>
    private AISimulationPlayer GetHomeTeamPitcher(uint cardID)
    {
        if (cardID == this.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID())
        {
            return this.m_Team[1].m_Pitcher;
        }
        for (int i = 0; i < 6; i++)
        {
            if (cardID == this.m_Team[1].m_PitcherSub[i].GetPlayerCardInfo().GetCardID())
            {
                return this.m_Team[1].m_PitcherSub[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Same search as GetHomeTeamPitcher but over the away team's current pitcher and six relief
    /// slots.
    /// </summary>
    private AISimulationPlayer GetAwayTeamPitcher(uint cardID)
    {
        if (cardID == this.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID())
        {
            return this.m_Team[0].m_Pitcher;
        }
        for (int i = 0; i < 6; i++)
        {
            if (cardID == this.m_Team[0].m_PitcherSub[i].GetPlayerCardInfo().GetCardID())
            {
                return this.m_Team[0].m_PitcherSub[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Counts occupied bases, 0 to 3; GetHoldConditionOutCount uses it to size the lead that hold
    /// rules compare against.
    /// </summary>
    private int GetRunnerCount()
    {
        int num = 0;
        for (int i = 0; i < 3; i++)
        {
            if (this.m_BaseRunner[i].m_Runner != null)
            {
                num++;
            }
        }
        return num;
    }
    /// <summary>
    /// In chance mode, and only while the chance has not been cancelled, reports true when a runner
    /// stands on second or third.
    /// </summary>
    public bool IsScoringPosition()
    {
        if (this.m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE)
        {
            if (this.m_ChancePlayCancel)
            {
                return false;
            }
            if (this.m_BaseRunner[2].m_Runner != null)
            {
                return true;
            }
            if (this.m_BaseRunner[1].m_Runner != null)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Scores one run for the batting team in the current inning, credits the runner with a run,
    /// charges the pitcher stored in that base slot (not necessarily the one on the mound), then
    /// re-evaluates the pitchers of record.
    /// </summary>
    private void AddPoint(AISimulationRunner runRunner, AISimulationPlayer rbiBatter, AISimulationPlayer pitcher)
    {
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            // The top half scores for the away team and the bottom half for the home team;
            // m_Inning - 1 is the zero-based inning column.
            this.m_Team[0].AddScore(this.m_Inning - 1);
            if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.UpdateScoreBoard();
                if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.SCORE);
                }
            }
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            this.m_Team[1].AddScore(this.m_Inning - 1);
            if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.UpdateScoreBoard();
                if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.SCORE);
                }
            }
        }
        // The run and the earned charge are read from the slot before the caller clears it with
        // Init, so callers must call AddPoint before emptying the slot.
        runRunner.m_Runner.AddBatterR();
        runRunner.m_OnBasePitcher.AddPitcherR();
        // rbiBatter may be null, as in the double-play runs from OnGroundBallInField; then no
        // winning-hit batter can be recorded for that run.
        this.PitcherStateCheckScore(runRunner.m_OnBasePitcher, rbiBatter, pitcher);
    }
    /// <summary>
    /// Credits the out to the fielding team's current pitcher, increments the out count, then
    /// updates win and hold status with the new outs already counted.
    /// </summary>
    private void AddOut()
    {
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            this.m_Team[1].m_Pitcher.AddPitcherOut();
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            this.m_Team[0].m_Pitcher.AddPitcherOut();
        }
        this.m_OutCount++;
        this.PitcherStateCheckOutCount();
    }
    /// <summary>
    /// Adds to the batting team's hit total: away in the top half, home otherwise.
    /// </summary>
    private void AddHit()
    {
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            this.m_Team[0].AddHit();
        }
        else
        {
            this.m_Team[1].AddHit();
        }
    }
    /// <summary>
    /// Adds to the batting team's walk total, with the same team choice as AddHit.
    /// </summary>
    private void AddBall()
    {
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            this.m_Team[0].AddBB();
        }
        else
        {
            this.m_Team[1].AddBB();
        }
    }
    /// <summary>
    /// From the ninth inning on: after a bottom half with three outs any non-tied score ends the
    /// game; during a bottom half the game ends as soon as home leads; after a top half it ends
    /// when home already leads. Tied games keep going with no inning limit.
    /// </summary>
    private bool IsGameOver()
    {
        if (this.m_Inning >= 9)
        {
            if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                if (this.m_OutCount == 3)
                {
                    if (this.m_Team[1].m_Score != this.m_Team[0].m_Score)
                    {
                        return true;
                    }
                }
                else if (this.m_Team[1].m_Score > this.m_Team[0].m_Score)
                {
                    return true;
                }
            }
            else if (this.m_InningType == INNING_TYPE.eIT_TOP && this.m_OutCount == 3 && this.m_Team[1].m_Score > this.m_Team[0].m_Score)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Tries a steal of third and then a steal of second in the same call; each attempt is either
    /// safe, moving the runner up a slot, or caught, which clears the slot and adds an out. Returns
    /// true if either attempt happened.
    /// </summary>
    public bool IsStealBase(AISimulationPlayer pitcher)
    {
        int num = 0;
        bool flag = false;
        bool flag2 = false;
        bool flag3 = false;
        if (pitcher == null)
        {
            Debug.LogError("pitcher == null");
        }
        if (this.GetDefenseTeam().GetDefensePlayer(BPLAYER_DEF_POSITION.eBPDP_CATCHER) == null)
        {
            Debug.LogError("eBPDP_CATCHER == null");
        }
        // The fielding team's catcher supplies the throw stat that both steal checks compare
        // against; a missing catcher is logged but still dereferenced here.
        float sBThrowStat = this.GetDefenseTeam().GetDefensePlayer(BPLAYER_DEF_POSITION.eBPDP_CATCHER).GetSBThrowStat();
        // A steal of third is tried only with a runner on second and third open, when the runner's
        // speed meets the fast threshold and a 0..99 roll is under the try percentage.
        if (this.m_BaseRunner[1].m_Runner != null && this.m_BaseRunner[2].m_Runner == null)
        {
            num = UnityEngine.Random.Range(0, 100);
            if (this.m_BaseRunner[1].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= (float)this.m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_3BASE_SB_FAST_RUN) && (float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_3BASE_SB_FAST_RUN_TRY))
            {
                flag3 = true;
            }
        }
        if (flag3)
        {
            this.m_BaseRunner[1].m_Runner.AddBatterTrySB();
            bool flag4 = false;
            num = UnityEngine.Random.Range(0, 100);
            // Success depends on catcher throw minus runner base-running. Example: throw 50 and
            // running 70 give -20, which falls in the -40..-10 band and uses that band's
            // percentage. A difference outside -70..56 never succeeds, so the runner is caught.
            float num2 = sBThrowStat - this.m_BaseRunner[1].m_Runner.GetBaseRunningStat();
            if (num2 >= -70f && num2 < -40f)
            {
                if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_M70TOM40_RUNNER))
                {
                    flag4 = true;
                }
            }
            else if (num2 >= -40f && num2 < -10f)
            {
                if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_M40TOM10_RUNNER))
                {
                    flag4 = true;
                }
            }
            else if (num2 >= -10f && num2 < 20f)
            {
                if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_M10TO20_RUNNER))
                {
                    flag4 = true;
                }
            }
            else if (num2 >= 20f && num2 < 40f)
            {
                if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_20TO40_RUNNER))
                {
                    flag4 = true;
                }
            }
            else if (num2 >= 40f && num2 <= 56f && (float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_40TO56_RUNNER))
            {
                flag4 = true;
            }
            // A safe steal moves both the runner and his charged pitcher from second to third
            // before second is cleared, so a later run is still charged to the pitcher who put him
            // on.
            if (flag4)
            {
                this.m_sb++;
                if (this.m_TextBroadCastSceneManager != null && GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.STEAL);
                }
                this.m_BaseRunner[1].m_Runner.AddBatterSB();
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                this.m_BaseRunner[1].Init();
            }
            else
            {
                this.m_sbx++;
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroudCastSteal(2, this.m_BaseRunner[1].m_Runner, TEXT_COLOR_TYPE.eTCT_STEAL_OUT);
                }
                this.m_BaseRunner[1].Init();
                this.AddOut();
            }
            flag = true;
        }
        // A caught steal of third can be the third out, and then no steal of second is tried.
        if (this.m_OutCount == 3)
        {
            return true;
        }
        // A steal of second needs a runner on first and second open. After a safe steal of third,
        // second is empty, so one call can hold both attempts.
        if (this.m_BaseRunner[0].m_Runner != null && this.m_BaseRunner[1].m_Runner == null)
        {
            num = UnityEngine.Random.Range(0, 100);
            if (this.m_BaseRunner[0].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= (float)this.m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_2BASE_SB_FAST_RUN))
            {
                // Fast runners use the fast try percentage and everyone else the slow one, so even
                // slow runners can still try to steal second.
                if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_2BASE_SB_FAST_RUN_TRY))
                {
                    flag2 = true;
                }
            }
            else if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_2BASE_SB_SLOW_RUN_TRY))
            {
                flag2 = true;
            }
        }
        if (flag2)
        {
            this.m_BaseRunner[0].m_Runner.AddBatterTrySB();
            bool flag5 = false;
            num = UnityEngine.Random.Range(0, 100);
            // A runner whose base-running is at least the catcher's throw uses the runner-favoured
            // success percentage; otherwise the catcher-favoured one.
            if (sBThrowStat <= this.m_BaseRunner[0].m_Runner.GetBaseRunningStat())
            {
                if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_BETTER_RUNNER))
                {
                    flag5 = true;
                }
            }
            else if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SB_BETTER_CATCHER))
            {
                flag5 = true;
            }
            if (flag5)
            {
                this.m_sb++;
                if (this.m_TextBroadCastSceneManager != null && GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.STEAL);
                }
                this.m_BaseRunner[0].m_Runner.AddBatterSB();
                this.m_BaseRunner[1].m_Runner = this.m_BaseRunner[0].m_Runner;
                this.m_BaseRunner[1].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                this.m_BaseRunner[0].Init();
            }
            else
            {
                this.m_sbx++;
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroudCastSteal(1, this.m_BaseRunner[0].m_Runner, TEXT_COLOR_TYPE.eTCT_STEAL_OUT);
                }
                this.m_BaseRunner[0].Init();
                this.AddOut();
            }
            flag = true;
        }
        return flag;
    }
    /// <summary>
    /// Only when my team is not batting, and only in innings 5, 6 and 7, may force a hit for the
    /// batting side; any other inning leaves the chance at 0 and the method returns false.
    /// </summary>
    public bool IsOpponentForceHit(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        if (this.IsMyTeamAttack())
        {
            return false;
        }
        // Three independent 0..99 rolls: one against the per-out chance, one against the inning's
        // overall chance, and one to pick the hit type.
        int num = UnityEngine.Random.Range(0, 100);
        int num2 = UnityEngine.Random.Range(0, 100);
        int num3 = UnityEngine.Random.Range(0, 100);
        float num4 = 0f;
        float num10 = 0f;
        float num11 = 0f;
        float num12 = 0f;
        float num5 = 0f;
        float num6 = 0f;
        float num9 = 0f;
        // Forced hits use fixed geometry instead of OnHit's random landing: singles at angle 0 and
        // distance 60, doubles at 15 and 80, triples at 44 and 94.
        float num20 = 60f;
        float num19 = 15f;
        float num21 = 80f;
        float num18 = 44f;
        float num17 = 94f;
        // Each inning has its own table rows; the per-out chance depends on the current out count,
        // 0 to 2.
        if (this.m_Inning == 5)
        {
            if (this.m_OutCount == 0)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_0OUT_FORCE_HIT);
            }
            else if (this.m_OutCount == 1)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_1OUT_FORCE_HIT);
            }
            else if (this.m_OutCount == 2)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_2OUT_FORCE_HIT);
            }
            num10 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT);
            num11 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_1B);
            num12 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_2B);
            num5 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_3B);
            num6 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_5INNING_FORCE_HIT_HR);
        }
        else if (this.m_Inning == 6)
        {
            if (this.m_OutCount == 0)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_0OUT_FORCE_HIT);
            }
            else if (this.m_OutCount == 1)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_1OUT_FORCE_HIT);
            }
            else if (this.m_OutCount == 2)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_2OUT_FORCE_HIT);
            }
            num10 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT);
            num11 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_1B);
            num12 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_2B);
            num5 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_3B);
            num6 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_6INNING_FORCE_HIT_HR);
        }
        else if (this.m_Inning == 7)
        {
            if (this.m_OutCount == 0)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_0OUT_FORCE_HIT);
            }
            else if (this.m_OutCount == 1)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_1OUT_FORCE_HIT);
            }
            else if (this.m_OutCount == 2)
            {
                num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_2OUT_FORCE_HIT);
            }
            num10 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT);
            num11 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_1B);
            num12 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_2B);
            num5 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_3B);
            num6 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OPP_7INNING_FORCE_HIT_HR);
        }
        // Both gates must pass. Example: a per-out chance of 20 and an overall chance of 50 pass
        // for rolls 12 and 30, but a second roll of 55 fails.
        if (num < num4 && num2 < num10)
        {
            // The type roll is compared against running sums of the single, double, triple and
            // home run percentages. Example: 40, 30, 20 and 10 map rolls 0..39 to a single, 40..69
            // to a double, 70..89 to a triple and 90..99 to a home run.
            if (num3 < num11)
            {
                // Rotating forward by the angle around the vertical axis turns the angle and
                // distance into a ground position, which the runner-advance methods use to find
                // nearby fielders.
                Quaternion rotation = Quaternion.AngleAxis(num9, Vector3.up);
                Vector3 vector = Vector3.forward * num20;
                vector = rotation * vector;
                this.OnSingleHitRunnerAdvance(batter, pitcher, num9, num20, vector);
            }
            else if (num3 < num11 + num12)
            {
                Quaternion rotation = Quaternion.AngleAxis(num19, Vector3.up);
                Vector3 vector = Vector3.forward * num21;
                vector = rotation * vector;
                this.OnDoubleHitRunnerAdvance(batter, pitcher, num19, num21, vector);
            }
            else if (num3 < num11 + num12 + num5)
            {
                Quaternion rotation = Quaternion.AngleAxis(num18, Vector3.up);
                Vector3 vector = Vector3.forward * num17;
                vector = rotation * vector;
                this.OnTripleHitRunnerAdvance(batter, pitcher, num18, num17, vector);
            }
            else if (num3 < num11 + num12 + num5 + num6)
            {
                this.OnHomeRunRunnerAdvance(batter, pitcher);
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Decides a strikeout from the pitcher's strikeout stat minus the batter's contact against
    /// this pitcher's hand, using four 30-point bands from -60 to 60 with one percentage each; a
    /// difference outside that range never strikes out.
    /// </summary>
    public bool IsStrikeOut(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        bool flag = false;
        // The pitcher is treated as left-handed for two hand values, and that flag picks which
        // contact stat the batter uses.
        if (pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH || pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH)
        {
            flag = true;
        }
        int num = UnityEngine.Random.Range(0, 100);
        // Example: strikeout stat 70 against contact 55 gives 15, which falls in the 0..30 band,
        // so a roll under that band's percentage is a strikeout.
        float num2 = pitcher.GetStrikeOutStat() - batter.GetBatterContact(flag);
        if (num2 >= -60f && num2 < -30f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SO_M60TOM30_BATTER))
            {
                this.m_so++;
                return true;
            }
        }
        else if (num2 >= -30f && num2 < 0f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SO_M30TO0_BATTER))
            {
                this.m_so++;
                return true;
            }
        }
        else if (num2 >= 0f && num2 < 30f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SO_0TO30_BATTER))
            {
                this.m_so++;
                return true;
            }
        }
        else if (num2 >= 30f && num2 <= 60f && (float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_SO_30TO60_BATTER))
        {
            this.m_so++;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same banded test as IsStrikeOut, but with the pitcher's walk stat against the batter's
    /// contact; a difference outside -60..60 never gives a walk.
    /// </summary>
    public bool IsBaseOnBalls(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        bool flag = false;
        if (pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH || pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH)
        {
            flag = true;
        }
        int num = UnityEngine.Random.Range(0, 100);
        float num2 = pitcher.GetBaseOnBallsStat() - batter.GetBatterContact(flag);
        if (num2 >= -60f && num2 < -30f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BB_M60TOM30_BATTER))
            {
                this.m_bb++;
                return true;
            }
        }
        else if (num2 >= -30f && num2 < 0f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BB_M30TO0_BATTER))
            {
                this.m_bb++;
                return true;
            }
        }
        else if (num2 >= 0f && num2 < 30f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BB_0TO30_BATTER))
            {
                this.m_bb++;
                return true;
            }
        }
        else if (num2 >= 30f && num2 <= 60f && (float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BB_30TO60_BATTER))
        {
            this.m_bb++;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Resolves a ball in play. It rolls a carry distance and a spray angle, turns a carry past the
    /// fence into a home run, and otherwise may force an out or a hit by the batter-versus-pitcher
    /// gap; failing that, the landing point and fielder positions decide between hit and out.
    /// </summary>
    public void OnHit(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        bool flag = false;
        // Pitcher hand flag, the same test BatterChange calls leftPitcher; it selects the batter's
        // contact and length stats.
        if (pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH || pitcher.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH)
        {
            flag = true;
        }
        bool flag2 = false;
        // Batter hand flag for two hand values; later it mirrors the spray angle by negating it.
        if (batter.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH || batter.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_RTLH)
        {
            flag2 = true;
        }
        int num = 0;
        float num2 = 0f;
        float num3 = 0f;
        float num4 = 0f;
        float num5 = 0f;
        // Batter length minus pitcher length picks the distance weights: above 20 uses the
        // batter-favoured table, -20 to 20 the even one, and below -20 the pitcher-favoured one.
        float num6 = batter.GetBatterLength(flag) - pitcher.GetPitcherLength();
        if (num6 > 20f)
        {
            num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_BATTER_SHORT);
            // Weights are made cumulative. Example: short 30 and mid 50 give 30 and 80, so rolls
            // 0..29 are short, 30..79 mid and 80..99 long.
            num5 = num4 + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_BATTER_MID);
        }
        else if (num6 >= -20f)
        {
            num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_SAME_SHORT);
            num5 = num4 + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_SAME_MID);
        }
        else
        {
            num4 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_PITCHER_SHORT);
            num5 = num4 + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_BETTER_PITCHER_MID);
        }
        num = UnityEngine.Random.Range(0, 100);
        if ((float)num < num4)
        {
            // Unity's float Random.Range includes its upper bound, and 1 is added to each table
            // maximum, so the carry can exceed the listed maximum by up to 1.
            num3 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_SHORT_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_SHORT_MAX) + 1f);
        }
        else if ((float)num < num5)
        {
            num3 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_MID_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_MID_MAX) + 1f);
        }
        else
        {
            num3 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_LONG_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_LONG_MAX) + 1f);
        }
        // Batter power picks five weights for the distance correction. Each 10-point band from 40
        // upward has its own set, and below 40 the five keys keep the initial value set here.
        AI_SIMULATION_DATA aI_SIMULATION_DATA = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        AI_SIMULATION_DATA aI_SIMULATION_DATA2 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        AI_SIMULATION_DATA aI_SIMULATION_DATA3 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        AI_SIMULATION_DATA aI_SIMULATION_DATA4 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        AI_SIMULATION_DATA aI_SIMULATION_DATA5 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
        if (batter.BatterPower() >= 90f)
        {
            aI_SIMULATION_DATA = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_DECREASE;
            aI_SIMULATION_DATA2 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_DECREASE;
            aI_SIMULATION_DATA3 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MIDDLE;
            aI_SIMULATION_DATA4 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_INCREASE;
            aI_SIMULATION_DATA5 = AI_SIMULATION_DATA.eASD_Y_REVISION_100_UNDER_MAX_INCREASE;
        }
        else if (batter.BatterPower() >= 80f)
        {
            aI_SIMULATION_DATA = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MAX_DECREASE;
            aI_SIMULATION_DATA2 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_DECREASE;
            aI_SIMULATION_DATA3 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MIDDLE;
            aI_SIMULATION_DATA4 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_INCREASE;
            aI_SIMULATION_DATA5 = AI_SIMULATION_DATA.eASD_Y_REVISION_90_UNDER_MAX_INCREASE;
        }
        else if (batter.BatterPower() >= 70f)
        {
            aI_SIMULATION_DATA = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MAX_DECREASE;
            aI_SIMULATION_DATA2 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_DECREASE;
            aI_SIMULATION_DATA3 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MIDDLE;
            aI_SIMULATION_DATA4 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_INCREASE;
            aI_SIMULATION_DATA5 = AI_SIMULATION_DATA.eASD_Y_REVISION_80_UNDER_MAX_INCREASE;
        }
        else if (batter.BatterPower() >= 60f)
        {
            aI_SIMULATION_DATA = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MAX_DECREASE;
            aI_SIMULATION_DATA2 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_DECREASE;
            aI_SIMULATION_DATA3 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MIDDLE;
            aI_SIMULATION_DATA4 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_INCREASE;
            aI_SIMULATION_DATA5 = AI_SIMULATION_DATA.eASD_Y_REVISION_70_UNDER_MAX_INCREASE;
        }
        else if (batter.BatterPower() >= 50f)
        {
            aI_SIMULATION_DATA = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MAX_DECREASE;
            aI_SIMULATION_DATA2 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_DECREASE;
            aI_SIMULATION_DATA3 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MIDDLE;
            aI_SIMULATION_DATA4 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_INCREASE;
            aI_SIMULATION_DATA5 = AI_SIMULATION_DATA.eASD_Y_REVISION_60_UNDER_MAX_INCREASE;
        }
        else if (batter.BatterPower() >= 40f)
        {
            aI_SIMULATION_DATA = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MAX_DECREASE;
            aI_SIMULATION_DATA2 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_DECREASE;
            aI_SIMULATION_DATA3 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MIDDLE;
            aI_SIMULATION_DATA4 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_INCREASE;
            aI_SIMULATION_DATA5 = AI_SIMULATION_DATA.eASD_Y_REVISION_50_UNDER_MAX_INCREASE;
        }
        float num7 = 0f;
        float num8 = 0f;
        float num9 = 0f;
        // A float roll from 0 to 100 is compared against running sums of the five weights to
        // choose one of five correction ranges, from max decrease to max increase.
        float num10 = UnityEngine.Random.Range(0f, 100f);
        if (num10 < this.m_aiSimulData.GetData(aI_SIMULATION_DATA))
        {
            num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_DECREASE_MIN);
            num9 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_DECREASE_MAX);
        }
        else if (num10 < this.m_aiSimulData.GetData(aI_SIMULATION_DATA) + this.m_aiSimulData.GetData(aI_SIMULATION_DATA2))
        {
            num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_DECREASE_MIN);
            num9 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_DECREASE_MAX);
        }
        else if (num10 < this.m_aiSimulData.GetData(aI_SIMULATION_DATA) + this.m_aiSimulData.GetData(aI_SIMULATION_DATA2) + this.m_aiSimulData.GetData(aI_SIMULATION_DATA3))
        {
            num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MIDDLE_MIN);
            num9 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MIDDLE_MAX);
        }
        else if (num10 < this.m_aiSimulData.GetData(aI_SIMULATION_DATA) + this.m_aiSimulData.GetData(aI_SIMULATION_DATA2) + this.m_aiSimulData.GetData(aI_SIMULATION_DATA3) + this.m_aiSimulData.GetData(aI_SIMULATION_DATA4))
        {
            num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_INCREASE_MIN);
            num9 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_INCREASE_MAX);
        }
        else
        {
            num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_INCREASE_MIN);
            num9 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_Y_REVISION_MAX_INCREASE_MAX);
        }
        // The chosen range's random offset is added to the carry, which is clamped at 0 so a large
        // decrease cannot put the ball behind the plate.
        num10 = UnityEngine.Random.Range(num7, num9);
        num3 += num10;
        if ((double)num3 < 0.0)
        {
            num3 = 0f;
        }
        num7 = 0f;
        num8 = 0f;
        // The infield length splits the direction weights into infield and outfield sets, and the
        // batter's contact against the contact threshold picks the higher or lower set within
        // each.
        if (num3 <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_RENGTH))
        {
            if (batter.GetBatterContact(flag) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CONTACT))
            {
                num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_OVER_RIGHT);
                num8 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_OVER_CENTER);
            }
            else
            {
                num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_UNDER_RIGHT);
                num8 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_INFIELD_CONTACT_UNDER_CENTER);
            }
        }
        else if (batter.GetBatterContact(flag) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CONTACT))
        {
            num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_OVER_RIGHT);
            num8 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_OVER_CENTER);
        }
        else
        {
            num7 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_UNDER_RIGHT);
            num8 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_OUTFIELD_CONTACT_UNDER_CENTER);
        }
        // Pitcher strikeout stat minus batter contact picks the spray family: 20 or more uses the
        // push bands, -20 to 20 the center bands, and below -20 the pull bands. Right and center
        // weights are cumulative, with left taking the rest.
        float num11 = pitcher.GetStrikeOutStat() - batter.GetBatterContact(flag);
        num = UnityEngine.Random.Range(0, 100);
        if (num11 >= 20f)
        {
            if ((float)num < num7)
            {
                // One bound of this range is the literal 46 rather than a table value; the
                // pull-left range below likewise starts at the literal -45.
                num4 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_RIGHT_MIN), 46f);
            }
            else if ((float)num < num7 + num8)
            {
                num4 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_CENTER_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_CENTER_MAX) + 1f);
            }
            else
            {
                num4 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_LEFT_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PUSH_LEFT_MAX) + 1f);
            }
        }
        else if (num11 >= -20f)
        {
            if ((float)num < num7)
            {
                num4 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_RIGHT_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_RIGHT_MAX) + 1f);
            }
            else if ((float)num < num7 + num8)
            {
                num4 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_CENTER_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_CENTER_MAX) + 1f);
            }
            else
            {
                num4 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_LEFT_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_CENTER_LEFT_MAX) + 1f);
            }
        }
        else if ((float)num < num7)
        {
            num4 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_RIGHT_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_RIGHT_MAX) + 1f);
        }
        else if ((float)num < num7 + num8)
        {
            num4 = UnityEngine.Random.Range(this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_CENTER_MIN), this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_CENTER_MAX) + 1f);
        }
        else
        {
            num4 = UnityEngine.Random.Range(-45f, this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_X_PULL_LEFT_MAX) + 1f);
        }
        // Negating the angle mirrors the spray for batters whose hand flag is set, so their pull
        // and push sides swap.
        if (flag2)
        {
            num4 *= -1f;
        }
        // Any carry past the home ground's fence length is a home run, before fielders are
        // considered.
        if (num3 > this.m_GroundLength)
        {
            this.OnHomeRunRunnerAdvance(batter, pitcher);
            return;
        }
        // The angle rotates the forward vector around the vertical axis. Example: angle 0 and
        // carry 60 give (0, 0, 60); the result is kept in m_BallPos for gizmos.
        Quaternion rotation = Quaternion.AngleAxis(num4, Vector3.up);
        Vector3 vector = Vector3.forward * num3;
        vector = rotation * vector;
        this.m_BallPos = vector;
        num = UnityEngine.Random.Range(0, 100);
        bool flag3 = false;
        bool flag4 = false;
        // The length gap from earlier also sets forced outcomes: from -60 to 0 a roll may force an
        // out, from 0 to 60 it may force a hit. Outside -60..60 neither is forced.
        if (num6 >= -60f && num6 < -30f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHOUT_M60TOM30_BATTER))
            {
                flag3 = true;
            }
        }
        else if (num6 >= -30f && num6 < 0f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_M30TO0_BATTER))
            {
                flag3 = true;
            }
        }
        else if (num6 >= 0f && num6 < 30f)
        {
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_0TO30_BATTER))
            {
                flag4 = true;
            }
        }
        else if (num6 >= 30f && num6 <= 60f && (float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_30TO60_BATTER))
        {
            flag4 = true;
        }
        // A forced out becomes an infield fly, an infield grounder or an outfield fly by running
        // sums of two percentages; the three tests together cover every roll, so this branch
        // always returns.
        if (flag3)
        {
            num = UnityEngine.Random.Range(0, 100);
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY))
            {
                this.OnFlyBallInField(batter, pitcher, num4, num3, vector);
                return;
            }
            if ((float)num >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY) && (float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY) + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_GROUND))
            {
                // A forced grounder re-rolls the carry to 0..49 at the same angle, so ground-ball
                // logic sees a short infield distance.
                num3 = (float)UnityEngine.Random.Range(0, 50);
                rotation = Quaternion.AngleAxis(num4, Vector3.up);
                vector = Vector3.forward * num3;
                vector = rotation * vector;
                this.m_BallPos = vector;
                this.OnGroundBallInField(batter, pitcher, num4, num3, vector);
                return;
            }
            if ((float)num >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_FLY) + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEOUT_INFIELD_GROUND))
            {
                this.OnFlyBallOutField(batter, pitcher, num4, num3, vector);
                return;
            }
        }
        else if (flag4)
        {
            // A forced hit needs a fielder near the landing point; with none found, the code falls
            // through to the ordinary catch logic below.
            AISimulationPlayer aISimulationPlayer = this.GetDefenseTeam().PositionNearPlayer(vector);
            if (aISimulationPlayer != null)
            {
                // Batter speed minus the fielder's average of defence, throw and position stats
                // picks single and double thresholds. Example: speed 70 against an average of 55
                // gives 15, the 0..30 band.
                float num12 = batter.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER) - (aISimulationPlayer.CommonDefence() + aISimulationPlayer.CommonThrow() + aISimulationPlayer.GetPositionStat()) / 3f;
                num = UnityEngine.Random.Range(0, 100);
                float num13 = 0f;
                float num14 = 0f;
                if (num12 >= -60f && num12 < -30f)
                {
                    num13 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M60TOM30_BATTER);
                    num14 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M60TOM30_BATTER) + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_2B_M60TOM30_BATTER);
                }
                else if (num12 >= -30f && num12 < 0f)
                {
                    num13 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M30TO0_BATTER);
                    num14 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_M30TO0_BATTER) + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_2B_M30TO0_BATTER);
                }
                else if (num12 >= 0f && num12 < 30f)
                {
                    num13 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_0TO30_BATTER);
                    num14 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_0TO30_BATTER) + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_2B_0TO30_BATTER);
                }
                else if (num12 >= 30f && num12 <= 60f)
                {
                    num13 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_30TO60_BATTER);
                    num14 = this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_1B_30TO60_BATTER) + this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_FORCEHIT_2B_30TO60_BATTER);
                }
                // Rolls under the single threshold give a single and rolls under the cumulative
                // double threshold a double; anything else is a triple. That includes a speed gap
                // outside -60..60, where both thresholds stay 0.
                if ((float)num < num13)
                {
                    this.OnSingleHitRunnerAdvance(batter, pitcher, num4, num3, vector);
                    return;
                }
                if ((float)num < num14)
                {
                    this.OnDoubleHitRunnerAdvance(batter, pitcher, num4, num3, vector);
                    return;
                }
                this.OnTripleHitRunnerAdvance(batter, pitcher, num4, num3, vector);
                return;
            }
        }
        // Without a forced outcome, whether a fielder can catch the ball at its landing point
        // decides between hit and out.
        AISimulationPlayer aISimulationPlayer2 = this.GetDefenseTeam().CatchPlayer(vector);
        // Within infield length an uncaught ball is a single; a caught one is an infield fly by
        // percentage, and otherwise a grounder.
        if (num3 <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_RENGTH))
        {
            if (aISimulationPlayer2 == null)
            {
                this.OnSingleHitRunnerAdvance(batter, pitcher, num4, num3, vector);
                return;
            }
            num = UnityEngine.Random.Range(0, 100);
            if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_FLY))
            {
                this.OnFlyBallInField(batter, pitcher, num4, num3, vector);
                return;
            }
            this.OnGroundBallInField(batter, pitcher, num4, num3, vector);
            return;
        }
        else
        {
            if (aISimulationPlayer2 == null)
            {
                // An outfield ball nobody catches may still be fielded on the bounce, which holds
                // it to a single; with no such fielder, short carries are singles and longer ones
                // become a double or triple by percentage.
                AISimulationPlayer aISimulationPlayer3 = this.GetDefenseTeam().BoundCatchPlayer(vector);
                if (aISimulationPlayer3 == null)
                {
                    if (num3 <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_1BASE_RENGTH))
                    {
                        this.OnSingleHitRunnerAdvance(batter, pitcher, num4, num3, vector);
                        return;
                    }
                    num = UnityEngine.Random.Range(0, 100);
                    if ((float)num < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_2BASE))
                    {
                        this.OnDoubleHitRunnerAdvance(batter, pitcher, num4, num3, vector);
                        return;
                    }
                    this.OnTripleHitRunnerAdvance(batter, pitcher, num4, num3, vector);
                    return;
                }
                else
                {
                    this.OnSingleHitRunnerAdvance(batter, pitcher, num4, num3, vector);
                }
            }
            else
            {
                // A ball an outfielder catches is a fly out, which may still allow tag-ups.
                this.OnFlyBallOutField(batter, pitcher, num4, num3, vector);
            }
            return;
        }
    }
    /// <summary>
    /// Sends a runner-movement line to the broadcast UI with the number of bases covered and the
    /// runner's state; it does nothing in headless runs.
    /// </summary>
    private void GoRunnerBroadCast(int distance, AISimulationPlayer player, RUNNER_STATE state)
    {
        if (this.m_TextBroadCastSceneManager != null)
        {
            this.m_TextBroadCastSceneManager.m_SceneUI.SetRunnerBroadCast(distance, player, state);
        }
    }
    /// <summary>
    /// Moves only forced runners on a walk: the batter takes first, a runner on first is pushed to
    /// second, and so on, with a run scoring only when the bases were loaded.
    /// </summary>
    private void OnBaseOnBallsRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        int num = 0;
        // Runners are moved from the lead base backward, so each slot is emptied before the runner
        // behind moves into it.
        if (this.m_BaseRunner[0].m_Runner != null)
        {
            if (this.m_BaseRunner[1].m_Runner != null)
            {
                if (this.m_BaseRunner[2].m_Runner != null)
                {
                    // With the bases loaded the runner on third scores and the batter gets an RBI;
                    // num records that a run came in for the broadcast choice below.
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.BASEONBALL_POINT);
                    this.AddPoint(this.m_BaseRunner[2], batter, pitcher);
                    this.m_BaseRunner[2].Init();
                    batter.AddBatterRBI();
                    num++;
                    this.m_r++;
                }
                this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.BASEONBALL);
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                this.m_BaseRunner[1].Init();
            }
            this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.BASEONBALL);
            this.m_BaseRunner[1].m_Runner = this.m_BaseRunner[0].m_Runner;
            this.m_BaseRunner[1].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
            this.m_BaseRunner[0].Init();
        }
        // The batter's slot stores the current pitcher as the one charged if he later scores.
        this.m_BaseRunner[0].m_OnBasePitcher = pitcher;
        this.m_BaseRunner[0].m_Runner = batter;
        this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.BASEONBALL);
        if (this.m_TextBroadCastSceneManager != null)
        {
            BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            string text = bCommonStringTBL.GetString(220068u);
            // A walk that forced in a run uses the run-scoring broadcast variant.
            if (num != 0)
            {
                text = string.Concat(new string[]
                {
                    text,
                    " ",
                    bCommonStringTBL.GetString(220133u),
                    " ",
                    bCommonStringTBL.GetString(220075u)
                });
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BASEONBALL_POINT, BROADECAST_SUB_TYPE.NONE);
            }
            else
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BASEONBALL, BROADECAST_SUB_TYPE.NONE);
            }
        }
    }
    /// <summary>
    /// Books a single and moves runners from the lead base back: third always scores; second scores
    /// on a deep single by a fast runner, else takes third; first takes third only when the ball is
    /// deep, the bases ahead are empty and he is fast, else takes second. The batter takes first.
    /// </summary>
    private void OnSingleHitRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatter1B();
        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY && this.m_TextBroadCastSceneManager != null)
        {
            this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.HIT1);
        }
        pitcher.AddPitcherHit();
        this.AddHit();
        bool flag = false;
        int num = 0;
        this.m_h++;
        if (this.m_TextBroadCastSceneManager != null)
        {
            switch (num)
            {
            case 0:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT);
                break;
            case 1:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_1POINT);
                break;
            case 2:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_2POINT);
                break;
            }
        }
        // Third base is cleared first, so a runner from second can move into it without
        // overwriting anyone.
        if (this.m_BaseRunner[2].m_Runner != null)
        {
            this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[2], batter, pitcher);
            this.m_BaseRunner[2].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        if (this.m_BaseRunner[1].m_Runner != null)
        {
            // Both a carry past the advance distance and the runner's speed threshold are needed
            // for the extra base from second.
            if (y > this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_Y) && this.m_BaseRunner[1].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_SPEED))
            {
                flag = true;
            }
            if (flag)
            {
                this.GoRunnerBroadCast(2, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.POINT);
                this.AddPoint(this.m_BaseRunner[1], batter, pitcher);
                this.m_BaseRunner[1].Init();
                batter.AddBatterRBI();
                num++;
                // flag is reset after use because the same variable is reused for the runner on
                // first.
                flag = false;
                this.m_r++;
            }
            else
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.RUN);
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                this.m_BaseRunner[1].Init();
            }
        }
        if (this.m_BaseRunner[0].m_Runner != null)
        {
            // The extra base from first also requires second and third to be empty after the moves
            // above, so the runner never lands on an occupied base.
            if (y > this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_Y) && this.m_BaseRunner[1].m_Runner == null && this.m_BaseRunner[2].m_Runner == null && this.m_BaseRunner[0].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_S_HIT_ADD_ADVANCE_SPEED))
            {
                flag = true;
            }
            if (flag)
            {
                this.GoRunnerBroadCast(2, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[0].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                this.m_BaseRunner[0].Init();
                flag = false;
            }
            else
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                this.m_BaseRunner[1].m_Runner = this.m_BaseRunner[0].m_Runner;
                this.m_BaseRunner[1].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                this.m_BaseRunner[0].Init();
            }
        }
        this.m_BaseRunner[0].m_OnBasePitcher = pitcher;
        this.m_BaseRunner[0].m_Runner = batter;
        this.GoRunnerBroadCast(1, batter, RUNNER_STATE.RUN);
        // Each hit adjusts the fielding pitcher's strength, and through CalcPitcherStrength may
        // report stamina to the server.
        this.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, 0);
    }
    /// <summary>
    /// Books a double: runners on second and third score; a runner on first scores when the fielder
    /// nearest the landing point has a throw stat at or below one threshold and the runner's speed
    /// is at or above another, else he stops at third. The batter takes second.
    /// </summary>
    private void OnDoubleHitRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatter2B();
        pitcher.AddPitcherHit();
        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY && this.m_TextBroadCastSceneManager != null)
        {
            this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.HIT2);
        }
        this.AddHit();
        int num = 0;
        this.m_h++;
        if (this.m_TextBroadCastSceneManager != null)
        {
            switch (num)
            {
            case 0:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT);
                break;
            case 1:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_1POINT);
                break;
            case 2:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_2POINT);
                break;
            case 3:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_3POINT);
                break;
            }
        }
        if (this.m_BaseRunner[2].m_Runner != null)
        {
            this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[2], batter, pitcher);
            this.m_BaseRunner[2].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        if (this.m_BaseRunner[1].m_Runner != null)
        {
            this.GoRunnerBroadCast(2, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[1], batter, pitcher);
            this.m_BaseRunner[1].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        if (this.m_BaseRunner[0].m_Runner != null)
        {
            // The nearest fielder is dereferenced without a null check, so this branch relies on
            // PositionNearPlayer finding someone for the landing point.
            AISimulationPlayer aISimulationPlayer = this.GetDefenseTeam().PositionNearPlayer(pos);
            if (aISimulationPlayer.CommonThrow() <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_D_HIT_ADD_ADVANCE_SPEED) && this.m_BaseRunner[0].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_D_HIT_ADD_ADVANCE_THROW))
            {
                this.GoRunnerBroadCast(3, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.POINT);
                this.AddPoint(this.m_BaseRunner[0], batter, pitcher);
                this.m_BaseRunner[0].Init();
                batter.AddBatterRBI();
                num++;
                this.m_r++;
            }
            else
            {
                this.GoRunnerBroadCast(2, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[0].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                this.m_BaseRunner[0].Init();
            }
        }
        // The batter is placed on second only after the runner from first has left for third or
        // home, so second is always empty here.
        this.m_BaseRunner[1].m_OnBasePitcher = pitcher;
        this.m_BaseRunner[1].m_Runner = batter;
        this.GoRunnerBroadCast(2, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.RUN);
        this.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, 0);
    }
    /// <summary>
    /// Books a triple: every runner on base scores, counted in num for the broadcast, and the
    /// batter then takes third.
    /// </summary>
    private void OnTripleHitRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatter3B();
        pitcher.AddPitcherHit();
        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY && this.m_TextBroadCastSceneManager != null)
        {
            this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.HIT3);
        }
        this.AddHit();
        int num = 0;
        this.m_h++;
        if (this.m_BaseRunner[2].m_Runner != null)
        {
            this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[2], batter, pitcher);
            this.m_BaseRunner[2].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        if (this.m_BaseRunner[1].m_Runner != null)
        {
            this.GoRunnerBroadCast(2, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[1], batter, pitcher);
            this.m_BaseRunner[1].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        if (this.m_BaseRunner[0].m_Runner != null)
        {
            this.GoRunnerBroadCast(3, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[0], batter, pitcher);
            this.m_BaseRunner[0].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        // The broadcast is chosen after the runs are counted, so num (0 to 3) selects the matching
        // variant.
        if (this.m_TextBroadCastSceneManager != null)
        {
            switch (num)
            {
            case 0:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT);
                break;
            case 1:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_1POINT);
                break;
            case 2:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_2POINT);
                break;
            case 3:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_3POINT);
                break;
            }
        }
        this.m_BaseRunner[2].m_OnBasePitcher = pitcher;
        this.m_BaseRunner[2].m_Runner = batter;
        this.GoRunnerBroadCast(3, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.RUN);
        this.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT, 0);
    }
    /// <summary>
    /// Books a home run: each runner scores in turn, then the batter is briefly put in the
    /// first-base slot so AddPoint can credit his own run and the charged pitcher through the same
    /// path before the slot is cleared.
    /// </summary>
    private void OnHomeRunRunnerAdvance(AISimulationPlayer batter, AISimulationPlayer pitcher)
    {
        batter.AddBatterHR();
        pitcher.AddPitcherHit();
        if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY && this.m_TextBroadCastSceneManager != null)
        {
            this.m_TextBroadCastSceneManager.m_SceneUI.UpdateMatchDayPoint(MATCHDAYRECORD.HOMERUN);
        }
        this.AddHit();
        int num = 0;
        this.m_h++;
        if (this.m_BaseRunner[2].m_Runner != null)
        {
            this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[2], batter, pitcher);
            this.m_BaseRunner[2].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        if (this.m_BaseRunner[1].m_Runner != null)
        {
            this.GoRunnerBroadCast(2, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[1], batter, pitcher);
            this.m_BaseRunner[1].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        if (this.m_BaseRunner[0].m_Runner != null)
        {
            this.GoRunnerBroadCast(3, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.POINT);
            this.AddPoint(this.m_BaseRunner[0], batter, pitcher);
            this.m_BaseRunner[0].Init();
            batter.AddBatterRBI();
            num++;
            this.m_r++;
        }
        // The current pitcher is stored in the slot because AddPoint charges the run to the slot's
        // pitcher.
        this.m_BaseRunner[0].m_OnBasePitcher = pitcher;
        this.m_BaseRunner[0].m_Runner = batter;
        this.GoRunnerBroadCast(4, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.POINT);
        this.AddPoint(this.m_BaseRunner[0], batter, pitcher);
        this.m_BaseRunner[0].Init();
        batter.AddBatterRBI();
        num++;
        this.m_r++;
        // Home runs use their own strength adjustment rather than the plain hit one.
        this.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN, 0);
        if (this.m_TextBroadCastSceneManager != null)
        {
            // num is at least 1 because the batter always scores; 4 means the bases were loaded,
            // and that case also books a grand slam for the batter.
            switch (num)
            {
            case 1:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN);
                break;
            case 2:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_2POINT);
                break;
            case 3:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_3POINT);
                break;
            case 4:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_4POINT);
                batter.AddBatterGS();
                break;
            }
        }
    }
    /// <summary>
    /// An infield fly retires the batter and no runner moves.
    /// </summary>
    private void OnFlyBallInField(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatterBat();
        this.AddOut();
        this.m_if++;
        if (this.m_TextBroadCastSceneManager != null)
        {
            this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_INFIELD_FLY);
        }
    }
    /// <summary>
    /// An outfield fly retires the batter; unless that made the third out, the lead runner may tag
    /// up. A runner on third scores as a sacrifice fly or is thrown out, and a runner on second
    /// moves to third or is thrown out; a runner on first stays put.
    /// </summary>
    private void OnFlyBallOutField(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatterBat();
        this.AddOut();
        this.m_of++;
        // With three outs, tag-ups are skipped so no run can score after the inning-ending catch.
        if (this.m_OutCount == 3)
        {
            if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY);
            }
            return;
        }
        // The throw-out check looks only at the lead tag-up runner (third if occupied, else
        // second): the fielder nearest the landing point must throw above a threshold and the
        // runner must be under a speed threshold.
        bool flag = false;
        if (this.m_BaseRunner[2].m_Runner != null)
        {
            AISimulationPlayer aISimulationPlayer = this.GetDefenseTeam().PositionNearPlayer(pos);
            if (aISimulationPlayer.CommonThrow() > this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_THROW) && this.m_BaseRunner[2].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_SPEED))
            {
                flag = true;
            }
        }
        else if (this.m_BaseRunner[1].m_Runner != null)
        {
            AISimulationPlayer aISimulationPlayer2 = this.GetDefenseTeam().PositionNearPlayer(pos);
            if (aISimulationPlayer2.CommonThrow() > this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_THROW) && this.m_BaseRunner[1].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) < this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELD_FLY_RETOUCH_OUT_SPEED))
            {
                flag = true;
            }
        }
        int num = 0;
        int num2 = 0;
        // A runner thrown out at home adds a second out and sets num2 to 2 for the broadcast;
        // otherwise he scores and the batter is credited with an RBI and a sacrifice fly.
        if (this.m_BaseRunner[2].m_Runner != null)
        {
            if (flag)
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.OUT);
                this.m_BaseRunner[2].m_Runner.AddRunningOut();
                this.m_BaseRunner[2].Init();
                this.AddOut();
                flag = false;
                num2 = 2;
                this.m_as++;
            }
            else
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
                this.AddPoint(this.m_BaseRunner[2], batter, pitcher);
                this.m_BaseRunner[2].Init();
                batter.AddBatterRBI();
                batter.AddBatterSFly();
                num++;
                this.m_r++;
            }
        }
        // flag was cleared if the runner on third was thrown out, so the runner on second can only
        // be thrown out when third was empty to begin with; otherwise he advances.
        if (this.m_BaseRunner[1].m_Runner != null)
        {
            if (flag)
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.OUT);
                this.m_BaseRunner[1].m_Runner.AddRunningOut();
                this.m_BaseRunner[1].Init();
                this.AddOut();
                flag = false;
                num2 = 1;
                this.m_as++;
            }
            else
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.RUN);
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                this.m_BaseRunner[1].Init();
            }
        }
        // num2 selects the broadcast: 2 and 1 are the tag-up outs at home and at third; with 0 the
        // text depends on whether a run scored and whether a runner now stands on third.
        if (this.m_TextBroadCastSceneManager != null)
        {
            switch (num2)
            {
            case 0:
                if (num == 0)
                {
                    if (this.m_BaseRunner[2].m_Runner != null)
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1RUN);
                    }
                    else
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY);
                    }
                }
                else if (this.m_BaseRunner[2].m_Runner != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2RUN_1POINT);
                }
                else
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1POINT);
                }
                break;
            case 1:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1OUT);
                break;
            case 2:
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2OUT);
                break;
            }
        }
    }
    /// <summary>
    /// Retires the batter, then branches on which bases are occupied. Each branch uses runner
    /// speed, the angle x, the distance y and sometimes the nearest fielder's throw to choose
    /// double plays, fielder's choices or runner advances.
    /// </summary>
    private void OnGroundBallInField(AISimulationPlayer batter, AISimulationPlayer pitcher, float x, float y, Vector3 pos)
    {
        batter.AddBatterBat();
        // The batter's out is added first; in fielder's-choice branches that same out stands for
        // the retired runner while the batter is placed on first, so only one out is counted.
        this.AddOut();
        this.m_gb++;
        // A grounder for the third out ends the play with no runner movement or runs.
        if (this.m_OutCount == 3)
        {
            if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND);
            }
            return;
        }
        if (this.m_BaseRunner[0].m_Runner == null && this.m_BaseRunner[1].m_Runner == null && this.m_BaseRunner[2].m_Runner == null)
        {
            if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND);
            }
            return;
        }
        // Runner on first only: a fast batter and slow runner give a force at second with the
        // batter safe; a fast runner reaches second while the batter is out; otherwise both are
        // retired in a double play.
        if (this.m_BaseRunner[0].m_Runner != null && this.m_BaseRunner[1].m_Runner == null && this.m_BaseRunner[2].m_Runner == null)
        {
            if (batter.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_RUNNER_OUT_BATTER_SPEED) && this.m_BaseRunner[0].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_RUNNER_OUT_RUNNER_SPEED))
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.OUT);
                this.m_BaseRunner[0].Init();
                this.m_BaseRunner[0].m_OnBasePitcher = pitcher;
                this.m_BaseRunner[0].m_Runner = batter;
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BRUN);
                }
            }
            else if (this.m_BaseRunner[0].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1BASE_BATTER_OUT_RUNNER_SPEED))
            {
                this.m_BaseRunner[1].m_Runner = this.m_BaseRunner[0].m_Runner;
                this.m_BaseRunner[1].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                this.m_BaseRunner[0].Init();
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.RUN);
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_1RUN_BOUT);
                }
            }
            else
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.m_BaseRunner[0].Init();
                this.AddOut();
                batter.AddBatterDoublePlay(pitcher);
                this.m_dp++;
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BOUT);
                }
            }
        }
        else if (this.m_BaseRunner[0].m_Runner == null && this.m_BaseRunner[1].m_Runner != null && this.m_BaseRunner[2].m_Runner == null)
        {
            if (this.m_BaseRunner[1].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2BASE_ADVANCE_RUNNER_SPEED) && x > this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2BASE_ADVANCE_X_MIN))
            {
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                this.m_BaseRunner[1].Init();
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.RUN);
                    this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_2RUN_BOUT);
                }
            }
            else if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND);
            }
        }
        else if (this.m_BaseRunner[0].m_Runner == null && this.m_BaseRunner[1].m_Runner == null && this.m_BaseRunner[2].m_Runner != null)
        {
            if (this.m_BaseRunner[2].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_RUNNER_SPEED) && x >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_X_MIN) && y >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_ADVANCE_Y_MIN))
            {
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
                this.AddPoint(this.m_BaseRunner[2], batter, pitcher);
                this.m_BaseRunner[2].Init();
                // The batter gets another AddBatterBat call here in addition to the one at the top
                // of the method, and no RBI.
                batter.AddBatterBat();
                this.m_r++;
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_1POINT_BOUT);
                }
            }
            else if (this.m_BaseRunner[2].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_RUNNER_OUT_RUNNER_SPEED) && x <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_BATTER_OUT_X_MIN) && y >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_3BASE_BATTER_OUT_Y_MIN))
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.OUT);
                this.m_BaseRunner[2].m_Runner.AddRunningOut();
                this.m_BaseRunner[2].Init();
                this.m_BaseRunner[0].m_Runner = batter;
                this.m_BaseRunner[0].m_OnBasePitcher = pitcher;
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_3OUT_BRUN);
                }
            }
            else if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND);
            }
        }
        else if (this.m_BaseRunner[0].m_Runner != null && this.m_BaseRunner[1].m_Runner != null && this.m_BaseRunner[2].m_Runner == null)
        {
            if (x >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_2BASE_2_1_DOUBLE_X_MAX))
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.m_BaseRunner[0].Init();
                this.AddOut();
                batter.AddBatterDoublePlay(pitcher);
                this.m_dp++;
                if (this.m_OutCount < 3)
                {
                    this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                    this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                    this.m_BaseRunner[1].Init();
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.RUN);
                    if (this.m_TextBroadCastSceneManager != null)
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN);
                    }
                }
                else if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY);
                }
            }
            else
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.m_BaseRunner[1].Init();
                this.AddOut();
                batter.AddBatterDoublePlay(pitcher);
                this.m_dp++;
                if (this.m_OutCount < 3)
                {
                    this.m_BaseRunner[1].m_Runner = this.m_BaseRunner[0].m_Runner;
                    this.m_BaseRunner[1].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                    this.m_BaseRunner[0].Init();
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.RUN);
                    if (this.m_TextBroadCastSceneManager != null)
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT);
                    }
                }
                else if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY);
                }
            }
        }
        else if (this.m_BaseRunner[0].m_Runner != null && this.m_BaseRunner[1].m_Runner == null && this.m_BaseRunner[2].m_Runner != null)
        {
            if (x >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_3BASE_HOME_OUT_X_MAX) && y >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_1_3BASE_HOME_OUT_Y_MAX))
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.m_BaseRunner[0].Init();
                this.AddOut();
                batter.AddBatterDoublePlay(pitcher);
                this.m_dp++;
                if (this.m_OutCount < 3)
                {
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
                    // The run scores with a null RBI batter, so it can never set the winning-hit
                    // record.
                    this.AddPoint(this.m_BaseRunner[2], null, pitcher);
                    this.m_BaseRunner[2].Init();
                    batter.AddBatterBat();
                    this.m_r++;
                    if (this.m_TextBroadCastSceneManager != null)
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_1POINT);
                    }
                }
                else if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY);
                }
            }
            else
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.OUT);
                this.m_BaseRunner[2].Init();
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                this.m_BaseRunner[1].m_Runner = this.m_BaseRunner[0].m_Runner;
                this.m_BaseRunner[1].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                this.m_BaseRunner[0].Init();
                this.m_BaseRunner[0].m_Runner = batter;
                this.m_BaseRunner[0].m_OnBasePitcher = pitcher;
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT);
                }
            }
        }
        else if (this.m_BaseRunner[0].m_Runner == null && this.m_BaseRunner[1].m_Runner != null && this.m_BaseRunner[2].m_Runner != null)
        {
            AISimulationPlayer aISimulationPlayer = this.GetDefenseTeam().PositionNearPlayer(pos);
            if (this.m_BaseRunner[2].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_HOME_OUT_SPEED) && x <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_HOME_OUT_X_MAX))
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.OUT);
                this.m_BaseRunner[2].m_Runner.AddRunningOut();
                this.m_BaseRunner[2].Init();
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                this.m_BaseRunner[1].Init();
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.RUN);
                this.m_BaseRunner[0].m_Runner = batter;
                this.m_BaseRunner[0].m_OnBasePitcher = pitcher;
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_2RUN_3OUT);
                }
            }
            else if (aISimulationPlayer.CommonThrow() <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_BATTER_OUT_THROW) && x >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_2_3BASE_BATTER_OUT_X_MIN))
            {
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
                this.AddPoint(this.m_BaseRunner[2], batter, pitcher);
                this.m_BaseRunner[2].Init();
                batter.AddBatterBat();
                this.m_r++;
                this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.RUN);
                this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                this.m_BaseRunner[1].Init();
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_2RUN_3RUN);
                }
            }
            else if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND);
            }
        }
        else if (this.m_BaseRunner[0].m_Runner != null && this.m_BaseRunner[1].m_Runner != null && this.m_BaseRunner[2].m_Runner != null)
        {
            if (this.m_BaseRunner[2].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_SPEED) && x >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_X_MIN) && x <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_2_1_DOUBLE_X_MAX))
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.m_BaseRunner[0].Init();
                this.AddOut();
                batter.AddBatterDoublePlay(pitcher);
                this.m_dp++;
                if (this.m_OutCount < 3)
                {
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
                    this.AddPoint(this.m_BaseRunner[2], null, pitcher);
                    this.m_BaseRunner[2].Init();
                    batter.AddBatterBat();
                    this.m_r++;
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.RUN);
                    this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                    this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                    this.m_BaseRunner[1].Init();
                    if (this.m_TextBroadCastSceneManager != null)
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN_1POINT);
                    }
                }
                else if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY);
                }
            }
            else if (this.m_BaseRunner[2].m_Runner.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_3_1_DOUBLE_SPEED) && x <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_INFIELD_GROUND_FULLBASE_3_1_DOUBLE_X_MAX))
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.OUT);
                this.GoRunnerBroadCast(1, batter, RUNNER_STATE.OUT);
                this.m_BaseRunner[1].Init();
                this.AddOut();
                batter.AddBatterDoublePlay(pitcher);
                this.m_dp++;
                if (this.m_OutCount < 3)
                {
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.POINT);
                    this.AddPoint(this.m_BaseRunner[2], null, pitcher);
                    this.m_BaseRunner[2].Init();
                    batter.AddBatterBat();
                    this.m_r++;
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                    this.m_BaseRunner[1].m_Runner = this.m_BaseRunner[0].m_Runner;
                    this.m_BaseRunner[1].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                    this.m_BaseRunner[0].Init();
                    if (this.m_TextBroadCastSceneManager != null)
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT_1POINT);
                    }
                }
                else if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY);
                }
            }
            else
            {
                this.GoRunnerBroadCast(1, this.m_BaseRunner[2].m_Runner, RUNNER_STATE.OUT);
                this.m_BaseRunner[2].Init();
                // The forced advances are guarded by the out count, so an inning that has already
                // ended does not put runners back on base.
                if (this.m_OutCount < 3)
                {
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[1].m_Runner, RUNNER_STATE.RUN);
                    this.m_BaseRunner[2].m_Runner = this.m_BaseRunner[1].m_Runner;
                    this.m_BaseRunner[2].m_OnBasePitcher = this.m_BaseRunner[1].m_OnBasePitcher;
                    this.m_BaseRunner[1].Init();
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                    this.m_BaseRunner[1].m_Runner = this.m_BaseRunner[0].m_Runner;
                    this.m_BaseRunner[1].m_OnBasePitcher = this.m_BaseRunner[0].m_OnBasePitcher;
                    this.m_BaseRunner[0].Init();
                    this.m_BaseRunner[0].m_Runner = batter;
                    this.m_BaseRunner[0].m_OnBasePitcher = pitcher;
                    this.GoRunnerBroadCast(1, this.m_BaseRunner[0].m_Runner, RUNNER_STATE.RUN);
                }
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_BATTER_HIT, BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_2RUN_3OUT);
                }
            }
        }
    }
    /// <summary>
    /// Runs after every out for the fielding team's current pitcher. A starter with the lead and at
    /// least 15 outs (five innings) becomes the winning pitcher. A reliever with the lead and at
    /// least one out takes the win when none is set or it belongs to the other team; otherwise,
    /// once he reaches his hold out count, he joins the hold list once.
    /// </summary>
    public void PitcherStateCheckOutCount()
    {
        int num = 0;
        uint num2 = 0u;
        AISimulationPlayer aISimulationPlayer = null;
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            num = this.m_Team[1].m_Score - this.m_Team[0].m_Score;
            num2 = this.m_Team[1].m_StartPitcher;
            aISimulationPlayer = this.m_Team[1].m_Pitcher;
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            num = this.m_Team[0].m_Score - this.m_Team[1].m_Score;
            num2 = this.m_Team[0].m_StartPitcher;
            aISimulationPlayer = this.m_Team[0].m_Pitcher;
        }
        // A pitcher who already holds the win needs no further checks.
        if (this.m_winPitcher.IsPlayer(aISimulationPlayer))
        {
            return;
        }
        // The current pitcher is the starter when his card ID matches the starting pitcher ID
        // stored for his team.
        if (num2 == aISimulationPlayer.GetPlayerCardInfo().GetCardID())
        {
            if (num > 0 && aISimulationPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15.0)
            {
                this.m_winPitcher.SetPlayer(aISimulationPlayer);
            }
        }
        else if (aISimulationPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1.0 && num > 0)
        {
            if (this.m_winPitcher.m_PlayerUID == 0u)
            {
                this.m_winPitcher.SetPlayer(aISimulationPlayer);
            }
            else if (this.m_winPitcher.m_TeamUID != aISimulationPlayer.GetPlayerCardInfo().GetTeamID())
            {
                this.m_winPitcher.SetPlayer(aISimulationPlayer);
            }
            else if (aISimulationPlayer.m_HoldConditionOutCount > 0 && aISimulationPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= (double)aISimulationPlayer.m_HoldConditionOutCount)
            {
                // IsInHold prevents a duplicate entry when the same reliever meets the condition
                // on several outs.
                SimulPlayerInfo simulPlayerInfo = this.IsInHold(aISimulationPlayer);
                if (simulPlayerInfo == null)
                {
                    simulPlayerInfo = new SimulPlayerInfo();
                    simulPlayerInfo.SetPlayer(aISimulationPlayer);
                    this.m_holdPitcher.Add(simulPlayerInfo);
                }
            }
        }
    }
    /// <summary>
    /// Runs after each run scores. A tie clears the win, loss and winning-hit records, gives a
    /// blown save to the charged pitcher if he had a hold target, and drops both him and the
    /// current pitcher from the hold list. Otherwise the batting side's lead decides the losing
    /// pitcher, the winning hit, and the batting team's pitcher as a win candidate.
    /// </summary>
    public void PitcherStateCheckScore(AISimulationPlayer runPitcher, AISimulationPlayer rbiBatter, AISimulationPlayer pitcher)
    {
        if (this.m_Team[1].m_Score == this.m_Team[0].m_Score)
        {
            this.m_winPitcher.Clear();
            this.m_losePitcher.Clear();
            if (runPitcher != null)
            {
                if (runPitcher.m_HoldConditionOutCount > 0)
                {
                    runPitcher.AddPitchingBS();
                }
                SimulPlayerInfo simulPlayerInfo = this.IsInHold(runPitcher);
                if (simulPlayerInfo != null)
                {
                    this.m_holdPitcher.Remove(simulPlayerInfo);
                }
                simulPlayerInfo = this.IsInHold(pitcher);
                if (simulPlayerInfo != null)
                {
                    this.m_holdPitcher.Remove(simulPlayerInfo);
                }
            }
            this.m_winningHitBatter.Clear();
            return;
        }
        int num = 0;
        uint num2 = 0u;
        AISimulationPlayer aISimulationPlayer = null;
        // Here num is the batting team's lead, the reverse of PitcherStateCheckOutCount, and the
        // candidate is the batting team's current pitcher, since that side has just scored.
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            num = this.m_Team[0].m_Score - this.m_Team[1].m_Score;
            num2 = this.m_Team[0].m_StartPitcher;
            aISimulationPlayer = this.m_Team[0].m_Pitcher;
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            num = this.m_Team[1].m_Score - this.m_Team[0].m_Score;
            num2 = this.m_Team[1].m_StartPitcher;
            aISimulationPlayer = this.m_Team[1].m_Pitcher;
        }
        // When the batting team is ahead, the pitcher charged for the scoring runner becomes the
        // loss candidate through SetLosePitcher.
        if (num > 0)
        {
            this.SetLosePitcher(runPitcher);
        }
        // Only the first RBI batter after a tie or the game start is kept; later runs do not
        // replace him until a tie clears the record.
        if (this.m_winningHitBatter.m_PlayerUID == 0u && rbiBatter != null)
        {
            this.m_winningHitBatter.SetPlayer(rbiBatter);
        }
        if (this.m_winPitcher.IsPlayer(aISimulationPlayer))
        {
            return;
        }
        if (num2 == aISimulationPlayer.GetPlayerCardInfo().GetCardID())
        {
            if (num > 0 && aISimulationPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15.0)
            {
                this.m_winPitcher.SetPlayer(aISimulationPlayer);
            }
        }
        else if (aISimulationPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1.0 && num > 0)
        {
            if (this.m_winPitcher.m_PlayerUID == 0u)
            {
                this.m_winPitcher.SetPlayer(aISimulationPlayer);
            }
            else if (this.m_winPitcher.m_TeamUID != aISimulationPlayer.GetPlayerCardInfo().GetTeamID())
            {
                this.m_winPitcher.SetPlayer(aISimulationPlayer);
            }
            else if (aISimulationPlayer.m_HoldConditionOutCount > 0 && aISimulationPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= (double)aISimulationPlayer.m_HoldConditionOutCount)
            {
                SimulPlayerInfo simulPlayerInfo = this.IsInHold(aISimulationPlayer);
                if (simulPlayerInfo == null)
                {
                    simulPlayerInfo = new SimulPlayerInfo();
                    simulPlayerInfo.SetPlayer(aISimulationPlayer);
                    this.m_holdPitcher.Add(simulPlayerInfo);
                }
            }
        }
    }
    /// <summary>
    /// Records the losing pitcher when none is set, or replaces one from the other team, so a lead
    /// change hands the loss to the side now behind; a null pitcher is ignored.
    /// </summary>
    public void SetLosePitcher(AISimulationPlayer runPitcher)
    {
        if (runPitcher == null)
        {
            return;
        }
        if (this.m_losePitcher.m_PlayerUID == 0u)
        {
            this.m_losePitcher.SetPlayer(runPitcher);
        }
        else if (this.m_losePitcher.m_TeamUID != runPitcher.GetPlayerCardInfo().GetTeamID())
        {
            this.m_losePitcher.SetPlayer(runPitcher);
        }
    }
    /// <summary>
    /// Linear search of the hold list by player; returns the matching record or null.
    /// </summary>
    public SimulPlayerInfo IsInHold(AISimulationPlayer aiPlayer)
    {
        for (int i = 0; i < this.m_holdPitcher.Count; i++)
        {
            if (this.m_holdPitcher[i].IsPlayer(aiPlayer))
            {
                return this.m_holdPitcher[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Applies the strength adjustment to the fielding team's current pitcher and then forwards his
    /// stamina to the server when that applies; an unknown half-inning leaves the pitcher null.
    /// </summary>
    public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength, int pitchCount)
    {
        AISimulationPlayer aISimulationPlayer = null;
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            aISimulationPlayer = this.m_Team[1].m_Pitcher;
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            aISimulationPlayer = this.m_Team[0].m_Pitcher;
        }
        aISimulationPlayer.CalcPitcherStrength(adjStrength, pitchCount);
        this.UpdatePitcherStrengthToServer(aISimulationPlayer);
    }
    /// <summary>
    /// Returns the outs a fielding reliever must record for a hold, from the fielding team's lead.
    /// Example: lead 2 with bases empty gives 1 because 0 + 2 &gt;= 2; lead 3 with bases empty
    /// gives 3; lead 5 with two on gives 9 because 4 &lt; 5 and 5 &gt; 3. With no lead it returns
    /// 0.
    /// </summary>
    public int GetHoldConditionOutCount()
    {
        int num = 0;
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            num = this.m_Team[1].m_Score - this.m_Team[0].m_Score;
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            num = this.m_Team[0].m_Score - this.m_Team[1].m_Score;
        }
        if (num > 0)
        {
            if (this.GetRunnerCount() + 2 >= num)
            {
                return 1;
            }
            if (num <= 3)
            {
                return 3;
            }
            return 9;
        }
        return 0;
    }
    /// <summary>
    /// Stores the current hold target on the fielding team's pitcher; ChangePitcher calls it right
    /// after a change so a new reliever's target matches the situation he enters. A result of 0
    /// leaves the previous value.
    /// </summary>
    public void CheckHoldCondition()
    {
        int holdConditionOutCount = this.GetHoldConditionOutCount();
        if (holdConditionOutCount > 0)
        {
            if (this.m_InningType == INNING_TYPE.eIT_TOP)
            {
                this.m_Team[1].m_Pitcher.m_HoldConditionOutCount = holdConditionOutCount;
            }
            else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                this.m_Team[0].m_Pitcher.m_HoldConditionOutCount = holdConditionOutCount;
            }
        }
    }
    /// <summary>
    /// From the configured inning on, may send a pinch hitter when a runner is on second or third,
    /// or from the eighth inning when the current batter already has a hit today; the team chooses
    /// whom through ChangeBatter, using the pitcher's hand.
    /// </summary>
    private void BatterChange()
    {
        if ((float)this.m_Inning >= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_INNING))
        {
            AISimulationPlayer aISimulationPlayer = null;
            AISimulationPlayer currBatter = null;
            if (this.m_InningType == INNING_TYPE.eIT_TOP)
            {
                aISimulationPlayer = this.m_Team[1].m_Pitcher;
                currBatter = this.m_Team[0].GetCurrBatter();
            }
            else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                aISimulationPlayer = this.m_Team[0].m_Pitcher;
                currBatter = this.m_Team[1].GetCurrBatter();
            }
            bool flag = false;
            if (this.m_BaseRunner[1].m_Runner != null || this.m_BaseRunner[2].m_Runner != null)
            {
                flag = true;
            }
            else if (currBatter.GetPlayerCardInfo().GetTodayRecord().GetHits() > 0.0 && this.m_Inning >= 8)
            {
                flag = true;
            }
            if (flag)
            {
                bool leftPitcher = false;
                if (aISimulationPlayer.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTLH || aISimulationPlayer.GetPlayerCardBaseInfo().GetHand() == BPLAYER_HAND.eBPH_LTRH)
                {
                    leftPitcher = true;
                }
                if (this.m_InningType == INNING_TYPE.eIT_TOP)
                {
                    if (this.m_Team[0].ChangeBatter(leftPitcher))
                    {
                        if (this.m_TextBroadCastSceneManager != null)
                        {
                            this.m_TextBroadCastSceneManager.m_SceneUI.SetLineUp();
                            this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_CHANGE_BATTER, BROADECAST_SUB_TYPE.NONE);
                        }
                        if (this.m_IsMyTeamMatch)
                        {
                            GlobalData.GetLevelManager().ReportLogFile("AISIMULATIOINMANAGER BATTERCHANGE()");
                            this.Log_ChangeBatter(this.m_Team[0]);
                        }
                        this.SaveOnGameData();
                    }
                }
                else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM && this.m_Team[1].ChangeBatter(leftPitcher))
                {
                    if (this.m_TextBroadCastSceneManager != null)
                    {
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetLineUp();
                        this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_CHANGE_BATTER, BROADECAST_SUB_TYPE.NONE);
                    }
                    if (this.m_IsMyTeamMatch)
                    {
                        GlobalData.GetLevelManager().ReportLogFile("AISIMULATIOINMANAGER BATTERCHANGE()");
                        this.Log_ChangeBatter(this.m_Team[1]);
                    }
                    this.SaveOnGameData();
                }
            }
        }
    }
    /// <summary>
    /// Decides whether to relieve the fielding team's pitcher. A starter is removed only for
    /// allowing too many runs or low stamina, while a reliever is also kept in close or
    /// extra-inning situations; relievers then come by slot from the score margin and inning, with
    /// closer, setup and middle-relief rules checked last.
    /// </summary>
    private void PitcherChange()
    {
        AISimulationPlayer aISimulationPlayer = null;
        int num = 0;
        uint num2 = 0u;
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            num = this.m_Team[1].m_Score - this.m_Team[0].m_Score;
            aISimulationPlayer = this.m_Team[1].m_Pitcher;
            num2 = this.m_Team[1].m_StartPitcher;
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            num = this.m_Team[0].m_Score - this.m_Team[1].m_Score;
            aISimulationPlayer = this.m_Team[0].m_Pitcher;
            num2 = this.m_Team[0].m_StartPitcher;
        }
        bool flag = false;
        bool flag2 = false;
        // Starter test: runs allowed at or above the starter threshold, or stamina rate at or
        // below the table percentage divided by 100, for example 30 giving 0.3. With neither, the
        // starter stays and the method returns.
        if (aISimulationPlayer.GetPlayerCardInfo().GetCardID() == num2)
        {
            if (aISimulationPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= (double)this.m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN))
            {
                flag = true;
            }
            if ((float)aISimulationPlayer.GetPlayerCardInfo().GetCurrentStaminaRate() <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA) / 100f)
            {
                flag = true;
            }
            if (!flag)
            {
                return;
            }
        }
        else
        {
            bool flag3 = true;
            // From the sixth inning a reliever protecting a 1 to 3 run lead, or any reliever from
            // the eleventh inning, is not checked for runs or stamina here.
            if (this.m_Inning >= 6)
            {
                if (num <= 3 && num > 0)
                {
                    flag3 = false;
                }
                else if (this.m_Inning >= 11)
                {
                    flag3 = false;
                }
            }
            if (flag3)
            {
                if (aISimulationPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= (double)this.m_aiSimulData.GetDataInt(AI_SIMULATION_DATA.eASD_RPITCHER_CHANGE_RUN))
                {
                    flag2 = true;
                }
                if ((float)aISimulationPlayer.GetPlayerCardInfo().GetCurrentStaminaRate() <= this.m_aiSimulData.GetData(AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA) / 100f)
                {
                    flag2 = true;
                }
            }
        }
        if (flag2 || flag)
        {
            if (flag2)
            {
                // A tired or hit-hard reliever stays in on a roll of 0 out of 0..3, a one-in-four
                // chance.
                int num3 = UnityEngine.Random.Range(0, 4);
                if (num3 == 0)
                {
                    return;
                }
            }
            // The slot is chosen from the margin: early innings with a lead, a tie in the tenth,
            // or a lead over 3 use RP1; a tie or deficit up to 2 uses RP3; a deficit of 3 or more
            // uses LRP. A failed ChangePitcher falls through to the next rule.
            if (this.m_Inning <= 5 && num > 0 && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_RP1))
            {
                return;
            }
            if (this.m_Inning == 10 && num == 0 && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_RP1))
            {
                return;
            }
            if (num > 3 && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_RP1))
            {
                return;
            }
            if (num <= 0 && num >= -2 && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_RP3))
            {
                return;
            }
            if (num <= -3 && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_LRP))
            {
                return;
            }
        }
        // The role rules run unless the only trigger was a reliever's runs or stamina: for a
        // starter who is not yet replaced, or for a reliever with no trigger.
        if (!flag2 || flag)
        {
            if (this.m_Inning >= 9)
            {
                int holdConditionOutCount = this.GetHoldConditionOutCount();
                // The closer comes in from the ninth with a lead when the outs left cover the hold
                // target. Example: one out and a 2-run lead with bases empty give a target of 1,
                // and 3 - 1 >= 1.
                if (3 - this.m_OutCount >= holdConditionOutCount && num > 0 && aISimulationPlayer.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_CLOSER && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_CLOSER))
                {
                    return;
                }
            }
            if (this.m_Inning == 8 && num <= 3 && num > 0 && aISimulationPlayer.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_SETTUP))
            {
                return;
            }
            if (this.m_Inning == 12 && num == 0 && aISimulationPlayer.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_SETTUP))
            {
                return;
            }
            if ((this.m_Inning == 6 || this.m_Inning == 7) && num <= 3 && num > 0 && aISimulationPlayer.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_RP2 && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_RP2))
            {
                return;
            }
            if (this.m_Inning == 11 && num == 0 && aISimulationPlayer.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_RP2 && this.ChangePitcher(BPLAYER_RP_SLOT.eBRPS_RP2))
            {
                return;
            }
        }
    }
    /// <summary>
    /// Walks relief slots 0 to 5 and brings in the first reliever with no games today and a stamina
    /// rate of at least 0.3, casting the slot index to the slot type. ChangePitcher chooses the
    /// team by the half-inning, not by idx, and both exits return true.
    /// </summary>
    public bool ForceChangePitcher(int idx)
    {
        for (int i = 0; i < 6; i++)
        {
            if (this.m_Team[idx].m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0.0 && this.m_Team[idx].m_PitcherSub[i].GetPlayerCardInfo().GetCurrentStaminaRate() >= 0.3f && this.ChangePitcher((BPLAYER_RP_SLOT)i))
            {
                if (this.m_IsMyTeamMatch)
                {
                    GlobalData.GetLevelManager().ReportLogFile("AISIMULATIOINMANAGER FORCECHANGEPITCHER()");
                }
                return true;
            }
        }
        return true;
    }
    /// <summary>
    /// Asks the fielding team to bring in the reliever from the given slot. On success it refreshes
    /// the lineup UI, records the slot on the new pitcher, logs for my team's match, sets his hold
    /// target and saves league progress; it returns false when the team refused the change.
    /// </summary>
    private bool ChangePitcher(BPLAYER_RP_SLOT slot)
    {
        if (this.m_InningType == INNING_TYPE.eIT_TOP)
        {
            if (this.m_Team[1].ChangePitcher(slot))
            {
                if (this.m_TextBroadCastSceneManager != null)
                {
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetLineUp();
                    this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_CHANGE_PITCHER, BROADECAST_SUB_TYPE.NONE);
                }
                // The slot is stored so PitcherChange can skip bringing in a reliever already
                // serving in the same role.
                this.m_Team[1].m_Pitcher.m_ReliefSlot = slot;
                if (this.m_IsMyTeamMatch)
                {
                    string message = string.Format("AISIMULATIOINMANAGER CHANGEPITCHER() SLOT={0}", slot.ToString());
                    GlobalData.GetLevelManager().ReportLogFile(message);
                    this.Log_ChangePitcher(this.m_Team[1]);
                }
                this.CheckHoldCondition();
                this.SaveOnGameData();
                return true;
            }
        }
        else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM && this.m_Team[0].ChangePitcher(slot))
        {
            if (this.m_TextBroadCastSceneManager != null)
            {
                this.m_TextBroadCastSceneManager.m_SceneUI.SetLineUp();
                this.m_TextBroadCastSceneManager.m_SceneUI.SetBroadCast(TEXT_COLOR_TYPE.eTCT_CHANGE_PITCHER, BROADECAST_SUB_TYPE.NONE);
            }
            this.m_Team[0].m_Pitcher.m_ReliefSlot = slot;
            if (this.m_IsMyTeamMatch)
            {
                string message2 = string.Format("AISIMULATIOINMANAGER CHANGEPITCHER() SLOT={0}", slot.ToString());
                GlobalData.GetLevelManager().ReportLogFile(message2);
                this.Log_ChangePitcher(this.m_Team[0]);
            }
            this.CheckHoldCondition();
            this.SaveOnGameData();
            return true;
        }
        return false;
    }
    public uint GetWinPitcher()
    {
        return this.m_winPitcher.m_PlayerUID;
    }
    public uint GetLosePitcher()
    {
        return this.m_losePitcher.m_PlayerUID;
    }
    /// <summary>
    /// The save goes to the winning team's current pitcher only when he is on the hold list; a tie,
    /// or a finishing pitcher without a hold, gives 0.
    /// </summary>
    public uint GetSavePitcher()
    {
        if (this.m_Team[1].m_Score > this.m_Team[0].m_Score)
        {
            for (int i = 0; i < this.m_holdPitcher.Count; i++)
            {
                if (this.m_holdPitcher[i].m_PlayerUID == this.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID())
                {
                    return this.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID();
                }
            }
        }
        else if (this.m_Team[1].m_Score < this.m_Team[0].m_Score)
        {
            for (int j = 0; j < this.m_holdPitcher.Count; j++)
            {
                if (this.m_holdPitcher[j].m_PlayerUID == this.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID())
                {
                    return this.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID();
                }
            }
        }
        return 0u;
    }
    /// <summary>
    /// In broadcast mode, draws the fielding team's gizmos and a tall yellow marker at the last
    /// landing point.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (this.m_TextBroadCast)
        {
            if (this.m_InningType == INNING_TYPE.eIT_TOP)
            {
                this.m_Team[1].OnDrawGizmos();
            }
            else if (this.m_InningType == INNING_TYPE.eIT_BOTTOM)
            {
                this.m_Team[0].OnDrawGizmos();
            }
            Gizmos.color = Color.yellow;
            Gizmos.DrawCube(this.m_BallPos, new Vector3(1f, 30f, 1f));
        }
    }
    /// <summary>
    /// Reports the pitcher's league stamina only during a broadcast game in league mode and for a
    /// card with a non-zero unique ID; headless runs never reach the server call.
    /// </summary>
    private void UpdatePitcherStrengthToServer(AISimulationPlayer pitcher)
    {
        if (!this.m_TextBroadCast || this.m_TextBroadCastSceneManager == null)
        {
            return;
        }
        if (pitcher.GetPlayerCardInfo().GetUniqueID() > 0u && GlobalData.g_bLeagueMode)
        {
            this.m_TextBroadCastSceneManager.m_SceneManager._NOTIFY_GAME_PITCHER_THROW(pitcher.GetPlayerCardInfo().GetUniqueID(), pitcher.GetPlayerCardInfo().GetCurrentLeagueStamina());
        }
    }
    /// <summary>
    /// Builds one multi-line log entry naming the team as mine or other, its current pitcher, each
    /// relief slot's ID and the lineup IDs numbered from 1, then reports it.
    /// </summary>
    public void Log_ChangePitcher(AISimulationTeam team)
    {
        string text;
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == team.m_UID)
        {
            text = string.Format("MyTeam ID : {0}", team.m_UID);
        }
        else
        {
            text = string.Format("OtherTeam ID : {0}", team.m_UID);
        }
        text += string.Format("{0}-------------------- Pitcher : {1}", Environment.NewLine, team.GetPitcherID());
        uint[] array = null;
        team.GetSubPitcherIDList(out array);
        text += string.Format("{0}-------------------- SubPitcher  ", Environment.NewLine);
        for (int i = 0; i < array.Length; i++)
        {
            text += string.Format("/ {0}:{1} ", i + 1, array[i]);
        }
        array = null;
        team.GetBatterLineUpIDList(out array);
        text += string.Format("{0}-------------------- DefenderLineUp  ", Environment.NewLine);
        for (int j = 0; j < array.Length; j++)
        {
            text += string.Format("/ {0}:{1} ", j + 1, array[j]);
        }
        GlobalData.GetLevelManager().ReportLogFile(text);
    }
    /// <summary>
    /// Like Log_ChangePitcher, but lists the bench batter IDs and then the lineup IDs.
    /// </summary>
    public void Log_ChangeBatter(AISimulationTeam team)
    {
        string text;
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == team.m_UID)
        {
            text = string.Format("MyTeam ID : {0}", team.m_UID);
        }
        else
        {
            text = string.Format("OtherTeam ID : {0}", team.m_UID);
        }
        uint[] array = null;
        team.GetSubBatterIDList(out array);
        text += string.Format("{0}-------------------- SubBatter  ", Environment.NewLine);
        for (int i = 0; i < array.Length; i++)
        {
            text += string.Format("/ {0}:{1} ", i + 1, array[i]);
        }
        array = null;
        team.GetBatterLineUpIDList(out array);
        text += string.Format("{0}-------------------- BatterLineUp  ", Environment.NewLine);
        for (int j = 0; j < array.Length; j++)
        {
            text += string.Format("/ {0}:{1} ", j + 1, array[j]);
        }
        GlobalData.GetLevelManager().ReportLogFile(text);
    }
}

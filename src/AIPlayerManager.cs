/*
 * Runs the fielding and base-running side of a baseball match: it holds the two team managers, the
 * base-runner manager, the judge manager and the scene's base markers, and decides where the
 * defenders go and who the ball is thrown to. A hit enters through OnHit2. OnHit2 classifies the
 * ball, picks a catcher and runs a per-position formation that fills m_BasePlayerList, the
 * per-base list of covering fielders. Fielders report back through ReportJudgePlayer, which calls
 * outs and safes, scores runners and feeds the batting and pitching record methods. Initilaize
 * must run before CreateTeam, SetAttackTeam and the turn and inning calls, because it allocates
 * the arrays and scene references they use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class AIPlayerManager
{
	/// <summary>
	/// Created in Initilaize. It owns the hitter and runner slots that GetPlayer indexes, and most
	/// runner calls in this class delegate to it.
	/// </summary>
	public AIBaseRunnerManager m_BaseRunnerManager;
	/// <summary>
	/// Holds nine player IDs copied in by InitializeAtkPlayerList. Sized in Initilaize.
	/// </summary>
	private uint[] m_AtkPlayerIDList;
	/// <summary>
	/// Fielder used as the relay target for long throws. Only the InFielderOver methods set it and
	/// InitializeETCStatus clears it, so it can be null when CalcEmptyBase or ActiveThrow fall back
	/// to it.
	/// </summary>
	private AIPlayer m_DefRelayMan;
	/// <summary>
	/// Holds four slots, one per base. The formations put the fielder whose base role is
	/// (AIBASE_PLAYER_ROLE)i into slot i: slot 0 is first base and slot 3 is home, and CheckBaseMan
	/// reads that pairing back. Every slot is set to null at the start of each turn.
	/// </summary>
	private AIPlayer[] m_BasePlayerList;
	/// <summary>
	/// Pending throw target. SetToThrowThrow sets it, and CheckAndChangeBaseMan retargets it only
	/// when it is already non-null.
	/// </summary>
	private AIPlayer m_ToThrowPlayer;
	/// <summary>
	/// Fielder picked in OnHit2 to trace the batted ball. GetCurrBallPos reads its target while the
	/// hit ball exists.
	/// </summary>
	private AIPlayer m_CatchingPlayer;
	/// <summary>
	/// Secondary fielder and hustle style found in OnHit2. The outfield formations give this
	/// fielder a hustle state instead of a relay state.
	/// </summary>
	private AIPlayer m_CatchingHustlePlayer;
	private AI_HUSTLE_TYPE m_CatchingHustleType;
	/// <summary>
	/// Current play classification (ground, fly, foul, steal, hold and so on). Many decisions below
	/// branch on it, and the formations read it, so it must be set before they run.
	/// </summary>
	private AI_BALL_STATUS m_AIBallStatus;
	/// <summary>
	/// Dead-ball advance rule for the current play. eABDAT_TWO_BASE also stops runners from taking
	/// extra bases.
	/// </summary>
	private AI_BALL_DEAD_ADVANCE_TYPE m_AIBallDeadAdvanceType;
	public AIBattingInfo m_BattingInfo;
	public GamePitcherInfo m_PitcherInfo;
	public AIPlayer m_WinningHitBatter;
	public HDLSceneManager m_HDLSceneManager;
	public HitLocalSceneManager m_HitLocalSceneManager;
	/// <summary>
	/// Scratch arrays of 20 candidates, filled by the GameRule catcher searches in OnHit2.
	/// ClearFindElement resets them between searches.
	/// </summary>
	private FindPlayerElement[] m_FindPlayerList;
	private FindPlayerElement[] m_FindHPlayerList;
	/// <summary>
	/// Scene markers looked up by object name in Initilaize. The position methods below read their
	/// transforms, so each named object must exist in the scene.
	/// </summary>
	public GameObject m_BaseHome;
	public GameObject m_Base1st;
	public GameObject m_Base2st;
	public GameObject m_Base3st;
	public GameObject m_1stDugBase;
	public GameObject m_3stDugBase;
	public GameObject m_HitRBase;
	public GameObject m_HitLBase;
	/// <summary>
	/// Indexed by (int)TEAM_TYPE. CreateTeam fills each slot, and m_AttackTeam and m_DefenseTeam
	/// point into this array.
	/// </summary>
	public TeamManager[] m_TeamManager;
	public TeamManager m_DefenseTeam;
	public TeamManager m_AttackTeam;
	public JudgeMananager m_JudgeManager;
	public AIDformation m_FormFuncManager;
	/// <summary>
	/// Constants table fetched at the end of Initilaize. CalcExecuteAIRunnerHold reads its speed
	/// bands and chances from it.
	/// </summary>
	private BGlobalConstTBL m_GlobalConstTBL;
	public AIPlayerManager()
	{
		this.m_FormFuncManager = new AIDformation();
	}
	~AIPlayerManager()
	{
		this.m_FormFuncManager = null;
	}
	/// <summary>
	/// When a local hit scene manager is attached, its pitcher takes precedence over the defending
	/// team's, so both scene types can share the callers below.
	/// </summary>
	public AIPlayer GetPitcher()
	{
		if (this.m_HitLocalSceneManager != null)
		{
			return this.m_HitLocalSceneManager.m_PlayerPitcher;
		}
		return this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
	}
	/// <summary>
	/// As with GetPitcher, the local hit scene's batter takes precedence over the runner manager's
	/// hitter slot.
	/// </summary>
	public AIPlayer GetHitter()
	{
		if (this.m_HitLocalSceneManager != null)
		{
			return this.m_HitLocalSceneManager.m_PlayerBatter;
		}
		return this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
	}
	public AIPlayer GetCatcher()
	{
		return this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
	}
	public void SetAIBallStatus(AI_BALL_STATUS aiBallStaus)
	{
		this.m_AIBallStatus = aiBallStaus;
	}
	/// <summary>
	/// Picks the attacking TeamManager by casting the team type to an index. That slot must already
	/// have been filled by CreateTeam.
	/// </summary>
	public void SetAttackTeam(TEAM_TYPE teamType)
	{
		this.m_AttackTeam = this.m_TeamManager[(int)teamType];
	}
	public void SetDefenseTeam(TEAM_TYPE teamType)
	{
		this.m_DefenseTeam = this.m_TeamManager[(int)teamType];
	}
	public AIBaseRunnerManager GetBaseRunnerManager()
	{
		return this.m_BaseRunnerManager;
	}
	/// <summary>
	/// Exchanges only the attack and defense references. EndChangeInning sets the attack flags and
	/// inning state afterwards.
	/// </summary>
	public void SwapTeam()
	{
		TeamManager defenseTeam = this.m_DefenseTeam;
		this.m_DefenseTeam = this.m_AttackTeam;
		this.m_AttackTeam = defenseTeam;
	}
	public AI_BALL_STATUS GetAIBallStatus()
	{
		return this.m_AIBallStatus;
	}
	/// <summary>
	/// Storing eABDAT_TWO_BASE also cancels the runners' runs to the next base.
	/// IsPossibleNextBaseRun then refuses any extra base while this type is set.
	/// </summary>
	public void SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE AIBallDeadAdvanceType)
	{
		this.m_AIBallDeadAdvanceType = AIBallDeadAdvanceType;
		AI_BALL_DEAD_ADVANCE_TYPE aI_BALL_DEAD_ADVANCE_TYPE = this.m_AIBallDeadAdvanceType;
		if (aI_BALL_DEAD_ADVANCE_TYPE == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE)
		{
			this.m_BaseRunnerManager.SetCancelRunNextBase();
		}
	}
	public AI_BALL_DEAD_ADVANCE_TYPE GetAIBallDeadAdvanceType()
	{
		return this.m_AIBallDeadAdvanceType;
	}
	public void SetCatchingPlayer(AIPlayer aiPlayer)
	{
		this.m_CatchingPlayer = aiPlayer;
	}
	public AIPlayer GetCatchingPlayer()
	{
		return this.m_CatchingPlayer;
	}
	public void SetCatchingHustlePlayer(AIPlayer aiPlayer)
	{
		this.m_CatchingHustlePlayer = aiPlayer;
	}
	public AIPlayer GetCatchingHustlePlayer()
	{
		return this.m_CatchingHustlePlayer;
	}
	public void SetCatchingHustleType(AI_HUSTLE_TYPE aiHustleType)
	{
		this.m_CatchingHustleType = aiHustleType;
	}
	public AI_HUSTLE_TYPE GetCatchingHustleType()
	{
		return this.m_CatchingHustleType;
	}
	/// <summary>
	/// Resolves the AIPlayer through the object's LinkData component and forwards the finished
	/// motion. Animation callbacks therefore only need the GameObject.
	/// </summary>
	public void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
		LinkData component = go.GetComponent<LinkData>();
		AIPlayer aIPlayer = component.GetAIPlayer();
		aIPlayer.OnMotionComplete(motion);
	}
	/// <summary>
	/// Resets all 20 entries of both search lists to a time of 1000 with no player. OnHit2 clears
	/// the lists before each search, so each result reflects only that search.
	/// </summary>
	public void ClearFindElement()
	{
		for (int i = 0; i < 20; i++)
		{
			this.m_FindPlayerList[i].fTime = 1000f;
			this.m_FindPlayerList[i].aiPlayer = null;
			this.m_FindHPlayerList[i].fTime = 1000f;
			this.m_FindHPlayerList[i].aiPlayer = null;
		}
	}
	/// <summary>
	/// Must run before any team or turn call. It sizes the ID, base and search arrays, creates the
	/// runner, batting and pitcher info objects, and binds the scene base markers. It then builds
	/// the judges only when bJudge is set and fetches the constants table. It always returns true.
	/// </summary>
	public bool Initilaize(bool bJudge)
	{
		this.m_AtkPlayerIDList = new uint[9];
		this.m_BasePlayerList = new AIPlayer[4];
		this.m_FindPlayerList = new FindPlayerElement[20];
		this.m_FindHPlayerList = new FindPlayerElement[20];
		// The default struct has a time of zero. The ClearFindElement call that follows is what
		// gives every entry its starting time of 1000.
		for (int i = 0; i < 20; i++)
		{
			this.m_FindPlayerList[i] = default(FindPlayerElement);
			this.m_FindHPlayerList[i] = default(FindPlayerElement);
		}
		this.ClearFindElement();
		// Only allocates the two slots. CreateTeam must fill them before SetAttackTeam or
		// SetDefenseTeam is used.
		this.m_TeamManager = new TeamManager[2];
		this.m_BaseRunnerManager = new AIBaseRunnerManager();
		this.m_BaseRunnerManager.Initilaize(this);
		this.m_BattingInfo = new AIBattingInfo();
		this.m_PitcherInfo = new GamePitcherInfo();
		this.m_PitcherInfo.Init();
		this.m_BaseHome = GameObject.Find("HomeBase");
		this.m_Base1st = GameObject.Find("1stBase");
		this.m_Base2st = GameObject.Find("2stBase");
		this.m_Base3st = GameObject.Find("3stBase");
		this.m_1stDugBase = GameObject.Find("1stDugBase");
		this.m_3stDugBase = GameObject.Find("3stDugBase");
		this.m_HitRBase = GameObject.Find("HitRBase");
		this.m_HitLBase = GameObject.Find("HitLBase");
		// Without bJudge, m_JudgeManager stays null. The turn, hit, out and Update paths below
		// call it, so they need the judge-enabled setup.
		if (bJudge)
		{
			this.m_JudgeManager = new JudgeMananager();
			this.m_JudgeManager.Initialize(this);
		}
		this.m_GlobalConstTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL);
		return true;
	}
	public AIPlayer GetDefRelayMan()
	{
		return this.m_DefRelayMan;
	}
	/// <summary>
	/// Returns the fielder covering that base from its formation slot. The result is null before a
	/// formation has run in this turn.
	/// </summary>
	public AIPlayer GetBasePlayer(AIBASE_PLAYER_ROLE baseRole)
	{
		return this.m_BasePlayerList[(int)baseRole];
	}
	/// <summary>
	/// Clears the bases at the end of a half inning. Each occupied slot 0 to 3 is marked out, sent
	/// jogging slowly to the attacking team's dugout marker and taken off the minimap. The minimap
	/// is then emptied.
	/// </summary>
	public void StartChangeInning()
	{
		Vector3 vector = Vector3.zero;
		// A home-side attacking team walks to the first-base dugout marker, any other team to the
		// third-base one. ReportJudgePlayer uses the same rule when a runner scores.
		if (this.m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTM_HOME)
		{
			vector = this.m_1stDugBase.transform.position;
		}
		else
		{
			vector = this.m_3stDugBase.transform.position;
		}
		for (int i = 0; i < 4; i++)
		{
			AIPlayer player = this.m_BaseRunnerManager.GetPlayer(i);
			if (player != null)
			{
				this.m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)i);
				player.InitASlowRunAI(vector, 2f, AI_RUN_TYPE.eART_SLOW_RUN);
				this.m_HDLSceneManager.RemoveFromMinimap(player);
			}
		}
		this.m_HDLSceneManager.CelarMinimap();
	}
	/// <summary>
	/// Per-play reset used by InitializeTurn. It drops the relay man, the throw target and all base
	/// coverage, and returns the ball status and dead-ball type to none.
	/// </summary>
	public void InitializeETCStatus()
	{
		this.m_DefRelayMan = null;
		this.m_ToThrowPlayer = null;
		this.m_AIBallStatus = AI_BALL_STATUS.eABS_NONE;
		this.m_AIBallDeadAdvanceType = AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE;
		for (int i = 0; i < this.m_BasePlayerList.Length; i++)
		{
			this.m_BasePlayerList[i] = null;
		}
	}
	public int GetBaseRunnerCount()
	{
		return this.m_BaseRunnerManager.GetBaseRunnerCount();
	}
	/// <summary>
	/// Maps attacker slot roles to player roles. Any other value gives eAPR_NONE.
	/// </summary>
	private AIPLAYER_ROLE RoleConverter(AIATK_PLAYER_ROLE playerRole)
	{
		switch (playerRole)
		{
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			return AIPLAYER_ROLE.eAPR_1ST_RUNNER;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			return AIPLAYER_ROLE.eAPR_2ST_RUNNER;
		case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
			return AIPLAYER_ROLE.eAPR_3ST_RUNNER;
		case AIATK_PLAYER_ROLE.eAAPR_HITTER:
			return AIPLAYER_ROLE.eAPR_HITTER;
		}
		return AIPLAYER_ROLE.eAPR_NONE;
	}
	/// <summary>
	/// Returns the marker position for a base role, or the origin for eABPR_NONE and any unlisted
	/// value.
	/// </summary>
	public Vector3 GetBaseRolePos(AIBASE_PLAYER_ROLE baseRole)
	{
		switch (baseRole)
		{
		case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
			return this.m_Base1st.transform.position;
		case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
			return this.m_Base2st.transform.position;
		case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
			return this.m_Base3st.transform.position;
		case AIBASE_PLAYER_ROLE.eABPR_HOME:
			return this.m_BaseHome.transform.position;
		}
		return Vector3.zero;
	}
	/// <summary>
	/// Going to a base and going back to it resolve to the same marker. eABR_NONE and unlisted
	/// states give the origin.
	/// </summary>
	public Vector3 GetBaseRunningTargetPos(AI_BASE_RUNNING targetBase)
	{
		switch (targetBase)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
			return this.m_Base1st.transform.position;
		case AI_BASE_RUNNING.eABR_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
			return this.m_Base2st.transform.position;
		case AI_BASE_RUNNING.eABR_TO_3B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			return this.m_Base3st.transform.position;
		case AI_BASE_RUNNING.eABR_TO_HOME:
			return this.m_BaseHome.transform.position;
		}
		return Vector3.zero;
	}
	/// <summary>
	/// Uses the same pairing as GetBaseRunningTargetPos but returns the base role, with eABPR_NONE
	/// for anything unlisted.
	/// </summary>
	public AIBASE_PLAYER_ROLE ConverterTargetBase(AI_BASE_RUNNING targetBase)
	{
		switch (targetBase)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
			return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
		case AI_BASE_RUNNING.eABR_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
			return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
		case AI_BASE_RUNNING.eABR_TO_3B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			return AIBASE_PLAYER_ROLE.eABPR_3STBASE;
		case AI_BASE_RUNNING.eABR_TO_HOME:
			return AIBASE_PLAYER_ROLE.eABPR_HOME;
		}
		return AIBASE_PLAYER_ROLE.eABPR_NONE;
	}
	/// <summary>
	/// Builds the player for a lineup spot and gives it the requested role. The hitter goes into
	/// the left or right batter's box by handedness, and runners stand on their base facing a fixed
	/// point. The player is then registered with the runner manager for the current play type.
	/// </summary>
	public void CreateAtkPlayer(int BatterCurrLineUP, AIATK_PLAYER_ROLE playerRole)
	{
		AIPlayer aIPlayer = this.m_AttackTeam.CreateBatterAndEquip(BatterCurrLineUP, playerRole);
		switch (playerRole)
		{
		case AIATK_PLAYER_ROLE.eAAPR_HITTER:
			aIPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_HITTER);
			if (aIPlayer.IsLeftHitter())
			{
				aIPlayer.SetPosition(this.m_HitLBase.transform.position);
			}
			else
			{
				aIPlayer.SetPosition(this.m_HitRBase.transform.position);
			}
			break;
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			aIPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_1ST_RUNNER);
			aIPlayer.SetPosition(this.m_Base1st.transform.position);
			aIPlayer.LookAt(new Vector3(0f, 0f, 0f), false);
			break;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			aIPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_2ST_RUNNER);
			aIPlayer.SetPosition(this.m_Base2st.transform.position);
			aIPlayer.LookAt(new Vector3(19.27f, 0f, 19.27f), false);
			break;
		case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
			aIPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_3ST_RUNNER);
			aIPlayer.SetPosition(this.m_Base3st.transform.position);
			aIPlayer.LookAt(new Vector3(0f, 0f, 38.96f), false);
			break;
		}
		this.m_BaseRunnerManager.CreatePlayer(this.m_HDLSceneManager.m_PlayType, aIPlayer);
	}
	/// <summary>
	/// Places a batter in the box for its hitting side. CheckSwitchBatter calls this again after
	/// rebuilding a switch hitter.
	/// </summary>
	public void BatterSetBatterPosition(AIPlayer aiBatter)
	{
		if (aiBatter.IsLeftHitter())
		{
			aiBatter.SetPosition(this.m_HitLBase.transform.position);
		}
		else
		{
			aiBatter.SetPosition(this.m_HitRBase.transform.position);
		}
	}
	/// <summary>
	/// Creates the next batter from the attacking team and registers it. Any exception is written
	/// to the level log and swallowed, so InitializeTurn carries on without a new hitter.
	/// </summary>
	public void CreateAtkPlayer()
	{
		try
		{
			AIPlayer aIPlayer = this.m_AttackTeam.CreateBatterAndEquip(this);
			this.BatterSetBatterPosition(aIPlayer);
			this.m_BaseRunnerManager.CreatePlayer(this.m_HDLSceneManager.m_PlayType, aIPlayer);
		}
		catch (Exception ex)
		{
			GlobalData.GetLevelManager().ReportLogFile(ex.ToString());
		}
	}
	/// <summary>
	/// Chooses the idle animation by role. The pitcher's variant depends on whether any runner is
	/// on base. The fielder is then turned toward the origin.
	/// </summary>
	public void SetDefBasicMotion(AIPlayer aiPlayer)
	{
		if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
		{
			aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
		}
		else if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
		{
			if (this.m_BaseRunnerManager.IsEmptyBaseRunner())
			{
				aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_2);
			}
			else
			{
				aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
			}
		}
		else
		{
			aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
		}
		aiPlayer.LookAt(Vector3.zero, false);
	}
	/// <summary>
	/// Copies the first nine IDs, so playerIDList must hold at least nine entries. Always returns
	/// true.
	/// </summary>
	public bool InitializeAtkPlayerList(uint teamNo, uint[] playerIDList)
	{
		for (int i = 0; i < 9; i++)
		{
			this.m_AtkPlayerIDList[i] = playerIDList[i];
		}
		return true;
	}
	public void ClearAllPlayer()
	{
		this.m_BaseRunnerManager.ClearAllPlayer();
	}
	public AIPlayer GetToThrowPlayer()
	{
		return this.m_ToThrowPlayer;
	}
	public void ClearToThrowPlayer()
	{
		this.m_ToThrowPlayer = null;
	}
	/// <summary>
	/// Orders the ball holder to throw to the fielder covering aiBase, or to the relay man for
	/// eABPR_NONE. Returns false when nobody holds the ball, the holder can't throw yet, the holder
	/// covers that base himself, no target exists, or the throw AI refuses. Returns true when a
	/// throw, run or move was started, or when the holder is already throwing to that base.
	/// </summary>
	public bool ActiveThrow(AIBASE_PLAYER_ROLE aiBase)
	{
		AIPlayer attachedPlayer = GlobalData.GetAttachedPlayer();
		if (attachedPlayer == null)
		{
			return false;
		}
		if (!attachedPlayer.IsPossibleThrow())
		{
			return false;
		}
		// A throw already headed to this base counts as done, so a repeated request does not
		// restart the throw.
		if (attachedPlayer.GetThrowToTarget() != null && attachedPlayer.GetThrowToTarget().GetBaseRole() == aiBase)
		{
			return true;
		}
		AIPlayer aIPlayer = null;
		// For a relay request, an infielder, a fielder covering a base, or the relay man himself
		// keeps the ball and reports success.
		if (aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE)
		{
			if (attachedPlayer.IsInFielder())
			{
				return true;
			}
			if (attachedPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
			{
				return true;
			}
			if (this.m_DefRelayMan == attachedPlayer)
			{
				return true;
			}
			aIPlayer = this.m_DefRelayMan;
		}
		else
		{
			// Asking the holder to throw to the base he covers himself is refused.
			if (attachedPlayer.GetBaseRole() == aiBase)
			{
				return false;
			}
			aIPlayer = this.m_BasePlayerList[(int)aiBase];
			// The covering fielder has not reached the base. First the code tries to hand coverage
			// to the holder so he runs there himself; failing that, an infielder runs toward the
			// target and throws.
			if (!aIPlayer.IsBaseReach())
			{
				Vector3 zero = Vector3.zero;
				if (attachedPlayer.RequestCheckAndChangeBaseMan(aIPlayer, attachedPlayer, out zero))
				{
					attachedPlayer.ActiveMoveAI(zero);
					return true;
				}
				if (attachedPlayer.IsInFielder())
				{
					attachedPlayer.ActiveRunThrowAI(aIPlayer);
					return true;
				}
			}
			// An outfielder whose throw to the base is judged impossible goes through the relay
			// man instead.
			if (!attachedPlayer.IsInFielder() && !attachedPlayer.CalcPossible2Throw(aIPlayer))
			{
				aIPlayer = this.m_DefRelayMan;
			}
		}
		if (aIPlayer == null)
		{
			return false;
		}
		if (attachedPlayer == aIPlayer)
		{
			return false;
		}
		if (!attachedPlayer.ActiveThrowAI(aIPlayer))
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Stores the pending throw target: the relay man for eABPR_NONE, otherwise the base's covering
	/// fielder, which is null before a formation has run.
	/// </summary>
	public void SetToThrowThrow(AIBASE_PLAYER_ROLE aiBase)
	{
		if (aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE)
		{
			this.m_ToThrowPlayer = this.m_DefRelayMan;
		}
		else
		{
			this.m_ToThrowPlayer = this.m_BasePlayerList[(int)aiBase];
		}
	}
	public bool ActiveRun(AI_BASE_RUNNING aiBase)
	{
		return this.m_BaseRunnerManager.ActiveRun(aiBase);
	}
	public bool ActiveBackRun(AI_BASE_RUNNING aiBase)
	{
		return this.m_BaseRunnerManager.ActiveBackRun(aiBase, false);
	}
	public bool ActiveAllNextBaseRun()
	{
		return this.m_BaseRunnerManager.ActiveAllNextBaseRun();
	}
	public bool ActiveAllBackBaseRun()
	{
		return this.m_BaseRunnerManager.ActiveAllBackBaseRun();
	}
	public void SelectStealToggle(AI_BASE_RUNNING aiBase)
	{
		this.m_BaseRunnerManager.SelectStealToggle(aiBase);
	}
	/// <summary>
	/// True when the runner is off base and its root dummy is closer to the catch position than
	/// fRange.
	/// </summary>
	public bool GetTagOutPossibleRunner(Vector3 CatchPlayerPos, AIPlayer runPlayer, float fRange)
	{
		if (runPlayer != null && !runPlayer.IsBaseReach())
		{
			Vector3 objectRootDummyPos = runPlayer.GetObjectRootDummyPos();
			float num = Vector3.Distance(CatchPlayerPos, objectRootDummyPos);
			if (num < fRange)
			{
				fRange = num;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Picks which base the pitcher should throw over to. A full count with two outs, a lone runner
	/// on third, or loaded bases give eABPR_NONE. With one runner, the base comes from
	/// GetFirstBaseRunner. With runners on first and second the target is second, and with first
	/// and third it is first. Every other layout gives none and leaves aiRunner null.
	/// </summary>
	public AIBASE_PLAYER_ROLE FindRunnerHoldTarget(out AIPlayer aiRunner)
	{
		aiRunner = null;
		if (this.m_HDLSceneManager.GetOutCount() == 2 && this.m_HDLSceneManager.GetStrikeCount() == 2 && this.m_HDLSceneManager.GetBallCount() == 3)
		{
			return AIBASE_PLAYER_ROLE.eABPR_NONE;
		}
		if (this.m_BaseRunnerManager.GetBaseRunnerCount() == 1)
		{
			AIPlayer player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
			if (player != null)
			{
				return AIBASE_PLAYER_ROLE.eABPR_NONE;
			}
			// The int returned by GetFirstBaseRunner is cast straight to a base role, so its
			// values must line up with AIBASE_PLAYER_ROLE.
			return (AIBASE_PLAYER_ROLE)this.m_BaseRunnerManager.GetFirstBaseRunner(out aiRunner);
		}
		else
		{
			if (this.m_BaseRunnerManager.GetBaseRunnerCount() == 3)
			{
				return AIBASE_PLAYER_ROLE.eABPR_NONE;
			}
			AIPlayer player2 = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			AIPlayer player3 = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
			AIPlayer player4 = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
			if (player2 != null && player3 != null)
			{
				aiRunner = player3;
				return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
			}
			if (player2 != null && player4 != null)
			{
				aiRunner = player2;
				return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
			}
			return AIBASE_PLAYER_ROLE.eABPR_NONE;
		}
	}
	/// <summary>
	/// Rolls whether the AI pitcher throws over, using the runner's common speed against three
	/// table thresholds. The bands are: at or above the first threshold; below the first but at
	/// least the second; below the second but at least the third; and everything else, which uses
	/// the fourth chance. Example with thresholds 80, 60 and 40: speed 85 uses the first chance, 65
	/// the second, 45 the third and 30 the fourth.
	/// </summary>
	public bool CalcExecuteAIRunnerHold(AIPlayer targetRunner)
	{
		float num = targetRunner.m_AIPlayerData.CommonSpeed(targetRunner.GetAIRole());
		if (num >= this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold1stRange))
		{
			return Utility.CheckRandomPer100(this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold1stRange_YES));
		}
		if (num < this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold1stRange) && num >= this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold2stRange))
		{
			return Utility.CheckRandomPer100(this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold2stRange_YES));
		}
		if (num < this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold2stRange) && num >= this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold3stRange))
		{
			return Utility.CheckRandomPer100(this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold3stRange_YES));
		}
		return Utility.CheckRandomPer100(this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIRunnerHold4stRange_YES));
	}
	/// <summary>
	/// Starts a pickoff toward aiBase. It marks the play as a hold, snaps the defense into the hold
	/// formation, and gives the pitcher a hold AI aimed at the slot covering that base. It also
	/// turns stealing off, makes runners read a return and adjusts pitcher strength. In pitcher
	/// play it also records the hold mission.
	/// </summary>
	public void ActiveRunnerHold(AIBASE_PLAYER_ROLE aiBase)
	{
		this.SetAIBallStatus(AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS);
		// The formation must come first because it fills m_BasePlayerList, which the loop below
		// searches.
		this.PITCHERHoldFormation(this.GetPitcher());
		for (int i = 0; i < 4; i++)
		{
			if (this.m_BasePlayerList[i] != null && this.m_BasePlayerList[i].GetBaseRole() == aiBase)
			{
				this.GetPitcher().InitRunnerHoldAI(this.m_BasePlayerList[i]);
			}
		}
		this.m_HDLSceneManager.ActiveSteal(false);
		this.m_BaseRunnerManager.ActiveReadReturn2();
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD);
		if (this.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_HOLDRUN, 1, true);
		}
	}
	/// <summary>
	/// Resolves a steal with the ball put in the catcher's glove. Only the most advanced stealing
	/// runner is handled. A runner stealing home is tagged by the catcher placed on the plate. A
	/// runner leaving second draws a throw to the third-base slot, and one leaving first draws a
	/// throw to the second-base slot.
	/// </summary>
	public void ActiveStealThrowAI()
	{
		this.SetAIBallStatus(AI_BALL_STATUS.eABS_STEAL_STATUS);
		this.PITCHERHoldFormation(this.GetPitcher());
		GlobalData.SetAttachBall2Glove(this.GetCatcher(), this.GetCatcher().IsLeftDepender());
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		if (player != null && player.m_bSelectSteal)
		{
			this.GetCatcher().InitTagAI(player);
			this.GetCatcher().SetPosition(this.m_BaseHome.transform.position);
		}
		else
		{
			player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
			if (player != null && player.m_bSelectSteal)
			{
				if (this.m_BasePlayerList[2] != null)
				{
					this.GetCatcher().InitStealThrowAI(this.m_BasePlayerList[2]);
				}
			}
			else
			{
				player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
				if (player != null && player.m_bSelectSteal && this.m_BasePlayerList[1] != null)
				{
					this.GetCatcher().InitStealThrowAI(this.m_BasePlayerList[1]);
				}
			}
		}
	}
	/// <summary>
	/// Same setup as ActiveStealThrowAI, but it only reacts to a third-base runner already heading
	/// home, whom the catcher is placed to tag.
	/// </summary>
	public void ActiveStealThrowReady()
	{
		this.SetAIBallStatus(AI_BALL_STATUS.eABS_STEAL_STATUS);
		this.PITCHERHoldFormation(this.GetPitcher());
		GlobalData.SetAttachBall2Glove(this.GetCatcher(), this.GetCatcher().IsLeftDepender());
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		if (player != null && player.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
		{
			this.GetCatcher().InitTagAI(player);
			this.GetCatcher().SetPosition(this.m_BaseHome.transform.position);
		}
	}
	/// <summary>
	/// Coverage when the catcher fields the ball. The pitcher covers home and the first, second and
	/// third basemen take their bases; the ball's yaw then decides who owns second. For a yaw in
	/// [0, 180) the shortstop takes second and the second baseman backs up, otherwise the reverse.
	/// The backup stands 3 units past second on the line from the catch target through the base.
	/// Example: target (10,0,40) and second (0,0,40) give (-3,0,40).
	/// </summary>
	private void CATCHERFormation(AIPlayer aiPlayer)
	{
		Vector3 vector = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[3] = defensePlayer;
		this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[0] = defensePlayer;
		this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[1] = defensePlayer;
		this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		// Euler y lies in [0, 360), so this test splits balls into two halves by direction.
		Vector3 eulerAngles = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
		if (eulerAngles.y >= 0f && eulerAngles.y < 180f)
		{
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[1] = defensePlayer;
			this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			Vector3 vector2 = this.m_Base2st.transform.position - vector;
			Vector3 position = this.m_Base2st.transform.position + vector2.normalized * 3f;
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
		else
		{
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[1] = defensePlayer;
			this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			Vector3 vector3 = this.m_Base2st.transform.position - vector;
			Vector3 position2 = this.m_Base2st.transform.position + vector3.normalized * 3f;
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			defensePlayer.BuildInfieldAI(position2, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
	}
	/// <summary>
	/// Coverage when the pitcher fields the ball. The catcher covers home except on a foul or when
	/// bHomeRun is set. The first and third basemen cover their bases, and second is split by ball
	/// yaw as in CATCHERFormation. The pitcher himself gets no assignment here.
	/// </summary>
	public void PITCHERFormation(AIPlayer aiPlayer, bool bHomeRun)
	{
		Vector3 vector = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && !bHomeRun)
		{
			defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[3] = defensePlayer;
			this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[0] = defensePlayer;
		this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		Vector3 eulerAngles = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
		if (eulerAngles.y >= 0f && eulerAngles.y < 180f)
		{
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[1] = defensePlayer;
			this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			Vector3 vector2 = this.m_Base2st.transform.position - vector;
			Vector3 position = this.m_Base2st.transform.position + vector2.normalized * 3f;
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
		else
		{
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[1] = defensePlayer;
			this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			Vector3 vector3 = this.m_Base2st.transform.position - vector;
			Vector3 position2 = this.m_Base2st.transform.position + vector3.normalized * 3f;
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			defensePlayer.BuildInfieldAI(position2, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
	}
	/// <summary>
	/// Pickoff and steal setup. The catcher, first baseman, third baseman and shortstop are
	/// teleported onto home, first, third and second and flagged as already at the base, so throws
	/// can go straight to them. The second baseman backs up 8 units beyond second along +z.
	/// </summary>
	private void PITCHERHoldFormation(AIPlayer aiPlayer)
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[3] = defensePlayer;
		this.m_BasePlayerList[3].SetBaseReach(true);
		this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		defensePlayer.SetPosition(this.m_Base1st.transform.position);
		this.m_BasePlayerList[0] = defensePlayer;
		this.m_BasePlayerList[0].SetBaseReach(true);
		this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		defensePlayer.SetPosition(this.m_Base3st.transform.position);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseReach(true);
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
		defensePlayer.SetPosition(this.m_Base2st.transform.position);
		this.m_BasePlayerList[1] = defensePlayer;
		this.m_BasePlayerList[1].SetBaseReach(true);
		this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		Vector3 vector = new Vector3(0f, 0f, 1f);
		Vector3 position = this.m_Base2st.transform.position + vector * 8f;
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
	}
	/// <summary>
	/// Coverage when the first baseman fields the ball. When the catch target lies beyond first
	/// base in z, a 30 percent roll sends the pitcher to cover first. Otherwise, and whenever the
	/// target is short of first, the pitcher backs up 3 units short of the target and the second
	/// baseman covers first. The shortstop and third baseman cover second and third, and the right
	/// fielder backs up the catch.
	/// </summary>
	private void FBMANFormation(AIPlayer aiPlayer, bool bHomeRun)
	{
		Vector3 vector = Vector3.zero;
		Vector3 position = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && !bHomeRun)
		{
			defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[3] = defensePlayer;
			this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}
		if (vector.z > this.m_Base1st.transform.position.z)
		{
			if (Utility.CheckRandomPer100(30f))
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
				defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
				this.m_BasePlayerList[0] = defensePlayer;
				this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
			}
			else
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
				position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
				defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
				this.m_BasePlayerList[0] = defensePlayer;
				this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
			}
		}
		else
		{
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
			position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
			defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[0] = defensePlayer;
			this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		}
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
		defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[1] = defensePlayer;
		this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
		position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
	}
	/// <summary>
	/// Once the first baseman has the ball, stops the pitcher when the first baseman is at or short
	/// of first base in z. The right fielder is stopped in both cases.
	/// </summary>
	public void FBMANHitBallCatch(AIPlayer aiPlayer)
	{
		Vector3 position = aiPlayer.GetGameObject().transform.position;
		AIPlayer aIPlayer = null;
		if (position.z > this.m_Base1st.transform.position.z)
		{
		}
		else
		{
			aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
			aIPlayer.InitStopAI();
		}
		aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
		aIPlayer.InitStopAI();
	}
	/// <summary>
	/// After a play by the first baseman, a second baseman still holding first-base coverage is
	/// stopped.
	/// </summary>
	public void FBMANReturn()
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		if (defensePlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
		{
			defensePlayer.InitStopAI();
		}
	}
	/// <summary>
	/// Coverage when the second baseman fields the ball. The catcher covers home except on fouls or
	/// home runs, and the pitcher backs up at the spot CalcPitcherPosition returns. First,
	/// shortstop and third cover first, second and third, and the center and right fielders back up
	/// 3 units short of the catch target.
	/// </summary>
	private void SBMANFormation(AIPlayer aiPlayer, bool bHomeRun)
	{
		Vector3 vector = Vector3.zero;
		Vector3 position = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && !bHomeRun)
		{
			defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[3] = defensePlayer;
			this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}
		// Computed from the catcher object held in the variable at this point, before the variable
		// is reassigned to the pitcher.
		Vector3 position2 = this.m_FormFuncManager.CalcPitcherPosition(defensePlayer);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		defensePlayer.BuildInfieldAI(position2, AI_STATUS2.eAS2_BACKUP_TRACE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[0] = defensePlayer;
		this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
		defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[1] = defensePlayer;
		this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
		position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
	}
	/// <summary>
	/// Stops both outfield backups once the second baseman has the ball.
	/// </summary>
	public void SBMANHitBallCatch()
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		defensePlayer.InitStopAI();
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
		defensePlayer.InitStopAI();
	}
	/// <summary>
	/// Stops the shortstop if he still holds second-base coverage.
	/// </summary>
	public void SBMANReturn()
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
		if (defensePlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
		{
			defensePlayer.InitStopAI();
		}
	}
	/// <summary>
	/// Coverage when the shortstop fields the ball. It matches the second baseman's case, except
	/// the second baseman covers second and the left and center fielders back up.
	/// </summary>
	private void SSMANFormation(AIPlayer aiPlayer, bool bHomeRun)
	{
		Vector3 vector = Vector3.zero;
		Vector3 position = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && !bHomeRun)
		{
			defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[3] = defensePlayer;
			this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}
		Vector3 position2 = this.m_FormFuncManager.CalcPitcherPosition(defensePlayer);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		defensePlayer.BuildInfieldAI(position2, AI_STATUS2.eAS2_BACKUP_TRACE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[0] = defensePlayer;
		this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[1] = defensePlayer;
		this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
		position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
	}
	public void SSMANHitBallCatch()
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		defensePlayer.InitStopAI();
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
		defensePlayer.InitStopAI();
	}
	public void SSMANReturn()
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		if (defensePlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
		{
			defensePlayer.InitStopAI();
		}
	}
	/// <summary>
	/// Coverage when the third baseman fields the ball. The shortstop covers third, the second
	/// baseman covers second and the left fielder backs up.
	/// </summary>
	private void TBMANFormation(AIPlayer aiPlayer, bool bHomeRun)
	{
		Vector3 vector = Vector3.zero;
		Vector3 position = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && !bHomeRun)
		{
			defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[3] = defensePlayer;
			this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}
		Vector3 position2 = this.m_FormFuncManager.CalcPitcherPosition(defensePlayer);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		defensePlayer.BuildInfieldAI(position2, AI_STATUS2.eAS2_BACKUP_TRACE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[0] = defensePlayer;
		this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[1] = defensePlayer;
		this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
		defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
		position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
	}
	public void TBMANHitBallCatch()
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
		defensePlayer.InitStopAI();
	}
	public void TBMANReturn()
	{
		// Stops the second baseman only while he holds the third-base role.
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		if (defensePlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_3STBASE)
		{
			defensePlayer.InitStopAI();
		}
	}
	/// <summary>
	/// Relay point halfway between the origin and the fielder's trace target. When the fielder has
	/// no trace target, an error is logged and the zero vector is halved instead.
	/// </summary>
	private Vector3 CalcCFRelayPos(AIPlayer aiPlayer)
	{
		Vector3 vector = Vector3.zero;
		if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vector))
		{
			Debug.LogError(" Can not Find Pos!!!!");
		}
		return new Vector3(vector.x / 2f, 0f, vector.z / 2f);
	}
	/// <summary>
	/// Midpoint of the trace target and the first-base marker, flattened to y = 0.
	/// </summary>
	private Vector3 CalcLFRelayPos(AIPlayer aiPlayer)
	{
		Vector3 vector = Vector3.zero;
		if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vector))
		{
			Debug.LogError(" Can not Find Pos!!!!");
		}
		Vector3 position = this.m_Base1st.transform.position;
		return new Vector3((vector.x + position.x) * 0.5f, 0f, (vector.z + position.z) * 0.5f);
	}
	/// <summary>
	/// Midpoint of the trace target and the third-base marker, flattened to y = 0.
	/// </summary>
	private Vector3 CalcRFRelayPos(AIPlayer aiPlayer)
	{
		Vector3 vector = Vector3.zero;
		if (!aiPlayer.GetAITargetPos(GAME_AI_TYPE.eGAT_TRACE, out vector))
		{
			Debug.LogError(" Can not Find Pos!!!!");
		}
		Vector3 position = this.m_Base3st.transform.position;
		return new Vector3((vector.x + position.x) * 0.5f, 0f, (vector.z + position.z) * 0.5f);
	}
	/// <summary>
	/// Sums the two points and scales by fPosValue, so 0.5 gives the midpoint. Example: (0,0,10)
	/// and (4,0,30) give (2,0,20). The y coordinate is dropped.
	/// </summary>
	private Vector3 CalcMiddlePos(Vector3 Pos1, Vector3 Pos2, float fPosValue)
	{
		return new Vector3((Pos1.x + Pos2.x) * fPosValue, 0f, (Pos1.z + Pos2.z) * fPosValue);
	}
	/// <summary>
	/// Ball position at the physics object's current live time.
	/// </summary>
	private Vector3 CalcBackUpPosition()
	{
		BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
		return ballPhysic.GetPosition(ballPhysic.GetLiveTime());
	}
	/// <summary>
	/// Point on the line from the fielder to TargetPos that stops fMeter short of the target.
	/// Example: a fielder at the origin, target (10,0,0) and 3 units give distance 10, a step of 7
	/// and the point (7,0,0). When the fielder is already closer than fMeter, the step is negative
	/// and the point lands behind him, still fMeter from the target. When the fielder stands on the
	/// target, the zero direction returns his own position.
	/// </summary>
	private Vector3 CalcMeterApproachPos(AIPlayer aiPlayer, Vector3 TargetPos, float fMeter)
	{
		Vector3 position = aiPlayer.GetGameObject().transform.position;
		Vector3 a = TargetPos - position;
		float num = Vector3.Distance(TargetPos, position);
		float num2 = num - fMeter;
		return position + a.normalized * num2;
	}
	/// <summary>
	/// Coverage when the left fielder fields the ball. The catcher covers home except on fouls or
	/// home runs, the pitcher goes to the helper's backup spot, and the first and second basemen
	/// take first and second. The shortstop and third baseman run to the nearest points on the
	/// ball's path: the one named as hustle player gets a hustle state and the other a relay trace.
	/// The center fielder backs up. The third-base slot is not reassigned here.
	/// </summary>
	private void LFMANFormation(AIPlayer aiPlayer, bool bHomeRun)
	{
		Vector3 vector = Vector3.zero;
		Vector3 vector2 = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && !bHomeRun)
		{
			defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[3] = defensePlayer;
			this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		Vector3 position = this.m_FormFuncManager.CalcPitcherPosition(defensePlayer);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[0] = defensePlayer;
		this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[1] = defensePlayer;
		this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		float num = 0f;
		GameObject sMHitBall = GlobalData.GetSMHitBall();
		BallPhysics3 component = sMHitBall.GetComponent<BallPhysics3>();
		// A sliding hustle uses the hustle trace state, and any other hustle type uses the hustle
		// defense state.
		AIPlayer catchingHustlePlayer = this.GetCatchingHustlePlayer();
		if (catchingHustlePlayer != null)
		{
			if (catchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN)
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				vector2 = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				if (this.GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING)
				{
					defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_HUSTLE_TRACE);
				}
				else
				{
					defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_HUSTLE_DEFENSE);
				}
				defensePlayer.SetInFielderBallTrace(true);
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				vector2 = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
			}
			else if (catchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_TBMAN)
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				vector2 = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				vector2 = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				if (this.GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING)
				{
					defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_HUSTLE_TRACE);
				}
				else
				{
					defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_HUSTLE_DEFENSE);
				}
				defensePlayer.SetInFielderBallTrace(true);
			}
			else
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				vector2 = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
				vector2 = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
			}
		}
		else
		{
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			vector2 = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
			defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_RELAY_TRACE);
			defensePlayer.SetInFielderBallTrace(true);
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
			vector2 = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
			defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_RELAY_TRACE);
			defensePlayer.SetInFielderBallTrace(true);
		}
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		vector2 = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
		defensePlayer.BuildInfieldAI(vector2, AI_STATUS2.eAS2_BACKUP_TRACE);
	}
	/// <summary>
	/// Stops the center fielder and, if one was named, the relay man once the left fielder holds
	/// the ball.
	/// </summary>
	public void LFMANHitBallCatch()
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		defensePlayer.InitStopAI();
		if (this.m_DefRelayMan != null)
		{
			this.m_DefRelayMan.InitStopAI();
		}
	}
	/// <summary>
	/// Adjusts infielders after the left fielder's catch. A shortstop becomes relay man at 67
	/// percent of the way from the catch target to second base; for example, target (0,0,60) and
	/// second (0,0,40) give (0,0,46.6). A third baseman returns to cover third and retakes slot 2.
	/// Other roles change nothing.
	/// </summary>
	public void LFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiPlayer)
	{
		Vector3 vector = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer aIPlayer = null;
		switch (aiInFielderRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:
			break;
		case AIPLAYER_ROLE.eAPR_SBMAN:
			break;
		case AIPLAYER_ROLE.eAPR_SSMAN:
		{
			Vector3 position = Vector3.Lerp(vector, this.m_Base2st.transform.position, 0.67f);
			aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			aIPlayer.InFielderResetAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
			this.m_DefRelayMan = aIPlayer;
			break;
		}
		case AIPLAYER_ROLE.eAPR_TBMAN:
			aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
			aIPlayer.InFielderResetAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[2] = aIPlayer;
			this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
			break;
		}
	}
	/// <summary>
	/// Coverage when the center fielder fields the ball. The catcher, pitcher, first and third
	/// basemen are placed as usual, and the ball's yaw then decides which middle infielder chases
	/// the ball's path and which covers second. Yaw in [0, 180) sends the second baseman to the
	/// ball, the shortstop to second and the right fielder to back up. Otherwise the shortstop goes
	/// to the ball, the second baseman to second and the left fielder backs up.
	/// </summary>
	private void CFMANFormation(AIPlayer aiPlayer, bool bHomeRun)
	{
		Vector3 vector = Vector3.zero;
		Vector3 position = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && !bHomeRun)
		{
			defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[3] = defensePlayer;
			this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		Vector3 position2 = this.m_FormFuncManager.CalcPitcherPosition(defensePlayer);
		defensePlayer.BuildInfieldAI(position2, AI_STATUS2.eAS2_BACKUP_TRACE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[0] = defensePlayer;
		this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		Vector3 eulerAngles = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
		if (eulerAngles.y >= 0f && eulerAngles.y < 180f)
		{
			float num = 0f;
			GameObject sMHitBall = GlobalData.GetSMHitBall();
			BallPhysics3 component = sMHitBall.GetComponent<BallPhysics3>();
			AIPlayer catchingHustlePlayer = this.GetCatchingHustlePlayer();
			// The chasing middle infielder gets a hustle state only when he is the named hustle
			// player; otherwise he gets a relay trace.
			if (catchingHustlePlayer != null)
			{
				if (catchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN)
				{
					defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
					position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
					if (this.GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING)
					{
						defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_HUSTLE_TRACE);
					}
					else
					{
						defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_HUSTLE_DEFENSE);
					}
					defensePlayer.SetInFielderBallTrace(true);
				}
				else
				{
					defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
					position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
					defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
					defensePlayer.SetInFielderBallTrace(true);
				}
			}
			else
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
			}
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
			defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[1] = defensePlayer;
			this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
			position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
			defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
		else
		{
			float num2 = 0f;
			GameObject sMHitBall2 = GlobalData.GetSMHitBall();
			BallPhysics3 component2 = sMHitBall2.GetComponent<BallPhysics3>();
			AIPlayer catchingHustlePlayer2 = this.GetCatchingHustlePlayer();
			if (catchingHustlePlayer2 != null)
			{
				if (catchingHustlePlayer2.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN)
				{
					defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
					position = PhysicsUtil.GetNearestPosition(component2, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num2);
					if (this.GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING)
					{
						defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_HUSTLE_TRACE);
					}
					else
					{
						defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_HUSTLE_DEFENSE);
					}
					defensePlayer.SetInFielderBallTrace(true);
				}
				else
				{
					defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
					position = PhysicsUtil.GetNearestPosition(component2, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num2);
					defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
					defensePlayer.SetInFielderBallTrace(true);
				}
			}
			else
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				position = PhysicsUtil.GetNearestPosition(component2, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num2);
				defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
			}
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[1] = defensePlayer;
			this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
			position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
			defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
		}
	}
	/// <summary>
	/// Stops the corner outfielder on the side the ball's yaw selects, matching the backup chosen
	/// in CFMANFormation.
	/// </summary>
	public void CFMANHitBallCatch()
	{
		Vector3 eulerAngles = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
		AIPlayer aIPlayer = null;
		if (eulerAngles.y >= 0f && eulerAngles.y < 180f)
		{
			aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
			aIPlayer.InitStopAI();
		}
		else
		{
			aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
			aIPlayer.InitStopAI();
		}
	}
	/// <summary>
	/// Promotes the middle infielder who chased the ball in CFMANFormation to relay man, 67 percent
	/// of the way from the catch target to second. That is the second baseman for yaw in [0, 180)
	/// and the shortstop otherwise. A role on the other side of that split changes nothing.
	/// </summary>
	public void CFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiPlayer)
	{
		Vector3 vector = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer aIPlayer = null;
		switch (aiInFielderRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:
			break;
		case AIPLAYER_ROLE.eAPR_SBMAN:
		{
			Vector3 eulerAngles = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
			if (eulerAngles.y >= 0f && eulerAngles.y < 180f)
			{
				Vector3 position = Vector3.Lerp(vector, this.m_Base2st.transform.position, 0.67f);
				aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				aIPlayer.InFielderResetAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
				this.m_DefRelayMan = aIPlayer;
			}
			break;
		}
		case AIPLAYER_ROLE.eAPR_SSMAN:
		{
			Vector3 eulerAngles2 = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
			if (!(eulerAngles2.y >= 0f && eulerAngles2.y < 180f))
			{
				Vector3 position2 = Vector3.Lerp(vector, this.m_Base2st.transform.position, 0.67f);
				aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
				aIPlayer.InFielderResetAI(position2, AI_STATUS2.eAS2_RELAY_TRACE);
				this.m_DefRelayMan = aIPlayer;
			}
			break;
		}
		case AIPLAYER_ROLE.eAPR_TBMAN:
			break;
		}
	}
	/// <summary>
	/// Coverage when the right fielder fields the ball. The first and second basemen run to the
	/// ball's path, with the hustle player given a hustle state. The shortstop covers second, the
	/// third baseman third, and the center fielder backs up. The first-base slot is not filled
	/// here; RFMANFormationInFielderOver returns the first baseman to it.
	/// </summary>
	private void RFMANFormation(AIPlayer aiPlayer, bool bHomeRun)
	{
		Vector3 vector = Vector3.zero;
		Vector3 position = Vector3.zero;
		aiPlayer.GetCurrAITargetPos(out vector);
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS && !bHomeRun)
		{
			defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[3] = defensePlayer;
			this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
		}
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		Vector3 position2 = this.m_FormFuncManager.CalcPitcherPosition(defensePlayer);
		defensePlayer.BuildInfieldAI(position2, AI_STATUS2.eAS2_BACKUP_TRACE);
		float num = 0f;
		GameObject sMHitBall = GlobalData.GetSMHitBall();
		BallPhysics3 component = sMHitBall.GetComponent<BallPhysics3>();
		AIPlayer catchingHustlePlayer = this.GetCatchingHustlePlayer();
		if (catchingHustlePlayer != null)
		{
			if (catchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				if (this.GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING)
				{
					defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_HUSTLE_TRACE);
				}
				else
				{
					defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_HUSTLE_DEFENSE);
				}
				defensePlayer.SetInFielderBallTrace(true);
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
			}
			else if (catchingHustlePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN)
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				if (this.GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING)
				{
					defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_HUSTLE_TRACE);
				}
				else
				{
					defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_HUSTLE_DEFENSE);
				}
				defensePlayer.SetInFielderBallTrace(true);
			}
			else
			{
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
				position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
				defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
				position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
				defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
				defensePlayer.SetInFielderBallTrace(true);
			}
		}
		else
		{
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
			position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
			defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
			defensePlayer.SetInFielderBallTrace(true);
			defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			position = PhysicsUtil.GetNearestPosition(component, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, defensePlayer.GetGameObject().transform.position, out num);
			defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
			defensePlayer.SetInFielderBallTrace(true);
		}
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
		defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[1] = defensePlayer;
		this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
		defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
		this.m_BasePlayerList[2] = defensePlayer;
		this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
		defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		position = this.CalcMeterApproachPos(defensePlayer, vector, 3f);
		defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE);
	}
	public void RFMANHitBallCatch()
	{
		AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
		defensePlayer.InitStopAI();
	}
	/// <summary>
	/// A first baseman goes back to cover first and takes slot 0. A second baseman becomes relay
	/// man 67 percent of the way from the catch target to second. The shortstop and third baseman
	/// are left alone.
	/// </summary>
	public void RFMANFormationInFielderOver(AIPLAYER_ROLE aiInFielderRole, AIPlayer aiCatchingPlayer)
	{
		Vector3 vector = Vector3.zero;
		aiCatchingPlayer.GetCurrAITargetPos(out vector);
		AIPlayer aIPlayer = null;
		switch (aiInFielderRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:
			aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
			aIPlayer.InFielderResetAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE);
			this.m_BasePlayerList[0] = aIPlayer;
			this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
			break;
		case AIPLAYER_ROLE.eAPR_SBMAN:
		{
			Vector3 position = Vector3.Lerp(vector, this.m_Base2st.transform.position, 0.67f);
			aIPlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
			aIPlayer.InFielderResetAI(position, AI_STATUS2.eAS2_RELAY_TRACE);
			this.m_DefRelayMan = aIPlayer;
			break;
		}
		case AIPLAYER_ROLE.eAPR_SSMAN:
			break;
		case AIPLAYER_ROLE.eAPR_TBMAN:
			break;
		}
	}
	/// <summary>
	/// Chooses whom a fielder holding the ball throws to, returning the fielder himself when no
	/// throw is worth making. Passes run in priority order: unforced runners off base, then forced
	/// runners on a ground ball, then runners owing a tag-up return on a fly, then the hitter on a
	/// ground ball. Each pass compares the runner's remaining distance with a distance equivalent
	/// of the throw, and the first base where the ball wins is chosen.
	/// </summary>
	public AIPlayer CalcEmptyBase(AIPlayer throwPlayer)
	{
		AIBASE_PLAYER_ROLE aIBASE_PLAYER_ROLE = AIBASE_PLAYER_ROLE.eABPR_NONE;
		Vector3 vector = Vector3.zero;
		AIPlayer aIPlayer = null;
		bool flag = throwPlayer.IsInFielder();
		// Slots 2 down to 0 are read, so the highest runner slot is judged first.
		for (int i = 2; i >= 0; i--)
		{
			aIPlayer = this.m_BaseRunnerManager.GetPlayer(i);
			if (this.GetToRunBaseInfo(aIPlayer, out aIBASE_PLAYER_ROLE, out vector) && !aIPlayer.IsBaseReach() && !aIPlayer.IsForceOutState())
			{
				// The thrower already covers the runner's base, so he keeps the ball and makes the
				// play himself.
				if (aIBASE_PLAYER_ROLE == throwPlayer.GetBaseRole())
				{
					return throwPlayer;
				}
				float num = Vector3.Distance(vector, throwPlayer.GetGameObject().transform.position);
				float num2 = Vector3.Distance(vector, aIPlayer.GetGameObject().transform.position);
				float data = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
				float data2 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
				float data3 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_TAGOUTTHROWMOTIONTIME);
				// Throw time is distance divided by THROWBALLSPEED/3600*1000, plus the motion
				// time. Multiplying by 100/RUNNERRUN100METERTIME turns it into a distance
				// comparable with the runner's. Example: distance 30 and speed 108 give 30/30 = 1,
				// plus 0.5 motion = 1.5; a 100-value of 12 then gives 12.5, which beats a runner
				// 15 away.
				float num3 = num / (data / 3600f * 1000f) + data3;
				float num4 = num3 * (100f / data2);
				if (flag)
				{
					// A first baseman, second baseman or shortstop on a ground ball, who is
					// neither the relay man nor standing on a base, skips runners going to or back
					// to third.
					if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS && this.m_DefRelayMan != throwPlayer && !throwPlayer.IsBaseReach() && (throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN || throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN || throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN) && (aIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B || aIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B))
					{
						continue;
					}
					if (num4 < num2)
					{
						// A covering fielder not yet at the base is skipped when he is farther
						// from it than the RUNNERRUN100METERTIME value. Otherwise he is the
						// target.
						if (!this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE].IsBaseReach())
						{
							float num5 = Vector3.Distance(vector, this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE].GetGameObject().transform.position);
							if (num5 > data2)
							{
								continue;
							}
						}
						return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
				else if (num4 < num2)
				{
					// Beyond the direct-throw limit, an outfielder throws to the relay man
					// instead, which is null if none was named.
					if (num > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
					{
						return this.m_DefRelayMan;
					}
					return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
				}
			}
		}
		// Second pass, ground balls only. It handles forced runners and uses the force-out motion
		// time instead of the tag-out one.
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
		{
			for (int j = 2; j >= 0; j--)
			{
				aIPlayer = this.m_BaseRunnerManager.GetPlayer(j);
				if (this.GetToRunBaseInfo(aIPlayer, out aIBASE_PLAYER_ROLE, out vector) && !aIPlayer.IsBaseReach() && aIPlayer.IsForceOutState())
				{
					if (aIBASE_PLAYER_ROLE == throwPlayer.GetBaseRole())
					{
						return throwPlayer;
					}
					float num6 = Vector3.Distance(vector, throwPlayer.GetGameObject().transform.position);
					float num7 = Vector3.Distance(vector, aIPlayer.GetGameObject().transform.position);
					float data4 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
					float data5 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
					float data6 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
					float num8 = num6 / (data4 / 3600f * 1000f) + data6;
					float num9 = num8 * (100f / data5);
					if (flag)
					{
						if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS && this.m_DefRelayMan != throwPlayer && !throwPlayer.IsBaseReach() && (throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN || throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN || throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN) && (aIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B || aIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B))
						{
							continue;
						}
						if (num9 < num7)
						{
							if (!this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE].IsBaseReach())
							{
								float num10 = Vector3.Distance(vector, this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE].GetGameObject().transform.position);
								if (num10 > data5)
								{
									continue;
								}
							}
							return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
						}
					}
					else if (num9 < num7)
					{
						if (num6 > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
						{
							return this.m_DefRelayMan;
						}
						return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
			}
		}
		// Third pass, on fly and middle fly balls. It handles runners with a tag-up return pending
		// who are off base or not yet in their return state. The covering fielder is chosen
		// whenever the ball wins, without the infielder skip rules.
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS || this.m_AIBallStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
		{
			for (int k = 2; k >= 0; k--)
			{
				aIPlayer = this.m_BaseRunnerManager.GetPlayer(k);
				if (this.GetToRunBaseInfo(aIPlayer, out aIBASE_PLAYER_ROLE, out vector) && aIPlayer.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE)
				{
					if (!aIPlayer.IsBaseReach() || aIPlayer.m_BoundenReturn != aIPlayer.m_CurrRunningState)
					{
						if (aIBASE_PLAYER_ROLE == throwPlayer.GetBaseRole())
						{
							return throwPlayer;
						}
						float num11 = Vector3.Distance(vector, throwPlayer.GetGameObject().transform.position);
						float num12 = Vector3.Distance(vector, aIPlayer.GetGameObject().transform.position);
						float data7 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
						float data8 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
						float data9 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
						float num13 = num11 / (data7 / 3600f * 1000f) + data9;
						float num14 = num13 * (100f / data8);
						if (flag)
						{
							if (num14 < num12)
							{
								return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
							}
						}
						else if (num14 < num12)
						{
							if (num11 > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
							{
								return this.m_DefRelayMan;
							}
							return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
						}
					}
				}
			}
		}
		// Last pass, for the hitter on a ground ball. A hitter still running to first goes to the
		// first-base slot when the thrower is an infielder other than the relay man. A hitter
		// heading beyond first uses the timing test. A hitter with no target base sends the ball
		// to slot 0.
		aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
		if (aIPlayer != null && this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
		{
			if (this.GetToRunBaseInfo(aIPlayer, out aIBASE_PLAYER_ROLE, out vector))
			{
				if (aIBASE_PLAYER_ROLE == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
				{
					if (!aIPlayer.IsBaseReach() && throwPlayer.IsInFielder() && throwPlayer != this.m_DefRelayMan)
					{
						return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
				else
				{
					if (aIBASE_PLAYER_ROLE == throwPlayer.GetBaseRole())
					{
						return throwPlayer;
					}
					float num15 = Vector3.Distance(vector, throwPlayer.GetGameObject().transform.position);
					float num16 = Vector3.Distance(vector, aIPlayer.GetGameObject().transform.position);
					float data10 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
					float data11 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
					float data12 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
					float num17 = num15 / (data10 / 3600f * 1000f) + data12;
					float num18 = num17 * (100f / data11);
					if (flag)
					{
						if (num18 < num16)
						{
							return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
						}
					}
					else if (num18 < num16)
					{
						if (num15 > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
						{
							return this.m_DefRelayMan;
						}
						return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
			}
			else
			{
				return this.m_BasePlayerList[0];
			}
		}
		// No throw found: an infielder keeps the ball, and an outfielder gives it to the relay
		// man.
		if (flag)
		{
			return throwPlayer;
		}
		return this.m_DefRelayMan;
	}
	/// <summary>
	/// Orders the three force bases by distance from the thrower and writes the runner slot forced
	/// to each into Reslut, nearest first. Second base stands for the first-base runner, third for
	/// the second-base runner and home for the third-base runner. Example: distances 20, 35 and 12
	/// give third-base runner, first-base runner, second-base runner. SortedDictionary rejects
	/// duplicate keys, so two exactly equal distances make Add throw.
	/// </summary>
	public void SortNearBaseList(AIPlayer throwPlayer, int[] Reslut)
	{
		float key = Vector3.Distance(this.m_Base2st.transform.position, throwPlayer.GetGameObject().transform.position);
		float key2 = Vector3.Distance(this.m_Base3st.transform.position, throwPlayer.GetGameObject().transform.position);
		float key3 = Vector3.Distance(this.m_BaseHome.transform.position, throwPlayer.GetGameObject().transform.position);
		SortedDictionary<float, AIATK_PLAYER_ROLE> sortedDictionary = new SortedDictionary<float, AIATK_PLAYER_ROLE>();
		sortedDictionary.Add(key, AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
		sortedDictionary.Add(key2, AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
		sortedDictionary.Add(key3, AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		int num = 0;
		using (SortedDictionary<float, AIATK_PLAYER_ROLE>.Enumerator enumerator = sortedDictionary.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<float, AIATK_PLAYER_ROLE> current = enumerator.Current;
				Reslut[num] = (int)current.Value;
				num++;
			}
		}
	}
	/// <summary>
	/// Force-play version of CalcEmptyBase. On a ground ball it checks forced runners in
	/// SortNearBaseList order and returns the first base where the throw beats the runner, then
	/// handles the hitter as CalcEmptyBase does. On a fly it returns the base of the first runner
	/// owing a tag-up return who is not back, with no timing test. Otherwise the thrower keeps the
	/// ball.
	/// </summary>
	public AIPlayer CalcFoceOutBase(AIPlayer throwPlayer)
	{
		AIBASE_PLAYER_ROLE aIBASE_PLAYER_ROLE = AIBASE_PLAYER_ROLE.eABPR_NONE;
		Vector3 vector = Vector3.zero;
		AIPlayer aIPlayer = null;
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
		{
			int[] array = new int[3];
			this.SortNearBaseList(throwPlayer, array);
			for (int i = 0; i < 3; i++)
			{
				aIPlayer = this.m_BaseRunnerManager.GetPlayer(array[i]);
				if (this.GetToRunBaseInfo(aIPlayer, out aIBASE_PLAYER_ROLE, out vector) && !aIPlayer.IsBaseReach() && aIPlayer.IsForceOutState())
				{
					float num = Vector3.Distance(vector, throwPlayer.GetGameObject().transform.position);
					float num2 = Vector3.Distance(vector, aIPlayer.GetGameObject().transform.position);
					float data = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
					float data2 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
					float data3 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
					float num3 = num / (data / 3600f * 1000f) + data3;
					float num4 = num3 * (100f / data2);
					if (num4 < num2)
					{
						return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
			}
		}
		aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
		if (aIPlayer != null && this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
		{
			if (this.GetToRunBaseInfo(aIPlayer, out aIBASE_PLAYER_ROLE, out vector))
			{
				if (aIBASE_PLAYER_ROLE == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
				{
					if (!aIPlayer.IsBaseReach() && throwPlayer.IsInFielder())
					{
						return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
				else
				{
					float num5 = Vector3.Distance(vector, throwPlayer.GetGameObject().transform.position);
					float num6 = Vector3.Distance(vector, aIPlayer.GetGameObject().transform.position);
					float data4 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
					float data5 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
					float data6 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
					float num7 = num5 / (data4 / 3600f * 1000f) + data6;
					float num8 = num7 * (100f / data5);
					if (num8 < num6)
					{
						return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
			}
			else
			{
				return this.m_BasePlayerList[0];
			}
		}
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS || this.m_AIBallStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
		{
			for (int j = 2; j >= 0; j--)
			{
				aIPlayer = this.m_BaseRunnerManager.GetPlayer(j);
				if (this.GetToRunBaseInfo(aIPlayer, out aIBASE_PLAYER_ROLE, out vector) && aIPlayer.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE)
				{
					if (!aIPlayer.IsBaseReach() || aIPlayer.m_BoundenReturn != aIPlayer.m_CurrRunningState)
					{
						return this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
			}
		}
		return throwPlayer;
	}
	/// <summary>
	/// Finds the base a runner must reach. A pending tag-up return takes priority. Otherwise a
	/// forced runner counts the next base ahead, while an unforced runner's target is the base its
	/// state names. With no match, and for a null runner, it returns false with eABPR_NONE and the
	/// origin.
	/// </summary>
	private bool GetToRunBaseInfo(AIPlayer runner, out AIBASE_PLAYER_ROLE aiRole, out Vector3 BasePosition)
	{
		if (runner == null)
		{
			aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
			BasePosition = Vector3.zero;
			return false;
		}
		switch (runner.m_BoundenReturn)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
			aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
			BasePosition = this.m_Base1st.transform.position;
			return true;
		case AI_BASE_RUNNING.eABR_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
			aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
			BasePosition = this.m_Base2st.transform.position;
			return true;
		case AI_BASE_RUNNING.eABR_TO_3B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
			BasePosition = this.m_Base3st.transform.position;
			return true;
		case AI_BASE_RUNNING.eABR_TO_HOME:
			aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
			BasePosition = this.m_BaseHome.transform.position;
			return true;
		default:
			// Example: a forced runner in eABR_BACK_TO_2B resolves to third base, while the same
			// state unforced resolves to second.
			if (runner.IsForceOutState())
			{
				AI_BASE_RUNNING currRunningState = runner.m_CurrRunningState;
				switch (currRunningState)
				{
				case AI_BASE_RUNNING.eABR_TO_1B:
					aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
					BasePosition = this.m_Base1st.transform.position;
					return true;
				case AI_BASE_RUNNING.eABR_BACK_TO_1B:
				case AI_BASE_RUNNING.eABR_TO_2B:
					aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
					BasePosition = this.m_Base2st.transform.position;
					return true;
				case AI_BASE_RUNNING.eABR_BACK_TO_2B:
				case AI_BASE_RUNNING.eABR_TO_3B:
					aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
					BasePosition = this.m_Base3st.transform.position;
					return true;
				case AI_BASE_RUNNING.eABR_BACK_TO_3B:
				case AI_BASE_RUNNING.eABR_TO_HOME:
					aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
					BasePosition = this.m_BaseHome.transform.position;
					return true;
				}
			}
			else
			{
				AI_BASE_RUNNING currRunningState = runner.m_CurrRunningState;
				switch (currRunningState)
				{
				case AI_BASE_RUNNING.eABR_TO_1B:
				case AI_BASE_RUNNING.eABR_BACK_TO_1B:
					aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
					BasePosition = this.m_Base1st.transform.position;
					return true;
				case AI_BASE_RUNNING.eABR_TO_2B:
				case AI_BASE_RUNNING.eABR_BACK_TO_2B:
					aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
					BasePosition = this.m_Base2st.transform.position;
					return true;
				case AI_BASE_RUNNING.eABR_TO_3B:
				case AI_BASE_RUNNING.eABR_BACK_TO_3B:
					aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
					BasePosition = this.m_Base3st.transform.position;
					return true;
				case AI_BASE_RUNNING.eABR_TO_HOME:
					aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
					BasePosition = this.m_BaseHome.transform.position;
					return true;
				}
			}
			aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
			BasePosition = Vector3.zero;
			return false;
		}
	}
	/// <summary>
	/// Starts a plate appearance. Between batters (bStartInning false) it first settles the
	/// previous play's runners and clears the scored and out players. Then per-play state and the
	/// runner slots are reset, both teams start the turn, a new batter is created, and the judges,
	/// attribute texts and catch records are reset. InitializeETCStatus empties base coverage, so a
	/// formation must run again before base slots are read.
	/// </summary>
	public void InitializeTurn(bool bStartInning)
	{
		if (!bStartInning)
		{
			this.AdjustRunnerPos(false);
			this.m_BaseRunnerManager.ClearHomeInPlayer();
			this.m_BaseRunnerManager.ClearOutPlayer();
		}
		this.InitializeETCStatus();
		this.m_BaseRunnerManager.InitializeRunner(this);
		if (!bStartInning)
		{
			this.m_AttackTeam.InitializeTurn();
			this.m_DefenseTeam.InitializeTurn();
		}
		this.CreateAtkPlayer();
		this.m_JudgeManager.ResetPosition();
		this.ClearAttrText();
		this.m_CatchingHustlePlayer = null;
		this.m_CatchingHustleType = AI_HUSTLE_TYPE.eAHT_NONE;
		this.m_CatchingPlayer = null;
	}
	/// <summary>
	/// Sets attack flags and starts the inning for both teams, then applies judge shadows.
	/// SetAttackTeam and SetDefenseTeam must have been called first.
	/// </summary>
	public void InitializeInning()
	{
		this.m_DefenseTeam.SetAttackTeam(false);
		this.m_AttackTeam.SetAttackTeam(true);
		this.m_DefenseTeam.InitializeInning();
		this.m_AttackTeam.InitializeInning();
		this.m_JudgeManager.ApplyPJShadow();
	}
	/// <summary>
	/// Closes the half inning. It clears runner objects, closes both teams and swaps attack and
	/// defense, then starts the new inning with swapped flags. The swap must come before the
	/// SetAttackTeam calls so that each flag reaches the right team.
	/// </summary>
	public void EndChangeInning()
	{
		this.m_BaseRunnerManager.ClearHomeInPlayer();
		this.m_BaseRunnerManager.ClearOutPlayer();
		this.m_BaseRunnerManager.ClearRunnerObject();
		this.m_AttackTeam.CloseInning();
		this.m_DefenseTeam.CloseInning();
		this.SwapTeam();
		this.m_AttackTeam.SetAttackTeam(true);
		this.m_DefenseTeam.SetAttackTeam(false);
		this.m_AttackTeam.InitializeInning();
		this.m_DefenseTeam.InitializeInning();
	}
	/// <summary>
	/// Restarts team state with the given team at bat. It clears the minimap and runner state,
	/// closes both team slots, reassigns attack and defense, and starts a new inning.
	/// </summary>
	public void ReInitializeTeam(TEAM_TYPE attackTeam)
	{
		for (int i = 0; i < 4; i++)
		{
			AIPlayer player = this.m_BaseRunnerManager.GetPlayer(i);
			if (player != null)
			{
				this.m_HDLSceneManager.RemoveFromMinimap(player);
			}
		}
		this.m_HDLSceneManager.CelarMinimap();
		this.m_BaseRunnerManager.ClearHomeInPlayer();
		this.m_BaseRunnerManager.ClearOutPlayer();
		this.m_BaseRunnerManager.ClearAllPlayer();
		this.m_TeamManager[1].SetAttackTeam(false);
		this.m_TeamManager[0].SetAttackTeam(false);
		this.m_TeamManager[1].CloseInning();
		this.m_TeamManager[0].CloseInning();
		if (attackTeam == TEAM_TYPE.eTM_HOME)
		{
			this.SetAttackTeam(TEAM_TYPE.eTM_HOME);
			this.SetDefenseTeam(TEAM_TYPE.eTM_AWAY);
		}
		else
		{
			this.SetAttackTeam(TEAM_TYPE.eTM_AWAY);
			this.SetDefenseTeam(TEAM_TYPE.eTM_HOME);
		}
		this.m_AttackTeam.SetAttackTeam(true);
		this.m_DefenseTeam.SetAttackTeam(false);
		this.m_AttackTeam.InitializeInning();
		this.m_DefenseTeam.InitializeInning();
	}
	/// <summary>
	/// Replays a plate appearance. It destroys every ball, resets the defense and runners, and
	/// returns the hitter to the box with no running state, facing a fixed point with personal
	/// equipment shown.
	/// </summary>
	public void InitilaizeResetHitter()
	{
		GlobalData.DestroyAllBall();
		this.m_DefenseTeam.InitializeTurn();
		this.m_BaseRunnerManager.InitializeRunner(this);
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
		if (player != null)
		{
			player.m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
			if (player.IsLeftHitter())
			{
				player.SetPosition(this.m_HitLBase.transform.position);
			}
			else
			{
				player.SetPosition(this.m_HitRBase.transform.position);
			}
			player.LookAt(new Vector3(0f, 0f, 18.44f), false);
			player.ActivePersonalEquip(true);
			this.m_HDLSceneManager.RemoveFromMinimap(player);
		}
	}
	/// <summary>
	/// Settles runners after a forced advance. It walks runner slots starting at index 3 through
	/// AscendRunnerIndex until that returns -1, keeping a list of claimed states and their
	/// look-base twins. A runner on a base already claimed is pushed one base forward. A runner off
	/// base takes the state from the switch below if that state is free. Runners ending in
	/// eABR_TO_HOME score and leave the minimap, and then scores and advances are recalculated.
	/// </summary>
	public void AdjustForceRunner()
	{
		AIPlayer aIPlayer = null;
		List<AI_BASE_RUNNING> list = new List<AI_BASE_RUNNING>();
		AI_BASE_RUNNING aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_NONE;
		for (int num = 3; num != -1; num = this.m_BaseRunnerManager.AscendRunnerIndex(num))
		{
			aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_NONE;
			aIPlayer = this.m_BaseRunnerManager.GetPlayer(num);
			if (aIPlayer != null)
			{
				if (aIPlayer.IsBaseReach())
				{
					if (list.Contains(aIPlayer.m_CurrRunningState) || list.Contains(Utility.GetAsLookBase(aIPlayer.m_CurrRunningState)))
					{
						switch (aIPlayer.m_CurrRunningState)
						{
						case AI_BASE_RUNNING.eABR_TO_1B:
						case AI_BASE_RUNNING.eABR_BACK_TO_1B:
							aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
							break;
						case AI_BASE_RUNNING.eABR_TO_2B:
						case AI_BASE_RUNNING.eABR_BACK_TO_2B:
							aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
							break;
						case AI_BASE_RUNNING.eABR_TO_3B:
						case AI_BASE_RUNNING.eABR_BACK_TO_3B:
							aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
							break;
						}
					}
				}
				else
				{
					switch (aIPlayer.m_CurrRunningState)
					{
					case AI_BASE_RUNNING.eABR_TO_2B:
						aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_1B;
						break;
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:
						aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_2B;
						break;
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
					case AI_BASE_RUNNING.eABR_TO_HOME:
						aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_3B;
						break;
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_HOME;
						break;
					}
					if (!list.Contains(aI_BASE_RUNNING) && !list.Contains(Utility.GetAsLookBase(aI_BASE_RUNNING)))
					{
						aIPlayer.m_CurrRunningState = aI_BASE_RUNNING;
					}
				}
				if (aIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
				{
					this.m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)num);
					this.m_HDLSceneManager.RemoveFromMinimap(aIPlayer);
				}
				list.Add(aIPlayer.m_CurrRunningState);
				list.Add(Utility.GetAsLookBase(aIPlayer.m_CurrRunningState));
			}
		}
		this.m_BaseRunnerManager.ForceCalcHomeInScore();
		this.m_BaseRunnerManager.CalcAdvance(false);
	}
	/// <summary>
	/// Scores every runner in slots 0 to 2 before the home-run scene. Each one credits the hitter
	/// an RBI and itself a run, is marked home, leaves the minimap and adds a game point.
	/// Afterwards the hitter gets m_RBI further RBIs and the scored list is cleared.
	/// </summary>
	public void HomeRunScenePreWork()
	{
		AIPlayer aIPlayer = null;
		for (int i = 0; i < 3; i++)
		{
			aIPlayer = this.m_BaseRunnerManager.GetPlayer(i);
			if (aIPlayer != null)
			{
				this.AddRBI();
				this.AddRuns(aIPlayer);
				this.m_HDLSceneManager.RemoveFromMinimap(aIPlayer);
				this.m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)i);
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
				if (this.m_HDLSceneManager != null)
				{
					this.m_HDLSceneManager.AddGamePoint(true);
				}
			}
		}
		this.m_BaseRunnerManager.CalcHomeInScore();
		for (int j = 0; j < this.m_BattingInfo.m_RBI; j++)
		{
			this.AddRBI(this.m_BattingInfo.m_Hitter);
		}
		this.m_BaseRunnerManager.ClearHomeInPlayer();
	}
	/// <summary>
	/// Applies the dead-ball award. A home run scores every occupied slot, including the hitter's,
	/// and four scorers turn it into a grand slam. A two-base award moves the hitter to second and
	/// the first-base runner to third, while runners on second and third score.
	/// </summary>
	public void AdjustBallDeadRunnerPos()
	{
		AIPlayer aIPlayer = null;
		if (this.GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN)
		{
			this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN;
			int num = 0;
			for (int i = 0; i < 4; i++)
			{
				aIPlayer = this.m_BaseRunnerManager.GetPlayer(i);
				if (aIPlayer != null)
				{
					this.AddRBI();
					this.AddRuns(aIPlayer);
					this.m_HDLSceneManager.RemoveFromMinimap(aIPlayer);
					this.m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)i);
					aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
					if (this.m_HDLSceneManager != null)
					{
						this.m_HDLSceneManager.AddGamePoint(true);
					}
					num++;
				}
			}
			// The count includes the hitter's slot, so it exceeds 3 only with loaded bases.
			if (num > 3)
			{
				this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_GRANDSLAM;
			}
			this.m_BaseRunnerManager.CalcHomeInScore();
		}
		else if (this.GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE)
		{
			aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
			if (aIPlayer != null)
			{
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			}
			aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			if (aIPlayer != null)
			{
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			}
			aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
			if (aIPlayer != null)
			{
				this.AddRBI();
				this.AddRuns(aIPlayer);
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
				this.m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
				this.m_HDLSceneManager.RemoveFromMinimap(aIPlayer);
				if (this.m_HDLSceneManager != null)
				{
					this.m_HDLSceneManager.AddGamePoint(false);
				}
			}
			aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
			if (aIPlayer != null)
			{
				this.AddRBI();
				this.AddRuns(aIPlayer);
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
				this.m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
				this.m_HDLSceneManager.RemoveFromMinimap(aIPlayer);
				if (this.m_HDLSceneManager != null)
				{
					this.m_HDLSceneManager.AddGamePoint(false);
				}
			}
			this.m_BaseRunnerManager.CalcHomeInScore();
		}
	}
	/// <summary>
	/// Credits the hitter with m_RBI RBIs, then lets the runner manager advance the runners;
	/// bNotReposition is passed through.
	/// </summary>
	public void AdjustRunnerPos(bool bNotReposition = false)
	{
		for (int i = 0; i < this.m_BattingInfo.m_RBI; i++)
		{
			this.AddRBI(this.m_BattingInfo.m_Hitter);
		}
		this.m_BaseRunnerManager.CalcAdvance(bNotReposition);
	}
	/// <summary>
	/// Walk advance: only runners forced along the chain move. The hitter goes to first, and each
	/// runner moves only when the one behind him did. Example with runners on first and third: the
	/// hitter goes to first and the first-base runner to second. The chain then stops because
	/// second was empty, so the third-base runner stays; on a dead ball his state is only reset to
	/// eABR_TO_3B.
	/// </summary>
	public void AdjustRunnerPosBaseOnBalls()
	{
		AIPlayer aIPlayer = null;
		AI_BASE_RUNNING aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_NONE;
		aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
		if (aIPlayer != null)
		{
			aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_1B;
			aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
			aIPlayer.SetPosition(this.m_Base1st.transform.position);
		}
		aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
		if (aIPlayer != null && aI_BASE_RUNNING == AI_BASE_RUNNING.eABR_TO_1B)
		{
			aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_2B;
			aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			aIPlayer.SetPosition(this.m_Base2st.transform.position);
		}
		aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
		if (aIPlayer != null)
		{
			if (aI_BASE_RUNNING == AI_BASE_RUNNING.eABR_TO_2B)
			{
				aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_3B;
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
				aIPlayer.SetPosition(this.m_Base3st.transform.position);
			}
			else if (this.m_HDLSceneManager.CheckDeadBall())
			{
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			}
		}
		aIPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		if (aIPlayer != null)
		{
			if (aI_BASE_RUNNING == AI_BASE_RUNNING.eABR_TO_3B)
			{
				this.AddRBI();
				this.AddRuns(aIPlayer);
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
				this.m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
				this.m_HDLSceneManager.RemoveFromMinimap(aIPlayer);
				if (this.m_HDLSceneManager != null)
				{
					this.m_HDLSceneManager.AddGamePoint(true);
				}
			}
			else if (this.m_HDLSceneManager.CheckDeadBall())
			{
				aIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			}
		}
		this.m_BaseRunnerManager.CalcAdvance(false);
	}
	public void SetNextBatterOrder()
	{
		this.m_AttackTeam.SetNextBatterOrder();
	}
	/// <summary>
	/// Reverse lookup: the slot index holding the fielder is his base role.
	/// </summary>
	private bool CheckBaseMan(AIPlayer aiPlayer, out AIBASE_PLAYER_ROLE aiBaseRole)
	{
		for (int i = 0; i < this.m_BasePlayerList.Length; i++)
		{
			if (this.m_BasePlayerList[i] == aiPlayer)
			{
				aiBaseRole = (AIBASE_PLAYER_ROLE)i;
				return true;
			}
		}
		aiBaseRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
		return false;
	}
	public void HitterOut()
	{
		this.m_BaseRunnerManager.RunnerOut(AIATK_PLAYER_ROLE.eAAPR_HITTER);
	}
	/// <summary>
	/// Resolves a force attempt by aiBaseMan on aiRole's runner, where the force base is the one
	/// after the runner's slot. If the runner has not reached it and is in a forced state, he is
	/// called out, the covering fielder's Return method runs and the out count rises. If he has
	/// reached it, he is called safe. Returns false only when the slot is empty, which is the only
	/// case where ReportJudgePlayer falls back to JudgePlay.
	/// </summary>
	public bool AttackerForceOut(AIATK_PLAYER_ROLE aiRole, AIPlayer aiBaseMan)
	{
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(aiRole);
		if (player == null)
		{
			return false;
		}
		bool flag = false;
		switch (aiRole)
		{
		case AIATK_PLAYER_ROLE.eAAPR_HITTER:
			if (player.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
			{
				flag = true;
			}
			break;
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			if (player.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
			{
				flag = true;
			}
			break;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			if (player.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
			{
				flag = true;
			}
			break;
		case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
			if (player.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
			{
				flag = true;
			}
			break;
		}
		if (!player.IsBaseReach() || !flag)
		{
			if (player.IsForceOutState())
			{
				if (player.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
				{
					// A hitter retired on a sacrifice bunt keeps that result; any other forced
					// hitter is scored as an out.
					if (this.m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_SACRIFICE_BUNT)
					{
						this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
					}
				}
				else
				{
					this.AddRunnerOut();
					// Marks that a preceding runner was forced out. The hit-credit methods then
					// give the hitter only an at-bat.
					this.m_BattingInfo.m_PrecedenceRunnerForceOut = true;
				}
				this.m_BaseRunnerManager.RunnerOut(aiRole);
				player.OutProcess();
				this.m_HDLSceneManager.RemoveFromMinimap(player);
				switch (aiBaseMan.GetBaseRole())
				{
				case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
					this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, player);
					break;
				case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
					this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, player);
					break;
				case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
					this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, player);
					break;
				}
				switch (aiBaseMan.GetAIRole())
				{
				case AIPLAYER_ROLE.eAPR_FBMAN:
					this.FBMANReturn();
					break;
				case AIPLAYER_ROLE.eAPR_SBMAN:
					this.SBMANReturn();
					break;
				case AIPLAYER_ROLE.eAPR_SSMAN:
					this.SSMANReturn();
					break;
				case AIPLAYER_ROLE.eAPR_TBMAN:
					this.TBMANReturn();
					break;
				}
				this.m_BaseRunnerManager.ChangeRunnerInfo(aiRole);
				if (this.m_HDLSceneManager != null)
				{
					this.m_HDLSceneManager.AddOutCount(false);
					this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true, null);
				}
			}
		}
		else
		{
			switch (aiBaseMan.GetBaseRole())
			{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
				this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
				break;
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
				this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
				break;
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
				this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
				break;
			}
			this.m_HDLSceneManager.ShowSafeUI();
			this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, false, null);
		}
		return true;
	}
	/// <summary>
	/// Calls tag-up return plays at one base. Every runner whose return target is aiBase and who is
	/// off the base, or in a different running state, is called out. The judge for that base
	/// signals, out processing runs and the fielder's Return method is called. Runners already back
	/// show the safe UI.
	/// </summary>
	public void RunnerBoundenReturnOut(AI_BASE_RUNNING aiBase, AIPlayer aiBaseMan)
	{
		for (int i = 0; i < 4; i++)
		{
			AIPlayer player = this.m_BaseRunnerManager.GetPlayer(i);
			if (player != null && player.m_BoundenReturn == aiBase)
			{
				if (!player.IsBaseReach() || player.m_CurrRunningState != aiBase)
				{
					switch (aiBase)
					{
					case AI_BASE_RUNNING.eABR_TO_1B:
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:
						this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, player);
						break;
					case AI_BASE_RUNNING.eABR_TO_2B:
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, player);
						break;
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, player);
						break;
					}
					this.AddRunnerOut();
					this.m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)i);
					player.OutProcess();
					this.m_HDLSceneManager.RemoveFromMinimap(player);
					switch (aiBaseMan.GetAIRole())
					{
					case AIPLAYER_ROLE.eAPR_FBMAN:
						this.FBMANReturn();
						break;
					case AIPLAYER_ROLE.eAPR_SBMAN:
						this.SBMANReturn();
						break;
					case AIPLAYER_ROLE.eAPR_SSMAN:
						this.SSMANReturn();
						break;
					case AIPLAYER_ROLE.eAPR_TBMAN:
						this.TBMANReturn();
						break;
					}
					this.m_BaseRunnerManager.ChangeRunnerInfo((AIATK_PLAYER_ROLE)i);
					if (this.m_HDLSceneManager != null)
					{
						this.m_HDLSceneManager.AddOutCount(false);
						this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true, null);
					}
				}
				else if (player.IsBaseReach())
				{
					if (this.m_HDLSceneManager != null)
					{
						this.m_HDLSceneManager.ShowSafeUI();
						this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, false, null);
					}
					switch (player.m_CurrRunningState)
					{
					case AI_BASE_RUNNING.eABR_TO_1B:
						this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, player);
						break;
					case AI_BASE_RUNNING.eABR_TO_2B:
						this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, player);
						break;
					case AI_BASE_RUNNING.eABR_TO_3B:
						this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, player);
						break;
					}
				}
			}
		}
	}
	public void ReportJudgeBall(AI_REPORT aiReport)
	{
		if (aiReport == AI_REPORT.eAR_HOME_RUN)
		{
			this.m_DefenseTeam.CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN);
		}
	}
	/// <summary>
	/// Fallback call when no runner exists for the force. The baseman's base is turned into a
	/// running state, and if the runner manager reports a runner for it, that base's judge signals
	/// safe. A catcher always triggers a safe signal from the home judge.
	/// </summary>
	public void JudgePlay(AIPlayer aiBaseMan)
	{
		AI_BASE_RUNNING aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_NONE;
		switch (aiBaseMan.GetBaseRole())
		{
		case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
			aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_1B;
			break;
		case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
			aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_2B;
			break;
		case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
			aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_TO_3B;
			break;
		}
		if (aI_BASE_RUNNING != AI_BASE_RUNNING.eABR_NONE && this.m_BaseRunnerManager.CheckBaseRunner(aI_BASE_RUNNING))
		{
			switch (aiBaseMan.GetBaseRole())
			{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
				this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
				break;
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
				this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
				break;
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
				this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
				break;
			}
			this.m_HDLSceneManager.ShowSafeUI();
		}
		if (aiBaseMan.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
		{
			this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
		}
	}
	/// <summary>
	/// Central report from fielders and runners. Fly catches, base catches, tags and base arrivals
	/// each update outs, scores, judge calls and batting results.
	/// </summary>
	public void ReportJudgePlayer(AI_REPORT aiReport, AIPlayer aiPlayer)
	{
		switch (aiReport)
		{
		case AI_REPORT.eAR_FLY_CATCH:
		{
			// A fly already scored as a sacrifice fly keeps that result.
			if (this.m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_SACRIFICE_FLY)
			{
				this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
			}
			if (GameRule.CheckFoulBall())
			{
				this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_FOUL_FLY_OUT, false, null);
			}
			AIPlayer player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
			this.m_BaseRunnerManager.RunnerOut(AIATK_PLAYER_ROLE.eAAPR_HITTER);
			player.OutProcess();
			this.m_HDLSceneManager.RemoveFromMinimap(player);
			if (this.m_HDLSceneManager != null)
			{
				this.m_HDLSceneManager.AddOutCount(false);
			}
			// m_FlyCatch makes later AddRBI calls mark the hitter's result as a sacrifice fly.
			this.m_BattingInfo.m_FlyCatch = true;
			if (aiPlayer.IsInFielder() && this.m_BaseRunnerManager.IsEmptyRunner())
			{
				this.m_DefenseTeam.InitStopAI(aiPlayer);
			}
			// Runners are told to tag up in both play types; only pitcher play also starts the AI
			// retouch.
			switch (this.m_HDLSceneManager.m_PlayType)
			{
			case PLAY_SCENE_TYPE.ePST_BATTER:
				this.m_BaseRunnerManager.SetBoundenReturnRunner();
				break;
			case PLAY_SCENE_TYPE.ePST_PITCHER:
				this.m_BaseRunnerManager.SetBoundenReturnRunner();
				this.m_BaseRunnerManager.ActiveReTouch(aiPlayer);
				break;
			}
			break;
		}
		case AI_REPORT.eAR_BASE_CATCH:
		case AI_REPORT.eAR_BASE_REACH:
		{
			AIBASE_PLAYER_ROLE aIBASE_PLAYER_ROLE = AIBASE_PLAYER_ROLE.eABPR_NONE;
			// On a ground ball, a fielder covering a base with a runner there attempts the force
			// on the runner forced to that base. That is the hitter at first, the first-base
			// runner at second, the second-base runner at third and the third-base runner at home.
			if (this.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS)
			{
				if (this.CheckBaseMan(aiPlayer, out aIBASE_PLAYER_ROLE) && this.m_BaseRunnerManager.CheckRunnerInBase(aIBASE_PLAYER_ROLE))
				{
					switch (aIBASE_PLAYER_ROLE)
					{
					case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
						if (!this.AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_HITTER, aiPlayer))
						{
							this.JudgePlay(aiPlayer);
						}
						break;
					case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
						if (!this.AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER, aiPlayer))
						{
							this.JudgePlay(aiPlayer);
						}
						break;
					case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
						if (!this.AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER, aiPlayer))
						{
							this.JudgePlay(aiPlayer);
						}
						break;
					case AIBASE_PLAYER_ROLE.eABPR_HOME:
						this.AttackerForceOut(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER, aiPlayer);
						break;
					}
				}
			}
			else if (this.CheckBaseMan(aiPlayer, out aIBASE_PLAYER_ROLE))
			{
				switch (aIBASE_PLAYER_ROLE)
				{
				case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
					this.RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_1B, aiPlayer);
					break;
				case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
					this.RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_2B, aiPlayer);
					break;
				case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
					this.RunnerBoundenReturnOut(AI_BASE_RUNNING.eABR_BACK_TO_3B, aiPlayer);
					break;
				}
			}
			AIPlayer aiTagPlayer = null;
			// If a runner is still heading to the fielder's base and the fielder finds no throw
			// target, he switches to tagging that runner.
			if (this.m_BaseRunnerManager.IsRunningPlayer(aiPlayer.GetBaseRole(), out aiTagPlayer) && !aiPlayer.SearchThrowPlayer())
			{
				aiPlayer.InitTagAI(aiTagPlayer);
			}
			if (this.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
			{
				this.m_HDLSceneManager.SetCameraPositionFix(false);
			}
			break;
		}
		case AI_REPORT.eAR_RUNNER_TAG:
		{
			// Only the first tagged runner found is processed per report, because of the break at
			// the end of the block.
			for (int i = 0; i < 4; i++)
			{
				AIPlayer player2 = this.m_BaseRunnerManager.GetPlayer(i);
				if (player2 != null)
				{
					if (player2.IsTag())
					{
						if (player2.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
						{
							this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
						}
						else
						{
							if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS)
							{
								this.AddStealFail(player2);
							}
							this.AddRunnerOut();
						}
						this.AddRunningOut(player2);
						this.m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)i);
						player2.OutProcess();
						switch (aiPlayer.GetBaseRole())
						{
						case AIBASE_PLAYER_ROLE.eABPR_HOME:
							this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_HOME, player2);
							break;
						case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
							this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_1ST, player2);
							break;
						case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
							this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_2ST, player2);
							break;
						case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
							this.m_JudgeManager.JudgeOut(AIPLAYER_ROLE.eAPR_JUDGE_3ST, player2);
							break;
						}
						this.m_HDLSceneManager.RemoveFromMinimap(player2);
						MotionEvent motionEvent = aiPlayer.GetMotionEvent();
						// The follow-through matches the catch: a blocking catcher plays the
						// blocking release, and everyone else plays the base-tag release.
						if (motionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC)
						{
							aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
						}
						else
						{
							aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
						}
						if (this.m_HDLSceneManager != null)
						{
							this.m_HDLSceneManager.AddOutCount(false);
							this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL_RESULT, true, null);
						}
						break;
					}
				}
			}
			break;
		}
		case AI_REPORT.eAR_BASE_RUN:
		{
			// Arrivals after the third out are ignored.
			if (this.m_HDLSceneManager.GetOutCount() == 3)
			{
				break;
			}
			AI_BASE_RUNNING currRunningState = aiPlayer.m_CurrRunningState;
			switch (currRunningState)
			{
			case AI_BASE_RUNNING.eABR_TO_1B:
				if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
				{
					// On ground balls the hitter's furthest base is recorded. AddHitterOut uses it
					// to credit a hit when the hitter is later put out.
					if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
					{
						aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
					}
				}
				else if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS)
				{
					this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_1ST);
					this.AddStealSuccess(aiPlayer);
				}
				// Reaching the base the runner owed a return to clears that return.
				if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_1B)
				{
					aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
				}
				break;
			case AI_BASE_RUNNING.eABR_TO_2B:
				if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
				{
					if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
					{
						aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
					}
				}
				else if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS)
				{
					this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_2ST);
					this.AddStealSuccess(aiPlayer);
				}
				if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_2B)
				{
					aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
				}
				break;
			case AI_BASE_RUNNING.eABR_TO_3B:
				if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
				{
					if (aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
					{
						aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
					}
				}
				else if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS)
				{
					this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_3ST);
					this.AddStealSuccess(aiPlayer);
				}
				if (aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_3B)
				{
					aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
				}
				break;
			case AI_BASE_RUNNING.eABR_TO_HOME:
				if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || this.m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS)
				{
					this.m_JudgeManager.JudgeSafe(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
					this.AddStealSuccess(aiPlayer);
				}
				// A runner reaching home scores unless the ball is foul or a bunt out, the ball is
				// dead, or a tag-up return is pending. If the runner did not retouch and the
				// runner manager is waiting for the score, he is parked in a wait-run state
				// instead of scoring now.
				if (this.m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS && this.m_AIBallStatus != AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
				{
					AIPlayer aIPlayer = null;
					AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_NONE;
					for (int j = 0; j < 4; j++)
					{
						if (aiPlayer == this.m_BaseRunnerManager.GetPlayer(j))
						{
							aIPlayer = this.m_BaseRunnerManager.GetPlayer(j);
							role = (AIATK_PLAYER_ROLE)j;
						}
					}
					if (!this.m_HDLSceneManager.CheckDeadBall() && aIPlayer != null && aIPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_NONE)
					{
						this.m_BaseRunnerManager.RunnerHomeIn(role);
						if (!aIPlayer.m_bReTouch && this.m_BaseRunnerManager.IsWaitScore())
						{
							aIPlayer.SetWaitRun(true);
						}
						else if (this.m_HDLSceneManager != null)
						{
							if (aIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
							{
								this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN;
							}
							// Runs scored on steal or hold plays earn no RBI.
							if (this.m_AIBallStatus != AI_BALL_STATUS.eABS_STEAL_STATUS && this.m_AIBallStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
							{
								this.m_BattingInfo.m_RBI++;
							}
							this.AddRuns(aIPlayer);
							bool flag = false;
							BALL_PHYSICS_STATUS bALL_PHYSICS_STATUS;
							// The game point flag is true only when the hit ball reports going
							// over the fence with status eBPS_ZERO_IMPACT.
							if (GlobalData.g_SMBallPhysic != null && GlobalData.g_SMBallPhysic.IsOverFence(out bALL_PHYSICS_STATUS) && bALL_PHYSICS_STATUS == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
							{
								flag = true;
							}
							if (flag)
							{
								this.m_HDLSceneManager.AddGamePoint(true);
							}
							else
							{
								this.m_HDLSceneManager.AddGamePoint(false);
							}
						}
						Vector3 zero = Vector3.zero;
						// Same dugout rule as StartChangeInning: a home-side attacking team uses
						// the first-base dugout marker.
						if (this.m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTM_HOME)
						{
							zero = this.m_1stDugBase.transform.position;
						}
						else
						{
							zero = this.m_3stDugBase.transform.position;
						}
						aIPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_HOME_RUNNER);
						aIPlayer.HomeInProcess(zero);
						this.m_HDLSceneManager.RemoveFromMinimap(aIPlayer);
					}
				}
				break;
			}
			AIATK_PLAYER_ROLE role2 = AIATK_PLAYER_ROLE.eAAPR_NONE;
			AIATK_PLAYER_ROLE role3 = AIATK_PLAYER_ROLE.eAAPR_NONE;
			// Two runners on one base: the runner returned as role3 is out, and the one returned
			// as role2 is put back into a forced state.
			if (this.m_BaseRunnerManager.CheckOneBaseTwoRunner(out role2, out role3))
			{
				AIPlayer player3 = this.m_BaseRunnerManager.GetPlayer(role3);
				if (player3.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
				{
					this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
				}
				else
				{
					this.AddRunnerOut();
				}
				this.m_BaseRunnerManager.RunnerOut(role3);
				player3.OutProcess();
				this.m_HDLSceneManager.RemoveFromMinimap(player3);
				if (this.m_HDLSceneManager != null)
				{
					this.m_HDLSceneManager.AddOutCount(false);
				}
				AIPlayer player4 = this.m_BaseRunnerManager.GetPlayer(role2);
				this.m_BaseRunnerManager.SetRunnerForceOutState(player4);
			}
			if (aiPlayer.m_CurrRunningState == aiPlayer.m_BoundenReturn)
			{
				aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
			}
			// Once every forced runner is safe, pending home-ins are scored.
			if (this.m_BaseRunnerManager.IsForceOutRunnerAllSafe())
			{
				this.m_BaseRunnerManager.CalcHomeInScore();
				break;
			}
			break;
		}
		}
	}
	/// <summary>
	/// Hands base coverage to whichever fielder reaches the base sooner. Example: the old coverer
	/// needs 2.1 and newBaseMan 1.4, so newBaseMan takes the slot and base role and is marked not
	/// at the base. Any pending throw and any thrower aimed at the old coverer are retargeted, and
	/// the old coverer drops the role and stops. Equal times keep the old coverer. targetPos is the
	/// base marker, or the origin for no base role.
	/// </summary>
	public bool CheckAndChangeBaseMan(AIPlayer oBaseMan, AIPlayer newBaseMan, out Vector3 targetPos)
	{
		targetPos = Vector3.zero;
		switch (oBaseMan.GetBaseRole())
		{
		case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
			targetPos = this.m_Base1st.transform.position;
			break;
		case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
			targetPos = this.m_Base2st.transform.position;
			break;
		case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
			targetPos = this.m_Base3st.transform.position;
			break;
		case AIBASE_PLAYER_ROLE.eABPR_HOME:
			targetPos = this.m_BaseHome.transform.position;
			break;
		}
		float num = oBaseMan.CalcReachTime(targetPos, false);
		float num2 = newBaseMan.CalcReachTime(targetPos, false);
		if (num > num2)
		{
			this.m_BasePlayerList[(int)oBaseMan.GetBaseRole()] = newBaseMan;
			newBaseMan.SetBaseRole(oBaseMan.GetBaseRole());
			newBaseMan.SetBaseReach(false);
			if (this.m_ToThrowPlayer != null)
			{
				this.SetToThrowThrow(oBaseMan.GetBaseRole());
			}
			AIPlayer throwPlayer = oBaseMan.GetThrowPlayer();
			if (throwPlayer != null)
			{
				throwPlayer.SetAITargetPlayer(newBaseMan);
			}
			oBaseMan.SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_NONE);
			oBaseMan.InitStopAI();
			return true;
		}
		return false;
	}
	/// <summary>
	/// Picks where the fielder who just caught the ball throws. Returns true with a target. Returns
	/// false, after putting the scene into user-control wait, when the fielder should keep the ball
	/// or three outs are already recorded. The catcher, pitcher and infielders follow out-count
	/// rules; outfielders use CalcEmptyBase, with the relay man taking over beyond the direct-throw
	/// limit.
	/// </summary>
	public bool CalcDefPosition2Throw(AIPlayer catchPlayer, out AIPlayer targetPlayer)
	{
		if (this.m_HDLSceneManager.GetOutCount() < 3)
		{
			switch (catchPlayer.GetAIRole())
			{
			case AIPLAYER_ROLE.eAPR_CATCHER:
			case AIPLAYER_ROLE.eAPR_PITCHER:
			case AIPLAYER_ROLE.eAPR_FBMAN:
			case AIPLAYER_ROLE.eAPR_SBMAN:
			case AIPLAYER_ROLE.eAPR_TBMAN:
			case AIPLAYER_ROLE.eAPR_SSMAN:
				// With two outs and the hitter running, first base is chosen when the throw beats
				// him there; otherwise CalcEmptyBase decides. With nobody running, the fielder
				// keeps the ball.
				if (this.m_HDLSceneManager.GetOutCount() == 2)
				{
					if (this.m_BaseRunnerManager.IsRunningPlayer())
					{
						if (this.m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER))
						{
							AIPlayer player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
							float num = Vector3.Distance(this.m_Base1st.transform.position, catchPlayer.GetGameObject().transform.position);
							float num2 = Vector3.Distance(this.m_Base1st.transform.position, player.GetGameObject().transform.position);
							float data = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
							float data2 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
							float data3 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
							float num3 = num / (data / 3600f * 1000f) + data3;
							float num4 = num3 * (100f / data2);
							if (num4 < num2)
							{
								targetPlayer = this.m_BasePlayerList[0];
							}
							else
							{
								targetPlayer = this.CalcEmptyBase(catchPlayer);
							}
						}
						else
						{
							targetPlayer = this.CalcEmptyBase(catchPlayer);
						}
					}
					else
					{
						targetPlayer = catchPlayer;
						if (this.m_HDLSceneManager != null)
						{
							this.m_HDLSceneManager.OnEnterUserControlWait();
						}
						return false;
					}
				}
				else if (this.m_HDLSceneManager.GetOutCount() == 1)
				{
					AIBASE_PLAYER_ROLE aIBASE_PLAYER_ROLE = AIBASE_PLAYER_ROLE.eABPR_NONE;
					if (this.m_BaseRunnerManager.IsRunningPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER))
					{
						AIPlayer player2 = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
						float num5 = Vector3.Distance(this.m_Base1st.transform.position, player2.GetGameObject().transform.position);
						// With one out and the hitter at least 10 from first, a double play is
						// tried. For each forced runner the throw to his base is timed, and when
						// it wins, the cost is that throw plus the distance from that base to
						// first; the cheapest cost is kept. Example: 20 to second plus 25 from
						// second to first gives 45, which beats 30 to home plus 40 from home to
						// first.
						if (num5 >= 10f)
						{
							float num6 = float.MaxValue;
							float data4 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
							float data5 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
							float data6 = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);
							float num7 = 0f;
							float num8 = 0f;
							float num9 = 0f;
							AIPlayer player3 = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
							if (player3 != null && player3.IsForceOutState())
							{
								num7 = Vector3.Distance(this.m_BaseHome.transform.position, catchPlayer.GetGameObject().transform.position);
								num5 = Vector3.Distance(this.m_BaseHome.transform.position, player3.GetGameObject().transform.position);
								num8 = num7 / (data4 / 3600f * 1000f) + data6;
								num9 = num8 * (100f / data5);
								if (num9 < num5)
								{
									num7 += Vector3.Distance(this.m_BaseHome.transform.position, this.m_Base1st.transform.position);
									if (num7 < num6)
									{
										aIBASE_PLAYER_ROLE = AIBASE_PLAYER_ROLE.eABPR_HOME;
										num6 = num7;
									}
								}
							}
							player3 = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
							if (player3 != null && player3.IsForceOutState())
							{
								num7 = Vector3.Distance(this.m_Base3st.transform.position, catchPlayer.GetGameObject().transform.position);
								num5 = Vector3.Distance(this.m_Base3st.transform.position, player3.GetGameObject().transform.position);
								// Third base is considered only when the fielder is within 2 of
								// it.
								if (num7 < 2f)
								{
									num8 = num7 / (data4 / 3600f * 1000f) + data6;
									num9 = num8 * (100f / data5);
									if (num9 < num5)
									{
										num7 += Vector3.Distance(this.m_Base3st.transform.position, this.m_Base1st.transform.position);
										if (num7 < num6)
										{
											aIBASE_PLAYER_ROLE = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
											num6 = num7;
										}
									}
								}
							}
							player3 = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
							if (player3 != null && player3.IsForceOutState())
							{
								num7 = Vector3.Distance(this.m_Base2st.transform.position, catchPlayer.GetGameObject().transform.position);
								num5 = Vector3.Distance(this.m_Base2st.transform.position, player3.GetGameObject().transform.position);
								num8 = num7 / (data4 / 3600f * 1000f) + data6;
								num9 = num8 * (100f / data5);
								if (num9 < num5)
								{
									num7 += Vector3.Distance(this.m_Base2st.transform.position, this.m_Base1st.transform.position);
									if (num7 < num6)
									{
										aIBASE_PLAYER_ROLE = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
										num6 = num7;
									}
								}
							}
						}
					}
					if (aIBASE_PLAYER_ROLE == AIBASE_PLAYER_ROLE.eABPR_NONE)
					{
						targetPlayer = this.CalcEmptyBase(catchPlayer);
					}
					else
					{
						targetPlayer = this.m_BasePlayerList[(int)aIBASE_PLAYER_ROLE];
					}
				}
				else
				{
					targetPlayer = this.CalcEmptyBase(catchPlayer);
				}
				// CalcEmptyBase returning the catching fielder himself means no throw.
				if (targetPlayer == catchPlayer)
				{
					if (this.m_HDLSceneManager != null)
					{
						this.m_HDLSceneManager.OnEnterUserControlWait();
					}
					return false;
				}
				return true;
			case AIPLAYER_ROLE.eAPR_LFMAN:
			case AIPLAYER_ROLE.eAPR_CFMAN:
			case AIPLAYER_ROLE.eAPR_RFMAN:
			{
				targetPlayer = this.CalcEmptyBase(catchPlayer);
				// A null result skips to the end, where targetPlayer is null and the wait state is
				// entered.
				if (targetPlayer == null)
				{
					break;
				}
				float num10 = Vector3.Distance(catchPlayer.GetGameObject().transform.position, targetPlayer.GetGameObject().transform.position);
				if (num10 > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT) && this.m_DefRelayMan != null)
				{
					targetPlayer = this.m_DefRelayMan;
					return true;
				}
				return true;
			}
			}
		}
		targetPlayer = null;
		if (this.m_HDLSceneManager != null)
		{
			this.m_HDLSceneManager.OnEnterUserControlWait();
		}
		return false;
	}
	/// <summary>
	/// Decides whether a runner can try for the next base. Fly leads, returning runners and any
	/// state other than heading to first, second or third give false. The ball's trip to the next
	/// base is measured from the thrown ball, else from the hit ball by way of the catcher, else
	/// from the catcher's target. The runner goes when that trip exceeds his judgment distance.
	/// Example: a hit ball 15 from the catcher and 30 from the next base gives 45, so a runner with
	/// a judgment distance of 40 goes.
	/// </summary>
	public bool IsOverRunCalc(AIPlayer aiRunner, AIPlayer aiCatchPlayer, out AI_BASE_RUNNING nextBase)
	{
		float num = 0f;
		float num2 = 0f;
		float num3 = 0f;
		nextBase = AI_BASE_RUNNING.eABR_NONE;
		if (aiRunner.IsFlyLead())
		{
			return false;
		}
		if (aiRunner.IsBaseReturn())
		{
			return false;
		}
		Vector3 zero = Vector3.zero;
		Vector3 zero2 = Vector3.zero;
		aiCatchPlayer.GetCurrAITargetPos(out zero2);
		AI_BASE_RUNNING currRunningState = aiRunner.m_CurrRunningState;
		switch (currRunningState)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:
			zero = this.m_Base2st.transform.position;
			nextBase = AI_BASE_RUNNING.eABR_TO_2B;
			break;
		case AI_BASE_RUNNING.eABR_TO_2B:
			zero = this.m_Base3st.transform.position;
			nextBase = AI_BASE_RUNNING.eABR_TO_3B;
			break;
		case AI_BASE_RUNNING.eABR_TO_3B:
			zero = this.m_BaseHome.transform.position;
			nextBase = AI_BASE_RUNNING.eABR_TO_HOME;
			break;
		default:
			return false;
		}
		if (GlobalData.g_ThrowBall != null)
		{
			num3 = Vector3.Distance(GlobalData.g_ThrowBall.transform.position, zero);
		}
		else if (GlobalData.g_SMHitBall != null)
		{
			num = Vector3.Distance(GlobalData.g_SMHitBall.transform.position, zero);
			num2 = Vector3.Distance(GlobalData.g_SMHitBall.transform.position, aiCatchPlayer.GetGameObject().transform.position);
			num3 = num2 + num;
		}
		else
		{
			num3 = Vector3.Distance(zero2, zero);
		}
		return num3 > aiRunner.GetRunningJudgmentDistans();
	}
	/// <summary>
	/// Returns the extra base a runner may take. A runner not on the bases gets none, and so does
	/// every runner under a two-base dead-ball award. In batter play the runner's own wish decides.
	/// In pitcher play each runner is checked with IsOverRunCalc, starting at slot 2 and moving
	/// through DescendRunnerIndex, while a list of claimed bases keeps aiRunner from aiming at a
	/// base claimed by a runner checked before him.
	/// </summary>
	public bool IsPossibleNextBaseRun(AIPlayer aiRunner, AIPlayer aiPlayer, out AI_BASE_RUNNING ToRunBase)
	{
		ToRunBase = AI_BASE_RUNNING.eABR_NONE;
		if (!aiRunner.IsBaseRunner())
		{
			return false;
		}
		if (this.GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE)
		{
			return false;
		}
		switch (this.m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			if (aiRunner.IsRunNextBase())
			{
				switch (aiRunner.m_CurrRunningState)
				{
				case AI_BASE_RUNNING.eABR_TO_1B:
				case AI_BASE_RUNNING.eABR_BACK_TO_1B:
					ToRunBase = AI_BASE_RUNNING.eABR_TO_2B;
					return true;
				case AI_BASE_RUNNING.eABR_TO_2B:
				case AI_BASE_RUNNING.eABR_BACK_TO_2B:
					ToRunBase = AI_BASE_RUNNING.eABR_TO_3B;
					return true;
				case AI_BASE_RUNNING.eABR_TO_3B:
				case AI_BASE_RUNNING.eABR_BACK_TO_3B:
					ToRunBase = AI_BASE_RUNNING.eABR_TO_HOME;
					return true;
				}
			}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
		{
			bool flag = false;
			List<AI_BASE_RUNNING> list = new List<AI_BASE_RUNNING>();
			AI_BASE_RUNNING aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_NONE;
			// Runners checked before aiRunner claim their next base if it is free. Runners that
			// won't advance claim their current base unless heading home. aiRunner gets his next
			// base only if neither that base nor his own current one is claimed.
			for (int num = 2; num != -1; num = this.m_BaseRunnerManager.DescendRunnerIndex(num))
			{
				aI_BASE_RUNNING = AI_BASE_RUNNING.eABR_NONE;
				AIPlayer player = this.m_BaseRunnerManager.GetPlayer(num);
				if (player != null)
				{
					if (this.IsOverRunCalc(player, aiPlayer, out aI_BASE_RUNNING))
					{
						if (player != aiRunner)
						{
							if (!flag)
							{
								if (!list.Contains(aI_BASE_RUNNING) && !list.Contains(Utility.GetAsLookBase(aI_BASE_RUNNING)))
								{
									list.Add(aI_BASE_RUNNING);
									list.Add(Utility.GetAsLookBase(aI_BASE_RUNNING));
								}
							}
							else
							{
								if (player.m_CurrRunningState == aI_BASE_RUNNING || Utility.GetAsLookBase(player.m_CurrRunningState) == aI_BASE_RUNNING)
								{
									ToRunBase = aI_BASE_RUNNING;
									return true;
								}
								list.Add(aI_BASE_RUNNING);
								list.Add(Utility.GetAsLookBase(aI_BASE_RUNNING));
							}
						}
						else
						{
							flag = true;
							if (!list.Contains(aI_BASE_RUNNING) && !list.Contains(Utility.GetAsLookBase(aI_BASE_RUNNING)) && !list.Contains(aiRunner.m_CurrRunningState) && !list.Contains(Utility.GetAsLookBase(player.m_CurrRunningState)))
							{
								ToRunBase = aI_BASE_RUNNING;
								return true;
							}
							list.Add(aI_BASE_RUNNING);
							list.Add(Utility.GetAsLookBase(aI_BASE_RUNNING));
						}
					}
					else if (player.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
					{
						list.Add(player.m_CurrRunningState);
						list.Add(Utility.GetAsLookBase(player.m_CurrRunningState));
					}
				}
			}
			break;
		}
		}
		ToRunBase = AI_BASE_RUNNING.eABR_NONE;
		return false;
	}
	/// <summary>
	/// Estimates the ball's position: the catching fielder's target while the hit ball exists, else
	/// the holder's position, else the thrown ball, else the origin.
	/// </summary>
	public Vector3 GetCurrBallPos()
	{
		Vector3 zero = Vector3.zero;
		if (GlobalData.GetSMHitBall() != null)
		{
			this.m_CatchingPlayer.GetCurrAITargetPos(out zero);
		}
		else if (GlobalData.GetAttachedPlayer() != null)
		{
			zero = GlobalData.GetAttachedPlayer().GetGameObject().transform.position;
		}
		else if (GlobalData.GetThrowBall2())
		{
			zero = GlobalData.GetThrowBall2().transform.position;
		}
		return zero;
	}
	/// <summary>
	/// Returns the fielder currently tied to the ball. That is one catching, waiting to catch,
	/// tagging, or in a fly, middle, ground or follow trace, or else the target of a throw in
	/// progress. Returns null otherwise.
	/// </summary>
	private AIPlayer GetOldCatchPlayer(AIPlayer aiPlayer)
	{
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_CATCH)
		{
			return aiPlayer;
		}
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_CATCH_WAIT)
		{
			return aiPlayer;
		}
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_TAG)
		{
			return aiPlayer;
		}
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_TRACE)
		{
			if (aiPlayer.GetAIStatus() == AI_STATUS.eAS_FLY_TRACE)
			{
				return aiPlayer;
			}
			if (aiPlayer.GetAIStatus() == AI_STATUS.eAS_MIDDLE_TRACE)
			{
				return aiPlayer;
			}
			if (aiPlayer.GetAIStatus() == AI_STATUS.eAS_GROUND_TRACE)
			{
				return aiPlayer;
			}
			if (aiPlayer.GetAIStatus() == AI_STATUS.eAS_FOLLOW_TRACE)
			{
				return aiPlayer;
			}
		}
		if (aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_THROW)
		{
			AIPlayer throwToTarget = aiPlayer.GetThrowToTarget();
			if (throwToTarget != null)
			{
				return throwToTarget;
			}
		}
		return null;
	}
	public AIPlayer GetBallCatchPlayer()
	{
		return this.m_CatchingPlayer;
	}
	private void AttackerOnHit()
	{
		this.m_BaseRunnerManager.SetBallStatus();
	}
	/// <summary>
	/// True when the vertical angle is at most 90 and the horizontal angle lies strictly between
	/// -90 and 90.
	/// </summary>
	private bool CheckForwardFoulBall()
	{
		float lRDegree = GlobalData.GetBallPhysic().GetLRDegree();
		float lHDegree = GlobalData.GetBallPhysic().GetLHDegree();
		return lHDegree <= 90f && lRDegree < 90f && lRDegree > -90f;
	}
	/// <summary>
	/// Entry point after contact. It classifies the ball and picks a catcher by trying, in order, a
	/// middle catch, a fly catch, a middle-height ground catch, a ground catch and the nearest
	/// pickup. It then runs that catcher's formation, plays commentary and sets the runners and
	/// hitter running. Ball status and the hustle player are stored before the formation runs,
	/// because the formations read them.
	/// </summary>
	public void OnHit2(AIPlayer hitPlayer)
	{
		bool flag = GameRule.CheckFoulBall();
		if (flag)
		{
			this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_FOUL_BALL, false, null);
		}
		this.ClearFindElement();
		AIPlayer aIPlayer = null;
		AIPlayer aIPlayer2 = null;
		GameRule.FindPossible2MiddleCatchPlayer(this.m_FindPlayerList, this.m_FindHPlayerList, this.m_DefenseTeam.GetDefensePlayer(), out aIPlayer, out aIPlayer2);
		if (aIPlayer2 != null)
		{
			this.SetCatchingHustleType(AI_HUSTLE_TYPE.eAHT_SLIDING);
		}
		// Each search writes into the shared lists, so the lists are cleared before every search.
		if (aIPlayer == null)
		{
			this.ClearFindElement();
			aIPlayer = GameRule.FindPossible2FlyCatchPlayer(this.m_FindPlayerList, this.m_DefenseTeam.GetDefensePlayer());
			if (aIPlayer == null)
			{
				this.ClearFindElement();
				aIPlayer = GameRule.FindPossible2MiddleCatchGroundBall(this.m_FindPlayerList, this.m_DefenseTeam.GetDefensePlayer(), aIPlayer2);
				// When CalcMidCatchGroundHustle returns false, the middle-ground catcher becomes
				// the hustle player if none was found yet, and the search moves on to plain ground
				// catches.
				if (aIPlayer != null && !aIPlayer.CalcMidCatchGroundHustle())
				{
					if (aIPlayer2 == null)
					{
						aIPlayer2 = aIPlayer;
						this.SetCatchingHustleType(AI_HUSTLE_TYPE.eAHT_MIDDLE_GROUND);
					}
					aIPlayer = null;
				}
				// A foul ground ball is a bunt out or a foul, and a fair one is a ground ball. A
				// middle-ground catcher who passes the hustle check also yields ground status.
				if (aIPlayer == null)
				{
					this.ClearFindElement();
					aIPlayer = GameRule.FindPossible2CatchGroundBall(this.m_FindPlayerList, this.m_DefenseTeam.GetDefensePlayer(), aIPlayer2);
					if (aIPlayer == null)
					{
						this.ClearFindElement();
						aIPlayer = GameRule.FindNearestPickBall(this.m_FindPlayerList, this.m_DefenseTeam.GetDefensePlayer());
					}
					if (GameRule.CheckFoulBall())
					{
						if (this.m_HDLSceneManager.IsBuntOut())
						{
							this.SetAIBallStatus(AI_BALL_STATUS.eABS_BUNT_OUT_STATUS);
						}
						else
						{
							this.SetAIBallStatus(AI_BALL_STATUS.eABS_FOUL_STATUS);
						}
					}
					else
					{
						this.SetAIBallStatus(AI_BALL_STATUS.eABS_GROUND_STATUS);
					}
				}
				else
				{
					this.SetAIBallStatus(AI_BALL_STATUS.eABS_GROUND_STATUS);
				}
			}
			else
			{
				this.SetAIBallStatus(AI_BALL_STATUS.eABS_FLY_STATUS);
			}
		}
		else
		{
			this.SetAIBallStatus(AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS);
		}
		// One of the searches is expected to return a fielder, with FindNearestPickBall as the
		// last resort.
		aIPlayer.InitTraceAIWithMotion();
		aIPlayer.m_AIBallStatus = this.GetAIBallStatus();
		this.SetCatchingPlayer(aIPlayer);
		this.SetCatchingHustlePlayer(aIPlayer2);
		// Copies the ball reach time from the entries left by the last search that ran.
		for (int i = 0; i < this.m_FindPlayerList.Length; i++)
		{
			if (this.m_FindPlayerList[i].aiPlayer == aIPlayer)
			{
				aIPlayer.SetBallCatchTime(this.m_FindPlayerList[i].fBallReachTime);
			}
		}
		GameObject sMHitBall = GlobalData.GetSMHitBall();
		BallPhysics3 component = sMHitBall.GetComponent<BallPhysics3>();
		BALL_PHYSICS_STATUS bALL_PHYSICS_STATUS = BALL_PHYSICS_STATUS.eBPS_NONE;
		bool flag2 = false;
		// Home-run flag for the formations: set when the hit ball clears the fence with status
		// eBPS_ZERO_IMPACT. It stops the catcher from covering home.
		if (component.IsOverFence(out bALL_PHYSICS_STATUS) && bALL_PHYSICS_STATUS == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
		{
			flag2 = true;
		}
		switch (aIPlayer.GetAIRole())
		{
		case AIPLAYER_ROLE.eAPR_CATCHER:
			this.CATCHERFormation(aIPlayer);
			break;
		case AIPLAYER_ROLE.eAPR_PITCHER:
			this.PITCHERFormation(aIPlayer, flag2);
			break;
		case AIPLAYER_ROLE.eAPR_FBMAN:
			this.FBMANFormation(aIPlayer, flag2);
			break;
		case AIPLAYER_ROLE.eAPR_SBMAN:
			this.SBMANFormation(aIPlayer, flag2);
			break;
		case AIPLAYER_ROLE.eAPR_SSMAN:
			this.SSMANFormation(aIPlayer, flag2);
			break;
		case AIPLAYER_ROLE.eAPR_TBMAN:
			this.TBMANFormation(aIPlayer, flag2);
			break;
		case AIPLAYER_ROLE.eAPR_LFMAN:
			this.LFMANFormation(aIPlayer, flag2);
			break;
		case AIPLAYER_ROLE.eAPR_CFMAN:
			this.CFMANFormation(aIPlayer, flag2);
			break;
		case AIPLAYER_ROLE.eAPR_RFMAN:
			this.RFMANFormation(aIPlayer, flag2);
			break;
		}
		// Foul balls get only the foul call made at the start, with no placement commentary.
		if (this.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			switch (aIPlayer.GetAIRole())
			{
			case AIPLAYER_ROLE.eAPR_LFMAN:
			case AIPLAYER_ROLE.eAPR_CFMAN:
			case AIPLAYER_ROLE.eAPR_RFMAN:
			{
				Vector3 impactPosition = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
				Vector3 startPos = GlobalData.GetBallPhysic().GetStartPos();
				float num = Vector3.Distance(startPos, impactPosition);
				float lHDegree = GlobalData.GetBallPhysic().GetLHDegree();
				// Outfield commentary. A ball above 10 degrees whose impact point is over 50 from
				// the start gets the home-run call when it clears the fence with zero-impact
				// status, or with one-impact status and a zero-impact point above height 1. Other
				// such long balls get the outfield call, and the rest get the infield call.
				if (lHDegree > 10f && num > 50f)
				{
					bool flag3 = false;
					BALL_PHYSICS_STATUS bALL_PHYSICS_STATUS2;
					if (component.IsOverFence(out bALL_PHYSICS_STATUS2))
					{
						if (bALL_PHYSICS_STATUS2 == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
						{
							flag3 = true;
						}
						else if (bALL_PHYSICS_STATUS2 == BALL_PHYSICS_STATUS.eBPS_1_IMPACT)
						{
							Vector3 impactPosition2 = component.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
							if (impactPosition2.y > 1f)
							{
								flag3 = true;
							}
						}
					}
					if (flag3)
					{
						this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HOMERUN, false, null);
					}
					else
					{
						this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_OUTFILED, false, null);
					}
				}
				else
				{
					this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_INFIELD, false, null);
				}
				break;
			}
			default:
				this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_INFIELD, false, null);
				break;
			}
		}
		this.m_JudgeManager.OnHit();
		this.AttackerOnHit();
		// The hitter is set running to first, forced and off base only after the runners have
		// received their forced states.
		hitPlayer.m_AIBallStatus = this.GetAIBallStatus();
		this.m_BaseRunnerManager.CancelSelectStealState();
		this.m_BaseRunnerManager.SetRunnerForceOutState();
		hitPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
		this.m_BaseRunnerManager.SetRunnerForceOutState(hitPlayer);
		hitPlayer.SetBaseReach(false);
	}
	public void OnEnterPitching_RunnerAction()
	{
		this.m_BaseRunnerManager.OnEnterPitching_RunnerAction();
	}
	/// <summary>
	/// Ends the pitch for runners. Outside pitcher play the base judges play the ball motion, and
	/// then the defense waits.
	/// </summary>
	public void OnExitPitching_RunnerAction()
	{
		this.m_BaseRunnerManager.OnExitPitching_RunnerAction();
		if (this.m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			this.m_JudgeManager.JudgeMotionforBase(PLAYER_MOTION_TYPE.ePMT_J_BALL);
		}
		this.m_DefenseTeam.StartDefenseWait();
	}
	/// <summary>
	/// Per-frame tick: defense first, then runners, then judges.
	/// </summary>
	public void Update()
	{
		this.m_DefenseTeam.Update();
		this.m_BaseRunnerManager.Update();
		this.m_JudgeManager.Update();
	}
	public bool ChangePitcher(AIPlayer aiPlayer)
	{
		this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_PITCHER_CHANGE, false, null);
		this.m_DefenseTeam.ChangePitcher(aiPlayer);
		return true;
	}
	/// <summary>
	/// A switch hitter's model is destroyed and rebuilt with the same role and uniform, then placed
	/// in the box for its current side.
	/// </summary>
	public void CheckSwitchBatter(AIPlayer aiBatter)
	{
		if (GameRule.IsSwitchHit(aiBatter.GetCardBaseInfo().GetHand()))
		{
			UnityEngine.Object.Destroy(aiBatter.GetGameObject());
			aiBatter.ClearAllEquip();
			aiBatter.ClearTeamEquip();
			GameRule.BuildAIPlayer(this, aiBatter, aiBatter.GetAIRole(), aiBatter.GetTeamManager().GetUniformID());
			this.BatterSetBatterPosition(aiBatter);
		}
	}
	public bool ChangeBatter(AIPlayer aiPlayer)
	{
		this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BATTER_CHANGE, false, null);
		this.m_AttackTeam.ChangeBatter(aiPlayer);
		this.m_BaseRunnerManager.ChangePlayer(this.m_HDLSceneManager.m_PlayType, AIATK_PLAYER_ROLE.eAAPR_HITTER, aiPlayer);
		return true;
	}
	/// <summary>
	/// Does nothing when the slot is empty, but still returns true.
	/// </summary>
	public bool ChangeRunner(AIATK_PLAYER_ROLE role, AIPlayer aiPlayer)
	{
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(role);
		if (player != null)
		{
			this.m_AttackTeam.ChangeRunner(player, aiPlayer);
			this.m_BaseRunnerManager.ChangePlayer(this.m_HDLSceneManager.m_PlayType, role, aiPlayer);
		}
		return true;
	}
	public bool ChangeDefencePlayer(AIPlayer aiPlayer, AIPlayer newPlayer)
	{
		this.m_DefenseTeam.ChangeDefencePlayer(aiPlayer, newPlayer);
		return true;
	}
	public void SwapDefencePlayer(AIPlayer aiPlayer, AIDEF_PLAYER_ROLE2 defRole)
	{
		this.m_DefenseTeam.SwapDefencePlayer(aiPlayer, defRole);
	}
	/// <summary>
	/// Builds a team from ID lists and stores it in the slot for teamType, replacing any earlier
	/// team there. The second overload also attaches simulation data, and the third reads
	/// everything from the simulation team.
	/// </summary>
	public void CreateTeam(TEAM_TYPE teamType, uint teamID, uint uniformID, uint[] allPlayerList, uint[] defencePlayerList, uint[] batterList, uint[] subBatterList, uint[] subPitcherList)
	{
		TeamManager teamManager = new TeamManager();
		teamManager.SetAIManager(this);
		teamManager.SetTeamID(teamID);
		teamManager.SetUniformID(uniformID);
		teamManager.SetDugOutType(teamType);
		teamManager.AddPlayer(allPlayerList);
		teamManager.SetDefensePosition(defencePlayerList);
		teamManager.SetBatterLineUP(batterList);
		teamManager.SetSubPitcher(subPitcherList);
		teamManager.SetSubBatter(subBatterList);
		this.m_TeamManager[(int)teamType] = teamManager;
	}
	public void CreateTeam(TEAM_TYPE teamType, uint teamID, uint uniformID, AISimulationTeam teamData, uint[] allPlayerList, uint[] defencePlayerList, uint[] batterList, uint[] subBatterList, uint[] subPitcherList)
	{
		TeamManager teamManager = new TeamManager();
		teamManager.SetAIManager(this);
		teamManager.SetSimulationTeamData(teamData);
		teamManager.SetTeamID(teamID);
		teamManager.SetUniformID(uniformID);
		teamManager.SetDugOutType(teamType);
		teamManager.AddPlayer(allPlayerList);
		teamManager.SetDefensePosition(defencePlayerList);
		teamManager.SetBatterLineUP(batterList);
		teamManager.SetSubPitcher(subPitcherList);
		teamManager.SetSubBatter(subBatterList);
		this.m_TeamManager[(int)teamType] = teamManager;
	}
	/// <summary>
	/// Registers 9 lineup players, 5 bench batters, 6 relief pitchers and the starter, so the
	/// simulation arrays must hold at least those counts. The starter is set as pitcher, and each
	/// lineup player's current defensive position becomes a defense role unless it converts to
	/// eAPR_NONE. Lineup and bench order follow the array index.
	/// </summary>
	public void CreateTeam(TEAM_TYPE teamType, uint teamID, uint uniformID, AISimulationTeam teamData)
	{
		TeamManager teamManager = new TeamManager();
		teamManager.SetAIManager(this);
		teamManager.SetSimulationTeamData(teamData);
		teamManager.SetTeamID(teamID);
		teamManager.SetUniformID(uniformID);
		teamManager.SetDugOutType(teamType);
		for (int i = 0; i < 9; i++)
		{
			teamManager.AddPlayer(teamData.m_BatterLineup[i]);
		}
		for (int j = 0; j < 5; j++)
		{
			teamManager.AddPlayer(teamData.m_BatterSub[j]);
		}
		for (int k = 0; k < 6; k++)
		{
			teamManager.AddPlayer(teamData.m_PitcherSub[k]);
		}
		teamManager.AddPlayer(teamData.m_Pitcher);
		teamManager.SetDefensePosition(teamData.m_Pitcher.GetPlayerCardInfo().GetCardID(), AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
		for (int l = 0; l < 9; l++)
		{
			// The cast to AIDEF_PLAYER_ROLE2 relies on the two role enums sharing values.
			AIPLAYER_ROLE aIPLAYER_ROLE = Utility.ConvertAIPlayerRole((BPLAYER_DEF_POSITION)teamData.m_BatterLineup[l].GetPlayerCardInfo().GetCurrGameDefensePosition());
			if (aIPLAYER_ROLE != AIPLAYER_ROLE.eAPR_NONE)
			{
				teamManager.SetDefensePosition(teamData.m_BatterLineup[l].GetPlayerCardInfo().GetCardID(), (AIDEF_PLAYER_ROLE2)aIPLAYER_ROLE);
			}
			teamManager.SetBatterLineUP(teamData.m_BatterLineup[l].GetPlayerCardInfo().GetCardID(), (BATTER_LINEUP)l);
		}
		for (int m = 0; m < 5; m++)
		{
			teamManager.SetSubBatter(teamData.m_BatterSub[m].GetPlayerCardInfo().GetCardID(), m);
		}
		for (int n = 0; n < 6; n++)
		{
			teamManager.SetSubPitcher(teamData.m_PitcherSub[n].GetPlayerCardInfo().GetCardID(), n);
		}
		this.m_TeamManager[(int)teamType] = teamManager;
	}
	public void ApplyShadow(SHADOW_OPTION shOption)
	{
		this.m_DefenseTeam.ApplyShadow(shOption);
		this.m_BaseRunnerManager.ApplyShadow(shOption);
		this.m_JudgeManager.ApplyShadow(shOption);
	}
	public void UpdateTeamCalcAIStat()
	{
		this.m_TeamManager[0].UpdateTeamCalcAIStat();
		this.m_TeamManager[1].UpdateTeamCalcAIStat();
	}
	public void OnDrawGizmos()
	{
		this.m_DefenseTeam.OnDrawGizmos();
		this.m_BaseRunnerManager.OnDrawGizmos();
	}
	/// <summary>
	/// Tool helper. It advances the batting order and creates a runner at the given role from the
	/// next lineup spot. It then shows the runner on the minimap, records the current pitcher on
	/// him, resettles runners and clears the manager's m_isCalc flag.
	/// </summary>
	public void TOOLAddRunner(AIATK_PLAYER_ROLE aiPlayerRole)
	{
		this.m_AttackTeam.SetNextBatterOrder();
		this.CreateAtkPlayer((int)this.m_AttackTeam.GetBatterNextLineUP(), aiPlayerRole);
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(aiPlayerRole);
		if (player != null)
		{
			this.m_HDLSceneManager.AddMinimapPlayer(player);
		}
		player.m_OnBasePitcher = this.GetPitcher();
		this.AdjustRunnerPos(false);
		this.m_BaseRunnerManager.m_isCalc = false;
	}
	/// <summary>
	/// Puts a lineup player on a base by card ID. ID 0, or an ID missing from the lineup (which is
	/// logged), returns false. Otherwise the runner is created, shown without personal equipment,
	/// given projected shadows except on fouls, initialised and settled.
	/// </summary>
	public bool AddRunner(uint playerUID, AIATK_PLAYER_ROLE aiPlayerRole)
	{
		if (playerUID == 0u)
		{
			return false;
		}
		int batterCurrLineUP = this.m_AttackTeam.GetBatterCurrLineUP(playerUID);
		if (batterCurrLineUP == -1)
		{
			string msg = string.Format("AIPlayManager AddRunner not find cardID = {0}", playerUID);
			GlobalData.GetLevelManager().ReportLogFile(msg);
			return false;
		}
		this.CreateAtkPlayer(batterCurrLineUP, aiPlayerRole);
		AIPlayer player = this.m_BaseRunnerManager.GetPlayer(aiPlayerRole);
		if (player != null)
		{
			this.m_HDLSceneManager.AddMinimapPlayer(player);
			player.ActivePersonalEquip(false);
			if (this.m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS)
			{
				player.ApplyPJShadow();
			}
		}
		player.Initialize(this);
		this.AdjustRunnerPos(false);
		return true;
	}
	/// <summary>
	/// Credits a single; walk plays are ignored. If a preceding runner was forced out, the hitter
	/// gets only an at-bat. Otherwise pitcher strength is adjusted and hits go to the team, batter
	/// and pitcher, with a match-day point in that mode. Doubles and triples follow the same path.
	/// </summary>
	public void AddHitSingles()
	{
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			return;
		}
		this.SetNextBatterOrder();
		if (this.m_BattingInfo.m_PrecedenceRunnerForceOut)
		{
			this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			this.BatterLog();
			return;
		}
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter1B();
		this.GetPitcher().m_AIPlayerData.AddPitcherHit();
		this.BatterLog();
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HIT1);
		}
	}
	public void AddHitDoubles()
	{
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			return;
		}
		this.SetNextBatterOrder();
		if (this.m_BattingInfo.m_PrecedenceRunnerForceOut)
		{
			this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			this.BatterLog();
			return;
		}
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter2B();
		this.GetPitcher().m_AIPlayerData.AddPitcherHit();
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HIT2);
		}
		this.BatterLog();
	}
	public void AddHitTriples()
	{
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			return;
		}
		this.SetNextBatterOrder();
		if (this.m_BattingInfo.m_PrecedenceRunnerForceOut)
		{
			this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			this.BatterLog();
			return;
		}
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HIT);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter3B();
		this.GetPitcher().m_AIPlayerData.AddPitcherHit();
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HIT3);
		}
		this.BatterLog();
	}
	/// <summary>
	/// Home runs skip the walk and forced-runner checks that singles to triples apply.
	/// </summary>
	public void AddHitHomerun()
	{
		this.SetNextBatterOrder();
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterHR();
		this.GetPitcher().m_AIPlayerData.AddPitcherHR();
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HOMERUN);
		}
		this.BatterLog();
	}
	public void AddHitGrandSlam()
	{
		this.SetNextBatterOrder();
		this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_HOMERUN);
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterHR();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterGS();
		this.GetPitcher().m_AIPlayerData.AddPitcherHR();
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.HOMERUN);
		}
		this.BatterLog();
	}
	public void AddSacrificeFly()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSFly();
		this.BatterLog();
	}
	public void AddSacrificeBunt()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSBunt();
		this.BatterLog();
	}
	/// <summary>
	/// Stores the current pitcher on the batter so that a later run by him is charged to that
	/// pitcher in AddRuns.
	/// </summary>
	public void AddBalls()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_OnBasePitcher = this.GetPitcher();
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddBall();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBB();
		this.GetPitcher().m_AIPlayerData.AddPitcherBB();
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.BASEONBALL);
		}
		this.BatterLog();
	}
	public void AddHitByPitch()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_OnBasePitcher = this.GetPitcher();
		this.m_BattingInfo.m_Hitter.m_TeamManager.AddBall();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBaterHBP();
		this.GetPitcher().m_AIPlayerData.AddPitcherHBP();
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.BASEONBALL);
		}
		this.BatterLog();
	}
	public void AddStrikeOut()
	{
		this.SetNextBatterOrder();
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSO();
		this.GetPitcher().m_AIPlayerData.AddPitcherSO();
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.STRIKEOUT);
		}
		this.BatterLog();
	}
	/// <summary>
	/// Scores the hitter's out. If he had passed a base on a ground ball before being put out, he
	/// is credited with a hit of that length plus a runner out. Otherwise a forced preceding runner
	/// makes it a double play with commentary, and the at-bat is counted.
	/// </summary>
	public void AddHitterOut()
	{
		if (this.m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
		{
			return;
		}
		switch (this.m_BattingInfo.m_Hitter.m_HitterPassBase)
		{
		case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
			this.AddHitSingles();
			this.AddRunnerOut();
			break;
		case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
			this.AddHitDoubles();
			this.AddRunnerOut();
			break;
		case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
			this.AddHitTriples();
			this.AddRunnerOut();
			break;
		default:
			if (this.m_BattingInfo.m_PrecedenceRunnerForceOut)
			{
				this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_DOUBLE_PLAY, false, null);
				this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterDoublePlay(this.GetPitcher().m_AIPlayerData);
			}
			this.SetNextBatterOrder();
			this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
			this.BatterLog();
			break;
		}
	}
	public void AddRunnerOut()
	{
	}
	public void AddRBI()
	{
		this.m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterRBI();
	}
	/// <summary>
	/// Credits aiPlayer with an RBI. After a caught fly, the hitter's result becomes a sacrifice
	/// fly.
	/// </summary>
	public void AddRBI(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddBatterRBI();
		if (this.m_BattingInfo.m_FlyCatch)
		{
			this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;
		}
	}
	/// <summary>
	/// Credits the runner with a run and the pitcher who put him on base with a run allowed, so
	/// m_OnBasePitcher must be set. Outside steal and hold plays the current batter is recorded as
	/// the RBI batter. The runner is recorded as the latest scorer, and a retouched runner turns
	/// the result into a sacrifice fly.
	/// </summary>
	public void AddRuns(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddBatterR();
		aiPlayer.m_OnBasePitcher.m_AIPlayerData.AddPitcherR();
		if (this.m_AIBallStatus != AI_BALL_STATUS.eABS_STEAL_STATUS && this.m_AIBallStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
		{
			this.m_PitcherInfo.m_currRBIBatter = this.m_AttackTeam.GetBatter();
		}
		this.m_PitcherInfo.m_currRunRunner = aiPlayer;
		if (aiPlayer.m_bReTouch)
		{
			this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;
		}
	}
	public void AddPitchingCount()
	{
		this.GetPitcher().m_AIPlayerData.AddPitchingCount();
	}
	public void AddStealSuccess(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddBatterTrySB();
		aiPlayer.m_AIPlayerData.AddBatterSB();
		this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_RUNNER_STEAL_SUCCESS, false, aiPlayer);
		if (GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
		{
			this.m_HDLSceneManager.UpdateMatchDayPoint(MATCHDAYRECORD.STEAL);
		}
	}
	public void AddStealFail(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddBatterTrySB();
		this.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_RUNNER_STEAL_FAIL, false, aiPlayer);
	}
	public void AddRunningOut(AIPlayer aiPlayer)
	{
		aiPlayer.m_AIPlayerData.AddRunningOut();
	}
	/// <summary>
	/// Turns the hitter's result into records once per plate appearance. A non-none result counts a
	/// play and runs the matching Add method, and outs also update pitcher decisions. The result is
	/// then reset, so a second call adds nothing.
	/// </summary>
	public void CalcHitterRecord()
	{
		if (this.m_BattingInfo.m_Hitter == null)
		{
			return;
		}
		if (this.m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_NONE)
		{
			this.m_HDLSceneManager.AddPlayCount();
		}
		switch (this.m_BattingInfo.m_Hitter.m_hitResult)
		{
		case AI_HIT_RESULT.eAHR_SINGLE:
			this.AddHitSingles();
			break;
		case AI_HIT_RESULT.eAHR_DOUBLE:
			this.AddHitDoubles();
			break;
		case AI_HIT_RESULT.eAHR_TRIPLE:
			this.AddHitTriples();
			break;
		case AI_HIT_RESULT.eAHR_HOMERUN:
			this.AddHitHomerun();
			break;
		case AI_HIT_RESULT.eAHR_BALLS:
			this.AddBalls();
			break;
		case AI_HIT_RESULT.eAHR_STRIKEOUT:
			this.AddStrikeOut();
			this.PitcherStateCheckOutCount();
			break;
		case AI_HIT_RESULT.eAHR_OUT:
			this.AddHitterOut();
			this.PitcherStateCheckOutCount();
			break;
		case AI_HIT_RESULT.eAHR_SACRIFICE_FLY:
			this.AddSacrificeFly();
			this.PitcherStateCheckOutCount();
			break;
		case AI_HIT_RESULT.eAHR_SACRIFICE_BUNT:
			this.AddSacrificeBunt();
			this.PitcherStateCheckOutCount();
			break;
		case AI_HIT_RESULT.eAHR_HITBYPITCH:
			this.AddHitByPitch();
			break;
		case AI_HIT_RESULT.eAHR_GRANDSLAM:
			this.AddHitGrandSlam();
			break;
		}
		this.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_NONE;
	}
	public void BatterLog()
	{
	}
	/// <summary>
	/// Updates the win and hold candidate after an out. The lead is the defending team's: home
	/// minus away in the top, away minus home in the bottom. A starter with the lead and at least
	/// 15 outs today becomes winning pitcher. A reliever with at least one out and the lead becomes
	/// winning pitcher when none exists or the current one is from the other team. Otherwise he
	/// gets a hold once his hold out count is reached, and is listed only once.
	/// </summary>
	public void PitcherStateCheckOutCount()
	{
		int num = 0;
		AIPlayer startPitcher = null;
		AIPlayer pitcher = this.m_DefenseTeam.GetPitcher();
		if (this.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			num = this.m_HDLSceneManager.m_HomeTeamPoint - this.m_HDLSceneManager.m_AwayTeamPoint;
			startPitcher = this.m_PitcherInfo.m_HomeStartPitcher;
		}
		else if (this.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
		{
			num = this.m_HDLSceneManager.m_AwayTeamPoint - this.m_HDLSceneManager.m_HomeTeamPoint;
			startPitcher = this.m_PitcherInfo.m_AwayStartPitcher;
		}
		if (this.m_PitcherInfo.m_WinPitcher == pitcher.m_AIPlayerData)
		{
			return;
		}
		if (startPitcher == pitcher)
		{
			if (num > 0 && pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15)
			{
				this.m_PitcherInfo.m_WinPitcher = pitcher.m_AIPlayerData;
			}
		}
		else if (pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1 && num > 0)
		{
			if (this.m_PitcherInfo.m_WinPitcher == null)
			{
				this.m_PitcherInfo.m_WinPitcher = pitcher.m_AIPlayerData;
			}
			else if (this.m_PitcherInfo.m_WinPitcher.GetPlayerCardInfo().GetTeamID() != pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
			{
				this.m_PitcherInfo.m_WinPitcher = pitcher.m_AIPlayerData;
			}
			else if (pitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 && pitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= pitcher.m_AIPlayerData.m_HoldConditionOutCount && this.m_PitcherInfo.m_HoldPitcher.IndexOf(pitcher.m_AIPlayerData) == -1)
			{
				this.m_PitcherInfo.m_HoldPitcher.Add(pitcher.m_AIPlayerData);
			}
		}
	}
	/// <summary>
	/// Updates decisions after a run. A tie clears win and loss and charges a blown save to the
	/// scoring runner's on-base pitcher if he had a hold condition. It also removes him and the
	/// current pitcher from holds and clears the winning-hit batter. Otherwise the batting team's
	/// lead is used: the scoring runner's on-base pitcher takes the loss, the first RBI batter
	/// becomes the winning-hit batter, and the batting team's pitcher is checked for a win or hold.
	/// </summary>
	public void PitcherStateCheckScore()
	{
		if (this.m_HDLSceneManager.m_HomeTeamPoint == this.m_HDLSceneManager.m_AwayTeamPoint)
		{
			this.m_PitcherInfo.m_WinPitcher = null;
			this.m_PitcherInfo.m_LosePitcher = null;
			if (this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher != null)
			{
				if (this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData.m_HoldConditionOutCount > 0)
				{
					this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData.AddPitchingBS();
				}
				this.m_PitcherInfo.m_HoldPitcher.Remove(this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData);
				this.m_PitcherInfo.m_HoldPitcher.Remove(this.GetPitcher().m_AIPlayerData);
			}
			this.m_WinningHitBatter = null;
			return;
		}
		int num = 0;
		AIPlayer startPitcher = null;
		AIPlayer currPitcher = null;
		if (this.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			num = this.m_HDLSceneManager.m_AwayTeamPoint - this.m_HDLSceneManager.m_HomeTeamPoint;
			startPitcher = this.m_PitcherInfo.m_AwayStartPitcher;
			currPitcher = this.m_TeamManager[0].GetPitcher();
		}
		else if (this.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
		{
			num = this.m_HDLSceneManager.m_HomeTeamPoint - this.m_HDLSceneManager.m_AwayTeamPoint;
			startPitcher = this.m_PitcherInfo.m_HomeStartPitcher;
			currPitcher = this.m_TeamManager[1].GetPitcher();
		}
		if (num > 0)
		{
			this.SetLosePitcher(this.m_PitcherInfo.m_currRunRunner.m_OnBasePitcher);
		}
		if (this.m_WinningHitBatter == null && this.m_PitcherInfo.m_currRBIBatter != null)
		{
			this.m_WinningHitBatter = this.m_PitcherInfo.m_currRBIBatter;
		}
		if (this.m_PitcherInfo.m_WinPitcher == currPitcher.m_AIPlayerData)
		{
			return;
		}
		if (startPitcher == currPitcher)
		{
			if (num > 0 && currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 15)
			{
				this.m_PitcherInfo.m_WinPitcher = currPitcher.m_AIPlayerData;
			}
		}
		else if (currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 1 && num > 0)
		{
			if (this.m_PitcherInfo.m_WinPitcher == null)
			{
				this.m_PitcherInfo.m_WinPitcher = currPitcher.m_AIPlayerData;
			}
			else if (this.m_PitcherInfo.m_WinPitcher.GetPlayerCardInfo().GetTeamID() != currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
			{
				this.m_PitcherInfo.m_WinPitcher = currPitcher.m_AIPlayerData;
			}
			else if (currPitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 && currPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= currPitcher.m_AIPlayerData.m_HoldConditionOutCount && this.m_PitcherInfo.m_HoldPitcher.IndexOf(currPitcher.m_AIPlayerData) == -1)
			{
				this.m_PitcherInfo.m_HoldPitcher.Add(currPitcher.m_AIPlayerData);
			}
		}
	}
	/// <summary>
	/// Sets the losing pitcher unless one from the same team is already recorded. Null is ignored.
	/// </summary>
	public void SetLosePitcher(AIPlayer runPitcher)
	{
		if (runPitcher == null)
		{
			return;
		}
		if (this.m_PitcherInfo.m_LosePitcher == null)
		{
			this.m_PitcherInfo.m_LosePitcher = runPitcher.m_AIPlayerData;
		}
		else if (this.m_PitcherInfo.m_LosePitcher.GetPlayerCardInfo().GetTeamID() != runPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID())
		{
			this.m_PitcherInfo.m_LosePitcher = runPitcher.m_AIPlayerData;
		}
	}
	public void InitializeJudgeMotion(PLAYER_MOTION_TYPE ePMType)
	{
		this.m_JudgeManager.JudgeMotionforAll(ePMType);
	}
	public void ActiveNameCard(bool bActive)
	{
		this.m_AttackTeam.ActiveNameCard(bActive);
		this.m_DefenseTeam.ActiveNameCard(bActive);
	}
	public void ClearAttrText()
	{
		this.m_AttackTeam.ClearAttrText2Attack();
		this.m_DefenseTeam.ClearAttrText2Defense();
	}
	public void RepositionHomeJudge()
	{
		this.m_JudgeManager.RepositionHomeJudge();
	}
	public void ActiveHomeInCamera(AIPlayer aiPlayer)
	{
		this.m_HDLSceneManager.ActiveHomeInCamera(aiPlayer);
	}
	public void CheckActiveBroadCastCamera(AIPlayer aiPlayer)
	{
		this.m_HDLSceneManager.CheckActiveBroadCastCamera(aiPlayer);
	}
	public void CheckHoldCondition(int homeTeamScore, int awayTeamScore)
	{
		this.GetPitcher().m_AIPlayerData.m_HoldConditionOutCount = this.GetHoldConditionOutCount(homeTeamScore, awayTeamScore);
	}
	/// <summary>
	/// Outs a reliever must record to earn a hold, based on the defending team's lead. A lead of 3
	/// with one runner gives 1+2 = 3, which reaches the lead, so 1. A lead of 3 with empty bases
	/// gives 3, and a lead of 5 with empty bases gives 9. No lead gives 0.
	/// </summary>
	public int GetHoldConditionOutCount(int homeTeamScore, int awayTeamScore)
	{
		int num = 0;
		switch (this.m_HDLSceneManager.m_InningType)
		{
		case INNING_TYPE.eIT_TOP:
			num = homeTeamScore - awayTeamScore;
			break;
		case INNING_TYPE.eIT_BOTTOM:
			num = awayTeamScore - homeTeamScore;
			break;
		}
		if (num > 0)
		{
			if (this.m_BaseRunnerManager.GetBaseRunnerCount() + 2 >= num)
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
	/// Writes the defending team's relief pitcher IDs and defender lineup IDs to the level log. The
	/// text is labelled MYTEAM when the team ID matches the stored own-team ID and OTHERTEAM
	/// otherwise, with each entry written as '/ n:id' and n counting from 1.
	/// </summary>
	public void Log_ChangePitcher()
	{
		uint[] sourceList = null;
		this.m_DefenseTeam.GetSubPitcherIDList(out sourceList);
		string text;
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == this.m_DefenseTeam.GetTeamID())
		{
			text = string.Format("MYTEAM ID : {0}", this.m_DefenseTeam.GetTeamID());
		}
		else
		{
			text = string.Format("OTHERTEAM ID : {0}", this.m_DefenseTeam.GetTeamID());
		}
		text += string.Format("{0}-------------------- SUBPITCHER  ", Environment.NewLine);
		for (int i = 0; i < sourceList.Length; i++)
		{
			text += string.Format("/ {0}:{1} ", i + 1, sourceList[i]);
		}
		sourceList = null;
		this.m_DefenseTeam.GetDefenderLineUpIDList(out sourceList);
		text += string.Format("{0}-------------------- DEFENDERLINEUP  ", Environment.NewLine);
		for (int j = 0; j < sourceList.Length; j++)
		{
			text += string.Format("/ {0}:{1} ", j + 1, sourceList[j]);
		}
		GlobalData.GetLevelManager().ReportLogFile(text);
	}
	/// <summary>
	/// Same log layout for the attacking team's bench batters and batting lineup.
	/// </summary>
	public void Log_ChangeBatter()
	{
		uint[] sourceList = null;
		this.m_AttackTeam.GetSubBatterIDList(out sourceList);
		string text;
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == this.m_AttackTeam.GetTeamID())
		{
			text = string.Format("MYTEAM ID : {0}", this.m_AttackTeam.GetTeamID());
		}
		else
		{
			text = string.Format("OTHERTEAM ID : {0}", this.m_AttackTeam.GetTeamID());
		}
		text += string.Format("{0}-------------------- SUBBATTER  ", Environment.NewLine);
		for (int i = 0; i < sourceList.Length; i++)
		{
			text += string.Format("/ {0}:{1} ", i + 1, sourceList[i]);
		}
		sourceList = null;
		this.m_AttackTeam.GetBatterLineUpIDList(out sourceList);
		text += string.Format("{0}---------------------BATTERLINEUP  ", Environment.NewLine);
		for (int j = 0; j < sourceList.Length; j++)
		{
			text += string.Format("/ {0}:{1} ", j + 1, sourceList[j]);
		}
		GlobalData.GetLevelManager().ReportLogFile(text);
	}
}

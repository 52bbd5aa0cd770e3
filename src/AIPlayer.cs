/*
 * Controls one figure on the baseball field (a fielder, the hitter, a runner, a judge or the outer
 * role) by pairing its Unity GameObject with a GameAI. Initialize creates that AI as an AIDefender
 * or an AIAttacker according to the role. Setup runs in order: SetGameObject and SetRotator, then
 * m_AIPlayerData and SetAIRole, which derives move, reaction, catch and throw values through
 * GetCalcStat, then Initialize. When the ball is hit, InitTraceAIWithMotion runs a fixed sequence
 * of reach-time checks against the ball's predicted path and hands the chosen target to
 * BuildInfieldAI; finished clips come back through OnMotionComplete to start the next clip or AI
 * step. The rest builds the model: uniform and item meshes are rebound to the skeleton by bone
 * name, back-number textures are picked from the card's number, and each motion type maps to a
 * clip id through a 255-slot table.
 */
using System;
using System.IO;
using UnityEngine;

public class AIPlayer {

	private uint m_PlayerID;
	private GameObject m_BaseObject;
	/// <summary>
	/// Card base data for this player. ApplyDynamicState returns early while it is null, and
	/// BuildEquip, BuildTeamEquip and the cap choice read the hand value and the parts ID from it,
	/// so SetCardBaseInfo has to run before equipment is built.
	/// </summary>
	private BPlayerCardBaseInfo m_pCardBaseInfo;
	/// <summary>
	/// Per-role AI object. Most Init*, Is* and Active* wrappers cast it straight to AIDefender or
	/// AIAttacker. Calling a defender wrapper while an attacker AI is attached throws
	/// InvalidCastException, and calling any wrapper with no AI throws NullReferenceException.
	/// </summary>
	private GameAI m_GameAI;
	/// <summary>
	/// Holds the AI_STATUS2 value passed to BuildInfieldAI or InFielderResetAI, cast to AI_STATUS;
	/// otherwise it changes only through SetAIStatus.
	/// </summary>
	private AI_STATUS m_AIStatus;

	/// <summary>
	/// Maps each PLAYER_MOTION_TYPE value, used as the index, to a clip id for PlayAnimation,
	/// QueueAnimation, CrossFadeAnimation and GetMotionTime. Slots 0–31 come from the hit list,
	/// 32–134 from the defence list and 135–156 from the pitch list; the constructor fills 157–196,
	/// 197–236 and 237–254 with fixed runs. The 255 slots cover the six ranges exactly, and any
	/// motion value of 255 or more throws IndexOutOfRangeException.
	/// </summary>
	private uint[] m_PlayerMotionTypeList = new uint[255];
	public AIPlayerManager m_AIManager;
	private bool m_bBaseReach;
	/// <summary>
	/// Set together with m_ThrowPlayer by SetReceivePlayer(bool, AIPlayer); Initialize clears both
	/// to false and null.
	/// </summary>
	private bool m_bReceivePlayer;
	private AIPlayer m_ThrowPlayer;
	
	/// <summary>
	/// Most branching keys on this role: which AI Initialize builds, whether SetAIRole recomputes
	/// stats, inner or outer reaction time, the shadow type, and the follow-ups in
	/// OnMotionComplete.
	/// </summary>
	private AIPLAYER_ROLE m_PlayerRole = AIPLAYER_ROLE.eAPR_NONE;
	private AIBASE_PLAYER_ROLE m_AIBasePlayerRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
	/// <summary>
	/// Read only by UpdateCheckOverHitBall, which clears it after reporting once that the ball has
	/// passed this player.
	/// </summary>
	private bool m_bInFielderBallTrace;
	
	/// <summary>
	/// Derived by the hit and defence motion-list setters. LookAt's smooth branch passes one of
	/// these two flags to the rotator, depending on role.
	/// </summary>
	private bool m_bIsLeftHitter;
	private bool m_bIsLeftDepender;
	
	/// <summary>
	/// Base the runner is heading to or returning to. Initialize sets it for starting runners, the
	/// hitter's swing completion sets eABR_TO_1B, and the ActiveBase*RunAI methods set it before
	/// starting the AI; IsBackBaseRunning tests it.
	/// </summary>
	public AI_BASE_RUNNING	m_CurrRunningState;
	/// <summary>
	/// IsBoundReutn tests it for the three back-to-base values; Initialize resets it to none.
	/// </summary>
	public AI_BASE_RUNNING	m_BoundenReturn;
	/// <summary>
	/// Set by ActiveBaseTurnRunAI on the left-turn path; SetBaseReach(true) and Initialize clear
	/// it.
	/// </summary>
	public bool	m_bTurnLock;
	public bool m_bSelectSteal;
	
	private bool m_bRunNextBase;
	public bool m_bReturnBase;
	private bool m_bForceOutState;
	private bool m_bInputWait;
	private bool m_bTag;
	private bool m_bWaitRun;
	/// <summary>
	/// Set true by CheckGroundCatchPossible2 when the chosen bounce or roll end touches a fence or
	/// collision. Only Initialize resets it, so it stays set until the next Initialize.
	/// </summary>
	private bool m_bFencePlay;
	private bool m_bChange;
	/// <summary>
	/// Ball height used by ImpactCatchingAI. When a fly ball is above the jump catch height, the
	/// player aims for the point where the ball has come down to this height.
	/// </summary>
	public float m_fHeigth = 1.8f;
	public float m_fHeigthOverCatchRange = 0.7f;
	
	public AIBASE_PLAYER_ROLE m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_NONE;
	
	//-- beta2의 풍매력개선에 의해 다음의 패러미터의 계산을 캐러터가 만들어 지면, 
	// 1번 계산하여 캐러터의 패러미터로 만들도록 변경.
	private float m_ReactionTime;
	/// <summary>
	/// Reaction delay used instead of m_ReactionTime for any role IsInFielder rejects, in both
	/// CalcReachTime and BuildInfieldAI.
	/// </summary>
	private float m_ReactionTimeOutFielder;
	/// <summary>
	/// Time per 100 distance units. CalcReachTime multiplies it by distance / 100, so a smaller
	/// value means a faster player; CalcAIStat fills it from the run-time constants and
	/// CommonSpeed.
	/// </summary>
	private float m_MoveSpeedTime;
	private float m_CatchRange;
	private float m_DivingCatchRange;
	/// <summary>
	/// Compared with ball heights, and in BuildInfieldAI, CheckMiddleCatching and
	/// CheckMiddleCatchingGroundBall also with the player's horizontal distance to the target.
	/// </summary>
	private float m_JumpCatchHeight;
	private float m_ThrowPower;
	private float m_StepThrowPower;
	/// <summary>
	/// Passed to the attacker run inits as it is, or multiplied by a ratio for the slow, out and
	/// inning-change runs.
	/// </summary>
	private float m_BaseRunningSpeedTime;
	private float m_RunningJudgmentDistans;
	
	//-- 파츠 관련.
	public PartsObject[] m_Parts;
	/// <summary>
	/// Team uniform part for each TEAM_UNIFORM_MATCH slot, filled by Attach2TeamEquip and emptied
	/// by ClearTeamEquip; m_Parts does the same for each ITEM_EQUIP slot of personal equipment.
	/// </summary>
	public PartsObject[] m_Teamparts;
	
	/// <summary>
	/// Biped found by MotionUtil.GetBipedRePosName in SetGameObject. It is the start point for a
	/// pitcher who has just finished a throw.
	/// </summary>
	private GameObject m_FootStep;

	/// <summary>
	/// The Root_Dummy biped. RepositionObjectRootDummy moves the whole object to it and zeroes its
	/// local offset.
	/// </summary>
	private GameObject m_ObjectRootDummy;
	private BipedLinker m_BipedLinker;
	private MotionEvent	m_MotionEvent;
	/// <summary>
	/// Used by both LookAt branches and by IsLookAtAnim. Set it through SetRotator before
	/// Initialize, which calls LookAt.
	/// </summary>
	private Rotator m_SmoothRotator;

	/// <summary>
	/// Compared with eABS_FOUL_STATUS after a swing to decide whether the shadow is reapplied; it
	/// is assigned from outside this class.
	/// </summary>
	public AI_BALL_STATUS m_AIBallStatus;

	/// <summary>
	/// Target chosen by InitTraceAIWithMotion for the current play. m_CatchBallPos holds the
	/// predicted ball position for the catch when the chosen check yields one.
	/// </summary>
	public Vector3 m_CatchPos = Vector3.zero;
	public Vector3 m_CatchBallPos = Vector3.zero;
	
	public TeamManager m_TeamManager;
	public bool m_bReTouch;
	
	public AIPlayer m_OnBasePitcher;
	public AI_HIT_RESULT m_hitResult;

	/// <summary>
	/// Simulation data for the card. CalcAIStat, UpdateAttrText, GetPositionStat and the stamina
	/// methods dereference it, so it must be assigned before SetAIRole for any playing role.
	/// </summary>
	public AISimulationPlayer m_AIPlayerData;
	
	/// <summary>
	/// Sizes each parts array so that the last enum member used as an index fits, then fills the
	/// three fixed motion ranges. The hit, defence and pitch ranges stay 0 until their setters run.
	/// </summary>
	public AIPlayer()
	{
		m_Parts = new PartsObject[(int)ITEM_EQUIP.eIE_BAT_R+1];
		m_Teamparts = new PartsObject[(int)TEAM_UNIFORM_MATCH.eTUM_C_GLOBE+1];
		
		SetPlayerCatcherMotionTypeList();
		SetPlayerRunnerMotionTypeList();
		SetPlayerJudgeMotionTypeList();
	}
	
	~AIPlayer()
	{
	}
	
	/// <summary>
	/// Destroys only the character GameObject; the parts arrays, the AI and all references stay as
	/// they are.
	/// </summary>
	public void Clear()
	{
		//-- 오브젝트 제거.
		if(m_BaseObject != null)
		{
			GameObject.Destroy(m_BaseObject);
			m_BaseObject = null;
		}
	}
	
	/// <summary>
	/// Returns 0 when no simulation data is attached.
	/// </summary>
	public uint GetCardID()
	{
		if(m_AIPlayerData != null)
		{
			return m_AIPlayerData.GetPlayerCardInfo().GetCardID();
		}
		
		return 0;
	}
	
	public float GetHeight()
	{
		return m_fHeigth;
	}
	
	public GameObject GetFootStep()
	{
		return m_FootStep;
	}
	
	public bool IsFensePlay()
	{
		return m_bFencePlay;
	}
	
	//-- for cardinfo[Base]
	public void SetCardBaseInfo(BPlayerCardBaseInfo info)
	{
		m_pCardBaseInfo = info;
	}
	
	public BPlayerCardBaseInfo GetCardBaseInfo()
	{
		return m_pCardBaseInfo;
	}
	
	/// <summary>
	/// Copies the first 32 entries of pDatalist into slots 0–31; an array shorter than 32 throws.
	/// Slot 0 then sets the left-hitter flag: an id of 11000 or more sets it, and any lower id
	/// clears it.
	/// </summary>
	public void SetPlayerHitMotionTypeList(uint[] pDatalist)
	{
		for(int i = 0; i < 32; i++)
		{
			m_PlayerMotionTypeList[i] = pDatalist[i];
		}
		
		if(m_PlayerMotionTypeList[0] >= 11000)
		{
			SetLeftHitter(true);
		}
		else
		{
			SetLeftHitter(false);
		}	
	}
	
	/// <summary>
	/// Copies 22 entries into slots 135–156 and derives no flag.
	/// </summary>
	public void SetPlayerPitchMotionTypeList(uint[] pDatalist)
	{
		for(int i = 0; i < 22; i++)
		{
			m_PlayerMotionTypeList[135 + i] = pDatalist[i];
		}		
	}
	
	/// <summary>
	/// Copies 103 entries into slots 32–134 and derives the left-depender flag from slot 32. The
	/// test runs the other way from the hit list: 12001 or more clears the flag, and any lower
	/// value sets it.
	/// </summary>
	public void SetPlayerDefenceMotionTypeList(uint[] pDatalist)
	{
		for(int i = 0; i < 103; i++)
		{
			m_PlayerMotionTypeList[32 + i] = pDatalist[i];
		}
		
		if(m_PlayerMotionTypeList[32] >= 12001)
		{
			SetLeftDepender(false);
		}
		else
		{
			SetLeftDepender(true);
		}	
	}
	
	/// <summary>
	/// Fixed ids: slot 157 + i holds 3001 + i for i from 0 to 39, so slot 157 gets 3001 and slot
	/// 196 gets 3040. The runner and judge setters follow the same pattern, with base 5001 over
	/// slots 197–236 and base 6001 over slots 237–254.
	/// </summary>
	public void SetPlayerCatcherMotionTypeList()
	{
		for(int i = 0; i < 40; i++)
		{
			m_PlayerMotionTypeList[157 + i] = (uint)(3001 + i);
		}
	}
	
	public void SetPlayerRunnerMotionTypeList()
	{
		for(int i = 0; i < 40; i++)
		{
			m_PlayerMotionTypeList[197 + i] = (uint)(5001 + i);
		}
	}
	
	public void SetPlayerJudgeMotionTypeList()
	{
		for(int i = 0; i < 18; i++)
		{
			m_PlayerMotionTypeList[237 + i] = (uint)(6001 + i);
		}
	}

	public void SetPlayerID(uint playerID)
	{
		m_PlayerID = playerID;
	}
	
	public uint GetPlayerID()
	{
		return m_PlayerID;
	}

	public void SetTeamManager(TeamManager teamManager)
	{
		m_TeamManager = teamManager;
	}
	
	public TeamManager GetTeamManager()
	{
		return m_TeamManager;
	}
	
	public void SetGameAI(GameAI gameAI)
	{
		m_GameAI = null;
		m_GameAI = gameAI;
	}
	
	/// <summary>
	/// Returns eGAT_NONE while no AI is attached; otherwise the AI's own type, cast to
	/// GAME_AI_TYPE.
	/// </summary>
	public GAME_AI_TYPE GetAIType()
	{
		if(m_GameAI == null)
		{
			return GAME_AI_TYPE.eGAT_NONE;
		}

		return (GAME_AI_TYPE)m_GameAI.GetAIType();
	}
	
	/// <summary>
	/// Caches the BipedLinker component and two bipeds found through it. The object must carry a
	/// BipedLinker, since bL is dereferenced right away. Run this before Initialize, PlayAnimation
	/// and LookAt.
	/// </summary>
	public void SetGameObject(GameObject gameObject)
	{
		m_BaseObject = gameObject;
		BipedLinker bL = (BipedLinker)m_BaseObject.GetComponent<BipedLinker>();
		SetBipedLinker(bL);
		
		m_FootStep = bL.FindBiped(MotionUtil.GetBipedRePosName());
		m_ObjectRootDummy = bL.FindBiped("Root_Dummy");
	}
	
	public GameObject GetGameObject()
	{
		return m_BaseObject;
	}
	
	public Vector3 GetCatchBallPos()
	{
		return m_CatchBallPos;
	}
	
	/// <summary>
	/// Returns the position of the re-position biped; throws if SetGameObject has not run.
	/// </summary>
	public Vector3 GetFootPos()
	{
		return m_FootStep.transform.position;
	}
	
	/// <summary>
	/// Logs an error and returns the origin when the Root_Dummy biped was not found.
	/// </summary>
	public Vector3 GetObjectRootDummyPos()
	{
		if(m_ObjectRootDummy == null)
		{
			Debug.LogError("m_ObjectRootDummy == null");
			return Vector3.zero;
		}
		
		return m_ObjectRootDummy.transform.position;
	}
	
	public bool IsBaseReach()
	{
		return m_bBaseReach;
	}
	/// <summary>
	/// Reaching a base also drops the turn lock and any pending steal choice; setting false changes
	/// nothing else.
	/// </summary>
	public void SetBaseReach(bool bReach)
	{
		m_bBaseReach = bReach;
		
		if(m_bBaseReach)
		{
			m_bTurnLock = false;
			m_bSelectSteal = false;	
		}
	}

	public bool IsReceivePlayer()
	{
		return m_bReceivePlayer;
	}
	/// <summary>
	/// Initialize calls this with (false, null) after building the AI. The one-argument overload
	/// further down forwards to the defender AI instead.
	/// </summary>
	public void SetReceivePlayer(bool bReceive, AIPlayer throwPlayer)
	{
		m_bReceivePlayer = bReceive;
		m_ThrowPlayer = throwPlayer;
	}
	
	public void ClearBaseRole()
	{
		m_AIBasePlayerRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
	}
	
	public bool IsBasePlayer()
	{
		if(m_AIBasePlayerRole != AIBASE_PLAYER_ROLE.eABPR_NONE)
		{
			return true;
		}
		
		return false;
	}
	
	public void SetBaseRole(AIBASE_PLAYER_ROLE aiRole)
	{
		m_AIBasePlayerRole = aiRole;
	}
	
	public AIBASE_PLAYER_ROLE GetBaseRole()
	{
		return m_AIBasePlayerRole;
	}
	
	public void SetAIStatus(AI_STATUS aiStatus)
	{
		m_AIStatus = aiStatus;
	}
	
	public AI_STATUS GetAIStatus()
	{
		return m_AIStatus;
	}
	
	
	public void SetThrowPlayer(AIPlayer throwPlayer)
	{
		m_ThrowPlayer = throwPlayer;
	}
	
	public bool GetAITargetPos(GAME_AI_TYPE aiType, out Vector3 Pos)
	{
		Pos = Vector3.zero;
		return false;
	}
	
	/// <summary>
	/// Assumes the AI is an AIDefender and always reports success.
	/// </summary>
	public bool GetCurrAITargetPos(out Vector3 Pos)
	{
		AIDefender defender = ((AIDefender)m_GameAI);
		Pos = defender.GetTargetPos();

		return true;
	}
	
	//-- move function.
	public bool IsOverRun()
	{
		// True only while the last played motion is one of the two overrun clips.
		PLAYER_MOTION_TYPE lastMotion = MotionUtil.GetLastMotionType(this);
		if(lastMotion == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1 || lastMotion == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// True while the last motion is a slide (variants 1, 2 or 3), a left or right run turn, or an
	/// overrun.
	/// </summary>
	public bool IsRunningKeyLimit()
	{
		PLAYER_MOTION_TYPE lastMotion = MotionUtil.GetLastMotionType(this);
		if(lastMotion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC
		|| lastMotion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC
		|| lastMotion == PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L
		|| lastMotion == PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R
		|| lastMotion == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1
		|| lastMotion == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2
		|| lastMotion == PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// The hitter plus the three runner roles. Outfielders, judges and the outer role count as
	/// neither base runner nor infielder.
	/// </summary>
	public bool IsBaseRunner()
	{
		switch(m_PlayerRole)
		{
		case AIPLAYER_ROLE.eAPR_HITTER:
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The catcher, the pitcher and the four infield base roles. Every other role takes the
	/// outfielder reaction time in CalcReachTime and BuildInfieldAI.
	/// </summary>
	public bool IsInFielder()
	{
		switch(m_PlayerRole)
		{
		case AIPLAYER_ROLE.eAPR_CATCHER:
		case AIPLAYER_ROLE.eAPR_PITCHER:
		case AIPLAYER_ROLE.eAPR_FBMAN:
		case AIPLAYER_ROLE.eAPR_SBMAN:
		case AIPLAYER_ROLE.eAPR_TBMAN:
		case AIPLAYER_ROLE.eAPR_SSMAN:
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Stores the role and, for every role except the outer role and the four judge roles,
	/// recomputes all derived stats through CalcAIStat, which needs m_AIPlayerData and the level
	/// manager tables. OutProcess switches to the outer role, so that path keeps the old stats.
	/// </summary>
	public void SetAIRole(AIPLAYER_ROLE aiPlayerRole)
	{
		m_PlayerRole = aiPlayerRole;

		if(aiPlayerRole != AIPLAYER_ROLE.eAPR_OUTER
		&& aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_HOME
		&& aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_1ST
		&& aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_2ST
		&& aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_3ST
		)
		{
			CalcAIStat();
		}
	}
	
	public AIPLAYER_ROLE GetAIRole()
	{
		return m_PlayerRole;
	}

	public void SetInFielderBallTrace( bool bInFielderBallTrace )
	{
		m_bInFielderBallTrace = bInFielderBallTrace;
	}
	
	public bool IsInFielderBallTrace()
	{
		return m_bInFielderBallTrace;
	}
	
	public void SetLeftHitter(bool bLeft)
	{
		m_bIsLeftHitter = bLeft;
	}
	
	public bool IsLeftHitter()
	{
		return m_bIsLeftHitter;
	}
	
	public void SetLeftDepender(bool bLeft)
	{
		m_bIsLeftDepender = bLeft;
	}
	
	public bool IsLeftDepender()
	{
		return m_bIsLeftDepender;
	}
	
	public void SetBipedLinker(BipedLinker bLinker)
	{
		m_BipedLinker = bLinker;
	}
	
	public BipedLinker GetBipedLinker()
	{
		return m_BipedLinker;
	}
	
	public void SetMotionEvent(MotionEvent me)
	{
		m_MotionEvent = me;
	}
	
	public MotionEvent GetMotionEvent()
	{
		return m_MotionEvent;
	}
	
	public void SetRotator(Rotator sRotator)
	{
		m_SmoothRotator = sRotator;
	}
	
	public Rotator GetRotator()
	{
		return m_SmoothRotator;
	}
	
	public void SetRunNextBase(bool RunNextBase)
	{
		m_bRunNextBase = RunNextBase;
	}
	
	public bool IsRunNextBase()
	{
		return m_bRunNextBase;
	}

	public void SetForceOutState(bool bForceOutState)
	{
		m_bForceOutState = bForceOutState;
	}
	
	public bool IsForceOutState()
	{
		return m_bForceOutState;
	}

	public void SetTag(bool bTag)
	{
		m_bTag = bTag;
	}

	public bool IsTag()
	{
		return m_bTag;
	}

	public void SetWaitRun(bool WaitRun)
	{
		m_bWaitRun = WaitRun;
	}
	
	public bool IsWaitRun()
	{
		return m_bWaitRun;
	}
	
	public bool IsInputWait()
	{
		return m_bInputWait;
	}
	
	public void SetInputWait(bool bWait)
	{
		m_bInputWait = bWait;
	}

	public void SetAIManager(AIPlayerManager aiManager)
	{
		m_AIManager = aiManager;
	}
	
	public AIPlayerManager GetAIManager()
	{
		return m_AIManager;
	}
	
	public float GetBaseRunningSpeedTime()
	{
		return m_BaseRunningSpeedTime;
	}
	public float GetRunningJudgmentDistans()
	{
		return m_RunningJudgmentDistans;
	}
	public float GetReactionTime()
	{
		return m_ReactionTime;
	}
	public float GetReactionTimeOutFielder()
	{
		return m_ReactionTimeOutFielder;
	}
	public float GetMoveSpeedTime()
	{
		return m_MoveSpeedTime;
	}
	public float GetCatchRange()
	{
		return m_CatchRange;
	}
	public float GetDivingCatchRange()
	{
		return m_DivingCatchRange;
	}
	public float GetJumpCatchHeight()
	{
		return m_JumpCatchHeight;
	}
	public float GetThrowPower()
	{
		return m_ThrowPower;
	}
	
	public AIPlayer GetThrowPlayer()
	{
		return m_ThrowPlayer;
	}
	
	public float GetStepThrowPower()
	{
		return m_StepThrowPower;
	}
	
	public void SetChange(bool change)
	{
		m_bChange = change;
	}
	
	public bool IsChange()
	{
		return m_bChange;
	}
	
	//--게임전에 한번만 호출해줌...이때 적용해 주면 됨...
	public void ApplyDynamicState()
	{
		// Resets stamina for the mode in play, using the card's common strength: league mode sets
		// the league maximum, any other mode the normal maximum. The throw count is zeroed in both
		// cases. m_AIPlayerData must be set whenever card base info is.
		if(m_pCardBaseInfo == null)
			return;
		
		if(GlobalData.g_bLeagueMode)
		{
			m_AIPlayerData.GetPlayerCardInfo().SetMaxLeagueStamina(m_pCardBaseInfo.GetCommonStrength());
		}
		else
		{
			m_AIPlayerData.GetPlayerCardInfo().SetMaxStamina(m_pCardBaseInfo.GetCommonStrength());
		}
		
		m_AIPlayerData.GetPlayerCardInfo().SetCurrentThrowCount(0);
	}

	/// <summary>
	/// Resets the per-play flags, then builds a fresh AI for the role already stored by SetAIRole
	/// and puts the player in its starting pose. The pitcher, the catcher and any role without its
	/// own case get an AIDefender; the hitter and runners get an AIAttacker and start counted as on
	/// base. Always returns true.
	/// </summary>
	public bool Initialize(AIPlayerManager aiPlayerManager)
	{
		SetAIManager(aiPlayerManager);
		SetBaseReach(false);
		m_bFencePlay = false;
		m_bInputWait = false;
		m_bInFielderBallTrace = false;
		
		ClearBaseRole();
		
		m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
		m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
		m_bSelectSteal = false;
		
		m_bRunNextBase = false;
		m_bReturnBase = false;
		m_bInputWait = false;
		m_bTag = false;
		m_bWaitRun = false;
		
		m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_NONE;
		m_bReTouch = false;
		m_bTurnLock = false;

		// Each case calls SetAIPlayer and InitializeAI on the new AI before SetGameAI attaches it
		// to this player.
		switch(m_PlayerRole)
		{
		case AIPLAYER_ROLE.eAPR_PITCHER:
			AIDefender aiDefender = new AIDefender();
			aiDefender.SetAIPlayer(this);
			aiDefender.InitializeAI();
			SetGameAI(aiDefender);
			LookAt(Vector3.zero, false);
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_2);
			break;
		case AIPLAYER_ROLE.eAPR_CATCHER:
			AIDefender aiDefenderCatcher = new AIDefender();
			aiDefenderCatcher.SetAIPlayer(this);
			aiDefenderCatcher.InitializeAI();
			SetGameAI(aiDefenderCatcher);
			LookAt(Vector3.zero, false);
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
			break;
		// The hitter starts counted as on base, with no lead setup and no facing change.
		case AIPLAYER_ROLE.eAPR_HITTER:
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			SetBaseReach(true);
			
			AIAttacker aiAttcker = new AIAttacker();
			aiAttcker.SetAIPlayer(this);
			aiAttcker.InitializeAI();
			SetGameAI(aiAttcker);			
			break;
		// Runners also run InitLead and face a fixed field point per base. m_CurrRunningState
		// starts at the runner's own base value: the first runner gets eABR_TO_1B, and so on.
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
			SetBaseReach(true);
			
			AIAttacker aiAttckerRunner1 = new AIAttacker();
			aiAttckerRunner1.SetAIPlayer(this);
			aiAttckerRunner1.InitializeAI();
			aiAttckerRunner1.InitLead();
			SetGameAI(aiAttckerRunner1);
			LookAt(new Vector3(0.0f, 0.0f, 0.0f), false);
			m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
			break;
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
			SetBaseReach(true);
			
			AIAttacker aiAttckerRunner2 = new AIAttacker();
			aiAttckerRunner2.SetAIPlayer(this);
			aiAttckerRunner2.InitializeAI();
			aiAttckerRunner2.InitLead();
			SetGameAI(aiAttckerRunner2);
			LookAt(new Vector3(19.27f, 0.0f, 19.27f), false);
			m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			break;
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
			SetBaseReach(true);
			
			AIAttacker aiAttckerRunner3 = new AIAttacker();
			aiAttckerRunner3.SetAIPlayer(this);
			aiAttckerRunner3.InitializeAI();
			aiAttckerRunner3.InitLead();
			SetGameAI(aiAttckerRunner3);
			LookAt(new Vector3(0.0f, 0.0f, 38.96f), false);
			m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			break;
		// Every role not listed above, including outfielders, judges and the outer role, gets a
		// defender AI and the ready motion.
		default:
			AIDefender aiDefenderDefault = new AIDefender();
			aiDefenderDefault.SetAIPlayer(this);
			aiDefenderDefault.InitializeAI();
			SetGameAI(aiDefenderDefault);
			LookAt(Vector3.zero, false);
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY);
			break;
		}
		
		SetReceivePlayer(false, null);
		return true;
	}

	/// <summary>
	/// Maps a 40–100 stat to 100 / (10 + (1 - t) × 9), where t = (fState - 40) / 60. A stat of 100
	/// gives 10, 70 gives about 6.90 and 40 gives about 5.26; values outside 40–100 are not
	/// clamped.
	/// </summary>
	private float GetSpeed(float fState)
	{
		//--> change state : (40~100) ==> (0.0 ~ 1.0)
		
		// y = (x - 40) / 60
		// state = (fState - 40) / 60
		// y = 100 / (10 + (1 - state) * 9)
		
		float fTempState1 = (fState - 40.0f ) / 60.0f;
		float fTempState2 = 100 / ( 10.0f + ( 1 - fTempState1 ) * 9.0f );

		return fTempState2;
	}
	
	/// <summary>
	/// Derives the per-player timing and range fields from card stats. GetCalcStat interpolates
	/// each value between a best and a worst constant from AIConstantsDataReader, using a stat on
	/// the 40–100 scale. Run times use CommonSpeed, reaction and catch sizes use CommonDefence
	/// scaled by the position stat, and throw power uses CommonThrow. Cards without a positive
	/// unique ID have their reaction and throw bounds multiplied by global table factors first.
	/// </summary>
	public void CalcAIStat()
	{
		//(x-40)/60 = 0~1.0f;
		float fState;
		float fResult;
		float fNoTouch;

		float fPosition = GetPositionStat();
		AIConstantsDataReader aiConst = GlobalData.GetLevelManager().m_AIConstantsData;
		
		BGlobalConstTBL globalConstTBL = (BGlobalConstTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL );
		
		// Example: with run-time bounds of best 11 and worst 15 and a speed of 85, the ratio is
		// (85 - 40) / 60 = 0.75, so m_MoveSpeedTime is 15 - 4 × 0.75 = 12.
		fState = m_AIPlayerData.CommonSpeed( m_PlayerRole );
		
		m_MoveSpeedTime = GetCalcStat( aiConst.GetData(AI_CONSTATNTS.eAIC_BESTRUN100METERTIME), aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTRUN100METERTIME), fState );
		m_BaseRunningSpeedTime = GetCalcStat( aiConst.GetData(AI_CONSTATNTS.eAIC_BESTBASERUN100METERTIME), aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTBASERUN100METERTIME), fState );
		m_RunningJudgmentDistans = GetCalcStat( aiConst.GetData(AI_CONSTATNTS.eAIC_BESTNEXTBASERUNJUDGMENTRANGE), aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTNEXTBASERUNJUDGMENTRANGE), fState );
		
		//--fPosition : 0~ 0.25
		fState = m_AIPlayerData.CommonDefence() * fPosition / 100.0f;
		
		fResult = 0.0f;
		
		// A negative position stat skips interpolation and takes the fixed eAIC_NON* constants for
		// both reaction times and all three catch sizes.
		if(fPosition < 0.0f)
		{
			//-- 수비 강도가 원점에 있을 경우.
			m_ReactionTime = aiConst.GetData(AI_CONSTATNTS.eAIC_NONREACTIONTIME);
			m_ReactionTimeOutFielder = aiConst.GetData(AI_CONSTATNTS.eAIC_NONREACTIONTIME_OUTFIELDER);
			m_CatchRange = aiConst.GetData(AI_CONSTATNTS.eAIC_NONCATCHRANGE);
			m_DivingCatchRange = aiConst.GetData(AI_CONSTATNTS.eAIC_NONDIVINGCATCHRANGE);
			m_JumpCatchHeight = aiConst.GetData(AI_CONSTATNTS.eAIC_NONJUMPCATCHHEIGHT);
		}		
		else
		{
			//-- player id가 있으면 정상 캐러터 입니다.
			if(m_AIPlayerData != null && m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() > 0)
			{
				// A card with a positive unique ID uses the reaction bounds as they are.
				fResult = aiConst.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME);
				fNoTouch = aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME);
				m_ReactionTime = GetCalcStat( fResult, fNoTouch, fState );
				
				fResult = aiConst.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME_OUTFIELDER);
				fNoTouch = aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME_OUTFIELDER);
				m_ReactionTimeOutFielder = GetCalcStat( fResult, fNoTouch, fState );	
			}
			else
			{
				// -- 그물 캐러터 입니다, 일정한 보상이 있습니다.
				fResult =  aiConst.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME) * globalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.Best_Reaction_Time_Infielder );
				// Otherwise each best and worst bound is scaled by its own GLOBAL_CONST_TYPE
				// factor before interpolating, separately for infield and outfield reaction.
				fNoTouch = aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME) * globalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.Worst_Reaction_Time_Infielder );
				m_ReactionTime = GetCalcStat( fResult, fNoTouch, fState );
				
				fResult =  aiConst.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME_OUTFIELDER) * globalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.Best_Reaction_Time_Outfielder );
				fNoTouch = aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME_OUTFIELDER) * globalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.Worst_Reaction_Time_Outfielder );
				m_ReactionTimeOutFielder = GetCalcStat( fResult, fNoTouch, fState );
			}
			
			// The catch sizes use the same defence-based fState under both ID cases.
			m_CatchRange = GetCalcStat( aiConst.GetData(AI_CONSTATNTS.eAIC_BESTCATCHRANGE), aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTCATCHRANGE), fState );
			m_DivingCatchRange = GetCalcStat( aiConst.GetData(AI_CONSTATNTS.eAIC_BESTDIVINGCATCHRANGE), aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTDIVINGCATCHRANGE), fState );
			m_JumpCatchHeight = GetCalcStat( aiConst.GetData(AI_CONSTATNTS.eAIC_BESTJUMPCATCHHEIGHT), aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTJUMPCATCHHEIGHT), fState );
		}
		
		// Throw power follows the same ID split but interpolates with CommonThrow directly rather
		// than fState. Step throw power is what CalcPossible2Throw simulates.
		if(m_AIPlayerData != null && m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() > 0)
		{
			fResult = aiConst.GetData(AI_CONSTATNTS.eAIC_BESTTHROWPOWER);
			fNoTouch = aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTTHROWPOWER);
			m_ThrowPower = GetCalcStat( fResult, fNoTouch, m_AIPlayerData.CommonThrow());

			fResult = aiConst.GetData(AI_CONSTATNTS.eAIC_BESTSTEPTHROWPOWER);
			fNoTouch = aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTSTEPTHROWPOWER);
			m_StepThrowPower = GetCalcStat( fResult, fNoTouch, m_AIPlayerData.CommonThrow());
		}
		else
		{
			fResult = aiConst.GetData(AI_CONSTATNTS.eAIC_BESTTHROWPOWER) * globalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.Best_Throw_Power );
			fNoTouch = aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTTHROWPOWER) * globalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.Worst_Throw_Power );
			m_ThrowPower = GetCalcStat( fResult, fNoTouch, m_AIPlayerData.CommonThrow());

			fResult = aiConst.GetData(AI_CONSTATNTS.eAIC_BESTSTEPTHROWPOWER) * globalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.Best_Step_Throw_Power );
			fNoTouch = aiConst.GetData(AI_CONSTATNTS.eAIC_WORSTSTEPTHROWPOWER) * globalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.Worst_Step_Throw_Power );
			m_StepThrowPower = GetCalcStat( fResult, fNoTouch, m_AIPlayerData.CommonThrow());
		}
	}
	
	/// <summary>
	/// Writes a label plus a stat, truncated to int, onto the linker. Hitters and the three runners
	/// show CommonSpeed for their role; the catcher and every other role show CommonDefence. The
	/// label comes from BCommonStringTBL ids 1015047 and 1015048 respectively, and nothing happens
	/// without a linker.
	/// </summary>
	public void UpdateAttrText()
	{
		if( m_BipedLinker == null ) return;
		
		// (*.*)AIのロールによって攻撃力や守備範囲を表示する.
		//우선 현재 AI 역할에 맞는 수치만 표시. 캐릭터 손에 잡고 있는 리본에 표시해줌.
		if( m_PlayerRole == AIPLAYER_ROLE.eAPR_HITTER )
		{
			int n = (int)m_AIPlayerData.CommonSpeed(m_PlayerRole);
			
			string szText = string.Format("{0} {1}", BCommonStringTBL.GetStringG( 1015047 ), n);
			
			m_BipedLinker.SetAttrText( szText );
		}
		else if( m_PlayerRole == AIPLAYER_ROLE.eAPR_CATCHER )
		{
			int n = (int)m_AIPlayerData.CommonDefence();
			
			string szText = string.Format("{0} {1}", BCommonStringTBL.GetStringG( 1015048 ), n);
			
			m_BipedLinker.SetAttrText( szText );
		}
		else if( m_PlayerRole == AIPLAYER_ROLE.eAPR_1ST_RUNNER ||  m_PlayerRole == AIPLAYER_ROLE.eAPR_2ST_RUNNER ||  m_PlayerRole == AIPLAYER_ROLE.eAPR_3ST_RUNNER )
		{
			int n = (int)m_AIPlayerData.CommonSpeed(m_PlayerRole);
			
			string szText = string.Format("{0} {1}", BCommonStringTBL.GetStringG( 1015047 ), n);
			
			m_BipedLinker.SetAttrText( szText );
		}
		else
		{
			int n = (int)m_AIPlayerData.CommonDefence();
			
			string szText = string.Format("{0} {1}", BCommonStringTBL.GetStringG( 1015048 ), n);
			
			m_BipedLinker.SetAttrText( szText );
		}
	}
	
	/// <summary>
	/// Looks up the card's current defensive position and returns the card's stat for it.
	/// CalcAIStat and CalcMidCatchGroundHustle multiply CommonDefence by this value and divide by
	/// 100.
	/// </summary>
	public float GetPositionStat()
	{
		BPLAYER_DEF_POSITION position = (BPLAYER_DEF_POSITION)m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
		return m_AIPlayerData.GetPlayerCardInfo().GetBatterPositionStat(position);
	}
	
	/// <summary>
	/// Linear map of fStat from 40–100 onto worst–best: 40 returns fWorst, 100 returns fBast, and
	/// values outside the range extrapolate without clamping. Both branches reduce to fWorst +
	/// (fBast - fWorst) × ratio, so it works whether the better value is the smaller one (times) or
	/// the larger one (ranges). Example: best 0.2, worst 0.6 and stat 55 give ratio 0.25 and a
	/// result of 0.6 - 0.4 × 0.25 = 0.5.
	/// </summary>
	private float GetCalcStat(float fBast, float fWorst, float fStat)
	{
		float fMax = 100.0f;
		float fMin = 40.0f;
		float fDist = fMax - fMin;
		float fTempState = fStat - fMin;
		float fRatio = ((fTempState) /  fDist); 
		
		float fResult = 0.0f;
		
		if(fBast < fWorst)
		{
			float fDist2 = fWorst - fBast;
			float fDist3 = fDist2 * fRatio;
			fResult = fWorst - fDist3;
		}
		else 
		{
			float fDist2 = fBast - fWorst;
			float fDist3 = fDist2 * fRatio;
			fResult = fWorst + fDist3;
		}
		
		return fResult;
	}

	/// <summary>
	/// Start-up time for a pitcher. If the last motion was the end of a throw, it is the length of
	/// the first defensive-ready clip; otherwise a flat 2 seconds. CalcReachTime adds it in place
	/// of the reaction time.
	/// </summary>
	private float GetPictherReady2MoveTime()
	{
		float fTotalTime = 0.0f;
		
		if(m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END)
		{
			fTotalTime += GetMotionTime(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1);
		}
		else
		{
			fTotalTime = 2.0f;
		}
		
		return fTotalTime;
	}
	
	/// <summary>
	/// Estimates the seconds this player needs to reach Pos: distance / 100 × m_MoveSpeedTime, plus
	/// a start delay when bUseReAction is set. Example: a target 30 units away with a move time of
	/// 12 gives 3.6 s, and an infielder with reaction 0.3 then needs 3.9 s. The catch checks
	/// compare this with the ball's arrival times.
	/// </summary>
	public float CalcReachTime(Vector3 Pos, bool bUseReAction)
	{
		Vector3 v3StartPos = GetGameObject().transform.position;
		
		// A pitcher just out of a throw is measured from the re-position biped, flattened to y =
		// 0, rather than from the object root.
		if(GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER && m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END)
		{
			v3StartPos = m_FootStep.transform.position;
			v3StartPos.y = 0;
		}

		// Only the target is flattened here; other players' start points keep their own height,
		// which enters the distance.
		Vector3 v3TargetPos = new Vector3(Pos.x, 0.0f, Pos.z);
		float fDist = Vector3.Distance(v3StartPos, v3TargetPos);
		float fReachTime = (fDist / 100.0f ) * m_MoveSpeedTime;

		float Reaction = m_ReactionTime;
		if(IsInFielder() == false)
		{
			Reaction = m_ReactionTimeOutFielder;
		}
		
		// Pitchers add GetPictherReady2MoveTime; catchers and every other role add the inner or
		// outer reaction time chosen above.
		if(bUseReAction)
		{
			if(GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
			{
				return  fReachTime + GetPictherReady2MoveTime();
			}
			
			if(GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
			{
				return fReachTime + Reaction;
			}
			
			return fReachTime + Reaction;
		}
		
		return fReachTime;
	}
	
	/// <summary>
	/// Rolls for a hustle catch. fDiff maps the defence-position state from 40–100 onto 0–100
	/// percent, and a uniform roll in 0–100 succeeds when it is at or below fDiff. Example: fState
	/// 70 gives fDiff 50, so about half of all rolls pass; fState 40 or lower leaves fDiff at 0 or
	/// below.
	/// </summary>
	public bool CalcMidCatchGroundHustle()
	{
		float fPosition = GetPositionStat();
		float fState = m_AIPlayerData.CommonDefence() * fPosition / 100.0f;

		float fDiff = ( fState - 40.0f ) / 60.0f * 100;

		if( UnityEngine.Random.Range( 0.0f, 100.0f ) <= fDiff )
			return true;

		return false;
	}
	
	/// <summary>
	/// Plain 3D distance from the object root, with no flattening and no speed factor.
	/// </summary>
	public float CalcReachDist(Vector3 Pos)
	{
		Vector3 v3StartPos = GetGameObject().transform.position;
		float fDist = Vector3.Distance(v3StartPos, Pos);

		return fDist;
	}
	
	/// <summary>
	/// Casts the AI to AIDefender, which the inning-change walk and run use. Starts a run whose
	/// time is m_BaseRunningSpeedTime scaled by fRatio, then marks the player as off base.
	/// </summary>
	public void InitSlowRunAI(Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType)
	{
		((AIDefender)m_GameAI).InitRun(TargetPos, m_BaseRunningSpeedTime * fRatio, runType);
		SetBaseReach(false);
	}
	
	public void InitAHomeInAI(Vector3 v3Pos)
	{
		((AIAttacker)m_GameAI).InitHomeIn(v3Pos);
	}

	/// <summary>
	/// The attacker run variants cast m_GameAI to AIAttacker, pass m_BaseRunningSpeedTime (scaled
	/// or not) to the matching init, and then clear base reach.
	/// </summary>
	public void InitAOutRunAI(Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType)
	{
		((AIAttacker)m_GameAI).InitOutRun(TargetPos, m_BaseRunningSpeedTime * fRatio, runType);
		SetBaseReach(false);
	}

	public void InitASlowRunAI(Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType)
	{
		((AIAttacker)m_GameAI).InitSlowRun(TargetPos, m_BaseRunningSpeedTime * fRatio, runType);
		SetBaseReach(false);
	}
	
	
	/// <summary>
	/// Starts a full run toward TargetPos at the unscaled base-running time.
	/// </summary>
	public void InitAttackerRunAI(Vector3 TargetPos, PLAYER_MOTION_TYPE prevMotionType)
	{
		AIAttacker aiAttacker = ((AIAttacker)m_GameAI);
		aiAttacker.InitRun(TargetPos, m_BaseRunningSpeedTime, AI_RUN_TYPE.eART_FULL_RUN);
		SetBaseReach(false);
	}
	
	public void InitAttackerCastRunAI(Vector3 TargetPos)
	{
		AIAttacker aiAttacker = ((AIAttacker)m_GameAI);
		aiAttacker.InitCastRun(TargetPos, m_BaseRunningSpeedTime);
		SetBaseReach(false);
	}
	
	public void InitAttackerStealRunAI(Vector3 TargetPos, AI_BASE_RUNNING baseRunning)
	{
		AIAttacker aiAttacker = ((AIAttacker)m_GameAI);
		aiAttacker.InitStealRun(TargetPos, m_BaseRunningSpeedTime, baseRunning);
		SetBaseReach(false);
	}
	
	public void InitAttackerTurnAI(Vector3 TargetPos, PLAYER_MOTION_TYPE prevMotionType)
	{
		AIAttacker aiAttacker = ((AIAttacker)m_GameAI);
		aiAttacker.InitTurnAI(TargetPos, m_BaseRunningSpeedTime, prevMotionType);
		SetBaseReach(false);
	}
	
	public void InitStealThrowAI(AIPlayer aiTargetPlayer)
	{
		((AIDefender)m_GameAI).InitThrow(aiTargetPlayer);
	}
	
	/// <summary>
	/// Looks up where the target runner's base role is and starts the defender's runner-hold move
	/// toward that point.
	/// </summary>
	public void InitRunnerHoldAI(AIPlayer aiTargetPlayer)
	{
		Vector3 v3Pos = m_AIManager.GetBaseRolePos(aiTargetPlayer.GetBaseRole());
		((AIDefender)m_GameAI).InitRunnerHold(v3Pos, aiTargetPlayer);
	}
	
	public void InitAReadyAI(PLAYER_MOTION_TYPE ePMType)
	{
		((AIAttacker)m_GameAI).InitAready();
	}
	
	public void InitAHomeRun()
	{
		// (*.*)2011/03/02. caution with leadon
		((AIAttacker)m_GameAI).InitAHomeRun();
	}
	
	public void InitAHomeRun1()
	{
		// (*.*)2011/03/02. caution with leadon
		((AIAttacker)m_GameAI).InitAHomeRun1();
	}
	
	public void InitReposition(Vector3 v3Pos)
	{
		((AIDefender)m_GameAI).InitReposition(v3Pos);
	}
	
	public void CastRun()
	{
	}
	
	public bool CheckFlyLead( Vector3 v3TargetPos )
	{
		return ((AIAttacker)m_GameAI).CheckFlyLead(v3TargetPos);
	}
	
	/// <summary>
	/// Reconfigures the existing defender AI for a new chase. It sets the status, re-initializes
	/// the AI, hands it this player and its move time, picks a reaction delay, and sets start and
	/// target before activating. m_GameAI must already be an AIDefender; this method does not
	/// create one.
	/// </summary>
	public void BuildInfieldAI(Vector3 v3TargetPos, AI_STATUS2 aiStatus)
	{
		SetAIStatus((AI_STATUS)aiStatus);
		AIDefender aiDefender = ((AIDefender)m_GameAI);
		aiDefender.InitializeAI();
		aiDefender.SetAIPlayer(this);
		aiDefender.SetMoveSpeedTime(m_MoveSpeedTime);
		
		Vector3 v3StartPos = GetPosition();
	
		// Uses the same pitcher start correction as CalcReachTime.
		if(GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER && m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END)
		{
			v3StartPos = m_FootStep.transform.position;
			v3StartPos.y = 0;
		}
		
		float fDist = Vector3.Distance(v3TargetPos, v3StartPos);

		// The catcher, the pitcher and infielders within m_JumpCatchHeight of the target react at
		// once; infielders farther away wait m_ReactionTime, and all other roles wait
		// m_ReactionTimeOutFielder. Example: an infielder other than pitcher or catcher, 1.2 units
		// from the target with a jump height of 2.5, gets 0.
		if(IsInFielder())
		{
			if(GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
			{
				aiDefender.SetReactionTime(0);
			}
			else if(GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
			{
				aiDefender.SetReactionTime(0);
			}
			else if(fDist > m_JumpCatchHeight)
			{
				aiDefender.SetReactionTime(m_ReactionTime);
			}
			else
			{
				aiDefender.SetReactionTime(0);
			}
		}
		else
		{
			aiDefender.SetReactionTime(m_ReactionTimeOutFielder);
		}
		
		
		aiDefender.SetStartPos(v3StartPos);
		aiDefender.SetTargetPos(v3TargetPos);
		aiDefender.ActiveAIStatus(aiStatus);
		SetGameAI(aiDefender);
	}
	
	/// <summary>
	/// Changes the status and restarts the move without re-initializing the AI, unlike
	/// BuildInfieldAI.
	/// </summary>
	public void InFielderResetAI(Vector3 v3TargetPos, AI_STATUS2 aiStatus)
	{
		SetAIStatus((AI_STATUS)aiStatus);
		ActiveMoveAI(v3TargetPos);
	}
	
	/// <summary>
	/// Reads the dummy's world position first and snaps the object there through SetPosition's
	/// ground raycast, then zeroes the dummy's local offset. Reversing the two steps would lose the
	/// offset.
	/// </summary>
	public void RepositionObjectRootDummy()
	{
		this.SetPosition(m_ObjectRootDummy.transform.position);
		m_ObjectRootDummy.transform.localPosition = Vector3.zero;
	}
	
	public bool IsTagState()
	{
		return ((AIDefender)m_GameAI).IsTag();
	}
	
	public bool IsPossibleThrow()
	{
		return ((AIDefender)m_GameAI).IsPossibleThrow();
	}

	public bool IsTraceMove()
	{
		return ((AIDefender)m_GameAI).IsTraceMove();
	}
	
	public bool IsNextBaseTurn()
	{
		return ((AIAttacker)m_GameAI).IsNextBaseTurn();
	}
	
	public bool IsNextBaseRun()
	{
		return ((AIAttacker)m_GameAI).IsNextBaseRun();
	}

	public bool IsFlyLead()
	{
		return ((AIAttacker)m_GameAI).IsFlyLead();
	}
	
	public bool IsBaseReturn()
	{
		return ((AIAttacker)m_GameAI).IsBaseReturn();
	}
	
	/// <summary>
	/// Refuses a throw to itself. When the defender accepts the stick throw, the input wait ends
	/// and the manager's pending throw target is cleared; otherwise nothing changes.
	/// </summary>
	public bool ActiveThrowAI(AIPlayer aiTargetPlayer)
	{
		if(aiTargetPlayer == this)
		{
			//--debug.(player는 자기에게 송구할 수 없습니다.)
			return false;
		}
		
		if(((AIDefender)m_GameAI).InitThowByStick(aiTargetPlayer))
		{
			m_bInputWait = false;
			m_AIManager.ClearToThrowPlayer();
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Starts a defender move and ends any wait for player input.
	/// </summary>
	public void ActiveMoveAI(Vector3 v3TargetPos)
	{
		((AIDefender)m_GameAI).InitMove(v3TargetPos);
		
		m_bInputWait = false;
	}
	
	public void ActiveRunThrowAI(AIPlayer targetPlayer)
	{
		((AIDefender)m_GameAI).InitRunThrowStart(targetPlayer);
		
		m_bInputWait = false;
		
	}
	
	public void InitSearchThrowPlayer()
	{
		AIDefender aiDefender = ((AIDefender)m_GameAI);
		aiDefender.CheckAndReplaceThowPlayer();	
	}

	/// <summary>
	/// Sends a runner toward targetBase: records the target, updates the runner manager's force-out
	/// state, then starts a plain run or a steal run.
	/// </summary>
	public void ActiveBaseRunAI(AI_BASE_RUNNING targetBase, bool bSteal)
	{
		Vector3 v3DestPos = m_AIManager.GetBaseRunningTargetPos(targetBase);
		
		m_CurrRunningState = targetBase;
		m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
		if(bSteal == false)
		{
			InitAttackerRunAI(v3DestPos, PLAYER_MOTION_TYPE.ePMT_NONE);
		}
		else
		{
			InitAttackerStealRunAI(v3DestPos, targetBase);
		}

		// Only a non-steal run in the batter play scene makes the attached player search again for
		// its throw target.
		if(!bSteal)
		{
			if(m_AIManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				if(GlobalData.GetAttachedPlayer() != null)
				{
					AIPlayer aiPlayer = GlobalData.GetAttachedPlayer();
					aiPlayer.InitSearchThrowPlayer();
				}
			}
		}
	}
	
	public void ActiveStealBaseRunAI(AI_BASE_RUNNING targetBase)
	{
		Vector3 v3DestPos = m_AIManager.GetBaseRunningTargetPos(targetBase);
		m_CurrRunningState = targetBase;
		m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
		InitAttackerStealRunAI(v3DestPos, targetBase);
	}
	
	/// <summary>
	/// Works like ActiveBaseRunAI, but a runner who is away from the base starts with a turn
	/// animation instead of a plain run.
	/// </summary>
	public void ActiveBaseTurnRunAI(AI_BASE_RUNNING targetBase)
	{
		
		Vector3 v3DestPos = m_AIManager.GetBaseRunningTargetPos(targetBase);
		m_CurrRunningState = targetBase;
		m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
		
		Debug.Log(" ActiveBaseTurnRunAI : "  + m_bBaseReach);
		
		// On a base, the runner simply starts a run and plays the first run clip.
		if(m_bBaseReach)
		{
			InitAttackerRunAI(v3DestPos, PLAYER_MOTION_TYPE.ePMT_NONE);
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
		}
		else
		{
			// Forward targets (1B, 2B, 3B or home) turn right. Any other target, such as a
			// back-to-base value, sets the turn lock and turns left.
			if(targetBase == AI_BASE_RUNNING.eABR_TO_1B ||
			   targetBase == AI_BASE_RUNNING.eABR_TO_2B ||
			   targetBase == AI_BASE_RUNNING.eABR_TO_3B ||
			   targetBase == AI_BASE_RUNNING.eABR_TO_HOME)
			{
				InitAttackerTurnAI(v3DestPos, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
			}
			else
			{
				m_bTurnLock = true;
				InitAttackerTurnAI(v3DestPos, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L);
			}
		}

		// Unlike ActiveBaseRunAI, this search runs on every call in the batter scene.
		if(m_AIManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			if(GlobalData.GetAttachedPlayer() != null)
			{
				GlobalData.GetAttachedPlayer().InitSearchThrowPlayer();
			}
		}
	}

	/// <summary>
	/// Picks where a fielder goes for a fly ball, given the catch check has already passed. Returns
	/// nothing; it builds the defender AI with the chosen target and one of the fly trace statuses.
	/// </summary>
	private void ImpactCatchingAI(BallPhysics3 ball)
	{
		float fBallTime = ball.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		float fPlayerTime = CalcReachTime(ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT), true);
		
		Vector3 v3TargetPos = Vector3.zero;
		// Where the ball will be when the player could first reach its landing point. Its height
		// decides between the high-ball search and a direct run to the landing point.
		Vector3 v3CatchPos  = ball.GetPosition(fPlayerTime);
		AI_STATUS2 status = AI_STATUS2.eAS2_NONE;
		
		//-- 높이 체크.
		if(v3CatchPos.y > m_JumpCatchHeight)
		{
			float fReachBallTime = 0;
			// Finds when the falling ball passes the player height m_fHeigth. If the player can
			// reach that point in time, the target is an over-the-head catch there.
			Vector3 v3BallCatchingPos = ball.GetYPos(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, m_fHeigth, out fReachBallTime);

			fPlayerTime = CalcReachTime(v3BallCatchingPos, true);
			if(fPlayerTime <= fReachBallTime)
			{
				//--* 올시간 안에서 갈 수 있음으로 잡는 위치로 간다.
				v3TargetPos = new Vector3(v3BallCatchingPos.x, 0.0f, v3BallCatchingPos.z);
				status = AI_STATUS2.eAS2_FLY_OVER_TRACE;
			}
			else
			{
				//-- 높은 공이지만, 잡을 수 없고, 떨어트리는 위치로 간다.
				float fTemp1Time = fReachBallTime + (fBallTime - fReachBallTime) * 0.25f;
				// Otherwise it tries points 25% and then 50% of the way from that time to the
				// landing time. Example: the ball reaches player height at 2.0 s and lands at 3.0
				// s, so the tries are at 2.25 s and 2.5 s.
				v3BallCatchingPos = ball.GetPosition(fTemp1Time);
				fPlayerTime = CalcReachTime(v3BallCatchingPos, true);
				if(fPlayerTime <= fTemp1Time)
				{
					v3TargetPos = new Vector3(v3BallCatchingPos.x, 0.0f, v3BallCatchingPos.z);
					status = AI_STATUS2.eAS2_FLY_MIDDLE_TRACE;
				}
				else
				{
					fTemp1Time = fReachBallTime + (fBallTime - fReachBallTime) * 0.5f;
					v3BallCatchingPos = ball.GetPosition(fTemp1Time);
					fPlayerTime = CalcReachTime(v3BallCatchingPos, true);
					
					if(fPlayerTime <= fTemp1Time)
					{
						v3TargetPos = new Vector3(v3BallCatchingPos.x, 0.0f, v3BallCatchingPos.z);
						status = AI_STATUS2.eAS2_FLY_MIDDLE_TRACE;
					}
					else
					{
						// If neither try works, the target keeps the ball's height at the 50%
						// point instead of being flattened, with the under-trace status.
						v3TargetPos = v3BallCatchingPos;
						status = AI_STATUS2.eAS2_FLY_UNDER_TRACE;
					}
				}
			}
		}
		else
		{
			// 적정 높이.
			v3TargetPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
			// For a ball at or below jump height, the landing point assigned just above is the
			// target, with the under-trace status.
			status = AI_STATUS2.eAS2_FLY_UNDER_TRACE;
		}
		
		this.BuildInfieldAI(v3TargetPos, status);
	}
	
	//-- giving up trace.
	private bool CheckGiveupTrace(BallPhysics3 ball, out Vector3 rPlayerPos, out float fPlayerReachTime)
	{
		// Decides when the player should stop chasing and stand off a wall instead. Each case
		// casts a ray from the player toward where the ball goes; if the ray hits the collision
		// layers, the output position is set back from the hit point and true is returned.
		// fPlayerReachTime is 0 on every path.
		BALL_PHYSICS_STATUS ePhyStatus;

		// The over-fence cases apply only to the first flight (eBPS_ZERO_IMPACT) and the first
		// bounce (eBPS_1_IMPACT); any other status falls through to the foul check.
		if(ball.IsOverFence(out ePhyStatus))
		{
			//-- 팬스 바운스일때, 처리.
			if(ePhyStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
			{
				//--* 처음 타격시 펜스에 충돌합니다.
				RaycastHit hit;

				// The ray runs at y = 1 toward the first landing point, and the stand point lies
				// 12 units back from the wall along the ray.
				Vector3 v3StartPos = GetGameObject().transform.position;
				v3StartPos.y = 1.0f;
				Vector3 v3ImpactPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
				v3ImpactPos.y = 1.0f;
				Vector3 v3Dir = v3ImpactPos - v3StartPos;
				
				Ray ray = new Ray(v3StartPos, v3Dir);
				int layer = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
				// The ray length is the magnitude of v3Dir, so only walls between the player and
				// the target count.
				if(Physics.Raycast(ray, out hit, Vector3.Distance(Vector3.zero, v3Dir), layer))
				{
					rPlayerPos = hit.point - v3Dir.normalized * 12.0f;
					fPlayerReachTime = 0;
					return true;
				}
			}
			else if( ePhyStatus == BALL_PHYSICS_STATUS.eBPS_1_IMPACT )
			{
				float dist = 0f;
				
				float distTime = 0f;
				
				Vector3 v3PITargetPos = Vector3.zero;

				if(m_AIManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS)
				{
					// For a ground ball with a reachable bounce or roll point, the ray aims at
					// that point. CheckGroundCatchPossible2 may also set m_bFencePlay here.
					if( CheckGroundCatchPossible2(out v3PITargetPos, out dist, out distTime) )
					{
						RaycastHit hit;

						Vector3 v3StartPos = GetGameObject().transform.position;
						v3StartPos.y = 1.0f;
						Vector3 v3ImpactPos = v3PITargetPos;
						Vector3 v3Dir = v3ImpactPos - v3StartPos;

						Ray ray = new Ray(v3StartPos, v3Dir);
						int layer = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
						if(Physics.Raycast(ray, out hit, Vector3.Distance(Vector3.zero, v3Dir), layer))
						{
							// Here the stand point is 2 units from the wall toward the field
							// origin, not back along the ray.
							v3Dir = Vector3.zero - hit.point;
							v3Dir.Normalize();
							float fSaveOffset = 2f;
							rPlayerPos = hit.point + (v3Dir * fSaveOffset);
							fPlayerReachTime = 0;
							return true;
						}
					}
					else
					{
						//--* 2번째 바운스로 펜스를 커버... 담을 마추지 않으면 홈런이 됨.
						RaycastHit hit;

						// With no reachable point, the ray aims at the second landing
						// (eBPS_1_IMPACT) instead, with the same 2-unit offset.
						Vector3 v3StartPos = GetGameObject().transform.position;
						v3StartPos.y = 1.0f;
						Vector3 v3ImpactPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_1_IMPACT);
						v3ImpactPos.y = 1.0f;
						Vector3 v3Dir = v3ImpactPos - v3StartPos;

						Ray ray = new Ray(v3StartPos, v3Dir);
						int layer = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
						if(Physics.Raycast(ray, out hit, Vector3.Distance(Vector3.zero, v3Dir), layer))
						{
							v3Dir = Vector3.zero - hit.point;
							v3Dir.Normalize();
							float fSaveOffset = 2f;
							rPlayerPos = hit.point + (v3Dir * fSaveOffset);
							fPlayerReachTime = 0;
							return true;
						}
					}
					
				}
				else
				{
					// In the first-bounce case, any ball status other than ground is only logged,
					// and the code falls through to the foul check.
					Debug.LogError(" 2루타이지만 처리하는 곳이없다 : GetAIBallStatus() = " + m_AIManager.GetAIBallStatus());
					
				}
				
			}
		}

		// Foul balls test only the visible collision layer, at y = 0.2, and stand 2 units back
		// along the ray.
		if(m_AIManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			Vector3 v3Target = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
			Vector3 v3PlayerPos = GetGameObject().transform.position;
			v3PlayerPos.y = 0.2f;
			v3Target.y = 0.2f;
			
			int layer = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION);
			Vector3 v3Dir = v3Target - v3PlayerPos;
			
			Ray ray = new Ray(v3PlayerPos, v3Dir);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, Vector3.Distance(Vector3.zero, v3Dir), layer))
			{
				rPlayerPos = hit.point - v3Dir.normalized * 2.0f;
				fPlayerReachTime = 0;
				return true;				
			}
		}
		
		rPlayerPos = Vector3.zero;
		fPlayerReachTime = 0;
		return false;
	}
	
	/// <summary>
	/// Checks whether the player can take the ball in the air before its first landing. It finds
	/// the point on the flight nearest the player, rules out high fence balls, blocked paths and
	/// points beyond the landing, then compares arrival times. eMCT_POSSIBLE means the player gets
	/// there first and the ball is below jump height. eMCT_NEAREAST means the player is late by
	/// less than 0.2 s, and fPlayerReachTime then holds that lateness.
	/// </summary>
	private MIDDLE_CATCH_TYPE CheckMiddleCatching(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos, out float fPlayerReachTime, out float fBallReachTime)
	{
		Vector3 v3PlayerPos = GetGameObject().transform.position;
	
		//-- 가장 인접한 장소.
		Vector3 v3BallMinTarget = PhysicsUtil.GetNearestPosition(ball, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, v3PlayerPos, out fBallReachTime);
		
		//-- 투구 거리보다 큰 거리는 패스.
		float fOrgBallTargetDistant = Vector3.Distance(Vector3.zero, v3BallMinTarget);	
		// Both are distances from the field origin; a nearest point farther out than the landing
		// point is rejected below.
		float fImpactDistToCenter = Vector3.Distance(Vector3.zero, ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
		
		Vector3 v3BallBouncePos = ball.GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		BallBounceItem2 bb = ball.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		// A first landing that hits the fence above jump height cannot be caught in the air.
		if(bb.GetFenceCollision() && v3BallBouncePos.y > m_JumpCatchHeight)
		{
			fPlayerReachTime = 0;
			rPlayerPos = Vector3.zero;
			rCatchPos = Vector3.zero;
			
			return MIDDLE_CATCH_TYPE.eMCT_NONE;
		}
		
		v3BallBouncePos.y = 0.0f;
		
		Vector3 v3Dir = v3BallBouncePos - v3PlayerPos;
		RaycastHit hit;
		Ray ray = new Ray(v3PlayerPos, v3Dir);
		// Only layer 13 blocks the path here, while the other rays build their masks with
		// PhysicsUtil.MakeLayer.
		int layer = (1 << 13);
		
		if(Physics.Raycast(ray, out hit, Vector3.Distance(Vector3.zero, v3Dir), layer))
		{
			fPlayerReachTime = 0;
			rPlayerPos = Vector3.zero;
			rCatchPos = Vector3.zero;
			
			return MIDDLE_CATCH_TYPE.eMCT_NONE;
		}

		if(fOrgBallTargetDistant > fImpactDistToCenter)
		{
			rPlayerPos = Vector3.zero;
			fPlayerReachTime = 0;
			rCatchPos = Vector3.zero;
			return MIDDLE_CATCH_TYPE.eMCT_NONE;
		}
		
		Vector3 v3Pos = GetPosition();
		float fdist = Vector3.Distance(v3Pos, v3BallMinTarget);

		// Infielders farther than m_JumpCatchHeight from the point, and every other role, include
		// the start delay; close infielders do not.
		if(IsInFielder())
		{
			if(fdist > m_JumpCatchHeight)
			{
				//-- 높이 앉아서 움직이는 경우.
				fPlayerReachTime = CalcReachTime(v3BallMinTarget, true);
			}
			else
			{
				fPlayerReachTime = CalcReachTime(v3BallMinTarget, false);
			}
		}
		else
		{
			fPlayerReachTime = CalcReachTime(v3BallMinTarget, true);
		}
		
		// Example: the ball reaches the point at 1.4 s and the player at 1.2 s, with the ball 1.8
		// high against a jump height of 2.5, so the result is eMCT_POSSIBLE.
		if(fPlayerReachTime < fBallReachTime)
		{
			Vector3 v3ImmpactPos = ball.GetPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fBallReachTime);
			
			if(v3ImmpactPos.y < m_JumpCatchHeight)
			{
				rPlayerPos = v3BallMinTarget;
				rCatchPos = v3ImmpactPos;
				return MIDDLE_CATCH_TYPE.eMCT_POSSIBLE;
			}
		}
		else
		{
			//-- 가장 근거리 계측.
			float fDist = fPlayerReachTime - fBallReachTime;

			// Example: the player arrives at 1.5 s and the ball at 1.4 s; the 0.1 s lateness falls
			// inside the 0.2 s window.
			if(fDist > 0 && fDist < 0.2f)
			{
				Vector3 v3ImmpactPos = ball.GetPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fBallReachTime);
				
				if(v3ImmpactPos.y < m_JumpCatchHeight)
				{
					rPlayerPos = v3BallMinTarget;
					rCatchPos = v3ImmpactPos;
					fPlayerReachTime = fDist;
					return MIDDLE_CATCH_TYPE.eMCT_NEAREAST;
				}
			}
		}
		
		// On failure, fPlayerReachTime keeps the computed arrival time; only the two positions are
		// zeroed.
		rPlayerPos = Vector3.zero;
		rCatchPos = Vector3.zero;
		
		return MIDDLE_CATCH_TYPE.eMCT_NONE;
	}
	
	//-- 중계케입으로 캐칭 가능한지 체크...
	//-- 캐칭이 실패해도, 가장 접근한 위치로 나가게 함으로, 컨트롤을 계속할 수 있게 한다.
	public bool CheckMiddleCatchingGroundBall(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos, out float fPlayerReachTime, out float fBallReachTime)
	{
		// Ground-ball version of the mid-flight check, with stricter limits. There is no start
		// delay, the nearest point must lie within m_JumpCatchHeight of the player, and ball and
		// player arrival may differ by at most 1 s. Every failure zeroes both positions and
		// fPlayerReachTime.
		Vector3 v3PlayerPos = GetGameObject().transform.position;
		fBallReachTime = 0;

		// FB 때 공 코스 판단.
		if( GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN )
		{
			// The first baseman skips the check while the yaw of the ball from
			// GlobalData.GetBallPhysic is under 28 degrees.
			Vector3 v = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
			
			if( v.y < 28f ) //각도 28도 미만일 때 체크 안함, 안쪽 보다.
			{
				rPlayerPos = Vector3.zero;
				rCatchPos = Vector3.zero;
				fPlayerReachTime = 0;
				return false;
			}
		}
		
		//-- 가장 인접한 장소.
		Vector3 v3BallMinTarget = PhysicsUtil.GetNearestPosition(ball, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, v3PlayerPos, out fBallReachTime);
		// A nearest point exactly at the origin is treated as no result.
		if(v3BallMinTarget == Vector3.zero)
		{
			rPlayerPos = Vector3.zero;
			rCatchPos = Vector3.zero;
			fPlayerReachTime = 0;
			return false;
		}

		//-- 엄청 높이 있는 공은 제외한다. (2번 뛰어오르는 판정은 재외)
		Vector3 v3Pos = ball.GetPosition(fBallReachTime);
		
		// A ball above jump height at the nearest point fails this check.
		if(v3Pos.y > m_JumpCatchHeight)
		{
			rPlayerPos = Vector3.zero;
			rCatchPos = Vector3.zero;
			fPlayerReachTime = 0;
			return false;
		}
		
		fPlayerReachTime = CalcReachTime(v3BallMinTarget, false);
		
		if(fPlayerReachTime < fBallReachTime)
		{
			//-- 가장 근거리 계측owner 가장 가까운 곳.
			float fDist = Vector3.Distance(v3PlayerPos, v3BallMinTarget);
			
			if(fDist > m_JumpCatchHeight)
			{
				rPlayerPos = Vector3.zero;
				rCatchPos = Vector3.zero;
				fPlayerReachTime = 0;
				return false;
			}
			
			// Example: the ball arrives at 1.6 s and the player at 0.4 s; the 1.2 s gap fails even
			// though the player is early.
			if( Utility.FABS( fBallReachTime - fPlayerReachTime ) > 1f )
			{
				rPlayerPos = Vector3.zero;
				rCatchPos = Vector3.zero;
				fPlayerReachTime = 0;
				return false;
			}
			
			rPlayerPos = v3BallMinTarget;
			rCatchPos = ball.GetPosition(fBallReachTime);
			
			return true;
		}		
		
		rPlayerPos = Vector3.zero;
		rCatchPos = Vector3.zero;
		fPlayerReachTime = 0;
		
		return false;
	}

	/// <summary>
	/// Checks a catch at the landing point itself: the player, start delay included, must get there
	/// before the ball. On success, the player position is the landing point and the catch position
	/// is that point at height 2. A high fence landing fails, as does a visible collision between
	/// player and landing, tested at y = 0.1.
	/// </summary>
	private bool CheckFlyCatching(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos, out float fPlayerReachTime, out float fBallReachTime)
	{
		fBallReachTime = ball.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		fPlayerReachTime = CalcReachTime(ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT), true);
		
		Vector3 v3PlayerPos = GetGameObject().transform.position;
		Vector3 v3BallBouncePos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		BallBounceItem2 bb = ball.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		if(bb.GetFenceCollision() && v3BallBouncePos.y > m_JumpCatchHeight)
		{
			fPlayerReachTime = 0;
			rPlayerPos = Vector3.zero;
			rCatchPos = Vector3.zero;
			return false;
		}
		
		v3BallBouncePos.y = 0.1f;
		
		Vector3 v3Dir = v3BallBouncePos - v3PlayerPos;
		RaycastHit hit;
		Ray ray = new Ray(v3PlayerPos, v3Dir);
		int layer = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION);
		
		if(Physics.Raycast(ray, out hit, Vector3.Distance(Vector3.zero, v3Dir), layer))
		{
			fPlayerReachTime = 0;
			rPlayerPos = Vector3.zero;
			rCatchPos = Vector3.zero;
			return false;
		}
		
		if(fPlayerReachTime < fBallReachTime)
		{
			rPlayerPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
			rCatchPos = rPlayerPos;
			rCatchPos.y = 2f;
			return true;
		}

		rPlayerPos = Vector3.zero;
		rCatchPos = Vector3.zero;
		
		return false;
	}
	
	/// <summary>
	/// These three wrappers run the private and ground checks against the BallPhysics3 of
	/// GlobalData.GetSMHitBall and return only the result and the two times; the positions are
	/// discarded.
	/// </summary>
	public MIDDLE_CATCH_TYPE CheckPossible2MiddleCatch(out float fTime, out float fBallReachTime)
	{
		GameObject ball = GlobalData.GetSMHitBall();
		BallPhysics3 bp = ball.GetComponent<BallPhysics3>();
		Vector3 v3TargetPos = Vector3.zero;
		Vector3 v3BallTargetPos = Vector3.zero;
		
		return CheckMiddleCatching(bp, out v3TargetPos, out v3BallTargetPos, out fTime, out fBallReachTime);
	}
	
	public bool CheckPossibleFlyCatch(out float fTime, out float fBallReachTime)
	{
		GameObject ball = GlobalData.GetSMHitBall();
		BallPhysics3 bp = ball.GetComponent<BallPhysics3>();
		Vector3 v3TargetPos = Vector3.zero;
		Vector3 v3BallTargetPos = Vector3.zero;
		if(CheckFlyCatching(bp, out v3TargetPos, out v3BallTargetPos, out fTime, out fBallReachTime))
		{
			return true;
		}
		
		return false;
	}

	public bool CheckPossibleMiddleGroundCatch(out float fTime, out float fBallReachTime)
	{
		GameObject ball = GlobalData.GetSMHitBall();
		BallPhysics3 bp = ball.GetComponent<BallPhysics3>();
		Vector3 v3TargetPos = Vector3.zero;
		Vector3 v3BallTargetPos = Vector3.zero;
		if(CheckMiddleCatchingGroundBall(bp, out v3TargetPos, out v3BallTargetPos, out fTime, out fBallReachTime))
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Scans the ball's ground phases in time order and returns the first point the player, start
	/// delay included, reaches before the ball. It tries the end of bounces 1 to 3, then sampled
	/// points along up to five roll segments and each segment's end. It reads
	/// GlobalData.GetBallPhysic rather than the hit-ball object the other checks use, and landing
	/// on a fence bounce or a colliding roll end sets m_bFencePlay.
	/// </summary>
	public bool CheckGroundCatchPossible2(out Vector3 Pos, out float fPlayerReachTime, out float fBallReachTime)
	{
		BallPhysics3 ball = GlobalData.GetBallPhysic();
		float fBallTime = 0;
		Vector3 v3TargetPos = Vector3.zero;
		fPlayerReachTime = 0;
		fBallReachTime = 0;
		
		if( GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN )
		{
			Vector3 v = ball.GetRotation().eulerAngles;
			
			if( v.y < 28f ) //각도 28도 미만일 때 체크 안함, 안쪽 보다.
			{
				Pos = v3TargetPos;
				return false;
			}
		}

		BallBounceItem2 bb = null;
		// Each bounce target is that bounce's impact position, with the bounce's end time as the
		// ball's arrival time.
		for( BALL_PHYSICS_STATUS bpw = BALL_PHYSICS_STATUS.eBPS_1_IMPACT; bpw <= BALL_PHYSICS_STATUS.eBPS_3_IMPACT; bpw++ )
		{
			bb = ball.GetBallBounceItem( bpw );
			v3TargetPos = bb.GetImpactPos();
			fBallTime = bb.GetEndTime();
			fPlayerReachTime = CalcReachTime( v3TargetPos, true );
			if( fPlayerReachTime < fBallTime )
			{
				fBallReachTime = fBallTime;
				Pos = v3TargetPos;
				if(bb.GetFenceCollision())
				{
					m_bFencePlay = true;
				}
				
				return true;
			}
		}
		
		///---------(*.*)굴러가는 중 다른선수가 더 근처에있어서 잡히는 선수가 선택 되었을 경우 체크.
		BallRollItem2 br = null;
		float fBias = 0f;
		float fCurrTime = 0f;
		float fStartTime = 0f;
		for( BALL_PHYSICS_STATUS bpw = BALL_PHYSICS_STATUS.eBPS_1_ROLLING; bpw <= BALL_PHYSICS_STATUS.eBPS_5_ROLLING; bpw++ )
		{
			br = ball.GetBallRollItem( bpw );
			
			// The first unused roll segment ends the scan.
			if(br.GetUseItem() == false)
				break;

			fCurrTime = br.GetStartTime();
			fStartTime = fCurrTime;
			fBias = br.GetEndTime() - fCurrTime;

			// The step is 5% of the segment duration when the segment is longer than 0.1 s, and
			// 10% otherwise. Example: a 2 s roll is sampled every 0.1 s, 21 points in all, and a
			// 0.08 s roll every 0.008 s.
			if(fBias > 0.1f)
			{
				fBias *= 0.05f; 
			}
			else
			{
				fBias *= 0.1f;
			}
			
			while( fCurrTime <= br.GetEndTime() )
			{
				// CalcPosition takes time relative to the segment's start, so the absolute time is
				// offset by fStartTime.
				v3TargetPos = br.CalcPosition(fCurrTime - fStartTime);
				fBallTime = fCurrTime;
				fPlayerReachTime = CalcReachTime( v3TargetPos, true );
				if( fPlayerReachTime < fBallTime )
				{
					fBallReachTime = fBallTime;
					Pos = v3TargetPos;
					return true;
				}
				
				fCurrTime += fBias;				
			}
			
			//-- 마지막 안타가 포포당하지 않는 경우.
			v3TargetPos = br.GetImpactPos();
			// The end of each segment is checked on its own, since the sampling steps may stop
			// short of it.
			fBallTime = br.GetEndTime();
			fPlayerReachTime = CalcReachTime( v3TargetPos, true );
			if( fPlayerReachTime < fBallTime )
			{
				fBallReachTime = fBallTime;
				Pos = v3TargetPos;
				if(br.GetCollision())
				{
					m_bFencePlay = true;
				}
				
				return true;
			}
		}

		Pos = Vector3.zero;
		return false;
	}

	/// <summary>
	/// Chooses this fielder's response to a hit ball by trying cases in a fixed order and stopping
	/// at the first that applies. The order is: stand off a wall, catch in mid-air, catch at the
	/// landing point, close ground-ball catch, catch on a bounce or roll, and finally follow the
	/// ball to where it ends. Each case records m_CatchPos and builds the defender AI with a
	/// matching status.
	/// </summary>
	public void InitTraceAIWithMotion()
	{
		GameObject ball = GlobalData.GetSMHitBall();
		BallPhysics3 bp = ball.GetComponent<BallPhysics3>();
		//-- 임팩트 캐치.
		float fPBTime;	//-- 선수의 도착시간, 공의 도착시간.
		float fBBTime;
		Vector3 rPlayerPos;
		Vector3 rBallPos;

		// The wall case is checked first; when it applies, no catch check runs.
		if(CheckGiveupTrace(bp, out rPlayerPos, out fPBTime))
		{
			m_CatchPos = rPlayerPos;
			BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_POSITION_TRACE);
			return;
		}

		//-- 피처, 캐쳐는 커버할 수 없다.
		if(GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER && GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER)
		{
			// Only eMCT_POSSIBLE counts here; a near-miss result falls through to the later
			// checks.
			if(CheckMiddleCatching(bp, out rPlayerPos, out rBallPos, out fPBTime, out fBBTime) == MIDDLE_CATCH_TYPE.eMCT_POSSIBLE)
			{
				m_CatchPos = rPlayerPos;
				m_CatchBallPos = rBallPos;
				BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_MIDDLE_TRACE);
				return;
			}
		}
		
		// The fly check only selects this case; ImpactCatchingAI then works out the target with
		// its own height search.
		if(CheckFlyCatching(bp, out rPlayerPos, out rBallPos, out fPBTime, out fBBTime))
		{
			m_CatchPos = rPlayerPos;
			m_CatchBallPos = rBallPos;
			ImpactCatchingAI(bp);
			return;
		}
		
		if(IsInFielder())
		{
			// Pitchers are excluded from the close ground catch, while catchers may take it.
			if(GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER && CheckMiddleCatchingGroundBall(bp, out rPlayerPos, out rBallPos, out fPBTime, out fBBTime))
			{
				m_CatchPos = rPlayerPos;
				m_CatchBallPos = rBallPos;
				BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_GROUND_MIDDLE);
				return;
			}
		}
		
		if(CheckGroundCatchPossible2(out rPlayerPos, out fPBTime, out fBBTime))
		{
			m_CatchPos = rPlayerPos;
			
			// When the chosen point involved a fence, the player follows the ball to its position
			// at the end of its live time instead.
			if( m_bFencePlay )
			{
				rPlayerPos = bp.GetPosition( bp.GetLiveTime() );
				BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_FOLLOW_TRACE);
			}
			else
			{
				BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_GROUND_TRACE);
			}
			
			return;			
		}

		//-- last trace
		rPlayerPos = bp.GetPosition(bp.GetLiveTime());
		// Fallback: follow the ball to its position at GetLiveTime().
		m_CatchPos = rPlayerPos;
		BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_FOLLOW_TRACE);
	}
	
	public void InitTagAI(AIPlayer aiRunner)
	{
		((AIDefender)m_GameAI).InitTagCast(aiRunner);
	}
	
	public AIPlayer GetThrowToTarget()
	{
		return ((AIDefender)m_GameAI).GetTargetPlayer();
	}
	
	public void SetAITargetPlayer(AIPlayer aiPlayer)
	{
		((AIDefender)m_GameAI).SetTargetPlayer(aiPlayer);
	}
	
	public bool SearchThrowPlayer()
	{
		AIDefender aiDefender = ((AIDefender)m_GameAI);
		return aiDefender.SearchThrowPlayer();		
	}
	
	/// <summary>
	/// Chains defender animations and AI steps when a clip finishes. Throw clips hand off to the
	/// AI, catch and tag clips advance to their next phase, and return or stop clips send the
	/// player back to position. Each branch matches exact motion values, and a motion not listed
	/// does nothing.
	/// </summary>
	private void OnMotionCompleteDefender(PLAYER_MOTION_TYPE motion)
	{
		AIDefender aiDefender = m_GameAI as AIDefender;
		
		// At the end of a throw clip, the AI performs the actual throw.
		if( motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1 || 
			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1 ||
			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1 ||
			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2 ||
			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3 ||
			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1 ||
			motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3)
		{
			aiDefender.PCMotionThrow( motion );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1_RETURN ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2_RETURN ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3_RETURN ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1_RETURN ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN )
		{
			// After a throw, players holding the pitcher, second, third or home base role go back
			// to it. For any other base role, only the eAPR_FBMAN player acts: it asks to take the
			// first-base role and moves there if granted.
			AIBASE_PLAYER_ROLE aiRole = GetBaseRole();
			if( aiRole == AIBASE_PLAYER_ROLE.eABPR_PITCHER ||
				aiRole == AIBASE_PLAYER_ROLE.eABPR_2STBASE ||
				aiRole == AIBASE_PLAYER_ROLE.eABPR_3STBASE ||
				aiRole == AIBASE_PLAYER_ROLE.eABPR_HOME )
			{
				ReturnBase();
			}
			else
			{
				AIPLAYER_ROLE playerRole = GetAIRole();
				if( playerRole == AIPLAYER_ROLE.eAPR_FBMAN )
				{
					Vector3 targetPos = Vector3.zero;
					
					if(RequestCheckAndChangeBaseMan( AIBASE_PLAYER_ROLE.eABPR_1STBASE, out targetPos ))
					{
						aiDefender.InitMove( targetPos );
					}
				}
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1_RETURN) 
		{
			// Queues the ready-wait clip behind the current one instead of cutting to it, then
			// heads back to base.
			QueueAnimation( PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT );
			MotionUtil.RepositionFootStep(this);			
			ReturnBase();
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN ) 
		{
			MotionUtil.RepositionFootStep(this);
			
			LookAt( Vector3.zero, false );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_AC) 
		{
			// In each of the three base-catch variants, the _AC phase moves on to its _DE phase.
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_DE );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_AC) 
		{
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_DE );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_AC) 
		{
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_DE );
		}		
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_READY ) 
		{
			// Ready plays into ready-wait, and the end of ready-wait sends the player to its
			// base-role position.
			PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT ) 
		{
			ReturnBase();
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC )
		{
			aiDefender.PCMotionCatchAC( motion );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE )
		{
			aiDefender.PCMotionCatchDE( motion );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_CA )
		{
			// Line-drive clips run CA, then AC, then either FAIL or DE.
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_AC);
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_CA )
		{
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_AC);
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_CA )
		{
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_AC);
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_AC )
		{
			// When the AI has moved to eAAS_GM_ACTION_NEXT, the catch failed and the fail clip
			// plays. Otherwise the DE clip plays only under eAS2_GROUND_MIDDLE, and under any
			// other status the chain stops; variants 2 and 3 below work the same way.
			if(aiDefender.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT)
			{
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_FAIL );
			}
			else if(aiDefender.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE)
			{
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE );	
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_AC )
		{
			if(aiDefender.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT)
			{
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_FAIL );
			}
			else if(aiDefender.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE)
			{
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE );	
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_AC )
		{
			if(aiDefender.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT)
			{
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_FAIL );
			}
			else if(aiDefender.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE)
			{
				PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE );	
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE 	|| 
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE 	||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE	) 
		{
			// After a ground-middle line-drive catch, the AI starts working out its throw.
			if(aiDefender.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE)
			{
				aiDefender.InitThrowCalc();
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_FAIL 	|| 
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_FAIL 	||
				 motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_FAIL	) 
		{
			// After a failed catch, the player resumes moving to the AI target.
			if(aiDefender.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT)
			{
				aiDefender.InitMove(aiDefender.GetTargetPos());
			}
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_CA)
		{
			// The tag cast clip moves on to the tag, and an AI still in eAAS_TAG_CAST moves to
			// eAAS_TAG; the catcher's blocking clip below does the same.
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_AC);
			if(((AIDefender)m_GameAI).GetActionStatus() == AI_ACTION_STATUS.eAAS_TAG_CAST)
			{
				((AIDefender)m_GameAI).SetActionStatus(AI_ACTION_STATUS.eAAS_TAG);
			}
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_CA)
		{
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC);
			
			if(((AIDefender)m_GameAI).GetActionStatus() == AI_ACTION_STATUS.eAAS_TAG_CAST)
			{
				((AIDefender)m_GameAI).SetActionStatus(AI_ACTION_STATUS.eAAS_TAG);
			}
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP)		
		{
			// When the move stops on arrival, the player snaps to the AI target, the target is
			// marked reached and the AI processes the arrival. Any other stop puts the player into
			// the defence wait.
			if(((AIDefender)m_GameAI).GetActionStatus() == AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION)
			{
				//-- 이전에 입력된 명령으로 인해서, 이동이 끊어 질수 밖에 없지만, 이동완료 명령을 보내준다.
				this.SetPosition(((AIDefender)m_GameAI).GetTargetPos());
				((AIDefender)m_GameAI).SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH);
				((AIDefender)m_GameAI).ProcessPositionReach();
			}
			else
			{
				//-- 이동하다 모션.
				MotionUtil.RepositionFootStep(this);
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
				((AIDefender)m_GameAI).SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
			}
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1 || 
				motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2 ||
				motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3)
		{
			// The pitcher's ready clips end in the defence wait only if the AI is still in
			// eAAS_PITCHER_WAIT.
			if( ((AIDefender)m_GameAI).GetActionStatus() == AI_ACTION_STATUS.eAAS_PITCHER_WAIT )
			{
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
				((AIDefender)m_GameAI).SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
			}
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B || 
				motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B ||
				motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B)
		{
			((AIDefender)m_GameAI).OnThrowByRunnerHold();

			// After the AI is notified, each hold clip plays its own base's return clip.
			if(motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B)
			{
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B_RETURN);
			}
			else if(motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B)
			{
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B_RETURN);
			}
			else if(motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B)
			{
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B_RETURN);
			}
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA)
		{
			// All three sliding-catch clips continue into SLIDING1_AC.
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC);
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA)
		{
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC);
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_CA)
		{
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC);
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC ||
				motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC ||
				motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC)				
		{
			// After a slide, the player resumes the move only when the AI is in
			// eAAS_HUSTLE_PLAY_NEXT.
			if(aiDefender.GetActionStatus() == AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT)
			{
				aiDefender.InitMove(aiDefender.GetTargetPos());
			}
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE	||
				motion == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE)
		{
			((AIDefender)m_GameAI).InitDefenseReady();
			// After a tag or a block, the defender goes back to ready and searches for a throw
			// target.
			SearchThrowPlayer();
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN)
		{
			// At inning change, the run and walk clips alternate, each starting the other toward
			// the team's dugout base: the 1st dug base for a home dugout, the 3rd otherwise. The
			// walk uses a ratio of 3.0 on the base-running time and the run 4.0.
			Vector3 v3DugPos = Vector3.zero;
			
			if(GetTeamManager().GetDugOutType() == TEAM_TYPE.eTM_HOME)
			{
				v3DugPos = m_AIManager.m_1stDugBase.transform.position;
			}
			else
			{
				v3DugPos = m_AIManager.m_3stDugBase.transform.position;
			}
			
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK);
			InitSlowRunAI(v3DugPos, 3.0f, AI_RUN_TYPE.eART_WALK);
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK)
		{
			Vector3 v3DugPos = Vector3.zero; 
			
			if(GetTeamManager().GetDugOutType() == TEAM_TYPE.eTM_HOME)
			{
				v3DugPos = m_AIManager.m_1stDugBase.transform.position;
			}
			else
			{
				v3DugPos = m_AIManager.m_3stDugBase.transform.position;
			}
	
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN);
			InitSlowRunAI(v3DugPos, 4.0f, AI_RUN_TYPE.eART_SLOW_RUN);
		}
	}
	
	/// <summary>
	/// Routes a finished clip. A defender AI is handled through OnMotionCompleteDefender, and any
	/// other AI type through its own OnMotionCompelete.
	/// </summary>
	public void OnMotionComplete(PLAYER_MOTION_TYPE motion)
	{
		if(m_GameAI != null)
		{
			if((GAME_AI_TYPE)m_GameAI.GetAIType() == GAME_AI_TYPE.eGAT_DEFENDER)
			{
				OnMotionCompleteDefender(motion);
			}
			else
			{
				m_GameAI.OnMotionCompelete(motion);	
			}
		}
				
		// The role reactions below run after the AI handling, whatever the AI type, for the outer
		// role, the hitter, the runners and the home judge; other roles do nothing more.
		switch(m_PlayerRole)
		{
		case AIPLAYER_ROLE.eAPR_OUTER:
			switch(motion)
			{
				case PLAYER_MOTION_TYPE.ePMT_B_SWING:
				case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:
				case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:
				case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:
					
					// After any of the four swings, the leg guards, arm guards and bats are
					// hidden, and the shadow is reapplied unless the ball is foul.
					ActivePersonalEquip( false );
					if(m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS)
					{
						ApplyPJShadow();
					}
					
					// The outer role turns toward first base and plays the finish-out clip.
					LookAt(m_AIManager.m_Base1st.transform.position, false);
					PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);

					break;
			}
			break;
		case AIPLAYER_ROLE.eAPR_HITTER:
			switch(motion)
			{
				case PLAYER_MOTION_TYPE.ePMT_B_SWING:
				case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:
				case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:
				case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:
					
					ActivePersonalEquip( false );
					if(m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS)
					{
						ApplyPJShadow();
					}
					// The hitter becomes a runner to first: the state is set, the force-out state
					// is updated, and a full run starts toward the first-base object.
					m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
					m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
					InitAttackerRunAI(m_AIManager.m_Base1st.transform.position, PLAYER_MOTION_TYPE.ePMT_NONE);

					break;
			}
			break;
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
			switch(motion)
			{
				// For runners, the lead clip flows into steal-ready and the lead slide into wait.
				case PLAYER_MOTION_TYPE.ePMT_R_LEAD:
					PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY);
					break;
				case PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING:
					PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
					break;
			}
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			switch(motion)
			{
				case PLAYER_MOTION_TYPE.ePMT_J_READY:
					PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_WAIT);
					break;
			}
			break;
		}
	}
	
	public void SetReceivePlayer(AIPlayer throwPlayer)
	{
		((AIDefender)m_GameAI).SetReceivePlayer(throwPlayer);
	}
	
	public void ReportJudge(AI_REPORT aiReport)
	{
		m_AIManager.ReportJudgePlayer(aiReport, this);
	}
	
	/// <summary>
	/// Tells the manager which fielder caught the hit ball. Only the first baseman passes itself,
	/// and the pitcher, catcher and other roles notify nothing.
	/// </summary>
	public void CatchHitBall()
	{
		switch(m_PlayerRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:		m_AIManager.FBMANHitBallCatch(this);	break;
		case AIPLAYER_ROLE.eAPR_SBMAN:		m_AIManager.SBMANHitBallCatch();	break;
		case AIPLAYER_ROLE.eAPR_SSMAN:		m_AIManager.SSMANHitBallCatch();	break;
		case AIPLAYER_ROLE.eAPR_TBMAN:		m_AIManager.TBMANHitBallCatch();	break;
		case AIPLAYER_ROLE.eAPR_LFMAN:		m_AIManager.LFMANHitBallCatch();	break;
		case AIPLAYER_ROLE.eAPR_CFMAN:		m_AIManager.CFMANHitBallCatch();	break;
		case AIPLAYER_ROLE.eAPR_RFMAN:		m_AIManager.RFMANHitBallCatch();	break;
		}
	}

	/// <summary>
	/// Does nothing without a base role; otherwise moves the defender AI to that base role's
	/// position.
	/// </summary>
	public void ReturnBase()
	{
		if(m_AIBasePlayerRole != AIBASE_PLAYER_ROLE.eABPR_NONE)
		{
			Vector3 v3BasePos = m_AIManager.GetBaseRolePos(m_AIBasePlayerRole);
			((AIDefender)m_GameAI).InitMove(v3BasePos);
		}
	}
	
	public bool RequestCheckAndChangeBaseMan(AIPlayer oBaseMan, AIPlayer newBaseMan, out Vector3 targetPos)
	{
		return m_AIManager.CheckAndChangeBaseMan( oBaseMan, newBaseMan, out targetPos );
	}
	
	/// <summary>
	/// Asks the manager to swap the current holder of baseRole for this player. Returns false with
	/// a zero target when this player already holds the role.
	/// </summary>
	public bool RequestCheckAndChangeBaseMan(AIBASE_PLAYER_ROLE baseRole, out Vector3 targetPos)
	{
		AIPlayer oBaseMan = m_AIManager.GetBasePlayer( baseRole );
		
		if(oBaseMan != this)
		{
			return m_AIManager.CheckAndChangeBaseMan( oBaseMan, this, out targetPos );
		}
		
		targetPos = Vector3.zero;
		return false;
	}
	
	public float CalcDefenderTargetDist()
	{
		return ((AIDefender)m_GameAI).CalcTargetDist();
	}
	
	/// <summary>
	/// Runs on each update while an infielder is tracing the ball. Once the ball's horizontal
	/// distance from the field origin exceeds the player's, the catching player's role selects a
	/// formation call on the manager, and the flag is cleared so it fires once. If the catching
	/// player is not an outfielder, the flag is still cleared without a call.
	/// </summary>
	private void UpdateCheckOverHitBall()
	{
		if(!m_bInFielderBallTrace)
		{
			return;
		}

		if(GlobalData.GetSMHitBall() == null)
		{
			return;
		}

		Vector3 v3BallPos = GlobalData.GetSMHitBall().transform.position;
		v3BallPos.y = 0;
		Vector3 v3PlayerPos = GetGameObject().transform.position;
		v3PlayerPos.y = 0;

		// Example: with the ball 40 units out and the player at 35, the ball has passed the
		// player.
		float fDistBall = Vector3.Distance(Vector3.zero, v3BallPos);
		float fDistPlayer = Vector3.Distance(Vector3.zero, v3PlayerPos);

		if(fDistBall > fDistPlayer)
		{
			 switch(m_AIManager.GetCatchingPlayer().GetAIRole())
			 {
			 case AIPLAYER_ROLE.eAPR_LFMAN:	
					m_AIManager.LFMANFormationInFielderOver(m_PlayerRole, m_AIManager.GetCatchingPlayer());
					break;
			 case AIPLAYER_ROLE.eAPR_CFMAN:
					m_AIManager.CFMANFormationInFielderOver(m_PlayerRole, m_AIManager.GetCatchingPlayer());
					break;
			 case AIPLAYER_ROLE.eAPR_RFMAN:
					m_AIManager.RFMANFormationInFielderOver(m_PlayerRole, m_AIManager.GetCatchingPlayer());
					break;
			 }
			 
			 m_bInFielderBallTrace = false;
		}
	}
	
	/// <summary>
	/// True only for the back-to-1B, 2B or 3B states; forward targets and none give false.
	/// </summary>
	public bool IsBackBaseRunning()
	{
		switch(m_CurrRunningState)
		{
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			return true;
		}
		
		return false;
	}

	//-- bound return. when gont touch special;
	public bool IsBoundReutn()
	{
		switch(m_BoundenReturn)
		{
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Per-update entry: runs the over-ball check, then the AI's own update. Does nothing until an
	/// AI is attached.
	/// </summary>
	public void UpdateWithMotion()
	{
		
		if( m_GameAI == null ) return;
		UpdateCheckOverHitBall();
		m_GameAI.UpdateWithMotion();
	}

	public void HomeInProcess( Vector3 v3DugPos )
	{
		InitAHomeInAI(v3DugPos);
	}
	
	/// <summary>
	/// Sends a retired attacker to its dugout and switches it to the outer role.
	/// </summary>
	public void OutProcess()
	{
		//-- 더그아웃으로간다.
		Vector3 v3DugPos = Vector3.zero;
		
		// The dugout comes from the attacking team: a home dugout type goes to the 1st dug base,
		// any other to the 3rd.
		if(m_AIManager.m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTM_HOME)
		{
			v3DugPos = m_AIManager.m_1stDugBase.transform.position;
		}
		else
		{
			v3DugPos = m_AIManager.m_3stDugBase.transform.position;
		}

		// Only an attacker AI gets the slow run, at twice the base-running time. The role change
		// happens in either case, and since SetAIRole skips CalcAIStat for the outer role, the
		// stats stay as they were.
		if(GetAIType() == GAME_AI_TYPE.eGAT_ATTACKER)
		{
			InitAOutRunAI(v3DugPos, 2.0f, AI_RUN_TYPE.eART_SLOW_RUN);
		}
		
		//-- AI role이 타자에서 벗어나서, 선수들중에 타자가 없으면 타격이 중지된다.
		SetAIRole(AIPLAYER_ROLE.eAPR_OUTER);
	}
	
	//********************************* (*.*) player create setting ***************************************
	
	//-- (*.*) player build customize parts
	private Transform FindChildByName(string ThisName, Transform ThisGObj)
	{
		// Depth-first search of ThisGObj and its descendants by exact name. The root is checked
		// first, the first match in child order wins, and null is returned when nothing matches.
		if(ThisGObj.name == ThisName)
		{
			return ThisGObj.transform;
		}
		
		Transform foundObj = null;
		foreach (Transform childObj in ThisGObj)
		{
			foundObj = FindChildByName(ThisName, childObj);
			if(foundObj != null)
			{
				return foundObj;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Builds a new skinned mesh under baseTransform that reuses ThisRenderer's mesh and materials
	/// but binds each bone, by name, to the matching transform in baseTransform's hierarchy. A bone
	/// with no match becomes a null entry.
	/// </summary>
	private GameObject ProcessBonedObject(Transform baseTransform, SkinnedMeshRenderer ThisRenderer)
	{
		GameObject newObj = new GameObject((ThisRenderer.sharedMesh).name);
		newObj.transform.parent = baseTransform;
		newObj.layer = (int)GAMEOBJECT_LAYER.eGOL_PLAYER;
		
		SkinnedMeshRenderer smrItem = (SkinnedMeshRenderer)newObj.AddComponent(typeof(SkinnedMeshRenderer));
		

		Transform[] boneTransforms = new Transform[ThisRenderer.bones.Length];
		
		for(int i = 0; i < ThisRenderer.bones.Length; i++)
		{
			boneTransforms[i] = FindChildByName(ThisRenderer.bones[i].name, baseTransform);
		}
		
		smrItem.bones = boneTransforms;
		smrItem.sharedMesh = ThisRenderer.sharedMesh;
		smrItem.materials = ThisRenderer.materials;
		
		
		return newObj;
	}
	
	
	
	/// <summary>
	/// Same as ProcessBonedObject, except that bones are looked up under boneTransform while the
	/// new object is parented to baseTransform. ProcessLODObject passes the character root for the
	/// bones and the new LOD holder as the parent.
	/// </summary>
	private GameObject ProcessBonedLODObject(Transform boneTransform, Transform baseTransform, SkinnedMeshRenderer ThisRenderer)
	{
		GameObject newObj = new GameObject((ThisRenderer.sharedMesh).name);
		newObj.transform.parent = baseTransform;
		newObj.layer = (int)GAMEOBJECT_LAYER.eGOL_PLAYER;
		
		SkinnedMeshRenderer smrItem = (SkinnedMeshRenderer)newObj.AddComponent(typeof(SkinnedMeshRenderer));
		
		Transform[] boneTransforms = new Transform[ThisRenderer.bones.Length];
		
		for(int i = 0; i < ThisRenderer.bones.Length; i++)
		{
			boneTransforms[i] = FindChildByName(ThisRenderer.bones[i].name, boneTransform);
		}
		
		smrItem.bones = boneTransforms;
		smrItem.sharedMesh = ThisRenderer.sharedMesh;
		smrItem.materials = ThisRenderer.materials;
		
		return newObj;
	}
	
	
	/// <summary>
	/// Copies a LevelOfDetail setup onto the character. A new holder under baseTransform gets its
	/// own LevelOfDetail whose LOD_OBJECT array mirrors the source; each entry is rebuilt from the
	/// source entry's SkinnedMeshRenderer and bound to the character's bones.
	/// </summary>
	private GameObject ProcessLODObject(Transform baseTransform, LevelOfDetail LOD)
	{
		GameObject newObj = new GameObject(((LevelOfDetail)LOD).name);
		newObj.transform.parent = baseTransform;
		newObj.layer = (int)GAMEOBJECT_LAYER.eGOL_PLAYER;
		
		LevelOfDetail newLOD = (LevelOfDetail)newObj.AddComponent(typeof(LevelOfDetail));

		SkinnedMeshRenderer smrItem = null;
		newLOD.LOD_OBJECT = new GameObject[((LevelOfDetail)LOD).LOD_OBJECT.Length];
		for(int i = 0; i < ((LevelOfDetail)LOD).LOD_OBJECT.Length; i++)
		{
			smrItem = ((LevelOfDetail)LOD).LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();

			newLOD.LOD_OBJECT[i] = ProcessBonedLODObject(baseTransform, newObj.transform, smrItem);
		}
		
		return newObj;
	}
	
	//-- attach
	private void AttachEquip(ITEM_EQUIP iEquip, BPlayerPartsItem bPartsItem)
	{
		// Loads the part prefab from the player cache, using a bundle key built from the mesh file
		// name, rebuilds each of its LevelOfDetail children onto the character, and stores the
		// result in m_Parts at the equip slot. A missing prefab is logged and leaves the slot
		// unchanged. The loaded prefab is destroyed afterwards, since the character now holds its
		// own rebuilt objects.
		GameObject itemObj = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Item_" + Path.GetFileName(bPartsItem.m_MeshName), bPartsItem.m_MeshName);
		if(itemObj == null)
		{
			Debug.LogError(" AttachEquip, MeshName : " + bPartsItem.m_MeshName + ", Not Found~~~~~~~~" );
			return;
		}
		LevelOfDetail[] LODs = itemObj.GetComponentsInChildren<LevelOfDetail>();
		
		PartsObject partObj = new PartsObject();
		partObj.Initilaize(LODs.Length);

		int i = 0;
		GameObject createdLODObject = null;
		foreach(LevelOfDetail LOD in LODs)
		{
			createdLODObject = ProcessLODObject(m_BaseObject.transform, LOD);
			partObj.SetObject(i, createdLODObject);
			++i;
		}

		m_Parts[(int)iEquip] = partObj;

		//// destroy cash object
		GameObject.Destroy(itemObj);
		itemObj = null;
		////
	}
	
	//-- attach
	private void AttachItem(ITEM_EQUIP iEquip, uint itemUID)
	{
		// Resolves an item UID to its part record; an unknown UID is logged and nothing is
		// attached.
		BPlayerPartsItemTBL bItemTable = (BPlayerPartsItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL);

		BPlayerPartsItem bItem = null;
		if(bItemTable.FindFromTBL(itemUID, out bItem) == false)
		{
			Debug.LogError(" BPlayerPartsItemTBL, NO UID : " + itemUID);
			return;
		}

		AttachEquip(iEquip, bItem);
	}
	
	//-- attach eTUM_CAP
	private void Attach2TeamEquip(TEAM_UNIFORM_MATCH teamEquip, BPlayerPartsItem bPartsItem)
	{
		// Uniform counterpart of AttachEquip: the same build steps, stored in m_Teamparts by
		// uniform slot.
		GameObject itemObj = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Item_" + Path.GetFileName(bPartsItem.m_MeshName), bPartsItem.m_MeshName);
		if(itemObj == null)
		{
			Debug.LogError(" AttachEquip, MeshName : " + bPartsItem.m_MeshName + ", Not Found~~~~~~~~" );
			return;
		}
		LevelOfDetail[] LODs = itemObj.GetComponentsInChildren<LevelOfDetail>();
		
		PartsObject partObj = new PartsObject();
		partObj.Initilaize(LODs.Length);

		int i = 0;
		GameObject createdLODObject = null;
		foreach(LevelOfDetail LOD in LODs)
		{
			createdLODObject = ProcessLODObject(m_BaseObject.transform, LOD);
			partObj.SetObject(i, createdLODObject);
			++i;
		}
		
		m_Teamparts[(int)teamEquip] = partObj;
		
		//// destroy cash object
		GameObject.Destroy(itemObj);
		itemObj = null;
		////
	}
	
	//-- attach
	private void AttachItem2TeamParts(TEAM_UNIFORM_MATCH teamEquip, uint itemUID)
	{
		
		// A UID of 0 means this slot has no part and is skipped; an unknown UID is skipped without
		// logging.
		if(itemUID > 0)
		{
			BPlayerPartsItemTBL bItemTable = (BPlayerPartsItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL);

			BPlayerPartsItem bItem = null;
			if(bItemTable.FindFromTBL(itemUID, out bItem) == false)
			{
				return;
			}

			Attach2TeamEquip(teamEquip, bItem);
		}
	}
	
	/// <summary>
	/// Retextures one number or name mesh. Each material whose name contains a back marker (BNS_R/L
	/// stroke, B_Name, BNM_R/L number) gets its texture and color. Separately, a CNM_R/L marker
	/// gets the number textures with the second number color. A missing object returns quietly.
	/// </summary>
	private void ApplyBackNo(	
						string ObjectName, 
						string backNameTexture, 
						string StrokeFirstFileName,		//--BTexture/MBNS11
						string StrokeSecondFileName,	//--BTexture/MBNS12
						string BackNoFirstFileName,		//--BTexture/MBNM11
						string BackNoSecondFileName,	//--BTexture/MBNM12
						BPlayerTeamColor colorStroke, 
						BPlayerTeamColor colorNumber,
						BPlayerTeamColor colorNumber2,
						BPlayerTeamColor colorName)
	{
		GameObject bnsObj = m_BipedLinker.FindBiped( ObjectName );
		if(bnsObj == null)
		{
			return;
		}
		
		SkinnedMeshRenderer smr = bnsObj.GetComponent<SkinnedMeshRenderer>();
		
		Texture texture = null;
		// Materials are matched by substring of their name, so every material containing a marker
		// is changed; the right-side markers take the second file and the left-side markers the
		// first.
		for(int i = 0; i < smr.materials.Length; i++)
		{
			if(smr.materials[i].name.Contains("Uniform_BNS_R"))
			{
				//--MBNS12
				texture = (Texture)GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_BTexture_" + Path.GetFileName(StrokeSecondFileName), StrokeSecondFileName);
				
				smr.materials[i].SetColor("_Color", new Color(colorStroke.m_RValue, colorStroke.m_GValue, colorStroke.m_BValue, 1.0f));
				smr.materials[i].SetTexture("_MainTex", texture);	
			}
			else if(smr.materials[i].name.Contains("Uniform_BNS_L"))
			{
				//--MBNS11
				texture = (Texture)GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_BTexture_" + Path.GetFileName(StrokeFirstFileName), StrokeFirstFileName);
				
				smr.materials[i].SetColor("_Color", new Color(colorStroke.m_RValue, colorStroke.m_GValue, colorStroke.m_BValue, 1.0f));
				smr.materials[i].SetTexture("_MainTex", texture);	
			}
			else if(smr.materials[i].name.Contains("Uniform_B_Name"))
			{
				texture = (Texture)GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_BTexture_" + Path.GetFileName(backNameTexture), backNameTexture);
				
				smr.materials[i].SetColor("_Color", new Color(colorName.m_RValue, colorName.m_GValue, colorName.m_BValue, 1.0f));
				smr.materials[i].SetTexture("_MainTex", texture);
			}
			else if(smr.materials[i].name.Contains("Uniform_BNM_R"))
			{
				//--MBNM12
				texture = (Texture)GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_BTexture_" + Path.GetFileName(BackNoSecondFileName), BackNoSecondFileName);
				
				smr.materials[i].SetColor("_Color", new Color(colorNumber.m_RValue, colorNumber.m_GValue, colorNumber.m_BValue, 1.0f));
				smr.materials[i].SetTexture("_MainTex", texture);
			}
			else if(smr.materials[i].name.Contains("Uniform_BNM_L"))
			{
				//--MBNM11
				texture = (Texture)GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_BTexture_" + Path.GetFileName(BackNoFirstFileName), BackNoFirstFileName);
				
				smr.materials[i].SetColor("_Color", new Color(colorNumber.m_RValue, colorNumber.m_GValue, colorNumber.m_BValue, 1.0f));
				smr.materials[i].SetTexture("_MainTex", texture);
			}
			
			
			// This is a separate if-chain, so each material is also checked against these markers
			// whether or not it matched one above.
			if(smr.materials[i].name.Contains("Uniform_CNM_R"))
			{
				//--MBNM12
				texture = (Texture)GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_BTexture_" + Path.GetFileName(BackNoSecondFileName), BackNoSecondFileName);
				
				smr.materials[i].SetColor("_Color", new Color(colorNumber2.m_RValue, colorNumber2.m_GValue, colorNumber2.m_BValue, 1.0f));
				smr.materials[i].SetTexture("_MainTex", texture);
			}
			else if(smr.materials[i].name.Contains("Uniform_CNM_L"))
			{
				//--MBNM11
				texture = (Texture)GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_BTexture_" + Path.GetFileName(BackNoFirstFileName), BackNoFirstFileName);
				
				smr.materials[i].SetColor("_Color", new Color(colorNumber2.m_RValue, colorNumber2.m_GValue, colorNumber2.m_BValue, 1.0f));
				smr.materials[i].SetTexture("_MainTex", texture);
			}
		}
	}
	
	/// <summary>
	/// Picks stroke and number texture paths from the card's back number and applies them, with the
	/// uniform's four colors, to the number object and to its _LOD1 and _LOD2 copies.
	/// </summary>
	public void BuildBackNo(BPlayerTeamUniform teamUniform, string backNameTexture, uint bodyType)
	{
		// 웃 상의 앞번호, 몸체 뒷번호를 설정한다.
		// 몸체 턱시도, 뒷번호.
		// LOD 적용.
		BPlayerTeamColorTBL colorTable = (BPlayerTeamColorTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL);
		BPlayerTeamColor colorOutline = null;
		BPlayerTeamColor colorNumber = null;
		BPlayerTeamColor colorNumber2 = null;
		BPlayerTeamColor colorName = null;
		
		// Color IDs 0 to 3 give the outline, number, second number and name colors; a failed
		// lookup leaves that color null.
		if( colorTable.FindFromTBL(teamUniform.m_ColorID[0], out colorOutline) == false )
		{
		}
		
		if( colorTable.FindFromTBL(teamUniform.m_ColorID[1], out colorNumber) == false )
		{
		}

		if( colorTable.FindFromTBL(teamUniform.m_ColorID[2], out colorNumber2) == false )
		{
		}
		
		if( colorTable.FindFromTBL(teamUniform.m_ColorID[3], out colorName) == false )
		{
		}
		
		//---등번호가 99번이상...
		
		string fileStroke1 = null;
		string fileStroke2 = null;
		string fileNumber1 = null;
		string fileNumber2 = null;
		
		int iBackNo = m_AIPlayerData.GetPlayerCardBaseInfo().GetBackNo();
		// Paths are built by appending digits. Numbers over 99 append 0 to the 2200 prefixes.
		// Two-digit numbers append the tens to the first path and the ones to the second, so 27
		// gives BTexture/MBNS22002 and BTexture/MBNS22007. Single digits use the 1100 and 1200
		// prefixes, so 5 gives BTexture/MBNS11005 and BTexture/MBNS12005. The number files follow
		// the same scheme with MBNM.
		if(iBackNo > 99)
		{
			fileStroke1 = "BTexture/MBNS2200" + 0;
			fileStroke2 = "BTexture/MBNS2200" + 0;
			
			fileNumber1 = "BTexture/MBNM2200" + 0;
			fileNumber2 = "BTexture/MBNM2200" + 0;
		}
		else if(iBackNo > 9)
		{
			//--MBNS12
			int _10th = iBackNo / 10;
			int _1st = iBackNo % 10;
			
			fileStroke1 = "BTexture/MBNS2200" + _10th;
			fileStroke2 = "BTexture/MBNS2200" + _1st;
			
			fileNumber1 = "BTexture/MBNM2200" + _10th;
			fileNumber2 = "BTexture/MBNM2200" + _1st;
		}
		else
		{
			fileStroke1 = "BTexture/MBNS1100" + iBackNo;
			fileStroke2 = "BTexture/MBNS1200" + iBackNo;
			
			fileNumber1 = "BTexture/MBNM1100" + iBackNo;
			fileNumber2 = "BTexture/MBNM1200" + iBackNo;
		}
		
		// apply parts.
		string ObjectName = teamUniform.GetBackNumberTypeString(bodyType);
		// Nothing is applied when the uniform has no object name for this body type.
		if(ObjectName != null)
		{
			ApplyBackNo(ObjectName, backNameTexture, fileStroke1, fileStroke2, fileNumber1, fileNumber2, colorOutline, colorNumber, colorNumber2, colorName);
		
			//--LOD1
			ObjectName = teamUniform.GetBackNumberTypeString(bodyType) + "_LOD1";
			ApplyBackNo(ObjectName, backNameTexture, fileStroke1, fileStroke2, fileNumber1, fileNumber2, colorOutline, colorNumber, colorNumber2, colorName);
		
			//--LOD2
			ObjectName = teamUniform.GetBackNumberTypeString(bodyType) + "_LOD2";
			ApplyBackNo(ObjectName, backNameTexture, fileStroke1, fileStroke2, fileNumber1, fileNumber2, colorOutline, colorNumber, colorNumber2, colorName);
		}
		
	}

	/// <summary>
	/// Attaches the team uniform parts slot by slot. It first finds the team's default uniform;
	/// then, for each mesh index, it uses teamUniform's mesh when that is nonzero and falls back to
	/// the default otherwise. The index each slot uses depends on equip type, style flags, hand
	/// values and body size.
	/// </summary>
	private void BuildTeamEquip(BPlayerParts bParts, BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType)
	{
		BTeamTBL teamTable = (BTeamTBL) GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
		BTeam bTeam = null;
		
		BPlayerTeamUniform playerTeamUniform = null;
		// Without a team manager, the player's own team from game data storage is used with its
		// home uniform. Otherwise the manager's team is used, with the home or away uniform by its
		// simulation team type. A failed uniform lookup is logged and leaves the default null.
		if(GetTeamManager() == null)
		{
			if(teamTable.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out bTeam) == false)
			{
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
				return;
			}
			BplayerTeamUniformTBL playerUniformTable = (BplayerTeamUniformTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL);

			if(playerUniformTable.FindFromTBL(bTeam.m_HomeUniform, out playerTeamUniform) == false)
			{
				Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + bTeam.m_HomeUniform);
			}
			
		}
		else
		{
			if(teamTable.FindFromTBL(GetTeamManager().GetTeamID(), out bTeam) == false)
			{
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + GetTeamManager().GetTeamID());
				return;
			}

			BplayerTeamUniformTBL playerUniformTable = (BplayerTeamUniformTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL);
			
			if(GetTeamManager().GetSimulationTeamData().m_teamType == TEAM_TYPE.eTM_HOME)
			{
				if(playerUniformTable.FindFromTBL(bTeam.m_HomeUniform, out playerTeamUniform) == false)
				{
					Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + bTeam.m_HomeUniform);
				}
			}
			else if(GetTeamManager().GetSimulationTeamData().m_teamType == TEAM_TYPE.eTM_AWAY)
			{
				if(playerUniformTable.FindFromTBL(bTeam.m_AwayUniform, out playerTeamUniform) == false)
				{
					Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + bTeam.m_AwayUniform);
				}
			}
		}
		
		//(*.*)체형번호의 끝 수만 따온다.
		uint pantsType = bParts.m_BodyType % 10;
		// pantsType is the last digit of the body type, and a value above 2 selects the large-body
		// meshes. Example: body type 23 gives 3, so the pants use index 12 or 13 and the body uses
		// 8.
		for(TEAM_UNIFORM_MATCH i = TEAM_UNIFORM_MATCH.eTUM_START; i < TEAM_UNIFORM_MATCH.eTUM_MAX; i++)
		{
			switch(i)
			{
			case TEAM_UNIFORM_MATCH.eTUM_START:
						// Start slot: mesh 0 always, plus mesh 1 when the shirt style flag is 0,
						// both stored into the same slot.
						if(teamUniform.m_Mesh[0] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[0]); }
						else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[0]); }
						
						if(bParts.m_bShirtsStyle == 0) 
						{ 
							if(teamUniform.m_Mesh[1] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[1]); }
							else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[1]); }
						} 
						break;

			case TEAM_UNIFORM_MATCH.eTUM_CAP:
						// Attackers with no cap item (index below 0) get mesh 4 or 5. For hand
						// values eBPH_LTBH or eBPH_RTBH, the pitcher's hand decides: eBPH_LTLH or
						// eBPH_LTRH gives 4, anything else 5. For other hands, GameRule.IsLeftHit
						// gives 5 and the rest get 4.
						if(equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER)
						{
							//--No할당이니?
							if(bParts.m_AtkEquip[(int)ITEM_EQUIP.eIE_CAP] < 0)
							{
								//--좌타, 우타이니?
								if(m_pCardBaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH || m_pCardBaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTBH)
								{
									//--투수는 좌투가니? 우투니?
									BPLAYER_HAND pitcherHand = m_AIManager.GetPitcher().GetCardBaseInfo().GetHand();
									
									//--투수 좌투
									if(pitcherHand == BPLAYER_HAND.eBPH_LTLH || pitcherHand == BPLAYER_HAND.eBPH_LTRH) 
									{ 
										if(teamUniform.m_Mesh[4] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[4]); }
										else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[4]); }
									}
									else //--투수 우투
									{ 
										if(teamUniform.m_Mesh[5] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[5]); }
										else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[5]); }
									} 
								}
								else
								{
									//--좌타
									if(GameRule.IsLeftHit(m_pCardBaseInfo.GetHand()))
									{
										if(teamUniform.m_Mesh[5] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[5]); }
										else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[5]); }
									}
									else //--우타
									{
										if(teamUniform.m_Mesh[4] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[4]); }
										else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[4]); }
									}
								}
							}
							else
							{
								// An attacker with a cap item takes the default uniform's mesh 6,
								// regardless of teamUniform.
								AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[6]);
							}
						}
						else if(equipType != PLAYER_EQUIP_TYPE.ePET_CATCHER)
						{
							// Defenders other than catchers use mesh 2 or 3 by cap style; catchers
							// get no cap here.
							if(bParts.m_bCapStyle == 0) 
							{ 
								if(teamUniform.m_Mesh[2] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[2]); }
								else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[2]); }
							}
							else 
							{ 
								if(teamUniform.m_Mesh[3] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[3]); }
								else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[3]); }
							}
						}
						break;
				
			case TEAM_UNIFORM_MATCH.eTUM_PANTS:
						// Pants: style 0 uses mesh 10 (12 for large bodies), and any other style
						// uses 11 (13 for large bodies).
						if(bParts.m_bPantsStyle == 0) 
						{ 
							if(teamUniform.m_Mesh[10] == 0)
							{
								if(pantsType > 2) //-- 큰체형.
								{ AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[12]);}
								else
								{ AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[10]);}
							} 
							else
							{
								if(pantsType > 2) //-- 큰체형.
								{ AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[12]);}
								else
								{ AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[10]);}
							}
						} 
						else 
						{ 
							if(teamUniform.m_Mesh[11] == 0)
							{
								if(pantsType > 2) //-- 큰체형.
								{ AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[13]);}
								else
								{ AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[11]);}
							} 
							else
							{
								if(pantsType > 2) //-- 큰체형.
								{ AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[13]);}
								else
								{ AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[11]);}
							}
						} 
						break;
				
			case TEAM_UNIFORM_MATCH.eTUM_BODY:
						// The body reads teamUniform directly with no fallback: mesh 7, or 8 for
						// large bodies.
						if(pantsType > 2) //-- 큰체형.
						{ AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[8]);}
						else
						{ AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[7]);}
						break;
						
			case TEAM_UNIFORM_MATCH.eTUM_SPIKE:
						// Spikes (mesh 14) are attached only when the attacker or defender shoe
						// slot, whichever applies, is below 0.
						if(equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER)
						{
							//--No할당이니?
							if(bParts.m_AtkEquip[(int)ITEM_EQUIP.eIE_SHOSE] < 0)
							{
								if(teamUniform.m_Mesh[14] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[14]); }
								else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[14]); }
							}
						}
						else if(bParts.m_defEquip[(int)ITEM_EQUIP.eIE_SHOSE] < 0)
						{
							if(teamUniform.m_Mesh[14] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[14]); }
							else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[14]); }
						}
						break;
						
			case TEAM_UNIFORM_MATCH.eTUM_C_BODY:
						// The catcher gear slots use meshes 15 to 18, and only for the catcher
						// equip type.
						if(equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER)
						{
							if(teamUniform.m_Mesh[15] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[15]); }
							else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[15]); }
							
						}
						break;
						
			case TEAM_UNIFORM_MATCH.eTUM_C_FOOT:
						if(equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER)
						{
							if(teamUniform.m_Mesh[16] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[16]); }
							else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[16]); }
						}
						break;
						
			case TEAM_UNIFORM_MATCH.eTUM_C_HELMET:
						if(equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER)
						{
							if(teamUniform.m_Mesh[17] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[17]); }
							else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[17]); }
						}
						break;
			case TEAM_UNIFORM_MATCH.eTUM_C_GLOBE:
						if(equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER)
						{
							if(teamUniform.m_Mesh[18] == 0) { AttachItem2TeamParts(i, (uint)playerTeamUniform.m_Mesh[18]); }
							else { AttachItem2TeamParts(i, (uint)teamUniform.m_Mesh[18]); }
						}
						break;
			}
		}
	}
	
	/// <summary>
	/// Attaches a slot only when GameRule allows the item for attackers and the item ID is
	/// positive.
	/// </summary>
	private void CheckAttachAttckItem(ITEM_EQUIP iEquip, int equip)
	{
		if(GameRule.CheckAttackerItem(iEquip) && equip > 0)
		{
			AttachItem(iEquip, (uint)equip);
		}
	}
	
	
	/// <summary>
	/// Dresses the player for an equip type. Team uniform parts go on first, then personal items
	/// from the attacker or defender list of the card's parts record; then the linker is
	/// re-initialized and the back number built. Attackers read the manager's pitcher.
	/// </summary>
	public void BuildEquip(BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType)
	{
		BPlayerPartsTBL partsTable = (BPlayerPartsTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL);
		BPlayerParts bParts = null;
		if(partsTable.FindFromTBL(m_pCardBaseInfo.GetPartsID(), out bParts) == false)
		{
			
		}
		
		BuildTeamEquip(bParts, teamUniform, equipType);
		
		int[] equip = null;
		if(equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER)
		{
			equip = bParts.m_AtkEquip;
		} 
		else 
		{
			equip = bParts.m_defEquip;
		}
		
		switch(equipType)
		{
		case PLAYER_EQUIP_TYPE.ePET_ATTACKER:
			
			AIPlayer playerPitcher = m_AIManager.GetPitcher();
			
			// For hand values where GameRule.IsSwitchHit holds, a fixed set of slots is attached,
			// with no cap. The leg guard, arm guard and bat go on the side given by the pitcher's
			// throwing hand: a left-throwing pitcher gives the _L items, any other the _R items.
			if(GameRule.IsSwitchHit(m_pCardBaseInfo.GetHand()))
			{
				//-- not attach cap.
				CheckAttachAttckItem(ITEM_EQUIP.eIE_FACE, equip[(int)ITEM_EQUIP.eIE_FACE]);
				CheckAttachAttckItem(ITEM_EQUIP.eIE_GLOVE_L, equip[(int)ITEM_EQUIP.eIE_GLOVE_L]);
				CheckAttachAttckItem(ITEM_EQUIP.eIE_GLOVE_R, equip[(int)ITEM_EQUIP.eIE_GLOVE_R]);
				CheckAttachAttckItem(ITEM_EQUIP.eIE_GOGGLE, equip[(int)ITEM_EQUIP.eIE_GOGGLE]);
				CheckAttachAttckItem(ITEM_EQUIP.eIE_ARMBAND_L, equip[(int)ITEM_EQUIP.eIE_ARMBAND_L]);
				CheckAttachAttckItem(ITEM_EQUIP.eIE_ARMBAND_R, equip[(int)ITEM_EQUIP.eIE_ARMBAND_R]);
				CheckAttachAttckItem(ITEM_EQUIP.eIE_UNDER_SHIRTS, equip[(int)ITEM_EQUIP.eIE_UNDER_SHIRTS]);
			
				if(equip[(int)ITEM_EQUIP.eIE_SHOSE] > 0)
				{
					CheckAttachAttckItem(ITEM_EQUIP.eIE_SHOSE, equip[(int)ITEM_EQUIP.eIE_SHOSE]);
				}
							
				if(GameRule.IsLeftThrow(playerPitcher.GetCardBaseInfo().GetHand()))
				{
					//-- left.
					CheckAttachAttckItem(ITEM_EQUIP.eIE_GUARD_FOOT_L, equip[(int)ITEM_EQUIP.eIE_GUARD_FOOT_L]);
					CheckAttachAttckItem(ITEM_EQUIP.eIE_ARM_L, equip[(int)ITEM_EQUIP.eIE_ARM_L]);
					CheckAttachAttckItem(ITEM_EQUIP.eIE_BAT_L, equip[(int)ITEM_EQUIP.eIE_BAT_L]);
				}
				else
				{
					//--- right.
					CheckAttachAttckItem(ITEM_EQUIP.eIE_GUARD_FOOT_R, equip[(int)ITEM_EQUIP.eIE_GUARD_FOOT_R]);
					CheckAttachAttckItem(ITEM_EQUIP.eIE_ARM_R, equip[(int)ITEM_EQUIP.eIE_ARM_R]);
					CheckAttachAttckItem(ITEM_EQUIP.eIE_BAT_R, equip[(int)ITEM_EQUIP.eIE_BAT_R]);
				}
			}
			else
			{
				// Other attackers go through every slot, skipping the cap and one bat: left
				// hitters skip BAT_L and all others skip BAT_R.
				for(ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; i++)
				{
					if(GameRule.IsLeftHit(m_pCardBaseInfo.GetHand()))
					{
						if(i == ITEM_EQUIP.eIE_BAT_L)
						{
							continue;
						}
					}
					else
					{
						if(i == ITEM_EQUIP.eIE_BAT_R)
						{
							continue;
						}
					}
					
					if(i == ITEM_EQUIP.eIE_CAP)
					{
						continue;
					}
					
					if(GameRule.CheckAttackerItem(i) && equip[(int)i] > 0)
					{
						AttachItem(i, (uint)equip[(int)i]);
					}
				}
			}
			
			break;
		case PLAYER_EQUIP_TYPE.ePET_CATCHER:
		
			for(ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; i++)
			{
				if(GameRule.CheckCatcherItem(i) && equip[(int)i] > 0)
				{
					AttachItem(i, (uint)equip[(int)i]);
				}
			}
			
			// 현재 글러브는 외야수, 포수유니폼에 지정되어 있지 않음. 그래서 포수가 선수생성시 글러브 정보를 고려안함.
			// 외야수 데이터가 손잡이가 문제가 있어서 우선 포수의 손에 맞게 글러브 붙여주도록 코딩.
			BPLAYER_HUMAN_KIND playerhk = (BPLAYER_HUMAN_KIND)(int)m_AIPlayerData.GetPlayerCardBaseInfo().GetHumanKind();

			// Catchers always get a right glove whose item ID is chosen by human kind; an unlisted
			// kind gets the same ID as the first case.
			switch( playerhk )
			{
				case BPLAYER_HUMAN_KIND.eBPHK_WHITE:
					AttachItem( ITEM_EQUIP.eIE_GLOVE_R, 30060001 );
					break;
				case BPLAYER_HUMAN_KIND.eBPHK_BLACK:
					AttachItem( ITEM_EQUIP.eIE_GLOVE_R, 30060002 );
					break;
				case BPLAYER_HUMAN_KIND.eBPHK_YELLOW:
					AttachItem( ITEM_EQUIP.eIE_GLOVE_R, 30060003 );
					break;
				case BPLAYER_HUMAN_KIND.eBPHK_NAMMI:
					AttachItem( ITEM_EQUIP.eIE_GLOVE_R, 30060004 );
					break;
				default:
					AttachItem( ITEM_EQUIP.eIE_GLOVE_R, 30060001 );
					break;
			}
			
			break;
		case PLAYER_EQUIP_TYPE.ePET_DEFENDER:
		
			for(ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; i++)
			{
				if(GameRule.CheckDefenderItem(i) && equip[(int)i] > 0)
				{
					AttachItem(i, (uint)equip[(int)i]);
				}
			}
			
			break;
		}
		
		// The linker is initialized only after all parts are attached.
		m_BipedLinker.Initialize();
		
		//-- build backNo.
		if( teamUniform.m_NameTexture_Condition == 0 )
		{
			// A name-texture condition of 0 uses the fixed texture path; any other value uses the
			// parts record's own name texture.
			BuildBackNo( teamUniform, "Btexture/MNAM99999", bParts.m_BodyType );
		}
		else
		{
			BuildBackNo( teamUniform, bParts.m_PartsNameTexture, bParts.m_BodyType );
		}
	}
	
	/// <summary>
	/// Destroys and clears every personal part; ClearTeamEquip does the same for the uniform parts.
	/// </summary>
	public void ClearAllEquip()
	{
		// 아이템 파츠들의 삭제
		for(int i = 0; i < m_Parts.Length; i++)
		{
			if(m_Parts[i] != null)
			{
				m_Parts[i].Destroy();
				m_Parts[i] = null;
			}
		}
	}

	public void ClearTeamEquip()
	{
		for(int i = 0; i < m_Teamparts.Length; i++)
		{
			if(m_Teamparts[i] != null)
			{
				m_Teamparts[i].Destroy();
				m_Teamparts[i] = null;
			}
		}
	}
	
	/// <summary>
	/// Destroys one personal part; an empty slot is ignored.
	/// </summary>
	public void DettachEquip(ITEM_EQUIP iEquip)
	{
		if(m_Parts[(int)(iEquip)] != null)
		{	
			m_Parts[(int)(iEquip)].Destroy();
			m_Parts[(int)(iEquip)] = null;
		}
	}
	
	//-- 팀 유니폼 관련 detach가 개별적으로 쓰일 일이 없을 것 같지만, 혹시도 해서 남겨놓음..
	public void DettachTeamEquip(ITEM_EQUIP iEquip)
	{
		if(m_Teamparts[(int)(iEquip)] != null)
		{	
			m_Teamparts[(int)(iEquip)].Destroy();
			m_Teamparts[(int)(iEquip)] = null;
		}
	}
	
	public void ActiveEquip(ITEM_EQUIP iEquip, bool bActive)
	{
		if(m_Parts[(int)iEquip] != null)
		{	
			m_Parts[(int)iEquip].SetActive(bActive);
		}
	}

	/// <summary>
	/// Shows or hides both leg guards, both arm guards and both bats; OnMotionComplete hides them
	/// after a swing.
	/// </summary>
	public void ActivePersonalEquip( bool bActive )
	{
		ActiveEquip( ITEM_EQUIP.eIE_GUARD_FOOT_L, bActive );
		ActiveEquip( ITEM_EQUIP.eIE_GUARD_FOOT_R, bActive );
		ActiveEquip( ITEM_EQUIP.eIE_ARM_L, bActive );
		ActiveEquip( ITEM_EQUIP.eIE_ARM_R, bActive );
		ActiveEquip( ITEM_EQUIP.eIE_BAT_L, bActive );
		ActiveEquip( ITEM_EQUIP.eIE_BAT_R, bActive );
	}
	
	public void ApplyRTPJShadow()
	{
		ApplyPJShadow();
	}
	
	//-- 그림자 설정.
	public void ApplyPJShadow()
	{
		// With the shadow option set to none, shadows are turned off. Otherwise the pitcher gets
		// projection shadows and every other role normal ones. Nothing happens while m_BaseObject
		// is null.
		SHADOW_OPTION optionValue = GlobalData.GetLevelManager().m_ShadowOption;
		
		if(optionValue == SHADOW_OPTION.eSHO_NONE)
		{
			if(m_BaseObject != null)
			{
				m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
			}
		}
		else
		{
			if(m_BaseObject != null)
			{
				if(m_PlayerRole == AIPLAYER_ROLE.eAPR_PITCHER)
				{
					m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_PROJECTION);
				}
				else
				{
					m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NORMAL);
				}
			}
		}
	}
	
	public void DisableShadow()
	{
		if(m_BaseObject != null)
		{
			m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
		}	
	}
	
	/// <summary>
	/// Plays a motion at once. It repositions if the current motion needs it, sets culling and
	/// forced LOD for the new motion, maps the motion type through m_PlayerMotionTypeList to a clip
	/// id, plays the clip and samples it.
	/// </summary>
	public void PlayAnimation(PLAYER_MOTION_TYPE playerMotionType)
	{
		MotionUtil.CheckMotionAndReposition(this);

		// Off-screen motions enable culling and all others disable it; the linker is touched only
		// when its state differs.
		if(MotionUtil.CheckOffScreenMotion(playerMotionType))
		{
			if(m_BipedLinker.GetCulling() == false)
			{
				m_BipedLinker.EnableCulling();
			}
		}
		else
		{
			if(m_BipedLinker.GetCulling())
			{
				m_BipedLinker.DisableCulling();
			}
		}
		
		//-- full level of motion.
		if(MotionUtil.CheckForceLODMotion(playerMotionType))
		{
			m_BipedLinker.SetFullLevelLOD(true);
		}
		else
		{
			m_BipedLinker.SetFullLevelLOD(false);
		}
		
		// The table index is the motion type's value. For example, a value of 160 would read slot
		// 160, which the constructor sets to 3004.
		uint idxMotion = (uint)playerMotionType;
		PLAYER_MOTION2 name = (PLAYER_MOTION2)m_PlayerMotionTypeList[idxMotion];
		
		MotionUtil.PlayAnimation(m_BaseObject, playerMotionType, name);

		// Sampling applies the new pose immediately instead of waiting for the next animation
		// update.
		GetGameObject().animation.Sample();
	}
	
	/// <summary>
	/// Length in seconds of the clip that the table maps motionType to, found by its PLAYER_MOTION2
	/// name; a missing clip throws.
	/// </summary>
	public float GetMotionTime(PLAYER_MOTION_TYPE motionType)
	{
		uint idxMotion = (uint)motionType;
		PLAYER_MOTION2 name = (PLAYER_MOTION2)m_PlayerMotionTypeList[idxMotion];
		AnimationClip anim = m_BaseObject.animation.GetClip(name.ToString()); 
		
		return anim.length;
	}
	
	/// <summary>
	/// Playback time and length of the animation state named after the motion event's last motion.
	/// </summary>
	public void GetMotionRemainTime(out float fcurrTime, out float fLength)
	{
		fcurrTime =GetGameObject().animation[m_MotionEvent.GetLastMotion().ToString()].time;
		fLength = GetGameObject().animation[m_MotionEvent.GetLastMotion().ToString()].length;
	}
	
	public void StopAnimation()
	{
		m_BaseObject.animation.Stop();
	}
	
	//-- (*.*) check base man
	public void CheckBaseManReachAction()
	{
		if(GetAIType() == GAME_AI_TYPE.eGAT_DEFENDER)
		{
			((AIDefender)m_GameAI).CheckBaseManReachAction();
		}
	}

	public void ForceUpdateAnimation()
	{
		m_BaseObject.animation.Sample();
	}
	
	public void RecalcBound()
	{
		m_BipedLinker.RecalcBoundBox();
	}
	
	/// <summary>
	/// Queues instead of playing. Culling is set unconditionally, and there is no repositioning,
	/// LOD change or sampling.
	/// </summary>
	public void QueueAnimation(PLAYER_MOTION_TYPE playerMotionType)
	{
		if(MotionUtil.CheckOffScreenMotion(playerMotionType))
		{
			m_BipedLinker.EnableCulling();
		}
		else
		{
			m_BipedLinker.DisableCulling();
		}
		
		uint idxMotion = (uint)playerMotionType;
		PLAYER_MOTION2 name = (PLAYER_MOTION2)m_PlayerMotionTypeList[idxMotion];
	
		MotionUtil.QueueAnimation(m_BaseObject, playerMotionType, name);
	}
	
	/// <summary>
	/// Cross-fades through the motion event, with the same culling rule as QueueAnimation.
	/// </summary>
	public void CrossFadeAnimation(PLAYER_MOTION_TYPE playerMotionType)
	{
		if(MotionUtil.CheckOffScreenMotion(playerMotionType))
		{
			m_BipedLinker.EnableCulling();
		}
		else
		{
			m_BipedLinker.DisableCulling();
		}
		
		uint idxMotion = (uint)playerMotionType;
		PLAYER_MOTION2 name = (PLAYER_MOTION2)m_PlayerMotionTypeList[idxMotion];
		
		m_MotionEvent.CrossFadeAnimation(playerMotionType, name);
	}
	
	//-- when change position, the position raneder to ground.
	public void SetPosition(Vector3 Pos)
	{
		// Drops Pos onto the ground with a ray from height 100 straight down for 200 units against
		// the floor and ground-collision layers. On a hit, the hit point replaces Pos; otherwise
		// Pos is used unchanged.
		RaycastHit hit;
		Vector3 v3Dir = new Vector3(Pos.x, 100.0f, Pos.z);
		int layer = PhysicsUtil.MakeLayer( GAMEOBJECT_LAYER.eGOL_FLOOR, GAMEOBJECT_LAYER.eGOL_VIS_COLLISION_GROUND );
		if(Physics.Raycast(v3Dir, new Vector3(0.0f, -1.0f, 0.0f), out hit, 200.0f, layer))
		{
			Pos = hit.point;
		}

		m_BaseObject.transform.position = Pos;
	}
	
	public Vector3 GetPosition()
	{
		return m_BaseObject.transform.position;
	}
	
	public void LookAt(AIPlayer aiPlayer, bool bUseSmoothRotate)
	{
		Vector3 v3TargetPos = aiPlayer.GetGameObject().transform.position;
	
		LookAt(v3TargetPos, bUseSmoothRotate);
	}
	
	public bool IsLookAtAnim()
	{
		return m_SmoothRotator.GetActive();
	}
	
	/// <summary>
	/// Turns the player toward v3Pos in the horizontal plane, either smoothly through the rotator
	/// or at once.
	/// </summary>
	public void LookAt(Vector3 v3Pos, bool bUseSmoothRotate)
	{
		float fDist = Vector3.Distance(v3Pos, m_BaseObject.transform.position);
		
		//-- (*.*) smooting look at don't use fixed value...
		if(bUseSmoothRotate)
		{
			v3Pos.y = GetGameObject().transform.position.y;
			m_SmoothRotator.SetSpeed(0.1f);
			// Roles up to eAPR_DEPENDER_END pass the inverse of the left-depender flag to the
			// rotator, and all later roles pass the left-hitter flag.
			if( GetAIRole() <= AIPLAYER_ROLE.eAPR_DEPENDER_END )
			{
				m_SmoothRotator.LookAt(v3Pos, !IsLeftDepender());
			}
			else
			{
				m_SmoothRotator.LookAt(v3Pos, IsLeftHitter());
			}
		}
		else 
		{
			// An immediate turn is skipped when the target is within 0.1 units; otherwise it also
			// stops any smooth rotation in progress.
			if(fDist > 0.1f)
			{
				m_SmoothRotator.SetActive(false);
				v3Pos.y = GetGameObject().transform.position.y;
				m_BaseObject.transform.LookAt(v3Pos);	
			}
		}
	}
	
	/// <summary>
	/// Allows the special shot when current stamina exceeds a threshold set by the spirits stat.
	/// With t = (spirits - 40) / 60, the threshold is Mathf.Lerp from the 40-spirit rule value to
	/// the 100-spirit one, with t clamped to 0–1. Example: spirits 70 gives t = 0.5, so rule values
	/// 30 and 60 give a threshold of 45. League mode at hard level never allows it.
	/// </summary>
	public bool IsEnableWinningShot()
	{
		float fTemp = (m_AIPlayerData.CommonSpirits() - 40.0f) / 60.0f;
		float fValue = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_100);
		float fValue2 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_40);
		float per = Mathf.Lerp(fValue2, fValue, fTemp);
		
		float stamina = 0;
		
		if(GlobalData.g_bLeagueMode)
		{
			stamina = m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina();
			
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel == LEAGUE_LEVEL.eLL_HARD)
			{
				return false;
			}
		}
		else
		{
			stamina = m_AIPlayerData.GetPlayerCardInfo().GetCurrentStamina();
		}
		
		if(stamina > per)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Applies one pitch's strength cost and counts the throw. In league mode, cards with a
	/// positive unique ID also report the new league stamina.
	/// </summary>
	public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength)
	{
		m_AIPlayerData.CalcPitcherStrength(adjStrength, 1);
		m_AIPlayerData.GetPlayerCardInfo().AddCurrentThrowCount();

		if(m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() > 0
			&& GlobalData.g_bLeagueMode)
		{
			// 송구 할때마다 현재 피로도를 서버에 보내줌.
			m_AIManager.m_HDLSceneManager._NOTIFY_GAME_PITCHER_THROW( m_AIPlayerData.GetPlayerCardInfo().GetUniqueID(), m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina() );
		}
	}

	/// <summary>
	/// Simulates a step throw to aiPlayer and reports whether it carries far enough. The start and
	/// end points are lifted to 1.5 units, and PhysicsUtil gives the launch angle for the step
	/// throw power and a mass of 0.149. The simulated ball's eBPS_2_IMPACT landing must be at least
	/// as far from the start as the target.
	/// </summary>
	public bool CalcPossible2Throw(AIPlayer aiPlayer)
	{
		Vector3 v3Start = GetGameObject().transform.position;
		Vector3 v3End = aiPlayer.GetGameObject().transform.position;
		v3End.y = v3Start.y = 1.5f;
		
		// The required distance is measured to the target's unadjusted position, not to v3End.
		float fDistance = Vector3.Distance(v3Start, aiPlayer.GetGameObject().transform.position);
		BallBounce balltemp = new BallBounce();
		
		float fPower = GetStepThrowPower();
		float fAngle = PhysicsUtil.CalcThrowAngle(v3Start, v3End, fPower, 0.149f);
		
		Vector3 v3Dir = v3End - v3Start;
		v3Dir.Normalize();
		
		balltemp.SetRotation(Quaternion.LookRotation(v3Dir));
		balltemp.SetLHDegree(fAngle);
		balltemp.SetMass(0.149f);
		balltemp.SetStartPos(v3Start);
		balltemp.AddForce(fPower, true);
		
		float fPlayerImpactDist = Vector3.Distance(v3Start, balltemp.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_2_IMPACT));
		
		balltemp = null;
		
		if(fPlayerImpactDist < fDistance)
		{
			return false;
		}
		
		return true;
	}
	
	public void OnPrepareRecieve(BallPhysics3 ball)
	{
		((AIDefender)m_GameAI).OnPrepareRecieve(ball);
	}
	
	public void RepositionHomeJudge()
	{
		m_AIManager.RepositionHomeJudge();
	}
	
	public void ActiveHomeInCamera()
	{
		m_AIManager.ActiveHomeInCamera(this);
	}
	
	public void CheckActiveBroadCastCamera()
	{
		m_AIManager.CheckActiveBroadCastCamera(this);
	}

	public void InitStopAI()
	{
		AIDefender aiDefender = ((AIDefender)m_GameAI);
		aiDefender.InitStop();
	}
	
	public void InitWaitAI()
	{
		AIDefender aiDefender = ((AIDefender)m_GameAI);
		aiDefender.InitWait();
	}
	
	public void InitByHomeRunAI()
	{
		//-- idx를 이벤트에서 파악후에 넘겨줌.
		((AIDefender)m_GameAI).InitByHomeRunAI();
	}
	
	// (*.*) 강제 1A 체크.
	public void InitCastFlyLeadAI(Vector3 v3TargetPos)
	{
		((AIAttacker)m_GameAI).InitCastFlyLead(v3TargetPos);
	}
	
	public RUNNER_CASE_TYPE GetRunnerCaseType()
	{
		return ((AIAttacker)m_GameAI).GetRunCaseType();
	}
	
	// (*.*) flylead 체크.
	public void InitFlyLeadAI(Vector3 v3TargetPos)
	{
		((AIAttacker)m_GameAI).InitFlyLeadAI(v3TargetPos);
	}

	//-- 수비할때, 필요한 함수(*.*)
	public void InitStartReady()
	{
		((AIDefender)m_GameAI).InitDefenseReady();
	}
	
	public void InitStartDefenseWait()
	{
		((AIDefender)m_GameAI).InitDefenseWait();
	}

	public void SetBallCatchTime( float fTime )
	{
		((AIDefender)m_GameAI).SetBallCatchTime( fTime );
	}

	//-- draw bust view
	public void OnDrawGizmos()
	{		
		// Editor debug spheres for roles up to eAPR_FBMAN: red at the root dummy, blue at the
		// root, yellow at the foot step, and green one unit ahead of the player.
		if(m_GameAI == null) return;
		
		if(m_BipedLinker != null && GetAIRole() <= AIPLAYER_ROLE.eAPR_FBMAN)
		{
			Vector3 v3Pos = m_ObjectRootDummy.transform.position;
			
			Gizmos.color = Color.red;
			Gizmos.DrawSphere(v3Pos, 0.2f);
			
			//--rootBip
			v3Pos = GetGameObject().transform.position;
			v3Pos.y = 0.1f;
			Gizmos.color = Color.blue;
			Gizmos.DrawSphere(v3Pos, 0.2f);
			
			//--repos
			v3Pos = m_FootStep.transform.position;
			v3Pos.y = 0.2f;
			Gizmos.color = Color.yellow;
			Gizmos.DrawSphere(v3Pos, 0.2f);
			
			v3Pos = GetGameObject().transform.position + GetGameObject().transform.forward * 1.0f;
			Gizmos.color = Color.green;
			Gizmos.DrawSphere(v3Pos, 0.2f);
		}
	}
	
	public AI_ACTION_STATUS GetDefenderActionStatus()
	{
		return ((AIDefender)m_GameAI).GetActionStatus();
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The batting side on the field, owned by AIPlayerManager (m_BaseRunnerManager). It holds the
/// batter and the three runners in slots indexed by AIATK_PLAYER_ROLE (0 first, 1 second, 2 third,
/// 3 the batter), and the players who scored (home in) or were put out during the play, who walk
/// off until the next turn clears them. It gives the runners their orders: the user's run and
/// back-run buttons and steal choices in batter play, the runners' own choices (steals, advances,
/// tag-ups) in pitcher play, the start of the play on a hit (forced runners run, fly leads), the
/// return to base after a caught fly. It tracks which runners are forced, holds runs that must
/// wait until the force plays are settled (two out), and at the end of the play moves every
/// runner to the slot of the base he stands on (CalcAdvance).
/// </summary>
public class AIBaseRunnerManager
{
	private const int		ciSlotCount = 4;		//	three runners and the batter (AIATK_PLAYER_ROLE values)
	private const int		ciHitterSlot = (int)AIATK_PLAYER_ROLE.eAAPR_HITTER;

	private AIPlayerManager	m_AIManager;
	private AIPlayer[]		m_Runner = new AIPlayer[ciSlotCount];
	private List<AIPlayer>	m_HomeInList = new List<AIPlayer>();
	private List<AIPlayer>	m_OutList = new List<AIPlayer>();
	private static readonly int[]	m_LeadFirstOrder = { 2, 1, 0, ciHitterSlot };	//	slots from the lead runner back to the batter

	/// <summary>
	/// Set once CalcAdvance has settled the runners of the play; the scene clears it for the next
	/// pitch (HDLSceneManager.StartScene).
	/// </summary>
	public bool				m_isCalc = false;

	public AIBaseRunnerManager()
	{
	}

	public void Initilaize(AIPlayerManager aiManager)
	{
		m_AIManager = aiManager;
		for(int i = 0; i < ciSlotCount; i++)
		{
			m_Runner[i] = null;
		}
		m_HomeInList.Clear();
		m_OutList.Clear();
		m_isCalc = false;
	}

	//********************************* players ***************************************

	public AIPlayer GetPlayer(AIATK_PLAYER_ROLE role)
	{
		return GetPlayer((int)role);
	}

	public AIPlayer GetPlayer(int index)
	{
		if(index < 0 || index >= ciSlotCount)
		{
			return null;
		}

		return m_Runner[index];
	}

	/// <summary>
	/// Places a new batter or runner in the slot of his role. A new batter starts the batting
	/// record of his turn at bat.
	/// </summary>
	public void CreatePlayer(PLAY_SCENE_TYPE playType, AIPlayer aiPlayer)
	{
		int slot = SlotOfRole(aiPlayer.GetAIRole());
		if(slot < 0)
		{
			return;
		}

		m_Runner[slot] = aiPlayer;

		if(slot == ciHitterSlot && m_AIManager.m_BattingInfo != null)
		{
			m_AIManager.m_BattingInfo.Init(aiPlayer);
		}
	}

	/// <summary>
	/// A pinch hitter or pinch runner takes the slot; the team manager has already built and
	/// placed him.
	/// </summary>
	public void ChangePlayer(PLAY_SCENE_TYPE playType, AIATK_PLAYER_ROLE role, AIPlayer aiPlayer)
	{
		int slot = (int)role;
		if(slot < 0 || slot >= ciSlotCount)
		{
			return;
		}

		AIPlayer oldPlayer = m_Runner[slot];
		m_Runner[slot] = aiPlayer;

		if(aiPlayer != null && slot == ciHitterSlot)
		{
			m_AIManager.BatterSetBatterPosition(aiPlayer);

			if(m_AIManager.m_BattingInfo != null && m_AIManager.m_BattingInfo.m_Hitter == oldPlayer)
			{
				m_AIManager.m_BattingInfo.Init(aiPlayer);
			}
		}
	}

	public int GetBaseRunnerCount()
	{
		int nCount = 0;
		for(int i = 0; i < ciHitterSlot; i++)
		{
			if(m_Runner[i] != null)
			{
				nCount++;
			}
		}
		return nCount;
	}

	/// <summary>
	/// Slot (0 first, 1 second, 2 third) of the first runner found from first base up, -1 when the
	/// bases are empty.
	/// </summary>
	public int GetFirstBaseRunner(out AIPlayer aiPlayer)
	{
		for(int i = 0; i < ciHitterSlot; i++)
		{
			if(m_Runner[i] != null)
			{
				aiPlayer = m_Runner[i];
				return i;
			}
		}

		aiPlayer = null;
		return -1;
	}

	public int GetHomeInRunnerCount()
	{
		int nCount = 0;
		foreach(AIPlayer player in m_HomeInList)
		{
			if(!player.IsWaitRun())
			{
				nCount++;
			}
		}
		return nCount;
	}

	public bool IsEmptyBaseRunner()
	{
		return GetBaseRunnerCount() == 0;
	}

	public bool IsEmptyRunner()
	{
		return GetBaseRunnerCount() == 0 && m_Runner[ciHitterSlot] == null;
	}

	public bool IsScoringPosition()
	{
		return m_Runner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null || m_Runner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null;
	}

	/// <summary>
	/// Walks from the batter forward: batter, first, second, third, then -1.
	/// </summary>
	public int AscendRunnerIndex(int index)
	{
		switch(index)
		{
		case ciHitterSlot:	return (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
		case 0:				return (int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER;
		case 1:				return (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
		}
		return -1;
	}

	/// <summary>
	/// Walks from the lead runner back: third, second, first, batter, then -1.
	/// </summary>
	public int DescendRunnerIndex(int index)
	{
		switch(index)
		{
		case 2:		return (int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER;
		case 1:		return (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
		case 0:		return ciHitterSlot;
		}
		return -1;
	}

	/// <summary>
	/// True when a runner stands on the base of baseRunning (run to it or back to it).
	/// </summary>
	public bool CheckBaseRunner(AI_BASE_RUNNING baseRunning)
	{
		AIBASE_PLAYER_ROLE baseRole = m_AIManager.ConverterTargetBase(baseRunning);
		for(int i = 0; i < ciSlotCount; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player != null && player.IsBaseReach() && m_AIManager.ConverterTargetBase(player.m_CurrRunningState) == baseRole)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when a runner stands on that base or is running to it.
	/// </summary>
	public bool CheckRunnerInBase(AIBASE_PLAYER_ROLE baseRole)
	{
		if(baseRole == AIBASE_PLAYER_ROLE.eABPR_NONE)
		{
			return false;
		}

		for(int i = 0; i < ciSlotCount; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player != null && m_AIManager.ConverterTargetBase(player.m_CurrRunningState) == baseRole)
			{
				return true;
			}
		}
		return false;
	}

	public bool IsRunningPlayer()
	{
		for(int i = 0; i < ciSlotCount; i++)
		{
			if(m_Runner[i] != null && !m_Runner[i].IsBaseReach())
			{
				return true;
			}
		}
		return false;
	}

	public bool IsRunningPlayer(AIATK_PLAYER_ROLE role)
	{
		AIPlayer player = GetPlayer(role);
		return player != null && !player.IsBaseReach();
	}

	/// <summary>
	/// The runner still on his way to baseRole (the nearest one when there are two).
	/// </summary>
	public bool IsRunningPlayer(AIBASE_PLAYER_ROLE baseRole, out AIPlayer aiRunner)
	{
		aiRunner = null;
		if(baseRole == AIBASE_PLAYER_ROLE.eABPR_NONE || baseRole == AIBASE_PLAYER_ROLE.eABPR_PITCHER)
		{
			return false;
		}

		Vector3 v3BasePos = m_AIManager.GetBaseRolePos(baseRole);
		float fNearest = float.MaxValue;

		for(int i = 0; i < ciSlotCount; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player == null || player.IsBaseReach())
			{
				continue;
			}

			if(m_AIManager.ConverterTargetBase(player.m_CurrRunningState) != baseRole)
			{
				continue;
			}

			float fDist = Vector3.Distance(player.GetPosition(), v3BasePos);
			if(fDist < fNearest)
			{
				fNearest = fDist;
				aiRunner = player;
			}
		}

		return aiRunner != null;
	}

	/// <summary>
	/// Two runners standing on the same base: role2 is the one the base belongs to (the lead
	/// runner; the batter last), role3 the other one.
	/// </summary>
	public bool CheckOneBaseTwoRunner(out AIATK_PLAYER_ROLE role2, out AIATK_PLAYER_ROLE role3)
	{
		for(int a = 0; a < m_LeadFirstOrder.Length; a++)
		{
			AIPlayer lead = m_Runner[m_LeadFirstOrder[a]];
			if(lead == null || !lead.IsBaseReach())
			{
				continue;
			}

			AIBASE_PLAYER_ROLE baseRole = m_AIManager.ConverterTargetBase(lead.m_CurrRunningState);
			if(baseRole == AIBASE_PLAYER_ROLE.eABPR_NONE || baseRole == AIBASE_PLAYER_ROLE.eABPR_HOME)
			{
				continue;
			}

			for(int b = a + 1; b < m_LeadFirstOrder.Length; b++)
			{
				AIPlayer trail = m_Runner[m_LeadFirstOrder[b]];
				if(trail != null && trail.IsBaseReach() && m_AIManager.ConverterTargetBase(trail.m_CurrRunningState) == baseRole)
				{
					role2 = (AIATK_PLAYER_ROLE)m_LeadFirstOrder[a];
					role3 = (AIATK_PLAYER_ROLE)m_LeadFirstOrder[b];
					return true;
				}
			}
		}

		role2 = AIATK_PLAYER_ROLE.eAAPR_NONE;
		role3 = AIATK_PLAYER_ROLE.eAAPR_NONE;
		return false;
	}

	//********************************* force plays and scoring ***************************************

	/// <summary>
	/// Recomputes the force state of every runner.
	/// </summary>
	public void SetRunnerForceOutState()
	{
		for(int i = 0; i < ciSlotCount; i++)
		{
			if(m_Runner[i] != null)
			{
				m_Runner[i].SetForceOutState(CalcForceOut(i));
			}
		}
	}

	/// <summary>
	/// Recomputes the force state of one runner: the batter is forced on his way to first; a
	/// runner is forced while the batter is in play and every base behind him was occupied by a
	/// runner still in the play.
	/// </summary>
	public void SetRunnerForceOutState(AIPlayer aiPlayer)
	{
		if(aiPlayer == null)
		{
			return;
		}

		for(int i = 0; i < ciSlotCount; i++)
		{
			if(m_Runner[i] == aiPlayer)
			{
				aiPlayer.SetForceOutState(CalcForceOut(i));
				return;
			}
		}

		aiPlayer.SetForceOutState(false);
	}

	private bool CalcForceOut(int slot)
	{
		if(slot == ciHitterSlot)
		{
			return m_Runner[slot].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B;
		}

		AIPlayer hitter = m_Runner[ciHitterSlot];
		if(hitter == null)
		{
			return false;
		}

		AI_BALL_STATUS ballStatus = m_AIManager.GetAIBallStatus();
		bool bBatted = hitter.m_CurrRunningState != AI_BASE_RUNNING.eABR_NONE
			|| ballStatus == AI_BALL_STATUS.eABS_GROUND_STATUS
			|| ballStatus == AI_BALL_STATUS.eABS_FLY_STATUS
			|| ballStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS;

		if(!bBatted)
		{
			return false;
		}

		for(int j = 0; j < slot; j++)
		{
			if(m_Runner[j] == null)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// After a runner is put out the runners ahead of him are no longer forced.
	/// </summary>
	public void ChangeRunnerInfo(AIATK_PLAYER_ROLE role)
	{
		SetRunnerForceOutState();
	}

	/// <summary>
	/// True when every forced runner stands on the base he was forced to.
	/// </summary>
	public bool IsForceOutRunnerAllSafe()
	{
		for(int i = 0; i < ciSlotCount; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player == null || !player.IsForceOutState())
			{
				continue;
			}

			if(!player.IsBaseReach() || player.IsBackBaseRunning())
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// With two out a run does not count until the force plays are settled (a force out for the
	/// third out takes it away).
	/// </summary>
	public bool IsWaitScore()
	{
		return GetOutCount() == 2 && !IsForceOutRunnerAllSafe();
	}

	public void RunnerOut(AIATK_PLAYER_ROLE role)
	{
		LeaveSlot(role, m_OutList);
	}

	public void RunnerHomeIn(AIATK_PLAYER_ROLE role)
	{
		LeaveSlot(role, m_HomeInList);
	}

	/// <summary>
	/// The player of the slot stops and leaves the play for list (out or home in).
	/// </summary>
	private void LeaveSlot(AIATK_PLAYER_ROLE role, List<AIPlayer> list)
	{
		int slot = (int)role;
		AIPlayer player = GetPlayer(slot);
		if(player == null)
		{
			return;
		}

		m_Runner[slot] = null;
		if(player.GetAIType() == GAME_AI_TYPE.eGAT_ATTACKER)
		{
			player.InitAReadyAI(PLAYER_MOTION_TYPE.ePMT_NONE);
		}

		if(!list.Contains(player))
		{
			list.Add(player);
		}

		SetRunnerForceOutState();
	}

	/// <summary>
	/// Credits the runs that were waiting on the force plays once those are settled; with the
	/// third out they do not count.
	/// </summary>
	public void CalcHomeInScore()
	{
		int nOut = GetOutCount();
		bool bCredit = nOut < 3 && IsForceOutRunnerAllSafe();

		List<AIPlayer> waitList = new List<AIPlayer>();
		foreach(AIPlayer player in m_HomeInList)
		{
			if(player.IsWaitRun())
			{
				waitList.Add(player);
			}
		}

		foreach(AIPlayer player in waitList)
		{
			if(nOut >= 3)
			{
				player.SetWaitRun(false);
				m_HomeInList.Remove(player);
				if(!m_OutList.Contains(player))
				{
					m_OutList.Add(player);
				}
			}
			else if(bCredit)
			{
				CreditRun(player);
			}
		}
	}

	/// <summary>
	/// Credits every waiting run at once.
	/// </summary>
	public void ForceCalcHomeInScore()
	{
		List<AIPlayer> waitList = new List<AIPlayer>();
		foreach(AIPlayer player in m_HomeInList)
		{
			if(player.IsWaitRun())
			{
				waitList.Add(player);
			}
		}

		foreach(AIPlayer player in waitList)
		{
			CreditRun(player);
		}
	}

	/// <summary>
	/// The run as AIPlayerManager.ReportJudgePlayer credits one that did not wait.
	/// </summary>
	private void CreditRun(AIPlayer player)
	{
		player.SetWaitRun(false);

		AI_BALL_STATUS ballStatus = m_AIManager.GetAIBallStatus();
		if(m_AIManager.m_BattingInfo.m_Hitter == player)
		{
			m_AIManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN;
		}

		if(ballStatus != AI_BALL_STATUS.eABS_STEAL_STATUS && ballStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
		{
			m_AIManager.m_BattingInfo.m_RBI++;
		}

		m_AIManager.AddRuns(player);

		if(m_AIManager.m_HDLSceneManager != null)
		{
			bool bOverFence = false;
			BALL_PHYSICS_STATUS status;
			if(GlobalData.g_SMBallPhysic != null && GlobalData.g_SMBallPhysic.IsOverFence(out status) && status == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
			{
				bOverFence = true;
			}
			m_AIManager.m_HDLSceneManager.AddGamePoint(bOverFence);
		}
	}

	//********************************* end of the play ***************************************

	/// <summary>
	/// Moves every runner to the slot of the base his running state names (the batter who reached
	/// first becomes the runner on first...), gives him that role and, unless bNotReposition, puts
	/// him on the base. A runner still on his way home is left on third. Done once per play; it
	/// closes the batter's turn (his hit by the base he reached, his record, the next batter).
	/// </summary>
	public void CalcAdvance(bool bNotReposition)
	{
		if(m_isCalc)
		{
			return;
		}
		m_isCalc = true;

		AIPlayer[] oldRunner = new AIPlayer[ciSlotCount];
		for(int i = 0; i < ciSlotCount; i++)
		{
			oldRunner[i] = m_Runner[i];
			m_Runner[i] = null;
		}

		// Lead runners first, so that the base goes to the one ahead.
		foreach(int oldSlot in m_LeadFirstOrder)
		{
			AIPlayer player = oldRunner[oldSlot];
			if(player == null)
			{
				continue;
			}

			int slot = SlotOfRunning(player.m_CurrRunningState);
			if(slot < 0)
			{
				// The batter who never ran keeps his place.
				m_Runner[ciHitterSlot] = player;
				continue;
			}

			while(slot >= 0 && m_Runner[slot] != null)
			{
				slot--;
			}

			if(slot < 0)
			{
				if(!m_OutList.Contains(player))
				{
					m_OutList.Add(player);
				}
				continue;
			}

			m_Runner[slot] = player;
			PlaceRunner(player, slot, !bNotReposition);

			// The batter who stopped on a base hit safely: a single, a double or a triple.
			if(oldSlot == ciHitterSlot && player.m_hitResult == AI_HIT_RESULT.eAHR_NONE)
			{
				player.m_hitResult = (slot == 0) ? AI_HIT_RESULT.eAHR_SINGLE : (slot == 1) ? AI_HIT_RESULT.eAHR_DOUBLE : AI_HIT_RESULT.eAHR_TRIPLE;
			}
		}

		// The batter's turn is over: his result goes into the records and the next batter is up.
		m_AIManager.CalcHitterRecord();
	}

	private void PlaceRunner(AIPlayer player, int slot, bool bReposition)
	{
		AIPLAYER_ROLE role = RoleOfSlot(slot);
		if(player.GetAIRole() != role)
		{
			player.SetAIRole(role);
		}

		player.m_CurrRunningState = RunningOfSlot(slot);
		player.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
		player.SetForceOutState(false);
		player.SetRunNextBase(false);
		player.SetBaseReach(true);

		if(bReposition)
		{
			SetOnBase(player, slot);
		}
	}

	/// <summary>
	/// Puts the runner of a slot on his base facing the way CreateAtkPlayer turns him.
	/// </summary>
	private void SetOnBase(AIPlayer player, int slot)
	{
		switch(slot)
		{
		case 0:
			player.SetPosition(m_AIManager.m_Base1st.transform.position);
			player.LookAt(new Vector3(0f, 0f, 0f), false);
			break;
		case 1:
			player.SetPosition(m_AIManager.m_Base2st.transform.position);
			player.LookAt(new Vector3(19.27f, 0f, 19.27f), false);
			break;
		case 2:
			player.SetPosition(m_AIManager.m_Base3st.transform.position);
			player.LookAt(new Vector3(0f, 0f, 38.96f), false);
			break;
		}
	}

	/// <summary>
	/// New turn: every batter and runner gets his role's AI afresh (on his base, lead taken).
	/// </summary>
	public void InitializeRunner(AIPlayerManager aiManager)
	{
		m_AIManager = aiManager;

		for(int i = 0; i < ciSlotCount; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player == null)
			{
				continue;
			}

			AIPLAYER_ROLE role = RoleOfSlot(i);
			if(player.GetAIRole() != role)
			{
				player.SetAIRole(role);
			}

			player.Initialize(aiManager);
			player.SetForceOutState(false);
			player.SetWaitRun(false);
		}
	}

	/// <summary>
	/// Back to the start of the pitch: the runners stand on their bases again.
	/// </summary>
	public void SetRunnerPositionReset()
	{
		for(int i = 0; i < ciHitterSlot; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player == null || player.GetGameObject() == null)
			{
				continue;
			}

			player.Initialize(m_AIManager);
			player.SetForceOutState(false);
			SetOnBase(player, i);
		}
	}

	public void ClearHomeInPlayer()
	{
		foreach(AIPlayer player in m_HomeInList)
		{
			player.SetWaitRun(false);
			player.Clear();
		}
		m_HomeInList.Clear();
	}

	public void ClearOutPlayer()
	{
		foreach(AIPlayer player in m_OutList)
		{
			player.Clear();
		}
		m_OutList.Clear();
	}

	public void ClearRunnerObject()
	{
		for(int i = 0; i < ciSlotCount; i++)
		{
			if(m_Runner[i] != null)
			{
				m_Runner[i].Clear();
				m_Runner[i] = null;
			}
		}
	}

	public void ClearAllPlayer()
	{
		ClearRunnerObject();
		ClearHomeInPlayer();
		ClearOutPlayer();
	}

	//********************************* orders ***************************************

	/// <summary>
	/// On the hit (the ball status is set): forced runners run; on a ground ball the other runners
	/// run when they judge they can (pitcher play); on a fly with two out everyone runs, with
	/// fewer out the runners take a fly lead and the runner on third stays to tag up.
	/// </summary>
	public void SetBallStatus()
	{
		SetRunnerForceOutState();

		AI_BALL_STATUS ballStatus = m_AIManager.GetAIBallStatus();
		bool bPitcherPlay = m_AIManager.m_HDLSceneManager != null && m_AIManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER;

		for(int i = 2; i >= 0; i--)
		{
			AIPlayer player = m_Runner[i];
			if(player == null)
			{
				continue;
			}

			AI_BASE_RUNNING nextBase = NextBase(player.m_CurrRunningState);
			if(nextBase == AI_BASE_RUNNING.eABR_NONE)
			{
				continue;
			}

			switch(ballStatus)
			{
			case AI_BALL_STATUS.eABS_GROUND_STATUS:
				if(player.IsForceOutState())
				{
					player.ActiveBaseRunAI(nextBase, false);
				}
				else if(bPitcherPlay && m_AIManager.GetBallCatchPlayer() != null)
				{
					AI_BASE_RUNNING toRunBase;
					if(player.IsBaseReach() && m_AIManager.IsPossibleNextBaseRun(player, m_AIManager.GetBallCatchPlayer(), out toRunBase))
					{
						player.ActiveBaseRunAI(toRunBase, false);
					}
				}
				break;

			case AI_BALL_STATUS.eABS_FLY_STATUS:
			case AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS:
				if(GetOutCount() >= 2)
				{
					player.ActiveBaseRunAI(nextBase, false);
				}
				else
				{
					Vector3 v3NextPos = m_AIManager.GetBaseRunningTargetPos(nextBase);
					if(player.CheckFlyLead(v3NextPos))
					{
						player.m_CurrRunningState = nextBase;
						SetRunnerForceOutState(player);
						player.InitFlyLeadAI(v3NextPos);
					}
					else if(!player.IsBaseReach())
					{
						// A runner who left on the pitch goes back to tag up.
						AI_BASE_RUNNING backBase = Utility.ConvertBackBase(player.m_CurrRunningState);
						if(backBase != AI_BASE_RUNNING.eABR_NONE)
						{
							player.ActiveBaseTurnRunAI(backBase);
						}
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// A fly was caught: every runner who left his base must go back and touch it
	/// (m_BoundenReturn); until he does, a throw to that base puts him out.
	/// </summary>
	public void SetBoundenReturnRunner()
	{
		for(int i = 0; i < ciHitterSlot; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player == null)
			{
				continue;
			}

			AI_BASE_RUNNING ownBase = RunningOfSlot(i);
			if(player.IsBaseReach() && player.m_CurrRunningState == ownBase)
			{
				player.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
				continue;
			}

			player.m_BoundenReturn = Utility.GetAsLookBase(ownBase);
			player.m_bReTouch = false;
			player.ActiveBaseTurnRunAI(player.m_BoundenReturn);
		}

		SetRunnerForceOutState();
	}

	/// <summary>
	/// Pitcher play, after a caught fly: runners on their bases tag up and run when they judge the
	/// throw will not beat them.
	/// </summary>
	public void ActiveReTouch(AIPlayer aiCatchPlayer)
	{
		if(GetOutCount() >= 3 || aiCatchPlayer == null)
		{
			return;
		}

		for(int i = 2; i >= 0; i--)
		{
			AIPlayer player = m_Runner[i];
			if(player == null || !player.IsBaseReach() || player.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE)
			{
				continue;
			}

			AI_BASE_RUNNING nextBase;
			if(m_AIManager.IsPossibleNextBaseRun(player, aiCatchPlayer, out nextBase))
			{
				player.m_bReTouch = true;
				player.ActiveBaseTurnRunAI(nextBase);
			}
		}
	}

	/// <summary>
	/// User order: run to aiBase. The runner whose base is the one before it goes: from his base
	/// at once, turning round if he was going back, or on past it when he is still on his way.
	/// </summary>
	public bool ActiveRun(AI_BASE_RUNNING aiBase)
	{
		AIPlayer player = FindRunnerFor(PrevBaseRole(aiBase));
		if(player == null)
		{
			return false;
		}

		return OrderNextBase(player, aiBase);
	}

	/// <summary>
	/// User order: back to aiBase (a back-to-base state). The runner who left that base turns round
	/// while he is between bases (bForce: also when he already stands on the next base); a runner
	/// told to run past it is stopped there.
	/// </summary>
	public bool ActiveBackRun(AI_BASE_RUNNING aiBase, bool bForce)
	{
		AIBASE_PLAYER_ROLE baseRole = m_AIManager.ConverterTargetBase(aiBase);
		AI_BASE_RUNNING forwardRun = NextBase(Utility.GetAsLookBase(aiBase));
		bool bOrdered = false;

		for(int i = 0; i < ciSlotCount; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player == null)
			{
				continue;
			}

			if(player.m_CurrRunningState == forwardRun && (!player.IsBaseReach() || bForce))
			{
				player.SetRunNextBase(false);
				player.ActiveBaseTurnRunAI(aiBase);
				bOrdered = true;
			}
			else if(player.IsRunNextBase() && m_AIManager.ConverterTargetBase(player.m_CurrRunningState) == baseRole)
			{
				player.SetRunNextBase(false);
				bOrdered = true;
			}
		}

		return bOrdered;
	}

	public bool ActiveAllNextBaseRun()
	{
		bool bOrdered = false;
		foreach(int i in m_LeadFirstOrder)
		{
			AIPlayer player = m_Runner[i];
			if(player == null)
			{
				continue;
			}

			AI_BASE_RUNNING nextBase = NextBase(player.m_CurrRunningState);
			if(nextBase == AI_BASE_RUNNING.eABR_NONE || player.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE)
			{
				continue;
			}

			if(OrderNextBase(player, nextBase))
			{
				bOrdered = true;
			}
		}
		return bOrdered;
	}

	public bool ActiveAllBackBaseRun()
	{
		bool bOrdered = false;
		for(int i = 0; i < ciSlotCount; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player == null)
			{
				continue;
			}

			player.SetRunNextBase(false);

			if(!player.IsBaseReach() && !player.IsBackBaseRunning())
			{
				AI_BASE_RUNNING backBase = Utility.ConvertBackBase(player.m_CurrRunningState);
				if(backBase != AI_BASE_RUNNING.eABR_NONE)
				{
					player.ActiveBaseTurnRunAI(backBase);
					bOrdered = true;
				}
			}
		}
		return bOrdered;
	}

	private bool OrderNextBase(AIPlayer player, AI_BASE_RUNNING aiBase)
	{
		if(player.IsBaseReach())
		{
			player.ActiveBaseTurnRunAI(aiBase);
			return true;
		}

		if(player.IsBackBaseRunning() && !player.m_bTurnLock)
		{
			player.ActiveBaseTurnRunAI(aiBase);
			return true;
		}

		player.SetRunNextBase(true);
		return true;
	}

	private AIPlayer FindRunnerFor(AIBASE_PLAYER_ROLE baseRole)
	{
		if(baseRole == AIBASE_PLAYER_ROLE.eABPR_NONE)
		{
			return null;
		}

		foreach(int i in m_LeadFirstOrder)
		{
			AIPlayer player = m_Runner[i];
			if(player != null && m_AIManager.ConverterTargetBase(player.m_CurrRunningState) == baseRole)
			{
				return player;
			}
		}
		return null;
	}

	//-- steals
	public void SelectStealToggle(AI_BASE_RUNNING aiBase)
	{
		int slot = (int)PrevBaseRole(aiBase);
		if(slot < 0 || slot >= ciHitterSlot || m_Runner[slot] == null)
		{
			return;
		}

		AIPlayer player = m_Runner[slot];
		player.m_bSelectSteal = !player.m_bSelectSteal;

		if(player.m_bSelectSteal && m_AIManager.m_HDLSceneManager != null)
		{
			m_AIManager.m_HDLSceneManager.SetStealSign((AIATK_PLAYER_ROLE)slot);
		}
	}

	public void CancelSelectStealState()
	{
		for(int i = 0; i < ciSlotCount; i++)
		{
			if(m_Runner[i] != null)
			{
				m_Runner[i].m_bSelectSteal = false;
			}
		}
	}

	/// <summary>
	/// Batter play: the runners the user chose steal as the pitch is thrown.
	/// </summary>
	public void ActiveSteal()
	{
		for(int i = 2; i >= 0; i--)
		{
			AIPlayer player = m_Runner[i];
			if(player != null && player.m_bSelectSteal)
			{
				StartSteal(player);
			}
		}
	}

	/// <summary>
	/// Pitcher play: the runners on first and second decide whether to steal a free base. The
	/// chance comes from the global table (steal cases by out count, runner on first or second,
	/// speed 90 / 80 / 71 and up, or less).
	/// </summary>
	public void ActiveStealAI()
	{
		int nOut = GetOutCount();
		if(nOut >= 3)
		{
			return;
		}

		AIPlayer runner2 = m_Runner[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];
		AIPlayer runner1 = m_Runner[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER];
		bool bSecondFree = runner2 == null;

		if(runner2 != null && m_Runner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] == null && CalcStealChance(runner2, false, nOut))
		{
			runner2.m_bSelectSteal = true;
			StartSteal(runner2);
			bSecondFree = true;
		}

		if(runner1 != null && bSecondFree && CalcStealChance(runner1, true, nOut))
		{
			runner1.m_bSelectSteal = true;
			StartSteal(runner1);
		}
	}

	/// <summary>
	/// The AI batter bunts: every runner with a free base ahead (or one being left) runs with the
	/// pitch.
	/// </summary>
	public void ActiveStealAIByBunt()
	{
		bool bAheadFree = m_Runner[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] == null;
		for(int i = 1; i >= 0; i--)
		{
			AIPlayer player = m_Runner[i];
			if(player == null)
			{
				bAheadFree = true;
				continue;
			}

			if(bAheadFree)
			{
				player.m_bSelectSteal = true;
				StartSteal(player);
			}
		}
	}

	private void StartSteal(AIPlayer player)
	{
		AI_BASE_RUNNING nextBase = NextBase(player.m_CurrRunningState);
		if(nextBase != AI_BASE_RUNNING.eABR_NONE)
		{
			player.ActiveStealBaseRunAI(nextBase);
		}
	}

	private bool CalcStealChance(AIPlayer runner, bool bFirstRunner, int nOut)
	{
		BGlobalConstTBL globalConstTBL = (BGlobalConstTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL);
		float fSpeed = runner.m_AIPlayerData.CommonSpeed(runner.GetAIRole());

		int nSpeedBand = 3;
		if(fSpeed >= 90.0f)			nSpeedBand = 0;
		else if(fSpeed >= 80.0f)	nSpeedBand = 1;
		else if(fSpeed >= 71.0f)	nSpeedBand = 2;

		int nCase = Mathf.Clamp(nOut, 0, 2);
		GLOBAL_CONST_TYPE constType = (GLOBAL_CONST_TYPE)((int)GLOBAL_CONST_TYPE.cfSCase1_1STRunner90RandValue + nCase * 8 + (bFirstRunner ? 0 : 4) + nSpeedBand);

		return Utility.CheckRandomPer100(globalConstTBL.GetGlobalconstValue(constType));
	}

	/// <summary>
	/// On ball four every stealing runner is forced anyway: no throw is needed.
	/// </summary>
	public bool IsBaseOnBallsStealState()
	{
		bool bSteal = false;
		for(int i = 0; i < ciHitterSlot; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player == null || !player.m_bSelectSteal)
			{
				continue;
			}

			bSteal = true;
			for(int j = 0; j < i; j++)
			{
				if(m_Runner[j] == null)
				{
					return false;
				}
			}
		}
		return bSteal;
	}

	//-- the runners' stance around the pitch
	public void OnEnterPitching_RunnerAction()
	{
		for(int i = 0; i < ciHitterSlot; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player != null && player.IsBaseReach())
			{
				player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD);
			}
		}
	}

	public void OnExitPitching_RunnerAction()
	{
		for(int i = 0; i < ciHitterSlot; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player != null && player.IsBaseReach() && !player.m_bSelectSteal)
			{
				player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY);
			}
		}
	}

	//-- the pitch was caught: the runners not stealing step back to their bases.
	public void ActiveReadReturn1()
	{
		for(int i = 0; i < ciHitterSlot; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player != null && player.IsBaseReach() && !player.m_bSelectSteal)
			{
				player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN);
			}
		}
	}

	//-- a pickoff throw: the runners dive back.
	public void ActiveReadReturn2()
	{
		for(int i = 0; i < ciHitterSlot; i++)
		{
			AIPlayer player = m_Runner[i];
			if(player != null && player.IsBaseReach())
			{
				player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);
			}
		}
	}

	public void SetCancelRunNextBase()
	{
		for(int i = 0; i < ciSlotCount; i++)
		{
			if(m_Runner[i] != null)
			{
				m_Runner[i].SetRunNextBase(false);
			}
		}
	}

	//********************************* frame ***************************************

	public void Update()
	{
		foreach(AIPlayer player in GetAllPlayers())
		{
			if(player.GetGameObject() != null)
			{
				player.UpdateWithMotion();
			}
		}
	}

	public void OnDrawGizmos()
	{
		for(int i = 0; i < ciSlotCount; i++)
		{
			if(m_Runner[i] != null && m_Runner[i].GetGameObject() != null)
			{
				m_Runner[i].OnDrawGizmos();
			}
		}
	}

	public void ApplyShadow(SHADOW_OPTION shOption)
	{
		foreach(AIPlayer player in GetAllPlayers())
		{
			if(shOption == SHADOW_OPTION.eSHO_NONE)
			{
				player.DisableShadow();
			}
			else
			{
				player.ApplyPJShadow();
			}
		}
	}

	private List<AIPlayer> GetAllPlayers()
	{
		List<AIPlayer> list = new List<AIPlayer>();
		for(int i = 0; i < ciSlotCount; i++)
		{
			if(m_Runner[i] != null)
			{
				list.Add(m_Runner[i]);
			}
		}
		list.AddRange(m_OutList);
		list.AddRange(m_HomeInList);
		return list;
	}

	//********************************* helpers ***************************************

	private int GetOutCount()
	{
		if(m_AIManager == null || m_AIManager.m_HDLSceneManager == null)
		{
			return 0;
		}
		return m_AIManager.m_HDLSceneManager.GetOutCount();
	}

	/// <summary>
	/// Slot of the batter's or a runner's role, -1 for any other role.
	/// </summary>
	public static int SlotOfRole(AIPLAYER_ROLE role)
	{
		switch(role)
		{
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:	return (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:	return (int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER;
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:	return (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
		case AIPLAYER_ROLE.eAPR_HITTER:		return ciHitterSlot;
		}
		return -1;
	}

	private static AIPLAYER_ROLE RoleOfSlot(int slot)
	{
		switch(slot)
		{
		case 0:		return AIPLAYER_ROLE.eAPR_1ST_RUNNER;
		case 1:		return AIPLAYER_ROLE.eAPR_2ST_RUNNER;
		case 2:		return AIPLAYER_ROLE.eAPR_3ST_RUNNER;
		}
		return AIPLAYER_ROLE.eAPR_HITTER;
	}

	private static AI_BASE_RUNNING RunningOfSlot(int slot)
	{
		switch(slot)
		{
		case 0:		return AI_BASE_RUNNING.eABR_TO_1B;
		case 1:		return AI_BASE_RUNNING.eABR_TO_2B;
		case 2:		return AI_BASE_RUNNING.eABR_TO_3B;
		}
		return AI_BASE_RUNNING.eABR_NONE;
	}

	/// <summary>
	/// Runner slot of the base a running state names; home counts as third (not reached), none as
	/// no base.
	/// </summary>
	private static int SlotOfRunning(AI_BASE_RUNNING baseRunning)
	{
		switch(baseRunning)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
			return 0;
		case AI_BASE_RUNNING.eABR_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
			return 1;
		case AI_BASE_RUNNING.eABR_TO_3B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
		case AI_BASE_RUNNING.eABR_TO_HOME:
			return 2;
		}
		return -1;
	}

	/// <summary>
	/// The run to the base after the one a running state names (the batter's none gives first).
	/// </summary>
	private static AI_BASE_RUNNING NextBase(AI_BASE_RUNNING baseRunning)
	{
		switch(baseRunning)
		{
		case AI_BASE_RUNNING.eABR_NONE:
			return AI_BASE_RUNNING.eABR_TO_1B;
		case AI_BASE_RUNNING.eABR_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
			return AI_BASE_RUNNING.eABR_TO_2B;
		case AI_BASE_RUNNING.eABR_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
			return AI_BASE_RUNNING.eABR_TO_3B;
		case AI_BASE_RUNNING.eABR_TO_3B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			return AI_BASE_RUNNING.eABR_TO_HOME;
		}
		return AI_BASE_RUNNING.eABR_NONE;
	}

	/// <summary>
	/// The base before the one a forward run goes to: second gives first...
	/// </summary>
	private static AIBASE_PLAYER_ROLE PrevBaseRole(AI_BASE_RUNNING baseRunning)
	{
		switch(baseRunning)
		{
		case AI_BASE_RUNNING.eABR_TO_2B:	return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
		case AI_BASE_RUNNING.eABR_TO_3B:	return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
		case AI_BASE_RUNNING.eABR_TO_HOME:	return AIBASE_PLAYER_ROLE.eABPR_3STBASE;
		}
		return AIBASE_PLAYER_ROLE.eABPR_NONE;
	}
}

/*
 * Mirrors the simulation's base runners onto a fixed pool of runner display slots. Initialize
 * binds slots 0 to 3 to scene objects and gives every slot the same four base positions, home
 * first. OnEnter clears the pool and places the runners already on base. SetRunnerBroadCast maps
 * each simulated player to a slot, claiming a free one on first sight, and arms it with a movement
 * or result state; goPlay then starts every armed slot, and its animations run through the scene's
 * tween manager. Two steal markers stay hidden until a steal result shows one.
 */
using UnityEngine;

public class BroadCastRunner
{
    private TextBroadCastSceneManager m_Manager;
    /// <summary>
    /// Slots are matched to players by reference; a slot whose m_Player is null is free for the
    /// next new runner.
    /// </summary>
    private RunnerState[] m_Runner = new RunnerState[CDefinitionIndex.EAIRunnerCount];
	private TweenAlpha[] m_StealBase = new TweenAlpha[2];

    public void Initialize(TextBroadCastSceneManager manager)
    {
		m_Manager = manager;
        m_Runner[0] = new RunnerState();
        m_Runner[1] = new RunnerState();
        m_Runner[2] = new RunnerState();
        m_Runner[3] = new RunnerState();		

        // All four Init calls must come first, because the SetPosition calls below read each
        // slot's scene object through GetPosition.
        m_Runner[0].Init("1Runner", m_Manager);
        m_Runner[1].Init("2Runner", m_Manager);
        m_Runner[2].Init("3Runner", m_Manager);
        m_Runner[3].Init("HomeRunner", m_Manager);

        // Positions are captured before any runner moves, so index 0 of every slot is the
        // HomeRunner object's start and indices 1 to 3 are the three base objects' starts.
        m_Runner[0].SetPosition(m_Runner[3].GetPosition(), m_Runner[0].GetPosition(), m_Runner[1].GetPosition(), m_Runner[2].GetPosition());
        m_Runner[1].SetPosition(m_Runner[3].GetPosition(), m_Runner[0].GetPosition(), m_Runner[1].GetPosition(), m_Runner[2].GetPosition());
        m_Runner[2].SetPosition(m_Runner[3].GetPosition(), m_Runner[0].GetPosition(), m_Runner[1].GetPosition(), m_Runner[2].GetPosition());
        m_Runner[3].SetPosition(m_Runner[3].GetPosition(), m_Runner[0].GetPosition(), m_Runner[1].GetPosition(), m_Runner[2].GetPosition());

        m_StealBase[0] = GameObject.Find("1BaseSteal").GetComponent<TweenAlpha>();
        m_StealBase[1] = GameObject.Find("2BaseSteal").GetComponent<TweenAlpha>();

		m_StealBase[0].gameObject.SetActive(false);
		m_StealBase[1].gameObject.SetActive(false);
	}

    public void OnEnter()
    {
        InitRunner();
        for (int i = 0; i < CDefinitionIndex.EMAXBaseRunner; ++i)
        {
            if (m_Manager.m_SimulationManager.m_BaseRunner[i].m_Runner != null)
                SetRunnerBroadCast(i, m_Manager.m_SimulationManager.m_BaseRunner[i].m_Runner, RUNNER_STATE.STARTPOSITION, 0);
        }
    }

    public void InitRunner()
    {
        for (int i = 0; i < CDefinitionIndex.EAIRunnerCount; i++)
        {
            m_Runner[i].InitRunner();
        }
    }

    private int FindRunner(AISimulationPlayer player)
    {
        for (int i = 0; i < CDefinitionIndex.EAIRunnerCount; i++)
        {
            // The null check keeps a null player from matching a free slot, so FindRunner(null)
            // returns -1.
            if (m_Runner[i].m_Player != null && m_Runner[i].m_Player == player)
            {
                return i;
            }
        }
        return -1;
	}
	
	/// <summary>
	/// Claims the first free slot for the player, starting it at position 0 (home); returns -1 when
	/// every slot is taken.
	/// </summary>
	private int InitRunner(AISimulationPlayer player, int distance)
    {
        for (int i = 0; i < CDefinitionIndex.EAIRunnerCount; i++)
        {
            if (m_Runner[i].m_Player == null)
            {
                m_Runner[i].CreateRunner(player, distance);
                return i;
            }
        }
        return -1;
    }

	private void SetSteal(int index, bool bAni)
	{
		m_StealBase[index].gameObject.SetActive(true);

		// Layer 0 passes LayerCheck whenever the tween manager's current layer is not negative, so
		// the marker starts at once and the current layer drops to 0.
		m_Manager.m_TweenManager.ResetPlayAll(m_StealBase[index].gameObject, TextBroadCastSceneManager.INTERVARSPEED, 0);
	}

    public void goPlay()
    {
        for (int i = 0; i < m_Runner.Length; i++)
        {
            m_Runner[i].GoRunner();
        }
    }

     

    /// <summary>
    /// Only reports, through the error log, a simulated runner that has no display slot; it changes
    /// no state.
    /// </summary>
    public void CheckRunner()
    {
        int iRunner = -1;

        // 일단 심뮬의 모든 러너를 찾아 표시 여부 확인
        for (int j = 0; j < CDefinitionIndex.EMAXBaseRunner; j++)
        {
            if (m_Manager.m_SimulationManager.m_BaseRunner[j].m_Runner != null)
            {
                // 이미 표시되고 있는 지 확인
                for (int k = 0; k < CDefinitionIndex.EAIRunnerCount; k++)
                {
                    // 러너가 서있는경우
                    if (m_Runner[k].m_Player != null && m_Runner[k].m_Player == m_Manager.m_SimulationManager.m_BaseRunner[j].m_Runner)
                    {
                        iRunner = k;
                        break;
                    }
                }

                if (iRunner == -1)
                {
                    Debug.LogError("CheckRunner error");
                }
            }
        }
    }

    public void SetRunnerBroadCast(int distance, AISimulationPlayer player, RUNNER_STATE eState, int stealPos = 0)
    {
        // A player seen for the first time gets a new slot and bStart becomes true, which is
        // passed on to PlaySafe and PlayPoint.
        int index = FindRunner(player);
		bool bStart = false;
        // 선수가 없을 때
        if (index == -1)
        {
            index = InitRunner(player, distance);
			bStart = true;
            if (index == -1)
            {
                Debug.LogError("SetRunnerBroadCast Error");
                return;
            }
        }

        // Each branch only arms the slot, and nothing moves until goPlay calls GoRunner. Any state
        // not named here, including BASEONBALL_POINT, takes the final branch.
        if (eState == RUNNER_STATE.RUN)
		{
			m_Runner[index].PlaySafe(distance, TWEEN_LAYER.RUNNER_APPEAR, bStart);
		}
		else if (eState == RUNNER_STATE.OUT)
		{
			m_Runner[index].PlayOut(TWEEN_LAYER.RUNNER_APPEAR);
		}
		else if (eState == RUNNER_STATE.STEAL_OUT)
		{			
			m_Runner[index].PlayOut(TWEEN_LAYER.STEAL_APPEAR);
			// stealPos must be 0 or 1, the two entries of m_StealBase.
			SetSteal(stealPos, true);
		}
		else if (eState == RUNNER_STATE.STEAL_SAFE)
		{			
			m_Runner[index].PlaySafe(distance, TWEEN_LAYER.STEAL_APPEAR, false);
			SetSteal(stealPos, true);
		}
		else if (eState == RUNNER_STATE.POINT)
		{
			m_Runner[index].PlayPoint(distance, TWEEN_LAYER.RUNNER_APPEAR, bStart);
		}
		else if (eState == RUNNER_STATE.BASEONBALL)
		{
			m_Runner[index].PlayBaseOnBall(distance, TWEEN_LAYER.RUNNER_APPEAR);
		}
		else if (eState == RUNNER_STATE.STARTPOSITION)
		{			
			// 이미 베이스에 있는 셋팅
			m_Runner[index].SetBase(distance);
		}
		else // RUNNER_STATE.BASEONBALL_POINT
		{
			m_Runner[index].PlayBaseOnBallPoint(distance, TWEEN_LAYER.RUNNER_APPEAR);
		}
    }
}

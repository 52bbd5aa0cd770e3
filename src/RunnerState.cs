/*
 * Drives one runner's label on the broadcast base diagram. Init binds it to a scene object and its
 * name, running and state labels, and SetPosition stores the home and base positions. The Play
 * methods record a target state, a layer and a number of bases to cover, then set m_bRun. GoRunner
 * then calls UpdateRun, which tweens one base at a time and is re-entered from each move's finish
 * callback until the distance reaches zero, when it shows SAFE or OUT or hides the runner. When
 * the state label's alpha tween finishes, it hides the label or the whole runner, and hiding the
 * whole runner frees the slot for reuse.
 */
using UnityEngine;

public class RunnerState
{

    private GameObject      m_Base;
    private UILabel         m_BaseName;
    private UILabel         m_BaseRunning;
    private UILabel         m_BaseState;
    private UISprite        m_BaseStateBG;
    public AISimulationPlayer m_Player;
    /// <summary>
    /// Index 0 is home and indices 1 to 3 are the three bases; m_CurBase indexes this array and
    /// reaches 4 after a run home.
    /// </summary>
    private Vector3[]       m_BasePosition = new Vector3[4];
    private RUNNER_STATE    m_state = RUNNER_STATE.OUT;
    private TextBroadCastSceneManager m_Manager;
    public int              m_CurBase;
    public int              m_Distance;

    private TweenPosition   TweenPos;
    private TweenAlpha      TweenAlpha;

    private TWEEN_LAYER     m_layer;

    public bool             m_bRun;

    public void GoRunner()
    {
        if (m_bRun)
            UpdateRun(m_Distance);
    }

    public void Init(string name, TextBroadCastSceneManager manager)
    {
        m_Manager = manager;
        m_Base = GameObject.Find(name);
        m_BaseName = m_Base.transform.Find("BaseName").GetComponent<UILabel>();
        m_BaseRunning = m_Base.transform.Find("BaseRunning").GetComponent<UILabel>();
        m_BaseState = m_Base.transform.Find("BaseState").GetComponent<UILabel>();
        m_BaseStateBG = m_BaseState.transform.Find("BaseState_bg").GetComponent<UISprite>();

        TweenPos = m_Base.GetComponent<TweenPosition>();
        TweenAlpha = m_BaseState.GetComponent<TweenAlpha>();
    }

    public void SetPosition(Vector3 pos1, Vector3 pos2, Vector3 pos3, Vector3 pos4)
    {
        m_BasePosition[0] = pos1;
        m_BasePosition[1] = pos2;
        m_BasePosition[2] = pos3;
        m_BasePosition[3] = pos4;
    }

    public void SetBase(int nBase)
    {
		// nBase is zero-based: SetBase(0) puts the runner on first base and sets m_CurBase to 1.
		m_Base.transform.localPosition = m_BasePosition[nBase + 1];
		m_Base.SetActive(true);
		m_CurBase = nBase + 1;
	}
	
	public void InitRunner()
	{
        Hide();
    }
    public void CreateRunner(AISimulationPlayer player, int distance)
    {
		m_Player = player;
        m_BaseName.text = player.GetPlayerCardBaseInfo().GetName();
        m_BaseRunning.text = "RUNNING      " + player.GetPlayerCardBaseInfo().GetCommonSpeed().ToString();
		// A new runner starts at home, index 0, so a distance of 1 moves it to first base.
		m_CurBase = 0;
	}

    public void PlayOut(TWEEN_LAYER layer)
    {
		m_layer = layer;
		TweenAlpha.Reset();
        HIdeState();
        m_state = RUNNER_STATE.OUT;
        // An out runner still moves one base before OUT is shown.
        m_Distance = 1;
        m_bRun = true;
    }

    public void PlayPoint(int distance, TWEEN_LAYER layer, bool bStart)
    {
		m_layer = layer;
		TweenAlpha.Reset();
        HIdeState();

        m_state = RUNNER_STATE.POINT;
        m_Distance = distance;

        m_bRun = true;
    }

    public void PlayBaseOnBall(int distance, TWEEN_LAYER layer)
    {
		m_layer = layer;
		TweenAlpha.Reset();
		HIdeState();
        m_state = RUNNER_STATE.BASEONBALL;
        m_Distance = distance;

        m_bRun = true;
    }

    public void PlayBaseOnBallPoint(int distance, TWEEN_LAYER layer)
    {
		m_layer = layer;
		TweenAlpha.Reset();
		HIdeState();
        m_state = RUNNER_STATE.BASEONBALL_POINT;
        m_Distance = distance;

        m_bRun = true;
    }

    public void PlaySafe(int distance, TWEEN_LAYER layer, bool bStart)
    {
		m_layer = layer;
		TweenAlpha.Reset();
		HIdeState();
        m_state = RUNNER_STATE.RUN;
        m_Distance = distance;

        m_bRun = true;
    }

    
    void UpdateSafe()
    {
        m_BaseStateBG.spriteName = "ai play safe bg";
        m_BaseState.text = "SAFE";
        m_BaseStateBG.gameObject.SetActive(true);
		m_BaseState.gameObject.SetActive(true);
		m_Manager.m_TweenManager.ResetPlayAll(TweenAlpha.gameObject, TextBroadCastSceneManager.INTERVARSPEED, (int)m_layer, OnAniAlphaFinish);
        m_bRun = false;
    }
    
    void UpdateOut()
    {
        m_BaseStateBG.spriteName = "ai play out bg";
        m_BaseState.text = "OUT";
        m_BaseStateBG.gameObject.SetActive(true);
		m_BaseState.gameObject.SetActive(true);
		m_Manager.m_TweenManager.ResetPlayAll(TweenAlpha.gameObject, TextBroadCastSceneManager.INTERVARSPEED, (int)m_layer, OnAniAlphaFinish);
        m_bRun = false;
    }

    public void Hide()
    {
        // Clearing m_Player makes this slot free for BroadCastRunner's next new runner.
        m_Player = null;
        m_CurBase = 0;
        HIdeState();
        m_Manager.m_TweenManager.ForceStop(m_Base);
        m_Base.SetActive(false);
    }


    void HIdeState()
    {
        m_Manager.m_TweenManager.ForceStop(m_BaseState.gameObject);
        m_BaseStateBG.gameObject.SetActive(false);
        m_BaseState.gameObject.SetActive(false);
    }

    void UpdateRun(int distance)
    {
        // 이벤트 체크 
        if (distance <= 0)
        { 
            // BASEONBALL ends here with no label, while BASEONBALL_POINT hides the runner at once.
            if (m_state == RUNNER_STATE.RUN || m_state == RUNNER_STATE.POINT)
            { // 안타의 안착이나 실점만 정리
                UpdateSafe();
            }
            else if (m_state == RUNNER_STATE.OUT)
            { // 아웃시키기
                UpdateOut();
            }
            else if (m_state == RUNNER_STATE.BASEONBALL_POINT)
            {
                Hide();
            }
            return;
        }

        // Clamps a runner already past home back to third base before it moves on.
        if (m_CurBase > 3)
        {
            m_CurBase = 3;
            Debug.LogError("UpdateRun");
        }
        TweenPos.from = m_BasePosition[m_CurBase];
        // From third base the target is index 0, home, while m_CurBase rises to 4. For example, a
        // runner on second (2) with distance 2 moves from 2 to 3, then from 3 to home, and
        // UpdateRun(0) then shows SAFE for RUN or POINT.
        int nextBase = 0; // 홈로 가는 경우

        if (m_CurBase < 3)
        {
            m_CurBase++;
            nextBase = m_CurBase;
        }
        else
        {
            m_CurBase++;
        }
                
        TweenPos.to = m_BasePosition[nextBase];

		m_Manager.m_TweenManager.ResetPlayAll(TweenPos.gameObject, TextBroadCastSceneManager.INTERVARSPEED, (int)m_layer, OnAniFinish);
        m_Distance = distance - 1; // 1루를 돌아야했으면 TweenAni가 완료된 후 UpdateRun이 다시 호출될 것이다.
    }

    /// <summary>
    /// A safe runner keeps its place and only loses the label, while OUT, POINT and
    /// BASEONBALL_POINT remove the runner.
    /// </summary>
    private void OnAniAlphaFinish()
    {
		if (m_state == RUNNER_STATE.RUN)
		{
			HIdeState();
		}
		else if (m_state == RUNNER_STATE.OUT)
		{
			Hide();
		}
		else if (m_state == RUNNER_STATE.POINT)
		{
			Hide();
		}
		else if (m_state == RUNNER_STATE.BASEONBALL_POINT)
		{
			Hide();
		}
	}

    private void OnAniFinish()
    {
        UpdateRun(m_Distance);
    }

    public Vector3 GetPosition()
    {
        return m_Base.transform.localPosition;
    }
}

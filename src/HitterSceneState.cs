/*
 * Drives one hitter scene through its pitch states, calling the scene manager and its UI on each
 * state's entry and exit, and moving the ball each frame. SetSceneState is the path between
 * states: it runs OnExit for the old state, stores the new one, then runs OnEnter for it. One
 * CustomTimer is shared by the prediction and throw states. Its Active flag gates each state's
 * per-frame update, and its Time drives both the five-second prediction countdown and the ball's
 * flight. Initialize must run before any state is set, since it creates the timer and binds the
 * manager.
 */
using UnityEngine;

public class HitterSceneState : SceneState
{
    private HitterSceneManager      m_SceneManager;
    private PITCHER_SCENESTATE      m_SceneState;

    private CustomTimer             m_StateTimer;       // 예측 타이밍 제한시간(5초)
    private int                     m_LastCount;

    /// <summary>
    /// Set to false on entering the throw state; while it is false, the hit gauge follows the ball.
    /// </summary>
    private bool     m_bHit;
    public bool isHit
    {
        get
        {
            return m_bHit;
        }
        set
        {
            m_bHit = value;
        }
    }

    //----------------
    // 생성자
    public HitterSceneState()
    {

    }
    // 소멸자
    ~HitterSceneState()
    {

    }

    // 초기화
    public override bool Initialize(MonoBehaviourExtend obj)
    {
        // The cast yields null when obj is not a HitterSceneManager.
        m_SceneManager = obj as HitterSceneManager;

        m_StateTimer = new CustomTimer();

        return true;
    }
    public override void Destroy()
    {

    }
    public override ClassObject GetClassObject(int classObject)
    {
        // Only the timer is exposed; every other class type returns null.
        switch ((HITTERSCENE_CLASS_TYPE)classObject)
        {
            case HITTERSCENE_CLASS_TYPE.eHSCT_TIMER:
                return m_StateTimer;
            default:
                break;
        }

        return null;
    }

    // 업데이트
    public override void Update()
    {
        // Only the prediction and throw states do per-frame work; every other state does nothing
        // here.
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE:
                break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:
                break;
            case PITCHER_SCENESTATE.ePS_PREPARE:
                break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:
                OnFUpdatePredict();
                break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:
                break;
            case PITCHER_SCENESTATE.ePS_THROW:
                OnFUpdateThrow();
                break;
            case PITCHER_SCENESTATE.ePS_THROWEND:
                break;
            case PITCHER_SCENESTATE.ePS_HIT:
                break;
            case PITCHER_SCENESTATE.ePS_VISUAL:
                break;
        }
    }

    // 상태 변경
    public override void        SetSceneState(int state)
    {
        // OnExit runs while m_SceneState still holds the old state, so the old state's exit
        // handler is the one chosen. Setting the same state again reruns its exit and its entry.
        OnExit();

        PITCHER_SCENESTATE prevScene = m_SceneState;
        m_SceneState = (PITCHER_SCENESTATE)state;

        // The previous state is passed along, though the switch in OnEnter picks only by the new
        // state.
        OnEnter((int)prevScene);    
    }

    public override int GetSceneState()
    {
        return (int)m_SceneState;
    }

    public override void        OnEnter(int lastScene)
    {
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE:
                break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:
                OnEnterInitiaize();
                break;
            case PITCHER_SCENESTATE.ePS_PREPARE:
                OnEnterPrepare();
                break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:
                OnEnterPrediction();
                break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:
                break;
            case PITCHER_SCENESTATE.ePS_THROWMOTION:
                break;
            case PITCHER_SCENESTATE.ePS_THROW:
                OnEnterThrow();
                break;
            case PITCHER_SCENESTATE.ePS_THROWEND:
                OnEnterThrowEnd();
                break;
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                OnEnterTurnEndWait();
                break;
            case PITCHER_SCENESTATE.ePS_HIT:
                break;
            case PITCHER_SCENESTATE.ePS_VISUAL:
                break;
        }
    }
    public override void        OnExit()
    {
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE:
                break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:
                break;
            case PITCHER_SCENESTATE.ePS_PREPARE:
                break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:
                OnExitPrediction();
                break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:
                break;
            case PITCHER_SCENESTATE.ePS_THROWMOTION:
                break;
            case PITCHER_SCENESTATE.ePS_THROW:
                OnExitThrow();
                break;
            case PITCHER_SCENESTATE.ePS_THROWEND:
                OnExitThrowEnd();
                break;
            case PITCHER_SCENESTATE.ePS_HIT:
                break;
            case PITCHER_SCENESTATE.ePS_VISUAL:
                break;
        }
    }


    // 초기화 진입시
    void        OnEnterInitiaize()
    {
        m_SceneManager.OnEnterInitialize();
    }


    // 예측 진입시
    void        OnEnterPrepare()
    {
        m_SceneManager.ActiveMainCamera();
    }

    // 예측 진입시
    void OnEnterPrediction()
    {
        m_SceneManager.ActiveMainCamera();

		Debug.Log(" HitterSceneState : OnEnterPrediction : ShowPpredic 1" );
        m_SceneManager.m_SceneUI.ShowPredictGroup(true);
        m_SceneManager.m_SceneUI.SetActivePredictCourse(true);
        
        m_SceneManager.ApplyPlayerDataToPredictGroup();

        m_SceneManager.InitPredict();

        m_StateTimer.Active = true;

        m_SceneManager.m_SceneUI.SetActiveThrowCount(true);

        // -1 never equals a countdown value, which stays at 0 or above, so the first update always
        // pushes the count to the UI.
        m_LastCount = -1;
        
        m_SceneManager.m_SceneUI.SetActiveImpactRange(false);
        m_SceneManager.m_SceneUI.SetActiveBattingArea(false);
        GlobalData.DestroyThrowBall2();
    }

    // 예측 나갈 때
    void        OnExitPrediction()
    {
		Debug.Log(" HitterSceneState : OnEnterPrediction : ShowPpredic 1" );

        m_SceneManager.m_SceneUI.ShowPredictGroup(false);
        m_SceneManager.m_SceneUI.SetActiveThrowCount(false);
        m_SceneManager.m_SceneUI.SetActiveBattingArea(true);

        // Stopping the timer here ends the countdown even when prediction is left before five
        // seconds pass.
        m_StateTimer.Active = false;
    }

    // 예측 업데이트시
    void        OnFUpdatePredict()
    {
        if (m_StateTimer.Active == false)
        {
            return;
        }

        // The count is the whole seconds remaining, computed before this frame's increment: Time 0
        // gives 5, and Time 2.3 gives 5 - 2 = 3.
        int count = 5 - (int)(m_StateTimer.Time / 1.0f);
        // The UI is touched only when the displayed number changes, not on every frame.
        if (count != m_LastCount)
        {
            m_LastCount = count;
            m_SceneManager.m_SceneUI.UpdateThrowCount(m_LastCount);
        }

        m_StateTimer.Time += Time.deltaTime;
        // Past five seconds the ready action fires on the player's behalf and the timer stops, so
        // the action fires once.
        if (m_StateTimer.Time > 5.0f)
        {
            m_SceneManager.OnReadyButton();
            m_StateTimer.Active = false;
        }
    }

    // 투구 진입시
    void        OnEnterThrow()
    {
        m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_READY);

        // Activates the shared timer so that OnFUpdateThrow starts moving the ball.
        m_StateTimer.Active = true;
        isHit = false;
        
    }

    // 투구 나갈 때
    void        OnExitThrow()
    {
    }

    // 투구 업데이트
    void        OnFUpdateThrow()
    {
        if (m_StateTimer.Active == false)
        {
            return;
        }

        m_StateTimer.Time += Time.deltaTime;

        /* 트레일 수정 */
        float fBallTime = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter;

        // fBallTime, which is Time divided by m_fSecPrtMeter, is the flight progress along the
        // spline. With m_fSecPrtMeter 0.5 and Time 0.25 it is 0.5, and the ball is moved only
        // while the progress is below 1.
        if (m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter)
        {
            Vector3 pos = m_SceneManager.m_Spline.FindPosition(fBallTime);

            // 공이 타격가능한 위치에 도착했는 확인 한 다음에 타격을 했으면 해당 코드를 타지 않도록 처리 
            if (GlobalData.GetPitcherThrowBall() != null)  

            {
                GlobalData.GetPitcherThrowBall().transform.position = pos;

                // After a hit the ball keeps moving along the spline, but the gauge stops
                // updating.
                if (isHit == false)
                {
                    m_SceneManager.m_SceneUI.UpdateHitGuage(pos);
                }
            }
        }
        else          //=============================================================   포수공 도착
        {
            GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_CATCHER_CATCH);
            // The ball has reached the catcher. The timer is stopped before the switch to throw
            // end, whose SetSceneState runs OnExitThrow and then OnEnterThrowEnd.
            m_StateTimer.Active = false;
            SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWEND);
        }
    }

    // 투구 끝 진입시
    void        OnEnterThrowEnd()
    {
        // The pitched ball is removed before the manager handles the end of the throw.
        GlobalData.DestroyPitcherThrowBall();
        m_SceneManager.OnEnterThrowEnd();
    }

    // 투구 끝 나갈 때
    void        OnExitThrowEnd()
    {

    }

    // 턴끝 대기 진입
    void        OnEnterTurnEndWait()
    {
        // Both players switch to waiting motions.
        m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
        m_SceneManager.m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
    }
}
